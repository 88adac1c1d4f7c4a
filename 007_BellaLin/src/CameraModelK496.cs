/*
 * Describes one camera model to the rest of the program. A long run of overridden properties
 * returns fixed capability flags, type selectors, image sizes, ISO values, slot labels and a date
 * range. A small per-instance cache handles the custom-function property PropID_CFn.
 * DownloadSpecialProperty reads a value through downloadSpaeicalProperty, which asks EDSDK for the
 * size and data and passes the buffer to setProperty; setProperty copies it into the cfn table
 * and, for entries with an access key, raises a special-property-changed notification.
 * SpecialProperty and getProperty read from that same table and return 0 until an entry has been
 * filled, while UploadSpecialProperty writes straight to the camera and leaves the cache
 * untouched.
 */
using System;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// The only per-instance state is the cfn table, so two instances keep separate custom-function
	/// caches.
	/// </summary>
	internal class CameraModelK496 : CameraModel
	{
		#region 
		/// <summary>
		/// Every property in this region returns a constant, so the answers never change with the
		/// connected camera's state; IsMirrorUp is the only exception.
		/// </summary>
		public override bool IsSupportCameraSettingLog { get{ return true; } }

		public override int TypeOfWhiteBalanceShiftSetting
		{
			get
			{
				return 1;
			}
		}

		public override bool IsSupportPZALensHistory { get{ return true; } }

		public override bool IsSupportRemoteErrorLog { get{ return true; } }

		public override bool IsSupportCameraErrorLog { get{ return true; } }


		public override bool IsMirrorUp
		{
			get
			{
				// Reads live base-class values: true only when MirrorUpSetting is nonzero and
				// EvfOutputDevice is zero, so any nonzero output device reports false even with
				// mirror-up set.
				return MirrorUpSetting != 0 && EvfOutputDevice == 0;
			}
		}


		public override bool IsSupportPictureStyleAuto { get{ return true; } }


		public override bool IsSupportEU3 { get{ return true; } }


		public override bool IsSupportClarity { get{ return true; } }


		public override bool IsAfterEC412 { get{ return true; } }


		public override bool IsMirrorLess { get{ return true; } }


		public override bool IsAfterSTRIDE { get{ return true; } }


		public override bool Is2ChipFirm { get{ return true; } }


		public override bool IsSetMovieIcon { get{ return true; } }


		public override bool IsLensDistDispCam { get{ return true; } }


		public override bool IsSupportStroboSetting { get{ return true; } }


		public override bool IsSupportStroboWirelessSetting { get{ return false; } }


		public override bool IsSupportStroboPopup { get{ return false; } }


		public override bool IsSupportPictureStyleDescDef { get{ return true; } }


		public override bool IsSupportWorldtime { get{ return true; } }


		public override bool IsSupportLvMeteringModeSetting { get{ return true; } }


		public override bool IsSupportRemoteSelfTimerShooting { get{ return true; } }


		public override bool IsSupportStroboSetting2 { get{ return true; } }


		public override bool IsSupportEFS { get{ return false; } }


		public override bool IsSupportRemoteIntervalTimer { get{ return false; } }


		public override bool IsSupportGpsLogger { get{ return false; } }


		public override bool IsSupportSelnevelLog { get{ return true; } }


		public override bool IsSupportCotinusAF { get{ return true; } }


		public override bool IsPreviewAF { get{ return true; } }


		public override System.Drawing.Point FocusCenterPoint
		{
			get
			{
				return new System.Drawing.Point(-1, -1);
			}
		}


		public override int TypeOfWFT
		{
			get
			{
				return 5;
			}
		}


		public override int TypeOfRelease
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfMovieControl
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfMovieParam
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfMovieFrame
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfEvfAFString
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfViewTypeSelect
		{
			get
			{
				return 4;
			}
		}


		public override int TypeOfZoomRect
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfAEModeIcon
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfPictureStyleDescDefault
		{
			get
			{
				return 1;
			}
		}


		/// <summary>
		/// Uses the same step as EvfZoomStepY, so horizontal and vertical zoom moves share one
		/// increment.
		/// </summary>
		public override int EvfZoomStepX
		{
			get
			{
				return 64;
			}
		}

		public override int EvfZoomStepY
		{
			get
			{
				return 64;
			}
		}


		public override bool IsSupportDirectTransder { get{ return true; } }


		public override bool IsSupportMovie { get{ return true; } }


		public override bool IsSupportVirtualMovieCtrl { get{ return true; } }


		public override bool IsSupportAspect { get{ return true; } }


		public override bool IsSupportBulb { get{ return true; } }


		public override bool IsSupportEU1 { get{ return false; } }


		public override bool IsSupportImageModeLvAutoOff { get{ return false; } }


		public override int TypeOfCopyright
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfAFSelectFocusArea
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfMirrorUpSetting
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfHighLightTonePriority
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfAspectData
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfHistogram
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfHistogramDisp_MovieManual
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfMultiAspectLvImage
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfEvfAFLive_String
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfAFButtonSwapMssage
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfLvZoom
		{
			get
			{
				return 99;
			}
		}


		public override int TypeOfWB_AutoKind
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfMovieRaw
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfFocusRectLine
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfSaveTo
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfPictureStyleSetting
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfLiveViewAF
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfJpegQuality
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfTempWarning
		{
			get
			{
				return 3;
			}
		}


		public override int TypeOfMovie4KHQMode
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfOVFViewAssist
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfMovieCropMode
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfEyeDetection
		{
			get
			{
				return 1;
			}
		}


		public override int TypeOfMovieRecFormatSetting
		{
			get
			{
				return 2;
			}
		}


		public override int TypeOfAudioSetting
		{
			get
			{
				return 1;
			}
		}
	
		
		#endregion
		#region
		public override bool IsSupportMeteringTvAv { get{ return true; } }

		public override bool IsExposureComp2Step { get{ return false; } }

		public override bool IsSupportDevelopParam { get{ return false; } }

		public override bool IsSupportPictureStyle { get{ return true; } }

		public override bool IsSupportCustomWB { get{ return true; } }

		public override bool IsSupportColorMatrix { get{ return false; } }

		public override bool IsSupportJpegQuality { get{ return true; } }

		public override bool IsSupportWhiteBalanceShift { get{ return true; } }

		public override bool IsSupportManualWhiteBalance { get{ return false; } }

		public override bool IsDriveModeLowIcon { get{ return false; } }

		public override int selfTimerIconIndex
		{
			get
			{
				return 1;
			}
		}

		public override bool IsSupportOwnerName { get{ return true; } }

		public override bool IsSupportDateTime { get{ return true; } }

		public override bool IsSupportFormatCard { get{ return false; } }

		public override bool IsSupportPersonalFunction { get{ return false; } }

		public override bool IsSupportLiveView { get{ return true; } }

		public override bool IsSupportLensAdjust { get{ return true; } }

		public override bool IsSupportFirmwareVersion { get{ return true; } }
	
		public override bool IsSupportTransferCaption { get{ return true; } }

		public override bool IsSupportAEB { get{ return true; } }

		public override bool IsSupportAEBType { get{ return true; } }

		public override bool IsSupportAfExecuteMode { get{ return true; } }

		public override bool IsSupportMirrorUpSetting { get{ return true; } }

		public override bool IsSupportImageModeLvSetting { get{ return true; } }

		public override bool IsSupportPartialDownloadEx { get{ return true; } }

		public override bool IsSupportPCHDDCapacityAutoUILock { get{ return true; } }

		public override bool IsSupportSyncEndLiveView { get{ return true; } }
		public override bool IsSupportRating { get{ return true; } }
		public override bool IsSupportDispInfo { get{ return true; } }
		public override bool IsSupportAudioLevel { get{ return true; } }
		public override bool IsSupportFocusBKTSetting { get{ return true; } }
		public override bool IsSupportAllExpSimOFF { get{ return true; } }
		public override bool IsSupportRollingPitchingLevel { get{ return true; } }
		public override bool IsSupportSaveWBDFile { get{ return true; } }
		public override bool IsSupportImageClipingRect { get{ return true; } }
		public override bool IsSupportMovieServoAF { get{ return true; } }
		

		public override bool IsSupportAttenuator { get{ return false; } }
		public override bool IsSupportMultiTvAF { get{ return true; } }
		public override bool IsSupportPSEdit { get{ return false; } }
		public override bool IsSupportCameraSupportCheck { get{ return true; } }
		public override bool IsSupportBulbTimer { get{ return true; } }
		public override bool IsSupportIPTC { get{ return true; } }
		public override bool IsSupportENST { get{ return true; } }
		public override bool IsSupportMovieHFRSetting { get{ return true; } }
		public override bool IsSupportShutterType { get{ return true; } }
		public override bool IsSupportAFOperationSetting { get{ return true; } }
		public override bool IsSupportLvQualitySetting { get{ return true; } }
		public override bool IsSupportPreRecSetting { get{ return true; } }
		public override bool IsSupportPowerZoom { get{ return true; } }
		public override bool IsSupportFacePriorityAESetting { get{ return true; } }
		public override bool IsSupportCCAPIUsageCount { get{ return true; } }
		public override bool IsSupportHdrClogViewAssistSetting { get{ return true; } }
		public override bool IsSupportCustomPicture { get{ return true; } }
		/// <summary>
		/// Unsigned, so callers comparing against it cannot see a negative limit.
		/// </summary>
		public override uint MaxBracketValue
		{
			get
			{
				return 3;
			}
		}

		/// <summary>
		/// Together with MinDate, bounds the accepted date range; both values come from the
		/// DateTime constructor without a kind argument, so their Kind is Unspecified.
		/// </summary>
		public override DateTime MaxDate
		{
			get
			{
				return new DateTime(2050, 12, 31, 23, 59, 59);
			}
		}

		public override DateTime MinDate
		{
			get
			{
				return new DateTime(2024, 1, 1, 0, 0, 0);
			}
		}

		public override int BatterySegment
		{
			get
			{
				return 4;
			}
		}

		/// <summary>
		/// Has the same dimensions as RawSize, so the largest JPEG and the RAW frame match pixel
		/// for pixel.
		/// </summary>
		public override System.Drawing.Size LargeJpegSize
		{
			get
			{
				return new System.Drawing.Size(8192, 5464);
			}
		}

		public override System.Drawing.Size MiddleJpegSize
		{
			get
			{
				return new System.Drawing.Size(6000, 4000);
			}
		}

		public override System.Drawing.Size Middle1JpegSize
		{
			get
			{
				return new System.Drawing.Size(0, 0);
			}
		}

		public override System.Drawing.Size Middle2JpegSize
		{
			get
			{
				return new System.Drawing.Size(0, 0);
			}
		}

		public override System.Drawing.Size SmallJpegSize
		{
			get
			{
				return new System.Drawing.Size(4176, 2784);
			}
		}

		public override System.Drawing.Size Small2JpegSize
		{
			get
			{
				return new System.Drawing.Size(2400, 1600);
			}
		}

		public override System.Drawing.Size RawSize
		{
			get
			{
				return new System.Drawing.Size(8192, 5464);
			}
		}

		public override System.Drawing.Size MiddleRawSize
		{
			get
			{
				return new System.Drawing.Size(0, 0);
			}
		}

		public override System.Drawing.Size SmallRawSize
		{
			get
			{
				return new System.Drawing.Size(0, 0);
			}
		}
       
        public override uint IsoValueL
		{
			get
			{
				return 64;
			}
		}

		public override uint IsoValueH
		{
			get
			{
				return 160;
			}
		}

		public override uint IsoValueH1
		{
			get
			{
				return 0;
			}
		}

		public override uint IsoValueH2
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Both slot labels end in a colon, so callers that build display text or paths from them
		/// get the separator already included.
		/// </summary>
		public override string VolumeLabelSlot1
		{
			get
			{
				return "CFe:";
			}
		}

		public override string VolumeLabelSlot2
		{
			get
			{
				return "SD:";
			}
		}

		/// <summary>
		/// FromArgb with three arguments sets alpha to 255, so this color is fully opaque.
		/// </summary>
		public override System.Drawing.Color colorJustFocusQuickAf
		{
			get
			{
				return System.Drawing.Color.FromArgb(0x00, 0xAA, 0x00);
			}
		}
        #endregion

		/// <summary>
		/// Maps a string key to the cached custom-function value and returns whatever
		/// getCastomFuctionValue produces: a boxed int for a single-int entry, an int[] for a
		/// longer one, or 0 when nothing has been stored yet. Unknown keys return null.
		/// "expLevelInc" can be read here, but its cfn entry has no access key, so writing it never
		/// raises a notification.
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
				default:
					return null;
			}
		}

		/// <summary>
		/// Kept as a mutable struct in an array: writes such as cfn[i].value = ... change the array
		/// element in place, but copying an element into a local first would change only the copy
		/// and leave the cache as it was.
		/// </summary>
		private struct CustomFunction
		{

			public CFnEx id;
			/// <summary>
			/// An empty string means a write stores the value without notifying; a non-empty string
			/// becomes the resource key of the change event.
			/// </summary>
			public string access;
			/// <summary>
			/// Stays null until the first setProperty for this id; readers treat null as no value.
			/// </summary>
			public int[] value;

			public CustomFunction(CFnEx id)
			{
				this.id = id;
				access = "";
				value = null;
			}

			/// <summary>
			/// Used for entries whose changes should be announced, with the key passed to
			/// SpecialPropertyChangedEventArgs.
			/// </summary>
			public CustomFunction(CFnEx id, string access)
			{
				this.id = id;
				this.access = access;
				value = null;
			}

		}

		/// <summary>
		/// The set of custom-function ids this model caches. Ids missing from this list are
		/// silently dropped by setProperty and read back as 0. The access keys here must match the
		/// strings in SpecialProperty, DownloadSpecialProperty and UploadSpecialProperty for
		/// notifications to line up with reads.
		/// </summary>
		private CustomFunction[] cfn = new CustomFunction[] {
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

		#region
		/// <summary>
		/// Scans the whole table instead of stopping at the first id match, so a matching entry
		/// with a null value falls through to the final 0. A one-int payload is unwrapped: a 4-byte
		/// write gives int[1] and returns that int, while an 8-byte write gives int[2] and returns
		/// the array.
		/// </summary>
		private object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				if (cfn[i].id == id)
				{
					if (cfn[i].value != null)
					{
						if (cfn[i].value.Length == 1)
						{
							return cfn[i].value[0];
						}
						return cfn[i].value;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Reports true once any entry with this id has received a write, whatever the payload
		/// length.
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

		/// <summary>
		/// Only PropID_CFn is served from the local cache, with param cast to the custom-function
		/// id. Every other property goes to the base class.
		/// </summary>
		public override object getProperty(uint propertyID, int param)
		{
			if (propertyID == PropID_CFn)
			{
				// The cast does not check the range; an id that is not in cfn simply reads back as
				// 0.
				CFnEx id = (CFnEx)param;

				return getCastomFuctionValue(id);
			}
			return base.getProperty(propertyID, param);
		}

		/// <summary>
		/// For PropID_CFn, stores the incoming unmanaged buffer in the matching cfn entry and never
		/// forwards it to the base class. The payload is treated as whole 4-byte ints.
		/// </summary>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if (propertyID == PropID_CFn)
			{
				string resourceID = string.Empty;
				CFnEx id = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == id)
					{
						if (cfn[i].value == null || cfn[i].value.Length != (size / 4))
						{
							// The buffer is sized by the payload and reallocated whenever a later
							// write carries a different int count, so it always matches the
							// latest write.
							cfn[i].value = new int[(size / 4)];
						}
						// Copies size/4 ints, so trailing bytes are ignored: a size of 10 gives
						// int[2], and only the first 8 bytes are read.
						Marshal.Copy(ptr, cfn[i].value, 0, (size / 4));
						// Only entries with an access key set resourceID, which limits
						// notifications to aspect, bracketing sequence, number of bracketed shots
						// and iptc.
						if (cfn[i].access != "")
						{
							resourceID = cfn[i].access;
						}
						// Stops at the first entry with this id, so one write fills one slot.
						break;
					}
				}
				if (resourceID != string.Empty)
				{
					// The event value comes from getProperty, so it goes through the same
					// unwrapping as a normal read: an int for one-int payloads, otherwise the
					// array.
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(resourceID, size, getProperty(propertyID, param)));
				}
				// Returns even when the id matched nothing, so unknown custom functions are
				// discarded rather than passed to the base class.
				return;
			}
			base.setProperty(propertyID, param, ptr, size);
		}

		/// <summary>
		/// Reads one custom function from the camera into the cache and returns the EDSDK error
		/// code. The two button-swap keys and any unknown key return 0 without calling the SDK.
		/// "expLevelInc" has no case here, so it is never downloaded through this path.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			switch (specialProperty)
			{
				case "aspect":
					return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
				case "IsButtonSwapDepthOfFieldPreview":
					return 0;
				case "IsButtonSwapAFON":
					return 0;
				case "bracketing sequence":
					return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "iptc":
					return downloadSpaeicalProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION);
				default:
					return 0;
			}

		}

		/// <summary>
		/// Only aspect and iptc can be written. Data goes straight to the camera, and the cache
		/// keeps its old value until the next download refreshes it.
		/// </summary>
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			switch (specialProperty)
			{
				case "aspect":
					return uploadSpecialProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
				case "iptc":
					return uploadSpecialProperty(specialProperty, PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
				default:
					return 0;
			}
		}



		/// <summary>
		/// Runs the EDSDK query in two steps: it first asks for the payload size, then allocates an
		/// unmanaged buffer of exactly that size and reads into it. A failure at either step is
		/// returned as-is, and later steps are skipped.
		/// </summary>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
		{
			uint err = 0;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

			if (err == EDSDK.EDSDK_OK)
			{
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
			}
			if (err == EDSDK.EDSDK_OK)
			{
				// The buffer is allocated only after the size query succeeds, so the allocation
				// size always matches what the camera reported.
				IntPtr data = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, data);
				if (err == EDSDK.EDSDK_OK)
				{
					// Goes through this class's setProperty override, which is where the bytes get
					// cached and the change event fires; the cache keeps its own copy of the data.
					setProperty(propertyID, param, data, size);
				}
				// Freed whether or not the data read succeeded; setProperty has already copied the
				// bytes into a managed array, so nothing keeps a pointer to this buffer.
				Marshal.FreeHGlobal(data);
			}
			return err;
		}

		/// <summary>
		/// Returns the EDSDK error code from EdsSetPropertyData unchanged. The data object's layout
		/// and the size argument must match what the camera expects for this id.
		/// </summary>
		private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = 0;

			if (err == EDSDK.EDSDK_OK)
			{
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}

		public CameraModelK496() : base()
		{
		}

	}
}
