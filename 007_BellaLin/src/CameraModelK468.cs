/*
 * Reports fixed capability flags, type codes, image sizes and date bounds for one camera model,
 * and caches custom function (CFn) values in a local table. setProperty copies CFn data from a
 * native buffer into the cfn table and, for entries that have an access name, raises a
 * special-property-changed notification. getProperty, SpecialProperty and IsMirrorUp read that
 * table back without contacting the camera. DownloadSpecialProperty reads a value from the camera
 * with EDSDK and passes it through setProperty, so a download both refreshes the cache and raises
 * the notification. UploadSpecialProperty writes only the mirror-up value back to the camera.
 */
using System;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin
{
	/// <summary>
	/// カメラのモデルを記憶している
	/// </summary>
	internal class CameraModelK468 : CameraModel
	{
		public override bool IsMirrorUp
		{
			// True only when the cached mirror lockup value is nonzero and EvfOutputDevice is 0;
			// an uncached value comes back as boxed 0, so it reads as false. The unboxing to int
			// needs a one-element value.
			get { return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && (EvfOutputDevice == 0u); }
		}

		public override bool IsAfterEC412 { get { return true; } }

		public override bool IsMirrorLess { get { return true; } }

		public override bool IsSupportEU3 { get { return true; } }

		public override bool IsSupportPictureStyleAuto { get { return true; } }

		public override bool IsSupportStroboSetting { get { return true; } }

		public override bool IsSupportStroboWirelessSetting { get { return false; } }

		public override bool IsSupportStroboBuiltinSetting { get { return false; } }

		public override bool IsSupportStroboPopup { get { return false; } }

		public override bool IsSupportPictureStyleDescDef { get { return true; } }

		public override bool IsSupportWorldtime { get { return true; } }

		public override bool IsSupportMovieHFRSetting { get { return true; } }

		public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }

		public override bool IsSupportStroboSetting2 { get { return true; } }

		public override System.Drawing.Point FocusCenterPoint { get { return new System.Drawing.Point(-1, -1); } }

		public override int TypeOfWFT { get { return 0; } }
		public override int TypeOfRelease { get { return 2; } }
		public override int TypeOfMovieControl { get { return 2; } }
		public override int TypeOfMovieParam { get { return 1; } }
		public override int TypeOfMovieFrame { get { return 1; } }
		public override int TypeOfViewTypeSelect { get { return 2; } }
		public override int TypeOfZoomRect { get { return 1; } }
		public override int TypeOfAEModeIcon { get { return 1; } }

		public override int EvfZoomStepX { get { return 64; } }
		public override int EvfZoomStepY { get { return 64; } }

		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }

		public override bool IsSupportAspect { get { return true; } }

		public override bool IsSupportBulb { get { return true; } }

		public override bool IsSupportEU1 { get { return false; } }

		public override bool IsSupportImageModeLvAutoOff { get { return false; } }

		public override int TypeOfCopyright { get { return 2; } }

		public override int TypeOfAspectData { get { return 1; } }

		public override int TypeOfPhotoInMovieFailerMsg { get { return 1; } }

		public override int TypeOfUserDefautPictureStyle { get { return 1; } }

		public override int TypeOfHistogram { get { return 1; } }

		public override int TypeOfHistogramDisp_MovieManual { get { return 1; } }

		public override int TypeOfMultiAspectLvImage { get { return 1; } }

		public override int TypeOfEvfAFString { get { return 1; } }

		public override int TypeOfEvfAFLive_String { get { return 2; } }

		public override int TypeOfAFButtonSwapMssage { get { return 1; } }

		public override int TypeOfLevel { get { return 0; } }

		public override int TypeOfWB_AutoKind { get { return 1; } }

		public override bool IsSupportMeteringTvAv { get { return true; } }

		public override bool IsExposureComp2Step { get { return false; } }

		public override bool IsSupportMyMenu { get { return false; } }

		public override bool IsSupportDevelopParam { get { return false; } }

		public override bool IsSupportPictureStyle { get { return true; } }

		public override bool IsSupportCustomWB { get { return false; } }

		public override bool IsSupportColorMatrix { get { return false; } }

		public override bool IsSupportJpegQuality { get { return false; } }

		public override bool IsSupportWhiteBalanceShift { get { return true; } }

		public override bool IsSupportManualWhiteBalance { get { return true; } }

		public override bool IsDriveModeLowIcon { get { return false; } }

		public override int selfTimerIconIndex { get { return 1; } }

		public override bool IsSupportOwnerName { get { return true; } }

		public override bool IsSupportDateTime { get { return true; } }

		public override bool IsSupportFormatCard { get { return false; } }

		public override bool IsSupportPersonalFunction { get { return false; } }

		public override bool IsSupportLiveView { get { return true; } }

		public override bool IsSupportLensAdjust { get { return true; } }

		public override bool IsSupportFirmwareVersion { get { return true; } }

		public override bool IsSupportTransferCaption { get { return false; } }

		public override bool IsSupportAEB { get { return true; } }

		public override bool IsSupportAfExecuteMode { get { return true; } }

		public override bool IsSupportMirrorUpSetting { get { return true; } }

		public override bool IsSupportImageModeLvSetting { get { return true; } }

		public override bool IsSupportPartialDownloadEx { get { return true; } }

		public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }

		public override bool IsSupportSelectExpSim { get { return true; } }

		public override bool IsSupportBasicPlusFunction { get { return true; } }

		public override bool IsSupportSyncEndLiveView { get { return true; } }

		public override bool IsSupportRating { get { return true; } }

		public override bool IsSupportDispInfo { get { return true; } }

		public override bool IsSupportAudioLevel { get { return true; } }

		public override bool IsSupportHDRSetting { get { return false; } }

		public override bool IsSupportRollingPitchingLevel { get { return true; } }

		public override int TypeOfHighLightTonePriority { get { return 1; } }

		public override bool IsSupportBGM { get { return true; } }

		public override bool IsSupportLvMeteringModeSetting { get { return true; } }

		public override bool IsSupportCotinusAF { get { return true; } }

		public override bool IsSupportMovieServoAF { get { return true; } }

		public override bool IsSupportAttenuator { get { return true; } }

		public override bool IsSupportMultiTvAF { get { return true; } }

		public override bool IsSupportBulbTimer { get { return false; } }

		public override bool IsSupportCameraSupportCheck { get { return true; } }

		public override bool IsSupportRemoteIntervalTimer { get { return false; } }

		public override bool IsSupportAFOperationSetting { get { return true; } }

		public override uint MaxBracketValue { get { return 3; } }

		public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
		public override DateTime MinDate { get { return new DateTime(2020, 01, 01, 00, 00, 00); } }
		public override int BatterySegment { get { return 3; } }
		/// <summary>
		/// Large JPEG and RAW both report 6000 by 4000, while Middle1, Middle2 and small RAW report
		/// 0 by 0.
		/// </summary>
		public override System.Drawing.Size LargeJpegSize
		{
			get { return new System.Drawing.Size(6000, 4000); }
		}

		public override System.Drawing.Size MiddleJpegSize
		{
			get { return new System.Drawing.Size(3984, 2656); }
		}
		public override System.Drawing.Size Middle1JpegSize
		{
			get { return new System.Drawing.Size(0, 0); }
		}

		public override System.Drawing.Size Middle2JpegSize
		{
			get { return new System.Drawing.Size(0, 0); }
		}
		public override System.Drawing.Size SmallJpegSize
		{
			get { return new System.Drawing.Size(2976, 1984); }
		}

		public override System.Drawing.Size Small2JpegSize
		{
			get { return new System.Drawing.Size(2400, 1600); }
		}

		public override System.Drawing.Size RawSize
		{
			get { return new System.Drawing.Size(6000, 4000); }
		}

		public override System.Drawing.Size SmallRawSize
		{
			get { return new System.Drawing.Size(0, 0); }
		}

		public override uint IsoValueL { get { return 64; } }

		/// <summary>
		/// Returns 136 when EvfMode is 2 and 144 for any other mode.
		/// </summary>
		public override uint IsoValueH { get { return (EvfMode == 2) ? (uint)136 : (uint)144; } }

		public override System.Drawing.Color colorJustFocusQuickAf { get { return System.Drawing.Color.FromArgb(0x0, 0xaa, 0x0); } }
		/// <summary>
		/// カメラ個別機能を取得する
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private object getCastomFuctionValue(CFnEx id)
		{
			// Linear search for the first entry with this id that has stored data. A one-element
			// array comes back as a boxed int, and any other length comes back as the int[]
			// itself, which is the cached array and not a copy. For example, 16 bytes stored for
			// CUSTOM_CONTROLS give an int[4]. With no match it returns boxed 0, so an unset entry
			// looks the same as a stored 0.
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id && cfn[i].value != null)
				{
					if (cfn[i].value.Length == 1) { return cfn[i].value[0]; }
					else { return cfn[i].value; }
				}
			}
			return 0;
		}

		/// <summary>
		/// カメラ個別機能の値を持っているかを確認する
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private bool isCastomFuctionValue(CFnEx id)
		{
			// Tells an unset entry from a stored 0. It is true only after setProperty has stored
			// data for this id.
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id && cfn[i].value != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Propertyを取得する
		/// </summary>
		/// <param name="propertyID"></param>
		/// <param name="param"> </param>
		/// <returns></returns>
		public override object getProperty(uint propertyID, int param)
		{
			// CFn requests are answered from the local cache, with param carrying the CFnEx code;
			// no camera call is made here.
			if (propertyID == EDSDK.kEdsPropID_CFn)
			{
				CFnEx id = (CFnEx)param;
				return getCastomFuctionValue(id);
			}
			else
			{
				return base.getProperty(propertyID, param);
			}

		}

		/// <summary>
		/// Propertyの値を変更する
		/// </summary>
		/// <param name="propertyID"></param>
		/// <param name="param"> </param>
		/// <param name="ptr"></param>
		/// <param name="size"></param>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if (propertyID == EDSDK.kEdsPropID_CFn)
			{
				string specialProperty = string.Empty;
				CFnEx id = (CFnEx)param;
				// An id that is not in the cfn table matches nothing, so no data is stored and no
				// notification is raised.
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == id)
					{
						// The buffer is sized on the first write and again whenever a later
						// write carries a different size. Size is divided by 4
						// because each value is a 32 bit int, so 12 bytes give 3 ints, and any
						// trailing bytes past a multiple of 4 are dropped.
						if (cfn[i].value == null || cfn[i].value.Length != size / 4) { cfn[i].value = new int[size / 4]; }
						// Copies size/4 ints from ptr, so ptr must hold at least that many bytes.
						// A size below 4 stores an empty array, which getCastomFuctionValue then
						// returns as an int[] rather than an int.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						// Only entries built with an access name lead to a notification, and that
						// name becomes the special property reported.
						if (cfn[i].access != "")
						{
							specialProperty = cfn[i].access;
						}
						break;
					}
				}
				if (specialProperty != String.Empty)
				{
					// The event carries the access name, the byte size and the value just cached,
					// read back through getProperty; for a one-int entry this is a boxed int.
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProperty, size, getProperty(propertyID, param)));
				}
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}

		public override uint DownloadSpecialProperty(string specialProperty)
		{
			switch (specialProperty)
			{
				// Answered from the cache with no camera call. It returns 0 while CUSTOM_CONTROLS
				// is unset, otherwise 1 when element 3 is nonzero. This needs at least 16 stored
				// bytes, for example 20 bytes give 5 ints.
				case "IsButtonSwapAFON":
					if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS)) return 0;
					return (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] != 0) ? (uint)1 : (uint)0;
				// These names are reread from the camera. The result is the EDSDK error code, not
				// the property value; the value reaches the cache through setProperty.
				case "mirrorup":
					return downloadSpaeicalProperty(specialProperty, EDSDK.kEdsPropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
				case "highlight tone priority":
					return downloadSpaeicalProperty(specialProperty, EDSDK.kEdsPropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
				// Unknown names return 0 without contacting the camera.
				default:
					return 0;
			}
		}

		public override object SpecialProperty(string specialProperty)
		{
			// Values come from the cache or are constants. An unknown name gives null, while a
			// known but unset custom function gives boxed 0.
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

		#region UploadSpecialProperty
		/// <summary>
		/// 特別なPropertyをアップロードする
		/// </summary>
		/// <param name="specialProperty"></param>
		/// <returns></returns>
		private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			// err starts as EDS_ERR_OK, so the check always passes and the set call always runs.
			// The local cache is not updated here; it reflects the new value only after a later
			// download passes through setProperty.
			uint err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			// Only "mirrorup" is sent to the camera; any other name returns 0 and nothing is
			// written.
			if (specialProperty == "mirrorup")
			{
				return uploadSpaeicalProperty(specialProperty, EDSDK.kEdsPropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
			}
			return 0;
		}
		#endregion
		#region DownloadSpecialProperty
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
		{
			uint err = EDSDK.EDS_ERR_OK;
			//サイズを知る
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			if (err == EDSDK.EDS_ERR_OK)
			{
				// Two-step read: first ask for the property's type and byte size, then allocate
				// exactly that much unmanaged memory for the data call.
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
			}

			// If the size query fails, nothing is allocated and its error code is returned.
			if (err == EDSDK.EDS_ERR_OK)
			{   //データポインタを用意する
				IntPtr data = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, data);
				if (err == EDSDK.EDS_ERR_OK)
				{
					// setProperty copies the data into a managed int[] before the buffer is freed,
					// so the cache never keeps the pointer.
					setProperty(propertyID, param, data, size);

				}
				// Runs whether or not the data call succeeded; on failure the cache is left
				// unchanged and the error code is returned.
				Marshal.FreeHGlobal(data);
			}
			return err;
		}
		private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK)
			{
				// Sends data through EdsSetPropertyData unchanged and returns its error code; no
				// cache update happens here.
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}
		#endregion
		#region CustomFunction

		/// <summary>
		/// One entry per custom function this model caches, each with a distinct id, and every
		/// value stays null until the first setProperty. Entries given a second argument raise
		/// notifications, and those names match cases in DownloadSpecialProperty and
		/// SpecialProperty.
		/// </summary>
		CustomFunction[] cfn = new CustomFunction[]{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY   ,"highlight tone priority"),
			new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
			new CustomFunction(CFnEx.MIRROR_LOCKUP             ,"mirrorup"),
			new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
			new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
			new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
			new CustomFunction(CFnEx.CUSTOM_CONTROLS)
		};

		/// <summary>
		/// Because this is a struct, setProperty assigns through cfn[i] directly, which changes the
		/// array element itself. Copying an entry into a local and changing that copy would leave
		/// the table unchanged.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
			public string access;
			public int[] value;
			public CustomFunction(CFnEx id)
			{
				this.id = id;
				// An empty access string marks an entry that raises no notification; setProperty
				// compares against "".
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
		#endregion

	}
}
