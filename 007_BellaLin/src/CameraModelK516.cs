using System;
using EDSDKLib;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
	/// <summary>
	/// カメラが本来持つ性質を判断、格納するクラス
	/// </summary>
	internal class CameraModelK516 : CameraModel
	{
		#region プロパティ
        /// <summary>
        /// パワーズーム機能対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportPowerZoom
        {
            get { return true; }
        }
        /// <summary>
        /// 画像品質設定モードタイプ
        /// </summary>
        /// <remarks>Type 1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfJpegQuality
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// パワーズームレンズ使用履歴対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportPZALensHistory
        {
            get { return true; }
        }
        /// <summary>
        /// 顔優先AE対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportFacePriorityAESetting
        {
            get { return true; }
        }
        /// <summary>
        /// カメラセッティングログ(Custom functions ex 1)対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportCameraSettingLog
        {
            get { return true; }
        }
        /// <summary>
        /// CCAPI利用設定回数対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportCCAPIUsageCount
        {
            get { return true; }
        }
        /// <summary>
        /// エラーログ対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportCameraErrorLog
        {
            get { return true; }
        }
        /// <summary>
        /// ミラーアップ
        /// </summary>
        /// <value>lvOff</value>
        public override Boolean IsMirrorUp
        {
            // True only when mirror-up is set to a nonzero value and EvfOutputDevice is 0. Any
            // nonzero live-view output device forces false.
            get { return (MirrorUpSetting == 0 || EvfOutputDevice != 0) ? false : true ; }
        }
        /// <summary>
        /// ピクチャースタイルオート対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportPictureStyleAuto
        {
            get { return true; }
        }
        /// <summary>
        /// EU3対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportEU3
        {
            get { return true; }
        }
        /// <summary>
        /// クラリティ対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportClarity
        {
            get { return true; }
        }

        /// <summary>
        /// EC412以降カメラかどうか
        /// </summary>
        /// <value>True = EC412以降</value>
        public override Boolean IsAfterEC412
        {
            get { return true; }
        }
        /// <summary>
        /// ミラーレスモデルかどうか
        /// </summary>
        /// <value>True = ミラーレスモデル</value>
        public override Boolean IsMirrorLess
        {
            get { return true; }
        }
        /// <summary>
        /// STRIDEファミリーかどうか
        /// </summary>
        /// <value>True = STRIDE</value>
        public override Boolean IsAfterSTRIDE
        {
            get { return true; }
        }
        /// <summary>
        /// ムービーアイコンの描画を行うカメラかどうか
        /// </summary>
        /// <value>True = ムービーアイコンの描画を行う</value>
        public override  Boolean IsSetMovieIcon
        {
             get { return true; }
        }

        /// <summary>
        /// カメラの状態にレンズ状態を反映するかどうか
        /// </summary>
        /// <value>True = カメラの状態にレンズ状態を反映する</value>
        public override Boolean IsLensDistDispCam
        {
            get { return true; }
        }
        /// <summary>
        /// ストロボ(X大)を搭載しているカメラかどうか
        /// </summary>
        /// <value>True = ストロボを搭載</value>
        public override Boolean IsSupportStroboSetting
        {
            get { return true; }
        }
        /// <summary>
        /// ストロボ(X大)を搭載しているカメラかどうか
        /// </summary>
        /// <value>True = ストロボを搭載</value>
        public override Boolean IsSupportStroboWirelessSetting
        {
            get { return false; }
        }
        /// <summary>
        /// ストロボポップアップが可能なカメラかどうか
        /// </summary>
        /// <value>True = ストロボを搭載</value>
        public override Boolean IsSupportStroboPopup
        {
            get { return false; }
        }
        /// <summary>
        /// ピクチャースタイルの説明文取得に対応しているかどうか
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportPictureStyleDescDef
        {
            get { return true; }
        }
        /// <summary>
        /// 機種にワールドタイムがあるかどうか
        /// </summary>
        /// <value>True=有り</value>
        public override Boolean IsSupportWorldtime
        {
            get { return true; }
        }
        /// <summary>
        /// ライブビュー特有の露出補正ステップが2段刻みに対応しているかどうか
        /// </summary>
        /// <value>True=対応</value>
        public override Boolean IsSupportLvMeteringModeSetting
        {
            get { return true; }
        }
        /// <summary>
        /// リモートセルフ撮影ステータスのステータスを持つかどうか
        /// </summary>
        /// <value>True = 持つ</value>
        public override Boolean IsSupportRemoteSelfTimerShooting
        {
            get { return true; }
        }
        /// <summary>
        /// ストロボの機能に関する情報を取得できるかどうか(iTTL対応機種はストロボの機能に関する情報を取得できる)
        /// </summary>
        /// <value>True = iTTLのストロボ</value>
        public override Boolean IsSupportStroboSetting2
        {
            get { return true; }
        }

        /// <summary>
        /// Selnevel LogやHDR-CGの設定に対応しているカメラか
        /// </summary>
        /// <value>False = 未対応</value>
        public override Boolean IsSupportEFS
        {
            get { return false; }
        }
        /// <summary>
        /// PelneZa WebService利用設定をサポートしているかどうか
        /// </summary>
        /// <value>False = 未対応</value>
        public override Boolean IsSupportPelneZaWebServise
        {
            get { return false; }
        }
        /// <summary>
        /// GPSGPSロガーが有効なカメラかどうか
        /// </summary>
        /// <value>True = カメラ内GPSロガーが有効</value>
        public override Boolean IsSupportGpsLogger
        {
            get { return false; }
        }

        /// <summary>
        /// Selnevel Logが有効なカメラかどうか
        /// </summary>
        /// <value>True = Selnevel Logが有効</value>
        public override Boolean IsSupportSelnevelLog
        {
            get { return false; }
        }
        /// <summary>
        /// 追尾優先AFに対応しているかどうか
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportCotinusAF
        {
            get { return true; }
        }
        /// <summary>
        /// プレビューAFをサポートしているかどうか(1st)
        /// </summary>
        /// <value>True = サポートしている</value>
        public override Boolean IsPreviewAF
        {
            get { return true;}
        }
        /// <summary>
        /// 2025年以降のカメラかどうか
        /// </summary>
        /// <value>True = 2025年以降のカメラ</value>
        public override Boolean IsAfter2025Camera
        {
            get { return true; }
        }
        /// <summary>
        /// フォーカスポイントの設定がカメラ側依存で変化するか
        /// </summary>
        /// <value>(-1, -1) = カメラ側依存</value>
        public override System.Drawing.Point FocusCenterPoint
        {
            // (-1, -1) means the focus point is left to the camera rather than set to a fixed
            // pixel position.
            get { return new Point(-1, -1); }
        }
        /// <summary>
        /// WFT状態取得・設定の方式(1st Gen)
        /// </summary>
        /// <remarks>
        /// Type5: カメラはWiFi(WFT)P状態取得をサポートする
        /// </remarks>
        /// <value>5</value>
		public override Int32 TypeOfWFT
		{
            get { return TYPE_5; }
		}
		/// <summary>
		/// レリーズモードタイプ
		/// </summary>
        /// <remarks>Type2</remarks>
		/// <value>2</value>
		public override Int32 TypeOfRelease
		{
			get { return TYPE_2; }
		}
		/// <summary>
		/// 動画制御の方式
		/// </summary>
        /// <remarks>Type2</remarks>
		/// <value>2</value>
        public override Int32 TypeOfMovieControl
		{
            get{ return TYPE_2; }
		}

        /// <summary>
        /// 動画設定の方式
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfMovieParam
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// 動画フレーム数の取得方式
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfMovieFrame
        {
            get { return TYPE_1; }
        }
		/// <summary>
		/// M&F取得ステータスタイプ
		/// </summary>
        /// <remarks>Type1</remarks>
		/// <value>1</value>
		public override Int32 TypeOfEvfAFString
		{
			get { return TYPE_1; }
		}
		/// <summary>
		/// 露出間隔枚数タイプ
		/// </summary>
		/// <remarks>AEB1EOS</remarks>
		/// <value>4</value>
		public override Int32 TypeOfViewTypeSelect
		{
			get { return TYPE_4; }
		}
		/// <summary>
		/// 拡大枠の描画方式
		/// </summary>
		/// <remarks>Type1</remarks>
		/// <value>1</value>
		public override Int32 TypeOfZoomRect
		{
			get { return TYPE_1; }
		}
		/// <summary>
		/// ヒストグラムのタイプ
		/// </summary>
		/// <remarks>Type1</remarks>
		/// <value>1</value>
		public override Int32 TypeOfHistogram
		{
			get { return TYPE_1; }
		}
        /// <summary>
        /// ヒストグラムの表示タイプ(動画・マニュアル)
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfHistogramDisp_MovieManual
        {
            get { return TYPE_1; }
        }

		/// <summary>
		/// AEモードアイコンのタイプ
		/// </summary>
		/// <value>1</value>
		public override Int32 TypeOfAEModeIcon
		{
			get { return TYPE_1; }
		}
		/// <summary>
		/// ピクチャースタイル説明文デフォルトタイプ
		/// </summary>
		/// <value>1</value>
		public override Int32 TypeOfPictureStyleDescDefault
		{
			get { return TYPE_1; }
		}
		/// <summary>
		/// ユーザー登録ピクチャースタイルタイプ
		/// </summary>
		/// <value>1</value>
		public override Int32 TypeOfUserDefautPictureStyle
		{
			get { return TYPE_1; }
		}
		/// <summary>
		/// ホワイトバランスのカメラ準拠タイプ
		/// </summary>
		/// <value>1</value>
		public override Int32 TypeOfWB_AutoKind
		{
            get { return TYPE_1; }
		}

        /// <summary>
        /// VGA動画表示可能なカメラ一覧
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfAspectData
        {
            get { return TYPE_1; }
        }

        /// <summary>
        /// ライブビューズームのリサイズ具合
        /// </summary>
        public override Int32 EvfZoomStepX
		{
			get { return 68; }
		}
        /// <summary>
        /// ライブビューズームのリサイズ具合
        /// </summary>
        public override Int32 EvfZoomStepY
		{
			get { return 70; }
		}

		/// <summary>
		/// 動画記録をサポートしているかどうか
		/// </summary>
		/// <value>True=動画記録をサポート</value>
		public override Boolean IsSupportMovie
		{
			get { return true; }
		}

		/// <summary>
		/// 仮想動画をサポートしているかどうか
		/// </summary>
		/// <value>True=サポート</value>
		public override Boolean IsSupportVirtualMovieCtrl
		{
			get { return true; }
		}

		/// <summary>
		/// アスペクトをサポートしているかどうか
		/// </summary>
		/// <value>True=アスペクトをサポート</value>
		public override Boolean IsSupportAspect
		{
			get { return true; }
		}

		/// <summary>
		///バルブ撮影をサポートしているかどうか
		/// </summary>
		/// <value>True=バルブ撮影をサポート</value>
		public override Boolean IsSupportBulb
		{
			get { return true; }
		}

        /// <summary>
        /// EU1に対応したカメラか
        /// グリーンボタンやEOSiTTL、QuickControlLCDに対応したカメラはTrueを返す。
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportEU1
        {
            get { return false; }
        }
        /// <summary>
        /// イメージモードLv時のAuto OFF対応
        /// </summary>
        /// <remarks>対応状況によってTrueに変更する</remarks>
        /// <value>True = 対応</value>
        public override Boolean IsSupportImageModeLvAutoOff
        {
            get { return false; }
        }

        /// <summary>
        /// 著作権登録情報のデータフォーマットタイプ
        /// </summary>
        /// <remarks>
        /// Type2: フォーマットが4096byte固定
        /// </remarks>
        /// <value>2</value>
        public override Int32 TypeOfCopyright
        {
            get { return TYPE_2; }
        }

        /// <summary>
        /// AFフレームの選択解除操作(中央にあててShutter半押し)をフォーマットするか
        /// </summary>
        /// <remarks>
        /// Type1: デフォルトはオートセレクトで中心点にあててもオートセレクトになる
        /// </remarks>
        /// <value>1</value>
        public override Int32 TypeOfAFSelectFocusArea
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// ミラーアップ設定情報の方式
        /// </summary>
        /// <remarks>
        /// Type1:ミラーアップ設定中心
        /// </remarks>
        /// <value>1</value>
        public override Int32 TypeOfMirrorUpSetting
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// ハイライトトーンプライオリティタイプ
        /// </summary>
        /// <value>1</value>
        public override Int32 TypeOfHighLightTonePriority
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// シンメトリーライブビューAF取得ステータスのタイプ
        /// </summary>
        /// <remarks>Type2</remarks>
        /// <value>2</value>
        public override Int32 TypeOfEvfAFLive_String
        {
            get { return TYPE_2; }
        }
        /// <summary>
        /// M&F取得ステータスタイプ
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfMultiAspectLvImage
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// AF/REC(AF-ON)の入替え設定に関するタイプ(PBなし)
        /// </summary>
        /// <remarks>TypeOfAFButtonSwapMssage</remarks>
        /// <value>1</value>
        public override Int32 TypeOfAFButtonSwapMssage
        {
            get { return TYPE_1; }
        }

        /// <summary>
        /// HDR撮影設定のタイプ
        /// </summary>
        /// <remarks>Type0</remarks>
        /// <value>0</value>
        public override Int32 TypeOfHdrSetting
        {
            get { return TYPE_0; }
        }
        /// <summary>
        /// フォーカスポイントに対する、表示調整設定
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfFocusRectLine
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// 記録先設定用
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1:パラメータが記録先である</value>
        public override Int32 TypeOfSaveTo
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// ダイレクト印刷でのピクチャースタイル設定タイプ
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfPictureStyleSetting
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// ライブビュー中のAF周りのステート状態のタイプ
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfLiveViewAF
        {
            get { return TYPE_1; }
        }

        /// <summary>
        /// OVF撮影アシストのタイプ
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfOVFViewAssist
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// 温度超過警告のタイプ
        /// </summary>
        /// <remarks>Type3</remarks>
        /// <value>3</value>
        public override Int32 TypeOfTempWarning
        {
            get { return TYPE_3; }
        }
        /// <summary>
        /// 縦横比設定で使用されるHQフレームレートタイプ
        /// </summary>
        /// <remarks>Type2</remarks>
        /// <value>2</value>
        public override Int32 TypeOfMovie4KHQMode
        {
            get { return TYPE_2; }
        }
        /// <summary>
        /// 動画クロップモード
        /// </summary>
        /// <value>TYPE_0</value>
        public override Int32 TypeOfMovieCropMode
        {
            get { return TYPE_0; }
        }
        /// <summary>
        /// ホワイトバランスシフトを補正方式で行っているかどうか
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfWhiteBalanceShiftSetting
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// 視線入力のタイプ
        /// </summary>
        /// <remarks>TYPE_1</remarks>
        /// <value>1</value>
public override Int32 TypeOfEyeDetection
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// LVズームタイプ(ET-63対応判断用)
        /// </summary>
        /// <remarks>Type99</remarks>
        /// <value>99</value>
        public override Int32 TypeOfLvZoom
        {
            get { return TYPE_99; }
        }

        /// <summary>
        /// 動画記録サイズ取得・設定の方式
        /// </summary>
        /// <remarks>Type2:PALカメラで記録サイズが6ビットの値を5個保有し、地域無視して設定を保持する</remarks>
        /// <value>2</value>
        public override Int32 TypeOfMovieRecFormatSetting
        {
            get { return TYPE_2; }
        }
        /// <summary>
        /// オーディオ設定のタイプ
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfAudioSetting
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// ピクチャースタイルカラーモード設定のタイプ
        /// </summary>
        /// <remarks>Type1</remarks>
        /// <value>1</value>
        public override Int32 TypeOfColorModeSetting
        {
            get { return TYPE_1; }
        }
        /// <summary>
        /// 動画記録サイズアイコンのタイプ
        /// </summary>
        /// <remarks>Type2</remarks>
        /// <value>2</value>
        public override Int32 TypeOfMovieRecSizeIcon
        {
            get { return TYPE_2; }
        }
        /// <summary>
        /// 画像アスペクトの描画を行うかどうか
        /// </summary>
        /// <value>True = 画像アスペクト描画を行う</value>
        public override Boolean IsSupportMeteringTvAv
        {
            get { return true; }
        }
          /// <summary>
        /// 露出補正の段数変更に対応しているか
        /// </summary>
        /// <value>False = 1/3</value>
        public override Boolean IsExposureComp2Step
        {
            get { return false; }
        }
        /// <summary>
        /// 現像パラメータ対応ステータス
        /// </summary>
        /// <value>False = 未対応</value>
        public override Boolean IsSupportDevelopParam
        {
            get { return false; }
        }
        /// <summary>
        /// ピクチャースタイルの参考設定の対応ステータス
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportPictureStyle
        {
            get { return true; }
        }
        
        /// <summary>
        /// カスタムWBステータス
        /// </summary>
        /// <value>未対応</value>
        public override Boolean IsSupportCustomWB
        {
            get { return false; }
        }
        /// <summary>
        /// 色交換用マトリックス対応ステータス
        /// </summary>
        /// <value>未対応</value>
        public override Boolean IsSupportColorMatrix
        {
            get { return false; }
        }

        /// <summary>
        /// 画像品質設定対応ステータス
        /// </summary>
        /// <value>未対応</value>
        public override Boolean IsSupportJpegQuality
        {
            get { return false; }
        }
        /// <summary>
        /// ホワイトバランスシフト対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportWhiteBalanceShift
        {
            get { return true; }
        }
        /// <summary>
        /// ホワイトバランスの手動取得対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportManualWhiteBalance
        {
            get { return true; }
        }
        /// <summary>
        /// Hiのドライブアイコンがあるかどうか
        /// </summary>
        /// <value>True = Hi だけのドラブアイコンがある。Lo-Hi切替はメインダイアル連動で隠れ機能である。</value>
        public override Boolean IsDriveModeLowIcon
        {
            get { return false; }
        }
        /// <summary>
        /// セルフタイマーアイコンのインデックス
        /// </summary>
        /// <value>Auto(5この2番目)</value>
        public override int selfTimerIconIndex
        {
            get { return 1; }
        }

        /// <summary>
        /// ユーザー名登録対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportOwnerName
        {
            get { return true; }
        }
        /// <summary>
        /// 日時設定対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportDateTime
        {
            get { return true; }
        }
        /// <summary>
        /// メディアの初期化フォーマット対応ステータス
        /// </summary>
        /// <value>未対応</value>
        public override Boolean IsSupportFormatCard
        {
            get { return false; }
        }
        /// <summary>
        /// カスタム登録初期化の対応ステータス
        /// </summary>
        /// <value>未対応</value>
        public override Boolean IsSupportPersonalFunction
        {
            get { return false; }
        }
        /// <summary>
        /// LiveView対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportLiveView
        {
            get { return true; }
        }
        /// <summary>
        /// レンズ収差補正設定の対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportLensAdjust
        {
            get { return true; }
        }
        /// <summary>
        /// ファームウェアのバージョン対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportFirmwareVersion
        {
            get { return true; }
        }
        /// <summary>
        /// 画像へのキャプション情報と著作権情報を設定できるかどうか
        /// </summary>/// <value>未対応</value>
        public override Boolean IsSupportTransferCaption
        {
            get { return false; }
        }
        /// <summary>
        /// 露出間隔枚数対応ステータス
        /// */EvfOutputDeviceを参照してください
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportAEB
        {
            get { return true; }
        }
        /// <summary>
        /// 露出間隔タイプが対応しているかどうか
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportAEBType
        {
            get { return true; }
        }
        /// <summary>
        /// ONE SHOTじゃなくてAI FOCUSになる場合がある対応機種
        /// </summary>
        /// <value>True = 対応する</value>
        public override Boolean IsSupportAfExecuteMode
        {
            get { return true; }
        }
        
        /// <summary>
        /// カメラがミラーアップ対応しているかどうか
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportMirrorUpSetting
        {
            get { return true; }
        }
        /// <summary>
        /// ライブビュー設定とフレームレートを持つかどうか
        /// </summary>
        /// <value>True = ライブビュー設定とフレームレート</value>
        public override Boolean IsSupportImageModeLvSetting
        {
            get { return true; }
        }
        /// <summary>
        /// Download時に余分なデータを送らないタイプの対応機種
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportPartialDownloadEx
        {
            get { return true; }
        }
        /// <summary>
        /// PC-HDDCapacity時にDLが終わるまで_UILockを強制するかどうか
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportPCHDDCapacityAutoUILock
        {
            get { return true; }
        }
        /// <summary>
        /// EdsSetConrolPropertyDataで通信後にAutoFocus操作が出来ないときのEndLiveViewの処理が必要な機種
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportSyncEndLiveView
        {
            get { return true; }
        }
        /// <summary>
        /// レーティング設定ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportRating
        {
            get { return true; }
        }
        /// <summary>
        /// ライブビュー時表示情報切り替えステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportDispInfo
        {
            get { return true; }
        }
        /// <summary>
        /// オーディオレベル調整設定対応ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportAudioLevel
        {
            get { return true; }
        }
        /// <summary>
        /// HDR設定ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportHDRSetting
        {
            get { return true; }
        }
        /// <summary>
        /// オートフォーカス設定ステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportFocusBKTSetting
        {
            get { return true; }
        }
        /// <summary>
        /// シャッター速度優先AEを使った撮影中にAFを合わせずにレリーズすると出来上がりの露出が暗くなる件対策
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportAllExpSimOFF
        {
            get { return true; }
        }
        /// <summary>
        /// ロール・ピッチレベルの取得用コマンド対応
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportRollingPitchingLevel
        {
            get { return true; }
        }
        /// <summary>
        /// クロップ表示位置取得を実装しているカメラ
        /// </summary>
        /// <value>True = 実装している</value>
        public override Boolean IsSupportImageClipingRect
        {
            get { return true; }
        }

        /// <summary>
        /// 動画サーボAFをサポートしているかどうか
        /// </summary>
        /// <value>True = サポートしている</value>
        public override Boolean IsSupportMovieServoAF
        {
            get { return true; }
        }

        /// <summary>
        /// アッテネータをサポートしているかどうか
        /// </summary>
        /// <value>True = サポートしている</value>
        public override Boolean IsSupportAttenuator
        {
            get { return true; }
        }

        /// <summary>
        /// マルチフォーカスAFをサポートしているかどうか
        /// </summary>
        /// <value>True = サポートしている</value>
        public override Boolean IsSupportMultiTvAF
        {
            get { return true; }
        }

        /// <summary>
        /// PSEditの機能がパソコン側に実装されている場合はfalse
        /// </summary>
        /// <value>True = サポートしている</value>
        public override Boolean IsSupportPSEdit
        {
            get { return false; }
        }

        /// <summary>
        /// カメラ対応チェックを行うかどうか
        /// </summary>
        /// <value>True = 対応</value>
        public override Boolean IsSupportCameraSupportCheck
        {
            get { return true; }
        }

        /// <summary>
        /// バルブタイマーステータス
        /// </summary>
        /// <value>未対応</value>
        public override Boolean IsSupportBulbTimer
        {
            get { return false; }
        }
        /// <summary>
        /// ＩＰＴＣ情報記載設定ステータス
        /// </summary>
        /// <value>未対応</value>
        public override Boolean IsSupportIPTC
        {
            get { return false; }
        }
        /// <summary>
        /// シャッタータイプステータス
        /// </summary>
        /// <value>対応</value>
        public override Boolean IsSupportShutterType
        {
            get { return true; }
        }

        /// <summary>
        /// 誰がラベルの全ボリュームを取得するかのあれ
        /// </summary>
        public override String VolumeLabelSlot1
        {
            get { return "SD1:"; }
        }

        /// <summary>
        /// 誰がラベルの全ボリュームを取得するかのあれ
        /// </summary>
        public override String VolumeLabelSlot2
        {
            get { return "SD2:"; }
        }

        /// <summary>
        /// AFフレーム設定を対応しているかどうか
        /// </summary>
        /// <value>True = AF動作設定に対応している</value>
        public override Boolean IsSupportAFOperationSetting
        {
            get { return true; }
        }

        /// <summary>
        /// ライブビュー画質設定を対応しているかどうかを返す
        /// </summary>
        /// <value>True = Ｌｖ画質設定が対応している</value>
        public override Boolean IsSupportLvQualitySetting
        {
            get { return true; }
        }
        /// <summary>
        /// デジタルテレコン設定を対応しているかどうかを返す
        /// </summary>
        /// <value>True = デジタルテレコン設定が対応している</value>
        public override Boolean IsSupportDigitalTelecon
        {
            get { return true; }
        }
        /// <summary>
        /// 撮影アシスト設定を対応しているかどうかを返す
        /// </summary>
        /// <value>True = 撮影アシスト設定を対応している</value>
        public override Boolean IsSupportHdrClogViewAssistSetting
        {
            get { return true; }
        }
        /// <summary>
        /// カメラがカスタムピクチャーをサポートしているか
        /// </summary>
        /// <value>True = 対応する</value>
        public override Boolean IsSupportCustomPicture
        {
            get { return true; }
        }
        /// <summary>
        /// シネマ系表示設定に対応しているかどうか
        /// </summary>
        /// <value>True = シネマ系表示設定に対応している</value>
        public override Boolean IsSupportCinemaViewSetting
        {
            get { return true; }
        }
        /// <summary>
        /// 動画撮影時の水平・垂直レベル表示設定を対応しているかどうかを返す
        /// </summary>
        /// <value>True = 動画撮影時の水平・垂直レベル表示設定を対応している</value>
        public override Boolean IsSupportLevelDisplayWhileVideoRecording
        {
            get { return true; }
        }
		#endregion

        #region プロパティ

        /// <summary>
        /// 露出補正・AEBの最大値
        /// </summary>
        /// <remarks>
        /// 20070131修正(最大値は常にtrueのAEBをとるように修正)
        /// </remarks>
        /// <value>3</value>
        public override UInt32 MaxBracketValue
        {
            get { return 3; }
        }
        /// <summary>
        /// 日付設定の最大値
        /// </summary>
        /// <remarks>この値が画面上に反映されます(設定値の反映規定には関係しません)</remarks>
        /// <value>2050/12/31 23:59:59</value>
        public override DateTime MaxDate
        {
            // These bounds limit only what the date picker shows. They are not used to validate
            // the value sent to the camera.
            get { return new DateTime(2050, 12, 31, 23, 59, 59, 0); }
        }
        /// <summary>
        /// 日付設定の最小値
        /// </summary>
        /// <remarks>この値が画面上に反映されます(設定値の反映規定には関係しません)</remarks>
        /// <value>2022/1/1 0:00:00</value>
        public override DateTime MinDate
        {
            get { return new DateTime(2022, 1, 1, 0, 0, 0, 0); }
        }

        /// <summary>
        /// バッテリセグメンテーション数
        /// </summary>
        /// <remarks>4本立てになるカメラは5</remarks>
        /// <value>3</value>  
        public override Int32 BatterySegment
        {
            get { return 3; }
        }
        /// <summary>
        /// フルサイズJpeg撮影サイズ情報
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size(6000, 4000); }
        }
        /// <summary>
        /// 中サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size MiddleJpegSize
        {
            get { return new Size(3984, 2656); }
        }
        /// <summary>
        /// 中１サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size Middle1JpegSize
        {
            // Size (0, 0) marks an image size this model does not offer, here and in
            // Middle2JpegSize and SmallRawSize.
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// 中２サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// 小サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size SmallJpegSize
        {
            get { return new Size(2976, 1984); }
        }
        /// <summary>
        /// 小２サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size Small2JpegSize
        {
            get { return new Size(2400, 1600); }
        }
        /// <summary>
        /// ＲＡＷ撮影サイズ情報
        /// </summary>
        public override Size RawSize
        {
            get { return new Size(6000, 4000); }
        }
        /// <summary>
        /// 小ＲＡＷ撮影サイズ情報
        /// </summary>
        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
        }

        /// <summary>
        /// General制御域上限
        /// </summary>

        public override UInt32 IsoValueL
        {
            // The upper-limit and lower-limit labels in these summaries are the reverse of what
            // the values show. IsoValueL (64) is the smaller bound and IsoValueH (144) the larger.
            get {return 64;}
        }
        /// <summary>
        /// General制御域下限
        /// </summary>
        public override UInt32 IsoValueH
        {
            get { return 144; }
        }
        /// <summary>
        /// Extension-1制御域下限
        /// </summary>
        public override UInt32 IsoValueH1
        {
            // 0 means no extended ISO range for this model.
            get { return 0; }
        }
        /// <summary>
        /// Extension-2制御域下限
        /// </summary>
        public override UInt32 IsoValueH2
        {
            get { return 0; }
        }

        /// <summary>
        /// DefaultFocusIncrement
        /// </summary>
        public override Int32 DefaultFocusIncrement
        {
            get { return 7; }
        }

        /// <summary>
        /// Just Focus時のQuick AF boxの色
        /// </summary>
        /// <value>Color</value>
		public override Color colorJustFocusQuickAf
		{
			get { return Color.FromArgb(0, 170, 0); }
		}
        #endregion

        #region 特殊プロパティ

        /// <summary>
        /// カスタム機能のIDごとのvalueを格納する構造体
        /// </summary>
        private CustomFunction[] cfn ={
                                          new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
                                          new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
                                          new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
                                          new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
                                          new CustomFunction(CFnEx.BRACKETING_SEQUENCE,"bracketing sequence"),
                                          new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS,"number of bracketed shots"),
                                          new CustomFunction(CFnEx.SAFETY_SHIFT),
                                          new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
                                          new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
                                          new CustomFunction(CFnEx.CUSTOM_CONTROLS),
                                          new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
                                          new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),

                                          new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
                                          new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,"aspect"),
                                          new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
                                          new CustomFunction(CFnEx.ADD_IPTC_INFORMATION,"iptc"),
                                      };
        /// <summary>
        /// カスタム機能
        /// </summary>
        private struct CustomFunction
        {
            /// <summary>
            /// The custom-function ID used to match incoming setProperty calls.
            /// </summary>
            public CFnEx id;
            /// <summary>
            /// An empty string means no change event is raised for this entry.
            /// </summary>
            public string access;
            /// <summary>
            /// Values stored as 32-bit ints, size/4 of them per write.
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

        /// <summary>
        /// 特殊プロパティ
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <returns>特殊プロパティのアドレス</returns>
		public override Object SpecialProperty(String specialProperty)
		{
			// Only these three names are served from cfn, and "expLevelInc" maps to a cfn entry
			// that has no access name. Every other name, including ones that
			// DownloadSpecialProperty accepts, returns null.
			switch (specialProperty)
			{
                case "aspect":
                    return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
                    return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
			}
			return null;
		}

        /// <summary>
		/// カスタム機能のﾊﾟﾗﾒｰﾀを特殊プロパティで取得する
		/// </summary>
		/// <returns>Custom Functionのﾊﾟﾗﾒｰﾀ</returns>
		private Object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id)
				{
					// An entry never written since construction has a null value and falls through
					// to the default result below.
					if (cfn[i].value != null)
					{
						// A one-element array is unwrapped to a boxed int, so callers get either
						// an int or an int[] depending on how many values the camera sent.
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
			}
            // Returns a boxed 0 both for an unknown ID and for a known ID with no value yet, so
            // callers cannot tell those apart from a real 0. isCastomFuctionValue makes that
            // distinction.
            return 0;
        }
        /// <summary>
		/// カスタム機能のvalueを持つかどうか
		/// </summary>
		/// <returns>True=valueを持つ</returns>
		private Boolean isCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id)
				{
					if (cfn[i].value != null)
					{
					    return true;
					}
				}
			}
			return false;
		}

		#endregion
        #region public メソッド ★★★

        /// <summary>
        /// プロパティを取得する
        /// </summary>
        /// <param name="propertyID">プロパティID</param>
        /// <param name="param">パラメータ</param>
        /// <returns>プロパティ値の配列</returns>
        public override Object getProperty(UInt32 propertyID, Int32 param)
		{
			if (propertyID == CameraModel.MyEDSDK.PropertyID.CustomFunction)
			{
				// Here param carries the custom-function ID rather than an ordinary parameter. Any
				// int is cast, and IDs that are not in cfn yield 0.
				CFnEx cfnid = ((CFnEx)param);
                return getCastomFuctionValue(cfnid);
			}

            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// プロパティを設定する
        /// </summary>
        /// <param name="propertyID">プロパティID</param>
        /// <param name="param">パラメータ</param>
        /// <param name="ptr">プロパティ値へのポインタ</param>
        /// <param name="size">プロパティサイズ</param>
        public override void setProperty(UInt32 propertyID, Int32 param, IntPtr ptr, Int32 size)
		{
			if (propertyID == CameraModel.MyEDSDK.PropertyID.CustomFunction)
			{
				string specialPropertyString=string.Empty;
				CFnEx cfnid = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == cfnid)
					{
						if (cfn[i].value == null || cfn[i].value.Length != (size / 4))
						{
							// The buffer is sized from the first value that arrives, and again
							// whenever a later write for the ID carries a different size.
							cfn[i].value = new int[(size / 4)];
						}
						// Takes size/4 whole Int32 values, so trailing bytes beyond a multiple of
						// four are dropped. For example, size 10 copies 2 values and ignores the
						// last 2 bytes.
						Marshal.Copy(ptr, cfn[i].value, 0, (size / 4));
						// Only entries built with an access name raise a change event. The other
						// entries store their value silently.
						if (cfn[i].access != "")
						{
							specialPropertyString = cfn[i].access;
						}
						break;
					}
				}
				// Stays empty when the ID is not in cfn or the entry has no access name, so
				// unknown IDs are ignored without any notification.
				if (specialPropertyString != string.Empty)
				{
					// The event carries the stored value as read back through getProperty. That is
					// a single int when the array has length 1, otherwise the whole array.
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialPropertyString, size, getProperty(propertyID, param)));
				}
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}

        /// <summary>
        /// 特殊プロパティの設定を行う
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <returns>EDSDK関数戻り値</returns>
        public override UInt32 DownloadSpecialProperty(String specialProperty)
        {
			switch (specialProperty)
			{
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, CameraModel.MyEDSDK.PropertyID.CustomFunction, (Int32)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                // These two names are accepted but do nothing, and they report 0 as if the call
                // succeeded.
                case "IsButtonSwapDepthOfFieldPreview":
                    return 0;
                case "IsButtonSwapAFON":
                    return 0;
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, CameraModel.MyEDSDK.PropertyID.CustomFunction, (Int32)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, CameraModel.MyEDSDK.PropertyID.CustomFunction, (Int32)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "iptc":
					return downloadSpaeicalProperty(specialProperty, CameraModel.MyEDSDK.PropertyID.CustomFunction, (Int32)CFnEx.ADD_IPTC_INFORMATION);
			}
			// Unknown names also return 0, so a misspelled name is indistinguishable from success.
			return 0;
		}

        /// <summary>
        /// 特殊プロパティの設定を行う
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <param name="size">プロパティサイズ</param>
        /// <param name="data">プロパティ本体データ</param>
        /// <returns>EDSDK関数戻り値</returns>
        public override UInt32 UploadSpecialProperty(String specialProperty, Int32 size, object data)
        {
			switch (specialProperty)
			{
                case "aspect":
                    return uploadSpecialProperty(specialProperty, CameraModel.MyEDSDK.PropertyID.CustomFunction, (Int32)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
				case "iptc":
					return uploadSpecialProperty(specialProperty, CameraModel.MyEDSDK.PropertyID.CustomFunction, (Int32)CFnEx.ADD_IPTC_INFORMATION, size, data);
			}
			// Only "aspect" and "iptc" can be written. Every other name returns 0 without
			// contacting the camera.
			return 0;
		}
		#endregion
        #region private メソッド ★★★
        /// <summary>
		/// 特殊プロパティを取得するサブルーチン
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="propertyID"></param>
		/// <param name="param"></param>
		/// <returns></returns>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, Int32 param)
		{
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;

			if (err == EDSDK.EDS_ERR_OK)
			{
				// Asks the SDK for the byte size first so the unmanaged buffer matches exactly
				// what EdsGetPropertyData will write.
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out size);
			}
            if (err == EDSDK.EDS_ERR_OK)
			{
				IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);

				if (err == EDSDK.EDS_ERR_OK)
				{
                    // Goes through setProperty, so the value lands in cfn and raises a change
                    // event when the entry has an access name.
                    setProperty(propertyID, param, ptr, size);
                }
				// Freed after the copy in setProperty has completed, whether or not the read
				// succeeded. The buffer must not be freed before setProperty returns.
				Marshal.FreeHGlobal(ptr);
			}
			return err;
		}
		/// <summary>
		/// 特殊プロパティを設定するサブルーチン
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="propertyID"></param>
		/// <param name="param"></param>
		/// <param name="size"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		private uint uploadSpecialProperty(string specialProperty, uint propertyID, Int32 param, Int32 size, object data)
		{
			uint err = EDSDK.EDS_ERR_OK;

			if (err == EDSDK.EDS_ERR_OK)
			{
				// Sends data to the camera without updating cfn. The cached value only changes on
				// the next download.
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}
        #endregion

    }
}
