/*
 * Describes a second camera model in the same way: fixed capability flags, type codes, sizes and
 * limits, plus a cfn cache of custom-function settings. IsMirrorUp reads the cached MIRROR_LOCKUP
 * value, so it reports false until that setting has been downloaded. DownloadSpecialProperty
 * fetches mirrorup or highlight tone priority from the camera through EDSDK and stores them via
 * setProperty, which raises a special-property event for named entries. UploadSpecialProperty
 * sends mirrorup to the camera, and SpecialProperty answers a few names from the cache or from
 * fixed values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
	class CameraModelK326 : CameraModel
	{
		#region ƒvƒƒpƒeƒB

		public override bool IsMirrorUp
		{
			// Reads the cached MIRROR_LOCKUP function rather than a base property, so before the
			// first download the cache returns 0 and the result is false. The cast to int needs
			// the setting stored as a single value.
			get { return (((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && (EvfOutputDevice == 0));}
		}
		public override bool IsSupportPictureStyleAuto
		{
			get { return (true); }
		}
		public override bool IsSupportStroboSetting
		{
			get { return (true); }
		}
		public override bool IsSupportStroboWirelessSetting
		{
			get { return (false); }
		}
		public override bool IsSupportStroboBuiltinSetting
		{
			get { return (true); }
		}
		public override bool IsSupportStroboPopup
		{
			get { return (true); }
		}
		public override bool IsSupportPictureStyleDescDef
		{
			get { return (true); }
		}
		public override bool IsSupportWorldtime
		{
			get { return (true); }
		}
		public override bool IsSupportRemoteSelfTimerShooting 
		{ 
			get{return (true);} 
		}
		public override bool IsSupportStroboSetting2 { get { return (true); } }
		public override bool IsSupportEFS { get { return (true); } }
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
		public override int TypeOfWFT { get { return (0); } }
		public override int TypeOfRelease { get { return (2); } }
		public override int TypeOfMovieControl { get { return (2); } }
		public override int TypeOfMovieParam { get { return (1);}}
		public override int TypeOfMovieFrame { get { return (1); } }
		public override int TypeOfViewTypeSelect { get { return (2); } }
		public override int TypeOfZoomRect { get { return (1); } }
		public override int TypeOfAEModeIcon { get { return (1); } }

		public override int EvfZoomStepX { get { return (64); } }
		public override int EvfZoomStepY { get { return (64); } }
		public override bool IsSupportDirectTransder 
		{
			get { return (false); }
		}
		public override bool IsSupportMovie
		{
			get { return (true); }
		}
		public override bool IsSupportVirtualMovieCtrl { get { return (true); } }
		public override bool IsSupportAspect { get { return (true); } }
		public override bool IsSupportBulb { get { return (true); } }
		public override bool IsSupportEU1 { get { return (false); } }
		public override bool IsSupportImageModeLvAutoOff
		{
			get { return (false); }
		}
		public override int TypeOfCopyright { get { return (2); } }
		public override int TypeOfAspectData { get { return (1);} }
		public override int TypeOfPhotoInMovieFailerMsg { get { return (1); } }
		public override int TypeOfUserDefautPictureStyle { get { return (1); } }
		public override int TypeOfHistogram { get { return (1); } }
		public override bool IsSupportMeteringTvAv { get { return (true); } }
		public override bool IsExposureComp2Step { get { return (true); } }
		public override int TypeOfEvfAFString { get { return (1); } }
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

		public override bool IsSupportWhiteBalanceShift { get { return (true); } }
		public override bool IsSupportManualWhiteBalance { get { return (true); } }
		public override bool IsDriveModeLowIcon { get { return (false); } }
		public override int selfTimerIconIndex { get { return (4); } }
		public override bool IsSupportRating { get { return (true); } }
		public override bool IsSupportDispInfo { get { return (true); } }
		public override bool IsSupportAudioLevel { get { return (true); } }
		public override bool IsSupportHDRSetting { get { return (false); } }
		public override bool IsSupportRollingPitchingLevel { get { return (false); } }
		public override bool IsSupportBGM { get { return (true); } }
		public override bool IsSupportOwnerName { get { return (true); } }
		public override bool IsSupportDateTime { get { return (true); } }
		public override bool IsSupportFormatCard {
			get { return (false); }
		}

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
		public override bool IsSupportTransferCaption { get { return (false); } }
		public override bool IsSupportAEB { get { return (true); } }

		public override bool IsSupportAfExecuteMode { get { return (true); } }

		public override bool IsSupportMirrorUpSetting
		{
			get { return (true); }
		}
		public override bool IsSupportImageModeLvSetting { get { return (true); } }
		public override bool IsSupportPartialDownloadEx { get { return (true); } }
		public override bool IsSupportPCHDDCapacityAutoUILock { get { return (true); } }
		public override bool IsSupportSelectExpSim { get { return (false); } }
		public override bool IsSupportBasicPlusFunction
		{
			get { return (true); }
		}
		public override bool IsSupportSyncEndLiveView
		{
			get { return (true); }
		}
		public override bool IsSupportLvMeteringModeSetting { get { return (true); } }
		public override bool IsSupportCotinusAF { get { return (true); } }
		public override bool IsSupportMovieServoAF { get { return (true); } }
		public override bool IsSupportAttenuator { get { return (true); } }
		public override bool IsSupportMultiTvAF { get { return (true); } }
		public override bool IsSupportCameraSupportCheck { get { return (true); } }

		public override uint MaxBracketValue { get { return (3); } }
		public override DateTime MaxDate { get { return (new DateTime(2050, 12, 31, 23, 59, 59)); } }
		public override DateTime MinDate { get { return (new DateTime(2013, 1, 1, 0, 0, 0)); } }
		public override int BatterySegment { get { return (3); } }
		/// <summary>
		/// These sizes keep a 3:2 ratio, and the small size halves each side: 5184 / 2 = 2592 and
		/// 3456 / 2 = 1728.
		/// </summary>
		public override Size LargeJpegSize { get { return (new Size(5184, 3456)); } }
		public override Size MiddleJpegSize { get { return (new Size(3456, 2304)); } }
		public override Size Middle1JpegSize { get { return (new Size(0, 0)); } }
		public override Size Middle2JpegSize { get { return (new Size(0, 0)); } }
		public override Size SmallJpegSize { get { return (new Size(2592, 1728)); } }
		public override Size RawSize { get { return (new Size(5184, 3456)); } }
		public override Size SmallRawSize { get { return (new Size(0, 0)); } }
		public override uint IsoValueL { get { return (64); } }
		public override uint IsoValueH { get { return (136); } }
		public override Color colorJustFocusQuickAf { get { return (Color.FromArgb(0, 170, 0)); } }
		#endregion

		#region ƒJƒXƒ^ƒ€‚‚È‚‚‚è(CFn)
		
		/// <summary>
		/// One cached setting. id selects it on the camera, and access holds the event name, empty
		/// for none. value holds the last values read as 32-bit ints and stays null until loaded.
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
		/// Lists the cached custom functions for this model. Only highlight tone priority and
		/// mirrorup have access names, so only their changes raise special-property events. Lookup
		/// is linear by id, and unlisted ids are ignored.
		/// </summary>
		private CustomFunction[] cfn = new CustomFunction[]
		{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
			new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
			new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
			new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
			new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
			new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
		};

		/// <summary>
		/// Returns a boxed int for a one-element value, the int[] for longer values, and a boxed 0
		/// when the id is absent or unloaded. For example, an 8-byte read stores int[2] and returns
		/// the array.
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
		/// Reports whether an entry has been loaded, which the 0 from getCastomFuctionValue cannot
		/// show.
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
			// CFn requests are served from cfn with param as the CFnEx id; everything else is
			// delegated to the base class.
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
		/// Stores custom-function bytes from ptr into the matching cfn entry as size / 4 ints. For
		/// named entries it also raises an event with the name, the byte size and the new value.
		/// Other properties go to the base class.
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
						// The array is sized on the first write, and again whenever the camera
						// reports a different size.
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
							cfn[i].value = new int[size / 4];
						}
						// Copies size / 4 ints, so a 4-byte read fills one element; ptr must hold
						// at least that many bytes.
						System.Runtime.InteropServices.Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if (cfn[i].access != "")
							spName = cfn[i].access;
						// Only the first entry with this id is updated; an unlisted id stores
						// nothing and raises no event.
						break;
					}
				}
				// The value in the event comes back through getProperty, so it has the same
				// int-or-array shape that readers see.
				if (spName != string.Empty)
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(spName, size, getProperty(propertyID, param)));
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}
		/// <summary>
		/// Downloads mirrorup or highlight tone priority into the cache and returns the EDSDK error
		/// code. Other names return EDS_ERR_OK without a camera call.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			uint rval;
			switch (specialProperty)
			{
				case "mirrorup":
					rval = downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
					break;
				case "highlight tone priority":
					rval = downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
					break;
				default:
					rval = EDSDK.EDS_ERR_OK;
					break;
			}
			return rval;
		}

		public override object SpecialProperty(string specialProperty)
		{
			object rval;

			switch (specialProperty)
			{
				// These two names return fixed values, 1 and 0, rather than anything read from the
				// camera.
				case "Live view exposure simulation":
					rval = 1;
					break;
				case "aspect":
					rval = 0;
					break;
				// Cached values read 0 until the matching download has run, and unknown names give
				// null.
				case "highlight tone priority":
					rval = getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
					break;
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
		/// Sends size and data to the camera with EdsSetPropertyData and returns its error code;
		/// the cfn cache is left unchanged.
		/// </summary>
		private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return (err);
		}
		/// <summary>
		/// Only mirrorup is sent, and other names return EDS_ERR_OK. IsMirrorUp and the cache keep
		/// the old value until mirrorup is downloaded again.
		/// </summary>
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			uint rval;
			switch (specialProperty)
			{
				case "mirrorup":
					rval = uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
					break;
				default:
					rval = EDSDK.EDS_ERR_OK;
					break;
			}
			return rval;
		}


		/// <summary>
		/// Asks EDSDK for the property size, then reads the data into an unmanaged buffer of that
		/// size. On success it hands the buffer to setProperty, so the cache and events update. The
		/// buffer is freed afterwards, and the first failing error code is returned.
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
				System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
			}
			return (err);
		}
		/// <summary>
		/// Makes the same EdsSetPropertyData call and returns the same error code as
		/// uploadSpaeicalProperty.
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
