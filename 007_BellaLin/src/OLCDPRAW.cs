/*
 * Shows a fixed image only while camera property 0x01000313 holds a non-zero value, with change
 * events moved onto the UI thread before visibility is set.
 */
using EDSDKLib;

namespace BellaLin
{
    internal class OLCDPRAW : System.Windows.Forms.PictureBox
    {
        private CameraController cameraController;

        public OLCDPRAW()
        {
            Size = new System.Drawing.Size(27, 22);
            this.Image = CaptureResource.EU_DPRAW_N;
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            // The control starts hidden and appears only after the first matching event carries
            // non-zero data.
            Visible = false;
        }


        // 設定値の変更
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == 0x01000313u)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // Zero hides the icon, and any other value shows it.
                Visible = ((uint)e.Data != 0);
            }
        }
    }
}
