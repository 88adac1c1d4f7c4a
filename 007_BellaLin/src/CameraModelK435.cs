/*
 * Describes one camera model to the rest of the program. A long run of fixed overrides reports the
 * model's features, image sizes, date range and type codes, and a small table caches its
 * custom-function settings. Custom-function bytes arrive through setProperty, usually from
 * downloadSpaeicalProperty after an EDSDK read, and are stored in the table as int arrays.
 * getProperty, SpecialProperty and IsMirrorUp read that cache back, and entries tagged with a name
 * raise notifySpecialPropertyChanged when written. Until a value has been read, lookups give 0,
 * and writes sent through UploadSpecialProperty leave the cache unchanged.
 */
using System;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Drawing;


namespace BellaLin
{
    class CameraModelK435 : CameraModel
    {
        /// <summary>
        /// One cached custom function. id is its key in cfn, access is the special-property name
        /// reported on change, and value holds the last bytes received as ints, null until the
        /// first write.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                // access must be "" here, not null: setProperty treats any value other than "" as
                // a name to notify with.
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
        /// Only the ids listed here are cached. A CFn read or write for any other id is neither
        /// stored nor passed on to CameraModel. The two named entries are the ones
        /// DownloadSpecialProperty can fetch.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]{
                                    new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
                                    new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),

                                    new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY,"highlight tone priority"),
                                    new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
                                    new CustomFunction(CFnEx.MIRROR_LOCKUP,"mirrorup"),
                                    new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
                                    new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
                                    new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),

                                                };

        public override bool IsMirrorUp
        {
            get
            {
                // True only when the cached mirror-lockup value is nonzero and EvfOutputDevice is
                // 0. Before MIRROR_LOCKUP has been downloaded the lookup gives 0, so this reads
                // false. The unboxing cast expects that entry to hold exactly one int.
                return ((int)this.getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && this.EvfOutputDevice == (uint)0;
            }
        }
        public override bool IsSupportEU3 { get { return true; } }
        public override bool IsAfterEC412 { get { return true; } }
        public override bool IsSupportPictureStyleAuto { get { return true; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboPopup { get { return false; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        public override bool IsSupportWorldtime { get { return true; } }
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return true; } }
        public override bool IsSupportPowerZoom { get { return true; } }
        public override bool IsSupportPelneZaWebServise { get { return false; } }
        public override bool IsSupportCotinusAF { get { return true; } }
        public override System.Drawing.Point FocusCenterPoint { get { return new System.Drawing.Point(-1, -1); } }
        public override int TypeOfWFT { get { return 0; } }
        public override int TypeOfRelease { get { return 2; } }
        public override int TypeOfMovieControl { get { return 2; } }
        public override int TypeOfMovieParam { get { return 1; } }
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 2; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAEModeIcon { get { return 1; } }
        public override int EvfZoomStepX { get { return 64; } }
        public override int EvfZoomStepY { get { return 64; } }
        public override bool IsSupportDirectTransder { get { return false; } }
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }
        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfAspectData { get { return 1; } }
        public override int TypeOfPhotoInMovieFailerMsg { get { return 1; } }
        public override int TypeOfUserDefautPictureStyle { get { return 1; } }
        public override int TypeOfHistogram { get { return 1; } }
        public override int TypeOfMultiAspectLvImage { get { return 1; } }
        public override int TypeOfEvfAFString { get { return 1; } }
        public override int TypeOfEvfAFLive_String { get { return 2; } }
        public override int TypeOfLevel { get { return 1; } }
        public override int TypeOfWB_AutoKind { get { return 1; } }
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
        public override int selfTimerIconIndex { get { return 1; } }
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
        public override bool IsSupportBGM { get { return true; } }
        public override bool IsSupportLvMeteringModeSetting { get { return true; } }
        public override bool IsSupportMovieServoAF { get { return true; } }
        public override bool IsSupportAttenuator { get { return true; } }
        public override bool IsSupportMultiTvAF { get { return true; } }
        public override bool IsSupportCameraSupportCheck { get { return true; } }
        public override bool IsSupportAFOperationSetting { get { return true; } }
        public override uint MaxBracketValue { get { return 3; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2020, 1, 1, 0, 0, 0); } }      //20:01:01:00:00:00
        public override int BatterySegment { get { return 3; } }
        public override Size LargeJpegSize { get { return new Size(6000, 4000); } }
        public override Size MiddleJpegSize { get { return new Size(3984, 2656); } }
        /// <summary>
        /// Zero sizes are reported for the tiers this class gives no dimensions for; the same holds
        /// for SmallRawSize below.
        /// </summary>
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        public override Size SmallJpegSize { get { return new Size(2976, 1984); } }
        public override Size Small2JpegSize { get { return new Size(2400, 1600); } }
        public override Size RawSize { get { return new Size(6000, 4000); } }
        public override Size SmallRawSize { get { return new Size(0, 0); } }

        public override uint IsoValueL { get { return 64; } }
        /// <summary>
        /// Evaluated on every read, so the upper ISO bound follows EvfMode: 136 when it is 2 and
        /// 144 in any other mode.
        /// </summary>
        public override uint IsoValueH { get { return (this.EvfMode == 2) ? 136U : 144U; } }
        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }


        /// <summary>
        /// Returns the first cfn entry with this id that already holds a value. For example, 8
        /// bytes stored for an id come back as an int[2], while 4 bytes come back as a single int.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    // A value shorter than four bytes was stored as an empty array, since size / 4
                    // is 0, so it is returned as an empty int[] rather than an int.
                    if (cfn[i].value.Length == 1)
                        return cfn[i].value[0];
                    return cfn[i].value;
                }
            }
            // An unknown id and a value not yet read both give a boxed 0, so a caller cannot tell
            // "unset" from a stored zero here; isCastomFuctionValue makes that distinction.
            return 0;
        }

        /// <summary>
        /// True once setProperty has stored any value for id, even an empty array.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
                if (cfn[i].id == id && cfn[i].value != null)
                    return true;
            return false;
        }

        /// <summary>
        /// CFn reads are answered from the cache, with param taken as the CFnEx id, and never reach
        /// the camera. Every other property is handled by CameraModel.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            else
            {
                return base.getProperty(propertyID, param);
            }
        }

        /// <summary>
        /// For CFn, decodes size bytes at ptr into the matching cfn entry and, for a named entry,
        /// raises the special-property event. ptr must stay valid for size bytes during the call.
        /// Other property ids go to CameraModel unchanged.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.PropID_CFn)
            {
                string specialProperty = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        // The array is sized on the first write and again whenever the size
                        // changes. Size is in bytes, one int per 4 bytes, so 8 bytes fill two ints.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                            cfn[i].value = new int[size / 4];
                        // Bytes past the last whole int are dropped: a size of 6 copies one int
                        // and ignores two bytes.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "")
                        {
                            specialProperty = cfn[i].access;
                            // The loop exits early only for named entries. An unnamed match keeps
                            // scanning, which has no effect because each id appears once in cfn.
                            break;
                        }
                    }
                }
                if (specialProperty != string.Empty)
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProperty, size, getProperty(propertyID, param)));
            }
            else
            {
                base.setProperty(propertyID, param, ptr, size);
            }
        }
        /// <summary>
        /// Refreshes one named custom function from the camera. The refresh goes through
        /// setProperty, so the change event fires too. Unknown names do nothing and return
        /// EDS_ERR_OK.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "mirrorup": return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
                case "highlight tone priority": return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
                default: return EDSDK.EDS_ERR_OK;
            }
        }
        /// <summary>
        /// Answers named queries without contacting the camera: two fixed values, two cached custom
        /// functions (0 until downloaded), and null for any other name.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "Live view exposure simulation": return 1;
                case "aspect": return 0;
                case "highlight tone priority": return this.getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                case "expLevelInc": return this.getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default: return null;
            }
        }

        /// <summary>
        /// Sends data to the camera in one EdsSetPropertyData call on Camera and returns its error
        /// code. err starts as EDS_ERR_OK, so the call always runs. The local cache is not updated,
        /// so the new value is only seen after the next download.
        /// </summary>
        private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            return err;
        }

        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only "mirrorup" is sent. Any other name, including "highlight tone priority",
            // returns EDS_ERR_OK without writing anything.
            if (specialProperty == "mirrorup") return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
            return EDSDK.EDS_ERR_OK;
        }


        /// <summary>
        /// Uses the size-then-data sequence: EdsGetPropertySize gives the byte count, an unmanaged
        /// buffer of that size receives EdsGetPropertyData, and setProperty decodes it into the
        /// cache. The first failing error code is returned. If the size query fails, no buffer is
        /// allocated.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);
                if (err == EDSDK.EDS_ERR_OK)
                    setProperty(propertyID, param, ptr, size);
                // Freed whether or not the data read succeeded, so a failed read does not keep
                // unmanaged memory.
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// Performs the same single EdsSetPropertyData write as uploadSpaeicalProperty, with the
        /// same error handling.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            return err;
        }
    }
}
