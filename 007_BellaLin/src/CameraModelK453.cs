/*
 * Describes one camera model to the rest of the program by overriding the base CameraModel
 * capability flags, type selectors, image sizes and ranges with fixed values. It also keeps a
 * local cache of extended custom-function values in the cfn table. A download reads a custom
 * function from the camera through EDSDK into unmanaged memory, and setProperty copies it into cfn
 * and may raise a special-property-changed notification. SpecialProperty and getProperty then read
 * back from that cache by name or by id. Uploads write caller data straight to the camera without
 * touching cfn, so the cache shows a new value only after a later download.
 */
using System;
using System.Runtime.InteropServices;
using EDSDKLib;
using System.Drawing;

namespace BellaLin
{
	/// <summary>
	/// An object that has the same properties as the camera
	/// </summary>
	internal class CameraModelK453 : CameraModel
	{
		/// <summary>
		/// Property ID that getProperty and setProperty intercept to serve from the cfn table
		/// instead of the base class; every other ID falls through to CameraModel unchanged.
		/// </summary>
		private const uint PropID_CustomFuncEx = 9;

		#region EOS properties

		#region
		/// <summary>
		/// Reports the mirror as up only when the base mirror-up setting is nonzero and the base
		/// live view output device is zero at the same time; either condition alone gives false.
		/// </summary>
		public override bool IsMirrorUp
		{
			get { return (base.MirrorUpSetting != 0) && (base.EvfOutputDevice == 0); }
		}
		public override bool IsSupportPictureStyleAuto
		{
			get { return true; }
		}
		public override bool IsSupportEU3
		{
			get { return true; }
		}
		public override bool IsSupportClarity
		{
			get { return true; }
		}
		public override bool IsAfterEC412
		{
			get { return true; }
		}
		public override bool IsMirrorLess
		{
			get { return true; }
		}
		public override bool IsSetMovieIcon
		{
			get { return true; }
		}
        public override bool IsSupportStroboSetting
		{
			get { return true; }
		}
        public override bool IsSupportStroboWirelessSetting
        {
            get { return false; }
        }
        public override bool IsSupportStroboPopup
        {
            get { return false; }
        }
		public override bool IsSupportPictureStyleDescDef
		{
			get { return true; }
		}
        public override bool IsSupportWorldtime
        {
            get { return true; }
        }
        public override bool IsSupportLvMeteringModeSetting
        {
            get { return true; }
        }
		public override bool IsSupportRemoteSelfTimerShooting
		{
			get { return true; }
		}
        public override bool IsSupportStroboSetting2
        {
            get { return true; }
        }
		public override bool IsSupportEFS
		{
			get { return false; }
		}
        public override bool IsSupportPelneZaWebServise
        {
            get { return false; }
        }
        public override bool IsSupportGpsLogger
        {
            get { return false; }
        }
        public override bool IsSupportSelnevelLog
        {
            get { return true; }
        }
		public override bool IsSupportCotinusAF
		{
			get { return true; }
		}
		#endregion	
	
		#region
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
		#endregion
	
		#endregion

		public CameraModelK453() { }

		#region objects that has the same properties as the camera

		/***************************************************************************************************/
		/* typeOf* These variables depend on the different number of parameters for each camera model. 
		/* These method adjusts the behavior of each camera model.
		/***************************************************************************************************/

		#region Target camera model specific properties.

		#region TypeOF property

		public override int TypeOfWFT { get { return 5; } }
		public override int TypeOfRelease { get { return 2; } }
		public override int TypeOfMovieControl { get { return 2; } }
		public override int TypeOfMovieParam { get { return 1; } }
		public override int TypeOfMovieFrame { get { return 1; } }
		public override int TypeOfEvfAFString { get { return 1; } }
		public override int TypeOfViewTypeSelect { get { return 3; } }
		public override int TypeOfZoomRect { get { return 1; } }
		public override int TypeOfAEModeIcon { get { return 1; } }
		public override int TypeOfPictureStyleDescDefault { get { return 1; } }

		#endregion

		#region EvfZoomStep property

		/// <summary>Amount of shift in the display position when dragging the AF Point during Live View</summary>
		public override int EvfZoomStepX { get { return 68; } }
		public override int EvfZoomStepY { get { return 70; } }

		#endregion

		#region Support property

		public override bool IsSupportDirectTransder			{ get { return true; } }
		public override bool IsSupportMovie						{ get { return true; } }
		public override bool IsSupportVirtualMovieCtrl			{ get { return true; } }
		public override bool IsSupportAspect					{ get { return true; } }
		public override bool IsSupportBulb						{ get { return true; } }
		public override bool IsSupportEU1						{ get { return false; } }
		public override bool IsSupportImageModeLvAutoOff		{ get { return false; } }
		public override int TypeOfCopyright						{ get { return 2; } }
		public override int TypeOfAFSelectFocusArea				{ get { return 1; } }
		public override int TypeOfMirrorUpSetting				{ get { return 1; } }
		public override int TypeOfHighLightTonePriority			{ get { return 1; } }
		public override int TypeOfAspectData					{ get { return 2; } }
		public override int TypeOfHistogram						{ get { return 1; } }
		public override int TypeOfHistogramDisp_MovieManual		{ get { return 1; } }
		public override int TypeOfMultiAspectLvImage			{ get { return 1; } }
		public override int TypeOfAFButtonSwapMssage			{ get { return 1; } }
        public override int TypeOfHdrSetting                    { get { return 0; } }
        public override int TypeOfEvfAFLive_String              { get { return 2; } }
        public override int TypeOfWB_AutoKind                   { get { return 1; } }
		public override int TypeOfTempWarning					{ get { return 1; } }
		public override int TypeOfMovieCropMode					{ get { return 1; } }
		public override bool IsSupportMeteringTvAv              { get { return true; } }
        public override bool IsExposureComp2Step              { get { return false; } }
		public override bool IsSupportDevelopParam              { get { return false; } }
		public override bool IsSupportPictureStyle              { get { return true; } }
		public override bool IsSupportCustomWB              { get { return false; } }
		public override bool IsSupportColorMatrix              { get { return false; } }
		public override bool IsSupportJpegQuality              { get { return false; } }
		public override bool IsSupportWhiteBalanceShift          { get { return true; } }
		public override bool IsSupportManualWhiteBalance          { get { return true; } }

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
        public override bool IsSupportFocusBKTSetting { get { return true; } }
        public override bool IsSupportAllExpSimOFF { get { return true; } }
        public override bool IsSupportRollingPitchingLevel { get { return true; } }
        public override bool IsSupportImageClipingRect  { get { return true; } }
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

		public override uint MaxBracketValue { get { return 3; } }
        /// <summary>
        /// MaxDate ends at the last second of its day, so that whole final day is inside the
        /// accepted range, while MinDate starts at midnight.
        /// </summary>
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2020, 1, 1, 0, 0, 0); } }
		public override int BatterySegment { get { return 4; } }
		#endregion

		#region JpegSize property

		/**********************************/
		/*   JPEG / RAW Image Sizes
		/**********************************/
		public override Size LargeJpegSize { get { return new Size(5472, 3648); } }
		/// <summary>
		/// All nonzero sizes share a 3:2 ratio, e.g. 5472/3648 = 3648/2432 = 2400/1600 = 1.5, and
		/// Small is exactly half of Large on each side (2736 = 5472/2, 1824 = 3648/2); RawSize
		/// equals Large.
		/// </summary>
		public override Size MiddleJpegSize { get { return new Size(3648, 2432); } }
		public override Size Middle1JpegSize { get { return new Size(0, 0); } }
		public override Size Middle2JpegSize { get { return new Size(0, 0); } }
		public override Size SmallJpegSize { get { return new Size(2736, 1824); } }
		public override Size Small2JpegSize { get { return new Size(2400, 1600); } }
		public override Size RawSize { get { return new Size(5472, 3648); } }
		public override Size MiddleRawSize { get { return new Size(0, 0); } }
		public override Size SmallRawSize { get { return new Size(0, 0); } }

		#endregion

		#region iso property

		public override uint IsoValueL { get { return 64; } }
		public override uint IsoValueH { get { return 160; } }
		public override uint IsoValueH1 { get { return 0; } }
		public override uint IsoValueH2 { get { return 0; } }

		#endregion

		#region "Memory Card"

		public override string VolumeLabelSlot1 { get { return "SD1:"; } }
		public override string VolumeLabelSlot2 { get { return "SD2:"; } }

		#endregion

		#region AF COLOR

		public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }

		#endregion

		#endregion

		#region Special properties

		/// <summary>
		/// Maps a name to a cached custom-function value. An unknown name returns null, while a
		/// known name whose entry was never downloaded returns a boxed 0 from
		/// getCastomFuctionValue, so callers can tell the two cases apart. "expLevelInc" can be
		/// read here but has no download case below, so it only holds a value if something else has
		/// called setProperty for that id.
		/// </summary>
		public override object SpecialProperty(string specialProperty) 
		{
			switch(specialProperty)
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
		/// Scans cfn for the entry with this id that has a loaded value. A one-element array is
		/// unwrapped to a single int, and a longer array is returned as the int array itself. For
		/// example, a 4-byte download returns one int, while a 12-byte download returns an int[3].
		/// A zero-length array is not null, so it is returned as an empty int[]. A boxed 0 is
		/// returned when the id is not in the table or has not been loaded yet.
		/// </summary>
		private object getCastomFuctionValue(CFnEx id)
		{
			for(int i = 0; i < cfn.Length; i++)
			{
				if(cfn[i].id == id && cfn[i].value != null)
				{
					if(cfn[i].value.Length == 1)
						return cfn[i].value[0];
					else
						return cfn[i].value;
				}
			}
			return 0;
		}

		/// <summary>
		/// True once setProperty has stored a value for this id, even a zero-length one; false for
		/// ids not in cfn or not yet loaded.
		/// </summary>
		private bool isCastomFuctionValue(CFnEx id)
		{
			for(int i = 0; i < cfn.Length; i++)
			{
				if(cfn[i].id == id && cfn[i].value != null)
					return true;
			}
			return false;
		}

		/// <summary>
		/// For the custom-function property, param is reinterpreted as a CFnEx id and answered from
		/// the cache, so an id missing from cfn yields 0 instead of reaching the base class.
		/// </summary>
		public override object getProperty(uint propertyID, int param)
		{
			if(propertyID == PropID_CustomFuncEx)
			{
				CFnEx id = (CFnEx)param;
				return getCastomFuctionValue(id);
			}
			return base.getProperty(propertyID, param);
		}

		/// <summary>
		/// Stores raw camera data for a custom function. size is in bytes and is turned into an int
		/// count by size / 4. An id that is not in cfn is silently ignored and raises no
		/// notification.
		/// </summary>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if(propertyID == PropID_CustomFuncEx)
			{
				// Stays empty when the id is not found or its entry has no access name, which
				// suppresses the notification below.
				string name = string.Empty;
				CFnEx id = (CFnEx)param;

				for(int i = 0; i < cfn.Length; i++)
				{
					// cfn holds structs, so the value assigned through cfn[i] changes the array
					// element itself and not a copy; this is what lets later reads see the data.
					if(cfn[i].id == id)
					{
						// The array is allocated on the first write and again whenever the size
						// changes, so the copy always fits and no older trailing values remain.
						if(cfn[i].value == null || cfn[i].value.Length != size / 4)
							cfn[i].value = new int[size / 4];

						// Copies size / 4 ints from the unmanaged buffer; for example, size 8
						// copies 2 ints, and size 6 copies 1 int with the last 2 bytes left out.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);

						// Only the four entries built with an access name ("bracketing sequence",
						// "number of bracketed shots", "aspect", "iptc") set a notification name.
						if(cfn[i].access != "")
							name = cfn[i].access;

						// Each id appears once in cfn, so the first match is the only one.
						break;
					}
				}
				// The notification value is read back through getProperty, so listeners get the
				// same unwrapped int or int array that SpecialProperty would return.
				if(name != string.Empty)
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(name, size, getProperty(propertyID, param)));
			}
			else
				base.setProperty(propertyID, param, ptr, size);
		}
		/// <summary>
		/// Returns an EDSDK error code, 0 on success. The two button-swap names and any unknown
		/// name return 0 without contacting the camera, so a 0 result alone does not prove that a
		/// read happened.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty) 
		{
			switch(specialProperty)
			{
				case "aspect":
					return downloadSpaeicalProperty(specialProperty, PropID_CustomFuncEx, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
				case "IsButtonSwapDepthOfFieldPreview":
					return 0;
				case "IsButtonSwapAFON":
					return 0;
				case "bracketing sequence":
					return downloadSpaeicalProperty(specialProperty, PropID_CustomFuncEx, (int)CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return downloadSpaeicalProperty(specialProperty, PropID_CustomFuncEx, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "iptc":
					return downloadSpaeicalProperty(specialProperty, PropID_CustomFuncEx, (int)CFnEx.ADD_IPTC_INFORMATION);
				default:
					return 0;
			}
		}
		/// <summary>
		/// Writes data to the camera for "aspect" and "iptc" only and leaves cfn unchanged. Unknown
		/// names return 0 without any call, and the caller must supply a size that matches data.
		/// </summary>
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{			
			switch(specialProperty)
			{
				case "aspect":
					return uploadSpecialProperty(specialProperty, PropID_CustomFuncEx, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
				case "iptc":
					return uploadSpecialProperty(specialProperty, PropID_CustomFuncEx, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
				default:
					return 0;
			}
		}
		/// <summary>
		/// Asks EDSDK for the property size first and then allocates exactly that many bytes of
		/// unmanaged memory. It reads the data into that buffer and hands the buffer to
		/// setProperty, which copies it into the managed cache. Any EDSDK error stops the steps
		/// that follow and is returned as is.
		/// </summary>
		uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
		{
			uint err = 0;
			int size = 0;
			IntPtr ptr = IntPtr.Zero;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

			if(err == 0)
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);

			if(err == 0)
			{
				ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);

				// setProperty is skipped on a failed read, so the cache keeps its previous value
				// and no notification is raised.
				if(err == 0) 
					setProperty(propertyID, param, ptr, size);
				// Freed only after setProperty has copied the data out, and on both read success
				// and failure, since the buffer exists whenever the size query succeeded.
				Marshal.FreeHGlobal(ptr);
			}
			return err;
		}

		/// <summary>
		/// Passes data and size straight to EdsSetPropertyData and returns its error code
		/// unchanged.
		/// </summary>
		uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = 0;
			if(err == 0)
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			return err;
		}
		/// <summary>
		/// One cached custom function: its id, an optional access name used for change
		/// notifications, and its value as raw 32-bit ints.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
			public string access;
			public int[] value;

			/// <summary>
			/// Leaves access empty, so writes to this entry are cached but never raise a
			/// special-property-changed notification.
			/// </summary>
			public CustomFunction(CFnEx id)
			{
				this.id = id;
				this.access = "";
				this.value = null;
			}

			/// <summary>
			/// The access name matches the special-property names used in the switches above and
			/// becomes the name in the notification event.
			/// </summary>
			public CustomFunction(CFnEx id, string access)
			{
				this.id = id;
				this.access = access;
				this.value = null;
			}
		}
		/// <summary>
		/// Cache of every custom function this model tracks. Each value starts null and is filled
		/// by setProperty, so reads before any download fall back to 0. Adding an entry here makes
		/// its id cacheable through getProperty and setProperty. It also needs a case in
		/// DownloadSpecialProperty to be fetched by name.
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
			new CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc")
		};
		#endregion
		#endregion
	}
}
