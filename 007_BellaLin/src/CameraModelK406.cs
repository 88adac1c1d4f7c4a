/*
 * Describes one camera model for the EDSDK wrapper. Most members return fixed capability flags,
 * type numbers and image sizes. The rest keeps a cache of custom-function values read from the
 * camera. DownloadSpecialProperty sizes and reads a property through EDSDK, then hands the bytes
 * to setProperty. setProperty copies them into the matching cfn entry and raises a change
 * notification for entries that have an access name. getProperty and SpecialProperty later read
 * the cached values back, and UploadSpecialProperty writes to the camera without touching the
 * cache.
 */
using System;
using System.Drawing;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// カメラモデル情報です。
    /// </summary>
    class CameraModelK406 : CameraModel
    {
        /// <summary>
        /// カスタム機能のプロパティID
        /// </summary>
        private const uint PropID_CustomFunction = 9;

        /// <summary>
        /// EDSDK正常終了
        /// </summary>
        private const uint EDS_ERR_OK = 0;

        /// <summary>
        /// カスタム機能NO
        /// </summary>
        private CustomFunction[] cfn = {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),                   // 5
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),       // 6
            new CustomFunction(CFnEx.SAFETY_SHIFT),                 // 7
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),       // 8
            new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),     // 9
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),              // 10
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),  // 11
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),          // 12
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),   // 13
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),       // 14
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION)         // 15
        };

        /// <summary>
        /// CameraModelK406クラス
        /// </summary>
        public CameraModelK406() : base() {
        }

        /// <summary>
        /// Mirror-up is reported only when MirrorUpSetting is nonzero and EvfOutputDevice is zero.
        /// Both values are read from the base class on each access, so the result follows their
        /// current values.
        /// </summary>
        public override bool IsMirrorUp {
            get { return MirrorUpSetting != 0 && EvfOutputDevice == 0; }
        }

        public override bool IsSupportPictureStyleAuto { get { return true; } }

        public override bool IsSupportStroboSetting { get { return true; } }

        public override bool IsSupportStroboWirelessSetting { get { return false; } }

        public override bool IsSupportStroboPopup { get { return false; } }

        public override bool IsSupportPictureStyleDescDef { get { return true; } }

        public override bool IsSupportWorldtime { get { return true; } }

        public override bool IsSupportBGM { get { return true; } }

        public override bool IsSupportLvMeteringModeSetting { get { return true; } }

        public override bool IsSupportGpsLogger { get { return true; } }

        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }

        public override bool IsSupportStroboSetting2 { get { return true; } }

        public override bool IsSupportEFS { get { return false; } }

        /// <summary>
        /// The camera is asked about this support only while isWifiModel is false. Only a positive
        /// answer is cached. If the call fails or the result is not 1, the next read queries the
        /// camera again, so a non-Wi-Fi camera is queried on every access.
        /// </summary>
        public override bool IsSupportPelneZaWebServise { 
            get {
                if (!isWifiModel)
                {
                    // Two unmanaged buffers receive the SDK's output. They are freed below whether
                    // or not the call succeeds.
                    IntPtr supportPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                    IntPtr resultPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    // The result buffer is read only when the call returns EDS_ERR_OK. On any
                    // error code the flag is left unchanged.
                    if (EDSDK.EdsGetCameraSupport(this.Camera, 16u, 0u, 0u, supportPtr, resultPtr) == EDS_ERR_OK)
                    {
                        // The int the SDK wrote into resultPtr is unboxed here. The value 1 marks
                        // support, and every other value leaves the flag false.
                        if ((int)Marshal.PtrToStructure(resultPtr, typeof(int)) == 1)
                        {
                            isWifiModel = true;
                        }
                    }
                    Marshal.FreeHGlobal(supportPtr);
                    Marshal.FreeHGlobal(resultPtr);
                }
                return isWifiModel; 
            }
        }

        /// <summary>
        /// Starts false and is only ever set to true, so once support has been seen the getter
        /// stops calling the camera.
        /// </summary>
        private bool isWifiModel = false;

        public override Point FocusCenterPoint {
            get {
                return new System.Drawing.Point(-1, -1);
            }
        }

        public override int TypeOfWFT { get { return 5; } }

        public override int TypeOfRelease { get { return 2; } }

        public override int TypeOfMovieControl { get { return 2; } }

        public override int TypeOfMovieParam { get { return 1; } }

        public override int TypeOfMovieFrame { get { return 1; } }

        public override int TypeOfViewTypeSelect { get { return 3; } }

        public override int TypeOfZoomRect { get { return 1; } }

        public override int TypeOfAEModeIcon { get { return 1; } }

        public override int EvfZoomStepX { get { return 68; } }

        public override int EvfZoomStepY { get { return 70; } }

        public override bool IsSupportDirectTransder { get { return false; } }

        public override bool IsSupportMovie { get { return true; } }

        public override bool IsSupportVirtualMovieCtrl { get { return true; } }

        public override bool IsSupportAspect { get { return true; } }

        public override bool IsSupportBulb { get { return true; } }

        public override bool IsSupportEU1 { get { return false; } }

        public override bool IsSupportEU3 { get { return true; } }

        public override bool IsSupportImageModeLvAutoOff { get { return false; } }

        public override bool IsSupportMultiTvAF { get { return true; } }

        public override int TypeOfCopyright { get { return 2; } }

        public override int TypeOfAFSelectFocusArea { get { return 1; } }

        public override int TypeOfMirrorUpSetting { get { return 1; } }

        public override int TypeOfHighLightTonePriority { get { return 1; } }

        public override int TypeOfUserDefautPictureStyle { get { return 1; } }

        public override int TypeOfAspectData { get { return 1; } }

        public override int TypeOfHistogram { get { return 1; } }

        public override int TypeOfEvfAFString { get { return 1; } }

        public override int TypeOfEvfAFLive_String { get { return 1; } }

        public override int TypeOfMultiAspectLvImage { get { return 1; } }

        public override int TypeOfAFButtonSwapMssage { get { return 1; } }

        public override int TypeOfHdrSetting { get { return 2; } }

        public override int TypeOfLevel { get { return 0; } }

        public override int TypeOfWB_AutoKind { get { return 1; } }

        public override bool IsSupportMeteringTvAv { get { return true; } }

        public override bool IsExposureComp2Step { get { return false; } }

        public override bool IsSupportMyMenu { get { return false; } }

        public override bool IsSupportDevelopParam { get { return false; } }

        public override bool IsSupportPictureStyle { get { return true; } }

        public override bool IsSupportCustomWB { get { return false; } }

        public override bool IsSupportColorMatrix { get { return false; } }

        public override bool IsSupportJpegQuality { get { return false; } }

        public override bool IsSupportWhiteBalanceShift { get { return true; } }

        public override bool IsSupportManualWhiteBalance { get { return true; } }

        public override bool IsDriveModeLowIcon { get { return false; } }

        public override int selfTimerIconIndex { get { return 3; } }

        public override bool IsSupportOwnerName { get { return true; } }

        public override bool IsSupportDateTime { get { return true; } }

        public override bool IsSupportFormatCard { get { return false; } }

        public override bool IsSupportPersonalFunction { get { return false; } }

        public override bool IsSupportLiveView { get { return true; } }

        public override bool IsSupportLensAdjust { get { return true; } }

        public override bool IsSupportFirmwareVersion { get { return true; } }

        public override bool IsSupportTransferCaption { get { return false; } }

        public override bool IsSupportAEB { get { return true; } }

        public override bool IsSupportAEBType { get { return true; } }

        public override bool IsSupportAfExecuteMode { get { return true; } }

        public override bool IsSupportMirrorUpSetting { get { return true; } }

        public override bool IsSupportImageModeLvSetting { get { return true; } }

        public override bool IsSupportPartialDownloadEx { get { return true; } }

        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }

        public override bool IsSupportBasicPlusFunction { get { return true; } }

        public override bool IsSupportSyncEndLiveView { get { return true; } }

        public override bool IsSupportRating { get { return true; } }

        public override bool IsSupportDispInfo { get { return true; } }

        public override bool IsSupportAudioLevel { get { return true; } }

        public override bool IsSupportHDRSetting { get { return true; } }

        public override bool IsSupportAllExpSimOFF { get { return true; } }

        public override bool IsSupportRollingPitchingLevel { get { return true; } }

        public override bool IsSupportImageClipingRect { get { return true; } }

        public override bool IsSupportCameraSupportCheck { get { return true; } }

        public override bool IsSupportMovieServoAF { get { return true; } }

        public override bool IsSupportAttenuator { get { return true; } }

        public override bool IsSupportBulbTimer { get { return true; } }

        public override bool IsSupportRemoteIntervalTimer { get { return true; } }

        /// <summary>
        /// Used as the upper limit for bracketing on this model.
        /// </summary>
        public override uint MaxBracketValue { get { return 3; } }

        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }

        public override DateTime MinDate { get { return new DateTime(2017, 1, 1, 0, 0, 0); } }

        public override int BatterySegment { get { return 4; } }

        /// <summary>
        /// Large JPEG and RAW share 6240x4160, a 3:2 ratio since 6240/4160 = 1.5. Small2 at
        /// 2400x1600 keeps the same ratio. Middle1 and Middle2 return a zero size.
        /// </summary>
        public override Size LargeJpegSize { get { return new Size(6240, 4160); } }

        public override Size MiddleJpegSize { get { return new Size(4160, 2768); } }

        public override Size Middle1JpegSize { get { return new Size(0, 0); } }

        public override Size Middle2JpegSize { get { return new Size(0, 0); } }

        public override Size SmallJpegSize { get { return new Size(3120, 2080); } }

        public override Size Small2JpegSize { get { return new Size(2400, 1600); } }

        public override Size RawSize { get { return new Size(6240, 4160); } }

        public override Size MiddleRawSize { get { return new Size(4680, 3120); } }

        public override Size SmallRawSize { get { return new Size(3120, 2080); } }

        public override uint IsoValueL { get { return 0x40; } }

        public override uint IsoValueH { get { return 0x00; } }

        public override uint IsoValueH1 { get { return 0x90; } }

        public override uint IsoValueH2 { get { return 0x98; } }

        public override System.Drawing.Color colorJustFocusQuickAf { get { return System.Drawing.Color.FromArgb(0, 170, 0); } }

        /// <summary>
        /// 特定のプロパティの値を取得して返します
        /// </summary>
        /// <param name="specialProperty">特定の再設定対象プロパティ</param>
        /// <returns>プロパティの値</returns>
        public override object SpecialProperty(string specialProperty)
        {
            // A name not listed here returns null. A listed name whose data has not been
            // downloaded yet returns the boxed int 0 from getCastomFuctionValue, so callers can
            // tell an unknown name from a missing value. "expLevelInc" can be read but has no
            // access name in cfn, so its downloads never raise a notification.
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
                default:
                    return null;
            }
        }

        /// <summary>
        /// カスタム機能の設定値を返します
        /// </summary>
        /// <param name="id">カスタム機能NO</param>
        /// <returns>カスタム機能の設定値</returns>
        private object getCastomFuctionValue(CFnEx id)
        {
            // The scan returns the first entry whose id matches and whose value has been filled. A
            // one-element array is returned as a boxed int, and a longer or empty array is
            // returned as int[]. For example, a 4-byte download yields an int, while a 32-byte
            // download yields int[8]. Callers must handle both types.
            for (int i = 0; i < cfn.Length; ++i)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    if (cfn[i].value.Length == 1)
                    {
                        return cfn[i].value[0];
                    }
                    else
                    {
                        return cfn[i].value;
                    }
                }
            }
            // Reached when the id is not in cfn or has not been downloaded. The boxed 0 looks the
            // same as a real stored value of 0.
            return 0;
        }

        /// <summary>
        /// カスタム機能の値があるかどうか判定して返します
        /// </summary>
        /// <param name="id">カスタム機能NO</param>
        /// <returns>カスタム機能に値があるかどうか</returns>
        private bool isCastomFuctionValue(CFnEx id)
        {
            // Uses the same match rule as getCastomFuctionValue. A true result therefore means
            // that method will return downloaded data rather than the fallback 0.
            for (int i = 0; i < cfn.Length; ++i)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    return true;
                }
            }
            return false;
        }

        public override object getProperty(uint propertyID, int param)
        {
            // Custom-function reads are served from the cache alone and never call the camera.
            // param is reinterpreted as the CFnEx id.
            if (propertyID == PropID_CustomFunction)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// Custom-function data is copied into the cache, and every other property is passed on to
        /// the base class.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropID_CustomFunction)
            {
                // Stays empty when the id is not in cfn or the entry has no access name. In both
                // cases no notification is sent.
                string access = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; ++i)
                {
                    if (cfn[i].id == id)
                    {
                        // Comparing lengths avoids reallocating on every download. Because cfn is
                        // an array of structs, cfn[i].value assigns into the array element itself.
                        // Copying the entry to a local first would lose the update.
                        if (cfn[i].value == null || cfn[i].value.Length != size / sizeof(int))
                        {
                            // The buffer is allocated on the first download for this entry, and again
                            // when the size changes, sized in whole ints. For example, size 8 gives two
                            // elements. Later downloads of the same size copy into the same array.
                            cfn[i].value = new int[size / sizeof(int)];
                        }
                        // Copies whole ints only. A size of 10 gives 10/4 = 2 ints, so the last
                        // two bytes are not copied. This copy happens before the caller frees ptr,
                        // so the cache never points at unmanaged memory.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / sizeof(int));
                        // Entries built with the one-argument constructor hold "" here and stay
                        // silent.
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                        }
                        break;
                    }
                }

                if (access != string.Empty)
                {
                    // The event carries the access name, the byte size and the value re-read
                    // through getProperty. That value is an int or an int[] by the rule in
                    // getCastomFuctionValue.
                    this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, this.getProperty(propertyID, param)));
                }
                // Returning here keeps custom-function data away from the base class.
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// 特定のプロパティをダウンロードします
        /// </summary>
        /// <param name="specialProperty">アクセスするプロパティ</param>
        /// <returns>EDSDK返却値</returns>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            // Only "aspect" and the two bracketing names read from the camera. The button-swap
            // names answer from the cache or with a constant. Unknown names do nothing and report
            // EDS_ERR_OK.
            switch (specialProperty)
            {
                case "aspect":
                    return this.downloadSpaeicalProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview":
                    // Makes no camera call. The result is a flag rather than an SDK error: 1u
                    // means element 7 of the cached CUSTOM_CONTROLS data is nonzero. Without
                    // cached data the answer is EDS_ERR_OK.
                    if (!this.isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                    {
                        return EDS_ERR_OK;
                    }
                    else
                    {
                        // Requires that an earlier setProperty for CUSTOM_CONTROLS stored at least
                        // eight ints. A single int would come back boxed rather than as int[].
                        int[] data = (int[])this.getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS);
                        if (data[7] != 0)
                        {
                            return 1u;
                        }
                        else
                        {
                            return EDS_ERR_OK;
                        }
                    }
                case "IsButtonSwapAFON":
                    // Always reports 0 for this model.
                    return EDS_ERR_OK;
                case "bracketing sequence":
                    return this.downloadSpaeicalProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return this.downloadSpaeicalProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                default:
                    return EDS_ERR_OK;
            }
        }

        /// <summary>
        /// 特定のプロパティをアップロードします
        /// </summary>
        /// <param name="specialProperty">アクセスするプロパティ</param>
        /// <param name="size">データサイズ</param>
        /// <param name="data">カメラに設定したい値</param>
        /// <returns>EDSDK返却値</returns>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // "aspect" is the only name written to the camera. Any other name returns EDS_ERR_OK
            // without calling the SDK.
            if (specialProperty == "aspect")
            {
                return this.uploadSpecialProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
            }
            return EDS_ERR_OK;
        }

        /// <summary>
        /// プロパティをカメラからダウンロードします
        /// </summary>
        /// <param name="specialProperty">アクセスするプロパティ</param>
        /// <param name="propertyID">アクセスするプロパティID</param>
        /// <param name="param">アクセスするプロパティのパラメータ</param>
        /// <returns>EDSDK返却値</returns>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            // err starts at EDS_ERR_OK, so the first check always passes. Each later step runs
            // only if the one before it succeeded, and the first failing SDK code is the one
            // returned.
            uint err = EDS_ERR_OK;
            // 取得データサイズ
            int size = 0;
            // 取得プロパティ形式
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            if (err == EDS_ERR_OK)
            {
                // The size query tells how many bytes to allocate for the read that follows.
                err = EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out type, out size);
            }
            if (err == EDS_ERR_OK)
            {
                // The buffer is freed after the read whether or not it succeeded. setProperty has
                // already copied the data into managed memory by then.
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, size, ptr);
                if (err == EDS_ERR_OK)
                {
                    // Goes through this class's own setProperty, which caches the data under param
                    // and may raise the change notification.
                    this.setProperty(propertyID, param, ptr, size);
                }
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// プロパティをカメラにアップロードします
        /// </summary>
        /// <param name="specialProperty">アクセスするプロパティ</param>
        /// <param name="propertyID">アクセスするプロパティーID</param>
        /// <param name="param">アクセスするプロパティのパラメータ</param>
        /// <param name="size">データサイズ</param>
        /// <param name="data">カメラにセットしたい値</param>
        /// <returns>EDSDK返却値</returns>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            // Starts at EDS_ERR_OK so the single SDK call always runs, and its result code is
            // returned unchanged.
            uint err = EDS_ERR_OK;
            if (err == EDS_ERR_OK)
            {
                // data and size come straight from the caller and are not checked. The cfn cache
                // is not updated here, so getProperty shows the new value only after a later
                // download.
                err = EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data);
            }
            return err;
        }

        /// <summary>
        /// カスタム機能の情報です。
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            /// <summary>
            /// An empty string means downloads of this entry raise no notification. A nonempty
            /// string is used as the event's property name.
            /// </summary>
            public string access;
            /// <summary>
            /// Null until the first download. After that its length equals the downloaded byte size
            /// divided by four.
            /// </summary>
            public int[] value;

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
        }
    }
}
