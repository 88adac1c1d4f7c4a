/*
 * Describes one camera model to the rest of the application by overriding CameraModel. Most
 * members return fixed capability flags, type codes, sizes and limits. Two values come from live
 * state: IsMirrorUp combines two camera settings, and IsSupportPelneZaWebServise asks EDSDK once
 * and keeps a positive answer in isWifiModel. Custom-function values are cached in the cfn table.
 * DownloadSpecialProperty fetches a value from the camera and passes it through setProperty, which
 * fills cfn and raises a special-property event for named entries. SpecialProperty and getProperty
 * then read from that cache, while UploadSpecialProperty writes to the camera without touching it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin
{
	#region CameraModelK349 class

	/// <summary>
	/// This class defines the camera model supported by this application
	/// </summary>
	internal class CameraModelK349: CameraModel
	{
		#region[property]

		#region[base]
		/// <summary>
		/// IsMirrorUp: if current camera supports mirror up, return true
		/// </summary>
		public override bool IsMirrorUp
		{
			// Both conditions must hold. For example, MirrorUpSetting 1 with EvfOutputDevice 0
			// gives true, but any nonzero EvfOutputDevice gives false whatever the mirror setting
			// is.
			get { return (MirrorUpSetting != 0) && (EvfOutputDevice == 0); }
		}

		/// <summary>
		/// IsSupportPictureStyleAuto: if support PictureStyleAuto, return true
		/// </summary>
		public override bool IsSupportPictureStyleAuto
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportEU3: if current camera supports ISO Auto re-do, return true
		/// </summary>
		public override bool IsSupportEU3
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportStroboSetting: if current camera supports strobe setting, return true
		/// </summary>
		public override bool IsSupportStroboSetting
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportStroboWirelessSetting: if current camera supports strobe wireless setting, return true
		/// </summary>
		public override bool IsSupportStroboWirelessSetting
		{
			get { return false; }
		}

		/// <summary>
		/// IsSupportStroboPopup: if current camera supports strobe popup function, return true
		/// </summary>
		public override bool IsSupportStroboPopup
		{
			get { return false; }
		}

		/// <summary>
		/// IsSupportPictureStyleDescDef: if current camera supports picture style desc function, return true
		/// </summary>
		public override bool IsSupportPictureStyleDescDef
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportWorldtime: if current camera supports worldtime function, return true
		/// </summary>
		public override bool IsSupportWorldtime
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportLvMeteringModeSetting: if current camera supports setting for LV metering mode, return true
		/// </summary>
		public override bool IsSupportLvMeteringModeSetting
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportRemoteSelfTimerShooting: If the camera support remote self-timer shooting,return true
		/// </summary>
		public override bool IsSupportRemoteSelfTimerShooting
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportStroboSetting2: if current camera supports strobe setting2, return true
		/// </summary>
		public override bool IsSupportStroboSetting2
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportEFS: if current camera supports eF/S lens, return true
		/// </summary>
		public override bool IsSupportEFS
		{
			get { return false; }
		}

		/// <summary>
		/// IsSupportRemoteIntervalTimer: If the camera support remote interval timer,return true
		/// </summary>
		public override bool IsSupportRemoteIntervalTimer
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportPelneZaWebServise: if current camera supports PelneZaWebServise(wifi), return true
		/// </summary>
		public override bool IsSupportPelneZaWebServise
		{
			get
			{
				// The camera is queried only while isWifiModel is still false. A positive answer
				// is kept and never asked again, but a negative or failed answer is asked again on
				// every access.
				if (isWifiModel == false)
				{
					// Unmanaged four-byte buffers receive the two out values of
					// EdsGetCameraSupport.
					IntPtr outUint32   = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UInt32)));
					IntPtr outBoolType = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Int32)));

					// If this call fails, isWifiModel stays false and the buffers below are still
					// freed.
					uint err = EDSDK.EdsGetCameraSupport(Camera, 16, 0, 0, outUint32, outBoolType);
					if (err == EDSDK.EDS_ERR_OK)
					{
						Marshal.PtrToStructure(outUint32, typeof(UInt32));
						Int32 supportFlag = (Int32)Marshal.PtrToStructure(outBoolType, typeof(Int32));
						// Only a flag of exactly 1 marks the model as supporting the feature. Any
						// other value leaves the cached answer unchanged.
						if (supportFlag == 1)
							isWifiModel = true;
					}

					// Both buffers are freed on the success path and on the error path, so
					// repeated negative queries do not leave unmanaged memory behind.
					Marshal.FreeHGlobal(outUint32);
					Marshal.FreeHGlobal(outBoolType);
				}

				return isWifiModel;
			}
		}

		/// <summary>
		/// IsSupportGpsLogger: if the camera supports Gps Logger, return true
		/// </summary>
		public override bool IsSupportGpsLogger
		{
			get { return true; }
		}

		/// <summary>
		/// IsSupportSelnevelLog: if the camera supports Selnevel Log, return true
		/// </summary>
		public override bool IsSupportSelnevelLog
		{
			get { return true; }
		}

		/// <summary>
		/// FocusCenterPoint:
		/// (-1, -1)が返れば表示しない
		/// 参考値 EOSは9番AFポイントを基準に元設定(初期値)したところを返し、パワーショットG系はカメラボディに印字されているｘをあらわす25番AFポイントを返す。
		/// </summary>
		public override Point FocusCenterPoint
		{
			get
			{
				return new Point(-1, -1);
			}
		}


		//===Video===
		/// <summary>
		/// 動画のタイプ
		/// <para>WFT_TYPE_PREVIEW(0)  : JPEG連続取り込み型</para>
		/// <para>WFT_TYPE_COMPRESSION(1)  : 動画圧縮型</para>
		/// <para>WFT_TYPE_COMPRESSION_GPS(20) : 動画圧縮型とGPSログデータ書き込み型</para>
		/// </summary>
		public override int TypeOfWFT { get { return 5; } }

		/// <summary>
		/// Typeを定義
		/// <para>RELEASE_TYPE_0   : PROP_SPECIAL_1とPROP_SPECIAL_2の2つある</para>
		/// <para>RELEASE_TYPE_1   : PROP_RELEASE_1のみ</para>
		/// <para>RELEASE_TYPE_2   : PROP_RELEASE_2のみ</para>
		/// </summary>
		public override int TypeOfRelease { get { return 2; } }

		/// <summary>
		/// 動画撮影制御のタイプ
		/// <para>MOVIE_CONTROL_TYPE_NORMAL(1): PROP_MOVIE_1、PROP_MOVIE_2がある</para>
		/// <para>MOVIE_CONTROL_TYPE_SELNEVEL_113(2): PROP_MOVIE_3、PROP_MOVIE_4がある</para>
		/// </summary>
		public override int TypeOfMovieControl { get { return 2; } }

		/// <summary>
		/// 動画撮影情報要求のタイプ
		/// <para>MOVIE_PARAM_TYPE_NORMAL(0)  : PROP_MOVIE_PARAM_1がある</para>
		/// <para>MOVIE_PARAM_TYPE_SELNEVEL_113(1): PROP_MOVIE_PARAM_2がある</para>
		/// </summary>
		public override int TypeOfMovieParam { get { return 1; } }


		/// <summary>
		/// 動画撮影情報要求のタイプ
		/// <para>MOVIE_FRAME_NORMAL(0)  : ガイド無し</para>
		/// <para>MOVIE_FRAME_GUIDE(0)  : ガイド有り</para>
		/// </summary>
		public override int TypeOfMovieFrame { get { return 1; } }


		//===Other===
		public override int TypeOfEvfAFString { get { return 1; } }
		/// <summary>
		/// 背面液晶の表示モードのタイプ
		/// <para>VIEW_TYPE_SELECT_NORMAL(0):0,2(0,180)があり、タイプ2と考える</para>
		/// <para>VIEW_TYPE_SELECT_SELNEVEL_203(1):0,1,2(0,90,180)があり、タイプ1と考える</para>
		/// </summary>
		public override int TypeOfViewTypeSelect { get { return 3; } }

		public override int TypeOfZoomRect { get { return 1; } }
		public override int TypeOfAEModeIcon { get { return 1; } }

		public override int EvfZoomStepX { get { return 68; } }//得られる値XP
		public override int EvfZoomStepY { get { return 70; } }//得られる値YP


		//ダイレクト転送関係
		public override bool IsSupportDirectTransder { get { return true; } }
		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }
		public override bool IsSupportAspect { get { return true; } }
		public override bool IsSupportBulb { get { return true; } }
		public override bool IsSupportEU1 { get { return false; } }
		public override bool IsSupportImageModeLvAutoOff { get { return false; } }

		public override int TypeOfCopyright { get { return 2; } }
		public override int TypeOfAFSelectFocusArea { get { return 1; } }
		public override int TypeOfMirrorUpSetting { get { return 1; } }
		public override int TypeOfHighLightTonePriority { get { return 1; } }
		public override int TypeOfAspectData { get { return 2; } }
		public override int TypeOfHistogram { get { return 1; } }
		public override int TypeOfMultiAspectLvImage { get { return 1; } }
		public override int TypeOfAFButtonSwapMssage { get { return 1; } }
		public override int TypeOfMovieContainer { get { return 1; } }
		public override int TypeOfWB_AutoKind { get { return 1; } }

		public override bool IsSupportMeteringTvAv { get { return true; } }
		public override bool IsExposureComp2Step { get { return false; } }
		public override bool IsSupportMyMenu { get { return true; } }

		public override bool IsSupportDevelopParam { get { return false; } }
		public override bool IsSupportPictureStyle { get { return true; } }
		public override bool IsSupportCustomWB { get { return false; } }
		public override bool IsSupportColorMatrix { get { return false;} }
		public override bool IsSupportJpegQuality { get { return false;} }
		public override bool IsSupportWhiteBalanceShift { get { return true;} }
		public override bool IsSupportManualWhiteBalance { get { return true; } }
		public override bool IsDriveModeLowIcon { get { return false; } }
		public override int selfTimerIconIndex { get { return 3; } }


		public override bool IsSupportOwnerName { get { return true; } }
		public override bool IsSupportDateTime { get { return true; } }
		public override bool IsSupportFormatCard { get { return false; } }
		public override bool IsSupportPersonalFunction { get { return false; } }
		public override bool IsSupportLiveView { get { return true; } }
		public override bool IsSupportLensAdjust { get { return true; } }
		public override bool IsSupportFirmwareVersion { get { return true; } }
		public override bool IsSupportTransferCaption { get { return true; } }
		public override bool IsSupportAEB { get { return true; } }
		public override bool IsSupportAEBType { get { return true; } }
		public override bool IsSupportAfExecuteMode { get { return true; } }
		public override bool IsSupportMirrorUpSetting { get { return true; } }
		public override bool IsSupportImageModeLvSetting { get { return true; } }
		public override bool IsSupportPartialDownloadEx { get { return true; } }
		public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
		public override bool IsSupportSyncEndLiveView { get { return true; } }
		public override bool IsSupportRating { get { return true; } }
		public override bool IsSupportDispInfo { get { return true; } }
		public override bool IsSupportAudioLevel { get { return true; } }
		public override bool IsSupportHDRSetting { get { return true; } }
		public override bool IsSupportAllExpSimOFF { get { return true; } }
		public override bool IsSupportRollingPitchingLevel { get { return true; } }
		public override bool IsSupportImageClipingRect { get { return true; } }

		public override bool IsSupportMovieServoAF { get { return true; } }

		public override bool IsSupportAttenuator { get { return true; } }

		public override bool IsSupportMultiTvAF { get { return true; } }

		public override bool IsSupportPSEdit { get { return true; } }
		public override bool IsSupportCameraSupportCheck { get { return true; } }
		public override bool IsSupportBulbTimer { get { return true; } }
		public override bool IsSupportIPTC { get { return true; } }
		//maxBracket
		public override uint MaxBracketValue { get { return 3; } }

		// Max and Min for DateTime property
		public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
		public override DateTime MinDate { get { return new DateTime(2016, 1, 1, 0, 0, 0); } }

		public override int BatterySegment { get { return 4; } }

		public override Size LargeJpegSize { get { return new Size(6720, 4480); } }
		public override Size MiddleJpegSize { get { return new Size(4464, 2976); } }
		public override Size Middle1JpegSize { get { return new Size(0, 0); } }
		public override Size Middle2JpegSize { get { return new Size(0, 0); } }
		public override Size SmallJpegSize { get { return new Size(3360, 2240); } }
		public override Size RawSize { get { return new Size(6720, 4480); } }
		public override Size MiddleRawSize { get { return new Size(5040, 3360); } }
		public override Size SmallRawSize { get { return new Size(3360, 2240); } }
		public override uint IsoValueL { get { return 64; } }
		public override uint IsoValueH { get { return 0; } }
		public override uint IsoValueH1 { get { return 144; } }
		public override uint IsoValueH2 { get { return 152; } }

        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }
        //--------------------



        #region[CFn support]
        struct CustomFunction
		{
			/// <summary>
			/// The key that setProperty, getCastomFuctionValue and isCastomFuctionValue match
			/// against, taking the first entry that matches.
			/// </summary>
			public CFnEx id;
			/// <summary>
			/// A non-empty access name makes setProperty raise a special-property event under that
			/// name. An empty string means changes stay silent.
			/// </summary>
			public string access;
			/// <summary>
			/// Stays null until setProperty stores the camera's data, which it holds as 32-bit
			/// words.
			/// </summary>
			public Int32[] value;
			/// <summary>
			/// Entries built with this constructor have an empty access string, so their updates
			/// raise no event.
			/// </summary>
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
		/// Holds one cache entry per custom function this model handles. CustomFunction is a
		/// struct, so setProperty must write through cfn[i] to change the stored entry. Ids missing
		/// from this table are ignored on write and read back as 0.
		/// </summary>
		CustomFunction[] cfn = new CustomFunction[]
		{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
			new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
			new CustomFunction(CFnEx.BRACKETING_SEQUENCE,			"bracketing sequence"),
			new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS,		"number of bracketed shots"),
			new CustomFunction(CFnEx.SAFETY_SHIFT),
			new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
			new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
			new CustomFunction(CFnEx.CUSTOM_CONTROLS),
			new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
			new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
			new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
			new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,	"aspect"),
			new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
			new CustomFunction(CFnEx.ADD_IPTC_INFORMATION,			"iptc"),
		};

		#endregion

		/// <summary>
		/// Maps a special-property name to the cached custom-function value, and returns null for
		/// any other name. "expLevelInc" is readable here even though its cfn entry has no access
		/// name, so changes to it raise no event.
		/// </summary>
		public override object SpecialProperty(string specialProperty)
		{
			switch (specialProperty)
			{
				case "aspect":
					return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
				case "bracketing sequence":
					return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "expLevelInc":
					return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
			}
			return null;
		}
		/// <summary>
		/// Returns the first matching entry's value in one of three shapes. A one-word array {2}
		/// gives a boxed 2, a longer array such as {1,0,3} gives the array itself, and a missing or
		/// never-filled entry gives 0. Because a stored zero also reads as 0, callers use
		/// isCastomFuctionValue to tell the cases apart.
		/// </summary>
		private object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
				if (cfn[i].id == id)
					if (cfn[i].value != null)
					{
						if (cfn[i].value.Length == 1)
							return cfn[i].value[0];
						else
							return cfn[i].value;
					}
			return 0;
		}
		/// <summary>
		/// True only when the id is in cfn and its value has been filled by setProperty.
		/// </summary>
		private bool isCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
				if (cfn[i].id == id)
					if (cfn[i].value != null)
						return true;
			return false;
		}
		/// <summary>
		/// For PROP_CUSTOM_FUNC, param is read as a CFnEx id and answered from the cfn cache
		/// without contacting the camera. All other ids go to the base class.
		/// </summary>
		public override object getProperty(uint propertyID, int param)
		{
			if (propertyID == PROP_CUSTOM_FUNC)
			{
				CFnEx control = (CFnEx)param;
				return getCastomFuctionValue(control);
			}
			return base.getProperty(propertyID, param);
		}
		/// <summary>
		/// For PROP_CUSTOM_FUNC, size is a byte count turned into 32-bit words by integer division.
		/// Size 12 stores 3 words, and size 14 also stores 3, dropping the spare bytes. The cached
		/// array is reused when its length matches and replaced otherwise. Marshal.Copy copies the
		/// data into managed memory, so ptr may be freed once this returns.
		/// </summary>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if (propertyID == PROP_CUSTOM_FUNC)
			{
				string access = string.Empty;
				CFnEx control = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
					if (cfn[i].id == control)
					{
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
							cfn[i].value = new Int32[size / 4];
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						// Only the first matching entry is updated, and its access name is kept
						// for the event below.
						if (cfn[i].access != "")
							access = cfn[i].access;
						break;
					}
				// The event carries the access name, the byte size and the value as it reads back
				// from the cache after this update.
				if (access != string.Empty)
				{
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
				}
			}
			else
				base.setProperty(propertyID, param, ptr, size);
		}

		/// <summary>
		/// このモデルで使用する特殊なプロパティーをカメラから取得
		/// </summary>
		/// <param name="specialProperty">取得するプロパティー</param>
		/// <returns>成否を返す。成功の場合はEDS_ERR_OK</returns>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			// Returns an EDSDK error code. The two button-swap cases never contact the camera:
			// they read the cached CUSTOM_CONTROLS words and return 1 when the chosen word is
			// nonzero. Any name not listed returns EDS_ERR_OK and does nothing.
			switch (specialProperty)
			{
				case "aspect":
					return downloadSpaeicalProperty(specialProperty, PROP_CUSTOM_FUNC, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);

				case "IsButtonSwapDepthOfFieldPreview":
					if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) == false)
						return EDS_ERR_OK;
					// The cast requires the cached CUSTOM_CONTROLS value to hold at least eight
					// words, so index 7 exists. When the value has not been downloaded, the check
					// above returns first.
					if (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7] != 0)
						return 1;
					return EDS_ERR_OK;
				case "IsButtonSwapAFON":
					if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) == false)
						return EDS_ERR_OK;
					// As above, but index 3 needs at least four cached words.
					if (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] != 0)
						return 1;
					return EDS_ERR_OK;

				case "bracketing sequence":
					return downloadSpaeicalProperty(specialProperty, PROP_CUSTOM_FUNC, (int)CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return downloadSpaeicalProperty(specialProperty, PROP_CUSTOM_FUNC, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);

				case "iptc":
					return downloadSpaeicalProperty(specialProperty, PROP_CUSTOM_FUNC, (int)CFnEx.ADD_IPTC_INFORMATION);
			}
			return EDS_ERR_OK;
		}

		/// <summary>
		/// このモデルで使用する特殊なプロパティーをカメラに設定
		/// </summary>
		/// <param name="specialProperty">設定するプロパティー</param>
		/// <param name="size">データサイズ</param>
		/// <param name="data">設定するデータ</param>
		/// <returns>成否を返す。成功の場合はEDS_ERR_OK</returns>
		public override uint UploadSpecialProperty(string specialProperty, Int32 size, object data)
		{
			// Only "aspect" and "iptc" are written, and any other name reports EDS_ERR_OK without
			// effect. The cfn cache is not updated here, so SpecialProperty shows the new value
			// only after a later DownloadSpecialProperty.
			switch (specialProperty)
			{
				case "aspect":
					return uploadSpecialProperty(specialProperty, PROP_CUSTOM_FUNC, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
				case "iptc":
					return uploadSpecialProperty(specialProperty, PROP_CUSTOM_FUNC, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
			}
			return EDS_ERR_OK;
		}

		/// <summary>
		/// カメラのプロパティーを取得
		/// </summary>
		/// <param name="specialProperty">取得するプロパティー</param>
		/// <param name="propertyID">プロパティーのID</param>
		/// <param name="param">インデックス等</param>
		/// <returns>成否を返す。成功の場合はEDS_ERR_OK</returns>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, Int32 param)
		{
			// Reads in two steps: first the byte size of the property, then the data into an
			// unmanaged buffer of exactly that size. A failure at either step is returned as is,
			// and setProperty is skipped.
			uint err = EDS_ERR_OK;
			Int32 size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

			if (err == EDS_ERR_OK)
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);

			if (err == EDS_ERR_OK)
			{
				IntPtr pData = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, pData);

				if (err == EDS_ERR_OK)
				{
					// This goes through this class's setProperty, so PROP_CUSTOM_FUNC data lands
					// in cfn and may raise the special-property event.
					setProperty(propertyID, param, pData, size);
				}
				// Freeing happens after setProperty, which has already copied the bytes into a
				// managed array. The cache therefore never points at this buffer.
				Marshal.FreeHGlobal(pData);
			}
			return err;
		}
		/// <summary>
		/// カメラにプロパティーを設定
		/// </summary>
		/// <param name="specialProperty">設定するプロパティー</param>
		/// <param name="propertyID">プロパティーのID</param>
		/// <param name="param">インデックス等</param>
		/// <param name="size">データサイズ</param>
		/// <param name="data">設定するデータ</param>
		/// <returns>成否を返す。成功の場合はEDS_ERR_OK</returns>
		uint uploadSpecialProperty(string specialProperty, uint propertyID, Int32 param, Int32 size, object data)
		{
			// The caller's data object and byte size go straight to EdsSetPropertyData. Its error
			// code is returned unchanged.
			uint err = EDS_ERR_OK;
			if (err == EDS_ERR_OK)
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			return err;
		}
		#endregion

		#endregion

		/// <summary>
		/// Backs IsSupportPelneZaWebServise. It starts false and only ever changes from false to
		/// true.
		/// </summary>
		bool isWifiModel = false;

		/// <summary>
		/// コンストラクター
		/// </summary>
		public CameraModelK349()
		{
		}
	}
	#endregion

}
