using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Notification to the application chosen by the user.
    /// </summary>
    public class NotifyOtherApp : INotifyLinkedApp
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NotifyOtherApp()
        {
        }

        /// <summary>
        /// Starts the linked application with the downloaded file.
        /// </summary>
        /// <param name="path">Full path of downloaded file.</param>
        public void FileAdded(string path)
        {
            string ext = Path.GetExtension(path);

            // Extensions are compared case-insensitively, and each type has its own setting.
            if ((AppSettings.Default.NotifyCR2 && string.Compare(ext, ".CR2", true) == 0)
                || (AppSettings.Default.NotifyCR3 && string.Compare(ext, ".CR3", true) == 0)
                || (AppSettings.Default.NotifyCRW && string.Compare(ext, ".CRW", true) == 0)
                || (AppSettings.Default.NotifyTIF && string.Compare(ext, ".TIF", true) == 0)
                || (AppSettings.Default.NotifyJPG && string.Compare(ext, ".JPG", true) == 0))
            {
                try
                {
                    // A missing executable switches the choice to "none" and warns once.
                    if (File.Exists(AppSettings.Default.LinkedApp))
                    {
                        ProcessStartInfo info = new ProcessStartInfo();
                        info.FileName = AppSettings.Default.LinkedApp;
                        // The path is quoted so spaces survive on the command line.
                        info.Arguments = "\"" + path + "\"";
                        Process.Start(info);
                    }
                    else
                    {
                        AppSettings.Default.IsLinkedAppOther = false;
                        AppSettings.Default.IsLinkedAppNA = true;

                        MessageBox.Show(Form.ActiveForm, StringTable.MSG_START_PROCESS, BellaLin.MainForm.SoftName);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Folder switching.
        /// </summary>
        /// <param name="path">Target folder.</param>
        /// <returns>true.</returns>
        public bool ChangeFolder(string path)
        {
            return true;
        }

        /// <summary>
        /// Request of folder switching.
        /// </summary>
        /// <param name="path">Target folder.</param>
        /// <returns>true.</returns>
        public bool ChangeFolderRequest(string path)
        {
            return true;
        }

        /// <summary>
        /// Notification to the linked application.
        /// </summary>
        /// <returns>true.</returns>
        public bool Notify()
        {
            return true;
        }

        /// <summary>
        /// Whether the linked application is installed.
        /// </summary>
        /// <returns>true.</returns>
        public bool IsInstall()
        {
            return true;
        }

        /// <summary>
        /// To set the download origin to the linked application.
        /// </summary>
        /// <param name="source">Download origin</param>
        public void DownloadSource(DownloadEventArgs.DownloadSource source)
        {
        }

        /// <summary>
        /// The connection end processing of the linked application.
        /// </summary>
        public void Close()
        {
        }
    }
}
