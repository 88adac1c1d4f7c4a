/*
 * Describes one camera model to the rest of the program: overrides of CameraModel return its
 * capability flags, image sizes, settable clock range and focus centre, and private fields cache
 * its custom-function (PropID.CFn) settings. setProperty unpacks a 32-bit integer from an
 * unmanaged buffer into the matching field. For four items that have special-property names, it
 * also raises notifySpecialPropertyChanged with the new value. DownloadSpecialProperty refreshes
 * named items by reading size and data through EDSDK and passing the buffer to setProperty, while
 * UploadSpecialProperty writes two of them straight to the camera. getProperty, SpecialProperty
 * and the CFn_ accessors read only the cache.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// There is no constructor: every cfn_ field starts at 0 and the timer array holds four zeros.
    /// Until setProperty runs, IsMirrorUp is false and SpecialProperty returns 0 for each of its
    /// three keys.
    /// </summary>
    class CameraModelK190 : CameraModel
    {
        #region Public Member
        /// <summary>
        /// ミラーアップ中か
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                // True only when the cached mirror-lockup value is nonzero and EvfOutputDevice
                // equals 0; if either condition fails, the result is false. The cached value
                // changes when setProperty receives MIRROR_LOCKUP, for example after
                // DownloadSpecialProperty("mirrorup").
                return this.cfn_MirrorLockup != 0 && this.EvfOutputDevice == 0u;
            }
        }

        /// <summary>
        /// フォーカスポイントの中心
        /// </summary>
        public override Point FocusCenterPoint
        {
            get
            {
                // The top-left of the zoom frame that centres it, in large-image pixel coordinates,
                // within LargeJpegSize (3888 x 2592).
                return new Point(1560, 1040);
            }
        }
        #endregion
        #region 内部処理
        /// <summary>
        /// WFTのタイプ（0=内蔵型、1=外付けA型、2～3=外付けD型）
        /// </summary>
        public override int TypeOfWFT
        {
            get
            {
                return 3;			// 外付けD型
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
                // Follows PhotoStudioMode at call time: any nonzero value reports support, and 0
                // reports none. The cached aspect-information custom function plays no part in
                // this answer.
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
                return true;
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
                return 0;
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
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        /// <summary>
        /// 設定可能な最小日時
        /// </summary>
        public override DateTime MinDate
        {
            // Lower bound of the settable clock range. MaxDate above closes it.
            get { return new DateTime(2007, 1, 1, 0, 0, 0); }
        }
        /// <summary>
        /// 大JPEGのサイズ（ヒストグラム取得用）
        /// </summary>
        public override Size LargeJpegSize
        {
            // Equal to RawSize on this model.
            get { return new Size(3888, 2592); }
        }
        /// <summary>
        /// 中JPEGのサイズ
        /// </summary>
        public override Size MiddleJpegSize
        {
            get { return new Size(2816, 1880); }
        }
        /// <summary>
        /// 中1JPEGのサイズ
        /// </summary>
        public override Size Middle1JpegSize
        {
            // Middle1 and Middle2 report 0 x 0, while SmallRawSize below reports the same
            // dimensions as SmallJpegSize.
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
            get { return new Size(1936, 1288); }
        }
        /// <summary>
        /// RAWのサイズ
        /// </summary>
        public override Size RawSize
        {
            get { return new Size(3888, 2592); }
        }
        /// <summary>
        /// 小RAWのサイズ
        /// </summary>
        public override Size SmallRawSize
        {
            get { return new Size(1936, 1288); }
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
            // Uses exact, case-sensitive matching on the names used by setProperty's change events
            // and by DownloadSpecialProperty and UploadSpecialProperty. Each of the three known
            // keys returns a boxed int from the cache, which is 0 until setProperty stores a
            // value. Any other key, including 'mirrorup', returns null.
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    return this.cfn_LiveViewExposureSimulation;
                case "aspect":
                    return this.cfn_AddAaspectRatioInformation;
                case "highlight tone priority":
                    return this.cfn_HighlightTonePriority;
                default:
                    return null;
            }
        }
        #endregion

        #region プロパティ設定
        /// <summary>
        /// Cached aspect-information value, written by setProperty; SpecialProperty("aspect")
        /// returns the same field.
        /// </summary>
        public int CFn_AddAaspectRatioInformation
        {
            get
            {
                return this.cfn_AddAaspectRatioInformation;
            }
        }
        /// <summary>
        /// Read-only view of the field that IsMirrorUp tests, without the EvfOutputDevice
        /// condition.
        /// </summary>
        public int CFn_MirrorLockup
        {
            get
            {
                return cfn_MirrorLockup;
            }
        }
        /// <summary>
        /// Read-only view of the cached noise-reduction value, which is 0 until setProperty stores
        /// HIGH_ISO_SPEED_NOISE_REDUCTION.
        /// </summary>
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
        /// One private field per CFnEx sub-item this class understands, each starting at 0.
        /// setProperty writes every scalar field below; the timer array keeps the value it receives
        /// at construction.
        /// </summary>
        private int cfn_ExposureLevelIncrements = 0;
        private int cfn_IsospeedSettingIncrements = 0;
        private int cfn_SetIsoSpeedRange = 0;
        private int cfn_BracketingAutoCancel = 0;
        private int cfn_BracketingSequence = 0;
        private int cfn_SafetyShift = 0;
        private int cfn_FlashSyncSpeedInAvMode = 0;
        private int cfn_LongExpNoiseReduction = 0;
        private int cfn_HighIsoSpeedNoiseReduction = 0;
        private int cfn_HighlightTonePriority = 0;
        private int cfn_LensDriveWhenAfImpossible = 0;
        private int cfn_LensAfStopButtonFunction = 0;
        private int cfn_AfExpansionWselectedPt = 0;
        private int cfn_SelectableAfPoint = 0;
        private int cfn_AfPointAutoSelection = 0;
        /// <summary>
        /// Holds four ints, all 0 at construction. getProperty returns this array object itself
        /// rather than a copy, so a caller holding the result shares its storage with the cache.
        /// </summary>
        private int[] cfn_TimerLengthForTimer = new int[4];
        private int cfn_AfPointDisplayDuringFocus = 0;
        private int cfn_AfPointBrightness = 0;
        private int cfn_AfAssistBeamFiring = 0;
        private int cfn_SwitchToRegisterdAfPoint = 0;
        private int cfn_AfFlameSelectMethod = 0;
        private int cfn_DisplaySuperimpose = 0;
        private int cfn_AfDuringLiveViewShooting = 0;
        private int cfn_MirrorLockup = 0;
        private int cfn_ShutterButtonAfOnButton = 0;
        private int cfn_AfOnAeLockButtonSwitch = 0;
        private int cfn_SetButtonWhenShooting = 0;
        private int cfn_DialDirectionDuringTvAv = 0;
        private int cfn_FocusingScreen = 0;
        private int cfn_AddAaspectRatioInformation = 0;
        private int cfn_AddOriginalDecisionData = 0;
        private int cfn_LiveViewExposureSimulation = 0;

        /// <summary>
        /// Reads the cache without contacting the camera. CFn sub-items missing from the switch,
        /// and all non-CFn properties, fall through to base.getProperty. Results are boxed: an int
        /// for every case except TIMER_LENGTH_FOR_TIMER, which yields an int[].
        /// </summary>
        public override object getProperty(UInt32 propertyID, int param)
        {
            if (propertyID == PropID.CFn)
            {
                // param holds the CFn sub-item id, and casting it to CFnEx picks the field.
                switch ((CFnEx)param)
                {
                    // カメラファンクションの評価
                    case CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        return cfn_ExposureLevelIncrements;
                    case CFnEx.ISOSPEED_SETTING_INCREMENTS:
                        return this.cfn_IsospeedSettingIncrements;
                    case CFnEx.SET_ISO_SPEED_RANGE:
                        return this.cfn_SetIsoSpeedRange;
                    case CFnEx.BRACKETING_AUTO_CANCEL:
                        return this.cfn_BracketingAutoCancel;
                    case CFnEx.BRACKETING_SEQUENCE:
                        return this.cfn_BracketingSequence;
                    case CFnEx.SAFETY_SHIFT:
                        return this.cfn_SafetyShift;
                    case CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE:
                        return this.cfn_FlashSyncSpeedInAvMode;
                    case CFnEx.LONG_EXP_NOISE_REDUCTION:
                        return this.cfn_LongExpNoiseReduction;
                    case CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION:
                        return this.cfn_HighIsoSpeedNoiseReduction;
                    case CFnEx.HIGHLIGHT_TONE_PRIORITY:
                        return this.cfn_HighlightTonePriority;
                    case CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE:
                        return this.cfn_LensDriveWhenAfImpossible;
                    case CFnEx.LENS_AF_STOP_BUTTON_FUNCTION:
                        return this.cfn_LensAfStopButtonFunction;
                    case CFnEx.AF_EXPANSION_WSELECTED_PT:
                        return this.cfn_AfExpansionWselectedPt;
                    case CFnEx.SELECTABLE_AF_POINT:
                        return this.cfn_SelectableAfPoint;
                    case CFnEx.AF_POINT_AUTO_SELECTION:
                        return this.cfn_AfPointAutoSelection;
                    case CFnEx.AF_POINT_DISPLAY_DURING_FOCUS:
                        return this.cfn_AfPointDisplayDuringFocus;
                    case CFnEx.AF_POINT_BRIGHTNESS:
                        return this.cfn_AfPointBrightness;
                    case CFnEx.AF_ASSIST_BEAM_FIRING:
                        return this.cfn_AfAssistBeamFiring;
                    case CFnEx.SWITCH_TO_REGISTERED_AF_POINT:
                        return this.cfn_SwitchToRegisterdAfPoint;
                    case CFnEx.AF_FLAME_SELECT_METHOD:
                        return this.cfn_AfFlameSelectMethod;
                    case CFnEx.DISPLAY_SUPERIMPOSE:
                        return this.cfn_DisplaySuperimpose;
                    case CFnEx.AF_DURING_LIVE_VIEW_SHOOTING:
                        return this.cfn_AfDuringLiveViewShooting;
                    case CFnEx.MIRROR_LOCKUP:
                        return this.cfn_MirrorLockup;
                    case CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        return this.cfn_ShutterButtonAfOnButton;
                    case CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH:
                        return this.cfn_AfOnAeLockButtonSwitch;
                    case CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        return this.cfn_SetButtonWhenShooting;
                    case CFnEx.DIAL_DIRECTION_DURING_TV_AV:
                        return this.cfn_DialDirectionDuringTvAv;
                    case CFnEx.FOCUSING_SCREEN:
                        return this.cfn_FocusingScreen;
                    // Returns the int[4] rather than an int. A caller that unboxes every CFn
                    // result as int would get an InvalidCastException for this item.
                    case CFnEx.TIMER_LENGTH_FOR_TIMER:
                        return this.cfn_TimerLengthForTimer;
                    case CFnEx.ADD_ASPECT_RATIO_INFORMATION:
                        return this.cfn_AddAaspectRatioInformation;
                    case CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        return this.cfn_AddOriginalDecisionData;
                    // Same field that SpecialProperty returns for 'Live view exposure simulation'.
                    case CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION:
                        return this.cfn_LiveViewExposureSimulation;
                }
            }

            return base.getProperty(propertyID, param);
        }
        /// <summary>
        /// Stores a value arriving from the camera. For CFn, ptr must address at least four
        /// readable bytes, which are read as one Int32; size is not used for the read but is
        /// forwarded in the change event. A CFn sub-item missing from the switch is neither stored
        /// nor passed to base. Non-CFn properties go to base.setProperty.
        /// </summary>
        public override void setProperty(UInt32 propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropID.CFn)
            {
                // Set only for items with a special-property name: highlight tone priority, mirror
                // lockup, aspect information and LiveView exposure simulation.
                string propChangedEvent = String.Empty;
                switch ((CFnEx)param)
                {
                    case CFnEx.EXPOSURE_LEVEL_INCREMENTS:
                        // Marshal.PtrToStructure with typeof(Int32) copies the four bytes at ptr
                        // into a boxed int, which is unboxed into the field. Every case below
                        // repeats this read.
                        cfn_ExposureLevelIncrements = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.ISOSPEED_SETTING_INCREMENTS:
                        this.cfn_IsospeedSettingIncrements = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.SET_ISO_SPEED_RANGE:
                        this.cfn_SetIsoSpeedRange = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.BRACKETING_AUTO_CANCEL:
                        this.cfn_BracketingAutoCancel = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.BRACKETING_SEQUENCE:
                        this.cfn_BracketingSequence = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.SAFETY_SHIFT:
                        this.cfn_SafetyShift = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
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
                    case CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE:
                        this.cfn_LensDriveWhenAfImpossible = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.LENS_AF_STOP_BUTTON_FUNCTION:
                        this.cfn_LensAfStopButtonFunction = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_EXPANSION_WSELECTED_PT:
                        this.cfn_AfExpansionWselectedPt = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.SELECTABLE_AF_POINT:
                        this.cfn_SelectableAfPoint = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_POINT_AUTO_SELECTION:
                        this.cfn_AfPointAutoSelection = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.SWITCH_TO_REGISTERED_AF_POINT:
                        this.cfn_SwitchToRegisterdAfPoint = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_POINT_DISPLAY_DURING_FOCUS:
                        this.cfn_AfPointDisplayDuringFocus = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_POINT_BRIGHTNESS:
                        this.cfn_AfPointBrightness = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_ASSIST_BEAM_FIRING:
                        this.cfn_AfAssistBeamFiring = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_FLAME_SELECT_METHOD:
                        this.cfn_AfFlameSelectMethod = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.DISPLAY_SUPERIMPOSE:
                        this.cfn_DisplaySuperimpose = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_DURING_LIVE_VIEW_SHOOTING:
                        this.cfn_AfDuringLiveViewShooting = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.MIRROR_LOCKUP:
                        this.cfn_MirrorLockup = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        // 'mirrorup' has no case in SpecialProperty, so listeners learn the value
                        // through this event. IsMirrorUp reflects the new value at once.
                        propChangedEvent = "mirrorup";
                        break;
                    case CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON:
                        this.cfn_ShutterButtonAfOnButton = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.AF_ON_AE_LOCK_BUTTON_SWITCH:
                        this.cfn_AfOnAeLockButtonSwitch = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.SET_BUTTON_WHEN_SHOOTING:
                        this.cfn_SetButtonWhenShooting = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.DIAL_DIRECTION_DURING_TV_AV:
                        this.cfn_DialDirectionDuringTvAv = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.FOCUSING_SCREEN:
                        this.cfn_FocusingScreen = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.ADD_ASPECT_RATIO_INFORMATION:
                        this.cfn_AddAaspectRatioInformation = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        // 'aspect' is the name that SpecialProperty, DownloadSpecialProperty and
                        // UploadSpecialProperty use for this sub-item.
                        propChangedEvent = "aspect";
                        break;
                    case CFnEx.ADD_ORIGINAL_DECISION_DATA:
                        this.cfn_AddOriginalDecisionData = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        break;
                    case CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION:
                        this.cfn_LiveViewExposureSimulation = (int)Marshal.PtrToStructure(ptr, typeof(Int32));
                        // The same string is a key in SpecialProperty, DownloadSpecialProperty and
                        // UploadSpecialProperty.
                        propChangedEvent = "Live view exposure simulation";
                        break;
                }
                // The event fires after the store, carrying the new value read back through
                // getProperty as a boxed int and the size as received.
                if (propChangedEvent != String.Empty)
                {
                    this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(propChangedEvent, size, this.getProperty(propertyID, param)));
                }
                // Returning here keeps every CFn item, handled or not, away from base.setProperty.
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
            // Maps a special-property name to a CFn sub-item and refreshes its cached field
            // through downloadSpaeicalProperty. Because that path ends in setProperty, the change
            // event fires as well. Names not listed return EDS_ERR_OK with no SDK call, so a
            // success code does not prove anything was read.
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    return this.downloadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION);
                case "aspect":
                    return this.downloadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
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
        /// Writes the caller's data for 'Live view exposure simulation' or 'aspect' straight to the
        /// camera, passing size and data unchanged to EdsSetPropertyData. 'mirrorup' and every
        /// other name return EDS_ERR_OK without an SDK call. The cache is not changed here; a later
        /// DownloadSpecialProperty for the same name brings it in line with the camera.
        /// </summary>
        public override UInt32 UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    return this.uploadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION,
                                                    size, data);
                case "aspect":
                    return this.uploadSpaeicalProperty(specialProperty,
                                                    PropID.CFn,
                                                    (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION,
                                                    size, data);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        /// <summary>
        /// Makes two EDSDK calls in order: EdsGetPropertySize gives the byte count, then
        /// EdsGetPropertyData fills an unmanaged buffer of that size. setProperty sees the buffer
        /// only when both calls succeed, and the buffer is freed right after it returns, so
        /// setProperty must copy what it needs rather than keep ptr. The first failing error code
        /// is returned, and a failure in the size step means nothing is allocated.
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
                // AllocHGlobal memory lies outside the garbage collector. The FreeHGlobal call
                // below releases it whether or not the data read succeeded.
                IntPtr ptr = Marshal.AllocHGlobal(propSize);
                err = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, propSize, ptr);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Passing propSize keeps the event's size argument equal to the size the
                    // camera reported.
                    this.setProperty(propertyID, param, ptr, propSize);
                }
                Marshal.FreeHGlobal(ptr);
            }

            return err;
        }
        /// <summary>
        /// Sends data with EdsSetPropertyData and returns that call's error code unchanged. No
        /// cached field is touched.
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
        #endregion

    }
}
