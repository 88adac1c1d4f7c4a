/*
 * Edits the camera's bulb timer with an enable/disable pair of radio buttons and hour, minute and
 * second boxes. SetCameraController must be called first: it subscribes to the camera model's
 * change events, reads the current bulb timer and fills the controls, whose change handlers then
 * write into setBulbTimerSetting. On OK the edited value is sent through the controller's
 * "setproperty" action, forced to disabled when the time is zero and otherwise only when it
 * differs from the value read at setup. Camera events are moved to the UI thread and can close the
 * dialog, and the handlers are detached when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
    public partial class BulbTimerSettingDlg : Form
    {
        /// <summary>
        /// Property ID matched against incoming change and descriptor events, and used when writing
        /// the bulb timer back to the camera.
        /// </summary>
        private const uint PropID_BulbTimer = 0x01000441;
        /// <summary>
        /// Recording-state property ID; this dialog only reads it from change events and never
        /// writes it.
        /// </summary>
        private const uint PropID_Record = 0x00000510;

        private CameraController cameraController;
        /// <summary>
        /// Working copy changed by the radio and text handlers and sent on OK.
        /// </summary>
        private EDSDK.EdsBulbTimer setBulbTimerSetting;
        /// <summary>
        /// Value read in SetCameraController; on OK it is the baseline for deciding whether
        /// anything was edited.
        /// </summary>
        private EDSDK.EdsBulbTimer bulbTimerSetting;
        private uint outputDevice;

        public BulbTimerSettingDlg()
        {
            InitializeComponent();

            // Make title
            this.Text = StringTable.STR_BULBTIMER_SETTING;
        }

        /// <summary>
        /// The value has to be read before initControls, because the control assignments there fire
        /// the handlers that write into setBulbTimerSetting. Until this runs, buttonOK_Click sends
        /// nothing, since cameraController is null.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            // Register event handler
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
            // Get output destination
            outputDevice = this.cameraController.CameraModel.EvfOutputDevice;

            // Set current value
            bulbTimerSetting = setBulbTimerSetting = cameraController.CameraModel.BulbTimer;
            // Initialize list
            initControls();
        }

        /// <summary>
        /// Only bulb timer descriptors matter. A call made off the UI thread is reposted with
        /// BeginInvoke and returns; the reposted call closes the dialog when Access equals 1.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropID_BulbTimer)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });

                    return;
                }

                if (e.PropertyDesc.Access == 1)
                {
                    // Disable
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Setting Checked and Text here fires the CheckedChanged and TextChanged handlers, so this
        /// also fills setBulbTimerSetting. A stored setting of 0 checks Disable, which sets 0 and
        /// locks the boxes. Any nonzero setting checks Enable, whose handler stores 1. A timeHour
        /// of 5 shows as "05" and is parsed back into timeHour.
        /// </summary>
        private void initControls()
        {
            // Initialize radio button
            this.radioBulbTimerEnable.Checked = bulbTimerSetting.setting != 0;
            this.radioBulbTimerDisable.Checked = !this.radioBulbTimerEnable.Checked;
            // Initialize text box
            textBulbHour.Text = string.Format("{0:00}", bulbTimerSetting.timeHour);
            textBulbMinute.Text = string.Format("{0:00}", bulbTimerSetting.timeMin);
            textBulbSecond.Text = string.Format("{0:00}", bulbTimerSetting.timeSec);
        }
        private void setComboText(ComboBox combo, uint val)
        {
            foreach (myComboBoxItem item in combo.Items)
            {
                if (item.Id == val)
                {
                    combo.Text = item.Name;
                    return;
                }
            }
        }
        private void updateControl()
        {
        }
        /// <summary>
        /// Every watched ID uses the same pattern: an event raised off the UI thread is reposted
        /// through BeginInvoke with the same arguments and this call returns, so the remaining work
        /// runs only on the UI thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_EvfOutputDevice)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue), new object[] { sender, e });

                    return;
                }

                // Set getted value
                outputDevice = (uint)e.Data;
                // Update list
                updateControl();
            }
            if (e.PropertyID == PropID_BulbTimer)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue), new object[] { sender, e });

                    return;
                }

                // Update list
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue), new object[] { sender, e });

                    return;
                }
                if (cameraController.CameraModel.ImageMode) // Check AE mode attribute
                    this.Close();    // cancel when mode changed

                // Update list
                updateControl();
            }
            if (e.PropertyID == PropID_Record)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue), new object[] { sender, e });

                    return;
                }
                // Any other reported recording value is ignored.
                if ((uint)e.Data == 4)
                    this.Close();
            }
        }
        /// <summary>
        /// This handler only sends. The button's DialogResult of OK ends a ShowDialog call after it
        /// returns.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Check value
            // Set changed
            if (this.cameraController != null)
            {
                // An enabled timer of 00:00:00 is sent as disabled even when nothing was edited.
                // For example, Enable checked with all boxes at 00 sends setting 0.
                if (setBulbTimerSetting.setting == 1 &&
                    setBulbTimerSetting.timeHour == 0 &&
                    setBulbTimerSetting.timeMin == 0 &&
                    setBulbTimerSetting.timeSec == 0)
                {
                    // When the bulb time calculated from the set value is 0, set it to disable.
                    setBulbTimerSetting.setting = 0;
                    cameraController.actionPerformed(
                        "setproperty",
                        new PropertyChangedEventArgs(
                            PropID_BulbTimer,
                            0,
                            Marshal.SizeOf(setBulbTimerSetting),
                            setBulbTimerSetting),
                        null);
                }
                else
                {
                    // Otherwise a write happens only if one of the four fields differs from the
                    // value read at setup, so OK without edits sends nothing.
                    if (bulbTimerSetting.setting != setBulbTimerSetting.setting ||
                        bulbTimerSetting.timeHour != setBulbTimerSetting.timeHour ||
                        bulbTimerSetting.timeMin != setBulbTimerSetting.timeMin ||
                        bulbTimerSetting.timeSec != setBulbTimerSetting.timeSec)
                    {
                        cameraController.actionPerformed(
                            "setproperty",
                            new PropertyChangedEventArgs(
                                PropID_BulbTimer,
                                0,
                                Marshal.SizeOf(setBulbTimerSetting),
                                setBulbTimerSetting),
                            null);
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the three boxes and told apart by reference. Each branch turns the text into
        /// two in-range digits and puts the caret back at the end, because reassigning Text moves
        /// it. It then parses the shown text into the matching field.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (object.ReferenceEquals(sender, textBulbHour))
            {   // Bulb time hour
                // An emptied box becomes "00"; the reassignment re-enters this handler through
                // TextChanged.
                if (textBulbHour.Text == string.Empty)
                {
                    textBulbHour.Text = "00";
                }
                else
                {
                    int hour = int.Parse(textBulbHour.Text);

                    // Hours cap at 99, minutes and seconds at 59. For example, "123" shows "99",
                    // "75" minutes shows "59" and "7" shows "07".
                    if (hour > 99)
                        hour = 99;  // Upper limit processing

                    textBulbHour.Text = string.Format("{0:00}", hour);
                }

                textBulbHour.Select(textBulbHour.Text.Length, 0);
                setBulbTimerSetting.timeHour = uint.Parse(textBulbHour.Text);
            }
            else if (object.ReferenceEquals(sender, textBulbMinute))
            {   // Bulb time minute
                if (textBulbMinute.Text == string.Empty)
                {
                    textBulbMinute.Text = "00";
                }
                else
                {
                    int minute = int.Parse(textBulbMinute.Text);

                    if (minute > 59)
                        minute = 59;  // Upper limit processing

                    textBulbMinute.Text = string.Format("{0:00}", minute);
                }

                textBulbMinute.Select(textBulbMinute.Text.Length, 0);
                setBulbTimerSetting.timeMin = uint.Parse(textBulbMinute.Text);
            }
            else if (object.ReferenceEquals(sender, textBulbSecond))
            {   // Bulb time second
                if (textBulbSecond.Text == string.Empty)
                {
                    textBulbSecond.Text = "00";
                }
                else
                {
                    int second = int.Parse(textBulbSecond.Text);

                    if (second > 59)
                        second = 59;  // Upper limit processing

                    textBulbSecond.Text = string.Format("{0:00}", second);
                }

                textBulbSecond.Select(textBulbSecond.Text.Length, 0);
                setBulbTimerSetting.timeSec = uint.Parse(textBulbSecond.Text);
            }
        }

        /// <summary>
        /// The null check covers a dialog that is closed before SetCameraController has run.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Detached so that camera events no longer reach the closed dialog.
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }

        /// <summary>
        /// Any character other than a digit or backspace is marked handled and not inserted, so
        /// int.Parse in textBox_TextChanged sees digits only.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs whenever this button's Checked state changes in either direction. It marks the copy
        /// disabled and locks the boxes, whose last values stay in setBulbTimerSetting.
        /// </summary>
        private void radioBulbTimerDisable_CheckedChanged(object sender, EventArgs e)
        {
            setBulbTimerSetting.setting = 0;
            textBulbHour.Enabled = false;
            textBulbMinute.Enabled = false;
            textBulbSecond.Enabled = false;
        }

        /// <summary>
        /// Also runs on both check and uncheck. It stores 1 and unlocks the time boxes.
        /// </summary>
        private void radioBulbTimerEnable_CheckedChanged(object sender, EventArgs e)
        {
            setBulbTimerSetting.setting = 1;
            textBulbHour.Enabled = true;
            textBulbMinute.Enabled = true;
            textBulbSecond.Enabled = true;
        }

    }
}
