/*
 * Turns camera events into a single warning string for display. Handlers on the camera model set
 * or clear entries in warningStatus, and each change calls updateText. updateText picks the set
 * entry with the lowest Warning index, looks up its text in messageMap and raises
 * WarningTextChanged. When a Tick runs after an update, it stops the timer, clears the warnings
 * that come from one-off SDK codes and publishes again. setCameraController wires every handler
 * and adds the camera-specific Crop text, so it must run before camera events are expected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EDSDKLib;
using System.ComponentModel;

namespace BellaLin
{
    /// <summary>
    /// Subclasses the Windows Forms timer so Tick can expire short-lived warnings; the base
    /// constructor registers it with the container passed in.
    /// </summary>
    class WarningMsgController : Timer
    {
        // 複数の警告文言が同時に表示されるのを避けるため、
        // 警告文言の優先順位を定義します。

        public enum Warning
        {
            /// <summary>
            /// Declaration order is display priority: updateText shows the first set member, so
            /// DeviceDisconnected outranks everything below it.
            /// </summary>
            DeviceDisconnected,
            CaptureClosing,
            Busy,
            FocusFailed,
            ReleaseFailed,
            LowBattery,
            LowBatteryWft,
            CardWriteProtected,
            NoCard,
            AvailableShots0,
            Bulb,
            Dep,
            Crop,
            SelfTimer,
            MirrorUp,
            Silent,
            SensorCleaning,
            ErrorNoDisp,
            StrobeBusy,
            ModeSwitchFailure,
            PreRecOnWarning,
            /// <summary>
            /// Not a warning: its value sizes warningStatus and bounds the scan in updateText, so
            /// it must stay last.
            /// </summary>
            MaxLength,
        }
        public event StringEventHandler WarningTextChanged;
        /// <summary>
        /// The index last chosen by updateText. It keeps its previous value when no warning is set,
        /// so read it together with IsWarning.
        /// </summary>
        public Warning WarningID { get { return (Warning)warningID; } }
      
        public void UpdateWarning()
        {
            updateText();
        }

        /// <summary>
        /// Text for each warning. Every member whose status can become true needs an entry, because
        /// updateText indexes the map directly and a missing key throws.
        /// </summary>
        Dictionary<Warning, string> messageMap;

        /// <summary>
        /// Indexed by (int)Warning, with length MaxLength; true means the warning is active.
        /// </summary>
        bool[] warningStatus;

        int warningID;

        /// <summary>
        /// True if any status is set, including warnings whose text is empty, so it can be true
        /// while the displayed text is blank.
        /// </summary>
        public bool IsWarning
        {
            get
            {
                bool isWarning = false;
                foreach (bool status in warningStatus)
                {
                    if (status)
                    {
                        isWarning = true;
                        break;
                    }
                }
                return isWarning;
            }
        }

        /// <summary>
        /// Set by every updateText and cleared at the end of each Tick, so a Tick acts only if some
        /// update happened since the previous one.
        /// </summary>
        bool bUpdateText;

        public WarningMsgController(IContainer container) : base(container)
        {
            // Two seconds between ticks; setCameraController assigns the same value again.
            Interval = 2000;
            warningStatus = new bool[(int)Warning.MaxLength];

            messageMap = new Dictionary<Warning, string>();

            //警告文言を定義
            messageMap.Add(Warning.DeviceDisconnected, StringTable.STR_DEVICE_DISCONNECTED);
            messageMap.Add(Warning.CaptureClosing, StringTable.STR_APP_CLOSING);
            messageMap.Add(Warning.Busy, StringTable.STR_DEVICE_BUSY);
            messageMap.Add(Warning.FocusFailed, StringTable.STR_FOCUS_FAILED);
            messageMap.Add(Warning.ReleaseFailed, StringTable.STR_RELEASE_FAILED);
            messageMap.Add(Warning.LowBattery, StringTable.STR_LOW_BATTERY);
            messageMap.Add(Warning.LowBatteryWft, StringTable.STR_LOW_BATTERY);
            messageMap.Add(Warning.AvailableShots0, StringTable.STR_AVAILABLESHOTS_ZERO);
            // These warnings have empty text but still take priority, so when set they blank out
            // every lower warning. For example, SelfTimer on hides StrobeBusy's text.
            messageMap.Add(Warning.Bulb, "");
            messageMap.Add(Warning.Dep,"");
	      	messageMap.Add(Warning.SelfTimer, "");
			messageMap.Add(Warning.MirrorUp, "");
            messageMap.Add(Warning.CardWriteProtected, StringTable.STR_CARD_WRITE_PRTECTED);
			messageMap.Add(Warning.Silent, "");
            messageMap.Add(Warning.SensorCleaning, "");
            messageMap.Add(Warning.ErrorNoDisp, "");
            messageMap.Add(Warning.StrobeBusy, StringTable.STR_STROBE_BUSY);
            messageMap.Add(Warning.NoCard, StringTable.STR_NO_CARD);
            messageMap.Add(Warning.ModeSwitchFailure, StringTable.STR_MODE_SWITCH_FAILED);
            messageMap.Add(Warning.PreRecOnWarning, StringTable.STR_PREREC_ON_WARNING);
        }

        /// <summary>
        /// Subscribes the status handlers to the camera model and timer_Tick to the timer.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            cameraController.CameraModel.Warning +=
                new WarningEventHandler(updateWarning);
            cameraController.CameraModel.ShutDown +=
                new EventHandler(cameraShutDownEventHandler);
            cameraController.CameraModel.PropertyChanged +=
                new PropertyChangedEventHandler(updateValue);
            cameraController.CameraModel.CaptureClosing +=
                new EventHandler(captureCloseingEventHandler);
            cameraController.CameraModel.CaptureClosed +=
                new EventHandler(captureClosedEventHandler);
            cameraController.CameraModel.SpecialPropertyChanged +=
                new SpecialPropertyChangedEventHandler(
                    specialPropertyEventHandler);
            Interval = 2000;
            Tick += new EventHandler(timer_Tick);

            // A repeated call hits Add on an existing Crop key; the empty catch swallows that
            // exception, and the first text stays.
            try
            {
                // For any value other than these three, no Crop entry is added, and updateWarning
                // then never sets Crop.
                switch (cameraController.CameraModel.TypeOfPhotoInMovieFailerMsg)
                {
                    case 0:
                        messageMap.Add(Warning.Crop, StringTable.STR_MOVIE_CROPING);
                        break;
                    case 1:
                        messageMap.Add(Warning.Crop, StringTable.STR_MOVIE_DIGITAL_ZOOM);
                        break;
                    case 2:
                        messageMap.Add(Warning.Crop, StringTable.STR_MOVIE_MODE_READY);
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Ranks second, so it shows unless DeviceDisconnected is set; nothing in this class clears
        /// it.
        /// </summary>
        void captureCloseingEventHandler(object sender, EventArgs e)
        {
            warningStatus[(int)Warning.CaptureClosing] = true;
            updateText();
        }

        void captureClosedEventHandler(object sender, EventArgs e)
        {
        }

        void cameraShutDownEventHandler(object sender, EventArgs e)
        {
            warningStatus[(int)Warning.DeviceDisconnected] = true;
            updateText();
        }

        /// <summary>
        /// Maps SDK warning codes to status entries. Codes here only ever set entries; clearing
        /// most of them is left to Tick.
        /// </summary>
        private void updateWarning(object sender, WarningEventArgs e)
        {
            switch ((int)e.WarningCode)
            {
                case 0x81:
                    warningStatus[(int)Warning.Busy] = true;
                    break;
                case 0x8D01:
                    warningStatus[(int)Warning.FocusFailed] = true;
                    break;
                case 0x8D03:
                    warningStatus[(int)Warning.MirrorUp] = true;
                    break;
                case 0x8D08:
                    warningStatus[(int)Warning.CardWriteProtected] = true;
                    break;
                case 0x8D09:
                    // This guard keeps Crop off when setCameraController added no text for it;
                    // otherwise updateText would look up a missing key.
                    if (messageMap.ContainsKey(Warning.Crop))
                        warningStatus[(int)Warning.Crop] = true;
                    break;
                case 0x8D0A:
                    warningStatus[(int)Warning.StrobeBusy] = true;
                    break;
                // All these codes share ReleaseFailed, so they show the same text.
                case 0x8D02:
                case 0x8D04:
                case 0x8D05:
                case 0x8D06:
                case 0x8D07:
                case 0x8D0B:
                case 0x8D0C:
                case 0x8D0D:
                    warningStatus[(int)Warning.ReleaseFailed] = true;
                    break;
                case 0x100C1:
                    warningStatus[(int)Warning.NoCard] = true;
                    break;
                case 0x100C4:
                    warningStatus[(int)Warning.ModeSwitchFailure] = true;
                    break;
                case 0x100C5:
                    warningStatus[(int)Warning.PreRecOnWarning] = true;
                    break;
                // Zero and unlisted codes change no status, but updateText below still republishes
                // and sets bUpdateText.
                case 0:
                    break;
            }
            updateText();
        }

        void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_DriveMode)
            {
                //ドライブモード
                uint data = (uint)e.Data;
                //一瞬消したりつけたりすると嫌なのでまず両方falseに
                warningStatus[(int)Warning.SelfTimer] = false;
                warningStatus[(int)Warning.Silent] = false;
                // The listed values turn SelfTimer on, 0x06 turns Silent on, and any other value
                // leaves both off. Clearing both first means a single update yields the final
                // state.
                if (data == 0x10
                    || data == 0x11 
					|| data == 0x07)
                {
                    warningStatus[(int)Warning.SelfTimer] = true;
                }
                else if (data == 0x06)
                {
                    warningStatus[(int)Warning.Silent] = true;
                }
                updateText();
            }

            if (e.PropertyID == EDSDK.PropID_AvailableShots)
            {
                //撮影可能ショット数
                uint data = (uint)e.Data;
                // Set exactly when the reported count is zero and cleared otherwise.
                warningStatus[(int)Warning.AvailableShots0] = data == 0;
                updateText();
            }

            if (e.PropertyID == 0x8)
            {
                //PowerSwitchがONの時のバッテリーレベル
                uint data = (uint)e.Data;
                CameraModel camera = (CameraModel)sender;
                // The threshold is 10, or 31 when BatterySegment is below 4. For example, a
                // reading of 25 warns on a camera with 3 segments but not on one with 4.
                uint lowBattLevel = 10;
                if (camera.BatterySegment < 4)
                {
                    lowBattLevel = 31;
                }
                warningStatus[(int)Warning.LowBattery] = data < lowBattLevel;
                updateText();
            }
            // Uses the same threshold rule as above but records into LowBatteryWft, which shares
            // the LowBattery text.
            if (e.PropertyID == 0x25)
            {
                //PowerSwitchがOFFの時のバッテリーレベル 
                uint data = (uint)e.Data;
                CameraModel camera = (CameraModel)sender;
                uint lowBattLevel = 10;
                if (camera.BatterySegment < 4)
                {
                    lowBattLevel = 31;
                }
                warningStatus[(int)Warning.LowBatteryWft] = data < lowBattLevel;
                updateText();
            }
            if (e.PropertyID == 0x01000014)
            {
                uint data = (uint)e.Data;
                // Returns before updateText, so a value of 255 leaves the current text, the status
                // and bUpdateText untouched.
                if (data == 255)
                {
                    return;  //受信が無い時に来る値
                }
                // The text is rebuilt on each report; for example, 42 gives "Err 42", while zero
                // clears the status and the text goes unused.
                messageMap[Warning.ErrorNoDisp] = "Err " + data.ToString();
                warningStatus[(int)Warning.ErrorNoDisp] = data != 0;
                updateText();
            }
            // A value of 2 sets StrobeBusy and any other value clears it; updateWarning can also
            // set it, and Tick clears it.
            if (e.PropertyID == 0x01000432)
            {
                uint data = (uint)e.Data;
                if (data == 2)
                {
                    warningStatus[(int)Warning.StrobeBusy] = true;
                }
                else
                {
                    warningStatus[(int)Warning.StrobeBusy] = false;
                }
                updateText();
            }
        }


        void specialPropertyEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            // Case-insensitive match on the property name; nonzero data sets MirrorUp and zero
            // clears it. Tick does not clear MirrorUp, so only this handler turns it off.
            if (string.Compare(e.SpecialProperty, "mirrorup", true) == 0)
            {
                int data = (int)e.Data;
                warningStatus[(int)Warning.MirrorUp] = data != 0;
                updateText();
            }
        }

        /// <summary>
        /// If any update happened since the last Tick, this stops the timer, drops the one-off
        /// warnings and republishes so a lower-priority or empty text shows.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            if(bUpdateText)
            {
                // Once disabled, no further Tick runs until something enables the timer again.
                Enabled = false;
                //警告表示優先順で2番目以降を評価しきるまで無警告扱い
                warningStatus[(int)Warning.Busy] = false;
                warningStatus[(int)Warning.FocusFailed] = false;
                warningStatus[(int)Warning.CardWriteProtected] = false;
                warningStatus[(int)Warning.ReleaseFailed] = false;
                warningStatus[(int)Warning.Crop] = false;
                warningStatus[(int)Warning.StrobeBusy] = false;
                warningStatus[(int)Warning.NoCard] = false;
                warningStatus[(int)Warning.ModeSwitchFailure] = false;
                warningStatus[(int)Warning.PreRecOnWarning] = false;
                // This call sets bUpdateText, but the assignment below clears it again, so the
                // republish itself doesn't count as a new update.
                updateText();
            }
            bUpdateText = false;
        }

        void updateText()
        {
            string msg = string.Empty;
            // Scans in priority order and the first true entry wins. For example, if LowBattery
            // and NoCard are both set, LowBattery has the lower index, so its text shows.
            for (int i = 0; i < (int)Warning.MaxLength; i++)
            {
                if (warningStatus[i])
                {//警告表示優先順か
                    msg = messageMap[(Warning)i];
                    warningID = i;
                    break;
                }
            }

            // Raised on every call, even when the text is unchanged; the text is empty when
            // nothing is set.
            if (WarningTextChanged != null)
            {
                WarningTextChanged(this, new StringEventArgs(msg));
            }

            bUpdateText = true;
        }
    }

    /// <summary>
    /// Event data carrying the warning text; the text can't change after construction.
    /// </summary>
    public class StringEventArgs : System.EventArgs
    {
        private string text;
        public StringEventArgs(string str)
        {
            this.text = str;
        }
        public string Text
        {
            get { return text; }
        }
    }
}
