/*
 * Describes one camera model to the base CameraModel and keeps a local copy of some of the
 * camera's custom-function settings. Most members return fixed answers. The dynamic part runs as a
 * chain. DownloadSpecialProperty maps a special-property name to a CFn parameter, and
 * downloadSpaeicalProperty reads that setting through EDSDK into an unmanaged buffer. setProperty
 * then copies the buffer into the matching cfn row and raises a change event for named rows.
 * getProperty, SpecialProperty, IsMirrorUp and the CFn_ members read the cfn table back through
 * getCastomFuctionValue. Until a setting has been downloaded, every read of it yields 0.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
    /// <summary>
    /// Only IsMirrorUp, the CFn_ members, SpecialProperty and the property plumbing depend on
    /// runtime state. Every other member here returns a constant.
    /// </summary>
    class CameraModelK286 : BellaLin.CameraModel
    {
       public override bool IsMirrorUp
        {
            get
            {
                // This is true only when a mirror-lockup value has been downloaded, that value is
                // nonzero, and EvfOutputDevice is 0. Before any download the lookup returns a
                // boxed 0, so the result is false.
                return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0 && EvfOutputDevice == 0);
            }
        }

        public override bool IsSupportPictureStyleAuto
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

        public override bool IsSupportStroboBuiltinSetting
        {
            get { return true; }
        }

        public override bool IsSupportStroboPopup
        {
            get { return true; }
        }

        public override bool IsSupportPictureStyleDescDef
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

        public override int TypeOfWFT
        {
            get { return 0; }
        }

        public override int TypeOfRelease
        {
            get { return 2; }
        }

        public override int TypeOfCopyright
        {
            get { return 2; }
        }

        public override int TypeOfMovieControl
        {
            get { return 1; }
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
            get { return 2; }
        }

        public override int TypeOfZoomRect
        {
            get { return 1; }
        }

        public override int TypeOfAspectData
        {
            get { return 1; }
        }

        public override int TypeOfPhotoInMovieFailerMsg
        {
            get { return 1; }
        }

        public override int TypeOfUserDefautPictureStyle
        {
            get { return 1; }
        }

        public override bool IsSupportBGM
        {
            get { return true; }
        }

        public override int TypeOfAEModeIcon
        {
            get { return 1; }
        }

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
            get { return true; }   // ムービー関連
        }

        public override bool IsSupportVirtualMovieCtrl
        {
            get { return true; }
        }

        public override bool IsSupportAEModeMovie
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

        public override bool IsSupportMeteringTvAv
        {
            get { return true; }
        }

        public override bool IsSupportLensAdjust
        {
            get { return true; }
        }

        public override bool IsDPlus
        {
            get { return true; }
        }

        public override bool IsExposureComp2Step
        {
            get { return true; }
        }

        public override bool IsSupportMyMenu
        {
            get { return true; }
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
            get { return 4; }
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

        public override bool IsSupportFirmwareVersion
        {
            get { return true; }
        }

        public override bool IsSupportTransferCaption
        {
            get { return true; }
        }

        public override bool IsSupportAEB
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

        public override bool IsSupportSelectExpSim
        {
            get { return false; }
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

        public override uint MaxBracketValue
        {
            get { return 2; }
        }

        public override DateTime MaxDate
        {
            // MaxDate is the last second of its day, so a range check that includes the bound
            // accepts that whole day.
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }

        public override DateTime MinDate
        {
            get { return new DateTime(2011, 1, 1, 0, 0, 0); }
        }

        public override int BatterySegment
        {
            get { return 3; }
        }

        public override Size LargeJpegSize
        {
            get
            {
                // The large JPEG and the RAW share 5184×3456. The middle and small sizes scale
                // each side by a fixed factor: 3456 = 5184×2/3 and 2592 = 5184/2.
                return new Size(5184, 3456);
            }
        }

        public override Size MiddleJpegSize
        {
            get
            {
                return new Size(3456, 2304);
            }
        }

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
                return new Size(2592, 1728);
            }
        }

        public override Size RawSize
        {
            get
            {
                return new Size(5184, 3456);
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
            get { return 64; }
        }
        public override uint IsoValueH
        {
            get { return 128; }
        }

        public override Color colorJustFocusQuickAf
        {
            get { return Color.FromArgb(0, 170, 0); }
        }

        /// <summary>
        /// Returns a value for a named special property, or null for any name not handled here.
        /// Only the highlight-tone-priority case reads the cfn table. The other two names return
        /// constants whether or not anything has been downloaded.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            object value;

            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    value = 1;
                    break;

                case "aspect":
                    value = 0;
                    break;

                case "highlight tone priority":
                    // This returns the cached setting, or 0 before the first download. If the
                    // camera sent more than one int, it returns the whole int[] instead of a
                    // single number.
                    value = getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                    break;

                default:
                    value = null;
                    break;
            }

            return value;
        }

        /// <summary>
        /// This is always 0 and is not backed by any cfn row.
        /// </summary>
        public int CFn_AddAaspectRatioInformation
        {
            get { return 0; }
        }
        public int CFn_MirrorLockup
        {
            // The cast assumes a single-int value. With no value downloaded yet, the lookup's
            // boxed 0 gives 0.
            get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP); }
        }
        public int CFn_HighIsoSpeedNoiseReduction
        {
            // This reads the cached high-ISO noise-reduction row the same way: it yields 0 until
            // setProperty has stored a value for it.
            get { return (int)getCastomFuctionValue(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION); }
        }

        /// <summary>
        /// Each row holds the cached setting for one CFn id. access is the special-property name
        /// sent in the change event when the row is updated; an empty string means no event is
        /// raised. value stays null until the first setProperty for that id.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;

            public CustomFunction(CFnEx id)
            {
                this.id = id;
                access = "";
                value = null;
            }
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                value = null;
            }
        };

        /// <summary>
        /// Lookups scan this table for the first row with a matching id, and each id appears once.
        /// Only the highlight-tone-priority and mirror-lockup rows carry access names, so only they
        /// raise change events. The rows are structs, so updates must go through cfn[i]. Assigning
        /// to a copied local would leave the table unchanged.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]{
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE),
            new CustomFunction(CFnEx.LONG_EXP_NOISE_REDUCTION),
            new CustomFunction(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION),
            new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
            new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
            new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA)
        };

        /// <summary>
        /// Scans cfn for the id and returns a value shaped by how many ints were stored. One int
        /// comes back as that boxed int, for example 4 bytes downloaded gives the int itself. Two
        /// or more come back as the int[], for example 8 bytes gives an array of 2.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id != id)
                {
                    continue;
                }
                if (cfn[i].value == null)
                {
                    // A row with no downloaded value is skipped. Because ids are unique, the loop
                    // then ends and the method falls through to return 0.
                    continue;
                }
                if (cfn[i].value.Length == 1)
                {
                    return cfn[i].value[0];
                }
                return cfn[i].value;
            }
            // The same boxed 0 covers ids missing from the table and ids not yet downloaded, so
            // callers that cast to int see 0 in both cases.
            return 0;
        }

        /// <summary>
        /// CFn reads are answered only from the local cfn cache, with param as the CFn id, and make
        /// no call to the camera. Every other property ID is left to the base class.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDKLib.EDSDK.PropID_CFn)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// Receives raw property bytes read from the camera. For CFn it stores them in the cfn
        /// table instead of passing them to the base class.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDKLib.EDSDK.PropID_CFn)
            {
                String access = String.Empty;
                CFnEx id = (CFnEx)param;
                // If the id has no row, nothing is stored and no event is raised, but the method
                // still returns without calling the base class.
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id != id)
                    {
                        continue;
                    }
                    if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                    {
                        // The array length is size/4 ints, set on first download and again when
                        // the size changes. For example, 8 bytes gives 2 ints.
                        cfn[i].value = new int[size / 4];
                    }
                    // This copies size/4 whole ints. For example, a size of 6 copies 1 int and
                    // ignores the last 2 bytes.
                    Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                    if (cfn[i].access != "")
                    {
                        access = cfn[i].access;
                    }
                    break;
                }

                // The event fires after the store, so its value is the fresh one re-read through
                // getProperty. It also carries the byte size as received.
                if (access != String.Empty)
                {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                // Returning here keeps CFn data away from base.setProperty.
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// Maps a special-property name to the CFn parameter to read from the camera. Names not
        /// listed return 0 without contacting the camera. The result is the first EDSDK error code
        /// hit, or 0.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            uint err;
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    // The value read with parameter 2064 goes through setProperty like the others.
                    // It is stored only if the table has a row with that id.
                    err = downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, 2064);
                    break;

                case "mirrorup":
                    err = downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
                    break;

                case "highlight tone priority":
                    err = downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
                    break;

                default:
                    err = 0;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Reads one property from the camera in three steps: ask EDSDK for its byte size, allocate
        /// an unmanaged buffer of that size, and read the data into it. On success the bytes go to
        /// setProperty, which caches them and may raise the change event. A failure at either EDSDK
        /// call stops the chain and its error code is returned.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = 0;

            int size = 0;
            EDSDKLib.EDSDK.EdsDataType type = EDSDKLib.EDSDK.EdsDataType.Unknown;

            if (err == 0)
            {
                err = EDSDKLib.EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out type, out size);
            }

            if (err == 0)
            {
                // 必要なメモリ分のメモリを確保
                IntPtr ptr = Marshal.AllocHGlobal(size);

                err = EDSDKLib.EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, size, ptr);

                if (err == 0)
                {
                    // コマンド
                    setProperty(propertyID, param, ptr, size);
                }
                // メモリ解放
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// Passes data and its byte size straight to EdsSetPropertyData and returns that call's
        /// error code, or 0 on success.
        /// </summary>
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = 0;

            if (err == 0)
            {
                err = EDSDKLib.EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data);
            }
            return err;
        }
   
        /// <summary>
        /// Only "mirrorup" is written to the camera, as the mirror-lockup CFn. Any other name
        /// returns 0 and makes no call. The cfn cache is not touched here, so IsMirrorUp and
        /// CFn_MirrorLockup keep the old value until the setting is stored again through
        /// setProperty.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            uint err;

            if (specialProperty == "mirrorup")
            {
                err = uploadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
            }
            else
            {
                err = 0;
            }
            return err;
        }


    }
}
