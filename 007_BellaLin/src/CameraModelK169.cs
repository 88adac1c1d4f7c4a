/*
 * Keeps one camera model's fixed capabilities and image sizes, and a local copy of its
 * custom-function settings, keyed by CFnEx codes under a single property ID. Values reach the
 * cache through setProperty, either from outside callers or from DownloadSpecialProperty, which
 * reads raw bytes through EDSDK into an unmanaged buffer and hands that buffer to setProperty.
 * setProperty stores the value and, for six of the settings, raises a special-property change
 * event carrying the value read back through getProperty. UploadSpecialProperty writes three of
 * those settings to the camera without touching the cached fields, so the cache shows the camera's
 * value only after a later download.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin {
    /// <summary>
    /// Overrides getProperty and setProperty only for PropID_CustomFunc; every other property ID is
    /// handed unchanged to the CameraModel base.
    /// </summary>
    internal class CameraModelK169 : CameraModel {
        /// <summary>
        /// Property ID that routes getProperty and setProperty into the custom-function switch. It
        /// is also passed to the EDSDK calls, together with a CFnEx or hex param code; any other ID
        /// goes to the base class.
        /// </summary>
        private const uint PropID_CustomFunc = 0x09;

        /// <summary>
        /// Cached custom-function values, one int each, written only by setProperty and read by
        /// getProperty and the accessors below; each stays 0 until its first setProperty call.
        /// </summary>
        private int cfn_ExposureLevelIncrements;
        /// <summary>
        /// Array-valued settings are allocated once with fixed lengths and filled in place by
        /// setProperty, so getProperty hands out the same array object every time. A caller that
        /// writes into a returned array changes the cache directly.
        /// </summary>
        private int[] cfn_SetIsoSpeedRange = new int[3];
        private int cfn_IsospeedSettingIncrements;
        private int cfn_BracketingAutoCancel;
        private int cfn_BracketingSequence;
        private int cfn_NumberOfBracketedShots;
        private int cfn_SpotMeterLinkToAfPoint;
        private int cfn_SafetyShift;
        private int[] cfn_SelectUsableShootingModes = new int[2];
        private int[] cfn_SelectUsable_meteringModes = new int[2];
        private int cfn_ExposureModeInManualExpo;
        private int[] cfn_SetShutterSpeedRange = new int[4];
        private int[] cfn_SetApertureValueRange = new int[4];
        private int[] cfn_ApplyShootingMeteringMode = new int[8];
        private int cfn_FlashSyncSpeedInAvMode;
        private int cfn_LongExpNoiseReduction;
        private int cfn_HighIsoSpeedNoiseReduction;
        private int cfn_HighlightTonePriority;
        private int cfn_EttlIiFlashMetering;
        private int cfn_ShutterCurtainSync;
        private int cfn_FlashFiring;
        private int cfn_ViewfinderInfoDuringExp;
        private int cfn_LcdPanelIllumiDuringBulb;
        private int cfn_InfoButtonWhenShooting;
        private int cfn_UusmLensElectronicMf;
        private int cfn_AiServoTrackingSensitivity;
        private int cfn_AiServo1st2ndImgPriority;
        private int cfn_AiServoAfTrackingMethod;
        private int cfn_LensDriveWhenAfImpossible;
        private int cfn_LensAfStopButtonFunction;
        private int[] cfn_AfMicroadjustment = new int[5];
        private int cfn_AfExpansionWselectedPt;
        private int cfn_SelectableAfPoint;
        private int cfn_AfPointAutoSelection;
        private int cfn_SwitchToRegisterdAfPoint;
        private int cfn_AfPointDisplayDuringFocus;
        private int cfn_AfPointBrightness;
        private int cfn_AfAssistBeamFiring;
        private int cfn_MirrorLockup;
        private int[] cfn_ContinuousShootingSpeed = new int[3];
        private int[] cfn_LimitContinuousCount = new int[2];
        private int cfn_ShutterButtonAfOnButton;
        private int cfn_AfOnAeLockButtonSwitch;
        private int cfn_QuickControlDialIinMeter;
        private int cfn_SetButtonWhenShooting;
        private int cfn_TvAvSettingForManualExp;
        private int cfn_DialDirectionDuringTvAv;
        private int cfn_AvSettingWithoutLens;
        private int cfn_WbMediaImageSizeSetting;
        private int cfn_ProtectMicButtonFunction;
        private int cfn_ButtonFunctionWhenSubOff;
        private int cfn_FocusingScreen;
        private int[] cfn_TimerLengthForTimer = new int[4];
        private int cfn_ShortenedReleaseTimeLag;
        private int cfn_AddAaspectRatioInformation;
        private int cfn_AddOriginalDecisionData;
        private int cfn_LiveViewExposureSimulation;

        //------------------------------------------
        // 機能プロパティ
        //------------------------------------------
        public override bool IsMirrorUp {
            // True only when mirror lockup is nonzero and EvfOutputDevice is 0. For example,
            // lockup 1 with EvfOutputDevice 0 gives true, but the same lockup with any nonzero
            // EvfOutputDevice gives false. This is the only capability here that depends on cached
            // state.
            get { return cfn_MirrorLockup != 0x00 && EvfOutputDevice == 0; }
        }
        /// <summary>
        /// The capability flags and counts from here down are constants for this model and ignore
        /// every cached custom-function value.
        /// </summary>
        public override bool IsSupportDirectTransder {
            get { return true; }
        }
        public override int TypeOfWFT {
            get { return 2; }
        }
        public override bool IsDPlus {
            get { return false; }
        }
        public override bool IsSupportBulb {
            get { return true; }
        }
        public override bool IsSupportEU1 {
            get { return false; }
        }
        public override bool IsMultiManualWhiteBalance {
            get { return true; }
        }
        public override int BatterySegment {
            get { return 4; }
        }
        public override bool IsExposureComp2Step {
            get { return false; }
        }
        public override bool IsSupportMyMenu {
            get { return true; }
        }
        public override bool IsSupportDevelopParam {
            get { return false; }
        }
        public override bool IsSupportPictureStyle {
            get { return true; }
        }
        public override bool IsSupportCustomWB {
            get { return true; }
        }
        public override bool IsSupportColorMatrix {
            get { return false; }
        }
        public override bool IsSupportJpegQuality {
            get { return true; }
        }
        public override bool IsSupportWhiteBalanceShift {
            get { return true; }
        }
        public override bool IsSupportOwnerName {
            get { return true; }
        }
        public override bool IsSupportDateTime {
            get { return true; }
        }
        public override bool IsSupportFormatCard {
            get { return false; }
        }
        public override bool IsSupportPersonalFunction {
            get { return false; }
        }
        public override bool IsSupportLiveView {
            get { return true; }
        }
        public override bool IsSupportFirmwareVersion {
            get { return true; }
        }
        public override bool IsSupportTransferCaption {
            get { return true; }
        }
        public override bool IsSupportAspect {
            get { return true; }
        }

        //------------------------------------------
        // 機能プロパティ
        //------------------------------------------
        public override DateTime MaxDate {
            // A new DateTime is built on each read; MinDate and MaxDate are the fixed date range
            // reported for this model.
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }

        public override DateTime MinDate {
            get { return new DateTime(2007, 1, 1, 0, 0, 0); }
        }

        /// <summary>
        /// Large JPEG and full RAW share one size of 3888 x 2592, which is 10,077,696 pixels at
        /// exactly 3:2 (3888 / 2592 = 1.5).
        /// </summary>
        public override Size LargeJpegSize {
            get { return new Size(3888, 2592); }
        }
        /// <summary>
        /// Middle1 is also exactly 3:2 (3456 / 2304 = 1.5). Middle2 and Small only come close to
        /// that ratio, at 2816 / 1880 ≈ 1.498 and 1936 / 1288 ≈ 1.503.
        /// </summary>
        public override Size Middle1JpegSize {
            get { return new Size(3456, 2304); }
        }
        public override Size Middle2JpegSize {
            get { return new Size(2816, 1880); }
        }
        public override Size SmallJpegSize {
            get { return new Size(1936, 1288); }
        }
        public override Size RawSize {
            get { return new Size(3888, 2592); }
        }
        /// <summary>
        /// Small RAW reports the same dimensions as SmallJpegSize.
        /// </summary>
        public override Size SmallRawSize {
            get { return new Size(1936, 1288); }
        }

        public override uint IsoValueL {
            get { return 64; }
        }
        public override uint IsoValueH {
            get { return 120; }
        }

        /// <summary>
        /// Matches names with a case-sensitive string switch and returns the cached int, boxed, for
        /// three names. Any other name gives null, including "mirrorup", "bracketing sequence" and
        /// "number of bracketed shots", even though setProperty raises change events under those
        /// names.
        /// </summary>
        public override object SpecialProperty(string specialProperty) {
            switch (specialProperty) {
                case "Live view exposure simulation":
                    return cfn_LiveViewExposureSimulation;
                case "aspect":
                    return cfn_AddAaspectRatioInformation;
                case "highlight tone priority":
                    return cfn_HighlightTonePriority;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Read-only typed views of three cached scalars that give the last value stored by
        /// setProperty, or 0 before any.
        /// </summary>
        public int CFn_AddAaspectRatioInformation {
            get { return cfn_AddAaspectRatioInformation; }
        }
        public int CFn_MirrorLockup {
            get { return cfn_MirrorLockup; }
        }
        public int CFn_HighIsoSpeedNoiseReduction {
            get { return cfn_HighIsoSpeedNoiseReduction; }
        }

        //------------------------------------------
        // カスタム: プロパティ取得
        //------------------------------------------
        public override object getProperty(uint propertyID, int param) {
            // The switch has no default, so a custom-function param that matches no CFnEx case
            // leaves the switch and goes on to base.getProperty. Scalars come back boxed as int,
            // and arrays come back as the live field reference.
            if (propertyID == PropID_CustomFunc) {
                switch (param) {
                    case (int)CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        return cfn_ExposureLevelIncrements;
                    case (int)CFnEx.ISOSPEED_SETTING_INCREMENTS:
                        return cfn_IsospeedSettingIncrements;
                    case (int)CFnEx.SET_ISO_SPEED_RANGE:
                        // Returns the cached array itself, not a copy, so the returned values
                        // change when a later setProperty copies new data into the same array.
                        return cfn_SetIsoSpeedRange;
                    case (int)CFnEx.BRACKETING_AUTO_CANCEL:
                        return cfn_BracketingAutoCancel;
                    case (int)CFnEx.BRACKETING_SEQUENCE:
                        return cfn_BracketingSequence;
                    case (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS:
                        return cfn_NumberOfBracketedShots;
                    case (int)CFnEx.SPOT_METER_LINK_TO_AF_POINT:
                        return cfn_SpotMeterLinkToAfPoint;
                    case (int)CFnEx.SAFETY_SHIFT:
                        return cfn_SafetyShift;
                    case (int)CFnEx.SELECT_USABLE_SHOOTING_MODES:
                        return cfn_SelectUsableShootingModes;
                    case (int)CFnEx.SELECT_USABLE_METERING_MODES:
                        return cfn_SelectUsable_meteringModes;
                    case (int)CFnEx.EXPOSURE_MODE_IN_MANUAL_EXPO:
                        return cfn_ExposureModeInManualExpo;
                    case (int)CFnEx.SET_SHUTTER_SPEED_RANGE:
                        return cfn_SetShutterSpeedRange;
                    case (int)CFnEx.SET_APERTURE_VALUE_RANGE:
                        return cfn_SetApertureValueRange;
                    case (int)CFnEx.APPLY_SHOOTING_METERING_MODE:
                        return cfn_ApplyShootingMeteringMode;
                    case (int)CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE:
                        return cfn_FlashSyncSpeedInAvMode;
                    case (int)CFnEx.LONG_EXP_NOISE_REDUCTION:
                        return cfn_LongExpNoiseReduction;
                    case (int)CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION:
                        return cfn_HighIsoSpeedNoiseReduction;
                    case (int)CFnEx.HIGHLIGHT_TONE_PRIORITY:
                        return cfn_HighlightTonePriority;
                    case (int)CFnEx.ETTL_II_FLASH_METERING:
                        return cfn_EttlIiFlashMetering;
                    case (int)CFnEx.SHUTTER_CURTAIN_SYNC:
                        return cfn_ShutterCurtainSync;
                    case (int)CFnEx.FLASH_FIRING:
                        return cfn_FlashFiring;
                    case (int)CFnEx.VIEWFINDER_INFO_DURING_EXP:
                        return cfn_ViewfinderInfoDuringExp;
                    case (int)CFnEx.LCD_PANEL_ILLUMI_DURING_BULB:
                        return cfn_LcdPanelIllumiDuringBulb;
                    case (int)CFnEx.INFO_BUTTON_WHEN_SHOOTING:
                        return cfn_InfoButtonWhenShooting;
                    case (int)CFnEx.USM_LENS_ELECTRONIC_MF:
                        return cfn_UusmLensElectronicMf;
                    case (int)CFnEx.AI_SERVO_TRACKING_SENSITIVITY:
                        return cfn_AiServoTrackingSensitivity;
                    case (int)CFnEx.AI_SERVO_1ST_2ND_IMG_PRIORITY:
                        return cfn_AiServo1st2ndImgPriority;
                    case (int)CFnEx.AI_SERVO_AF_TRACKING_METHOD:
                        return cfn_AiServoAfTrackingMethod;
                    case (int)CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE:
                        return cfn_LensDriveWhenAfImpossible;
                    case (int)CFnEx.LENS_AF_STOP_BUTTON_FUNCTION:
                        return cfn_LensAfStopButtonFunction;
                    case (int)CFnEx.AF_MICROADJUSTMENT:
                        return cfn_AfMicroadjustment;
                    case (int)CFnEx.AF_EXPANSION_WSELECTED_PT:
                        return cfn_AfExpansionWselectedPt;
                    case (int)CFnEx.SELECTABLE_AF_POINT:
                        return cfn_SelectableAfPoint;
                    case (int)CFnEx.AF_POINT_AUTO_SELECTION:
                        return cfn_AfPointAutoSelection;
                    case (int)CFnEx.SWITCH_TO_REGISTERED_AF_POINT:
                        return cfn_SwitchToRegisterdAfPoint;
                    case (int)CFnEx.AF_POINT_DISPLAY_DURING_FOCUS:
                        return cfn_AfPointDisplayDuringFocus;
                    case (int)CFnEx.AF_POINT_BRIGHTNESS:
                        return cfn_AfPointBrightness;
                    case (int)CFnEx.AF_ASSIST_BEAM_FIRING:
                        return cfn_AfAssistBeamFiring;
                    case (int)CFnEx.MIRROR_LOCKUP:
                        return cfn_MirrorLockup;
                    case (int)CFnEx.CONTINUOUS_SHOOTING_SPEED:
                        return cfn_ContinuousShootingSpeed;
                    case (int)CFnEx.LIMIT_CONTINUOUS_COUNT:
                        return cfn_LimitContinuousCount;
                    case (int)CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        return cfn_ShutterButtonAfOnButton;
                    case (int)CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH:
                        return cfn_AfOnAeLockButtonSwitch;
                    case (int)CFnEx.QUICK_CONTROL_DIAL_IN_METER:
                        return cfn_QuickControlDialIinMeter;
                    case (int)CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        return cfn_SetButtonWhenShooting;
                    case (int)CFnEx.TV_AV_SETTING_FOR_MANUAL_EXP:
                        return cfn_TvAvSettingForManualExp;
                    case (int)CFnEx.DIAL_DIRECTION_DURING_TV_AV:
                        return cfn_DialDirectionDuringTvAv;
                    case (int)CFnEx.AV_SETTING_WITHOUT_LENS:
                        return cfn_AvSettingWithoutLens;
                    case (int)CFnEx.WB_MEDIA_IMAGE_SIZE_SETTING:
                        return cfn_WbMediaImageSizeSetting;
                    case (int)CFnEx.PROTECT_MIC_BUTTON_FUNCTION:
                        return cfn_ProtectMicButtonFunction;
                    case (int)CFnEx.BUTTON_FUNCTION_WHEN_SUB_OFF:
                        return cfn_ButtonFunctionWhenSubOff;
                    case (int)CFnEx.FOCUSING_SCREEN:
                        return cfn_FocusingScreen;
                    case (int)CFnEx.TIMER_LENGTH_FOR_TIMER:
                        return cfn_TimerLengthForTimer;
                    case (int)CFnEx.SHORTENED_RELEASE_TIME_LAG:
                        return cfn_ShortenedReleaseTimeLag;
                    case (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION:
                        return cfn_AddAaspectRatioInformation;
                    case (int)CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        return cfn_AddOriginalDecisionData;
                    case (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION:
                        return cfn_LiveViewExposureSimulation;
                }
            }
            // Reached for any other property ID, and for a custom-function param that none of the
            // cases above match.
            return base.getProperty(propertyID, param);
        }

        //------------------------------------------
        // カスタム: プロパティ設定
        //------------------------------------------
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size) {
            // The custom-function branch always ends with return, so the base setProperty is never
            // called for this ID, even when no case matches the param.
            if (propertyID == PropID_CustomFunc) {
                // Stays empty unless the case sets it to one of the six special-property names,
                // and that name decides whether a change event is raised after the switch.
                String specialPropertySrting = String.Empty;

                switch (param) {
                    case (int)CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        // Scalar cases read exactly one int from ptr through PtrToStructure,
                        // whatever the size is. Any bytes past the first four are ignored.
                        cfn_ExposureLevelIncrements = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.ISOSPEED_SETTING_INCREMENTS:
                        cfn_IsospeedSettingIncrements = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SET_ISO_SPEED_RANGE:
                        // Copies size / sizeof(int) elements into the existing array, and integer
                        // division drops leftover bytes. For example, size 12 copies 3 ints, size
                        // 8 copies 2 and leaves the third unchanged, and size 10 also copies 2. A
                        // count larger than the array's length makes Marshal.Copy throw
                        // ArgumentOutOfRangeException.
                        Marshal.Copy(ptr, cfn_SetIsoSpeedRange, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.BRACKETING_AUTO_CANCEL:
                        cfn_BracketingAutoCancel = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.BRACKETING_SEQUENCE:
                        cfn_BracketingSequence = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        // Naming the case here gives an event after the switch, and this name
                        // matches the string that DownloadSpecialProperty uses for param 0x105.
                        specialPropertySrting = "bracketing sequence";
                        break;
                    case (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS:
                        cfn_NumberOfBracketedShots = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        // The event name matches DownloadSpecialProperty's case for param 0x106.
                        // UploadSpecialProperty has no case for this name.
                        specialPropertySrting = "number of bracketed shots";
                        break;
                    case (int)CFnEx.SPOT_METER_LINK_TO_AF_POINT:
                        cfn_SpotMeterLinkToAfPoint = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SAFETY_SHIFT:
                        cfn_SafetyShift = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SELECT_USABLE_SHOOTING_MODES:
                        Marshal.Copy(ptr, cfn_SelectUsableShootingModes, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.SELECT_USABLE_METERING_MODES:
                        Marshal.Copy(ptr, cfn_SelectUsable_meteringModes, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.EXPOSURE_MODE_IN_MANUAL_EXPO:
                        cfn_ExposureModeInManualExpo = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SET_SHUTTER_SPEED_RANGE:
                        Marshal.Copy(ptr, cfn_SetShutterSpeedRange, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.SET_APERTURE_VALUE_RANGE:
                        Marshal.Copy(ptr, cfn_SetApertureValueRange, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.APPLY_SHOOTING_METERING_MODE:
                        Marshal.Copy(ptr, cfn_ApplyShootingMeteringMode, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE:
                        cfn_FlashSyncSpeedInAvMode = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.LONG_EXP_NOISE_REDUCTION:
                        cfn_LongExpNoiseReduction = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION:
                        cfn_HighIsoSpeedNoiseReduction = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.HIGHLIGHT_TONE_PRIORITY:
                        cfn_HighlightTonePriority = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        // The event name matches both SpecialProperty and DownloadSpecialProperty
                        // (param 0x203), but UploadSpecialProperty has no case for it.
                        specialPropertySrting = "highlight tone priority";
                        break;
                    case (int)CFnEx.ETTL_II_FLASH_METERING:
                        cfn_EttlIiFlashMetering = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SHUTTER_CURTAIN_SYNC:
                        cfn_ShutterCurtainSync = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.FLASH_FIRING:
                        cfn_FlashFiring = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.VIEWFINDER_INFO_DURING_EXP:
                        cfn_ViewfinderInfoDuringExp = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.LCD_PANEL_ILLUMI_DURING_BULB:
                        cfn_LcdPanelIllumiDuringBulb = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.INFO_BUTTON_WHEN_SHOOTING:
                        cfn_InfoButtonWhenShooting = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.USM_LENS_ELECTRONIC_MF:
                        cfn_UusmLensElectronicMf = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AI_SERVO_TRACKING_SENSITIVITY:
                        cfn_AiServoTrackingSensitivity = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AI_SERVO_1ST_2ND_IMG_PRIORITY:
                        cfn_AiServo1st2ndImgPriority = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AI_SERVO_AF_TRACKING_METHOD:
                        cfn_AiServoAfTrackingMethod = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE:
                        cfn_LensDriveWhenAfImpossible = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.LENS_AF_STOP_BUTTON_FUNCTION:
                        cfn_LensAfStopButtonFunction = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AF_MICROADJUSTMENT:
                        Marshal.Copy(ptr, cfn_AfMicroadjustment, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.AF_EXPANSION_WSELECTED_PT:
                        cfn_AfExpansionWselectedPt = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SELECTABLE_AF_POINT:
                        cfn_SelectableAfPoint = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AF_POINT_AUTO_SELECTION:
                        cfn_AfPointAutoSelection = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SWITCH_TO_REGISTERED_AF_POINT:
                        cfn_SwitchToRegisterdAfPoint = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AF_POINT_DISPLAY_DURING_FOCUS:
                        cfn_AfPointDisplayDuringFocus = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AF_POINT_BRIGHTNESS:
                        cfn_AfPointBrightness = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AF_ASSIST_BEAM_FIRING:
                        cfn_AfAssistBeamFiring = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.MIRROR_LOCKUP:
                        cfn_MirrorLockup = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        // The event name here is "mirrorup". It matches the download and upload
                        // cases for param 0x60f, but SpecialProperty returns null for it; the
                        // stored value also feeds IsMirrorUp.
                        specialPropertySrting = "mirrorup";
                        break;
                    case (int)CFnEx.CONTINUOUS_SHOOTING_SPEED:
                        Marshal.Copy(ptr, cfn_ContinuousShootingSpeed, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.LIMIT_CONTINUOUS_COUNT:
                        Marshal.Copy(ptr, cfn_LimitContinuousCount, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        cfn_ShutterButtonAfOnButton = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH:
                        cfn_AfOnAeLockButtonSwitch = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.QUICK_CONTROL_DIAL_IN_METER:
                        cfn_QuickControlDialIinMeter = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        cfn_SetButtonWhenShooting = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.TV_AV_SETTING_FOR_MANUAL_EXP:
                        cfn_TvAvSettingForManualExp = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.DIAL_DIRECTION_DURING_TV_AV:
                        cfn_DialDirectionDuringTvAv = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.AV_SETTING_WITHOUT_LENS:
                        cfn_AvSettingWithoutLens = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.WB_MEDIA_IMAGE_SIZE_SETTING:
                        cfn_WbMediaImageSizeSetting = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.PROTECT_MIC_BUTTON_FUNCTION:
                        cfn_ProtectMicButtonFunction = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.BUTTON_FUNCTION_WHEN_SUB_OFF:
                        cfn_ButtonFunctionWhenSubOff = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.FOCUSING_SCREEN:
                        cfn_FocusingScreen = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.TIMER_LENGTH_FOR_TIMER:
                        Marshal.Copy(ptr, cfn_TimerLengthForTimer, 0, size / sizeof(int));
                        break;
                    case (int)CFnEx.SHORTENED_RELEASE_TIME_LAG:
                        cfn_ShortenedReleaseTimeLag = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION:
                        // The event name "aspect" is handled by SpecialProperty,
                        // DownloadSpecialProperty and UploadSpecialProperty, all with param 0x80e.
                        cfn_AddAaspectRatioInformation = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        specialPropertySrting = "aspect";
                        break;
                    case (int)CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        cfn_AddOriginalDecisionData = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION:
                        cfn_LiveViewExposureSimulation = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        // The event name is handled by SpecialProperty, DownloadSpecialProperty
                        // and UploadSpecialProperty, all with param 0x810.
                        specialPropertySrting = "Live view exposure simulation";
                        break;
                }
                // No event is raised for settings without a special name, or when no case matched.
                if (specialPropertySrting != String.Empty) {
                    // Runs after the field assignment, so getProperty reads back the value just
                    // stored: a boxed int for scalars, or the live array for array settings. The
                    // event also carries the byte size that was passed in.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialPropertySrting, size, getProperty(propertyID, param)));
                }
                // Skips the base call below so the custom-function data is not processed a second
                // time.
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        // specialPropertyのダウンロード
        public override uint DownloadSpecialProperty(string specialProperty) {
            // Maps a special-property name to its custom-function param and pulls that value from
            // the camera into the cache through setProperty, which also raises the change event.
            // It returns the EDSDK error code, or 0 without any SDK call when the name is unknown.
            switch (specialProperty) {
                case "Live view exposure simulation":
                    return downloadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x810);
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x80e);
                case "mirrorup":
                    return downloadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x60f);
                case "highlight tone priority":
                    return downloadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x203);
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x105);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x106);
                // A name that is not recognised returns 0, the same value a successful download
                // returns when EDS_ERR_OK is 0, so callers cannot tell the two apart by the result
                // alone.
                default:
                    return 0;
            }
        }

        // specialPropertyのアップロード
        public override uint UploadSpecialProperty(string specialProperty, int size, object data) {
            // Only three names are accepted here, using the same param codes as
            // DownloadSpecialProperty. The highlight-tone and bracketing names fall to the default
            // and return 0 without writing anything.
            switch (specialProperty) {
                case "Live view exposure simulation":
                    // The cached field is not updated here; it reflects the new value only after a
                    // download passes the camera's data back through setProperty.
                    return uploadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x810, size, data);
                case "aspect":
                    return uploadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x80e, size, data);
                case "mirrorup":
                    return uploadSpaeicalProperty(specialProperty, PropID_CustomFunc, 0x60f, size, data);
                default:
                    return 0;
            }
        }

        // 通常プロパティのダウンロード
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param) {
            // Each step runs only while err still equals EDS_ERR_OK, so the first EDSDK failure
            // skips every later step and is the value returned.
            uint err = 0;

            // Get Property Size
            int propertySize = 0;
            EDSDK.EdsDataType propertyType = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK) {
                // Asks the SDK for the property's byte size first, so the buffer below can be
                // allocated to exactly that size; the reported type is not used afterwards.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out propertyType, out propertySize);
            }
            // プロパティ値の取得
            if (err == EDSDK.EDS_ERR_OK) {
                // Allocates an unmanaged buffer of propertySize bytes for EdsGetPropertyData to
                // fill.
                IntPtr temp = Marshal.AllocHGlobal(propertySize);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, propertySize, temp);
                if (err == EDSDK.EDS_ERR_OK) {
                    // setProperty reads the buffer with propertySize as its size. For array
                    // settings this decides how many ints are copied, for example a 20-byte
                    // property fills all 5 AF microadjustment slots.
                    setProperty(propertyID, param, temp, propertySize);
                }
                // Frees the buffer whether EdsGetPropertyData succeeded or not, because
                // setProperty has already finished reading from it.
                Marshal.FreeHGlobal(temp);
            }
            return err;
        }

        // 通常プロパティのアップロード
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data) {
            // Only one step is guarded by err, so the result is just the error code returned by
            // EdsSetPropertyData.
            uint err = 0;
            // 通常プロパティのアップロード
            if (err == EDSDK.EDS_ERR_OK) {
                // Passes the caller's size and data object straight to the SDK with no check
                // against the cached field or the array lengths.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
    };
}
