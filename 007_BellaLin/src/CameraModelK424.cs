/*
 * Describes one camera model to the shared CameraModel base. Most members are fixed capability
 * flags, type codes and image sizes, and each instance also keeps a small cache of custom-function
 * data. Custom-function values enter only through setProperty, which DownloadSpecialProperty feeds
 * after reading raw bytes from the camera through EDSDK. They leave through getProperty,
 * SpecialProperty and the button-swap queries. Entries that carry an access name raise a
 * SpecialPropertyChanged notification when they are refreshed. Reads made before any download
 * yield 0, so a function must be downloaded before its value means anything.
 */
using System;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Drawing;


namespace BellaLin
{
	class CameraModelK424 : CameraModel
	{
		/// <summary>
		/// Holds one custom function's cached data. id selects the entry, access is the name used
		/// as the notification key (empty means no notification), and value stays null until the
		/// first download. Because this is a struct held in an array, updates must go through
		/// cfn[i] directly; changing a copy held in a local would leave the table untouched.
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
		/// Per-instance table searched linearly by id, with no id appearing twice. Four entries
		/// carry access names, and each of those names is also a case key in
		/// DownloadSpecialProperty. The other entries are cached without any notification.
		/// </summary>
		private CustomFunction[] cfn =
		{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
			new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
			new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
			new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
			new CustomFunction(CFnEx.SAFETY_SHIFT),
			new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
			new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
			new CustomFunction(CFnEx.CUSTOM_CONTROLS),
			new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
			new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
			new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
			new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
			new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
			new CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc"),
		};

		/// <summary>
		/// True only when the camera reports a nonzero MirrorUpSetting and EvfOutputDevice is 0;
		/// this model reads base-class properties here, not the cfn cache.
		/// </summary>
		public override bool IsMirrorUp { get { return (MirrorUpSetting != 0 && EvfOutputDevice == 0); } }	// アイカップ接眼センサーOFFで ミラーアップ操作有効
		public override bool IsSupportPictureStyleAuto { get { return true; } }
		public override bool IsSupportEU3 { get { return true; } }
		public override bool IsAfterEC412 { get { return true; } }
		public override bool IsMirrorLess { get { return true; } }
		public override bool IsSetMovieIcon { get { return true; } }
		public override bool IsSupportStroboSetting { get { return true; } }
		public override bool IsSupportStroboWirelessSetting { get { return false; } }
		public override bool IsSupportStroboPopup { get { return false; } }
		public override bool IsSupportPictureStyleDescDef { get { return true; } }
		public override bool IsSupportWorldtime { get { return true; } }
		public override bool IsSupportLvMeteringModeSetting { get { return true; } }
		public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
		public override bool IsSupportStroboSetting2 { get { return true; } }
		public override bool IsSupportEFS { get { return false; } }
		public override bool IsSupportRemoteIntervalTimer { get { return false; } }
		public override bool IsSupportGpsLogger { get { return false; } }
		public override bool IsSupportCanonLog { get { return true; } }
		public override bool IsSupportCotinusAF { get { return true; } }

		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }

		public override int TypeOfWFT { get { return 5; } }
		public override int TypeOfRelease { get { return 2; } }
		public override int TypeOfMovieControl { get { return 2; } }
		public override int TypeOfMovieParam { get { return 1; } }
		public override int TypeOfMovieFrame { get { return 1; } }

        public override int TypeOfEvfAFString { get { return (1); } }
        public override int TypeOfViewTypeSelect { get { return (3); } }
        public override int TypeOfZoomRect { get { return (1); } }
        public override int TypeOfAEModeIcon { get { return (1); } }
        public override int EvfZoomStepX { get { return (64); } }
        public override int EvfZoomStepY { get { return (64); } }

		public override bool IsSupportDirectTransder { get { return true; } }
		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }
		public override bool IsSupportAspect { get { return true; } }
		public override bool IsSupportBulb { get { return (true); } }

		public override bool IsSupportEU1 { get { return (false); } }

		public override bool IsSupportImageModeLvAutoOff { get { return false; } }
		public override int TypeOfCopyright { get { return 2; } }

		public override int TypeOfAFSelectFocusArea { get { return 1; } }
		public override int TypeOfMirrorUpSetting { get { return 1; } }
		public override int TypeOfHighLightTonePriority { get { return 1; } }

		public override int TypeOfAspectData { get { return 2; } }
		public override int TypeOfHistogram { get { return 1; } }
		public override int TypeOfMultiAspectLvImage { get { return 1; } }
		public override int TypeOfEvfAFLive_String { get { return 2; } }
		public override int TypeOfAFButtonSwapMssage { get { return 1; } }
		public override int TypeOfWB_AutoKind { get { return 1; } }

        public override bool IsSupportMeteringTvAv { get { return (true); } }
        public override bool IsExposureComp2Step { get { return (false); } }
        public override bool IsSupportDevelopParam { get { return (false); } }		// 現像パラメータの設定 を追加不要
        public override bool IsSupportPictureStyle { get { return (true); } }		// picture style setting
        public override bool IsSupportCustomWB { get { return (false); } }			// カスタムＷＢの設定 (ＩＳＯ６４／１２８／２５６／５１２／１０２４／２０４８ＤＡＴＡ)
        public override bool IsSupportColorMatrix { get { return (false); } }		// カラーマトリクス設定
        public override bool IsSupportJpegQuality { get { return (false); } }		// JPEG画質 ＬＲＪは色具合、Ｓ１／２ＬＲＪはＪＰＥＧ画質 を追加不要
        public override bool IsSupportWhiteBalanceShift { get { return (true); } }	// ホワイトバランスシフトの設定
        public override bool IsSupportManualWhiteBalance { get { return (true); } }
        public override bool IsDriveModeLowIcon { get { return (false); } }
        public override int selfTimerIconIndex { get { return (1); } }
        public override bool IsSupportOwnerName { get { return (true); } }			// オーナー名 の設定 
        public override bool IsSupportDateTime { get { return (true); } }			// 日付／時刻／ゾーン の設定 
        public override bool IsSupportFormatCard { get { return (false); } }		// カード初期化（メモリカードフォーマット） 
        public override bool IsSupportPersonalFunction { get { return (false); } }	// パーソナルファンクションの設定 
        public override bool IsSupportLiveView { get { return (true); } }			// LIVEVIEW機能 
        public override bool IsSupportLensAdjust { get { return (true); } }			// レンズ収差補正 を追加対応
        public override bool IsSupportFirmwareVersion { get { return (true); } }	// ファームウェアバージョンの取得 を追加不要
        public override bool IsSupportTransferCaption { get { return (true); } }	// 転送時にキャプションを入力 を撤去不要
        public override bool IsSupportAEB { get { return (true); } }				// オート露出ブラケッティング（自動露出ブラケティング）  
        public override bool IsSupportAEBType { get { return (true); } }			// ブラケティングセットに複写 を追加不要
        public override bool IsSupportAfExecuteMode { get { return (true); } }		// ＡＦの実行撮影モード を追加不要
        public override bool IsSupportMirrorUpSetting { get { return (true); } }	// ミラーアップ設定 を追加対応
        public override bool IsSupportImageModeLvSetting { get { return (true); } }	// ライブビュー撮影情報表示 を追加不要
        public override bool IsSupportPartialDownloadEx { get { return (true); } }	// PHD部分ダウンロードFW 
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return (true); } }	// 残量目盛の自動更新抑制 を追加不要
        public override bool IsSupportSyncEndLiveView { get { return (true); } }	// ライブビュー表示を自動解除
        public override bool IsSupportRating { get { return (true); } }				// レーティング評価の読み出し
        public override bool IsSupportDispInfo { get { return (true); } }			// 表示情報設定
        public override bool IsSupportAudioLevel { get { return (true); } }			// 動画収音レベル設定
        public override bool IsSupportHDRSetting { get { return (true); } }			// HDR撮影設定
        public override bool IsSupportAllExpSimOFF { get { return (true); } }
        public override bool IsSupportRollingPitchingLevel { get { return (true); } }	// ローリング／ピッチング を追加不要
        public override bool IsSupportImageClipingRect { get { return (true); } }	// リフレーム撮影範囲
        public override bool IsSupportMovieServoAF { get { return (true); } }		// 動画中サーボＡＦ （ビデオＡＦの機能設定）
        public override bool IsSupportAttenuator { get { return (true); } }			// アッテネータ
        public override bool IsSupportMultiTvAF { get { return (true); } }			// マルチTVモードＡＦ
        public override bool IsSupportPSEdit { get { return (false); } }			// Appライセンス未実行による Lv設定不整合
        public override bool IsSupportCameraSupportCheck { get { return (true); } }	// Set WebService Id
        public override bool IsSupportBulbTimer { get { return (true); } }
        public override bool IsSupportIPTC { get { return (true); } }
        

		public override uint MaxBracketValue{ get{ return(3); }}
		public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
		public override DateTime MinDate{ get{ return new DateTime(2018, 1, 1, 0, 0, 0); } }
		public override int BatterySegment { get { return (4); } }
		/// <summary>
		/// Every non-zero size below keeps a 3:2 width-to-height ratio, for example 6720 / 4480 =
		/// 1.5 and 2400 / 1600 = 1.5; Large JPEG and full RAW share the same dimensions.
		/// </summary>
		public override Size LargeJpegSize { get { return (new Size(6720, 4480)); } }
		public override Size MiddleJpegSize { get { return (new Size(4464, 2976)); } }
		public override Size Middle1JpegSize { get { return (new Size(0, 0)); } }
		public override Size Middle2JpegSize { get { return (new Size(0, 0)); } }
		public override Size SmallJpegSize { get { return (new Size(3360, 2240)); } }
		public override Size Small2JpegSize { get { return (new Size(2400, 1600)); } }
		public override Size RawSize { get { return (new Size(6720, 4480)); } }
		public override Size MiddleRawSize { get { return (new Size(5040, 3360)); } }
		public override Size SmallRawSize { get { return (new Size(3360, 2240)); } }
		public override uint IsoValueL { get { return(64); }}
		public override uint IsoValueH  {get{ return (0); }}
		public override uint IsoValueH1 { get { return (144); } }
		public override uint IsoValueH2 { get { return (152); } }

		public override System.Drawing.Color colorJustFocusQuickAf { get { return (System.Drawing.Color.FromArgb(0,170,0)); } }	


		/// <summary>
		/// Maps a special-property name to the cached value of its custom function. A known name
		/// returns an int for single-value data, the int array otherwise, or 0 if nothing has been
		/// downloaded yet. An unknown name returns null, so a caller can tell an unsupported name
		/// (null) from one that is not yet loaded (0). "expLevelInc" has no access name in cfn, so
		/// it can be read here but never triggers a change notification.
		/// </summary>
		public override object SpecialProperty(string specialProperty)
		{
			switch(specialProperty)
			{
				case	"aspect":
					return(getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION));
				case	"bracketing sequence":
					return(getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE));
				case	"number of bracketed shots":
					return(getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS));
				case	"expLevelInc":
					return(getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS));
			}
			return(null);
		}

		/// <summary>
		/// Scans cfn for id and unwraps the stored array. A one-element array returns its int
		/// boxed, and any other length, including an empty array from a size under 4 bytes, returns
		/// the array itself. An id absent from cfn, or present but never downloaded, falls through
		/// to 0. Callers that cast the result to int[] therefore check isCastomFuctionValue first.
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
		/// Reports whether setProperty has stored data for id; this is the only way to tell a real
		/// cached 0 from the default 0 that getCastomFuctionValue returns when nothing is stored.
		/// </summary>
		private bool isCastomFuctionValue(CFnEx id)
		{
			for(int i = 0; i < cfn.Length; i++)
			{
				if(cfn[i].id == id)
				{
					if(cfn[i].value != null)
					{
						return(true);
					}
				}
			}
			return(false);
		}

		/// <summary>
		/// For PropID.Special, param carries a CFnEx id and the answer comes from the local cache,
		/// not from the camera; every other property is handled by the base class.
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
		/// Receives raw property bytes. For PropID.Special it copies them into the matching cfn
		/// entry as 32-bit ints and may notify listeners; other properties go to the base class.
		/// Example: size 8 gives size / 4 = 2 ints, so the entry holds a two-element array, and
		/// bytes beyond a multiple of 4 are not copied. An id with no cfn entry is ignored, with
		/// nothing stored and no notification.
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
						if(cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
							// The array is sized by the first read, and again whenever a later
							// call carries a different size.
							cfn[i].value = new int[size / 4];
						}
						// The copy into the managed array must finish here, because
						// downloadSpaeicalProperty frees the unmanaged buffer at ptr as soon as
						// this method returns.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if(cfn[i].access != "")
						{
							notifyID = cfn[i].access;
						}
						break;
					}
				}
				// The notification is raised after the loop so that getProperty reads the value
				// just stored. Its payload is that unwrapped value, and the event also carries the
				// byte size as received.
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
		/// Names tied to a custom function read it from the camera and return the EDSDK error code.
		/// The two button-swap names make no camera call: they read the cached CUSTOM_CONTROLS
		/// array and return 1 or 0 as a flag, or 0 when that data was never downloaded. Any other
		/// name returns 0.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			switch(specialProperty)
			{
				case	"aspect":
					return(downloadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION));
				case "IsButtonSwapDepthOfFieldPreview":
					if(!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
					{
						return 0;
					}
					// Tests element 7 of CUSTOM_CONTROLS (element 3 for AF-ON below). The cast to
					// int[] needs the stored data to hold more than one int, and the index needs
					// at least eight of them.
					if (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7] != 0)
					{
						return (1);
					}
					else
					{
						return (0);
					}
				case "IsButtonSwapAFON":
					if(!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
					{
						return 0;
					}
					if (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] != 0)
					{
						return (1);
					}
					else
					{
						return (0);
					}
				case "bracketing sequence":
					return (downloadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.BRACKETING_SEQUENCE));
				case "number of bracketed shots":
					return (downloadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS));
				case "iptc":
					return (downloadSpaeicalProperty(specialProperty, PropID.Special, (int)CFnEx.ADD_IPTC_INFORMATION));

			}
			return(0);
		}

		/// <summary>
		/// Sends caller-supplied data to the camera for the aspect and iptc functions and returns
		/// the EDSDK result. The local cfn cache is not updated, so SpecialProperty keeps the old
		/// value until the function is downloaded again.
		/// </summary>
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			switch(specialProperty)
			{
				case	"aspect":
					return(uploadSpecialProperty(specialProperty, PropID.Special, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data));
				case "iptc":
					return (uploadSpecialProperty(specialProperty, PropID.Special, (int)CFnEx.ADD_IPTC_INFORMATION, size, data));
				default:
					return (0);

			}
		}

		/// <summary>
		/// Reads one property in two EDSDK calls: first its byte size, then its data into an
		/// unmanaged buffer of that size, which setProperty copies into the cache before the buffer
		/// is freed. Each step runs only after EDS_ERR_OK, and the first failing code is returned.
		/// If the size query fails, no buffer is allocated.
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
		/// Forwards size and data unchanged to EdsSetPropertyData and returns its error code.
		/// </summary>
		private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint	err = EDSDK.EDS_ERR_OK;

			if(err == EDSDK.EDS_ERR_OK)
			{
		        err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}

			return(err);
		}
	}
}
