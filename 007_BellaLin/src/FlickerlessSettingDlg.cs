/*
 * Lets the user switch the ordinary and high-frequency flicker functions on or off, start flicker
 * detection, and step the high-frequency TvEx value. SetCameraController subscribes to the camera
 * model, sets the texts, starts the high-frequency controls disabled and calls initControls.
 * initControls fills the combos and asks the controller for current values and descriptors. The
 * replies come back as PropertyChanged and PropertyDescChanged events, which updateValue and
 * updateList apply on the UI thread. User changes go out as setproperty or SendCommand actions,
 * and a successful high-frequency detection command opens FlickerlessAutoResultDlg to collect its
 * result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin
{
    public partial class FlickerlessSettingDlg : Form
    {
        private const uint PropFlickerless = 0x01000469;
        private const uint PropHiFreqFlicker = 0x0100046A;
        private const uint PropHiFreqFlickerTvEx = 0x0100046B;
        private const uint PropHiFreqFlickerlessAutoState = 0x010004B2;
        private const uint PropLiveAfAreaVisualInformation = 0x00000510;

        private const uint CmdHiFreqFlickerSetTvEx = 280;
        private const uint CmdHiFreqFlickerManualControl = 281;
        private const uint CmdFlickerDetection = 282;

        private CameraController cameraController;
        /// <summary>
        /// Set through TvOnly and read only in the Load handler, so it must be assigned before the
        /// dialog is first shown.
        /// </summary>
        private bool bTvOnly = false;
        public FlickerlessSettingDlg()
        {
            InitializeComponent();
        }

        public bool TvOnly { set { bTvOnly = value; } }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;

            this.Text = StringTable.STR_FLICKERLESS;
            btnFlickerlessStart.Text = StringTable.STR_FLICKER_DETECTION;
            Flickerlesslabel.Text = StringTable.STR_FLICKERLESS;
            hiFreqLabel.Text = StringTable.STR_HF_FLICKERLESS;
            btnHiFreqFlickerlessStart.Text = StringTable.STR_HIFLICKER_DETECTION;

            // 未確定状態から、機能オフ相当で始める
            btnHiFreqFlickerlessStart.Enabled = false;
            btnFineDown.Enabled = false;
            btnFineUp.Enabled = false;
            btnSparseDown.Enabled = false;
            btnSparseUp.Enabled = false;
            labelTvEx.Visible = false;

            // initControls reads cameraController, so it can only run after the field is assigned
            // above.
            initControls();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
            base.OnFormClosed(e);
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropHiFreqFlicker)
            {
                if (this.InvokeRequired)
                {
                    // Re-posts to the UI thread and returns; the re-posted call passes the same
                    // test and then updates the combo.
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
                // A descriptor listing zero or one allowed value leaves nothing to choose, so the
                // combo is disabled; two or more values enable it.
                comboHiFreqFlicker.Enabled = e.PropertyDesc.NumElements > 1;
            }

            if (e.PropertyID == PropFlickerless)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
                comboFlickerless.Enabled = e.PropertyDesc.NumElements > 1;
            }
        }

        private void initControls()
        {
            // Items are added before the values are requested, so updateValue can select index 0
            // or 1 when the reply arrives; each item's number equals its index.
            comboHiFreqFlicker.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));
            comboHiFreqFlicker.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));

            comboFlickerless.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));
            comboFlickerless.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));

            // uint.MaxValue in the model's cached setting is the not-supported case, and then only
            // the ordinary flicker property and descriptor below are requested.
            if (cameraController.CameraModel.HiFreqFlickerSetting == uint.MaxValue)
            {
                // 高速追従フリッカーレス機能非搭載
                hiFreqLabel.Visible = false;
                comboHiFreqFlicker.Visible = false;
                btnFineUp.Visible = false;
                btnSparseUp.Visible = false;
                btnFineDown.Visible = false;
                btnSparseDown.Visible = false;
                btnHiFreqFlickerlessStart.Visible = false;
            }
            else
            {
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropHiFreqFlicker, 0));
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropHiFreqFlickerTvEx, 0));
                cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropHiFreqFlicker));
            }
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropFlickerless, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropFlickerless));
        }

        /// <summary>
        /// The auto-state property only refreshes the button states; only the on/off property's
        /// Data is used as a combo index.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropHiFreqFlicker || e.PropertyID == PropHiFreqFlickerlessAutoState)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                // The detection start button also requires VRLensUtilty.IsPopeyeLens to be false;
                // the step buttons and TvEx label depend only on the combo.
                bool bPopeyeLens = VRLensUtilty.IsPopeyeLens(cameraController.CameraModel);
                if (e.PropertyID == PropHiFreqFlicker)
                {
                    // Data holds a boxed uint, so it is unboxed to uint before the int cast; a
                    // direct (int) cast would throw InvalidCastException. A value other than 0 or
                    // 1 would be out of range for the two items and throw.
                    comboHiFreqFlicker.SelectedIndex = (int)(uint)e.Data;
                }
                // For the auto-state event the combo is left unchanged and the states are
                // recomputed from its current index. With nothing selected yet, SelectedIndex is
                // -1, which also counts as enabled.
                bool enabled = comboHiFreqFlicker.SelectedIndex != 0;
                btnHiFreqFlickerlessStart.Enabled = (enabled && !bPopeyeLens);
                btnFineDown.Enabled = enabled;
                btnFineUp.Enabled = enabled;
                btnSparseDown.Enabled = enabled;
                btnSparseUp.Enabled = enabled;
                labelTvEx.Visible = enabled;
            }

            if (e.PropertyID == PropFlickerless)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // When the index changes, this raises comboFlickerless_SelectedIndexChanged, which
                // sends nothing if the index equals the model's FlickerSetting.
                comboFlickerless.SelectedIndex = (int)(uint)e.Data;
                btnFlickerlessStart.Enabled = comboFlickerless.SelectedIndex != 0;
            }

            if (e.PropertyID == PropHiFreqFlickerTvEx)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                IntPtr valPtr = IntPtr.Zero;
                // EdsTvExToString returns a pointer to an ANSI string, which is read into a
                // managed string for the label; FlickerlessAutoResultDlg uses the same conversion
                // for the detected value.
                EDSDK.EdsTvExToString((uint)e.Data, out valPtr);
                labelTvEx.Text = Marshal.PtrToStringAnsi(valPtr);
            }

            if (e.PropertyID == PropLiveAfAreaVisualInformation)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // AFが開始された場合ダイアログ閉じる
                if ((uint)e.Data != 0x04)
                {
                    // Handled for any caller, even though initControls does not request this
                    // property. Closing runs OnFormClosed, which removes both subscriptions.
                    Close();
                }
            }
        }

        //Action for OK button
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        // inter-flicker
        private void comboFlickerless_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A programmatic selection from updateValue also lands here. Comparing with the
            // model's cached FlickerSetting keeps a matching value from being written back, and
            // only a differing index is sent, as a 4-byte int.
            if (comboFlickerless.SelectedIndex != (int)cameraController.CameraModel.FlickerSetting)
            {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropFlickerless, 0, sizeof(int), comboFlickerless.SelectedIndex), null);
            }
        }

        // high-frequency-flicker
        private void comboHiFreqFlicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard as the ordinary combo, checked against HiFreqFlickerSetting.
            if (comboHiFreqFlicker.SelectedIndex != (int)cameraController.CameraModel.HiFreqFlickerSetting)
            {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropHiFreqFlicker, 0, sizeof(int), comboHiFreqFlicker.SelectedIndex), null);
            }
        }

        // inter-flicker
        private void btnFlickerlessStart_Click(object sender, EventArgs e)
        {
            // Flicker Detection
            cameraController.actionPerformed("SendCommand", new SendCommandEventArgs(CmdFlickerDetection, 0), new AsyncCallback(flickerlessResult));
        }

        /// <summary>
        /// Runs when the detection command completes, possibly off the UI thread, so it re-posts
        /// itself. AsyncState carries the result code: 0 shows the success message and any other
        /// value shows the failure message.
        /// </summary>
        public void flickerlessResult(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(flickerlessResult), ar);
                return;
            }
            UInt32 code = Convert.ToUInt32(ar.AsyncState);
            if (code == 0)
            {
                MessageBox.Show(StringTable.MSG_AUTOFLICKERLESS_SUCCESS, StringTable.STR_FLICKER_DETECTION);
            }
            else
            {
                MessageBox.Show(StringTable.MSG_AUTOFLICKERLESS_FAILED, StringTable.STR_FLICKER_DETECTION);
            }
        }


        // high-frequency-flicker
        private void btnHiFreqFlickerlessStart_Click(object sender, EventArgs e)
        {
            // HiFreqFlicker Detection
            cameraController.actionPerformed("SendCommand", new SendCommandEventArgs(CmdHiFreqFlickerManualControl, 0), new AsyncCallback(hiFreqFlickerlessAutoResult));
        }

        /// <summary>
        /// Completion callback of the command that starts high-frequency detection. Only result
        /// code 0 opens the modal result dialog, and the dialog receives the controller before
        /// ShowDialog so its handlers catch the detection events. Any other code shows nothing.
        /// </summary>
        public void hiFreqFlickerlessAutoResult(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(hiFreqFlickerlessAutoResult), ar);
                return;
            }
            UInt32 code = Convert.ToUInt32(ar.AsyncState);
            if (code == 0)
            {
                // 検出結果受信用のダイアログを開く
                FlickerlessAutoResultDlg dlg = new FlickerlessAutoResultDlg();
                dlg.SetCameraController(cameraController);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Shared by the four step buttons. The sender picks the step (-2 and -1 downward, 1 and 2
        /// upward), which is sent as the parameter of command 280; any other sender leaves 0 and
        /// nothing is sent.
        /// </summary>
        private void btnSetTvEx_Click(object sender, EventArgs e)
        {
            int cmd = 0;
            if (sender == btnSparseDown) cmd = -2;
            if (sender == btnFineDown) cmd = -1;
            if (sender == btnFineUp) cmd = 1;
            if (sender == btnSparseUp) cmd = 2;

            if (cmd != 0)
            {
                cameraController.actionPerformed("SendCommand", new SendCommandEventArgs(CmdHiFreqFlickerSetTvEx, cmd), null);
            }
        }

        private void FlickerlessSettingDlg_Load(object sender, EventArgs e)
        {
            // Hides both on/off combos and both detection buttons, leaving the high-frequency
            // label, step buttons and TvEx label. Controls that initControls already hid stay
            // hidden.
            if (bTvOnly)
            {
                Flickerlesslabel.Visible = false;
                comboFlickerless.Visible = false;
                btnFlickerlessStart.Visible = false;

                comboHiFreqFlicker.Visible = false;
                btnHiFreqFlickerlessStart.Visible = false;
            }
        }
    }
}
