/*
 * Describes one camera model to the rest of the program through fixed capability flags, type
 * codes, image sizes and ranges, and keeps a cache of custom-function values read from the camera.
 * Custom-function data takes this path: DownloadSpecialProperty asks EDSDK for the size and bytes
 * of a property, hands that buffer to setProperty, and setProperty copies it into the matching cfn
 * entry and raises a special-property-changed event for named entries. getProperty and
 * SpecialProperty later read from that same cfn cache. UploadSpecialProperty writes to the camera
 * directly and leaves the cache alone, so cached values stay as last downloaded until the next
 * download.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
	class CameraModelK465 : CameraModel
	{
		/// <summary>
		/// Property ID that getProperty and setProperty intercept and serve from the cfn cache
		/// instead of the base class; the download and upload helpers also pass it to EDSDK
		/// together with a CFnEx id as the parameter.
		/// </summary>
		private const UInt32 PropIdCustomFunction = 9;

		/// <summary>
		/// Holds one entry per custom function this model caches, and each id appears once. Entries
		/// built with a second argument carry the name used for change notifications and by the
		/// special-property methods. Every value starts null, and setProperty ignores data for any
		/// id not listed here.
		/// </summary>
		private CustomFunction[] cfn = {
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
			new CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc")
		};

		/// <summary>
		/// Because this is a struct, setProperty assigns cfn[i].value on the array element itself
		/// so the change persists; copying an element into a local first would update only the
		/// copy.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
			/// <summary>
			/// An empty string means setProperty stores the value but raises no change notification
			/// for this entry.
			/// </summary>
			public String access;
			/// <summary>
			/// Raw payload as whole Int32 values; it stays null until the first setProperty for
			/// this id.
			/// </summary>
			public Int32[] value;

			public CustomFunction(CFnEx id)
			{
				this.id = id;
				this.access = "";
				this.value = null;
			}
			public CustomFunction(CFnEx id, String access)
			{
				this.id = id;
				this.access = access;
				this.value = null;
			}
		}

		public override bool IsSupportCameraErrorLog { get { return true; } }
		/// <summary>
		/// True only when MirrorUpSetting is nonzero and EvfOutputDevice is 0; either condition
		/// failing reports no mirror-up.
		/// </summary>
		public override bool IsMirrorUp { get { return 0 != this.MirrorUpSetting && 0 == this.EvfOutputDevice; } }
		public override bool IsSupportPictureStyleAuto { get { return true; } }
		public override bool IsSupportEU3 { get { return true; } }
		public override bool IsSupportClarity { get { return true; } }
		public override bool IsAfterEC412 { get { return true; } }
		public override bool IsMirrorLess { get { return true; } }
		public override bool IsAfterSTRIDE { get { return true; } }
		public override bool IsSetMovieIcon { get { return true; } }
		public override bool IsLensDistDispCam { get { return true; } }
		public override bool IsSupportStroboSetting { get { return true; } }
		public override bool IsSupportStroboWirelessSetting { get { return false; } }
		public override bool IsSupportStroboPopup { get { return false; } }
		public override bool IsSupportPictureStyleDescDef { get { return true; } }
		public override bool IsSupportWorldtime { get { return true; } }
		public override bool IsSupportLvMeteringModeSetting { get { return true; } }
		public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
		public override bool IsSupportStroboSetting2 { get { return true; } }
		public override bool IsSupportEFS { get { return false; } }
		public override bool IsSupportPelneZaWebServise { get { return false; } }
		public override bool IsSupportGpsLogger { get { return false; } }
		public override bool IsSupportSelnevelLog { get { return true; } }
		public override bool IsSupportCotinusAF { get { return true; } }
		public override bool IsPreviewAF { get { return true; } }
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
		public override Int32 TypeOfWFT { get { return 5; } }
		public override Int32 TypeOfRelease { get { return 2; } }
		public override Int32 TypeOfMovieControl { get { return 2; } }
		public override Int32 TypeOfMovieParam { get { return 1; } }
		public override Int32 TypeOfMovieFrame { get { return 1; } }
		public override Int32 TypeOfEvfAFString { get { return 1; } }
		public override Int32 TypeOfViewTypeSelect { get { return 4; } }
		public override Int32 TypeOfZoomRect { get { return 1; } }
		public override Int32 TypeOfAEModeIcon { get { return 1; } }
		public override Int32 TypeOfPictureStyleDescDefault { get { return 1; } }
		public override Int32 TypeOfUserDefautPictureStyle { get { return 1; } }
		public override Int32 EvfZoomStepX { get { return 68; } }
		public override Int32 EvfZoomStepY { get { return 70; } }
		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }
		public override bool IsSupportAspect { get { return true; } }
		public override bool IsSupportBulb { get { return true; } }
		public override bool IsSupportEU1 { get { return false; } }
		public override bool IsSupportImageModeLvAutoOff { get { return false; } }
		public override Int32 TypeOfCopyright { get { return 2; } }
		public override Int32 TypeOfAFSelectFocusArea { get { return 1; } }
		public override Int32 TypeOfMirrorUpSetting { get { return 1; } }
		public override Int32 TypeOfHighLightTonePriority { get { return 1; } }
		public override Int32 TypeOfAspectData { get { return 2; } }
		public override Int32 TypeOfHistogram { get { return 1; } }
		public override Int32 TypeOfHistogramDisp_MovieManual { get { return 1; } }
		public override Int32 TypeOfMultiAspectLvImage { get { return 1; } }
		public override Int32 TypeOfAFButtonSwapMssage { get { return 1; } }
		public override Int32 TypeOfHdrSetting { get { return 0; } }
		public override Int32 TypeOfEvfAFLive_String { get { return 2; } }
		public override Int32 TypeOfWB_AutoKind { get { return 1; } }
		public override Int32 TypeOfFocusRectLine { get { return 1; } }
		public override Int32 TypeOfLiveViewAF { get { return 1; } }
		public override Int32 TypeOfOVFViewAssist { get { return 1; } }
		public override Int32 TypeOfTempWarning { get { return 3; } }
		public override Int32 TypeOfMovie4KHQMode { get { return 2; } }
		public override Int32 TypeOfMovieCropMode { get { return 2; } }
		public override Int32 TypeOfMovieRecSizeIcon { get { return 1; } }

		public override bool IsSupportMeteringTvAv { get { return true; } }
		public override bool IsExposureComp2Step { get { return false; } }
		public override bool IsSupportDevelopParam { get { return false; } }
		public override bool IsSupportPictureStyle { get { return true; } }
		public override bool IsSupportCustomWB { get { return false; } }
		public override bool IsSupportColorMatrix { get { return false; } }
		public override bool IsSupportJpegQuality { get { return false; } }
		public override bool IsSupportWhiteBalanceShift { get { return true; } }
		public override bool IsSupportManualWhiteBalance { get { return true; } }
		public override bool IsDriveModeLowIcon { get { return false; } }
		public override Int32 selfTimerIconIndex { get { return 1; } }
		public override bool IsSupportOwnerName { get { return true; } }
		public override bool IsSupportDateTime { get { return true; } }
		public override bool IsSupportFormatCard { get { return false; } }
		public override bool IsSupportPersonalFunction { get { return false; } }
		public override bool IsSupportLiveView { get { return true; } }
		public override bool IsSupportLensAdjust { get { return true; } }
		public override bool IsSupportFirmwareVersion { get { return true; } }
		public override bool IsSupportTransferCaption { get { return false; } }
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
		public override bool IsSupportFocusBKTSetting { get { return true; } }
		public override bool IsSupportAllExpSimOFF { get { return true; } }
		public override bool IsSupportRollingPitchingLevel { get { return true; } }
		public override bool IsSupportImageClipingRect { get { return true; } }
		public override bool IsSupportMovieServoAF { get { return true; } }
		public override bool IsSupportAttenuator { get { return true; } }
		public override bool IsSupportMultiTvAF { get { return true; } }
		public override bool IsSupportPSEdit { get { return false; } }
		public override bool IsSupportCameraSupportCheck { get { return true; } }
		public override bool IsSupportBulbTimer { get { return true; } }
		public override bool IsSupportIPTC { get { return true; } }
		public override bool IsSupportMovieHFRSetting { get { return true; } }
		public override bool IsSupportShutterType { get { return true; } }
		public override bool IsSupportAFOperationSetting { get { return true; } }
		public override bool IsSupportLvQualitySetting { get { return true; } }
		public override UInt32 MaxBracketValue { get { return 3; } }
		public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
		public override DateTime MinDate { get { return new DateTime(2022, 1, 1, 0, 0, 0); } }
		public override Int32 BatterySegment { get { return 3; } }
		public override System.Drawing.Size LargeJpegSize { get { return new Size(6000, 4000); } }
		public override System.Drawing.Size MiddleJpegSize { get { return new Size(3984, 2656); } }
		public override System.Drawing.Size Middle1JpegSize { get { return new Size(0, 0); } }
		public override System.Drawing.Size Middle2JpegSize { get { return new Size(0, 0); } }
		public override System.Drawing.Size SmallJpegSize { get { return new Size(2976, 1984); } }
		public override System.Drawing.Size Small2JpegSize { get { return new Size(2400, 1600); } }
		public override System.Drawing.Size RawSize { get { return new Size(6000, 4000); } }
		public override System.Drawing.Size SmallRawSize { get { return new Size(0, 0); } }
		public override UInt32 IsoValueL { get { return 64; } }
		public override UInt32 IsoValueH { get { return 144; } }
		public override UInt32 IsoValueH1 { get { return 0; } }
		public override UInt32 IsoValueH2 { get { return 0; } }
		public override String VolumeLabelSlot1 { get { return "SD1:"; } }
		public override String VolumeLabelSlot2 { get { return "SD2:"; } }
		public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }



		/// <summary>
		/// Maps the name to a cfn id and returns its cached value. Unknown names give null, while
		/// known names with nothing cached yet give a boxed 0 from getCastomFuctionValue.
		/// "expLevelInc" has no DownloadSpecialProperty case and no notification name, so its value
		/// appears only after a setProperty call for that id.
		/// </summary>
		public override Object SpecialProperty(String specialProperty)
		{
			switch (specialProperty)
			{
				case "aspect": return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
				case "bracketing sequence": return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots": return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "expLevelInc": return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
				default: break;
			}
			return null;
		}

		/// <summary>
		/// Returns a boxed Int32 when the payload held exactly one value, otherwise the whole
		/// array. Example: a 4-byte payload gives value.Length 1 and returns value[0]; an 8-byte
		/// payload returns an Int32[2]; a 0-byte payload leaves an empty, non-null array and
		/// returns it.
		/// </summary>
		private Object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id && cfn[i].value != null)
				{
					if (cfn[i].value.Length == 1) return cfn[i].value[0];
					return cfn[i].value;
				}
			}
			// Reached for unlisted ids and ids not yet received, so callers cannot tell these
			// apart from a stored value of 0.
			return 0;
		}
		/// <summary>
		/// True once setProperty has stored any array for the id, including an empty one; unlike
		/// getCastomFuctionValue it separates "not received" from a value of 0.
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

		public override Object getProperty(UInt32 propertyID, Int32 param)
		{
			if (propertyID == PropIdCustomFunction)
			{
				// For this property the param is not a plain index; it is read as a CFnEx id to
				// choose the cfn entry.
				CFnEx cfnId = (CFnEx)param;
				return getCastomFuctionValue(cfnId);
			}

			return base.getProperty(propertyID, param);
		}
		/// <summary>
		/// Custom-function data goes to the cfn cache and all other property IDs go to the base
		/// class. size is a byte count, and ptr must point to at least size bytes.
		/// </summary>
		public override void setProperty(UInt32 propertyID, Int32 param, IntPtr ptr, Int32 size)
		{
			if (propertyID == PropIdCustomFunction)
			{
				//取得したカスタムファンクションの値を設定します。
				String specialProertyName = String.Empty;
				CFnEx cfnId = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == cfnId)
					{
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
						{
							// The array is sized on first receipt and again whenever the payload
							// length changes; size / 4 drops any
							// trailing bytes that do not fill a whole Int32.
							cfn[i].value = new Int32[size / 4];
						}
						// Copies size / 4 Int32 values; with size 10 that is 2 values and the last
						// 2 bytes are ignored.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if (cfn[i].access != "")
						{
							specialProertyName = cfn[i].access;
						}
						// Ids are unique in cfn, so the first match is the only one.
						break;
					}
				}

				//カスタムファンクションのプロパティ変更が通知されていたら通知します。
				if (specialProertyName != String.Empty)
				{
					// The event carries the raw byte size and the value read back through
					// getProperty, so listeners get the same unwrapped form (single Int32 or
					// array) as getProperty callers.
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProertyName, size, getProperty(propertyID, param)));
				}
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}

		/// <summary>
		/// Returns the EDSDK error code from the download, which also caches the value and notifies
		/// through setProperty. The two button-swap names and any unknown name return 0 without
		/// contacting the camera.
		/// </summary>
		public override UInt32 DownloadSpecialProperty(String specialProperty)
		{
			switch (specialProperty)
			{
				case "aspect":
					return downloadSpaeicalProperty(specialProperty, PropIdCustomFunction, (Int32)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
				case "IsButtonSwapDepthOfFieldPreview": return 0;
				case "IsButtonSwapAFON": return 0;
				case "bracketing sequence":
					return downloadSpaeicalProperty(specialProperty, PropIdCustomFunction, (Int32)CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return downloadSpaeicalProperty(specialProperty, PropIdCustomFunction, (Int32)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "iptc":
					return downloadSpaeicalProperty(specialProperty, PropIdCustomFunction, (Int32)CFnEx.ADD_IPTC_INFORMATION);
				default: break;
			}
			return 0;
		}

		/// <summary>
		/// Sends data for the aspect and IPTC functions only; the cache is not updated, so
		/// SpecialProperty keeps returning the previous download until the property is fetched
		/// again. Other names return 0 without contacting the camera.
		/// </summary>
		public override UInt32 UploadSpecialProperty(String specialProperty, Int32 size, Object data)
		{
			switch (specialProperty)
			{
				case "aspect":
					return uploadSpecialProperty(specialProperty, PropIdCustomFunction, (Int32)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
				case "iptc":
					return uploadSpecialProperty(specialProperty, PropIdCustomFunction, (Int32)CFnEx.ADD_IPTC_INFORMATION, size, data);
				default: break;
			}
			return 0;
		}



		/// <summary>
		/// Runs in two steps: query the payload size, then read that many bytes into an unmanaged
		/// buffer and pass it to setProperty. If the size query fails, nothing is allocated and its
		/// error is returned. The buffer is freed whether or not the read succeeded.
		/// </summary>
		private UInt32 downloadSpaeicalProperty(String specialProperty, UInt32 propertyID, Int32 param)
		{
			UInt32 err = 0;
			Int32 getSize = 0;
			EDSDK.EdsDataType getType = EDSDK.EdsDataType.Unknown;
			// err starts at 0, so this first check always passes; the same pattern chains later
			// steps so each runs only if the previous one returned EDS_ERR_OK.
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out getType, out getSize);
			}
			if (err == EDSDK.EDS_ERR_OK)
			{
				IntPtr data = Marshal.AllocHGlobal(getSize);
				// The buffer is sized exactly to what EdsGetPropertySize reported, so setProperty
				// receives that byte count as its size.
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, getSize, data);
				if (err == EDSDK.EDS_ERR_OK)
				{
					// Updates the cfn cache and fires the change event for named entries before
					// the buffer is freed.
					setProperty(propertyID, param, data, getSize);
				}
				Marshal.FreeHGlobal(data);
			}
			return err;
		}
		/// <summary>
		/// Passes size and the data object straight to EdsSetPropertyData and returns its error
		/// code. The leading err check always passes because err starts at 0.
		/// </summary>
		private UInt32 uploadSpecialProperty(String specialProperty, UInt32 propertyID, Int32 param, Int32 size, Object data)
		{
			UInt32 err = 0;

			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}
	}
}
