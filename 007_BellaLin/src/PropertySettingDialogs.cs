/*
 * Setting dialogs built on PropertySettingDlg. Each constructor passes a title to the base and
 * registers rows, mostly through AddProperty. A row takes a property ID, a label and a function
 * that turns a raw uint value into the text shown; in most of these functions, values without a
 * named case show as their number. LiveViewResolutionSettingDlg builds its row by hand and stores
 * the choice in AppSettings instead of the camera. AudioSetting places a level panel among its
 * rows and forwards live view frames to it; its controller must come through setCameraController
 * so the panel gets it.
 */
using EDSDKLib;

namespace BellaLin
{
    // Setting dialogs of the camera tabs and the spanner tab. Each one lists the values the camera
    // offers for its property, named as the tab that opens it names them.

    public class ShutterTypeDlg : PropertySettingDlg
    {
        public ShutterTypeDlg() : base(StringTable.STR_SHUTTER_TYPE)
        {
            AddProperty(CameraModel.kEdsPropID_ShutterType, StringTable.STR_SHUTTER_TYPE, v =>
            {
                switch (v)
                {
                    case (uint)EDSDK.EdsShutterType.Mechanical: return StringTable.STR_SHUTTER_TYPE_MECHANICAL;
                    case (uint)EDSDK.EdsShutterType.Mechanical1st: return StringTable.STR_SHUTTER_TYPE_1ST_CURTAIN;
                    case (uint)EDSDK.EdsShutterType.Electric: return StringTable.STR_SHUTTER_TYPE_ELECTRONIC;
                }
                return v.ToString();
            });
        }
    }

    public class HdrPQSettingDlg : PropertySettingDlg
    {
        public HdrPQSettingDlg() : base(StringTable.STR_HDR_PQ_SETTING)
        {
            // Any value other than kHdrPq_Off reads as ON, so an unlisted mode also shows ON
            // rather than its number.
            AddProperty(CameraModel.kEdsPropID_HDR2GMode, StringTable.STR_HDR_PQ_SETTING, v => v == CameraModel.kHdrPq_Off ? "OFF" : "ON");
        }
    }

    public class FacePriorityAESettingDlg : PropertySettingDlg
    {
        public FacePriorityAESettingDlg() : base(StringTable.STR_FACEPRIORITYAE_SETTING)
        {
            // Any nonzero value shows as ON, not just 1.
            AddProperty(EDSDK.PropID_FacePriorityAESetting, StringTable.STR_FACEPRIORITYAE_SETTING, v => v == 0 ? "OFF" : "ON");
        }
    }

    public class DigitalTeleconSettingDlg : PropertySettingDlg
    {
        public DigitalTeleconSettingDlg() : base(StringTable.STR_DIGITAL_TELECON)
        {
            // With aspect 13 the 2x and 4x steps carry the 3.2x and 6.4x names, as on the tab.
            AddProperty(EDSDK.PropID_DigitalZoom, StringTable.STR_DIGITAL_TELECON, v =>
            {
                // The aspect is read each time a value is named, not once at construction, so the
                // labels follow the camera's current aspect. For example, 20 names as
                // STR_DIGITAL_TELECON_3_2 when Aspect is 13 and as STR_DIGITAL_TELECON_2_0
                // otherwise.
                bool aspect13 = cameraController.CameraModel.Aspect == 13;
                switch (v)
                {
                    case 10: return StringTable.STR_DIGITAL_TELECON_OFF;
                    case 20: return aspect13 ? StringTable.STR_DIGITAL_TELECON_3_2 : StringTable.STR_DIGITAL_TELECON_2_0;
                    case 40: return aspect13 ? StringTable.STR_DIGITAL_TELECON_6_4 : StringTable.STR_DIGITAL_TELECON_4_0;
                }
                return v.ToString();
            });
        }
    }

    public class VRClearModeSettingDlg : PropertySettingDlg
    {
        public VRClearModeSettingDlg() : base(StringTable.STR_VR_CLEAR_MODE)
        {
            AddProperty(CameraModel.kEdsPropID_VRClearMode, StringTable.STR_VR_CLEAR_MODE,
                v => v == 0 ? StringTable.STR_HDRCLOG_VIEWASSIST_OFF : v == 1 ? StringTable.STR_HDRCLOG_VIEWASSIST_ON : v.ToString());
        }
    }

    /// <summary>
    /// Live view quality is a PC setting (AppSettings.LvResolution, 2 normal, 8 low), used when
    /// live view starts next.
    /// </summary>
    public class LiveViewResolutionSettingDlg : PropertySettingDlg
    {
        public LiveViewResolutionSettingDlg() : base(StringTable.STR_LIVEVIEWRESOLUTION_SETTING)
        {
            var combo = AddRow(StringTable.STR_LIVEVIEWRESOLUTION_SETTING);
            // Only the two values are offered, and any value other than 2 is labelled low.
            Fill(combo, new uint[] { 2u, 8u }, v => v == 2u ? StringTable.STR_LIVEVIEWRESOLUTION_NORMAL : StringTable.STR_LIVEVIEWRESOLUTION_LOW);
            // Preselects the stored setting so the combo opens on the current choice.
            select(combo, AppSettings.Default.LvResolution);
            // SelectionChangeCommitted is raised by a user choice, not by the select call above,
            // so opening the dialog never rewrites the setting. The choice is stored at once, and
            // no camera property is set.
            combo.SelectionChangeCommitted += (s, e) => AppSettings.Default.LvResolution = ((myComboBoxItem)combo.SelectedItem).Id;
        }
    }

    /// <summary>
    /// Recording function, and the card used for stills and for movies: the properties
    /// CameraModel.getRecordingFuncDesc serves.
    /// </summary>
    public class RecordFuncAndCardFolderSelDlg : PropertySettingDlg
    {
        public RecordFuncAndCardFolderSelDlg() : base(StringTable.STR_RECORD_FUNC_SETTING)
        {
            // The still and movie rows share the recordFunc namer; only the label suffix tells
            // them apart.
            AddProperty(EDSDK.PropID_CardExtension, StringTable.STR_RECORD_FUNC + " (" + StringTable.STR_RECORD_FUNC_STILL + ")", recordFunc);
            AddProperty(EDSDK.PropID_MovieCardExtension, StringTable.STR_RECORD_FUNC + " (" + StringTable.STR_RECORD_FUNC_MOVIE + ")", recordFunc);
            AddProperty(EDSDK.PropID_StillMovieDivideSetting, StringTable.STR_SEPARATE_STILL_MOVIE, v => v == 0 ? "OFF" : "ON");
            // The still and movie card rows share the card namer in the same way.
            AddProperty(EDSDK.PropID_StillCurrentMedia, StringTable.STR_CARD + " (" + StringTable.STR_RECORD_FUNC_STILL + ")", card);
            AddProperty(EDSDK.PropID_MovieCurrentMedia, StringTable.STR_CARD + " (" + StringTable.STR_RECORD_FUNC_MOVIE + ")", card);
        }

        /// <summary>
        /// Names the four known recording functions, 0 to 3; any other value shows as its number.
        /// </summary>
        private static string recordFunc(uint v)
        {
            switch (v)
            {
                case 0: return StringTable.STR_RECFUNC_STANDARD;
                case 1: return StringTable.STR_AUTO_MEDIA_SWITCH;
                case 2: return StringTable.STR_SEPARATE_SWITCH;
                case 3: return StringTable.STR_SAME_RECORDING;
            }
            return v.ToString();
        }

        /// <summary>
        /// Only values 1 and 2 have card names; 0 or any other value shows as its number.
        /// </summary>
        private static string card(uint v)
        {
            switch (v)
            {
                case 1: return StringTable.STR_CARD1;
                case 2: return StringTable.STR_CARD2;
            }
            return v.ToString();
        }
    }
}

namespace BellaLin
{
    /// <summary>
    /// Sound recording of the cameras whose movie sound has one setting (TypeOfAudioSetting 0):
    /// recording mode and level, with the level meter fed from the live view frames.
    /// </summary>
    public class AudioSetting : PropertySettingDlg
    {
        private readonly AudioLevelPanel audioLevelPanel = new AudioLevelPanel();

        public AudioSetting() : base(StringTable.STR_SOUND_REC_AUDIO_SETTINGS)
        {
            // The level panel is added to the dialog before any property row.
            AddControl(audioLevelPanel);
            AddProperty((uint)CameraModel.PROPID.MovieSoundRecord, StringTable.STR_AUDIO_SETTING_REC_MODE, v =>
            {
                switch (v)
                {
                    case 0: return StringTable.STR_AUDIO_RECORDING_AUTO;
                    case 1: return StringTable.STR_AUDIO_RECORDING_MANUAL;
                    case 2: return StringTable.STR_AUDIO_RECORDING_DISABLE;
                    case 3: return StringTable.STR_AUDIO_RECORDING_LINE_INPUT;
                }
                return v.ToString();
            });
            AddProperty((uint)CameraModel.PROPID.RecLevel, StringTable.STR_AUDIO_SETTING_REC_LEVEL, null);
        }

        /// <summary>Called each time the kept dialog opens; closing it drops the camera events again.</summary>
        public void setCameraController(CameraController cameraController)
        {
            // The base field is tested before SetCameraController assigns it, so the panel
            // receives a controller only on the first opening. Swapping the two calls would make
            // the field already set on that first call, and the panel would never get a
            // controller.
            if (this.cameraController == null)
                audioLevelPanel.setCameraController(cameraController);
            SetCameraController(cameraController);
        }

        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            // Each frame goes unchanged to the panel, which feeds the level meter.
            audioLevelPanel.OnUpdateImage(sender, e);
        }
    }
}
