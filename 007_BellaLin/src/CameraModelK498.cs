/*
 * Describes one camera model for the shared CameraModel base, mostly as fixed capability flags,
 * type codes and image sizes, plus a small cache of custom-function values. Values reach the cache
 * through setProperty when the property ID is PropID_CFn; the bytes are copied from unmanaged
 * memory and stored under their CFnEx id. They are read back through getProperty, SpecialProperty,
 * IsMirrorUp and DownloadSpecialProperty. DownloadSpecialProperty can fetch a value from the
 * camera with EDSDK and route the buffer through setProperty, which also raises a
 * special-property-changed event for entries that have an access name. Uploads write straight to
 * the camera and leave the cache untouched, so cached values change only when a value is set or
 * downloaded.
 */
using EDSDKLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
	internal class CameraModelK498 : CameraModel
	{
		/// <summary>
		/// One cache slot holds the custom function id, an optional special-property name used in
		/// change notifications, and the last value received as 32-bit ints. The value stays null
		/// until the first set.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
			public string access;
			public int[] value;

			public CustomFunction(CFnEx id)
			{
				this.id = id;
				access = "";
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
		/// Lookups scan this table in order and stop at the first matching id, so any id not listed
		/// reads as 0 and is never cached. Only MIRROR_LOCKUP and HIGHLIGHT_TONE_PRIORITY have
		/// access names, so only changes to those two raise notifications.
		/// </summary>
		private CustomFunction[] cfn = new CustomFunction[9]
		{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
			new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
			new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
			new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
			new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
			new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
			new CustomFunction(CFnEx.CUSTOM_CONTROLS)
		};

		public override bool IsMirrorUp
		{
			get
			{
				// Before any mirror-lockup value is cached the lookup returns 0, so this reports
				// false. A nonzero value counts only while EvfOutputDevice is 0.
				if ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0 && EvfOutputDevice == 0)
				{
					return true;
				}
				return false;
			}
		}

		public override bool IsAfterEC412 => true;

		public override bool IsMirrorLess => true;

		public override bool IsSupportEU3 => true;

		public override bool IsSupportPictureStyleAuto => true;

		public override bool IsSupportStroboSetting => true;

		public override bool IsSupportStroboWirelessSetting => false;

		public override bool IsSupportStroboBuiltinSetting => false;

		public override bool IsSupportStroboPopup => false;

		public override bool IsSupportPictureStyleDescDef => true;

		public override bool IsSupportWorldtime => true;

		public override bool IsSupportMovieHFRSetting => true;

		public override bool IsSupportRemoteSelfTimerShooting => true;

		public override bool IsSupportStroboSetting2 => true;

		public override Point FocusCenterPoint => new Point(-1, -1);

		public override int TypeOfWFT => 0;

		public override int TypeOfRelease => 2;

		public override int TypeOfMovieControl => 2;

		public override int TypeOfMovieParam => 1;

		public override int TypeOfMovieFrame => 1;

		public override int TypeOfViewTypeSelect => 2;

		public override int TypeOfZoomRect => 1;

		public override int TypeOfAEModeIcon => 1;

		public override int EvfZoomStepX => 64;

		public override int EvfZoomStepY => 64;

		public override bool IsSupportMovie => true;

		public override bool IsSupportVirtualMovieCtrl => true;

		public override bool IsSupportAspect => true;

		public override bool IsSupportBulb => true;

		public override bool IsSupportEU1 => false;

		public override bool IsSupportImageModeLvAutoOff => false;

		public override int TypeOfCopyright => 2;

		public override int TypeOfAspectData => 1;

		public override int TypeOfPhotoInMovieFailerMsg => 1;

		public override int TypeOfUserDefautPictureStyle => 1;

		public override int TypeOfHistogram => 1;

		public override int TypeOfHistogramDisp_MovieManual => 1;

		public override int TypeOfMultiAspectLvImage => 1;

		public override int TypeOfEvfAFString => 1;

		public override int TypeOfEvfAFLive_String => 2;

		public override int TypeOfAFButtonSwapMssage => 1;

		public override int TypeOfLevel => 0;

		public override int TypeOfWB_AutoKind => 1;

		public override bool IsSupportMeteringTvAv => true;

		public override bool IsExposureComp2Step => false;

		public override bool IsSupportMyMenu => false;

		public override bool IsSupportDevelopParam => false;

		public override bool IsSupportPictureStyle => true;

		public override bool IsSupportCustomWB => false;

		public override bool IsSupportColorMatrix => false;

		public override bool IsSupportJpegQuality => false;

		public override bool IsSupportWhiteBalanceShift => true;

		public override bool IsSupportManualWhiteBalance => true;

		public override bool IsDriveModeLowIcon => false;

		public override int selfTimerIconIndex => 1;

		public override bool IsSupportOwnerName => true;

		public override bool IsSupportDateTime => true;

		public override bool IsSupportFormatCard => false;

		public override bool IsSupportPersonalFunction => false;

		public override bool IsSupportLiveView => true;

		public override bool IsSupportLensAdjust => true;

		public override bool IsSupportFirmwareVersion => true;

		public override bool IsSupportTransferCaption => false;

		public override bool IsSupportAEB => true;

		public override bool IsSupportAfExecuteMode => true;

		public override bool IsSupportMirrorUpSetting => true;

		public override bool IsSupportImageModeLvSetting => true;

		public override bool IsSupportPartialDownloadEx => true;

		public override bool IsSupportPCHDDCapacityAutoUILock => true;

		public override bool IsSupportSelectExpSim => true;

		public override bool IsSupportBasicPlusFunction => true;

		public override bool IsSupportSyncEndLiveView => true;

		public override bool IsSupportRating => true;

		public override bool IsSupportDispInfo => true;

		public override bool IsSupportAudioLevel => true;

		public override bool IsSupportHDRSetting => false;

		public override bool IsSupportRollingPitchingLevel => false;

		public override int TypeOfHighLightTonePriority => 1;

		public override bool IsSupportBGM => true;

		public override bool IsSupportLvMeteringModeSetting => true;

		public override bool IsSupportCotinusAF => true;

		public override bool IsSupportMovieServoAF => true;

		public override bool IsSupportAttenuator => true;

		public override bool IsSupportMultiTvAF => true;

		public override bool IsSupportBulbTimer => false;

		public override bool IsSupportCameraSupportCheck => true;

		public override bool IsSupportRemoteIntervalTimer => false;

		public override bool IsSupportAFOperationSetting => true;

		public override uint MaxBracketValue => 3u;

		public override DateTime MaxDate => new DateTime(2050, 12, 31, 23, 59, 59);

		public override DateTime MinDate => new DateTime(2023, 1, 1, 0, 0, 0);

		public override int BatterySegment => 3;

		public override Size LargeJpegSize => new Size(6000, 4000);

		public override Size MiddleJpegSize => new Size(3984, 2656);

		public override Size Middle1JpegSize => new Size(0, 0);

		public override Size Middle2JpegSize => new Size(0, 0);

		public override Size SmallJpegSize => new Size(2976, 1984);

		public override Size Small2JpegSize => new Size(2400, 1600);

		public override Size RawSize => new Size(6000, 4000);

		public override Size SmallRawSize => new Size(0, 0);

		public override uint IsoValueL => 64u;

		public override uint IsoValueH
		{
			get
			{
				if (EvfMode == 2u)
				{
					return 136u;
				}
				return 144u;
			}
		}

		public override Color colorJustFocusQuickAf => Color.FromArgb(0, 170, 0);

		/// <summary>
		/// A one-element value comes back as a boxed int, and a longer value comes back as the
		/// cached int[] itself, so callers must handle both shapes. A returned array is refilled in
		/// place by later sets of the same length. An unset or unknown id yields a boxed 0. For
		/// example, 4 bytes stored gives an int, and 16 bytes gives an int[4].
		/// </summary>
		private object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id && cfn[i].value != null)
				{
					if (cfn[i].value.Length == 1)
					{
						return cfn[i].value[0];
					}
					return cfn[i].value;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns true only once a value has been stored for the id. This tells a cached zero
		/// apart from an absent value, which the boxed 0 from getCastomFuctionValue cannot.
		/// </summary>
		private bool isCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id && cfn[i].value != null)
				{
					return true;
				}
			}
			return false;
		}

		public override object getProperty(uint propertyID, int param)
		{
			// The param is taken as a CFnEx id and answered from the cache only. The camera is not
			// queried here, so the result is only as fresh as the last set or download.
			if (propertyID == PropID_CFn)
			{
				CFnEx id = (CFnEx)param;
				return getCastomFuctionValue(id);
			}
			return base.getProperty(propertyID, param);
		}

		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if (propertyID == PropID_CFn)
			{
				// Stays empty when the id is not in the table or has no access name, and in that
				// case no notification is raised.
				string access = string.Empty;
				CFnEx id = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == id)
					{
						// The size is in bytes and is divided by 4 to get the int count, so 16
						// bytes gives 4 ints. Any bytes beyond a multiple of 4 are not copied. A
						// new array is made only when the length differs.
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
							cfn[i].value = new int[size / 4];
						}
						// A value of the same size is copied into the cached array, not replaced, so
						// earlier references to a multi-element value see the new contents.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if (cfn[i].access != "")
						{
							access = cfn[i].access;
						}
						// Only the first slot with this id is updated.
						break;
					}
				}
				if (access != string.Empty)
				{
					// The event carries the value read back through getProperty, so it has the
					// same int-or-array shape that readers see.
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
				}
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}

		/// <summary>
		/// For "IsButtonSwapAFON" the answer comes from the cache with no camera call, and it is 0
		/// when CUSTOM_CONTROLS has never been stored. For "mirrorup" and "highlight tone priority"
		/// a fresh value is read from the camera, and that read also updates the cache and raises
		/// the notification. Other names return 0.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			switch (specialProperty)
			{
			case "IsButtonSwapAFON":
				if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
				{
					return 0u;
				}
				// Reads element 3, so this needs a cached value of at least four ints, which means
				// at least 16 bytes were stored.
				if (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] != 0)
				{
					return 1u;
				}
				return 0u;
			case "mirrorup":
				return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
			case "highlight tone priority":
				return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
			default:
				return 0u;
			}
		}

		/// <summary>
		/// Returns cached or constant values without contacting the camera, so a caller that needs
		/// current data should call DownloadSpecialProperty first. Unknown names return null rather
		/// than 0.
		/// </summary>
		public override object SpecialProperty(string specialProperty)
		{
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
		/// Sends data through EdsSetPropertyData and returns its EDSDK error code, where 0 means
		/// success. The cache is not changed, so readers keep seeing the old value until the next
		/// download.
		/// </summary>
		private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = 0u;
			if (err == 0)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}

		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			// Only "mirrorup" is written to the camera. Any other name returns 0, the same code as
			// a successful write.
			if (specialProperty == "mirrorup")
			{
				return uploadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
			}
			return 0u;
		}

		/// <summary>
		/// Reads in two steps, querying the size first and then allocating an unmanaged buffer of
		/// exactly that size for the data. If the size query fails, nothing is allocated and its
		/// error is returned. If the data read fails, the cache is left unchanged.
		/// </summary>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
		{
			uint err = 0u;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			if (err == 0)
			{
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
			}
			if (err == 0)
			{
				IntPtr data = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, data);
				if (err == 0)
				{
					// setProperty copies the bytes into the cache before returning, which is why
					// the buffer can be freed right after.
					setProperty(propertyID, param, data, size);
				}
				Marshal.FreeHGlobal(data);
			}
			return err;
		}

		/// <summary>
		/// Works the same way as uploadSpaeicalProperty, writing data through EdsSetPropertyData
		/// and returning the EDSDK code without updating the cache.
		/// </summary>
		private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = 0u;
			if (err == 0)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}
	}
}
