using System;
using System.Drawing;
using System.Runtime.InteropServices;

using EDSDKLib;

namespace BellaLin
{
	class CameraModelEC412 : CameraModel
	{
		/// <summary>
		/// This holds the cached value of one custom function, in 32-bit units, as copied from the
		/// SDK buffer. value stays null until the first setProperty for that id.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
			/// <summary>
			/// This is the special-property name used for the change notification, or an empty
			/// string when no notification is wanted.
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
		/// This table lists the custom functions this model caches. An id must appear here to be
		/// stored or read back. The access string is the special-property name announced when that
		/// entry changes; an empty string means no event is raised.
		/// </summary>
		CustomFunction[]	cfn = 
			new CustomFunction[] {
				// カスタム機能設定
				//		露出設定ステップ
				new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ),
				//      ISO感度設定ステップ
				new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ),
				//      高輝度側・階調優先
				new CustomFunction( CFnEx.HIGHLIGHT_TONE_PRIORITY,			"highlight tone priority" ),
				//      AF補助光の投光
				new CustomFunction( CFnEx.AF_ASSIST_BEAM_FIRING ),
				//      ミラーアップ撮影
				new CustomFunction( CFnEx.MIRROR_LOCKUP,					"mirrorup" ),
				//      シャッターボタン/AF-ONボタン
				new CustomFunction( CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON ),
				//      撮影時のSETボタン
				new CustomFunction( CFnEx.SET_BUTTON_WHEN_SHOOTING ),
				//      電源オン時の液晶表示
				new CustomFunction( CFnEx.LCD_DISPLAY_WHEN_POWER_ON ),
				//      操作ボタンカスタマイズ
				new CustomFunction( CFnEx.CUSTOM_CONTROLS ),

			};

		/// <summary>
		/// 現在のミラーアップ状態
		/// </summary>
		public override bool	IsMirrorUp { get { return (((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && (EvfOutputDevice == 0)); } }
		/// <summary>
		///  EC4.12以降か
		/// </summary>
		public override bool	IsAfterEC412 { get { return true; } }

		/// <summary>
		/// Mirrorlessか
		/// </summary>
		public override bool	IsMirrorLess { get { return true; } }

		/// <summary>
		/// EU3対応か
		/// </summary>
		public override bool	IsSupportEU3 { get { return true; } }

		/// <summary>
		/// ピクチャースタイルオートを持つ
		/// </summary>
		public override bool	IsSupportPictureStyleAuto { get { return true; } }

		/// <summary>
		/// ストロボ関係設定対応
		/// </summary>
		public override bool IsSupportStroboSetting { get { return true; } }

		/// <summary>
		/// ストロボ(ワイヤレス)対応
		/// </summary>
		public override bool IsSupportStroboWirelessSetting { get { return false; } }

		/// <summary>
		/// ストロボ設定対応(内蔵)
		/// </summary>
		public override bool IsSupportStroboBuiltinSetting { get { return false;} }

		/// <summary>
		/// ストロボ設定対応(ポップアップ)
		/// </summary>
		public override bool IsSupportStroboPopup { get { return false; } }


		/// <summary>
		/// ピクチャースタイルで説明、デフォルトの設定値対応
		/// </summary>
		public override bool	IsSupportPictureStyleDescDef { get { return true; } }

		/// <summary>
		/// ワールドタイムが使えるか
		/// </summary>
		public override bool	IsSupportWorldtime { get { return true; } }

		/// <summary>
		/// リモートライブビュー撮影-セルフタイマー撮影対応
		/// </summary>
		public override bool	IsSupportRemoteSelfTimerShooting { get { return true; } }

		/// <summary>
		/// ストロボ設定対応2
		/// </summary>
		public override bool IsSupportStroboSetting2 { get { return true; } }

		/// <summary>
		/// ライブビュー測光の中心位置
		/// 無効値は(-1,-1)
		/// </summary>
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }


        /// <summary>
        /// WFTの種類
        /// </summary>
        public override int TypeOfWFT { get { return 0; } }

		/// <summary>
		/// リリース仕様の種類
		/// </summary>
		public override int TypeOfRelease { get { return 2; } }

		/// <summary>
		/// 動画制御情報の種類
		/// </summary>
		public override int	TypeOfMovieControl { get { return 2;} }

		/// <summary>
		/// 動画パラメータの種類
		/// </summary>
		public override int TypeOfMovieParam { get { return 1;} }

		/// <summary>
		/// 動画フレーム記録側パラメータの種類
		/// </summary>
		public override int TypeOfMovieFrame { get { return 1; } }
		/// <summary>
		/// ビュー表示形式変更スイッチの種類
		/// </summary>
		public override int TypeOfViewTypeSelect { get { return 2; } }

		/// <summary>
		/// ズーム枠反映情報の種類
		/// </summary>
		public override int TypeOfZoomRect { get { return 1; } }

		/// <summary>
		/// AEモードアイコンの種類
		/// </summary>
		public override int TypeOfAEModeIcon { get { return 1; } }

		/// <summary>
		/// EVFズーム枠のX方向最小値
		/// </summary>
		public override int EvfZoomStepX { get {return 64;} }

		/// <summary>
		/// EVFズーム枠のY方向最小値
		/// </summary>
		public override int EvfZoomStepY { get { return 64; } }


		/// <summary>
		/// 動画撮影対応
		/// </summary>
		public override bool IsSupportMovie { get { return true; } }

		/// <summary>
		/// 動画撮影中 Utility側の制御
		/// </summary>
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }

		/// <summary>
		/// アスペクト数値化
		/// </summary>
		public override bool IsSupportAspect { get { return true; } }

		/// <summary>
		/// BULB撮影
		/// </summary>
		public override bool IsSupportBulb { get{ return true; } }

		/// <summary>
		/// EU1対応
		/// </summary>
		public override bool IsSupportEU1 { get { return false;} }

		/// <summary>
		/// 画像記録モード設定時のライブビュー映像自動停止制御
		/// </summary>
		public override bool IsSupportImageModeLvAutoOff { get { return false; } }

		/// <summary>
		/// 著作権情報取得
		/// </summary>
		public override int TypeOfCopyright { get { return 2; } }

		/// <summary>
		/// アスペクト比情報の種類
		/// </summary>
		public override int TypeOfAspectData { get { return 1;} }

		/// <summary>
		/// 動画記録中の静止画記録失敗イベントの種類
		/// </summary>
		public override int TypeOfPhotoInMovieFailerMsg { get { return 1;} }

		/// <summary>
		/// ユーザー定義ピクチャースタイルの種類
		/// </summary>
		public override int TypeOfUserDefautPictureStyle { get { return 1; } }

		/// <summary>
		///  ヒストグラムの種類
		/// </summary>
		public override int TypeOfHistogram { get { return 1; } }

		/// <summary>
		/// アスペクト枠付きLV映像データの種類
		/// </summary>
		public override int TypeOfMultiAspectLvImage { get { return 1; } }

		/// <summary>
		/// ライブビューAF情報の種類
		/// </summary>
		public override int TypeOfEvfAFString { get { return 1; } }

		/// <summary>
		/// ライブビューAF情報Liveの種類
		/// </summary>
		public override int TypeOfEvfAFLive_String { get { return 2; } }

		/// <summary>
		/// AF動作の切り替え通知メッセージの種類
		/// </summary>
		public override int TypeOfAFButtonSwapMssage { get { return 1; } }

		/// <summary>
		/// 水準器の種類
		/// </summary>
		public override int TypeOfLevel { get { return 0; } }

		/// <summary>
		/// AWBの種類
		/// </summary>
		public override int TypeOfWB_AutoKind { get { return 1; } }

		/// <summary>
		/// ライブビュー撮影でのTv/Av時の測光モード制御
		/// </summary>
		public override bool IsSupportMeteringTvAv { get { return true; } }

		/// <summary>
		/// 露出補正2step対応
		/// </summary>
		public override bool IsExposureComp2Step { get { return false; } }

		/// <summary>
		/// マイメニュー設定対応
		/// </summary>
		public override bool IsSupportMyMenu { get { return false; } }

		/// <summary>
		/// 現像パラメータ設定対応
		/// </summary>
		public override bool IsSupportDevelopParam { get { return false; } }

		/// <summary>
		/// ピクチャースタイル設定対応
		/// </summary>
		public override bool IsSupportPictureStyle { get { return true; } }

		/// <summary>
		/// カスタムWB設定対応
		/// </summary>
		public override bool IsSupportCustomWB { get { return false; } }

		/// <summary>
		/// カラーマトリックス設定対応
		/// </summary>
		public override bool IsSupportColorMatrix { get { return false; } }

		/// <summary>
		/// JPEG記録画質設定対応
		/// </summary>
		public override bool IsSupportJpegQuality { get { return false; } }

		/// <summary>
		/// WB補正対応
		/// </summary>
		public override bool IsSupportWhiteBalanceShift { get { return true; } }

		/// <summary>
		/// ホワイトバランス色温度カラーコンペンセーション対応
		/// </summary>
		public override bool IsSupportManualWhiteBalance { get { return true; } }


		/// <summary>
		/// ドライブモード設定アイコン仕様
		/// </summary>
		public override bool IsDriveModeLowIcon { get { return false; } }

		/// <summary>
		/// セルフタイマー設定のアイコンインデックス
		/// </summary>
		public override int selfTimerIconIndex { get { return 1; } }


		//--------------------------////////////////////////
		/// <summary>
		/// 「所有者名：」対応
		/// </summary>
		public override bool IsSupportOwnerName { get { return true; } }

		/// <summary>
		/// 「日時設定」対応
		/// </summary>
		public override bool IsSupportDateTime { get { return true; } }

		/// <summary>
		/// 「カードフォーマット」対応
		/// </summary>
		public override bool IsSupportFormatCard { get { return false; } }

		/// <summary>
		/// 「個別機能設定」対応
		/// </summary>
		public override bool IsSupportPersonalFunction { get { return false; } }

		/// <summary>
		/// LV表示撮影			対応
		/// </summary>
		public override bool IsSupportLiveView { get { return true; } }

		/// <summary>
		/// レンズ収差データ補正設定対応
		/// </summary>
		public override bool IsSupportLensAdjust { get { return true; } }

		/// <summary>
		/// ファームバージョンアップ対応
		/// </summary>
		public override bool IsSupportFirmwareVersion { get { return true; } }

		/// <summary>
		/// 画像キャプション転送 	対応
		/// </summary>
		public override bool IsSupportTransferCaption { get { return false; } }



		//-------------///////////////////////////////////////
		/// <summary>
		/// AE/フラッシュ露出 自動露出ブラケット 対応
		/// </summary>
		public override bool IsSupportAEB { get { return true; } }

		/// <summary>
		/// AF動作設定　	対応
		/// </summary>
		public override bool IsSupportAfExecuteMode { get { return true; } }

		/// <summary>
		/// ミラーアップ設定　	対応
		/// </summary>
		public override bool IsSupportMirrorUpSetting { get { return true; } }

		/// <summary>
		/// ライブビュー時の画像記録モード設定　   対応
		/// </summary>
		public override bool IsSupportImageModeLvSetting { get { return true; } }

		/// <summary>
		/// 部分ダウンロード　	対応
		/// </summary>
		public override bool IsSupportPartialDownloadEx { get { return true; } }

		/// <summary>
		/// PCのHDD容量不足時のUIロック対応
		/// </summary>
		public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }


		/// <summary>
		/// ライブビュー露出シミュレーション 選択	対応
		/// </summary>
		public override bool IsSupportSelectExpSim { get { return true; } }

		/// <summary>
		/// 「シャッター/動画撮影」対応
		/// </summary>
		public override bool IsSupportBasicPlusFunction { get { return true; } }

		/// <summary>
		/// リモートライブビュー：LV終了を待たない方式への対応
		/// </summary>
		public override bool IsSupportSyncEndLiveView { get { return true; } }

		/// <summary>
		/// Ratingの設定
		/// </summary>
		public override bool IsSupportRating { get { return true; } }

		/// <summary>
		/// プロパティからの情報表示設定　対応
		/// </summary>
		public override bool IsSupportDispInfo { get { return true; } }

		/// <summary>
		/// 動画記録中マイク音声入力レベル	対応
		/// </summary>
		public override bool IsSupportAudioLevel { get { return true; } }

		/// <summary>
		/// HDR撮影設定
		/// </summary>
		public override bool IsSupportHDRSetting { get { return false; } }

		/// <summary>
		/// 水平垂直レベル	対応
		/// </summary>
		public override bool IsSupportRollingPitchingLevel { get { return true; } }

		/// <summary>
		/// 高輝度側・階調優先の仕様
		/// </summary>
		public override int TypeOfHighLightTonePriority { get { return 1; } }

		/// <summary>
		/// 測光モード設定(ライブビュー撮影用)
		/// </summary>
		public override bool IsSupportLvMeteringModeSetting { get { return true; } }

		/// <summary>
		/// コンティニアスAF設定
		/// </summary>
		public override bool IsSupportCotinusAF { get { return true; } }

		/// <summary>
		/// 動画サーボAF
		/// </summary>
		public override bool IsSupportMovieServoAF { get { return true; } }

		/// <summary>
		/// アッテネーター
		/// </summary>
		public override bool IsSupportAttenuator { get { return true; } }

		/// <summary>
		/// マルチパターンAFによるTv値
		/// </summary>
		public override bool IsSupportMultiTvAF { get { return true; } }



		/// <summary>
		/// ライブビュー撮影 BULB撮影タイマー機能
		/// </summary>
		public override bool IsSupportBulbTimer { get { return false; } }


		/// <summary>
		/// Utility起動時のUtility対応有無のチェック
		/// </summary>
		public override bool IsSupportCameraSupportCheck { get { return true; } }

		/// <summary>
		/// リモートインターバル撮影
		/// </summary>
		public override bool IsSupportRemoteIntervalTimer { get { return false; } }






		/// <summary>
		/// ブラケット設定値の最大値
		/// </summary>
		public override uint	MaxBracketValue { get{ return 3;} }

		/// <summary>
		/// カメラ内蔵時計 最大
		/// </summary>
		public override DateTime	MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
		/// <summary>
		/// カメラ内蔵時計 最小
		/// </summary>
		public override DateTime	MinDate { get { return new DateTime(2018, 01, 01, 00, 00, 00); } }

		/// <summary>
		/// バッテリー残量の表示相の数
		/// </summary>
		public override int BatterySegment { get { return 3; } }

		// Jpeg large    大(L)
		public override Size LargeJpegSize { get { return new Size(6000, 4000); } }
		// Jpeg middle1  中1(M1)
		public override Size MiddleJpegSize { get { return new Size(3984, 2656); } }
		// Jpeg middle2  -
		public override Size Middle1JpegSize { get { return new Size(0, 0); } }
		// Jpeg middle3  -
		public override Size Middle2JpegSize { get { return new Size(0, 0); } }
		// Jpeg small    小(S1)
		public override Size SmallJpegSize { get { return new Size(2976, 1984); } }
		// Jpeg small2   小(S2)
		public override Size Small2JpegSize { get { return new Size(2400, 1600); } }


		// RAW     RAW
		public override Size RawSize { get { return new Size(6000, 4000); } }

		// SRAW    小RAW
		public override Size SmallRawSize { get { return new Size(0, 0); } }

		/// <summary>
		/// ISO最低値
		/// </summary>
		public override uint IsoValueL { get { return 64; } }

		/// <summary>
		/// ISO最高値
		/// </summary>
		public override uint IsoValueH
		{
			// The upper ISO limit depends on EvfMode: 136 when EvfMode is 2, 144 otherwise.
			get {
				// EvfModeが2の場合は136
				if (EvfMode == 2)
				{
					return 136;
				}
				else
				{
					return 144;
				}
			}
		}



		/// <summary>
		/// クイックAF時のAFフレームの色
		/// </summary>
		public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0x00, 0xaa, 0x00); } }


		/// <summary>
		/// カメラの仕様を求めるため等の情報の取得
		/// </summary>
		public override object getProperty(uint propertyID, Int32 param)
		{
			// カスタム機能設定値
			if (propertyID == EDSDK.PropID_CFn)
			{
				// For property 9 the param is read as a custom-function id. Ids not in the cfn
				// table return 0.
				CFnEx id = (CFnEx)param;
				return getCastomFuctionValue(id);
			}
			else
			{
				// Any other property is left to the base class.
				return base.getProperty(propertyID, param);
			}
		}

		/// <summary>
		/// カメラの仕様を求めるため等の情報の取得
		/// </summary>
		public override object SpecialProperty(string specialProperty)
		{
			// Names not listed here return null. The custom-function cases return a boxed int 0
			// until a value has been downloaded.
			switch (specialProperty)
			{
				case "Live view exposure simulation":
					return 1;
				case "aspect":
					return 0;
				case "highlight tone priority":
					return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
				case "expLevelInc":
					return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
				case "mirrorup":
					return getCastomFuctionValue(CFnEx.MIRROR_LOCKUP);
				default:
					return null;
			}
		}

		/// <summary>
		/// カメラの情報の設定
		/// </summary>
		public override void setProperty(uint propertyID, Int32 param, IntPtr ptr, int size)
		{
			// Property 9 carries custom-function values. Only ids listed in cfn are cached, and
			// any other id is ignored without notice.
			if (propertyID == EDSDK.PropID_CFn)
			{
				string access = string.Empty;
				CFnEx id = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == id)
					{
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
							// The array is sized on the first write and again whenever a later
							// call carries a different size, so the copy always fits.
							cfn[i].value = new int[size / 4];
						}
						// The copy length is size / 4, so trailing bytes beyond a whole Int32 are
						// dropped; a size under 4 copies nothing and leaves an empty array.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if (cfn[i].access != "")
						{
							access = cfn[i].access;
						}
						break;
					}
				}
				if (access != string.Empty)
				{
					// The event is raised only for entries that have an access name, and only
					// after the cache holds the new value, so listeners reading getProperty see
					// the value just stored. The size passed is the raw byte count, not the number
					// of ints.
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
				}
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}

        /// <summary>
        /// 特殊な情報のダウンロード
        /// </summary>
        public override UInt32 DownloadSpecialProperty(string specialProperty)
		{
			switch (specialProperty)
			{
				case "IsButtonSwapAFON":
					// Without a cached value the swap is reported as off instead of reading the
					// cache.
					if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
					{
						int[] tmpValue = (int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS);
						// Element 3 of the custom-controls value is read as the AF-ON swap flag;
						// the array must hold at least four ints or this throws.
						if (tmpValue[3] == 0)
						{
							return 0;
						}
						else
						{
							return 1;
						}
					}
					else
					{
						return 0;
					}
				case "mirrorup":
					// The custom-function property with this item downloads the mirror lock-up function.
					// setProperty writes it into the cache and notifies "mirrorup" listeners.
					return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
				case "highlight tone priority":
					// The highlight tone priority item is downloaded the same way. The value
					// goes through setProperty like any other custom-function write.
					return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
				default:
					break;
			}
			return 0;
		}

		/// <summary>
		/// 特殊な情報のアップロード
		/// </summary>
		public override UInt32 UploadSpecialProperty(string specialProperty, int size, object data)
		{
			if (specialProperty == "mirrorup")
			{
				// Only "mirrorup" is uploaded. Other names return 0, the same as a successful SDK
				// call.
				return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
			}
			return 0;
		}

		/// <summary>
		/// カスタム機能設定値の取得
		/// </summary>
		private object	getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id)
				{
					// A function with no cached value falls through to the zero return, so callers
					// cannot tell "never read" from "value is zero"; use isCastomFuctionValue when
					// that matters.
					if (cfn[i].value != null)
					{
						// A one-element value is returned boxed as an int and a longer one as the
						// int[] itself, so callers must cast to match the length. The array is
						// returned by reference, so changing it changes the cache.
						if (cfn[i].value.Length == 1)
						{
							return cfn[i].value[0];
						}
						else
						{
							return cfn[i].value;
						}
					}
					else
					{
						break;
					}
				}
			}
			// Unknown ids and unread functions both yield a boxed int 0, which keeps the (int)
			// cast in IsMirrorUp from failing before the first download.
			return 0;
		}

		/// <summary>
		/// カスタム機能設定値の有無の取得
		/// </summary>
		private bool	isCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id)
				{
					if (cfn[i].value != null)
					{
						return true;
					}
					break;
				}
			}
			return false;
		}

		/// <summary>
		/// 特殊な情報のアップロード
		/// </summary>
		private UInt32 uploadSpaeicalProperty(string specialProperty, uint propertyID, Int32 param, int size, object data)
		{
			UInt32	err = (uint)0;
			// err is always 0 at this point, so the SDK call is always made.
			if (err == 0)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}

		/// <summary>
		/// 特殊な情報のダウンロード
		/// </summary>
		private UInt32 downloadSpaeicalProperty(string specialProperty, uint propertyID, Int32 param)
		{
			UInt32	err = (uint)0;
			int		size = 0;
			EDSDK.EdsDataType		dataType = EDSDK.EdsDataType.Unknown;

			if (err == 0)
			{
				// The size is queried first so the buffer matches what the camera reports for this
				// function.
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out size);
			}
			if (err == 0)
			{
				// The unmanaged buffer is freed on every path after allocation. setProperty copies
				// out of it, so nothing keeps a pointer to it.
				IntPtr inf = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, inf);
				if (err == 0)
				{
					// This sends the value through the public setProperty, which applies any
					// override and raises the change notification.
					setProperty(propertyID,param, inf, size);
				}
				Marshal.FreeHGlobal(inf);
			}
			return err;
		}

		/// <summary>
		/// 特殊な情報のアップロード
		/// </summary>
		private UInt32 uploadSpecialProperty(string specialProperty, uint propertyID, Int32 param, int size, object data)
		{
			UInt32	err = (uint)0;
			if (err == 0)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}

	}
}
