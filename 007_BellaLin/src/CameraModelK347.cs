/*
 * Describes one camera model to the rest of the program. Most members return fixed capability
 * flags, type codes, limits and image sizes that override the CameraModel defaults. A small table
 * of custom functions holds raw values read from the camera. DownloadSpecialProperty maps a
 * special-property string to a custom-function ID, reads the size and bytes through EDSDK, and
 * passes them to setProperty. setProperty copies them into the matching table entry and, for
 * entries that carry an access name, raises a special-property-changed notification. getProperty,
 * SpecialProperty and IsMirrorUp read the table back through getCastomFuctionValue, so each value
 * reads as 0 until setProperty has stored it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
    class CameraModelK347 : CameraModel
    {
        /// <summary>
        /// One table entry. id is the key matched against the param passed to getProperty and
        /// setProperty. access is the special-property name reported when the value changes. value
        /// holds the raw ints copied from the camera and stays null until the first setProperty for
        /// this id.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;

            /// <summary>
            /// Leaves access as the empty string, which setProperty treats as "raise no event" for
            /// this entry.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                value = null;
            }

            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                value = null;
            }
        }

        /// <summary>
        /// Only IDs listed here are stored: setProperty for any other custom-function ID copies
        /// nothing and raises nothing, and reads of it return 0. Because CustomFunction is a
        /// struct, updates go through cfn[i] so they change the array element itself; changes made
        /// to a copy held in a local variable would be lost. Two entries carry access names, and
        /// these match the strings handled by DownloadSpecialProperty and SpecialProperty.
        /// </summary>
        private CustomFunction[] cfn =
        {
		    new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ),
            new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ),
		    new CustomFunction( CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority" ),
		    new CustomFunction( CFnEx.AF_ASSIST_BEAM_FIRING ),
		    new CustomFunction( CFnEx.MIRROR_LOCKUP, "mirrorup" ),
            new CustomFunction( CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON ),
            new CustomFunction( CFnEx.SET_BUTTON_WHEN_SHOOTING ),
            new CustomFunction( CFnEx.LCD_DISPLAY_WHEN_POWER_ON ),
        };

        /// <summary>
        /// Caches only a positive Web-service result. Once it is true, the property stops querying
        /// the camera; while it is false, every read queries again.
        /// </summary>
        private bool isWifiModel = false;

        #region 追加プロパティ
		/// <summary>
		/// ミラーアップ（モード）が可能である
		/// </summary>
		public override bool IsMirrorUp
		{
			// MirrorLockup_Enable〬Disableにかかわらず、通常の設定値を返す
			get { return (((int)this.getCastomFuctionValue( CFnEx.MIRROR_LOCKUP ) != 0) && (EvfOutputDevice == 0)); }
		}

		/// <summary>
		/// EU3固有機能をサポート
		/// </summary>
		public override bool IsSupportEU3
		{
			get{ return true; }
		}

		public override bool IsSupportPictureStyleAuto
		{
			get{ return true; }
		}

		public override bool IsSupportStroboSetting
		{
			get{ return true; }
		}

		public override bool IsSupportStroboWirelessSetting
		{
			get{ return false; }
		}

		public override bool IsSupportStroboBuiltinSetting
		{
			get{ return true; }
		}

		public override bool IsSupportStroboPopup
		{
			get{ return true; }
		}

		public override bool IsSupportPictureStyleDescDef
		{
			get{ return true; }
		}

		public override bool IsSupportWorldtime
		{
			get { return true; }
		}

		public override bool IsSupportRemoteSelfTimerShooting
		{
			get { return true; }
		}

		public override bool IsSupportStroboSetting2
		{
			get{ return true; }
		}

		/// <summary>
		/// EDSファイルスプリッターをサポート
		/// </summary>
		public override bool IsSupportEFS
		{
			get{ return true; }
		}

        /// <summary>
        /// Webサービス対応機種であることの判定
        /// </summary>
        public override bool IsSupportPelneZaWebServise
        {
            get
            {
                // The camera query runs only while the cached flag is still false.
                if (isWifiModel != true)
                {
                    // Two unmanaged buffers receive the call's outputs. Both are freed after the
                    // error check, so they are released whether the call succeeds or fails.
                    IntPtr pDeviceInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                    IntPtr pFunctionSupportDatatype = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    // Any error code other than EDS_ERR_OK leaves isWifiModel false, and the
                    // property returns false for this read.
                    uint err = EDSDK.EdsGetCameraSupport(Camera, 16, 0, 0, pDeviceInfo, pFunctionSupportDatatype);

                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        var res = (uint)Marshal.PtrToStructure(pDeviceInfo, typeof(uint));
                        int datatype = (int)Marshal.PtrToStructure(pFunctionSupportDatatype, typeof(int));
                        // Only a returned data type of 1 sets the cached flag; any other value
                        // leaves it false.
                        if (datatype == 1)
                        {
                            isWifiModel = true;
                        }
                    }
                    Marshal.FreeHGlobal(pDeviceInfo);
                    Marshal.FreeHGlobal(pFunctionSupportDatatype);
                }
                // Returns the cached flag, which is either set just above or left over from an
                // earlier successful check.
                return isWifiModel;
            }
        }

        /// <summary>
        /// 枠の表示中心位置
        /// </summary>
        public override Point FocusCenterPoint
        {
            get { return new Point(-1, -1); }
        }

        /// <summary>
        /// WFT機能のバージョン
        /// </summary>
        public override int TypeOfWFT
        {
            get { return 0; }
        }

        /// <summary>
        /// レリーズボタンのアクセスタイプ
        /// </summary>
        public override int TypeOfRelease
        {
            get { return 2; }
        }

        /// <summary>
        /// 動画撮影アクセスのタイプ
        /// </summary>
        public override int TypeOfMovieControl
        {
            get { return 2; }
        }

        /// <summary>
        /// 動画撮影パラメータコントロールのタイプ
        /// </summary>
        public override int TypeOfMovieParam
        {
            get { return 1; }
        }

        /// <summary>
        /// 動画撮影状態フレームのタイプ
        /// </summary>
        public override int TypeOfMovieFrame
        {
            get { return 1; }
        }

        /// <summary>
        /// LV表示タイプ選択 0:無し、2:選択可能
        /// </summary>
        public override int TypeOfViewTypeSelect
        {
            get { return 2; }
        }

        /// <summary>
        /// ライブビューの拡大フレームのタイプ
        /// </summary>
        public override int TypeOfZoomRect
        {
            get { return 1; }
        }

        /// <summary>
        /// 撮影モード表示文字アイコンのタイプ
        /// </summary>
        public override int TypeOfAEModeIcon
        {
            get { return 1; }
        }

        /// <summary>
		/// AFスタート X座標
		/// 一回のAF処理で移動できる最大距離
		/// </summary>
		public override int EvfZoomStepX
		{
			get { return 64; }
		}

		/// <summary>
		/// AFスタート Y座標
		/// 一回のAF処理で移動できる最大距離
		/// </summary>
		public override int EvfZoomStepY
		{
			get { return 64; }
		}

		/// <summary>
		/// ダイレクトトランスファーをサポート
		/// </summary>
		public override bool IsSupportDirectTransder
		{
			get { return false; }
		}

		/// <summary>
		/// 動画を撮影できる機種であることの判定
		/// </summary>
		public override bool IsSupportMovie
		{
			get { return true; }
		}

		/// <summary>
		/// 動画撮影-仮想的な実動画撮影アクセス方法をサポート
		/// </summary>
		public override bool IsSupportVirtualMovieCtrl
		{
			get { return true; }
		}

		/// <summary>
		/// ライブ中のアスペクトサイズ変更がサポート
		/// </summary>
		public override bool IsSupportAspect
		{
			get { return true; }
		}

		/// <summary>
		/// バルブ撮影をサポート
		/// </summary>
		public override bool IsSupportBulb
		{
			get { return true; }
		}

		/// <summary>
		/// ユニバーサルファームウェア Ver.1.0 の初期化でブザーをならす
		/// </summary>
		public override bool IsSupportEU1
		{
			get { return false; }
		}

		/// <summary>
		/// カメラホワイトバランスタブに「画像モードLV中の自動フリッカーオフの設定」追加
		/// </summary>
		public override bool IsSupportImageModeLvAutoOff
		{
			get { return false; }
		}

		/// <summary>
		/// 著作権情報の取得方式
		/// </summary>
		public override int TypeOfCopyright
		{
			get { return 2; }
		}

		/// <summary>
		/// アスペクト情報の取得方式
		/// </summary>
		public override int TypeOfAspectData
		{
			get { return 1; }
		}

		/// <summary>
		/// [動画撮影-動画ファインダー表示中に撮れます]情報の取得方式
		/// </summary>
		public override int TypeOfPhotoInMovieFailerMsg
		{
			get { return 1; }
		}

		/// <summary>
		/// ユーザー定義ピクチャースタイル関連情報の取得方式
		/// </summary>
		public override int TypeOfUserDefautPictureStyle
		{
			get { return 1; }
		}

		/// <summary>
		/// ヒストグラム情報の取得方式
		/// </summary>
		public override int TypeOfHistogram
		{
			get { return 1; }
		}

		/// <summary>
		/// ライブビューアスペクト対応情報の取得方式
		/// </summary>
		public override int TypeOfMultiAspectLvImage
		{
			get { return 1; }
		}

		/// <summary>
		/// EvfAF情報文字列の取得方式
		/// </summary>
		public override int TypeOfEvfAFString
		{
			get { return 1; }
		}

		/// <summary>
		/// 水準器取得機能方式
		/// </summary>
		public override int TypeOfLevel
		{
			get { return 1; }
		}

		/// <summary>
		/// Tv/Av測光をサポート
		/// </summary>
		public override bool IsSupportMeteringTvAv
		{
			get { return true; }
		}

        public override bool IsExposureComp2Step
        {
            get { return false; }
        }

        /// <summary>
        /// マイメニューをサポート
        /// </summary>
        public override bool IsSupportMyMenu
        {
            get { return false; }
        }

        /// <summary>
        /// 現像パラメータ関連をサポート
        /// </summary>
        public override bool IsSupportDevelopParam
        {
            get { return false; }
        }

        /// <summary>
        /// ピクチャースタイルをサポート
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            get { return true; }
        }

        /// <summary>
        /// カスタムWBをサポート
        /// </summary>
        public override bool IsSupportCustomWB
        {
            get { return false; }
        }

        /// <summary>
        /// カラーマトリックスをサポート
        /// </summary>
        public override bool IsSupportColorMatrix
        {
            get { return false; }
        }

        /// <summary>
        /// JPEG圧縮率をサポート
        /// </summary>
        public override bool IsSupportJpegQuality
        {
            get { return false; }
        }

        /// <summary>
        /// WBシフトをサポート
        /// </summary>
        public override bool IsSupportWhiteBalanceShift
        {
            get { return true; }
        }

        /// <summary>
        /// 手動WB(D4=ColorTemp)をサポート
        /// </summary>
        public override bool IsSupportManualWhiteBalance
        {
            get { return true; }
        }

        /// <summary>
        /// ドライブモードアイコン・低速をサポート
        /// </summary>
        public override bool IsDriveModeLowIcon
        {
            get { return false; }
        }

        /// <summary>
        /// セルフタイマーアイコンインデックス
        /// </summary>
        public override int selfTimerIconIndex
        {
            get { return 4; }
        }

        /// <summary>
        /// オーナー情報をサポート
        /// </summary>
        public override bool IsSupportOwnerName
        {
            get { return true; }
        }

        /// <summary>
        /// 日時情報をサポート
        /// </summary>
        public override bool IsSupportDateTime
        {
            get { return true; }
        }

        /// <summary>
        /// フォーマットをサポート
        /// </summary>
        public override bool IsSupportFormatCard
        {
            get { return false; }
        }

        /// <summary>
        /// 個人機能をサポート
        /// </summary>
        public override bool IsSupportPersonalFunction
        {
            get { return false; }
        }

        /// <summary>
		/// ライブビュー表示をサポート
		/// </summary>
		public override bool IsSupportLiveView
		{
			get { return true; }
		}

        /// <summary>
        /// レンズ補正をサポート
        /// </summary>
        public override bool IsSupportLensAdjust
        {
            get { return true; }
        }

        /// <summary>
        /// 本体ファームウェアをサポート
        /// </summary>
        public override bool IsSupportFirmwareVersion
        {
            get { return true; }
        }

        /// <summary>
        /// キャプション転送をサポート
        /// </summary>
        public override bool IsSupportTransferCaption
        {
            get { return false; }
        }

        /// <summary>
        /// AEBをサポート
        /// </summary>
        public override bool IsSupportAEB
        {
            get { return true; }
        }

        /// <summary>
        /// AFモードをサポート
        /// </summary>
        public override bool IsSupportAfExecuteMode
        {
            get { return true; }
        }

        /// <summary>
        /// ミラーアップのEVF時設定をサポート
        /// </summary>
        public override bool IsSupportMirrorUpSetting
        {
            get { return true; }
        }

        /// <summary>
        /// 画像モードLV設定をサポート
        /// </summary>
        public override bool IsSupportImageModeLvSetting
        {
            get { return true; }
        }

        /// <summary>
        /// 部分ダウンロード拡張をサポート
        /// </summary>
        public override bool IsSupportPartialDownloadEx
        {
            get { return true; }
        }

        /// <summary>
        /// 空き自動LockEXTをサポート
        /// </summary>
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get { return true; }
        }

        /// <summary>
        /// 露出シミュレーションダイアログをサポート
        /// </summary>
        public override bool IsSupportSelectExpSim
        {
            get { return false; }
        }

        /// <summary>
        /// 簡単撮影をサポート
        /// </summary>
        public override bool IsSupportBasicPlusFunction
        {
            get { return true; }
        }

        /// <summary>
        /// 動画終了同期をサポート
        /// </summary>
        public override bool IsSupportSyncEndLiveView
        {
            get { return true; }
        }

        /// <summary>
        /// レイティングをサポート
        /// </summary>
        public override bool IsSupportRating
        {
            get { return true; }
        }

        /// <summary>
        /// Disp_Infoをサポート
        /// </summary>
        public override bool IsSupportDispInfo
        {
            get { return true; }
        }

        /// <summary>
        /// 音量をサポート
        /// </summary>
        public override bool IsSupportAudioLevel
        {
            get { return true; }
        }

        /// <summary>
        /// ドラマティックトーンをサポート
        /// </summary>
        public override bool IsSupportHDRSetting
        {
            get { return false; }
        }

        /// <summary>
        /// 水準器（ライブフェイス）をサポート
        /// </summary>
        public override bool IsSupportRollingPitchingLevel
        {
            get { return true; }
        }

        /// <summary>
        /// BGM設定をサポート
        /// </summary>
        public override bool IsSupportBGM
        {
            get { return true; }
        }

        /// <summary>
        /// LV中測光モードをサポート
        /// </summary>
        public override bool IsSupportLvMeteringModeSetting
        {
            get { return true; }
        }

        /// <summary>
        /// コンティニュアスAFをサポート
        /// </summary>
        public override bool IsSupportCotinusAF
        {
            get { return true; }
        }

        /// <summary>
        /// 動画サーボAFをサポート
        /// </summary>
        public override bool IsSupportMovieServoAF
        {
            get { return true; }
        }

        /// <summary>
        /// NDフィルターをサポート
        /// </summary>
        public override bool IsSupportAttenuator
        {
            get { return true; }
        }

        /// <summary>
        /// TVAF測距枠複数選択をサポート
        /// </summary>
        public override bool IsSupportMultiTvAF
        {
            get { return true; }
        }

        /// <summary>
        /// カメラサポートチェックをサポート
        /// </summary>
        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }

        /// <summary>
        /// 動画中静止画やLV中静止画をサポート
        /// </summary>
        public override bool IsSupportPhotoInMovie
        {
            get { return true; }
        }
        #endregion

        #region オーバーライド

        /// <summary>
        /// ブラケットの最大値は3
        /// </summary>
        public override uint MaxBracketValue
        {
			get { return 3; }
		}

		/// <summary>
		/// 日時設定 最大値
		/// </summary>
		public override DateTime MaxDate
		{
			get { return new DateTime(2050, 12, 31, 23, 59, 59); }
		}

		/// <summary>
		/// 日時設定 最小値
		/// </summary>
		public override DateTime MinDate
		{
			get { return new DateTime(2015, 1, 1, 0, 0, 0); }
		}

		/// <summary>
		/// バッテリー残量の段階分の数分の値を返す。値はアイコンの配列数分になる。
		/// </summary>
		public override int BatterySegment
		{
			get { return 3; }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size LargeJpegSize
		{
			// The sizes with nonzero values here keep a 3:2 shape: 6000/4000, 3984/2656 and
			// 2976/1984 each equal 1.5. RAW uses the same 6000 by 4000 as large JPEG.
			get { return new Size(6000, 4000); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size MiddleJpegSize
		{
			get { return new Size(3984, 2656); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size Middle1JpegSize
		{
			get { return new Size(0, 0); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size Middle2JpegSize
		{
			get { return new Size(0, 0); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size SmallJpegSize
		{
			get { return new Size(2976, 1984); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size RawSize
		{
			get { return new Size(6000, 4000); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size SmallRawSize
		{
			get { return new Size(0, 0); }
		}

		/// <summary>
		/// ISO感度 低側基本数値
		/// </summary>
		public override uint IsoValueL
		{
			get { return 64; }
		}

		/// <summary>
		/// ISO感度 高側基本数値
		/// </summary>
		public override uint IsoValueH
		{
			get { return 136; }
		}

		/// <summary>
		/// 動画特殊撮影の緑枠の色
		/// </summary>
		public override Color colorJustFocusQuickAf
		{
			// Color.FromArgb with three arguments gives an opaque color with red 0x00, green 0xaa
			// and blue 0x00.
			get { return Color.FromArgb( 0x00, 0xaa, 0x00 ); }
		}
		#endregion

		#region カスタムファンクション
		/// <summary>
		/// Finds the entry by a linear search over cfn. It returns a boxed int when exactly one int
		/// was stored, the whole int[] when more were stored, and 0 when the ID is not listed or
		/// has not been set. Example: after a 4-byte set it returns value[0]; after an 8-byte set
		/// it returns a two-element array. Callers that cast the result to int, such as IsMirrorUp,
		/// therefore rely on the camera sending a single int for that ID.
		/// </summary>
		private object getCastomFuctionValue( CFnEx id )
		{
			for( int i = 0; i < cfn.Length; i++ ){
				if( cfn[i].id == id ){
					if( cfn[i].value != null ){
						if( cfn[i].value.Length == 1 ){ return cfn[i].value[0]; }
						else{ return cfn[i].value; }
					}else{ break; }
				}
			}
			return 0;
		}
		/// <summary>
		/// Reports whether setProperty has stored a value for the ID. It scans the whole table, but
		/// because IDs in cfn are distinct, at most one entry can match.
		/// </summary>
		private bool isCastomFuctionValue( CFnEx id )
		{
			for( int i = 0; i < cfn.Length; i++ ){
				if( cfn[i].id == id ){
					if( cfn[i].value != null ){
						return true;
					}
				}
			}
			return false;
		}
		#endregion

		#region モデルプロパティ取得・設定
		/// <summary>
		/// モデル固有プロパティを取得する
		/// </summary>
		/// <param name="propertyID">プロパティID</param>
		/// <param name="param">パラメータ</param>
		/// <returns>プロパティ値</returns>
		public override object getProperty( uint propertyID, int param )
		{
			// Only CUSTOM_FUNC is answered here, with param read as a CFnEx ID. Every other
			// property ID is passed unchanged to the base class.
			switch( propertyID ){
				//カスタムファンクション
				case ModelProperty.CUSTOM_FUNC:
				{
					CFnEx id = (CFnEx)param;
					return getCastomFuctionValue( id );
				}
				default:
					break;
			}
			return base.getProperty( propertyID, param );
		}

		/// <summary>
		/// モデル固有プロパティを設定する
		/// </summary>
		/// <param name="propertyID">プロパティID</param>
		/// <param name="param">パラメータ</param>
		/// <param name="ptr">設定する値</param>
		/// <param name="size">設定する値のサイズ</param>
		public override void setProperty( uint propertyID, int param, IntPtr ptr, int size )
		{
			// CUSTOM_FUNC is handled entirely here and returns without reaching the base class;
			// all other property IDs fall through to base.setProperty.
			switch( propertyID ){
				//カスタムファンクション
				case ModelProperty.CUSTOM_FUNC:
					//アクセスを登録
					string access = string.Empty;
					// param carries the custom-function ID, the same way getProperty reads it.
					CFnEx id = (CFnEx)param;
					for( int i = 0; i < cfn.Length; i++ ){
						if( cfn[i].id == id ){
							// The array is sized on first receipt and again whenever the size
							// changes. Example: size 8 gives two ints.
							if( cfn[i].value == null || cfn[i].value.Length != size / sizeof(int) ){ cfn[i].value = new int[size / sizeof(int)]; }
							// Copies size / 4 ints out of the unmanaged buffer. Trailing bytes of
							// a size not divisible by 4 are dropped. A size under 4 stores an
							// empty array, which getCastomFuctionValue then returns as an array
							// rather than an int.
							Marshal.Copy( ptr, cfn[i].value, 0, size / sizeof(int) );
							// An empty access name means the entry is stored silently and no event
							// is raised.
							if( cfn[i].access != "" ){
								access = cfn[i].access;
							}
							// IDs in cfn are distinct, so the search stops at the first match.
							break;
						}
					}
					//イベント发生
					if( access != string.Empty ){
						// The event value is read back through getProperty after the table has
						// been updated. Listeners therefore receive the same int or int[] form
						// that other readers see, together with the original byte size.
						notifySpecialPropertyChanged( new SpecialPropertyChangedEventArgs( access, size, getProperty( propertyID, param ) ) );
					}
					return;
				default:
					break;
			}
			base.setProperty( propertyID, param, ptr, size );
		}
		#endregion

		#region 特殊な処理が必要なプロパティ アクセス
		/// <summary>
		/// 特殊プロパティをダウンロードする
		/// </summary>
		/// <param name="specialProperty">特殊プロパティ文字列</param>
		/// <returns>返答</returns>
		public override uint DownloadSpecialProperty( string specialProperty )
		{
			// Only "mirrorup" and "highlight tone priority" trigger a camera read. Any other
			// string returns EDS_ERR_OK without contacting the camera.
			switch( specialProperty ){
				case "mirrorup":
					return downloadSpaeicalProperty( specialProperty, ModelProperty.CUSTOM_FUNC, (int)CFnEx.MIRROR_LOCKUP );
				case "highlight tone priority":
					return downloadSpaeicalProperty( specialProperty, ModelProperty.CUSTOM_FUNC, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY );
				default:
					return EDSDK.EDS_ERR_OK;
			}
		}

		/// <summary>
		/// 特殊プロパティを返す
		/// </summary>
		/// <param name="specialProperty">特殊プロパティ文字列</param>
		/// <returns>値</returns>
		public override object SpecialProperty( string specialProperty )
		{
			// Answers from fixed values or the cached table only, so nothing here contacts the
			// camera. The custom-function cases show the last stored value, or 0 before any store.
			// "expLevelInc" is not one of the strings DownloadSpecialProperty reads. Unknown
			// strings return null.
			switch( specialProperty ){
				//Live view exposure simulation
				case "Live view exposure simulation":
					return 1; //常に
				case "aspect":
					return 0; //アスペクトはライブビュー初動時の取得 ここでは取れない
				//ハイライト優先
				case "highlight tone priority":
					return this.getCastomFuctionValue( CFnEx.HIGHLIGHT_TONE_PRIORITY );
				case "mirrorup":
					return this.getCastomFuctionValue( CFnEx.MIRROR_LOCKUP );
				//1/3段ステップ
				case "expLevelInc":
					return this.getCastomFuctionValue( CFnEx.EXPOSURE_LEVEL_INCREMENTS );
				default:
					return null;
			}
		}

		/// <summary>
		/// 特殊プロパティアップロード
		/// </summary>
		private uint uploadSpaeicalProperty( string specialProperty, uint propertyID, int param, int size, object data )
		{
			// err starts as EDS_ERR_OK, so the guard below always passes, and the method returns
			// whatever EdsSetPropertyData reports.
			uint err = EDSDK.EDS_ERR_OK;

			if( EDSDK.EDS_ERR_OK == err ){
				// Writes directly to the camera without touching the cached cfn entry. Readers
				// keep seeing the old value until it is downloaded again through setProperty.
				err = EDSDK.EdsSetPropertyData( this.Camera, propertyID, param, size, data );
			}

			return err;
		}

		/// <summary>
		/// アップロード
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="size"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		public override uint UploadSpecialProperty( string specialProperty, int size, object data )
		{
			// Only "mirrorup" is written to the camera. Any other name returns EDS_ERR_OK without
			// a write.
			switch( specialProperty ){
			case "mirrorup":
				return uploadSpaeicalProperty( specialProperty, ModelProperty.CUSTOM_FUNC, (int)CFnEx.MIRROR_LOCKUP, size, data );
			default:
				break;
			}

			return EDSDK.EDS_ERR_OK;
		}

		/// <summary>
		/// ダウンロード
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="propertyID"></param>
		/// <param name="param"></param>
		/// <returns></returns>
		private uint downloadSpaeicalProperty( string specialProperty, uint propertyID, int param )
		{
			// Reads a property in two calls: first its size, then its bytes into a buffer of
			// exactly that size. The bytes are then routed through setProperty, so caching and
			// change events follow the same path as any other custom-function update.
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			if( err == EDSDK.EDS_ERR_OK ){
				// If the size query fails, no buffer is allocated and that error code is returned
				// unchanged.
				err = EDSDK.EdsGetPropertySize( this.Camera, propertyID, param, out type, out size );
			}

			if( EDSDK.EDS_ERR_OK == err ){
				// The buffer lives only for this block. setProperty copies the ints out of it
				// before it is freed, so nothing downstream can keep hold of the pointer.
				IntPtr data = Marshal.AllocHGlobal( size );
				err = EDSDK.EdsGetPropertyData( this.Camera, propertyID, param, size, data );
				if( EDSDK.EDS_ERR_OK == err ){
					// setProperty runs only after a successful data read, and it may raise the
					// special-property-changed event before this method returns.
					setProperty( propertyID, param, data, size );
				}
				System.Runtime.InteropServices.Marshal.FreeHGlobal( data );
			}

			// Returns the first failing EDSDK code, from either the size call or the data call, or
			// EDS_ERR_OK when both succeed.
			return err;
		}

		/// <summary>
		/// アップロード
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="propertyID"></param>
		/// <param name="param"></param>
		/// <returns></returns>
		private uint uploadSpecialProperty( string specialProperty, uint propertyID, int param, int size, object data)
		{
			// Follows the same steps as uploadSpaeicalProperty: a direct EdsSetPropertyData call
			// whose error code is returned, with the cfn table left unchanged.
			uint err = EDSDK.EDS_ERR_OK;

			if( EDSDK.EDS_ERR_OK == err ){
				err = EDSDK.EdsSetPropertyData( this.Camera, propertyID, param, size, data);
			}

			return err;
		}

		#endregion
    }
}
