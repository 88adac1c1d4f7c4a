/*
 * Describes one camera model by overriding CameraModel. Most members are fixed answers: feature
 * flags, variant numbers, image sizes, ISO bounds and card volume labels. The only state is a
 * private table of custom-function entries. DownloadSpecialProperty reads a custom function from
 * the camera in two SDK calls and passes the bytes to setProperty, which stores them as ints in
 * the matching entry and raises a change event for entries that carry an access name.
 * SpecialProperty and getProperty then answer from that table, while UploadSpecialProperty writes
 * straight to the camera without updating it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Apart from IsMirrorUp and the custom-function handling, every override in this class returns
    /// a constant built inside its getter.
    /// </summary>
    class CameraModelD227 : CameraModel
    {
        #region Capability

        /// <summary>
        /// These flags do not depend on camera state, except IsMirrorUp below.
        /// </summary>
        public override bool IsSupportOnlyStillImage { get { return true; } }
        public override bool IsSupportPowerZoom { get { return true; } }
        public override bool IsSupportLevelDisplayWhileVideoRecording { get { return true; } }
        public override bool IsSupportFirmup { get { return false; } }
        public override bool IsSupportTimeSetting { get { return false; } }
        public override bool IsSupportCCAPIUsageCount { get { return true; } }
        public override bool IsSupportCameraSettingLog { get { return true; } }
        public override bool IsSupportCardFormat { get { return false; } }
        public override bool IsSupportStroboInquiry { get { return true; } }
        public override bool IsSupportCameraErrorLog { get { return true; } }
        /// <summary>
        /// Computed on each read from two base members: true only when MirrorUpSetting is nonzero
        /// and EvfOutputDevice is zero. For example, 1 and 0 give true, while 1 and 2 give false.
        /// </summary>
        public override bool IsMirrorUp { get { return MirrorUpSetting != 0 && EvfOutputDevice == 0; } }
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

        #endregion
        #region Defines

        public override Point FocusCenterPoint       { get { return new Point(-1, -1); } }
        public override int    TypeOfWFT                   { get { return 5; } }
        public override int    TypeOfRelease               { get { return 2; } }
        public override int    TypeOfMovieControl          { get { return 2; } }
        public override int    TypeOfMovieParam            { get { return 1; } }
        public override int    TypeOfMovieFrame            { get { return 1; } }
        public override int    TypeOfMovie4KHQMode         { get { return 2; } }
        public override int    TypeOfEvfAFString           { get { return 1; } }
        public override int    TypeOfViewTypeSelect        { get { return 4; } }
        public override int    TypeOfZoomRect              { get { return 1; } }
        public override int    TypeOfAEModeIcon            { get { return 1; } }
        public override int    TypeOfPictureStyleDescDefault { get { return 1; } }
        public override int    TypeOfUserDefautPictureStyle{ get { return 1; } }

        #endregion
        #region Property

        public override int    EvfZoomStepX          { get { return 68; } }
        public override int    EvfZoomStepY          { get { return 70; } }
         
        public override bool IsSupportDirectTransder { get { return true; } }
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }
        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff    { get { return false; } }
        public override int TypeOfCopyright           { get { return 2; } }
        public override int TypeOfAFSelectFocusArea   { get { return 1; } }
        public override int TypeOfMirrorUpSetting     { get { return 1; } }
        public override int TypeOfHighLightTonePriority { get { return 1; } }
        public override int TypeOfAspectData             { get { return 2; } }
        public override int TypeOfHistogram             { get { return 1; } }
        public override int TypeOfHistogramDisp_MovieManual { get { return 1; } }
        public override int TypeOfMultiAspectLvImage { get { return 1; } }
        public override int TypeOfAFButtonSwapMssage { get { return 1; } }
        public override int TypeOfHdrSetting { get { return 0; } }
        public override int TypeOfEvfAFLive_String { get { return 2; } }
        public override int TypeOfWB_AutoKind { get { return 1; } }
        public override int TypeOfFocusRectLine { get { return 1; } }
        public override int TypeOfSaveTo     { get { return 1; } }
        public override int TypeOfPictureStyleSetting      { get { return 1; } }
        public override int TypeOfJpegQuality { get { return 1; } }
        public override int TypeOfLiveViewAF { get { return 1; } }
        public override int TypeOfTempWarning { get { return 0; } }
        public override int TypeOfMovieCropMode { get { return 1; } }
        public override int TypeOfOVFViewAssist { get { return 1; } }
        public override int TypeOfEyeDetection { get { return 1; } }
        public override int TypeOfWhiteBalanceShiftSetting      { get { return 1; } }
        public override int TypeOfLvZoom { get { return 99; } }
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
        public override int selfTimerIconIndex { get { return 1; } }
        public override bool IsSupportOwnerName           { get { return true; } }
        public override bool IsSupportDateTime            { get { return true; } }
        public override bool IsSupportFormatCard          { get { return false; } }
        public override int TypeOfMovieRecFormatSetting   { get { return 2; } }
        public override bool IsSupportCustomPicture       { get { return true; } }
        public override bool IsSupportFacePriorityAESetting { get { return true; } }
        public override bool IsSupportMovieFullPixelSetting { get { return true; } }
        public override bool IsSupportPersonalFunction    { get { return false; } }
        public override bool IsSupportLiveView            { get { return true; } }
        public override bool IsSupportLensAdjust          { get { return true; } }
        public override bool IsSupportFirmwareVersion     { get { return true; } }
        public override bool IsSupportTransferCaption     { get { return true; } }
        public override bool IsSupportAEB                 { get { return true; } }
        public override bool IsSupportAEBType             { get { return true; } }
        public override bool IsSupportAfExecuteMode       { get { return true; } }
        public override bool IsSupportMirrorUpSetting     { get { return true; } }
        public override bool IsSupportImageModeLvSetting  { get { return true; } }
        public override bool IsSupportPartialDownloadEx   { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
        public override bool IsSupportSyncEndLiveView     { get { return true; } }
        public override bool IsSupportRating              { get { return true; } }
        public override bool IsSupportDispInfo            { get { return true; } }
        public override bool IsSupportAudioLevel          { get { return true; } }
        public override bool IsSupportHDRSetting          { get { return true; } }
        public override bool IsSupportFocusBKTSetting     { get { return true; } }
        public override bool IsSupportAllExpSimOFF        { get { return true; } }
        public override bool IsSupportRollingPitchingLevel{ get { return true; } }
        public override bool IsSupportImageClipingRect    { get { return true; } }
        public override bool IsSupportMovieServoAF        { get { return true; } }
        public override bool IsSupportAttenuator          { get { return true; } }
        public override bool IsSupportMultiTvAF           { get { return true; } }
        public override bool IsSupportPSEdit              { get { return false; } }
        public override bool IsSupportCameraSupportCheck  { get { return true; } }
        public override bool IsSupportIPTC                { get { return true; } }
        public override bool IsSupportMovieHFRSetting     { get { return true; } }
        public override int  TypeOfMovieRecSizeIcon       { get { return 1; } }
        public override bool IsSupportShutterType         { get { return true; } }
        public override bool IsSupportAFOperationSetting  { get { return true; } }
        public override bool IsSupportLvQualitySetting    { get { return true; } }
        public override bool IsSupportPreRecSetting       { get { return false;} }
        public override bool IsSupportPZALensHistory      { get { return true; } }
        public override bool IsSupportDigitalTelecon      { get { return true; } }

        public override uint     MaxBracketValue  { get { return 3; } }
        /// <summary>
        /// Each read builds a new DateTime from constant parts, so callers never share or alter a
        /// stored instance.
        /// </summary>
        public override DateTime MaxDate          { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate          { get { return new DateTime(2021,  1,  1,  0,  0,  0); } }
        public override int  TypeOfAudioSetting { get { return 1; } }
        public override int BatterySegment { get { return 4; } }
        /// <summary>
        /// Large JPEG and RAW report the same dimensions, and the filled JPEG sizes keep roughly a
        /// 3:2 shape: 6960/4640 = 1.5, 4800/3200 = 1.5, 3472/2320 ≈ 1.497 and 2400/1600 = 1.5.
        /// </summary>
        public override Size LargeJpegSize   { get { return new Size( 6960, 4640); } }
        public override Size MiddleJpegSize  { get { return new Size( 4800, 3200); } }
        public override Size Middle1JpegSize { get { return new Size( 0, 0); } }
        public override Size Middle2JpegSize { get { return new Size( 0, 0); } }
        public override Size SmallJpegSize   { get { return new Size( 3472, 2320); } }
        public override Size Small2JpegSize  { get { return new Size( 2400, 1600); } }
        public override Size RawSize         { get { return new Size( 6960, 4640); } }
        public override Size MiddleRawSize       { get { return new Size( 0, 0); } }
        public override Size SmallRawSize        { get { return new Size( 0, 0); } }

        public override uint IsoValueL       { get { return 64; } }
        public override uint IsoValueH       { get { return 160; } }
        public override uint IsoValueH1      { get { return 0; } }
        public override uint IsoValueH2      { get { return 0; } }
        public override string VolumeLabelSlot1 { get { return "CFe:"; } }
        public override string VolumeLabelSlot2 { get { return "SD:"; } }

        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0,170,0); } }
        public override int TypeOfColorModeSetting        { get { return 1; } }

        /// <summary>
        /// Maps four names to custom-function ids and answers from the local table only, with no
        /// camera call. A value therefore reflects the last setProperty for that id, or 0 if no
        /// data has arrived yet. Any other name gives null, which differs from the 0 returned for a
        /// known name whose data has not been loaded.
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
        /// Searches cfn in order for the first entry with this id that already holds data. A
        /// one-int array is unwrapped to a boxed int, so callers get 3 rather than int[]{3}. A
        /// longer array is returned as the stored array itself, which a later setProperty of the
        /// same length overwrites in place.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; ++i)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    if (cfn[i].value.Length == 1)
                        return cfn[i].value[0];
                    else
                        return cfn[i].value;
                }
            }

            // Reached when no entry has this id or the entry has no data yet, so a missing value
            // looks the same as a stored 0.
            return 0;
        }

        /// <summary>
        /// Uses the same search as getCastomFuctionValue. It turns true once setProperty has stored
        /// data for an entry with this id.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; ++i)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// For custom-function reads, param is reinterpreted as a CFnEx id and served from the
        /// local table. Every other property id goes to the base implementation.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }

            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// Stores raw SDK bytes in the table entry whose id equals param cast to CFnEx. If no entry
        /// matches, the bytes are dropped and no event fires. Every other property id is passed on
        /// to the base class.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                // Stays empty unless the matched entry has an access name, so it doubles as the
                // flag that decides whether an event is raised.
                string AccessStateName = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; ++i)
                {
                    if (cfn[i].id == id)
                    {
                        // The array is sized as size / 4 ints; for example, 12 bytes gives 3
                        // ints, and any trailing bytes beyond a multiple of 4 are not copied.
                        // Later writes reuse that array only when they carry the same number of
                        // ints; otherwise it is allocated again.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                            cfn[i].value = new int[size / 4];
                        // Copies size/4 ints from the unmanaged pointer, so ptr must stay valid
                        // for at least that many bytes. downloadSpaeicalProperty frees its buffer
                        // only after this method returns.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "")
                            AccessStateName = cfn[i].access;
                        // Stops at the first match. Each id appears once in cfn, so at most one
                        // entry is written.
                        break;
                    }
                }
                // Raised after the copy so that getProperty returns the new data. Listeners get
                // the access name, the byte size and the unwrapped value, for example a boxed int
                // for 4-byte data.
                if (AccessStateName != string.Empty)
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(AccessStateName, size, getProperty(propertyID, param)));
            }
            else
                base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// Fetches a named property from the camera into the table. The numeric param given for
        /// each name is what setProperty casts to CFnEx, so the data is kept only if cfn has an
        /// entry with that id. The button-swap names and unknown names return 0 without any SDK
        /// call; 0 is also the value the download path treats as success.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2062);
                case "IsButtonSwapDepthOfFieldPreview":
                    return 0;
                case "IsButtonSwapAFON":
                    return 0;
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 261);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 262);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2069);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Sends data straight to the camera under the custom-function property. The local table is
        /// not updated, so SpecialProperty keeps returning the last downloaded value until another
        /// download. Only two names lead to an SDK call; the rest return 0.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, 2062, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, 2069, size, data);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads in two SDK steps: first ask the camera for the byte size and data type, then
        /// allocate that many unmanaged bytes and fill them with EdsGetPropertyData. On success,
        /// the bytes go to setProperty for storage and notification. The return value is the first
        /// nonzero SDK code, or 0 when both calls succeed.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = 0;
            int size = 0;
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out size);
            if (err == 0)
            {
                // Allocated only after the size query succeeded, so size is the length the camera
                // reported.
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);
                if (err == 0)
                    setProperty(propertyID, param, ptr, size);
                // Freed whether or not the data read succeeded. By this point setProperty has
                // already copied the bytes into managed ints.
                Marshal.FreeHGlobal(ptr);
            }

            return err;
        }

        /// <summary>
        /// Hands size and data to EdsSetPropertyData unchanged and returns its error code.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = 0;

            if (err == EDSDK.EDS_ERR_OK)
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);

            return err;
        }

        #endregion
        #region CustomFunction

        /// <summary>
        /// One table row: a custom-function id, an access name that setProperty uses as the event
        /// name, and the last ints read. The ints stay null until the first setProperty for that
        /// id.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;

            /// <summary>
            /// Sets access to an empty string rather than null, which setProperty's comparison with
            /// "" treats as "no event".
            /// </summary>
            public CustomFunction( CFnEx id )
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            public CustomFunction( CFnEx id, string access )
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }

        /// <summary>
        /// Sixteen rows. CustomFunction is a struct, so setProperty writes through cfn[i] by index,
        /// and the change lands in the array element rather than in a copy. Four rows carry access
        /// names, and all four names also appear in DownloadSpecialProperty. Only these rows raise
        /// change events when their data is stored.
        /// </summary>
        private CustomFunction[] cfn = {                                    // CustomFunctionEx
            new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ), 
            new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ), 
            new CustomFunction( CFnEx.SET_ISO_SPEED_RANGE ), 
            new CustomFunction( CFnEx.BRACKETING_AUTO_CANCEL ), 
            new CustomFunction( CFnEx.BRACKETING_SEQUENCE,           "bracketing sequence" ), 
            new CustomFunction( CFnEx.NUMBER_OF_BRACKETED_SHOTS,     "number of bracketed shots" ), 
            new CustomFunction( CFnEx.SAFETY_SHIFT ), 

            new CustomFunction( CFnEx.WARNINGS_IN_VIEWFINDER ), 
            new CustomFunction( CFnEx.LV_SHOOTING_AREA_DISPLAY ), 
            new CustomFunction( CFnEx.CUSTOM_CONTROLS ), 
            new CustomFunction( CFnEx.DIAL_DIRECTION_DURING_TV_AV ), 
            new CustomFunction( CFnEx.MULTI_FUNCTION_LOCK ), 
            new CustomFunction( CFnEx.ADD_ORIGINAL_DECISION_DATA ), 
            new CustomFunction( CFnEx.ADD_ASPECT_RATIO_INFORMATION,  "aspect" ), 
            new CustomFunction( CFnEx.DEFAULT_ERASE_OPTION ), 
            new CustomFunction( CFnEx.ADD_IPTC_INFORMATION,          "iptc" ), 
        };

        #endregion
    }
}
