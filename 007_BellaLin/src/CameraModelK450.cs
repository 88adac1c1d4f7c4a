/*
 * Describes one camera model to a shared CameraModel base: fixed capability flags, numeric type
 * codes, image sizes, ISO bounds, a date range and card slot labels, plus a per-instance cache of
 * custom-function values. Every capability getter returns a constant except IsMirrorUp, which
 * reads two base-class settings. Custom-function data flows one way: DownloadSpecialProperty maps
 * a name to a CFnEx id, downloadSpaeicalProperty reads the bytes from the camera through EDSDK,
 * and setProperty copies them into the matching cfn entry and raises a change notification.
 * SpecialProperty and getProperty then answer from that cache. UploadSpecialProperty writes to the
 * camera directly and leaves the cache as it was.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// Every member overrides the base class, so callers holding a CameraModel get this model's
    /// answers without knowing the concrete type.
    /// </summary>
    class CameraModelK450 : CameraModel
    {
        
        /// <summary>
        /// Like most flags below, this getter is a constant; changing it changes what the base
        /// class and callers see for this model on every read.
        /// </summary>
        public override bool IsSupportPowerZoom
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportCameraErrorLog
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Reads live state: true only while MirrorUpSetting is nonzero and EvfOutputDevice is 0.
        /// For example, MirrorUpSetting 1 with EvfOutputDevice 0 gives true, but any nonzero
        /// EvfOutputDevice gives false whatever the mirror-up setting is.
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                return MirrorUpSetting != 0 && this.EvfOutputDevice == 0;
            }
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
        public override bool IsLensDistDispCam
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
        public override bool IsSupportRemoteIntervalTimer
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
        public override bool IsPreviewAF
        {
            get { return true; }
        }

        public override Point FocusCenterPoint
        {
            get
            {
                return new Point(-1, -1);
            }
        }
        /// <summary>
        /// Each TypeOf property returns a fixed code for this model. The number is all this class
        /// defines; its meaning lies with the code that reads it.
        /// </summary>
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
        /// The X and Y zoom steps are both 64, so zoom moves by equal amounts on each axis.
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

        public override bool IsSupportDirectTransder
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportMovie
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportVirtualMovieCtrl
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportAspect
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportBulb
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportEU1
        {
            get
            {
                return false;
            }
        }
        public override bool IsSupportImageModeLvAutoOff
        {
            get
            {
                return false;
            }
        }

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
                return 0;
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
        public override int TypeOfMovieRecFormatSetting
        {
            get
            {
                return 1;
            }
        }



        public override bool IsSupportMeteringTvAv
        {
            get
            {
                return true;
            }
        }
        public override bool IsExposureComp2Step
        {
            get
            {
                return false;
            }
        }
        public override bool IsSupportDevelopParam
        {
            get
            {
                return false;
            }
        }
        public override bool IsSupportPictureStyle
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportCustomWB
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportColorMatrix
        {
            get
            {
                return false;
            }
        }

        public override bool IsSupportJpegQuality
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportWhiteBalanceShift
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportManualWhiteBalance
        {
            get
            {
                return false;
            }
        }

        public override bool IsDriveModeLowIcon
        {
            get
            {
                return false;
            }
        }
        public override int selfTimerIconIndex
        {
            get
            {
                return 1;
            }
        }

        public override bool IsSupportOwnerName
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupportDateTime
        {
            get
            {
                return true;
            }
        }


        public override bool IsSupportFormatCard
        {
            get
            {
                return false;
            }
        }
        public override bool IsSupportPersonalFunction
        {
            get
            {
                return false;
            }
        }
        public override bool IsSupportLiveView
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupportLensAdjust
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupportFirmwareVersion
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportTransferCaption
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportAEB
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupportAEBType
        {
            get
            {

                return true;
            }
        }

        public override bool IsSupportAfExecuteMode
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportMirrorUpSetting
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportImageModeLvSetting
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportPartialDownloadEx
        {
            get { return true; }
        }
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportSyncEndLiveView
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportRating
        {
            get
            {
                return true;
            }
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
        public override bool IsSupportSaveWBDFile
        {
            get { return true; }
        }
        public override bool IsSupportImageClipingRect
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
        public override bool IsSupportPSEdit
        {
            get { return false; }
        }
        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }
        public override bool IsSupportBulbTimer
        {
            get { return true; }
        }

        public override bool IsSupportIPTC
        {
            get { return true; }
        }
        public override bool IsSupportENST
        {
            get { return true; }
        }
        public override bool IsSupportMovieHFRSetting
        {
            get { return true; }
        }
        public override bool IsSupportShutterType
        {
            get { return true; }
        }
        public override bool IsSupportAFOperationSetting
        {
            get { return true; }
        }
        public override bool IsSupportLvQualitySetting
        {
            get { return true; }
        }
        /// <summary>
        /// Returned as uint, so it can never be negative.
        /// </summary>
        public override uint MaxBracketValue
        {
            get { return 3; }
        }
        /// <summary>
        /// MaxDate ends at the last second of its day, so the whole final day lies inside the
        /// MinDate to MaxDate range.
        /// </summary>
        public override DateTime MaxDate
        {
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        public override DateTime MinDate
        {
            get { return new DateTime(2021, 1, 1, 0, 0, 0); }
        }
        public override int BatterySegment
        {
            get
            {
                return 4;
            }
        }
        /// <summary>
        /// Large, Middle, Small and Small2 JPEG sizes all keep a 3:2 ratio; for example 3984 / 2656
        /// and 2400 / 1600 both give 1.5.
        /// </summary>
        public override Size LargeJpegSize
        {
            get
            {
                return new Size(6000, 4000);
            }
        }
        public override Size MiddleJpegSize
        {
            get
            {
                return new Size(3984, 2656);
            }
        }
        /// <summary>
        /// Middle1, Middle2, MiddleRaw and SmallRaw all return a zero Size; only Large, Middle,
        /// Small and Small2 carry real dimensions.
        /// </summary>
        public override Size Middle1JpegSize
        {
            get
            {
                return new Size(0, 0);
            }
        }
        public override Size Middle2JpegSize
        {
            get
            {
                return new Size(0, 0);
            }
        }
        public override Size SmallJpegSize
        {
            get
            {
                return new Size(2976, 1984);
            }
        }
        public override Size Small2JpegSize
        {
            get
            {
                return new Size(2400, 1600);
            }
        }
        /// <summary>
        /// Matches LargeJpegSize, 6000 by 4000.
        /// </summary>
        public override Size RawSize
        {
            get
            {
                return new Size(6000, 4000);
            }
        }
        public override Size MiddleRawSize
        {
            get
            {
                return new Size(0, 0);
            }
        }
        public override Size SmallRawSize
        {
            get
            {
                return new Size(0, 0);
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
        /// <summary>
        /// IsoValueH1 and IsoValueH2 both return 0, unlike IsoValueL and IsoValueH.
        /// </summary>
        public override uint IsoValueH2
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Both slot labels end with a colon.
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
        /// The three-argument Color.FromArgb sets alpha to 255, so this is an opaque green with red
        /// and blue at zero.
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get
            {
                return Color.FromArgb(0x00, 0xaa, 0x00);
            }
        }

        /// <summary>
        /// Maps a special-property name to a cached custom-function value. An unknown name returns
        /// null. A known name whose value has not been downloaded yet returns boxed 0 from
        /// getCastomFuctionValue, not null.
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
                // The cfn entry for EXPOSURE_LEVEL_INCREMENTS has no access name, so setProperty
                // raises no notification when it is written, and DownloadSpecialProperty has no
                // case that fetches it.
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Scans cfn for the first entry with this id and a non-null value. A one-int value is
        /// returned as a boxed int; any other length is returned as the int[] itself. That array is
        /// the one held in cfn, not a copy.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                // Entries whose value is still null are passed over, so an id that has never been
                // written falls through to the default return.
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    // Example: a 4-byte write stored one int, so callers get that int directly; a
                    // 12-byte write stored three ints, so callers get an int[3].
                    if (cfn[i].value.Length == 1)
                    {
                        return cfn[i].value[0];
                    }
                    // A write smaller than 4 bytes stores an empty array, which is returned here
                    // as a zero-length int[].
                    return cfn[i].value;
                }
            }
            // An id with no stored value yields boxed 0, the same result as a stored single 0.
            return 0;
        }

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

        /// <summary>
        /// Per-instance cache of 16 custom functions, each id listed once, so the first match in a
        /// scan is the only one. Values start null and are filled by setProperty. Only the four
        /// entries given an access name (bracketing sequence, number of bracketed shots, aspect,
        /// iptc) trigger change notifications.
        /// </summary>
        private CameraModelK450.CustomFunction[] cfn = new CameraModelK450.CustomFunction[]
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
                new CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc"),
            };

        /// <summary>
        /// A mutable struct kept in an array. Writing through cfn[i].value changes the stored
        /// element, but copying an element into a local variable and changing the copy would leave
        /// cfn untouched.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            /// <summary>
            /// The name used for change notifications; an empty string means setProperty stays
            /// silent for this entry.
            /// </summary>
            public string access;
            /// <summary>
            /// Holds the ints read from the camera; stays null until the first setProperty for this
            /// id.
            /// </summary>
            public int[] value;

            /// <summary>
            /// Entries built with this constructor get an empty access name, so they never notify.
            /// </summary>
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
        /// For the custom-function property, param is the CFnEx id and the answer comes from the
        /// local cache, not from the camera. Every other property goes to the base class.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == PropertyID.CustomFunction)
            {
                // The int param is cast straight to CFnEx; an id not listed in cfn simply finds no
                // entry and yields boxed 0.
                CFnEx id = (CFnEx)param;

                return getCastomFuctionValue(id);
            }
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// Stores a custom-function value from unmanaged memory. ptr must hold at least size bytes,
        /// read as size / 4 ints. For example, size 8 stores two ints, and size 6 stores one int
        /// with the last two bytes ignored. An id absent from cfn stores nothing, raises nothing
        /// and is not passed to the base class.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropertyID.CustomFunction)
            {
                // Stays empty unless a matching entry has an access name, which is what decides
                // whether a notification follows.
                string notifyName = string.Empty;
                CFnEx id = (CFnEx)param;
                // The loop stops at the first matching id.
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            // The array is sized on the first write, and again whenever a later
                            // write carries a different number of ints.
                            cfn[i].value = new int[size / 4];
                        }
                        // Marshal.Copy reads size / 4 ints from ptr into the managed array.
                        System.Runtime.InteropServices.Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        // The notification is chosen here but raised only after the loop, once the
                        // value is fully stored.
                        if (cfn[i].access != "")
                        {
                            notifyName = cfn[i].access;
                        }
                        break;
                    }
                }
                if (notifyName != string.Empty)
                {
                    // The event carries the value read back through getProperty, so listeners get
                    // an int or an int[] in the same shape SpecialProperty returns. It is raised
                    // on every matching write, even when the value did not change.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(notifyName, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                // Non-custom-function properties are handled entirely by the base class.
                base.setProperty(propertyID, param, ptr, size);
            }
        }
        /// <summary>
        /// Refreshes the cache from the camera for four names and returns the EDSDK error code,
        /// where 0 means success.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, PropertyID.CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                // The two button-swap names return 0 without contacting the camera or touching the
                // cache.
                case "IsButtonSwapDepthOfFieldPreview":
                    {
                        return 0;
                    }
                case "IsButtonSwapAFON":
                    {
                        return 0;
                    }
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, PropertyID.CustomFunction, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, PropertyID.CustomFunction, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, PropertyID.CustomFunction, (int)CFnEx.ADD_IPTC_INFORMATION);
                // Unknown names also return 0, so the result cannot tell an unhandled name from a
                // successful download.
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Sends data straight to the camera for the aspect and iptc names only. cfn is not
        /// updated, so SpecialProperty keeps returning the old value until DownloadSpecialProperty
        /// runs for the same name.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                // size is passed through unchanged as the byte count for EdsSetPropertyData.
                case "aspect":
                    return uploadSpecialProperty(specialProperty, PropertyID.CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, PropertyID.CustomFunction, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
                default:
                    // Any other name returns 0 without writing anything.
                    return 0;
            }

        }

        /// <summary>
        /// Two-step read: ask the camera for the byte size, allocate exactly that much unmanaged
        /// memory, fetch the data into it, then hand the buffer to setProperty. Returns the first
        /// nonzero EDSDK error, or 0.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint error = 0;
            int propSize = 0;
            EDSDKLib.EDSDK.EdsDataType propType = EDSDKLib.EDSDK.EdsDataType.Unknown;
            if (error == 0)
            {
                // propType is filled but only propSize is used; it sets the buffer length for the
                // next call.
                error = EDSDKLib.EDSDK.EdsGetPropertySize(Camera, propertyID, param, out propType, out propSize);
            }
            if (error == 0)
            {
                // AllocHGlobal memory is not managed by the garbage collector, so the FreeHGlobal
                // below is required on every path that reaches this point.
                IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(propSize);
                // Reads exactly propSize bytes into the buffer.
                error = EDSDKLib.EDSDK.EdsGetPropertyData(Camera, propertyID, param, propSize, ptr);
                if (error == 0)
                {
                    // Must run before FreeHGlobal, because setProperty reads from ptr. This call
                    // is what updates cfn and raises any notification.
                    setProperty(propertyID, param, ptr, propSize);
                }
                // Runs whether or not EdsGetPropertyData succeeded, so the buffer is released
                // either way.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }
            // A size-query failure skips allocation entirely and is returned as is.
            return error;
        }
        /// <summary>
        /// Thin wrapper around EdsSetPropertyData. The object passed in must match the size the
        /// caller gives.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint error = 0;
            if (error == 0)
            {
                // Any error code from the camera call is returned unchanged to
                // UploadSpecialProperty.
                error = EDSDKLib.EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return error;
        }

    }
}
