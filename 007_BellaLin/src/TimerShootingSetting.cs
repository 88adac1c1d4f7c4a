/*
 * Runs a modal timed-shooting settings dialog. On load it restores the delay, bulb, interval and
 * shot-count fields from AppSettings, and it hooks the camera model's PropertyChanged event when a
 * camera controller is present. Text boxes accept only digits and are rewritten as clamped
 * two-digit values as they change. Closing with OK converts the fields to seconds on the
 * base-class properties and checks them against the interval, count, available-shot and bulb
 * rules; it then either cancels the close with a message or saves the settings. While the dialog
 * is open, camera property changes toggle the bulb panel or close the dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Resources;

namespace BellaLin
{
    public class TimerShootingSetting : TimerShootingBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textIntervalTimer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnCancel;
        private CustomControl.NumericTextBox textDelayMinute;
        private CustomControl.NumericTextBox textDelaySecond;
        private System.Windows.Forms.CheckBox checkInterval;
        private CustomControl.NumericTextBox textIntervalMinute;
        private CustomControl.NumericTextBox textIntervalSecond;
        private CustomControl.NumericTextBox textShootingCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox4;
 
        private System.Windows.Forms.Panel panelBulb;

        private System.Windows.Forms.Label remoteBulbLabel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private CustomControl.NumericTextBox textBulbSecond;
        private CustomControl.NumericTextBox textBulbMinute;
        private System.Windows.Forms.Label bulbNoteLabel;

        /// <summary>
        /// Property IDs and property values that updateValue compares against
        /// PropertyChangedEventArgs; PropIdAEMode is also sent with the getproperty request in
        /// Load.
        /// </summary>
        private const uint PropIdAEMode = 1024u;
        private const uint PropIdTv = 1030u;
        private const uint PropIdEvfOutputDevice = 1280u;
        private const uint AEModeMovie = 20u;
        private const uint EvfOutputDeviceOff = 0u;

        public TimerShootingSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wires up the camera, hides the bulb panel when bulb is unsupported, and then fills and
        /// normalises every field from the stored settings.
        /// </summary>
        private void TimerShootingSetting_Load(object sender, EventArgs e)
        {
            if (this.cameraController != null)
            {
                // The handler is attached before the getproperty request, so a PropertyChanged
                // raised for the AE mode reaches updateValue and sets IsBulb and the panel state.
                this.cameraController.CameraModel.PropertyChanged += updateValue;

                if (cameraController.CameraModel.IsSupportBulb)
                {
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropIdAEMode, 0));
                }
                else
                {
                    // Shrinks the dialog by the panel's height before hiding the panel, so no
                    // empty gap is left where the bulb controls were.
                    this.Size = this.Size - new Size(0, panelBulb.Size.Height);
                    panelBulb.Visible = false;
                    IsBulb = false;
                }
            }

            textDelayMinute.Text = AppSettings.Default.DelayTimeMinute;
            textDelaySecond.Text = AppSettings.Default.DelayTimeSecond;

            textBulbMinute.Text = AppSettings.Default.BulbTimeMinute;
            textBulbSecond.Text = AppSettings.Default.BulbTimeSecond;

            checkInterval.Checked = AppSettings.Default.UseInterval;
            textIntervalMinute.Text = AppSettings.Default.IntervalTimeMinute;
            textIntervalSecond.Text = AppSettings.Default.IntervalTimeSecond;
            textShootingCount.Text = AppSettings.Default.ShootingCount;


            // Explicit calls normalise the restored text even when assigning it raised no
            // TextChanged. For example, a stored "5" becomes "05", and a stored "120" in a minute
            // box becomes "99".
            textBox_TextChanged(textDelayMinute, EventArgs.Empty);
            textBox_TextChanged(textDelaySecond, EventArgs.Empty);

            textBox_TextChanged(textIntervalMinute, EventArgs.Empty);
            textBox_TextChanged(textIntervalSecond, EventArgs.Empty);

            // Setting Checked to the value it already holds raises no CheckedChanged, so the
            // enabled state of the interval fields is synced by hand.
            checkBox_CheckedChanged(checkInterval, EventArgs.Empty);
        }

        /// <summary>
        /// Persists the raw text of every field. It is called only from FormClosing, after all
        /// validation has passed.
        /// </summary>
        private void save()
        {
            AppSettings.Default.DelayTimeMinute = textDelayMinute.Text;
            AppSettings.Default.DelayTimeSecond = textDelaySecond.Text;

            AppSettings.Default.BulbTimeMinute = textBulbMinute.Text;
            AppSettings.Default.BulbTimeSecond = textBulbSecond.Text;

            AppSettings.Default.UseInterval = checkInterval.Checked;
            AppSettings.Default.IntervalTimeMinute = textIntervalMinute.Text;
            AppSettings.Default.IntervalTimeSecond = textIntervalSecond.Text;
            AppSettings.Default.ShootingCount = textShootingCount.Text;

            AppSettings.Default.Save();
        }

        /// <summary>
        /// The interval, second and shot-count boxes are editable only while interval shooting is
        /// checked. FormClosing still reads them, but it overrides their values when the box is
        /// unchecked.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = checkInterval.Checked;

            textIntervalMinute.Enabled = isChecked;
            textIntervalSecond.Enabled = isChecked;
            textShootingCount.Enabled = isChecked;
        }

        /// <summary>
        /// Lets through only the digits 0 to 9 and Backspace; setting Handled drops every other
        /// character before it reaches the box.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// One shared handler for the minute and second boxes: the sender picks which one is
        /// normalised. Empty text becomes "00", minutes are capped at 99, seconds at 59, and values
        /// are zero-padded, so "7" becomes "07" and "75" in a seconds box becomes "59". Assigning
        /// Text puts the caret back at the start, so each branch moves it to the end to let typing
        /// continue. The shot-count box has no TextChanged wiring and is not reformatted.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (sender == textDelayMinute)
            {
                if (textDelayMinute.Text == string.Empty)
                {
                    textDelayMinute.Text = "00";
                }
                else
                {
                    int value = int.Parse(textDelayMinute.Text); ;
                    if (value >= 99) value = 99;
                    textDelayMinute.Text = string.Format("{0:00}", value);
                }
                textDelayMinute.Select(textDelayMinute.Text.Length, 0);
            }

            if (sender == textBulbMinute)
            {
                if (textBulbMinute.Text == string.Empty)
                {
                    textBulbMinute.Text = "00";
                }
                else
                {
                    int value = int.Parse(textBulbMinute.Text); ;
                    if (value >= 99) value = 99;
                    textBulbMinute.Text = string.Format("{0:00}", value);
                }
                textBulbMinute.Select(textBulbMinute.Text.Length, 0);
            }

            if (sender == textDelaySecond)
            {
                if (textDelaySecond.Text == string.Empty)
                {
                    textDelaySecond.Text = "00";
                }
                else
                {
                    int value = int.Parse(textDelaySecond.Text);
                    if (value >= 59) value = 59;
                    textDelaySecond.Text = string.Format("{0:00}", value);
                }
                textDelaySecond.Select(textDelaySecond.Text.Length, 0);
            }

            if (sender == textBulbSecond)
            {
                if (textBulbSecond.Text == string.Empty)
                {
                    textBulbSecond.Text = "00";
                }
                else
                {
                    int value = int.Parse(textBulbSecond.Text);
                    if (value >= 59) value = 59;
                    textBulbSecond.Text = string.Format("{0:00}", value);
                }
                textBulbSecond.Select(textBulbSecond.Text.Length, 0);
            }

            if (sender == textIntervalMinute)
            {
                if (textIntervalMinute.Text == string.Empty)
                {
                    textIntervalMinute.Text = "00";
                }
                else
                {
                    int value = int.Parse(textIntervalMinute.Text); ;
                    if (value >= 99) value = 99;
                    textIntervalMinute.Text = string.Format("{0:00}", value);
                }
                textIntervalMinute.Select(textIntervalMinute.Text.Length, 0);
            }

            if (sender == textIntervalSecond)
            {
                if (textIntervalSecond.Text == string.Empty)
                {
                    textIntervalSecond.Text = "00";
                }
                else
                {
                    int value = int.Parse(textIntervalSecond.Text);
                    if (value >= 59) value = 59;
                    textIntervalSecond.Text = string.Format("{0:00}", value);
                }
                textIntervalSecond.Select(textIntervalSecond.Text.Length, 0);
            }
        }

        /// <summary>
        /// Only an OK close is validated and saved; any other close skips straight to detaching the
        /// handler.
        /// </summary>
        private void TimerShootingSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                int delayMinute;
                // A failed TryParse leaves the out value at 0, so an empty or unparsable field
                // counts as zero.
                int.TryParse(textDelayMinute.Text, out delayMinute);
                int delaySecond;
                int.TryParse(textDelaySecond.Text, out delaySecond);

                int intervalMinute;
                int.TryParse(textIntervalMinute.Text, out intervalMinute);
                int intervalSecond;
                int.TryParse(textIntervalSecond.Text, out intervalSecond);

                int bulbMinute;
                int.TryParse(textBulbMinute.Text, out bulbMinute);
                int bulbSecond;
                int.TryParse(textBulbSecond.Text, out bulbSecond);


                int shootingCount;
                int.TryParse(textShootingCount.Text, out shootingCount);

                this.ShootingCount = shootingCount;
                // Minutes and seconds are combined into total seconds. For example, delay "02" and
                // "30" gives 2*60+30 = 150.
                this.DelayTimeSecond = delaySecond + delayMinute * 60;
                this.IntervalTimeSecond = intervalSecond + intervalMinute * 60;
                this.BulbTimeSecond = bulbSecond + bulbMinute * 60;

                // With interval shooting off, the entered interval and count are replaced by a
                // single shot with no interval, so the checks below do not apply.
                if (!checkInterval.Checked)
                {
                    this.IntervalTimeSecond = 0;
                    this.ShootingCount = 1;
                }

                if (checkInterval.Checked)
                {
                    // Each failed check shows a message and sets e.Cancel, which keeps the dialog
                    // open with the user's entries intact; returning skips save.
                    if (this.IntervalTimeSecond < 5)
                    {
                        MessageBox.Show(this, StringTable.MSG_INVALID_TIMER_INTERVAL, "EOS Utility");
                        e.Cancel = true;
                        return;
                    }
                    if (this.ShootingCount < 2)
                    {
                        MessageBox.Show(this, StringTable.MSG_INVALID_SHOOTING_COUNT, "EOS Utility");
                        e.Cancel = true;
                        return;
                    }

                    // The requested count must not exceed the available-shot figure the camera
                    // model reports; this check is skipped when there is no controller.
                    if ((cameraController != null) && ((long)cameraController.CameraModel.AvailableShots < this.ShootingCount))
                    {
                        MessageBox.Show(this, StringTable.MSG_INVALID_SHOOTING_COUNT, "EOS Utility");
                        e.Cancel = true;
                        return;
                    }
                }


                if (IsBulb)
                {
                    // A bulb exposure shorter than 5 seconds is rejected whether or not interval
                    // shooting is on.
                    if (this.BulbTimeSecond < 5)
                    {
                        MessageBox.Show(this, StringTable.MSG_INVALID_EXPOSURE_TIME, "EOS Utility");
                        e.Cancel = true;
                        return;
                    }
                    // A bulb exposure must end before the next interval shot is due. For example,
                    // bulb 10 s with interval 10 s is rejected, while bulb 9 s is accepted.
                    if (checkInterval.Checked && this.BulbTimeSecond >= this.IntervalTimeSecond)
                    {
                        MessageBox.Show(this, StringTable.MSG_INVALID_BULB_TIME, "EOS Utility");
                        e.Cancel = true;
                        return;
                    }
                }

                if (!e.Cancel)
                {
                    save();
                }
            }

            // The PropertyChanged handler is detached here, for any close that goes ahead.
            if (!e.Cancel && this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -= updateValue;
            }
        }

        /// <summary>
        /// Reacts to three camera properties: AE mode and Tv refresh the bulb state, and AE mode or
        /// the EVF output device can close the dialog.
        /// </summary>
        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropIdAEMode)
            {
                // When the event is raised off the thread that owns the form, the handler re-posts
                // itself with BeginInvoke and returns, so controls are touched only on the UI
                // thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }

                IsBulb = cameraController.CameraModel.IsBulbMode;
                panelBulb.Enabled = IsBulb;

                // Switching the camera to movie mode closes the dialog. Close() on a modal dialog
                // leaves DialogResult at Cancel, so FormClosing skips validation and only detaches
                // the handler.
                if ((uint)e.Data == AEModeMovie)
                {
                    this.Close();
                }
            }

            if (e.PropertyID == PropIdTv)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                IsBulb = cameraController.CameraModel.IsBulbMode;
                panelBulb.Enabled = IsBulb;
            }

            if (e.PropertyID == PropIdEvfOutputDevice)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }

                // On a camera that is not mirrorless, any EVF output device value other than off
                // closes the dialog.
                if (((uint)e.Data != EvfOutputDeviceOff) && (!cameraController.CameraModel.IsMirrorLess))
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container, when one exists, before the base class
        /// releases the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimerShootingSetting));
            this.textIntervalTimer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.textDelayMinute = new CustomControl.NumericTextBox();
            this.textDelaySecond = new CustomControl.NumericTextBox();
            this.checkInterval = new System.Windows.Forms.CheckBox();
            this.textIntervalMinute = new CustomControl.NumericTextBox();
            this.textIntervalSecond = new CustomControl.NumericTextBox();
            this.textShootingCount = new CustomControl.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panelBulb = new System.Windows.Forms.Panel();
            this.bulbNoteLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBulbSecond = new CustomControl.NumericTextBox();
            this.textBulbMinute = new CustomControl.NumericTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.remoteBulbLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panelBulb.SuspendLayout();
            this.SuspendLayout();
            // 
            // textIntervalTimer
            // 
            this.textIntervalTimer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textIntervalTimer, "textIntervalTimer");
            this.textIntervalTimer.Name = "textIntervalTimer";
            this.textIntervalTimer.ReadOnly = true;
            this.textIntervalTimer.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnStart
            // 
            this.btnStart.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;

            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.textDelayMinute, "textDelayMinute");
            this.textDelayMinute.Name = "textDelayMinute";
            this.textDelayMinute.Pastable = false;
            this.textDelayMinute.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textDelayMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textDelaySecond
            // 
            resources.ApplyResources(this.textDelaySecond, "textDelaySecond");
            this.textDelaySecond.Name = "textDelaySecond";
            this.textDelaySecond.Pastable = false;
            this.textDelaySecond.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textDelaySecond.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // checkInterval
            // 
            resources.ApplyResources(this.checkInterval, "checkInterval");
            this.checkInterval.Name = "checkInterval";
            this.checkInterval.UseVisualStyleBackColor = true;
            this.checkInterval.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // textIntervalMinute
            // 
            resources.ApplyResources(this.textIntervalMinute, "textIntervalMinute");
            this.textIntervalMinute.Name = "textIntervalMinute";
            this.textIntervalMinute.Pastable = false;
            this.textIntervalMinute.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textIntervalMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);



            // 
            // textIntervalSecond
            // 
            resources.ApplyResources(this.textIntervalSecond, "textIntervalSecond");
            this.textIntervalSecond.Name = "textIntervalSecond";
            this.textIntervalSecond.Pastable = false;
            this.textIntervalSecond.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textIntervalSecond.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textShootingCount
            // 
            resources.ApplyResources(this.textShootingCount, "textShootingCount");
            this.textShootingCount.Name = "textShootingCount";
            this.textShootingCount.Pastable = false;
            this.textShootingCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Name = "panel1";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // panelBulb
            // 
            this.panelBulb.Controls.Add(this.bulbNoteLabel);
            this.panelBulb.Controls.Add(this.label11);
            this.panelBulb.Controls.Add(this.textBulbSecond);
            this.panelBulb.Controls.Add(this.textBulbMinute);
            this.panelBulb.Controls.Add(this.label10);
            this.panelBulb.Controls.Add(this.remoteBulbLabel);
            this.panelBulb.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.panelBulb, "panelBulb");
            this.panelBulb.Name = "panelBulb";
            // 
            // bulbNoteLabel
            // 
            resources.ApplyResources(this.bulbNoteLabel, "bulbNoteLabel");
            this.bulbNoteLabel.Name = "bulbNoteLabel";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBulbSecond
            // 
            resources.ApplyResources(this.textBulbSecond, "textBulbSecond");
            this.textBulbSecond.Name = "textBulbSecond";
            this.textBulbSecond.Pastable = false;
            this.textBulbSecond.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBulbSecond.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBulbMinute
            // 
            resources.ApplyResources(this.textBulbMinute, "textBulbMinute");
            this.textBulbMinute.Name = "textBulbMinute";
            this.textBulbMinute.Pastable = false;
            this.textBulbMinute.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBulbMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // remoteBulbLabel
            // 
            resources.ApplyResources(this.remoteBulbLabel, "remoteBulbLabel");
            this.remoteBulbLabel.Name = "remoteBulbLabel";
            // 
            // TimerShootingSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelBulb);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textShootingCount);
            this.Controls.Add(this.textIntervalSecond);
            this.Controls.Add(this.textIntervalMinute);
            this.Controls.Add(this.checkInterval);
            this.Controls.Add(this.textDelaySecond);
            this.Controls.Add(this.textDelayMinute);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textIntervalTimer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimerShootingSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimerShootingSetting_FormClosing);
            this.Load += new System.EventHandler(this.TimerShootingSetting_Load);
            this.panel1.ResumeLayout(false);
            this.panelBulb.ResumeLayout(false);
            this.panelBulb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
