/*
 * Shows a battery icon chosen from the value of camera property 37. setCameraController subscribes
 * to the model's PropertyChanged event. Each matching change is moved onto the UI thread, and then
 * the value selects one of the CaptureResource battery images.
 */
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    internal class OLCBatteryWft : PictureBox
    {

        private uint batteryLevel;
        private string batteryName = string.Empty;

        public OLCBatteryWft()
        {
            // The size is fixed at 43×25 when the control is constructed.
            Size = new Size(43, 25);
        }

        public void setCameraController(CameraController cameraController)
        {
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateBatteryWft);
        }

        private void updateBatteryWft(object sender, PropertyChangedEventArgs e)
        {
            // Only property ID 37 is handled, and every other property change is ignored.
            if (e.PropertyID == 37u)
            {
                // The event can arrive on a non-UI thread. BeginInvoke re-posts this handler with
                // the same arguments to the control's thread and returns, so Image is set only on
                // the UI thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateBatteryWft), new object[] { sender, e });
                    return;
                }
                // Data is unboxed as uint, so a value of any other boxed type would throw here.
                uint val = (uint)e.Data;
                batteryLevel = val;

                // These two values blank the icon instead of picking a battery image.
                if ((val == 0xFFFFFFFE) || (val == 0xFFFFFFFA))
                {
                    Image = null;
                }
                else if (val == 0xFFFFFFFF)
                {
                    Image = CaptureResource.EU_BTRY_AC_N;


                }
                else if (val >= 70)
                { //70% 以上
                    Image = CaptureResource.EU_BTRY_5_N;
                }
                else if (val >= 50)
                { //50 - 69%
                    Image = CaptureResource.EU_BTRY_4_N;
                }
                else if (val >= 20)
                { //20 - 49%
                    Image = CaptureResource.EU_BTRY_3_N;
                }
                else if (val >= 10)
                { //10 - 19%
                    Image = CaptureResource.EU_BTRY_2_N;
                }
                else
                {   // 0 - 9%
                    Image = CaptureResource.EU_BTRY_1_N;
                }

                // Invalidate asks for a repaint with the new image.
                Invalidate();
            }
        }
    }
}
