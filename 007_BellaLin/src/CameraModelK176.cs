/*
 * Describes one camera model to the rest of the program: overrides of CameraModel return its
 * capability flags, image sizes, settable clock range and LiveView figures, and private fields
 * cache its custom-function (PropID.CFn) settings. Most answers are constants; only IsMirrorUp,
 * IsSupportAspect and the cached values change at run time. setProperty unpacks a 32-bit integer
 * from an unmanaged buffer into one cached field and, for mirror lockup and highlight tone
 * priority, raises notifySpecialPropertyChanged. downloadSpaeicalProperty feeds setProperty by
 * asking EDSDK for the size, reading the data into a temporary buffer and freeing it afterwards.
 * getProperty and SpecialProperty read only the cache, while uploads go straight to EDSDK and
 * leave the cache unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// There is no constructor, and every cfn_ field starts at 0. Until setProperty stores a value,
    /// every cached setting reads 0 and IsMirrorUp is false.
    /// </summary>
    class CameraModelK176 : CameraModel
    {
        #region 内部処理
        /// <summary>
        /// カメラがバッテリー駆動の場合のバッテリークラス取得
        /// </summary>
        public override int BatterySegment
        {
            get
            {
                return 3;	// 3段階
            }
        }
        /// <summary>
        /// ミラーアップ中か
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                // Both conditions must hold: a nonzero cached mirror-lockup value, which changes
                // only through setProperty, and EvfOutputDevice equal to 0. With lockup at 1 but a
                // nonzero EvfOutputDevice, the result is false.
                return this.cfn_MirrorLockup != 0 && this.EvfOutputDevice == 0u;
            }
        }
        /// <summary>
        /// WFTのタイプ（0=内蔵型、1=外付けA型、2～3=外付けD型）
        /// </summary>
        public override int TypeOfWFT
        {
            get
            {
                return 0;			// 内蔵型
            }
        }
        /// <summary>
        /// D+かどうか
        /// </summary>
        public override bool IsDPlus
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// LiveViewのズームステップ数
        /// </summary>
        public override int EvfZoomStepX
        {
            get
            {
                return 70;
            }
        }
        /// <summary>
        /// LiveViewのズームステップ数
        /// </summary>
        public override int EvfZoomStepY
        {
            get
            {
                return 66;
            }
        }
        /// <summary>
        /// フォーカスポイントの中心
        /// </summary>
        public override Point FocusCenterPoint
        {
            get
            {
                return new Point(1712, 1142);
            }
        }
        #endregion

        #region カメラ機能サポートチェック
        /// <summary>
        /// 画像の直接取り込みをサポートしているか
        /// </summary>
        public override bool IsSupportDirectTransder
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// アスペクト比設定をサポートしているか
        /// </summary>
        public override bool IsSupportAspect
        {
            get
            {
                // Support follows PhotoStudioMode at the moment of the call rather than being
                // fixed. Any nonzero value reports support, and 0 reports none.
                return PhotoStudioMode != (uint)0;
            }
        }
        /// <summary>
        /// バルブをサポートしているか
        /// </summary>
        public override bool IsSupportBulb
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// 独自拡張EU-1をサポートしているか
        /// </summary>
        public override bool IsSupportEU1
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 測光モードがＴｖ、Ａｖ優先AEに対応しているか
        /// </summary>
        public override bool IsSupportMeteringTvAv
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 露出補正は2段階刻みか
        /// </summary>
        public override bool IsExposureComp2Step
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// マイメニューをサポートしているか
        /// </summary>
        public override bool IsSupportMyMenu
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Picture Style設定をサポートしているか
        /// </summary>
        public override bool IsSupportDevelopParam
        {
            get
            {
                // Reported false while IsSupportPictureStyle below reports true. The two flags are
                // separate and answer different checks.
                return false;
            }
        }
        /// <summary>
        /// ピクチャースタイルをサポートしているか
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// カスタムホワイトバランスをサポートしているか
        /// </summary>
        public override bool IsSupportCustomWB
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// カラーマトリックスをサポートしているか
        /// </summary>
        public override bool IsSupportColorMatrix
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// JPEG画質をサポートしているか
        /// </summary>
        public override bool IsSupportJpegQuality
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// ホワイトバランスシフトをサポートしているか
        /// </summary>
        public override bool IsSupportWhiteBalanceShift
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// マニュアルホワイトバランスの色温度設定をサポートしているか
        /// </summary>
        public override bool IsSupportManualWhiteBalance
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 連続撮影モードがLowアイコンか
        /// </summary>
        public override bool IsDriveModeLowIcon
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// タイマーアイコンのインデックス
        /// </summary>
        public override int selfTimerIconIndex
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// オーナー名をサポートしているか
        /// </summary>
        public override bool IsSupportOwnerName
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// カメラ日付・時刻をサポートしているか
        /// </summary>
        public override bool IsSupportDateTime
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// カードフォーマットをサポートしているか
        /// </summary>
        public override bool IsSupportFormatCard
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// カスタム機能を持っているか
        /// </summary>
        public override bool IsSupportPersonalFunction
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// LiveView機能をサポートしているか
        /// </summary>
        public override bool IsSupportLiveView
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// ファームウェアバージョンをサポートしているか
        /// </summary>
        public override bool IsSupportFirmwareVersion
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// キャプション送信機能をサポートしているか
        /// </summary>
        public override bool IsSupportTransferCaption
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region カメラの画像容量
        /// <summary>
        /// 設定可能な最大日時
        /// </summary>
        public override DateTime MaxDate
        {
            // Upper bound of the settable camera clock range. MinDate below gives the lower bound.
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        /// <summary>
        /// 設定可能な最小日時
        /// </summary>
        public override DateTime MinDate
        {
            get { return new DateTime(2008, 1, 1, 0, 0, 0); }
        }
        /// <summary>
        /// 大JPEGのサイズ（ヒストグラム取得用）
        /// </summary>
        public override Size LargeJpegSize
        {
            // Equal to RawSize on this model.
            get { return new Size(4272, 2848); }
        }
        /// <summary>
        /// 中JPEGのサイズ
        /// </summary>
        public override Size MiddleJpegSize
        {
            get { return new Size(3088, 2056); }
        }
        /// <summary>
        /// 中1JPEGのサイズ
        /// </summary>
        public override Size Middle1JpegSize
        {
            // Middle1, Middle2 and SmallRaw all report a 0 x 0 size here, unlike the middle and
            // small JPEG sizes.
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// 中2JPEGのサイズ
        /// </summary>
        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// 小JPEGのサイズ
        /// </summary>
        public override Size SmallJpegSize
        {
            get { return new Size(2256, 1504); }
        }
        /// <summary>
        /// RAWのサイズ
        /// </summary>
        public override Size RawSize
        {
            get { return new Size(4272, 2848); }
        }
        /// <summary>
        /// 小RAWのサイズ
        /// </summary>
        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// 拡張ISO(L)
        /// </summary>
        public override uint IsoValueL
        {
            get
            {
                return 64u;
            }
        }
        /// <summary>
        /// 拡張ISO(H)
        /// </summary>
        public override uint IsoValueH
        {
            get
            {
                return 112u;
            }
        }
        #endregion

        #region SpecialProperty
        /// <summary>
        /// モデル特殊項目
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            // Keys are matched by exact, case-sensitive string comparison. The same literals
            // appear in setProperty's change events and in DownloadSpecialProperty, so renaming
            // one in a single place breaks the link. 'Live view exposure simulation' and 'aspect'
            // return the constants 1 and 0 rather than cached values. Any other key, including
            // 'mirrorup', returns null.
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    return 1;
                case "aspect":
                    return 0;
                case "highlight tone priority":
                    // Boxed int from the cache, which stays 0 until setProperty stores
                    // HIGHLIGHT_TONE_PRIORITY.
                    return this.cfn_HighlightTonePriority;
                default:
                    return null;
            }
        }
        #endregion

        #region プロパティ設定
        public int CFn_AddAaspectRatioInformation
        {
            get
            {
                // Constant 0, because this class has no cached field for aspect information,
                // unlike the two accessors that follow.
                return 0;
            }
        }
        /// <summary>
        /// Exposes the same cached field that IsMirrorUp tests, with no check of EvfOutputDevice.
        /// </summary>
        public int CFn_MirrorLockup
        {
            get
            {
                return cfn_MirrorLockup;
            }
        }
        public int CFn_HighIsoSpeedNoiseReduction
        {
            get
            {
                return this.cfn_HighIsoSpeedNoiseReduction;
            }
        }
        #endregion

        #region SDK I/F
        /// <summary>
        /// Cache with one field per CFnEx sub-item handled below. The fields are private, start at
        /// 0, and are written only by setProperty; getProperty and the public accessors read them.
        /// </summary>
        private int cfn_ExposureLevelIncrements = 0;
        private int cfn_FlashSyncSpeedInAvMode = 0;
        private int cfn_LongExpNoiseReduction = 0;
        private int cfn_HighIsoSpeedNoiseReduction = 0;
        private int cfn_HighlightTonePriority = 0;
        private int cfn_AutoLitingOptimizer = 0;
        private int cfn_AfAssistBeamFiring = 0;
        private int cfn_AfDuringLiveViewShooting = 0;
        private int cfn_MirrorLockup = 0;
        private int cfn_ShutterAELockButton = 0;
        private int cfn_SetButtonWhenShooting = 0;
        private int cfn_LCDDisplayWhenPowerON = 0;
        private int cfn_AddOriginalDecisionData = 0;


        /// <summary>
        /// Answers a CFn read from the cache without contacting the camera. A CFn sub-item missing
        /// from the switch, like any non-CFn property, falls through to base.getProperty. Results
        /// come back boxed, so callers must unbox them to int.
        /// </summary>
        public override object getProperty(UInt32 propertyID, int param)
        {
            if (propertyID == PropID.CFn)
            {
                // param carries the CFn sub-item id, and casting it to CFnEx is what selects the
                // field.
                switch ((CFnEx)param)
                {
                    // カメラファンクションの評価

                    case CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        return cfn_ExposureLevelIncrements;
                    case CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE:
                        return this.cfn_FlashSyncSpeedInAvMode;
                    case CFnEx.LONG_EXP_NOISE_REDUCTION:
                        return this.cfn_LongExpNoiseReduction;
                    case CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION:
                        return this.cfn_HighIsoSpeedNoiseReduction;
                    case CFnEx.HIGHLIGHT_TONE_PRIORITY:
                        return this.cfn_HighlightTonePriority;
                    case CFnEx.IMAGE_BRIGHTNESS_AUTO_CORR:
                        return this.cfn_AutoLitingOptimizer;
                    case CFnEx.AF_ASSIST_BEAM_FIRING:
                        return this.cfn_AfAssistBeamFiring;
                    case CFnEx.AF_DURING_LIVE_VIEW_SHOOTING:
                        return this.cfn_AfDuringLiveViewShooting;
                    case CFnEx.MIRROR_LOCKUP:
                        return this.cfn_MirrorLockup;
                    case CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        return this.cfn_ShutterAELockButton;
                    case CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        return this.cfn_SetButtonWhenShooting;
                    case CFnEx.LCD_DISPLAY_WHEN_POWER_ON:
                        return this.cfn_LCDDisplayWhenPowerON;
                    case CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        return this.cfn_AddOriginalDecisionData;
                }
            }

            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// Stores one value arriving from the camera. For CFn, ptr must address at least four
        /// readable bytes, which are read as one Int32; size plays no part in the read but is
        /// forwarded in the change event. A CFn sub-item missing from the switch is neither stored
        /// nor passed to base, because the method returns after the switch in every case.
        /// </summary>
        public override void setProperty(UInt32 propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropID.CFn)
            {
                // Left empty unless the item has a special-property name; only highlight tone
                // priority and mirror lockup set it here.
                string propChangedEvent = String.Empty;
                switch ((CFnEx)param)
                {
                    // カメラファンクションの評価

                    case CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        // Marshal.PtrToStructure with typeof(Int32) copies the four bytes at ptr
                        // into a boxed int, which is then unboxed into the field. Every case below
                        // repeats this read.
                        cfn_ExposureLevelIncrements = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE:
                        this.cfn_FlashSyncSpeedInAvMode = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.LONG_EXP_NOISE_REDUCTION:
                        this.cfn_LongExpNoiseReduction = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION:
                        this.cfn_HighIsoSpeedNoiseReduction = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.HIGHLIGHT_TONE_PRIORITY:
                        this.cfn_HighlightTonePriority = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        // Same key that SpecialProperty and DownloadSpecialProperty use.
                        propChangedEvent = "highlight tone priority";
                        break;
                    case CFnEx.IMAGE_BRIGHTNESS_AUTO_CORR:
                        this.cfn_AutoLitingOptimizer = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_ASSIST_BEAM_FIRING:
                        this.cfn_AfAssistBeamFiring = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_DURING_LIVE_VIEW_SHOOTING:
                        this.cfn_AfDuringLiveViewShooting = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.MIRROR_LOCKUP:
                        this.cfn_MirrorLockup = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        // 'mirrorup' is the name accepted by DownloadSpecialProperty and
                        // UploadSpecialProperty. Storing this field also changes what IsMirrorUp
                        // returns.
                        propChangedEvent = "mirrorup";
                        break;
                    case CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        this.cfn_ShutterAELockButton = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        this.cfn_SetButtonWhenShooting = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.LCD_DISPLAY_WHEN_POWER_ON:
                        this.cfn_LCDDisplayWhenPowerON = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        this.cfn_AddOriginalDecisionData = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                }
                // The event fires only after the store, so the value it carries is the new one,
                // read back through getProperty as a boxed int.
                if (propChangedEvent != String.Empty)
                {
                    this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(propChangedEvent, size, this.getProperty(propertyID, param)));
                }
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// 拡張設定情報を取り込む
        /// </summary>
        /// <param name="specialProperty">拡張情報項目</param>
        /// <returns>EDSDK ERROR CODE</returns>
        public override UInt32 DownloadSpecialProperty(string specialProperty)
        {
            // Maps a special-property name to a CFn sub-item and refreshes that item from the
            // camera. Unknown names return EDS_ERR_OK without any SDK call, so a success code does
            // not prove anything was read.
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    return this.downloadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION);
                case "mirrorup":
                    return this.downloadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.MIRROR_LOCKUP);
                case "highlight tone priority":
                    return this.downloadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        /// <summary>
        /// Reads in two steps: EdsGetPropertySize reports how many bytes the item needs, then
        /// EdsGetPropertyData fills an unmanaged buffer of exactly that size. setProperty sees the
        /// buffer only when both calls succeed, and the buffer is freed as soon as setProperty
        /// returns, so setProperty must copy what it needs rather than keep ptr. The first failing
        /// error code is returned, and a failure in the size step means nothing is allocated.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int propSize = 0;
            EDSDK.EdsDataType propType = EDSDK.EdsDataType.Unknown;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out propType, out propSize);
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // AllocHGlobal memory is not managed by the garbage collector. The FreeHGlobal
                // call below releases it whether or not the data read succeeded.
                IntPtr ptr = Marshal.AllocHGlobal(propSize);
                err = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, propSize, ptr);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Sends the bytes down the same path as any other update, so the cache changes
                    // and the change event fires for named items.
                    this.setProperty(propertyID, param, ptr, propSize);
                }
                Marshal.FreeHGlobal(ptr);
            }

            return err;
        }
        /// <summary>
        /// Writes data to the camera with EdsSetPropertyData and returns that call's error code. No
        /// cfn_ field changes here, so getProperty keeps returning the old value until the item is
        /// read back, for example through DownloadSpecialProperty.
        /// </summary>
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data);
            }

            return err;
        }
        /// <summary>
        /// Only 'mirrorup' is written to the camera on this model. Every other name returns
        /// EDS_ERR_OK without making an SDK call.
        /// </summary>
        public override UInt32 UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "mirrorup":
                    return this.uploadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.MIRROR_LOCKUP,
                                                    size, data);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }
        #endregion

    }
}
