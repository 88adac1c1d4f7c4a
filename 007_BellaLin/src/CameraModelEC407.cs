/*
 * Gives the program this camera model's fixed capabilities, type codes, image sizes and limits by
 * overriding CameraModel, and keeps a local cache of a few custom-function values. Reading a named
 * property through DownloadSpecialProperty queries EDSDK for its size and data, then feeds the
 * bytes to setProperty. setProperty fills the cache and fires a special-property event for named
 * entries. getProperty, SpecialProperty and IsMirrorUp answer from that cache, and
 * UploadSpecialProperty sends a value to the camera without changing it.
 */
using System;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// Every property override except IsMirrorUp returns a constant; only the custom-function code
    /// below keeps state.
    /// </summary>
    class CameraModelEC407 : CameraModel
    {
        public override bool IsSupportPelneZaWebServise { get { return false; } }
        public override bool IsSupportEU3 { get { return true; } }
        public override DateTime MinDate { get { return new DateTime(2017, 1, 1, 0, 0, 0); } } // 最小の日付
        public override bool IsSupportFirmup { get { return false; } } // ファームアップのサポート
        public override bool IsSupportTimeSetting { get { return false; } } // カメラ時刻設定ダイアログのサポート
        /// <summary>
        /// True only when the cached MIRROR_LOCKUP value is nonzero and EvfOutputDevice is 0. Since
        /// the cache reads 0 before any download, this starts out false.
        /// </summary>
        public override bool IsMirrorUp { get { return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0 && EvfOutputDevice == 0); } }
        public override bool IsSupportRemoteShooting { get { return false; } }
        public override bool IsSupportPictureStyleAuto { get { return true; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboBuiltinSetting { get { return true; } }
        public override bool IsSupportStroboPopup { get { return true; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        public override bool IsSupportWorldtime { get { return true; } }
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return true; } }
        public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
        public override int TypeOfWFT { get { return 0; } }
        public override int TypeOfRelease { get { return 2; } }
        public override int TypeOfMovieControl { get { return 2; } }
        public override int TypeOfMovieParam { get { return 1; } }
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 2; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAEModeIcon { get { return 1; } }
        public override int TypeOfUserDefautPictureStyle { get { return 1; } }
        public override int EvfZoomStepX { get { return 68; } }
        public override int EvfZoomStepY { get { return 70; } }
        public override bool IsSupportDirectTransder { get { return false; } }
        public override bool IsSupportMovie { get { return  true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }
        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfAspectData { get { return 1;  } }
        public override int TypeOfPhotoInMovieFailerMsg { get { return 1; } }
        public override int TypeOfHistogram { get { return 1; } }
        public override bool IsSupportMeteringTvAv { get { return true; } }
        public override bool IsExposureComp2Step { get { return false; } }
        public override bool IsSupportMyMenu { get { return false; } }
        public override bool IsSupportDevelopParam { get { return false; } }
        public override bool IsSupportPictureStyle { get { return true; } }
        public override bool IsSupportCustomWB { get { return false; } }
        public override bool IsSupportColorMatrix { get { return false; } }
        public override bool IsSupportJpegQuality { get { return false; } }
        public override bool IsSupportWhiteBalanceShift { get { return true; } }
        public override bool IsSupportManualWhiteBalance { get { return true; } }
        public override bool IsDriveModeLowIcon { get { return false; } }
        public override int selfTimerIconIndex { get { return 3; } }
        public override bool IsSupportOwnerName { get { return true; } }
        public override bool IsSupportDateTime { get { return true; } }
        public override bool IsSupportFormatCard { get { return false; } }
        public override bool IsSupportPersonalFunction { get { return false; } }
        public override bool IsSupportLiveView { get { return true; } }
        public override bool IsSupportLensAdjust { get { return true; } }
        public override bool IsSupportFirmwareVersion { get { return true; } }
        public override bool IsSupportTransferCaption { get { return false; } }
        public override bool IsSupportAEB { get { return true; } }
        public override bool IsSupportAfExecuteMode { get { return true; } }
        public override bool IsSupportMirrorUpSetting { get { return true; } }
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        public override bool IsSupportPartialDownloadEx { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
        public override bool IsSupportSelectExpSim { get { return false; } }
        public override bool IsSupportBasicPlusFunction { get { return true; } }
        public override bool IsSupportSyncEndLiveView { get { return true; } }
        public override bool IsSupportRating { get { return true; } }
        public override bool IsSupportDispInfo { get { return true; } }
        public override bool IsSupportAudioLevel { get { return true; } }
        public override bool IsSupportHDRSetting { get { return false; } }
        public override bool IsSupportRollingPitchingLevel { get { return false; } }
        public override bool IsSupportBGM { get { return false; } }
        public override bool IsSupportCameraSupportCheck {get { return true; }}
        public override uint MaxBracketValue { get { return 3; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } } // 最大の日付
        public override int BatterySegment { get { return 3; } }  // バッテリの表示分割数
        public override Size LargeJpegSize { get { return new Size(5184, 3456); } }
        public override Size MiddleJpegSize { get { return new Size(3456, 2304); } }
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        public override Size SmallJpegSize { get { return new Size(2592, 1728); } }
        public override Size RawSize { get { return new Size(5184, 3456); } }
        public override Size SmallRawSize { get { return new Size(0, 0); } }
        public override uint IsoValueL { get { return 0x0040; } }
        public override uint IsoValueH { get { return 0x0000; } }
        public override uint IsoValueH1 { get { return 0x0090; } }
        public override uint IsoValueH2 { get { return 0x0098; } }
        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }

        /// <summary>
        /// Cache table for the custom functions this model knows, with values initially null. The
        /// two entries that carry a name fire events when set; those names are the ones
        /// DownloadSpecialProperty and SpecialProperty switch on. Ids missing from this list are
        /// ignored by setProperty.
        /// </summary>
        CustomFunction[] cfn = new CustomFunction[] {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
            new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
            new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
        };
        /// <summary>
        /// Holds a CFn id, an optional notification name ("" means none) and the ints last
        /// received, null before the first read. Being a struct, it has to be changed through
        /// cfn[i] so that a new value array lands in the table and not in a copy.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
            public CustomFunction(CFnEx id) { this.id = id; this.access = ""; this.value = null; }
            public CustomFunction(CFnEx id, string access) { this.id = id; this.access = access; this.value = null; }
        }
        /// <summary>
        /// Finds the entry for id: one stored int is returned boxed, several are returned as the
        /// array, and an unknown or unread id gives boxed 0. Example: data {2} returns 2, data {2,
        /// 1} returns that array.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null == true) {
                    return (cfn[i].value.Length == 1 ? cfn[i].value[0] : cfn[i].value);
                }
            }
            return 0;
        }
        /// <summary>
        /// Reports whether id has a stored value, whatever that value is; an unread or unlisted id
        /// gives false.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null == true)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Answers CFn reads from the cache with param as the CFn id, without asking the camera;
        /// everything else is handled by the base class.
        /// </summary>
        public override object getProperty(UInt32 propertyID, int param)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                CFnEx cfnex = (CFnEx)param;
                return getCastomFuctionValue(cfnex);
            }
            return base.getProperty(propertyID, param);
        }
        /// <summary>
        /// For CFn ids, copies size bytes from ptr into the cache as size / 4 ints and stops there;
        /// any other property goes to base.setProperty.
        /// </summary>
        public override void setProperty(UInt32 propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                string access = string.Empty;
                CFnEx cfnex = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == cfnex)
                    {
                        // A new array is made only when the stored length differs from size / 4.
                        // For example, size 4 gives 1 int and size 12 gives 3; leftover bytes
                        // beyond a multiple of 4 are not copied.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            cfn[i].value = new int[size / 4];
                        }
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                            break;
                        }
                        break;
                    }
                }
                // Named entries fire the event with the freshly cached value fetched through
                // getProperty. Unnamed entries, and ids the table lacks, fire nothing.
                if (access != string.Empty)
                {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                // Keeps CFn data out of base.setProperty.
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }
        /// <summary>
        /// Refreshes "mirrorup" or "highlight tone priority" from the camera and returns the EDSDK
        /// code; any other name returns 0 with no camera call.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "mirrorup":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
                case "highlight tone priority":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
            }
            return 0;
        }
        /// <summary>
        /// Returns constants for the live view and aspect names, cached custom functions for the
        /// two others (0 before a download), and null for anything else.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    return 1;
                case "aspect":
                    return 0;
                case "highlight tone priority":
                    return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
            }
            return null;
        }
        /// <summary>
        /// Pushes data to the camera and returns the EDSDK code. The local cache is left as it was
        /// until the property is downloaded again.
        /// </summary>
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
        /// <summary>
        /// "mirrorup" is the only writable name here; anything else returns 0.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "mirrorup":
                    return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
            }
            return 0;
        }
        /// <summary>
        /// Reads the property size, allocates that many unmanaged bytes, reads the data into them
        /// and passes them to setProperty to cache and possibly notify. A failure at the size step
        /// skips the allocation, and a failure at the data step skips setProperty; the failing code
        /// is returned.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr work = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, work);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    setProperty(propertyID, param, work, size);
                }
                // The unmanaged buffer can go once setProperty returns, since its bytes were
                // copied into the managed value array.
                Marshal.FreeHGlobal(work);
            }
            return err;
        }
        /// <summary>
        /// Sends data through EdsSetPropertyData and returns the result without updating the cache.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
    }
}
