/*
 * Describes one camera model to the shared camera code: fixed capability flags, image sizes and
 * date limits, plus a cache of custom-function values. Custom-function data comes from the camera
 * through downloadSpaeicalProperty, which reads the raw bytes with EDSDK and hands them to
 * setProperty. setProperty copies them as ints into the matching cfn entry and, for entries with
 * an access name, raises a change notification. SpecialProperty and getProperty read from that
 * cache rather than from the camera, so a value reads as 0 until a download for it has succeeded.
 * Uploads write straight to the camera and leave the cache untouched, and memory-card volume info
 * is enumerated on first access to a slot label and then kept.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin
{
    class CameraModelK428 : CameraModel
    {
        /// <summary>
        /// One row of the custom-function cache. value stays null until setProperty stores data for
        /// id, and a null value is what makes getCastomFuctionValue and isCastomFuctionValue treat
        /// the entry as absent.
        /// </summary>
        private struct CustomFunction
        {
            /// <summary>CFn ID</summary>
            public CFnEx id;

            /// <summary>special property name used to access the value</summary>
            public String access;

            /// <summary>held value</summary>
            public int[] value;

            /// <summary>
            /// Entries built with this constructor have an empty access name, so setProperty caches
            /// their data but raises no change notification for them.
            /// </summary>
            public CustomFunction(CFnEx id) { this.id = id; this.access = ""; this.value = null; }
            public CustomFunction(CFnEx id, String access) { this.id = id; this.access = access; this.value = null; }
        }

        /// <summary>
        /// Cache of the 16 custom functions this model knows. setProperty only stores data for IDs
        /// listed here, and lookups scan it in order and use the first matching id. The access
        /// strings are the names put into change notifications, and each one also appears as a case
        /// in the switch statements below.
        /// </summary>
        CustomFunction[] cfn = {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS,"exposure level increments"),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE,"bracketing sequence"),
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS,"number of bracketed shots"),
            new CustomFunction(CFnEx.SAFETY_SHIFT),
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,"aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.ADD_IPTC_INFORMATION,"iptc")
        };

        /// <summary>
        /// Null until volInfo first runs; after that it is never rebuilt, so cards inserted or
        /// removed later are not reflected in the slot labels.
        /// </summary>
        protected List<EDSDK.EdsVolumeInfo> volumeList;


        #region Virtual Property

        /// <summary>
        /// Mirror is reported up only when the mirror-up setting is nonzero and EvfOutputDevice is
        /// 0; for example, setting 1 with EvfOutputDevice 0 gives true, but any nonzero
        /// EvfOutputDevice gives false.
        /// </summary>
        public override bool IsMirrorUp { get { return (MirrorUpSetting != 0 && EvfOutputDevice == 0); ; } }

        /// <summary>
        /// These overrides return constants, so the answers are the same for every instance of this
        /// class whatever the connected camera's state.
        /// </summary>
        public override bool IsSupportEU3 { get { return true; } }
        public override bool IsAfterEC412 { get { return true; } }
        public override bool IsSetMovieIcon { get { return true; } }
        public override bool IsSupportPictureStyleAuto { get { return (true); } }
        public override bool IsSupportPelneZaWebServise { get { return false; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboPopup { get { return false; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        public override bool IsSupportWorldtime { get { return true; } }
        public override bool IsSupportGpsLogger { get { return true; } }
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return false; } }
        public override bool IsSupportClarity { get { return true; } }
        public override bool IsSupportSelnevelLog { get { return true; } }

        public override System.Drawing.Point FocusCenterPoint { get { return new Point(-1, -1); } }
        public override int TypeOfWFT { get { return 5; } }
        public override int TypeOfRelease { get { return 2; } }

        public override int TypeOfMovieControl { get { return 2; } }
        public override int TypeOfMovieParam { get { return 1; } }
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 3; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAEModeIcon { get { return 1; } }
        public override int TypeOfPictureStyleDescDefault { get { return 1; } }

        public override int EvfZoomStepX { get { return 68; } }
        public override int EvfZoomStepY { get { return 70; } }
        public override bool IsSupportDirectTransder { get { return true; } }
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return (true); } }
        public override bool IsSupportBulb { get { return true; } }

        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportIPTC { get { return true; } }
        public override bool IsSupportENST { get { return true; } }
        public override bool IsSupportCotinusAF { get { return true; } }
        public override int TypeOfEvfAFString { get { return 1; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfAFSelectFocusArea { get { return 1; } }
        public override int TypeOfMirrorUpSetting { get { return 1; } }
        public override int TypeOfHighLightTonePriority { get { return 1; } }
        public override int TypeOfRealTimeExposure { get { return 1; } }
        public override int TypeOfHistogram { get { return 1; } }

        public override int TypeOfHistogramDisp_MovieManual { get { return 1; } }

        public override int TypeOfMultiAspectLvImage { get { return 1; } }

        public override int TypeOfAFButtonSwapMssage { get { return 1; } }
        public override int TypeOfWB_AutoKind { get { return 1; } }
        public override int TypeOfEvfAFLive_String { get { return 2; } }
        public override bool IsSupportMeteringTvAv { get { return true; } }
        public override bool IsExposureComp2Step { get { return false; } }
        public override bool IsSupportMyMenu { get { return false; } }
        public override bool IsSupportDevelopParam { get { return false; } }
        public override bool IsSupportPictureStyle { get { return (true); } }
        public override bool IsSupportCustomWB { get { return (true); } }
        public override bool IsSupportColorMatrix { get { return false; } }
        public override bool IsSupportJpegQuality { get { return (true); } }
        public override bool IsSupportWhiteBalanceShift { get { return (true); } }
        public override bool IsSupportManualWhiteBalance { get { return false; } }

        public override int selfTimerIconIndex { get { return 1; } }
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
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return (true); } }
        public override bool IsSupportSyncEndLiveView { get { return true; } }
        public override bool IsSupportRating { get { return true; } }
        public override bool IsSupportDispInfo { get { return true; } }
        public override bool IsSupportAudioLevel { get { return true; } }
        public override bool IsSupportAllExpSimOFF { get { return true; } }
        public override bool IsSupportRollingPitchingLevel { get { return true; } }
        public override bool IsSupportSaveWBDFile { get { return true; } }
        public override bool IsSupportImageClipingRect { get { return (true); } }
        public override bool IsSupportCameraSupportCheck { get { return true; } }
        public override bool IsSupportLvMeteringModeSetting { get { return true; } }
        public override bool IsSupportMovieServoAF { get { return true; } }
        public override bool IsSupportAttenuator { get { return true; } }
        public override bool IsSupportMultiTvAF { get { return true; } }
        public override bool IsSupportAFOperationSetting { get { return true; } }
        public override bool IsSupportLvQualitySetting { get { return true; } }

        public override bool IsSupportShutterType { get { return true; } }


        /// <summary>maximum number of times</summary>
        public override uint MaxBracketValue { get { return 3; } }

        /// <summary>Maximum Date</summary>
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }

        /// <summary>Minimum date</summary>
        public override DateTime MinDate { get { return new DateTime(2020, 1, 1, 0, 0, 0); } }
        public override bool IsMultiManualWhiteBalance { get { return true; } }
        #endregion


        #region Original Property
        /// <summary> The number of segments of battery </summary>
        public override int BatterySegment { get { return 4; } }

        /// <summary>Image size (L JPEG) </ summary>
        public override Size LargeJpegSize { get { return new Size(5472, 3648); } }

        /// <summary>Image size (M1 JPEG) </ summary>
        public override Size Middle1JpegSize { get { return new Size(4368, 2912); } }

        /// <summary>Image size (M2 JPEG) </ summary>
        public override Size Middle2JpegSize { get { return new Size(3648, 2432); } }

        /// <summary>Picture size (S JPEG) </ summary>
        public override Size SmallJpegSize { get { return new Size(2736, 1824); } }

        /// <summary>Image size (RAW) </ summary>
        public override Size RawSize { get { return new Size(5472, 3648); } }

        /// <summary>Image size (M-RAW) </ summary>
        public override Size MiddleRawSize { get { return new Size(4104, 2736); } }

        /// <summary>Image size (S-RAW) </ summary>
        public override Size SmallRawSize { get { return new Size(2736, 1824); } }

        /// <summary>ISO sensitivity value (L)</ summary>
        public override uint IsoValueL { get { return 64; } }

        /// <summary>(H) ISO sensitivity value</ summary>
        public override uint IsoValueH { get { return 0; } }

        /// <summary>(H1) ISO sensitivity value</ summary>
        public override uint IsoValueH1 { get { return 160; } }

        /// <summary>(H2) ISO sensitivity value</ summary>
        public override uint IsoValueH2 { get { return 168; } }

        /// <summary>(H3) ISO sensitivity value</ summary>
        public override uint IsoValueH3 { get { return 176; } }

        /// <summary>Volume information</ summary>
        protected void volInfo()
        {
            // The guard makes enumeration run once; a partial list left by an EDSDK error on an
            // earlier call is kept as it is.
            if (volumeList == null)
            {
                // The list is assigned before enumeration starts, so even when EdsGetChildCount
                // fails the field becomes non-null and later calls return an empty list without
                // retrying.
                volumeList = new List<EDSDK.EdsVolumeInfo>();

                // err starts at OK so each EDSDK call below runs only while every earlier call
                // succeeded; the first failure skips all remaining steps.
                IntPtr ptr = IntPtr.Zero;
                int count = 0;
                uint err = 0;
                EDSDK.EdsVolumeInfo info;

                // The camera object's children are enumerated as volumes; count is read once
                // before the loop.
                if (err == EDSDK.EDS_ERR_OK) { err = EDSDK.EdsGetChildCount(Camera, out count); }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Once a failed call sets err, the remaining iterations do nothing, so volumes
                    // after the failing index are not added.
                    for (uint i = 0; i < count; i++)
                    {
                        if (err == EDSDK.EDS_ERR_OK)
                        {
                            // Child i lands at list index i only while no earlier call failed; the
                            // slot label properties depend on that order, using index 0 for slot 1
                            // and index 1 for slot 2.
                            err = EDSDK.EdsGetChildAtIndex(Camera, (int)i, out ptr);
                        }
                        if (err == EDSDK.EDS_ERR_OK)
                        {
                            // A volume whose info cannot be read sets err, which also ends
                            // enumeration of every volume after it.
                            err = EDSDK.EdsGetVolumeInfo(ptr, out info);
                            if (err == EDSDK.EDS_ERR_OK)
                            {
                                VolumeItemInfo item = new VolumeItemInfo(ObjectItemEvent.Created, ptr, info);
                                volumeList.Add(info);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Volume label of slot 1</ summary>
        public override string VolumeLabelSlot1 { get { volInfo(); return volumeList[0].szVolumeLabel + ":"; } }

        /// <summary>Volume label of slot 2</ summary>
        public override string VolumeLabelSlot2 { get { volInfo(); return volumeList.Count > 1 ? volumeList[1].szVolumeLabel + ":" : ""; } }

        ///<summary>Quick AF 65% over the focus frame color</ summary>
        public override Color colorJustFocusQuickAf { get { return System.Drawing.Color.FromArgb(0, 170, 0); } }
        #endregion


        #region extended property management

        /// <summary>
        ///Return the value of the specific property
        /// </ summary>
        /// <param name="specialProperty"> property name </ param>
        /// <returns>Value of property obtained</ returns>
        public override object SpecialProperty(string specialProperty)
        {
            // Maps a caller-facing name to a custom-function ID and returns the cached value;
            // nothing is read from the camera here, so the result reflects the last successful
            // download. Names with no case, including "iptc", return null, while a known name
            // whose value was never cached returns 0.
            switch (specialProperty)
            {
                case "aspect":
                    return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
                    return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                // This case looks up the cached value by the name "expLevelInc" or by the name
                // used for upload and change notification.
                case "expLevelInc":
                case "exposure level increments":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default:
                    return null;
            }
        }

        /// <summary>
        ///Return a special value of custom functions
        /// </ Summary>
        /// <param name="id"> CFn ID </ param>
        /// <returns>Value retained</ returns>
        private object getCastomFuctionValue(CFnEx id)
        {
            // Looks for the first entry with this id that already holds data; an entry with a
            // matching id but a null value is skipped and the scan carries on.
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    // A one-int payload (4 bytes) is unwrapped to a boxed int; any other length
                    // returns the int[] itself, e.g. a 12-byte payload returns a 3-element array,
                    // so callers must check the runtime type.
                    if (cfn[i].value.Length == 1)
                    {
                        return cfn[i].value[0];
                    }
                    else
                    {
                        // The cached array itself is returned, not a copy, so a caller that
                        // modifies it changes the cache until the next setProperty for this id.
                        return cfn[i].value;
                    }
                }

            }
            // Returned for an unknown id or one never set, so here a missing value cannot be told
            // apart from a stored 0; isCastomFuctionValue makes that distinction.
            return 0;
        }

        /// <summary>
        ///Determines whether a special custom function value exists
        /// </ Summary>
        /// <param name="id"> CFn ID </ param>
        /// <returns> If you have true, if not exist false </ returns>
        private bool isCastomFuctionValue(CFnEx id)
        {
            // Uses the same match as getCastomFuctionValue: true only when the id is in cfn and
            // data has been stored for it.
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
        ///Existing camera, it retrieves a specific feature value
        /// </ Summary>
        ///<Param name="propertyID"> </ param>
        ///<Param name="param"> </ param>
        ///<Returns> </ returns>
        public override object getProperty(uint propertyID, int param)
        {
            // Custom-function reads are served from the local cache, with param reinterpreted as
            // the custom-function ID; all other property IDs go to the base implementation.
            if (propertyID == EDS_K428_ID.CustomFunc)
            {
                CFnEx csfID = (CFnEx)param;
                return getCastomFuctionValue(csfID);
            }
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        ///Reflected in particular properties to the camera object
        /// </ Summary>
        ///<Param name="propertyID"> </ param>
        ///<Param name="param"> </ param>
        ///<Param name="ptr"> </ param>
        ///<Param name="size"> </ param>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // Custom-function writes are absorbed into the cache here and return before the base
            // implementation is reached.
            if (propertyID == EDS_K428_ID.CustomFunc)
            {
                // Stays empty when the id is not in cfn or its entry has no access name, which
                // suppresses the notification below.
                String accessCFn = String.Empty;
                CFnEx csfID = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == csfID)
                    {
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            // The array is sized on the first write for this function, and again
                            // when the size changes, as size / 4 ints; for example, a 12-byte payload
                            // gives 3 ints.
                            cfn[i].value = new int[size / 4];
                        }
                        // Copies size / 4 ints from the unmanaged buffer. With size 6 one int is
                        // copied and the last 2 bytes are ignored; with size below 4 the array is
                        // empty, and getCastomFuctionValue then returns that empty array rather
                        // than an int.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        // Entries without an access name stop here with accessCFn still empty, so
                        // their data is cached with no notification.
                        if (cfn[i].access == "") break;
                        accessCFn = cfn[i].access;
                        break;
                    }
                }

                if (accessCFn != String.Empty)
                {
                    // The event carries the access name, the byte size and the value read back
                    // through getProperty, so listeners see the same int or int[] shape that
                    // SpecialProperty returns.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(accessCFn, size, getProperty(EDS_K428_ID.CustomFunc, param)));
                }
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        ///Retrieve specific property from the camera
        /// </ summary>
        /// <param name="specialProperty"> property name </ param>
        /// <returns>Expected error</ returns>
        public override UInt32 DownloadSpecialProperty(string specialProperty)
        {
            // Only these names trigger a camera read, and each read goes through setProperty,
            // which refreshes the cache and notifies. "exposure level increments" has no case
            // here, so this method never refreshes that value.
            switch (specialProperty)
            {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, EDS_K428_ID.CustomFunc, EDS_K428_ID.NormalCamera.ADD_ASPECT_RATIO_INFORMATION);
                // The button-swap names return 0 without contacting the camera.
                case "IsButtonSwapDepthOfFieldPreview":
                    return 0;
                case "IsButtonSwapAFON":
                    return 0;
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, EDS_K428_ID.CustomFunc, EDS_K428_ID.NormalCamera.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, EDS_K428_ID.CustomFunc, EDS_K428_ID.NormalCamera.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, EDS_K428_ID.CustomFunc, EDS_K428_ID.NormalCamera.ADD_IPTC_INFORMATION);
                // Unrecognised names report EDS_ERR_OK rather than an error, unlike
                // UploadSpecialProperty, which returns EDS_ERR_NOT_SUPPORTED for them.
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        /// <summary>
        ///Set a specific property in the camera
        /// </ Summary>
        /// <param name="specialProperty"> property name </ param>
        /// <param name="size"> Data size </ param>
        /// <param name="data"> Setting values </ param>
        /// <returns> error</ param>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Writes go straight to the camera and the cfn cache is not updated, so
            // SpecialProperty keeps returning the old value until the property is downloaded
            // again. "bracketing sequence" and "number of bracketed shots" can be downloaded but
            // have no upload case.
            switch (specialProperty)
            {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDS_K428_ID.CustomFunc, EDS_K428_ID.NormalCamera.ADD_ASPECT_RATIO_INFORMATION, size, data);
                 case "exposure level increments":
                     return uploadSpecialProperty(specialProperty, EDS_K428_ID.CustomFunc, EDS_K428_ID.NormalCamera.EXPOSURE_LEVEL_INCREMENTS, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, EDS_K428_ID.CustomFunc, EDS_K428_ID.NormalCamera.ADD_IPTC_INFORMATION, size, data);
                default:
                    return EDSDK.EDS_ERR_NOT_SUPPORTED;
            }
        }

        /// <summary>
        ///Retrieve specific property from the camera
        /// </ Summary>
        /// <param name="specialProperty"> property name </ param>
        /// <param name="propertyID"> PropertyID </ param>
        /// <param name="param"> Scale identifier </ param>
        /// <returns> error</ returns>
        private uint downloadSpaeicalProperty(String specialProperty, uint propertyID, int param)
        {
            // Each step runs only if the previous one returned EDS_ERR_OK, and the first error is
            // returned unchanged to the caller.
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            if (err == EDSDK.EDS_ERR_OK)
            {
                // The camera reports the byte size for this property and param; that size drives
                // both the buffer allocation and how many ints setProperty stores.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // Unmanaged buffer sized exactly to the reported size; it is freed below whether
                // or not the read succeeds.
                IntPtr buf = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, buf);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Routes the bytes through setProperty, which fills cfn and raises the change
                    // notification; Marshal.Copy there copies the data into managed ints, so buf
                    // can be freed right after.
                    setProperty(propertyID, param, buf, size);
                }
                Marshal.FreeHGlobal(buf);
            }
            return err;
        }

        /// <summary>
        ///Set a specific property in the camera
        /// </ Summary>
        /// <param name="specialProperty"> property name </ param>
        /// <param name="propertyID"> PropertyID </ param>
        /// <param name="param"> Scale identifier </ param>
        /// <returns> error</ returns>
        private uint uploadSpecialProperty(String specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
            {
                // data and size are passed to EDSDK unchanged, so the caller must supply a size
                // that matches the layout of data.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
        #endregion


    }
}
