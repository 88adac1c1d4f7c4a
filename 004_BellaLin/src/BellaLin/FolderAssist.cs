/*
 * Decides whether a folder may be chosen as a working location by applying checks in sequence:
 * length, read and write rights, hidden attribute, parent folder, drive type and a list of
 * forbidden paths. Each stage runs only while the result is still true, and most exceptions are
 * turned into a rejection rather than passed to the caller. DefaultDisablePaths supplies a
 * starting forbidden list whose entries end in an asterisk, which the matching step treats as
 * covering the folder and everything below it.
 */
using System;
using System.Collections.Generic;
using static CustomControl.Win32API;
using CustomControl;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;


namespace BellaLin
{
    public class FolderAssist
    {

        /// <summary>
        /// Used only as the buffer capacity for the shell path lookup, not for the length limit
        /// below.
        /// </summary>
        private static readonly int MAX_PATH = 260;

        public static Boolean IsFolderCanBeSet(string folder, System.Collections.Generic.List<String> disablePaths)
        {

            // Starts true; every later check can only turn it false.
            Boolean pathBool = true;
            /// pathが[null] ［Empty］
            if (String.IsNullOrEmpty(folder))
                /// 設定できない
                return false;

            /// pathの長さが［MAX_PATH - はじめの桁数］そうなら
            /// 設定できない
            else if (!(folder.Length < 224))
                return false;

            // Past this point the path is non-empty and at most 223 characters, so the inner empty
            // test always passes. Example: a 223-character path continues, while a 224-character
            // one was rejected above.
            if (pathBool)
            {
                if (!String.IsNullOrEmpty(folder))
                {
                    try
                    {
                        // Rejected when either right is missing or the check itself throws.
                        UserFileAccessRights aURight = new UserFileAccessRights(folder);
                        if (!aURight.canReadData() || !aURight.canWriteData())
                            pathBool = false;
                    }
                    catch
                    {
                        pathBool = false;
                    }

                    try
                    {
                        DirectoryInfo di = new DirectoryInfo(folder);
                        // The hidden test is skipped for a drive root, whose Name equals its Root
                        // name.
                        if (String.Compare(di.Root.Name, di.Name) != 0)
                        {
                            if ((di.Attributes & FileAttributes.Hidden) != 0)
                                pathBool = false;
                        }

                        System.IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(512);
                        Shell32.SHGetSpecialFolderLocation(System.IntPtr.Zero, 19, out ptr);
                        System.Text.StringBuilder path = new System.Text.StringBuilder(MAX_PATH);
                        
                        // Rejected when the folder's direct parent is exactly the special folder
                        // path returned above. For a root, Parent is null and the resulting
                        // exception is swallowed, so roots pass this test.
                        if (Shell32.SHGetPathFromIDList(ptr, path) != 0)
                            if (di.Parent.FullName.CompareTo(path.ToString()) == 0)
                                pathBool = false;
                        
                    }
                    catch { }
                }
            }


            if (pathBool)
            {
                try
                {
                    DriveInfo dvInfo = new DriveInfo(folder);

                    // Fixed, network and RAM drives fall through unchanged; only the listed types
                    // are examined.
                    switch (dvInfo.DriveType)
                    {
                        case DriveType.Unknown:       //不明なドライブタイプ        MyComputer
                        case DriveType.NoRootDirectory://ルートディレクトリが無効なドライブ        NoFolder
                        case DriveType.CDRom:        //光学ドライブ   
                            pathBool = false;
                            break;

                        case DriveType.Removable:    //フロッピーディスクドライブやUSBメモリなど 
                            // A removable drive must be ready, must not report either of the two
                            // rejected icon indexes, and must return its volume label without
                            // throwing.
                            if (!dvInfo.IsReady)
                                pathBool = false;
                            else
                            {
                                try
                                {
                                    ///フロッピー
                                    Shell32.SHFILEINFO shfinfo = new Shell32.SHFILEINFO();

                                    //アイコンのインデックスを取得する
                                    Shell32.SHGetFileInfo(folder, 0, out shfinfo, (uint)Marshal.SizeOf(shfinfo), 0x1000);
                                    if (shfinfo.iIcon == 5 || shfinfo.iIcon == 6)
                                        pathBool = false;
                                }
                                catch { }

                                try
                                {
                                    /// フロッピードライブの存在確認のため、release時にException発生
                                    string vLabel = dvInfo.VolumeLabel;

                                }
                                catch
                                {
                                    pathBool = false;
                                }
                            }
                            break;

                    }
                }
                catch
                {
                    // Any exception here, including one from the DriveInfo constructor, rejects
                    // the folder.
                    pathBool = false;
                }
            }

            if (pathBool)
            {
                // A null list skips this step. An entry without an asterisk must equal the whole
                // folder path, ignoring case.
                if (disablePaths != null)
                {
                    // An entry ending in * matches the folder itself and anything below it.
                    // Example: C:\Windows* gives prefix C:\Windows at index 10. C:\Windows\Temp is
                    // cut at the first backslash from index 10 to C:\Windows and matches.
                    // C:\WindowsApps has no backslash there, stays whole and does not match. The
                    // comparison ignores case.
                    foreach (string oPath in disablePaths)
                    {
                        string checkPath = folder;
                        string comparePath = oPath;

                        int walliIndex = comparePath.IndexOf('*');
                        if (walliIndex != -1)
                        {
                            comparePath = comparePath.Remove(walliIndex);
                            // A folder no longer than the prefix is compared whole, so C:\Win does
                            // not match C:\Windows*, while C:\Windows itself, length 10, does.
                            if (checkPath.Length > walliIndex)
                            {
                                int sIndex = checkPath.IndexOf('\\', walliIndex);
                                if (sIndex != -1)
                                    checkPath = checkPath.Remove(sIndex);
                            }
                        }

                        if (String.Equals(checkPath, comparePath, StringComparison.OrdinalIgnoreCase))
                        {
                            pathBool = false;
                            break;
                        }
                    }
                }
            }

            return pathBool;
        }

        /// <summary>
        /// 動作葉禁止ディレクトリ一覧
        /// </summary>
        public static List<string> DefaultDisablePaths
        {
            // Builds a new list on each call, so a caller may add entries without affecting later
            // results.
            get
            {
                List<string> dPaths = new List<string>();
                /// [ファイル名][入力フィルタ]
                /// WINDOWSフォルダ
                dPaths.Add(Environment.GetEnvironmentVariable("windir") + "*");
                /// システムフォルダ
                dPaths.Add(Environment.SystemDirectory + "*");
                /// 特殊なフォルダのファイルシステム ディレクトリが取得するか、
                /// フォルダ パスはシステムに存在しない場合は null
                dPaths.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "*");

                return dPaths;
            }
        }
    }
}
