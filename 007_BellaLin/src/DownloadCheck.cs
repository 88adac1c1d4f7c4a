using System;
using System.IO;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// The 4 GB rule of the downloads: a file too large for a FAT volume is not downloaded onto
    /// one, and the user is told once after the list is built.
    /// </summary>
    public class DownloadCheck
    {
        /// <summary>Largest file a FAT32 volume holds.</summary>
        public ulong Maxsize
        {
            get { return 0xFFFFFFFFUL; }
        }

        /// <summary>Set when a file was left out under the rule.</summary>
        public bool Show4GBMsg { get; set; }

        public bool isCheckfileSize(ulong maxSize, ulong fileSize)
        {
            return fileSize > maxSize;
        }

        /// <summary>Whether the save folder's volume holds files over Maxsize (it is no FAT volume).</summary>
        public bool isSave4GBfile()
        {
            try
            {
                string root = Path.GetPathRoot(Path.GetFullPath(AppSettings.Default.SaveFolder));
                string format = new DriveInfo(root).DriveFormat;
                return format.IndexOf("FAT", StringComparison.OrdinalIgnoreCase) < 0;
            }
            catch (Exception)
            {
                return true;
            }
        }

        public void Show4GBfileDownLoadMsg()
        {
            MessageBox.Show(Form.ActiveForm, StringTable.MSG_4GB_FILE_DOWNLOAD, MainForm.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
