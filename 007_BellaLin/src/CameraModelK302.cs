/*
 * Describes two camera models to the rest of the program. Most members return fixed capability
 * flags, type selectors, image sizes and ranges. The stateful part is a per-instance table, `cfn`,
 * of custom-function entries keyed by `CFnEx` id. `setProperty` fills it from raw SDK buffers
 * whenever the property id equals `PropIdCustomFunctionEx`, and `getProperty`, `SpecialProperty`
 * and a few flags read it back. `DownloadSpecialProperty` fetches an entry from the camera through
 * EDSDK and routes the bytes through `setProperty`, which raises `notifySpecialPropertyChanged`
 * for entries that carry a label. Until such a download or a direct `setProperty` call has
 * happened, reads of an entry return a boxed 0. `UploadSpecialProperty` writes to the camera
 * without touching the table, so a download is needed afterwards to see the new value.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

/// <summary>
/// 機種固有の制御のためのクラス
/// </summary>
namespace BellaLin
{
    /// <summary>
    /// EOS-1D X Mark IIIの情報
    /// </summary>
    internal class CameraModelK302 : CameraModel
    {
        /// <summary>
        /// カスタム機能拡張のプロパティID
        /// </summary>
        private const uint PropIdCustomFunctionEx = 9;

        /// <summary>
        /// 無線LAN内蔵モデルかどうか
        /// </summary>
        private bool isWifiModel;

        /// <summary>
        /// ミラーアップ操作
        /// </summary>
        public override bool IsMirrorUp
        {
            // True only when both conditions hold, and both base members are read fresh on each
            // call. Example: MirrorUpSetting 1 with EvfOutputDevice 0 gives true. MirrorUpSetting
            // 1 with EvfOutputDevice 2 gives false, and MirrorUpSetting 0 gives false whatever the
            // output device is.
            get
            {
                return (MirrorUpSetting != 0) && (EvfOutputDevice == 0);
            }
        }

        /// <summary>
        /// ピクチャースタイル - オートをサポートする
        /// </summary>
        public override bool IsSupportPictureStyleAuto
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ制御設定(Speedlite 600EX II-RT等ストロボ用)をサポートする
        /// </summary>
        public override bool IsSupportStroboSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ制御設定(Speedlite 600EX II-RT等ストロボ用)のワイヤレス設定をサポートする
        /// </summary>
        public override bool IsSupportStroboWirelessSetting
        {
            // Returns false while the general strobe setting above returns true, so the two flags
            // are independent of each other.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ストロボ制御設定のポップアップストロボ設定をサポートする
        /// </summary>
        public override bool IsSupportStroboPopup
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ピクチャースタイルのプロパティの記述子定義が必要な機種かどうか
        /// </summary>
        public override bool IsSupportPictureStyleDescDef
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ワールドタイム機能をサポートする
        /// </summary>
        public override bool IsSupportWorldtime
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// BGM機能をサポートする
        /// </summary>
        public override bool IsSupportBGM
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ライブビューの測光モード設定をサポートする
        /// </summary>
        public override bool IsSupportLvMeteringModeSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// GPSロガー機能をサポートする
        /// </summary>
        public override bool IsSupportGpsLogger
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// リモートでのセルフタイマー撮影をサポートする
        /// </summary>
        public override bool IsSupportRemoteSelfTimerShooting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ制御設定2をサポートする
        /// </summary>
        public override bool IsSupportStroboSetting2
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 人物AFが使用できる
        /// </summary>
        public override bool IsSupportEFS
        {
            get
            {
                // The other model in this file returns true for the same flag.
                return false;
            }
        }

        /// <summary>
        /// 無線LAN内蔵モデルかどうか
        /// </summary>
        public override bool IsSupportPelneZaWebServise
        {
            // Asks the camera through EdsGetCameraSupport and treats an answer of exactly 1 as
            // support. Only a positive answer is kept in `isWifiModel`. While the field is false,
            // every read repeats the query, so an error or a 0 answer never becomes permanent.
            get
            {
                // Skipping the query once the flag is true keeps later reads free of SDK calls and
                // unmanaged allocations.
                if (!this.isWifiModel)
                {
                    // Two 4-byte unmanaged buffers receive the SDK's two outputs. They are freed
                    // by hand further down, because nothing else releases them.
                    IntPtr ptrSize = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                    IntPtr enumerate = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Int32)));
                    // `Camera` comes from the base class and must already refer to an open camera.
                    // The three numeric arguments are passed exactly as written.
                    uint err = EDSDK.EdsGetCameraSupport(Camera, 16, 0, 0, ptrSize, enumerate);
                    // On any non-OK code, the output buffers are not read. The flag stays false
                    // and the buffers are still freed below.
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        uint count = (uint)Marshal.PtrToStructure(ptrSize, typeof(uint));
                        // The second output is read as a signed 32-bit value. Only 1 sets the
                        // flag; 0, 2 or any other value leaves it false.
                        if ((Int32)Marshal.PtrToStructure(enumerate, typeof(Int32)) == 1)
                        {
                            this.isWifiModel = true;
                        }
                    }
                    // The buffers must be freed only after both reads above, because
                    // PtrToStructure reads straight from them. Freeing happens on the success path
                    // and the error path alike.
                    Marshal.FreeHGlobal(ptrSize);
                    Marshal.FreeHGlobal(enumerate);
                }
                // Returns the field, not a local, so a true found on an earlier read is reported
                // without a new query.
                return isWifiModel;
            }
        }

        /// <summary>
        /// ライブビューのフォーカス中心ポイントの座標(-1,-1)を代入すると、前回AF時の場所を使用する
        /// </summary>
        public override Point FocusCenterPoint
        {
            get
            {
                return new Point(-1, -1);
            }
        }

        /// <summary>
        /// 無線LANの制御タイプ
        /// </summary>
        public override int TypeOfWFT
        {
            get
            {
                // The other model in this file returns 0 for this selector.
                return 5;
            }
        }

        /// <summary>
        /// リリース制御のタイプ
        /// </summary>
        public override int TypeOfRelease
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// 動画制御のタイプ
        /// </summary>
        public override int TypeOfMovieControl
        {
            get
            {
                return 2;
            }

        }

        /// <summary>
        /// 動画パラメーターのプロパティ制御のタイプ
        /// </summary>
        public override int TypeOfMovieParam
        {
            get
            { return 1; }
        }

        /// <summary>
        /// EOS 動画のフレームイベント制御のタイプ
        /// </summary>
        public override int TypeOfMovieFrame
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ビュータイプ選択の制御のタイプ
        /// </summary>
        public override int TypeOfViewTypeSelect
        {
            get
            {
                // The other model in this file returns 2 here.
                return 3;
            }
        }

        /// <summary>
        /// ズーム枠表示領域制御のタイプ
        /// </summary>
        public override int TypeOfZoomRect
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// AEモードアイコンの表示設定のタイプ
        /// </summary>
        public override int TypeOfAEModeIcon
        {
            get
            {
                return 1;
            }
        }


        /// <summary>
        /// ライブビューズームのX軸歩進
        /// </summary>
        public override int EvfZoomStepX
        {
            get
            {
                // The X and Y steps differ here (68 and 70), while the other model uses 64 for
                // both.
                return 68;
            }
        }

        /// <summary>
        /// ライブビューズームのY軸歩進
        /// </summary>
        public override int EvfZoomStepY
        {
            get
            {
                return 70;
            }
        }

        /// <summary>
        /// 直接転送をサポートする
        /// </summary>
        public override bool IsSupportDirectTransder
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// 動画をサポートする
        /// </summary>
        public override bool IsSupportMovie
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 仮想コントロールをサポートする
        /// </summary>
        public override bool IsSupportVirtualMovieCtrl
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// アスペクト比をサポートする
        /// </summary>
        public override bool IsSupportAspect
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 静止画のバルブ撮影対応機種
        /// </summary>
        public override bool IsSupportBulb
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// EU-1をサポートが可能
        /// </summary>
        public override bool IsSupportEU1
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// EU-3をサポートが可能
        /// </summary>
        public override bool IsSupportEU3
        {
            get
            {
                // EU-3 is reported as supported while EU-1 above is not. The other model in this
                // file has no EU-3 override, so it falls back to the base class.
                return true;
            }
        }

        /// <summary>
        /// 静止画モードLVで温度管理消灯機能をサポートする
        /// </summary>
        public override bool IsSupportImageModeLvAutoOff
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 著作権情報入力時の文字制限数のタイプ
        /// </summary>
        public override int TypeOfCopyright
        {
            get
            {
                // Both models in this file return 2 for this selector.
                return 2;
            }
        }

        /// <summary>
        /// AFフォーカスエリア選択のタイプ
        /// </summary>
        public override int TypeOfAFSelectFocusArea
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ミラーアップ操作タイプ
        /// </summary>
        public override int TypeOfMirrorUpSetting
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ハイライト側の階調優先タイプ
        /// </summary>
        public override int TypeOfHighLightTonePriority
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ユーザー設定ピクチャースタイルのタイプ
        /// </summary>
        public override int TypeOfUserDefautPictureStyle
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// アス比データタイプ
        /// </summary>
        public override int TypeOfAspectData
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ヒストグラムデータタイプ
        /// </summary>
        public override int TypeOfHistogram
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ライブビューのAF文字列のタイプ
        /// </summary>
        public override int TypeOfEvfAFString
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// マルチアスペクト比対応ライブビューイメージをサポートする
        /// </summary>
        public override int TypeOfMultiAspectLvImage
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// カメラから通知されるAFボタン入れ替わりメッセージダイアログのタイプ
        /// </summary>
        public override int TypeOfAFButtonSwapMssage
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// HDR設定のためのFunction タイプ
        /// </summary>
        public override int TypeOfHdrSetting
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// レベル情報表示設定の制御用のタイプを取得する
        /// </summary>
        public override int TypeOfLevel
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// PTPIP接続時の動画記録のタイプを取得する
        /// </summary>
        public override int TypeOfMovieRecConnectPTPIP
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Tv-AV測光をサポートする
        /// </summary>
        public override bool IsSupportMeteringTvAv
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 露出補正2段オートブラケットをサポートする
        /// </summary>
        public override bool IsExposureComp2Step
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// マイメニュー登録をサポートする
        /// </summary>
        public override bool IsSupportMyMenu
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ピクチャースタイル個別詳細設定をサポートする
        /// </summary>
        public override bool IsSupportDevelopParam
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ピクチャースタイル設定をサポートする
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カスタムホワイトバランス登録をサポートする
        /// </summary>
        public override bool IsSupportCustomWB
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// カラーマッチング設定をサポートする
        /// </summary>
        public override bool IsSupportColorMatrix
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// JPEG画質制御をサポートする
        /// </summary>
        public override bool IsSupportJpegQuality
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ホワイトバランスシフトをサポートする
        /// </summary>
        public override bool IsSupportWhiteBalanceShift
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カスタムホワイトバランス手動登録をサポートする
        /// </summary>
        public override bool IsSupportManualWhiteBalance
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ドライブモードで低速連写アイコンを取得する
        /// </summary>
        public override bool IsDriveModeLowIcon
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// セルフタイマーのアイコンインデックス
        /// </summary>
        public override int selfTimerIconIndex
        {
            get
            {
                // The other model in this file returns 4 for this index.
                return 3;
            }
        }

        /// <summary>
        /// オーナー情報の登録をサポートする
        /// </summary>
        public override bool IsSupportOwnerName
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 日時/ゾーン設定をサポートする
        /// </summary>
        public override bool IsSupportDateTime
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カードのフォーマットをサポートする
        /// </summary>
        public override bool IsSupportFormatCard
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// パーソナル機能設定をサポートする
        /// </summary>
        public override bool IsSupportPersonalFunction
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ライブビュー表示をサポートする(低画質プレビューも含む)
        /// </summary>
        public override bool IsSupportLiveView
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// レンズ光学補正をサポートする
        /// </summary>
        public override bool IsSupportLensAdjust
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ファームウェアバージョンをサポートする
        /// </summary>
        public override bool IsSupportFirmwareVersion
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 転送ファイルのキャプション書き込みをサポートする
        /// </summary>
        public override bool IsSupportTransferCaption
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// AE/AEブラケット設定をサポートする
        /// </summary>
        public override bool IsSupportAEB
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// AEB(AEブラケット)のタイプ設定をサポートする
        /// </summary>
        public override bool IsSupportAEBType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// AFの実行モードをサポートする(ONESHOT/サーボ)
        /// </summary>
        public override bool IsSupportAfExecuteMode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ミラーアップ設定をサポートする
        /// </summary>
        public override bool IsSupportMirrorUpSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 静止画モードのライブビュー設定をサポートする
        /// </summary>
        public override bool IsSupportImageModeLvSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 拡張部分ダウンロードをサポートする
        /// </summary>
        public override bool IsSupportPartialDownloadEx
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// PCの空き容量に応じたUIの自動ロックをサポートする
        /// </summary>
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 基本設定+機能をサポートする
        /// </summary>
        public override bool IsSupportBasicPlusFunction
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ライブビュー終了の同期をサポートする
        /// </summary>
        public override bool IsSupportSyncEndLiveView
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// レーティングをサポートする
        /// </summary>
        public override bool IsSupportRating
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 背面液晶の表示状態切替をサポートする
        /// </summary>
        public override bool IsSupportDispInfo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 録音レベル設定をサポートする
        /// </summary>
        public override bool IsSupportAudioLevel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// HDR設定をサポートする
        /// </summary>
        public override bool IsSupportHDRSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 露出シミュレーションの全OFFをサポートする
        /// </summary>
        public override bool IsSupportAllExpSimOFF
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Roll/Pitchのレベル情報取得をサポートする
        /// </summary>
        public override bool IsSupportRollingPitchingLevel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ライブビュー画像の切り出し領域をサポートする
        /// </summary>
        public override bool IsSupportImageClipingRect
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カメラ本体が対応出来るかどうかをサポートする
        /// </summary>
        public override bool IsSupportCameraSupportCheck
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// アッテネータをサポートする
        /// </summary>
        public override bool IsSupportAttenuator
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 動画撮影中の静止画撮影をサポートする。
        /// </summary>
        public override bool IsSupportPhotoInMovie
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// AEB(AEブラケット)のMAX数値
        /// </summary>
        public override uint MaxBracketValue
        {
            get
            {
                // Both models in this file return 3 as the bracket maximum.
                return 3;
            }
        }

        /// <summary>
        /// 日時/ゾーンの日付最大値を取得する
        /// </summary>
        public override DateTime MaxDate
        {
            get
            {
                // The year is written as an offset added to 2000, and the time is 23:59:59 on 31
                // December, so the range ends at the last whole second of that year. A new
                // DateTime is built on each read.
                return new DateTime(50 + 2000, 12, 31, 23, 59, 59);
            }
        }

        /// <summary>
        /// 日時/ゾーンの日付最小値を取得する
        /// </summary>
        public override DateTime MinDate
        {
            get
            {
                // Midnight on 1 January, so the whole first day of this year is inside the range.
                // The other model builds its minimum year as an offset added to 2000.
                return new DateTime(2012, 1, 1, 0, 0, 0);
            }
        }

        /// <summary>
        /// バッテリー色表示段階を設定する
        /// </summary>
        public override int BatterySegment
        {
            get
            {
                // The other model in this file returns 3 segments.
                return 4;
            }
        }

        /// <summary>
        /// L画質（5472×3648以下）のサイズを取得する
        /// </summary>
        public override Size LargeJpegSize
        {
            get
            {
                // 5472 by 3648 is a 3:2 ratio (5472 / 3648 = 1.5). It is the same size as RawSize
                // below.
                return new Size(5472, 3648);
            }
        }

        /// <summary>
        /// M1画質（3648×2432以下）のサイズを取得する
        /// </summary>
        public override Size MiddleJpegSize
        {
            get
            {
                // 3648 by 2432 keeps the 3:2 ratio at two thirds of the L size on each axis (5472
                // × 2/3 = 3648, 3648 × 2/3 = 2432).
                return new Size(3648, 2432);
            }
        }

        /// <summary>
        /// M2画質
        /// </summary>
        public override System.Drawing.Size Middle1JpegSize
        {
            get
            {
                // Returns a zero size, as does Middle2JpegSize below; the other model returns the
                // same zero sizes for these two.
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// M3画質
        /// </summary>
        public override System.Drawing.Size Middle2JpegSize
        {
            get
            {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// S1画質のサイズを取得する
        /// </summary>
        public override Size SmallJpegSize
        {
            get
            {
                // Half the L size on each axis (5472 / 2 = 2736, 3648 / 2 = 1824). It matches
                // SmallRawSize below.
                return new Size(2736, 1824);
            }
        }

        /// <summary>
        /// RAW画像サイズを取得する
        /// </summary>
        public override Size RawSize
        {
            get
            {
                // Same dimensions as LargeJpegSize.
                return new Size(5472, 3648);
            }
        }

        /// <summary>
        /// Middle RAW画像サイズを取得する
        /// </summary>
        public override Size MiddleRawSize
        {
            get
            {
                // Three quarters of the full RAW size on each axis (5472 × 0.75 = 4104, 3648 ×
                // 0.75 = 2736), still 3:2.
                return new Size(4104, 2736);
            }
        }

        /// <summary>
        /// Small RAW画像サイズを取得する
        /// </summary>
        public override Size SmallRawSize
        {
            get
            {
                // Same dimensions as SmallJpegSize. The other model returns a zero size for its
                // small RAW.
                return new Size(2736, 1824);
            }
        }

        /// <summary>
        /// ISO拡張設定時の通常領域の値であるL(Low)をサポートする
        /// </summary>
        public override uint IsoValueL
        {
            get
            {
                // The same value as in the other model.
                return 0x40;
            }
        }

        /// <summary>
        /// ISO拡張設定時の拡張領域の値であるH(High)をサポートする
        /// </summary>
        public override uint IsoValueH
        {
            get
            {
                // Returns 0 here, while H1 and H2 below are nonzero. The other model returns a
                // nonzero H and has no H1 or H2 overrides.
                return 0x0;
            }
        }

        /// <summary>
        /// ISO拡張設定時の拡張領域の値であるH(High1)をサポートする
        /// </summary>
        public override uint IsoValueH1
        {
            get
            {
                return 0x90;
            }
        }

        /// <summary>
        /// ISO拡張設定時の拡張領域の値であるH(High2)をサポートする
        /// </summary>
        public override uint IsoValueH2
        {
            get
            {
                return 0x98;
            }
        }

        /// <summary>
        /// QuickAFモードで合焦を取得する時の色(AFポイントの枠色)
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get
            {
                // The three-argument FromArgb takes red, green and blue with alpha fixed at 255,
                // so this is an opaque green with the green channel at 170.
                return Color.FromArgb(0, 0xAA, 0);
            }
        }

        /// <summary>
        /// 指定したプロパティを取得する
        /// </summary>
        /// <param name="specialProperty">特殊プロパティ</param>
        /// <returns>特殊プロパティの値</returns>
        public override object SpecialProperty(string specialProperty)
        {
            // Keys are matched as exact, case-sensitive strings. An unknown key returns null. A
            // known key whose entry has not been filled yet returns a boxed 0, which looks the
            // same as a filled value of 0.
            switch (specialProperty)
            {
                case "aspect":
                    // The result is a boxed int when the camera's reply held one 4-byte value, or
                    // the cached int[] when it held several.
                    return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
                    return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                // DownloadSpecialProperty has no case for this key. The entry is therefore filled
                // only when setProperty is called for EXPOSURE_LEVEL_INCREMENTS directly; until
                // then this returns 0.
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default:
                    return null;
            }
        }

        /// <summary>
        /// サポートしている機種かどうかを返します
        /// </summary>
        public override bool IsSupportTouchAfPositionInLiveFace
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// カスタム機能の値を返す
        /// </summary>
        /// <param name="id">カスタム機能タイプ</param>
        /// <returns>64byte[16要素]</returns>
        private object getCastomFuctionValue(CFnEx id)
        {
            // Linear scan over the table. The first entry with a matching id and a non-null value
            // decides the result. An entry that matches but is still null is skipped, and the scan
            // goes on.
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id)
                {
                    if (cfn[i].value != null)
                    {
                        // Example: a 4-byte reply is stored as one element, so a boxed int comes
                        // back and callers can cast it with `(int)`. A longer reply returns the
                        // cached array itself, not a copy, so changes made by callers change the
                        // cache.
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
            // Used both for ids missing from the table and for entries not yet filled, so callers
            // cannot tell the two cases apart from the result.
            return 0;
        }

        /// <summary>
        /// カスタム機能の値があるかどうか
        /// </summary>
        /// <param name="id">カスタム機能タイプ</param>
        /// <returns>値があればtrue</returns>
        private bool isCastomFuctionValue(CFnEx id)
        {
            // True as soon as setProperty has stored any array for the id. That includes an empty
            // one: a reply of 0 to 3 bytes gives size / 4 = 0 and a zero-length array.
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

        /// <summary>
        /// カメラから現在のプロパティ値をキャッシュ情報から取得する
        /// </summary>
        /// <param name="propertyID">プロパティタイプ</param>
        /// <param name="param">引数</param>
        /// <returns>プロパティの取得結果</returns>
        public override object getProperty(uint propertyID, int param)
        {
            // Only this property id is answered from the custom-function table. `param` is then
            // read as a CFnEx id rather than as an ordinary parameter.
            if (propertyID == PropIdCustomFunctionEx)
            {
                // The cast accepts any integer. An id that is not in the table simply yields 0
                // from the lookup.
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);

            }
            // Every other property id is answered from the base class cache.
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// カメラから現在のプロパティ値をキャッシュ情報に保存する
        /// </summary>
        /// <param name="propertyID">プロパティタイプ</param>
        /// <param name="param">引数</param>
        /// <param name="ptr">プロパティ設定値の先頭ポインタ</param>
        /// <param name="size">プロパティ設定のサイズ</param>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropIdCustomFunctionEx)
            {
                // Stays empty when the id is not in the table or the entry has no label, and an
                // empty value suppresses the notification below.
                String access = string.Empty;
                CFnEx id = (CFnEx)param;
                // The table is searched for the id; each id appears once, and the `break` below
                // stops at the first match.
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        // The cache array is sized from the reply, at size / 4 ints (a 64-byte reply
                        // gives 16 elements), and sized again when a later reply differs in size.
                        if (cfn[i].value == null || cfn[i].value.Length != (size / 4)) cfn[i].value = new int[(size / 4)];
                        // Copies size / 4 whole ints from the unmanaged buffer into the managed
                        // array. Trailing bytes that do not fill an int are ignored: a 10-byte
                        // reply stores 2 ints, which is 8 bytes.
                        Marshal.Copy(ptr, cfn[i].value, 0, (size / 4));
                        // Entries built with the one-argument constructor carry an empty label, so
                        // updating them raises no event.
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                        }
                        break;
                    }
                }
                // The event is raised only after the cache has been written, so the getProperty
                // call inside it returns the new value.
                if (access != string.Empty)
                {
                    // Handlers receive the entry's label, the original byte count, and the value
                    // as getProperty returns it: a boxed int for a one-element reply, or the int[]
                    // otherwise.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                // Data for this property id never reaches the base class. When the id is not in
                // the table, the bytes are dropped and no event is raised.
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// 指定した特殊プロパティのカメラから現在のプロパティ値をキャッシュ情報に保存する
        /// </summary>
        /// <param name="specialProperty">特殊プロパティ</param>
        /// <returns>0:成功 0以外:エラー</returns>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            // The aspect and bracketing keys do a camera round trip and return its EDSDK error
            // code. The two button-swap keys only read the cache and return a flag instead.
            // Unknown keys return 0 without contacting the camera.
            switch (specialProperty)
            {
                case "aspect":
                    // The fetched value goes through setProperty, so the "aspect" label on the
                    // table entry raises the change event before this call returns.
                    return downloadSpaeicalProperty(specialProperty, PropIdCustomFunctionEx, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview":
                    // Reads only the cached CUSTOM_CONTROLS entry; no case here fetches it, so it
                    // must have been stored through setProperty beforehand. The `(int[])` cast
                    // needs an entry with more than one element.
                    if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                    {
                        int[] v = ((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS));
                        // Returns 1 when element 7 is nonzero; for example, v[7] = 2 gives 1. A
                        // zero element, or an entry not yet filled, falls through to the final
                        // return 0.
                        if (v[7] != 0) return 1;
                    }
                    break;
                case "IsButtonSwapAFON":
                    if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                    {
                        int[] v = ((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS));
                        // The same rule as above, but applied to element 3 of the same array.
                        if (v[3] != 0) return 1;
                    }
                    break;
                case "bracketing sequence":
                    // The table gives this entry a label, so a successful fetch raises the change
                    // event named "bracketing sequence".
                    return downloadSpaeicalProperty(specialProperty, PropIdCustomFunctionEx, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    // Also labelled in the table, so a successful fetch raises the change event
                    // for this key.
                    return downloadSpaeicalProperty(specialProperty, PropIdCustomFunctionEx, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
            }
            // Reached by unknown keys and by button-swap checks that found no swap.
            return 0;
        }

        /// <summary>
        /// 指定した特殊プロパティをカメラに送信する
        /// </summary>
        /// <param name="specialProperty">特殊プロパティ</param>
        /// <param name="size">プロパティ設定のサイズ</param>
        /// <param name="data">プロパティ設定値</param>
        /// <returns>0:成功 0以外:エラー</returns>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only "aspect" is sent to the camera; any other key returns 0 and nothing is sent.
            // The local table is not updated, so SpecialProperty("aspect") keeps its old value
            // until DownloadSpecialProperty("aspect") is called.
            if (specialProperty == "aspect")
            {
                // The caller's size and data are forwarded unchanged, so they must already match
                // what the camera expects for this custom function.
                return uploadSpecialProperty(specialProperty, PropIdCustomFunctionEx, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
            }
            return 0;
        }

        /// <summary>
        /// 特殊プロパティをカメラから取得してキャッシュ情報に保存する
        /// </summary>
        /// <returns>0:成功 0以外:エラー</returns>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            // Starting from OK lets the first step run. Each later step then runs only if
            // everything before it succeeded.
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            if (err == EDSDK.EDS_ERR_OK)
            {
                // The size must be asked for first, because the buffer below is allocated from it.
                // If this call fails, nothing is allocated and its error code is returned.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The unmanaged buffer is exactly `size` bytes, which is what EdsGetPropertyData
                // is told it may fill.
                IntPtr pData = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, pData);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // setProperty copies the bytes into the managed table and may raise the change
                    // event. Both happen before the buffer is freed below, and the table keeps no
                    // reference to the buffer.
                    setProperty(propertyID, param, pData, size);
                }
                // Freed whether or not the data read succeeded.
                Marshal.FreeHGlobal(pData);
            }
            // Returns the first failing EDSDK code, or OK when both calls succeeded.
            return err;
        }

        /// <summary>
        /// アスペクト比情報を登録する
        /// </summary>
        /// <param name="propertyID">プロパティタイプ</param>
        /// <param name="param">引数</param>
        /// <param name="size">プロパティ設定のサイズ</param>
        /// <param name="data">プロパティ設定値</param>
        /// <returns>0:成功 0以外:エラー</returns>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Sends the data straight to the camera. The local custom-function table is left
                // as it was.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;

        }


        /// <summary>
        /// カスタム機能構造体
        /// </summary>
        private struct CustomFunction
        {
            /// <summary>
            /// The key that setProperty, getProperty and the lookups match against.
            /// </summary>
            public CFnEx id;
            /// <summary>
            /// Non-empty only for entries that should raise a change event. The labels match the
            /// keys used in SpecialProperty and DownloadSpecialProperty.
            /// </summary>
            public string access;
            /// <summary>
            /// Null until the first setProperty for this id; afterwards it holds size / 4 ints
            /// copied from the camera's reply.
            /// </summary>
            public int[] value;

            /// <summary>
            /// Used for entries that are cached but raise no event when updated.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            /// <summary>
            /// Used for the few entries whose updates must raise a change event under the given
            /// label.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }

        /// <summary>
        /// サポートしているカスタム機能リスト
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]{
                new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),  // 0 露出レベル増分設定
                new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS), // 1 ISO感度設定ステップ
                new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE), // 2 ISO感度設定領域
                new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL), // 3 ブラケット撮影自動解除
                new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),  // 4 露出ブラケット撮影シーケンス
                new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"), // 5 ブラケット撮影枚数
                new CustomFunction(CFnEx.SAFETY_SHIFT), // 6 セーフティシフト
                new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER), // 7 ビューファインダー内表示警告
                new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY), // 8 ライブビュー撮影範囲表示
                new CustomFunction(CFnEx.CUSTOM_CONTROLS), // 9 操作系のカスタマイズ
                new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV), // 10 Tv/Av時の回転方向
                new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK), // 11 マルチ機能ロック
                new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA), // 12 オリジナル判定データを付加する
                new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"), // 13 アスペクト比情報を付加する
                new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION), // 14 消去のデフォルト設定
        };

    }

    /// <summary>
    /// EOS-1DX Mark IIの情報
    /// </summary>
    internal class CameraModelK346 : CameraModel
    {
        /// <summary>
        /// カスタム機能拡張のプロパティID
        /// </summary>
        private const uint PropIdCustomFunctionEx = 9;

        /// <summary>
        /// ミラーアップ操作設定
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                // The custom-function entry is read back as an int. That works while the entry is
                // unfilled (the lookup returns 0) or holds a single element. An entry with several
                // elements comes back as an int[], and this unboxing cast then throws
                // InvalidCastException. Example: an entry value of 1 with EvfOutputDevice 0 gives
                // true.
                return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && (EvfOutputDevice == 0);
            }
        }

        /// <summary>
        /// ピクチャースタイル - オートをサポートする
        /// </summary>
        public override bool IsSupportPictureStyleAuto
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ制御設定(Speedlite 600EX II-RT等ストロボ用)をサポートする
        /// </summary>
        public override bool IsSupportStroboSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ制御設定(Speedlite 600EX II-RT等ストロボ用)のワイヤレス設定をサポートする
        /// </summary>
        public override bool IsSupportStroboWirelessSetting
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 内蔵ストロボの設定をサポートする
        /// </summary>
        public override bool IsSupportStroboBuiltinSetting
        {
            get
            {
                // This override appears only in this model.
                return false;
            }
        }


        /// <summary>
        /// ストロボ制御設定のポップアップストロボ設定をサポートする
        /// </summary>
        public override bool IsSupportStroboPopup
        {
            get
            {
                // The other model in this file returns false for the popup setting.
                return true;
            }
        }

        /// <summary>
        /// ピクチャースタイルのプロパティの記述子定義が必要な機種かどうか
        /// </summary>
        public override bool IsSupportPictureStyleDescDef
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ワールドタイム機能をサポートする
        /// </summary>
        public override bool IsSupportWorldtime
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// リモートでのセルフタイマー撮影をサポートする
        /// </summary>
        public override bool IsSupportRemoteSelfTimerShooting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ制御設定2をサポートする
        /// </summary>
        public override bool IsSupportStroboSetting2
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 人物AFが使用できる
        /// </summary>
        public override bool IsSupportEFS
        {
            get
            {
                // The other model in this file returns false here.
                return true;
            }
        }

        /// <summary>
        /// ライブビューのフォーカス中心ポイントの座標(-1,-1)を代入すると、前回AF時の場所を使用する
        /// </summary>
        public override Point FocusCenterPoint
        {
            get
            {
                return new Point(-1, -1);
            }
        }

        /// <summary>
        /// 無線LANの制御タイプ
        /// </summary>
        public override int TypeOfWFT
        {
            get
            {
                // The other model in this file returns 5 for this selector.
                return 0;
            }
        }

        /// <summary>
        /// リリース制御のタイプ
        /// </summary>
        public override int TypeOfRelease
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// 動画制御のタイプ
        /// </summary>
        public override int TypeOfMovieControl
        {
            get
            {
                return 2;
            }

        }

        /// <summary>
        /// 動画パラメーターのプロパティ制御のタイプ
        /// </summary>
        public override int TypeOfMovieParam
        {
            get
            { return 1; }
        }

        /// <summary>
        /// EOS 動画のフレームイベント制御のタイプ
        /// </summary>
        public override int TypeOfMovieFrame
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ビュータイプ選択の制御のタイプ
        /// </summary>
        public override int TypeOfViewTypeSelect
        {
            get
            {
                // The other model in this file returns 3 here.
                return 2;
            }
        }

        /// <summary>
        /// ズーム枠表示領域制御のタイプ
        /// </summary>
        public override int TypeOfZoomRect
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// AEモードアイコンの表示設定のタイプ
        /// </summary>
        public override int TypeOfAEModeIcon
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ライブビューズームのX軸歩進
        /// </summary>
        public override int EvfZoomStepX
        {
            get
            {
                // Steps are equal on both axes here (64 and 64), unlike the other model's 68 and
                // 70.
                return 64;
            }
        }

        /// <summary>
        /// ライブビューズームのY軸歩進
        /// </summary>
        public override int EvfZoomStepY
        {
            get
            {
                return 64;
            }
        }

        /// <summary>
        /// 直接転送をサポートする
        /// </summary>
        public override bool IsSupportDirectTransder
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 動画をサポートする
        /// </summary>
        public override bool IsSupportMovie
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 仮想コントロールをサポートする
        /// </summary>
        public override bool IsSupportVirtualMovieCtrl
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// アスペクト比をサポートする
        /// </summary>
        public override bool IsSupportAspect
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 静止画のバルブ撮影対応機種
        /// </summary>
        public override bool IsSupportBulb
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// EU-1をサポートが可能
        /// </summary>
        public override bool IsSupportEU1
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 静止画モードLVで温度管理消灯機能をサポートする
        /// </summary>
        public override bool IsSupportImageModeLvAutoOff
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 著作権情報入力時の文字制限数のタイプ
        /// </summary>
        public override int TypeOfCopyright
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// AFフォーカスエリア選択のタイプ
        /// </summary>
        public override int TypeOfAFSelectFocusArea
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// アス比データタイプ
        /// </summary>
        public override int TypeOfAspectData
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// PhotoInMovieFailerMessageType
        /// </summary>
        public override int TypeOfPhotoInMovieFailerMsg
        {
            get
            {
                // This override appears only in this model.
                return 1;
            }
        }

        /// <summary>
        /// ユーザー設定ピクチャースタイルのタイプ
        /// </summary>
        public override int TypeOfUserDefautPictureStyle
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ヒストグラムデータタイプ
        /// </summary>
        public override int TypeOfHistogram
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ライブビューのAF文字列のタイプ
        /// </summary>
        public override int TypeOfEvfAFString
        {
            get
            {
                // The other model in this file returns 2 for this selector.
                return 1;
            }
        }

        /// <summary>
        /// Tv-AV測光をサポートする
        /// </summary>
        public override bool IsSupportMeteringTvAv
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 露出補正2段オートブラケットをサポートする
        /// </summary>
        public override bool IsExposureComp2Step
        {
            get
            {
                // The other model in this file returns false.
                return true;
            }
        }

        /// <summary>
        /// マイメニュー登録をサポートする
        /// </summary>
        public override bool IsSupportMyMenu
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ピクチャースタイル個別詳細設定をサポートする
        /// </summary>
        public override bool IsSupportDevelopParam
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ピクチャースタイル設定をサポートする
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カスタムホワイトバランス登録をサポートする
        /// </summary>
        public override bool IsSupportCustomWB
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// カラーマッチング設定をサポートする
        /// </summary>
        public override bool IsSupportColorMatrix
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// JPEG画質制御をサポートする
        /// </summary>
        public override bool IsSupportJpegQuality
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ホワイトバランスシフトをサポートする
        /// </summary>
        public override bool IsSupportWhiteBalanceShift
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カスタムホワイトバランス手動登録をサポートする
        /// </summary>
        public override bool IsSupportManualWhiteBalance
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ドライブモードで低速連写アイコンを取得する
        /// </summary>
        public override bool IsDriveModeLowIcon
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// セルフタイマーのアイコンインデックス
        /// </summary>
        public override int selfTimerIconIndex
        {
            get
            {
                // The other model in this file returns 3.
                return 4;
            }
        }

        /// <summary>
        /// オーナー情報の登録をサポートする
        /// </summary>
        public override bool IsSupportOwnerName
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 日時/ゾーン設定をサポートする
        /// </summary>
        public override bool IsSupportDateTime
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カードのフォーマットをサポートする
        /// </summary>
        public override bool IsSupportFormatCard
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// パーソナル機能設定をサポートする
        /// </summary>
        public override bool IsSupportPersonalFunction
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ライブビュー表示をサポートする(低画質プレビューも含む)
        /// </summary>
        public override bool IsSupportLiveView
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// レンズ光学補正をサポートする
        /// </summary>
        public override bool IsSupportLensAdjust
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ファームウェアバージョンをサポートする
        /// </summary>
        public override bool IsSupportFirmwareVersion
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 転送ファイルのキャプション書き込みをサポートする
        /// </summary>
        public override bool IsSupportTransferCaption
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// AE/AEブラケット設定をサポートする
        /// </summary>
        public override bool IsSupportAEB
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// AFの実行モードをサポートする(ONESHOT/サーボ)
        /// </summary>
        public override bool IsSupportAfExecuteMode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ミラーアップ設定をサポートする
        /// </summary>
        public override bool IsSupportMirrorUpSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 静止画モードのライブビュー設定をサポートする
        /// </summary>
        public override bool IsSupportImageModeLvSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 拡張部分ダウンロードをサポートする
        /// </summary>
        public override bool IsSupportPartialDownloadEx
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// PCの空き容量に応じたUIの自動ロックをサポートする
        /// </summary>
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 露出シミュレーションの選択をサポートする
        /// </summary>
        public override bool IsSupportSelectExpSim
        {
            get
            {
                // This override appears only in this model.
                return false;
            }
        }

        /// <summary>
        /// 基本設定+機能をサポートする
        /// </summary>
        public override bool IsSupportBasicPlusFunction
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ライブビュー終了の同期をサポートする
        /// </summary>
        public override bool IsSupportSyncEndLiveView
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// レーティングをサポートする
        /// </summary>
        public override bool IsSupportRating
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 背面液晶の表示状態切替をサポートする
        /// </summary>
        public override bool IsSupportDispInfo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 録音レベル設定をサポートする
        /// </summary>
        public override bool IsSupportAudioLevel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// HDR設定をサポートする
        /// </summary>
        public override bool IsSupportHDRSetting
        {
            get
            {
                // HDR is off for this model but on for the other one.
                return false;
            }
        }

        /// <summary>
        /// Roll/Pitchのレベル情報取得をサポートする
        /// </summary>
        public override bool IsSupportRollingPitchingLevel
        {
            get
            {
                // The other model in this file returns true.
                return false;
            }
        }

        /// <summary>
        /// BGM機能をサポートする
        /// </summary>
        public override bool IsSupportBGM
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ライブビューの測光モード設定をサポートする
        /// </summary>
        public override bool IsSupportLvMeteringModeSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// コンティニュアスAFをサポートする
        /// </summary>
        public override bool IsSupportCotinusAF
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 動画撮影中AF
        /// </summary>
        public override bool IsSupportMovieServoAF
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 動画撮影アッテネータ制御
        /// </summary>
        public override bool IsSupportAttenuator
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// マルチTvAFをサポートする
        /// </summary>
        public override bool IsSupportMultiTvAF
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// カメラ本体が対応出来るかどうかをサポートする
        /// </summary>
        public override bool IsSupportCameraSupportCheck
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// クリエイティブフィルターをサポートする。
        /// </summary>
        public override bool IsSupportLVCreativeFilters
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// AEB(AEブラケット)のMAX数値
        /// </summary>
        public override uint MaxBracketValue
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// 日時/ゾーンの日付最大値を取得する
        /// </summary>
        public override DateTime MaxDate
        {
            get
            {
                // The same maximum as the other model: the last second of the year 2000 + 50.
                return new DateTime(50 + 2000, 12, 31, 23, 59, 59);
            }
        }

        /// <summary>
        /// 日時/ゾーンの日付最小値を取得する
        /// </summary>
        public override DateTime MinDate
        {
            get
            {
                // The year is the offset added to 2000, so the range starts at midnight on 1
                // January of that year.
                return new DateTime(13 + 2000, 1, 1, 0, 0, 0);
            }
        }

        /// <summary>
        /// バッテリー色表示段階を設定する
        /// </summary>
        public override int BatterySegment
        {
            get
            {
                // The other model in this file returns 4 segments.
                return 3;
            }
        }

        /// <summary>
        /// L画質のサイズを取得する
        /// </summary>
        public override Size LargeJpegSize
        {
            get
            {
                // 5184 by 3456 is a 3:2 ratio (5184 / 3456 = 1.5). It is the same size as RawSize
                // below.
                return new Size(5184, 3456);
            }
        }

        /// <summary>
        /// M1画質のサイズを取得する
        /// </summary>
        public override System.Drawing.Size MiddleJpegSize
        {
            get
            {
                // Two thirds of the L size on each axis (5184 × 2/3 = 3456, 3456 × 2/3 = 2304).
                return new Size(3456, 2304);
            }
        }

        /// <summary>
        /// M2画質
        /// </summary>
        public override System.Drawing.Size Middle1JpegSize
        {
            get
            {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// M3画質
        /// </summary>
        public override System.Drawing.Size Middle2JpegSize
        {
            get
            {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// S1画質のサイズを取得する
        /// </summary>
        public override Size SmallJpegSize
        {
            get
            {
                // Half the L size on each axis (5184 / 2 = 2592, 3456 / 2 = 1728).
                return new Size(2592, 1728);
            }
        }

        /// <summary>
        /// RAW画像サイズを取得する
        /// </summary>
        public override Size RawSize
        {
            get
            {
                // Same dimensions as LargeJpegSize.
                return new Size(5184, 3456);
            }
        }

        /// <summary>
        /// Small RAW画像サイズを取得する
        /// </summary>
        public override Size SmallRawSize
        {
            get
            {
                // Returns a zero size, unlike the other model, which returns half its RAW size
                // here. No MiddleRawSize override exists in this class.
                return new Size(0, 0);
            }
        }


        /// <summary>
        /// ISO拡張設定時の通常領域の値であるL(Low)をサポートする
        /// </summary>
        public override uint IsoValueL
        {
            get
            {
                return 0x40;
            }
        }

        /// <summary>
        /// ISO拡張設定時の拡張領域の値であるH(High)をサポートする
        /// </summary>
        public override uint IsoValueH
        {
            get
            {
                // Nonzero here, while the other model returns 0 for H and adds H1 and H2.
                return 0x88;
            }
        }

        /// <summary>
        /// QuickAFモードで合焦を取得する時の色(AFポイントの枠色)
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get
            {
                return Color.FromArgb(0, 0xAA, 0);
            }
        }


        /// <summary>
        /// カスタム機能の値を返す
        /// </summary>
        /// <param name="id">カスタム機能タイプ</param>
        /// <returns>64byte[16要素]</returns>
        private object getCastomFuctionValue(CFnEx id)
        {
            // Works like the other model's lookup but scans this class's eight-entry table. The
            // first match with a non-null value wins; a boxed int comes back for a one-element
            // reply and the array itself otherwise.
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id)
                {
                    if (cfn[i].value != null)
                    {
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
            // Returned both for ids missing from this table and for entries not yet filled.
            // IsMirrorUp relies on this to read 0 before any download.
            return 0;
        }

        /// <summary>
        /// カスタム機能の値があるかどうか
        /// </summary>
        /// <param name="id">カスタム機能タイプ</param>
        /// <returns>値があればtrue</returns>
        private bool isCastomFuctionValue(CFnEx id)
        {
            // True once setProperty has stored any array for the id, including a zero-length one
            // from a reply under 4 bytes.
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

        /// <summary>
        /// カメラから現在のプロパティ値をキャッシュ情報から取得する
        /// </summary>
        /// <param name="propertyID">プロパティタイプ</param>
        /// <param name="param">引数</param>
        /// <returns>プロパティの取得結果</returns>
        public override object getProperty(uint propertyID, int param)
        {
            // Answers only the custom-function property from the local table, and treats `param`
            // as the CFnEx id.
            if (propertyID == PropIdCustomFunctionEx)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);

            }
            // Every other property id goes to the base class.
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// カメラから現在のプロパティ値をキャッシュ情報に保存する
        /// </summary>
        /// <param name="propertyID">プロパティタイプ</param>
        /// <param name="param">引数</param>
        /// <param name="ptr">プロパティ設定値の先頭ポインタ</param>
        /// <param name="size">プロパティ設定のサイズ</param>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropIdCustomFunctionEx)
            {
                // Stays empty when the id is missing from the table or its entry has no label, and
                // then no event is raised.
                String access = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        // The cache array is sized from the reply, at size / 4 ints (64 bytes gives
                        // 16 elements), and sized again when a later reply differs in size.
                        if (cfn[i].value == null || cfn[i].value.Length != (size / 4)) cfn[i].value = new int[(size / 4)];
                        // Copies size / 4 whole ints; leftover bytes are ignored. A 6-byte reply,
                        // for example, stores 1 int.
                        Marshal.Copy(ptr, cfn[i].value, 0, (size / 4));
                        // Only the "highlight tone priority" and "mirrorup" entries carry labels
                        // in this table, so only they raise events.
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                        }
                        break;
                    }
                }
                // Raised after the write, so the event carries the new cached value.
                if (access != string.Empty)
                {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                // Custom-function data never reaches the base class, even when the id is not in
                // this table.
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }


        /// <summary>
        /// 指定した特殊プロパティをカメラから受信する
        /// </summary>
        /// <param name="specialProperty">特殊プロパティ</param>
        /// <returns>0:成功 0以外:エラー</returns>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                // Both table entries fetched here carry labels. A successful download of
                // "mirrorup" or "highlight tone priority" therefore raises the matching change
                // event, and the next IsMirrorUp read uses the fresh value.
                case "mirrorup":
                    return downloadSpaeicalProperty(specialProperty, PropIdCustomFunctionEx, (int)CFnEx.MIRROR_LOCKUP);
                case "highlight tone priority":
                    return downloadSpaeicalProperty(specialProperty, PropIdCustomFunctionEx, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
            }
            // Unknown keys return 0 without contacting the camera.
            return 0;
        }

        /// <summary>
        /// 指定した特殊プロパティを取得する
        /// </summary>
        /// <param name="specialProperty">特殊プロパティ</param>
        /// <returns>特殊プロパティの値</returns>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                // Fixed answers that do not depend on the cache: 1 for exposure simulation and 0
                // for aspect.
                case "Live view exposure simulation":
                    return 1;
                case "aspect":
                    return 0;
                case "highlight tone priority":
                    // Reads the cache, so the result is 0 until DownloadSpecialProperty("highlight
                    // tone priority") or a direct setProperty has stored it.
                    return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                case "expLevelInc":
                    // No download case exists for this key in this class, so it reads 0 unless
                    // setProperty was called for the entry directly.
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default:
                    // Unknown keys return null, which callers can tell apart from an unfilled
                    // entry's 0.
                    return null;
            }
        }

        /// <summary>
        /// 特殊プロパティをカメラに送信する
        /// </summary>
        /// <param name="propertyID">プロパティタイプ</param>
        /// <param name="param">引数</param>
        /// <param name="size">プロパティ設定のサイズ</param>
        /// <param name="data">プロパティ設定値</param>
        /// <returns>0:成功 0以外:エラー</returns>
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Sends the data straight to the camera. The table is not updated, so IsMirrorUp
                // keeps its old result until the value is downloaded again.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }

        /// <summary>
        /// 指定した特殊プロパティをカメラに送信する
        /// </summary>
        /// <param name="specialProperty">特殊プロパティ</param>
        /// <param name="size">プロパティ設定のサイズ</param>
        /// <param name="data">プロパティ設定値</param>
        /// <returns>0:成功 0以外:エラー</returns>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            if (specialProperty == "mirrorup")
            {
                // Only "mirrorup" is sent to the camera; any other key returns 0 and nothing is
                // sent. The size and data from the caller are forwarded unchanged.
                return uploadSpaeicalProperty(specialProperty, PropIdCustomFunctionEx, (int)CFnEx.MIRROR_LOCKUP, size, data);
            }
            return 0;
        }

        /// <summary>
        /// 特殊プロパティをカメラから取得してキャッシュ情報に保存する
        /// </summary>
        /// <returns>0:成功 0以外:エラー</returns>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            if (err == EDSDK.EDS_ERR_OK)
            {
                // The size comes first because the buffer below is allocated from it. If this call
                // fails, nothing is allocated and its error code is returned.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The buffer is exactly the size the SDK reported.
                IntPtr pData = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, pData);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // setProperty copies into the managed table and may raise the change event,
                    // all before the buffer is freed below.
                    setProperty(propertyID, param, pData, size);
                }
                // Freed whether or not the data read succeeded.
                Marshal.FreeHGlobal(pData);
            }
            // Returns the first failing EDSDK code, or OK when both calls succeeded.
            return err;
        }

        /// <summary>
        /// 特殊プロパティをカメラに送信する
        /// </summary>
        /// <param name="specialProperty">特殊プロパティ</param>
        /// <param name="propertyID">プロパティタイプ</param>
        /// <param name="param">引数</param>
        /// <param name="size">プロパティ設定のサイズ</param>
        /// <param name="data">プロパティ設定値</param>
        /// <returns>0:成功 0以外:エラー</returns>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Sends the data straight to the camera, with the same body as
                // uploadSpaeicalProperty above, and leaves the local table untouched.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }

        /// <summary>
        /// カスタム機能構造体
        /// </summary>
        private struct CustomFunction
        {
            /// <summary>
            /// The key that the lookups and setProperty match against.
            /// </summary>
            public CFnEx id;
            /// <summary>
            /// An empty string means updates to this entry raise no change event.
            /// </summary>
            public string access;
            /// <summary>
            /// Null until setProperty first stores a reply for this id.
            /// </summary>
            public int[] value;

            /// <summary>
            /// Used for entries that are cached but raise no event.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            /// <summary>
            /// The labels given through this constructor are the same strings
            /// DownloadSpecialProperty and SpecialProperty use as keys.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }

        /// <summary>
        /// サポートしているカスタム機能リスト
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]{
                new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),  // 0 露出レベル増分設定
                new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS), // 1 ISO感度設定ステップ
                new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"), // 2 ハイライト側の階調優先
                new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING), // 3 AF補助光の照射
                new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"), // 4 ミラーアップ設定
                new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON), // 5 シャッターボタン/AFボタン
                new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING), // 6 [SET]ボタン撮影時機能
                new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON), // 7 電源ON時の液晶表示
        };
    }
}
