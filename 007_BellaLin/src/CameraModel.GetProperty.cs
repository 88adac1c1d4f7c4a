/*
 * Serves as the base camera model's catalogue of fixed capability flags, image sizes, ranges and
 * display constants, plus one lookup that maps a numeric property ID to the value this instance
 * holds for it. Every entry in the first region is a virtual getter that returns a constant,
 * except IsSilentShutterSetting, which reads a member. A derived model class therefore only
 * overrides the entries that differ and inherits the rest. getProperty is a single switch. Some
 * IDs need the int param to pick a sub-slot, and any unmatched ID or param ends in null.
 * getProperty never reads the capability flags, so a flag being false does not stop its related
 * value from being returned.
 */
using System;
using EDSDKLib;
using System.Drawing;
namespace BellaLin
{
    /// <summary>
    /// Camera Model define class
    /// Provide Camera setting database
    /// </summary>
    public partial class CameraModel : IDisposable
    {
        #region Specification for each  목차
        /// <summary>
        /// Copyright type
        ///3type
        ///0:NonDevice
        ///1:ImaginganDevice
        ///2:AvailableEditing
        /// </summary>
        public virtual int TypeOfCopyright
        {
            // The base model reports 0. Because the type is int rather than bool, a derived model
            // can return any of the documented codes, and callers should branch on the number
            // rather than treat it as a flag.
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// This starts a long run of capability flags that all follow one pattern: a parameterless
        /// virtual getter returning a literal, with no fields read and no side effects. A derived
        /// model flips a feature on by overriding just that getter, so reading these repeatedly is
        /// free and always gives the same answer for a given class.
        /// </summary>
        public virtual bool IsSupportDateTime
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This flag is separate from IsSupportCardFormat further down, and the two have opposite
        /// base defaults (false here, true there). Overriding one leaves the other unchanged, so a
        /// maintainer adding a model must decide which of the two their caller actually reads.
        /// </summary>
        public virtual bool IsSupportFormatCard
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportPersonalFunction
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// False in the base class. getProperty still answers the Evf property IDs (output device,
        /// mode, white balance and so on) from this instance, because no flag is checked inside the
        /// switch.
        /// </summary>
        public virtual bool IsSupportLiveView
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// FirmwareVersionproperty type
        /// true:getFirmwarVersion
        /// false:Unset
        /// </summary>
        public virtual bool IsSupportFirmwareVersion
        {
            // Returning false here does not stop getProperty from returning FirmVersion for
            // PropID_FirmwareVersion. The flag only reports capability to whoever asks; it does
            // not gate the stored value.
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportTransferCaption
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportIPTC
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Enable Sound Transfer Funstion
        /// true:Enable
        /// false:Unset
        /// </summary>
        public virtual bool IsSupportENST
        {
            // Like the other base flags, this is a fixed false that a derived model overrides when
            // the feature is present.
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportBGM
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportAspect
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// true:Move metering or TvAv
        /// false:No move metering or TvAv
        /// moveMeteringOrTvAv
        /// </summary>
        public virtual bool IsSupportMeteringTvAv
        {
            // The base model reports no support. The existing summary describes the two states;
            // the value never depends on current camera settings because nothing is read here.
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportAEB
        {
            // AEB support and IsSupportAEBType below are independent overrides. A model can report
            // AEB without reporting AEB type selection, and no code here ties them together or to
            // MaxBracketValue.
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportAEBType
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The strobo capabilities are split across several independent flags (setting, wireless,
        /// firing, popup, built-in, setting 2, and an inquiry flag near the end of the region). A
        /// model overrides only the ones it has, and none of them implies another.
        /// </summary>
        public virtual bool IsSupportStroboSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportStroboWirelessSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportStroboFiringSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportStroboPopup
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportStroboBuiltinSetting
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This is a second strobo-setting flag kept apart from IsSupportStroboSetting above. Both
        /// default to false and are overridden separately.
        /// </summary>
        public virtual bool IsSupportStroboSetting2
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportAfExecuteMode
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportMirrorUpSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportImageModeLvSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportPartialDownloadEx
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportPCHDDCapacityAutoUILock
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportBasicPlusFunction
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportSyncEndLiveView
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportRating
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportDispInfo
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportAudioLevel
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportWorldtime
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportRemoteSelfTimerShooting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportHDRSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportFocusBKTSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportAllExpSimOFF
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportRollingPitchingLevel
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportSaveWBDFile
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportImageClipingRect
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportLvMeteringModeSetting
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The property name is used exactly as spelled. Renaming it would break every override in
        /// derived model classes, because overrides bind by name.
        /// </summary>
        public virtual bool IsSupportCotinusAF
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This property lacks the IsSupport prefix but follows the same pattern: a virtual,
        /// constant getter that defaults to false.
        /// </summary>
        public virtual bool IsPreviewAF
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportMovieServoAF
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportAttenuator
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportMultiTvAF
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportCameraSupportCheck
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// This is another fixed-false capability; derived classes override it with the same
        /// signature to enable the feature.
        /// </summary>
        public virtual bool IsSupportSelnevelLog
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportPSEdit
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportLVCreativeFilters
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportBulbTimer
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the surrounding flags, this one is state-dependent. It reads
        /// silentShutterSetting, the same member that getProperty returns for ID 0x01000456, so its
        /// answer changes as that member changes.
        /// </summary>
        public virtual bool IsSilentShutterSetting
        {
            get
            {
                // The Invalid enum member is cast to uint so it can be compared with the stored
                // setting. Any stored value other than that marker, including 0 if 0 is not the
                // marker, makes this return true.
                return ((uint)Const.PropState.Invalid != silentShutterSetting);
            }
        }

        public virtual bool IsSupportPowerZoom
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportRemoteIntervalTimer
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportPhotoInMovie
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportAFOperationSetting
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportLvQualitySetting
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsDPlus
        {
            get
            {
                // One of the few base flags that defaults to true, so a derived model must
                // override it to return false when the feature is absent.
                return true;
            }
        }
        public virtual bool IsSupportCardFormat
        {
            get
            {
                // This defaults to true in the base, unlike the similarly named
                // IsSupportFormatCard, which defaults to false.
                return true;
            }
        }
        public virtual bool IsSupportOnlyStillImage
        {
            get
            {
                // False in the base. A derived model that handles only still images overrides this
                // to return true.
                return false;
            }
        }

        public virtual bool IsSupportPreRecSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportDigitalTelecon
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportFacePriorityAESetting
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportCCAPIUsageCount
        {
            get
            {
                // Even with this false, getProperty still returns CCAPIUsageCount for ID
                // 0x01000E84, so callers wanting to hide the value must check this flag
                // themselves.
                return false;
            }
        }
        public virtual bool IsSupportHdrClogViewAssistSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportCustomPicture
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportMovieFullPixelSetting
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSupportCinemaViewSetting
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsSupportLevelDisplayWhileVideoRecording
        {
            get
            {
                return false;
            }
        }

        public virtual uint MaxBracketValue
        {
            get
            {
                // The type is uint, so callers comparing it with signed bracket steps need a cast.
                // The base model reports 3.
                return 3;
            }
        }

        /// <summary>
        /// The maximum vlue of date setting
        /// </summary>
        public virtual DateTime MaxDate
        {
            // A new DateTime is built on each read. DateTime is a value type, so callers get their
            // own copy and cannot alter the bound. Together with MinDate below, it gives the range
            // for date settings.
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        public virtual DateTime MinDate
        {
            // This is the lower bound paired with MaxDate. A derived model overrides both if its
            // accepted date range differs.
            get { return new DateTime(2005, 1, 1, 0, 0, 0); }
        }
        public virtual Size LargeJpegSize
        {
            // 3888 / 2592 = 1.5, a 3:2 frame. RawSize below returns the same dimensions in the
            // base model.
            get { return new Size(3888, 2592); }
        }
        public virtual Size MiddleJpegSize
        {
            // The base returns the same dimensions as Middle2JpegSize. A derived model can
            // override each one separately.
            get { return new Size(2816, 1880); }
        }
        public virtual Size Middle1JpegSize
        {
            // 3456 / 2304 = 1.5, which keeps the same 3:2 shape as the large size at a smaller
            // pixel count.
            get { return new Size(3456, 2304); }
        }
        public virtual Size Middle2JpegSize
        {
            get { return new Size(2816, 1880); }
        }
        public virtual Size SmallJpegSize
        {
            // 1936 / 1288 ≈ 1.503, so this size is close to 3:2 but not exact. Code that derives
            // one dimension from the other by ratio will not reproduce it exactly. SmallRawSize
            // returns the same value.
            get { return new Size(1936, 1288); }
        }
        public virtual Size Small2JpegSize
        {
            // 1920 / 1280 is exactly 1.5, and 720 / 480 for Small3JpegSize below is also exactly
            // 1.5.
            get { return new Size(1920, 1280); }
        }

        public virtual Size Small3JpegSize
        {
            get { return new Size(720, 480); }
        }
        public virtual Size RawSize
        {
            // Identical to LargeJpegSize in the base model. A derived model overrides both when
            // its sensor output differs.
            get { return new Size(3888, 2592); }
        }
        public virtual Size MiddleRawSize
        {
            // The base returns an empty Size with both dimensions 0. Code that divides by these
            // dimensions must handle that case.
            get { return new Size(0, 0); }
        }
        public virtual Size SmallRawSize
        {
            get { return new Size(1936, 1288); }
        }
        public virtual Point FocusCenterPoint
        {
            // These are fixed pixel coordinates returned as a new Point value on each read. A
            // derived model overrides this together with its image sizes when they differ.
            get { return new Point(1560, 1041); }
        }

        /// <summary>
        /// Available  ISO speed 
        /// </summary>
        public virtual uint IsoValueL
        {
            // This starts the ISO group: a low value and a series of high values, all plain uint
            // constants that a derived model overrides one by one.
            get { return 64; }
        }
        public virtual uint IsoValueH
        {
            get { return 120; }
        }
        public virtual uint IsoValueH1
        {
            // H1, H2 and H3 are all 0 in the base model. A derived model fills in only the entries
            // it uses.
            get { return 0; }
        }
        public virtual uint IsoValueH2
        {
            get { return 0; }
        }

        public virtual uint IsoValueH3
        {
            get { return 0; }
        }

        //MF Enlarge Point
        public virtual int EvfZoomStepX
        {
            // The X and Y steps are separate overrides with different base values (128 and 384),
            // so code moving the enlarge point must use each axis' own step rather than one shared
            // step.
            get { return 128; }
        }

        public virtual int EvfZoomStepY
        {
            get { return 384; }
        }

        public virtual Color colorJustFocusQuickAf
        {
            // With three arguments, Color.FromArgb takes red, green and blue and sets alpha to
            // 255, so (255, 0, 0) gives opaque pure red.
            get { return Color.FromArgb(255, 0, 0); }
        }

        public virtual string VolumeLabelSlot1
        {
            // A new string is not built on each read; the literal is returned as is. Slot 2
            // returns a different label, so callers pick the getter by slot number.
            get { return "CF:"; }
        }

        public virtual string VolumeLabelSlot2
        {
            get { return "SD:"; }
        }
        public virtual bool IsSupportTouchAfPositionInLiveFace
        {
            // This defaults to true in the base, so a derived model lacking touch AF in this view
            // must override it to false.
            get { return true; }
        }

        public virtual bool IsSupportCameraErrorLog
        {
            // The log-related flags below (camera error, remote error, PZA lens history, camera
            // setting) are each independent fixed-false getters.
            get { return false; }
        }
        public virtual bool IsSupportRemoteErrorLog
        {
            get { return false; }
        }
        public virtual bool IsSupportPZALensHistory
        {
            get { return false; }
        }
        public virtual bool IsSupportCameraSettingLog
        {
            get { return false; }
        }
        public virtual bool IsSupportStroboInquiry
        {
            get { return false; }
        }
        public virtual int DefaultFocusIncrement
        {
            // This is a plain int step count with a base value of 4. Derived models override it
            // when they need a different default increment.
            get { return 4; }
        }


        #endregion

        #region method for group function about camera state

        /// <summary>
        /// Getting camera property value
        /// </summary>
        public virtual object getProperty(uint propertyID, int param)
        {
            // Each ID maps to exactly one case. C# rejects duplicate case labels at compile time,
            // so a new ID must not equal any existing EDSDK constant or hex literal here, even if
            // it is written in another form.
            switch (propertyID)
            {
                //Common
                case EDSDK.PropID_AEMode:
                    // Values are returned as object with no conversion. The runtime type is the
                    // type of the member returned, and callers must cast back to that type.
                    return this.AEMode;
                case EDSDK.PropID_Tv:
                    return this.Tv;
                case EDSDK.PropID_Av:
                    return this.Av;
                case EDSDK.PropID_ISOSpeed:
                    return this.Iso;
                case EDSDK.PropID_MeteringMode:
                    return this.MeteringMode;
                case EDSDK.PropID_ExposureCompensation:
                    return this.ExposureCompensation;
                // Some IDs are written as raw hex literals instead of EDSDK constants. They take
                // part in the same switch and obey the same no-duplicate rule as the named ones.
                case 0x0100041C:
                    return this.BrightnessOfCA;
                case EDSDK.PropID_WhiteBalance:
                    return this.WB;
                case EDSDK.PropID_ColorTemperature:
                    return this.colorTemperature;
                // IDs 0x202 to 0x204 select numbered colour-temperature members. IDs 0x205 to
                // 0x207 further down select the matching Evf members, so the two groups must stay
                // paired when either changes.
                case 0x202:
                    return this.colorTemperature2;
                case 0x203:
                    return this.colorTemperature3;
                case 0x204:
                    return this.colorTemperature4;
                case EDSDK.PropID_DriveMode:
                    return this.DriveMode;
                case EDSDK.PropID_BatteryLevel:
                    return this.BatteryLevel;
                case EDSDK.PropID_BatteryQuality:
                    return this.BatteryQuality;
                case EDSDK.PropID_AvailableShots:
                    return this.AvailableShots;
                case EDSDK.PropID_AFMode:
                    return this.afMode;
                case EDSDK.PropID_Evf_AFMode:
                    return this.evfAfMode;
                case 0x41B:
                    return this.programShift;
                case 0x01000512:
                    return this.evfMovieSize;
                case 0x108:
                    return this.wbShift;
                case EDSDK.PropID_ImageQuality:
                    return this.imageQuality;
                case EDSDK.PropID_PictureStyle:
                    // Here param selects a slot: 0 returns PictureStyle, and 33, 34 and 35 return
                    // user slots 1 to 3. For example, param 34 returns PictureStyleUser2.
                    if (param == 0)
                    {
                        return this.PictureStyle;
                    }
                    else if (param == 33)
                    {
                        return this.PictureStyleUser1;
                    }
                    else if (param == 34)
                    {
                        return this.PictureStyleUser2;
                    }
                    else if (param == 35)
                    {
                        return this.PictureStyleUser3;
                    }
                    // If param matches none of the branches (for example 1 or 36), control breaks
                    // out of the switch and the method ends at the final return null.
                    break;
                case EDSDK.PropID_JpegQuality:
                    // Here param is compared with the JpegQuality enum members cast to int, and
                    // the branches are tested in order. A param equal to none of the seven members
                    // leads to the break below and a null result.
                    if (param == (int)Const.EdsJpegQuality.Large)
                    {
                        return this.JpegQualityLarge;
                    }
                    else if (param == (int)Const.EdsJpegQuality.Middle1)
                    {
                        return this.JpegQualityMiddle1;
                    }
                    else if (param == (int)Const.EdsJpegQuality.Middle2)
                    {
                        return this.JpegQualityMiddle2;
                    }
                    else if (param == (int)Const.EdsJpegQuality.Small)
                    {
                        return this.JpegQualitySmall;
                    }
                    else if (param == (int)Const.EdsJpegQuality.Middle)
                    {
                        return this.JpegQualityMiddle;
                    }
                    else if (param == (int)Const.EdsJpegQuality.Small1)
                    {
                        return this.JpegQualitySmall1;
                    }
                    else if (param == (int)Const.EdsJpegQuality.Small2)
                    {
                        return this.JpegQualitySmall2;
                    }
                    // An unrecognised quality index falls through to the shared null return rather
                    // than to a default quality.
                    break;
                case 0x01000001:
                    return this.ModelID;
                case 0x40B:
                    return this.BracketMode;
                case EDSDK.PropID_AEBracket:
                    return this.AEBracket;
                case EDSDK.PropID_SaveTo:
                    return this.SaveTo;
                case EDSDK.PropID_FirmwareVersion:
                    return this.FirmVersion;
                case EDSDK.PropID_OwnerName:
                    return this.OwnerName;
                case EDSDK.PropID_Artist:
                    return this.Artist;
                case EDSDK.PropID_Copyright:
                    return this.Copyright;
                case EDSDK.PropID_TransferCaption:
                    // The index is bounds-checked first, so a param of -1 or a param equal to
                    // transferCaption.Length returns null instead of throwing. For a three-element
                    // array, params 0 to 2 return elements and 3 returns null.
                    return (param >= 0 && param < transferCaption.Length) ? transferCaption[param] : null;
                case EDSDK.PropID_ProductName:
                    return this.ProductName;
                case EDSDK.PropID_LensName:
                    return this.LensName;
                case 0x01000211:
                    return this.LensID;
                case EDSDK.PropID_DateTime:
                    return this.DateTime;
                case 0x01000013:
                    return this.BatteryName;
                case EDSDK.PropID_CurrentStorage:
                    return this.currentStorage;
                case EDSDK.PropID_CurrentFolder:
                    return this.currentFolder;
                case EDSDK.PropID_BodyIDEx:
                    return this.BodyIDEx;
                case 0x65:
                    return this.UUID;
                case EDSDK.PropID_Evf_OutputDevice:
                    return this.EvfOutputDevice;
                case EDSDK.PropID_Evf_Mode:
                    return this.EvfMode;
                case 0x01000513:
                    return this.EvfViewType;
                case EDSDK.PropID_Evf_WhiteBalance:
                    return this.EvfWhiteBalance;
                case EDSDK.PropID_Evf_ColorTemperature:
                    return this.EvfColorTemperature;
                case 0x205:
                    return this.EvfColorTemperature2;
                case 0x206:
                    return this.EvfColorTemperature3;
                case 0x207:
                    return this.EvfColorTemperature4;
                case 0x01000505:
                    return this.EvfSharpness;
                case EDSDK.PropID_Evf_DepthOfFieldPreview:
                    return this.EvfDepthOfFieldPreview;
                case 0x01000514:
                    return this.EvfMirrorDownStatus;
                case EDSDK.PropID_Evf_ClickWBCoeffs:
                    return this.EvfClickWBCoeffs;

                // Here param 1 to 5 selects pcWBData1 to pcWBData5 directly by number. A param of
                // 0 or 6 breaks out and yields null.
                case 0x01000201:
                    if (param == 1)
                    {
                        return this.pcWBData1;
                    }
                    else if (param == 2)
                    {
                        return this.pcWBData2;
                    }
                    else if (param == 3)
                    {
                        return this.pcWBData3;
                    }
                    else if (param == 4)
                    {
                        return this.pcWBData4;
                    }
                    else if (param == 5)
                    {
                        return this.pcWBData5;
                    }
                    break;
                case EDSDK.PropID_ManualWhiteBalanceData:
                    if (param == (int)EDSDK.EdsManualWhiteBalance.Measurement)
                    {
                        return this.manualWbData1;
                    }
                    else if (param == (int)EDSDK.EdsManualWhiteBalance.Shot)
                    {
                        return this.manualWbData1;
                    }
                    break;
                // User picture style parameters use the same slot numbers, 33 to 35, as the
                // PictureStyle and PictureStyleDesc cases. A caller can use one slot number across
                // all three IDs.
                case 0x01000203:
                    if (param == 33)
                    {
                        return this.pictureStyleUserParam1;
                    }
                    else if (param == 34)
                    {
                        return this.pictureStyleUserParam2;
                    }
                    else if (param == 35)
                    {
                        return this.pictureStyleUserParam3;
                    }
                    break;
                // Built-in style descriptions use params 129 to 136, and user slots use 33 to 35.
                // Since all values are distinct, the branch order does not affect the result. For
                // example, param 135 reaches the Auto description even though it is tested after
                // the user slots.
                case EDSDK.PropID_PictureStyleDesc:
                    if (param == 129)
                    {
                        return this.pictureStyleStandardDesc;
                    }
                    else if (param == 130)
                    {
                        return this.pictureStylePortraitDesc;
                    }
                    else if (param == 131)
                    {
                        return this.pictureStyleLandscapeDesc;
                    }
                    else if (param == 132)
                    {
                        return this.pictureStyleNeutralDesc;
                    }
                    else if (param == 133)
                    {
                        return this.pictureStyleFaithfulDesc;
                    }
                    else if (param == 134)
                    {
                        return this.pictureStyleMonochroDesc;
                    }
                    else if (param == 33)
                    {
                        return this.pictureStyleUser1Desc;
                    }
                    else if (param == 34)
                    {
                        return this.pictureStyleUser2Desc;
                    }
                    else if (param == 35)
                    {
                        return this.pictureStyleUser3Desc;
                    }
                    else if (param == 135)
                    {
                        return this.pictureStyleAutoDesc;
                    }
                    else if (param == 136)
                    {
                        return this.pictureStyleFineDetailDesc;
                    }
                    // Any other param, such as 0 or 137, breaks out and returns null.
                    break;

                case EDSDK.PropID_MyMenu:
                    return this.myMenu;
                case 0x20:
                    return this.hdDirectoryStructure;
                case 0x01000021:
                    return this.WFTStatus;
                case EDSDK.PropID_Record:
                    return this.record;
                case EDSDK.PropID_LensStatus:
                    return this.LensStatus;
                case EDSDK.PropID_TempStatus:
                    return this.TempStatus;
                case 0x0F:
                    return this.QuickReviewTime;
                case 0x01000022:
                    return this.ShutterCounter;
                case 0x01000E84:
                    return this.CCAPIUsageCount;
                case 0x01000030:
                    return this.PhotoStudioMode;
                case 0x01000031:
                    return this.SpecialOption;
                case 0x01000210:
                    return this.pictureStyleLutParam;
                case 0x0100041D:
                    return this.lensAdjustParam;
                case 0x0100050D:
                    return this.evfExposureSimMode;
                case 0x104:
                    return this.QuickAfFocusInfo;
                case 0x01000517:
                    return this.stroboFiring;
                case 0x01000515:
                    return this.stroboSetting;
                case 0x01000516:
                    return this.stroboWirelessSetting;
                case 0x01000420:
                    return this.stroboChargingStatus;
                case 0x0100041F:
                    return this.aloMode;
                case 0x01000421:
                    return this.mirrorUpStatus;
                case 0x01000422:
                    return this.movieSwStatus;
                case EDSDK.PropID_MovieParam:
                    return this.movieParam;
                // The movie parameter IDs (the named MovieParam constant, 0x011004C6 and
                // 0x011004C9, plus 0x0100049A further down) each return a different member, so a
                // caller must choose the ID for the set it needs.
                case 0x011004C6:
                    return this.movieParamEx;
                case 0x011004C9:
                    return this.movieParamEx2nd;
                case 0x01000425:
                    return this.aeModeMovie;
                case 0x01000014:
                    return this.errorNum;
                case EDSDK.PropID_Aspect:
                    return this.aspect;
                case 0x01000432:
                    return this.stroboDispState;
                case 0x117:
                    return this.ettl2Mode;
                case 0x01000434:
                    return this.builtinStroboMode;
                case EDSDK.PropID_AEModeSelect:
                    return this.aeModeSelect;
                case 0x01000437:
                    return this.aeModeCustom;
                case 0x01000438:
                    return this.mirrorUpSetting;
                case 0x01000439:
                    return this.hilightTonePriority;
                case 0x0100043A:
                    return this.afSelectFocusArea;
                case 0x01000427:
                    return this.movieSoundRecord;
                case 0x01000428:
                    return this.movieRecVolume;
                case 0x01000440:
                    return this.movieRecVolumeLine;
                case 0x01000429:
                    return this.windCut;
                case 0x01000213:
                    return this.dprawState;
                case 0x0100043B:
                    return this.hdrSetting;
                case 0x01000457:
                    return this.focusShiftSetting;
                case EDSDK.PropID_UTCTime:
                    return this.utcTime;
                case EDSDK.PropID_SummerTimeSetting:
                    return this.summerTime;
                case 0x01000017:
                    return this.timeZone;
                case 0x0100043C:
                    return this.aebracketType;
                case 0x0100043D:
                    return this.hiIsoSettingNoiseReduction;
                case 0x0100043E:
                    return this.movieServoAf;
                case 0x0100043F:
                    return this.attenuator;
                case 0x01000433:
                    return this.continuousAF;
                case 0x01000455:
                    return this.afEyeDetect;
                case 0x01000454:
                    return this.movieAvModeFine;
                case 0x01000456:
                    // This returns the same member that IsSilentShutterSetting compares against
                    // the Invalid marker, so the value here and that flag always reflect the same
                    // state.
                    return this.silentShutterSetting;
                case 0x01000019:
                    return this.selnevelLogGanmma;
                case 0x01000441:
                    return this.bulbTimer;
                case 0x01000224:
                    return this.gpsLogNum;
                case 0x01000225:
                    return this.gpsDeviceActive;
                case 0x0100050F:
                    return this.evfCreativeFiltersKind;
                case 0x444:
                    return this.powerZoomSpeed;
                case 0x01000445:
                    return this.intervalTimerSetting;
                case 0x01000446:
                    return this.intervalTimerState;
                case 0x01000448:
                    return this.networkServerRegion;
                case 0x0100044E:
                    return this.specialAccessory;
                case 0x01000449:
                    return this.ErrorHistory;
                case 0x0100044A:
                    return this.lensExHistory;
                case 0x010004A1:
                    return this.pzaExHistory;
                case 0x0100044B:
                    return this.stroboExHistory;
                case 0x01000450:
                    return this.ShutterReleaseCounter;
                case 0x0100045A:
                    return this.clarity;
                case 0x01000458:
                    return this.movieSelfTimer;
                // 0x450 and 0x01000450 are different IDs that differ only in their high bits, so
                // they map to separate members. Dropping the high bits when building an ID would
                // pick the wrong case.
                case 0x450:
                    return this.iptcData;
                case 0x01000459:
                    return this.hdr2gSetting;
                case 0x0100045B:
                    return this.hdrViewAssistModeRec;
                case 0x0100045D:
                    return this.movieHFRSetting;
                case 0x01000462:
                    return this.movieCropMode;
                case 0x01000461:
                    return this.shutterType;
                case 0x01000463:
                    return this.movie4KHQMode;
                case 0x25:
                    return this.WftBatteryLevel;
                case 0x01000465:
                    return this.trackingSetting;
                case 0x01000467:
                    return this.movieContainer;
                case 0x01000466:
                    return this.shootDistanceUnit;
                case 0x0100046A:
                    return this.hiFreqFlickerSetting;
                case 0x0100046B:
                    return this.tvEx;
                case 0x01000469:
                    return this.flickerSetting;
                case 0x01000468:
                    return this.afTrackingObject;
                case 0x0100046F:
                    return this.micType;
                case 0x01000475:
                    return this.tempBar;
                case 0x01000026:
                    return this.usbSupplyState;
                case 0x0100047C:
                    return this.customContiShootSpeed;
                case 0x0100047D:
                    return this.customContiShootNumOfShots;
                case 0x0100047E:
                    return this.tempAutoPowerOff;
                case 0x010004A0:
                    return this.facePriorityAE;
                case 0x010004A2:
                    return this.customPictureSetting;
                case 0x010004A3:
                    return this.cpSelectFile;
                case 0x010004A4:
                    return this.cpBlackMasterPedestal;
                case 0x010004A5:
                    return this.cpBlackMasterBlackRed;
                case 0x010004A6:
                    return this.cpBlackMasterBlackBlue;
                case 0x010004A7:
                    return this.cpBlackGammaLevel;
                case 0x010004A8:
                    return this.cpBlackGammaPoint;
                case 0x010004A9:
                    return this.cpKneeSlope;
                case 0x010004AA:
                    return this.cpKneePoint;
                case 0x010004AB:
                    return this.cpSharpnessLevel;
                case 0x010004AC:
                    return this.cpNoiseReductionAutomatic;
                case 0x010004AD:
                    return this.cpSelectFileNum;
                case 0x010004AE:
                    return this.cpFileProtect;
                case 0x01000470:
                    return this.stillMovieDivideSetting;
                case 0x01000471:
                    return this.cardExtension;
                case 0x01000472:
                    return this.movieCardExtension;
                case 0x01000473:
                    return this.stillCurrentMedia;
                case 0x01000474:
                    return this.movieCurrentMedia;
                case 0x477:
                    return this.digitalZoom;
                case 0x01000478:
                    return this.preRecSetting;
                case 0x01000479:
                    return this.preRecTime;
                case 0x0100047A:
                    return this.preRecording;
                case 0x01000499:
                    return this.mainRecFormat;
                case 0x010004CA:
                    return this.subRecFormat;
                case 0x010004CB:
                    return this.movieFullPixelSetting;
                case 0x0100049A:
                    return this.movieParam2nd;
                case 0x010004AF:
                    return this.hdrClogViewAssist;
                // The audio IDs from here to 0x01000495 return one member per input (internal mic,
                // external mic, accessory) for each of sound record, record volume, wind cut and
                // attenuator. Adding an input means adding a case for each of the four.
                case 0x01000484:
                    return this.movieSoundRecord_IntMic;
                case 0x01000485:
                    return this.movieSoundRecord_ExtMic;
                case 0x01000486:
                    return this.movieSoundRecord_Acc;
                case 0x01000489:
                    return this.movieRecVolume_IntMic;
                case 0x0100048A:
                    return this.movieRecVolume_ExtMic;
                case 0x0100048B:
                    return this.movieRecVolume_Acc;
                case 0x0100048E:
                    return this.windCut_IntMic;
                case 0x0100048F:
                    return this.windCut_ExtMic;
                case 0x01000490:
                    return this.windCut_Acc;
                case 0x01000493:
                    return this.attenuator_IntMic;
                case 0x01000494:
                    return this.attenuator_ExtMic;
                case 0x01000495:
                    return this.attenuator_Acc;
                case 0x01000498:
                    return this.headphoneChannelRecMonitor;
                case 0x010004B0:
                    return this.cpGamma;
                case 0x010004B1:
                    return this.cpColorSpace;
                case 0x010004B2:
                    return this.vrLensInfo;
                case 0x010004B3:
                    return this.micType_3ch4ch;
                case 0x010004B4:
                    return this.lRFocusDiffMode;
                case 0x010004B6:
                    return this.vr3Dtrimmingframesetting;
                case 0x010004C5:
                    return this.cinemaViewSetting;
                case 0x010004C4:
                    return this.modeDialPosition;
                case 0x47F:
                    return this.colorFilter;
            }
            // Both unknown IDs and known IDs whose param matched no branch end here. A null result
            // therefore does not tell the caller which of the two cases occurred.
            return null;
        }


        #endregion
    }
}
