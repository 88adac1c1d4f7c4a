/*
 * Describes one camera model to the rest of the program. Most members return fixed capability
 * flags, type codes, sizes and limits, and a few derive from live base properties. It also keeps a
 * local cache of selected custom-function settings in the cfn table. DownloadSpecialProperty reads
 * a setting from the camera through EDSDK, stores it via setProperty, and raises a
 * special-property event for entries that have an access name; SpecialProperty and getProperty
 * then read that cache. UploadSpecialProperty writes to the camera without touching the cache, so
 * a later download is needed before the cache reflects the new value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
	class CameraModelK289 : CameraModel
	{
		#region ƒvƒƒpƒeƒB
		public override bool IsMirrorUp
		{
			// True only while MirrorUpSetting is nonzero and EvfOutputDevice is 0; either
			// condition alone gives false, so a setting of 1 with EvfOutputDevice 2 yields false.
			get { return (((int)MirrorUpSetting != 0) && (EvfOutputDevice == 0)); }
		}

		public override bool IsSupportEU3 { get { return (true); } }

		public override bool IsSupportPictureStyleAuto { get { return (true); } }
		public override bool IsSupportStroboSetting { get { return (true); } }
		public override bool IsSupportStroboWirelessSetting { get { return (false); } }

		public override bool IsSupportStroboPopup { get { return (true); } }
		public override bool IsSupportPictureStyleDescDef { get { return (true); } }
		public override bool IsSupportWorldtime { get { return (true); } }
		public override bool IsSupportGpsLogger { get { return (true); } }
		public override bool IsSupportRemoteSelfTimerShooting { get { return (true); } }
		public override bool IsSupportStroboSetting2 { get { return (true); } }

		public override bool IsSupportEFS { get { return (false); } }

		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
		public override int TypeOfWFT { get { return (5); } }
		public override int TypeOfRelease { get { return (2); } }
		public override int TypeOfMovieControl { get { return (2); } }
		public override int TypeOfMovieParam { get { return (1); } }
		public override int TypeOfMovieFrame { get { return (1); } }
		public override int TypeOfViewTypeSelect { get { return (3); } }
		public override int TypeOfZoomRect { get { return (1); } }
		public override int TypeOfAEModeIcon { get { return (1); } }

		public override int EvfZoomStepX { get { return (68); } }
		public override int EvfZoomStepY { get { return (70); } }
		public override bool IsSupportDirectTransder
		{
			// Depends on the live SpecialAccessory value: any value other than 1, including 0,
			// reports support.
			get { return (SpecialAccessory != 1); }
		}
		public override bool IsSupportMovie
		{
			get { return (true); }
		}
		public override bool IsSupportVirtualMovieCtrl { get { return (true); } }
		public override bool IsSupportAspect { get { return (true); } }
		public override bool IsSupportBulb { get { return (true); } }
		public override bool IsSupportEU1 { get { return (false); } }
		public override int TypeOfEvfAFString { get { return (1); } }
		public override bool IsSupportImageModeLvAutoOff
		{
			get { return (false); }
		}
		public override int TypeOfCopyright { get { return (2); } }
		public override int TypeOfAFSelectFocusArea { get { return (1); } }
		public override int TypeOfMirrorUpSetting { get { return (1); } }
		public override int TypeOfHighLightTonePriority { get { return (1); } }
		public override int TypeOfAspectData { get { return (2); } }
		public override int TypeOfHistogram { get { return (1); } }
		public override int TypeOfMultiAspectLvImage { get { return (1); } }
		public override int TypeOfAFButtonSwapMssage { get { return (1); } }
		public override int TypeOfMovieContainer { get { return (1); } }
		public override bool IsSupportMeteringTvAv { get { return (true); } }

		public override bool IsExposureComp2Step { get { return (false); } }
		public override bool IsSupportMyMenu { get { return (false); } }

		public override bool IsSupportDevelopParam
		{
			get { return (false); }
		}
		public override bool IsSupportPictureStyle
		{
			get { return (true); }
		}
		public override bool IsSupportCustomWB
		{
			get { return (false); }
		}

		public override bool IsSupportColorMatrix
		{
			get { return (false); }
		}

		public override bool IsSupportJpegQuality
		{
			get { return (false); }
		}

		public override bool IsSupportWhiteBalanceShift { get { return(true); } }
		public override bool IsSupportManualWhiteBalance { get { return (true); } }

		public override bool IsDriveModeLowIcon { get { return (false); } }

        public override int selfTimerIconIndex { get { return (3);  } }
		public override bool IsSupportOwnerName { get { return (true); } }
		public override bool IsSupportDateTime { get { return (true); } }
		public override bool IsSupportFormatCard { get { return (false); } }

		public override bool IsSupportPersonalFunction
		{
			get { return (false); }
		}
		public override bool IsSupportLiveView
		{
			get { return (true); }
		}
		public override bool IsSupportLensAdjust { get { return (true); } }
		public override bool IsSupportFirmwareVersion { get { return (true); } }
		public override bool IsSupportTransferCaption { get { return (true); } }
		 
		public override bool IsSupportAEB { get { return (true); } }
		public override bool IsSupportAEBType { get { return (true); } }
		public override bool IsSupportAfExecuteMode { get { return (true); } }

		public override bool IsSupportMirrorUpSetting
		{
			get { return (true); }
		}

		public override bool IsSupportImageModeLvSetting { get { return (true); } }
		public override bool IsSupportPartialDownloadEx { get { return (true); } }
		public override bool IsSupportPCHDDCapacityAutoUILock { get { return (true); } }
		public override bool IsSupportSyncEndLiveView
		{
			get { return (true); }
		}
		public override bool IsSupportRating { get { return (true); } }
		public override bool IsSupportDispInfo { get { return (true); } }
		public override bool IsSupportAudioLevel { get { return (true); } }
		public override bool IsSupportHDRSetting { get { return (true); } }
		public override bool IsSupportAllExpSimOFF { get { return (true); } }
		public override bool IsSupportRollingPitchingLevel { get { return (true); } }
		public override bool IsSupportImageClipingRect { get { return (true); } }
		public override bool IsSupportCameraSupportCheck { get { return (true); } }
		public override bool IsSupportLvMeteringModeSetting { get { return (true); } }
		public override bool IsSupportCotinusAF { get { return (true); } }
		public override bool IsSupportMovieServoAF { get { return (true); } }
		public override bool IsSupportAttenuator { get { return (true); } }
		public override bool IsSupportMultiTvAF { get { return (true); } }
		public override bool IsSupportPSEdit { get { return (true); } }


		public override bool IsSupportBulbTimer { get { return (true); } }

		public override bool IsSupportPhotoInMovie { get { return (true); } }

		public override uint MaxBracketValue { get { return (3); } }
		public override DateTime MaxDate { get { return (new DateTime(2050, 12, 31, 23, 59, 59)); } }
		public override DateTime MinDate { get { return (new DateTime(2014, 1, 1, 0, 0, 0)); } }
		public override int BatterySegment { get { return (4); } }
		/// <summary>
		/// These still-image sizes keep a 3:2 ratio, and the small sizes are half the large size on
		/// each side: 5472 / 2 = 2736 and 3648 / 2 = 1824.
		/// </summary>
		public override Size LargeJpegSize { get { return (new Size(5472, 3648)); } }
		public override Size MiddleJpegSize { get { return (new Size(3648, 2432)); } }
		public override Size Middle1JpegSize { get { return (new Size(0, 0)); } }
		public override Size Middle2JpegSize { get { return (new Size(0, 0)); } }
		public override Size SmallJpegSize { get { return (new Size(2736, 1824)); } }
		public override Size RawSize { get { return (new Size(5472, 3648)); } }
		/// <summary>
		/// This size also keeps 3:2, since 4104 / 1.5 = 2736.
		/// </summary>
		public override Size MiddleRawSize { get { return (new Size(4104, 2736)); } }
		public override Size SmallRawSize { get { return (new Size(2736, 1824)); } }
		public override uint IsoValueL { get { return (64); } }
		public override uint IsoValueH { get { return (0); } }
		public override uint IsoValueH1 { get { return (136); } }
		public override uint IsoValueH2 { get { return (144); } }
		public override Color colorJustFocusQuickAf { get { return (Color.FromArgb(0, 170, 0)); } }
		#endregion

		#region ƒJƒXƒ^ƒ€ƒtƒ@ƒ“ƒNƒVƒ‡ƒ“(CFn)
		/// <summary>
		/// One cached custom-function setting. id selects it on the camera, and access is the
		/// special-property name raised when it changes, empty for none. value holds the 32-bit
		/// ints last read and stays null until the first read.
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
		/// Lists the custom functions this model caches. getProperty, setProperty and the
		/// special-property methods search it linearly by id, and only the first entry with a given
		/// id is ever used. Ids not listed here are ignored by setProperty and read back as 0.
		/// </summary>
		private CustomFunction[] cfn = new CustomFunction[]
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
 		};

		/// <summary>
		/// Returns the cached setting in one of three shapes: a boxed int when the camera sent
		/// exactly one value, the whole int[] when it sent several, and a boxed 0 when the id is
		/// absent or not yet loaded. For example, a 4-byte read stores int[1] and returns that int,
		/// while a 32-byte read stores int[8] and returns the array, so callers must know which
		/// shape to cast to.
		/// </summary>
		private object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id && cfn[i].value != null)
				{
					if (cfn[i].value.Length == 1)
						return (cfn[i].value[0]);
					else
						return (cfn[i].value);
				}
			}
			return (0);
		}
		/// <summary>
		/// Lets callers tell a real stored value from the 0 that getCastomFuctionValue returns for
		/// a missing entry.
		/// </summary>
		private bool isCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id && cfn[i].value != null)
					return (true);
			}
			return (false);
		}
		public override object getProperty(uint propertyID, int param)
		{
			// Custom functions are answered from the cfn cache, with param taken as the CFnEx id;
			// every other property goes to the base class.
			if (propertyID == EDSDK.PropID_CFn)
			{
				CFnEx pid = (CFnEx)param;
				return (getCastomFuctionValue(pid));
			}
			else
			{
				return (base.getProperty(propertyID, param));
			}
		}


		/// <summary>
		/// For custom functions, copies bytes from unmanaged memory into the matching cfn entry as
		/// size / 4 ints, so 32 bytes become 8 ints; ptr must hold at least that many bytes. Other
		/// properties are handled by the base class.
		/// </summary>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if (propertyID == EDSDK.PropID_CFn)
			{
				string spName = string.Empty;
				CFnEx pid = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == pid)
					{
						// Reallocates only when the element count changes, so repeated reads of
						// the same setting reuse the array.
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
							cfn[i].value = new int[size / 4];
						}
						System.Runtime.InteropServices.Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if (cfn[i].access != "")
							spName = cfn[i].access;
						// Stops at the first matching entry. An id with no entry leaves spName
						// empty, so nothing is stored and no event fires.
						break;
					}
				}
				// The event carries the access name, the byte size and the value just stored. That
				// value is read back through getProperty, so its shape matches what
				// SpecialProperty returns.
				if (spName != string.Empty)
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(spName, size, getProperty(propertyID, param)));
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}
		/// <summary>
		/// Maps special-property names to cached custom functions without contacting the camera.
		/// Values read 0 until the matching download has run, and unknown names give null.
		/// </summary>
		public override object SpecialProperty(string specialProperty)
		{
			object rval;
			switch (specialProperty)
			{
				case "aspect":
					rval = getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
					break;
				case "bracketing sequence":
					rval = getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
					break;
				case "number of bracketed shots":
					rval = getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
					break;

				// expLevelInc is readable here even though its cfn entry has no access name, so
				// changes to it raise no event.
				case "expLevelInc":
					rval = getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
					break;
				default:
					rval = null;
					break;
			}

			return (rval);
		}

		/// <summary>
		/// Refreshes a cached setting from the camera by name and returns the EDSDK error code. The
		/// two button-swap names instead read the already cached CUSTOM_CONTROLS array and return 1
		/// or 0. Unknown names return EDS_ERR_OK without any camera call.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			uint rval;
			switch (specialProperty)
			{
				case "aspect":
					rval = downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
					break;
				case "IsButtonSwapDepthOfFieldPreview":
					// If CUSTOM_CONTROLS was never loaded, EDS_ERR_OK is returned instead of a
					// flag.
					if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) == false)
						rval = EDSDK.EDS_ERR_OK;
					else
					{
						// Expects CUSTOM_CONTROLS to be stored as an array of at least eight ints,
						// since element 7 is read here; the AF-ON case below reads element 3.
						int[] val = (int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS);
						rval = (val[7] != 0) ? 1u : 0u;
					}
					break;
				case "IsButtonSwapAFON":
					if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) == false)
						rval = EDSDK.EDS_ERR_OK;
					else
					{
						int[] val = (int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS);
						rval = (val[3] != 0) ? 1u : 0u;
					}
					break;
				case "bracketing sequence":
					rval = downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
					break;
				case "number of bracketed shots":
					rval = downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
					break;
				default:
					rval = EDSDK.EDS_ERR_OK;
					break;
			}
			return rval;
		}

		/// <summary>
		/// Writes a value to the camera, but only aspect is sent; other names return EDS_ERR_OK
		/// without a call. The cfn cache keeps its old value until aspect is downloaded again.
		/// </summary>
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			uint rval;
			switch (specialProperty)
			{
				case "aspect":
					rval = uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
					break;
				default:
					rval = EDSDK.EDS_ERR_OK;
					break;
			}
			return rval;
		}

		/// <summary>
		/// Reads one property in two EDSDK calls: first its size, then its data into an unmanaged
		/// buffer of that size. A successful read goes through setProperty, so the cache is updated
		/// and any special-property event fires before the buffer is freed. The first failing error
		/// code is returned, and the later steps are skipped.
		/// </summary>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
		{
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
			}
			if (err == EDSDK.EDS_ERR_OK)
			{
				IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);
				if (err == EDSDK.EDS_ERR_OK)
					setProperty(propertyID, param, ptr, size);
				// The buffer is released whether or not EdsGetPropertyData succeeded.
				System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
			}
			return (err);
		}
		/// <summary>
		/// Passes size and data straight to EdsSetPropertyData and returns its error code; no local
		/// state changes.
		/// </summary>
		private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return (err);
		}

		#endregion
	}
}
