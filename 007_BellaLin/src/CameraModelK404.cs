using System;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Capability table for a second camera model, with its own custom function cache and the same
	/// get and set flow.
	/// </summary>
	class CameraModelK404 : CameraModel
	{
		private struct CustomFunction
		{
			public CFnEx id;
			public string access;
			public int[] value;

			public CustomFunction( CFnEx id )
			{
				this.id = id;
				this.access = "";
				value = null;
			}

			public CustomFunction( CFnEx id, string access )
			{
				this.id = id;
				this.access = access;
				value = null;
			}
		}

        /// <summary>
        /// Only these ids are cached. The access names must match the case labels in
        /// DownloadSpecialProperty and SpecialProperty to get change events.
        /// </summary>
        private CustomFunction[] cfn =
        {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE),
            new CustomFunction(CFnEx.LONG_EXP_NOISE_REDUCTION),
            new CustomFunction(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION),
            new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON ),
			new CustomFunction( CFnEx.SET_BUTTON_WHEN_SHOOTING ),
			new CustomFunction( CFnEx.LCD_DISPLAY_WHEN_POWER_ON ),
			new CustomFunction( CFnEx.ADD_ORIGINAL_DECISION_DATA )
		};

        #region 追加プロパティ
        /// <summary>
        /// EU3固有機能をサポート
        /// </summary>
        public override bool IsSupportEU3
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
        /// Webサービス対応
        /// </summary>
        public override bool IsSupportPelneZaWebServise
        {
            // Defers to the base class IsSupportWebServise instead of querying the camera itself.
            get { return IsSupportWebServise; }
        }
        /// <summary>
        /// ミラーアップ（モード）が可能である
        /// </summary>
        public override bool IsMirrorUp
        {
            // MirrorLockup_Enable〬Disableにかかわらず、通常の設定値を返す
            get { return (((int)this.getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && (EvfOutputDevice == 0)); }
        }

        /// <summary>
        /// EU3 ピクチャースタイルAUTO対応
        /// </summary>
        public override bool IsSupportPictureStyleAuto
        {
            get { return true; }
        }

        /// <summary>
        /// EU3 ストロボ設定
        /// </summary>
        public override bool IsSupportStroboSetting
        {
            get { return true; }
        }

        /// <summary>
        /// EU3 ストロボ設定 ワイヤレス対応
        /// </summary>
        public override bool IsSupportStroboWirelessSetting
        {
            get { return false; }
        }

        /// <summary>
        /// EU3 ストロボ設定 ポップアップ対応
        /// </summary>
        public override bool IsSupportStroboPopup
        {
            get { return true; }
        }

        /// <summary>
        /// EU3 ピクチャースタイル詳細設定 デフォルト対応
        /// </summary>
        public override bool IsSupportPictureStyleDescDef
        {
            get { return true; }
        }

        /// <summary>
		/// 枠の表示中心位置
		/// </summary>
		public override Point FocusCenterPoint
		{
			get { return new Point( -1, -1 ); }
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
		/// 著作権情報の取得方式
		/// </summary>
		public override int TypeOfCopyright
		{
			get { return 2; }
		}

		/// <summary>
		/// 動画撮影アクセスのタイプ
		/// </summary>
		public override int TypeOfMovieControl
		{
			get { return 1; }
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
		/// BGM設定をサポート
		/// </summary>
		public override bool IsSupportBGM
		{
			get { return true; }
		}

		/// <summary>
		/// 撮影モード表示文字アイコンのタイプ
		/// </summary>
		public override int TypeOfAEModeIcon
		{
			get { return 1; }
		}

		/// <summary>
		/// WBオート種類 0:無し、1:アイコンのみ、2:オート/冷光を制御有り
		/// </summary>
		public override int TypeOfWB_AutoKind
		{
			get { return 1; }
		}

		/// <summary>
		/// AFスタート X座標
		/// 一回のAF処理で移動できる最大距離
		/// </summary>
		public override int EvfZoomStepX
		{
			get { return 68; }
		}

		/// <summary>
		/// AFスタート Y座標
		/// 一回のAF処理で移動できる最大距離
		/// </summary>
		public override int EvfZoomStepY
		{
			get { return 70; }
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
		/// 動画AEモードをサポート
		/// </summary>
		public override bool IsSupportAEModeMovie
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
		/// EvfAF情報文字列の取得方式
		/// </summary>
		public override int TypeOfEvfAFString
		{
			get { return 2; }
		}

		/// <summary>
		/// カメラホワイトバランスタブに「画像モードLV中の自動フリッカーオフの設定」追加
		/// </summary>
		public override bool IsSupportImageModeLvAutoOff
		{
			get { return false; }
		}

		/// <summary>
		/// Tv/Av測光をサポート
		/// </summary>
		public override bool IsSupportMeteringTvAv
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
		/// Dプラスをサポート
		/// </summary>
		public override bool IsDPlus
		{
			get { return true; }
		}

		/// <summary>
		/// 露出補正ファインダー内表示が1/2段ステップ
		/// </summary>
		public override bool IsExposureComp2Step
		{
			get { return true; }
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
		/// 本体ファームウェアをサポート
		/// </summary>
		public override bool IsSupportFirmwareVersion
		{
			get { return true; }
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
			get { return false; }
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
        /// ワールドタイムをサポート
        /// </summary>
        public override bool IsSupportWorldtime
        {
            get { return true; }
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// ブラケットの最大値は2
        /// </summary>
        public override uint MaxBracketValue
		{
			get{ return 2; }
		}

		/// <summary>
		/// 日時設定 最大値
		/// </summary>
		public override DateTime MaxDate
		{
			get { return new DateTime( 2050, 12, 31, 23, 59, 59 ); }
		}

		/// <summary>
		/// 日時設定 最小値
		/// </summary>
		public override DateTime MinDate
		{
			get { return new DateTime( 2016, 1, 1, 0, 0, 0 ); }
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
			get { return new Size( 5184, 3456 ); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size MiddleJpegSize
		{
			get { return new Size( 3456, 2304 ); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size Middle1JpegSize
		{
			get { return new Size( 0, 0 ); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size Middle2JpegSize
		{
			get { return new Size( 0, 0 ); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size SmallJpegSize
		{
			get { return new Size( 2592, 1728 ); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size RawSize
		{
			get { return new Size( 5184, 3456 ); }
		}

		/// <summary>
		/// 画像換算サイズの例
		/// </summary>
		public override Size SmallRawSize
		{
			get { return new Size( 0, 0 ); }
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
			get { return 128; }
		}

		/// <summary>
		/// 動画特殊撮影の緑枠の色
		/// </summary>
		public override Color colorJustFocusQuickAf
		{
			get { return Color.FromArgb( 0x00, 0xaa, 0x00 ); }
		}

		#endregion

		#region 特殊な処理が必要なプロパティ アクセス
		/// <summary>
		/// 特殊プロパティを返す
		/// </summary>
		/// <param name="specialProperty">特殊プロパティ文字列</param>
		/// <returns>値</returns>
		public override object SpecialProperty( string specialProperty )
		{
			// Values come only from the cache; this model has no "expLevelInc" case, so that name
			// returns null.
			switch( specialProperty ){
				case "Live view exposure simulation":
					return 1;//常に
				case "aspect":
					return 0;//アスペクトはライブビュー初動時の取得 ここでは取れない
				case "highlight tone priority":
					return this.getCastomFuctionValue( CFnEx.HIGHLIGHT_TONE_PRIORITY );
				default:
					return null;
			}
		}
		#endregion

		#region タッチ対応フラグ
		/// <summary>
		/// ライブビュー中のタッチ操作を使ったAF点の移動がサポート
		/// </summary>
		public override bool IsSupportTouchAfPositionInLiveFace
		{
			get { return false; }
		}
		#endregion

		#region カスタムファンクション
		/// <summary>
		/// アスペクト比情報記録(K404のみ)
		/// </summary>
		public int CFn_AddAaspectRatioInformation
		{
			//アスペクトはライブビュー初動時の取得
			get { return 0; }
		}

		/// <summary>
		/// ミラーアップ
		/// </summary>
		public int CFn_MirrorLockup
		{
			// The cast throws if the camera sent more than one value, since getCastomFuctionValue
			// then returns an array.
			get { return (int)this.getCastomFuctionValue( CFnEx.MIRROR_LOCKUP ); }
		}

		/// <summary>
		/// 高感度撮影時のノイズ低減
		/// </summary>
		public int CFn_HighIsoSpeedNoiseReduction
		{
			get { return (int)this.getCastomFuctionValue( CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION ); }
		}

		/// <summary>
		/// Returns the single int, the whole array for multi-value data, or 0 when the id is
		/// unknown or not yet received.
		/// </summary>
		private object getCastomFuctionValue( CFnEx id )
		{
			for( int i = 0; i < cfn.Length; i++ ){
				if( cfn[i].id == id ){
					// A null value means nothing has been received for this id, so the search
					// stops and returns 0.
					if( cfn[i].value != null ){
						if( cfn[i].value.Length == 1 ){ return cfn[i].value[0]; }
						else{ return cfn[i].value; }
					}else{ break; }
				}
			}
			return 0;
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
			// For custom functions, param carries the CFnEx id; everything else is handled by the
			// base class.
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
			switch( propertyID ){
				//カスタムファンクション
				case ModelProperty.CUSTOM_FUNC:
					//アクセスを登録
					string access = string.Empty;
					CFnEx id = (CFnEx)param;
					for( int i = 0; i < cfn.Length; i++ ){
						if( cfn[i].id == id ){
							// The array is sized from the size received, again whenever it
							// changes. Example: size 4 gives one int.
							if( cfn[i].value == null || cfn[i].value.Length != size / sizeof(int) ){ cfn[i].value = new int[size / sizeof(int)]; }
							Marshal.Copy( ptr, cfn[i].value, 0, size / sizeof(int) );
							if( cfn[i].access != "" ){
								access = cfn[i].access;
							}
							break;
						}
					}
					//イベント发生
					if( access != string.Empty ){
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
			// Each name maps to one custom function read from the camera; unknown names return
			// success without a read.
			switch( specialProperty ){
				case "Live view exposure simulation":
					// This name loads the SET_BUTTON_WHEN_SHOOTING entry, but that entry has no
					// access name, so no change event follows the read.
					return downloadSpaeicalProperty( specialProperty, ModelProperty.CUSTOM_FUNC, (int)CFnEx.SET_BUTTON_WHEN_SHOOTING );
				case "mirrorup":
					return downloadSpaeicalProperty( specialProperty, ModelProperty.CUSTOM_FUNC, (int)CFnEx.MIRROR_LOCKUP );
				case "highlight tone priority":
					return downloadSpaeicalProperty( specialProperty, ModelProperty.CUSTOM_FUNC, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY );
				default:
					return EDSDK.EDS_ERR_OK;
			}
		}

		/// <summary>
		/// 特殊プロパティアクセスダウンロード
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="propertyID"></param>
		/// <param name="param"></param>
		/// <returns></returns>
		private uint downloadSpaeicalProperty( string specialProperty, uint propertyID, int param )
		{
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			if( err == EDSDK.EDS_ERR_OK ){
				err = EDSDK.EdsGetPropertySize( this.Camera, propertyID, param, out type, out size );
			}

			if( EDSDK.EDS_ERR_OK == err ){
				// The buffer uses the size reported just before, and it is freed whether or not
				// the data read succeeds.
				IntPtr data = Marshal.AllocHGlobal( size );
				err = EDSDK.EdsGetPropertyData( this.Camera, propertyID, param, size, data );
				if( EDSDK.EDS_ERR_OK == err ){
					setProperty( propertyID, param, data, size );
				}
				System.Runtime.InteropServices.Marshal.FreeHGlobal( data );
			}

			return err;
		}

		/// <summary>
		/// 特殊プロパティアップロード
		/// </summary>
		private uint uploadSpaeicalProperty( string specialProperty, uint propertyID, int param, int size, object data )
		{
			uint err = EDSDK.EDS_ERR_OK;

			if( EDSDK.EDS_ERR_OK == err ){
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
			// Only "mirrorup" is written to the camera; other names return success without a
			// write.
			switch( specialProperty ){
			case "mirrorup":
				return uploadSpaeicalProperty( specialProperty, ModelProperty.CUSTOM_FUNC, (int)CFnEx.MIRROR_LOCKUP, size, data );
			default:
				break;
			}

			return EDSDK.EDS_ERR_OK;
		}

		#endregion

	}
}
