/*
 * Shows a fixed HDR image whose visibility follows the model's HDRSetting.HDRFunc.
 * setCameraController subscribes to value and description changes, asks the controller for the
 * description of property 0x0100053B, then sets visibility once. Later events for that property
 * are moved to the UI thread and repeat the same visibility check. setCameraController must run
 * before any event arrives, because updateDisp reads through cameraController.
 */
using EDSDKLib;

namespace BellaLin
{
    internal class OLCHDR : System.Windows.Forms.PictureBox
    {
        private CameraController cameraController;
        private bool HDRSettingDisable = true;

        public OLCHDR()
        {
            Size = new System.Drawing.Size(27, 22);
            this.Image = CaptureResource.EU_HDR_N;
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);

            // The handlers are attached before this request, so a description event raised in
            // response reaches updateList.
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(0x0100053Bu));

            updateDisp();
        }


        // 設定値の変更
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // The event's Data is not read here; updateDisp reads the current value from the model
            // instead.
            if (e.PropertyID == 0x0100053Bu)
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

                HDRSettingDisable = (e.PropertyDesc.Access == EDSDK.EdsAccesses.ReadOnly);
                updateDisp();
            }
        }

        /// <summary>
        /// The icon is visible only when HDRFunc is neither kEdsHDRFuncDisable nor kEdsHDRFuncAUTO.
        /// The method needs cameraController to be set, which is why it is first called at the end
        /// of setCameraController.
        /// </summary>
        private void updateDisp()
        {
            // 表示条件判断基準変更
            this.Visible = cameraController.CameraModel.HDRSetting.HDRFunc != EDSDK.EdsHDRFunc.kEdsHDRFuncDisable &&
                cameraController.CameraModel.HDRSetting.HDRFunc != EDSDK.EdsHDRFunc.kEdsHDRFuncAUTO;
            this.Invalidate();
        }
    }
}
