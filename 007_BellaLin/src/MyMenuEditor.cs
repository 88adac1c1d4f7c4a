/*
 * Lets the user edit the camera's My Menu in a dialog with two lists: listViewItems holds every
 * item the camera allows, and listViewSelected holds the items currently registered. On Load the
 * form subscribes to the camera model and asks for the My Menu property description. updateList
 * fills the candidate list and then asks for the current value, and updateValue fills the
 * registered list and greys the candidates already used. The user adds, removes and reorders
 * entries, and Set sends an id array padded with -1 back to the camera. setCameraController must
 * be called before the form loads, and the two lists are linked only by their display text and by
 * each candidate's ForeColor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EDSDKLib;


namespace BellaLin
{
	/// <summary>
	/// マイメニュー編集ダイアログクラス
	/// </summary>
	public class MyMenuEditor : Form
	{
		/// <summary>
		/// マイメニューのプロパティID
		/// </summary>
		private const uint PROPID_MYMENU = 0x0000000e;

		/// <summary>
		/// イメージモードのプロパティID
		/// </summary>
		private const uint PROPID_IMAGE_MODE = 0x00000400;

		/// <summary>
		/// マイメニューのアイテムID
		/// </summary>
		private enum MENU_ITEM_ID
		{
			/// <summary>
			/// ホワイトバランス
			/// </summary>
			MENU_WB = 0,
			/// <summary>
			/// マルチホワイトバランス登録
			/// </summary>
			MENU_MWB_REGIST = 0x00000001,
			/// <summary>
			/// WBブラケティング
			/// </summary>
			MENU_WB_BKT = 0x00000002,
			/// <summary>
			/// 色空間
			/// </summary>
			MENU_COLOR_SPACE = 0x00000003,
			/// <summary>
			/// ピクチャースタイル
			/// </summary>
			MENU_PICTURE_STYLE = 0x00000004,
			/// <summary>
			/// JPEG記録画素数/画質
			/// </summary>
			MENU_JPEG_QUALITY = 0x00000005,
			/// <summary>
			/// 画像サイズ
			/// </summary>
			MENU_IMAGE_SIZE = 0x00000006,
			/// <summary>
			/// 撮影画像確認時間
			/// </summary>
			MENU_REVIEW_TIME = 0x00000007,
			/// <summary>
			/// ブザー
			/// </summary>
			MENU_BEEP = 0x00000008,
			/// <summary>
			/// カードが入っていないときはレリーズしない
			/// </summary>
			MENU_SHOOT_NO_CARD = 0x00000009,
			/// <summary>
			/// ダスト消去データ取得
			/// </summary>
			MENU_DUST_DELETE_DATA = 0x0000000a,
			/// <summary>
			/// 画像の画質
			/// </summary>
			MENU_IMAGE_QUALITY = 0x0000000b,
			/// <summary>
			/// 赤目軽減
			/// </summary>
			MENU_RED_EYE_REDUCTION = 0x0000000c,
			/// <summary>
			/// AEB
			/// </summary>
			MENU_AEB = 0x0000000d,
			/// <summary>
			/// フォトスタジオ用ISO増感撮影
			/// </summary>
			MENU_PHOTO_STUDIO_ISOCOMP = 0x0000000e,
			/// <summary>
			/// カスタムホワイトバランス
			/// </summary>
			MENU_CUSTOM_WB = 0x0000000f,

			/// <summary>
			/// 画像を保護する
			/// </summary>
			MENU_PROTECT_IMAGE = 0x00010000,
			/// <summary>
			/// 画像の回転
			/// </summary>
			MENU_ROTATE = 0x00010001,
			/// <summary>
			/// 画像を消去する
			/// </summary>
			MENU_ERASE_IMAGE = 0x00010002,
			/// <summary>
			/// プリント指定
			/// </summary>
			MENU_PRINT_ORDER = 0x00010003,
			/// <summary>
			/// 転送指定
			/// </summary>
			MENU_TRANSMIT_ORDER = 0x00010004,
			/// <summary>
			/// 画像のコピー
			/// </summary>
			MENU_IMAGE_COPY = 0x00010005,
			/// <summary>
			/// 外部記録媒体バックアップ
			/// </summary>
			MENU_EXTERN_MEDIA_BACKUP = 0x00010006,
			/// <summary>
			/// ハイライト警告
			/// </summary>
			MENU_HIGHLIGT_ALERT = 0x00010007,
			/// <summary>
			/// AFポイント表示
			/// </summary>
			MENU_AF_POINT_DISP = 0x00010008,
			/// <summary>
			/// ヒストグラム
			/// </summary>
			MENU_HISTOGRAM = 0x00010009,
			/// <summary>
			/// 拡大表示
			/// </summary>
			MENU_ENLARGE_DISP = 0x0001000a,
			/// <summary>
			/// メイン/[Quick Control]ダイアルで画像ジャンプ
			/// </summary>
			MENU_JUMP_BY_MAINDILAL = 0x0001000b,
			/// <summary>
			/// オートプレイ
			/// </summary>
			MENU_AUTOPLAY = 0x0001000c,
			/// <summary>
			/// スライドショー
			/// </summary>
			MENU_SLIDE_SHOW = 0x0001000d,
			/// <summary>
			/// RAW現像
			/// </summary>
			MENU_RAW_DEVELOP = 0x0001000f,
			/// <summary>
			/// アートフィルター
			/// </summary>
			MENU_ART_FILTER = 0x00010010,
			/// <summary>
			/// リサイズ
			/// </summary>
			MENU_RESIZE = 0x00010011,
			/// <summary>
			/// レーティング
			/// </summary>
			MENU_RATING = 0x00010012,
			/// <summary>
			/// 転送
			/// </summary>
			MENU_DT_TRANSFER = 0x00010014,
			/// <summary>
			/// 画像の回転
			/// </summary>
			MENU_ROTATE_IMAGE = 0x00010017,
			/// <summary>
			/// 画像の拡大
			/// </summary>
			MENU_MAGNIFY_IMAGE = 0x00010018,

			/// <summary>
			/// オートパワーオフ
			/// </summary>
			MENU_AUTO_POWER_OFF = 0x00020000,
			/// <summary>
			/// 作成するフォルダを選択
			/// </summary>
			MENU_MEDIA_FOLDER = 0x00020001,
			/// <summary>
			/// 記録画像のコマ番号
			/// </summary>
			MENU_FILE_NUMBERING = 0x00020002,
			/// <summary>
			/// ファイル名の自動入力
			/// </summary>
			MENU_FILE_NAME_SETTING = 0x00020003,
			/// <summary>
			/// 撮影した映像の回転情報を記録する
			/// </summary>
			MENU_AUTO_ROTATE = 0x00020004,
			/// <summary>
			/// 記録メディアのフォーマット
			/// </summary>
			MENU_CARD_FORMAT = 0x00020005,
			/// <summary>
			/// LCDパネル表示の調整
			/// </summary>
			MENU_LCD_BRIGHTNESS = 0x00020006,
			/// <summary>
			/// 日付／時刻
			/// </summary>
			MENU_DATE_TIME = 0x00020007,
			/// <summary>
			///「Language」言語
			/// </summary>
			MENU_LANGUAGE = 0x00020008,
			/// <summary>
			/// ビデオシステム
			/// </summary>
			MENU_VIDEO_STYLE = 0x00020009,
			/// <summary>
			/// バッテリー情報
			/// </summary>
			MENU_BATTERY_INFO = 0x0002000a,
			/// <summary>
			/// ライブビュー撮影設定
			/// </summary>
			MENU_LIVE_VIEW_SETTING = 0x0002000b,
			/// <summary>
			/// 外部スピードライトのコントロール
			/// </summary>
			MENU_EXTERN_SPEEDLIGHT_CTL = 0x0002000c,
			/// <summary>
			/// ユーザー設定カメラ設定
			/// </summary>
			MENU_USER_CAMERA_SETTING = 0x0002000d,
			/// <summary>
			/// 基本カメラ設定
			/// </summary>
			MENU_BASE_CAMERA_SETTING = 0x0002000e,
			/// <summary>
			/// 初期化カメラ設定
			/// </summary>
			MENU_INIT_CAMERA_SETTING = 0x0002000f,
			/// <summary>
			/// センサークリーニング
			/// </summary>
			MENU_SENSOR_CLEANING = 0x00020010,
			/// <summary>
			/// カメラファームウェア更新
			/// </summary>
			MENU_FIRMWARE_UPDATE = 0x00020011,
			/// <summary>
			/// Wi-Fi機能
			/// </summary>
			MENU_WFT_SETTING = 0x00020012,
			/// <summary>
			/// 撮影画面のINFOボタン
			/// </summary>
			MENU_INFO_BUTTON_AT_SHOOTING = 0x00020013,
			/// <summary>
			/// カメラ設定の登録
			/// </summary>
			MENU_CAMERA_SETTING_REGIST = 0x00020014,
			/// <summary>
			/// CFカードのフォーマット
			/// </summary>
			MENU_CF_CARD_FORMAT = 0x00020015,
			/// <summary>
			/// スピードライトのコントロール
			/// </summary>
			MENU_SPEEDLIGHT_CTL = 0x00020016,
			/// <summary>
			/// カメラ設定の保存/呼出
			/// </summary>
			MENU_CAMERA_USER_SETTING = 0x00020017,
			/// <summary>
			/// LCD OFFまでの時間
			/// </summary>
			MENU_LCD_AUTO_OFF = 0x00020018,
			/// <summary>
			/// スクリーン色
			/// </summary>
			MENU_SCREEN_COLOR = 0x00020019,
			/// <summary>
			/// カスタム機能（C.Fn）
			/// </summary>
			MENU_CUSTOM_FUNCTIONS = 0x0002001a,
			/// <summary>
			/// カメラの設定をクリアする
			/// </summary>
			MENU_CLEAR_SETTINGS = 0x0002001b,
			/// <summary>
			/// 画像の表示／非表示ボタン
			/// </summary>
			MENU_LCD_OFFON_BUTTON = 0x0002001c,
			/// <summary>
			/// ファイル名
			/// </summary>
			MENU_FILE_NAME = 0x0002002f,
			/// <summary>
			/// フォルダ選択
			/// </summary>
			MENU_FOLDER_SELECT = 0x0002001d,
			/// <summary>
			/// 音声録音
			/// </summary>
			MENU_SOUND_REC = 0x00000020,
			/// <summary>
			/// ライブビュー／動画撮影設定
			/// </summary>
			MENU_LIVE_VIEW_MOVIE_SETTING = 0x0002001e,
			/// <summary>
			/// 著作権情報
			/// </summary>
			MENU_COPYRIGHT = 0x0002001f,
			/// <summary>
			/// ファインダーグリッド表示の使用設定
			/// </summary>
			MENU_FINDER_GRID = 0x00020020,
			/// <summary>
			/// 「INFO.」ボタンの表示設定
			/// </summary>
			MENU_INFO_BUTTON_DISPLAY = 0x00020021,
			/// <summary>
			/// Eye-Fi転送設定
			/// </summary>
			MENU_EYEFI_TRANSFER = 0x00020022,
			/// <summary>
			/// 上面液晶（ボタン消灯）機能
			/// </summary>
			MENU_HAND_WORK_SWEEP = 0x00020025,
			/// <summary>
			/// 案内表示
			/// </summary>
			MENU_GUIDANCE = 0x00020024,
			/// <summary>
			/// 「SUB」ダイアルを動画撮影時に無効にする
			/// </summary>
			MENU_SUBDIAL_LOCK = 0x00020023,
			/// <summary>
			/// 日付／時刻／エリア
			/// </summary>
			MENU_DATE_TIME_AREA = 0x00020027,
			/// <summary>
			/// カード1とカード2の選択
			/// </summary>
			MENU_CARD_FOLDER = 0x00020026,
			/// <summary>
			/// Wi-Fi転送とGPS動作の有効無効
			/// </summary>
			MENU_LAN_FUNC_SET = 0x00020028,
			/// <summary>
			/// GPS設定
			/// </summary>
			MENU_LAN_GPS_SET = 0x00020029,
			/// <summary>
			/// カメラ設定の保存/呼出
			/// </summary>
			MENU_CAMUSERSET_SAVE_LOAD = 0x0002002a,
			/// <summary>
			/// カスタム撮影モード(C1-C3)
			/// </summary>
			MENU_CMODE_C1_C3 = 0x0002002b,
			/// <summary>
			/// This member has no doc comment. Its value 0x0002002c lies in the 0x0002 upper half,
			/// so GetImageIndex gives it image index 2, and myMenuTable maps it to the
			/// MyMenuResource entry of the same name.
			/// </summary>
			MENU_DIAGFN = 0x0002002c,
			/// <summary>
			/// レーティングボタン
			/// </summary>
			MENU_RATING_BTN = 0x0002002d,
			/// <summary>
			/// フォーマット
			/// </summary>
			MENU_FORMAT_CARD = 0x0002002e,
			/// <summary>
			/// タイムゾーン
			/// </summary>
			MENU_TIME_ZONE = 0x00020030,
			/// <summary>
			/// タッチ操作
			/// </summary>
			MENU_TOUCH_OPERATION = 0x00020031,
			/// <summary>
			/// 認証情報表示
			/// </summary>
			MENU_REGULATORY = 0x00020032,
			/// <summary>
			/// 電子音設定
			/// </summary>
			MENU_BEEP_SET_GR = 0x00020034,
			/// <summary>
			/// カメラ設定
			/// </summary>
			MENU_CAMERA_SETTINGS = 0x00020035,
			/// <summary>
			/// HDMIフレームレート
			/// </summary>
			MENU_HDMI_FRAME_RATE = 0x00020036,
			/// <summary>
			/// 記録機能とカード・フォルダ選択
			/// </summary>
			MENU_RECFUNC_MEDIAFOLDER = 0x00020037,
			/// <summary>
			/// ミラーアップ
			/// </summary>
			MENU_MIRRORUP = 0x0000002b,
			/// <summary>
			/// 静止画再生グリッド
			/// </summary>
			MENU_PLAYING_GRID = 0x00010015,

			/// <summary>
			/// 内蔵フラッシュの露出補正
			/// </summary>
			MENU_FLASH_EXPOSURE_COMP = 0x00000010,
			/// <summary>
			/// 露出補正/AEB
			/// </summary>
			MENU_COMP_AEB = 0x00000011,
			/// <summary>
			/// 周辺光量補正
			/// </summary>
			MENU_PERIPHERAL_ILLUMINATION = 0x00000012,
			/// <summary>
			/// 測光モード
			/// </summary>
			MENU_METERING_MODE = 0x00000013,
			/// <summary>
			/// スピードライトのコントロール
			/// </summary>
			MENU_SPEEDLIGHT_CTL_REC_GR = 0x00000014,
			/// <summary>
			/// 外部スピードライトのコントロール
			/// </summary>
			MENU_EXTERN_SPEEDLIGHT_CTL_REC_GR = 0x00000015,
			/// <summary>
			/// オートライティングオプティマイザ
			/// </summary>
			MENU_AUTO_LIGHTING_OPTIMIZER = 0x00000016,
			/// <summary>
			/// RAW+JPEG撮影時のRAW
			/// </summary>
			MENU_ONESHOT_RAW = 0x00000017,
			/// <summary>
			/// ライブビュー撮影
			/// </summary>
			MENU_LIVE_VIEW_SHOOT = 0x00000018,
			/// <summary>
			/// AFモード
			/// </summary>
			MENU_LV_AF_MODE = 0x00000019,
			/// <summary>
			/// グリッド表示
			/// </summary>
			MENU_GRID = 0x0000001a,
			/// <summary>
			/// 露出シミュレーション
			/// </summary>
			MENU_EXPOSURE_SIMULATION = 0x0000001b,
			/// <summary>
			///  LVシャッター
			/// </summary>
			MENU_LV_SHUTTER = 0x0000001c,
			/// <summary>
			/// LV時の測光タイマー
			/// </summary>
			MENU_LV_METERING_TIMER = 0x0000001d,
			/// <summary>
			/// 動画撮影
			/// </summary>
			MENU_MOVIE_RECORDING = 0x0000001e,
			/// <summary>
			/// 動画画質/サイズ
			/// </summary>
			MENU_MOVIE_SIZE = 0x0000001f,
			/// <summary>
			/// オートISOの上限
			/// </summary>
			MENU_ISO_AUTO_MAX = 0x00000021,
			/// <summary>
			/// レビュー時間
			/// </summary>
			MENU_IMAGE_REVIEW = 0x00000022,
			/// <summary>
			/// 赤目軽減
			/// </summary>
			MENU_RED_EYE_REDUCTION_2 = 0x00000023,
			/// <summary>
			///マルチ露出
			/// </summary>
			MENU_MULTIPLE_EXPOSURE = 0x00000024,
			/// <summary>
			///アスペクト比
			/// </summary>
			MENU_LV_ASPECT = 0x00000025,
			/// <summary>
			/// レンズ収差補正
			/// </summary>
			MENU_LENS_CORRECTION = 0x00000026,
			/// <summary>
			/// ISO感度設定
			/// </summary>
			MENU_ISO_SET = 0x00000027,
			/// <summary>
			/// 低速シャッター時のノイズ軽減
			/// </summary>
			MENU_NOISE_REDUCTION = 0x00000028,
			/// <summary>
			/// 高感度ノイズ軽減
			/// </summary>
			MENU_HI_ISO_NOISE_REDUCTION = 0x00000029,
			/// <summary>
			/// 高輝度側・階調優先
			/// </summary>
			MENU_BRIGHT_TONE_PRIORITY = 0x0000002a,
			/// <summary>
			///ライブビュー表示
			/// </summary>
			MENU_LIVE_VIEW_ITEM = 0x0000002c,
			/// <summary>
			/// 動画撮影時のタイムコード
			/// </summary>
			MENU_MOVIE_TIMECODE = 0x0000002d,
			/// <summary>
			/// タッチパッド
			/// </summary>
			MENU_TOUCH_PAD = 0x0000002e,
			/// <summary>
			/// 動画撮影開始/レリーズボタン
			/// </summary>
			MENU_LV_MOVIE_START_RELEASE_BTN = 0x0000002f,
			/// <summary>
			/// HDRモード
			/// </summary>
			MENU_HDR = 0x00000030,
			/// <summary>
			/// 記録画質
			/// </summary>
			MENU_IMG_TYPE_SIZE = 0x00000031,
			/// <summary>
			/// WBシフト/ブラケット
			/// </summary>
			MENU_WB_SHIFT_BKT = 0x00000032,
			/// <summary>
			/// カスタムWB登録
			/// </summary>
			MENU_SET_CUSTOM_WB = 0x00000033,
			/// <summary>
			/// 動画撮影時の動体予測サーボAF
			/// </summary>
			MENU_MOVIE_SERVO_AF = 0x00000034,
			/// <summary>
			/// 被写体追尾/顔検出優先設定
			/// </summary>
			MENU_MOVIE_REC_AF = 0x00000035,
			/// <summary>
			/// ビデオスナップ
			/// </summary>
			MENU_VIDEO_SNAP = 0x00000036,
			/// <summary>
			/// 静止画の連続撮影時のAFモード
			/// </summary>
			MENU_STILL_CONTINUOUS_AF = 0x00000037,
			/// <summary>
			/// タッチシャッター
			/// </summary>
			MENU_TOUCH_SHUTTER = 0x00000038,
			/// <summary>
			/// 静止画記録画質(モード連動)
			/// </summary>
			MENU_IMAGE_QUALITY_2 = 0x00000039,
			/// <summary>
			/// AF方式
			/// </summary>
			MENU_LV_AF_METHOD = 0x0000003a,

			/// <summary>
			/// 撮影情報表示
			/// </summary>
			MENU_HISTOGRAM_SHOOTING = 0x0000003b,
			/// <summary>
			/// フォーカス/ズームリング動作
			/// </summary>
			MENU_LV_AF_OPERATION = 0x0000003c,
			/// <summary>
			/// サーボAF撮影
			/// </summary>
			MENU_SERVO_AF_SHOOTING = 0x0000003d,
			/// <summary>
			/// フォーカスモード
			/// </summary>
			MENU_FOCUS_MODE = 0x0000003e,
			/// <summary>
			/// 手ブレ補正設定
			/// </summary>
			MENU_IMAGE_STABILIZER = 0x0000003f,
			/// <summary>
			/// ISO感度
			/// </summary>
			MENU_ISO_SPEED = 0x00000040,
			/// <summary>
			/// HDMIデュアル出力
			/// </summary>
			MENU_DUAL_OUTPUT = 0x00000041,
			/// <summary>
			/// カメラ本体のCanon Log設定
			/// </summary>
			MENU_SELNEVEL_LOG_SETTING = 0x00000042,


			/// <summary>
			/// 拡大表示設定
			/// </summary>
			MENU_PM_MAGNIFY_SET = 0x00010016,
			/// <summary>
			/// HDMI機器制御
			/// </summary>
			MENU_HDMI_CONTROL = 0x0001000e,
			/// <summary>
			/// パワー節約
			/// </summary>
			MENU_POWER_SAVING = 0x00020033,
			/// <summary>
			/// 動画再生時の音量
			/// </summary>
			MENU_LOUDNESS = 0x00010013,
			/// <summary>
			/// タイムコード
			/// </summary>
			MENU_TIME_CODE_PLAY = 0x00010019,
			/// <summary>
			/// Photo book Mode
			/// </summary>
			MENU_PHOTO_BOOK = 0x0001001a,
			/// <summary>
			/// 画像再生ヒストグラム
			/// </summary>
			MENU_HISTOGRAM_PLAY = 0x0001001b,


			/// <summary>
			/// カスタム機能 露出
			/// </summary>
			MENU_CFN_EXPOSURE = 0x30000,
			/// <summary>
			/// カスタム機能 画像・フラッシュ・表示
			/// </summary>
			MENU_CFN_IMAGE_FLASH_DISPLAY = 0x30001,
			/// <summary>
			/// カスタム機能 オートフォーカス
			/// </summary>
			MENU_CFN_AUTO_FOCUS = 0x30002,
			/// <summary>
			/// カスタム機能 操作・その他
			/// </summary>
			MENU_CFN_OPERATION_OTHERS = 0x30003,
			/// <summary>
			/// カスタム機能 全解除
			/// </summary>
			MENU_CFN_CLEAR_ALL = 0x30004,
			/// <summary>
			/// カスタム機能 登録・適用
			/// </summary>
			MENU_CFN_REGUSTER_APPLY = 0x30005,
			/// <summary>
			/// カスタム機能 画像
			/// </summary>
			MENU_CFN_IMAGE = 0x30006,
			/// <summary>
			/// 露出設定段数
			/// </summary>
			EXPOSURE_LEVEL_INCREMENTS = 0x40000,
			/// <summary>
			/// ISO感度ステップ
			/// </summary>
			ISO_SPEED_INCREMENTS = 0x40001,
			/// <summary>
			/// ISO感度拡張
			/// </summary>
			ISO_EXPANSION_HIGHT_LOW = 0x40002,
			/// <summary>
			/// AEB機能解除
			/// </summary>
			BRAKET_AUTO_CANCEL = 0x40003,
			/// <summary>
			/// AEBシーケンス
			/// </summary>
			BRAKET_SEQUENCE = 0x40004,
			/// <summary>
			/// AEB設定段数
			/// </summary>
			NUMBER_BRAKET_SHOTS = 0x40005,
			/// <summary>
			/// スポット測光にAFポイント追従
			/// </summary>
			SPOT_METER_LINK_AF_POINT = 0x40006,
			/// <summary>
			/// 安全シフト
			/// </summary>
			SAFETY_SIFT = 0x40007,
			/// <summary>
			/// 撮影モードの制限追加
			/// </summary>
			SELECT_USABLE_SHOOT_MODES = 0x40008,
			/// <summary>
			/// 測光モードの制限
			/// </summary>
			SELECT_USABLE_METERING_MODES = 0x40009,
			/// <summary>
			/// M 変化に伴うISO感度の挙動
			/// </summary>
			EPOSURE_MODE_MANUAL_MODES = 0x4000a,
			/// <summary>
			///シャッタースピード範囲
			/// </summary>
			SHUTTER_SPEED_RANGE = 0x4000b,
			/// <summary>
			///絞り値範囲
			/// </summary>
			APERTURE_VALUE_RANGE = 0x4000c,
			/// <summary>
			/// 撮影時の測光モード
			/// </summary>
			APPLY_SHOOT_METERING_MODE = 0x4000d,
			/// <summary>
			/// フラッシュ同調速度とAv撮影時の動作
			/// </summary>
			FLUSH_SYNC_SPEED_AV_MODE = 0x4000e,
			/// <summary>
			/// ISO感度拡張
			/// </summary>
			ISO_EXPANSION = 0x4000f,
			/// <summary>
			/// 露出の補正
			/// </summary>
			EXPOUSURE_ADJUST = 0x40010,
			/// <summary>
			/// フラッシュ露出の補正
			/// </summary>
			FLASH_EXPOUSURE_ADJUST = 0x40011,
			/// <summary>
			/// 撮影モードの制限
			/// </summary>
			RESTRICT_SHOOTING_MODES = 0x40012,
			/// <summary>
			/// 測光モードの制限
			/// </summary>
			RESTRICT_METERING_MODES = 0x40013,
			/// <summary>
			/// 測光モードをマニュアル露出設定に使用
			/// </summary>
			METERING_USED_IN_MANUAL_EXP = 0x40014,
			/// <summary>
			/// 絞り値範囲設定
			/// </summary>
			SET_APERTURE_RANGE = 0x40015,
			/// <summary>
			/// スポット測光に置いてAFポイント連動
			/// </summary>
			SPOT_METER_LINKED_AF_PT = 0x40016,
			/// <summary>
			/// E-TTL II調光方式
			/// </summary>
			ETTL_II_FLASH_METERING = 0x50003,
			/// <summary>
			/// フラッシュの発光
			/// </summary>
			FLASH_FIRING = 0x50004,
			/// <summary>
			/// 長時間露光ノイズ低減
			/// </summary>
			LONG_EXP_NOISE_REDUCTION = 0x50000,
			/// <summary>
			/// 高感度ノイズ低減
			/// </summary>
			HIGH_ISO_NOISE_REDUCTION = 0x50001,
			/// <summary>
			/// ハイライトトーン優先
			/// </summary>
			HIGHLIGHT_TONE_PRIORITY = 0x50002,
			/// <summary>
			/// シャッター同調方式
			/// </summary>
			SHUTTER_CURTAIN_SYNC = 0x50005,
			/// <summary>
			/// 露光中のファインダー内表示
			/// </summary>
			VIEW_FINDER_INFO_DURING_EXP = 0x50006,
			/// <summary>
			/// バルブ時の液晶パネル表示点灯
			/// </summary>
			LCD_ILLUMI_DURING_BULB = 0x50007,
			/// <summary>
			/// 撮影時のINFOボタン
			/// </summary>
			INFO_BUTTON_WHEN_SHOOTING = 0x50008,
			/// <summary>
			/// オートライティングオプティマイザ
			/// </summary>
			AUTO_LIGHTING_OPTIMIZER = 0x50009,
			/// <summary>
			/// フルHD時のHDMI出力
			/// </summary>
			HDMI_OUTPUT_DURING_FULL_HD = 0x5000a,
			/// <summary>
			/// ファインダー内警告表示
			/// </summary>
			FINDER_ALERT = 0x5000b,
			/// <summary>
			/// アスペクト比外部情報表示 
			/// </summary>
			ASPECTAREA_OUTSIDE = 0x5000c,
			/// <summary>
			/// USMレンズ電子MFの有効無効
			/// </summary>
			USM_LENS_ELECTRONIC_MF = 0x60000,
			/// <summary>
			/// AIサーボ被写体追尾感度
			/// </summary>
			AISERVO_TRACK_SENSITIVITY = 0x60001,
			/// <summary>
			/// AIサーボ1/2コマ目優先
			/// </summary>
			AISERVO_1ST_2ND_IMG_PRIORITY = 0x60002,
			/// <summary>
			/// AIサーボAF追随方法
			/// </summary>
			AISERVO_AF_TRACK_METHOD = 0x60003,
			/// <summary>
			/// ピント合わせが出来ないときのレンズ駆動
			/// </summary>
			LENS_DRIVE_WHEN_AF_IMPOSSIBLE = 0x60004,
			/// <summary>
			/// レンズのAF停止ボタン機能
			/// </summary>
			LENS_AF_STOP_BUTTON_FUNCTION = 0x60005,
			/// <summary>
			/// AFマイクロ調整
			/// </summary>
			AF_MICROAJUSTMENT = 0x60006,
			/// <summary>
			/// エリア選択AF選択可能エリア拡大
			/// </summary>
			AF_EXPANSION_WSELECTED = 0x60007,
			/// <summary>
			/// 選択可能なAFポイント
			/// </summary>
			SELECTABLE_AF_POINT = 0x60008,
			/// <summary>
			/// AFポイント自動選択
			/// </summary>
			AF_POINT_AUTO_SELECTION = 0x60009,
			/// <summary>
			/// 測光中のマルチコントローラー
			/// </summary>
			MULTICONTROLLER_WHILE_METER = 0x6000a,
			/// <summary>
			/// ピント合わせ中のAFポイント表示
			/// </summary>
			AF_POINT_DISPLAY_DURING_FOCUS = 0x6000b,
			/// <summary>
			/// AFポイントの輝度
			/// </summary>
			AF_POINT_BRIGHTNESS = 0x6000c,
			/// <summary>
			/// AFアシストビーム
			/// </summary>
			AF_ASSIST_BEAM = 0x6000d,
			/// <summary>
			/// ミラーアップ
			/// </summary>
			MIRROR_LOCKUP = 0x6000e,
			/// <summary>
			/// 連続撮影速度
			/// </summary>
			CONTINOUS_SHOOT_SPEED = 0x6000f,
			/// <summary>
			/// 連続撮影可能枚数
			/// </summary>
			LIMIT_CONTINOUS_SHOT_COUNT = 0x60010,
			/// <summary>
			/// ライブビュー時のAF
			/// </summary>
			AF_IN_LIVE_VIEW = 0x60011,
			/// <summary>
			/// AFホームポジション
			/// </summary>
			AF_HOMEPOSITION = 0x60012,
			/// <summary>
			/// AFポイント選択方法
			/// </summary>
			AF_POINT_SELECTION_METHOD = 0x60013,
			/// <summary>
			/// スーパーインポーズ表示
			/// </summary>
			SUPERIMPOSED_DISPLAY = 0x60014,
			/// <summary>
			/// AFポイント領域拡大
			/// </summary>
			AF_POINT_AREA_EXPANSION = 0x60015,
			/// <summary>
			/// 縦横別AFポイント設定
			/// </summary>
			VERTICAL_HORIZONTAL_AF_POINT = 0x60016,
			/// <summary>
			/// AFポイント選択の制限
			/// </summary>
			LIMITATION_OF_AF_POINT_SEL = 0x60017,
			/// <summary>
			/// AFポイント選択パターン
			/// </summary>
			AF_POINT_SELECT_PATTERN = 0x60018,
			/// <summary>
			/// ファインダー内の表示照明
			/// </summary>
			VF_DISPLAY_ILLUMINATION = 0x60019,
			/// <summary>
			/// AFポイント位置の表示
			/// </summary>
			DISPLAY_AF_POINT_POSITION = 0x6001a,
			/// <summary>
			/// MF時の合焦確認
			/// </summary>
			FOCUS_CONFIRMATION_IN_MF = 0x6001b,
			/// <summary>
			/// ドライブモードの制限
			/// </summary>
			DRIVEMODE_LIMIT = 0x6001c,
			/// <summary>
			/// 記録メディア・画像サイズ設定
			/// </summary>
			MEDIA_SIZE_SETTING = 0x6001d,

			/// <summary>
			/// シャッター/AF-ONボタン
			/// </summary>
			SHUTTER_AFON_BUTTON = 0x70000,
			/// <summary>
			/// AF-ONとAEロックボタンの入れ替え
			/// </summary>
			AFON_AELOCK_BUTTON_SW = 0x70001,
			/// <summary>
			/// 測光中のクイックコントロールダイヤル
			/// </summary>
			QUICK_CONTROL_DIAL_IN_METER = 0x70002,
			/// <summary>
			/// 撮影時のSETボタン
			/// </summary>
			SET_BUTTON_WHEN_SHOOTING = 0x70003,
			/// <summary>
			/// マニュアル露出時のTv/Av設定
			/// </summary>
			TVAV_SET_FOR_MANUAL_EXP = 0x70004,
			/// <summary>
			/// Tv/Av設定時のダイヤル回転方向
			/// </summary>
			DIAL_DIRECTION_DURING_TVAV = 0x70005,
			/// <summary>
			/// レンズなし時の絞り設定
			/// </summary>
			AV_SETTING_WHIHOUT_LANS = 0x70006,
			/// <summary>
			/// WB/メディア/画像サイズ設定
			/// </summary>
			WB_MEDIA_IMAGESIZE_SET = 0x70007,
			/// <summary>
			/// プロテクト/録音ボタン機能
			/// </summary>
			PROTECT_MIC_BUTTON_FNCTION = 0x70008,
			/// <summary>
			/// サブダイヤルOFF時のボタン機能
			/// </summary>
			BUTTON_FUNCTION_SUBDIAL_OFF = 0x70009,
			/// <summary>
			/// フォーカシングスクリーン
			/// </summary>
			FOCUSING_SCREEN = 0x7000a,
			/// <summary>
			/// タイマー保持時間
			/// </summary>
			TIMER_LANGTH_FOR_TIMER = 0x7000b,
			/// <summary>
			/// レリーズタイムラグ短縮
			/// </summary>
			SHORTENED_RELEASE_TIME_LAG = 0x7000c,
			/// <summary>
			/// アスペクト情報の付加
			/// </summary>
			ADD_ASPECT_RATIO_INFOMATION = 0x7000d,
			/// <summary>
			/// オリジナル判定用データの付加
			/// </summary>
			ADD_ORIGINAL_DECISION_DATA = 0x7000e,
			/// <summary>
			/// ライブビュー露出シミュレーション
			/// </summary>
			LIVE_VIEW_EXPOSURE_SIMULATION = 0x7000f,
			/// <summary>
			/// シャッター/AEロックボタン
			/// </summary>
			SHUTTER_AE_LOCK_BUTTON = 0x70010,
			/// <summary>
			/// 電源ON時の液晶モニター表示
			/// </summary>
			LCD_DISP_WHEN_POWER_ON = 0x70011,
			/// <summary>
			/// FUNCボタンの機能割り当て
			/// </summary>
			ASSIGN_FUNC_BUTTON = 0x70012,
			/// <summary>
			/// SETボタンの機能割り当て
			/// </summary>
			ASSIGN_SET_BUTTON = 0x70013,
			/// <summary>
			/// 動画撮影開始
			/// </summary>
			START_MOVIE_SHOOTING = 0x70014,
			/// <summary>
			/// ボタン機能の割り当て
			/// </summary>
			ASSIGN_BUTTON_FUNCTION = 0x70015,
			/// <summary>
			/// シャッター/AF-ON/AEロックボタン
			/// </summary>
			SHUTTER_AFON_AELOCK_BUTTON = 0x70016,
			/// <summary>
			/// ストロボポップアップボタンの機能割り当て
			/// </summary>
			ASSIGN_STROBO_POPUP_BUTTON = 0x70017,
			/// <summary>
			/// マルチ機能ロック
			/// </summary>
			MULTI_LOCK_CTR = 0x70018,
			/// <summary>
			/// トリミング情報の付加
			/// </summary>
			ADD_CROP_INFO = 0x70019,
			/// <summary>
			/// サンプリング周波数
			/// </summary>
			SAMPLINGF_REQ = 0x7001a,
			/// <summary>
			/// 消去時の初期選択項目
			/// </summary>
			DELETE_DEFAULT_FOCUS = 0x7001b,
			/// <summary>
			/// AF-ONとAEロックボタンの入れ替え
			/// </summary>
			SWICTH_AFON_AELOCK_BUTTONS = 0x7001c,
			/// <summary>
			/// タイマー保持時間
			/// </summary>
			TIMER_DURATION = 0x7001d,
			/// <summary>
			/// レリーズタイムラグ
			/// </summary>
			SHUTTER_RELEASE_TIME_LAG = 0x7001e,
			/// <summary>
			/// 下ボタンの機能
			/// </summary>
			DOWN_BUTTON_FUNCTION = 0x7001f,
			/// <summary>
			/// レンズなしでレリーズ
			/// </summary>
			RELEASE_SHUTTER_WO_LENS = 0x70020,

			/// <summary>
			/// インテリジェント視点特化AF 被写体追尾
			/// </summary>
			AF_AISERVO_TRACKING = 0x80000,
			/// <summary>
			/// インテリジェント視点特化AF 被写体加速・減速追尾
			/// </summary>
			AF_AISERVO_ACCELE = 0x80001,
			/// <summary>
			/// AFフレーム乗り移り
			/// </summary>
			AF_AISERVO_AFFRAME_MOVE = 0x80002,
			/// <summary>
			/// インテリジェント視点特化AF 対象が静止時の合焦動作
			/// </summary>
			AF_AISERVO_1FRAME_ACT = 0x80003,
			/// <summary>
			/// インテリジェント視点特化AF 対象が動体時の合焦動作
			/// </summary>
			AF_AISERVO_CONTINUOUS_ACT = 0x80004,
			/// <summary>
			/// インテリジェント視点特化AF 学習制御
			/// </summary>
			AF_LEARNING = 0x80005,
			/// <summary>
			/// USMレンズ電子MF
			/// </summary>
			AF_USM_LENS_ELECTRONIC_MF = 0x80006,
			/// <summary>
			/// アシストビーム発光
			/// </summary>
			AF_ASSIST_BEAM_FIRING = 0x80007,
			/// <summary>
			/// ワンショットAF時の動作
			/// </summary>
			AF_ONESHOT_ACT = 0x80008,
			/// <summary>
			/// フォーカスモード別フォーカス選択エリア
			/// </summary>
			AF_FOLLOW_MODE = 0x80009,
			/// <summary>
			/// ピント合わせが出来ないときのレンズ駆動設定
			/// </summary>
			AF_LENSDRIVE_WHEN_AFIMPOSSIBLE = 0x8000a,
			/// <summary>
			/// 選択可能なAFポイント
			/// </summary>
			AF_SELECTABLE_AFPOINT = 0x8000b,
			/// <summary>
			/// 選択可能なAFエリア
			/// </summary>
			AF_AREA_ENABLE = 0x8000c,
			/// <summary>
			/// AFエリア選択方法
			/// </summary>
			AF_METHOD_SELECT_FOCUS_AREA = 0x8000d,
			/// <summary>
			/// カメラ縦位置オートAFポイント選択（水平垂直別AFポイント）
			/// </summary>
			AF_ORIENTATION_LINKED_AFPOINT = 0x8000e,
			/// <summary>
			/// 選択AFポイントの回転動作
			/// </summary>
			AF_AFPOINT_ROTATION = 0x8000f,
			/// <summary>
			/// AFポイント表示
			/// </summary>
			AF_AFPOINT_DISPLAY = 0x80010,
			/// <summary>
			/// ファインダー内の表示照明
			/// </summary>
			AF_VF_DISPLAY_ILLUMINATION = 0x80011,
			/// <summary>
			/// 被写体認識しやすく
			/// </summary>
			AF_AFHANDLING_RECOGNITION = 0x80012,
			/// <summary>
			/// AF微調設定
			/// </summary>
			AF_MICROADJUST = 0x80013,
			/// <summary>
			/// 自動選択：EOS iTR AF
			/// </summary>
			AF_AUTO_AF_PT_SEL_EOS_ITR_AF = 0x80014
		};

		/// <summary>
		/// 項目の名前とコードを結びつける構造体クラス
		/// </summary>
		private class codeConnectName
		{
			/// <summary>
			/// 項目のコード
			/// </summary>
			public int code;
			/// <summary>
			/// 項目名
			/// </summary>
			public string name;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="code">項目のコード</param>
			/// <param name="name">項目名</param>
			public codeConnectName(int code, string name)
			{
				// The code is kept as an int rather than as MENU_ITEM_ID, so the table casts every
				// enum member. GetMyMenuName compares this field directly against the raw int ids
				// that come from the camera's property data.
				this.code = code;
				// The display name comes from the MyMenuResource strings. The dialog matches its
				// two list views by this text, so the text acts as a key as well as a label.
				this.name = name;
			}
		}

		/// <summary>
		/// コードと項目名を結びつけた配列
		/// </summary>
		private codeConnectName[] myMenuTable = new codeConnectName[] {
			new codeConnectName((int)MENU_ITEM_ID.MENU_WB, BellaLin.View.CameraSetting.MyMenuResource.MENU_WB),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MWB_REGIST, BellaLin.View.CameraSetting.MyMenuResource.MENU_MWB_REGIST),
			new codeConnectName((int)MENU_ITEM_ID.MENU_WB_BKT, BellaLin.View.CameraSetting.MyMenuResource.MENU_WB_BKT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_COLOR_SPACE, BellaLin.View.CameraSetting.MyMenuResource.MENU_COLOR_SPACE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_PICTURE_STYLE, BellaLin.View.CameraSetting.MyMenuResource.MENU_PICTURE_STYLE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_JPEG_QUALITY, BellaLin.View.CameraSetting.MyMenuResource.MENU_JPEG_QUALITY),
			new codeConnectName((int)MENU_ITEM_ID.MENU_IMAGE_SIZE, BellaLin.View.CameraSetting.MyMenuResource.MENU_IMAGE_SIZE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_REVIEW_TIME, BellaLin.View.CameraSetting.MyMenuResource.MENU_REVIEW_TIME),
			new codeConnectName((int)MENU_ITEM_ID.MENU_BEEP, BellaLin.View.CameraSetting.MyMenuResource.MENU_BEEP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SHOOT_NO_CARD, BellaLin.View.CameraSetting.MyMenuResource.MENU_SHOOT_NO_CARD),
			new codeConnectName((int)MENU_ITEM_ID.MENU_DUST_DELETE_DATA, BellaLin.View.CameraSetting.MyMenuResource.MENU_DUST_DELETE_DATA),
			new codeConnectName((int)MENU_ITEM_ID.MENU_IMAGE_QUALITY, BellaLin.View.CameraSetting.MyMenuResource.MENU_IMAGE_QUALITY),
			new codeConnectName((int)MENU_ITEM_ID.MENU_RED_EYE_REDUCTION, BellaLin.View.CameraSetting.MyMenuResource.MENU_RED_EYE_REDUCTION),
			new codeConnectName((int)MENU_ITEM_ID.MENU_AEB, BellaLin.View.CameraSetting.MyMenuResource.MENU_AEB),
			new codeConnectName((int)MENU_ITEM_ID.MENU_PHOTO_STUDIO_ISOCOMP, BellaLin.View.CameraSetting.MyMenuResource.MENU_PHOTO_STUDIO_ISOCOMP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CUSTOM_WB, BellaLin.View.CameraSetting.MyMenuResource.MENU_CUSTOM_WB),

			new codeConnectName((int)MENU_ITEM_ID.MENU_PROTECT_IMAGE, BellaLin.View.CameraSetting.MyMenuResource.MENU_PROTECT_IMAGE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_ROTATE, BellaLin.View.CameraSetting.MyMenuResource.MENU_ROTATE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_ERASE_IMAGE, BellaLin.View.CameraSetting.MyMenuResource.MENU_ERASE_IMAGE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_PRINT_ORDER, BellaLin.View.CameraSetting.MyMenuResource.MENU_PRINT_ORDER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_TRANSMIT_ORDER, BellaLin.View.CameraSetting.MyMenuResource.MENU_TRANSMIT_ORDER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_IMAGE_COPY, BellaLin.View.CameraSetting.MyMenuResource.MENU_IMAGE_COPY),
			new codeConnectName((int)MENU_ITEM_ID.MENU_EXTERN_MEDIA_BACKUP, BellaLin.View.CameraSetting.MyMenuResource.MENU_EXTERN_MEDIA_BACKUP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_HIGHLIGT_ALERT, BellaLin.View.CameraSetting.MyMenuResource.MENU_HIGHLIGT_ALERT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_AF_POINT_DISP, BellaLin.View.CameraSetting.MyMenuResource.MENU_AF_POINT_DISP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_HISTOGRAM, BellaLin.View.CameraSetting.MyMenuResource.MENU_HISTOGRAM),
			new codeConnectName((int)MENU_ITEM_ID.MENU_ENLARGE_DISP, BellaLin.View.CameraSetting.MyMenuResource.MENU_ENLARGE_DISP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_JUMP_BY_MAINDILAL, BellaLin.View.CameraSetting.MyMenuResource.MENU_JUMP_BY_MAINDILAL),
			new codeConnectName((int)MENU_ITEM_ID.MENU_AUTOPLAY, BellaLin.View.CameraSetting.MyMenuResource.MENU_AUTOPLAY),

			new codeConnectName((int)MENU_ITEM_ID.MENU_AUTO_POWER_OFF, BellaLin.View.CameraSetting.MyMenuResource.MENU_AUTO_POWER_OFF),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MEDIA_FOLDER, BellaLin.View.CameraSetting.MyMenuResource.MENU_MEDIA_FOLDER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_FILE_NUMBERING, BellaLin.View.CameraSetting.MyMenuResource.MENU_FILE_NUMBERING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_FILE_NAME_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_FILE_NAME_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_AUTO_ROTATE, BellaLin.View.CameraSetting.MyMenuResource.MENU_AUTO_ROTATE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CARD_FORMAT, BellaLin.View.CameraSetting.MyMenuResource.MENU_CARD_FORMAT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LCD_BRIGHTNESS, BellaLin.View.CameraSetting.MyMenuResource.MENU_LCD_BRIGHTNESS),
			new codeConnectName((int)MENU_ITEM_ID.MENU_DATE_TIME, BellaLin.View.CameraSetting.MyMenuResource.MENU_DATE_TIME),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LANGUAGE, BellaLin.View.CameraSetting.MyMenuResource.MENU_LANGUAGE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_VIDEO_STYLE, BellaLin.View.CameraSetting.MyMenuResource.MENU_VIDEO_STYLE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_BATTERY_INFO, BellaLin.View.CameraSetting.MyMenuResource.MENU_BATTERY_INFO),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LIVE_VIEW_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_LIVE_VIEW_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_EXTERN_SPEEDLIGHT_CTL, BellaLin.View.CameraSetting.MyMenuResource.MENU_EXTERN_SPEEDLIGHT_CTL),
			new codeConnectName((int)MENU_ITEM_ID.MENU_USER_CAMERA_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_USER_CAMERA_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_BASE_CAMERA_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_BASE_CAMERA_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_INIT_CAMERA_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_INIT_CAMERA_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SENSOR_CLEANING, BellaLin.View.CameraSetting.MyMenuResource.MENU_SENSOR_CLEANING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_FIRMWARE_UPDATE, BellaLin.View.CameraSetting.MyMenuResource.MENU_FIRMWARE_UPDATE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_WFT_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_WFT_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_INFO_BUTTON_AT_SHOOTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_INFO_BUTTON_AT_SHOOTING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CF_CARD_FORMAT, BellaLin.View.CameraSetting.MyMenuResource.MENU_CF_CARD_FORMAT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SPEEDLIGHT_CTL, BellaLin.View.CameraSetting.MyMenuResource.MENU_SPEEDLIGHT_CTL),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CAMERA_USER_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_CAMERA_USER_SETTING),

			new codeConnectName((int)MENU_ITEM_ID.MENU_CFN_EXPOSURE, BellaLin.View.CameraSetting.MyMenuResource.MENU_CFN_EXPOSURE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CFN_IMAGE_FLASH_DISPLAY, BellaLin.View.CameraSetting.MyMenuResource.MENU_CFN_IMAGE_FLASH_DISPLAY),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CFN_AUTO_FOCUS, BellaLin.View.CameraSetting.MyMenuResource.MENU_CFN_AUTO_FOCUS),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CFN_OPERATION_OTHERS, BellaLin.View.CameraSetting.MyMenuResource.MENU_CFN_OPERATION_OTHERS),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CFN_CLEAR_ALL, BellaLin.View.CameraSetting.MyMenuResource.MENU_CFN_CLEAR_ALL),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CFN_REGUSTER_APPLY, BellaLin.View.CameraSetting.MyMenuResource.MENU_CFN_REGUSTER_APPLY),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CFN_IMAGE, BellaLin.View.CameraSetting.MyMenuResource.MENU_CFN_IMAGE),

			new codeConnectName((int)MENU_ITEM_ID.EXPOSURE_LEVEL_INCREMENTS, BellaLin.View.CameraSetting.MyMenuResource.EXPOSURE_LEVEL_INCREMENTS),
			new codeConnectName((int)MENU_ITEM_ID.ISO_SPEED_INCREMENTS, BellaLin.View.CameraSetting.MyMenuResource.ISO_SPEED_INCREMENTS),
			new codeConnectName((int)MENU_ITEM_ID.ISO_EXPANSION_HIGHT_LOW, BellaLin.View.CameraSetting.MyMenuResource.ISO_EXPANSION_HIGHT_LOW),
			new codeConnectName((int)MENU_ITEM_ID.BRAKET_AUTO_CANCEL, BellaLin.View.CameraSetting.MyMenuResource.BRAKET_AUTO_CANCEL),
			new codeConnectName((int)MENU_ITEM_ID.BRAKET_SEQUENCE, BellaLin.View.CameraSetting.MyMenuResource.BRAKET_SEQUENCE),
			new codeConnectName((int)MENU_ITEM_ID.NUMBER_BRAKET_SHOTS, BellaLin.View.CameraSetting.MyMenuResource.NUMBER_BRAKET_SHOTS),
			new codeConnectName((int)MENU_ITEM_ID.SPOT_METER_LINK_AF_POINT, BellaLin.View.CameraSetting.MyMenuResource.SPOT_METER_LINK_AF_POINT),
			new codeConnectName((int)MENU_ITEM_ID.SAFETY_SIFT, BellaLin.View.CameraSetting.MyMenuResource.SAFETY_SIFT),
			new codeConnectName((int)MENU_ITEM_ID.SELECT_USABLE_SHOOT_MODES, BellaLin.View.CameraSetting.MyMenuResource.SELECT_USABLE_SHOOT_MODES),
			new codeConnectName((int)MENU_ITEM_ID.SELECT_USABLE_METERING_MODES, BellaLin.View.CameraSetting.MyMenuResource.SELECT_USABLE_METERING_MODES),
			new codeConnectName((int)MENU_ITEM_ID.EPOSURE_MODE_MANUAL_MODES, BellaLin.View.CameraSetting.MyMenuResource.EPOSURE_MODE_MANUAL_MODES),
			new codeConnectName((int)MENU_ITEM_ID.SHUTTER_SPEED_RANGE, BellaLin.View.CameraSetting.MyMenuResource.SHUTTER_SPEED_RANGE),
			new codeConnectName((int)MENU_ITEM_ID.APERTURE_VALUE_RANGE, BellaLin.View.CameraSetting.MyMenuResource.APERTURE_VALUE_RANGE),
			new codeConnectName((int)MENU_ITEM_ID.APPLY_SHOOT_METERING_MODE, BellaLin.View.CameraSetting.MyMenuResource.APPLY_SHOOT_METERING_MODE),
			new codeConnectName((int)MENU_ITEM_ID.FLUSH_SYNC_SPEED_AV_MODE, BellaLin.View.CameraSetting.MyMenuResource.FLUSH_SYNC_SPEED_AV_MODE),
			new codeConnectName((int)MENU_ITEM_ID.ISO_EXPANSION, BellaLin.View.CameraSetting.MyMenuResource.ISO_EXPANSION),

			new codeConnectName((int)MENU_ITEM_ID.LONG_EXP_NOISE_REDUCTION, BellaLin.View.CameraSetting.MyMenuResource.LONG_EXP_NOISE_REDUCTION),
			new codeConnectName((int)MENU_ITEM_ID.HIGH_ISO_NOISE_REDUCTION, BellaLin.View.CameraSetting.MyMenuResource.HIGH_ISO_NOISE_REDUCTION),
			new codeConnectName((int)MENU_ITEM_ID.HIGHLIGHT_TONE_PRIORITY, BellaLin.View.CameraSetting.MyMenuResource.HIGHLIGHT_TONE_PRIORITY),
			new codeConnectName((int)MENU_ITEM_ID.ETTL_II_FLASH_METERING, BellaLin.View.CameraSetting.MyMenuResource.ETTL_II_FLASH_METERING),
			new codeConnectName((int)MENU_ITEM_ID.FLASH_FIRING, BellaLin.View.CameraSetting.MyMenuResource.FLASH_FIRING),
			new codeConnectName((int)MENU_ITEM_ID.SHUTTER_CURTAIN_SYNC, BellaLin.View.CameraSetting.MyMenuResource.SHUTTER_CURTAIN_SYNC),
			new codeConnectName((int)MENU_ITEM_ID.VIEW_FINDER_INFO_DURING_EXP, BellaLin.View.CameraSetting.MyMenuResource.VIEW_FINDER_INFO_DURING_EXP),
			new codeConnectName((int)MENU_ITEM_ID.LCD_ILLUMI_DURING_BULB, BellaLin.View.CameraSetting.MyMenuResource.LCD_ILLUMI_DURING_BULB),
			new codeConnectName((int)MENU_ITEM_ID.INFO_BUTTON_WHEN_SHOOTING, BellaLin.View.CameraSetting.MyMenuResource.INFO_BUTTON_WHEN_SHOOTING),

			new codeConnectName((int)MENU_ITEM_ID.USM_LENS_ELECTRONIC_MF, BellaLin.View.CameraSetting.MyMenuResource.USM_LENS_ELECTRONIC_MF),
			new codeConnectName((int)MENU_ITEM_ID.AISERVO_TRACK_SENSITIVITY, BellaLin.View.CameraSetting.MyMenuResource.AISERVO_TRACK_SENSITIVITY),
			new codeConnectName((int)MENU_ITEM_ID.AISERVO_1ST_2ND_IMG_PRIORITY, BellaLin.View.CameraSetting.MyMenuResource.AISERVO_1ST_2ND_IMG_PRIORITY),
			new codeConnectName((int)MENU_ITEM_ID.AISERVO_AF_TRACK_METHOD, BellaLin.View.CameraSetting.MyMenuResource.AISERVO_AF_TRACK_METHOD),
			new codeConnectName((int)MENU_ITEM_ID.LENS_DRIVE_WHEN_AF_IMPOSSIBLE, BellaLin.View.CameraSetting.MyMenuResource.LENS_DRIVE_WHEN_AF_IMPOSSIBLE),
			new codeConnectName((int)MENU_ITEM_ID.LENS_AF_STOP_BUTTON_FUNCTION, BellaLin.View.CameraSetting.MyMenuResource.LENS_AF_STOP_BUTTON_FUNCTION),
			new codeConnectName((int)MENU_ITEM_ID.AF_MICROAJUSTMENT, BellaLin.View.CameraSetting.MyMenuResource.AF_MICROAJUSTMENT),
			new codeConnectName((int)MENU_ITEM_ID.AF_EXPANSION_WSELECTED, BellaLin.View.CameraSetting.MyMenuResource.AF_EXPANSION_WSELECTED),
			new codeConnectName((int)MENU_ITEM_ID.SELECTABLE_AF_POINT, BellaLin.View.CameraSetting.MyMenuResource.SELECTABLE_AF_POINT),
			new codeConnectName((int)MENU_ITEM_ID.AF_POINT_AUTO_SELECTION, BellaLin.View.CameraSetting.MyMenuResource.AF_POINT_AUTO_SELECTION),
			new codeConnectName((int)MENU_ITEM_ID.MULTICONTROLLER_WHILE_METER, BellaLin.View.CameraSetting.MyMenuResource.MULTICONTROLLER_WHILE_METER),
			new codeConnectName((int)MENU_ITEM_ID.AF_POINT_DISPLAY_DURING_FOCUS, BellaLin.View.CameraSetting.MyMenuResource.AF_POINT_DISPLAY_DURING_FOCUS),
			new codeConnectName((int)MENU_ITEM_ID.AF_POINT_BRIGHTNESS, BellaLin.View.CameraSetting.MyMenuResource.AF_POINT_BRIGHTNESS),
			new codeConnectName((int)MENU_ITEM_ID.AF_ASSIST_BEAM, BellaLin.View.CameraSetting.MyMenuResource.AF_ASSIST_BEAM),
			new codeConnectName((int)MENU_ITEM_ID.MIRROR_LOCKUP, BellaLin.View.CameraSetting.MyMenuResource.MIRROR_LOCKUP),
			new codeConnectName((int)MENU_ITEM_ID.CONTINOUS_SHOOT_SPEED, BellaLin.View.CameraSetting.MyMenuResource.CONTINOUS_SHOOT_SPEED),
			new codeConnectName((int)MENU_ITEM_ID.LIMIT_CONTINOUS_SHOT_COUNT, BellaLin.View.CameraSetting.MyMenuResource.LIMIT_CONTINOUS_SHOT_COUNT),
			new codeConnectName((int)MENU_ITEM_ID.AF_IN_LIVE_VIEW, BellaLin.View.CameraSetting.MyMenuResource.AF_IN_LIVE_VIEW),
			new codeConnectName((int)MENU_ITEM_ID.AF_HOMEPOSITION, BellaLin.View.CameraSetting.MyMenuResource.RSTR_CFN_AF_HOMEPOSITION),
			new codeConnectName((int)MENU_ITEM_ID.AF_POINT_SELECTION_METHOD, BellaLin.View.CameraSetting.MyMenuResource.AF_POINT_SELECTION_METHOD),
			new codeConnectName((int)MENU_ITEM_ID.SUPERIMPOSED_DISPLAY, BellaLin.View.CameraSetting.MyMenuResource.SUPERIMPOSED_DISPLAY),

			new codeConnectName((int)MENU_ITEM_ID.SHUTTER_AFON_BUTTON, BellaLin.View.CameraSetting.MyMenuResource.SHUTTER_AFON_BUTTON),
			new codeConnectName((int)MENU_ITEM_ID.AFON_AELOCK_BUTTON_SW, BellaLin.View.CameraSetting.MyMenuResource.AFON_AELOCK_BUTTON_SW),
			new codeConnectName((int)MENU_ITEM_ID.QUICK_CONTROL_DIAL_IN_METER, BellaLin.View.CameraSetting.MyMenuResource.QUICK_CONTROL_DIAL_IN_METER),
			new codeConnectName((int)MENU_ITEM_ID.SET_BUTTON_WHEN_SHOOTING, BellaLin.View.CameraSetting.MyMenuResource.SET_BUTTON_WHEN_SHOOTING),
			new codeConnectName((int)MENU_ITEM_ID.TVAV_SET_FOR_MANUAL_EXP, BellaLin.View.CameraSetting.MyMenuResource.TVAV_SET_FOR_MANUAL_EXP),
			new codeConnectName((int)MENU_ITEM_ID.DIAL_DIRECTION_DURING_TVAV, BellaLin.View.CameraSetting.MyMenuResource.DIAL_DIRECTION_DURING_TVAV),
			new codeConnectName((int)MENU_ITEM_ID.AV_SETTING_WHIHOUT_LANS, BellaLin.View.CameraSetting.MyMenuResource.AV_SETTING_WHIHOUT_LANS),
			new codeConnectName((int)MENU_ITEM_ID.WB_MEDIA_IMAGESIZE_SET, BellaLin.View.CameraSetting.MyMenuResource.WB_MEDIA_IMAGESIZE_SET),
			new codeConnectName((int)MENU_ITEM_ID.PROTECT_MIC_BUTTON_FNCTION, BellaLin.View.CameraSetting.MyMenuResource.PROTECT_MIC_BUTTON_FNCTION),
			new codeConnectName((int)MENU_ITEM_ID.BUTTON_FUNCTION_SUBDIAL_OFF, BellaLin.View.CameraSetting.MyMenuResource.BUTTON_FUNCTION_SUBDIAL_OFF),
			new codeConnectName((int)MENU_ITEM_ID.FOCUSING_SCREEN, BellaLin.View.CameraSetting.MyMenuResource.FOCUSING_SCREEN),
			new codeConnectName((int)MENU_ITEM_ID.TIMER_LANGTH_FOR_TIMER, BellaLin.View.CameraSetting.MyMenuResource.TIMER_LANGTH_FOR_TIMER),
			new codeConnectName((int)MENU_ITEM_ID.SHORTENED_RELEASE_TIME_LAG, BellaLin.View.CameraSetting.MyMenuResource.SHORTENED_RELEASE_TIME_LAG),
			new codeConnectName((int)MENU_ITEM_ID.ADD_ASPECT_RATIO_INFOMATION, BellaLin.View.CameraSetting.MyMenuResource.ADD_ASPECT_RATIO_INFOMATION),
			new codeConnectName((int)MENU_ITEM_ID.ADD_ORIGINAL_DECISION_DATA, BellaLin.View.CameraSetting.MyMenuResource.ADD_ORIGINAL_DECISION_DATA),
			new codeConnectName((int)MENU_ITEM_ID.LIVE_VIEW_EXPOSURE_SIMULATION, BellaLin.View.CameraSetting.MyMenuResource.LIVE_VIEW_EXPOSURE_SIMULATION),

			new codeConnectName((int)MENU_ITEM_ID.MENU_FLASH_EXPOSURE_COMP, BellaLin.View.CameraSetting.MyMenuResource.MENU_FLASH_EXPOSURE_COMP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LCD_AUTO_OFF, BellaLin.View.CameraSetting.MyMenuResource.MENU_LCD_AUTO_OFF),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SCREEN_COLOR, BellaLin.View.CameraSetting.MyMenuResource.MENU_SCREEN_COLOR),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CUSTOM_FUNCTIONS, BellaLin.View.CameraSetting.MyMenuResource.MENU_CUSTOM_FUNCTIONS),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CLEAR_SETTINGS, BellaLin.View.CameraSetting.MyMenuResource.MENU_CLEAR_SETTINGS),
			new codeConnectName((int)MENU_ITEM_ID.AUTO_LIGHTING_OPTIMIZER, BellaLin.View.CameraSetting.MyMenuResource.AUTO_LIGHTING_OPTIMIZER),
			new codeConnectName((int)MENU_ITEM_ID.SHUTTER_AE_LOCK_BUTTON, BellaLin.View.CameraSetting.MyMenuResource.SHUTTER_AE_LOCK_BUTTON),
			new codeConnectName((int)MENU_ITEM_ID.LCD_DISP_WHEN_POWER_ON, BellaLin.View.CameraSetting.MyMenuResource.LCD_DISP_WHEN_POWER_ON),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LCD_OFFON_BUTTON, BellaLin.View.CameraSetting.MyMenuResource.MENU_LCD_OFFON_BUTTON),

			new codeConnectName((int)MENU_ITEM_ID.MENU_COMP_AEB, BellaLin.View.CameraSetting.MyMenuResource.MENU_COMP_AEB),
			new codeConnectName((int)MENU_ITEM_ID.MENU_PERIPHERAL_ILLUMINATION, BellaLin.View.CameraSetting.MyMenuResource.MENU_PERIPHERAL_ILLUMINATION),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SLIDE_SHOW, BellaLin.View.CameraSetting.MyMenuResource.MENU_SLIDE_SHOW),

			new codeConnectName((int)MENU_ITEM_ID.MENU_FOLDER_SELECT, BellaLin.View.CameraSetting.MyMenuResource.MENU_FOLDER_SELECT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LIVE_VIEW_MOVIE_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MENU_LIVE_VIEW_MOVIE_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.AF_POINT_AREA_EXPANSION, BellaLin.View.CameraSetting.MyMenuResource.AF_POINT_AREA_EXPANSION),

			new codeConnectName((int)MENU_ITEM_ID.ASSIGN_FUNC_BUTTON, BellaLin.View.CameraSetting.MyMenuResource.ASSIGN_FUNC_BUTTON),
			new codeConnectName((int)MENU_ITEM_ID.ASSIGN_SET_BUTTON, BellaLin.View.CameraSetting.MyMenuResource.ASSIGN_SET_BUTTON),
			new codeConnectName((int)MENU_ITEM_ID.MENU_METERING_MODE, BellaLin.View.CameraSetting.MyMenuResource.MENU_METERING_MODE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SPEEDLIGHT_CTL_REC_GR, BellaLin.View.CameraSetting.MyMenuResource.MENU_SPEEDLIGHT_CTL_REC_GR),
			new codeConnectName((int)MENU_ITEM_ID.MENU_EXTERN_SPEEDLIGHT_CTL_REC_GR, BellaLin.View.CameraSetting.MyMenuResource.MENU_EXTERN_SPEEDLIGHT_CTL_REC_GR),
			new codeConnectName((int)MENU_ITEM_ID.MENU_AUTO_LIGHTING_OPTIMIZER, BellaLin.View.CameraSetting.MyMenuResource.MENU_AUTO_LIGHTING_OPTIMIZER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_ONESHOT_RAW, BellaLin.View.CameraSetting.MyMenuResource.MENU_ONESHOT_RAW),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LIVE_VIEW_SHOOT, BellaLin.View.CameraSetting.MyMenuResource.MENU_LIVE_VIEW_SHOOT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LV_AF_MODE , BellaLin.View.CameraSetting.MyMenuResource.MENU_LV_AF_MODE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_GRID , BellaLin.View.CameraSetting.MyMenuResource.MENU_GRID),
			new codeConnectName((int)MENU_ITEM_ID.MENU_EXPOSURE_SIMULATION , BellaLin.View.CameraSetting.MyMenuResource.MENU_EXPOSURE_SIMULATION),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LV_SHUTTER , BellaLin.View.CameraSetting.MyMenuResource.MENU_LV_SHUTTER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LV_METERING_TIMER , BellaLin.View.CameraSetting.MyMenuResource.MENU_LV_METERING_TIMER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MOVIE_RECORDING , BellaLin.View.CameraSetting.MyMenuResource.MENU_MOVIE_RECORDING),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MOVIE_SIZE , BellaLin.View.CameraSetting.MyMenuResource.MENU_MOVIE_SIZE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SOUND_REC, BellaLin.View.CameraSetting.MyMenuResource.MENU_SOUND_REC),
			new codeConnectName((int)MENU_ITEM_ID.MENU_COPYRIGHT, BellaLin.View.CameraSetting.MyMenuResource.MENU_COPYRIGHT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_FINDER_GRID, BellaLin.View.CameraSetting.MyMenuResource.MENU_FINDER_GRID),
			new codeConnectName((int)MENU_ITEM_ID.MENU_INFO_BUTTON_DISPLAY, BellaLin.View.CameraSetting.MyMenuResource.MENU_INFO_BUTTON_DISPLAY),
			new codeConnectName((int)MENU_ITEM_ID.EXPOUSURE_ADJUST, BellaLin.View.CameraSetting.MyMenuResource.EXPOUSURE_ADJUST),
			new codeConnectName((int)MENU_ITEM_ID.FLASH_EXPOUSURE_ADJUST, BellaLin.View.CameraSetting.MyMenuResource.FLASH_EXPOUSURE_ADJUST),
			new codeConnectName((int)MENU_ITEM_ID.VERTICAL_HORIZONTAL_AF_POINT, BellaLin.View.CameraSetting.MyMenuResource.VERTICAL_HORIZONTAL_AF_POINT),
			new codeConnectName((int)MENU_ITEM_ID.LIMITATION_OF_AF_POINT_SEL, BellaLin.View.CameraSetting.MyMenuResource.LIMITATION_OF_AF_POINT_SEL),
			new codeConnectName((int)MENU_ITEM_ID.AF_POINT_SELECT_PATTERN, BellaLin.View.CameraSetting.MyMenuResource.AF_POINT_SELECT_PATTERN),
			new codeConnectName((int)MENU_ITEM_ID.VF_DISPLAY_ILLUMINATION, BellaLin.View.CameraSetting.MyMenuResource.VF_DISPLAY_ILLUMINATION),
			new codeConnectName((int)MENU_ITEM_ID.DISPLAY_AF_POINT_POSITION, BellaLin.View.CameraSetting.MyMenuResource.DISPLAY_AF_POINT_POSITION),
			new codeConnectName((int)MENU_ITEM_ID.FOCUS_CONFIRMATION_IN_MF, BellaLin.View.CameraSetting.MyMenuResource.FOCUS_CONFIRMATION_IN_MF),
			new codeConnectName((int)MENU_ITEM_ID.START_MOVIE_SHOOTING, BellaLin.View.CameraSetting.MyMenuResource.START_MOVIE_SHOOTING),
			new codeConnectName((int)MENU_ITEM_ID.ASSIGN_BUTTON_FUNCTION, BellaLin.View.CameraSetting.MyMenuResource.ASSIGN_BUTTON_FUNCTION),
			new codeConnectName((int)MENU_ITEM_ID.HDMI_OUTPUT_DURING_FULL_HD, BellaLin.View.CameraSetting.MyMenuResource.HDMI_OUTPUT_DURING_FULL_HD),

			new codeConnectName((int)MENU_ITEM_ID.MENU_ISO_AUTO_MAX, BellaLin.View.CameraSetting.MyMenuResource.MENU_ISO_AUTO_MAX),
			new codeConnectName((int)MENU_ITEM_ID.MENU_HDMI_CONTROL, BellaLin.View.CameraSetting.MyMenuResource.MENU_HDMI_CONTROL),
			new codeConnectName((int)MENU_ITEM_ID.MENU_EYEFI_TRANSFER, BellaLin.View.CameraSetting.MyMenuResource.MENU_EYEFI_TRANSFER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_IMAGE_REVIEW, BellaLin.View.CameraSetting.MyMenuResource.MENU_IMAGE_REVIEW),
			new codeConnectName((int)MENU_ITEM_ID.MENU_RED_EYE_REDUCTION_2, BellaLin.View.CameraSetting.MyMenuResource.MENU_RED_EYE_REDUCTION_2),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MULTIPLE_EXPOSURE, BellaLin.View.CameraSetting.MyMenuResource.MENU_MULTIPLE_EXPOSURE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LV_ASPECT, BellaLin.View.CameraSetting.MyMenuResource.MENU_LV_ASPECT),

			new codeConnectName((int)MENU_ITEM_ID.MENU_RAW_DEVELOP, BellaLin.View.CameraSetting.MyMenuResource.MENU_RAW_DEVELOP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_ART_FILTER, BellaLin.View.CameraSetting.MyMenuResource.MENU_ART_FILTER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_RESIZE, BellaLin.View.CameraSetting.MyMenuResource.MENU_RESIZE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_RATING, BellaLin.View.CameraSetting.MyMenuResource.MENU_RATING),

			new codeConnectName((int)MENU_ITEM_ID.MENU_SUBDIAL_LOCK, BellaLin.View.CameraSetting.MyMenuResource.MENU_SUBDIAL_LOCK),

			new codeConnectName((int)MENU_ITEM_ID.SHUTTER_AFON_AELOCK_BUTTON, BellaLin.View.CameraSetting.MyMenuResource.SHUTTER_AFON_AELOCK_BUTTON),

			new codeConnectName((int)MENU_ITEM_ID.MENU_LOUDNESS, BellaLin.View.CameraSetting.MyMenuResource.MENU_LOUDNESS),
			new codeConnectName((int)MENU_ITEM_ID.MENU_GUIDANCE, BellaLin.View.CameraSetting.MyMenuResource.MENU_GUIDANCE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_HAND_WORK_SWEEP, BellaLin.View.CameraSetting.MyMenuResource.MENU_HAND_WORK_SWEEP),

			new codeConnectName((int)MENU_ITEM_ID.ASSIGN_STROBO_POPUP_BUTTON, BellaLin.View.CameraSetting.MyMenuResource.ASSIGN_STROBO_POPUP_BUTTON),

			new codeConnectName((int)MENU_ITEM_ID.MENU_LENS_CORRECTION, BellaLin.View.CameraSetting.MyMenuResource.MENU_LENS_CORRECTION),
			new codeConnectName((int)MENU_ITEM_ID.MENU_ISO_SET, BellaLin.View.CameraSetting.MyMenuResource.MENU_ISO_SET),
			new codeConnectName((int)MENU_ITEM_ID.MENU_NOISE_REDUCTION, BellaLin.View.CameraSetting.MyMenuResource.MENU_NOISE_REDUCTION),
			new codeConnectName((int)MENU_ITEM_ID.MENU_HI_ISO_NOISE_REDUCTION, BellaLin.View.CameraSetting.MyMenuResource.MENU_HI_ISO_NOISE_REDUCTION),
			new codeConnectName((int)MENU_ITEM_ID.MENU_BRIGHT_TONE_PRIORITY, BellaLin.View.CameraSetting.MyMenuResource.MENU_BRIGHT_TONE_PRIORITY),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MIRRORUP, BellaLin.View.CameraSetting.MyMenuResource.MENU_MIRRORUP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LIVE_VIEW_ITEM, BellaLin.View.CameraSetting.MyMenuResource.MENU_LIVE_VIEW_ITEM),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MOVIE_TIMECODE, BellaLin.View.CameraSetting.MyMenuResource.MENU_MOVIE_TIMECODE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_TOUCH_PAD, BellaLin.View.CameraSetting.MyMenuResource.MENU_TOUCH_PAD),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LV_MOVIE_START_RELEASE_BTN, BellaLin.View.CameraSetting.MyMenuResource.MENU_LV_MOVIE_START_RELEASE_BTN),
			new codeConnectName((int)MENU_ITEM_ID.MENU_HDR, BellaLin.View.CameraSetting.MyMenuResource.MENU_HDR),
			new codeConnectName((int)MENU_ITEM_ID.MENU_IMG_TYPE_SIZE, BellaLin.View.CameraSetting.MyMenuResource.MENU_IMG_TYPE_SIZE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_WB_SHIFT_BKT, BellaLin.View.CameraSetting.MyMenuResource.MENU_WB_SHIFT_BKT),
			new codeConnectName((int)MENU_ITEM_ID.MENU_SET_CUSTOM_WB, BellaLin.View.CameraSetting.MyMenuResource.MENU_SET_CUSTOM_WB),

			new codeConnectName((int)MENU_ITEM_ID.MENU_DT_TRANSFER, BellaLin.View.CameraSetting.MyMenuResource.MENU_DT_TRANSFER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_PLAYING_GRID, BellaLin.View.CameraSetting.MyMenuResource.MENU_PLAYING_GRID),
			new codeConnectName((int)MENU_ITEM_ID.MENU_PM_MAGNIFY_SET, BellaLin.View.CameraSetting.MyMenuResource.MENU_PM_MAGNIFY_SET),
			new codeConnectName((int)MENU_ITEM_ID.MENU_ROTATE_IMAGE, BellaLin.View.CameraSetting.MyMenuResource.MENU_ROTATE_IMAGE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MAGNIFY_IMAGE, BellaLin.View.CameraSetting.MyMenuResource.MENU_MAGNIFY_IMAGE),

			new codeConnectName((int)MENU_ITEM_ID.MENU_CARD_FOLDER, BellaLin.View.CameraSetting.MyMenuResource.MENU_CARD_FOLDER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_DATE_TIME_AREA, BellaLin.View.CameraSetting.MyMenuResource.MENU_DATE_TIME_AREA),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LAN_FUNC_SET, BellaLin.View.CameraSetting.MyMenuResource.MENU_LAN_FUNC_SET),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LAN_GPS_SET, BellaLin.View.CameraSetting.MyMenuResource.MENU_LAN_GPS_SET),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CAMUSERSET_SAVE_LOAD, BellaLin.View.CameraSetting.MyMenuResource.MENU_CAMUSERSET_SAVE_LOAD),
			new codeConnectName((int)MENU_ITEM_ID.MENU_CMODE_C1_C3, BellaLin.View.CameraSetting.MyMenuResource.MENU_CMODE_C1_C3),
			new codeConnectName((int)MENU_ITEM_ID.MENU_DIAGFN, BellaLin.View.CameraSetting.MyMenuResource.MENU_DIAGFN),
			new codeConnectName((int)MENU_ITEM_ID.MENU_RATING_BTN, BellaLin.View.CameraSetting.MyMenuResource.MENU_RATING_BTN),
			new codeConnectName((int)MENU_ITEM_ID.MENU_FORMAT_CARD, BellaLin.View.CameraSetting.MyMenuResource.MENU_FORMAT_CARD),
			new codeConnectName((int)MENU_ITEM_ID.MENU_FILE_NAME, BellaLin.View.CameraSetting.MyMenuResource.MENU_FILE_NAME),

			new codeConnectName((int)MENU_ITEM_ID.RESTRICT_SHOOTING_MODES, BellaLin.View.CameraSetting.MyMenuResource.RESTRICT_SHOOTING_MODES),
			new codeConnectName((int)MENU_ITEM_ID.RESTRICT_METERING_MODES, BellaLin.View.CameraSetting.MyMenuResource.RESTRICT_METERING_MODES),
			new codeConnectName((int)MENU_ITEM_ID.METERING_USED_IN_MANUAL_EXP, BellaLin.View.CameraSetting.MyMenuResource.METERING_USED_IN_MANUAL_EXP),
			new codeConnectName((int)MENU_ITEM_ID.SET_APERTURE_RANGE, BellaLin.View.CameraSetting.MyMenuResource.SET_APERTURE_RANGE),
			new codeConnectName((int)MENU_ITEM_ID.SPOT_METER_LINKED_AF_PT, BellaLin.View.CameraSetting.MyMenuResource.SPOT_METER_LINKED_AF_PT),
			new codeConnectName((int)MENU_ITEM_ID.DRIVEMODE_LIMIT, BellaLin.View.CameraSetting.MyMenuResource.DRIVEMODE_LIMIT),
			new codeConnectName((int)MENU_ITEM_ID.MEDIA_SIZE_SETTING, BellaLin.View.CameraSetting.MyMenuResource.MEDIA_SIZE_SETTING),
			new codeConnectName((int)MENU_ITEM_ID.MULTI_LOCK_CTR, BellaLin.View.CameraSetting.MyMenuResource.MULTI_LOCK_CTR),
			new codeConnectName((int)MENU_ITEM_ID.ADD_CROP_INFO, BellaLin.View.CameraSetting.MyMenuResource.ADD_CROP_INFO),
			new codeConnectName((int)MENU_ITEM_ID.SAMPLINGF_REQ, BellaLin.View.CameraSetting.MyMenuResource.SAMPLINGF_REQ),
			new codeConnectName((int)MENU_ITEM_ID.DELETE_DEFAULT_FOCUS, BellaLin.View.CameraSetting.MyMenuResource.DELETE_DEFAULT_FOCUS),
			new codeConnectName((int)MENU_ITEM_ID.SWICTH_AFON_AELOCK_BUTTONS, BellaLin.View.CameraSetting.MyMenuResource.SWICTH_AFON_AELOCK_BUTTONS),
			new codeConnectName((int)MENU_ITEM_ID.TIMER_DURATION, BellaLin.View.CameraSetting.MyMenuResource.TIMER_DURATION),
			new codeConnectName((int)MENU_ITEM_ID.SHUTTER_RELEASE_TIME_LAG, BellaLin.View.CameraSetting.MyMenuResource.SHUTTER_RELEASE_TIME_LAG),

			new codeConnectName((int)MENU_ITEM_ID.AF_AISERVO_TRACKING, BellaLin.View.CameraSetting.MyMenuResource.AF_AISERVO_TRACKING),
			new codeConnectName((int)MENU_ITEM_ID.AF_AISERVO_ACCELE, BellaLin.View.CameraSetting.MyMenuResource.AF_AISERVO_ACCELE),
			new codeConnectName((int)MENU_ITEM_ID.AF_AISERVO_AFFRAME_MOVE, BellaLin.View.CameraSetting.MyMenuResource.AF_AISERVO_AFFRAME_MOVE),
			new codeConnectName((int)MENU_ITEM_ID.AF_AISERVO_1FRAME_ACT, BellaLin.View.CameraSetting.MyMenuResource.AF_AISERVO_1FRAME_ACT),
			new codeConnectName((int)MENU_ITEM_ID.AF_AISERVO_CONTINUOUS_ACT, BellaLin.View.CameraSetting.MyMenuResource.AF_AISERVO_CONTINUOUS_ACT),
			new codeConnectName((int)MENU_ITEM_ID.AF_LEARNING, BellaLin.View.CameraSetting.MyMenuResource.AF_LEARNING),
			new codeConnectName((int)MENU_ITEM_ID.AF_USM_LENS_ELECTRONIC_MF, BellaLin.View.CameraSetting.MyMenuResource.AF_USM_LENS_ELECTRONIC_MF),
			new codeConnectName((int)MENU_ITEM_ID.AF_ASSIST_BEAM_FIRING, BellaLin.View.CameraSetting.MyMenuResource.AF_ASSIST_BEAM_FIRING),
			new codeConnectName((int)MENU_ITEM_ID.AF_ONESHOT_ACT, BellaLin.View.CameraSetting.MyMenuResource.AF_ONESHOT_ACT),
			new codeConnectName((int)MENU_ITEM_ID.AF_FOLLOW_MODE, BellaLin.View.CameraSetting.MyMenuResource.AF_FOLLOW_MODE),
			new codeConnectName((int)MENU_ITEM_ID.AF_LENSDRIVE_WHEN_AFIMPOSSIBLE, BellaLin.View.CameraSetting.MyMenuResource.AF_LENSDRIVE_WHEN_AFIMPOSSIBLE),
			new codeConnectName((int)MENU_ITEM_ID.AF_SELECTABLE_AFPOINT, BellaLin.View.CameraSetting.MyMenuResource.AF_SELECTABLE_AFPOINT),
			new codeConnectName((int)MENU_ITEM_ID.AF_AREA_ENABLE, BellaLin.View.CameraSetting.MyMenuResource.AF_AREA_ENABLE),
			new codeConnectName((int)MENU_ITEM_ID.AF_METHOD_SELECT_FOCUS_AREA, BellaLin.View.CameraSetting.MyMenuResource.AF_METHOD_SELECT_FOCUS_AREA),
			new codeConnectName((int)MENU_ITEM_ID.AF_ORIENTATION_LINKED_AFPOINT, BellaLin.View.CameraSetting.MyMenuResource.AF_ORIENTATION_LINKED_AFPOINT),
			new codeConnectName((int)MENU_ITEM_ID.AF_AFPOINT_ROTATION, BellaLin.View.CameraSetting.MyMenuResource.AF_AFPOINT_ROTATION),
			new codeConnectName((int)MENU_ITEM_ID.AF_AFPOINT_DISPLAY, BellaLin.View.CameraSetting.MyMenuResource.AF_AFPOINT_DISPLAY),
			new codeConnectName((int)MENU_ITEM_ID.AF_VF_DISPLAY_ILLUMINATION, BellaLin.View.CameraSetting.MyMenuResource.AF_VF_DISPLAY_ILLUMINATION),
			new codeConnectName((int)MENU_ITEM_ID.AF_AFHANDLING_RECOGNITION, BellaLin.View.CameraSetting.MyMenuResource.AF_AFHANDLING_RECOGNITION),
			new codeConnectName((int)MENU_ITEM_ID.AF_MICROADJUST, BellaLin.View.CameraSetting.MyMenuResource.AF_MICROADJUST),
			new codeConnectName((int)MENU_ITEM_ID.FINDER_ALERT, BellaLin.View.CameraSetting.MyMenuResource.FINDER_ALERT),
			new codeConnectName((int)MENU_ITEM_ID.ASPECTAREA_OUTSIDE, BellaLin.View.CameraSetting.MyMenuResource.ASPECTAREA_OUTSIDE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_TIME_CODE_PLAY , BellaLin.View.CameraSetting.MyMenuResource.MENU_TIME_CODE_PLAY),
			new codeConnectName((int)MENU_ITEM_ID.AF_AUTO_AF_PT_SEL_EOS_ITR_AF, BellaLin.View.CameraSetting.MyMenuResource.AF_AUTO_AF_PT_SEL_EOS_ITR_AF),

			new codeConnectName((int)MENU_ITEM_ID.MENU_MOVIE_SERVO_AF , BellaLin.View.CameraSetting.MyMenuResource.MENU_MOVIE_SERVO_AF),
			new codeConnectName((int)MENU_ITEM_ID.MENU_MOVIE_REC_AF , BellaLin.View.CameraSetting.MyMenuResource.MENU_MOVIE_REC_AF),
			new codeConnectName((int)MENU_ITEM_ID.MENU_VIDEO_SNAP , BellaLin.View.CameraSetting.MyMenuResource.MENU_VIDEO_SNAP),
			new codeConnectName((int)MENU_ITEM_ID.MENU_STILL_CONTINUOUS_AF , BellaLin.View.CameraSetting.MyMenuResource.MENU_STILL_CONTINUOUS_AF),
			new codeConnectName((int)MENU_ITEM_ID.MENU_PHOTO_BOOK, BellaLin.View.CameraSetting.MyMenuResource.MENU_PHOTO_BOOK),
			new codeConnectName((int)MENU_ITEM_ID.MENU_TIME_ZONE, BellaLin.View.CameraSetting.MyMenuResource.MENU_TIME_ZONE),
			new codeConnectName((int)MENU_ITEM_ID.MENU_TOUCH_OPERATION, BellaLin.View.CameraSetting.MyMenuResource.MENU_TOUCH_OPERATION),
			new codeConnectName((int)MENU_ITEM_ID.MENU_REGULATORY, BellaLin.View.CameraSetting.MyMenuResource.MENU_REGULATORY),
			new codeConnectName((int)MENU_ITEM_ID.MENU_IMAGE_QUALITY_2, BellaLin.View.CameraSetting.MyMenuResource.MENU_IMAGE_QUALITY_2),
			new codeConnectName((int)MENU_ITEM_ID.MENU_TOUCH_SHUTTER, BellaLin.View.CameraSetting.MyMenuResource.MENU_TOUCH_SHUTTER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_LV_AF_METHOD , BellaLin.View.CameraSetting.MyMenuResource.MENU_AF_METHOD),

			new codeConnectName((int)MENU_ITEM_ID.MENU_RECFUNC_MEDIAFOLDER, BellaLin.View.CameraSetting.MyMenuResource.MENU_RECFUNC_MEDIAFOLDER),
			new codeConnectName((int)MENU_ITEM_ID.MENU_HDMI_FRAME_RATE , BellaLin.View.CameraSetting.MyMenuResource.MENU_HDMI_FRAME_RATE),

			new codeConnectName((int)MENU_ITEM_ID.MENU_DUAL_OUTPUT , BellaLin.View.CameraSetting.MyMenuResource.MENU_DUAL_OUTPUT)
		};

		/// <summary>
		/// カメラコントローラ
		/// </summary>
		private CameraController cameraController;

		/// <summary>
		/// マイメニューに設定できる最大数
		/// </summary>
		private int MyMenuMax;

		/// <summary>
		/// 編集があったかどうかのフラグ
		/// </summary>
		private bool modified;

		/// <summary>
		/// 項目選択変更フラグ
		/// </summary>
		private bool internalChanged;

		/// <summary>
		/// 使用不可項目アイテムの色
		/// </summary>
		private System.Drawing.Color disableColor = Color.LightGray;

		/// <summary>
		/// 使用可能項目アイテムの色
		/// </summary>
		private System.Drawing.Color enableColor = Color.Black;

		/// <summary>
		/// マイメニューに登録されているアイテムを表示します。
		/// </summary>
		/// <param name="idList">ID一覧</param>
		private void SetMyMenu(int[] idList)
		{
			// マイメニューの設定をクリア
			listViewSelected.Items.Clear();

			// 使用可能コントロールの色に変更
			foreach (object item in listViewItems.Items)
			{
				((ListViewItem)item).ForeColor = this.enableColor;
			}

			// 最大数を記憶
			this.MyMenuMax = idList.Length;

			// マイメニューに設定されている数
			int itemCount;
			// マイメニューのアイテム数を数える
			for (itemCount = 0;
				(itemCount < idList.Length) && (idList[itemCount] != -1);
				itemCount++)
			{
			}

			// ListViewItemの配列を作る
			ListViewItem[] itemArray = new ListViewItem[itemCount];

			// 項目を追加
			for (int i = 0; i < itemCount; i++)
			{
				// The counting loop above stops at the first -1 or at the array's end. For idList
				// {0x10000, 3, -1, -1, -1, -1}, itemCount is 2 and MyMenuMax is 6, so this loop
				// reads only indexes 0 and 1.
				int id = idList[i];

				// マイメニューアイテムが-1でなければitemArrayにItemを追加
				if (id == -1)
				{
					break;
				}
				else
				{
					// Items in the registered list get no Tag. Their ids are found again later
					// only by matching this text against listViewItems in GetMyMenuID. The icon
					// index comes from the id's upper 16 bits through GetImageIndex.
					itemArray[i] = new ListViewItem(this.GetMyMenuName(id), this.GetImageIndex(id));
					// アイテムの使用色を更新
					foreach (ListViewItem item in listViewItems.Items)
					{
						// Candidates are matched by display text. Any candidate whose text equals
						// a registered item's text is marked with disableColor.
						if (item.Text == itemArray[i].Text)
						{
							// The grey colour is the only record that a candidate is already
							// registered. buttonUpdate reads it to keep Left disabled for that
							// item and to drop it from the selection, and buttonRight_Click sets
							// it back to enableColor.
							item.ForeColor = this.disableColor;
						}
					}
				}

			}
			// 作成した配列のアイテムを表示
			listViewSelected.Items.AddRange(itemArray);
			// ボタンを更新
			buttonUpdate(this, EventArgs.Empty);

		}

		/// <summary>
		/// 項目名からIDに変換します。
		/// </summary>
		/// <param name="name">変換する項目名</param>
		private int GetMyMenuID(string name)
		{
			// Only the candidate list is searched, because only its items carry the id in Tag, set
			// by SetMyMenuList. If two candidates share the same text, the first one in list order
			// wins.
			foreach (ListViewItem item in listViewItems.Items)
			{
				// The comparison is exact and case-sensitive, so the text must equal a name built
				// by GetMyMenuName for the same id.
				if (name == item.Text)
				{
					// Tag holds a boxed int put there by SetMyMenuList, so this unboxing cast
					// gives back the id that the camera reported.
					return (int)item.Tag;
				}
			}
			// -1 is returned when no candidate has this text. It is the same value buttonSet_Click
			// uses to mark empty slots.
			return -1;
		}

		/// <summary>
		/// IDから項目名へ変換します。
		/// </summary>
		/// <param name="id">変換するID</param>
		private string GetMyMenuName(int id)
		{
			// A linear scan of myMenuTable. The first entry whose code equals id supplies the
			// name.
			foreach (codeConnectName ccName in this.myMenuTable)
			{
				if (id == ccName.code)
				{
					// The first matching entry wins, so the table's order only matters if a code
					// appeared twice.
					return ccName.name;
				}
			}
			// Any id not listed in myMenuTable gets the UNKNOWN resource string, for example
			// MENU_CAMERA_SETTING_REGIST, which the enum declares but the table does not list.
			// Several unknown ids would then share the same text.
			return BellaLin.View.CameraSetting.MyMenuResource.UNKNOWN;
		}

		/// <summary>
		/// IDから使用するイメージのインデックスを調べます。
		/// </summary>
		/// <param name="id">使用するイメージのインデックスを調べるID</param>
		/// <returns>調べた結果のインデックス</returns>
		private int GetImageIndex(int id)
		{
			// The index picks an icon from imageListMyMenu1, which both list views use as their
			// SmallImageList.
			int index;

			// The upper 16 bits of an id name its group. For example, 0x60013 >> 16 is 6 and
			// 0x80005 >> 16 is 8. Because the shift is arithmetic, -1 gives -1 and falls to the
			// default branch.
			switch (id >> 16)
			{
				// The 0x0000xxxx ids, such as MENU_WB and MENU_AEB, get icon 0.
				case 0x0000:
					index = 0;
					break;
				// The 0x0001xxxx ids, such as MENU_PROTECT_IMAGE, get icon 1.
				case 0x0001:
					index = 1;
					break;
				// The 0x0002xxxx ids, such as MENU_AUTO_POWER_OFF, get icon 2.
				case 0x0002:
					index = 2;
					break;
				// The five groups 0x3 through 0x7 share one icon. They include the MENU_CFN_* ids
				// and the custom-function ids from EXPOSURE_LEVEL_INCREMENTS through
				// RELEASE_SHUTTER_WO_LENS.
				case 0x0003:
				case 0x0004:
				case 0x0005:
				case 0x0006:
				case 0x0007:
					index = 3;
					break;
				// The 0x0008xxxx ids, the AF_* members from AF_AISERVO_TRACKING onward, get icon
				// 4.
				case 0x0008:
					index = 4;
					break;
				// Any other upper half, including the negative result for -1, gets index 5.
				default:
					index = 5;
					break;
			}

			// The result always lies between 0 and 5 inclusive.
			return index;
		}

		/// <summary>
		/// マイメニュー項目としてあるアイテムを表示します。
		/// </summary>
		/// <param name="count">表示するアイテムの個数</param>
		/// <param name="idList">表示するアイテムのID一覧</param>
		private void SetMyMenuList(int count, int[] idList)
		{
			// マイメニュー項目としてあるアイテムをクリア
			listViewItems.Items.Clear();
			// リストに表示させる
			ListViewItem[] items = new ListViewItem[count];
			// The loop trusts count to be no larger than idList.Length. Both come from the same
			// property description in updateList.
			for (int i = 0; i < count; i++)
			{
				// Ids are shown in the order the description lists them. None are filtered out, so
				// an id missing from myMenuTable still appears under the UNKNOWN name.
				int id = idList[i];
				// Clearing and rebuilding the candidate list resets every ForeColor to the
				// ListViewItem default. Registered items are greyed again only when SetMyMenu runs
				// after the value request below.
				items[i] = new ListViewItem(GetMyMenuName(id), GetImageIndex(id));
				// The Tag keeps the raw id. GetMyMenuID relies on it to turn a registered item's
				// text back into an id when Set is pressed.
				items[i].Tag = id;
			}
			// Adding the items in one AddRange call fills the list with a single update instead of
			// one per item.
			listViewItems.Items.AddRange(items);
			// ボタンを更新
			buttonUpdate(this, EventArgs.Empty);

			// マイメニューのIDを取得（「スクロールなし」の値を取得するため）
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROPID_MYMENU, 0));
		}

		/// <summary>
		/// カメラコントローラのセッタです。
		/// </summary>
		/// <param name="cameraController">セットするカメラコントローラ</param>
		public void setCameraController(CameraController cameraController)
		{
			// Load, FormClosed, updateValue, updateList and the Set button all reach the camera
			// through this field. It has to be set before the form is shown, or MyMenuEditor_Load
			// will dereference null.
			this.cameraController = cameraController;
		}

		/// <summary>
		/// 値を更新します。
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">コールバック</param>
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			// nullなら処理を抜ける
			if (e == null)
			{
				// A null argument carries no property id, so there is nothing to update.
				return;
			}

			// マイメニューの更新
			if (e.PropertyID == PROPID_MYMENU)
			{
				// The model may raise PropertyChanged from a non-UI thread. Controls may only be
				// touched on the thread that owns the form.
				if (InvokeRequired)
				{
					// BeginInvoke queues this same method with the same arguments on the UI
					// thread. The queued call sees InvokeRequired as false and runs the update.
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					// Returning here stops the worker-thread call from touching controls. The
					// queued call does the real work.
					return;
				}

				// マイメニューのID表示
				SetMyMenu(cameraController.CameraModel.MyMenu);
				// The model's MyMenu array is passed whole. SetMyMenu takes its length as the slot
				// count and stops reading at the first -1.
				this.Invalidate();
			}
			// イメージモードを切り替えたら、このウィンドウが閉じるため
			// イメージモードの表示モードを切り替えるときは、ここをチェックする必要があります。
			// （切り替えられないようにしておくという方法もあります。）
			else if (e.PropertyID == PROPID_IMAGE_MODE)
			{
				// The same marshalling to the UI thread is needed before Close can be called.
				if (InvokeRequired)
				{
					// The call is queued instead of run directly, so Close happens on the UI
					// thread.
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				// Only a true ImageMode closes the dialog. A false value leaves the form open.
				if (cameraController.CameraModel.ImageMode)
				{
					// Close raises FormClosed, and MyMenuEditor_FormClosed then detaches both
					// model handlers.
					Close();
				}
			}
			else if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
			{
				// A change in the EDSDK live-view output device property is also watched while the
				// dialog is open.
				if (InvokeRequired)
				{
					// The call is marshalled to the UI thread in the same way as the two branches
					// above.
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}

				// Any nonzero output device value closes the dialog. Only zero keeps it open.
				if (cameraController.CameraModel.EvfOutputDevice != 0)
				{
					// As with the image-mode branch, closing also unsubscribes the model events
					// through FormClosed.
					Close();
				}
			}
		}

		/// <summary>
		/// リストを更新します。
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">コールバック</param>
		private void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			// nullならなにもしない
			if (e == null)
			{
				// A null argument is ignored, the same as in updateValue.
				return;
			}


			// Descriptions for other properties are ignored, so this handler reacts only to the My
			// Menu description that MyMenuEditor_Load requests.
			if (e.PropertyID == PROPID_MYMENU)
			{
				// Description events may arrive on a non-UI thread, so they are marshalled like
				// property changes.
				if (InvokeRequired)
				{
					// The handler is queued again on the UI thread with the same sender and
					// arguments.
					BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
					// The early return keeps list view access off the calling thread.
					return;
				}
				// マイメニュー項目としてあるアイテムを表示
				SetMyMenuList(e.PropertyDesc.NumElements, e.PropertyDesc.PropDesc);
				// NumElements says how many entries of PropDesc are valid. The rest of the array
				// is not read.
				this.Invalidate();
			}
		}
		/// <summary>
		/// ロードイベントです
		/// リスナーを追加し、プロパティデスクを取得します。
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">コールバック</param>
		private void MyMenuEditor_Load(object sender, EventArgs e)
		{
			// 変更があったとき通知されるように
			cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
			// Both handlers are attached before the description is requested, so a reply raised
			// during the actionPerformed call below still reaches updateList. That reply then sets
			// off the value request and the SetMyMenu call.
			cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);

			// マイメニュー関連の表示を行うためにプロパティデスクを取得
			cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PROPID_MYMENU));
		}

		/// <summary>
		/// フォームが閉じられたときに呼ばれるメソッド
		/// リスナーを削除します。
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">コールバック</param>
		private void MyMenuEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			// 変更があっても通知されないように
			cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
			// A new delegate built from the same instance method compares equal to the one added
			// in Load, so this removes that subscription. Without it, the model would keep calling
			// into the closed form.
			cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
		}

		/// <summary>
		/// 設定ボタンがクリックされたときに呼ばれます。
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">コールバック</param>
		private void buttonSet_Click(object sender, EventArgs e)
		{
			// ID一覧を作成する
			int maxSize = cameraController.CameraModel.MyMenu.Length;
			// The array always has as many entries as the camera's slots, no matter how many items
			// are registered, so the property is always written at full length.
			int[] idList = new int[maxSize];

			// i is declared outside the loops so the padding loop can continue from the first
			// unused slot.
			int i = 0;
			// 使用する項目の場所までをIDで満たす
			for (i = 0; i < listViewSelected.Items.Count; i++)
			{
				// Each registered item is turned back into its id by its text. For 2 registered
				// items and 6 slots, entries 0 and 1 get ids here.
				idList[i] = GetMyMenuID(listViewSelected.Items[i].Text);
			}
			// 使用しない項目分は-1で満たす
			for (; i < maxSize; i++)
			{
				// The remaining slots are set to -1, the value SetMyMenu treats as the end of the
				// list. For 6 slots and 2 items the result is {a, b, -1, -1, -1, -1}, sent as 4 *
				// 6 = 24 bytes because each int takes 4 bytes. The first loop stays within the
				// array because buttonUpdate never lets the registered count pass MyMenuMax, which
				// SetMyMenu took from the same MyMenu length.
				idList[i] = -1;
			}

			// セットする
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_MYMENU, 0, 4 * maxSize, idList));
			// OKボタンは使えないように
			modified = false;
			// ボタンを更新
			buttonUpdate(this, null);
		}

		/// <summary>
		/// リストボックスが選択された時呼ばれます。
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">コールバック</param>
		private void listViewItems_Enter(object sender, EventArgs e)
		{
			// These three buttons act on the selection in listViewSelected. While focus is in the
			// candidate list, only adding applies, so they are turned off as soon as that list
			// gains focus.
			buttonRight.Enabled = false;
			// Up cannot apply while the candidate list has focus.
			buttonUp.Enabled = false;
			// Down is turned off for the same reason. buttonUpdate applies the same override while
			// listViewItems.Focused is true.
			buttonDown.Enabled = false;
		}

		/// <summary>
		/// リストビューからフォーカスが外されたときの動作です。
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">コールバック</param>
		private void listView_LostFocus(object sender, EventArgs e)
		{
			// Only listViewItems is hooked to this handler, in the constructor. When it loses
			// focus, the button states are computed again from the current selections, which can
			// re-enable Right, Up and Down that listViewItems_Enter turned off.
			buttonUpdate(this, null);
		}


		/// <summary>
		/// Builds the dialog in a fixed order: designer controls first, then the focus hook, header
		/// styles and initial button states, all before any camera data exists.
		/// </summary>
		public MyMenuEditor()
		{
			// The controls must exist before the handler hookup and HeaderStyle settings below can
			// reference them.
			InitializeComponent();

			// リストビューでのフォーカス管理のため追加
			this.listViewItems.LostFocus += new EventHandler(listView_LostFocus);

			// Hiding the column headers leaves each list as a plain single-column list of names
			// and icons.
			listViewItems.HeaderStyle          = ColumnHeaderStyle.None;
            // The registered list also drops its header, so both lists look the same.
            listViewSelected.HeaderStyle       = ColumnHeaderStyle.None;

            // The first state is computed with MyMenuMax at 0 and modified false. Left stays
            // disabled even with a selection (1 + 0 <= 0 fails) and Set stays disabled until
            // something is edited.
            buttonUpdate( this, null );
		}

		/// <summary>
		/// Removes the selected entry from the registered list. Both lists have MultiSelect off, so
		/// there is at most one such entry.
		/// </summary>
		private void buttonRight_Click( object sender, EventArgs e )
		{
			// Marking the menu as edited lets the next buttonUpdate enable Set.
			modified = true;

			// The removed entry is matched to its candidate by text only.
			foreach( ListViewItem item in listViewSelected.SelectedItems )
			{
				// Every candidate with the same text is restored, not just the first one found.
				foreach( ListViewItem si in listViewItems.Items )
				{
					// Restoring enableColor lets that candidate be selected and added again, since
					// buttonUpdate only permits adding items in enableColor.
					if( si.Text == item.Text )
						si.ForeColor = enableColor;
				}
				// After this removal, listViewSelected.Items.Count drops by one, which frees one
				// slot in buttonUpdate's MyMenuMax check.
				listViewSelected.Items.Remove( item );
			}
		}

		/// <summary>
		/// Moves the selected registered entry one place up by removing it and inserting it again.
		/// </summary>
		private void buttonUp_Click( object sender, EventArgs e )
		{
			// The reordered menu counts as an edit, so Set becomes available.
			modified = true;
			// internalChanged makes buttonUpdate return at once while the item is out of the list.
			// Any call it receives during the move, such as from SelectedIndexChanged, then leaves
			// the button states alone.
			internalChanged = true;
			// MultiSelect is off, so this loop handles at most one entry.
			foreach( ListViewItem item in listViewSelected.SelectedItems )
			{
				// The index is read before removal. Up is enabled only when the first selected
				// index is not 0, so i is at least 1 here.
				int i = listViewSelected.Items.IndexOf( item );
				// After removal, the item at i-1 is still the neighbour above, so inserting at i-1
				// swaps the two. For an item at 2, it ends up at 1.
				listViewSelected.Items.Remove( item );
				// Inserting the same ListViewItem object again keeps its text, image index and
				// selected state.
				listViewSelected.Items.Insert( i - 1, item );
			}
			// The guard is cleared before the final refresh, so buttonUpdate recomputes Up and
			// Down from the new position.
			internalChanged = false;
			// After moving to index 0, first becomes 0 and Up is disabled.
			buttonUpdate( this, null );
		}

		/// <summary>
		/// Moves the selected registered entry one place down, the mirror image of buttonUp_Click.
		/// </summary>
		private void buttonDown_Click( object sender, EventArgs e )
		{
			// The same guard as in buttonUp_Click keeps buttonUpdate inactive during the remove
			// and insert.
			internalChanged = true;
			// With MultiSelect off, this loop runs at most once.
			foreach( ListViewItem item in listViewSelected.SelectedItems )
			{
				// Down is enabled only when the last selected index is below Count - 1, so i + 1
				// is a valid position after removal.
				int i = listViewSelected.Items.IndexOf( item );
				// After removal the list is one shorter. With 3 items and i = 1, Count becomes 2,
				// and inserting at 2 appends the item at the end.
				listViewSelected.Items.Remove( item );
				// The item lands one place lower than before. Its selected state stays with the
				// same object.
				listViewSelected.Items.Insert( i + 1, item );
			}
			// Clearing the guard lets the refresh below run.
			internalChanged = false;
			// Here modified is set after the move rather than before. It is still set before
			// buttonUpdate reads it to enable Set.
			modified = true;
			// If the item is now last, Down becomes disabled because last equals Count - 1.
			buttonUpdate( this, null );
		}

		/// <summary>
		/// Adds the selected candidate to the registered list. It runs for both the Left button's
		/// Click and the candidate list's DoubleClick.
		/// </summary>
		private void buttonLeft_Click( object sender, EventArgs e )
		{
			// A double click raises this handler even when the Left button is disabled. This check
			// stops adds that buttonUpdate has ruled out, such as a greyed candidate or a full
			// menu.
			if( buttonLeft.Enabled == false )
				return;

			// Adding an item counts as an edit, so Set becomes available.
			modified = true;
			// With MultiSelect off, at most one candidate is added.
			foreach( ListViewItem item in listViewItems.SelectedItems )
			{
				// A clone is added, so the candidate stays in its own list while a separate
				// ListViewItem, with the same text, goes into the registered list.
				listViewSelected.Items.Add( (ListViewItem)item.Clone() );
				// Greying the candidate records that it is now registered and blocks adding it
				// twice.
				item.ForeColor = disableColor;
			}
			// Clearing the selection leaves nothing selected in the candidate list, so Left stays
			// off until another candidate is chosen.
			listViewItems.SelectedItems.Clear();
		}

		/// <summary>
		/// Works out the enabled state of every action button from the two lists' selections,
		/// MyMenuMax, modified and focus. Both lists' SelectedIndexChanged events and most edit
		/// handlers call it.
		/// </summary>
		private void buttonUpdate( object sender, EventArgs e )
		{
			// During a move in buttonUp_Click or buttonDown_Click, the list is briefly one item
			// short. Computing states then would read a half-finished order.
			if( internalChanged )
				return;

			// Remove applies whenever some registered entry is selected.
			buttonRight.Enabled = ( listViewSelected.SelectedItems.Count != 0 );

			// Adding needs a candidate selection and a free slot. With MyMenuMax 6 and 5
			// registered items, 1 + 5 <= 6 enables Left. With 6 registered items, 7 > 6 disables
			// it.
			bool isEnabled = ( listViewItems.SelectedItems.Count != 0
				&& ( listViewItems.SelectedItems.Count + listViewSelected.Items.Count <= MyMenuMax ) );
			// Each selected candidate is checked, since adding must also be blocked for items
			// already registered.
			foreach( ListViewItem item in listViewItems.SelectedItems )
			{
				// Once isEnabled is false it stays false. Otherwise it becomes false if the item
				// is grey.
				if( isEnabled == true )
					isEnabled = ( item.ForeColor == enableColor );

				// Greyed candidates are deselected, so an already registered item cannot stay
				// highlighted. The deselection can raise SelectedIndexChanged and run this method
				// again.
				if( item.ForeColor == disableColor )
					item.Selected = false;
			}
			// The Enabled flag set here is also read by buttonLeft_Click to guard double-click
			// adds.
			buttonLeft.Enabled = isEnabled;

			// With nothing selected, first = 0 disables Up and last = Count fails the Down test,
			// so both are off.
			int first = 0;
			int last = listViewSelected.Items.Count;
			// This range is only recomputed when registered entries are selected.
			if( listViewSelected.SelectedItems.Count != 0 )
			{
				// A plain enumerator walks the selected items to find the lowest and highest list
				// index.
				System.Collections.IEnumerator iter = listViewSelected.SelectedItems.GetEnumerator();
				// 1000 serves as a starting value above any index expected in listViewSelected, so
				// the first selected index replaces it. last starts at 0 for the same reason.
				first = 1000;
				last = 0;
				// With 4 items and index 3 selected, first and last both become 3.
				while( iter.MoveNext() )
				{
					// Each selected item's position is looked up in the full item list, because
					// SelectedItems does not give positions within Items.
					int i = listViewSelected.Items.IndexOf( (ListViewItem)iter.Current );
					// first keeps the smaller of the two values, so it ends at the lowest selected
					// index.
					first = ( first < i ) ? first : i;
					// last keeps the larger, so it ends at the highest selected index.
					last = ( last > i ) ? last : i;
				}
			}
			// Up is possible unless the selection already starts at the top.
			buttonUp.Enabled = ( first != 0 );
			// In the 4-item example, last 3 < 3 is false, so Down is disabled for the bottom
			// entry.
			buttonDown.Enabled = ( last < listViewSelected.Items.Count - 1 );

			// Set reflects unsent edits only. buttonSet_Click clears modified after sending.
			buttonSet.Enabled = modified;

			//フォーカスがあるなら追加ボタンはEnableで絶対押せるので、ここで判定
			if (listViewItems.Focused == true)
			{
				// This override wins over the calculation above. It matches what
				// listViewItems_Enter does when focus arrives.
				buttonRight.Enabled = false;
				// Up is turned off while the candidate list has focus.
				buttonUp.Enabled = false;
				// Down is turned off likewise.
				buttonDown.Enabled = false;
			}
		}

		/// <summary>
		/// Passes its event straight through to buttonUpdate with the same sender and arguments.
		/// </summary>
		private void listView2_SelectedIndexChanged( object sender, EventArgs e )
		{
			// buttonUpdate uses neither argument, so the forwarded sender and e change nothing.
			buttonUpdate( sender, e );
		}

		#region Windows フォーム デザイナ generated code

		/// <summary>
		/// Moves the selected registered entry up, through buttonUp_Click.
		/// </summary>
		private System.Windows.Forms.Button buttonUp;
		/// <summary>
		/// Moves the selected registered entry down, through buttonDown_Click.
		/// </summary>
		private System.Windows.Forms.Button buttonDown;
		/// <summary>
		/// Removes the selected registered entry, through buttonRight_Click.
		/// </summary>
		private System.Windows.Forms.Button buttonRight;
		/// <summary>
		/// Copies the selected candidate into the registered list, through buttonLeft_Click. Its
		/// Enabled state also guards double-click adds.
		/// </summary>
		private System.Windows.Forms.Button buttonLeft;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Sends the edited menu to the camera. It is enabled only while modified is true.
		/// </summary>
		private System.Windows.Forms.Button buttonSet;
		/// <summary>
		/// Its DialogResult is Cancel, so clicking it closes the dialog without sending anything.
		/// </summary>
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// Icon list shared by both list views. GetImageIndex picks entries from it by id group.
		/// </summary>
		private System.Windows.Forms.ImageList imageListMyMenu1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Registered entries, in the order they will be written to the camera's slots.
		/// </summary>
		private System.Windows.Forms.ListView listViewSelected;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Every item the camera's My Menu description allows. Each item's Tag holds its id.
		/// </summary>
		private System.Windows.Forms.ListView listViewItems;
		/// <summary>
		/// Owns components created with it, such as imageListMyMenu1, so Dispose can release them
		/// together.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer's component container only when called with disposing true, before
		/// the base Form cleans up its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is only non-null after InitializeComponent has created it.
				if( components != null )
				{
					components.Dispose();
				}
			}
			// The base call runs in both the disposing and the finalizing path.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the controls and applies their localized layout and text from the form's
		/// resources. Both list views are set to single selection, single column and Details view,
		/// with both SelectedIndexChanged events routed to buttonUpdate. It also wires DoubleClick
		/// to buttonLeft_Click and Enter to listViewItems_Enter, plus the form's Load and
		/// FormClosed events that attach and detach the camera model handlers. The registered list
		/// has scrolling turned off.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BellaLin.MyMenuEditor ) );
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSet = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.imageListMyMenu1 = new System.Windows.Forms.ImageList( this.components );
			this.listViewItems = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.listViewSelected = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.buttonLeft = new System.Windows.Forms.Button();
			this.buttonRight = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources( this.label1, "label1" );
			this.label1.Name = "label1";
			// 
			// buttonSet
			// 
			resources.ApplyResources( this.buttonSet, "buttonSet" );
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.UseVisualStyleBackColor = true;
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources( this.button2, "button2" );
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// imageListMyMenu1
			// 
			this.imageListMyMenu1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageListMyMenu1.ImageStream" ) ) );
			this.imageListMyMenu1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListMyMenu1.Images.SetKeyName( 0, "EU_MYIMENU_SHOOTING_ICON.bmp" );
			this.imageListMyMenu1.Images.SetKeyName( 1, "EU_MYIMENU_PLAYING_ICON.bmp" );
			this.imageListMyMenu1.Images.SetKeyName( 2, "EU_MYIMENU_SETTING_ICON.bmp" );
			this.imageListMyMenu1.Images.SetKeyName( 3, "EU_MYIMENU_CF_ICON.bmp" );
			this.imageListMyMenu1.Images.SetKeyName( 4, "EU_MYIMENU_AF_ICON.bmp" );
			// 
			// listViewItems
			// 
			this.listViewItems.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1} );
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.Groups.AddRange( new System.Windows.Forms.ListViewGroup[] {
            ( (System.Windows.Forms.ListViewGroup)( resources.GetObject( "listViewItems.Groups" ) ) ),
            ( (System.Windows.Forms.ListViewGroup)( resources.GetObject( "listViewItems.Groups1" ) ) ),
            ( (System.Windows.Forms.ListViewGroup)( resources.GetObject( "listViewItems.Groups2" ) ) ),
            ( (System.Windows.Forms.ListViewGroup)( resources.GetObject( "listViewItems.Groups3" ) ) ),
            ( (System.Windows.Forms.ListViewGroup)( resources.GetObject( "listViewItems.Groups4" ) ) )} );
			this.listViewItems.HideSelection = false;
			resources.ApplyResources( this.listViewItems, "listViewItems" );
			this.listViewItems.MultiSelect = false;
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.ShowGroups = false;
			this.listViewItems.SmallImageList = this.imageListMyMenu1;
			this.listViewItems.UseCompatibleStateImageBehavior = false;
			this.listViewItems.View = System.Windows.Forms.View.Details;
			this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.buttonUpdate);
			this.listViewItems.DoubleClick += new System.EventHandler(this.buttonLeft_Click);
			this.listViewItems.Enter += new System.EventHandler(this.listViewItems_Enter);
			// 
			// columnHeader1
			// 
			resources.ApplyResources( this.columnHeader1, "columnHeader1" );
			// 
			// listViewSelected
			// 
			this.listViewSelected.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2} );
			this.listViewSelected.FullRowSelect = true;
			this.listViewSelected.HideSelection = false;
			resources.ApplyResources( this.listViewSelected, "listViewSelected" );
			this.listViewSelected.MultiSelect = false;
			this.listViewSelected.Name = "listViewSelected";
			this.listViewSelected.Scrollable = false;
			this.listViewSelected.ShowGroups = false;
			this.listViewSelected.SmallImageList = this.imageListMyMenu1;
			this.listViewSelected.UseCompatibleStateImageBehavior = false;
			this.listViewSelected.View = System.Windows.Forms.View.Details;
			this.listViewSelected.SelectedIndexChanged += new System.EventHandler(this.buttonUpdate);
			// 
			// columnHeader2
			// 
			resources.ApplyResources( this.columnHeader2, "columnHeader2" );
			// 
			// buttonLeft
			// 
			resources.ApplyResources( this.buttonLeft, "buttonLeft" );
			this.buttonLeft.Name = "buttonLeft";
			this.buttonLeft.UseVisualStyleBackColor = true;
			this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
			// 
			// buttonRight
			// 
			resources.ApplyResources( this.buttonRight, "buttonRight" );
			this.buttonRight.Name = "buttonRight";
			this.buttonRight.UseVisualStyleBackColor = true;
			this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
			// 
			// buttonDown
			// 
			resources.ApplyResources( this.buttonDown, "buttonDown" );
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonUp
			// 
			resources.ApplyResources( this.buttonUp, "buttonUp" );
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// MyMenuEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.listViewSelected );
			this.Controls.Add( this.listViewItems );
			this.Controls.Add( this.button2 );
			this.Controls.Add( this.buttonSet );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.buttonLeft );
			this.Controls.Add( this.buttonRight );
			this.Controls.Add( this.buttonDown );
			this.Controls.Add( this.buttonUp );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MyMenuEditor";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.MyMenuEditor_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyMenuEditor_FormClosed);
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion
	}
}
