/*
 * Describes one camera model to the rest of the program by overriding the CameraModel members, and
 * keeps a small cache of custom-function values read from the camera. Most members return fixed
 * capability flags, type codes, sizes and limits, so callers can branch per model without asking
 * the camera. The custom-function path starts at DownloadSpecialProperty with a string key. That
 * call maps the key to a CFnEx id, reads the raw data through EDSDK in downloadSpaeicalProperty,
 * and feeds it into setProperty. setProperty copies the ints into the matching cfn entry and
 * raises a change notification for keyed entries. SpecialProperty and getProperty later read that
 * cached entry back, and until a value has been stored they yield 0.
 */
using System;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// Holds per-instance state only in the cfn cache; every other member here is a fixed answer,
    /// apart from IsMirrorUp, which reads two current settings.
    /// </summary>
    class CameraModelD218 : CameraModel
    {
        /// <summary>
        /// One cache slot: a custom-function id, the string key used to announce changes to it, and
        /// the last raw ints received for it.
        /// </summary>
        private struct CustomFunction
        {
            /// <summary>
            /// Matched against the CFnEx value cast from the param argument in getProperty and
            /// setProperty.
            /// </summary>
            public CFnEx id;
            /// <summary>
            /// Empty means changes to this entry are stored but not announced; a non-empty key is
            /// passed to notifySpecialPropertyChanged and must match the keys used in
            /// SpecialProperty and DownloadSpecialProperty.
            /// </summary>
            public string access;
            /// <summary>
            /// Stays null until setProperty first stores data for this id, and lookups treat null
            /// as "no value yet".
            /// </summary>
            public int[] value;

            /// <summary>
            /// Creates an entry with no notification key, so setProperty stores values for it
            /// silently.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            /// <summary>
            /// Creates an entry whose changes are announced under the given key.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }
        /// <summary>
        /// The ids a CameraSettings property can be cached for on this model. A param with any
        /// other id passes through setProperty without being stored, and getProperty returns 0 for
        /// it. The keyed entries for bracketing sequence, number of bracketed shots, aspect and
        /// iptc are the only ones that raise change notifications.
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
			new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,"aspect"),
			new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
			new CustomFunction(CFnEx.ADD_IPTC_INFORMATION,"iptc")
		};



        #region IsSupported...

        /// <summary>
        /// Apart from IsMirrorUp, every flag in this region returns a constant, so the answers
        /// never change with the connected camera's state.
        /// </summary>
        public override bool IsSupportPowerZoom
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Derived from two live settings rather than a constant, so the result can change between
        /// calls as those settings change.
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                // Both conditions must pass for true. For example, MirrorUpSetting 1 with
                // EvfOutputDevice 0 gives true, while the same MirrorUpSetting with any nonzero
                // EvfOutputDevice gives false.
                if (MirrorUpSetting == 0 || EvfOutputDevice != 0)
                {
                    return (false);
                }
                return (true);
            }
        }
        public override bool IsSupportPictureStyleAuto
        {
            get
            {
                return (true);
            }
        }
        public override bool IsSupportEU3
        {
            get
            {
                return (true);
            }
        }
        public override bool IsSupportClarity
        {
            get
            {
                return (true);
            }
        }
        public override bool IsAfterEC412
        {
            get
            {
                return (true);
            }
        }
        public override bool IsMirrorLess
        {
            get
            {
                return (true);
            }
        }
        public override bool IsSetMovieIcon
        {
            get { return (true); }
        }


        #region Strobo
        public override bool IsSupportStroboSetting
        {
            get { return (true); }
        }
        public override bool IsSupportStroboWirelessSetting
        {
            get { return false; }
        }
        public override bool IsSupportStroboPopup
        {
            get{ return false; }
        }
        #endregion

        #region IsSupportPictureStyleDescDef

        public override bool IsSupportPictureStyleDescDef
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IsSupportWorldtime

        public override bool IsSupportWorldtime
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IsSupportLvMeteringModeSetting

        public override bool IsSupportLvMeteringModeSetting
        {
            get
            {
                return true;
            }
        }
        #endregion


        #region IsSupportRemoteSelfTimerShooting
        public override bool IsSupportRemoteSelfTimerShooting
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IsSupportStroboSetting2
        public override bool IsSupportStroboSetting2
        {
            get
            {
                return true;
            }
        }
        #endregion


        #region IsSupportEFS
        public override bool IsSupportEFS
        {
            get
            {
                return false;
            }
        }
        #endregion


        #region IsSupportRemoteIntervalTimer
        public override bool IsSupportRemoteIntervalTimer
        {
            get
            {
                return false;
            }
        }
        #endregion


        #region IsSupportGpsLogger
        public override bool IsSupportGpsLogger
        {
            get
            {
                return false;
            }
        }
        #endregion


        #region Function

        public override bool IsSupportSelnevelLog
        {
            get { return true; }
        }

        public override bool IsSupportCotinusAF
        {
            get { return true; }
        }

        #endregion Function



        #region FocusCenterPoint
        /// <summary>
        /// Returns a point with both coordinates -1 instead of a computed position; nothing in this
        /// class reads it.
        /// </summary>
        public override Point FocusCenterPoint
        {
            get
            {
                return new Point(-1, -1);
            }
        }
        #endregion


        #region Command

        /// <summary>
        /// The TypeOf... values in this region are fixed variant numbers. This class never branches
        /// on them itself, so changing one affects only the code that reads it through CameraModel.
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
            get { return (2); }
        }

        public override int TypeOfMovieControl
        {
            get { return (2); }
        }

        public override int TypeOfMovieParam
        {
            get { return (1); }
        }

        public override int TypeOfMovieFrame
        {
            get { return (1); }
        }
        public override int TypeOfEvfAFString
        {
            get
            {
                return (1);
            }
        }
        public override int TypeOfViewTypeSelect
        {
            get { return (3); }
        }

        public override int TypeOfZoomRect
        {
            get { return (1); }
        }

        public override int TypeOfAEModeIcon
        {
            get { return (1); }
        }

        public override int TypeOfPictureStyleDescDefault
        {
            get { return (1); }
        }
        #endregion


        #region EVF Zoom
        /// <summary>
        /// Horizontal and vertical steps are the same constant, so any zoom movement computed from
        /// them uses equal units on both axes.
        /// </summary>
        public override int EvfZoomStepX
        {
            get { return (64); }
        }
        public override int EvfZoomStepY
        {
            get { return (64); }
        }
        #endregion

        #region Direct Transfer
        public override bool IsSupportDirectTransder
        {
            get { return (true); }
        }
        #endregion

        #region Movie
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
                return false;
            }
        }
        #endregion

        #region Aspect
        public override bool IsSupportAspect
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Bulb
        public override bool IsSupportBulb
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region 設定カスタムセット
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
        #endregion
        #region 著作権情報
        public override int TypeOfCopyright
        {
            get { return (2); }
        }
        #endregion

        #region AFSelectFocusArea
        public override int TypeOfAFSelectFocusArea
        {
            get
            {
                return 1;
            }
        }
        #endregion

        #region MirrorUpSetting
        public override int TypeOfMirrorUpSetting
        {
            get
            {
                return 1;
            }
        }
        #endregion

        #region cioData

        public override int TypeOfHighLightTonePriority
        {
            get
            {
                return 1;

            }
        }

        #endregion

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

        #region HistogramDisp_MovieManual
        public override int TypeOfHistogramDisp_MovieManual
        {
            get
            {
                return 1;
            }
        }
        #endregion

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
                return 2;
            }
        }

        public override int TypeOfWB_AutoKind
        {
            get
            {
                return 1;
            }
        }

        #region MovieRaw
        public override int TypeOfMovieRaw
        {
            get
            {
                return 2;
            }
        }
        #endregion MovieRaw

        #region TempWarning

        public override int TypeOfTempWarning
        {
            get
            {
                return 1;
            }

        }

        #endregion TempWarning

        #region Movie4KHQMode

        public override int TypeOfMovie4KHQMode
        {
            get
            {
                return 1;
            }
        }

        #endregion Movie4KHQMode

        #region MovieCropMode

        public override int TypeOfMovieCropMode
        {
            get
            {
                return 1;
            }
        }

        #endregion  MovieCropMode



        #region IsSupportMeteringTvAv
        public override bool IsSupportMeteringTvAv
        {
            get { return (true); }
        }
        #endregion

        #region IsExposureComp2Step
        public override bool IsExposureComp2Step
        {
            get
            {
                return (false);
            }
        }
        #endregion

        #region IsSupportDevelopParam
        public override bool IsSupportDevelopParam
        {
            get
            {
                return (false);
            }
        }
        #endregion IsSupportDevelopParam

        #region IsSupportPictureStyle
        public override bool IsSupportPictureStyle
        {
            get
            {
                return (true);
            }
        }
        #endregion IsSupportPictureStyle

        #region IsSupportCustomWB
        public override bool IsSupportCustomWB
        {
            get
            {
                return (false);
            }
        }
        #endregion

        #region IsSupportColorMatrix
        public override bool IsSupportColorMatrix
        {
            get
            {
                return (false);
            }
        }
        #endregion

        #region IsSupportJpegQuality
        public override bool IsSupportJpegQuality
        {
            get
            {
                return (false);
            }
        }
        #endregion

        #region IsSupportWhiteBalanceShift
        public override bool IsSupportWhiteBalanceShift
        {
            get { return (true); }
        }
        #endregion

        #region IsSupportManualWhiteBalance
        public override bool IsSupportManualWhiteBalance
        {
            get { return (true); }
        }
        #endregion

        #region DriveMode
        public override bool IsDriveModeLowIcon
        {
            get { return (false); }
        }
        #endregion

        #region selfTimerIconIndex
        public override int selfTimerIconIndex
        {
            get
            {
                return 3;
            }
        }
        #endregion






        #region IsSupportOwnerName
        public override bool IsSupportOwnerName
        {
            get { return (true); }
        }
        #endregion


        #region IsSupportDateTime

        public override bool IsSupportDateTime
        {
            get
            {
                return (true);
            }
        }

        #endregion

        #region IsSupportFormatCardNo

        public override bool IsSupportFormatCard
        {
            get { return (false); }
        }

        #endregion

        #region IsSupportPersonalFunction
        public override bool IsSupportPersonalFunction
        {
            get
            {
                return (false);
            }
        }
        #endregion


        #region OutputDevice

        public override bool IsSupportLiveView
        {
            get { return (true); }
        }

        #endregion

        #region Lens

        public override bool IsSupportLensAdjust
        {
            get { return (true); }
        }

        #endregion Lens

        #region FirmwareVersion

        public override bool IsSupportFirmwareVersion
        {
            get { return (true); }
        }
        #endregion IsSupportFirmwareVersion

        #region TransferCaption

        public override bool IsSupportTransferCaption
        {
            get
            {
                return (true);
            }
        }

        #endregion IsSupportTransferCaption

        #region IsSupportAEB

        public override bool IsSupportAEB
        {
            get { return (true); }
        }

        #endregion

        #region IsSupportAEBType

        public override bool IsSupportAEBType
        {
            get { return (true); }
        }

        #endregion

        #region IsSupportAfExecuteMode

        public override bool IsSupportAfExecuteMode
        {
            get
            {
                return (true);
            }
        }
        #endregion IsSupportAfExecuteMode

        #region IsSupportMirrorUpSetting

        public override bool IsSupportMirrorUpSetting
        {
            get
            {
                return (true);
            }
        }

        #endregion

        #region IsSupportImageModelLvSetting

        public override bool IsSupportImageModeLvSetting
        {
            get { return (true); }
        }

        #endregion

        #region IsSupportPartialDownloadEx

        public override bool IsSupportPartialDownloadEx
        {
            get { return (true); }
        }

        #endregion

        #region IsSupportDownloadLock

        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get
            {
                return (true);
            }
        }

        #endregion

        #region IsSupportSyncEndLiveView

        public override bool IsSupportSyncEndLiveView
        {
            get
            {
                return (true);
            }
        }

        #endregion

        #region IsSupportRating

        public override bool IsSupportRating
        {
            get
            {
                return (true);
            }
        }

        #endregion

        #region IsSupportDispInfo
        public override bool IsSupportDispInfo
        {
            get
            {
                return (true);
            }
        }
        #endregion

        #region IsSupportAudioLevel

        public override bool IsSupportAudioLevel
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IsSupportHDRSetting
        public override bool IsSupportHDRSetting
        {
            get
            {
                return (true);
            }
        }
        #endregion

        #region IsSupportFocusBKTSetting
        public override bool IsSupportFocusBKTSetting
        {
            get
            {
                return (true);
            }
        }

        #endregion

        #region Movie_AllExpModSimBDM_OFF
        public override bool IsSupportAllExpSimOFF
        {
            get { return (true); }
        }
        #endregion Movie_AllExpModSimBDM_OFF

        #region IsSupportRollingPitchingLevel
        public override bool IsSupportRollingPitchingLevel
        {
            get
            {
                return (true);
            }
        }
        #endregion IsSupportRollingPitchingLevel

        #region ImageClipingRect
        public override bool IsSupportImageClipingRect
        {
            get
            {
                return (true);
            }
        }
        #endregion ImageClipingRect

        #region IsSupportMovieServoAF
        public override bool IsSupportMovieServoAF
        {
            get { return (true); }
        }
        #endregion

        #region AttenuatorSetting_and_BatteryInfoLogFunction
        public override bool IsSupportAttenuator
        {
            get
            {
                return (true);
            }
        }
        #endregion




        #region IsSupportMultiTvAF
        public override bool IsSupportMultiTvAF
        {
            get
            {
                return (true);
            }
        }
        #endregion

        #region IsSupportPSEdit
        public override bool IsSupportPSEdit
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region IsSupportCameraSupportCheck
        public override bool IsSupportCameraSupportCheck
        {
            get
            {
                return (true);
            }
        }
        #endregion

        #region BulbTimer

        public override bool IsSupportBulbTimer
        {
            get
            {
                return (true);
            }
        }

        #endregion



        #region IPTC_1
        public override bool IsSupportIPTC
        {
            get
            {
                return (true);
            }
        }
        #endregion IsSupportIPTC

        #region ENST
        public override bool IsSupportENST
        {
            get
            {
                return (true);
            }
        }
        #endregion

        #region IsSupportMovieHFRSetting
        public override bool IsSupportMovieHFRSetting
        {
            get
            {
                return (true);
            }
        }
        #endregion

        #region IsSupportShutterType
        public override bool IsSupportShutterType
        {
            get
            {
                return (true);
            }
        }
        #endregion

        #region IsSupportAFOperationSetting
        public override bool IsSupportAFOperationSetting
        {
            get { return (true); }
        }
        #endregion

        #region IsSupportLvQualitySetting
        public override bool IsSupportLvQualitySetting
        {
            get { return (true); }
        }
        #endregion

        #region IsSupportFirmup
        public override bool IsSupportFirmup
        {
            get { return (false); }
        }
        #endregion

        #region 撮影日時

        public override bool IsSupportTimeSetting
        {
            get { return false; }
        }

        #endregion

        #region カード初期化拡張

        public override bool IsSupportCardFormat
        {
            get { return false; }
        }

        #endregion 

        #region IsOnlyStillImage
        public override bool IsSupportOnlyStillImage
        {
            get
            {
                return (true);
            }
        }
        #endregion


        #endregion IsSupported...

        /// <summary>
        /// A fixed upper limit, independent of the cached bracketing custom-function values.
        /// </summary>
        public override uint MaxBracketValue
        {
            get
            {
                return 3;
            }
        }
        /// <summary>
        /// Upper bound of the accepted date range; MinDate supplies the lower bound, and both are
        /// fixed values rather than read from the camera.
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
                return new DateTime(2022, 1, 1, 0, 0, 0);
            }
        }
        public override int BatterySegment
        {
            get
            {
                return (4);
            }
        }

        /// <summary>
        /// Uses the same dimensions as RawSize.
        /// </summary>
        public override Size LargeJpegSize
        { 
            get
            { 
                return new Size(8192,5464);
            }
        }
        public override Size MiddleJpegSize
        {
            get
            { return new Size(5808, 3872);
            }
        }
        /// <summary>
        /// Middle1, Middle2, MiddleRaw and SmallRaw return an empty Size with both dimensions zero,
        /// unlike the other image sizes here.
        /// </summary>
        public override Size Middle1JpegSize
        {
            get
            { 
                return new Size(0,0);
            }
        }
        public override Size Middle2JpegSize
        {
            get
            { 
                return new Size(0,0);
            }
        }
        public override Size SmallJpegSize
        {
            get
            { 
                return new Size(4176,2784);
            }
        }
        public override Size Small2JpegSize
        {
            get
            { 
                return new Size(2400,1600);
            }
        }
        public override Size RawSize
        {
            get
            {
                return new Size(8192, 5464);
            }
        }
        public override Size MiddleRawSize
        {
            get
            {
                return new Size(0,0);
            }
        }
        public override Size SmallRawSize
        {
            get
            {
                return new Size(0,0);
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
                return 152;
            }
        }
        /// <summary>
        /// H1 and H2 return 0, while L and H return nonzero constants.
        /// </summary>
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


        public override string VolumeLabelSlot1
        {
            get
            {
                return ("CFe:");
            }
        }
        public override string VolumeLabelSlot2
        {
            get
            {
                return ("SD:");
            }
        }
        /// <summary>
        /// A fixed RGB color with full alpha, built with no red or blue component.
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get
            {
                return (Color.FromArgb(0, 170, 0));
            }
        }

        /// <summary>
        /// Maps a string key to a cached custom-function value without contacting the camera.
        /// "expLevelInc" can be read here even though its cfn entry has no key, so it never raises
        /// a change notification and DownloadSpecialProperty has no case for it. A value arrives
        /// for it only through a setProperty call made elsewhere.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case ("aspect"):
                    return (getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION));
                case ("bracketing sequence"):
                    return (getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE));
                case ("number of bracketed shots"):
                    return (getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS));
                case ("expLevelInc"):
                    return (getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS));
                // Unknown keys give null, while known keys with no cached value give 0 from
                // getCastomFuctionValue, so callers can tell the two cases apart.
                default:
                    return (null);
            }
        }
        /// <summary>
        /// Scans cfn for the first entry with this id that holds data, and returns either a single
        /// boxed int or the whole int array. For example, a 4-byte payload stored by setProperty
        /// returns that int, while an 8-byte payload returns an int[2].
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    // A zero-byte payload leaves an empty array, which fails this test and is
                    // returned as an empty int[].
                    if (cfn[i].value.Length == 1)
                    {
                        return (cfn[i].value[0]);
                    }
                    else
                    {
                        return (cfn[i].value);
                    }
                }
            }
            // Reached both when the id is absent from cfn and when its entry has not received data
            // yet. The boxed 0 is indistinguishable from a stored single value of 0.
            return (0);
        }
        /// <summary>
        /// Returns true once setProperty has stored data for this id, and stays true afterwards,
        /// since the value array is replaced but never cleared.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    return (true);
                }
            }
            return (false);
        }
        /// <summary>
        /// CameraSettings reads are answered only from the cfn cache, so they reflect the last
        /// stored value rather than a fresh camera read.
        /// </summary>
        public override object getProperty(UInt32 propertyID, int param)
        {
            if (propertyID == PropertyIDEx.CameraSettings)
            {
                // The param carries the custom-function id, and the cast does not check that it
                // names a cfn entry.
                CFnEx prm = (CFnEx)param;
                return (getCastomFuctionValue(prm));
            }
            // Every other property id is left to the base class.
            return (base.getProperty(propertyID, param));
        }
        /// <summary>
        /// Entry point for raw property data, called by downloadSpaeicalProperty and possibly by
        /// base-class code. CameraSettings data is copied into the cfn cache and, for keyed
        /// entries, announced. All other ids go to the base class.
        /// </summary>
        public override void setProperty(UInt32 propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropertyIDEx.CameraSettings)
            {
                // Stays empty unless a matching entry with a key is found, which suppresses the
                // notification below.
                string access = String.Empty;
                CFnEx prm = (CFnEx)param;
                // Only the first entry with this id is updated, because of the break. The
                // assignment goes through cfn[i] directly, which is needed because the entries are
                // structs: copying one into a local or a foreach variable would update the copy
                // and leave the cache unchanged.
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == prm)
                    {
                        // The array is sized on first arrival and sized again whenever a later
                        // value arrives with a different number of ints.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            cfn[i].value = new int[size / 4];
                        }
                        // Copies size / 4 ints from unmanaged memory. Any remainder bytes are
                        // ignored, so a 6-byte payload stores one int.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        // Entries with an empty key are stored without a notification.
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                        }
                        // Stops at the first match, so a duplicate id later in cfn would never
                        // receive data.
                        break;
                    }
                }

                // Skipped when the id is not in cfn or its entry has no key.
                if (access != String.Empty)
                {
                    // Re-reads the value through getProperty, so listeners receive it in the same
                    // form SpecialProperty returns: a single int or an int array.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                // Non-CameraSettings data is not cached in cfn, so SpecialProperty never sees it.
                base.setProperty(propertyID, param, ptr, size);
            }
        }


        /// <summary>
        /// Refreshes one keyed custom function from the camera and returns the EDSDK error code. On
        /// success, the new value is stored and announced through setProperty.
        /// </summary>
        public override UInt32 DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case ("aspect"):
                    return (downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraSettings, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION));
                // The two button-swap keys return 0 without contacting the camera.
                case ("IsButtonSwapDepthOfFieldPreview"):
                    return (0);
                case ("IsButtonSwapAFON"):
                    return (0);
                case ("bracketing sequence"):
                    return (downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraSettings, (int)CFnEx.BRACKETING_SEQUENCE));
                case ("number of bracketed shots"):
                    return (downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraSettings, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS));
                #region IPTC_1
                case ("iptc"):
                    return (downloadSpaeicalProperty(specialProperty, PropertyIDEx.CameraSettings, (int)CFnEx.ADD_IPTC_INFORMATION));
                #endregion IsSupportIPTC
                // Unknown keys also return 0 without any camera call.
                default:
                    return 0;
            }
        }


        /// <summary>
        /// Writes a custom function to the camera for the aspect and iptc keys only, and returns 0
        /// for all other keys without a camera call. The cfn cache is not updated here; a later
        /// download refreshes it.
        /// </summary>
        public override UInt32 UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case ("aspect"):
                    return (uploadSpecialProperty(specialProperty, PropertyIDEx.CameraSettings, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data));
                #region IPTC_1
                case ("iptc"):
                    return (uploadSpecialProperty(specialProperty, PropertyIDEx.CameraSettings, (int)CFnEx.ADD_IPTC_INFORMATION, size, data));
                #endregion IsSupportIPTC
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Performs the two-step EDSDK read: query the size, allocate an unmanaged buffer of that
        /// size, and read into it. The data then goes through setProperty, so caching and
        /// notification behave the same as for any other incoming property. The specialProperty
        /// argument is not read; the key comes from the cfn entry.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int propertySize = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            // err starts as OK, so this first step always runs.
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The returned data type is not checked; only the size is used.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out propertySize);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Allocated only after a successful size query, so a failed query leaves nothing
                // to free.
                IntPtr propertyPtr = Marshal.AllocHGlobal(propertySize);
                {
                    // The buffer is passed with the exact size reported above. A read failure
                    // leaves the cache untouched and its code becomes the return value.
                    err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, propertySize, propertyPtr);
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        // Must run before the buffer is freed on the next line, because
                        // setProperty copies from this pointer.
                        setProperty(propertyID, param, propertyPtr, propertySize);
                    }
                        // Runs whether or not the read succeeded, so the buffer is released on
                        // both paths.
                        Marshal.FreeHGlobal(propertyPtr);
                }

                
            }
            // Returns the first EDSDK error met, or OK when both calls succeeded.
            return (err);
        }

        /// <summary>
        /// Passes the caller's size and data straight to EDSDK, with no conversion or check that
        /// they fit the property.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;

            #region 送信

            if (err == EDSDK.EDS_ERR_OK)
            {
                // err is always OK at this point, so the write is always attempted and its result
                // becomes the return value.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            #endregion
            return (err);
        }

    }
}
