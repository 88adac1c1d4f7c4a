/*
 * Decides whether a folder may be chosen as a working location, returning false for empty or
 * overlong paths, folders the user cannot both read and write, and hidden non-root folders. It
 * also rejects folders whose parent is a particular shell folder, several drive types, and unready
 * or unreachable removable media. Most checks clear a shared isOk flag instead of returning early.
 * The disable-path list, such as DefaultDisablePaths, is consulted last and only while isOk is
 * still true.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Management;
using System.Security.Principal;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using static CustomControl.Win32API;

namespace BellaLin
{
    public class FolderAssist
    {
        static readonly int MAX_PATH = 260;

        public static bool IsFolderCanBeSet(string folder, List<string> disablePaths)
        {
            bool isOk = true;
            if (String.IsNullOrEmpty(folder))
                return false;
            // The limit is MAX_PATH - 36 = 224, so a 224-character path is rejected and a
            // 223-character one passes.
            if (folder.Length >= MAX_PATH - 36) // long name support
                return false;

            if (isOk && !String.IsNullOrEmpty(folder))
            {
                try
                {
                    // An exception while reading access rights counts the same as missing read or
                    // write access.
                    var ufar = new CustomControl.UserFileAccessRights(folder);
                    if (!ufar.canReadData() || !ufar.canWriteData())
                        isOk = false;
                }
                catch 
                {
                    isOk = false;
                }

                try
                {
                    DirectoryInfo di = new DirectoryInfo(folder);
                    // A drive root is exempt because its Name equals Root.Name; for example, "D:\"
                    // gives "D:\" for both.
                    if ((String.Compare(di.Root.Name, di.Name) != 0)
                        && ((di.Attributes & FileAttributes.Hidden) != 0))
                        isOk = false;

                    // Rejects a folder whose parent is the path resolved from shell folder id 19;
                    // a failure anywhere in this block is swallowed and leaves isOk unchanged.
                    IntPtr ptrDesktopPath = System.Runtime.InteropServices.Marshal.AllocHGlobal(512);
                    Shell32.SHGetSpecialFolderLocation(IntPtr.Zero, 19, out ptrDesktopPath);
                    StringBuilder sbDesktopPath = new StringBuilder(MAX_PATH);
                    if( (Shell32.SHGetPathFromIDList(ptrDesktopPath, sbDesktopPath) != 0)
                        && ( di.Parent.FullName.CompareTo(sbDesktopPath.ToString()) == 0) )
                        isOk = false;
                }
                catch{}
            }


            try
            {
                // An invalid drive makes DriveInfo or DriveType throw, and the outer catch then
                // rejects the folder.
                DriveInfo di = new DriveInfo(folder);
                switch (di.DriveType)
                {
                    case DriveType.Unknown:
                    case DriveType.NoRootDirectory:
                    case DriveType.CDRom: isOk = false; break;
                    case DriveType.Network: if (0 == (Path.GetPathRoot(folder).CompareTo(folder))) break; else isOk = true; break;
                    case DriveType.Removable:
                        
                        // A removable drive with no medium reports IsReady false and is rejected
                        // before any further probing.
                        if (di.IsReady == false)
                        {
                            isOk = false;
                            break;
                        }

                        try
                        {
                            Shell32.SHFILEINFO shfi;
                            shfi = new Shell32.SHFILEINFO();
                            Shell32.SHGetFileInfo(folder, 0, out shfi, ( uint ) Marshal.SizeOf(shfi), 4096u );

                            // Icon indices 5 and 6 from the system image list reject the folder; a
                            // failed lookup is ignored.
                            if ((shfi.iIcon == 5) || (shfi.iIcon == 6))
                            {
                                isOk = false;
                            }
                        }
                        catch { }

                        try
                        {
                            // Reading the label checks that the volume can be reached; an
                            // exception rejects the folder.
                            string name = di.VolumeLabel;
                        }
                        catch
                        {
                            isOk = false;
                        }

                        break;

                }
            }
            catch { isOk = false; }
                


            if (isOk && disablePaths != null)
            {
                foreach (string item in disablePaths)
                {
                    string f = folder;
                    string p = item;
                    // A '*' turns the entry into a prefix covering a folder and its subfolders.
                    // For "C:\Windows*", '*' is at 10, so p becomes "C:\Windows". For
                    // "C:\Windows\System32", the '\' at 10 cuts f to "C:\Windows", which matches.
                    // For "C:\WindowsApps\x", the cut is at 14, so there is no match.
                    int n = p.IndexOf('*');
                    if (n != -1)
                    {
                        p = p.Remove(n);
                        if (f.Length > n)
                        {
                            int n2 = f.IndexOf('\\', n);
                            if (n2 != -1)
                                f = f.Remove(n2);
                        }
                    }

                    // This is an exact, case-insensitive comparison, so differently cased paths
                    // still match.
                    if (String.Equals(f, p, StringComparison.OrdinalIgnoreCase))
                    {
                        isOk = false;
                        break;
                    }
                }
            }

            return isOk;
        }

        /// <summary>
        /// Each get builds a new list in which every entry ends in '*', so each listed directory
        /// and all of its subfolders are refused by IsFolderCanBeSet.
        /// </summary>
        public static List<string> DefaultDisablePaths
        {
            get
            {
            
                return new List<string> ( new string[] { 
                    Environment.GetEnvironmentVariable("windir") + "*",
                    Environment.SystemDirectory + "*",
                    Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "*"
                } );
            }
           
        }
        
    }
}
