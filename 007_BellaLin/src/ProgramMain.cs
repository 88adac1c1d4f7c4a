using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Starts BellaLin: one copy at a time (a second start brings the first one's window forward),
    /// the culture from the registry, the command line, the connected camera with its open session
    /// and the main window. Once the window has closed the session and the SDK end, and the family
    /// tool MainMenuSetupPanel chose, if any, starts.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Set by MainMenuSetupPanel: the tool to start once the main window has closed and the
        /// camera is free.
        /// </summary>
        public static string LaunchEUFamilyAppPath = string.Empty;

        /// <summary>
        /// Kept for the whole run: it holds the camera's event handler delegates.
        /// </summary>
        static CameraFactory factory;

        [STAThread]
        static void Main(string[] args)
        {
            CurrentCulture.GetCurrentCulture(@"SOFTWARE\Selnevel_Inc_IC\EOS Utility");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new SingleInstance().Run(args);
            Close();
            if (LaunchEUFamilyAppPath.Length != 0)
            {
                Process.Start(LaunchEUFamilyAppPath);
            }
        }

        /// <summary>
        /// Reads the command line, opens the session of the camera on /DevicePort:'s port (else the
        /// first one connected) and builds the main window; null, after a message, when no camera
        /// answers.
        /// </summary>
        internal static MainMenu Open(string[] args)
        {
            CommandLineParser parser = new CommandLineParser();
            parser.ParseCmdLine(args);
            NotifyDigitalPhotoProfessional.LaunchFromDpp = parser.From == CommandLineParser.LaunchFrom.DPP || parser.From == CommandLineParser.LaunchFrom.DPP4;
            NotifyDigitalPhotoProfessional.DppHandle = parser.WndHandle;
            DppInterface.ConnectFlag = parser.IsConnect;
            QuickPreview.TetherMode = parser.IsTetherMode;
            Capture.PcLiveViewOn = parser.IsPCLVON;
            RenamingService.Dpp4RenameMode = parser.From == CommandLineParser.LaunchFrom.DPP4;
            if (parser.SaveFolder.Length != 0)
            {
                AppSettings.Default.SaveFolder = parser.SaveFolder;
            }

            EDSDK.EdsInitializeSDK();
            CameraListController cameraList = new CameraListController();
            string port = parser.PortName;
            if (parser.From != CommandLineParser.LaunchFrom.PORT && cameraList.updateConnectedCameraList() == EDSDK.EDS_ERR_OK && cameraList.AddedDeviceList.Count > 0)
            {
                port = cameraList.AddedDeviceList[0].szPortName;
            }
            IntPtr camera = cameraList.findCameraFromPort(port);
            if (camera != IntPtr.Zero)
            {
                factory = new CameraFactory(camera);
                factory.createObject();
                if (factory.CameraController != null && factory.CameraController.actionPerformedSync("opensession", EventArgs.Empty) == EDSDK.EDS_ERR_OK)
                {
                    return new MainMenu(factory.CameraController, parser);
                }
                factory = null;
            }
            MessageBox.Show(StringTable.MSG_NOT_FOUND_CAMERA.Replace("\\n", "\n"), Application.ProductName);
            EDSDK.EdsTerminateSDK();
            return null;
        }

        /// <summary>
        /// Once the main window has closed: the camera's session and the SDK end.
        /// </summary>
        internal static void Close()
        {
            if (factory != null)
            {
                factory.CameraController.actionPerformedSync("closesession", EventArgs.Empty);
                EDSDK.EdsTerminateSDK();
                factory = null;
            }
        }

        /// <summary>
        /// The first start runs the main window, with the splash screen up while the camera
        /// connects; later starts only bring it forward (the base class does that).
        /// </summary>
        class SingleInstance : WindowsFormsApplicationBase
        {
            public SingleInstance()
            {
                IsSingleInstance = true;
            }

            protected override bool OnStartup(StartupEventArgs e)
            {
                string[] args = new string[e.CommandLine.Count];
                e.CommandLine.CopyTo(args, 0);
                using (Splash splash = new Splash())
                {
                    splash.Show();
                    splash.Refresh();
                    MainMenu menu = Open(args);
                    if (menu != null)
                        MainForm = menu;
                }
                return MainForm != null;
            }
        }
    }
}
