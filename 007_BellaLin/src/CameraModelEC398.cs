using System;
using System.Drawing;
using System.Runtime.InteropServices;		// Marshal対応

using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// カメラ情報
	/// </summary>
	class CameraModelEC398 : CameraModel
	{
		//--------------------------------------------------------------
		//		Public プロパティ
		//--------------------------------------------------------------
		#region Publicプロパティ
		/// <summary>
		/// PelneZaWebSerivice対応カメラ
		/// </summary>
		public override bool IsSupportPelneZaWebServise
		{
			get { return (false); }
		}

		/// <summary>
		/// EU3対応カメラ
		/// </summary>
		public override bool IsSupportEU3
		{
			get { return (true); }
		}

		/// <summary>
		/// 最小日時
		/// </summary>
		public override DateTime MinDate
		{
			// Together with MaxDate, this bounds the dates handled for this model: 2016-01-01
			// 00:00:00 through 2050-12-31 23:59:59.
			get { return new DateTime(2016, 01, 01, 0, 0, 0); }
		}

		/// <summary>
		/// カメラファームアップ対応の有無
		/// </summary>
		public override bool IsSupportFirmup
		{
			get { return (false); }
		}

		/// <summary>
		/// カメラ時間の同期機能対応の有無
		/// </summary>
		public override bool IsSupportTimeSetting
		{
			get { return (false); }
		}

		/// <summary>
		/// ミラーアップの撮影対応
		/// </summary>
		public override bool IsMirrorUp
		{
			// True only when the cached mirror lockup value is nonzero and EvfOutputDevice is 0.
			// Until that function has been read from the camera, the cached lookup returns 0, so
			// this stays false.
			get { return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0 && EvfOutputDevice == 0); }
		}
		/// <summary>
		/// 遠隔撮影対応の有無
		/// </summary>
		public override bool IsSupportRemoteShooting
		{
			get { return (false); }
		}

		/// <summary>
		/// ピクチャースタイルの[オート]対応
		/// </summary>
		public override bool IsSupportPictureStyleAuto
		{
			get { return (true); }
		}

		/// <summary>
		/// 外部ストロボ撮影時設定メニュー対応
		/// </summary>
		public override bool IsSupportStroboSetting
		{
			get { return (true); }
		}
		/// <summary>
		/// 外部ストロボ撮影時の設定の無線設定含有フラグ
		/// </summary>
		public override bool IsSupportStroboWirelessSetting
		{
			get
			{
				return (false);
			}
		}
		/// <summary>
		/// 外部ストロボ撮影時の設定の内蔵フラッシュ設定含有フラグ
		/// </summary>
		public override bool IsSupportStroboBuiltinSetting
		{
			get
			{
				return (true);
			}
		}
		/// <summary>
		/// 外部ストロボ撮影時の設定のストロボポップアップ設定含有フラグ
		/// </summary>
		public override bool IsSupportStroboPopup
		{
			get
			{
				return (true);
			}
		}

		/// <summary>
		/// ピクチャースタイルの[(使用しない)]対応
		/// </summary>
		public override bool IsSupportPictureStyleDescDef
		{
			get { return (true); }
		}

		/// <summary>
		/// ワールドタイム対応の有無
		/// </summary>
		public override bool IsSupportWorldtime
		{
			get { return (true); }
		}
		/// <summary>
		/// リモートによるセルフタイマー撮影の可否
		/// </summary>
		public override bool IsSupportRemoteSelfTimerShooting
		{
			get { return (true); }
		}
		/// <summary>
		/// 外部ストロボ撮影時設定メニュー対応
		/// </summary>
		public override bool IsSupportStroboSetting2
		{
			get { return (true); }
		}
		/// <summary>
		/// EFS撮影の可否
		/// </summary>
		public override bool IsSupportEFS
		{
			get { return (true); }
		}

		public override System.Drawing.Point FocusCenterPoint
		{
			get { return new System.Drawing.Point(-1, -1); }
		}

		/// <summary>
		/// [無線設定]リモート撮影設定サポートの有無
		/// </summary>
		public override int TypeOfWFT
		{
			get { return 0; }
		}
		/// <summary>
		/// リリースタイプ
		/// </summary>
		public override int TypeOfRelease
		{
			get { return 2; }
		}

		/// <summary>
		/// 動画撮影のタイプ
		/// </summary>
		public override int TypeOfMovieControl
		{
			get { return 2; }
		}
		/// <summary>
		/// 動画撮影のパラメータ－タイプ
		/// </summary>
		public override int TypeOfMovieParam
		{
			get { return 1; }
		}
		/// <summary>
		/// 動画撮影のフレーム操作タイプ
		/// </summary>
		public override int TypeOfMovieFrame
		{
			get { return 1; }
		}

		/// <summary> 
		/// ライブビュー撮影表示切り替え対応の有無 
		/// </summary> 
		public override int TypeOfViewTypeSelect
		{
			get { return 2; }
		}
		/// <summary> 
		/// ライブビューでのピンチ操作 
		/// 0 非対応 
		/// 1 EdsIntegerRect 
		/// </summary> 
		public override int TypeOfZoomRect
		{
			get { return 1; }
		}
		/// <summary> 
		/// 記録表示制御 
		/// </summary> 
		public override int TypeOfAEModeIcon
		{
			get { return 1; }
		}

		/// <summary>
		/// [Auto]選択中の[ユーザー設定ピクチャースタイル]の表示
		/// </summary>
		public override int TypeOfUserDefautPictureStyle
		{
			get { return 1; }
		}

		/// <summary>
		/// EVF LiveView Zoom 時のズームステップ数を取得する(X軸)
		/// ISO感度や露出補正がかかった場合、この数が減少する 
		/// </summary>
		public override int EvfZoomStepX
		{
			get { return 68; }
		}
		/// <summary>
		/// EVF LiveView Zoom 時のズームステップ数を取得する(Y軸)
		/// ISO感度や露出補正がかかった場合、この数が減少する
		/// </summary>
		public override int EvfZoomStepY
		{
			get { return 70; }
		}
		/// <summary>
		/// ダイレクトトランスファー時の動作対応
		/// </summary>
		public override bool IsSupportDirectTransder
		{
			get { return (false); }
		}
		/// <summary>
		/// 動画撮影対応の有無
		/// </summary>
		public override bool IsSupportMovie
		{
			get { return (true); }
		}
		/// <summary>
		/// 動画撮影の撮影ボタン対応カメラ
		/// </summary>
		public override bool IsSupportVirtualMovieCtrl
		{
			get { return (true); }
		}
		/// <summary>
		/// 画面表示アスペクト比対応の有無
		/// </summary>
		public override bool IsSupportAspect
		{
			get { return (true); }
		}
		/// <summary>
		/// 連続撮影[Bulb]対応
		/// </summary>
		public override bool IsSupportBulb
		{
			get { return (true); }
		}
		/// <summary>
		/// EU1対応カメラ
		/// </summary>
		public override bool IsSupportEU1
		{
			get { return (false); }
		}

		/// <summary>
		/// ライブビュー自動掃除オフ対応の有無
		/// </summary>
		public override bool IsSupportImageModeLvAutoOff
		{
			get { return (false); }
		}

		/// <summary>
		/// [著作権情報設定]タイプ
		/// </summary>
		public override int TypeOfCopyright
		{
			get { return 2; }
		}
		/// <summary>
		/// アスペクト比撮像範囲情報
		/// </summary>
		public override int TypeOfAspectData
		{
			get { return 1; }
		}
		/// <summary>
		/// 動画撮影中の静止画解像度エラー通知方法
		/// </summary>
		public override int TypeOfPhotoInMovieFailerMsg
		{
			get { return 1; }
		}

		/// <summary>
		/// ヒストグラム対応方式
		/// </summary>
		public override int TypeOfHistogram
		{
			get { return 1; }
		}
		/// <summary>
		/// 測光の[スポット]対応の有無
		/// </summary>
		public override bool IsSupportMeteringTvAv
		{
			get { return (true); }
		}
		/// <summary>
		/// 露出補正が2ステップ対応の有無
		/// </summary>
		public override bool IsExposureComp2Step
		{
			get { return (false); }
		}

		/// <summary>
		/// [マイメニュー]制御対応の有無
		/// </summary>
		public override bool IsSupportMyMenu
		{
			get { return (false); }
		}

		/// <summary>
		/// 画像現像制御対応の有無
		/// </summary>
		public override bool IsSupportDevelopParam
		{
			get { return (false); }
		}
		/// <summary>
		/// ピクチャースタイル制御対応の有無
		/// </summary>
		public override bool IsSupportPictureStyle
		{
			get { return (true); }
		}
		/// <summary>
		/// ＷＢユーザー１～３対応の有無
		/// </summary>
		public override bool IsSupportCustomWB
		{
			get { return (false); }
		}
		/// <summary>
		/// カラーマトリックス制御対応の有無
		/// </summary>
		public override bool IsSupportColorMatrix
		{
			get { return (false); }
		}
		/// <summary>
		/// JPEG圧縮率の対応の有無
		/// </summary>
		public override bool IsSupportJpegQuality
		{
			get { return (false); }
		}
		/// <summary>
		/// WB補正対応の有無
		/// </summary>
		public override bool IsSupportWhiteBalanceShift
		{
			get { return (true); }
		}
		/// <summary>
		/// WB色制御(マニュアルＷＢ)対応の有無
		/// </summary>
		public override bool IsSupportManualWhiteBalance
		{
			get { return (true); }
		}

		/// <summary>
		/// RC-1リモートコントロール有効時に連射が交互により制御するか否か
		/// </summary>
		public override bool IsDriveModeLowIcon
		{
			get { return (false); }
		}

		/// <summary>
		/// セルフタイマーの画面上表示アイコンインデックス
		/// </summary>
		public override int selfTimerIconIndex
		{
			get { return 3; }
		}

		/// <summary>
		/// オーナー名制御対応の有無
		/// </summary>
		public override bool IsSupportOwnerName
		{
			get { return (true); }
		}
		/// <summary>
		/// カメラ日時制御対応の有無
		/// </summary>
		public override bool IsSupportDateTime
		{
			get { return (true); }
		}
		/// <summary>
		/// 記録媒体のフォーマット対応の有無
		/// </summary>
		public override bool IsSupportFormatCard
		{
			get { return (false); }
		}
		/// <summary>
		/// パーソナル機能対応の有無
		/// </summary>
		public override bool IsSupportPersonalFunction
		{
			get { return (false); }
		}

		/// <summary>
		/// ライブビュー対応カメラ
		/// </summary>
		public override bool IsSupportLiveView
		{
			get { return (true); }
		}

		/// <summary>
		/// レンズ調整対応の有無
		/// </summary>
		public override bool IsSupportLensAdjust
		{
			get { return (true); }
		}
		/// <summary>
		/// カメラのファームウェアバージョンを取得の対応の有無
		/// </summary>
		public override bool IsSupportFirmwareVersion
		{
			get { return (true); }
		}
		/// <summary>
		/// 撮影レポート編集記入
		/// </summary>
		public override bool IsSupportTransferCaption
		{
			get { return (false); }
		}
		/// <summary>
		/// オートブラケティング対応の有無
		/// </summary>
		public override bool IsSupportAEB
		{
			get { return (true); }
		}
		/// <summary>
		/// AF実行モード対応の有無
		/// </summary>
		public override bool IsSupportAfExecuteMode
		{
			get { return (true); }
		}


		/// <summary>
		/// ミラーアップ設定対応の有無
		/// </summary>
		public override bool IsSupportMirrorUpSetting
		{
			get { return (true); }
		}
		/// <summary>
		/// ライブビュー画像モード設定対応の有無
		/// </summary>
		public override bool IsSupportImageModeLvSetting
		{
			get { return (true); }
		}

		/// <summary>
		/// 一部ダウンロード(ExtendedKind)対応の有無
		/// </summary>
		public override bool IsSupportPartialDownloadEx
		{
			get { return (true); }
		}

		/// <summary>
		/// ＰＣのＨＤＤ残量から算出したカメラ側の撮影可能枚数によるＵＩ制御対応の有無
		/// </summary>
		public override bool IsSupportPCHDDCapacityAutoUILock
		{
			get { return (true); }
		}

		/// <summary>
		/// 露出シミュレーションのＵＩ連動対応の有無
		/// </summary>
		public override bool IsSupportSelectExpSim
		{
			get { return (false); }
		}
		/// <summary>
		/// 機能情報管理テーブルで管理されていない、機種依存の独自開発項目の対応の有無
		/// </summary>
		public override bool IsSupportBasicPlusFunction
		{
			get { return (true); }
		}


		/// <summary>
		/// compo同期シーケンス機能等の終了時に、ライブビューを終了するかどうかのフラグ
		/// </summary>
		public override bool IsSupportSyncEndLiveView
		{
			get { return true; }
		}


		/// <summary>
		/// ImageRating対応の有無（保護表示の拡張対応）
		/// </summary>
		public override bool IsSupportRating
		{
			get { return true; }
		}

		/// <summary>
		/// 動画・静止画の表示情報変更の対応の可否
		/// </summary>
		public override bool IsSupportDispInfo
		{
			get { return true; }
		}

		/// <summary>
		/// 音声レベル対応の可否
		/// </summary>
		public override bool IsSupportAudioLevel
		{
			get { return true; }
		}

		/// <summary>
		/// HDR設定対応の可否
		/// </summary>
		public override bool IsSupportHDRSetting
		{
			get { return false; }
		}

		/// <summary>
		/// 傾斜補正表示のサポートの有無
		/// </summary>
		public override bool IsSupportRollingPitchingLevel
		{
			get { return false; }
		}

		/// <summary>
		/// BGMのサポートの有無
		/// </summary>
		public override bool IsSupportBGM
		{
			get { return false; }
		}

		/// <summary>
		/// カメラ毎に保持している機能サポート状態取得APIを使用するか否か
		/// </summary>
		public override bool IsSupportCameraSupportCheck
		{
			get { return true; }
		}
		#endregion

		//--------------------------------------------------------------
		//		Public 関数
		//--------------------------------------------------------------
		#region Public関数

		/// <summary>
		/// AEB最大値
		/// </summary>
		/// <returns></returns>
		public override uint MaxBracketValue
		{
			// カメラ画面表示数確認結果[P]を参照
			get	{ return (3); }
		}

		#endregion

		//--------------------------------------------------------------
		//		Override プロパティ
		//--------------------------------------------------------------
		#region Overrideプロパティ
		/// <summary>
		/// 最大経過日数
		/// </summary>
		public override DateTime MaxDate
		{
			get	{ return new DateTime(2050, 12, 31, 23, 59, 59); }
		}

		/// <summary>
		/// バッテリー表示判定基準２
		/// </summary>
		public override int BatterySegment
		{
			get	{ return 3; }
		}

		/// <summary>
		/// Ｌサイズ
		/// </summary>
		public override Size LargeJpegSize
		{
			// Large and RAW are both 5184 x 3456, a 3:2 ratio. Medium (3456 x 2304) is two thirds
			// of Large on each side, and Small (2592 x 1728) is half.
			get	{ return new Size(5184, 3456); }
		}

		/// <summary>
		/// Ｍサイズ
		/// </summary>
		public override Size MiddleJpegSize
		{
			get	{ return new Size(3456, 2304); }
		}
		/// <summary>
		/// Ｍ１サイズ
		/// </summary>
		public override Size Middle1JpegSize
		{
			// These sizes return zero width and height, unlike the populated L, M and S entries.
			get	{ return new Size(0, 0); }
		}
		/// <summary>
		/// Ｍ２サイズ
		/// </summary>
		public override Size Middle2JpegSize
		{
			get	{ return new Size(0, 0); }
		}
		/// <summary>
		/// Ｓサイズ
		/// </summary>
		public override Size SmallJpegSize
		{
			get	{ return new Size(2592, 1728); }
		}
		/// <summary>
		/// ＲＡＷサイズ
		/// </summary>
		public override Size RawSize
		{
			get	{ return new Size(5184, 3456); }
		}
		/// <summary>
		/// sＲＡＷサイズ
		/// </summary>
		public override Size SmallRawSize
		{
			get	{ return new Size(0, 0); }
		}

		/// <summary>
		/// ISO感度：標準Ｌの最小値
		/// </summary>
		public override uint IsoValueL
		{
			get	{ return (64); }
		}
        
		/// <summary>
		/// ISO感度：標準Ｈの最小値
		/// </summary>
		public override uint IsoValueH
		{
			// Unlike the other ISO entries, this one returns 0.
			get	{ return (0); }
		}
		/// <summary>
		/// ISO感度：ＨＩ １の最小値
		/// </summary>
		public override uint IsoValueH1
		{
			get	{ return (144); }
		}
		/// <summary>
		/// ISO感度：ＨＩ ２の最小値
		/// </summary>
		public override uint IsoValueH2
		{
			get	{ return (152); }
		}
			/// <summary>
		/// 合焦した時の色
		/// </summary>
		public override Color colorJustFocusQuickAf
		{
			get	{ return Color.FromArgb(0,170,0); }
		}
		#endregion

		//------------------------------------------------------------
		//		Overrideメソッド
		//------------------------------------------------------------
		#region カメラモデルが管理する独自プロパティ

		private CustomFunction[] cfn = new CustomFunction[]
		{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
			new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
			new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
			new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
			new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
			new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON)
		};

		/// <summary>
		/// Holds one cached custom function. The array stays null until setProperty first copies
		/// camera data into it. This is a struct, so updates must go through cfn[i]; changing a
		/// local copy would leave the table untouched.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
			/// <summary>
			/// A non-empty access name makes setProperty raise a special property change event
			/// under that name. It must match the strings used in DownloadSpecialProperty and
			/// SpecialProperty.
			/// </summary>
			public string access;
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
		/// Returns a boxed int when the cached data is a single element, the int[] itself when it
		/// has more, and 0 when the id is not in the table or has not been read yet.
		/// </summary>
		private Object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id)
				{
					if (cfn[i].value != null)
					{
						if (cfn[i].value.Length == 1)	return cfn[i].value[0];
						else							return cfn[i].value;
					}
				}
			}
			return 0;
		}
		/// <summary>
		/// Reports whether the camera data for this id has been cached at least once. A cached
		/// value of 0 still counts as present.
		/// </summary>
		private bool isCastomFuctionValue(CFnEx id)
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

		#region カメラプロパティ
		/// <summary>
		/// カメラプロパティ取得
		/// </summary>
		/// <param name="propertyID">プロパティーID</param>
		/// <param name="param">プロパティＩＮＤＥＸ</param>
		/// <returns>戻り値</returns>
		public override Object getProperty(uint propertyID, int param)
		{
			// Custom function values come from the local cfn cache, not the base class. The param
			// is the CFnEx id.
			if (propertyID == EDSDK.PropID_CFn)
			{
				CFnEx cfnEx = (CFnEx)param;
				return getCastomFuctionValue(cfnEx);
			}

			return base.getProperty(propertyID, param);
		}


		/// <summary>
		/// カメラプロパティ設定
		/// </summary>
		/// <param name="propertyID">プロパティーID</param>
		/// <param name="param">プロパティＩＮＤＥＸ</param>
		/// <param name="ptr">プロパティデータのメモリアドレス</param>
		/// <param name="size">プロパティデータサイズ</param>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if (propertyID == EDSDK.PropID_CFn)
			{
			    // Stays empty for entries without an access name. For those, no event is raised.
			    string access = string.Empty;
				CFnEx cfnEx = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == cfnEx)
					{
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
						    // The array is sized from the payload, again whenever its length changes. For example, 4 bytes
						    // gives 1 int and 12 bytes gives 3 ints; any trailing bytes beyond a
						    // multiple of 4 are not copied.
						    cfn[i].value = new int[size / 4];
						}
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
					    // Both branches stop at the first matching entry, so only one cache slot
					    // is updated per call.
					    if (cfn[i].access != "")
					    {
					        access = cfn[i].access;
					        break;
					    }else{
					        break;
					    }
					}
				}
			    if (access != string.Empty)
				{
					// getProperty runs after the copy, so the event carries the freshly stored
					// value in the single-int or array form.
					SpecialPropertyChangedEventArgs eventArgs = new SpecialPropertyChangedEventArgs(access, size, this.getProperty(propertyID, param));
					this.notifySpecialPropertyChanged(eventArgs);
				}
				// Custom function ids not in the cfn table are dropped here and are not passed on
				// to the base class.
				return;
			}

			base.setProperty(propertyID, param, ptr, size);
		}


		#endregion

		#region 独自プロパティ取得

		/// <summary>
		/// 独自プロパティの取得
		/// </summary>
		/// <param name="specialProperty">取得特殊プロパティ</param>
		/// <returns>成否コード</returns>
		public override UInt32 DownloadSpecialProperty(string specialProperty)
		{
			// Only the two named functions are read from the camera. Any other name returns
			// success without any SDK call.
			switch (specialProperty)
			{
				case "mirrorup":
					return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
				case "highlight tone priority":
					return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
				default:
					return EDSDK.EDS_ERR_OK;
			}
		}

		#endregion

		#region 独自プロパティ取得
		public override object SpecialProperty(string specialProperty)
		{
			// Unknown names return null. The two custom function entries return 0 until
			// DownloadSpecialProperty has filled the cache.
			switch (specialProperty)
			{
				// 露出シュミレーション
				case "Live view exposure simulation":
					return 1;
				// アスペクト比情報
				case "aspect":
					return 0;
				case "highlight tone priority":
					return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
				case "expLevelInc":
					return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
				default:
					return null;
			}
		}

		/// <summary>
		/// 独自プロパティ設定
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="size"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		private UInt32 uploadSpaeicalProperty(string specialProperty, UInt32 propertyID, int param, int size, object data)
		{
			// err starts as success, so the SDK write always runs. The result is returned
			// unchanged.
			UInt32 err = EDSDK.EDS_ERR_OK;
			if (EDSDK.EDS_ERR_OK == err)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}

			return err;
		}
		public override UInt32 UploadSpecialProperty(string specialProperty, int size, object data)
		{
			// Only mirror lockup is written. Other names report success without sending anything.
			// The local cache is not updated here, so reading the new value needs a later
			// download.
			if (specialProperty == "mirrorup")
			{
				return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
			}
			return EDSDK.EDS_ERR_OK;
		}

		/// <summary>
		/// ダウンロードして更新
		/// </summary>
		/// <param name="specialProperty">取得特殊プロパティ</param>
		/// <param name="propertyID">プロパティーID</param>
		/// <param name="param">プロパティＩＮＤＥＸ</param>
		/// <returns>成否コード</returns>
		private UInt32 downloadSpaeicalProperty(string specialProperty, UInt32 propertyID, int param)
		{
			// The size is queried first so the unmanaged buffer matches what the camera reports.
			// The data read is skipped if that query fails.
			UInt32 err = EDSDK.EDS_ERR_OK;
			Int32 propertySize = 0;
			EDSDK.EdsDataType propertyType = EDSDK.EdsDataType.Unknown;

			if (EDSDK.EDS_ERR_OK == err)
			{
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out propertyType, out propertySize);
			}

			if (EDSDK.EDS_ERR_OK == err)
			{
				// The buffer is freed whether or not the data read succeeds.
				IntPtr rawDataPtr = Marshal.AllocHGlobal(propertySize);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, propertySize, rawDataPtr);

				if (err == EDSDK.EDS_ERR_OK)
				{
					// Storing through setProperty updates the cache and raises the change event
					// for named entries.
					setProperty(propertyID, param, rawDataPtr, propertySize);
				}
				Marshal.FreeHGlobal(rawDataPtr);
			}

			return err;
		}

		/// <summary>
		/// プロパティ更新
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <param name="propertyID"></param>
		/// <param name="param"></param>
		/// <param name="size"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			// Same SDK write as uploadSpaeicalProperty: err starts as success, so the call always
			// runs.
			uint err = EDSDK.EDS_ERR_OK;
			if (EDSDK.EDS_ERR_OK == err)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}


		#endregion
	
	}
}
