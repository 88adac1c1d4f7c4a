/*
 * Describes one camera model to the rest of the program by overriding CameraModel's capability
 * flags, type selectors, image sizes and live-view values. Most answers are constants, but
 * IsMirrorUp and IsoValueH read state held by the base class. The model also keeps a local cache
 * of custom-function values in the cfn table. setProperty copies each incoming custom-function
 * buffer into that table, and getProperty and SpecialProperty answer from it without querying the
 * camera. DownloadSpecialProperty fills the cache by reading from the camera through EDSDK and
 * routing the bytes through setProperty, while UploadSpecialProperty writes to the camera without
 * touching the cache.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;
using System;
namespace BellaLin
{
    /// <summary>
    /// Apart from the cfn cache, every member returns a literal or derives its answer from state
    /// owned by CameraModel, so instances carry no other state of their own.
    /// </summary>
    class CameraModelK437 : CameraModel
    {

        /// <summary>
        /// IsSupportEU3 and IsAfterEC412 are both fixed to true for this model.
        /// </summary>
        public override bool IsSupportEU3
        {
            get { return true; }
        }
        public override bool IsAfterEC412 {
            get { return true; }
        }
        public override bool IsMirrorUp
        {
            // True only when MirrorUpSetting is nonzero and EvfOutputDevice is 0. For example,
            // MirrorUpSetting 1 with EvfOutputDevice 2 gives false. Both inputs live in the base
            // class, so the answer can change between reads.
            get { return (MirrorUpSetting != 0) && (EvfOutputDevice == 0); }
        }
        public override bool IsSupportPictureStyleAuto
        {
            get { return true; }
        }

        #region Support Bool

        /// <summary>
        /// Each flag in this region is a fixed yes or no for this model and does not depend on
        /// anything read from the camera at run time.
        /// </summary>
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
        public override bool IsSupportBGM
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
            get { return true; }
        }
        public override bool IsSupportCotinusAF
        {
            get { return true; }
        }
        /// <summary>
        /// A constant point with both coordinates set to -1, not a position computed from the
        /// live-view image.
        /// </summary>
        public override Point FocusCenterPoint
        {
            get { return new Point(-1, -1); }
        }
        /// <summary>
        /// The TypeOf members return fixed integer selectors instead of booleans, so this model
        /// picks one numbered variant per feature.
        /// </summary>
        public override int TypeOfWFT
        {
            get { return 5; }
        }
        public override int TypeOfRelease
        {
            get { return 2; }
        }
        public override int TypeOfMovieControl
        {
            get { return 2; }
        }
        public override int TypeOfMovieParam
        {
            get { return 1; }
        }
        public override int TypeOfMovieFrame
        {
            get { return 1; }
        }
        public override int TypeOfViewTypeSelect
        {
            get { return 3; }
        }
        public override int TypeOfZoomRect
        {
            get { return 1; }
        }
        public override int TypeOfAEModeIcon
        {
            get { return 1; }
        }
        public override int TypeOfEvfAFLive_String
        {
            get { return 2; }
        }
        /// <summary>
        /// The two zoom steps differ, 68 horizontally and 70 vertically, so horizontal and vertical
        /// moves use separate step sizes.
        /// </summary>
        public override int EvfZoomStepX
        {
            get { return 68; }
        }
        public override int EvfZoomStepY
        {
            get { return 70; }
        }
        public override bool IsSupportDirectTransder
        {
            get { return false; }
        }
        public override bool IsSupportMovie
        {
            get { return true; }
        }
        public override bool IsSupportVirtualMovieCtrl
        {
            get { return true; }
        }
        public override bool IsSupportAspect
        {
            get { return true; }
        }
        public override bool IsSupportBulb
        {
            get { return true; }
        }
        public override bool IsSupportEU1
        {
            get { return false; }
        }
        public override bool IsSupportImageModeLvAutoOff
        {
            get { return false; }
        }
        public override int TypeOfCopyright
        {
            get { return 2; }
        }
        public override int TypeOfAFSelectFocusArea
        {
            get { return 1; }
        }
        public override int TypeOfMirrorUpSetting
        {
            get { return 1; }
        }
        public override int TypeOfHighLightTonePriority
        {
            get { return 1; }
        }
        public override int TypeOfUserDefautPictureStyle
        {
            get { return 1; }
        }
        public override int TypeOfAspectData
        {
            get { return 1; }
        }
        public override int TypeOfHistogram
        {
            get { return 1; }
        }
        public override int TypeOfEvfAFString
        {
            get { return 1; }
        }
        public override int TypeOfMultiAspectLvImage
        {
            get { return 1; }
        }
        public override int TypeOfAFButtonSwapMssage
        {
            get { return 1; }
        }
        public override int TypeOfHdrSetting
        {
            get { return 2; }
        }
        public override int TypeOfLevel
        {
            get { return 1; }
        }
        public override int TypeOfPhotoInMovieFailerMsg
        {
            get { return 1; }
        }
        public override int TypeOfMovieRecSizeIcon
        {
            get { return 1; }
        }
        public override int TypeOfWB_AutoKind
        {
            get { return 1; }
        }
        public override bool IsSupportMeteringTvAv
        {
            get { return true; }
        }
        public override bool IsExposureComp2Step
        {
            get { return false; }
        }
        public override bool IsSupportDevelopParam
        {
            get { return false; }
        }
        public override bool IsSupportPictureStyle
        {
            get { return true; }
        }
        public override bool IsSupportCustomWB
        {
            get { return false; }
        }
        public override bool IsSupportColorMatrix
        {
            get { return false; }
        }
        public override bool IsSupportJpegQuality
        {
            get { return false; }
        }
        public override bool IsSupportWhiteBalanceShift
        {
            get { return true; }
        }
        public override bool IsSupportManualWhiteBalance
        {
            get { return true; }
        }
        public override bool IsDriveModeLowIcon
        {
            get { return false; }
        }
        public override int selfTimerIconIndex
        {
            get { return 3; }
        }
        public override bool IsSupportOwnerName
        {
            get { return true; }
        }
        public override bool IsSupportDateTime
        {
            get { return true; }
        }
        public override bool IsSupportFormatCard
        {
            get { return false; }
        }
        public override bool IsSupportPersonalFunction
        {
            get { return false; }
        }
        public override bool IsSupportLiveView
        {
            get { return true; }
        }
        public override bool IsSupportLensAdjust
        {
            get { return true; }
        }
        public override bool IsSupportFirmwareVersion
        {
            get { return true; }
        }
        public override bool IsSupportTransferCaption
        {
            get { return false; }
        }
        public override bool IsSupportAEB
        {
            get { return true; }
        }
        public override bool IsSupportAEBType
        {
            get { return true; }
        }
        public override bool IsSupportAfExecuteMode
        {
            get { return true; }
        }
        public override bool IsSupportMirrorUpSetting
        {
            get { return true; }
        }
        public override bool IsSupportImageModeLvSetting
        {
            get { return true; }
        }
        public override bool IsSupportPartialDownloadEx
        {
            get { return true; }
        }
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get { return true; }
        }
        public override bool IsSupportBasicPlusFunction
        {
            get { return true; }
        }
        public override bool IsSupportSyncEndLiveView
        {
            get { return true; }
        }
        public override bool IsSupportRating
        {
            get { return true; }
        }
        public override bool IsSupportDispInfo
        {
            get { return true; }
        }
        public override bool IsSupportAudioLevel
        {
            get { return true; }
        }
        public override bool IsSupportHDRSetting
        {
            get { return true; }
        }
        public override bool IsSupportFocusBKTSetting
        {
            get { return true; }
        }
        public override bool IsSupportAllExpSimOFF
        {
            get { return true; }
        }
        public override bool IsSupportRollingPitchingLevel
        {
            get { return true; }
        }
        public override bool IsSupportImageClipingRect
        {
            get { return true; }
        }
        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }
        public override bool IsSupportMovieServoAF
        {
            get { return true; }
        }
        public override bool IsSupportAttenuator
        {
            get { return true; }
        }
        public override bool IsSupportMultiTvAF
        {
            get { return true; }
        }
        public override bool IsSupportLVCreativeFilters
        {
            get { return true; }
        }
        #endregion


        #region Constant Value
        /// <summary>
        /// The largest bracketing amount reported for this model is fixed at 3.
        /// </summary>
        public override uint MaxBracketValue
        {
            get { return 3; }
        }
        /// <summary>
        /// MaxDate and MinDate bound the date-time range for this model. MaxDate ends on the last
        /// second of its day, and MinDate starts at midnight.
        /// </summary>
        public override DateTime MaxDate
        {
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        public override DateTime MinDate
        {
            get { return new DateTime(2019, 1, 1, 0, 0, 0); }
        }

        /// <summary>
        /// Battery level is reported in 4 segments.
        /// </summary>
        public override int BatterySegment
        {
            get { return 4; }
        }
        #endregion

        #region Size
        /// <summary>
        /// Large JPEG and RAW share the same 6960 by 4640 size. Large, Middle (4800 by 3200) and
        /// Small2 (2400 by 1600) all have a width-to-height ratio of exactly 1.5, while Small (3472
        /// by 2320) comes to about 1.497.
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size(6960, 4640); }
        }
        public override Size MiddleJpegSize
        {
            get { return new Size(4800, 3200); }
        }
        /// <summary>
        /// Middle1 and Middle2 return an empty 0 by 0 size, as do MiddleRawSize and SmallRawSize
        /// below.
        /// </summary>
        public override Size Middle1JpegSize
        {
            get { return new Size(0, 0); }
        }
        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }
        public override Size SmallJpegSize
        {
            get { return new Size(3472, 2320); }
        }
        public override Size Small2JpegSize
        {
            get { return new Size(2400, 1600); }
        }

        public override Size RawSize
        {
            get { return new Size(6960, 4640); }
        }
        public override Size MiddleRawSize
        {
            get { return new Size(0, 0); }
        }
        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
        }

        #endregion
        #region LV_Value
        /// <summary>
        /// The lower ISO value is fixed at 64 and, unlike IsoValueH, does not depend on the
        /// live-view mode.
        /// </summary>
        public override uint IsoValueL
        {
            get { return 64; }
        }
        public override uint IsoValueH
        {
            get
            {
                // The upper value follows the base class's EvfMode: it is 0x88 when EvfMode is 2
                // and 0x90 for any other mode, so it can change whenever the mode changes.
                if (EvfMode == 2) { return 0x88; }
                return 0x90;
            }
        }
        /// <summary>
        /// IsoValueH1 and IsoValueH2 both return 0 for this model.
        /// </summary>
        public override uint IsoValueH1
        {
            get { return 0; }
        }
        public override uint IsoValueH2
        {
            get { return 0; }
        }

        /// <summary>
        /// The colour has red and blue at 0 and green at 170.
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get { return Color.FromArgb(0, 170, 0); }
        }
        #endregion LV_Value

        public override bool IsSupportBulbTimer
        {
            get { return true; }
        }
        public override bool IsSupportPowerZoom
        {
            get { return true; }
        }
        public override bool IsSupportRemoteIntervalTimer
        {
            get { return false; }
        }


        #region Custom Function
        /// <summary>
        /// Pairs a custom-function ID with an optional access name and the last buffer stored for
        /// it. value stays null until setProperty writes data, and getCastomFuctionValue and
        /// isCastomFuctionValue treat null as nothing stored yet.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
            /// <summary>
            /// With an empty access name, setProperty stores this entry's value but never raises a
            /// special-property notification for it.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            /// <summary>
            /// With a non-empty access name, setProperty raises notifySpecialPropertyChanged under
            /// that name on every write to this entry.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }
        /// <summary>
        /// Every custom function this model caches is listed here, and setProperty drops IDs that
        /// are not in the list, so caching a new one means adding an entry. Each ID appears once,
        /// and lookups stop at the first match. The four access names (bracketing sequence, number
        /// of bracketed shots, select af area selec mode and aspect) are the same strings
        /// SpecialProperty switches on.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[] {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
            new CustomFunction(CFnEx.SAFETY_SHIFT),
            new CustomFunction(CFnEx.AI_SERVO_TRACKING_SENSITIVITY),
            new CustomFunction(CFnEx.ACCELE_DECEL_TRACKING),
            new CustomFunction(CFnEx.AI_SERVO_1ST_IMAGE_PRIORITY),
            new CustomFunction(CFnEx.AI_SERVO_2ND_IMAGE_PRIORITY),
            new CustomFunction(CFnEx.AF_AREA_SELECTION_METHOD),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE),
            new CustomFunction(CFnEx.AF_POINT_DISPLAY_DURING_FOCUS),
            new CustomFunction(CFnEx.ORIENTATION_LINKED_AF_POINT),
            new CustomFunction(CFnEx.MANUAL_AF_PT_SELECT_PATTERN),
            new CustomFunction(CFnEx.SELECT_AF_AREA_SELEC_MODE, "select af area selec mode"),
            new CustomFunction(CFnEx.AF_MICROADJUSTMENT),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),
        };

        /// <summary>
        /// Maps a name to a cached custom-function value, shaped as described at
        /// getCastomFuctionValue, and returns null for any unlisted name. "expLevelInc" reads an
        /// entry with no access name, so changes to it are never announced by notification.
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
                case "select af area selec mode":
                    return getCastomFuctionValue(CFnEx.SELECT_AF_AREA_SELEC_MODE);

                default:
                    return null;
            }
        }
        /// <summary>
        /// Searches linearly for the first entry with this ID whose value has been stored. A
        /// one-element buffer is unwrapped to a boxed int, while any other length returns the
        /// stored array itself rather than a copy. For example, a 4-byte write yields an int, a
        /// 12-byte write yields a three-element int[], and a 0-byte write yields an empty array. A
        /// missing ID or a null value returns boxed 0.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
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
        /// Reports whether data has been stored for the ID. DownloadSpecialProperty checks this
        /// before reading CUSTOM_CONTROLS from the cache.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// For the custom-function property, param is taken as the CFnEx ID and answered from the
        /// local cache without a camera read. Every other property falls through to the base
        /// implementation.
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
        /// For custom functions, copies size/4 ints from the unmanaged buffer into the matching
        /// entry, so size 8 stores two ints and any bytes past a multiple of 4 are left out. An ID
        /// missing from cfn is neither stored nor announced, and the method still returns here
        /// rather than passing it to the base.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                // access stays empty unless the matched entry has a name, so only named entries
                // lead to a notification.
                string access = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        // The buffer is sized by the first write, and sized again whenever a
                        // later write carries a different size.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                            cfn[i].value = new int[size / 4];
                        // The bytes are copied into the managed array, so the caller may free ptr
                        // as soon as this method returns.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "")
                            access = cfn[i].access;
                        break;                        
                    }
                }
                // The event carries the value read back through getProperty, so listeners see the
                // same int-or-array shape as getCastomFuctionValue returns.
                if (access != string.Empty)
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));

                return;
            }
            // Properties other than custom functions are handled entirely by the base class.
            base.setProperty(propertyID, param, ptr, size);
        }
        /// <summary>
        /// For "aspect" and the two bracketing names, reads the custom function from the camera
        /// into the cache and returns the EDSDK error code, which is 0 on success. The two
        /// button-swap names never contact the camera: they read CUSTOM_CONTROLS from the cache and
        /// return 1 when the chosen element is nonzero, or 0 when nothing is cached yet. Unlisted
        /// names return 0, the same as success.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2062);
                case "IsButtonSwapDepthOfFieldPreview":
                    if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS)) return 0;
                    // Element 7 of the cached CUSTOM_CONTROLS buffer decides the depth-of-field
                    // preview answer, and element 3 decides the AF-ON answer below.
                    return ((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7] != 0 ? (uint)1 : (uint)0;
                case "IsButtonSwapAFON":
                    if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS)) return 0;
                    return ((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] != 0 ? (uint)1 : (uint)0;
                case "bracketing sequence":
                    // 261 and 262, like 2062 above, are passed as param, which setProperty later
                    // treats as a CFnEx ID when storing the result.
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 261);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 262);
            }
            return 0;
        }
        /// <summary>
        /// Only "aspect" is written. The caller's size and data go straight to the camera, and the
        /// local cache is not updated, so getProperty keeps returning the old value until a later
        /// download refreshes it.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch(specialProperty)
            {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, 2062, size, data);
            }
            return 0;
        }

        /// <summary>
        /// Runs a two-step read. It asks EDSDK for the property's size, allocates that many
        /// unmanaged bytes, reads the data into them, and hands the buffer to setProperty so the
        /// cache and notifications update. The first nonzero error code skips the later steps and
        /// is returned.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = 0;
            int size = 0;

            {
                EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
                if (err == 0)
                {
                    err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out size);
                }
                if (err == 0)
                {
                    // The buffer is allocated only after the size query succeeds and is freed
                    // below whether or not the data read succeeds.
                    IntPtr ptr = Marshal.AllocHGlobal(size);

                    err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);
                    if (err == 0)
                    {
                        // setProperty has to run before FreeHGlobal because it copies the bytes
                        // out of ptr.
                        setProperty(propertyID, param, ptr, size);
                    }
                    Marshal.FreeHGlobal(ptr);
                }
            }
            return err;
        }
        /// <summary>
        /// Passes data directly to EdsSetPropertyData for the device held in Camera and returns its
        /// error code, 0 on success.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = 0;

            {
                if (err == 0)
                {
                    err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
                }
            }
            return err;
        }

        #endregion
    }
}
