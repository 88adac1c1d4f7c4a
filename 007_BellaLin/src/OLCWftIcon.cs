/*
 * Shows a fixed icon, hidden at first, that follows camera property 37. Changes are moved to the
 * UI thread. The same two values that blank OLCBatteryWft clear this image, and any other value
 * shows EU_BTRY_WFT_N.
 */
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    internal class OLCWftIcon : PictureBox
    {
        CameraController cameraController;

        public OLCWftIcon()
        {
            Size = new Size(25, 12);
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateWftIcon);
            Visible = false;
        }

        private void updateWftIcon(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == 37u)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateWftIcon), new object[] { sender, e });
                    return;
                }
                uint val = (uint)e.Data;

                // These values match those that blank OLCBatteryWft, so both icons go empty
                // together.
                if ((val == 0xFFFFFFFE) || (val == 0xFFFFFFFA))
                {
                    Image = null;
                }
                else
                {
                    Image = CaptureResource.EU_BTRY_WFT_N;
                }

                // Visibility follows the image, so a cleared image also hides the control.
                Visible = (Image != null);
                Invalidate();
            }
        }
    }
}
