/*
 * Default answers to "what does this camera model support and how should it be shown", which model
 * subclasses override member by member. The IsSupport flags are booleans. The TypeOf members are
 * small integers that select one of several variants, with 0 as the base variant. Screens ask
 * these members instead of testing the model, so a new model needs to override only what differs
 * from these defaults. None of the members reads any stored state; each returns a constant unless
 * a subclass supplies its own.
 */
namespace BellaLin
{
    /// <summary>
    /// Model capability flags and type numbers that the model classes override. The base reports
    /// no support (false) and type 0, except EU1, which only the unknown model turns off, and
    /// firmware update, time setting and remote shooting, which a few models turn off.
    /// </summary>
    public partial class CameraModel
    {
        /// <summary>Model-specific values read by name; the base knows none.</summary>
        public virtual object SpecialProperty(string specialProperty) { return null; }

        /// <summary>
        /// Zero segments for the base; a subclass that overrides this supplies its own count.
        /// </summary>
        public virtual int BatterySegment { get { return 0; } }
        public virtual bool IsDriveModeLowIcon { get { return false; } }
        /// <summary>
        /// False for the base, so screens that check this take the other exposure compensation
        /// stepping.
        /// </summary>
        public virtual bool IsExposureComp2Step { get { return false; } }
        public virtual bool IsMultiManualWhiteBalance { get { return false; } }
        public virtual bool IsSupportAEModeMovie { get { return false; } }
        public virtual bool IsSupportBulb { get { return false; } }
        /// <summary>
        /// Flags from here on default to false, so a subclass that adds a feature must override the
        /// matching flag or the screens will hide it.
        /// </summary>
        public virtual bool IsSupportCanonLog { get { return false; } }
        public virtual bool IsSupportCinemaLens { get { return false; } }
        public virtual bool IsSupportClarity { get { return false; } }
        public virtual bool IsSupportColorMatrix { get { return false; } }
        public virtual bool IsSupportCustomWB { get { return false; } }
        public virtual bool IsSupportDevelopParam { get { return false; } }
        /// <summary>
        /// Name used as it stands; subclasses must override it by exactly this spelling.
        /// </summary>
        public virtual bool IsSupportDirectTransder { get { return false; } }
        public virtual bool IsSupportEFS { get { return false; } }
        /// <summary>
        /// Default true, unlike nearly every other flag, so a subclass has to override it to turn
        /// EU1 off.
        /// </summary>
        public virtual bool IsSupportEU1 { get { return true; } }
        public virtual bool IsSupportEU3 { get { return false; } }
        /// <summary>
        /// Another true default; a model without firmware update must override it explicitly.
        /// </summary>
        public virtual bool IsSupportFirmup { get { return true; } }
        public virtual bool IsSupportGpsLogger { get { return false; } }
        public virtual bool IsSupportImageModeLvAutoOff { get { return false; } }
        public virtual bool IsSupportJpegQuality { get { return false; } }
        public virtual bool IsSupportLensAdjust { get { return false; } }
        public virtual bool IsSupportManualWhiteBalance { get { return false; } }
        public virtual bool IsSupportMovie { get { return false; } }
        public virtual bool IsSupportMovieHFRSetting { get { return false; } }
        public virtual bool IsSupportMyMenu { get { return false; } }
        /// <summary>
        /// CameraTextSettingDlg's UserNameSettingDlg reads this to decide whether an owner-name
        /// editor is added.
        /// </summary>
        public virtual bool IsSupportOwnerName { get { return false; } }
        /// <summary>
        /// Name used as it stands; the base reports false.
        /// </summary>
        public virtual bool IsSupportPelneZaWebServise { get { return false; } }
        public virtual bool IsSupportPictureStyle { get { return false; } }
        public virtual bool IsSupportPictureStyleAuto { get { return false; } }
        public virtual bool IsSupportPictureStyleDescDef { get { return false; } }
        /// <summary>
        /// True by default, so remote shooting is offered unless a model opts out.
        /// </summary>
        public virtual bool IsSupportRemoteShooting { get { return true; } }
        public virtual bool IsSupportSelectExpSim { get { return false; } }
        public virtual bool IsSupportShutterType { get { return false; } }
        /// <summary>
        /// True by default, like IsSupportFirmup and IsSupportRemoteShooting.
        /// </summary>
        public virtual bool IsSupportTimeSetting { get { return true; } }
        public virtual bool IsSupportVirtualMovieCtrl { get { return false; } }
        public virtual bool IsSupportWhiteBalanceShift { get { return false; } }
        /// <summary>
        /// TypeOf members return 0 in the base; a subclass returns another number to pick a
        /// different variant of the same screen element.
        /// </summary>
        public virtual int TypeOfAEModeIcon { get { return 0; } }
        /// <summary>
        /// Name used as it stands, including its spelling.
        /// </summary>
        public virtual int TypeOfAFButtonSwapMssage { get { return 0; } }
        public virtual int TypeOfAFSelectFocusArea { get { return 0; } }
        public virtual int TypeOfAspectData { get { return 0; } }
        public virtual int TypeOfAudioSetting { get { return 0; } }
        public virtual int TypeOfColorModeSetting { get { return 0; } }
        public virtual int TypeOfCustomAEModeIcon { get { return 0; } }
        public virtual int TypeOfEvfAFLive_String { get { return 0; } }
        public virtual int TypeOfEvfAFString { get { return 0; } }
        public virtual int TypeOfEyeDetection { get { return 0; } }
        public virtual int TypeOfFocusRectLine { get { return 0; } }
        public virtual int TypeOfHdrSetting { get { return 0; } }
        public virtual int TypeOfHighLightTonePriority { get { return 0; } }
        public virtual int TypeOfHistogram { get { return 0; } }
        public virtual int TypeOfHistogramDisp_MovieManual { get { return 0; } }
        public virtual int TypeOfJpegQuality { get { return 0; } }
        public virtual int TypeOfLevel { get { return 0; } }
        public virtual int TypeOfLiveViewAF { get { return 0; } }
        public virtual int TypeOfLvZoom { get { return 0; } }
        public virtual int TypeOfMirrorUpSetting { get { return 0; } }
        public virtual int TypeOfMovie4KHQMode { get { return 0; } }
        public virtual int TypeOfMovieContainer { get { return 0; } }
        public virtual int TypeOfMovieControl { get { return 0; } }
        public virtual int TypeOfMovieCropMode { get { return 0; } }
        public virtual int TypeOfMovieFrame { get { return 0; } }
        public virtual int TypeOfMovieParam { get { return 0; } }
        public virtual int TypeOfMovieRaw { get { return 0; } }
        public virtual int TypeOfMovieRecConnectPTPIP { get { return 0; } }
        public virtual int TypeOfMovieRecFormatSetting { get { return 0; } }
        public virtual int TypeOfMovieRecSizeIcon { get { return 0; } }
        public virtual int TypeOfMultiAspectLvImage { get { return 0; } }
        public virtual int TypeOfOVFViewAssist { get { return 0; } }
        public virtual int TypeOfPhotoInMovieFailerMsg { get { return 0; } }
        public virtual int TypeOfPictureStyleDescDefault { get { return 0; } }
        public virtual int TypeOfPictureStyleSetting { get { return 0; } }
        public virtual int TypeOfRealTimeExposure { get { return 0; } }
        public virtual int TypeOfRelease { get { return 0; } }
        public virtual int TypeOfSaveTo { get { return 0; } }
        public virtual int TypeOfTempWarning { get { return 0; } }
        /// <summary>
        /// Name used as it stands, including its spelling.
        /// </summary>
        public virtual int TypeOfUserDefautPictureStyle { get { return 0; } }
        public virtual int TypeOfViewTypeSelect { get { return 0; } }
        public virtual int TypeOfWB_AutoKind { get { return 0; } }
        public virtual int TypeOfWFT { get { return 0; } }
        public virtual int TypeOfWhiteBalanceShiftSetting { get { return 0; } }
        public virtual int TypeOfZoomRect { get { return 0; } }
        /// <summary>
        /// Lower-case name, unlike the other members; overriding code must match that casing.
        /// </summary>
        public virtual int selfTimerIconIndex { get { return 0; } }
    }
}
