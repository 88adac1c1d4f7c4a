/*
 * Modal dialog for reading and setting the camera's clock. The constructor subscribes to the
 * camera model's property notifications, limits both pickers to the model's date range, and loads
 * the camera's current time after requesting a read. While the dialog is open, a one-second timer
 * moves the pickers forward. The date picker and the time picker hold the same value; on closing
 * with OK, the date part of one and the time part of the other are merged into one EdsTime and
 * sent as a setproperty action. FormClosing removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public class DateTimeSettingDlg : Form
    {
        /// <summary>
        /// Property id used both to request the camera date-time and to recognise it in change
        /// notifications.
        /// </summary>
        private const uint PropID_DateTime = 0x00000006;

        private CameraController cameraController;
        private PropertyChangedEventHandler propertyHandler;
        /// <summary>
        /// Reference time set by the PC sync button and advanced by the timer. Until a sync it
        /// holds DateTime's default value, so any picker change re-enables the sync button.
        /// </summary>
        private DateTime pcTime;

        public DateTimeSettingDlg(CameraController cameraController)
        {
            InitializeComponent();
            this.cameraController = cameraController;
            this.propertyHandler = new PropertyChangedEventHandler(updateValue);
            // Kept in a field so FormClosing can unsubscribe the same delegate instance.
            this.cameraController.CameraModel.PropertyChanged += this.propertyHandler;

            DateTime maxDate = this.cameraController.CameraModel.MaxDate;
            DateTime minDate = this.cameraController.CameraModel.MinDate;

            // Bounds are set before Value so the camera time can be clamped against them, since
            // DateTimePicker throws when Value falls outside MinDate..MaxDate.
            this.dateTimePickerShort.MaxDate = maxDate;
            this.dateTimePickerTime.MaxDate = maxDate;
            this.dateTimePickerShort.MinDate = minDate;
            this.dateTimePickerTime.MinDate = minDate;

            // Asks the controller to read the date-time property before the model is queried
            // below.
            this.cameraController.actionPerformed("getproperty",
                new PropertyChangedEventArgs(PropID_DateTime));
            EDSDK.EdsTime edsTime = (EDSDK.EdsTime)this.cameraController.CameraModel.getProperty(PropID_DateTime, 0);
            DateTime cameraTime = new DateTime(edsTime.Year, edsTime.Month, edsTime.Day
                                                , edsTime.Hour, edsTime.Minute, edsTime.Second);
            // Clamps into the picker range; a camera clock later than MaxDate is shown as MaxDate
            // instead of throwing on assignment.
            if (cameraTime > maxDate)
                cameraTime = maxDate;
            if (cameraTime < minDate)
                cameraTime = minDate;
            this.dateTimePickerShort.Value = cameraTime;
            this.dateTimePickerTime.Value = cameraTime;
        }
        
        /// <summary>
        /// The timer starts on load, so the pickers tick forward from the camera time even before
        /// any sync.
        /// </summary>
        private void DateTimeSettingDlg_Load(object sender, EventArgs e)
        {
            timer1.Start();
        }

        /// <summary>
        /// OK only saves application settings. The camera write happens in FormClosing, because
        /// btnOK's DialogResult closes the dialog.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AppSettings.Default.Save();
        }

        private void DateTimeSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(this.DialogResult == DialogResult.OK)
            {
                if(this.cameraController != null)
                {
                    // Year, month and day come from the short-format picker, and hour, minute and
                    // second from the time picker, so edits in either are merged. The size passed
                    // is the marshalled size of the EdsTime struct.
                    EDSDK.EdsTime edsTime = new EDSDK.EdsTime();
                    DateTime currTime = this.dateTimePickerShort.Value;
                    edsTime.Year = currTime.Year;
                    edsTime.Month = currTime.Month;
                    edsTime.Day = currTime.Day;
                    currTime = this.dateTimePickerTime.Value;
                    edsTime.Hour = currTime.Hour;
                    edsTime.Minute = currTime.Minute;
                    edsTime.Second = currTime.Second;
                    this.cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(PropID_DateTime, 0
                            , System.Runtime.InteropServices.Marshal.SizeOf(edsTime), edsTime));
                }
            }
            // Runs on every close, OK or Cancel, so the camera model stops calling into this
            // dialog.
            if(this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -= this.propertyHandler;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // pcTime advances before the pickers. After a sync, ValueChanged then sees equal
            // values and leaves the sync button disabled.
            this.pcTime = this.pcTime.AddSeconds(1);
            // Advancing stops once one more second would reach the date picker's MaxDate. Both
            // pickers step together so they stay equal.
            if (this.dateTimePickerShort.MaxDate > this.dateTimePickerShort.Value.AddSeconds(1))
            {
                this.dateTimePickerShort.Value = this.dateTimePickerShort.Value.AddSeconds(1);
                this.dateTimePickerTime.Value = this.dateTimePickerTime.Value.AddSeconds(1);
            }

            this.Invalidate();
        }

        /// <summary>
        /// Keeps the text between 1 and 60: empty becomes "1", "0" becomes "1" and "75" becomes
        /// "60". Setting Text re-enters this handler, which stops changing the text once it is in
        /// range.
        /// </summary>
        private void textMinite_TextChanged(object sender, EventArgs e)
        {
            if( ((TextBox)sender).Text == string.Empty )
            {
                ((TextBox)sender).Text = "1";
            }

            if (((TextBox)sender).Text != string.Empty)
            {
                int min = Convert.ToInt32(((TextBox)sender).Text);
                if (min == 0)
                {
                    min = 1;
                }

                if (min > 60)
                {
                    min = 60;
                }
                ((TextBox)sender).Text = min.ToString();
            }
        }

        /// <summary>
        /// Lets only digits and backspace (0x08) through.
        /// </summary>
        private void textMinite_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies the PC clock into both pickers, clamped to the date picker's range, and records
        /// it in pcTime. It then disables the sync button and re-enables the timer.
        /// </summary>
        private void btnSyncPC_Click(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;

            if (this.dateTimePickerShort.MaxDate < dt)
            {
                dt = this.dateTimePickerShort.MaxDate;
            }

            if (this.dateTimePickerShort.MinDate > dt)
            {
                dt = this.dateTimePickerShort.MinDate;
            }

            this.dateTimePickerShort.Value = dt;
            this.dateTimePickerTime.Value = dt;

            this.pcTime = dt;
            this.btnSyncPC.Enabled = false;
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Shared by both pickers. Any value that differs from pcTime, such as a user edit or a
        /// camera update, re-enables the sync button.
        /// </summary>
        private void dateTimePickerTime_ValueChanged(object sender, EventArgs e)
        {
            var cameraTime = this.pcTime;

            if (cameraTime != ((DateTimePicker)sender).Value)
            {
                this.btnSyncPC.Enabled = true;
            }
        }

        /// <summary>
        /// Handles only the date-time property. Calls from other threads are re-posted to the UI
        /// thread with BeginInvoke before any picker is touched.
        /// </summary>
        private void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropID_DateTime)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                    return;
                }
                // An exception from building the DateTime or from setting a picker is swallowed.
                try
                {
                    EDSDK.EdsTime edsTime = (EDSDK.EdsTime)e.Data;
                    DateTime cameraTime = new DateTime(edsTime.Year, edsTime.Month, edsTime.Day
                                                        , edsTime.Hour, edsTime.Minute, edsTime.Second);
                    this.dateTimePickerShort.Value = cameraTime;
                    this.dateTimePickerTime.Value = cameraTime;
                }
                catch
                {}
            }
        }

        /// <summary>
        /// Typing a digit into either picker stops the timer, so ticking does not overwrite a value
        /// being entered.
        /// </summary>
        private void dateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2'
                || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5' || e.KeyChar == '6'
                || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')
            {
                this.timer1.Enabled = false;
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region IDisposable メンバ
        private IContainer components;

        /// <summary>
        /// Disposes the designer container, which owns timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナ生成のコード
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BellaLin.DateTimeSettingDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dateTimePickerShort = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.btnSyncPC = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // dateTimePickerShort
            //
            this.dateTimePickerShort.Format = DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerShort, "dateTimePickerShort");
            this.dateTimePickerShort.MaxDate = new DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerShort.MinDate = new DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerShort.Name = "dateTimePickerShort";
            this.dateTimePickerShort.ShowUpDown = true;
            this.dateTimePickerShort.ValueChanged += new EventHandler(this.dateTimePickerTime_ValueChanged);
            this.dateTimePickerShort.KeyPress += new KeyPressEventHandler(this.dateTimePicker_KeyPress);
            //
            // dateTimePickerTime
            //
            this.dateTimePickerTime.Format = DateTimePickerFormat.Time;
            resources.ApplyResources(this.dateTimePickerTime, "dateTimePickerTime");
            this.dateTimePickerTime.MaxDate = new DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerTime.MinDate = new DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.ValueChanged += new EventHandler(this.dateTimePickerTime_ValueChanged);
            this.dateTimePickerTime.KeyPress += new KeyPressEventHandler(this.dateTimePicker_KeyPress);
            //
            // btnSyncPC
            //
            resources.ApplyResources(this.btnSyncPC, "btnSyncPC");
            this.btnSyncPC.Name = "btnSyncPC";
            this.btnSyncPC.UseVisualStyleBackColor = true;
            this.btnSyncPC.Click += new EventHandler(this.btnSyncPC_Click);
            //
            // timer1
            //
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            //
            // DateTimeSettingDlg
            //
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnSyncPC);
            this.Controls.Add(this.dateTimePickerTime);
            this.Controls.Add(this.dateTimePickerShort);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DateTimeSettingDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.DateTimeSettingDlg_Load);
            this.FormClosing += new FormClosingEventHandler(this.DateTimeSettingDlg_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DateTimePicker dateTimePickerShort;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        private System.Windows.Forms.Button btnSyncPC;
        private System.Windows.Forms.Timer timer1;
        #endregion
    }
}
