/*
 * Shows and edits a camera's internal-microphone audio settings (recording mode, wind cut,
 * attenuator and recording level) next to a live level meter. setCameraController must run before
 * the form is shown: it stores the controller, hooks the model's PropertyChanged and
 * PropertyDescChanged events, and initControls then asks for current values and allowed-value
 * lists. Values and lists reach the form only through updateValue and updateList, which cache them
 * and rebuild just the affected controls. User edits go out as "setproperty" actions, and the
 * cached value changes only when the new value comes back through updateValue. OnLoad takes a UI
 * lock (skipped when IsVirtualMovieSw is true), and OnFormClosing unhooks the events and releases
 * the lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public class AudioSetting_IntMicDlg : Form
    {
        /// <summary>
        /// OnLoad, OnFormClosing and every update method dereference this without a null check, so
        /// setCameraController has to run before the form loads.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Last values reported through updateValue. The combo builders use them to pick the shown
        /// text, and the combo handlers use them to skip sends that would change nothing.
        /// </summary>
        uint movieSoundRecord_IntMicValue;
        uint windCut_IntMicValue;
        uint attenuator_IntMicValue;

        /// <summary>
        /// These stay null until updateList receives the first description for the property. While
        /// a list is null, its combo builder does nothing and the combo keeps its designer state.
        /// </summary>
        PropertyList<uint> movieSoundRecord_IntMicList = null;
        PropertyList<uint> windCut_IntMicList = null;
        PropertyList<uint> attenuator_IntMicList = null;

        /// <summary>
        /// Shared by all three combo handlers. It only holds the id of the most recent commit.
        /// </summary>
        private uint newComboValue;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.ComboBox comboSoundRecording;
        private System.Windows.Forms.TrackBar sliderAudioRecordingLevel;
        private CustomControl.AntiAliasLabel labelSoundRecording;
        private CustomControl.AntiAliasLabel labelAudioRecordingLevel;
        private CustomControl.AntiAliasLabel labelWindCut;
        private System.Windows.Forms.ComboBox comboWindCut;
        private System.Windows.Forms.ComboBox comboAttenuator;
        private CustomControl.AntiAliasLabel labelAttenuator;
        private AudioLevelPanel audioLevelPanel1;
        private System.Windows.Forms.Label labelAudioRecLevelSettingDisable;
        private System.Windows.Forms.Label labelAudioRecLevelMask1;
        private System.Windows.Forms.Label labelAudioRecLevelMask2;

        public AudioSetting_IntMicDlg()
        {
            InitializeComponent();
            // initControls assigns the same text again once a controller is set.
            labelAudioRecLevelSettingDisable.Text = StringTable.MSG_AUDIO_REC_LEVEL_SETTING_DISABLE;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A failed UI lock closes the dialog. Execution still goes on to updateControl, which
            // redraws from whatever state has already arrived.
            if (cameraController.CameraModel.IsVirtualMovieSw == false)
            {
                if (cameraController.actionPerformedSync("UILock", new UILockedEventArgs()) != EDSDK.EDS_ERR_OK)
                {
                    Close();
                }
            }

            // Any list that is still null here is skipped. The combo for it appears later, when
            // updateList runs.
            updateControl();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (cameraController != null)
            {
                // Unhooking here stops the model from calling updateValue or updateList on a
                // closed form.
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
                sliderAudioRecordingLevel.Scroll -= sliderAudioRecordingLevel_Scroll;
            }

            // Unlock is requested only while the model reports a positive lock count. If the
            // unlock fails, the close is canceled and the dialog stays open.
            if (cameraController.CameraModel.UILockCount > 0)
            {
                if (cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs()) != EDSDK.EDS_ERR_OK)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Frames may arrive on a non-UI thread. They are marshalled with a blocking Invoke, any
        /// exception from Invoke is swallowed and that frame is dropped, and the panel receives
        /// frames only once it has its own controller.
        /// </summary>
        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new EvfImageEventHandler(OnUpdateImage), sender, e);
                }
                catch { }
                return;
            }

            if (audioLevelPanel1.isSetCameraController())
            {
                audioLevelPanel1.OnUpdateImage(sender, e);
            }
        }

        /// <summary>
        /// The Scroll handler is attached here rather than in InitializeComponent. Slider moves can
        /// therefore only send a property after a controller exists.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            audioLevelPanel1.setCameraController(cameraController);
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += updateValue;
                this.cameraController.CameraModel.PropertyDescChanged += updateList;
                sliderAudioRecordingLevel.Scroll += sliderAudioRecordingLevel_Scroll;
            }

            initControls();
        }

        private void initControls()
        {
            // Seven value requests and four description requests are made. MicType, MicType_3ch4ch
            // and HeadphoneChannelRecMonitor need no description because they have no combo; they
            // only feed isEnableIntMicAudioRecLevelSetting and the mask logic.
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.Movie_SoundRecording_IntMic, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.AudioRecVolume_IntMic, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.WindCut_IntMic_EF400, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.Attenuator_IntMic_EF400, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.MicType, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.MicType_3ch4ch, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.HeadphoneChannelRecMonitor, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropertyID.Movie_SoundRecording_IntMic));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropertyID.AudioRecVolume_IntMic));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropertyID.WindCut_IntMic_EF400));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropertyID.Attenuator_IntMic_EF400));
            this.Text = StringTable.STR_SOUND_REC_MIC_INT;
            this.labelSoundRecording.Text = StringTable.STR_AUDIO_SETTING_REC_MODE;
            this.labelWindCut.Text = StringTable.STR_AUDIO_SETTING_WIND_FILTER;
            this.labelAttenuator.Text = StringTable.STR_AUDIO_SETTING_ATTENUATOR;
            this.labelAudioRecordingLevel.Text = StringTable.STR_AUDIO_SETTING_REC_LEVEL;
            this.labelAudioRecLevelSettingDisable.Text = StringTable.MSG_AUDIO_REC_LEVEL_SETTING_DISABLE;
        }

        /// <summary>
        /// Rebuilds every control from the cached values and the model, then invalidates the form
        /// so it repaints.
        /// </summary>
        private void updateControl()
        {
            updateSoundRecordingComboBox();
            updateWindCutComboBox();
            updateAttenuatorComboBox();
            updateAudioRecordingLevelSlider();
            updateAudioLevelDisable();
            updateAudioLevelMask();
            this.Invalidate();
        }

        /// <summary>
        /// Maps 0 to the Auto text and 1 to the Manual text. Any other value gives an empty string.
        /// </summary>
        private string getSoundRecordingString(uint param)
        {
            string ret = "";
            switch (param)
            {
                case 0:
                    ret = StringTable.STR_AUDIO_RECORDING_AUTO;
                    break;
                case 1:
                    ret = StringTable.STR_AUDIO_RECORDING_MANUAL;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Maps 0 to the disable text, 1 to the enable text and 2 to the Auto text. Any other value
        /// gives an empty string.
        /// </summary>
        private string getOnOffString(uint param)
        {
            string ret = "";
            switch (param)
            {
                case 0:
                    ret = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
                    break;
                case 1:
                    ret = StringTable.STR_WIRELESS_FUNCTION_ENABLE;
                    break;
                case 2:
                    ret = StringTable.STR_AUDIO_RECORDING_AUTO;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The number of allowed values picks the layout. With none, the combo and its label are
        /// hidden. With one, a single disabled entry is shown. With two or more, the combo is
        /// editable and the entry equal to the cached value becomes the shown text. Example: list
        /// {0,1} and cached value 1 give two items, and the text shows Manual.
        /// </summary>
        private void updateSoundRecordingComboBox()
        {
            if (movieSoundRecord_IntMicList != null)
            {
                List<uint> availableList = movieSoundRecord_IntMicList.AvailableList;
                int availableListCount = movieSoundRecord_IntMicList.AvailableList.Count;

                comboSoundRecording.Items.Clear();
                if (availableListCount < 1)
                {
                    comboSoundRecording.Visible = false;
                    labelSoundRecording.Visible = false;
                }
                else if (availableListCount < 2)
                {
                    // With a single option, the entry is built from the cached current value, not
                    // from the list element.
                    string valueString = getSoundRecordingString(movieSoundRecord_IntMicValue);
                    comboSoundRecording.Items.Add(new myComboBoxItem(movieSoundRecord_IntMicValue, valueString));
                    comboSoundRecording.Text = valueString;
                    comboSoundRecording.Enabled = false;
                    comboSoundRecording.Visible = true;
                    labelSoundRecording.Visible = true;
                }
                else  // (2 <= availableListCount)
                {
                    // The order of the items follows the order in which the camera's description
                    // listed the values.
                    foreach (uint value in availableList)
                    {
                        string valueString = getSoundRecordingString(value);
                        if (comboSoundRecording.Items.Contains(valueString) != true)
                        {
                            comboSoundRecording.Items.Add(new myComboBoxItem(value, valueString));
                            if (value == movieSoundRecord_IntMicValue)
                            {
                                comboSoundRecording.Text = valueString;
                            }
                        }
                    }
                    comboSoundRecording.Enabled = true;
                    comboSoundRecording.Visible = true;
                    labelSoundRecording.Visible = true;
                }
            }
        }

        private void updateWindCutComboBox()
        {
            if (windCut_IntMicList != null)
            {
                List<uint> availableList = windCut_IntMicList.AvailableList;
                int availableListCount = windCut_IntMicList.AvailableList.Count;

                comboWindCut.Items.Clear();
                if (availableListCount < 1)
                {
                    comboWindCut.Visible = false;
                    labelWindCut.Visible = false;
                }
                else if (availableListCount < 2)
                {
                    // uint.MaxValue is shown as an empty string. Any other value appears as its
                    // raw number rather than as getOnOffString text; for example, 1 shows "1".
                    string valueString = (windCut_IntMicValue == uint.MaxValue) ? "" : windCut_IntMicValue.ToString();
                    comboWindCut.Items.Add(new myComboBoxItem(windCut_IntMicValue, valueString));
                    comboWindCut.Text = valueString;
                    comboWindCut.Enabled = false;
                    comboWindCut.Visible = true;
                    labelWindCut.Visible = true;
                }
                else  // (2 <= availableListCount)
                {
                    foreach (uint value in availableList)
                    {
                        // With two or more options, labels come from getOnOffString. A value
                        // outside 0–2 gets an empty label.
                        string valueString = getOnOffString(value);
                        if (comboWindCut.Items.Contains(valueString) != true)
                        {
                            comboWindCut.Items.Add(new myComboBoxItem(value, valueString));
                            if (value == windCut_IntMicValue)
                            {
                                comboWindCut.Text = valueString;
                            }
                        }
                    }
                    comboWindCut.Enabled = true;
                    comboWindCut.Visible = true;
                    labelWindCut.Visible = true;
                }
            }
        }

        private void updateAttenuatorComboBox()
        {
            if (attenuator_IntMicList != null)
            {
                List<uint> availableList = attenuator_IntMicList.AvailableList;
                int availableListCount = attenuator_IntMicList.AvailableList.Count;

                comboAttenuator.Items.Clear();
                if (availableListCount < 1)
                {
                    comboAttenuator.Visible = false;
                    labelAttenuator.Visible = false;
                }
                else if (availableListCount < 2)
                {
                    // Follows the same single-option rule as wind cut: uint.MaxValue becomes empty
                    // text, and any other value shows as a plain number.
                    string valueString = (attenuator_IntMicValue == uint.MaxValue) ? "" : attenuator_IntMicValue.ToString();
                    comboAttenuator.Items.Add(new myComboBoxItem(attenuator_IntMicValue, valueString));
                    comboAttenuator.Text = valueString;
                    comboAttenuator.Enabled = false;
                    comboAttenuator.Visible = true;
                    labelAttenuator.Visible = true;
                }
                else  // (2 <= availableListCount)
                {
                    foreach (uint value in availableList)
                    {
                        string valueString = getOnOffString(value);
                        if (comboAttenuator.Items.Contains(valueString) != true)
                        {
                            comboAttenuator.Items.Add(new myComboBoxItem(value, valueString));
                            if (value == attenuator_IntMicValue)
                            {
                                comboAttenuator.Text = valueString;
                            }
                        }
                    }
                    comboAttenuator.Enabled = true;
                    comboAttenuator.Visible = true;
                    labelAttenuator.Visible = true;
                }
            }
        }

        /// <summary>
        /// The slider is enabled only when the model's recording mode is 1 (Manual in
        /// getSoundRecordingString) and level setting is allowed. It reads the model directly, not
        /// movieSoundRecord_IntMicValue. When disabled, it keeps its last value.
        /// </summary>
        private void updateAudioRecordingLevelSlider()
        {
            if (cameraController.CameraModel.MovieSoundRecord_IntMic == 1 && isEnableIntMicAudioRecLevelSetting() == true)
            {
                // The TrackBar range is 0–63, set in InitializeComponent. Assigning a value
                // outside that range makes the Value setter throw. Setting Value from code does
                // not raise Scroll, so this refresh does not send the value back.
                sliderAudioRecordingLevel.Value = (int)cameraController.CameraModel.MovieRecVolume_IntMic;
                labelAudioRecordingLevel.Enabled = true;
                sliderAudioRecordingLevel.Enabled = true;
            }
            else
            {
                labelAudioRecordingLevel.Enabled = false;
                sliderAudioRecordingLevel.Enabled = false;
            }
        }

        private void updateAudioLevelDisable()
        {
            if (isEnableIntMicAudioRecLevelSetting() == true)
            {
                audioLevelPanel1.Enabled = true;
                labelAudioRecLevelSettingDisable.Visible = false;
            }
            else
            {
                // The analytics flag is raised on every refresh that finds level setting
                // disallowed, not just on the first one.
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAudioSettingErrMonitorCH);
                audioLevelPanel1.Enabled = false;
                labelAudioRecLevelSettingDisable.Visible = true;
            }
        }

        private void updateAudioLevelMask()
        {
            if (isEnableIntMicAudioRecLevelSetting() == true)
            {
                // Mask labels appear only for monitor values 8 and 9 while setting is allowed. A
                // nonzero MicType takes priority and shows mask1; otherwise a nonzero
                // MicType_3ch4ch shows mask2. Example: monitor 8, MicType 0 and 3ch4ch 2 show
                // mask2 only.
                if (cameraController.CameraModel.HeadphoneChannelRecMonitor == 8 ||
                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 9)
                {
                    if (cameraController.CameraModel.MicType != 0)
                    {
                        labelAudioRecLevelMask1.Visible = true;
                        labelAudioRecLevelMask2.Visible = false;
                    }
                    else if (cameraController.CameraModel.MicType_3ch4ch != 0)
                    {
                        labelAudioRecLevelMask1.Visible = false;
                        labelAudioRecLevelMask2.Visible = true;
                    }
                    else
                    {
                        labelAudioRecLevelMask1.Visible = false;
                        labelAudioRecLevelMask2.Visible = false;
                    }
                }
                else
                {
                    labelAudioRecLevelMask1.Visible = false;
                    labelAudioRecLevelMask2.Visible = false;
                }
            }
            else
            {
                labelAudioRecLevelMask1.Visible = false;
                labelAudioRecLevelMask2.Visible = false;
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread without blocking the thread that
                // raised the event.
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                return;
            }

            if (e.PropertyID == PropertyID.Movie_SoundRecording_IntMic)  // Sound Recording
            {
                movieSoundRecord_IntMicValue = (uint)e.Data;
                updateSoundRecordingComboBox();
                updateAudioRecordingLevelSlider();
            }
            else if (e.PropertyID == PropertyID.AudioRecVolume_IntMic)  // Audio Recording Level
            {
                // The volume is not cached here, because the slider reads MovieRecVolume_IntMic
                // from the model.
                updateAudioRecordingLevelSlider();
            }
            else if (e.PropertyID == PropertyID.WindCut_IntMic_EF400)  // Wind Cut
            {
                windCut_IntMicValue = (uint)e.Data;
                updateWindCutComboBox();
            }
            else if (e.PropertyID == PropertyID.Attenuator_IntMic_EF400)  // Attenuator
            {
                attenuator_IntMicValue = (uint)e.Data;
                updateAttenuatorComboBox();
            }
            else if (e.PropertyID == PropertyID.MicType)
            {
                // Each of the three mic and monitor properties feeds
                // isEnableIntMicAudioRecLevelSetting. Any change among them therefore refreshes
                // the slider, the disable message and the masks together.
                updateAudioRecordingLevelSlider();
                updateAudioLevelDisable();
                updateAudioLevelMask();
            }
            else if (e.PropertyID == PropertyID.MicType_3ch4ch)
            {
                updateAudioRecordingLevelSlider();
                updateAudioLevelDisable();
                updateAudioLevelMask();
            }
            else if (e.PropertyID == PropertyID.HeadphoneChannelRecMonitor)
            {
                updateAudioRecordingLevelSlider();
                updateAudioLevelDisable();
                updateAudioLevelMask();
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Uses the same thread marshalling as updateValue.
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                return;
            }

            if (e.PropertyID == PropertyID.Movie_SoundRecording_IntMic)  // Sound Recording
            {
                List<uint> list = new List<uint>();
                // Only the first NumElements entries of PropDesc are used. Each entry is cast to
                // uint.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (movieSoundRecord_IntMicList == null)
                {
                    movieSoundRecord_IntMicList = new PropertyList<uint>();
                }
                movieSoundRecord_IntMicList.AvailableList = list;
                // CurrentValue takes the cached value as it is at this moment. If the description
                // arrives before the value, that cache may still hold its default.
                movieSoundRecord_IntMicList.CurrentValue = movieSoundRecord_IntMicValue;
                updateSoundRecordingComboBox();
            }
            else if (e.PropertyID == PropertyID.AudioRecVolume_IntMic)  // Audio Recording Level
            {
                // The TrackBar range is fixed in InitializeComponent, so this description only
                // triggers a refresh of the slider's enabled state.
                updateAudioRecordingLevelSlider();
            }
            else if (e.PropertyID == PropertyID.WindCut_IntMic_EF400)  // Wind Cut
            {
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (windCut_IntMicList == null)
                {
                    windCut_IntMicList = new PropertyList<uint>();
                }
                windCut_IntMicList.AvailableList = list;
                windCut_IntMicList.CurrentValue = windCut_IntMicValue;
                updateWindCutComboBox();
            }
            else if (e.PropertyID == PropertyID.Attenuator_IntMic_EF400)  // Attenuator
            {
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (attenuator_IntMicList == null)
                {
                    attenuator_IntMicList = new PropertyList<uint>();
                }
                attenuator_IntMicList.AvailableList = list;
                attenuator_IntMicList.CurrentValue = attenuator_IntMicValue;
                updateAttenuatorComboBox();
            }
        }

        /// <summary>
        /// Returns true when either monitor condition holds. The first needs MicType 0 with the
        /// monitor in {0,1,2,3,8,9,10}; the second needs MicType_3ch4ch 0 with the monitor in
        /// {4..10}. Example: monitor 5, MicType 0 and 3ch4ch 1 give false, because 5 is only in the
        /// second set and that set needs 3ch4ch 0. Values 8–10 are in both sets, so either mic type
        /// being 0 is enough for them.
        /// </summary>
        private Boolean isEnableIntMicAudioRecLevelSetting()
        {
            Boolean currentMon = (cameraController.CameraModel.MicType == 0 &&
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == 0 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 1 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 2 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 3 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 8 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 9 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 10));

            Boolean expandMon = (cameraController.CameraModel.MicType_3ch4ch == 0 &&
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == 4 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 5 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 6 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 7 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 8 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 9 ||
                                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 10));


            return ((expandMon == true) || (currentMon == true));
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user choice, so rebuilding the combo in code
        /// does not send anything. The property is sent as 4 bytes, and only when the choice
        /// differs from the cached value.
        /// </summary>
        private void comboSoundRecording_SelectionChangeCommitted(object sender, EventArgs e)
        {
            newComboValue = ((myComboBoxItem)comboSoundRecording.SelectedItem).Id;
            if (movieSoundRecord_IntMicValue != newComboValue)
            {
                // movieSoundRecord_IntMicValue is not changed here. It changes only when
                // updateValue receives the camera's reported value.
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.Movie_SoundRecording_IntMic, 0, 4, newComboValue), null);
            }
        }

        private void comboWindCut_SelectionChangeCommitted(object sender, EventArgs e)
        {
            newComboValue = ((myComboBoxItem)comboWindCut.SelectedItem).Id;
            if (windCut_IntMicValue != newComboValue)
            {
                // The wind cut cache follows the same rule: it changes only when updateValue
                // reports the new value.
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.WindCut_IntMic_EF400, 0, 4, newComboValue), null);
            }
        }

        private void comboAttenuator_SelectionChangeCommitted(object sender, EventArgs e)
        {
            newComboValue = ((myComboBoxItem)comboAttenuator.SelectedItem).Id;
            if (attenuator_IntMicValue != newComboValue)
            {
                // The attenuator cache follows the same rule: it changes only when updateValue
                // reports the new value.
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.Attenuator_IntMic_EF400, 0, 4, newComboValue), null);
            }
        }

        private void sliderAudioRecordingLevel_Scroll(object sender, EventArgs e)
        {
            // Scroll fires on every user step of the slider, including each step of a drag. Every
            // step sends the current 0–63 value with no comparison against the camera's value.
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.AudioRecVolume_IntMic, 0, 4, sliderAudioRecordingLevel.Value));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The slider range is 0–63 with a tick every 16 steps. The combos use DropDownList, so
        /// their text can only match an item and cannot be typed. The three combo handlers are
        /// wired here, while the slider's Scroll handler is wired in setCameraController.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioSetting_IntMicDlg));
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.comboSoundRecording = new System.Windows.Forms.ComboBox();
            this.sliderAudioRecordingLevel = new System.Windows.Forms.TrackBar();
            this.comboWindCut = new System.Windows.Forms.ComboBox();
            this.labelWindCut = new CustomControl.AntiAliasLabel();
            this.labelAudioRecordingLevel = new CustomControl.AntiAliasLabel();
            this.labelSoundRecording = new CustomControl.AntiAliasLabel();
            this.comboAttenuator = new System.Windows.Forms.ComboBox();
            this.labelAttenuator = new CustomControl.AntiAliasLabel();
            this.audioLevelPanel1 = new AudioLevelPanel();
            this.labelAudioRecLevelSettingDisable = new System.Windows.Forms.Label();
            this.labelAudioRecLevelMask1 = new System.Windows.Forms.Label();
            this.labelAudioRecLevelMask2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.sliderAudioRecordingLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Interval = 200;
            // 
            // comboSoundRecording
            // 
            this.comboSoundRecording.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboSoundRecording, "comboSoundRecording");
            this.comboSoundRecording.FormattingEnabled = true;
            this.comboSoundRecording.Name = "comboSoundRecording";
            this.comboSoundRecording.SelectionChangeCommitted += new System.EventHandler(this.comboSoundRecording_SelectionChangeCommitted);
            // 
            // sliderAudioRecordingLevel
            // 
            this.sliderAudioRecordingLevel.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            resources.ApplyResources(this.sliderAudioRecordingLevel, "sliderAudioRecordingLevel");
            this.sliderAudioRecordingLevel.Maximum = 63;
            this.sliderAudioRecordingLevel.Name = "sliderAudioRecordingLevel";
            this.sliderAudioRecordingLevel.TickFrequency = 16;
            // 
            // comboWindCut
            // 
            this.comboWindCut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboWindCut, "comboWindCut");
            this.comboWindCut.FormattingEnabled = true;
            this.comboWindCut.Name = "comboWindCut";
            this.comboWindCut.SelectionChangeCommitted += new System.EventHandler(this.comboWindCut_SelectionChangeCommitted);
            // 
            // labelWindCut
            // 
            resources.ApplyResources(this.labelWindCut, "labelWindCut");
            this.labelWindCut.ForeColor = System.Drawing.Color.White;
            this.labelWindCut.Name = "labelWindCut";
            this.labelWindCut.UseCompatibleTextRendering = true;
            // 
            // labelAudioRecordingLevel
            // 
            resources.ApplyResources(this.labelAudioRecordingLevel, "labelAudioRecordingLevel");
            this.labelAudioRecordingLevel.ForeColor = System.Drawing.Color.White;
            this.labelAudioRecordingLevel.Name = "labelAudioRecordingLevel";
            this.labelAudioRecordingLevel.UseCompatibleTextRendering = true;
            // 
            // labelSoundRecording
            // 
            resources.ApplyResources(this.labelSoundRecording, "labelSoundRecording");
            this.labelSoundRecording.ForeColor = System.Drawing.Color.White;
            this.labelSoundRecording.Name = "labelSoundRecording";
            this.labelSoundRecording.UseCompatibleTextRendering = true;
            // 
            // comboAttenuator
            // 
            this.comboAttenuator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboAttenuator, "comboAttenuator");
            this.comboAttenuator.FormattingEnabled = true;
            this.comboAttenuator.Name = "comboAttenuator";
            this.comboAttenuator.SelectionChangeCommitted += new System.EventHandler(this.comboAttenuator_SelectionChangeCommitted);
            // 
            // labelAttenuator
            // 
            resources.ApplyResources(this.labelAttenuator, "labelAttenuator");
            this.labelAttenuator.ForeColor = System.Drawing.Color.White;
            this.labelAttenuator.Name = "labelAttenuator";
            this.labelAttenuator.UseCompatibleTextRendering = true;
            // 
            // audioLevelPanel1
            // 
            this.audioLevelPanel1.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            resources.ApplyResources(this.audioLevelPanel1, "audioLevelPanel1");
            this.audioLevelPanel1.ForeColor = System.Drawing.Color.Black;
            this.audioLevelPanel1.Name = "audioLevelPanel1";
            this.audioLevelPanel1.TabStop = false;
            // 
            // labelAudioRecLevelSettingDisable
            // 
            this.labelAudioRecLevelSettingDisable.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAudioRecLevelSettingDisable, "labelAudioRecLevelSettingDisable");
            this.labelAudioRecLevelSettingDisable.Name = "labelAudioRecLevelSettingDisable";
            // 
            // labelAudioRecLevelMask1
            // 
            this.labelAudioRecLevelMask1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAudioRecLevelMask1, "labelAudioRecLevelMask1");
            this.labelAudioRecLevelMask1.Name = "labelAudioRecLevelMask1";
            // 
            // labelAudioRecLevelMask2
            // 
            this.labelAudioRecLevelMask2.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAudioRecLevelMask2, "labelAudioRecLevelMask2");
            this.labelAudioRecLevelMask2.Name = "labelAudioRecLevelMask2";
            // 
            // AudioSetting_IntMicDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelAudioRecLevelMask2);
            this.Controls.Add(this.labelAudioRecLevelMask1);
            this.Controls.Add(this.labelAudioRecLevelSettingDisable);
            this.Controls.Add(this.audioLevelPanel1);
            this.Controls.Add(this.comboAttenuator);
            this.Controls.Add(this.labelAttenuator);
            this.Controls.Add(this.comboWindCut);
            this.Controls.Add(this.labelWindCut);
            this.Controls.Add(this.labelAudioRecordingLevel);
            this.Controls.Add(this.labelSoundRecording);
            this.Controls.Add(this.sliderAudioRecordingLevel);
            this.Controls.Add(this.comboSoundRecording);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioSetting_IntMicDlg";
            ((System.ComponentModel.ISupportInitialize)(this.sliderAudioRecordingLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
