/*
 * Gives camera property IDs and command result codes local names. Most are taken from EDSDK
 * constants; a few are written as literal IDs or taken from CameraModel. Several names share one
 * ID, so code keyed by these values cannot tell those names apart.
 */
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Camera property IDs under the names the setting items and dialogs use; the product
    /// dependent ones (0x01000000 and up) are the IDs CameraModel.setProperty stores.
    /// </summary>
    public static class PropertyID
    {
        /// <summary>
        /// IDs at or above this value are the product-dependent ones; AEBracketType, WFTStatus and
        /// both MicType IDs are in that range, while BracketMode is below it.
        /// </summary>
        public const uint ProductDependentPropertyTop = 0x01000000;

        public const uint AEMode = EDSDK.PropID_AEMode;
        /// <summary>
        /// AEMode and ShootingModeEx have the same ID, as do AEB and AeBracket, and CFn,
        /// CustomFunction and SpecialDevice further down.
        /// </summary>
        public const uint ShootingModeEx = EDSDK.PropID_AEMode;
        public const uint AFMode = EDSDK.PropID_AFMode;
        public const uint DriveMode = EDSDK.PropID_DriveMode;
        public const uint ExposureCompensation = EDSDK.PropID_ExposureCompensation;
        public const uint AEB = EDSDK.PropID_AEBracket;
        public const uint AeBracket = EDSDK.PropID_AEBracket;
        public const uint AEBracketType = 0x0100043c;
        public const uint BracketMode = 0x0000040b;
        /// <summary>
        /// Cast from the display-info enum, so it belongs to the enum's numbering, not to the
        /// property IDs.
        /// </summary>
        public const uint DispAeb = (uint)EDSDK.EdsDispInfoID.AEB;
        public const uint AvailableShots = EDSDK.PropID_AvailableShots;
        public const uint BatteryLevel = EDSDK.PropID_BatteryLevel;
        public const uint BatteryQuality = EDSDK.PropID_BatteryQuality;
        public const uint WFTStatus = 0x01000021;
        public const uint EvfOutputDevice = EDSDK.PropID_Evf_OutputDevice;
        public const uint PictureStyle = EDSDK.PropID_PictureStyle;
        public const uint PictureStyleDesc = EDSDK.PropID_PictureStyleDesc;
        public const uint CFn = EDSDK.PropID_CFn;
        public const uint CustomFunction = EDSDK.PropID_CFn;
        public const uint SpecialDevice = EDSDK.PropID_CFn;
        /// <summary>
        /// These two come from CameraModel's constants, so they follow whatever value CameraModel
        /// defines.
        /// </summary>
        public const uint SilentShutterSetting = CameraModel.kEdsPropID_SilentShutterSetting;
        public const uint FocusShiftSetting = CameraModel.kEdsPropID_FocusStackingFocusShifting;
        public const uint MicType = 0x0100046f;
        public const uint MicType_3ch4ch = 0x010004b3;
        public const uint Movie_SoundRecording_IntMic = EDSDK.PropID_MovieSoundRecord_IntMic;
        public const uint AudioRecVolume_IntMic = EDSDK.PropID_MovieRecVolume_IntMic;
        public const uint WindCut_IntMic_EF400 = EDSDK.PropID_WindCut_IntMic;
        public const uint Attenuator_IntMic_EF400 = EDSDK.PropID_Atten_IntMic;
        public const uint HeadphoneChannelRecMonitor = EDSDK.PropID_HeadphoneChannelRecMonitor;
    }

    /// <summary>Results of the camera commands.</summary>
    public static class ErrorCode
    {
        /// <summary>
        /// Each is the matching EDSDK error value, compared against what the camera commands
        /// return.
        /// </summary>
        public const uint OK = EDSDK.EDS_ERR_OK;
        public const uint BUSY = EDSDK.EDS_ERR_DEVICE_BUSY;
        public const uint FILE_OPEN_ERROR = EDSDK.EDS_ERR_FILE_OPEN_ERROR;
        public const uint CANCEL = EDSDK.EDS_ERR_OPERATION_CANCELLED;
        public const uint GPS_TIME_OVER = EDSDK.EDS_ERR_GPS_TIME_OVER;
    }
}
