/*
 * Models a camera whose custom-function (CFn) settings are mirrored in private fields, on top of
 * fixed capability, size and ISO answers that subclasses such as CameraModelK218 partly override.
 * Values arrive through setProperty, which for EDSDK.PropID_CFn switches on the parameter as a
 * CFnEx member and copies an int, or an int array, out of unmanaged memory into the matching
 * field. For mirror lockup and highlight tone priority it also raises a special-property change
 * event whose payload is read back through getProperty. DownloadSpecialProperty pulls a named
 * setting from the camera with the EDSDK size and data calls and feeds it into setProperty.
 * UploadSpecialProperty writes a value straight to the camera without touching the cache.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    class CameraModelK261 : CameraModel
    {
        //カスタム機能
		#region custom function
        private int cfn_ExposureLevelIncrements;
        /// <summary>
        /// Each cfn_ field caches one custom-function value as last delivered through setProperty.
        /// All start at 0 until the camera reports them, so getProperty, SpecialProperty and
        /// IsMirrorUp reflect the camera only after a download or other setProperty call.
        /// </summary>
        private int cfn_IsospeedSettingIncrements;
        private int cfn_SetIsoSpeedRange;
        private int cfn_BracketingAutoCancel;
        private int cfn_BracketingSequence;
        private int cfn_SafetyShift;
        private int cfn_FlashSyncSpeedInAvMode;
        private int cfn_LongExpNoiseReduction;
        private int cfn_HighIsoSpeedNoiseReduction;
        /// <summary>
        /// Also returned by SpecialProperty under "highlight tone priority", and its change raises
        /// an event with that name.
        /// </summary>
        private int cfn_HighlightTonePriority;
        private int cfn_Image_Brightness_Auto_Corr;
        private int cfn_LensDriveWhenAfImpossible;
        private int cfn_LensAfStopButtonFunction;
        private int cfn_AfAssistBeamFiring;
        private int cfn_AfFlameSelectMethod;
        private int cfn_DisplaySuperimpose;
        /// <summary>
        /// Read by IsMirrorUp and CFn_MirrorLockup. Storing it through setProperty raises the
        /// "mirrorup" change event.
        /// </summary>
        private int cfn_MirrorLockup;
        /// <summary>
        /// Holds up to five ints. setProperty overwrites size/4 entries, so a 20-byte block fills
        /// all five and an 8-byte block replaces only the first two, leaving the rest from earlier
        /// calls. getProperty returns this array itself, not a copy, so callers see later updates.
        /// </summary>
        private int[] cfn_AfMicroadjustment = new int[5];
        private int cfn_ShutterButtonAfOnButton;
        /// <summary>
        /// DownloadSpecialProperty turns any nonzero value here into the IsButtonSwapAFON result.
        /// </summary>
        private int cfn_AfOnAeLockButtonSwitch;
        private int cfn_SetButtonWhenShooting;
        private int cfn_DialDirectionDuringTvAv;
        private int cfn_FocusingScreen;
        private int cfn_AddOriginalDecisionData;
        private int cfn_Function_Button_Setting;
        
        #endregion

        /// <summary>Specifies whether to use mirror lock-up</summary>
        public override bool IsMirrorUp { get { return ((cfn_MirrorLockup != 0) && (EvfOutputDevice == 0)); } }
        /// <summary>Focus center point position in LiveView image</summary>
        public override Point FocusCenterPoint { get { return new Point(1904, 1268); } } 
        public override int TypeOfWFT {get { return 3; }}
        public override int TypeOfRelease { get { return 1; } }

        public override int EvfZoomStepX { get { return 68; } }
        public override int EvfZoomStepY { get { return 70; } }
        public override bool IsSupportDirectTransder { get { return true; } }
        /// <summary>
        /// Depends on PhotoStudioMode from CameraModel, so unlike the constant flags around it this
        /// answer can change at run time.
        /// </summary>
        public override bool IsSupportAspect { get { return (PhotoStudioMode != 0); } }
        public override bool IsSupportBulb {get { return true; }}
        public override bool IsSupportEU1 { get { return false; } }
        public override int TypeOfCopyright { get { return 1; } }
        public override bool IsSupportMeteringTvAv { get { return true; } }
        public override bool IsExposureComp2Step { get { return true; } }
        public override bool IsSupportMyMenu { get { return true; } }
        public override bool IsSupportDevelopParam { get { return false; } }
        public override bool IsSupportPictureStyle { get { return true; } }
        public override bool IsSupportCustomWB { get { return false; } }
        public override bool IsSupportColorMatrix { get { return false; } }
        public override bool IsSupportJpegQuality { get { return false; } }
        public override bool IsSupportWhiteBalanceShift { get { return true; } }
        public override bool IsSupportManualWhiteBalance { get { return true; } }
        public override bool IsDriveModeLowIcon { get { return false; } }
        public override int selfTimerIconIndex { get { return 0; } }
        public override bool IsSupportOwnerName { get { return true; } }
        public override bool IsSupportDateTime { get { return true; } }
        public override bool IsSupportFormatCard { get { return false; } }
        public override bool IsSupportPersonalFunction { get { return false; } }
        public override bool IsSupportLiveView { get { return true; } }
        public override bool IsSupportLensAdjust { get { return true; } }
        public override bool IsSupportFirmwareVersion { get { return true; } }
        public override bool IsSupportTransferCaption { get { return true; } }
        public override bool IsSupportAEB { get { return true; } }
        public override uint MaxBracketValue { get { return 2; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2008, 1, 1, 0, 0, 0); } }


        public override int BatterySegment { get {return 2;}}
        public override System.Drawing.Size LargeJpegSize { get { return new System.Drawing.Size(4752, 3168); } }
        public override System.Drawing.Size MiddleJpegSize { get { return new System.Drawing.Size(3456, 2304); } }
        public override System.Drawing.Size Middle1JpegSize { get { return new System.Drawing.Size(0, 0); } }
        public override System.Drawing.Size Middle2JpegSize { get { return new System.Drawing.Size(0, 0); } }
        public override System.Drawing.Size SmallJpegSize { get { return new System.Drawing.Size(2352, 1568); } }
        public override System.Drawing.Size RawSize { get { return new System.Drawing.Size(4752, 3168); } }
        public override System.Drawing.Size SmallRawSize { get { return new System.Drawing.Size(2376, 1584); } }
        /// <summary>
        /// 3267x2178 is 0.6875 of 4752x3168 on each axis, and small RAW 2376x1584 is exactly half;
        /// all keep the 3:2 ratio.
        /// </summary>
        public override System.Drawing.Size MiddleRawSize { get { return new System.Drawing.Size(3267, 2178); } }


        //ISO感度
        public override uint IsoValueL { get { return 64; } }
        /// <summary>
        /// CameraModelK218 keeps IsoValueH at 0 but raises H1 and H2 from 120 and 128 to 128 and
        /// 136.
        /// </summary>
        public override uint IsoValueH { get { return 0; } }
        public override uint IsoValueH1 { get { return 120; } }
        public override uint IsoValueH2 { get { return 128; } }

        #region populate information
        //スペシャルプロパティ
        public override object SpecialProperty(string specialProperty)
        {
            // Answers named settings from cached state. "aspect" is always 0, "highlight tone
            // priority" returns the cached CFn value, and live-view exposure simulation yields 1
            // only when EvfViewType equals 1 (EvfViewType 2 gives 0). Any other name, including
            // "mirrorup", gives null, so callers must handle a null result.
            switch (specialProperty)
            {
                case ("aspect"):
                    return 0;
                case ("highlight tone priority"):
                    return cfn_HighlightTonePriority;
                case ("Live view exposure simulation"):
                    return (EvfViewType == 1) ? 1 : 0;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Read-only views of two cached fields for callers outside the class; they show 0 until
        /// setProperty has stored a value.
        /// </summary>
        public int CFn_MirrorLockup {
            get { return cfn_MirrorLockup; }
        }
        public int CFn_HighIsoSpeedNoiseReduction {
            get { return cfn_HighIsoSpeedNoiseReduction; }
        }


        //プロパティ取得
        public override object getProperty(uint propertyID, int param)
        {
            // Only CFn requests are looked up in the cache; other property IDs go straight to
            // CameraModel.
            if (propertyID == EDSDK.PropID_CFn)
            {
                // The int parameter is cast to CFnEx without validation; a value that names no
                // member simply reaches the default branch.
                switch ((CFnEx)param)
                {
                    case CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        return cfn_ExposureLevelIncrements;
                    case CFnEx.ISOSPEED_SETTING_INCREMENTS:
                        return cfn_IsospeedSettingIncrements;
                    case CFnEx.SET_ISO_SPEED_RANGE:
                        return cfn_SetIsoSpeedRange;
                    case CFnEx.BRACKETING_AUTO_CANCEL:
                        return cfn_BracketingAutoCancel;
                    case CFnEx.BRACKETING_SEQUENCE:
                        return cfn_BracketingSequence;
                    case CFnEx.SAFETY_SHIFT:
                        return cfn_SafetyShift;
                    case CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE:
                        return cfn_FlashSyncSpeedInAvMode;
                    case CFnEx.LONG_EXP_NOISE_REDUCTION:
                        return cfn_LongExpNoiseReduction;
                    case CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION:
                        return cfn_HighIsoSpeedNoiseReduction;
                    case CFnEx.HIGHLIGHT_TONE_PRIORITY:
                        return cfn_HighlightTonePriority;
                    case CFnEx.IMAGE_BRIGHTNESS_AUTO_CORR:
                        return cfn_Image_Brightness_Auto_Corr;
                    case CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE:
                        return cfn_LensDriveWhenAfImpossible;
                    case CFnEx.LENS_AF_STOP_BUTTON_FUNCTION:
                        return cfn_LensAfStopButtonFunction;
                    case CFnEx.AF_FLAME_SELECT_METHOD:
                        return cfn_AfFlameSelectMethod;
                    case CFnEx.DISPLAY_SUPERIMPOSE:
                        return cfn_DisplaySuperimpose;
                    case CFnEx.AF_ASSIST_BEAM_FIRING:
                        return cfn_AfAssistBeamFiring;
                    case CFnEx.MIRROR_LOCKUP:
                        return cfn_MirrorLockup;
                    case CFnEx.AF_MICROADJUSTMENT:
                        return cfn_AfMicroadjustment;
                    case CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        return cfn_ShutterButtonAfOnButton;
                    case CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH:
                        return cfn_AfOnAeLockButtonSwitch;
                    case CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        return cfn_SetButtonWhenShooting;
                    case CFnEx.DIAL_DIRECTION_DURING_TV_AV:
                        return cfn_DialDirectionDuringTvAv;
                    case CFnEx.FOCUSING_SCREEN:
                        return cfn_FocusingScreen;
                    case CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        return cfn_AddOriginalDecisionData;
                    case CFnEx.FUNCTION_BUTTON_SETTING:
                        return cfn_Function_Button_Setting;

                    default:
                        break;
                }
            }
            // Reached for non-CFn IDs and for CFn parameters not listed above, so CameraModel
            // decides what those return.
            return base.getProperty(propertyID, param);
        }
        //プロパティ設定
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // Only CFn values are cached here; other IDs go to CameraModel unchanged.
            if (propertyID == EDSDK.PropID_CFn)
            {
                // Stays empty unless the parameter is one whose change must be announced; the name
                // set below becomes the key carried by the event.
                string specialProperty = string.Empty;
                switch ((CFnEx)param)
                {
                    case CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        // Each scalar case reads one int from ptr regardless of size, so ptr must
                        // point to at least four bytes.
                        cfn_ExposureLevelIncrements = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.ISOSPEED_SETTING_INCREMENTS:
                        cfn_IsospeedSettingIncrements = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.SET_ISO_SPEED_RANGE:
                        cfn_SetIsoSpeedRange = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.BRACKETING_AUTO_CANCEL:
                        cfn_BracketingAutoCancel = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.BRACKETING_SEQUENCE:
                        cfn_BracketingSequence = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.SAFETY_SHIFT:
                        cfn_SafetyShift = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE:
                        cfn_FlashSyncSpeedInAvMode = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.LONG_EXP_NOISE_REDUCTION:
                        cfn_LongExpNoiseReduction = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION:
                        cfn_HighIsoSpeedNoiseReduction = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.HIGHLIGHT_TONE_PRIORITY:
                        cfn_HighlightTonePriority = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        // Same name that SpecialProperty and DownloadSpecialProperty use, so
                        // listeners can match the event to those calls.
                        specialProperty = "highlight tone priority";
                        break;
                    case CFnEx.IMAGE_BRIGHTNESS_AUTO_CORR:
                        cfn_Image_Brightness_Auto_Corr = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE:
                        cfn_LensDriveWhenAfImpossible = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.LENS_AF_STOP_BUTTON_FUNCTION:
                        cfn_LensAfStopButtonFunction = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.AF_ASSIST_BEAM_FIRING:
                        cfn_AfAssistBeamFiring = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.AF_FLAME_SELECT_METHOD:
                        cfn_AfFlameSelectMethod = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.DISPLAY_SUPERIMPOSE:
                        cfn_DisplaySuperimpose = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.MIRROR_LOCKUP:
                        cfn_MirrorLockup = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        // "mirrorup" matches the key that DownloadSpecialProperty and
                        // UploadSpecialProperty accept, but SpecialProperty returns null for it.
                        specialProperty = "mirrorup";
                        break;
                    case CFnEx.AF_MICROADJUSTMENT:
                        // size is in bytes and each entry is a four-byte int, so size/4 is the
                        // element count. It must not exceed five, the array's length, or
                        // Marshal.Copy throws.
                        Marshal.Copy(ptr, cfn_AfMicroadjustment, 0, size / 4);
                        break;
                    case CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        cfn_ShutterButtonAfOnButton = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH:
                        cfn_AfOnAeLockButtonSwitch = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        cfn_SetButtonWhenShooting = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.DIAL_DIRECTION_DURING_TV_AV:
                        cfn_DialDirectionDuringTvAv = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.FOCUSING_SCREEN:
                        cfn_FocusingScreen = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        cfn_AddOriginalDecisionData = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    case CFnEx.FUNCTION_BUTTON_SETTING:
                        cfn_Function_Button_Setting = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    // Unlisted CFn parameters are dropped here: nothing is stored, no event fires
                    // and CameraModel is not called, unlike in getProperty, which falls back to
                    // the base.
                    default:
                        break;
                }
                if (specialProperty != string.Empty)
                {
                    // The payload is read back through getProperty after the field is updated, so
                    // listeners get the new cached value rather than the raw pointer. Because
                    // getProperty is virtual, a subclass override supplies that value.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProperty, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                base.setProperty(propertyID, param, ptr, size);
            }
        }
        //通知設定
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            // Maps each name to a CFn parameter and refreshes the cache from the camera. The
            // result is the EDSDK error code from that refresh.
            switch (specialProperty)
            {
                case ("aspect"):
                    // "aspect" and "mirrorup" use the same CFn parameters here as in
                    // UploadSpecialProperty, so a value written by upload can be read back by the
                    // matching download.
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2062);
                case ("mirrorup"):
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 0x0000060F);
                case ("highlight tone priority"):
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 0x00000203);
                // Answered from the cache without contacting the camera: any nonzero AF-ON/AE-lock
                // switch value yields 0x00040002, otherwise 0, so this result is a value rather
                // than an error code.
                case ("IsButtonSwapAFON"):
                    return (cfn_AfOnAeLockButtonSwitch != 0) ? 0x00040002u : 0u;
                // Names not listed return 0 without any camera call.
                default:
                    return 0;
            }
        }
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only "aspect" and "mirrorup" can be written; other names return 0 and nothing is
            // sent. The cache is not updated here, so getProperty keeps the old value until a
            // download or another setProperty call.
            switch (specialProperty)
            {
                case ("aspect"):
                    return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2062, size, data);
                case ("mirrorup"):
                    return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 0x0000060F, size, data);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Two-step EDSDK read: EdsGetPropertySize reports how many bytes the setting needs, a
        /// buffer of that size is allocated, EdsGetPropertyData fills it, and setProperty parses it
        /// into the cache. The first failing call stops the chain, and its error code is returned.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int readDataSize = 0;
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out readDataSize);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Allocated only after the size call succeeds, so readDataSize is the size the
                // camera reported.
                IntPtr propertyData = Marshal.AllocHGlobal(readDataSize);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, readDataSize, propertyData);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Called virtually, so a subclass such as CameraModelK218 handles its own
                    // parameters before the K261 cases. A changed mirror lockup or highlight tone
                    // priority value also raises its event from here.
                    setProperty(propertyID, param, propertyData, readDataSize);
                }
                // Freed whether or not EdsGetPropertyData succeeded; setProperty has already
                // copied what it needs into managed fields, so the buffer is not needed
                // afterwards.
                Marshal.FreeHGlobal(propertyData);
            }
            return err;
        }
        //通知設定
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Passes size and the boxed data object directly to EdsSetPropertyData, and the
                // EDSDK code it returns is the method's result.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }

        #endregion
    }
}
