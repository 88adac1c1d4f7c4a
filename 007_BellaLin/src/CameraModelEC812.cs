/*
 * Describes one camera model for the rest of the program. Most members override base-class members
 * with fixed flags, type selectors and image sizes, so shared code can branch on the model.
 * Custom-function data is cached in the cfn array and filled only by setProperty under PropID_EC,
 * whether called by downloadSpaeicalProperty after an EDSDK read or by another caller.
 * getProperty, SpecialProperty, IsMirrorUp and DownloadSpecialProperty read that cache through
 * getCastomFuctionValue. The named entries "highlight tone priority" and "mirrorup" raise a change
 * notification when stored. UploadSpecialProperty writes mirror lockup to the camera without
 * touching the cache.
 */
using EDSDKLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
    /// <summary>
    /// EC812専用カメラモデルクラス
    /// </summary>
    class CameraModelEC812 : CameraModel
    {
        #region カスタムファンクション
        /// <summary>
        /// Holds one cached custom function: its id, an optional notification name, and its last
        /// data as 32-bit ints. As a struct in an array, it is updated in place through cfn[n];
        /// changing a local copy would not reach the cache.
        /// </summary>
        struct CustomFunction
        {
            /// <summary>
            /// Lookups compare this with == and stop at the first entry that matches.
            /// </summary>
            public CFnEx id;       // カスタムファンクションID
            /// <summary>
            /// When non-empty, this name is sent in the change notification and is also a case
            /// handled by SpecialProperty.
            /// </summary>
            public string access;  // プロパティアクセス名
            /// <summary>
            /// Null means not yet received. After a store, its length is the byte size divided by
            /// four, for example 4 bytes gives one element.
            /// </summary>
            public int[] value;    // 最新の値

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id">カスタムファンクションID</param>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                // Set to "" rather than null because setProperty tests it against "" to decide
                // whether to notify.
                this.access = "";
                // Until data arrives, reads of this id return the fallback 0.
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
                // Gives this id a notification name, so every stored update is announced under it.
                this.access = access;
                // Named entries also start as not received, so SpecialProperty returns 0 for them
                // until the first store.
                this.value = null;
            }
        }

        // カスタムファンクション情報(必要に応じて追加すること)
        CustomFunction[] cfn = new CustomFunction[] {
                new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
                new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
                new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY,   "highlight tone priority"),
                new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
                new CustomFunction(CFnEx.MIRROR_LOCKUP,             "mirrorup"),
                new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
                new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
                new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
                new CustomFunction(CFnEx.CUSTOM_CONTROLS),
        };
        #endregion

        /// <summary>
        /// ミラーアップ状態を取得する
        /// </summary>
        public override bool IsMirrorUp
        {
            // True only when the cached MIRROR_LOCKUP value differs from MirrorDriveOption.Off and
            // EvfOutputDevice is zero. The (int) unboxing expects a 4-byte value. Before any store
            // the cache yields 0. Because MIRROR_LOCKUP carries the name "mirrorup", each stored
            // update also raises a "mirrorup" notification whose payload is the value read here.
            get { return (int)(this.getCastomFuctionValue(CFnEx.MIRROR_LOCKUP)) != (int)MirrorDriveOption.Off && this.EvfOutputDevice == 0u; }
        }
        /// <summary>
        /// EC412以降のカメラならtrue
        /// </summary>
        public override bool IsAfterEC412
        {
            // A fixed answer that is independent of any cached or camera state.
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
            // Returned as an int, so callers compare it with the ReleaseType values rather than
            // with the model.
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
        public override int TypeOfViewTypeSelect { get { return 2; } }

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
        public override int TypeOfEvfAFLive_String { get { return 2; } }            //AFボタン文字描画用閾値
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
        public override bool IsSupportHDRSetting { get { return false; } }
        /// <summary>
        /// EC412以降:ローリングピッチング補正.
        /// </summary>
        public override bool IsSupportRollingPitchingLevel { get { return false; } }
        /// <summary>
        /// BGM付き動画記録
        /// </summary>
        public override bool IsSupportBGM { get { return (true); } }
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
        public override bool IsSupportBulbTimer { get { return (false); } }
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
        public override Size LargeJpegSize { get { return new Size(6000, 4000); } }
        /// <summary>
        /// 記録画素(M)のJpeg画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size MiddleJpegSize { get { return new Size(3984, 2656); } }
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
        public override Size SmallJpegSize { get { return new Size(2976, 1984); } }
        /// <summary>
        /// 記録画素(S2)のJpeg画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size Small2JpegSize { get { return new Size(2400, 1600); } }
        /// <summary>
        /// RAW画像の幅・高さの取得用定数値.
        /// </summary>
        public override Size RawSize { get { return new Size(6000, 4000); } }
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
            // The upper ISO bound depends on the EVF mode at call time, so it can change between
            // calls.
            get
            {
                // Movie mode gets 136; any other mode gets 144.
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
            // Answers string keys from constants or from the cached custom functions. Nothing is
            // requested from the camera here.
            switch (specialProperty)
            {
                // A fixed value, returned without any cache or camera lookup.
                case "Live view exposure simulation":
                    return 0x00000001;
                // aspect is answered with a constant 0. cfn has no ADD_ASPECT_RATIO_INFORMATION
                // entry, so it could not come from the cache.
                case "aspect":
                    return 0;
                // Matches the access name of the HIGHLIGHT_TONE_PRIORITY entry, so the key read
                // here is the same name its notifications use. It gives 0 until a download stores
                // the value.
                case "highlight tone priority":
                    return this.getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                // EXPOSURE_LEVEL_INCREMENTS has no access name and no download case, so this key
                // shows only what some other caller has passed to setProperty, or 0.
                case "expLevelInc":
                    return this.getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                // Reads the same cache entry as IsMirrorUp, so one stored update changes both
                // answers.
                case "mirrorup":
                    return this.getCastomFuctionValue(CFnEx.MIRROR_LOCKUP);
                // Unknown keys give null, which differs from the 0 given for known keys that have
                // not been received.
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
                // Skips entries whose value is null, so both missing and not-yet-received ids end
                // at the final 0.
                if (this.cfn[n].id == id && this.cfn[n].value != null)
                {
                    // One stored int is returned as a boxed int, and anything else as the cached
                    // int[] itself. For example, 8 bytes from the camera give int[2], and writing
                    // into that array changes the cache.
                    if (this.cfn[n].value.Length == 1)
                        return this.cfn[n].value[0];
                    else
                        return this.cfn[n].value;
                }
            }
            // A boxed 0 for absent or unreceived ids. Callers needing int[] have to check
            // isCastomFuctionValue first.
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
                // True exactly when getCastomFuctionValue would return stored data instead of the
                // 0 fallback.
                if (this.cfn[n].id == id && this.cfn[n].value != null)
                    return true;
            }
            // Reached for ids not listed in cfn as well as for listed ids never stored.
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
                // Only PropID_EC is served from the local cache; param selects the custom
                // function.
                case PropConstEx.PropID_EC:   // EC専用プロパティから取得する
                    // A direct cast, so a param with no cfn entry returns 0 rather than failing.
                    CFnEx id = (CFnEx)param;
                    return this.getCastomFuctionValue(id);
            }
            // Every other property id is answered by the base class.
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
                // PropID_EC data stays in the local cache and is not passed to base.setProperty.
                case PropConstEx.PropID_EC:
                    {
                        // 自分の持ってる(アクセス対象の)ものを更新する
                        string specialProperty = string.Empty;
                        // Uses the same cast as getProperty, so data stored under a param is read
                        // back with that param.
                        CFnEx id = (CFnEx)param;
                        for (int n = 0; n < this.cfn.Length; n++)
                        {
                            // A param with no entry in cfn matches nothing, so its data is
                            // discarded and no notification follows.
                            if (this.cfn[n].id == id)
                            {
                                // The array is sized on first receipt and again whenever the camera
                                // sends a different size; otherwise updates copy into it.
                                if (this.cfn[n].value == null || this.cfn[n].value.Length != size / 4)
                                    this.cfn[n].value = new int[size / 4];    // サイズが足りなかったら
                                // Copies size / 4 ints. Integer division drops leftover bytes, so
                                // size 6 stores one int and ignores two bytes. ptr is read only
                                // during this call.
                                Marshal.Copy(ptr, this.cfn[n].value, 0, size / 4);

                                // Only entries with an access name notify, and the name picked
                                // here is what listeners receive.
                                if (this.cfn[n].access != "")
                                    specialProperty = this.cfn[n].access;
                                // The first matching entry takes the data, so a later entry with
                                // the same id would stay unset.
                                break;
                            }
                        }

                        // 通知(非同期送信)
                        if (specialProperty != string.Empty)
                            this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProperty, size, this.getProperty(propertyID, param)));
                    }
                    // Any notification has been sent by now, carrying the size and the value read
                    // back through getProperty: a boxed int for 4 bytes, the cached array for
                    // more.
                    break;
                default:
                    // Properties other than PropID_EC are handled entirely by the base class.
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
            // Fetches named custom functions into the cache, or answers a flag query from the
            // cache. The uint is an EDSDK code for fetches, and 1u or EDS_ERR_OK for the flag.
            switch (specialProperty)
            {
                // Answered from the cache alone. If CUSTOM_CONTROLS was never stored, EDS_ERR_OK
                // is returned, which reads the same as not swapped.
                case "IsButtonSwapAFON":
                    // カスタムファンクションを取得済みか
                    if (!this.isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                        return EDSDK.EDS_ERR_OK;
                    // Reads the SHUTTER_BUTTON_AF_ON_BUTTON element inside the CUSTOM_CONTROLS
                    // block, not the separate SHUTTER_BUTTON_AF_ON_BUTTON entry in cfn; any
                    // nonzero element gives 1u. The int[] cast needs the block to have been stored
                    // from more than 4 bytes.
                    return (((int[])this.getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[(int)CustomControl.SHUTTER_BUTTON_AF_ON_BUTTON] != 0) ? 1u : EDSDK.EDS_ERR_OK;
                case "mirrorup":
                    // On success, setProperty stores MIRROR_LOCKUP and raises "mirrorup", which
                    // also updates what IsMirrorUp reports.
                    return this.downloadSpaeicalProperty(specialProperty, PropConstEx.PropID_EC, (int)CFnEx.MIRROR_LOCKUP);
                case "highlight tone priority":
                    // Stores the value and raises the "highlight tone priority" notification, the
                    // key under which SpecialProperty returns it.
                    return this.downloadSpaeicalProperty(specialProperty, PropConstEx.PropID_EC, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
            }
            // Names without a case return EDS_ERR_OK and make no camera call.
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
            // Only mirror lockup is written. The cache is not updated here, so IsMirrorUp keeps
            // the old value until a later setProperty for MIRROR_LOCKUP.
            switch (specialProperty)
            {
                case "mirrorup":
                    // Routed through uploadSpaeicalProperty, which returns the EDSDK code from the
                    // set call.
                    return this.uploadSpaeicalProperty(specialProperty, PropConstEx.PropID_EC, (int)CFnEx.MIRROR_LOCKUP, size, data);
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
            // Starts at EDS_ERR_OK so the size query runs; each later step depends on the one
            // before it succeeding.
            uint retError = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            // サイズを取得
            if (retError == EDSDK.EDS_ERR_OK)
            {
                // The byte size reported here sets both the buffer allocated below and the length
                // of the cached array.
                retError = EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out type, out size);
            }

            // プロパティを取得
            if (retError == EDSDK.EDS_ERR_OK)
            {
                // Allocated only after the size query succeeds, with exactly the reported size.
                IntPtr data = Marshal.AllocHGlobal(size);
                // Reads the property into the buffer; on failure the cache is left as it was.
                retError = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, size, data);
                // setProperty copies the bytes into managed memory and may notify listeners, all
                // before the buffer is released.
                if (retError == EDSDK.EDS_ERR_OK)
                {
                    // 内部変数を更新して返す
                    this.setProperty(propertyID, param, data, size);
                }
                // Released on both success and failure of the read; the cache already holds its
                // own copy.
                Marshal.FreeHGlobal(data);
            }
            // Returns the first EDSDK error met, or EDS_ERR_OK.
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
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            // retError holds EDS_ERR_OK at the check, so the set call always runs.
            uint retError = EDSDK.EDS_ERR_OK;

            // 送る
            if (retError == EDSDK.EDS_ERR_OK)
            {
                // size and data go to EdsSetPropertyData as given, with no check against what the
                // camera expects.
                retError =
                        EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data);
            }
            // Returns the EDSDK code from the set call.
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
            // Follows the same steps as uploadSpaeicalProperty: the guard always passes, and a
            // single EdsSetPropertyData call is made.
            uint retError = EDSDK.EDS_ERR_OK;

            // 送る
            if (retError == EDSDK.EDS_ERR_OK)
            {
                // Sends data with the caller's size unchanged; the local cache is not touched.
                retError =
                        EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data);
            }
            // The EDSDK code from the set call is returned as is.
            return retError;
        }

        #endregion // カスタムファンクション
        #endregion // 特殊対応
    }
}
