using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Controls when exchanging data with the linked application.
    /// </summary>
    internal class NotifyDigitalPhotoProfessional : INotifyLinkedApp
    {
        /// <summary>
        /// Event handler for connectFlagChanged.
        /// </summary>
        public event EventHandler ConnectFlagChanged = null;
        /// <summary>
        /// Static and set only once; later instances skip creating the mailslot, so their dppIF
        /// stays null.
        /// </summary>
        static string exePath;
        string openFolder;
        string filePath;
        DownloadEventArgs.DownloadSource source;

        /// <summary>
        /// Opened as the client side, reading BellaLin\EU3Tx and writing BellaLin\EU3Rx.
        /// </summary>
        EuIfMailslot			dppIF = null;

        /// <summary>
        /// DPP connection IF
        /// </summary>
        public EuIfMailslot DppIF
        {
            get { return this.dppIF; }
        }

        /// <summary>
        /// BellaLin whether it has been opened from DPP or not get/set
        /// </summary>
        public static bool ConnectFlag
        {
            get { return DppInterface.ConnectFlag; }
        }

        /// <summary>
        /// Starting with get/set of DPP Flag
        /// </summary>
        public static bool LaunchFromDpp
        {
            get { return DppInterface.LaunchFromDpp; }
            set { DppInterface.LaunchFromDpp = value; }
        }

        /// <summary>
        ///  delivery of DPP Handle get/set 
        /// </summary>
        public static IntPtr DppHandle
        {
            get { return DppInterface.DppHandle; }
            set { DppInterface.DppHandle = value; }
        }


        /// <summary>
        /// Acquisition of version information
        /// </summary>
        /// <param name="handle"></param>
        public NotifyDigitalPhotoProfessional(IntPtr handle)
        {
            if (exePath == null)
            {
	            try
	            {
				    // DPP connection IF object
					dppIF = new EuIfMailslot(false, "BellaLin\\EU3");

	                // Folder asking from DPP
                    exePath = MainMenu.GetLocalMachineNewRegistry("DPP4 Shared", "ExePath");
                }
	            catch (NullReferenceException) {
	            }
            }
        }

        /// <summary>
        /// Notification to the linked Application
        /// </summary>
        /// <param name="path"></param>
        public void FileAdded(string path)
        {
            if ((exePath != null) && (dppIF != null))
            {
                switch (source)
                {
                    case DownloadEventArgs.DownloadSource.Capture:
                    case DownloadEventArgs.DownloadSource.FolderWatcher:
                        filePath = path;
                        // Captured files go straight over the mailslot; the folder is kept only
                        // when the send is refused because there is no connection.
                        if (dppIF.SendPropertyData("sendImgeFile", path) == false)
                            openFolder = Path.GetDirectoryName(path);
                        break;
                    case DownloadEventArgs.DownloadSource.DirectTransfer:
                    case DownloadEventArgs.DownloadSource.Auto:
                    case DownloadEventArgs.DownloadSource.Normal:
                    case DownloadEventArgs.DownloadSource.CaptureMovie: //for movie file
                        filePath = path;
                        openFolder = Path.GetDirectoryName(path);
                        break;
                }
            }
        }

        /// <summary>
        /// To set the download origin to the linked application.
        /// </summary>
        /// <param name="source">Download origin</param>
        public void DownloadSource(DownloadEventArgs.DownloadSource source)
        {
            // Kept so FileAdded can decide between sending over the mailslot and launching.
            this.source = source;
            switch (source)
            {
                case DownloadEventArgs.DownloadSource.Capture:
                    break;
                case DownloadEventArgs.DownloadSource.DirectTransfer:
                    break;
                case DownloadEventArgs.DownloadSource.Auto:
                    break;
                case DownloadEventArgs.DownloadSource.Normal:
                    break;
                case DownloadEventArgs.DownloadSource.FolderWatcher:
                    break;
            }
        }

        /// <summary>
        /// Sending the property data to DPP.
        /// </summary>
        /// <param name="cmd">Command</param>
        /// <param name="str">Message</param>
        public bool NotifyProperty(string cmd, string str)
        {
            // Nothing is sent without dppIF, as on an instance built after the first one.
            return (dppIF != null) && dppIF.SendPropertyData(cmd, str);
        }

        /// <summary>
        /// Notification to the linked Application(store beginning)
        /// </summary>
        /// <returns></returns>
        public bool Notify()
        {
            if ((exePath == null) || (dppIF == null))
            {
                startFailed();
                return false;
            }

            if (ConnectFlag)    // have opended EU3 from DPP
                return true;

            // While DPP is tethering it receives files over the mailslot, so no launch is needed.
            if (dppIF.IsTether)     // dpp で tether してたら何もしない
                return true;

            bool ret = true;
            if (!string.IsNullOrEmpty(filePath))
            {
                ret = LinkedAppStart("\"" + filePath + "\"");
                // Cleared even when the launch fails, so the same file is not retried.
                filePath = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Folder switching.
        /// </summary>
        /// <param name="path">Target folder.</param>
        /// <returns>false.</returns>
        public bool ChangeFolder(string path)
        {
            return false;
        }

        /// <summary>
        /// Request of folder switching.
        /// </summary>
        /// <param name="path">target folder.</param>
        /// <returns>false.</returns>
        public bool ChangeFolderRequest(string path)
        {
            return false;
        }

        // small staffs

        /// <summary>
        /// Invoke the linked application.
        /// </summary>
        /// <param name="param">Command line parameter.</param>
        /// <returns></returns>
        public static bool LinkedAppStart(string param)
        {
            bool ret = true;
            try
            {
                if (exePath == null)
                    throw new Exception("The application is not found.");

                Process.Start(
                    exePath,
                    param);
            }
            catch (Exception)
            {
                startFailed();
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Whether the linked application is installed.
        /// </summary>
        /// <returns></returns>
        public bool IsInstall()
        {
            return (exePath != null);
        }

        /// <summary>
        /// Returns the connection IF.
        /// </summary>
        public EuIfMailslot IF
        {
            get { return dppIF; }
        }

        /// <summary>
        /// The connection of other applications is cut.
        /// </summary>
        public void Close()
        {
            // These go out before Dispose because sending needs the connection state that Dispose
            // ends.
            this.NotifyProperty("cameraDisconnected", "");
            this.NotifyProperty("propertyInfo", "");
            this.NotifyProperty("shutDown", "");
            this.NotifyProperty("manualWBList", "");

            if (dppIF != null)
            {
                dppIF.Dispose();
            }
        }

        //[ConnectFlagChanged] Event
        private void connectFlagChangedEventHandler(object sender, EventArgs e)
        {
            if (ConnectFlagChanged != null)
                ConnectFlagChanged(this, EventArgs.Empty);
        }

        //Setting the property
        // Failed to start the application
        static void startFailed()
        {
            // The choice falls back to "none" so the warning is not shown again every time.
            AppSettings.Default.IsLinkedAppDPP = false;
            AppSettings.Default.IsLinkedAppNA = true;

            MessageBox.Show(Form.ActiveForm, StringTable.MSG_START_PROCESS, BellaLin.MainForm.SoftName);
        }

    }
}
