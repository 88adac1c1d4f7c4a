/*
 * Describes a second camera model with fixed capability answers and image sizes, a few answers
 * gated on FirmVersionNum, and a cfn cache of custom-function settings. setProperty decodes
 * buffers from downloadSpaeicalProperty into cfn and notifies for named entries. getProperty,
 * SpecialProperty, IsMirrorUp and the CFn_ properties read the cache through
 * getCastomFuctionValue. Two button-swap queries in DownloadSpecialProperty inspect single words
 * of the multi-word CUSTOM_CONTROLS entry instead of calling the camera. StroboPriorityItem at the
 * end is a separate holder pairing a property ID with a priority.
 */
using System;
using EDSDKLib;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
    class CameraModelK250 : CameraModel
    {
        #region カスタム機能（個別設定プロパティ）
        /// <summary>
        /// One cached custom function holds its ID, a notification name (empty for none) and the
        /// raw 4-byte words, which stay null until first written. Because it is a struct inside an
        /// array, it is updated through cfn[i] directly; a local copy would not carry changes back.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx	id;
            public string	access;
            public int[]	value;
            public CustomFunction(CFnEx id)
            {
                this.id     = id;
                this.access = "";
                this.value  = null;
            }
            /// <summary>
            /// The access name set here is what listeners receive when this entry changes, and it
            /// matches the case labels of DownloadSpecialProperty.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id     = id;
                this.access = access;
                this.value  = null;
            }
        }
        /// <summary>
        /// This table lists the custom functions cached for this model, and writes match the first
        /// entry with the ID. Four entries have names and so raise change notifications.
        /// CUSTOM_CONTROLS has no name and is read as a word array by the button-swap cases.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]
        {
            new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ),
            new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ),
            new CustomFunction( CFnEx.SET_ISO_SPEED_RANGE ),
            new CustomFunction( CFnEx.BRACKETING_AUTO_CANCEL ),
            new CustomFunction( CFnEx.BRACKETING_SEQUENCE ),
            new CustomFunction( CFnEx.SAFETY_SHIFT ),
            new CustomFunction( CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE ),
            new CustomFunction( CFnEx.LONG_EXP_NOISE_REDUCTION ),
            new CustomFunction( CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION ),
            new CustomFunction( CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority" ),
            new CustomFunction( CFnEx.AI_SERVO_TRACKING_SENSITIVITY ),
            new CustomFunction( CFnEx.AI_SERVO_1ST_2ND_IMG_PRIORITY ),
            new CustomFunction( CFnEx.AI_SERVO_AF_TRACKING_METHOD ),
            new CustomFunction( CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE ),
            new CustomFunction( CFnEx.AF_MICROADJUSTMENT ),
            new CustomFunction( CFnEx.SELECT_AF_AREA_SELEC_MODE, "select af area selec mode" ),
            new CustomFunction( CFnEx.MANUAL_AF_PT_SELECT_PATTERN ),
            new CustomFunction( CFnEx.DISPLAY_SUPERIMPOSE ),
            new CustomFunction( CFnEx.DISPLAY_AF_POINTS_POSITION ),
            new CustomFunction( CFnEx.AF_ASSIST_BEAM_FIRING ),
            new CustomFunction( CFnEx.ORIENTATION_LINKED_AF_POINT ),
            new CustomFunction( CFnEx.MIRROR_LOCKUP, "mirrorup" ),
            new CustomFunction( CFnEx.CUSTOM_CONTROLS ),
            new CustomFunction( CFnEx.DIAL_DIRECTION_DURING_TV_AV ),
            new CustomFunction( CFnEx.ADD_ORIGINAL_DECISION_DATA ),
            new CustomFunction( CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect" ),
        };
        #endregion

        #region カメラ情報
        /// <summary>
        /// This reads the cached mirror-lockup word, so it stays false until that function has been
        /// downloaded. It also requires EvfOutputDevice to be 0, and the int cast expects a single
        /// word.
        /// </summary>
        public override bool IsMirrorUp			                        { get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP)!=0 && EvfOutputDevice == 0; } }
        #endregion

        #region カメラ機能情報
        /// <summary>
        /// These are constant answers for this model; only the world-time, rating and MinDate
        /// members below vary, through FirmVersionNum.
        /// </summary>
        public override bool IsSupportStroboSetting                     { get { return true; } }
        public override bool IsSupportStroboWirelessSetting             { get { return false;} }
        public override bool IsSupportStroboPopup                       { get { return true;} }
        public override bool IsSupportPictureStyleDescDef               { get { return true; } }
        public override Point FocusCenterPoint                          { get { return new Point(-1, -1); } }
        public override int TypeOfWFT                                   { get { return 5; } }
        public override int TypeOfRelease                               { get { return 2; } }
        public override int TypeOfMovieControl                          { get { return 2; } }
        public override int TypeOfMovieParam                            { get { return 1; } }
        public override int TypeOfViewTypeSelect                        { get { return 1; } }
        public override int EvfZoomStepX                                { get { return 68; } }
        public override int EvfZoomStepY                                { get { return 70; } }
        public override bool IsSupportDirectTransder                    { get { return false;} }
        public override bool IsSupportMovie                             { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl                  { get { return true; } }
        public override bool IsSupportAspect                            { get { return true; } }
        public override bool IsSupportBulb                              { get { return true; } }
        public override bool IsSupportEU1                               { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff                { get { return false; } }
        public override int TypeOfCopyright                             { get { return 2; } }
        public override bool IsSupportMeteringTvAv                      { get { return true; } }
        public override bool IsExposureComp2Step                        { get { return false; } }
        public override bool IsSupportMyMenu                            { get { return true; } }
        public override bool IsSupportDevelopParam                      { get { return false; } }
        public override bool IsSupportPictureStyle                      { get { return true; } }
        public override bool IsSupportCustomWB                          { get { return false; } }
        public override bool IsSupportColorMatrix                       { get { return false; } }
        public override bool IsSupportJpegQuality                       { get { return false; } }
        public override bool IsSupportWhiteBalanceShift                 { get { return true; } }
        public override bool IsSupportManualWhiteBalance                { get { return true; } }
        public override bool IsDriveModeLowIcon                         { get { return false; } }
        public override int selfTimerIconIndex                          { get { return 3; } }
        public override bool IsSupportOwnerName                         { get { return true; } }
        public override bool IsSupportDateTime                          { get { return true; } }
        public override bool IsSupportFormatCard                        { get { return false; } }
        public override bool IsSupportPersonalFunction                  { get { return false; } }
        public override bool IsSupportLiveView                          { get { return true; } }
        public override bool IsSupportLensAdjust                        { get { return true; } }
        public override bool IsSupportFirmwareVersion                   { get { return true; } }
        public override bool IsSupportTransferCaption                   { get { return true; } }
        public override bool IsSupportAEB                               { get { return true; } }
        public override bool IsSupportAfExecuteMode                     { get { return true; } }
        public override bool IsSupportMirrorUpSetting                   { get { return true; } }
        public override bool IsSupportImageModeLvSetting                { get { return true; } }
        public override bool IsSupportPartialDownloadEx                 { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock           { get { return true; } }
        public override bool IsSupportSyncEndLiveView                   { get { return true; } }
        /// <summary>
        /// This is gated on firmware: FirmVersionNum 199 gives false, and 200 or more gives true.
        /// IsSupportRating uses the same threshold.
        /// </summary>
        public override bool IsSupportWorldtime                         { get { return FirmVersionNum >= 200; } }
        public override bool IsSupportRating                            { get { return FirmVersionNum >= 200; } }
        public override uint MaxBracketValue                            { get { return 3; } }
        public override DateTime MaxDate                                { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        /// <summary>
        /// The lower year bound switches on the same FirmVersionNum &gt;= 200 test and picks the
        /// later year for firmware at or above it.
        /// </summary>
        public override DateTime MinDate                                { get { return new DateTime(FirmVersionNum >= 200?2012: 2009, 1, 1, 0, 0, 0); } }
        public override int BatterySegment                              { get { return 4; } }
        #endregion

        #region 画像サイズ
        /// <summary>
        /// Sizes are width by height in pixels and all 3:2, for example 5184/3456 = 1.5 and
        /// 3888/2592 = 1.5. This model fills MiddleJpegSize and reports 0 by 0 for the Middle1 and
        /// Middle2 sizes.
        /// </summary>
        public override Size LargeJpegSize          { get { return new Size(5184, 3456); } }
        public override Size MiddleJpegSize         { get { return new Size(3456, 2304); } }
        public override Size Middle1JpegSize        { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize        { get { return new Size(0, 0); } }
        public override Size SmallJpegSize          { get { return new Size(2592, 1728); } }
        public override Size RawSize                { get { return new Size(5184, 3456); } }
        public override Size MiddleRawSize          { get { return new Size(3888, 2592); } }
        public override Size SmallRawSize           { get { return new Size(2592, 1728); } }
        #endregion

        #region カメラ設定値
        //first
        public override uint IsoValueL              { get { return 0; } }
        public override uint IsoValueH              { get { return 128; } }
        //second
        public override uint IsoValueH1             { get { return 0; } }
        public override uint IsoValueH2             { get { return 0; } }
        #endregion

        #region スペシャルプロパティ
        /// <summary>
        /// Answers come from the cache or live-view state without contacting the camera, and
        /// unknown names give null. Exposure simulation reflects EvfViewType (1 gives 1, otherwise
        /// 0), and this model has no cfn entry for it.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty) {
            case "aspect":							return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
            case "highlight tone priority":			return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
            case "Live view exposure simulation":	return (EvfViewType == 1)?1:0;
            case "select af area selec mode":		return getCastomFuctionValue(CFnEx.SELECT_AF_AREA_SELEC_MODE);
            }
            return null;
        }
        /// <summary>
        /// These are single-word views of the cache and return 0 until the function has been read.
        /// </summary>
        public int CFn_MirrorLockup             { get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP); } }
        public int CFn_HighIsoSpeedNoiseReduction { get { return (int)getCastomFuctionValue(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION); } }
        #endregion

        #region カメラ機能設定
        /// <summary>
        /// The first entry with the ID and data wins. One word comes back as a boxed int, several
        /// words as the stored array, and an unread or unknown ID as 0.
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
        /// CameraFunctionSetting reads are served from cfn with param as the CFnEx ID; every other
        /// property goes to the base class.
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
        /// The receiving array is sized from the first write with size/4 words and sized again when
        /// a later write has another size.
        /// </summary>
        public override void setProperty(uint propertyID, Int32 param, IntPtr ptr, Int32 size)
        {
            // Bytes are copied as size/4 ints, so size 32 gives eight words, enough for the word-7
            // read in DownloadSpecialProperty. An ID not in cfn is discarded, and the base class
            // is never called for this property.
            if (propertyID == PropertyIDEx.CameraFunctionSetting) {
                string access = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; ++i) {
                    if (cfn[i].id == id) {
                        //IntPtrから値を設定
                        if (cfn[i].value == null || cfn[i].value.Length != size/4) { cfn[i].value = new int[size/4]; }
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        // Only named entries set access, so writes to CUSTOM_CONTROLS and other
                        // unnamed entries stay silent.
                        if (cfn[i].access != ""){   access = cfn[i].access; }
                        break;
                    }
                }
                if (access != string.Empty) {
                    // Listeners get the special-property name, the byte size and the stored value
                    // re-read through getProperty.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }
        #endregion

        #region スペシャルプロパティとカメラプロパティの処理
        /// <summary>
        /// Named cases refresh one custom function from the camera and return the EDSDK error. The
        /// two IsButtonSwap cases only inspect cached CUSTOM_CONTROLS words and return 0x40001u
        /// when the chosen word is nonzero, otherwise EDS_ERR_OK. Unknown names return EDS_ERR_OK.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty) {
            case "aspect":					    return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
            case "mirrorup":					return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.MIRROR_LOCKUP);
            case "highlight tone priority":		return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
            case "select af area selec mode":	return downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.SELECT_AF_AREA_SELEC_MODE);
            case "IsButtonSwapDepthOfFieldPreview":{
                uint err = EDSDK.EDS_ERR_OK;
                // If CUSTOM_CONTROLS has not been downloaded or holds one word, the lookup returns
                // a boxed int, which this cast turns into null, so the null check skips it.
                int[] func = getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) as int[];
                if (func != null) {
                    // Word 7 is the eighth int, so this expects the cached CUSTOM_CONTROLS array
                    // to hold at least eight words (32 bytes).
                    if (func[7] != 0) { err = 0x40001u; }	//被写界深度プレビューボタン無効
                }
                return err;
            }
            case "IsButtonSwapAFON": {
                uint err = EDSDK.EDS_ERR_OK;
                // This follows the same pattern on word 3. A cached array whose fourth int is 1
                // yields 0x40001u, and a zero there yields EDS_ERR_OK.
                int[] func = getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) as int[];
                if (func != null) {
                    if (func[3] != 0) { err = 0x40001u; }	//AFボタン無効
                }
                return err;
            }
            default:
                return EDSDK.EDS_ERR_OK;
            }
        }
        /// <summary>
        /// Aspect or mirrorup data is written straight to the camera through uploadSpecialProperty,
        /// and the cache is not touched. Other names return EDS_ERR_OK without writing.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, Object data)
        {
            switch (specialProperty) {
            case "aspect":						return uploadSpecialProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
            case "mirrorup":					return uploadSpecialProperty(specialProperty, PropertyIDEx.CameraFunctionSetting, (int)CFnEx.MIRROR_LOCKUP, size, data);
            default:
                return EDSDK.EDS_ERR_OK;
            }
        }
        /// <summary>
        /// This gets the byte size, reads into an unmanaged buffer of that size, and hands the
        /// buffer to setProperty to cache and notify. The buffer is freed after either outcome of
        /// the data read, and the first EDSDK error is returned.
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
        /// This forwards data and size to EdsSetPropertyData unchanged and returns its error code.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, Int32 param, int size, Object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK) { err = EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data); }
            return err;
        }
        #endregion
    }
    /// <summary>
    /// A plain pair of a property ID and an integer priority; both fields are public and are set by
    /// the constructor.
    /// </summary>
    public class StroboPriorityItem
    {
        public uint propID;
        public int priority;

        public StroboPriorityItem(uint propID, int priority)
        {
            this.propID = propID;
            this.priority = priority;
        }
    }
}
