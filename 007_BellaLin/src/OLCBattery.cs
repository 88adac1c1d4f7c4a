/*
 * Shows a battery image picked from the camera's battery level, updated on the UI thread whenever
 * that property changes.
 */
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    internal class OLCBattery : System.Windows.Forms.PictureBox
    {
        public OLCBattery()
        {
            this.Size = new System.Drawing.Size(43, 25);
        }

        /// <summary>
        /// Only subscribes: no image appears until the first battery-level event, and the
        /// controller is not kept.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropertyID.BatteryLevel)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                uint batteryLevel = (uint)e.Data;
                // Only the exact levels 1, 30, 50, 80 and 0xffffffff pick an image, with 30 and 50
                // sharing the low image; any other value keeps the previous image, so 40 leaves
                // whatever was shown.
                switch (batteryLevel)
                {
                    case 1:
                        this.Image = CaptureResource.EU_BTRY_EMP_N;
                        break;
                    case 30:
                        this.Image = CaptureResource.EU_BTRY_LOW_N;
                        break;
                    case 50:
                        this.Image = CaptureResource.EU_BTRY_LOW_N;
                        break;
                    case 80:
                        this.Image = CaptureResource.EU_BTRY_FULL_N;
                        break;
                    case 0xffffffff:
                        this.Image = CaptureResource.EU_BTRY_AC_N;
                        break;
                }
                this.Invalidate();
            }
        }
    }
}
