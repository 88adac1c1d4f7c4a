/*
 * Shows the multi-shot noise-reduction image only while the model's HiIsoSettingNoiseReduction
 * equals kEdsHiIsoSetNRMulti. setCameraController subscribes to value and description events,
 * requests the description of property 0x0100053D and sets visibility at once. Later value changes
 * of 0x0100053D and description changes of 0x0100053B repeat that check on the UI thread.
 */
using EDSDKLib;

namespace BellaLin
{
    internal class OLCMultiShotNR : System.Windows.Forms.PictureBox
    {
        private CameraController cameraController;

        public OLCMultiShotNR()
        {
            Size = new System.Drawing.Size(27, 22);
            this.Image = CaptureResource.EU_SET_MULTI_NR_N;
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);

            // Subscribing first lets a description event raised by this request reach updateList.
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(0x0100053Du));

            updateDisp();
        }

        // 設定値の変更
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // The event data is ignored; updateDisp rereads the model's current setting.
            if (e.PropertyID == 0x0100053Du)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                updateDisp();
            }
        }

        // 設定値のリストの変更
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == 0x0100053Bu)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                updateDisp();
            }
        }

        /// <summary>
        /// This method reads through cameraController, so it is valid only after
        /// setCameraController has stored it.
        /// </summary>
        private void updateDisp()
        {
            this.Visible = cameraController.CameraModel.HiIsoSettingNoiseReduction == EDSDK.EdsHiIsoSetNR.kEdsHiIsoSetNRMulti;
            this.Invalidate();
        }
    }
}
