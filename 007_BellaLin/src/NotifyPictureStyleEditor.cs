using System;
using System.Windows.Forms;

namespace BellaLin
{
	class NotifyPictureStyleEditor
	{
		//event handler
		static public event ReceivedFromPSEEventHandler ConnectionStatusChanged;
        /// <summary>
        /// Static and looked up only once per process.
        /// </summary>
        static string exePath;	// linked app path changed when install or uninstall.

        PSEInterface pseIF = null;			// For PSE and only to call RendingData()

        /// <summary>
        /// Returns the Flag to open it from PSE.
        /// </summary>
        public static bool ConnectFlag
        {
            get{ return PSEInterface.ConnectFlag; }
        }

        /// <summary>
        /// Specifies/Gets PSE handles.
        /// </summary>
        public static IntPtr PSEHandle
        {
            get { return PSEInterface.PSEHandle; }
            set { PSEInterface.PSEHandle = value; }
        }

        /// <summary>
        /// The Constructor.
        /// </summary>
        /// <param name="handle">Main Form Handle.</param>
        public NotifyPictureStyleEditor(IntPtr handle)
        {
            if (exePath == null)
            {
                // Outside the try block, so any exception from this lookup reaches the caller.
                exePath = MainMenu.GetLocalMachineNewRegistry("Picture Style Editor Shared", "ExePath");
            }

            try
            {
                pseIF = new PSEInterface();

                // Setting of window handle
                pseIF.AssignHandle(handle);

                // Establishment of event handler
                pseIF.NotifyEventHandler += RecievedEventHandler;
            }
            catch (NullReferenceException) { }
        }

		/// <summary>
		/// Notification to the linked application.
		/// </summary>
		/// <param name="param">Parameter</param>
		/// <returns>Success/failure</returns>
		public bool Notify(string param)
		{
			if ((exePath == null) || (pseIF == null))
            {
				startFailed();
				return false;
			}

			if (ConnectFlag)		// open com PSE
				return true;

			// start PSE
            	return LinkedAppStart(param);
		}

		/// <summary>
		/// Receives event handler event from PSEInterface class.
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event parameters</param>
		public void RecievedEventHandler(object sender, ReceivedEventFromPSEArgs e)
		{
			if (ConnectionStatusChanged != null)
				ConnectionStatusChanged(sender, e);
		}

        /// <summary>
        /// When picture style editor is finished by user // 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LinkedApp_Exited(object sender, System.EventArgs e)
        {
            // ID 0 with null text tells listeners that the editor has exited.
            RecievedEventHandler(sender, new ReceivedEventFromPSEArgs(0, null));
        }

		/// <summary>
		/// Start a linked application.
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

                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(
                                                                            exePath,
                                                                            param);
                // Exited only fires because EnableRaisingEvents is set first.
                proc.EnableRaisingEvents = true;
				proc.Exited += LinkedApp_Exited;
			}
            catch (Exception)
            {
                startFailed();
                ret = false;
            }
			return ret;
		}

		/// <summary>
		/// Set to cooperate with application if no.
		/// </summary>
		/// <returns>Judgment result. False if the linked application is not installed.</returns>
		public bool IsInstall()
		{
			return (exePath != null);
		}

		/// <summary>
		/// Returns the linked target application notification object.
		/// </summary>
        /// <returns></returns>
        public PSEInterface IF
        {
            get { return pseIF; }
        }

		/// <summary>
		/// The endingprocessing.
		/// </summary>
		public void Close()
		{
			if (pseIF != null)
			{
				pseIF.EndApp();
			}
		}

        /// <summary>
        /// From time to time error message
        /// </summary>
        static void startFailed()
        {
            // Unlike the other links, this one leaves the saved settings unchanged on failure.
            MessageBox.Show(Form.ActiveForm, StringTable.MSG_START_PROCESS, BellaLin.MainForm.SoftName);
        }
    }
}
