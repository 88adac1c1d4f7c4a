/*
 * Describes a second camera model to the base CameraModel and caches some of its custom-function
 * settings. Most members are fixed answers, and IsSupportAspect follows PhotoStudioMode.
 * DownloadSpecialProperty picks a CFn parameter by name, and downloadSpaeicalProperty reads it
 * through EDSDK into an unmanaged buffer. setProperty copies those bytes into the cfn table, and
 * getProperty, SpecialProperty and the CFn_ members read them back through getCastomFuctionValue.
 * This table has no mirror-lockup row, and UploadSpecialProperty writes nothing to the camera.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
    /// <summary>
    /// Apart from IsMirrorUp, IsSupportAspect, the CFn_ members and the property plumbing, each
    /// member returns a constant.
    /// </summary>
    class CameraModelK288 : BellaLin.CameraModel
    {
       public override bool IsMirrorUp
        {
            get
            {
                // cfn has no MIRROR_LOCKUP row, so the lookup always returns a boxed 0 and this
                // property is always false, whatever EvfOutputDevice holds.
                return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0 && EvfOutputDevice == 0);
            }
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

        public override int TypeOfPhotoInMovieFailerMsg
        {
            get { return 2; }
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

        public override bool IsSupportAspect
        {
            // The result follows PhotoStudioMode on each read. Any nonzero mode gives true and 0
            // gives false.
            get
            {
                bool isSupportAspect;
                if (PhotoStudioMode != 0)
                {
                    isSupportAspect = true;
                }
                else
                {
                    isSupportAspect = false;
                }
                return isSupportAspect;
            }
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
            get { return 0; }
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
            get { return false; }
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

        public override bool IsSupportSelectExpSim
        {
            get { return false; }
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
                return new Size(4272, 2848);
            }
        }

        public override Size MiddleJpegSize
        {
            get
            {
                return new Size(3088, 2056);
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
                return new Size(2256, 1504);
            }
        }

        public override Size RawSize
        {
            get
            {
                return new Size(4272, 2848);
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
        /// Returns a value for a named special property, or null for names not handled here. "Live
        /// view exposure simulation" and "aspect" return constants. Only the
        /// highlight-tone-priority case reads the cfn cache.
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
                    // This gives 0 before the first download, the boxed int when 4 bytes were
                    // stored, or the int[] when more were stored.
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
            // There is no MIRROR_LOCKUP row in cfn, so this always returns 0.
            get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP); }
        }
        public int CFn_HighIsoSpeedNoiseReduction
        {
            // The cast assumes a single stored int. Before any download it yields 0.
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
        /// This table has a POPUP_BUTTON_SETTING row and no mirror-lockup row. Highlight tone
        /// priority is the only row with an access name, so it is the only setting whose update
        /// raises a change event. The rows are structs, so updates must go through cfn[i] and not
        /// through a copied local.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]{
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE),
            new CustomFunction(CFnEx.LONG_EXP_NOISE_REDUCTION),
            new CustomFunction(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION),
            new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
            new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
            new CustomFunction(CFnEx.POPUP_BUTTON_SETTING),
            new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON)
        };

        /// <summary>
        /// Searches cfn for the id. A single stored int comes back boxed, and two or more come back
        /// as the int[]. An id that is missing or not yet downloaded yields a boxed 0, so a cast to
        /// int still works.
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
                    // Ids are unique, so skipping an empty row ends the search and the method
                    // returns 0.
                    continue;
                }
                if (cfn[i].value.Length == 1)
                {
                    return cfn[i].value[0];
                }
                return cfn[i].value;
            }
            return 0;
        }

        /// <summary>
        /// CFn reads come only from the local cache, with param as the CFn id, and make no camera
        /// call. Other property IDs go to the base class.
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
        /// For CFn, the raw bytes read from the camera are stored in the cfn table and never reach
        /// the base class. An id with no row is dropped without an event.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDKLib.EDSDK.PropID_CFn)
            {
                String access = String.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id != id)
                    {
                        continue;
                    }
                    if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                    {
                        // The length is size/4 ints, set on first download and again when the
                        // size changes. For example, 4 bytes gives 1 int.
                        cfn[i].value = new int[size / 4];
                    }
                    // This copies only whole ints. For example, 6 bytes copies 1 int and the last
                    // 2 bytes are ignored.
                    Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                    if (cfn[i].access != "")
                    {
                        access = cfn[i].access;
                    }
                    break;
                }

                // The event is raised after the store, so it carries the new value re-read through
                // getProperty along with the byte size.
                if (access != String.Empty)
                {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                return;
            }
            // Only non-CFn properties reach the base implementation.
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// Maps a special-property name to a CFn read. "mirrorup" and any name not listed return 0
        /// without contacting the camera. The other cases return the first EDSDK error code hit, or
        /// 0.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            uint err;
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    // The value read with parameter 2064 is passed to setProperty like the others.
                    // It is kept only if cfn has a row with that id.
                    err = downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, 2064);
                    break;

                case "mirrorup":
                    err = 0;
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
        /// Reads one property in three steps: get its byte size from EDSDK, allocate a buffer of
        /// that size, and fill it with the data. On success the bytes go through setProperty to the
        /// cache. An error from either EDSDK call is returned as is.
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
        /// Forwards data and its byte size to EdsSetPropertyData and returns that call's error
        /// code, or 0 on success.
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
        /// This returns 0 for every name without contacting the camera and leaves the cfn cache
        /// unchanged.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            uint err;

            err = 0;

            return err;
        }


    }
}
