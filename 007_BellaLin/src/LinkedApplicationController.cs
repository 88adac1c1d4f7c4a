using System;

namespace BellaLin
{
	/// <summary>
	/// Controls when exchanging data with the linked application.
	/// </summary>
	public class LinkedApplicationController
	{
		string saveFolder;

        IntPtr handle;
		INotifyLinkedApp linkedApp;
		NotifyDigitalPhotoProfessional dppLink;
        NotifyImageBrowserEX zbLink = null;
		bool dpp4Link = false;

        /// <summary>
        /// set image/movie download-folder
        /// </summary>
        public string SaveFolder
        {
			set
            {
				saveFolder = value;
			}
		}

		/// <summary>
		/// The Constructor.
		/// </summary>
		/// <param name="appHandle"></param>
		public LinkedApplicationController(IntPtr appHandle)
		{
            handle = appHandle;

            dppLink = new NotifyDigitalPhotoProfessional(handle);
            zbLink = new NotifyImageBrowserEX();

            // A DPP setting is demoted to "none" when DPP is not installed, so the stored choice
            // always names a usable app.
            if (AppSettings.Default.IsLinkedAppDPP && !dppLink.IsInstall())
            {
                AppSettings.Default.IsLinkedAppDPP = false;
                AppSettings.Default.IsLinkedAppNA = true;
            }
		}

		/// <summary>
		/// Company connection processing.
		/// </summary>
		public void Load()
		{
			// DPP start command
            if (dppLink != null && dppLink.IF != null)
                dppLink.IF.Send(EUCommandID.Wakeup, "");
		}
        /// <summary>
        /// End cooperation processing.
        /// </summary>
        public void Close()
        {
            if (linkedApp != null)
                linkedApp.Close();

            // Reference comparison stops DPP from being closed twice when it is the current linked
            // app.
            if (dppLink != linkedApp)
                dppLink.Close();
        }

        /// <summary>
        /// End connection processing (step pulled out etc).
        /// </summary>
        public void Disconnect()
        {
            NotifyDigitalPhotoProfessional dpp = dppLink;
            INotifyLinkedApp linkApp = linkedApp;
        }

        /// <summary>
        /// Notify Downlosded event.
        /// </summary>
        /// <param name="path">Full path of downloaded image file.</param>
        public void Downloaded(string path)
        {
            if (linkedApp != null)
            {
                linkedApp.FileAdded(path);
            }
        }

        /// <summary>
        /// Selects the linked application.
        /// </summary>
        public void SetupLinkedApp()
        {
            // Remote-DPP mode pins linkedApp to DPP; setting Dpp4Link already assigned it.
            if (this.dpp4Link) { return; }

            // The browser flag takes priority over the DPP flag and over the saved settings.
            if (NotifyImageBrowserEX.ConnectFlag) // visible zoom_browserEX
            {
                // An existing notifier is kept only if it is already the right type, so its
                // pending state survives repeated calls.
                if ((linkedApp != null) && (linkedApp.GetType() != typeof(NotifyImageBrowserEX))) { linkedApp = null; }
                if (linkedApp == null)
                {
                    linkedApp = zbLink;
                }
            }
            else
            {
                if (NotifyDigitalPhotoProfessional.ConnectFlag)  // EOS DigitalPhotoProfessional 
                {
                    // When launched from DPP, DPP is used whatever the saved setting is.
                    linkedApp = dppLink;
                }
                else
                {
                    if (AppSettings.Default.IsLinkedAppDPP)  // Setting to DPP
                    {
                        linkedApp = dppLink;
                    }
                    else  if (AppSettings.Default.IsLinkedAppVR)  // Setting to VR
                    {
                        if ((linkedApp != null) && (linkedApp.GetType() != typeof(NotifyVRUtility))) { linkedApp = null; }
                        if (linkedApp == null) linkedApp = new NotifyVRUtility();
                    }
                    else  if (AppSettings.Default.IsLinkedAppOther)  // Setting for other apps
                    {
                        if ((linkedApp != null) && (linkedApp.GetType() != typeof(NotifyOtherApp))) { linkedApp = null; }
                        if (linkedApp == null) linkedApp = new NotifyOtherApp();
                    }
                    else
                    {
                        linkedApp = null;
                    }
                }
            }
        }
		
        /// <summary>
		/// To set the download origin to the linked application.
		/// </summary>
		/// <param name="source">Download origin</param>
		public void DownloadSource(DownloadEventArgs.DownloadSource source)
		{
			if (linkedApp != null)
				linkedApp.DownloadSource(source);
		}

		/// <summary>
		/// Notification to the linked application.
		/// </summary>
		/// <returns>Success/failure</returns>
		public bool Notify()
		{
			// Always true; the linked app's own result is ignored.
			bool ret = true;

			if (linkedApp != null)
			{
                linkedApp.Notify();

			}
			return ret;
		}

        /// <summary>
        /// Sending the property data to DPP.
        /// </summary>
        /// <param name="cmd">Command</param>
        /// <param name="str">Message</param>
        public bool NotifyProperty(string cmd, string str)
        {
            if (this.dppLink != null)
            {
                dppLink.NotifyProperty(cmd, str);
            }

            return true;
        }

        /// <summary>
        /// Returns the connection source IF.
        /// </summary>
        public EuIfMailslot DppIF
        {
            // Throws if dppLink is null; it is only null when construction has not finished.
            get { return this.dppLink.DppIF; }
        }

		// [connectFlagChanged] event
		private void connectFlagChangedEventHandler(object sender, EventArgs e)
		{
			// When the DPP connection comes up, the browser flag is cleared so DPP wins the next
			// SetupLinkedApp.
			if (sender == dppLink)
			{
				if (NotifyDigitalPhotoProfessional.ConnectFlag)
					NotifyImageBrowserEX.ConnectFlag = false;
			}
		}

		/// <summary>
		/// How to link with DPP is remote control and do/do not Let remote control due to tethering each camera.
		/// </summary>
		public bool Dpp4Link
		{
			get { return this.dpp4Link; }
			set
			{
				this.dpp4Link = value;
				// Setting the flag back to false leaves linkedApp unchanged until the next
				// SetupLinkedApp.
				if (this.dpp4Link == true)
				{
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteDppMode);
					this.linkedApp = this.dppLink;
				}
			}
		}
	}
}
