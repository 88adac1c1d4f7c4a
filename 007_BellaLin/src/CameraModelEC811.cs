/*
 * Describes one camera model to the rest of the program. Most members override base-class members
 * with fixed capability flags, type selectors and image-size constants, so shared code can branch
 * on the model. The live part is a small cache of custom-function data held in the cfn array. Data
 * enters it only through setProperty under PropID_EC, whether the caller is
 * downloadSpaeicalProperty after an EDSDK read or some other caller of that public override.
 * getProperty, SpecialProperty, IsMirrorUp and DownloadSpecialProperty read the cache back through
 * getCastomFuctionValue. Entries that carry an access name raise a special-property notification
 * when stored, and UploadSpecialProperty writes to the camera without touching the cache.
 */
using System;
using System.Drawing;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin
{
    /// <summary>
    /// EC811専用カメラモデルクラス
    /// </summary>
    class CameraModelEC811 : CameraModel
    {
        #region カスタムファンクション
        /// <summary>
        /// Cache slot for one custom function: the id it answers to, an optional notification name,
        /// and the raw data last received, held as 32-bit ints. It is a struct kept in an array, so
        /// setProperty changes it through the array element cfn[n]. Copying an element into a local
        /// and changing the copy would leave the cache as it was.
        /// </summary>
        struct CustomFunction
        {
            /// <summary>
            /// Compared with == against the CFnEx cast from the property param. Every lookup stops
            /// at the first entry with a matching id.
            /// </summary>
            public CFnEx id;       // カスタムファンクションID
            /// <summary>
            /// An empty string means updates are stored without notice. A non-empty name becomes
            /// the property name in the notification that setProperty raises, and each name used in
            /// cfn also appears as a case in SpecialProperty.
            /// </summary>
            public string access;  // プロパティアクセス名
            /// <summary>
            /// Null until the first setProperty for this id. getCastomFuctionValue and
            /// isCastomFuctionValue both treat null as not yet received. Once set, its length is
            /// the received byte size divided by four.
            /// </summary>
            public int[] value;    // 最新の値

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id">カスタムファンクションID</param>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                // Empty rather than null, because setProperty compares this field with "" to
                // decide whether to notify.
                this.access = "";
                // Starts as not received, so reads fall back to 0 until data arrives.
                this.value = null;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id">カスタムファンクションID</param>
            /// <param name="access">プロパティアクセス名</param>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                // This name becomes the key of the change notification for this id and must match
                // the SpecialProperty case that reads it back.
                this.access = access;
                // Named entries start empty too, so reads through SpecialProperty give 0 until the
                // first download or setProperty for the id.
                this.value = null;
            }
        }

        // カスタムファンクション情報(必要に応じて追加すること)
        CustomFunction[] cfn = new CustomFunction[] {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE,               "bracketing sequence"),
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS,         "number of bracketed shots"),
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
            new CustomFunction(CFnEx.AF_MICROADJUSTMENT),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,      "aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),
            new CustomFunction(CFnEx.MIRROR_LOCKUP),
            };
        #endregion

        /// <summary>
        /// ミラーアップ状態を取得する
        /// </summary>
        public override bool IsMirrorUp
        {
            // True only when the cached MIRROR_LOCKUP value differs from MirrorDriveOption.Off and
            // EvfOutputDevice is zero. Before MIRROR_LOCKUP has been stored, the cache yields 0,
            // so the result then depends on how 0 compares with Off. The (int) unboxing expects
            // the data to have arrived as a single 4-byte int. MIRROR_LOCKUP has no access name in
            // cfn, so changes to it raise no notification.
            get { return (int)(this.getCastomFuctionValue(CFnEx.MIRROR_LOCKUP)) != (int)MirrorDriveOption.Off && this.EvfOutputDevice == 0u; }
        }
        /// <summary>
        /// EC412以降のカメラならtrue
        /// </summary>
        public override bool IsAfterEC412
        {
            // Fixed answers like this one never query the camera, so they hold regardless of
            // connection state.
            get { return true; }
        }
        /// <summary>
        /// ミラーレスカメラならtrue
        /// </summary>
        public override bool IsMirrorLess
        {
            get { return true; }
        }
        /// <summary>
        /// EU3対応カメラならtrue
        /// </summary>
        public override bool IsSupportEU3
        {
            get { return true; }
        }

        #region 各カメラタイプに依存したMainTabPage,SetUpMenu,OperationModeMenu関係

        /// <summary>
        /// ピクチャスタイル:AUTO設定ができるならtrue
        /// </summary>
        public override bool IsSupportPictureStyleAuto
        {
            get { return true; }
        }
        /// <summary>
        /// 外部ストロボ設定の4フィールドをサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportStroboSetting { get { return true; } }
        /// <summary>
        /// 外部ストロボのワイヤレス設定をサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        /// <summary>
        /// 外部ストロボの制御設定をサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportStroboBuiltinSetting { get { return false; } }
        /// <summary>
        /// 外部ストロボのポップアップ設定をサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportStroboPopup { get { return false; } }

        /// <summary>
        /// ピクチャスタイルの詳細設定Def
        /// </summary>
        public override bool IsSupportPictureStyleDescDef { get { return true; } }

        /// <summary>
        /// ワールドタイムをサポートしている場合true
        /// </summary>
        public override bool IsSupportWorldtime { get { return true; } }
        /// <summary>
        /// リモートセルフタイマー撮影をサポートしている場合true
        /// </summary>
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        /// <summary>
        /// 外部ストロボ設定2の4フィールドをサポートしている場合にtrue
        /// </summary>
        public override bool IsSupportStroboSetting2 { get { return true; } }

        #endregion // 各カメラタイプに依存したMainTabPage,SetUpMenu,OperationModeMenu関係
        #region コマンド値切り替え関係

        #region EvfApplet

        /// <summary>
        /// AFフレーム座標画面中心
        /// </summary>
        public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
        /// <summary>
        /// TypeOfWFT
        /// </summary>
        public override int TypeOfWFT { get { return (int)WFTDrive.No; } }

        #endregion // EvfApplet系
        #region ReleaseShootForm

        /// <summary>
        /// リリースフォームの表示形態の違いについて.
        /// </summary>
        public override int TypeOfRelease
        {
            // Returns the enum as an int, so callers compare against the ReleaseType values
            // themselves rather than against a model name.
            get { return (int)ReleaseType.EC; }
        }

        #endregion // ReleaseShootForm系
        #region MovieMainControl,MovieRecodingForm

        /// <summary>
        /// 動画モード時のコントロールの表示形態の違いについて.
        /// </summary>
        public override int TypeOfMovieControl { get { return (int)MovieControlType.EC; } }
        /// <summary>
        /// 動画モードの設定コマンド値の区分けについて.
        /// </summary>
        public override int TypeOfMovieParam { get { return (int)MovieParamType.EOS; } }
        /// <summary>
        /// 動画フレームレートを選択した時のステータス文字の表示形態の違いについて.
        /// </summary>
        public override int TypeOfMovieFrame { get { return (int)MovieFrameStatusType.EOS; } }

        #endregion // MovieMainControl,MovieRecodingForm系

        #region OperationModeMenu
        /// <summary>
        /// 撮影情報の表示切り替えの種別
        /// </summary>
        public override int TypeOfViewTypeSelect { get { return 2; }  }

        #endregion // OperationModeMenu

        #region ZoomRectForm
        /// <summary>
        /// ZoomRectFormのランプ文字種別
        /// </summary>
        public override int TypeOfZoomRect { get { return (int)ZoomStatusType.EOS; } }

        #endregion // ZoomRectForm

        #region 発生元不明

        /// <summary>
        /// AEモードアイコンの取得タイプ
        /// </summary>
        public override int TypeOfAEModeIcon { get { return 1; } }

        #endregion // 発生元不明

        #endregion // コマンド値切り替え関係
        #region その他発生しているC#内分岐(主にコマンド値関係の分岐)
        #endregion // その他発生しているC#内分岐(主にコマンド値関係の分岐)
        #region イベントドリブン処理実行中分岐
        #endregion // イベントドリブン処理実行中分岐

        #region EvfApplet

        /// <summary>
        /// ズーム矩形位置決定時X方向刻み
        /// </summary>
        public override int EvfZoomStepX { get { return 64; } }
        /// <summary>
        /// ズーム矩形位置決定時Y方向刻み
        /// </summary>
        public override int EvfZoomStepY { get { return 64; } }
        /// <summary>
        /// ムービー撮影をサポートしている場合true.
        /// </summary>
        public override bool IsSupportMovie { get { return true; } }
        /// <summary>
        /// 動画バーチャルコントロールボードハンドラの設定をサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        /// <summary>
        /// 撮影しながら記録画素が変更できる場合true.
        /// </summary>
        public override bool IsSupportAspect { get { return true; } }
        /// <summary>
        /// バルブ撮影をサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportBulb { get { return true; } }
        /// <summary>
        /// EU1表記のカメラならtrue
        /// </summary>
        public override bool IsSupportEU1 { get { return false; } }
        /// <summary>
        /// 静止画モードでLiveViewを終了させる動作が必要な場合trueを返す
        /// </summary>
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }

        #endregion // EvfApplet系

        #region ShutterButtonForm

        #endregion // ShutterButtonForm系

        #region GIF変換で必要
        /// <summary>
        /// キャプションの情報を取得(コマンド未使用)
        /// </summary>
        public override int TypeOfCopyright { get { return 2; } }
        /// <summary>
        /// TypeOfAspectData
        /// </summary>
        public override int TypeOfAspectData { get { return (int)AspectSettingType.EOS; } }
        /// <summary>
        /// ムービー記録中の静止画記録失敗メッセージの切り替えパターン
        /// </summary>
        public override int TypeOfPhotoInMovieFailerMsg { get { return (int)PhotoInMovieFailerMsgType.EOS; } }
        /// <summary>
        /// ピクチャスタイルのユーザ定義先
        /// </summary>
        public override int TypeOfUserDefautPictureStyle { get { return (int)UserPictureStyleType.EOS; } }
        /// <summary>
        /// ヒストグラムの切り替え
        /// </summary>
        public override int TypeOfHistogram { get { return 1; } }

        #endregion // GIF変換で必要

        #region LiveViewで必要

        /// <summary>
        /// LiveView時の撮影情報取得方法の判定
        /// </summary>
        public override int TypeOfMultiAspectLvImage { get { return 1; } }
        /// <summary>
        /// EvfAf実行時の文字色/枠色の変更方法
        /// </summary>
        public override int TypeOfEvfAFString { get { return EvfAFStringType.EOS; } }
        /// <summary>
        /// Evf合焦(QuickAF)表示色
        /// </summary>
        public override int TypeOfEvfAFLive_String { get { return 2; } }//AFボタン文字描画用閾値
        /// <summary>
        /// HDRモードの設定
        /// </summary>
        public override int TypeOfHdrSetting { get { return (int)HdrSettingType.Type2; } }
        /// <summary>
        /// AFボタン操作をスワップさせた時のメッセージ
        /// </summary>
        public override int TypeOfAFButtonSwapMssage { get { return AFButtonSwapMessageType.EOS; } }
        /// <summary>
        /// 水準器の種別
        /// </summary>
        public override int TypeOfLevel { get { return 0; } }

        #endregion // LiveViewで必要

        #region ShootingForm_HistogramForm

        /// <summary>
        /// ハイライト・トーン優先コマンド値の切り替え種別
        /// </summary>
        public override int TypeOfHighLightTonePriority { get { return (int)HighLightTonePriority.EOS; } }

        #endregion // 発生元不明

        #region WBのAutoの種別

        /// <summary>
        ///  WBのAutoの種別
        /// </summary>
        public override int TypeOfWB_AutoKind { get { return 1; } }

        #endregion // WBのAutoの種別

        #region その他

        /// <summary>
        /// TvAv時にカメラ設定を連動するならtrue
        /// </summary>
        public override bool IsSupportMeteringTvAv { get { return true; } }

        #endregion // その他
        #region WB,撮影設定,環境設定で使用する編集内容の機能チェック
        #endregion // WB,撮影設定,環境設定で使用する編集内容の機能チェック
        #region メイン画面表示関係

        /// <summary>
        /// 露出補正を2ステップ設定の場合true
        /// </summary>
        public override bool IsExposureComp2Step { get { return false; } }
        /// <summary>
        /// マイメニューの8ページ登録に対応しているカメラは、trueを返すようにすること
        /// </summary>
        public override bool IsSupportMyMenu { get { return false; } }
        /// <summary>
        /// ピクスチャスタイルの詳細設定をサポートしている場合true
        /// </summary>
        public override bool IsSupportDevelopParam { get { return false; } }
        /// <summary>
        /// ピクチャスタイルをサポートしている場合true
        /// </summary>
        public override bool IsSupportPictureStyle { get { return true; } }
        /// <summary>
        /// カスタムWBをサポートしている場合true
        /// </summary>
        public override bool IsSupportCustomWB { get { return false; } }
        /// <summary>
        /// WB補正、WB設定をサポートしている場合true
        /// </summary>
        public override bool IsSupportColorMatrix { get { return false; } }
        /// <summary>
        /// JPEG記録画質JPEGLオプション値の設定に対応しているモデルはtrue
        /// </summary>
        public override bool IsSupportJpegQuality { get { return false; } }
        /// <summary>
        /// WBをシフトッチングできる場合に使用
        /// </summary>
        public override bool IsSupportWhiteBalanceShift { get { return true; } }
        /// <summary>
        /// マニュアルWBが設定できる場合にtrue
        /// </summary>
        public override bool IsSupportManualWhiteBalance { get { return true; } }
        /// <summary>
        /// ドライブモードの連続撮影の低速アイコンが、ここで定義された定数値のときのみ有効にする
        /// (EC関係のみの機能(合致しないカメラを戻すため))
        /// </summary>
        public override bool IsDriveModeLowIcon { get { return false; } }
        /// <summary>
        /// 動画時にドライブモード用ファイルオブジェクトから読み込むセルフタイマーアイコン値の取得インデックス
        /// </summary>
        public override int selfTimerIconIndex { get { return 1; } }

        #endregion // メイン画面表示関係
        #region EOS製品以外で使用している項目

        /// <summary>
        /// 自分の保有者名の登録が出来る場合true
        ///       1D系などで使用.
        /// </summary>
        public override bool IsSupportOwnerName { get { return true; } }
        /// <summary>
        /// カメラの時刻を設定できる場合true
        /// </summary>
        public override bool IsSupportDateTime { get { return true; } }
        /// <summary>
        /// カードのフォーマットが出来る場合true
        /// </summary>
        public override bool IsSupportFormatCard { get { return false; } }
        /// <summary>
        /// オリジナルメニューが開ける場合true
        /// システム設定の仕組みは同じなので、ファンクション有無ではなく、機能の有無です。1D系では非対応
        /// </summary>
        public override bool IsSupportPersonalFunction { get { return false; } }

        /// <summary>
        /// LiveView機能をサポートしている場合true
        /// </summary>
        public override bool IsSupportLiveView { get { return true; } }
        /// <summary>
        /// レンズ収差補正のサポートをチェク.
        /// </summary>
        public override bool IsSupportLensAdjust { get { return true; } }
        /// <summary>
        /// ファームウェアVer.のd用ダイアルがある場合にtrue
        /// </summary>
        public override bool IsSupportFirmwareVersion { get { return true; } }
        /// <summary>
        /// 撮影情報入力ボタンをサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportTransferCaption { get { return false; } }
        /// <summary>
        /// AEBをサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportAEB { get { return true; } }
        /// <summary>
        /// AEB:バリエーション切り替えが行えます。
        /// </summary>
        public override bool IsSupportAEBType { get { return true; } }        
         /// <summary>
        /// AFの実行モードをサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportAfExecuteMode { get { return true; } }
        /// <summary>
        /// ミラーアップ設定をサポートしている場合にtrue.
        /// </summary>
        public override bool IsSupportMirrorUpSetting { get { return true; } }
        /// <summary>
        /// LiveView撮影設定のサポートをチェック.
        /// </summary>
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        /// <summary>
        /// 部分ダウンロード(5インチのみ)のサポートをチェク.
        /// </summary>
        public override bool IsSupportPartialDownloadEx { get { return true; } }
        /// <summary>
        /// 設定時にPC画面を連動をサポートしていますか
        /// </summary>
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
        /// <summary>
        /// 露出時の反映をサポートしているか
        /// </summary>
        public override bool IsSupportSelectExpSim { get { return true; } }
        /// <summary>
        /// 基本+の対応可否
        /// </summary>
        public override bool IsSupportBasicPlusFunction { get { return true; } }
        /// <summary>
        /// LiveView撮影動画記録を停止しても静止画撮影したら、LiveViewを終了させないでLiveViewできること
        /// </summary>
        public override bool IsSupportSyncEndLiveView { get { return true; } }
        /// <summary>
        /// スターカウント変更をサポートしているか
        /// </summary>
        public override bool IsSupportRating { get { return true; } }
        /// <summary>
        /// 表示情報変更をサポートしているカメラモデルかのフラグ
        /// </summary>
        public override bool IsSupportDispInfo { get { return true; } }
        /// <summary>
        /// 動画撮影時のオーディオルベルメーター 2017.08.01
        /// </summary>
        public override bool IsSupportAudioLevel { get { return true; } }
        /// <summary>
        /// EC412以降:HDRマニュアル露出補正をサポートしているか
        /// </summary>
        public override bool IsSupportHDRSetting { get { return true; } }
        /// <summary>
        /// 内蔵HDR：フォーカスブラケットをサポートしているか？
        /// </summary>
        public override bool IsSupportFocusBKTSetting { get { return true; } }
        /// <summary>
        /// EC412以降:ローリングピッチング補正.
        /// </summary>
        public override bool IsSupportRollingPitchingLevel { get { return true; } }

        /// <summary>
        /// BGM付き動画記録
        /// </summary>
        public override bool IsSupportBGM { get { return (true); } }
        /// <summary>
        /// 全露出シミュレーションOFFをサポートしているか
        /// </summary>
        public override bool IsSupportAllExpSimOFF { get { return (true); } }
        /// <summary>
        /// パイロット模様の表示をサポートしているか
        /// </summary>
        /// <remarks>
        /// EC412は旧仕様でサポートしないので、ここで代用する
        /// </remarks>
        public override bool IsSupportLvMeteringModeSetting { get { return (true); } }
        /// <summary>
        /// コンティニュアスAFをサポートしている場合true
        /// </summary>
        public override bool IsSupportCotinusAF { get { return (true); } }
        /// <summary>
        /// 動画サーボAFをサポートしている場合true
        /// </summary>
        public override bool IsSupportMovieServoAF { get { return true; } }
        /// <summary>
        /// 減光フィルターが使われるモデルか
        /// </summary>
        public override bool IsSupportAttenuator { get { return (true); } }
        /// <summary>
        /// Multi TV-AFのサポート
        /// </summary>
        public override bool IsSupportMultiTvAF { get { return (true); } }
        /// <summary>
        /// Bulbタイマーのサポート
        /// </summary>
        public override bool IsSupportBulbTimer { get { return (true); } }
        /// <summary>
        /// ライブビューのカメラ側設定取得対応カメラか
        /// </summary>
        public override bool IsSupportCameraSupportCheck { get { return (true); } }
        /// <summary>
        /// リモート動画のインターバル対応
        /// </summary>
        public override bool IsSupportRemoteIntervalTimer { get { return (false); } }

        #endregion // EOS製品以外で使用している項目
        #region 撮影設定

        #endregion // 撮影設定

        #region プロパティ固定値

        /// <summary>
        /// 最大ブラケットシフト値
        /// </summary>
        public override uint MaxBracketValue { get { return 3; } }
        /// <summary>
        /// 時刻表示範囲の上限
        /// </summary>
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        /// <summary>
        /// 時刻表示範囲の下限
        /// </summary>
        public override DateTime MinDate { get { return new DateTime(2019, 01, 01, 00, 00, 00); } }
        /// <summary>
        /// 電池残量の最大セグメント
        /// </summary>
        public override int BatterySegment { get { return 3; } }
        /// <summary>
        /// 記録画素(L)のJpeg画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size LargeJpegSize { get { return new Size(6960, 4640); } }
        /// <summary>
        /// 記録画素(M)のJpeg画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size MiddleJpegSize { get { return new Size(4800, 3200); } }
        /// <summary>
        /// 記録画素(M1)のJpeg画像の幅・高さの取得用定数値.対応しているカメラは各カメラで定義
        /// </summary>
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        /// <summary>
        /// 記録画素(M2)のJpeg画像の幅・高さの取得用定数値.対応しているカメラは各カメラで定義
        /// </summary>
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        /// <summary>
        /// 記録画素(S)のJpeg画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size SmallJpegSize { get { return new Size(3472, 2320); } }
        /// <summary>
        /// 記録画素(S2)のJpeg画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size Small2JpegSize { get { return new Size(2400, 1600); } }
        /// <summary>
        /// RAW画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size RawSize { get { return new Size(6960, 4640); } }
        /// <summary>
        /// mRAW画像の幅・高さの取得用定数値.対応しているカメラは各カメラで定義
        /// </summary>
        public override Size SmallRawSize { get { return new Size(0, 0); } }
        /// <summary>
        /// ISO感度の最小値.
        /// </summary>
        public override uint IsoValueL { get { return 64; } }
        /// <summary>
        /// ISO感度の最大値.
        /// </summary>
        public override uint IsoValueH
        {
            // The upper bound follows the current EVF mode, so two calls can differ if the camera
            // switches modes between them.
            get
            {
                // Movie mode gets 136. Every other mode value gets 144.
                if (this.EvfMode == EDSDK.EvfMode.Movie)
                    return 136;
                return 144;
            }
        }
        /// <summary>
        /// Evf合焦温度の取得開始値.
        /// </summary>
        public override Color colorJustFocusQuickAf { get { return System.Drawing.Color.FromArgb(0, 170, 00); } }
        #endregion // プロパティ固定値

        #region 特殊対応

        #region SpecialProperty

        /// <summary>
        /// 機能差分等,個別に定義したプロパティを独自の取得方法にて取得する
        /// </summary>
        /// <param name="specialProperty">項目名</param>
        /// <returns>取得値</returns>
        public override object SpecialProperty(string specialProperty)
        {
            // Maps the string keys used by callers to cached custom-function values. Nothing is
            // read from the camera here, so a key returns its stored data, or the fallback 0 if
            // setProperty has not yet run for that id.
            switch (specialProperty)
            {
                // ADD_ASPECT_RATIO_INFORMATION carries the access name "aspect", so the key read
                // here is also the name that setProperty notifies with when this entry changes.
                case "aspect":
                    return this.getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
                    return this.getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                // Returns an int for 4-byte data or the cached int[] for longer data, depending on
                // the size the camera sent.
                case "number of bracketed shots":
                    return this.getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                // expLevelInc can be read, but EXPOSURE_LEVEL_INCREMENTS has no access name, so
                // updates to it raise no notification. DownloadSpecialProperty has no case that
                // fetches it either.
                case "expLevelInc":
                    return this.getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                // Unknown keys give null, while known keys that were never received give 0, so
                // callers can tell the two apart.
                default:
                    return null;
            }
        }
        #endregion // SpecialProperty
        #region カスタムファンクション
        /// <summary>
        /// カスタムファンクションをプロパティ変換して返す
        /// </summary>
        /// <param name="id">カスタムファンクションID</param>
        /// <returns>プロパティ値</returns>
        private object getCastomFuctionValue(CFnEx id)
        {
            // 保持してある最新の値を返す
            for (int n = 0; n < this.cfn.Length; n++)
            {
                // Linear scan that skips entries still holding null. An id that is listed but not
                // yet received therefore falls through to the final 0, the same as an id not
                // listed at all.
                if (this.cfn[n].id == id && this.cfn[n].value != null)
                {
                    // The return type follows the stored length. For example, 4 bytes gives
                    // int[1], returned as a boxed int; 8 bytes gives int[2], returned as that
                    // array; 0 bytes gives an empty array, also returned as int[]. The array
                    // returned is the cache's own, so writing into it changes the cached data.
                    if (this.cfn[n].value.Length == 1)
                        return this.cfn[n].value[0];
                    else
                        return this.cfn[n].value;
                }
            }
            // Fallback for both unknown and unreceived ids. It is a boxed int, so a caller that
            // needs int[] must first check isCastomFuctionValue, as DownloadSpecialProperty does.
            return 0;
        }
        /// <summary>
        /// カスタムファンクションが取得済みか？
        /// </summary>
        /// <param name="id">カスタムファンクションID</param>
        /// <returns>取得していたらtrue</returns>
        private bool isCastomFuctionValue(CFnEx id)
        {
            // カスタムファンクションが取得済みか
            for (int n = 0; n < this.cfn.Length; n++)
            {
                // Uses the same match rule as getCastomFuctionValue. True here means that method
                // will return stored data rather than the 0 fallback.
                if (this.cfn[n].id == id && this.cfn[n].value != null)
                    return true;
            }
            // False for ids that are absent from cfn as well as for ids listed but never stored.
            return false;
        }

        /// <summary>
        /// プロパティ値を取得
        /// </summary>
        /// <param name="propertyID">プロパティID</param>
        /// <param name="param">プロパティパラメータ</param>
        /// <returns>プロパティ値</returns>
        public override object getProperty(uint propertyID, int param)
        {
            // プロパティがあれば返す
            switch (propertyID)
            {
                // PropID_EC is a single property id whose param selects the custom function. Only
                // this id is answered from the local cache.
                case PropConstEx.PropID_EC:   // EC専用プロパティから取得する
                    // The param is cast straight to CFnEx. Values with no cfn entry yield 0 rather
                    // than an error.
                    CFnEx id = (CFnEx)param;
                    return this.getCastomFuctionValue(id);
            }
            // All other ids are answered by the base class.
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// プロパティ値を更新
        /// </summary>
        /// <param name="propertyID">プロパティID</param>
        /// <param name="param">プロパティパラメータ</param>
        /// <param name="ptr">プロパティ情報</param>
        /// <param name="size">プロパティサイズ</param>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // プロパティがあれば更新する
            switch (propertyID)
            {
                // Custom-function data is stored here and not passed to base.setProperty, so the
                // base class never sees PropID_EC updates.
                case PropConstEx.PropID_EC:
                    {
                        // 自分の持ってる(アクセス対象の)ものを更新する
                        string specialProperty = string.Empty;
                        // The same cast that getProperty uses, so a value stored under a given
                        // param is read back with that same param.
                        CFnEx id = (CFnEx)param;
                        for (int n = 0; n < this.cfn.Length; n++)
                        {
                            // Ids with no entry in cfn match nothing, so their data is dropped and
                            // no notification is raised. Adding an entry to cfn is what makes an
                            // id kept.
                            if (this.cfn[n].id == id)
                            {
                                // The array is allocated from the first size seen, and again whenever a
                                // later update carries a different size.
                                if (this.cfn[n].value == null || this.cfn[n].value.Length != size / 4)
                                    this.cfn[n].value = new int[size / 4];    // サイズが足りなかったら
                                // Copies size / 4 ints from unmanaged memory. Integer division
                                // drops any trailing bytes, so size 10 stores two ints and ignores
                                // the last two bytes. The pointer is used only for this copy and
                                // is not kept.
                                Marshal.Copy(ptr, this.cfn[n].value, 0, size / 4);

                                // Only named entries produce a notification, and the name taken
                                // here is the string that listeners receive.
                                if (this.cfn[n].access != "")
                                    specialProperty = this.cfn[n].access;
                                // Stops at the first match, so an entry with a repeated id further
                                // down cfn would never be updated.
                                break;
                            }
                        }

                        // 通知(非同期送信)
                        if (specialProperty != string.Empty)
                            this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProperty, size, this.getProperty(propertyID, param)));
                    }
                    // Any notification has been sent by this point. It carries the byte size and
                    // the value read back through getProperty, so a 4-byte update arrives as a
                    // boxed int and a longer one as the cached int[].
                    break;
                default:
                    // Every id other than PropID_EC is passed to the base class unchanged.
                    base.setProperty(propertyID, param, ptr, size);
                    break;
            }
        }

        /// <summary>
        /// カメラの独自機能のプロパティを要求する
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            // Either fetches a named custom function from the camera into the cache, or answers a
            // button-swap query from the cache alone. For fetches the uint is an EDSDK error code.
            // For the IsButtonSwap names it acts as a flag: 1u for swapped, EDS_ERR_OK otherwise.
            switch (specialProperty)
            {
                case "aspect":
                    // Reads the aspect custom function through EDSDK. On success setProperty
                    // stores it and raises the "aspect" notification before this call returns.
                    return this.downloadSpaeicalProperty(specialProperty, PropConstEx.PropID_EC, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                // Answers from the cache without contacting the camera. If CUSTOM_CONTROLS was
                // never stored, it returns EDS_ERR_OK, the same result as not swapped.
                case "IsButtonSwapDepthOfFieldPreview":
                    // カスタムファンクションを取得済みか
                    if (!this.isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                        return EDSDK.EDS_ERR_OK;
                    // Casts the cached block to int[] and reads the element at index
                    // SET_BUTTON_WHEN_SHOOTING; any nonzero value gives 1u. The cast needs the
                    // block to have been stored from more than 4 bytes, because a single-int block
                    // comes back as a boxed int.
                    return (((int[])this.getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[(int)CustomControl.SET_BUTTON_WHEN_SHOOTING] != 0) ? 1u : EDSDK.EDS_ERR_OK;
                case "IsButtonSwapAFON":
                    // カスタムファンクションを取得済みか
                    if (!this.isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                        return EDSDK.EDS_ERR_OK;
                    // Here "swapped" means the SHUTTER_BUTTON_AF_ON_BUTTON element differs from
                    // SBAFONBtn.DRIVE_AF, not simply that it is nonzero. An element equal to
                    // DRIVE_AF gives EDS_ERR_OK.
                    return (((int[])this.getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[(int)CustomControl.SHUTTER_BUTTON_AF_ON_BUTTON] != (int)SBAFONBtn.DRIVE_AF) ?
                        1u : EDSDK.EDS_ERR_OK;
                case "bracketing sequence":
                    // Stores through setProperty, which also notifies with "bracketing sequence",
                    // the name under which SpecialProperty returns it.
                    return this.downloadSpaeicalProperty(specialProperty, PropConstEx.PropID_EC, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    // Same path as above, for the shot count, notifying with "number of bracketed
                    // shots".
                    return this.downloadSpaeicalProperty(specialProperty, PropConstEx.PropID_EC, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
            }
            // Names without a case, including expLevelInc, return EDS_ERR_OK without any camera
            // call.
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// カメラの独自機能のプロパティを設定する
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <param name="size">プロパティサイズ</param>
        /// <param name="data">プロパティ値</param>
        /// <returns>EDSDK error code</returns>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only aspect is written to the camera. The local cache is not changed here, so the
            // new value appears locally only after a later setProperty for that id, such as a
            // download.
            switch (specialProperty)
            {
                case "aspect":
                    return this.uploadSpecialProperty(specialProperty, PropConstEx.PropID_EC, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
            }
            // Other names send nothing and report success.
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// プロパティ値を取得して返す
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <param name="propertyID">プロパティID</param>
        /// <param name="param">プロパティパラメータ</param>
        /// <returns>EDSDK error code</returns>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            // Starts at EDS_ERR_OK so the first step runs. Each later step runs only if the one
            // before it succeeded.
            uint retError = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            // サイズを取得
            if (retError == EDSDK.EDS_ERR_OK)
            {
                // Asks EDSDK for the byte size of the property. The buffer below is allocated to
                // exactly this size, and the same size later sets the cached array length.
                retError = EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out type, out size);
            }

            // プロパティを取得
            if (retError == EDSDK.EDS_ERR_OK)
            {
                // The unmanaged buffer exists only when the size query succeeded.
                IntPtr data = Marshal.AllocHGlobal(size);
                // Fills the buffer directly from the camera for the same property id and param.
                retError = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, size, data);
                // On success, setProperty copies the bytes into the managed cache and may raise a
                // notification, all before the buffer is freed.
                if (retError == EDSDK.EDS_ERR_OK)
                {
                    // 内部変数を更新して返す
                    this.setProperty(propertyID, param, data, size);
                }
                // Freed whether or not the data read succeeded. The cache holds its own copy, so
                // nothing refers to this buffer afterwards.
                Marshal.FreeHGlobal(data);
            }
            // Returns the first failing EDSDK code, or EDS_ERR_OK when both calls succeeded.
            return retError;
        }

        /// <summary>
        /// EDSDK経由でプロパティを設定する
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <param name="propertyID">プロパティID</param>
        /// <param name="param">プロパティパラメータ</param>
        /// <param name="size">プロパティサイズ</param>
        /// <param name="data">プロパティ値</param>
        /// <returns>EDSDK error code</returns>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            // retError is still EDS_ERR_OK when checked, so the set call below always runs.
            uint retError = EDSDK.EDS_ERR_OK;
            // 送る
            if (retError == EDSDK.EDS_ERR_OK)
            {
                // Passes size and data to EdsSetPropertyData unchanged. No length check is made
                // here, so the caller has to supply the size the camera expects for this custom
                // function.
                retError =
                        EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data);
            }
            // The EDSDK code from the set call is returned as is.
            return retError;
        }

        #endregion
        #endregion // 特殊対応
    }
}
