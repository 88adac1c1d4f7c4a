/*
 * Lets the user choose between an interval timer run in the camera and one run from the PC. Both
 * buttons carry DialogResult OK, and CameraMode reports which one was clicked. Hovering over a
 * button swaps the label to that button's description, and leaving restores the prompt. Once
 * setCameraCotroller subscribes to three camera model events, the dialog closes itself when the
 * camera state rules out the choice, for example job status 1, mirror-up, movie mode, certain bulb
 * combinations, or both buttons disabled. Load sets the first button state, and FormClosing
 * removes the handlers.
 */
namespace BellaLin
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class TimerShootingSelectDlg : Form
    {
        private Button btnCameraFunc;
        private Button btnRemoteMode;
        /// <summary>
        /// Stays false unless the camera button was clicked, so a close triggered by camera events
        /// reads the same as choosing remote mode.
        /// </summary>
        private bool cameraMode;
        private CameraController cameraController;
        private IContainer components;
        private Label label1;

        public TimerShootingSelectDlg()
        {
            this.InitializeComponent();
            this.showSelectMessage();
        }

        public void setCameraCotroller(CameraController controller)
        {
            this.cameraController = controller;
            // These three handlers are removed in FormClosing, not in Dispose.
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.JobStatusChanged += new StateEventHandler(this.cameraJobStatusChangedEventHandler);
            this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(this.specialPropertyEventHandler);
        }

        private void btnCameraFunc_Click(object sender, EventArgs e)
        {
            this.cameraMode = true;
        }

        private void btnCameraFunc_MouseEnter(object sender, EventArgs e)
        {
            // The table string contains literal backslash-n pairs; replacing them with CRLF makes
            // the label break onto new lines.
            this.label1.Text = BellaLin.StringTable.MSG_INTERVAL_TIMER_CAMERA_MODE.Replace(@"\n", "\r\n");
        }

        private void btnCameraFunc_MouseLeave(object sender, EventArgs e)
        {
            this.showSelectMessage();
        }

        private void btnRemoteMode_Click(object sender, EventArgs e)
        {
            this.cameraMode = false;
        }

        private void btnRemoteMode_MouseEnter(object sender, EventArgs e)
        {
            this.label1.Text = BellaLin.StringTable.MSG_INTERVAL_TIMER_REMOTE_MODE.Replace(@"\n", "\r\n");
        }

        private void btnRemoteMode_MouseLeave(object sender, EventArgs e)
        {
            this.showSelectMessage();
        }

        private void cameraJobStatusChangedEventHandler(object sender, StateEventArgs e)
        {
            // Moves the call to the form's thread with BeginInvoke before touching the form.
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new StateEventHandler(this.cameraJobStatusChangedEventHandler), new object[] { sender, e });
            }
            else
            {
                CameraModel model = (CameraModel)sender;
                // Job status 1 closes the dialog; every other value is ignored.
                if (model.JobStatus == 1)
                {
                    base.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimerShootingSelectDlg));
            this.btnCameraFunc = new Button();
            this.btnRemoteMode = new Button();
            this.label1 = new Label();
            base.SuspendLayout();
            this.btnCameraFunc.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnCameraFunc, "btnCameraFunc");
            this.btnCameraFunc.Name = "btnCameraFunc";
            this.btnCameraFunc.UseVisualStyleBackColor = true;
            this.btnCameraFunc.Click += new EventHandler(this.btnCameraFunc_Click);
            this.btnCameraFunc.MouseEnter += new EventHandler(this.btnCameraFunc_MouseEnter);
            this.btnCameraFunc.MouseLeave += new EventHandler(this.btnCameraFunc_MouseLeave);
            this.btnRemoteMode.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnRemoteMode, "btnRemoteMode");
            this.btnRemoteMode.Name = "btnRemoteMode";
            this.btnRemoteMode.UseVisualStyleBackColor = true;
            this.btnRemoteMode.Click += new EventHandler(this.btnRemoteMode_Click);
            this.btnRemoteMode.MouseEnter += new EventHandler(this.btnRemoteMode_MouseEnter);
            this.btnRemoteMode.MouseLeave += new EventHandler(this.btnRemoteMode_MouseLeave);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            base.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnRemoteMode);
            base.Controls.Add(this.btnCameraFunc);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "TimerShootingSelectDlg";
            base.ShowIcon = false;
            base.FormClosing += new FormClosingEventHandler(this.TimerShootingSelectDlg_FormClosing);
            base.Load += new EventHandler(this.TimerShootingSelectDlg_Load);
            base.ResumeLayout(false);
        }

        private void showSelectMessage()
        {
            this.label1.Text = BellaLin.StringTable.MSG_INTERVAL_TIMER_SELECT;
        }

        private void specialPropertyEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new SpecialPropertyChangedEventHandler(this.specialPropertyEventHandler), new object[] { sender, e });
            }
            else
            {
                int val = 0;
                // Case-insensitive comparison, so any casing of "mirrorup" matches.
                if (string.Compare(e.SpecialProperty, "mirrorup", true) == 0)
                {
                    // Reads the current value from the model instead of the event. A null result
                    // counts as 0, which leaves the dialog open.
                    object ldata = this.cameraController.CameraModel.SpecialProperty("mirrorup");
                    if (ldata != null)
                    {
                        val = (int)ldata;
                    }
                    if (val != 0)
                    {
                        base.Close();
                    }
                }
            }
        }

        /// <summary>
        /// The null check covers a dialog that was shown without a controller.
        /// </summary>
        private void TimerShootingSelectDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.JobStatusChanged -= new StateEventHandler(this.cameraJobStatusChangedEventHandler);
                this.cameraController.CameraModel.SpecialPropertyChanged -= new SpecialPropertyChangedEventHandler(this.specialPropertyEventHandler);
            }
        }

        private void TimerShootingSelectDlg_Load(object sender, EventArgs e)
        {
            if (this.cameraController != null)
            {
                // Without a controller, both buttons keep their designer state.
                this.btnCameraFunc.Enabled = this.cameraController.CameraModel.IsAbleRemoteIntervalTimerInCamera ? true : false;
                this.btnRemoteMode.Enabled = this.cameraController.CameraModel.IsAbleRemoteIntervalTimerInPC ? true : false;
            }
        }

        /// <summary>
        /// Each listed property checks its own close condition, then updateButton re-checks both
        /// buttons; property IDs not listed are ignored.
        /// </summary>
        protected virtual void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
            }
            else
            {
                CameraModel model = (CameraModel)sender;
                switch (e.PropertyID)
                {
                    case EDSDKLib.EDSDK.PropID_AEMode:
                    case EDSDKLib.EDSDK.PropID_Tv:
                        if (model.AEMode == EDSDKLib.EDSDK.AEMode_Movie)
                        {
                            base.Close();
                        }
                        if (model.IsBulbMode && (model.SaveTo == 1))
                        {
                            base.Close();
                        }
                        // In bulb mode, drive mode values 0x10, 0x11 or 7 close the dialog; the
                        // same check runs again when DriveMode changes.
                        if (model.IsBulbMode && (((model.DriveMode == 0x10) || (model.DriveMode == 0x11)) || (model.DriveMode == 7)))
                        {
                            base.Close();
                        }
                        this.updateButton();
                        break;

                    case EDSDKLib.EDSDK.PropID_DriveMode:
                        if (model.IsBulbMode && (((model.DriveMode == 0x10) || (model.DriveMode == 0x11)) || (model.DriveMode == 7)))
                        {
                            base.Close();
                        }
                        this.updateButton();
                        break;

                    case EDSDKLib.EDSDK.PropID_BulbTimer:
                        // Any non-zero bulb timer setting closes the dialog.
                        if (model.BulbTimer.setting != 0)
                        {
                            base.Close();
                        }
                        this.updateButton();
                        break;

                    case EDSDKLib.EDSDK.PropID_MirrorUpSetting:
                        if (model.IsMirrorUp)
                        {
                            base.Close();
                        }
                        this.updateButton();
                        break;

                    case EDSDKLib.EDSDK.PropID_Evf_OutputDevice:
                        if (model.EvfOutputDevice != 0)
                        {
                            base.Close();
                        }
                        this.updateButton();
                        break;

                    case EDSDKLib.EDSDK.PropID_AvailableShots:
                        if (model.AvailableShots == 0)
                        {
                            base.Close();
                        }
                        this.updateButton();
                        break;

                    // An HDR mode change only re-checks the buttons.
                    case CameraModel.kEdsPropID_HDRModeEx:
                        this.updateButton();
                        break;
                }
            }
        }

        /// <summary>
        /// Reached only from event handlers that setCameraCotroller subscribed, so cameraController
        /// is non-null here.
        /// </summary>
        private void updateButton()
        {
            this.btnCameraFunc.Enabled = this.cameraController.CameraModel.IsAbleRemoteIntervalTimerInCamera ? true : false;
            this.btnRemoteMode.Enabled = this.cameraController.CameraModel.IsAbleRemoteIntervalTimerInPC ? true : false;
            // If neither mode can be chosen, nothing is left to click, so the dialog closes.
            if (!this.btnCameraFunc.Enabled && !this.btnRemoteMode.Enabled)
            {
                base.Close();
            }
        }

        /// <summary>
        /// True after the camera button was clicked; false after the remote button or when no
        /// button was clicked.
        /// </summary>
        public bool CameraMode
        {
            get
            {
                return this.cameraMode;
            }
        }
    }
}
