/*
 * Describes one camera model to the rest of the program by overriding CameraModel. Most members
 * are fixed feature flags, property-description type codes, image sizes, ISO values, card labels
 * and date limits. The one piece of runtime state is the cfn table, a cache of custom-function
 * values. setProperty fills a cfn entry from an unmanaged buffer when called with PropID_CFn, and
 * getProperty, SpecialProperty and getCastomFuctionValue read it back. DownloadSpecialProperty
 * maps a string key to a custom-function ID, reads the raw data from the camera through EDSDK and
 * feeds it into setProperty, which raises a special-property-changed notification for entries that
 * carry an access key; UploadSpecialProperty sends data to the camera for "aspect" and "iptc"
 * only.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Apart from the cfn cache, every member answers with a constant or a value computed from
    /// base-class state, so the model's reported capabilities do not change while the program runs.
    /// </summary>
    class CameraModelK481 : CameraModel
    {
        #region 機能情報の追加

        /// <summary>
        /// Each flag getter returns a literal, so changing a capability for this model means
        /// editing the returned value here.
        /// </summary>
        public override bool IsSupportCameraErrorLog { get { return true; } }
        /// <summary>
        /// Unlike its neighbours, this flag is computed from two base-class values on each read: it
        /// is true only when MirrorUpSetting is non-zero and EvfOutputDevice is zero, so a non-zero
        /// output device turns it off even with mirror-up set.
        /// </summary>
        public override bool IsMirrorUp { get { return (MirrorUpSetting != 0) && (EvfOutputDevice == 0); } }
        public override bool IsSupportPictureStyleAuto { get { return true; } }
        public override bool IsSupportEU3 { get { return true; } }
        public override bool IsSupportClarity { get { return true; } }
        public override bool IsAfterEC412 { get { return true; } }
        public override bool IsMirrorLess { get { return true; } }
        public override bool IsAfterSTRIDE { get { return true; } }
        public override bool IsSetMovieIcon { get { return true; } }
        public override bool IsLensDistDispCam { get { return true; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboPopup { get { return false; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        public override bool IsSupportWorldtime { get { return true; } }
        public override bool IsSupportLvMeteringModeSetting { get { return true; } }
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return false; } }
        public override bool IsSupportPelneZaWebServise { get { return false; } }
        public override bool IsSupportGpsLogger { get { return false; } }
        public override bool IsSupportCanonLog { get { return true; } }
        public override bool IsSupportCotinusAF { get { return true; } }
        public override bool IsPreviewAF { get { return true; } }

        #endregion

        #region NEW_NAV 7未対応

        /// <summary>
        /// A new Point(-1, -1) is built on each read, so callers can compare it by value but cannot
        /// change a shared instance.
        /// </summary>
        public override Point FocusCenterPoint
        {
            get { return new Point(-1, -1); }
        }

        #endregion // ~NEW_NAV 7未対応

        #region カメラプロパティ詳細

        // カメラプロパティ詳細(WFT)の場合
        public override int TypeOfWFT { get { return DevicePropertyDesc.PROPDESC_TYPE_F5; } }
        /// <summary>
        /// These getters pick which DevicePropertyDesc type code the base class uses for each
        /// property; the codes are returned as they stand and are not interpreted here.
        /// </summary>
        public override int TypeOfRelease { get { return DevicePropertyDesc.PROPDESC_TYPE_F2; } }
        public override int TypeOfMovieControl { get { return DevicePropertyDesc.PROPDESC_TYPE_F2; } }
        public override int TypeOfMovieParam { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfMovieFrame { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfEvfAFString { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfViewTypeSelect { get { return DevicePropertyDesc.PROPDESC_TYPE_F4; } }
        public override int TypeOfZoomRect { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfAEModeIcon { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfPictureStyleDescDefault { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfUserDefautPictureStyle { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }

        #endregion // カメラプロパティ詳細

        /// <summary>
        /// The X and Y steps are separate constants (68 and 70), so horizontal and vertical zoom
        /// moves use different step values.
        /// </summary>
        public override int EvfZoomStepX { get { return 68;   } }
        public override int EvfZoomStepY { get { return 70;   } }

        #region 機能情報の追加

        public override bool IsSupportDirectTransder   { get { return true; } }
        public override bool IsSupportMovie            { get{ return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect           { get { return true; } }
        public override bool IsSupportBulb             { get { return true; } }

        #endregion

        /// <summary>
        /// Flags in this group are false, so callers gated on them treat the feature as absent for
        /// this model.
        /// </summary>
        public override bool IsSupportEU1   { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }

        // 著作権情報設定(EOS7d以降パラメータの有無で可否判断)
        public override int TypeOfCopyright { get{ return DevicePropertyDesc.PROPDESC_TYPE_F2; } }
        public override int TypeOfAFSelectFocusArea { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfMirrorUpSetting { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfHighLightTonePriority { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfAspectData { get{ return DevicePropertyDesc.PROPDESC_TYPE_F2; } }
        public override int TypeOfHistogram { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfHistogramDisp_MovieManual { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfMultiAspectLvImage { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfAFButtonSwapMssage { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        /// <summary>
        /// This entry alone among the type codes uses PROPDESC_TYPE_F0.
        /// </summary>
        public override int TypeOfHdrSetting { get { return DevicePropertyDesc.PROPDESC_TYPE_F0; } }

        public override int TypeOfEvfAFLive_String { get { return DevicePropertyDesc.PROPDESC_TYPE_F2; } }    // AF Servoの表示情報
        public override int TypeOfWB_AutoKind { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfFocusRectLine { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfSaveTo { get { return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfPictureStyleSetting { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfJpegQuality { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfLiveViewAF { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        /// <summary>
        /// TempWarning is the only property here given PROPDESC_TYPE_F3.
        /// </summary>
        public override int TypeOfTempWarning { get{ return DevicePropertyDesc.PROPDESC_TYPE_F3; } }
        public override int TypeOfMovieCropMode { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfOVFViewAssist { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }
        public override int TypeOfEyeDetection { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }

        public override int TypeOfWhiteBalanceShiftSetting { get{ return DevicePropertyDesc.PROPDESC_TYPE_F1; } }

        // カメラの機能設定
        public override bool IsSupportMeteringTvAv { get { return true; } }
        /// <summary>
        /// The capability settings below mix true and false; each is a fixed answer for this model.
        /// </summary>
        public override bool IsExposureComp2Step { get { return false; } }
        public override bool IsSupportDevelopParam { get { return false; } }
        public override bool IsSupportPictureStyle { get { return true; } }
        public override bool IsSupportCustomWB { get { return false; } }
        public override bool IsSupportColorMatrix { get { return false; } }
        public override bool IsSupportJpegQuality { get { return false; } }
        public override bool IsSupportWhiteBalanceShift { get { return true; } }
        /// <summary>
        /// Written in block form but still a constant true, same as the one-line flags around it.
        /// </summary>
        public override bool IsSupportManualWhiteBalance
        {
            get
            {
                return true;
            }
        }
        public override bool IsDriveModeLowIcon { get { return false; } }
        /// <summary>
        /// Returns the fixed index 0x0001 for the self-timer icon.
        /// </summary>
        public override int selfTimerIconIndex
        {
            get { return (0x0001); }
        }
        public override bool IsSupportOwnerName
        {
            get { return true; }
        }
        public override bool IsSupportDateTime
        {
            get { return true; }
        }
        // カードの初期化
        public override bool IsSupportFormatCard { get { return false; } }
        // 個人機能(CustomFunction)のGET/SET
        public override bool IsSupportPersonalFunction { get { return false; } }
        // ライブビュー
        public override bool IsSupportLiveView { get { return true; } }
        //レンズ調整
        public override bool IsSupportLensAdjust { get { return true; } }
        // Firmware Version
        public override bool IsSupportFirmwareVersion { get { return true; } }
        // キャプション
        public override bool IsSupportTransferCaption { get { return true; } }
        // AEB
        public override bool IsSupportAEB { get { return true; } }
        /// <summary>
        /// AEBType is reported separately from AEB, and both are true here.
        /// </summary>
        public override bool IsSupportAEBType { get { return true; } }
        // AF解除スイッチ
        public override bool IsSupportAfExecuteMode { get { return true; } }
        // ミラーアップ
        public override bool IsSupportMirrorUpSetting { get { return true; } }
        // ライブビュー撮影画面表示
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        // 部分転送
        public override bool IsSupportPartialDownloadEx { get { return true; } }
        // PCキャパシティー
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
        // ライブビュー終了同期
        public override bool IsSupportSyncEndLiveView { get { return true; } }
        // レーティング情報
        public override bool IsSupportRating { get { return true; } }
        // 表示機能
        public override bool IsSupportDispInfo { get { return true; } }
        // 音声記録
        public override bool IsSupportAudioLevel { get { return true; } }
        // HDR
        public override bool IsSupportHDRSetting { get { return true; } }
        // フォーカスBKT
        public override bool IsSupportFocusBKTSetting { get { return true; } }
        // AllExpシミュレーション
        public override bool IsSupportAllExpSimOFF { get { return true; } }
        // Rolling/Pitching
        public override bool IsSupportRollingPitchingLevel { get { return true; } }
        // LV撮影情報
        public override bool IsSupportImageClipingRect { get { return true; } }
        // Movie Servo AF
        public override bool IsSupportMovieServoAF { get { return true; } }

        public override bool IsSupportAttenuator { get { return true; } }    // 外部入力アッテネータ
        public override bool IsSupportMultiTvAF { get { return true; } }   // マルチTVAF

        #region PhotoStyleAdvanced編集
        public override bool IsSupportPSEdit { get { return false; } }
        #endregion

        // CameraSupportCheck（カメラによって未対応の機能を対応にする）
        public override bool IsSupportCameraSupportCheck { get { return true; } }
        // バルブタイマー
        public override bool IsSupportBulbTimer { get { return true; } }
        // IPTCプロパティ
        public override bool IsSupportIPTC { get { return true; } }
        // MovieHFR
        public override bool IsSupportMovieHFRSetting { get { return true; } }
        // シャッター方式
        public override bool IsSupportShutterType { get { return true; } }
        // AFOperationSetting
        public override bool IsSupportAFOperationSetting { get { return true; } }
        // LV画質設定
        public override bool IsSupportLvQualitySetting { get { return true; } }
        // プレ記録設定
        public override bool IsSupportPreRecSetting { get { return true; } }
        // デジタルテレコン
        public override bool IsSupportDigitalTelecon { get { return true; } }
        // Largチェック用定数値指定
        public override UInt32 MaxBracketValue { get { return 3; } }
        // 日付チェック用定数値指定
        public override DateTime MaxDate
        {
            // Upper bound of the date-check range; MinDate below gives the matching lower bound.
            get
            {
                return new DateTime(2050, 12, 31, 23, 59, 59);
            }
        }
        /// <summary>
        /// Lower bound of the date-check range used together with MaxDate.
        /// </summary>
        public override DateTime MinDate
        {
            get
            {
                return new DateTime(2021, 1, 1, 0, 0, 0);
            }
        }
        public override int BatterySegment
        {
            // Battery level is shown in 4 segments for this model.
            get { return 4; }

        }
        // 画像サイズ取得
        public override Size LargeJpegSize
        {
            get
            {
                // Large JPEG uses the same 6000 by 4000 dimensions as RawSize below.
                return new Size(6000, 4000);
            }
        }
        public override Size MiddleJpegSize
        {
            get
            {
                return new Size(3984, 2656);
            }
        }
        public override Size Middle1JpegSize
        {
            // Returns a 0 by 0 Size, for which Size.IsEmpty is true; MiddleRawSize and
            // SmallRawSize return the same empty size.
            get
            {
                return new Size(0, 0);
            }
        }
        public override Size Middle2JpegSize
        {
            get
            {
                return new Size(0, 0);
            }
        }
        public override Size SmallJpegSize
        {
            get
            {
                // Small is 2976 by 1984 and Small2 is 2400 by 1600, the two smallest non-empty
                // JPEG sizes listed here.
                return new Size(2976, 1984);
            }
        }
        public override Size Small2JpegSize
        {
            get
            {
                return new Size(2400, 1600);
            }
        }
        public override Size RawSize
        {
            get
            {
                return new Size(6000, 4000);
            }
        }
        public override Size MiddleRawSize
        {
            get
            {
                return new Size(0, 0);
            }
        }
        public override Size SmallRawSize
        {
            get
            {
                return new Size(0, 0);
            }
        }
        // ISO値(RGB値)
        public override uint IsoValueL
        {
            get
            {
                // IsoValueL and IsoValueH are the only non-zero ISO values here; H1 and H2 return
                // 0.
                return 64;
            }
        }
        public override uint IsoValueH
        {
            get
            {
                return 160;
            }
        }
        public override uint IsoValueH1
        {
            get
            {
                return 0;
            }
        }
        public override uint IsoValueH2
        {
            get
            {
                return 0;
            }
        }

        // カードのボリュームラベル
        public override string VolumeLabelSlot1
        {
            get
            {
                // Card slot labels are fixed strings, one per slot.
                return "SD1:";
            }
        }
        public override string VolumeLabelSlot2
        {
            get
            {
                return "SD2:";
            }
        }
        // 微調整可能な合焦済み表示の色
        public override Color colorJustFocusQuickAf
        {
            get
            {
                // Color.FromArgb with three arguments gives full alpha, so this is an opaque
                // colour with only the green channel set (0xAA).
                return Color.FromArgb(0x00, 0xAA, 0x00);
            }
        }


        // 型指定の場合（カメラごとで行う）
        public override object SpecialProperty(String specialProperty)
        {
            // Four keys map to cached custom-function values; "iptc" also has a cfn entry but is
            // not one of the keys here, so it takes the null path below.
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
            }
            // Any key not listed returns null, while a listed key whose value has never been
            // stored returns a boxed 0 from getCastomFuctionValue.
            return null;
        }
        /// <summary>
        /// One cache entry: the custom-function ID, the key sent with change notifications, and the
        /// raw values stored by setProperty.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;    // カスタム機能ID
            /// <summary>
            /// An empty string means setProperty stores the value but raises no notification for
            /// this entry.
            /// </summary>
            public string access; // クラス側に通知する内容
            /// <summary>
            /// Stays null until the first setProperty for this ID, and that null is how the lookups
            /// tell a stored value from an unset one.
            /// </summary>
            public int[] value; // 機能値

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
        /// Because CustomFunction is a struct, setProperty writes through cfn[i] in place; copying
        /// an entry into a local first would update only the copy and leave the cache unchanged.
        /// </summary>
        private CustomFunction[] cfn = {
			// カスタム機能ID    // 名前                    // 機能値
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),           // 露出管理単位
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),         // ISO感度設定単位段
			new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),                 // 感度の範囲
			new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),              // 撮像後ブラケット自動解除
			new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),           // ブラケット撮影条件設定
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),            // ブラケット可能枚数
			new CustomFunction(CFnEx.SAFETY_SHIFT),                        // セーフティシフト
			new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),              // ファインダー内表示
			new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),            // ライブビュー撮影領域表示
			new CustomFunction(CFnEx.CUSTOM_CONTROLS),                     // カスタムコントロール
			new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),         // TV/AV時のダイアル方向
			new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),                 // マルチ機能ロック
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),          // オリジナル画像判定データ付加
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,"aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc"),
        };
        /// <summary>
        /// Custom-function reads are answered from the local cfn cache with no camera call, with
        /// param used as the CFnEx ID; every other property ID goes to the base class.
        /// </summary>
        public override object getProperty(UInt32 propertyID, int param)
        {
            if (propertyID == PropID_CFn)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            else
            {
                return base.getProperty(propertyID, param);
            }
        }
        /// <summary>
        /// Scans cfn for the ID. A single stored int comes back boxed on its own, longer arrays
        /// come back whole, and an unknown or unset ID yields 0. For example, a store of 4 bytes
        /// makes a one-element array and returns that int, while a store of 8 bytes returns an
        /// int[2].
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            // 指定したカスタム機能IDの機能値を取得する
            for (int i = 0; i < cfn.Length; i++)
            {
                // On a match with a null value the loop does not stop, so a later entry with the
                // same ID could still supply a value.
                if (cfn[i].id == id)
                {
                    if (cfn[i].value != null)
                    {
                        // A store of fewer than 4 bytes leaves a zero-length array, which is
                        // neither null nor length 1, so the empty array itself is returned.
                        if (cfn[i].value.Length == 1) return cfn[i].value[0];
                        else return cfn[i].value;
                    }
                }
            }
            // An unknown ID and a never-stored ID both give 0, so callers cannot tell those cases
            // apart from a stored 0 through this method.
            return 0;
        }
        /// <summary>
        /// Same scan as getCastomFuctionValue, but it reports whether any entry for the ID has a
        /// stored value instead of returning the value.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            // 指定したカスタム機能IDの機能値があるか確認する
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id)
                {
                    if (cfn[i].value != null) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// For PropID_CFn this only updates the local cfn cache and returns without calling the
        /// base class; all other property IDs go to base.setProperty.
        /// </summary>
        public override void setProperty(UInt32 propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropID_CFn)
            {
                // Stays empty unless the matched entry has an access key, and that decides below
                // whether a notification is raised.
                string access = string.Empty;
                CFnEx id = (CFnEx)param;
                // 指定したカスタム機能IDの機能値を保存する
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        // size is in bytes and the cache holds 4-byte ints, so integer division
                        // drops any remainder: a size of 10 gives 2 ints, and the last 2 bytes are
                        // not copied.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            // The buffer is sized on first store and again whenever a later call
                            // carries a different size.
                            cfn[i].value = new int[size / 4];
                        }
                        // Copies size / 4 ints from the unmanaged buffer into the managed array,
                        // so ptr must point to at least that many bytes.
                        Marshal.Copy(ptr, cfn[i].value, 0, (size / 4));

                        // Only entries built with an access string, such as "aspect", "bracketing
                        // sequence", "number of bracketed shots" and "iptc", pass this check.
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                        }
                        // Stops at the first entry with a matching ID, so if an ID appeared twice
                        // only the first entry would be updated.
                        break;
                    }
                }
                if (access != string.Empty)
                {
                    // The payload is read back through getProperty after the store, so listeners
                    // get the newly cached value, unwrapped to a single int when one int was
                    // stored.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                // An ID missing from cfn falls through the loop and is dropped here, with nothing
                // stored and no notification raised.
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        // 型指定の場合（カメラごとで行う）
        public override UInt32 DownloadSpecialProperty(String specialProperty)
        {
            // Returns an EDSDK error code with 0 meaning success; keys that need no camera read,
            // and unknown keys, return 0 at once without touching the camera.
            switch (specialProperty)
            {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                // These two button-swap keys report success without reading anything from the
                // camera.
                case "IsButtonSwapDepthOfFieldPreview":
                    return 0;
                case "IsButtonSwapAFON":
                    return 0;
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION);
                // Keys not listed, "expLevelInc" among them, come back as 0 with no read, so a 0
                // here does not by itself mean data was fetched.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only "aspect" and "iptc" can be written to the camera; any other key returns 0 without
        /// sending anything.
        /// </summary>
        public override UInt32 UploadSpecialProperty(String specialProperty, int size, Object data)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads a property from the camera in two EDSDK steps, first its size and then its data,
        /// and passes the raw buffer to setProperty so the cfn cache and any listeners are updated.
        /// Each step runs only while err is still 0, so the first failure's code is the one
        /// returned.
        /// </summary>
        private UInt32 downloadSpaeicalProperty(String specialProperty, UInt32 propertyID, int param)
        {
            uint err = 0;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            // err starts at 0, so the size query always runs; the later steps depend on its
            // result.
            if (err == 0)
            {
                // プロパティサイズ取得
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }
            if (err == 0)
            {
                // プロパティ取得
                IntPtr data = Marshal.AllocHGlobal(size);
                // The buffer is exactly the size EdsGetPropertySize reported, so the same size is
                // passed to the read and later to setProperty.
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, data);
                // setProperty is reached only on a successful read, so a failed read leaves the
                // cached value and listeners untouched.
                if (err == 0)
                {
                    // MainFormに転送
                    setProperty(propertyID, param, data, size);
                }
                // Freed whether or not the read succeeded; setProperty has already copied the data
                // into cfn by this point, so nothing keeps the pointer afterwards.
                Marshal.FreeHGlobal(data);
            }
            // Returns the first non-zero EDSDK code met, or 0 when both size and data reads
            // succeeded.
            return err;
        }

        /// <summary>
        /// Sends data straight to the camera with EdsSetPropertyData and returns its error code;
        /// the local cfn cache is not updated here, so a later download is needed to refresh it.
        /// </summary>
        private UInt32 uploadSpecialProperty(String specialProperty, UInt32 propertyID, int param, int size, Object data)
        {
            UInt32 err = 0;

            // err starts at 0, so this send always runs.
            if (err == 0)
            {
                // プロパティ送信
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }

    }
}
