/*
 * Describes a second camera model to the CameraModel base with fixed capability flags, type codes
 * and sizes, plus a per-instance cache of custom-function data. DownloadSpecialProperty reads a
 * function's raw bytes through EDSDK and hands them to setProperty, which stores them in cfn and
 * notifies listeners for entries that have an access name. getProperty, SpecialProperty,
 * IsMirrorUp and the CFn_ properties then read that cache. Until a function has been downloaded,
 * its cached reads yield 0. UploadSpecialProperty writes the mirror-lockup function back to the
 * camera without touching the cache.
 */
using System;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Drawing;


namespace BellaLin
{
	class CameraModelK432 : CameraModel
	{
		/// <summary>
		/// One entry per custom function: access names the notification key (empty for none) and
		/// value stays null until data arrives. Being a struct in an array, it has to be updated
		/// through cfn[i] rather than through a local copy.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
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
		/// Two of the twelve entries carry access names, "highlight tone priority" and "mirrorup",
		/// and only changes to those raise SpecialPropertyChanged; the other ten are cached
		/// silently.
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
			new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
			new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),

			new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
			new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
		};

		public override bool IsSupportEU3 { get { return (true); } }
        public override bool IsSupportCameraSupportCheck { get { return (true); } }	// Set WebService Id

		// Ci+ Web service function.
		public override bool IsSupportPelneZaWebServise { get { return (IsSupportWebServise); } }

        /// <summary>
        /// Reads the cached MIRROR_LOCKUP value, so it stays false until "mirrorup" has been
        /// downloaded. The int cast expects that function to be stored as a single int, and
        /// EvfOutputDevice must also be 0.
        /// </summary>
        public override bool IsMirrorUp { get { return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0 && EvfOutputDevice == 0);} }	// アイカップ接眼センサーOFFで ミラーアップ操作有効
		public override bool IsSupportPictureStyleAuto { get { return (true); } }
		public override bool IsSupportStroboSetting { get { return (true); } }
		public override bool IsSupportStroboWirelessSetting { get { return (false); } }
		public override bool IsSupportStroboPopup { get { return (true); } }
		public override bool IsSupportPictureStyleDescDef { get { return (true); } }

		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }

		public override int TypeOfWFT { get { return 0; } }
		public override int TypeOfRelease { get { return 2; } }
		public override int TypeOfCopyright { get { return 2; } }

		public override int TypeOfMovieControl { get { return (1); } }
		public override int TypeOfMovieParam { get { return (1); } }
		public override int TypeOfMovieFrame { get { return (1); } }
        public override int TypeOfViewTypeSelect { get { return (2); } }
        public override int TypeOfZoomRect { get { return (1); } }
        public override int TypeOfAspectData { get { return (1); } }
        public override int TypeOfPhotoInMovieFailerMsg { get { return (1); } }
        public override int TypeOfUserDefautPictureStyle { get { return (1); } }
        public override bool IsSupportBGM { get { return (true); } }
        public override int TypeOfAEModeIcon { get { return (1); } }
        public override int TypeOfWB_AutoKind { get { return (1); } }
        public override int EvfZoomStepX { get { return (68); } }
        public override int EvfZoomStepY { get { return (70); } }


		public override bool IsSupportDirectTransder { get { return false; } }
		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAEModeMovie { get { return true; } }
		public override bool IsSupportAspect { get { return true; } }
		public override bool IsSupportBulb { get { return (true); } }

		public override bool IsSupportEU1 { get { return (false); } }
		public override int TypeOfEvfAFString { get { return 2; } }

		public override bool IsSupportImageModeLvAutoOff { get { return false; } }
		public override bool IsSupportMeteringTvAv { get { return (true); } }
		public override bool IsSupportLensAdjust { get { return (true); } }
		public override bool IsDPlus { get { return (true); } }
		public override bool IsExposureComp2Step { get { return (true); } }
		public override bool IsSupportMyMenu { get { return (false); } }				// マイメニューTAB非表示
		public override bool IsSupportDevelopParam { get { return (false); } }			// 現像パラメータの設定
		public override bool IsSupportPictureStyle { get { return (true); } }			// picture style setting
		public override bool IsSupportCustomWB { get { return (false); } }				// カスタムＷＢの設定 (ＩＳＯ６４／１２８／２５６／５１２／１０２４／２０４８ＤＡＴＡ)
		public override bool IsSupportColorMatrix { get { return (false); } }			// カラーマトリクス設定
		public override bool IsSupportJpegQuality { get { return (false); } }			// JPEG画質 ＬＲＪは色具合、Ｓ１／２ＬＲＪはＪＰＥＧ画質
		public override bool IsSupportWhiteBalanceShift { get { return (true); } }		// ホワイトバランスシフトの設定
		public override bool IsSupportManualWhiteBalance { get { return (true); } }
		public override bool IsDriveModeLowIcon { get { return (false); } }
		public override bool IsSupportOwnerName { get { return (true); } }			// オーナー名 の設定 
		public override bool IsSupportDateTime { get { return (true); } }			// 日付／時刻／ゾーン の設定 
		public override bool IsSupportFormatCard { get { return (false); } }		// カード初期化（メモリカードフォーマット） 
		public override bool IsSupportPersonalFunction { get { return (false); } }	// パーソナルファンクションの設定 
		public override bool IsSupportLiveView { get { return (true); } }			// LIVEVIEW機能 
		public override bool IsSupportFirmwareVersion { get { return (true); } }		// ファームウェアバージョンの取得
		public override bool IsSupportAEB { get { return (true); } }				// オート露出ブラケッティング（自動露出ブラケティング）  
		public override bool IsSupportAfExecuteMode { get { return (true); } }		// ＡＦの実行撮影モード
		public override bool IsSupportMirrorUpSetting { get { return (false); } }	// ミラーアップ撮影
		public override bool IsSupportImageModeLvSetting { get { return (true); } }	// ライブビュー撮影情報表示
		public override bool IsSupportPartialDownloadEx { get { return (true); } }	// PHD部分ダウンロードFW
		public override bool IsSupportPCHDDCapacityAutoUILock { get { return (true); } }	// 残量目盛の自動更新抑制
        public override bool IsSupportSelectExpSim { get { return (false); } }			// Lv露出シミュレーション対応／非対応の選択対応
        public override bool IsSupportBasicPlusFunction { get { return (true); } }	// Basic+操作設定
        public override bool IsSupportSyncEndLiveView { get { return (true); } }		// ライブビュー表示を自動解除
		public override bool IsSupportRating { get { return (true); } }				// レーティング評価の読み出し
		public override bool IsSupportWorldtime { get { return (true); } }			// ワールドタイム


		public override uint MaxBracketValue{get{ return 2;}}
		public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
		public override DateTime MinDate{ get{ return new DateTime(2018, 1, 1, 0, 0, 0); } }
		public override int BatterySegment { get { return (3); } }
		/// <summary>
		/// Each non-zero size keeps a 3:2 ratio, for example 6000 / 4000 = 1.5 and 2976 / 1984 =
		/// 1.5; SmallRawSize reports 0 by 0.
		/// </summary>
		public override Size LargeJpegSize { get { return (new Size(6000, 4000)); } }
		public override Size MiddleJpegSize { get { return (new Size(3984, 2656)); } }
		public override Size Middle1JpegSize { get { return (new Size(0, 0)); } }
		public override Size Middle2JpegSize { get { return (new Size(0, 0)); } }
		public override Size SmallJpegSize { get { return (new Size(2976, 1984)); } }
		public override Size RawSize { get { return (new Size(6000, 4000)); } }
		public override Size SmallRawSize { get { return (new Size(0, 0)); } }
		public override uint IsoValueL { get { return 64; } }
		public override uint IsoValueH { get { return 128; } }
        public override System.Drawing.Color colorJustFocusQuickAf { get { return (System.Drawing.Color.FromArgb(0, 170, 0)); } }	



		/// <summary>
		/// "Live view exposure simulation" and "aspect" answer fixed values here (1 and 0) rather
		/// than reading the cache. Only "highlight tone priority" returns downloaded data, or 0
		/// before any download, and unknown names return null.
		/// </summary>
		public override object SpecialProperty(string specialProperty)
		{
			switch(specialProperty)
			{
				case	"Live view exposure simulation":
                    return (1);
				case	"aspect":
					return(0);
				case	"highlight tone priority":
					return(getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY));
			}
			return(null);
		}

		/// <summary>
		/// CFn_AddAaspectRatioInformation is fixed at 0, while the other two read the cache. Both
		/// of their int casts expect a single stored int and yield 0 before the function is
		/// downloaded.
		/// </summary>
		public int CFn_AddAaspectRatioInformation {get{ return 0; }}
		public int CFn_MirrorLockup{get{ return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP);}}
		public int CFn_HighIsoSpeedNoiseReduction{get{ return (int)getCastomFuctionValue(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION);}}

		public override bool IsSupportTouchAfPositionInLiveFace { get { return false; } }

		/// <summary>
		/// Linear lookup in cfn. A one-int array comes back as that int and any other length as the
		/// array itself; an id never stored, or not in the table, gives 0.
		/// </summary>
		private object getCastomFuctionValue(CFnEx id)
		{
			for(int i = 0; i < cfn.Length; i++)
			{
				if(cfn[i].id == id)
				{
					if(cfn[i].value != null)
					{
						if(cfn[i].value.Length == 1)
						{
							return(cfn[i].value[0]);
						}
						else	//	現状2個の格納済み配列はこれまでに無し
						{
							return(cfn[i].value);
						}
					}
				}
			}
			return(0);		//存在しないので適当に
		}

		/// <summary>
		/// PropID.Special treats param as a CFnEx id and answers from the cache without calling the
		/// camera; other IDs go to the base class.
		/// </summary>
		public override object getProperty(uint propertyID, int param)
		{
			if(propertyID == PropID.Special)
			{
				CFnEx customFuctionID = (CFnEx)param;

				return(getCastomFuctionValue(customFuctionID));
			}
			return(base.getProperty(propertyID, param));
		}

		/// <summary>
		/// Copies size / 4 ints from ptr into the matching entry, so a 4-byte property becomes a
		/// one-element array that getProperty later unwraps to a plain int. An id absent from cfn
		/// is dropped silently. The notification is sent after the loop with the freshly stored
		/// value, and only for entries whose access is non-empty.
		/// </summary>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if(propertyID == PropID.Special)
			{
				string notifyID = string.Empty;
				CFnEx customFuctionID = (CFnEx)param;
				for(int i = 0; i < cfn.Length; i++)
				{
					if(cfn[i].id == customFuctionID)
					{
						// The array is replaced only when the int count changes; otherwise it is
						// overwritten in place, so an array reference already returned by
						// getCastomFuctionValue sees the new values.
						if(cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
							cfn[i].value = new int[size / 4];
						}
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if(cfn[i].access != "")
						{
							notifyID = cfn[i].access;
						}
						break;
					}
				}
				if(notifyID != string.Empty)
				{
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(notifyID, size, getProperty(propertyID, param)));
				}
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}

		/// <summary>
		/// Each listed name reads its function from the camera and returns the EDSDK error code;
		/// unlisted names return 0 without any camera call.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			switch(specialProperty)
			{
				case	"Live view exposure simulation":
					return(downloadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION));
				case	"mirrorup":
					return(downloadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.MIRROR_LOCKUP));
				case	"highlight tone priority":
					return(downloadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY));
			}
			return(0);
		}

		/// <summary>
		/// Asks EDSDK for the property's byte size, allocates an unmanaged buffer of that size,
		/// reads the data into it and passes it to setProperty, which must copy it before
		/// FreeHGlobal releases the buffer. Each step runs only if the previous one returned
		/// EDS_ERR_OK, and the first error code is what the caller sees.
		/// </summary>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
		{
			uint	err = EDSDK.EDS_ERR_OK;
			int	size = 0;
		    EDSDK.EdsDataType	dataType = EDSDK.EdsDataType.Unknown;

			if(err == EDSDK.EDS_ERR_OK)
			{
		        err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out size);
			}
			if(err == EDSDK.EDS_ERR_OK)
			{
		        IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);
				if(err == EDSDK.EDS_ERR_OK)
				{
					setProperty(propertyID, param, ptr, size);
				}

				Marshal.FreeHGlobal(ptr);
			}

			return(err);
		}

		/// <summary>
		/// Forwards size and data unchanged to EdsSetPropertyData and returns its code.
		/// </summary>
		private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint	err = EDSDK.EDS_ERR_OK;

			if(err == EDSDK.EDS_ERR_OK)
			{
		        err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}

			return(err);
		}

		/// <summary>
		/// Only "mirrorup" is written to the camera, and the cache is not refreshed. IsMirrorUp and
		/// CFn_MirrorLockup keep the old value until "mirrorup" is downloaded again, and other
		/// names return 0.
		/// </summary>
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			switch(specialProperty)
			{
				case	"mirrorup":
					return(uploadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.MIRROR_LOCKUP, size, data));
			}
			return(0);
		}
	}
}
