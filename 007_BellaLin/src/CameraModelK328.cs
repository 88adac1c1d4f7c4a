/*
 * Describes a second camera model: fixed capability flags, type codes, image sizes and ISO codes,
 * plus a cache of custom function (CFn) values filled from the camera. DownloadSpecialProperty
 * fetches one CFn entry through EDSDK and passes the bytes to setProperty, which stores them in
 * cfn and raises a change event for entries with a name. getProperty and SpecialProperty read that
 * cache, and two button-swap queries derive 0 or 1 from elements of the cached CUSTOM_CONTROLS
 * array. UploadSpecialProperty writes a value to the camera without touching the cache.
 * IsSupportPelneZaWebServise is the one capability that makes its own SDK query, and it keeps a
 * positive answer in isWifiModel.
 */
using EDSDKLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
    /// <summary>
    /// Capability table and custom function cache for one camera model. Each override answers a
    /// fixed yes/no or type code, except IsMirrorUp and IsSupportPelneZaWebServise, which query state
    /// at run time.
    /// </summary>
    class CameraModelK328 : CameraModel
    {
        /// <summary>
        /// Caches a positive answer from IsSupportPelneZaWebServise. A false result is not cached, so
        /// the camera is queried again on every read until it reports a match.
        /// </summary>
        private bool isWifiModel = false;

        /// <summary>
        /// Unlike the other model, this reads MirrorUpSetting rather than a cfn slot, since
        /// MIRROR_LOCKUP is not in this class's table. It is true only when that setting is
        /// non-zero and EvfOutputDevice is 0.
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                // Mirror Lockup && Not External Output
                return (MirrorUpSetting != 0) && (EvfOutputDevice == 0);
            }
        }
        public override bool IsSupportEU3
        {
            get { return true; }
        }
        public override bool IsSupportPictureStyleAuto
        {
            get { return true; }
        }
        /// <summary>
        /// Each uncached read allocates two native buffers and asks EDSDK for camera support data
        /// with fixed arguments. Only a returned count of exactly 1 sets isWifiModel. For example,
        /// a count of 0 or 2 returns false, and the camera is asked again on the next read.
        /// </summary>
        public override bool IsSupportPelneZaWebServise
        {
            get {
                if (isWifiModel == false)
                {
                    // Sized for one uint and one int, which the SDK call writes into and
                    // PtrToStructure reads back.
                    IntPtr sizebuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                    IntPtr numbuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    // On any SDK error neither buffer is read and the result stays false.
                    if ( EDSDK.EdsGetCameraSupport(Camera, 16, 0, 0, sizebuf, numbuf) == EDSDK.EDS_ERR_OK )
                    {
                        uint connectionWay = (uint)Marshal.PtrToStructure(sizebuf, typeof(uint));
                        int numWay = (int)  Marshal.PtrToStructure(numbuf, typeof(int));

                        if (numWay == 1)
                        {
                            // wifi 
                            isWifiModel = true;
                        }
                    }
                    // Both buffers are freed on the success path and the error path alike.
                    Marshal.FreeHGlobal(sizebuf);
                    Marshal.FreeHGlobal(numbuf);
                }

                
                return isWifiModel;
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
        public override bool IsSupportGpsLogger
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
        public override Point FocusCenterPoint
        {
            get { return new Point(-1, -1); }
        }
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
            get { return true; }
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
        public override bool IsSupportIPTC
        {
            get { return true; }
        }
        public override int TypeOfEvfAFString
        {
            get { return 1; }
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
        public override int TypeOfRealTimeExposure
        {
            get { return 1; }
        }
        public override int TypeOfHistogram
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
        public override int TypeOfMovieContainer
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
        public override bool IsSupportMyMenu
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
            get { return true; }
        }
        public override bool IsSupportColorMatrix
        {
            get { return false; }
        }
        public override bool IsSupportJpegQuality
        {
            get { return true; }
        }
        public override bool IsSupportWhiteBalanceShift
        {
            get { return true; }
        }
        public override bool IsSupportManualWhiteBalance
        {
            get { return false; }
        }
        public override int selfTimerIconIndex
        {
            get { return 1; }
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
            get { return true; }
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
        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }
        public override bool IsSupportLvMeteringModeSetting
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
            get { return true; }
        }
        public override bool IsSupportLvQualitySetting
        {
            get { return true; }
        }
        public override uint MaxBracketValue
        {
            get { return 3; }
        }
        public override DateTime MaxDate
        {
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        public override DateTime MinDate
        {
            get { return new DateTime(2016, 1, 1, 0, 0, 0); }
        }
        public override bool IsMultiManualWhiteBalance
        {
            get { return true; }
        }
        public override int BatterySegment
        {
            get { return 4; }
        }
        /// <summary>
        /// All sizes keep 3:2. Large equals RawSize at 5472 by 3648. Middle2 is two thirds of each
        /// side (3648 by 2432), Small and SmallRaw are half (2736 by 1824), and MiddleRaw is three
        /// quarters (5472 × 0.75 = 4104, 3648 × 0.75 = 2736).
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size(5472, 3648); }
        }
        public override Size Middle1JpegSize
        {
            get { return new Size(4368, 2912); }
        }
        public override Size Middle2JpegSize
        {
            get { return new Size(3648, 2432); }
        }
        public override Size SmallJpegSize
        {
            get { return new Size(2736, 1824); }
        }
        public override Size RawSize
        {
            get { return new Size(5472, 3648); }
        }
        public override Size MiddleRawSize
        {
            get { return new Size(4104, 2736); }
        }
        public override Size SmallRawSize
        {
            get { return new Size(2736, 1824); }
        }
        public override uint IsoValueL
        {
            get { return 0x40; }
        }
        public override uint IsoValueH
        {
            get { return 0; } // 不使用
        }
        public override uint IsoValueH1
        {
            get { return 0x98; }
        }
        public override uint IsoValueH2
        {
            get { return 0xa0; }
        }
        public override uint IsoValueH3
        {
            get { return 0xa8; }
        }
        public override string VolumeLabelSlot1
        {
            get { return "CF:"; }
        }
        public override string VolumeLabelSlot2
        {
            get { return "CFast:"; }
        }
        public override Color colorJustFocusQuickAf
        {
            get { return System.Drawing.Color.FromArgb(0x00, 0xaa, 0x00); }
        }

        /// <summary>
        /// Every listed name reads the cfn cache, so each returns 0 until it has been downloaded;
        /// unknown names return null. "aspect" comes from the cache here, whereas the other model
        /// returns a fixed 0.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty) {
                case "aspect":
                    return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
                    return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same slot layout as the other model: CFn id, the special-property name used for change
        /// events (empty for none), and the copied ints, null until first stored.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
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

        };
        /// <summary>
        /// Five slots carry names and raise change events: exposure level increments, bracketing
        /// sequence, number of bracketed shots, aspect and iptc. CUSTOM_CONTROLS has no name, so
        /// storing it is silent, but DownloadSpecialProperty reads its elements.
        /// </summary>
        CustomFunction[] cfn = {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS,          "exposure level increments"),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE,               "bracketing sequence"),
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS,         "number of bracketed shots"),
            new CustomFunction(CFnEx.SAFETY_SHIFT),
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,      "aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.ADD_IPTC_INFORMATION,      "iptc"),
        };
        /// <summary>
        /// Returns the first slot with this id that holds data: a single int is boxed as an int,
        /// and longer data is returned as the stored int[] itself. An id that is absent or not yet
        /// stored yields 0.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++) {
                if (cfn[i].id == id && cfn[i].value != null) {
                    if (cfn[i].value.Length == 1) {
                        return cfn[i].value[0];
                    } else {
                        return cfn[i].value;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Lets callers tell "nothing stored" apart from a stored 0 before they cast the result;
        /// DownloadSpecialProperty relies on it before treating CUSTOM_CONTROLS as int[].
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++) {
                if (cfn[i].id == id && cfn[i].value != null) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// CFn reads come only from the cache, with param reinterpreted as a CFnEx id; all other
        /// properties fall through to the base class.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDK.PropID_CFn) {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// For CFn, copies size / 4 ints from ptr into the matching slot, then raises the change
        /// event if the slot has a name. Ids not in cfn are ignored. Non-CFn properties go to the
        /// base class.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.PropID_CFn) {
                string nofitysp = String.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++) {
                    if (cfn[i].id == id) {
                        if (cfn[i].value == null || cfn[i].value.Length != size / sizeof(int)) {
                            // The array is sized from the buffer, again whenever a later buffer
                            // differs in size. Bytes beyond
                            // a multiple of 4 are dropped; for example, size 10 copies 2 ints.
                            cfn[i].value = new int[size / sizeof(int)];
                        }
                        // ptr must hold at least size bytes; the copy reuses the slot's array when
                        // the int count is unchanged.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / sizeof(int));
                        if (cfn[i].access != "") {
                            nofitysp = cfn[i].access;
                        }
                        // Only the first slot with this id is updated.
                        break;
                    }
                }
                // Raised after the copy, so getProperty inside the event args returns the new
                // data. The event carries the byte size, not the int count.
                if (nofitysp != String.Empty) {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(nofitysp, size, getProperty(propertyID, param)));
                }
            } else {
                base.setProperty(propertyID, param, ptr, size);
            }
        }

        /// <summary>
        /// Four names fetch a CFn entry from the camera. The two IsButtonSwap names make no SDK
        /// call; they read CUSTOM_CONTROLS from the cache and return 0 or 1 in the same uint that
        /// other cases use for SDK error codes. Unknown names return EDS_ERR_OK.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {

            switch (specialProperty) {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview":
                    // With nothing stored yet, returns EDS_ERR_OK, which equals the 0 the next
                    // line returns for a zero element.
                    if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS)) {
                        return EDSDK.EDS_ERR_OK;
                    }
                    // The cached array must hold at least 8 ints (32 bytes) to have index 7. For
                    // example, an element 7 of 0 returns 0 and an element 7 of 3 returns 1.
                    return (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7] == 0) ? (uint)0 : (uint)1;
                case "IsButtonSwapAFON":
                    if (!isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS)) {
                        return EDSDK.EDS_ERR_OK;
                    }
                    // Same pattern on index 3, so the stored array needs at least 4 ints.
                    return (((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] == 0) ? (uint)0 : (uint)1;
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        /// <summary>
        /// Three names are written to the camera. Unlike DownloadSpecialProperty, which answers
        /// unknown names with EDS_ERR_OK, this returns the literal 7 for any unlisted name, with no
        /// SDK call.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty) {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "exposure level increments":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.EXPOSURE_LEVEL_INCREMENTS, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
                default:
                    return 7;
            }
        }

        /// <summary>
        /// Queries the entry's size, fetches that many bytes into a native buffer and hands them to
        /// setProperty, which updates the cache and may raise a change event. Returns the first SDK
        /// error met, or EDS_ERR_OK.
        /// </summary>
        private uint downloadSpaeicalProperty(String specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;

            // get the size of the data and datatype
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK) {
                // The data read below is sized from this answer; on failure nothing is allocated
                // and the error is returned.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }

            // get the data
            if (err == EDSDK.EDS_ERR_OK) {
                IntPtr dataptr = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, dataptr);
                if (err == EDSDK.EDS_ERR_OK) {
                    // The cache is updated only when the read succeeds; on failure the old slot
                    // value stays.
                    setProperty(propertyID, param, dataptr, size);
                }
                // Freed in both outcomes. setProperty has already copied the bytes into a managed
                // array.
                Marshal.FreeHGlobal(dataptr);
            }
            return err;
        }

        /// <summary>
        /// err starts as EDS_ERR_OK, so the data always goes to EdsSetPropertyData; the cfn cache
        /// is left as it was until the entry is downloaded again.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;

            // set the property
            if (err == EDSDK.EDS_ERR_OK) {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }

            return err;
        }
    }
}
