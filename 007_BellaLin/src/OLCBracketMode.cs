/*
 * Shows the bracket icon while the camera has a nonzero bracket mode or focus shift function,
 * tracking both through property-change events handled on the UI thread.
 */
using EDSDKLib;

namespace BellaLin
{
    class OLCBracketMode : System.Windows.Forms.PictureBox
    {
        /// <summary>
        /// Both values are cached because each event carries only one of them, yet visibility
        /// depends on the two together.
        /// </summary>
        private uint bracketMode;
        private uint focusShift;

        #region OLCBracketMode
        public OLCBracketMode()
        {
            this.Size = new System.Drawing.Size(27, 22);
            this.Image = CaptureResource.EU_BKT_N;
        }
        #endregion

        #region setCameraController
        public void setCameraController(CameraController cameraController)
        {
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            // Initial visibility looks only at the bracket mode; the focus shift value read below
            // counts from the next event onward.
            this.Visible = (cameraController.CameraModel.BracketMode != 0);
            bracketMode = cameraController.CameraModel.BracketMode;
            focusShift = cameraController.CameraModel.FocusShiftSetting.FocusShiftFunction;
            this.Invalidate();
        }
        #endregion

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropertyID.BracketMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                // A failed cast of the event data is swallowed, leaving the cached value and
                // visibility as they were.
                try
                {
                    this.bracketMode = (uint)e.Data;
                    this.Visible = ((this.bracketMode != 0) || (this.focusShift != 0));
                    this.Invalidate();
                }
                catch { }
            }
            if (e.PropertyID == PropertyID.FocusShiftSetting)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                try
                {
                    this.focusShift = ((EDSDKLib.EDSDK.EdsFocusShiftSetting)e.Data).FocusShiftFunction;
                    this.Visible = ((this.bracketMode != 0) || (this.focusShift != 0));
                    this.Invalidate();
                }
                catch { }
            }
        }
    }
}
