/*
 * Shows the result of a high-frequency flicker detection, which the camera model reports in two
 * separate events: one carries a TvEx value and the other a frequency. SetCameraController must
 * run before the dialog is shown. It subscribes the handlers, and each handler stores its value in
 * a field and calls uiUpdate to rebuild the label from both fields. OK writes the detected TvEx to
 * the camera, and Cancel sends command 281 with parameter 1. Both close the form, and OnFormClosed
 * drops every subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin
{
    public partial class FlickerlessAutoResultDlg : Form
    {
        private const uint PropHiFreqFlicker = 0x0100046A;
        private const uint PropHiFreqFlickerTvEx = 0x0100046B;

        /// <summary>
        /// FlickerlessSettingDlg sends this same command number with parameter 0 to start
        /// detection; Cancel here sends it with parameter 1.
        /// </summary>
        private const uint CmdHiFreqFlickerManualControl = 281;

        private CameraController cameraController;
        /// <summary>
        /// These hold the latest values from the two detection events. Both start at 0, which
        /// uiUpdate treats as no result yet, and uint.MaxValue in tvEx marks a failed detection.
        /// </summary>
        private UInt32 tvEx;
        private UInt32 freq;

        public FlickerlessAutoResultDlg()
        {
            InitializeComponent();
            btnOK.Enabled = false;
            this.Text = StringTable.STR_HIFLICKER_DETECTION;
            autoStatusLabel.Text = StringTable.MSG_FLICKER_DETECTION;
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
            this.cameraController.CameraModel.HiFreqFlickerlessAutoDetectTvEx += hiFreqFlickerlessAutoResultTvEx;
            this.cameraController.CameraModel.HiFreqFlickerlessAutoDetectFreq += hiFreqFlickerlessAutoResultFreq;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
                cameraController.CameraModel.HiFreqFlickerlessAutoDetectTvEx -= hiFreqFlickerlessAutoResultTvEx;
                cameraController.CameraModel.HiFreqFlickerlessAutoDetectFreq -= hiFreqFlickerlessAutoResultFreq;
            }
            base.OnFormClosed(e);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams baseParams = base.CreateParams;
                baseParams.ClassStyle |= 0x200; // disable "Close" button
                return baseParams;
            }
        }

        private void hiFreqFlickerlessAutoResultTvEx(object sender, StateEventArgs e)
        {
            // The model may raise this event off the UI thread. BeginInvoke re-posts the same call
            // with the same arguments and returns at once, so the field and label are only touched
            // on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(hiFreqFlickerlessAutoResultTvEx), sender, e);
                return;
            }

            tvEx = e.State;
            uiUpdate();
        }

        private void hiFreqFlickerlessAutoResultFreq(object sender, StateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(hiFreqFlickerlessAutoResultFreq), sender, e);
                return;
            }

            freq = e.State;
            uiUpdate();
        }

        private void uiUpdate()
        {
            if (tvEx == uint.MaxValue)
            {
                autoStatusLabel.Text = StringTable.MSG_HF_AUTOFLICKERLESS_FAILED;
            }
            else
            {
                // The two values arrive in separate events. While both are still 0 the label keeps
                // the detection message; once either is nonzero, the text is built from whatever
                // the other field holds at that moment.
                if (tvEx == 0 && freq == 0)
                {
                    return;
                }

                IntPtr valPtr = IntPtr.Zero;
                EDSDK.EdsTvExToString(tvEx, out valPtr);
                string tvExString = Marshal.PtrToStringAnsi(valPtr);
                // The frequency is in hundredths and is shown with one truncated decimal: freq
                // 12345 gives 12345 / 100 = 123 and 45 / 10 = 4, so "123.4".
                string hzString = (freq / 100).ToString() + "." + (freq % 100 / 10).ToString();

                // This TvEx value gets the no-recommendation message, which shows the frequency
                // only and leaves OK disabled. Every other value shows both frequency and TvEx
                // text and enables OK.
                if (tvEx == 0x8800)
                {
                    autoStatusLabel.Text = string.Format(StringTable.MSG_HF_AUTOFLICKERLESS_NO_RECCOMEND, hzString);
                }
                else
                {
                    autoStatusLabel.Text = string.Format(StringTable.MSG_AUTOFLICKERLESS_SUCCESS_RESULT, hzString, tvExString);
                    btnOK.Enabled = true;
                }
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropHiFreqFlicker)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
            }

            if (e.PropertyID == PropHiFreqFlickerTvEx)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropHiFreqFlicker)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Sends the last tvEx received, sized as a 4-byte int, through the controller's
            // setproperty action. Closing then triggers the unsubscribe in OnFormClosed.
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropHiFreqFlickerTvEx, 0, sizeof(int), tvEx), null);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            cameraController.actionPerformed("SendCommand", new SendCommandEventArgs(CmdHiFreqFlickerManualControl, 1), null);
            Close();
        }
    }
}
