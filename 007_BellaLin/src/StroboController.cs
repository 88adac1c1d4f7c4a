/*
 * Keeps a local copy of flash (strobo) settings, each held as a value plus an EDSDK property
 * description, and drives asynchronous sequences with a CameraController that lock the camera UI,
 * run enter, set or exit steps, and then unlock it. UploadStroboSetting, DownloadStroboSetting,
 * ActivateStroboSetting and LoadFromFile each choose an OPERATION through InitOperationParameter
 * and request "UILock". UILockCallback then dispatches on that operation to an enter or init step.
 * UIUnlock, together with UIUnlockCallback, ends the sequence and repeats the unlock request until
 * it reports success. The CurrentStroboSettingPhase property records progress, raises
 * StroboSettingPhase on each change and mirrors the busy state into the camera model. Binary
 * settings blobs go through a CustomFileParser created for the STB type and the camera model ID,
 * and SaveToFile and LoadFromFile move the same fields to and from a file.
 */
using System;
using System.ComponentModel;

using EDSDKLib;
using BellaLin;


namespace BellaLin
{
    /// <summary>
    /// <para>Strobo コントローラー</para>
    /// </summary>
    public class StroboController
    {
        /// <summary>
        /// <para>「Strobo 設定」を行うためには、設定を行うフェーズになる必要があります。</para>
        /// </summary>
        public enum OPERATION
        {
            /// <summary>何も設定を行っていないフェーズです。</summary>
            OP_NONE         		= 0,
            /// <summary>
            /// UILockCallback sends OP_SET to EnterExternalStroboSetting with STROBO_SET as the
            /// next phase. UploadStroboSetting picks this operation when bNeedUploadStroboSetting
            /// is true.
            /// </summary>
            OP_SET          		= 1,    // 「Strobo 設定」の「設定」を行います。
            /// <summary>
            /// OP_GET shares its branch in UILockCallback with OP_ACTIVATE, and both enter with
            /// STROBO_EXIT as the next phase. DownloadStroboSetting starts this operation.
            /// </summary>
            OP_GET          		= 2,    // 「Strobo 設定」の「取得」を行います。
            /// <summary>
            /// Started by ActivateStroboSetting. If UILock fails, UILockCallback reports
            /// STROBO_ERR_ACTIVATE_ERR for this operation instead of STROBO_ERR_DEVICE_BUSY.
            /// </summary>
            OP_ACTIVATE                 = 3,    // 「Strobo 設定」の「アクティブ化」を行います。
            /// <summary>
            /// UploadStroboSetting picks this operation only when the strobo flag is clear and the
            /// wireless flag is set. UILockCallback then calls EnterStroboWirelessSetting with
            /// WIRELESS_SET as the next phase.
            /// </summary>
            OP_W_SET        		= 4,    // Wireless 設定の「設定」を行います。
            /// <summary>
            /// Shares a branch with OP_W_ACTIVATE, which enters the wireless setting with
            /// WIRELESS_EXIT as the next phase.
            /// </summary>
            OP_W_GET        		= 5,    // Wireless 設定の「取得」を行います。
            OP_W_ACTIVATE               = 6,    // Wireless 設定の「アクティブ化」を行います。
            /// <summary>
            /// Set by LoadFromFile after the file's values have been read. UILockCallback then runs
            /// InitStroboSetting with STROBO_ENTER as the next phase, so file loads begin with an
            /// INIT blob rather than an enter step.
            /// </summary>
            OP_LOAD_FROM_FILE       	= 7     // ファイルから設定の読み込みを行います。
        };
        //
        // Strobo 設定時にバックグラウンドで実行されるシーケンスのフェーズ情報です。
        // バックグラウンドでの各処理に対してイベントハンドラを設定した場合は、
        // イベントハンドラの引数に、今どのフェーズかを知ることができます。
        public enum Phase
        {
            /// <summary>
            ///  各フェーズ間でのフラグ
            /// </summary>
            NONE        		= 0x00, // Strobo 設定を行っていない状態
            /// <summary>
            /// InitOperationParameter sets this phase before any "UILock" request is issued. That
            /// makes IsBusy true, and marks the camera model as busy, from the moment a sequence
            /// starts.
            /// </summary>
            UILOCK      		= 0x01, // UILock を発行している途中
            /// <summary>
            /// UIUnlock sets this phase while its "UIUnLock" request is outstanding.
            /// UIUnlockCallback moves the phase to NONE only when the request succeeds.
            /// </summary>
            UIUNLOCK    		= 0x02, // UIUnLock を発行している途中

            /// <summary>
            /// Strobo 設定シーケンス
            /// </summary>
            STROBO_MASK         	= 0x00010000, // Strobo 設定シーケンスを実行している最中
            /// <summary>
            /// Every strobo-sequence phase has the 0x00010000 bit of STROBO_MASK set, and the low
            /// bits number the step. For example, STROBO_SET is 0x00010002, and masking it with
            /// STROBO_MASK leaves 0x00010000.
            /// </summary>
            STROBO_ENTER        	= 0x00010001, // Strobo 設定シーケンスでの Enter 中
            /// <summary>
            /// SetStroboSettingWithPriority2 sets this phase each time it sends one priority level
            /// of properties as a SET status blob.
            /// </summary>
            STROBO_SET          	= 0x00010002, // Strobo 設定シーケンスでの Set 中
            STROBO_EXIT         	= 0x00010003, // Strobo 設定シーケンスでの Exit 中
            /// <summary>
            /// InitStroboSetting sets this phase just before it sends the INIT status blob after a
            /// file load.
            /// </summary>
            STROBO_INIT         	= 0x00010004, // Strobo 設定シーケンスでの Init 中
            STROBO_EXIT_ERR     	= 0x00010005, // Exit after a failed step
            /// <summary>
            /// This value is also reachable under the name UPDATE_FILE.
            /// </summary>
            STROBO_GET          	= 0x00010006, // Settings read for a file load
            /// <summary>
            /// An alias with the same numeric value as STROBO_GET, so a handler that compares
            /// phases cannot tell the two names apart.
            /// </summary>
            UPDATE_FILE         	= STROBO_GET,

            /// <summary>
            /// Wireless 設定シーケンス
            /// </summary>
            WIRELESS_MASK       	= 0x00020000, // Wireless 設定シーケンスを実行している最中
            /// <summary>
            /// Every wireless-sequence phase has the 0x00020000 bit of WIRELESS_MASK set, which
            /// keeps them separate from the strobo phases and from the flag values below 0x10000.
            /// </summary>
            WIRELESS_ENTER      	= 0x00020001, // Wireless 設定シーケンスでの Enter 中
            WIRELESS_SET        	= 0x00020002, // Wireless 設定シーケンスでの Set 中
            WIRELESS_EXIT       	= 0x00020003, // Wireless 設定シーケンスでの Exit 中
        };
        // Strobo 設定時にイベントハンドラへ渡す引数
        public class StroboCtrlPhaseEventArgs : EventArgs
        {
            // バックグラウンドで実行させているシーケンスのフェーズ情報
            private Phase settingPhase;

            /// <summary>
            /// The arguments hold one phase value and are created by the CurrentStroboSettingPhase
            /// setter each time the phase changes.
            /// </summary>
            public StroboCtrlPhaseEventArgs(Phase p) { settingPhase = p; }
            /// <summary>
            /// Read-only, so a handler cannot alter the phase that other subscribers to the same
            /// event will see.
            /// </summary>
            public Phase SettingPhase { get { return settingPhase; } }
        }
        // Strobo 設定時のイベントハンドラ
        public delegate void StroboCtrlPhaseEventHandler(object sender, StroboCtrlPhaseEventArgs e);

        /// <summary>
        /// プロパティを扱う関連のメンバ変数
        /// </summary>
        protected CameraController cameraController;
        /// <summary>
        /// Backing field for CurrentStroboSettingPhase. Assign the property instead of this field,
        /// or the phase event and the camera model's busy flag will not follow the change.
        /// </summary>
        protected Phase currentStroboSettingPhase;
        /// <summary>
        /// FireStoroboSettingAction stores here the phase that should follow once the property
        /// request it sends has completed.
        /// </summary>
        protected Phase nextStroboSettingPhase;
        /// <summary>
        /// True from a successful UILock callback until a successful UIUnlock callback.
        /// UploadStroboSetting, DownloadStroboSetting and LoadFromFile refuse to start while it is
        /// true, and DeactivateStroboSetting unlocks only when it is true.
        /// </summary>
        protected bool bUILock;
        /// <summary>
        /// Set to true by DownloadStroboSetting, ActivateStroboSetting and LoadFromFile.
        /// </summary>
        protected bool bWirelessUpdate;
        /// <summary>
        /// Reset to 0 by InitOperationParameter at the start of every operation.
        /// </summary>
        protected uint wirelessParamCurrentPriority;
        /// <summary>
        /// The priority level that SetStroboSettingWithPriority2 sends next. It rises by one per
        /// call and returns to 0 when the sequence exits. LoadFromFile resets it to 0.
        /// </summary>
        protected int currPriority;
        protected bool bNeedUploadStroboSetting;       // true: カメラ設定と現在プロパティが違うので、カメラに転送する必要がある
        /// <summary>
        /// Wireless counterpart of bNeedUploadStroboSetting. UploadStroboSetting consults it only
        /// when the strobo flag is false. The base CheckNeedUploadSetting clears both flags.
        /// </summary>
        protected bool bNeedUploadStroboWirelessSetting;

        /// <summary>
        /// Error codes stored in stroboLastError carry the 0x00040000 bit, except STROBO_ERR_OK,
        /// which is zero. The public methods also store EDSDK.EDS_ERR_OK and raw parser results in
        /// the same field.
        /// </summary>
        public const uint STROBO_ERR_MASK = 0x00040000;
        public const uint STROBO_ERR_OK = 0x00000000;
        public const uint STROBO_ERR_NOT_CONNECTED = 0x00040001;
        public const uint STROBO_ERR_CONNECT_EXTERNAL_FLASH = 0x00040002;
        /// <summary>
        /// Set by UILockCallback when the UI lock fails during OP_ACTIVATE.
        /// </summary>
        public const uint STROBO_ERR_ACTIVATE_ERR  = 0x00040003;
        /// <summary>
        /// UploadStroboSetting and DownloadStroboSetting store this code first and return it
        /// unchanged when bUILock is already true. UILockCallback also stores it when the lock
        /// fails for any operation other than OP_ACTIVATE.
        /// </summary>
        public const uint STROBO_ERR_DEVICE_BUSY = 0x00040101;
        public const uint STROBO_ERR_REGISTARION_TO_PARSER_FAILURE = 0x00040004;
        /// <summary>Phase of a finished setting sequence.</summary>
        public const Phase STCTRL_PHASE_END = Phase.NONE;

        /// <summary>
        /// Status values for the strobo and wireless setting blobs. A status is passed as the
        /// parameter when a blob is read for a given step of a sequence.
        /// </summary>
        protected EdsCFParse.EdsStroboSettingStatus stroboSettingStatus;
        protected EdsCFParse.EdsStroboSettingStatus stroboWirelessSettingStatus;

        /// <summary>
        /// The last result of a public operation or callback, readable and writable through
        /// StroboLastError. It holds either an EDSDK code or one of the STROBO_ERR constants.
        /// </summary>
        protected uint stroboLastError;
        /// <summary>
        /// Each byte or short setting from here on is paired with an EDSDK property description.
        /// SetProperty, GetProperty and GetPropertyDesc switch over them by EdsCFParse property ID,
        /// and SaveToFile writes a value only when its description has at least one element.
        /// </summary>
        protected byte stroboFiring;
        protected byte builtInFlashMode;
        protected EDSDK.EdsPropertyDesc stroboFiringDesc;
        protected EDSDK.EdsPropertyDesc builtInFlashModeDesc;

        protected byte flashMode;
        protected EDSDK.EdsPropertyDesc flashModeDesc;

        protected byte ettl2;
        protected EDSDK.EdsPropertyDesc ettl2Desc;

        protected byte feb;
        protected EDSDK.EdsPropertyDesc febDesc;

        protected byte flashComp;
        protected EDSDK.EdsPropertyDesc flashCompDesc;

        protected byte syncroTiming;
        protected EDSDK.EdsPropertyDesc syncroTimingDesc;

        protected byte zoomValue;
        protected EDSDK.EdsPropertyDesc zoomValueDesc;

        protected byte flashOutput;
        protected EDSDK.EdsPropertyDesc flashOutputDesc;

        protected byte flashOutputLevel;
        protected EDSDK.EdsPropertyDesc flashOutputLevelDesc;

        protected byte flashCount;
        protected EDSDK.EdsPropertyDesc flashCountDesc;

        protected byte flashFrequency;
        protected EDSDK.EdsPropertyDesc flashFrequencyDesc;

        /// <summary>
        /// Two bytes wide, unlike most settings, so it is reached only through the Int16 overloads
        /// of SetProperty and GetProperty. SetStroboSettingWithPriority2 picks that path when the
        /// parser reports a property size of 2.
        /// </summary>
        protected short flashFrequencyEx;
        protected EDSDK.EdsPropertyDesc flashFrequencyExDesc;

        protected byte wirelessFunc;
        protected EDSDK.EdsPropertyDesc wirelessFuncDesc;

        protected byte masterFiring;
        protected EDSDK.EdsPropertyDesc masterFiringDesc;

        protected byte channel;
        protected EDSDK.EdsPropertyDesc channelDesc;

        protected byte firingGroup;
        protected EDSDK.EdsPropertyDesc firingGroupDesc;

        protected byte abRate;
        protected EDSDK.EdsPropertyDesc abRateDesc;

        protected byte abFlashComp;
        protected EDSDK.EdsPropertyDesc abFlashCompDesc;

        protected byte builtinFlashComp;
        protected EDSDK.EdsPropertyDesc builtinFlashCompDesc;

        protected byte externalFlashComp;
        protected EDSDK.EdsPropertyDesc externalFlashCompDesc;

        protected byte builtInExternalOutputRatio;
        protected EDSDK.EdsPropertyDesc builtInExternalOutputRatioDesc;

        protected byte externalOutput;
        protected EDSDK.EdsPropertyDesc externalOutputDesc;

        /// <summary>
        /// A 16-bit setting, handled by the Int16 overloads alongside FlashFrequencyEx.
        /// </summary>
        protected short radioID;
        protected EDSDK.EdsPropertyDesc radioIDDesc;

        protected byte flashModeGroupA;
        protected EDSDK.EdsPropertyDesc flashModeGroupADesc;

        protected byte flashOutputGroupA;
        protected EDSDK.EdsPropertyDesc flashOutputGroupADesc;

        protected byte flashCompGroupA;
        protected EDSDK.EdsPropertyDesc flashCompGroupADesc;

        protected byte flashModeGroupB;
        protected EDSDK.EdsPropertyDesc flashModeGroupBDesc;

        protected byte flashOutputGroupB;
        protected EDSDK.EdsPropertyDesc flashOutputGroupBDesc;

        protected byte flashCompGroupB;
        protected EDSDK.EdsPropertyDesc flashCompGroupBDesc;

        protected byte flashModeGroupC;
        protected EDSDK.EdsPropertyDesc flashModeGroupCDesc;

        protected byte flashCompGroupC;
        protected EDSDK.EdsPropertyDesc flashCompGroupCDesc;

        protected byte flashOutputGroupC;
        protected EDSDK.EdsPropertyDesc flashOutputGroupCDesc;

        protected byte flashModeGroupD;
        protected EDSDK.EdsPropertyDesc flashModeGroupDDesc;

        protected byte flashCompGroupD;
        protected EDSDK.EdsPropertyDesc flashCompGroupDDesc;

        protected byte flashOutputGroupD;
        protected EDSDK.EdsPropertyDesc flashOutputGroupDDesc;

        protected byte flashModeGroupE;
        protected EDSDK.EdsPropertyDesc flashModeGroupEDesc;

        protected byte flashCompGroupE;
        protected EDSDK.EdsPropertyDesc flashCompGroupEDesc;

        protected byte flashOutputGroupE;
        protected EDSDK.EdsPropertyDesc flashOutputGroupEDesc;

        /// <summary>
        /// GetProperty can read settingStep and settingStepGroupC, but SetProperty has no case for
        /// either, so callers cannot set them through the property API.
        /// </summary>
        protected byte settingStep;
        protected byte settingStepGroupC;

        /// <summary>
        /// Starts as the external target. InitOperationParameter overwrites it with targetFlash at
        /// the start of each operation.
        /// </summary>
        protected EdsCFParse.EdsStroboTragetFlash initialTargetFlash = EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL;
        /// <summary>
        /// LoadFromFile compares the target stored in a file with this value and rejects the file
        /// on a mismatch. ActivateStroboSetting forces it to the external target.
        /// </summary>
        protected EdsCFParse.EdsStroboTragetFlash targetFlash;

        /// <summary>
        /// While this stays null, SaveToFile writes no title and LoadFromFile reads no title.
        /// </summary>
        protected string settingTitle;

        protected byte ratioFunc;
        protected EDSDK.EdsPropertyDesc ratioFuncDesc;

        /// <summary>
        /// UpdateLastStroboSetting fills this from a parsed blob, and resets it to 0 when that read
        /// fails. SaveToFile writes it as a byte.
        /// </summary>
        protected EdsCFParse.EdsStroboType strobotype;

        /// <summary>
        /// Holds the array reference it was given, not a copy, so later changes to the caller's
        /// array show up here.
        /// </summary>
        protected byte[] lastStroboSetting;
        protected byte[] lastWirelessSetting;
        /// <summary>
        /// Reset to 0 by UpdateLastStroboSetting and then read from the parsed blob, so it stays 0
        /// when that read fails.
        /// </summary>
        protected byte bValidWirelessFunction;

        /// <summary>
        /// The operation in progress. UILockCallback dispatches on it, and it returns to OP_NONE
        /// when the lock fails or the unlock succeeds.
        /// </summary>
        protected OPERATION operation = OPERATION.OP_NONE;

        protected Phase CurrentStroboSettingPhase
        {
            // Every phase change in this class goes through this property, which keeps the event,
            // IsBusy and the camera model's busy flag consistent.
            get
            {
                return currentStroboSettingPhase;
            }
            set
            {
                // The previous value is kept so that the event fires only on a real change.
                // Setting UILOCK twice raises StroboSettingPhase once.
                Phase oldPhase = currentStroboSettingPhase;
                currentStroboSettingPhase = value;
                // A null check first, so no exception is thrown when nobody has subscribed.
                if (StroboSettingPhase != null && oldPhase != value)
                {
                    StroboSettingPhase(this, new StroboCtrlPhaseEventArgs(value));
                }
                // Written on every set, even when the phase is unchanged. This dereferences
                // cameraController, so the phase must not be set before setCameraController has
                // supplied a non-null controller.
                cameraController.CameraModel.IsStroboBusy = currentStroboSettingPhase != Phase.NONE;
            }
        }

        /// <summary>
        /// Raised by SendPropertyChangedEvent, which UpdateProperty and ActionForUnknownPhase call.
        /// </summary>
        public virtual event PropertyChangedEventHandler StroboPropertyChanged;
        /// <summary>
        /// Raised by UpdatePropertyDesc after a description has been copied from the parser.
        /// </summary>
        public virtual event PropertyDescChangedEventHandler StroboPropertyDescChanged;
        /// <summary>
        /// Raised by the CurrentStroboSettingPhase setter with the new phase.
        /// </summary>
        public virtual event StroboCtrlPhaseEventHandler StroboSettingPhase;

        /// <summary>
        /// Leaves cameraController null. setCameraController must run before any member that
        /// dereferences it; only OwnerCameraID allows for a null controller.
        /// </summary>
        public StroboController()
        {
        }


        public virtual uint OwnerCameraID
        {
            get
            {
                // Guards the null case, so this property can be read before a controller is
                // attached.
                if (cameraController != null)
                {
                    return cameraController.CameraModel.ModelID;
                }
                // The all-ones value 0xFFFFFFFF is returned when no controller is attached.
                return 0xFFFFFFFF;
            }//get
        }

        public virtual uint StroboLastError
        {
            get
            {
                return stroboLastError;
            }
            set
            {
                stroboLastError = value;
            }
        }
        /// <summary>
        /// Like the other plain accessors below, assigning here neither calls
        /// CheckNeedUploadSetting nor raises an event; only SetProperty runs the upload check.
        /// </summary>
        public virtual byte StroboFiring
        {
            get
            {
                return stroboFiring;
            }
            set
            {
                stroboFiring = value;
            }
        }
        public virtual byte BuiltInFlashMode
        {
            get
            {
                return builtInFlashMode;
            }
            set
            {
                builtInFlashMode = value;
            }
        }
        public virtual EDSDK.EdsPropertyDesc StroboFiringDesc
        {
            get
            {
                return stroboFiringDesc;
            }
            set
            {
                stroboFiringDesc = value;
            }
        }
        public virtual EDSDK.EdsPropertyDesc BuiltInFlashModeDesc
        {
            get
            {
                return builtInFlashModeDesc;
            }
            set
            {
                builtInFlashModeDesc = value;
            }
        }

        public virtual byte FlashMode
        {
            get
            {
                return flashMode;
            }
            set
            {
                flashMode = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashModeDesc
        {
            get
            {
                return flashModeDesc;
            }
            set
            {
                flashModeDesc = value;
            }
        }
        public virtual byte ETTL2
        {
            get
            {
                return this.ettl2;
            }
            set
            {
                ettl2 = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc ETTL2Desc
        {
            get
            {
                return this.ettl2Desc;
            }
            set
            {
                this.ettl2Desc = value;
            }
        }

        public virtual byte FEB
        {
            get
            {
                return this.feb;
            }
            set
            {
                this.feb = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FEBDesc
        {
            get
            {
                return this.febDesc;
            }
            set
            {
                this.febDesc = value;
            }
        }

        public virtual byte FlashComp
        {
            get
            {
                return this.flashComp;
            }
            set
            {
                this.flashComp = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashCompDesc
        {
            get
            {
                return this.flashCompDesc;
            }
            set
            {
                this.flashCompDesc = value;
            }
        }

        public virtual byte SyncroTiming
        {
            get
            {
                return this.syncroTiming;
            }
            set
            {
                this.syncroTiming = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc SyncroTimingDesc
        {
            get
            {
                return this.syncroTimingDesc;
            }
            set
            {
                this.syncroTimingDesc = value;
            }
        }

        public virtual byte ZoomValue
        {
            get
            {
                return this.zoomValue;
            }
            set
            {
                this.zoomValue = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc ZoomValueDesc
        {
            get
            {
                return this.zoomValueDesc;
            }
            set
            {
                this.zoomValueDesc = value;
            }
        }

        public virtual byte FlashOutput
        {
            get
            {
                return this.flashOutput;
            }
            set
            {
                this.flashOutput = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashOutputDesc
        {
            get
            {
                return this.flashOutputDesc;
            }
            set
            {
                this.flashOutputDesc = value;
            }
        }

        public virtual byte FlashOutputLevel
        {
            get
            {
                return this.flashOutputLevel;
            }
            set
            {
                this.flashOutputLevel = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashOutputLevelDesc
        {
            get
            {
                return this.flashOutputLevelDesc;
            }
            set
            {
                this.flashOutputLevelDesc = value;
            }
        }

        public virtual byte FlashCount
        {
            get
            {
                return this.flashCount;
            }
            set
            {
                this.flashCount = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashCountDesc
        {
            get
            {
                return this.flashCountDesc;
            }
            set
            {
                this.flashCountDesc = value;
            }
        }

        public virtual byte FlashFrequency
        {
            get
            {
                return this.flashFrequency;
            }
            set
            {
                this.flashFrequency = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashFrequencyDesc
        {
            get
            {
                return this.flashFrequencyDesc;
            }
            set
            {
                this.flashFrequencyDesc = value;
            }
        }

        public virtual Int16 FlashFrequencyEx
        {
            get
            {
                return this.flashFrequencyEx;
            }
            set
            {
                this.flashFrequencyEx = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashFrequencyExDesc
        {
            get
            {
                return this.flashFrequencyExDesc;
            }
            set
            {
                this.flashFrequencyExDesc = value;
            }
        }

        public virtual byte WirelessFunc
        {
            get
            {
                return this.wirelessFunc;
            }
            set
            {
                this.wirelessFunc = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc WirelessFuncDesc
        {
            get
            {
                return this.wirelessFuncDesc;
            }
            set
            {
                this.wirelessFuncDesc = value;
            }
        }

        public virtual byte MasterFiring
        {
            get
            {
                return this.masterFiring;
            }
            set
            {
                this.masterFiring = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc MasterFiringDesc
        {
            get
            {
                return this.masterFiringDesc;
            }
            set
            {
                this.masterFiringDesc = value;
            }
        }

        public virtual byte Channel
        {
            get
            {
                return this.channel;
            }
            set
            {
                this.channel = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc ChannelDesc
        {
            get
            {
                return this.channelDesc;
            }
            set
            {
                this.channelDesc = value;
            }
        }

        public virtual byte FiringGroup
        {
            get
            {
                return this.firingGroup;
            }
            set
            {
                this.firingGroup = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FiringGroupDesc
        {
            get
            {
                return this.firingGroupDesc;
            }
            set
            {
                this.firingGroupDesc = value;
            }
        }

        public virtual byte ABRate
        {
            get
            {
                return this.abRate;
            }
            set
            {
                this.abRate = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc ABRateDesc
        {
            get
            {
                return this.abRateDesc;
            }
            set
            {
                this.abRateDesc = value;
            }
        }

        public virtual byte ABFlashComp
        {
            get
            {
                return this.abFlashComp;
            }
            set
            {
                this.abFlashComp = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc ABFlashCompDesc
        {
            get
            {
                return this.abFlashCompDesc;
            }
            set
            {
                this.abFlashCompDesc = value;
            }
        }

        public virtual byte BuiltinFlashComp
        {
            get
            {
                return this.builtinFlashComp;
            }
            set
            {
                this.builtinFlashComp = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc BuiltinFlashCompDesc
        {
            get
            {
                return this.builtinFlashCompDesc;
            }
            set
            {
                this.builtinFlashCompDesc = value;
            }
        }

        public virtual byte ExternalFlashComp
        {
            get
            {
                return this.externalFlashComp;
            }
            set
            {
                this.externalFlashComp = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc ExternalFlashCompDesc
        {
            get
            {
                return this.externalFlashCompDesc;
            }
            set
            {
                this.externalFlashCompDesc = value;
            }
        }

        public virtual byte BuiltInExternalOutputRatio
        {
            get
            {
                return this.builtInExternalOutputRatio;
            }
            set
            {
                this.builtInExternalOutputRatio = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc BuiltInExternalOutputRatioDesc
        {
            get
            {
                return this.builtInExternalOutputRatioDesc;
            }
            set
            {
                this.builtInExternalOutputRatioDesc = value;
            }
        }

        public virtual byte ExternalOutput
        {
            get
            {
                return this.externalOutput;
            }
            set
            {
                this.externalOutput = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc ExternalOutputDesc
        {
            get
            {
                return this.externalOutputDesc;
            }
            set
            {
                this.externalOutputDesc = value;
            }
        }

        public virtual Int16 RadioID
        {
            get
            {
                return radioID;
            }
            set
            {
                radioID = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc RadioIDDesc
        {
            get
            {
                return this.radioIDDesc;
            }
            set
            {
                this.radioIDDesc = value;
            }
        }
        public virtual byte FlashModeGroupA
        {
            get
            {
                return this.flashModeGroupA;
            }
            set
            {
                this.flashModeGroupA = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashModeGroupADesc
        {
            get
            {
                return this.flashModeGroupADesc;
            }
            set
            {
                this.flashModeGroupADesc = value;
            }
        }

        public virtual byte FlashOutputGroupA
        {
            get
            {
                return this.flashOutputGroupA;
            }
            set
            {
                this.flashOutputGroupA = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashOutputGroupADesc
        {
            get
            {
                return this.flashOutputGroupADesc;
            }
            set
            {
                this.flashOutputGroupADesc = value;
            }
        }

        public virtual byte FlashCompGroupA
        {
            get
            {
                return this.flashCompGroupA;
            }
            set
            {
                this.flashCompGroupA = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashCompGroupADesc
        {
            get
            {
                return this.flashCompGroupADesc;
            }
            set
            {
                this.flashCompGroupADesc = value;
            }
        }

        public virtual byte FlashModeGroupB
        {
            get
            {
                return this.flashModeGroupB;
            }
            set
            {
                this.flashModeGroupB = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashModeGroupBDesc
        {
            get
            {
                return this.flashModeGroupBDesc;
            }
            set
            {
                this.flashModeGroupBDesc = value;
            }
        }

        public virtual byte FlashOutputGroupB
        {
            get
            {
                return this.flashOutputGroupB;
            }
            set
            {
                this.flashOutputGroupB = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashOutputGroupBDesc
        {
            get
            {
                return this.flashOutputGroupBDesc;
            }
            set
            {
                this.flashOutputGroupBDesc = value;
            }
        }

        public virtual byte FlashCompGroupB
        {
            get
            {
                return this.flashCompGroupB;
            }
            set
            {
                this.flashCompGroupB = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashCompGroupBDesc
        {
            get
            {
                return this.flashCompGroupBDesc;
            }
            set
            {
                this.flashCompGroupBDesc = value;
            }
        }

        public virtual byte FlashModeGroupC
        {
            get
            {
                return this.flashModeGroupC;
            }
            set
            {
                this.flashModeGroupC = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashModeGroupCDesc
        {
            get
            {
                return this.flashModeGroupCDesc;
            }
            set
            {
                this.flashModeGroupCDesc = value;
            }
        }

        public virtual byte FlashCompGroupC
        {
            get
            {
                return this.flashCompGroupC;
            }
            set
            {
                this.flashCompGroupC = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashCompGroupCDesc
        {
            get
            {
                return this.flashCompGroupCDesc;
            }
            set
            {
                this.flashCompGroupCDesc = value;
            }
        }

        public virtual byte FlashOutputGroupC
        {
            get
            {
                return this.flashOutputGroupC;
            }
            set
            {
                this.flashOutputGroupC = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashOutputGroupCDesc
        {
            get
            {
                return this.flashOutputGroupCDesc;
            }
            set
            {
                this.flashOutputGroupCDesc = value;
            }
        }

        public virtual byte FlashModeGroupD
        {
            get
            {
                return this.flashModeGroupD;
            }
            set
            {
                this.flashModeGroupD = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashModeGroupDDesc
        {
            get
            {
                return this.flashModeGroupDDesc;
            }
            set
            {
                this.flashModeGroupDDesc = value;
            }
        }

        public virtual byte FlashCompGroupD
        {
            get
            {
                return this.flashCompGroupD;
            }
            set
            {
                this.flashCompGroupD = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashCompGroupDDesc
        {
            get
            {
                return this.flashCompGroupDDesc;
            }
            set
            {
                this.flashCompGroupDDesc = value;
            }
        }

        public virtual byte FlashOutputGroupD
        {
            get
            {
                return this.flashOutputGroupD;
            }
            set
            {
                this.flashOutputGroupD = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashOutputGroupDDesc
        {
            get
            {
                return this.flashOutputGroupDDesc;
            }
            set
            {
                this.flashOutputGroupDDesc = value;
            }
        }

        public virtual byte FlashModeGroupE
        {
            get
            {
                return this.flashModeGroupE;
            }
            set
            {
                this.flashModeGroupE = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashModeGroupEDesc
        {
            get
            {
                return this.flashModeGroupEDesc;
            }
            set
            {
                this.flashModeGroupEDesc = value;
            }
        }

        public virtual byte FlashCompGroupE
        {
            get
            {
                return this.flashCompGroupE;
            }
            set
            {
                this.flashCompGroupE = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashCompGroupEDesc
        {
            get
            {
                return this.flashCompGroupEDesc;
            }
            set
            {
                this.flashCompGroupEDesc = value;
            }
        }

        public virtual byte FlashOutputGroupE
        {
            get
            {
                return this.flashOutputGroupE;
            }
            set
            {
                this.flashOutputGroupE = value;
            }
        }

        public virtual EDSDK.EdsPropertyDesc FlashOutputGroupEDesc
        {
            get
            {
                return this.flashOutputGroupEDesc;
            }
            set
            {
                this.flashOutputGroupEDesc = value;
            }
        }

        /// <summary>
        /// Read-only through GetProperty; no SetProperty case writes it.
        /// </summary>
        public virtual byte SettingStep
        {
            get
            {
                return this.settingStep;
            }
            set
            {
                this.settingStep = value;
            }
        }

        public virtual byte SettingStepGroupC
        {
            get
            {
                return this.settingStepGroupC;
            }
            set
            {
                this.settingStepGroupC = value;
            }
        }

        /// <summary>
        /// LoadFromFile compares this target with the one stored in the file, and SaveToFile writes
        /// it as a byte.
        /// </summary>
        public virtual EdsCFParse.EdsStroboTragetFlash TargetFlash
        {
            get
            {
                return this.targetFlash;
            }
            set
            {
                this.targetFlash = value;
            }
        }

        /// <summary>
        /// A null title means SaveToFile and LoadFromFile skip the title entirely.
        /// </summary>
        public virtual string SettingTitle
        {
            get
            {
                return this.settingTitle;
            }
            set
            {
                this.settingTitle = value;
            }
        }

        /// <summary>
        /// There is no setter; the value changes only when UpdateLastStroboSetting parses a blob.
        /// </summary>
        public virtual EdsCFParse.EdsStroboType StroboType
        {
            get
            {
                return strobotype;
            }
        }

        /// <summary>
        /// Returns 0, 1 or 2 as a display type for flash groups. The four model IDs listed are
        /// checked first, so they get 0 whatever the camera model reports. Other cameras get 1 when
        /// IsSupportStroboSetting2 is false and 2 when it is true.
        /// </summary>
        public int GroupDisplayAllType
        {
            get
            {
                // OwnerCameraID returns 0xFFFFFFFF when no controller is attached, so that case
                // fails this test. The next branch then dereferences cameraController directly.
                if (this.OwnerCameraID == 0x80000218u ||
                    this.OwnerCameraID == 0x80000250u ||
                    this.OwnerCameraID == 0x80000281u ||
                    this.OwnerCameraID == 0x80000270u)
                {
                    return 0;
                }
                else if (!cameraController.CameraModel.IsSupportStroboSetting2)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// <para>Strobo 設定のシーケンスを実行している最中には true を、それ以外の場合には false を返します。</para>
        /// </summary>
        public bool IsBusy
        {
            get
            {
                // Any phase other than NONE, including UILOCK and UIUNLOCK, counts as busy.
                return CurrentStroboSettingPhase != Phase.NONE;
            }
        }
        //
        // 内部で保持している Strobo の設定値を更新します。
        // Load 時に呼ばれ、他に Strobo 本体からバイナリ情報を読み込んだ際に呼ばれます。
        protected virtual void UpdateLastStroboSetting(byte[] data)
        {
            // Stores the blob first, then parses it into a temporary parser created for the STB
            // type and the camera's model ID. From the parsed blob it reads the wireless-function
            // flag and the strobo type. The using block disposes the parser on exit.
            this.lastStroboSetting = data;
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint ret = parser.Create(EdsCFParse.TYPE.STB, (int)this.cameraController.CameraModel.ModelID);
                if (ret == EDSDK.EDS_ERR_OK)
                {
                    // Loads the whole blob as the StatusData property, so that individual fields
                    // can then be read from the parser.
                    ret = parser.SetProperty(EdsCFParse.PROPID_StatusData, 0, data);
                }

                // ワイヤレス設定パラメータの有効状態を取得
                this.bValidWirelessFunction = 0;
                // The wireless flag is read only when both the create and the load succeeded.
                if (ret == EDSDK.EDS_ERR_OK)
                {
                    ret = parser.GetProperty(EdsCFParse.PROPID_ValidWirelessFunction, 0, out this.bValidWirelessFunction);
                }

                byte bStroboType = (byte)strobotype;
                // The strobo-type read runs whatever the earlier steps returned, and its result
                // alone decides strobotype.
                ret = parser.GetProperty(EdsCFParse.PROPID_StroboType, 0, out bStroboType);
                // On a failed read the type becomes 0 rather than the previous value.
                strobotype = ret == EDSDK.EDS_ERR_OK ? (EdsCFParse.EdsStroboType)bStroboType : 0;
            }
        }
        //
        // 内部で保持しているワイヤレス設定の設定値を更新します。
        // Load 時に呼ばれ、他に Strobo 本体からバイナリ情報を読み込んだ際に呼ばれます。
        protected virtual void UpdateLastWirelessSetting(byte[] data)
        {
            // Only the reference is stored; unlike the strobo version, nothing is parsed.
            this.lastWirelessSetting = data;
        }
        /// <summary>
        /// The operation set by InitOperationParameter, or OP_NONE once a sequence has ended.
        /// </summary>
        public virtual OPERATION Operation { get { return operation; } }

        /// <summary>
        /// Subscribed by setCameraController to the camera model's PropertyChanged event. It does
        /// nothing in this class.
        /// </summary>
        protected virtual void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Subscribed by setCameraController to the camera model's Warning event. It does nothing
        /// in this class.
        /// </summary>
        protected virtual void notifiedWarning(object sender, WarningEventArgs e)
        {
        }

        //
        //Strobo 設定のシーケンスを次のフェーズへ進めます。
        //
        protected virtual void ExecuteNextPhase(object sender, PropertyChangedEventArgs e)
        {
        }

        //
        // Strobo 設定のシーケンスを更新します。
        //
        protected virtual void FireStoroboSettingAction(CustomFileParser parser, uint propID, EdsCFParse.EdsStroboSettingStatus status, Phase nextPhase, AsyncCallback callback)
        {
            // The next phase is stored before the request goes out, so that a completion handler
            // can read where the sequence continues.
            this.nextStroboSettingPhase = nextPhase;
            int size;
            EDSDK.EdsDataType type;
            // The size reported for the property decides the length of the buffer and the size
            // passed along with the request.
            parser.GetPropertySize(propID, 0, out type, out size);
            byte[] buffer = new byte[size];
            // The status, cast to int, is passed as the parameter, so the buffer holds the blob
            // built for that status, for example the INIT or SET variant.
            parser.GetProperty(propID, (int)status, out buffer);

            // プロパティ設定要求を発行
            cameraController.actionPerformed("setproperty", new BellaLin.PropertyChangedEventArgs(propID, 0, size, buffer), callback);
        }
        protected virtual uint UpdatePropertyDesc(CustomFileParser parser, uint propID, ref EDSDK.EdsPropertyDesc ioDesc)
        {
            EDSDK.EdsPropertyDesc value;
            // On failure ioDesc keeps its previous contents and no event is raised; the parser's
            // error code is returned.
            uint err = parser.GetPropertyDesc(propID, out value);
            if (err == EDSDK.EDS_ERR_OK)
            {
                ioDesc = value;
                // Subscribers receive only the property ID and have to read the new description
                // through GetPropertyDesc.
                if (StroboPropertyDescChanged != null)
                {
                    PropertyDescChangedEventArgs psdata = new PropertyDescChangedEventArgs(propID);
                    StroboPropertyDescChanged(this, psdata);
                }
            }
            return err;
        }
        protected virtual uint UpdateProperty(CustomFileParser parser, uint propID, int inParam, ref byte ioValue)
        {
            byte outValue;
            // The field passed by ref changes only on success, and on success
            // StroboPropertyChanged fires with the same property ID.
            uint err = parser.GetProperty(propID, inParam, out outValue);
            if (err == EDSDK.EDS_ERR_OK)
            {
                ioValue = outValue;
                SendPropertyChangedEvent(propID);
            }
            return err;
        }
        /// <summary>
        /// Int16 variant of UpdateProperty, used for the two-byte properties. It behaves the same
        /// way: the field changes and the event fires only on success.
        /// </summary>
        protected virtual uint UpdateProperty(CustomFileParser parser, uint propID, int inParam, ref Int16 ioValue)
        {
            Int16 outValue;
            uint err = parser.GetProperty(propID, inParam, out outValue);
            if (err == EDSDK.EDS_ERR_OK)
            {
                ioValue = outValue;
                SendPropertyChangedEvent(propID);
            }
            return err;
        }
        protected virtual void SendPropertyChangedEvent(uint propID)
        {
            // Does nothing when there are no subscribers.
            if (StroboPropertyChanged != null)
            {
                BellaLin.PropertyChangedEventArgs psdata =
                    new BellaLin.PropertyChangedEventArgs(propID);
                // Data is fixed at 0, so handlers must read the value itself through GetProperty.
                psdata.Data = 0;
                StroboPropertyChanged(this, psdata);
            }

        }
        /// <summary>
        /// Runs after each successful byte or Int16 SetProperty. In this class it clears both
        /// upload flags, so with this version UploadStroboSetting always finds nothing to send and
        /// returns EDS_ERR_OK without locking.
        /// </summary>
        protected virtual void CheckNeedUploadSetting(uint propID)
        {
            bNeedUploadStroboSetting = false;
            bNeedUploadStroboWirelessSetting = false;
        }
        protected virtual void InitOperationParameter(OPERATION op)
        {
            // Setting UILOCK raises the phase event and marks the camera model busy before the
            // caller issues the "UILock" request.
            CurrentStroboSettingPhase = Phase.UILOCK;
            this.wirelessParamCurrentPriority = 0;
            // UILockCallback reads this field once the lock result arrives, so it must be set
            // before "UILock" is requested.
            this.operation = op;

            // Keeps the target that was in force when the operation began. ActivateStroboSetting
            // changes targetFlash before calling this method, so for activation the snapshot is
            // the external target.
            this.initialTargetFlash = this.targetFlash;
        }
        //
        // どの処理にも当てはまらない場合は、現在の処理を中止します。
        // UILock 中であれば UIUnLock の要求を発行します。
        //
        protected virtual void ActionForUnknownPhase()
        {
            // Used to stop a sequence when no known step applies. When the phase is already NONE
            // it only sends the notification below.
            if (CurrentStroboSettingPhase != Phase.NONE)
            {
                if (this.bUILock)
                {
                    // Requests an unlock only when the lock is actually held, so the sequence
                    // never asks the camera to unlock a UI it did not lock.
                    UIUnlock();
                }
                // This runs after UIUnlock has set UIUNLOCK, so the phase ends at NONE while the
                // unlock request can still be outstanding. A property-changed event with ID 0xFFFF
                // follows.
                CurrentStroboSettingPhase = Phase.NONE;
            }
            // 現在の状況がどうなっているかをアプリケーション 
            // へ通知します。
            SendPropertyChangedEvent(0xFFFFu);
        }
        //
        // UIUnLock の要求を出します。
        //
        protected virtual void UIUnlock()
        {
            // Both refresh calls run before the unlock request and their results are not checked.
            // In this class both return EDS_ERR_OTHERS and do nothing else.
            UpdateStroboSetting();
            UpdateStroboWirelessSetting();

            // UILock 状態解除を行います。
            CurrentStroboSettingPhase = Phase.UIUNLOCK;
            // UIUnlockCallback receives the result. On failure it calls this method again, so the
            // refresh calls are repeated on every retry.
            cameraController.actionPerformed("UIUnLock", new UILockedEventArgs(), UIUnlockCallback);
        }
        /// <summary>
        /// Returns EDS_ERR_OTHERS without doing any work here; UIUnlock calls it before each unlock
        /// request.
        /// </summary>
        protected virtual uint UpdateStroboSetting()
        {
            return EDSDK.EDS_ERR_OTHERS;
        }
        /// <summary>
        /// Wireless counterpart of UpdateStroboSetting, which also just returns EDS_ERR_OTHERS
        /// here.
        /// </summary>
        protected virtual uint UpdateStroboWirelessSetting()
        {
            return EDSDK.EDS_ERR_OTHERS;
        }
        //
        // 設定ファイルのロード直後に発行される
        //
        protected virtual void InitStroboSetting(Phase nextPhase)
        {
            // Builds an empty STB parser for the current camera model and sends its StatusData
            // blob with the INIT status. If creating the parser fails, nothing is sent and the
            // phase stays where it was.
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint err = parser.Create(EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Moves to STROBO_INIT before the request, so the phase event fires ahead of
                    // the property request.
                    CurrentStroboSettingPhase = Phase.STROBO_INIT;
                    uint propid = EdsCFParse.PROPID_StatusData;
                    EdsCFParse.EdsStroboSettingStatus status = EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_INIT;
                    // No callback is passed, so nextPhase is only recorded in
                    // nextStroboSettingPhase by FireStoroboSettingAction.
                    FireStoroboSettingAction(parser, propid, status, nextPhase, null);
                }
            }
        }
        /// <summary>
        /// Called by UILockCallback for OP_GET, OP_ACTIVATE and OP_SET. It is an empty virtual
        /// method in this class.
        /// </summary>
        protected virtual void EnterExternalStroboSetting(Phase nextPhase)
        {
        }
        /// <summary>
        /// Called by SetStroboSettingWithPriority2 once every priority level has been sent. It is
        /// empty in this class.
        /// </summary>
        protected virtual void SetStroboSetting(Phase nextPhase)
        {
        }
        /// <summary>
        /// Called by SetStroboSettingWithPriority2 with UIUNLOCK when no level matches
        /// currPriority. It is empty here.
        /// </summary>
        protected virtual void ExitStroboSetting(Phase nextPhase)
        {
        }
        //
        // 各設定フェーズに入ったときのワーカー (無線設定 のみ)
        //
        protected virtual void EnterStroboWirelessSetting(Phase nextPhase)
        {
        }
        /// <summary>
        /// Wireless set step. It is an empty virtual method in this class.
        /// </summary>
        protected virtual void SetStroboWirelessSetting(Phase nextPhase)
        {
        }
        /// <summary>
        /// Wireless exit step. It is an empty virtual method in this class.
        /// </summary>
        protected virtual void ExitStroboWirelessSetting(Phase nextPhase)
        {
        }
        //
        // バイナリ情報から Strobo 情報の取得
        //
        // バイナリ情報 StatusData フィールドから 
        // Strobo 情報を取得します。
        //
        // 引数 : (input) バイナリ情報
        // 戻り値 : Strobo 設定ステータス
        //
        protected virtual EdsCFParse.EdsStroboSettingStatus GetStroboStatus(byte[] data)
        {
            // The error starts as EDS_ERR_OTHERS and the result as NG, so NG is returned when
            // creating the parser or loading the blob fails.
            uint err = EDSDK.EDS_ERR_OTHERS;
            EdsCFParse.EdsStroboSettingStatus res = EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_NG;

            using (CustomFileParser cf_parser = new CustomFileParser())
            {
                uint camid = this.cameraController.CameraModel.ModelID;
                // The parser is keyed to the connected camera's model ID, so the same blob can
                // parse differently depending on the attached camera.
                err = cf_parser.Create(EdsCFParse.TYPE.STB, (int)(camid));
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = cf_parser.SetProperty(EdsCFParse.PROPID_StatusData, 0, data);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    byte state;
                    // The return code of this read is not checked. Whatever byte comes back in
                    // state is cast straight to the status enum.
                    cf_parser.GetProperty(EdsCFParse.PROPID_StoboSettingStatus, 0, out state);
                    res = (EdsCFParse.EdsStroboSettingStatus)state;
                }
            }
            return res;
        }

        ///
        /// <para>優先度付きでプロパティを送信します。</para>
        ///
        protected virtual void SetStroboSettingWithPriority2(Phase nextPhase, StroboPriorityItem[] stroboPropPriority)
        {
            // The entries must be ordered by ascending priority, and the array must not be empty
            // because the final entry is indexed below. Each call sends every entry whose priority
            // equals currPriority. Example with priorities [0,0,1]: the first call sends entries 0
            // and 1 and sets currPriority to 1; the second sends entry 2; the third finds
            // currPriority equal to 1+1, calls SetStroboSetting and raises currPriority to 3; the
            // fourth exits with UIUNLOCK and resets it to 0.
            int propNum = stroboPropPriority.GetLength(0);
            CustomFileParser parser = null;
            for (int i = 0; i < propNum; i++)
            {
                // Relies on the ascending order: the first entry above the current level ends the
                // scan, because no later entry can match.
                if (stroboPropPriority[i].priority > this.currPriority)
                {
                    break;
                }
                if (this.currPriority == stroboPropPriority[i].priority)
                {
                    // The parser is created lazily, so a call whose level has no entries never
                    // builds one and falls through to the final-step or exit branch.
                    if (parser == null)
                    {
                        // The parser is seeded with the camera model's current StroboSetting blob,
                        // so properties outside this level keep their camera values in the blob
                        // that is sent.
                        parser = new CustomFileParser();
                        parser.Create(EdsCFParse.TYPE.STB, (int)this.cameraController.CameraModel.ModelID);
                        parser.SetProperty(EdsCFParse.PROPID_StatusData, 0, cameraController.CameraModel.StroboSetting);
                    }
                    int propSize = 0;
                    // Writes the property ID in hex to the console for each property sent.
                    Console.WriteLine("Prop={0}", stroboPropPriority[i].propID.ToString("X"));
                    EDSDK.EdsDataType eds_type;
                    // The size reported for the property chooses between the byte and Int16 paths.
                    // A property of any other size is left as it was in the seeded blob.
                    parser.GetPropertySize(stroboPropPriority[i].propID, 0, out eds_type, out propSize);
                    if (propSize == 1)
                    {
                        Byte val = 0;
                        // The locally held value, read through this class's GetProperty, is
                        // written over the camera's value in the parser.
                        this.GetProperty(stroboPropPriority[i].propID, out val);
                        parser.SetProperty(stroboPropPriority[i].propID, 0, val);
                    }
                    else if (propSize == 2)
                    {
                        Int16 val = 0;
                        this.GetProperty(stroboPropPriority[i].propID, out val);
                        parser.SetProperty(stroboPropPriority[i].propID, 0, val);
                    }
                }
            }
            // For example, with a highest priority of 2 this branch runs when currPriority is 3.
            // By then the loop has found no entries, so parser is still null.
            if (this.currPriority == (stroboPropPriority[propNum - 1].priority + 1))
            {   // 最後のプロパティ
                // currPriority is raised past the last level afterwards, so the next call takes
                // the exit branch.
                this.SetStroboSetting(nextPhase);
                this.currPriority += 1;
            }
            else if (parser != null)
            {
                // The phase is set before sending, and STROBO_SET is also passed as the next
                // phase, so the sequence stays in the set step until every level has been sent.
                CurrentStroboSettingPhase = Phase.STROBO_SET;
                uint propid = EdsCFParse.PROPID_StatusData;
                EdsCFParse.EdsStroboSettingStatus status = EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_SET;
                // No callback is passed. The parser created at 1558 is not wrapped in a using
                // block in this method.
                this.FireStoroboSettingAction(parser, propid, status, Phase.STROBO_SET, null);
                this.currPriority += 1;
            }
            else
            {
                // Reached when a level has no entries and is not the final step, for example
                // currPriority 1 with priorities [0,2]. The sequence then ends early with
                // UIUNLOCK.
                this.ExitStroboSetting(Phase.UIUNLOCK);
                this.currPriority = 0;
            }
        }

        //
        // UILock の後に呼ばれるコールバック
        // UILock に成功した場合のみ、後続する処理を実行します。
        //
        protected virtual void UILockCallback(IAsyncResult result)
        {
            //
            // UILock しても Strobo 設定が実行できない場合があります。
            //
            if (Convert.ToUInt32(result.AsyncState) != EDSDK.EDS_ERR_OK)
            {
                // The lock result arrives as the AsyncState, converted to uint. Any nonzero result
                // is a failure.
                if (operation == OPERATION.OP_ACTIVATE)
                    stroboLastError = STROBO_ERR_ACTIVATE_ERR;
                else
                    stroboLastError = STROBO_ERR_DEVICE_BUSY;
                // On failure everything returns to idle without an unlock request, because no lock
                // is held.
                operation = OPERATION.OP_NONE;
                this.bUILock = false;
                CurrentStroboSettingPhase = Phase.NONE;
            }
            else
            {
                // The lock flag is set before dispatching, so any unlock requested later in the
                // sequence sees it.
                bUILock = true;
                // An operation not listed here, such as OP_NONE, leaves the lock held and the
                // phase at UILOCK without starting any step.
                if (operation == OPERATION.OP_GET || operation == OPERATION.OP_ACTIVATE)
                {
                    // Strobo の設定値を取得する場合
                    this.EnterExternalStroboSetting(Phase.STROBO_EXIT);
                }
                else if (operation == OPERATION.OP_SET)
                {
                    // Strobo の設定値へセットする場合
                    this.EnterExternalStroboSetting(Phase.STROBO_SET);
                }
                else if (operation == OPERATION.OP_W_GET || operation == OPERATION.OP_W_ACTIVATE)
                {
                    // Strobo のワイヤレス設定値を取得する場合
                    this.EnterStroboWirelessSetting(Phase.WIRELESS_EXIT);
                }
                else if (operation == OPERATION.OP_W_SET)
                {   // Strobo のワイヤレス設定値へセットする場合
                    // Wireless set begins with the enter step and WIRELESS_SET as the step to
                    // follow.
                    this.EnterStroboWirelessSetting(Phase.WIRELESS_SET);
                }
                else if (operation == OPERATION.OP_LOAD_FROM_FILE)
                {
                    // File loads start with InitStroboSetting rather than an enter step, and the
                    // enter step is named as the phase to follow.
                    this.InitStroboSetting(Phase.STROBO_ENTER);
                }
            }
        }
        //
        // UIUnlock の後に呼ばれるコールバック
        // 失敗した場合は UIUnLock の要求を再度発行します。
        //
        protected virtual void UIUnlockCallback(IAsyncResult result)
        {
            // Only a zero result ends the sequence, clearing the phase, the operation and the lock
            // flag together.
            if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK)
            {
                CurrentStroboSettingPhase = Phase.NONE;
                operation = OPERATION.OP_NONE;

                this.bUILock = false;
            }
            else
            {
                // On failure the whole UIUnlock is repeated, including both refresh calls, and
                // there is no limit on the number of attempts.
                this.UIUnlock();
            }
        }
        //
        // 新しいカメラコントローラをセットします。
        //
        public virtual void setCameraController(CameraController cameraController)
        {
            // Attaching a controller clears the last error to EDS_ERR_OK.
            stroboLastError = EDSDK.EDS_ERR_OK;
            this.cameraController = cameraController;

            // A null controller is accepted and just stored, which leaves the instance detached.
            if (this.cameraController != null)
            {
                // The camera model's events are routed to the virtual handlers propertyChanged and
                // notifiedWarning. Each call adds another subscription.
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChanged);
                this.cameraController.CameraModel.Warning += new WarningEventHandler(notifiedWarning);
            }
        }
        /// <summary>
        /// <para>Strobo 本体への設定値のセットを開始します。</para>
        /// </summary>
        public virtual uint UploadStroboSetting()
        {
            // Preset to the busy code, so a call made while the lock is held returns
            // STROBO_ERR_DEVICE_BUSY without changing anything else.
            stroboLastError = STROBO_ERR_DEVICE_BUSY;
            if (!bUILock)
            {
                // Strobo settings take precedence; wireless settings go up only when the strobo
                // flag is false.
                if (this.bNeedUploadStroboSetting)
                {
                    InitOperationParameter(OPERATION.OP_SET);
                }
                else if (this.bNeedUploadStroboWirelessSetting)
                {
                    InitOperationParameter(OPERATION.OP_W_SET);
                }
                else
                {
                    // Neither flag is set, so nothing is sent and no lock is taken; EDS_ERR_OK is
                    // returned right away.
                    stroboLastError = EDSDK.EDS_ERR_OK;
                    return stroboLastError;
                }

                // UILock is requested only when one of the flags is set.
                stroboLastError = EDSDK.EDS_ERR_OK;
                // The request is issued after InitOperationParameter, so UILockCallback finds the
                // chosen operation. The returned code reflects only that the request was issued;
                // the outcome arrives through the callback.
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(), UILockCallback);
            }
            return stroboLastError;
        }
        /// <summary>
        /// <para>Strobo 本体からの設定値の取得を開始します。</para>
        /// </summary>
        public virtual uint DownloadStroboSetting()
        {
            // Returns STROBO_ERR_DEVICE_BUSY while a lock is held. Otherwise it starts OP_GET and
            // returns EDS_ERR_OK once the lock request is out.
            stroboLastError = STROBO_ERR_DEVICE_BUSY;
            if (!bUILock)
            {
                InitOperationParameter(OPERATION.OP_GET);
                // Set after InitOperationParameter.
                this.bWirelessUpdate = true;
                stroboLastError = EDSDK.EDS_ERR_OK;
                // UILockCallback continues the download by entering the strobo setting with
                // STROBO_EXIT as the next step.
                cameraController.actionPerformed("UILock", new UILockedEventArgs(), UILockCallback);
            }
            return stroboLastError;
        }
        /// <summary>
        /// <para>Slave 設定を行います。</para>
        /// </summary>
        public virtual void ActivateStroboSetting()
        {
            // The target is forced to the external flash before InitOperationParameter takes its
            // snapshot, so both targetFlash and initialTargetFlash end up external.
            targetFlash = EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL;

            InitOperationParameter(OPERATION.OP_ACTIVATE);
            this.bWirelessUpdate = true;
            stroboLastError = EDSDK.EDS_ERR_OK;
            // On a failed lock, UILockCallback reports STROBO_ERR_ACTIVATE_ERR for this operation.
            cameraController.actionPerformed("UILock", new UILockedEventArgs(), UILockCallback);
        }

        /// <summary>
        /// <para>ストロボ本体の操作を中止します。</para>
        /// </summary>
        public virtual void DeactivateStroboSetting()
        {
            // Clears the last error, and requests an unlock only when the lock is held; otherwise
            // it does nothing further.
            stroboLastError = EDSDK.EDS_ERR_OK;
            if (bUILock)
            {
                this.UIUnlock();
            }
        }

        /// <summary>
        /// <para>Strobo プロパティを設定します。</para>
        /// </summary>
        ///
        /// <param name="propID">処理対象とするプロパティ ID です。</param>
        /// <param name="inValue">セットする値です。</param>
        ///
        /// <returns>エラーコードを返します。</returns>
        ///
        public virtual uint SetProperty(uint propID, byte inValue)
        {
            // Routes a byte value to its field by property ID. Only after a known ID has been
            // stored does CheckNeedUploadSetting run, so an unknown ID changes nothing and returns
            // EDS_ERR_INVALID_PARAMETER.
            uint err = EDSDK.EDS_ERR_OK;
            switch (propID)
            {
                case EdsCFParse.PROPID_StroboFiring:
                    this.StroboFiring = inValue;
                    break;
                case EdsCFParse.PROPID_BuiltInFlashMode:
                    this.BuiltInFlashMode = inValue;
                    break;

                case EdsCFParse.PROPID_FlashMode:
                    this.FlashMode = inValue;
                    break;
                case EdsCFParse.PROPID_ETTL2:
                    this.ETTL2 = inValue;
                    break;
                case EdsCFParse.PROPID_FEB:
                    this.FEB = inValue;
                    break;
                case EdsCFParse.PROPID_FlashComp:
                    this.FlashComp = inValue;
                    break;
                case EdsCFParse.PROPID_SyncroTiming:
                    this.SyncroTiming = inValue;
                    break;
                case EdsCFParse.PROPID_ZoomValue:
                    this.ZoomValue = inValue;
                    break;
                case EdsCFParse.PROPID_FlashOutput:
                    this.FlashOutput = inValue;
                    break;
                case EdsCFParse.PROPID_FlashOutputLevel:
                    this.FlashOutputLevel = inValue;
                    break;
                case EdsCFParse.PROPID_FlashCount:
                    this.FlashCount = inValue;
                    break;
                case EdsCFParse.PROPID_FlashFrequency:
                    this.FlashFrequency = inValue;
                    break;
                case EdsCFParse.PROPID_WirelessFunc:
                    this.WirelessFunc = inValue;
                    break;
                case EdsCFParse.PROPID_MasterFiring:
                    this.MasterFiring = inValue;
                    break;
                case EdsCFParse.PROPID_Channel:
                    this.Channel = inValue;
                    break;
                case EdsCFParse.PROPID_FiringGroup:
                    this.FiringGroup = inValue;
                    break;
                case EdsCFParse.PROPID_ABRate:
                    this.ABRate = inValue;
                    break;
                case EdsCFParse.PROPID_ABFlashComp:
                    this.ABFlashComp = inValue;
                    break;
                case EdsCFParse.PROPID_BuiltinFlashComp:
                    this.BuiltinFlashComp = inValue;
                    break;
                case EdsCFParse.PROPID_ExternalFlashComp:
                    this.ExternalFlashComp = inValue;
                    break;
                case EdsCFParse.PROPID_BuiltInExternalOutputRatio:
                    this.BuiltInExternalOutputRatio = inValue;
                    break;
                case EdsCFParse.PROPID_ExternalOutput:
                    this.ExternalOutput = inValue;
                    break;
                // The group fields are written directly rather than through their virtual
                // properties, so overrides of those properties are bypassed here.
                case EdsCFParse.PROPID_FlashModeGroupA:
                    this.flashModeGroupA = inValue;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupB:
                    this.flashModeGroupB = inValue;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupC:
                    this.flashModeGroupC = inValue;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupD:
                    this.flashModeGroupD = inValue;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupE:
                    this.flashModeGroupE = inValue;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupA:
                    this.flashCompGroupA = inValue;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupB:
                    this.flashCompGroupB = inValue;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupC:
                    this.flashCompGroupC = inValue;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupD:
                    this.flashCompGroupD = inValue;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupE:
                    this.flashCompGroupE = inValue;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupA:
                    this.flashOutputGroupA = inValue;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupB:
                    this.flashOutputGroupB = inValue;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupC:
                    this.flashOutputGroupC = inValue;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupD:
                    this.flashOutputGroupD = inValue;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupE:
                    this.flashOutputGroupE = inValue;
                    break;
                case EdsCFParse.PROPID_RatioFunc:
                    this.ratioFunc = inValue;
                    break;
                // This also covers SettingStep, SettingStepGroupC and the two-byte IDs, which the
                // byte overload does not accept.
                default:
                    err = EDSDK.EDS_ERR_INVALID_PARAMETER;
                    break;
            }
            // The upload check runs only after a successful store.
            if (err == EDSDK.EDS_ERR_OK)
            {
                CheckNeedUploadSetting(propID);
            }
            return err;
        }

        /// <summary>
        /// <para>Strobo プロパティを設定します。</para>
        /// </summary>
        ///
        /// <param name="propID">処理対象とするプロパティ ID です。</param>
        /// <param name="inValue">セットする値です。</param>
        ///
        /// <returns>エラーコードを返します。</returns>
        ///
        public virtual uint SetProperty(uint propID, Int16 inValue)
        {
            // Accepts only the two 16-bit properties; the byte IDs fall through to
            // EDS_ERR_INVALID_PARAMETER. A success triggers the same upload check as the byte
            // overload.
            uint err = EDSDK.EDS_ERR_OK;
            switch (propID)
            {
                case EdsCFParse.PROPID_RadioID:
                    this.RadioID = inValue;
                    break;
                case EdsCFParse.PROPID_FlashFrequencyEx:
                    this.FlashFrequencyEx = inValue;
                    break;
                default:
                    err = EDSDK.EDS_ERR_INVALID_PARAMETER;
                    break;
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                CheckNeedUploadSetting(propID);
            }
            return err;
        }
        /// <summary>
        /// <para>Strobo プロパティを設定します。</para>
        /// </summary>
        ///
        /// <param name="propID">処理対象とするプロパティ ID です。</param>
        /// <param name="inString">セットする値です。</param>
        ///
        /// <returns>エラーコードを返します。</returns>
        ///
        public virtual uint SetProperty(uint propID, string inString)
        {
            // Only the setting title is accepted. Unlike the numeric overloads, this one never
            // calls CheckNeedUploadSetting.
            uint err = EDSDK.EDS_ERR_OK;
            if (propID == EdsCFParse.PROPID_SettingTitle)
            {   // アングル設定タイトル
                this.SettingTitle = inString;
            }
            else
            {
                err = EDSDK.EDS_ERR_INVALID_PARAMETER;
            }
            return err;
        }

        //
        // GetProperty
        //
        public virtual uint GetProperty(CustomFileParser parser, uint propID, int inParam, ref byte ioValue)
        {
            Byte outValue;
            // ioValue is changed only on success, so LoadFromFile can pass fields by ref and a
            // property missing from the file leaves the field at its current value.
            uint err = parser.GetProperty(propID, inParam, out outValue);
            if (err == EDSDK.EDS_ERR_OK)
            {
                ioValue = outValue;
            }
            return err;
        }

        /// <summary>
        /// Int16 variant with the same rule: the field is left untouched when the parser read
        /// fails.
        /// </summary>
        public virtual uint GetProperty(CustomFileParser parser, uint propID, int inParam, ref Int16 ioValue)
        {
            Int16 outValue;
            uint err = parser.GetProperty(propID, inParam, out outValue);
            if (err == EDSDK.EDS_ERR_OK)
            {
                ioValue = outValue;
            }
            return err;
        }
        /// <summary>
        /// String variant. On failure ioValue keeps its previous value.
        /// </summary>
        public virtual uint GetProperty(CustomFileParser parser, uint propID, int inParam, ref string ioValue)
        {
            string outString;
            uint err = parser.GetProperty(propID, inParam, out outString);
            if (err == EDSDK.EDS_ERR_OK)
            {
                ioValue = outString;
            }
            return err;
        }


        /// <summary>
        /// <para>Strobo プロパティを取得します。</para>
        /// </summary>
        ///
        /// <param name="propID">処理対象とするプロパティ ID です。</param>
        /// <param name="ioValue"></param>
        ///
        /// <returns>エラーコードを返します。</returns>
        ///
        public virtual uint GetProperty(uint propID, out byte ioValue)
        {
            uint err = EDSDK.EDS_ERR_OK;
            // The default 0xFF is what remains in ioValue when the ID is unknown.
            ioValue = 0xFF;
            switch (propID)
            {
                case EdsCFParse.PROPID_StroboFiring:
                    ioValue = this.StroboFiring;
                    break;
                case EdsCFParse.PROPID_BuiltInFlashMode:
                    ioValue = this.BuiltInFlashMode;
                    break;
                case EdsCFParse.PROPID_FlashMode:
                    ioValue = this.FlashMode;
                    break;
                case EdsCFParse.PROPID_ETTL2:
                    ioValue = this.ETTL2;
                    break;
                case EdsCFParse.PROPID_FEB:
                    ioValue = this.FEB;
                    break;
                case EdsCFParse.PROPID_FlashComp:
                    ioValue = this.FlashComp;
                    break;
                case EdsCFParse.PROPID_SyncroTiming:
                    ioValue = this.SyncroTiming;
                    break;
                case EdsCFParse.PROPID_ZoomValue:
                    ioValue = this.ZoomValue;
                    break;
                case EdsCFParse.PROPID_FlashOutput:
                    ioValue = this.FlashOutput;
                    break;
                case EdsCFParse.PROPID_FlashOutputLevel:
                    ioValue = this.FlashOutputLevel;
                    break;
                case EdsCFParse.PROPID_FlashCount:
                    ioValue = this.FlashCount;
                    break;
                case EdsCFParse.PROPID_FlashFrequency:
                    ioValue = this.FlashFrequency;
                    break;
                case EdsCFParse.PROPID_WirelessFunc:
                    ioValue = this.WirelessFunc;
                    break;
                case EdsCFParse.PROPID_MasterFiring:
                    ioValue = this.MasterFiring;
                    break;
                case EdsCFParse.PROPID_Channel:
                    ioValue = this.Channel;
                    break;
                case EdsCFParse.PROPID_FiringGroup:
                    ioValue = this.FiringGroup;
                    break;
                case EdsCFParse.PROPID_ABRate:
                    ioValue = this.ABRate;
                    break;
                case EdsCFParse.PROPID_ABFlashComp:
                    ioValue = this.ABFlashComp;
                    break;
                case EdsCFParse.PROPID_BuiltinFlashComp:
                    ioValue = this.BuiltinFlashComp;
                    break;
                case EdsCFParse.PROPID_ExternalFlashComp:
                    ioValue = this.ExternalFlashComp;
                    break;
                case EdsCFParse.PROPID_BuiltInExternalOutputRatio:
                    ioValue = this.BuiltInExternalOutputRatio;
                    break;
                case EdsCFParse.PROPID_ExternalOutput:
                    ioValue = this.ExternalOutput;
                    break;
                // These two IDs are readable here even though SetProperty does not accept them.
                case EdsCFParse.PROPID_SettingStep:
                    ioValue = this.SettingStep;
                    break;
                case EdsCFParse.PROPID_SettingStepGroupC:
                    ioValue = this.SettingStepGroupC;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupA:
                    ioValue = this.flashModeGroupA;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupB:
                    ioValue = this.flashModeGroupB;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupC:
                    ioValue = this.flashModeGroupC;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupD:
                    ioValue = this.flashModeGroupD;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupE:
                    ioValue = this.flashModeGroupE;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupA:
                    ioValue = this.flashCompGroupA;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupB:
                    ioValue = this.flashCompGroupB;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupC:
                    ioValue = this.flashCompGroupC;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupD:
                    ioValue = this.flashCompGroupD;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupE:
                    ioValue = this.flashCompGroupE;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupA:
                    ioValue = this.flashOutputGroupA;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupB:
                    ioValue = this.flashOutputGroupB;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupC:
                    ioValue = this.flashOutputGroupC;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupD:
                    ioValue = this.flashOutputGroupD;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupE:
                    ioValue = this.flashOutputGroupE;
                    break;
                case EdsCFParse.PROPID_RatioFunc:
                    ioValue = this.ratioFunc;
                    break;
                default:
                    err = EDSDK.EDS_ERR_INVALID_PARAMETER;
                    break;
            }
            return err;
        }

        /// <summary>
        /// <para>Strobo プロパティを取得します。</para>
        /// </summary>
        ///
        /// <param name="propID">処理対象とするプロパティ ID です。</param>
        ///
        /// <returns>エラーコードを返します。</returns>
        ///
        public virtual uint GetProperty(uint propID, out Int16 ioValue)
        {
            uint err = EDSDK.EDS_ERR_OK;
            // The default -1 is what remains in ioValue when the ID is not one of the two 16-bit
            // properties.
            ioValue = -1;
            switch (propID)
            {
                case EdsCFParse.PROPID_RadioID:
                    ioValue = this.radioID;
                    break;
                case EdsCFParse.PROPID_FlashFrequencyEx:
                    ioValue = this.FlashFrequencyEx;
                    break;
                default:
                    err = EDSDK.EDS_ERR_INVALID_PARAMETER;
                    break;
            }
            return err;
        }


        /// <summary>
        /// <para>Strobo プロパティを取得します。</para>
        /// </summary>
        ///
        /// <param name="propID">処理対象とするプロパティ ID です。</param>
        /// <param name="outString"></param>
        /// <returns>エラーコードを返します。</returns>
        ///
        public virtual uint GetProperty(uint propID, out string outString)
        {
            uint err = EDSDK.EDS_ERR_OK;
            // The out value is null for any ID other than the setting title.
            outString = null;
            if (propID == EdsCFParse.PROPID_SettingTitle)
            {   // アングル設定タイトル
                outString = this.SettingTitle;
            }
            else
            {
                err = EDSDK.EDS_ERR_INVALID_PARAMETER;
            }
            return err;
        }

        /// <summary>
        /// <para>Stobo プロパティの情報を取得します。</para>
        /// </summary>
        ///
        /// <param name="propID">処理対象とするプロパティ ID です。</param>
        /// <param name="ioDesc"></param>
        ///
        /// <returns>エラーコードを返します。</returns>
        ///
        /// <remarks>プロパティの内容を返します。 </remarks>
        ///
        public virtual uint GetPropertyDesc(uint propID, out EDSDK.EdsPropertyDesc ioDesc)
        {
            uint err = EDSDK.EDS_ERR_OK;
            // For an unknown ID a fresh default description is returned together with
            // EDS_ERR_INVALID_PARAMETER. SettingStep, SettingStepGroupC and SettingTitle have no
            // description case.
            ioDesc = new EDSDK.EdsPropertyDesc();
            switch (propID)
            {
                case EdsCFParse.PROPID_StroboFiring:
                    ioDesc = this.StroboFiringDesc;
                    break;
                case EdsCFParse.PROPID_BuiltInFlashMode:
                    ioDesc = this.BuiltInFlashModeDesc;
                    break;
                case EdsCFParse.PROPID_FlashMode:
                    ioDesc = this.FlashModeDesc;
                    break;
                case EdsCFParse.PROPID_ETTL2:
                    ioDesc = this.ETTL2Desc;
                    break;
                case EdsCFParse.PROPID_FEB:
                    ioDesc = this.FEBDesc;
                    break;
                case EdsCFParse.PROPID_FlashComp:
                    ioDesc = this.FlashCompDesc;
                    break;
                case EdsCFParse.PROPID_SyncroTiming:
                    ioDesc = this.SyncroTimingDesc;
                    break;
                case EdsCFParse.PROPID_ZoomValue:
                    ioDesc = this.ZoomValueDesc;
                    break;
                case EdsCFParse.PROPID_FlashOutput:
                    ioDesc = this.FlashOutputDesc;
                    break;
                case EdsCFParse.PROPID_FlashOutputLevel:
                    ioDesc = this.FlashOutputLevelDesc;
                    break;
                case EdsCFParse.PROPID_FlashCount:
                    ioDesc = this.FlashCountDesc;
                    break;
                case EdsCFParse.PROPID_FlashFrequency:
                    ioDesc = this.FlashFrequencyDesc;
                    break;
                case EdsCFParse.PROPID_FlashFrequencyEx:
                    ioDesc = this.FlashFrequencyExDesc;
                    break;
                case EdsCFParse.PROPID_WirelessFunc:
                    ioDesc = this.WirelessFuncDesc;
                    break;
                case EdsCFParse.PROPID_MasterFiring:
                    ioDesc = this.MasterFiringDesc;
                    break;
                case EdsCFParse.PROPID_Channel:
                    ioDesc = this.ChannelDesc;
                    break;
                case EdsCFParse.PROPID_FiringGroup:
                    ioDesc = this.FiringGroupDesc;
                    break;
                case EdsCFParse.PROPID_ABRate:
                    ioDesc = this.ABRateDesc;
                    break;
                case EdsCFParse.PROPID_ABFlashComp:
                    ioDesc = this.ABFlashCompDesc;
                    break;
                case EdsCFParse.PROPID_BuiltinFlashComp:
                    ioDesc = this.BuiltinFlashCompDesc;
                    break;
                case EdsCFParse.PROPID_ExternalFlashComp:
                    ioDesc = this.ExternalFlashCompDesc;
                    break;
                case EdsCFParse.PROPID_BuiltInExternalOutputRatio:
                    ioDesc = this.BuiltInExternalOutputRatioDesc;
                    break;
                case EdsCFParse.PROPID_ExternalOutput:
                    ioDesc = this.ExternalOutputDesc;
                    break;
                case EdsCFParse.PROPID_RadioID:
                    ioDesc = this.radioIDDesc;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupA:
                    ioDesc = this.flashModeGroupADesc;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupB:
                    ioDesc = this.flashModeGroupBDesc;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupC:
                    ioDesc = this.flashModeGroupCDesc;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupD:
                    ioDesc = this.flashModeGroupDDesc;
                    break;
                case EdsCFParse.PROPID_FlashModeGroupE:
                    ioDesc = this.flashModeGroupEDesc;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupA:
                    ioDesc = this.flashCompGroupADesc;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupB:
                    ioDesc = this.flashCompGroupBDesc;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupC:
                    ioDesc = this.flashCompGroupCDesc;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupD:
                    ioDesc = this.flashCompGroupDDesc;
                    break;
                case EdsCFParse.PROPID_FlashCompGroupE:
                    ioDesc = this.flashCompGroupEDesc;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupA:
                    ioDesc = this.flashOutputGroupADesc;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupB:
                    ioDesc = this.flashOutputGroupBDesc;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupC:
                    ioDesc = this.flashOutputGroupCDesc;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupD:
                    ioDesc = this.flashOutputGroupDDesc;
                    break;
                case EdsCFParse.PROPID_FlashOutputGroupE:
                    ioDesc = this.flashOutputGroupEDesc;
                    break;
                case EdsCFParse.PROPID_RatioFunc:
                    ioDesc = this.ratioFuncDesc;
                    break;
                default:
                    err = EDSDK.EDS_ERR_INVALID_PARAMETER;
                    break;
            }
            return err;
        }

        /// <summary>
        /// 現在の Strobo 設定情報をファイルへ保存します。
        /// </summary>
        public virtual uint SaveToFile(string fileName)
        {
            // Returns EDS_ERR_OTHERS when the file cannot be created; in that case stroboLastError
            // holds the parser's create result.
            uint err = EDSDK.EDS_ERR_OTHERS;
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint camid = this.cameraController.CameraModel.ModelID;
                // CreateAlways with write access, so an existing file at this path is replaced.
                this.stroboLastError = parser.Create(fileName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.Write);
                if (this.stroboLastError == EDSDK.EDS_ERR_OK)
                {
                    // Once the file is open the error starts at OK, so a settings set whose
                    // descriptions are all empty still writes the target and type below.
                    err = EDSDK.EDS_ERR_OK;

                    // A value is written only when its description lists elements. This first
                    // write assigns err; the later writes OR their codes in, so only zero versus
                    // nonzero is meaningful: codes 0x21 and 0x22 combine to 0x23.
                    if (this.stroboFiringDesc.NumElements > 0)
                    {
                        err = parser.SetProperty(EdsCFParse.PROPID_StroboFiring, 0, this.stroboFiring);
                    }

                    if (this.flashModeDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashMode, 0, this.flashMode);
                    }
                    if (this.ettl2Desc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_ETTL2, 0, this.ettl2);
                    }
                    if (this.febDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FEB, 0, this.feb);
                    }
                    if (this.flashCompDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashComp, 0, this.flashComp);
                    }
                    if (this.syncroTimingDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_SyncroTiming, 0, this.syncroTiming);
                    }
                    if (this.zoomValueDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_ZoomValue, 0, this.zoomValue);
                    }
                    if (this.flashOutputDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashOutput, 0, this.flashOutput);
                    }
                    if (this.flashOutputLevelDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashOutputLevel, 0, this.flashOutputLevel);
                    }
                    if (this.flashCountDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashCount, 0, this.flashCount);
                    }
                    if (this.flashFrequencyDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashFrequency, 0, this.flashFrequency);
                    }
                    if (this.wirelessFuncDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_WirelessFunc, 0, this.wirelessFunc);
                    }
                    if (this.masterFiringDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_MasterFiring, 0, this.masterFiring);
                    }
                    if (this.channelDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_Channel, 0, this.channel);
                    }
                    if (this.firingGroupDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FiringGroup, 0, this.firingGroup);
                    }
                    if (this.abRateDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_ABRate, 0, this.abRate);
                    }
                    if (this.flashCompGroupCDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashCompGroupC, 0, this.flashCompGroupC);
                    }
                    if (this.flashOutputGroupADesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashOutputGroupA, 0, this.flashOutputGroupA);
                    }
                    if (this.flashOutputGroupBDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashOutputGroupB, 0, this.flashOutputGroupB);
                    }
                    if (this.flashOutputGroupCDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashOutputGroupC, 0, this.flashOutputGroupC);
                    }
                    if (this.abFlashCompDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_ABFlashComp, 0, this.abFlashComp);
                    }
                    if (this.builtinFlashCompDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_BuiltinFlashComp, 0, this.builtinFlashComp);
                    }
                    if (this.externalFlashCompDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_ExternalFlashComp, 0, this.externalFlashComp);
                    }
                    if (this.builtInExternalOutputRatioDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_BuiltInExternalOutputRatio, 0, this.builtInExternalOutputRatio);
                    }
                    if (this.externalOutputDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_ExternalOutput, 0, this.externalOutput);
                    }
                    if (this.flashFrequencyExDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashFrequencyEx, 0, this.flashFrequencyEx);
                    }
                    if (this.radioIDDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_RadioID, 0, this.radioID);
                    }
                    if (this.flashModeGroupADesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashModeGroupA, 0, this.flashModeGroupA);
                    }
                    if (this.flashModeGroupBDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashModeGroupB, 0, this.flashModeGroupB);
                    }
                    if (this.flashModeGroupCDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashModeGroupC, 0, this.flashModeGroupC);
                    }
                    if (this.flashModeGroupDDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashModeGroupD, 0, this.flashModeGroupD);
                    }
                    if (this.flashModeGroupEDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashModeGroupE, 0, this.flashModeGroupE);
                    }
                    if (this.flashCompGroupADesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashCompGroupA, 0, this.flashCompGroupA);
                    }
                    if (this.flashCompGroupBDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashCompGroupB, 0, this.flashCompGroupB);
                    }
                    if (this.flashCompGroupCDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashCompGroupC, 0, this.flashCompGroupC);
                    }
                    if (this.flashCompGroupDDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashCompGroupD, 0, this.flashCompGroupD);
                    }
                    if (this.flashCompGroupEDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashCompGroupE, 0, this.flashCompGroupE);
                    }
                    if (this.flashOutputGroupDDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashOutputGroupD, 0, this.flashOutputGroupD);
                    }
                    if (this.flashOutputGroupEDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_FlashOutputGroupE, 0, this.flashOutputGroupE);
                    }
                    if (this.ratioFuncDesc.NumElements > 0)
                    {
                        err |= parser.SetProperty(EdsCFParse.PROPID_RatioFunc, 0, this.ratioFunc);
                    }
                    // The target flash and the strobo type are written whatever the descriptions
                    // hold, so every saved file carries them.
                    byte bTragetFlash = (byte)targetFlash;
                    err |= parser.SetProperty(EdsCFParse.PROPID_TargetFlash, 0, bTragetFlash);
                    err |= parser.SetProperty(EdsCFParse.PROPID_StroboType, 0, (byte)strobotype);
                    // The title write result is combined with the accumulated error.
                    if (this.settingTitle != null) { err |= parser.SetProperty(EdsCFParse.PROPID_SettingTitle, 0, this.SettingTitle); };

                    // ReflectProperty is called only when every write returned zero.
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        parser.ReflectProperty();
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// 指定したファイルから Strobo 設定情報を読み込むメソッドです。
        /// </summary>
        public virtual uint LoadFromFile(string fileName)
        {
            // Returns EDS_ERR_OTHERS without touching any field while a lock is held.
            uint err = EDSDK.EDS_ERR_OTHERS;
            if (!this.bUILock)
            {
                using (CustomFileParser parser = new CustomFileParser())
                {
                    uint camid = this.cameraController.CameraModel.ModelID;
                    // The file is opened read-only and must already exist.
                    err = parser.Create(fileName, EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read);

                    // Preset to 1. If the target read fails, this value is what the comparison
                    // below uses.
                    Byte bTargetFlash = 1;
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = this.GetProperty(parser, EdsCFParse.PROPID_TargetFlash, 0, ref bTargetFlash);
                    }
                    // A result of 0x53u is accepted here as well as OK, and the target check then
                    // uses whatever bTargetFlash holds.
                    if (err == EDSDK.EDS_ERR_OK || err == 0x53u)
                    {   // ターゲットが異なる場合はエラー
                        // Example: a file saved with the external target, loaded while targetFlash
                        // is something else, yields EDS_ERR_OTHERS, and no field is read.
                        err = (bTargetFlash == (byte)this.targetFlash ? EDSDK.EDS_ERR_OK : EDSDK.EDS_ERR_OTHERS);
                    }

                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        // Each read writes straight into its field, so fields read before a later
                        // failure keep their new values even when the load is not started.
                        err = this.GetProperty(parser, EdsCFParse.PROPID_StroboFiring, 0, ref this.stroboFiring);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashMode, 0, ref this.flashMode);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_ETTL2, 0, ref this.ettl2);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FEB, 0, ref this.feb);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashComp, 0, ref this.flashComp);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_SyncroTiming, 0, ref this.syncroTiming);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_ZoomValue, 0, ref this.zoomValue);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashOutput, 0, ref this.flashOutput);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashOutputLevel, 0, ref this.flashOutputLevel);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashCount, 0, ref this.flashCount);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashFrequency, 0, ref this.flashFrequency);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_WirelessFunc, 0, ref this.wirelessFunc);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_MasterFiring, 0, ref this.masterFiring);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_Channel, 0, ref this.channel);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FiringGroup, 0, ref this.firingGroup);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_ABRate, 0, ref this.abRate);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashCompGroupC, 0, ref this.flashCompGroupC);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashOutputGroupA, 0, ref this.flashOutputGroupA);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashOutputGroupB, 0, ref this.flashOutputGroupB);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashOutputGroupC, 0, ref this.flashOutputGroupC);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_ABFlashComp, 0, ref this.abFlashComp);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_BuiltinFlashComp, 0, ref this.builtinFlashComp);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_ExternalFlashComp, 0, ref this.externalFlashComp);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_BuiltInExternalOutputRatio, 0, ref this.builtInExternalOutputRatio);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_ExternalOutput, 0, ref this.externalOutput);
                        // The two 16-bit fields go through the Int16 overload of GetProperty.
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashFrequencyEx, 0, ref this.flashFrequencyEx);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_RadioID, 0, ref this.radioID);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashModeGroupA, 0, ref this.flashModeGroupA);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashModeGroupB, 0, ref this.flashModeGroupB);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashModeGroupC, 0, ref this.flashModeGroupC);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashModeGroupD, 0, ref this.flashModeGroupD);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashModeGroupE, 0, ref this.flashModeGroupE);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashCompGroupA, 0, ref this.flashCompGroupA);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashCompGroupB, 0, ref this.flashCompGroupB);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashCompGroupC, 0, ref this.flashCompGroupC);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashCompGroupD, 0, ref this.flashCompGroupD);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashCompGroupE, 0, ref this.flashCompGroupE);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashOutputGroupD, 0, ref this.flashOutputGroupD);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_FlashOutputGroupE, 0, ref this.flashOutputGroupE);
                        err |= this.GetProperty(parser, EdsCFParse.PROPID_RatioFunc, 0, ref this.ratioFunc);
                        // The title is read only when settingTitle is already non-null.
                        if (this.settingTitle != null) { err = this.GetProperty(parser, EdsCFParse.PROPID_SettingTitle, 0, ref this.settingTitle); };

                        // Besides OK, the combined result 0x53u is accepted here.
                        if (err == EDSDK.EDS_ERR_OK || err == 0x53u)
                        {
                            this.InitOperationParameter(OPERATION.OP_LOAD_FROM_FILE);
                            this.operation = OPERATION.OP_LOAD_FROM_FILE;
                            this.bWirelessUpdate = true;
                            // Resets the priority level so that a later
                            // SetStroboSettingWithPriority2 sequence starts from level 0.
                            this.currPriority = 0;
                            // UILockCallback continues with InitStroboSetting, which sends an INIT
                            // status blob and names STROBO_ENTER as the next phase.
                            this.cameraController.actionPerformed("UILock", new UILockedEventArgs(), this.UILockCallback);
                            // OK is returned as soon as the lock request has been issued; the
                            // outcome of the sequence shows up later through the phase event and
                            // stroboLastError.
                            err = EDSDK.EDS_ERR_OK;
                        }
                    }
                }
            }
            return err;
        }
    }
}
