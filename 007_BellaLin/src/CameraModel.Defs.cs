using System.Linq;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Named values the screens compare camera values with, and the model values derived from
    /// stored ones.
    /// </summary>
    public partial class CameraModel
    {
        // Property IDs, as setProperty stores them.
        public const uint kEdsPropID_Evf_Mode = EDSDK.PropID_Evf_Mode;
        public const uint kEdsPropID_Evf_OutputDevice = EDSDK.PropID_Evf_OutputDevice;
        public const uint kEdsPropID_MovieSelectSwitch = 0x01000422;
        public const uint kEdsPropID_HDRModeEx = 0x0100043b;
        public const uint kEdsPropID_SilentShutterSetting = 0x01000456;
        public const uint kEdsPropID_FocusStackingFocusShifting = 0x01000457;
        public const uint kEdsPropID_HDR2GMode = 0x01000459;
        public const uint kEdsPropID_HDRViewAssistSetting = 0x0100045b;
        public const uint kEdsPropID_ShutterType = 0x01000461;
        public const uint kEdsPropID_StroboFiring = 0x01000517;
        public const uint kEdsPropID_VRClearMode = 0x010004CD;
        public const uint kEdsDispInfoID_AEB = (uint)EDSDK.EdsDispInfoID.AEB;

        // Values.
        public const uint kEdsEvfOutputDevice_PC = 2;
        public const uint kEdsAEModeOther_Movie = EDSDK.AEMode.Movie;
        public const uint kMovieSwStatus_Off = 0;
        public const uint kMovieSwStatus_On = 1;
        public const int kEdsTypeOfMovieControl_EvfBased = (int)MovieControlType.MENU_SELECT;
        public const int kEdsTypeOfMovieControl_AEModeBased = (int)MovieControlType.MODE_DIAL;
        public const int kEdsTypeOfMovieControl_Direct = (int)MovieControlType.LV_MOVIE_SW;
        /// <summary>HDR function values that mean no HDR shooting (see isEnablePictureStyleFileRegistration).</summary>
        public const uint kEdsHDRModeOff = 0;
        public const uint kEdsHDRMode_Hdr_Off = 0x1000;
        public const uint kHdrPq_Off = 0;
        public const uint kHdrVAOff = 0;
        public const uint HdrVAHdrPq = 1;
        public const uint HdrVAHdrHLG = 2;
        public const uint kHdrVAManual = 3;
        public const uint kHiIsoNrMultiShotNoiseReduction = EDSDK.EdsHiIsoSetNR.kEdsHiIsoSetNRMulti;
        public const uint kSilentShutterSettingDisable = 0;
        public const uint kSilentShutterSettingEnable = 1;
        public const uint kDriveCustomHighSpeedContinuous = 0x18;
        public const uint kStroboFiringDisable = (uint)EdsCFParse.EdsStroboFlashFiring.STROBO_FLASH_FIRING_DISABLE;
        /// <summary>TypeOfTempWarning of the models that warn with the shots-left bar.</summary>
        public const int TYPE_OF_TEMP_WARNIN_ICON = 3;

        public enum PROPID : uint
        {
            EvfMode = EDSDK.PropID_Evf_Mode,
            ImageMode = EDSDK.PropID_ImageMode,
            Record = EDSDK.PropID_Record,
            CreativeFilter = 0x0100050F,
            MovieParam = EDSDK.PropID_MovieParam,
            MovieParamEx = 0x011004c6,
            MovieSoundRecord = 0x01000427,
            MovieAudioRecord = EDSDK.PropID_MovieAudioRecord,
            MovieSoundRecordChannel = EDSDK.PropID_MovieSoundRecordChannel,
            RecLevel = EDSDK.PropID_RecLevel,
            RecLevelDualSys = EDSDK.PropID_RecLevelDualSys
        }

        public enum REC_STATUS : uint { OFF = 0, WAIT_TO_START = 3, RECORDING = 4 }

        /// <summary>Live view size setting (AppSettings.LvResolution).</summary>
        public enum LV_RESOLUTION : uint { SZ_320_240 = 1, SZ_720_1080 = 2, FULL = 3 }

        public enum ColorModeType { CMODE_TYPE_PICTURE_STYLE = 0, CMODE_TYPE_CUSTOM_PICTURE = 1 }

        public enum TypeOfRealTimeExposureValue : uint { None = 0, ExposureComp = 1, AEBracket = 2 }

        /// <summary>TypeOfRelease values: 0 shoots with one TakePicture command and has no half press.</summary>
        public static class Type_of_Release { public const int NOT_SELECTED = 0; }
        public enum ShutterButtonType { Normal = 0 }

        public static class Type_of_ViewTypeSelect { public const int NOT_SELECTED = 0; }

        /// <summary>TypeOfPhotoInMovieFailerMsg values.</summary>
        public static class phtoInMovieFailerMsg { public const int Crop = 0; public const int DSZoom = 1; public const int Ready = 2; }

        public static class Const
        {
            public enum PropState : uint { Invalid = 0xffffffff }

            /// <summary>Which JPEG quality slot a quality property's param selects.</summary>
            public enum EdsJpegQuality { Large = 0, Middle = 1, Small = 2, Middle1 = 5, Middle2 = 6, Small1 = 14, Small2 = 15 }
        }

        private bool imageMode = false;
        private string[] transferCaption = new string[5];
        private uint vrClearMode = uint.MaxValue;
        private EDSDK.EdsPropertyDesc vrClearModeDesc = new EDSDK.EdsPropertyDesc();

        /// <summary>True while the camera shows its image (playback) mode instead of shooting.</summary>
        public bool ImageMode { get { return imageMode; } set { imageMode = value; } }
        public uint VRClearMode { get { return vrClearMode; } set { vrClearMode = value; } }
        public EDSDK.EdsPropertyDesc VRClearModeDesc { get { return vrClearModeDesc; } set { vrClearModeDesc = value; } }

        public uint CreativeFilter { get { return evfCreativeFiltersKind; } set { evfCreativeFiltersKind = value; } }

        public LV_ZOOM_TYPE CameraTypeOfLvZoom { get { return (LV_ZOOM_TYPE)TypeOfLvZoom; } }

        public bool IsFocusShiftOn { get { return focusShiftSetting.FocusShiftFunction != 0; } }

        public virtual bool IsSupportIntStrobo { get { return true; } }
        public virtual bool IsSupportExtStrobo { get { return true; } }
        public virtual bool IsSupportPictureStyleFineDetail { get { return false; } }

        /// <summary>
        /// The movie mask shows where a 16:9 movie frame lies in the live view image, so it is
        /// drawn only when the image has another aspect.
        /// </summary>
        public virtual bool IsMovieMaskDispAtLvImageAspect(int width, int height)
        {
            return width * 9 != height * 16;
        }

        /// <summary>The volume whose label begins the camera path of an item.</summary>
        public EDSDK.EdsVolumeInfo GetVolumeInfo(string cameraPath)
        {
            return volumeInfo.FirstOrDefault(v => !string.IsNullOrEmpty(v.szVolumeLabel)
                && cameraPath.StartsWith(v.szVolumeLabel, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
