/*
 * Describes one camera model to the rest of the program through fixed capability flags, image
 * sizes and setting values, plus a local cache of the camera's custom-function settings. The cache
 * is the cfn table. setProperty fills an entry from an unmanaged buffer, and getProperty,
 * SpecialProperty, IsMirrorUp and the CFn_ properties read it back through getCastomFuctionValue.
 * DownloadSpecialProperty maps a special-property name to a custom-function ID, reads that
 * function from the camera through EDSDK and routes the bytes into setProperty, which raises a
 * change notification for entries that carry a name. UploadSpecialProperty writes straight to the
 * camera for three names and leaves the cache alone, so cached values reflect only what has been
 * read or pushed into setProperty.
 */
using System;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BellaLin
{
    class CameraModelK281 : CameraModel
    {
        #region カスタム機能（個別設定プロパティ）
        /// <summary>
        /// One cached custom function holds the ID, the special-property name announced when it
        /// changes (empty for none) and the raw 4-byte words last received, which stay null until
        /// the first write. Because it is a struct held in an array, setProperty assigns through
        /// cfn[i] so the change lands in the array element itself; copying an element to a local
        /// and changing that copy would be lost.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx	id;
            public string	access;
            public int[]	value;
            /// <summary>
            /// Entries built with this constructor never raise a change notification, because
            /// setProperty only notifies when access is not empty.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id     = id;
                this.access = "";
                this.value  = null;
            }
            /// <summary>
            /// The names given here match the case labels in DownloadSpecialProperty, so a download
            /// under one of these names announces its change under that same name.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id     = id;
                this.access = access;
                this.value  = null;
            }
        }
        /// <summary>
        /// This table lists the custom functions this model caches. Writes scan it in order and
        /// stop at the first matching ID, so an ID missing from the table is never stored and reads
        /// back as 0. Only the entries given a name produce change notifications.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]
        {
            new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ),
            new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ),
            new CustomFunction( CFnEx.SET_ISO_SPEED_RANGE ),
            new CustomFunction( CFnEx.BRACKETING_AUTO_CANCEL ),
            new CustomFunction( CFnEx.BRACKETING_SEQUENCE, "bracketing sequence" ),
            new CustomFunction( CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots" ),
            new CustomFunction( CFnEx.SPOT_METER_LINK_TO_AF_POINT ),
            new CustomFunction( CFnEx.SAFETY_SHIFT ),
            new CustomFunction( CFnEx.SELECT_USABLE_SHOOTING_MODES ),
            new CustomFunction( CFnEx.SELECT_USABLE_METERING_MODES ),
            new CustomFunction( CFnEx.EXPOSURE_MODE_IN_MANUAL_EXPO ),
            new CustomFunction( CFnEx.SET_SHUTTER_SPEED_RANGE ),
            new CustomFunction( CFnEx.SET_APERTURE_VALUE_RANGE ),
            new CustomFunction( CFnEx.APPLY_SHOOTING_METERING_MODE ),
            new CustomFunction( CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE ),
            new CustomFunction( CFnEx.EXPOSURE_STANDARD_ADJUSTMENT ),
            new CustomFunction( CFnEx.FLASH_EXPO_STANDARD_ADJUST ),
            new CustomFunction( CFnEx.LONG_EXP_NOISE_REDUCTION ),
            new CustomFunction( CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION ),
            new CustomFunction( CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority" ),
            new CustomFunction( CFnEx.ETTL_II_FLASH_METERING ),
            new CustomFunction( CFnEx.SHUTTER_CURTAIN_SYNC ),
            new CustomFunction( CFnEx.FLASH_FIRING ),
            new CustomFunction( CFnEx.VIEWFINDER_INFO_DURING_EXP ),
            new CustomFunction( CFnEx.LCD_PANEL_ILLUMI_DURING_BULB ),
            new CustomFunction( CFnEx.INFO_BUTTON_WHEN_SHOOTING ),
            new CustomFunction( CFnEx.USM_LENS_ELECTRONIC_MF ),
            new CustomFunction( CFnEx.AI_SERVO_TRACKING_SENSITIVITY ),
            new CustomFunction( CFnEx.AI_SERVO_1ST_2ND_IMG_PRIORITY ),
            new CustomFunction( CFnEx.AI_SERVO_AF_TRACKING_METHOD ),
            new CustomFunction( CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE ),
            new CustomFunction( CFnEx.LENS_AF_STOP_BUTTON_FUNCTION ),
            new CustomFunction( CFnEx.AF_MICROADJUSTMENT ),
            new CustomFunction( CFnEx.AF_EXPANSION_WSELECTED_PT ),
            new CustomFunction( CFnEx.SELECTABLE_AF_POINT ),
            new CustomFunction( CFnEx.AF_POINT_AUTO_SELECTION ),
            new CustomFunction( CFnEx.SWITCH_TO_REGISTERED_AF_POINT ),
            new CustomFunction( CFnEx.AF_POINT_DISPLAY_DURING_FOCUS ),
            new CustomFunction( CFnEx.AF_POINT_BRIGHTNESS ),
            new CustomFunction( CFnEx.AF_ASSIST_BEAM_FIRING ),
            new CustomFunction( CFnEx.ORIENTATION_LINKED_AF_POINT ),
            new CustomFunction( CFnEx.MULTI_CONTROLLER_WHILE_METER ),
            new CustomFunction( CFnEx.MIRROR_LOCKUP, "mirrorup" ),
            new CustomFunction( CFnEx.CONTINUOUS_SHOOTING_SPEED ),
            new CustomFunction( CFnEx.LIMIT_CONTINUOUS_COUNT ),
            new CustomFunction( CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON ),
            new CustomFunction( CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH ),
            new CustomFunction( CFnEx.QUICK_CONTROL_DIAL_IN_METER ),
            new CustomFunction( CFnEx.SET_BUTTON_WHEN_SHOOTING ),
            new CustomFunction( CFnEx.TV_AV_SETTING_FOR_MANUAL_EXP ),
            new CustomFunction( CFnEx.DIAL_DIRECTION_DURING_TV_AV ),
            new CustomFunction( CFnEx.AV_SETTING_WITHOUT_LENS ),
            new CustomFunction( CFnEx.WB_MEDIA_IMAGE_SIZE_SETTING ),
            new CustomFunction( CFnEx.PROTECT_MIC_BUTTON_FUNCTION ),
            new CustomFunction( CFnEx.BUTTON_FUNCTION_WHEN_SUB_OFF ),
            new CustomFunction( CFnEx.START_MOVIE_SHOOTING ),
            new CustomFunction( CFnEx.FOCUSING_SCREEN ),
            new CustomFunction( CFnEx.TIMER_LENGTH_FOR_TIMER ),
            new CustomFunction( CFnEx.SHORTENED_RELEASE_TIME_LAG ),
            new CustomFunction( CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect" ),
            new CustomFunction( CFnEx.ADD_ORIGINAL_DECISION_DATA ),
            new CustomFunction( CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION, "Live view exposure simulation" ),
        };
        #endregion

        #region カメラ情報
        /// <summary>
        /// This is true only when the cached mirror-lockup word is nonzero and EvfOutputDevice is
        /// 0. Before mirror lockup has been downloaded, the lookup yields 0, so this reads false.
        /// The int cast expects the entry to hold a single word.
        /// </summary>
        public override bool IsMirrorUp
        {
            get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP)!=0 && EvfOutputDevice == 0; }
        }
        public override int TypeOfWFT                       { get { return 2; } }
        public override bool IsMultiManualWhiteBalance      { get { return true; } }
        public override int BatterySegment                  { get { return 4; } }
        #endregion

        #region カメラ機能情報
        /// <summary>
        /// These are fixed answers for this model; none of them consult the camera or the cfn
        /// cache.
        /// </summary>
        public override bool IsSupportPictureStyleDescDef           { get { return true; } }
        public override bool IsExposureComp2Step                    { get { return false; } }
        public override bool IsSupportMyMenu                        { get { return true; } }
        public override bool IsSupportDevelopParam                  { get { return false; } }
        public override bool IsSupportPictureStyle                  { get { return true; } }
        public override bool IsSupportCustomWB                      { get { return true; } }
        public override bool IsSupportColorMatrix                   { get { return false; } }
        public override bool IsSupportJpegQuality                   { get { return true; } }
        public override bool IsSupportWhiteBalanceShift             { get { return true; } }
        public override bool IsSupportOwnerName                     { get { return true; } }
        public override bool IsSupportDateTime                      { get { return true; } }
        public override bool IsSupportFormatCard                    { get { return false; } }
        public override bool IsSupportPersonalFunction              { get { return false; } }
        public override bool IsSupportLiveView                      { get { return true; } }
        public override bool IsSupportFirmwareVersion               { get { return true; } }
        public override bool IsSupportTransferCaption               { get { return true; } }
        public override bool IsSupportAspect                        { get { return true; } }
        public override bool IsSupportEFS                           { get { return false; } }
        public override bool IsSupportMovie                         { get { return true; } }
        public override bool IsSupportDirectTransder                { get { return false; } }
        public override bool IsSupportStroboSetting                 { get { return true; } }
        public override bool IsSupportStroboWirelessSetting         { get { return true; } }
        public override bool IsSupportStroboPopup                   { get { return false; } }
        public override bool IsSupportPartialDownloadEx             { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock       { get { return true; } }
        public override uint MaxBracketValue                        { get { return 3; } }
        public override DateTime MaxDate                            { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate                            { get { return new DateTime(2009, 1, 1, 0, 0, 0); } }
        public override int TypeOfRelease                           { get { return 2; } }
        public override int TypeOfMovieControl                      { get { return 0; } }
        public override int TypeOfMovieParam                        { get { return 1; } }
        public override int TypeOfViewTypeSelect                    { get { return 1; } }
        public override bool IsSupportBulb                          { get { return true; } }
        public override bool IsSupportEU1                           { get { return false; } }
        public override int TypeOfCopyright                         { get { return 2; } }
        public override bool IsSupportMeteringTvAv                  { get { return true; } }
        public override bool IsSupportLensAdjust                    { get { return true; } }
        public override bool IsSupportAEB                           { get { return true; } }
        public override bool IsSupportAfExecuteMode                 { get { return true; } }
        public override bool IsSupportMirrorUpSetting               { get { return true; } }
        public override bool IsSupportSyncEndLiveView               { get { return true; } }
        public override bool IsSupportSaveWBDFile                   { get { return true; } }
        public override bool IsDPlus                                { get { return true; } }
        #endregion

        #region 画像サイズ
        /// <summary>
        /// All sizes are width by height in pixels and keep a 3:2 ratio, for example 4896/3264 =
        /// 1.5 and 3552/2368 = 1.5. The large JPEG size equals the RAW size, and the small JPEG
        /// size equals the small RAW size.
        /// </summary>
        public override Size LargeJpegSize      { get { return new Size(4896, 3264); ; } }
        public override Size Middle1JpegSize    { get { return new Size(4320, 2880); } }
        public override Size Middle2JpegSize    { get { return new Size(3552, 2368); } }
        public override Size SmallJpegSize      { get { return new Size(2448, 1632); ; } }
        public override Size RawSize            { get { return new Size(4896, 3264); } }
        public override Size MiddleRawSize      { get { return new Size(3672, 2448); } }
        public override Size SmallRawSize       { get { return new Size(2448, 1632); } }
        #endregion

        #region ライブビュー情報
        public override Point FocusCenterPoint  { get { return new Point(-1, -1); } }	//ライブビュー測距領域中心座標
        #endregion

        #region カメラ設定値
        //first
        public override uint	IsoValueL		                    { get { return 64; } }
        public override uint	IsoValueH		                    { get { return 0; } }
        //second
        public override uint	IsoValueH1		                    { get { return 136; } }
        public override uint	IsoValueH2		                    { get { return 144;; } }
        public override uint	IsoValueH3		                    { get { return 152;; } }
        #endregion

        #region ライブビュースクロール
        public override int EvfZoomStepX { get { return 40; } }
        public override int EvfZoomStepY { get { return 70; } }
        #endregion

        #region スペシャルプロパティ
        /// <summary>
        /// Answers come from cached data or live-view state without contacting the camera, and
        /// names not listed return null. Live view exposure simulation is derived from EvfViewType
        /// (1 gives 1, anything else gives 0) rather than from its cached custom function. Aspect
        /// and highlight tone priority return the cached value, which is a boxed int for one word,
        /// the int array for several words, or 0 before any download.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty) {
            case "Live view exposure simulation":	return (EvfViewType == 1) ? 1 : 0;
            case "aspect":							return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
            case "highlight tone priority":			return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
            }
            return null;
        }
        /// <summary>
        /// These are typed views of single-word cached functions. Each returns 0 until the function
        /// has been read, and the cast expects a one-word entry.
        /// </summary>
        public int CFn_AddAaspectRatioInformation{ get {return (int)getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);} }
        public int CFn_MirrorLockup             { get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP); } }
        public int CFn_HighIsoSpeedNoiseReduction { get { return (int)getCastomFuctionValue(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION); } }
        #endregion

        #region カメラ機能設定
        /// <summary>
        /// This does a linear search for the first entry with this ID that already holds data. A
        /// one-word entry is unboxed to its int, so a 4-byte read holding 2 returns 2. Longer
        /// entries return the stored array itself. No match, or no data yet, returns 0, so an
        /// unread setting and a zero setting look the same to callers.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; ++i) {
                if (cfn[i].id == id && cfn[i].value != null) {
                    if (cfn[i].value.Length == 1)		{	return cfn[i].value[0];			}
                    else								{	return cfn[i].value;			}
                }
            }
            return 0;
        }
        /// <summary>
        /// This intercepts the custom-function property so reads come from the local cache, with
        /// param taken as the CFnEx ID. All other property IDs go to the base class.
        /// </summary>
        public override object getProperty(uint propertyID, Int32 param)
        {
            if (propertyID == PropertyIDEx.CameraFunctionSetting) {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            return base.getProperty(propertyID, param);
        }
        /// <summary>
        /// This stores custom-function data arriving from downloadSpaeicalProperty or any other
        /// caller of this override. size is in bytes and is split into 4-byte ints, so size 12
        /// yields three words; bytes past the last whole word are not copied. An ID absent from cfn
        /// is dropped without notice. In every case the base class never sees
        /// CameraFunctionSetting.
        /// </summary>
        public override void setProperty(uint propertyID, Int32 param, IntPtr ptr, Int32 size)
        {
            if (propertyID == PropertyIDEx.CameraFunctionSetting) {
                string access = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; ++i) {
                    if (cfn[i].id == id) {
                        //IntPtrから値を設定
                        if (cfn[i].value == null || cfn[i].value.Length != size/4) { cfn[i].value = new int[size/4]; }
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != ""){   access = cfn[i].access; }
                        break;
                    }
                }
                // The notification carries the value read back through getProperty, which is the
                // freshly stored entry in its boxed-int-or-array form. It is skipped for unnamed
                // entries.
                if (access != string.Empty) {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }
        #endregion

        #region スペシャルプロパティとカメラプロパティの処理
        /// <summary>
        /// Each named case refreshes one custom function from the camera and returns the EDSDK
        /// result. IsButtonSwapAFON instead reads two cached functions and returns a code. Unknown
        /// names return EDS_ERR_OK without doing anything.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty) {
            case "Live view exposure simulation":	return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION);
            case "aspect":							return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
            case "mirrorup":						return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.MIRROR_LOCKUP);
            case "highlight tone priority":			return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
            case "bracketing sequence":				return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.BRACKETING_SEQUENCE);
            case "number of bracketed shots":		return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
            case "IsButtonSwapAFON": {
                // The first match wins here. A SHUTTER_BUTTON_AF_ON_BUTTON value of 1 or 4 returns
                // 0x40001u whatever the second setting holds. Otherwise a nonzero
                // AF_ON_AE_LOCK_BUTTON_SWITCH returns 0x40002u, and 0 gives 0. Both values come
                // from the cache, so before they are read both are 0 and the result is 0.
                int button = (int)getCastomFuctionValue(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON);
                if (button == 1 || button == 4) { return 0x40001u; }	//AFボタン無効
                button = (int)getCastomFuctionValue(CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH);
                return (button != 0)?0x40002u:0u;	//AE-LOCKボタン無効
            }
            default:
                return EDSDK.EDS_ERR_OK;
            }
        }
        /// <summary>
        /// For three names, the caller's data goes straight to the camera and the EDSDK result is
        /// returned. The cache is not updated here, so SpecialProperty keeps the old value until
        /// the function is downloaded again. Other names return EDS_ERR_OK without writing
        /// anything.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, Object data)
        {
            switch (specialProperty) {
            case "Live view exposure simulation":	return uploadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION, size, data);
            case "aspect":							return uploadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
            case "mirrorup":						return uploadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.MIRROR_LOCKUP, size, data);
            default:
                return EDSDK.EDS_ERR_OK;
            }
        }
        /// <summary>
        /// This is a two-step read. EdsGetPropertySize gives the byte count, an unmanaged buffer of
        /// that size receives EdsGetPropertyData, and the bytes go through setProperty so the cache
        /// update and notification follow. The buffer is freed whether or not the data read
        /// succeeded, and the first failing EDSDK error is returned.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, Int32 param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK) { err = EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out dataType, out size); }
            if (err == EDSDK.EDS_ERR_OK) {
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, size, ptr);
                if (err == EDSDK.EDS_ERR_OK) { setProperty(propertyID, param, ptr, size); }
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }
        /// <summary>
        /// This passes data and size unchanged to EdsSetPropertyData for this.Camera and returns
        /// the error code as is.
        /// </summary>
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, Int32 param, int size, Object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK) { err = EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data); }
            return err;
        }
        #endregion
    }
}
