using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace BellaLin
{
	/// <summary>
	/// Communication processing with ImageBrowserEX.
    /// Because it can read multiple files at once with ImageBrowserEX, temporarily hold in the list.
    /// Only in case of the capture copy xml to downmload folder at the time when capture is done.
    /// (because it is possible to read at once.)

    /// Every time at folder change or end, generate xml (if 0 case less than 2 files in the list) and starts ImageBrowserEX.
    /// But if it is after starting ImageBrowserEX, it only accumulates contents the list without generating xml.
	/// </summary>
	class NotifyImageBrowserEX : INotifyLinkedApp
	{
        XmlForImageBrowserEX xml;
		List<string> downloadList;	

		/// <summary>
		/// True for capture and folder-watcher sources, where the XML is deleted instead of
		/// launching the browser.
		/// </summary>
		bool captureNotify;			// false

		/// <summary>
		/// Static, so shared by every instance.
		/// </summary>
		static bool connectFlag;	// false
		bool changeFolder;			// false
        /// <summary>
        /// Static and looked up once; it is set to null after a launch fails, which disables this
        /// link for the whole process.
        /// </summary>
        static string exePath;

        /// <summary>
        /// Count of browser processes started and not yet exited.
        /// </summary>
        int processCounter;

        /// <summary>
        /// Notification setting of the folder.
        /// </summary>
        public bool NotifyFolder
        {
            get { return xml.NotifyFolder; }
            set { xml.NotifyFolder = value; }
        }

        /// <summary>
        /// Notification setting of the item.
        /// </summary>
        public bool NotifyItem
        {
            get { return xml.NotifyItem; }
            set { xml.NotifyItem = value; }
        }

        /// <summary>
        /// Setting of the folder path to be notified.
        /// </summary>
        public string FolderPath
        {
            get { return xml.FolderPath; }
            set
            {
                // Remembers whether the folder really changed; Notify uses this to decide whether
                // capture files still need a launch.
                changeFolder = (value.CompareTo(xml.FolderPath) != 0);
                xml.FolderPath = value;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
		public NotifyImageBrowserEX()
		{
            xml = new XmlForImageBrowserEX();
            downloadList = new List<string>();

            if (exePath == null)
            {
                try
                {
                    // A missing install shows up as NullReferenceException and leaves exePath
                    // null.
                    exePath = MainMenu.GetInstallPath("ImageBrowser Ex");
                }
                catch (NullReferenceException)
                {
                }
            }
		}

		/// <summary>
		/// The connection end processing of the linked application.
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// ImageBrowserEX display flag getting/setting.
		/// </summary>
		public static bool ConnectFlag
		{
			get { return connectFlag; }
			set
			{
				connectFlag = value;
			}
		}

		/// <summary>
		/// The notification to the linked application.
		/// </summary>
		/// <param name="path">The created full path of new file.</param>
        public void FileAdded(string path)
		{
            // Files are only queued when the browser is installed, so the list cannot grow without
            // limit.
            if (exePath != null)
            {
                downloadList.Add(path);
                FolderPath = Path.GetDirectoryName(path);
            }
		}

		/// <summary>
		/// To set the download origin to the linked application.
		/// </summary>
		/// <param name="source">Download origin</param>
		public void DownloadSource(DownloadEventArgs.DownloadSource source)
		{
			NotifyFolder = true;
			switch (source)
			{
				case DownloadEventArgs.DownloadSource.Capture:
					captureNotify = true;
					NotifyItem = false;
					break;
				case DownloadEventArgs.DownloadSource.DirectTransfer:
				case DownloadEventArgs.DownloadSource.Auto:
				case DownloadEventArgs.DownloadSource.Normal:
					captureNotify = false;
					NotifyItem = true;
					break;
				case DownloadEventArgs.DownloadSource.FolderWatcher:
					captureNotify = true;
					NotifyItem = false;
					break;
			}
		}

		#region File Watcher Event
		/// <summary>
		/// Event handler when the xml file is deleted.
		/// </summary>
		/// <param name="source">Event source</param>
		/// <param name="e">Event argument</param>
		protected void OnXmlDeleted(Object source, System.IO.FileSystemEventArgs e)
		{
            Notify();
		}
		#endregion

		/// <summary>
		/// The notification to the linked application.
		/// If the absence the linked target application, initializes only the list.
		/// </summary>
		/// <returns>Success/failure</returns>
		public bool Notify()
		{
			if (exePath == null)
            {
				startFailed();
				return false;
			}

			// With nothing queued, no XML is written and nothing is launched.
			if (downloadList.Count == 0)
				return false;		// not save downloadedXml and not linkedAppStart;

            // While more than one process is running, files stay queued; LinkedApp_Exited flushes
            // them later.
            if (processCounter > 1)
                return true;

            xml.FileAdded(downloadList);

            // The queue is cleared before saving, so files are lost if the save throws.
            downloadList.Clear();

            // save xml document
            string xmlName = "";
            try
            {
                xmlName = xml.Save();
                // An empty name means the temp path was unavailable; the queue has already been
                // cleared.
                if (xmlName == "") return false;		// xmlList or itemPath = null
            }
            catch { }

            // A capture into the same folder needs no relaunch, so the XML file is deleted
            // instead.
            if (captureNotify && !changeFolder)
            {
                File.Delete(xmlName);			// delete xml at capture.
                return true;
            }

			return LinkedAppStart(" EU \"" + xmlName + "\"");
		}

		/// <summary>
		/// Invoke the linked application.
		/// </summary>
        /// <param name="param">Command line parameter.</param>
		/// <returns>Success/failure</returns>
        public bool LinkedAppStart(string param)
        {
            bool ret = true;
			try
			{
				if (exePath == null)
					throw new Exception("The application is not found.");

                // Counted before the start, so a failed start leaves the counter raised.
                processCounter++;

                Process proc = Process.Start(
                                    exePath,
                                    param);
                proc.EnableRaisingEvents = true;
				// Exited only fires because EnableRaisingEvents is set on the line before.
				proc.Exited += LinkedApp_Exited;
			}
            catch (Exception)
			{
                // One failure disables the browser link until exePath is looked up again.
                exePath = null;
				startFailed();
				ret = false;
			}
            return ret;
        }

        /// <summary>
        /// Processing when the invoke of the linked application fails.
        /// </summary>
        void startFailed()
        {
            // The setting falls back to "none" so the user is not warned again on every download.
            AppSettings.Default.IsLinkedAppIBX = false;
            AppSettings.Default.IsLinkedAppNA = true;

            MessageBox.Show(Form.ActiveForm, StringTable.MSG_START_PROCESS, BellaLin.MainForm.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // [Exited] event
		void LinkedApp_Exited(Object sender, System.EventArgs e)
        {
            processCounter --;
            // Flushes the files queued while the launches were busy.
            if (processCounter <= 1)
                Notify();
        }

        /// <summary>
        /// Setup of folder path.
        /// </summary>
        /// <param name="path">The target folder.</param>
        /// <returns>true.</returns>
        public bool ChangeFolder(string path)
        {
            this.FolderPath = path;
            return true;
        }

        /// <summary>
        /// Request of folder switching.
        /// </summary>
        /// <param name="path">The target folder.</param>
        /// <returns>false.</returns>
        public bool ChangeFolderRequest(string path)
        {
            return false;
        }

        /// <summary>
        /// Opens the linked browser (when installed), where the user chooses what it does with the
        /// images it is sent.
        /// </summary>
        /// <param name="owner">Window that asked.</param>
        public static void ActionDialog(IntPtr owner)
        {
            if (exePath != null)
            {
                Process.Start(exePath);
            }
        }

        /// <summary>
        /// Whether the linked application is installed.
        /// </summary>
        /// <returns>true if installed.</returns>
        public bool IsInstall()
        {
            return exePath != null;
        }

    }   // end of NotifyImageBrowserEX class
}
