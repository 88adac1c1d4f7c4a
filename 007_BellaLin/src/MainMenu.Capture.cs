using System;

namespace BellaLin
{
    public partial class MainMenu
    {
        /// <summary>
        /// The remote-shooting window, with the preferences and linked application of the main
        /// menu; its main menu button brings the main menu back. From then on every camera action
        /// first takes the handlers of closed windows off the model (see DetachDisposedControls).
        /// </summary>
        partial void createCapture(ref CaptureBase capture)
        {
            Capture window = new Capture(appSetting, linkedApp);
            window.ShowMainMenu += showMainMenu;
            controller.ActionPerformedMonitor -= detachDisposedControls;
            controller.ActionPerformedMonitor += detachDisposedControls;
            capture = window;
        }

        private void detachDisposedControls(string action, EventArgs e)
        {
            controller.CameraModel.DetachDisposedControls();
        }
    }
}
