/*
 * Describes one camera model to shared code by overriding CameraModel members, and caches that
 * camera's custom-function values. Almost every property returns a fixed constant: capability
 * flags, type codes, image sizes, ISO limits and a date range. The custom-function part works on
 * the cfn table. DownloadSpecialProperty reads a value from the camera through EDSDK and passes
 * the buffer to this class's own setProperty. setProperty stores the value as ints and raises
 * SpecialPropertyChanged for labelled entries. SpecialProperty and getProperty then read the
 * cache, and UploadSpecialProperty writes to the camera directly. An entry must be downloaded or
 * set before any read returns something other than 0.
 */
using System;
using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// Apart from the inherited members and the cfn cache, instances hold no state, and every
    /// getter in the class returns a constant except IsMirrorUp.
    /// </summary>
    class CameraModelK421 : CameraModel
    {
        #region 機能対応判別フラグ

        /// <summary>
        /// Each flag in this region returns the same value on every call, so editing one changes
        /// behaviour only for instances of this model.
        /// </summary>
        public override bool IsSupportPowerZoom
        { get { return true; } }

        /// <summary>
        /// This is the only flag here that is computed from current settings rather than fixed, and
        /// it is evaluated apart from IsMirrorLess even though that flag reports true.
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                // Both inherited values are read on every call. For example, MirrorUpSetting 1
                // with EvfOutputDevice 0 gives true, while any nonzero EvfOutputDevice gives false
                // whatever the mirror setting.
                return MirrorUpSetting != 0 && EvfOutputDevice == 0;
            }
        }

        public override bool IsSupportPictureStyleAuto
        { get { return true; } }

        /// <summary>
        /// EU3 is reported as supported while IsSupportEU1 further down returns false; each flag is
        /// answered on its own, with no check tying the two together.
        /// </summary>
        public override bool IsSupportEU3
        { get { return true; } }

        public override bool IsSupportClarity
        { get { return true; } }

        public override bool IsAfterEC412
        { get { return true; } }

        public override bool IsMirrorLess
        { get { return true; } }

        public override bool IsSetMovieIcon
        {
            get { return true; }
        }

        /// <summary>
        /// General strobe settings are enabled here and by IsSupportStroboSetting2, while the
        /// wireless and pop-up variants below are disabled.
        /// </summary>
        public override bool IsSupportStroboSetting
        { get { return true; } }

        public override bool IsSupportStroboWirelessSetting
        { get { return false; } }

        public override bool IsSupportStroboPopup
        { get { return false; } }

        public override bool IsSupportPictureStyleDescDef
        { get { return true; } }

        public override bool IsSupportWorldtime
        { get { return true; } }

        public override bool IsSupportLvMeteringModeSetting
        { get { return true; } }

        public override bool IsSupportRemoteSelfTimerShooting
        { get { return true; } }

        public override bool IsSupportStroboSetting2
        { get { return true; } }

        public override bool IsSupportEFS
        { get { return false; } }

        public override bool IsSupportRemoteIntervalTimer
        { get { return false; } }

        public override bool IsSupportGpsLogger
        { get { return false; } }

        public override bool IsSupportSelnevelLog
        {
            get { return true; }
        }

        public override bool IsSupportCotinusAF
        { get { return true; } }
        #endregion

        #region 機種帖依存データ
        public override Point FocusCenterPoint
        {
            get
            {
                return new Point(-1, -1);
            }
        }

        /// <summary>
        /// Each TypeOf value is a fixed selector code. Nothing in this class reads or checks these
        /// numbers, so their meaning is decided wherever they are consumed.
        /// </summary>
        public override int TypeOfWFT
        { get { return 5; } }

        public override int TypeOfRelease
        { get { return 2; } }

        public override int TypeOfMovieControl
        { get { return 2; } }

        public override int TypeOfMovieParam
        { get { return 1; } }

        public override int TypeOfMovieFrame
        { get { return 1; } }

        public override int TypeOfEvfAFString
        { get { return 1; } }

        public override int TypeOfViewTypeSelect
        { get { return 3; } }

        public override int TypeOfZoomRect
        { get { return 1; } }

        public override int TypeOfAEModeIcon
        { get { return 1; } }

        public override int TypeOfPictureStyleDescDefault
        { get { return 1; } }

        public override int EvfZoomStepX
        { get { return 64; } }

        public override int EvfZoomStepY
        { get { return 64; } }

        public override bool IsSupportDirectTransder	///< ダイレクト転送機能の存在
        {
            get
            { return true; }
        }

        // 対応ムービー撮影項目フラグ
        public override bool IsSupportMovie
        { get { return true; } }

        /// <summary>
        /// The movie flags in this group all return true and do not depend on any current setting.
        /// </summary>
        public override bool IsSupportVirtualMovieCtrl
        { get { return true; } }

        public override bool IsSupportAspect
        { get { return true; } }

        public override bool IsSupportBulb
        { get { return true; } }

        // 対応EU1判別フラグ
        public override bool IsSupportEU1
        {
            // Reported false even though IsSupportEU3 returns true.
            get { return false; }
        }

        // 対応マニュアル機能の追加(EU2)
        public override bool IsSupportImageModeLvAutoOff
        { get { return false; } }

        #endregion

        #region 機種帖依存データ（構成設定系）

        /// <summary>著作権情報表示タイプ取得</summary>
        public override int TypeOfCopyright
        { get { return 2; } }

        /// <summary>AFフレームの切り替え段階取得</summary>
        public override int TypeOfAFSelectFocusArea
        { get { return 1; } }

        /// <summary>ミラーアップ撮影段階</summary>
        public override int TypeOfMirrorUpSetting
        { get { return 1; } }

        /// <summary>ハイライトトーン優先取得</summary>
        public override int TypeOfHighLightTonePriority
        { get { return 1; } }

        /// <summary>アスペクト情報取得</summary>
        public override int TypeOfAspectData
        { get { return 2; } }

        /// <summary>ヒストグラム情報取得</summary>
        public override int TypeOfHistogram
        { get { return 1; } }

        /// <summary>動画M撮影ヒストグラム情報取得</summary>
        public override int TypeOfHistogramDisp_MovieManual
        { get { return 1; } }

        /// <summary>マルチアスペクト時の画像アスペクト情報取得</summary>
        public override int TypeOfMultiAspectLvImage
        { get { return 1; } }

        /// <summary>AF作動中取得</summary>
        public override int TypeOfEvfAFLive_String
        { get { return 2; } }

        /// <summary>とりなおしシーケンス可否</summary>
        public override int TypeOfAFButtonSwapMssage
        { get { return 1; } }

        /// <summary>LVズーム機能取得</summary>
        public override int TypeOfLvZoom
        { get { return 2; } }

        /// <summary>WBオート管理種情報取得</summary>
        public override int TypeOfWB_AutoKind
        { get { return 1; } }

        /// <summary>RAW動画取得</summary>
        public override int TypeOfMovieRaw
        { get { return 2; } }

        /// <summary>温度警告</summary>
        public override int TypeOfTempWarning
        { get { return 1; } }

        /// <summary>動画4K HQモード情報取得</summary>
        public override int TypeOfMovie4KHQMode
        { get { return 1; } }

        /// <summary>動画クロップモード取得</summary>
        public override int TypeOfMovieCropMode
        { get { return 1; } }
        #endregion

        #region 対応写真撮影項目フラグ

        // 対応写真撮影項目フラグ
        public override bool IsSupportMeteringTvAv
        { get { return true; } }

        /// <summary>
        /// The photo-shooting flags below are constants and do not look at lens, mode or card
        /// state.
        /// </summary>
        public override bool IsExposureComp2Step
        { get { return false; } }

        public override bool IsSupportDevelopParam
        { get { return false; } }

        // 対応写真撮影項目フラグ
        public override bool IsSupportPictureStyle
        { get { return true; } }

        public override bool IsSupportCustomWB
        { get { return false; } }

        public override bool IsSupportColorMatrix
        { get { return false; } }

        public override bool IsSupportJpegQuality
        { get { return false; } }

        public override bool IsSupportWhiteBalanceShift
        { get { return true; } }

        public override bool IsSupportManualWhiteBalance
        { get { return true; } }

        public override bool IsDriveModeLowIcon
        { get { return false; } }

        /// <summary>
        /// An int index rather than a flag, and it sits among the bool members of this region.
        /// </summary>
        public override int selfTimerIconIndex
        { get { return 3; } }
        #endregion

        public override bool IsSupportOwnerName
        { get { return true; } }

        public override bool IsSupportDateTime
        { get { return true; } }

        public override bool IsSupportFormatCard
        { get { return false; } }

        public override bool IsSupportPersonalFunction
        { get { return false; } }

        public override bool IsSupportLiveView
        { get { return true; } }

        public override bool IsSupportLensAdjust
        { get { return true; } }

        public override bool IsSupportFirmwareVersion
        { get { return true; } }

        // 転送時にキャプションを付けられるかの有無
        public override bool IsSupportTransferCaption
        {
            get { return true; }
        }

        public override bool IsSupportAEB
        {
            get { return true; }
        }

        public override bool IsSupportAEBType
        {
            get { return true; }
        }

        public override bool IsSupportAfExecuteMode
        { get { return true; } }

        /// <summary>
        /// Enables the mirror-up setting whose current value IsMirrorUp reads through
        /// MirrorUpSetting.
        /// </summary>
        public override bool IsSupportMirrorUpSetting
        { get { return true; } }

        public override bool IsSupportImageModeLvSetting
        { get { return true; } }

        /// <summary>
        /// Returns true on every call; nothing in this class checks a particular download before
        /// answering.
        /// </summary>
        public override bool IsSupportPartialDownloadEx
        {
            get { return true; }
        }

        // PCHDDCapacityを取得前にAutoPlay状態であるかチェックするかどうか
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get { return true; }
        }

        //EVF終了をQT送信時か、SetCapacity送信時かどちらのタイミングで行うとよいかを返す
        //もしSyncEndLiveViewがtrueならば、QT送信前にEvfModeを解除(Sync実行)する
        //false場合は、QT送信後、かつSetCapacity送信前
        public override bool IsSupportSyncEndLiveView
        {
            get { return true; }
        }

        /// <summary>
        /// The remaining capability flags up to IsSupportLvQualitySetting are fixed answers as
        /// well, each returning true or false on every call.
        /// </summary>
        public override bool IsSupportRating
        {
            get { return true; }
        }

        // 未対応表示情報設定サポート
        public override bool IsSupportDispInfo
        { get { return true; } }

        public override bool IsSupportAudioLevel
        { get { return true; } }
        public override bool IsSupportHDRSetting
        { get { return true; } }

        /// <summary> AFOperationSetting取得対応の有無を返す </summary>
        public override bool IsSupportAFOperationSetting
        { get { return true; } }

        /// <summary>フォーカスBKTフラグ取得 </summary>
        public override bool IsSupportFocusBKTSetting
        { get { return true; } }

        /// <summary>全スケール表示フラグ </summary>
        public override bool IsSupportAllExpSimOFF
        { get { return true; } }

        /// <summary> ローリング/ピッチレベル対応の有無を返す </summary>
        public override bool IsSupportRollingPitchingLevel
        { get { return true; } }

        /// <summary>LCD表示装置データ </summary>
        public override bool IsSupportImageClipingRect
        { get { return true; } }

        /// <summary>動画カメラの場合:動画でのサーボAF設定</summary>
        public override bool IsSupportMovieServoAF
        { get { return true; } }

        /// <summary>ISO SpeedのAttenuator取得</summary>
        public override bool IsSupportAttenuator
        { get { return true; } }

        public override bool IsSupportMultiTvAF
        { get { return true; } }

        //領域指定AEチェック
        public override bool IsSupportPSEdit
        { get { return false; } }

        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }

        public override bool IsSupportBulbTimer
        {
            get { return true; }
        }

        public override bool IsSupportIPTC
        {
            get { return true; }
        }

        public override bool IsSupportENST
        {
            get { return true; }
        }

        public override bool IsSupportMovieHFRSetting
        {
            get { return true; }
        }

        public override bool IsSupportShutterType
        { get { return true; } }

        public override bool IsSupportLvQualitySetting
        { get { return true; } }

        #region 機種情報

        /// <summary>最大ブラケット撮影値</summary>
        public override uint MaxBracketValue
        { get { return 3; } }

        /// <summary>写真の最大撮影日時情報</summary>
        public override System.DateTime MaxDate
        {
            // A new DateTime is built on each read. DateTime is a value type, so a caller cannot
            // change this bound through the value it receives.
            get
            {
                // The upper bound is inclusive down to the last second of the year.
                return new System.DateTime(2050, 12, 31, 23, 59, 59);
            }
        }


        /// <summary>写真の最小撮影日時情報</summary>
        public override System.DateTime MinDate
        {
            // Forms the lower end of the range whose upper end is MaxDate, and it is also rebuilt
            // on every read.
            get
            {
                return new System.DateTime(2020, 1, 1, 0, 0, 0);
            }
        }

        /// <summary>最大バッテリー残量</summary>
        public override int BatterySegment
        { get { return 4; } }


        /// <summary>画像サイズ取得(L)</summary>
        public override Size LargeJpegSize
        { get { return new Size(8192, 5464); } }

        /// <summary>画像サイズ取得(M)</summary>
        public override Size MiddleJpegSize
        { get { return new Size(5808, 3872); } }

        /// <summary>画像サイズ取得(M1) </summary>
        public override Size Middle1JpegSize
        { get { return new Size(0, 0); } }

        /// <summary>画像サイズ取得(M2) </summary>
        public override Size Middle2JpegSize
        { get { return new Size(0, 0); } }

        /// <summary>画像サイズ取得(S) </summary>
        public override Size SmallJpegSize
        { get { return new Size(4176, 2784); } }

        /// <summary>画像サイズ取得(S2) </summary>
        public override Size Small2JpegSize
        { get { return new Size(2400, 1600); } }


        /// <summary>RAW画像サイズ取得(RAW)</summary>
        public override Size RawSize
        { get { return new Size(8192, 5464); } }

        /// <summary>RAW画像サイズ取得(MRAW)</summary> 
        public override Size MiddleRawSize
        { get { return new Size(0, 0); } }

        /// <summary>RAW画像サイズ取得(SRAW)</summary> 
        public override Size SmallRawSize
        { get { return new Size(0, 0); } }



        // ISO値
        public override uint IsoValueL
        { get { return 64; } }

        /// <summary>
        /// Upper ISO value, paired with IsoValueL. The extended values IsoValueH1 and IsoValueH2
        /// below both return 0.
        /// </summary>
        public override uint IsoValueH
        { get { return 152; } }

        public override uint IsoValueH1
        { get { return 0; } }

        public override uint IsoValueH2
        { get { return 0; } }

        /// <summary>CFスロットのBootLabel</summary>
        public override string VolumeLabelSlot1
        { get { return "CFe:"; } }

        /// <summary>SDスロットのBootLabel</summary>
        public override string VolumeLabelSlot2
        { get { return "SD:"; } }

        #endregion

        /// <summary> AF実行中のピント位置、とりなおし準備緑色(RGB) </summary>
        public override Color colorJustFocusQuickAf
        { get { return Color.FromArgb(0, 170, 0); } }

        /// <summary>
        /// Looks up a cached custom-function value by name. Only four names are mapped: "aspect",
        /// "bracketing sequence", "number of bracketed shots" and "expLevelInc".
        /// </summary>
        override public object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return (getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION));
                case "bracketing sequence":
                    return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                // Any other name gives null, including "iptc", even though an "iptc" entry is
                // cached. A known name whose value has not arrived gives 0 instead.
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Searches cfn in order and uses the first entry whose id matches and whose value has been
        /// received. With 4 bytes stored the array has one int, which is returned boxed; with 16
        /// bytes the int[4] itself is returned. If nothing matches, the result is a boxed 0, so a
        /// stored 0 and a missing value look the same to the caller.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    if (cfn[i].value.Length == 1)
                    {
                        // A single int is returned alone rather than as a one-element array, so
                        // callers must handle both shapes.
                        return cfn[i].value[0];
                    }
                    // This is the cached array itself, not a copy, so a caller that writes into it
                    // changes the stored value. An array of length 0, stored when fewer than 4
                    // bytes arrived, is also returned here.
                    return cfn[i].value;
                }
            }
            return 0;
        }
        /// <summary>
        /// Reports whether any data has been stored for the id, including a zero-length array. It
        /// does not check what the value is.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For the custom-function property, the param value is treated as a CFnEx id. Casting an
        /// int to an enum does not check it, so an id missing from cfn simply yields 0.
        /// </summary>
        override public object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDKLib.EDSDK.PropID_CFn)
            {
                CFnEx cfnId = (CFnEx)param;
                return getCastomFuctionValue(cfnId);
            }
            else
            {
                // Every other property ID goes to the base class, so this override changes only
                // custom-function reads.
                return base.getProperty(propertyID, param);
            }
        }

        /// <summary>
        /// Custom-function data from any caller, including downloadSpaeicalProperty, is stored here
        /// into the matching cfn entry, and this method may raise SpecialPropertyChanged. Other
        /// property IDs pass straight to the base class.
        /// </summary>
        override public void setProperty(uint propertyID, int param, System.IntPtr ptr, int size)
        {
            if (propertyID == EDSDKLib.EDSDK.PropID_CFn)
            {
                // An empty label means no notification is raised. It becomes non-empty only when
                // the matched entry has an access label.
                String event_label = string.Empty;
                CFnEx cfnId = (CFnEx)param;
                // The ids in cfn are all distinct, so at most one entry is updated, and the break
                // stops the scan at the first match.
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == cfnId)
                    {
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            // The array is created on the first value received for this entry,
                            // with length size/4 because the camera data is read as 32-bit
                            // ints. For example, 16 bytes gives 4 ints. Later calls reuse that
                            // array only when size/4 matches its length; otherwise a new array of
                            // the new length replaces it.
                            cfn[i].value = new int[size / 4];
                        }
                        // Because size/4 uses integer division, any bytes beyond a multiple of 4
                        // are not copied. For example, size 10 copies 2 ints, which is 8 bytes.
                        // The copy finishes before the caller frees the unmanaged buffer.
                        System.Runtime.InteropServices.Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        // Only four of the sixteen entries carry a label: the two bracketing
                        // entries, "aspect" and "iptc".
                        if (cfn[i].access != "")
                        {
                            event_label = cfn[i].access;
                        }
                        break;
                    }
                }
                // No event is raised when no entry matched cfnId or the matched entry has no
                // label. In the first case nothing is stored either.
                if (event_label != string.Empty)
                {
                    // The event carries the label, the raw byte size and the value read back
                    // through getProperty. So a 4-byte value arrives as a boxed int and longer
                    // data arrives as int[].
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(event_label, size, getProperty(propertyID, param)));
                }
                return; // Special PropertyはEDSDKのハンドルと無関係なので、以降の処理はしない
            }
            // Reached only for property IDs other than the custom-function ID.
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// This is a mutable struct. Assigning cfn[i].value changes the array element in place, but
        /// copying an entry into a local and assigning there would change only the copy.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
            /// <summary>
            /// A new entry has no label and a null value, so reads return 0 until data arrives and
            /// setProperty raises no event for it.
            /// </summary>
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

        /// <summary>
        /// The cache of custom functions this model tracks. It is an instance field, so each model
        /// object has its own values. Every value starts as null, and each label is used both as
        /// the event name and as the name handled by the special-property methods.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[] { 
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
            new CustomFunction(CFnEx.SAFETY_SHIFT),
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),	// 部分設定必須
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc"),
        };

        /// <summary>
        /// Refreshes a cached entry from the camera. "expLevelInc" can be read through
        /// SpecialProperty but is not listed here, so its value changes only when setProperty
        /// receives it from some other caller.
        /// </summary>
        override public uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview":
                    // The two button-swap names return 0 without contacting the camera or changing
                    // the cache.
                    return (0);
                case "IsButtonSwapAFON":
                    return (0);
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION);
                default:
                    break;
            }
            // Unknown names also return 0, just as the button-swap names do.
            return (0);
        }

        /// <summary>
        /// Sends caller-supplied data to the camera for "aspect" or "iptc" only. The cfn cache is
        /// not updated, so SpecialProperty keeps returning the old value until a later download.
        /// </summary>
        override public uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
                default:
                    break;
            }
            // Any other name sends nothing to the camera and returns 0.
            return (0);
        }

        /// <summary>
        /// First asks the camera for the data size, then reads that many bytes into an unmanaged
        /// buffer, then passes the buffer to setProperty. The code of the first failing step is
        /// returned, or the code from the final read.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = 0;
            int size = 0;
            EDSDKLib.EDSDK.EdsDataType type = EDSDKLib.EDSDK.EdsDataType.Unknown;

            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                // The size reported here decides both the buffer length and how many ints
                // setProperty stores.
                err = EDSDKLib.EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }

            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                // Allocated only after the size query succeeded, so a failed query leaves nothing
                // to free.
                System.IntPtr prop_ref = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
                err = EDSDKLib.EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, prop_ref);
                if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                {
                    // Going through setProperty means a download updates the cache and raises the
                    // event the same way as any other custom-function update.
                    setProperty(propertyID, param, prop_ref, size);
                }
                // Freed whether the read succeeded or not. setProperty has already copied what it
                // needs, so nothing refers to this buffer afterwards.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(prop_ref);
            }
            return (err);
        }

        /// <summary>
        /// Passes data and size straight to EdsSetPropertyData with no conversion, and returns its
        /// error code. specialProperty is not used in the call.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = 0;
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                err = EDSDKLib.EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return (err);
        }
    }
}
