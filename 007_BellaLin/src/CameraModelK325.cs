/*
 * Describes one camera model to the rest of the program by overriding CameraModel members with
 * fixed capability flags, type selectors, image sizes, date and ISO limits and a focus colour. The
 * Wi-Fi support flag is the exception: it asks the camera through EDSDK and keeps a positive
 * answer. Custom-function values flow in one direction. DownloadSpecialProperty reads raw property
 * data from the camera and hands it to setProperty, which copies it into the cfn table and may
 * raise a special-property notification. SpecialProperty, getProperty and the button-swap queries
 * then answer only from that table, so a value reads as 0 until it has been downloaded.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Model-specific CameraModel whose only mutable state is the cached Wi-Fi flag and the
    /// custom-function values held in cfn.
    /// </summary>
    class CameraModelK325 : CameraModel
    {
        private bool isWifiModel;

        #region プロパティ定義
        #region 機種比較
        /// <summary>
        /// Reports mirror-up only when the mirror-up setting is nonzero and the live-view output
        /// device value is 0, so either condition alone gives false.
        /// </summary>
        public override bool IsMirrorUp => MirrorUpSetting != 0 && EvfOutputDevice == 0u;
        public override bool IsSupportPictureStyleAuto => true;
        public override bool IsSupportStroboSetting => true;
        public override bool IsSupportStroboWirelessSetting => false;
        public override bool IsSupportStroboPopup => true;
        public override bool IsSupportPictureStyleDescDef => true;
        public override bool IsSupportWorldtime => true;
        public override bool IsSupportBGM => true;
        public override bool IsSupportLvMeteringModeSetting => true;
        public override bool IsSupportRemoteSelfTimerShooting => true;
        public override bool IsSupportStroboSetting2 => true;
        public override bool IsSupportEFS => true;
        #endregion
        public override Point FocusCenterPoint => new Point(-1, -1);

        public override int TypeOfWFT => 5;
        public override int TypeOfRelease => 2;
        public override int TypeOfMovieControl => 2;
        public override int TypeOfMovieParam => 1;
        public override int TypeOfMovieFrame => 1;
        public override int TypeOfViewTypeSelect => 3;
        public override int TypeOfZoomRect => 1;
        public override int TypeOfAEModeIcon => 1;
        public override int TypeOfMovieRecConnectPTPIP => 1;

        public override int EvfZoomStepX => 68;
        public override int EvfZoomStepY => 70;

        #region Feature Support Flags
        public override bool IsSupportDirectTransder => false;
        public override bool IsSupportMovie => true;
        public override bool IsSupportVirtualMovieCtrl => true;
        public override bool IsSupportAspect => true;
        public override bool IsSupportBulb => true;
        public override bool IsSupportEU1 => false;
        public override bool IsSupportImageModeLvAutoOff => false;
        /// <summary>
        /// Once the camera has reported support, the cached true is returned without another call.
        /// While the flag is false, each read queries the camera again, so a failed or negative
        /// check is retried next time.
        /// </summary>
        public override bool IsSupportPelneZaWebServise
        {
            get
            {
                if (isWifiModel == false)
                {
                    // Two unmanaged buffers receive the SDK's outputs. Both are freed whatever the
                    // call returns, so a failed check does not keep them allocated.
                    IntPtr pcbBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                    IntPtr status = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    if (EDSDK.EdsGetCameraSupport(Camera, 16u,
                                                    0, 0, pcbBuffer, status) == EDSDK.EDS_ERR_OK)
                    {
                        uint data = (uint)Marshal.PtrToStructure(pcbBuffer, typeof(uint));
                        // Only the status value decides the result. Support counts only when it
                        // equals exactly 1, and any other value leaves the flag false.
                        int support = (int)Marshal.PtrToStructure(status, typeof(int));
                        if (support == 1)
                            isWifiModel = true;
                    }
                    Marshal.FreeHGlobal(pcbBuffer);
                    Marshal.FreeHGlobal(status);
                }
                return isWifiModel;
            }
        }

        public override int TypeOfCopyright => 2;
        public override int TypeOfAFSelectFocusArea => 1;
        public override int TypeOfMirrorUpSetting => 1;
        public override int TypeOfHighLightTonePriority => 1;
        public override int TypeOfUserDefautPictureStyle => 1;
        public override int TypeOfAspectData => 1;
        public override int TypeOfHistogram => 1;
        public override int TypeOfEvfAFString => 1;
        public override int TypeOfMultiAspectLvImage => 1;
        public override int TypeOfAFButtonSwapMssage => 1;
        public override int TypeOfHdrSetting => 1;
        public override int TypeOfLevel => 1;
        public override int TypeOfPhotoInMovieFailerMsg => 1;
        public override bool IsSupportMeteringTvAv => true;
        public override bool IsExposureComp2Step => false;
        public override bool IsSupportMyMenu => false;
        public override bool IsSupportDevelopParam => false;
        public override bool IsSupportPictureStyle => true;
        public override bool IsSupportCustomWB => false;
        public override bool IsSupportColorMatrix => false;
        public override bool IsSupportJpegQuality => false;
        public override bool IsSupportWhiteBalanceShift => true;
        public override bool IsSupportManualWhiteBalance => true;
        public override bool IsDriveModeLowIcon => false;
        public override int selfTimerIconIndex => 3;
        public override bool IsSupportOwnerName => true;
        public override bool IsSupportDateTime => true;
        public override bool IsSupportFormatCard => false;
        public override bool IsSupportPersonalFunction => false;
        public override bool IsSupportLiveView => true;
        public override bool IsSupportLensAdjust => true;
        public override bool IsSupportFirmwareVersion => true;
        public override bool IsSupportTransferCaption => false;
        public override bool IsSupportAEB => true;
        public override bool IsSupportAEBType => true;
        public override bool IsSupportAfExecuteMode => true;
        public override bool IsSupportMirrorUpSetting => true;
        public override bool IsSupportImageModeLvSetting => true;
        public override bool IsSupportPartialDownloadEx => true;
        public override bool IsSupportPCHDDCapacityAutoUILock => true;
        public override bool IsSupportBasicPlusFunction => true;
        public override bool IsSupportSyncEndLiveView => true;
        public override bool IsSupportRating => true;
        public override bool IsSupportDispInfo => true;
        public override bool IsSupportAudioLevel => true;
        public override bool IsSupportHDRSetting => true;
        public override bool IsSupportAllExpSimOFF => true;
        public override bool IsSupportRollingPitchingLevel => true;
        public override bool IsSupportImageClipingRect => true;
        public override bool IsSupportCameraSupportCheck => true;
        public override bool IsSupportMovieServoAF => true;
        public override bool IsSupportAttenuator => true;
        public override bool IsSupportMultiTvAF => true;
        public override bool IsSupportLVCreativeFilters => true;
        #endregion

        #region Special Function
        /// <summary>
        /// One custom-function slot. The id is what the other methods match on. The access text is
        /// the special-property name announced when the slot's value changes, and an empty text
        /// means the value is stored without notice. The value stays null until setProperty first
        /// stores data.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public Int32[] value;
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        };
        /// <summary>
        /// Only ids listed here are kept. setProperty drops data for any other id, and the getters
        /// return 0 for it. The access texts must match the names SpecialProperty switches on for
        /// listeners to read back what they were told changed.
        /// </summary>
        CustomFunction[] cfn = new CustomFunction[]{
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
            new CustomFunction(CFnEx.SAFETY_SHIFT),
            new CustomFunction(CFnEx.AI_SERVO_TRACKING_SENSITIVITY),
            new CustomFunction(CFnEx.ACCELE_DECEL_TRACKING),
            new CustomFunction(CFnEx.AI_SERVO_1ST_IMAGE_PRIORITY),
            new CustomFunction(CFnEx.AI_SERVO_2ND_IMAGE_PRIORITY),
            new CustomFunction(CFnEx.AF_AREA_SELECTION_METHOD),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE),
            new CustomFunction(CFnEx.AF_POINT_DISPLAY_DURING_FOCUS),
            new CustomFunction(CFnEx.ORIENTATION_LINKED_AF_POINT),
            new CustomFunction(CFnEx.MANUAL_AF_PT_SELECT_PATTERN),
            new CustomFunction(CFnEx.SELECT_AF_AREA_SELEC_MODE, "select af area selec mode"),
            new CustomFunction(CFnEx.AF_MICROADJUSTMENT),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),
        };

        /// <summary>
        /// Answers from the cache without contacting the camera. A known name that has not been
        /// downloaded yet gives 0, and an unknown name gives null.
        /// </summary>
        public override object SpecialProperty(String specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
                    return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                case "select af area selec mode":
                    return getCastomFuctionValue(CFnEx.SELECT_AF_AREA_SELEC_MODE); // 0:1点 1:直接選択
                default:
                    return null;
            }
        }
        /// <summary>
        /// Takes the first slot with a matching id that already holds data. A one-element array is
        /// unwrapped, so 4 bytes of data return a boxed int, while 32 bytes (eight values) return
        /// the whole Int32[]. Callers must therefore check which type they got. A missing or
        /// never-filled slot gives the boxed int 0, which cannot be told apart from a stored zero.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int ii = 0; ii < cfn.Length; ii++)
                if (cfn[ii].id == id && cfn[ii].value != null)
                    return cfn[ii].value.Length == 1 ? cfn[ii].value[0] : cfn[ii].value;
            return 0;
        }
        /// <summary>
        /// Tells a stored value apart from the 0 that getCastomFuctionValue returns when nothing is
        /// cached, because that method cannot do so itself.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int ii = 0; ii < cfn.Length; ii++)
                if (cfn[ii].id == id && cfn[ii].value != null)
                    return true;
            return false;
        }

        /// <summary>
        /// For the custom-function property, the parameter is used as the CFnEx id and the value
        /// comes from the local cache only. Every other property id goes to the base class.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                CFnEx prm = (CFnEx)param;
                return getCastomFuctionValue(prm);
            }
            else
                return base.getProperty(propertyID, param);
        }
        /// <summary>
        /// Data for the custom-function property is stored as whole 32-bit values, size/4 of them.
        /// A 10-byte buffer, for example, yields two Int32 values, and the last two bytes are
        /// ignored. Other property ids are handled by the base class.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                string name = String.Empty;
                CFnEx prm = (CFnEx)param;
                for (int ii = 0; ii < cfn.Length; ii++)
                {
                    if (cfn[ii].id == prm)
                    {
                        // The array is sized from the first download, and again whenever a later
                        // download carries a different size.
                        if (cfn[ii].value == null || cfn[ii].value.Length != size / 4)
                            cfn[ii].value = new Int32[size / 4];
                        // Copies from unmanaged memory into the managed array. ptr must therefore
                        // be readable for at least size/4 × 4 bytes while this runs.
                        Marshal.Copy(ptr, cfn[ii].value, 0, size / 4);
                        // Slots with no access name are updated silently, and the loop stops at
                        // the first matching id in either case.
                        if (cfn[ii].access == "")
                            break;
                        name = cfn[ii].access;
                        break;
                    }
                }
                // The notification carries the value read back through getProperty, so listeners
                // get the same unwrapped int or array that SpecialProperty would return.
                if (name != String.Empty)
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(name, size, getProperty(propertyID, param)));
            }
            else
                base.setProperty(propertyID, param, ptr, size);
        }
        /// <summary>
        /// Download cases return the SDK error code from reading the camera. The two button-swap
        /// names do not contact the camera and return 1 or 0 from cached CUSTOM_CONTROLS data. Any
        /// other name returns 0 without doing anything.
        /// </summary>
        public override UInt32 DownloadSpecialProperty(String specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    // Reads the custom-function property with parameter 2062, the same parameter
                    // UploadSpecialProperty writes for "aspect".
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2062);
                case "IsButtonSwapDepthOfFieldPreview":
                    // Checking for a cached value first keeps the array cast from being applied to
                    // the boxed int 0 that comes back when nothing is stored. Element 7 is then
                    // read from the cached array.
                    if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))// カスタム機能の羅列している中に CUSTOM_CONTROLS が無い
                        return 0;
                    else if (((Int32[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7] != 0) // 絞りボタンにAFON/AF停止が割り当てられている
                        return 1;
                    else
                        return 0;
                case "IsButtonSwapAFON":
                    // Same pattern as the depth-of-field case, but it tests element 3 of the
                    // cached CUSTOM_CONTROLS array.
                    if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))// カスタム機能の羅列している中に CUSTOM_CONTROLS が無い
                        return 0;
                    else if (((Int32[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] != 0) // SETボタンにAFON/AF停止が割り当てられている
                        return 1;
                    else
                        return 0;
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 261);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 262);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Only "aspect" is written to the camera. The cfn cache is not updated here, so the new
        /// value is seen only after another download.
        /// </summary>
        public override UInt32 UploadSpecialProperty(String specialProperty, int size, Object data)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, 2062, size, data);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Asks for the property size first so the unmanaged buffer matches it, then reads the data
        /// into that buffer. setProperty then caches the data and may notify. The buffer is freed
        /// on both success and failure. The first error code met is returned, and the data step is
        /// skipped if the size query failed.
        /// </summary>
        private uint downloadSpaeicalProperty(String specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            if (err == EDSDK.EDS_ERR_OK)
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);

            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr pBuff = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, pBuff);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    setProperty(propertyID, param, pBuff, size);
                }
                Marshal.FreeHGlobal(pBuff);
            }
            return err;
        }
        /// <summary>
        /// Passes the caller's size and data straight to EdsSetPropertyData and returns its error
        /// code unchanged.
        /// </summary>
        private uint uploadSpecialProperty(String specialProperty, uint propertyID, int param, int size, Object data)
        {
            uint err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);

            return err;
        }
        #endregion

        #region max min
        /// <summary>
        /// Fixed ceiling this model reports for bracketing.
        /// </summary>
        public override UInt32 MaxBracketValue => 3;

        /// <summary>
        /// MaxDate and MinDate bound the date-time range this model accepts, from the start of 2013
        /// to the last second of 2050.
        /// </summary>
        public override DateTime MaxDate => new DateTime(2050, 12, 31, 23, 59, 59);

        public override DateTime MinDate => new DateTime(2013, 1, 1, 0, 0, 0);
        #endregion

        #region 電池
        /// <summary>
        /// Fixed count of battery-level segments for this model.
        /// </summary>
        public override int BatterySegment => 4;
        #endregion

        #region Image
        /// <summary>
        /// The large JPEG and the full RAW size share 5472×3648, and the middle and small sizes
        /// keep the same 3:2 ratio. Middle1 and Middle2 report an empty 0×0 size.
        /// </summary>
        public override Size LargeJpegSize => new Size(5472, 3648);
        public override Size MiddleJpegSize => new Size(3648, 2432);
        public override Size Middle1JpegSize => new Size(0, 0);
        public override Size Middle2JpegSize => new Size(0, 0);
        public override Size SmallJpegSize => new Size(2736, 1824);
        public override Size RawSize => new Size(5472, 3648);
        public override Size MiddleRawSize => new Size(4104, 2736);
        public override Size SmallRawSize => new Size(2736, 1824);

        #endregion

        /// <summary>
        /// Fixed values reported for the low and high ISO limits. H1 and H2 report 0.
        /// </summary>
        public override UInt32 IsoValueL => 64u;
        public override UInt32 IsoValueH => 136u;
        public override UInt32 IsoValueH1 => 0;
        public override UInt32 IsoValueH2 => 0;
        #endregion

        #region 色
        /// <summary>
        /// Pure green, RGB(0, 170, 0), used for this model's quick-AF focus indication.
        /// </summary>
        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }
        #endregion
    }
}
