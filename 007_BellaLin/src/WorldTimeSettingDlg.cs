/*
 * Shows a camera's clock in its chosen time zone, lets the user edit date, time, zone and summer
 * time, and writes all three back to the camera when the dialog closes with OK. The constructor
 * subscribes to the camera model's change events and requests the UTC time, time zone and
 * summer-time values and descriptors; updateValue and updateList copy the results into the fields
 * and rebuild the zone list. The camera clock is kept in UTC in `time`; updateCameraTime and the
 * timer show it as local time by adding the zone offset plus one hour for summer time, and the
 * picker handlers subtract both again. Handlers are removed and the timer stopped on close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Camera date/time and time zone setting dialog
    /// </summary>
    public partial class WorldTimeSettingDlg : Form
    {
        /// <summary>
        /// Source of the camera model whose events are subscribed in the constructor and
        /// unsubscribed in FormClosing.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Kept as fields so the same delegate instances can be removed from the model's events in
        /// FormClosing.
        /// </summary>
        private PropertyChangedEventHandler propertyHandler;
        private PropertyDescChangedEventHandler propertyDescHandler;
        /// <summary>
        /// Local PC time taken when the dialog opens or is synced, then advanced one second per
        /// tick; the picker handlers compare against it, minus the PC's UTC offset, to decide
        /// whether to enable the sync button.
        /// </summary>
        private DateTime pcTime;
        /// <summary>
        /// True when the camera applies summer time, which adds one hour on top of cameraTZOffset
        /// in every conversion between `time` and the pickers.
        /// </summary>
        private bool bSummerTimeSetting;
        /// <summary>
        /// Camera clock in UTC, with no zone or summer-time offset applied.
        /// </summary>
        private DateTime time;
        /// <summary>
        /// Zone offset of the selected preset, built from its offset field read as minutes: 540
        /// gives +09:00.
        /// </summary>
        private TimeSpan cameraTZOffset;
        /// <summary>
        /// Kept in the same order as comboBox1.Items, so a combo index also indexes this list.
        /// </summary>
        private List<cameraTimeZone> presetList;

        #region <Constructor>
        /// <summary>
        /// One entry of the camera's time-zone descriptor, split from a packed 32-bit value: the
        /// upper 16 bits are the zone id and the lower 16 bits are a signed offset in minutes.
        /// </summary>
        private struct cameraTimeZone
        {
            public uint id;
            public short offset;
        };

        /// <summary>
        /// Maps a zone id to its display string from StringTable; an id not listed here yields an
        /// empty string, so that combo item shows blank.
        /// </summary>
        private string GetTimeZoneName(uint id)
        {
            string tz_name = "";
            switch (id)
            {
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_ChathamIs:
                    tz_name = StringTable.STR_TIMEZONE_CHATHAM;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Wellington:
                    tz_name = StringTable.STR_TIMEZONE_WELLONGTON;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Solomon:
                    tz_name = StringTable.STR_TIMEZONE_SOLOMON;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Sydney:
                    tz_name = StringTable.STR_TIMEZONE_SYDNEY;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Adelaide:
                    tz_name = StringTable.STR_TIMEZONE_ADELAIDE;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Seoul:
                    tz_name = StringTable.STR_TIMEZONE_TOKYO_SEOUL;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Beijing:
                    tz_name = StringTable.STR_TIMEZONE_BEIJING_SINGAPORE;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Bangkok:
                    tz_name = StringTable.STR_TIMEZONE_BANGKOK;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Yangon:
                    tz_name = StringTable.STR_TIMEZONE_YANGON;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Dakka:
                    tz_name = StringTable.STR_TIMEZONE_DHAKA;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Kathmandu:
                    tz_name = StringTable.STR_TIMEZONE_KATHMANDU;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_New_Dehli:
                    tz_name = StringTable.STR_TIMEZONE_DELHI;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Karachi:
                    tz_name = StringTable.STR_TIMEZONE_KARACHI;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Kabul:
                    tz_name = StringTable.STR_TIMEZONE_KABUL;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Abu_Dhabi:
                    tz_name = StringTable.STR_TIMEZONE_DUBAI;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Tehran:
                    tz_name = StringTable.STR_TIMEZONE_TEHRAN;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Moscow:
                    tz_name = StringTable.STR_TIMEZONE_MOSCOW;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Cairo:
                    tz_name = StringTable.STR_TIMEZONE_CAIRO;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Paris:
                    tz_name = StringTable.STR_TIMEZONE_PARIS;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_London:
                    tz_name = StringTable.STR_TIMEZONE_LONDON;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Canary_Is:
                    tz_name = StringTable.STR_TIMEZONE_AZORES;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Fernando:
                    tz_name = StringTable.STR_TIMEZONE_FERNANDO;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Sao_Paulo:
                    tz_name = StringTable.STR_TIMEZONE_SANPAOLO;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Newfndland:
                    tz_name = StringTable.STR_TIMEZONE_NEWFOUNDLAND;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Santiago:
                    tz_name = StringTable.STR_TIMEZONE_SANTIAGO;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Caracus:
                    tz_name = StringTable.STR_TIMEZONE_CARACAS;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_New_York:
                    tz_name = StringTable.STR_TIMEZONE_NEWYORK;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Chicago:
                    tz_name = StringTable.STR_TIMEZONE_CHICAGO;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Denver:
                    tz_name = StringTable.STR_TIMEZONE_DENVER;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Los_Angels:
                    tz_name = StringTable.STR_TIMEZONE_LOSANGELES;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Anchorage:
                    tz_name = StringTable.STR_TIMEZONE_ANCHORAGE;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Honolul:
                    tz_name = StringTable.STR_TIMEZONE_HONOLULU;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Samoa:
                    tz_name = StringTable.STR_TIMEZONE_SAMOA;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Riyadh:
                    tz_name = StringTable.STR_TIMEZONE_RIYADH;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Manaus:
                    tz_name = StringTable.STR_TIMEZONE_MANAUS;
                    break;
                case (uint)EDSDK.EdsTimeZoneId.EdsTZ_Unsupported:
                    tz_name = "------";
                    break;
            }
            return tz_name;
        }

        /// <summary>
        /// constructor
        /// </summary>
        public WorldTimeSettingDlg(CameraController cameraController)
        {
            InitializeComponent();

            // Reference time
            pcTime = DateTime.Now;

            this.cameraController = cameraController;
            // Both handlers may run on a non-UI thread; each re-posts itself to the form with
            // BeginInvoke before touching controls.
            this.propertyHandler = new PropertyChangedEventHandler(updateValue);
            this.propertyDescHandler = new PropertyDescChangedEventHandler(updateList);
            this.cameraController.CameraModel.PropertyChanged += this.propertyHandler;
            this.cameraController.CameraModel.PropertyDescChanged += this.propertyDescHandler;
            // The pickers' ranges come from the camera model, replacing the designer's range, so
            // the clamping in updateCameraTime, the timer and btnSyncPC_Click follows the camera's
            // limits.
            DateTime max = this.cameraController.CameraModel.MaxDate;
            DateTime min = this.cameraController.CameraModel.MinDate;
            this.dateTimePickerShort.MaxDate = max;
            this.dateTimePickerTime.MaxDate = max;
            this.dateTimePickerShort.MinDate = min;
            this.dateTimePickerTime.MinDate = min;
            // Descriptors are requested before values, so the zone list exists (via updateList and
            // SetTimeZoneList) when the time-zone value arrives and is matched against it.
            this.cameraController.actionPerformedSync("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_UTCTime));
            this.cameraController.actionPerformedSync("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_TimeZone));
            this.cameraController.actionPerformedSync("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_UTCTime));
            this.cameraController.actionPerformedSync("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_SummerTimeSetting));
            this.cameraController.actionPerformedSync("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_TimeZone));
            // Any nonzero summer-time value counts as on.
            this.bSummerTimeSetting = (this.cameraController.CameraModel.SummerTime != 0);
            EDSDK.EdsTime prop = (EDSDK.EdsTime)this.cameraController.CameraModel.getProperty(EDSDK.PropID_UTCTime, 0);
            try
            {
                // An EdsTime with out-of-range fields makes the DateTime constructor throw; tick 0
                // is then used, and updateCameraTime clamps it up to the picker's MinDate.
                time = new DateTime(prop.Year, prop.Month, prop.Day, prop.Hour, prop.Minute, prop.Second);
            }
            catch
            {
                time = new DateTime(0);
            }
            // updateCameraTime indexes presetList with comboBox1.SelectedIndex, so the list must
            // already be filled and an item selected by this point.
            updateCameraTime();
        }

        /// <summary>
        /// Rebuilds presetList and the combo items together from the descriptor, keeping both in
        /// the same order, and selects the entry equal to the camera's current TimeZone value.
        /// </summary>
        private void SetTimeZoneList(EDSDK.EdsPropertyDesc desc)
        {
            comboBox1.Items.Clear();
            presetList = new List<cameraTimeZone>();
            for (int i = 0; i < desc.NumElements; i++)
            {
                int insert = 0;
                cameraTimeZone t;
                // Upper half of the packed element is the zone id.
                t.id = (uint)(desc.PropDesc[i] & 0xffff0000L) >> 16;
                // The cast to short makes the lower half signed: 0xFED4 becomes -300 minutes, i.e.
                // -05:00.
                t.offset = (short)(desc.PropDesc[i] & 65535);
                if (t.id == (uint)EDSDK.EdsTimeZoneId.EdsTZ_Unsupported)
                {
                    // Unsupported entries are always appended at the end of the list.
                    insert = presetList.Count;
                }
                else
                {
                    for (insert = 0; insert < presetList.Count; insert++)
                    {
                        // A supported entry goes in front of the first supported entry with a
                        // smaller offset, so offsets run from largest to smallest; equal offsets
                        // keep arrival order. Arriving 540, 600, 0 gives 600, 540, 0.
                        if (presetList[insert].id != (uint)EDSDK.EdsTimeZoneId.EdsTZ_Unsupported
                            && presetList[insert].offset < t.offset)
                        {
                            break;
                        }
                    }
                }
                presetList.Insert(insert, t);
                comboBox1.Items.Insert(insert, GetTimeZoneName(t.id));
                // The whole packed value is compared, so both id and offset must match the
                // camera's current setting.
                if (desc.PropDesc[i] == (int)cameraController.CameraModel.TimeZone)
                {
                    comboBox1.SelectedIndex = insert;
                }
            }
            // Reads SelectedIndex, which expects one element to have matched the camera's current
            // TimeZone above.
            if (presetList.Count > 0)
            {
                this.cameraTZOffset = new TimeSpan(0, (int)(presetList[comboBox1.SelectedIndex].offset), 0);
            }
        }

        private void WorldTimeSettingDlg_Load(object sender, EventArgs e)
        {
            this.timer1.Start();
        }


        /// <summary>
        /// The OK button's DialogResult is OK, so after this click the form closes and FormClosing
        /// sends the settings to the camera.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AppSettings.Default.Save();
        }
        #endregion

        #region <Event callback function>

        /// <summary>
        /// Form close event
        /// </summary>
        private void WorldTimeSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK) //Clicked the OK button
            {
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetDateSetting);

                // Converts the shown local date and time back to UTC: date from the short picker,
                // time of day from the time picker, minus the zone offset and one hour if summer
                // time is on. Shown 10:00 at +09:00 with summer time gives 00:00 UTC.
                if (this.cameraController != null && presetList.Count > 0)
                {
                    DateTime setdate = new DateTime(this.dateTimePickerShort.Value.Year, this.dateTimePickerShort.Value.Month, this.dateTimePickerShort.Value.Day, dateTimePickerTime.Value.Hour, dateTimePickerTime.Value.Minute, dateTimePickerTime.Value.Second) - this.cameraTZOffset;
                    if (bSummerTimeSetting)
                    {
                        setdate -= new TimeSpan(1, 0, 0);
                    }
                    EDSDK.EdsTime time = new EDSDK.EdsTime();
                    time.Year = setdate.Year;
                    time.Month = setdate.Month;
                    time.Day = setdate.Day;
                    time.Hour = setdate.Hour;
                    time.Minute = setdate.Minute;
                    time.Second = setdate.Second;
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_UTCTime, 0, System.Runtime.InteropServices.Marshal.SizeOf(time), time));

                    cameraTimeZone selectedTZ = presetList[comboBox1.SelectedIndex];
                    // Repacks the selected preset in the same layout SetTimeZoneList reads: id in
                    // the upper 16 bits, offset in the lower 16.
                    uint id = ((selectedTZ.id) & 0xffff) << 16 & 0xffff0000;
                    // Masking keeps only the offset's 16-bit two's-complement pattern, so -300
                    // becomes 65236 and cannot spill into the id half.
                    uint offset = (uint)(((selectedTZ.offset) & 0xffff));
                    offset &= 0xffff;           // zero extension

                    uint combo = id + offset;
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_TimeZone, 0, System.Runtime.InteropServices.Marshal.SizeOf(combo), combo));
                    uint summer = (uint)(this.bSummerTimeSetting ? 1 : 0);
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_SummerTimeSetting, 0, System.Runtime.InteropServices.Marshal.SizeOf(summer), summer));
                }
            }
            // Runs whether or not OK was clicked, so a closed dialog no longer receives model
            // events.
            this.cameraController.CameraModel.PropertyChanged -= this.propertyHandler;
            this.cameraController.CameraModel.PropertyDescChanged -= this.propertyDescHandler;

            this.timer1.Stop();
        }


        /// <summary>
        /// Advances the PC reference and the camera clock one second per tick and writes the local
        /// form to both pickers, which also raises their ValueChanged handlers.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            pcTime = pcTime.AddSeconds(1);
            // Once one more second would reach the picker's MaxDate the camera clock stops
            // advancing, so the picker value never passes its maximum.
            if (this.dateTimePickerShort.MaxDate > this.dateTimePickerShort.Value.AddSeconds(1))
            {
                time = time.AddSeconds(1);
                DateTime update = time + this.cameraTZOffset;
                if (bSummerTimeSetting)
                {
                    update += new TimeSpan(1, 0, 0);
                }

                this.dateTimePickerShort.Value = update;
                this.dateTimePickerTime.Value = update;
            }
            this.Invalidate();
        }


        /// <summary>
        /// Keeps the box between 1 and 60: empty text becomes "1", 0 becomes 1 and anything over 60
        /// becomes 60.
        /// </summary>
        private void textMinite_TextChanged(object sender, EventArgs e)
        {
            //empty
            if (((TextBox)sender).Text == String.Empty)
            {
                ((TextBox)sender).Text = "1";
            }
            if (((TextBox)sender).Text != String.Empty)
            {
                // Convert.ToInt32 throws on non-digit text; textMinite_KeyPress blocks typing
                // anything but digits.
                int minutes = Convert.ToInt32(((TextBox)sender).Text);
                if (minutes == 0)
                {
                    minutes = 1;
                }
                if (minutes > 60)
                {
                    minutes = 60;
                }
                ((TextBox)sender).Text = minutes.ToString();
            }
        }

        private void textMinite_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits and backspace (0x08); any other key is marked handled and
            // dropped.
            if ((e.KeyChar < '0' || '9' < e.KeyChar))
            {
                if (e.KeyChar != 0x08)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Sets the camera clock to the PC's current UTC time and shows it in the camera's zone,
        /// warning first when the camera's zone differs from the PC's.
        /// </summary>
        private void btnSyncPC_Click(object sender, EventArgs e)
        {
            // The PC offset includes the PC's own daylight saving, so it is compared with the
            // camera offset plus its summer-time hour. PC +09:00 against camera +09:00 with summer
            // time on gives +10:00 and shows the warning.
            TimeSpan pctz = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            TimeSpan ct = this.cameraTZOffset;
            if (bSummerTimeSetting)
            {
                ct += new TimeSpan(1, 0, 0);
            }
            if (pctz != ct)
            {
                // The string table holds literal backslash-n sequences, turned into real line
                // breaks here.
                MessageBox.Show(this, StringTable.MSG_WARN_TIMEZONE_ADJUST.Replace(@"\n", "\n"), "EOS Utility");
            }
            DateTime now = DateTime.UtcNow;
            DateTime setDate = now + ct;
            // Keeps the shown value inside the picker range so setting Value below cannot throw.
            if (this.dateTimePickerShort.MaxDate < setDate)
            {
                setDate = this.dateTimePickerShort.MaxDate;
            }
            if (this.dateTimePickerShort.MinDate > setDate)
            {
                setDate = this.dateTimePickerShort.MinDate;
            }

            this.dateTimePickerShort.Value = setDate;
            this.dateTimePickerTime.Value = setDate;
            pcTime = DateTime.Now;
            // `time` stays unclamped UTC here; updateCameraTime clamps it to the picker range
            // next.
            time = now;
            updateCameraTime();
            // Done after the picker updates, whose ValueChanged handlers can enable the sync
            // button, so it ends up disabled. The timer is re-enabled because typing a digit stops
            // it.
            btnSyncPC.Enabled = false;
            timer1.Enabled = true;
        }

        /// <summary>
        /// The time picker's Value carries a full date and time, so all of `time` is taken from it
        /// after removing the zone offset and summer hour.
        /// </summary>
        private void dateTimePickerTime_ValueChanged(object sender, EventArgs e)
        {
            DateTime value = ((DateTimePicker)sender).Value - this.cameraTZOffset;
            if (bSummerTimeSetting)
            {
                value -= new TimeSpan(1, 0, 0);
            }
            time = value;
            DateTime now = pcTime;
            // Any difference from the PC-based UTC estimate enables sync; nothing here disables it
            // again.
            if (now - TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now) != value)
            {
                this.btnSyncPC.Enabled = true;
            }
        }

        /// <summary>
        /// Takes only the date from this picker, converted to UTC, and keeps the hour, minute and
        /// second already in `time`.
        /// </summary>
        private void dateTimePickerTimeShort_ValueChanged(object sender, EventArgs e)
        {
            DateTime value = ((DateTimePicker)sender).Value - this.cameraTZOffset;
            if (bSummerTimeSetting)
            {
                value -= new TimeSpan(1, 0, 0);
            }
            DateTime now = pcTime;
            if (now - TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now) != value)
            {
                this.btnSyncPC.Enabled = true;
            }
            // The date comes from the converted value, so a zone shift across midnight moves the
            // date too: 03:00 shown at +09:00 gives the previous day.
            time = new DateTime(value.Year, value.Month, value.Day, time.Hour, time.Minute, time.Second);
        }

        /// <summary>
        /// Applies one camera property change; each branch re-posts itself to the UI thread when
        /// needed before touching controls.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_UTCTime)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // An EdsTime that cannot form a DateTime is ignored, leaving `time` and the
                // display unchanged.
                try
                {
                    EDSDK.EdsTime prop = (EDSDK.EdsTime)e.Data;
                    time = new DateTime(prop.Year, prop.Month, prop.Day, prop.Hour, prop.Minute, prop.Second);
                    updateCameraTime();
                }
                catch
                {
                }
            }
            else if (e.PropertyID == EDSDK.PropID_TimeZone)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                if (presetList != null && presetList.Count > 0)
                {
                    // Only the zone id in the upper half is matched; the offset is taken from the
                    // matching preset, not from the lower half of the event data.
                    uint id = (((uint)e.Data) & 0xffff0000) >> 16;
                    for (int i = 0; i < presetList.Count; i++)
                    {
                        // If no preset has this id, the previous selection stays and its offset is
                        // reused.
                        if (presetList[i].id == id)
                        {
                            comboBox1.SelectedIndex = i;
                            break;
                        }
                    }
                    this.cameraTZOffset = new TimeSpan(0, (int)(presetList[comboBox1.SelectedIndex].offset), 0);
                    updateCameraTime();
                }
            }
            else if (e.PropertyID == EDSDK.PropID_SummerTimeSetting)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Checked is set only on a real change; setting it raises
                // summertimeValid_CheckedChanged, which also refreshes the display.
                if (bSummerTimeSetting != (((uint)e.Data) != 0))
                {
                    bSummerTimeSetting = ((uint)e.Data) != 0;
                    summertimeValid.Checked = bSummerTimeSetting;
                }
                updateCameraTime();
            }
        }

        /// <summary>
        /// Applies descriptor changes: the UTC-time descriptor turns the time controls and sync
        /// button on or off, and the time-zone descriptor rebuilds the zone list.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_UTCTime)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
                try
                {
                    // Access of 0 means the camera does not allow setting the time, so the pickers
                    // and sync button are disabled.
                    bool setable = e.PropertyDesc.Access != 0;
                    dateTimePickerTime.Enabled = setable;
                    dateTimePickerShort.Enabled = setable;
                    btnSyncPC.Enabled = setable;
                }
                catch
                {
                }
            }
            else if (e.PropertyID == EDSDK.PropID_TimeZone)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
                SetTimeZoneList(e.PropertyDesc);
                updateCameraTime();
            }
        }

        /// <summary>
        /// Typing a digit into either picker stops the timer so ticks do not overwrite the value
        /// being entered; only btnSyncPC_Click enables it again.
        /// </summary>
        private void dateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' || e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')
            {
                this.timer1.Enabled = false;
            }
        }

        #endregion

        #region <Internal processing>

        /// <summary>
        /// Internal camera time update process
        /// </summary>
        private void updateCameraTime()
        {
            // `time` is clamped to the picker range first, and the local value is clamped again
            // after adding the offsets, so assigning Value cannot throw.
            if (time > this.dateTimePickerShort.MaxDate)
            {
                time = this.dateTimePickerShort.MaxDate;
            }
            if (time < this.dateTimePickerShort.MinDate)
            {
                time = this.dateTimePickerShort.MinDate;
            }

            DateTime update = time + this.cameraTZOffset;
            if (bSummerTimeSetting)
            {
                update += new TimeSpan(1, 0, 0);
            }
            if (update > this.dateTimePickerShort.MaxDate)
            {
                update = this.dateTimePickerShort.MaxDate;
            }
            if (update < this.dateTimePickerShort.MinDate)
            {
                update = this.dateTimePickerShort.MinDate;
            }

            this.dateTimePickerShort.Value = update;
            this.dateTimePickerTime.Value = update;
            // The sign comes from TotalHours and the digits from absolute Hours and Minutes: -330
            // minutes gives "-05:30", 0 gives "+00:00", which is then shown as "±00:00".
            this.cameraTZDiffText.Text = (this.cameraTZOffset.TotalHours >= 0 ? "+" : "-") + Math.Abs(this.cameraTZOffset.Hours).ToString("00") + ":" + Math.Abs(this.cameraTZOffset.Minutes).ToString("00");
            if (this.cameraTZDiffText.Text == "+00:00")
            {
                this.cameraTZDiffText.Text = "±00:00";
            }

            bool invalidTimeZone = false;
            // OK is disabled while the selected preset is the unsupported zone with a zero offset.
            if (presetList[comboBox1.SelectedIndex].id == (uint)EDSDK.EdsTimeZoneId.EdsTZ_Unsupported && this.cameraTZOffset.Hours == 0 && this.cameraTZOffset.Minutes == 0)
            {
                invalidTimeZone = true;
            }
            btnOK.Enabled = !invalidTimeZone;
        }
        #endregion

        private void summertimeValid_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Fires only for user selections, not for SelectedIndex set in code. `time` stays fixed in
        /// UTC, so the shown time moves by the offset change: +09:00 to +01:00 moves it eight hours
        /// back.
        /// </summary>
        private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.cameraTZOffset = new TimeSpan(0, (int)(presetList[comboBox1.SelectedIndex].offset), 0);
            updateCameraTime();
        }

        /// <summary>
        /// Also raised when updateValue sets Checked from the camera's value.
        /// </summary>
        private void summertimeValid_CheckedChanged(object sender, EventArgs e)
        {
            bSummerTimeSetting = summertimeValid.Checked;
            updateCameraTime();
        }
    }
}
