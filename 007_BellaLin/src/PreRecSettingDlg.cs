/*
 * Edits two camera properties, pre-recording on/off and the pre-record time. SetCameraController
 * subscribes to the camera model's events, sets the localized texts, fills the on/off combo and
 * asks the camera for both current values and both allowed-value lists; answers come back through
 * updateValue and updateList. The time combo is rebuilt from preRecTimeList, which exists only
 * after the time description arrives, with preRecTimeValue deciding which entry is shown. User
 * choices send "setproperty" when they differ from the model's value, and FormClosing removes the
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public partial class PreRecSettingDlg : Form
    {
        private const uint PropID_PreRecSetting = 0x01000478;
        private const uint PropID_TimingPreRecTime = 0x01000479;

        private CameraController cameraController = null;
        /// <summary>
        /// preRecTimeValue selects the shown time entry; preRecTimeList holds the camera's allowed
        /// times and stays null until updateList first receives the time description.
        /// </summary>
        private uint preRecTimeValue = 0;
        private PropertyList<uint> preRecTimeList = null;

        public PreRecSettingDlg()
        {
            // initialize controle and contol-string.
            InitializeComponent();
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            cameraController.CameraModel.PropertyChanged += updateValue;
            cameraController.CameraModel.PropertyDescChanged += updateList;

            this.Text = StringTable.STR_PREREC_TITLE;
            preRecSettingLabel.Text = StringTable.STR_PREREC_SETTING;
            preRecTimeLabel.Text = StringTable.STR_PREREC_TIME;

            initControls();
        }

        private void initControls()
        {
            // Ids equal list positions, Off at index 0 and On at index 1, so SelectedIndex doubles
            // as the property value.
            comboPreRecSetting.Items.Add(new myComboBoxItem(0, StringTable.STR_PREREC_SETTING_OFF));
            comboPreRecSetting.Items.Add(new myComboBoxItem(1, StringTable.STR_PREREC_SETTING_ON));

            // On a fresh dialog preRecTimeList is still null and this returns without change; the
            // time combo fills once the description arrives.
            updatePreRecTimeComboBox();

            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_PreRecSetting, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_TimingPreRecTime, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_PreRecSetting));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_TimingPreRecTime));
            preRecTimeValue = cameraController.CameraModel.PreRecTime;

        }

        /// <summary>
        /// With fewer than two allowed values, only the current time is shown and the combo is
        /// disabled. Otherwise each distinct text is added once; for example, a list of 3 and 5
        /// with current value 5 gives two entries with the 5-second one shown.
        /// </summary>
        private void updatePreRecTimeComboBox()
        {
            if (preRecTimeList != null)
            {

                List<uint> list = preRecTimeList.AvailableList;
                int numElements = preRecTimeList.AvailableList.Count;


                comboPreRecTime.Items.Clear();

                if (numElements < 2)
                {
                    string prerecTimeString = getPreRecTimeString(preRecTimeValue);
                    comboPreRecTime.Items.Add(prerecTimeString);
                    comboPreRecTime.Text = prerecTimeString;
                    comboPreRecTime.Enabled = false;
                    return;
                }
                else
                {
                    foreach (uint u in list)
                    {
                        string prerecTimeString = getPreRecTimeString(u);
                        if (!comboPreRecTime.Items.Contains(prerecTimeString))
                        {
                            comboPreRecTime.Items.Add(prerecTimeString);
                            if (u == preRecTimeValue)
                            {
                                comboPreRecTime.Text = prerecTimeString;
                            }
                        }
                    }
                    comboPreRecTime.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Only 3 and 5 have texts; any other value yields an empty string, so several such values
        /// collapse into one entry.
        /// </summary>
        private string getPreRecTimeString(uint param)
        {
            string str = "";
            switch (param)
            {
                case (0x03):
                    str = StringTable.STR_PREREC_TIME_3SEC;
                    break;
                case (0x05):
                    str = StringTable.STR_PREREC_TIME_5SEC;
                    break;
                default:
                    break;
            }
            return str;
        }

        /// <summary>
        /// Marshals to the UI thread before checking the ID, so each event is handled in one pass.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            if (e.PropertyID == PropID_PreRecSetting)
            {
                // The combo is enabled only when the camera offers more than one choice.
                comboPreRecSetting.Enabled = e.PropertyDesc.NumElements > 1;
            }
            if (e.PropertyID == PropID_TimingPreRecTime)
            {
                comboPreRecTime.Enabled = e.PropertyDesc.NumElements > 1;
                List<uint> prerecTimeList = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    prerecTimeList.Add((uint)(e.PropertyDesc.PropDesc[i]));
                }

                if (this.preRecTimeList == null)
                {
                    this.preRecTimeList = new PropertyList<uint>();
                }
                this.preRecTimeList.AvailableList = prerecTimeList;
                // CurrentValue is stored but the rebuild reads only AvailableList and
                // preRecTimeValue.
                this.preRecTimeList.CurrentValue = preRecTimeValue;
                updatePreRecTimeComboBox();
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropID_PreRecSetting)
            {

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                }
                else
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, whose comparison with the
                    // model's value keeps the camera's own value from being sent back.
                    comboPreRecSetting.SelectedIndex = (int)(uint)e.Data;
                }
            }
            if (e.PropertyID == PropID_TimingPreRecTime)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                }
                else
                {
                    preRecTimeValue = (uint)e.Data;
                    updatePreRecTimeComboBox();
                }
            }
        }

        /// <summary>
        /// SelectedIndexChanged also fires on programmatic changes, so the send is limited to
        /// indices that differ from the model's PreRecSetting.
        /// </summary>
        private void comboPreRecSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboPreRecSetting.SelectedIndex != (int)cameraController.CameraModel.PreRecSetting)
            {
                cameraController.actionPerformed("setproperty",
                 new PropertyChangedEventArgs(PropID_PreRecSetting, 0, sizeof(uint), (object)comboPreRecSetting.SelectedIndex), null);
            }
        }

        private void comboPreRecTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new value is read from AvailableList at the selected index, which assumes combo
            // entries follow the list's order; the Count check keeps the lookup in range.
            if (comboPreRecTime.SelectedIndex != (int)cameraController.CameraModel.PreRecTime
                && comboPreRecTime.SelectedIndex < preRecTimeList.AvailableList.Count)
            {
                this.preRecTimeValue = preRecTimeList.AvailableList[comboPreRecTime.SelectedIndex];
                cameraController.actionPerformed("setproperty",
                 new PropertyChangedEventArgs(PropID_TimingPreRecTime, 0, sizeof(uint), (object)preRecTimeValue), null);
            }
        }

        /// <summary>
        /// Unsubscribes so the camera model stops calling into a closed form.
        /// </summary>
        private void PreRecSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }
    }
}
