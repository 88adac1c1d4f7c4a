/*
 * A live-view record toggle that asks the camera to start or stop recording and stays enabled only
 * while a request is possible. setCameraController subscribes to the model's PropertyChanged event
 * and seeds saveto and recStatus; useLiveview is filled only by a later PropID_Evf_Mode event. A
 * click posts a setproperty action for PropID_Record. setPropertyResult handles a failed call,
 * while a later PropID_Record event updates recStatus, the checked state and isStop. Each path
 * ends in updateButton, which recomputes Enabled through IsEnableRecButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using EDSDKLib;

namespace BellaLin
{
  class LvRecButton : UserControl
    {
        private const uint PropID_ViewType = 0x01000513;

        private CustomControl.BitmapToggleButton btnRec;

        private CameraController cameraController;

        private uint recStatus;

        /// <summary>
        /// Set when a click requests a stop. While it is true the button stays disabled, so no
        /// second click can be made until the camera reports a status other than Begin or the set
        /// call fails.
        /// </summary>
        private bool isStop;

        private ToolTip toolTipRecord;

        uint useLiveview;

        uint saveto;

        public LvRecButton()
        {
            InitializeComponent();
        }

        public void setCameraController(CameraController cameraController)
        {
            if (cameraController == null)
                return;

            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);

            uint evfmode = this.cameraController.CameraModel.EvfMode;

            this.saveto = this.cameraController.CameraModel.SaveTo;

            this.recStatus = this.cameraController.CameraModel.Record;

            // Only visibility is set here; Enabled keeps its designer value until the first event
            // or click runs updateButton.
            this.setVisible();
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                this.useLiveview = (uint)e.Data;

                this.updateButton();
                this.setVisible();
            }
            else if (e.PropertyID == PropID_ViewType)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                this.updateButton();
                this.setVisible();
            }
            else if (e.PropertyID == EDSDK.PropID_Record)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                this.recStatus = (uint)e.Data;

                // With AutoToggle off, this is the only place the checked state changes, so the
                // image follows the camera's report rather than the click.
                this.btnRec.Checked = (recStatus == EDSDK.EdsRecordStatus_Begin) ? true : false;

                if (recStatus != EDSDK.EdsRecordStatus_Begin)
                    isStop = false;

                this.updateButton();
            }
            else if (e.PropertyID == EDSDK.PropID_SaveTo)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                this.saveto = (uint)e.Data;

                this.updateButton();
            }
        }

        private void setVisible()
        {
            // Reads EvfMode and EvfViewType from the model rather than the cached useLiveview, and
            // either being 2 shows the control.
            this.Visible = ((this.cameraController.CameraModel.EvfMode == 2)
                || (this.cameraController.CameraModel.EvfViewType == 2)) ? true : false;
        }

        private bool IsEnableRecButton()
        {
            bool evfread = false;

            // A CameraModelK218 needs both EvfMode and EvfViewType at 2; other models need only
            // the cached useLiveview at 2. For example, a non-K218 model with useLiveview 2,
            // saveto 1, media present and no stop pending is enabled, while saveto 2 disables it.
            if (this.cameraController.CameraModel is CameraModelK218)
            {
                evfread = ((this.cameraController.CameraModel.EvfMode == 2)
                                && (this.cameraController.CameraModel.EvfViewType == 2));
            }
            else
            {
                evfread = this.useLiveview == 2;
            }

            return (evfread
                    && (this.saveto == 1)
                    && this.cameraController.CameraModel.IsMediaInCamera
                    && !isStop);
        }

        private void updateButton()
        {
            this.btnRec.Enabled = this.IsEnableRecButton();
            this.btnRec.TabStop = this.btnRec.Enabled;
            this.TabStop = this.btnRec.Enabled;
            this.Invalidate();
        }

        private void InitializeComponent()
        {
            this.btnRec = new CustomControl.BitmapToggleButton();
            this.SuspendLayout();
            // 
            // btnRec
            // 
            this.btnRec.AutoToggle = false;
            this.btnRec.BackColor = System.Drawing.Color.Transparent;
            this.btnRec.Checked = false;
            this.btnRec.FlatAppearance.BorderSize = 0;
            this.btnRec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRec.ForeColor = System.Drawing.Color.Transparent;
            this.btnRec.Image = null;
            this.btnRec.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_REC_C;
            this.btnRec.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_REC_D;
            this.btnRec.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageMask = null;
            this.btnRec.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_REC_N;
            this.btnRec.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_REC_N;
            this.btnRec.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_REC_N;
            this.btnRec.Location = new System.Drawing.Point(0, 0);
            this.btnRec.Name = "btnRec";
            this.btnRec.Size = new System.Drawing.Size(74, 23);
            this.btnRec.TabIndex = 0;
            this.btnRec.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnRec.TransparentColor = System.Drawing.Color.Empty;
            this.btnRec.UseVisualStyleBackColor = true;
            this.btnRec.Click += new System.EventHandler(this.bitmapToggleButton1_Click);

            this.toolTipRecord = new ToolTip();

            // 
            // LvRecButton
            // 
            this.Controls.Add(this.btnRec);
            this.Name = "LvRecButton";
            this.Size = new System.Drawing.Size(74, 23);
            this.ResumeLayout(false);

            this.toolTipRecord.SetToolTip(this.btnRec, StringTable.STR_RECORD);
        }

        private void bitmapToggleButton1_Click(object sender, EventArgs e)
        {
            this.toolTipRecord.Active = false;
            this.toolTipRecord.Active = true;

            if (this.cameraController.CameraModel.IsAFOn != false)
            {
                this.cameraController.actionPerformed("AFOff", System.EventArgs.Empty, null);
            }

            // A click while recording is a stop request: it marks isStop and sends
            // RecordingElapsedTime with 0xFFFFFFFF before the property is written.
            if (this.recStatus == EDSDK.EdsRecordStatus_Begin)
            {
                isStop = true;
            }

            if (isStop)
            {
                this.cameraController.actionPerformed("RecordingElapsedTime", new BulbExposureTimeEventArgs(unchecked(0xFFFFFFFF)));
            }

            // Requests 0 when the cached status is EdsRecordStatus_Begin and 4 otherwise. The
            // following updateButton reflects isStop at once, before the camera answers.
            this.cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs(EDSDK.PropID_Record, 0, 4, (this.recStatus == EDSDK.EdsRecordStatus_Begin) ? 0 : 4),
                new AsyncCallback(this.setPropertyResult));

            this.updateButton();
        }

        private void setPropertyResult(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(this.setPropertyResult), new object[] { ar });
                return;
            }

            // The async state holds the result code. On success nothing happens here, since the
            // PropID_Record event drives the update. On failure the pending stop is cleared and
            // RecordingElapsedTime gets (uint)(-2), which wraps to 0xFFFFFFFE.
            if (Convert.ToUInt32(ar.AsyncState) != EDSDK.EDS_ERR_OK)
            {
                this.isStop = false;

                this.cameraController.actionPerformed("RecordingElapsedTime", new BulbExposureTimeEventArgs(unchecked((uint)(-2))));

                this.updateButton();
            }
        }

        public void RecOff()
        {
            // Acts only when saveto is 1 and the cached status is Begin: it writes 0 to
            // PropID_Record, then queues a delay action of 5000.
            if (((this.saveto == 1) && (this.recStatus == EDSDK.EdsRecordStatus_Begin)))
            {
                this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Record, 0, 4, 0));
                this.cameraController.actionPerformed("delay", new DelayEventArgs(5000));
            }
        }
    }
}
