/*
 * Supplies one camera model's fixed capability flags, type selectors, image sizes and date limits
 * by overriding CameraModel members with constants, and keeps a local cache of selected extended
 * custom-function values. The cache is filled by setProperty when the property ID equals
 * PropIdCustomFunctionsEx, and read back by getProperty, SpecialProperty and
 * DownloadSpecialProperty. DownloadSpecialProperty reads bracketing values from the camera through
 * EDSDK and stores them with setProperty, which raises a special-property-changed event for
 * entries that carry an access name. Until an entry has received data, reads of it yield 0. Any
 * other property ID is passed through to the base class.
 */
using BellaLin.Properties;
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using EDSDKLib;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// カメラモデル毎のデータベース
    /// </summary>
    internal class CameraModelK433 : CameraModel
    {
        /// <summary>
        /// Property ID that getProperty and setProperty compare against to route a request into the
        /// local custom-function cache instead of the base class; the CFnEx id travels in the param
        /// argument.
        /// </summary>
        private const uint PropIdCustomFunctionsEx = 9;

        /// <summary>
        /// One cache slot: which custom function it holds, an optional event name, and the raw
        /// values last copied from the camera. Being a struct, it can be changed in place only by
        /// indexing the array (cfn[i].value = ...), as setProperty does; a copy taken into a local
        /// variable would not update the cache.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            /// <summary>
            /// Name used in the change notification that setProperty raises; an empty string means
            /// changes to this slot raise no event.
            /// </summary>
            public string access;

            /// <summary>
            /// Null until setProperty first stores data for this id; readers use null to mean "not
            /// received".
            /// </summary>
            public int[] value;

            /// <summary>
            /// Builds a slot with no notification name and no value yet.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                access = "";
                value = null;
            }

            /// <summary>
            /// Builds a slot whose updates raise a special-property-changed event under the given
            /// name.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                value = null;
            }
        }

        /// <summary>
        /// Fixed list of the custom functions this model caches. Ids not listed here are ignored by
        /// setProperty and read as 0. Only the bracketing sequence and number-of-bracketed-shots
        /// entries raise change events, matching the names SpecialProperty and
        /// DownloadSpecialProperty accept.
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
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
        };

        ///////////////////////////////////////////////////////////////////////
        // ミラーアップ
        ///////////////////////////////////////////////////////////////////////
        public override bool IsMirrorUp
        {
            // True only when a mirror-up setting is nonzero and the EVF output device is 0; both
            // values come from members not declared in this class.
            get
            {
                return (MirrorUpSetting != 0) && (EvfOutputDevice == 0);
            }
        }

        /// <summary>
        /// The members from here down to colorJustFocusQuickAf return fixed values for this model
        /// and hold no state, so each read returns the same result.
        /// </summary>
        public override bool IsSupportPictureStyleAuto
        {
            get { return true; }
        }

        public override int TypeOfUserDefautPictureStyle
        {
            get { return 1; }
        }
        public override bool IsSupportEU3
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
            get { return true; }
        }
        public override bool IsSupportPelneZaWebServise
        {
            get { return false; }
        }
        public override bool IsSupportGpsLogger
        {
            get { return false; }
        }
        public override bool IsSupportSelnevelLog
        {
            get { return false; }
        }
        public override bool IsSupportCotinusAF
        {
            get { return true; }
        }

        /// <summary>
        /// Returns (-1, -1) on every read; this model computes no center coordinate here.
        /// </summary>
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
        public override int TypeOfEvfAFString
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
        public override int TypeOfAspectData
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

        public override int TypeOfHdrSetting
        {
            get { return 2; }
        }

        public override int TypeOfEvfAFLive_String
        {
            get { return 2; }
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

        public override bool IsSupportBGM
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
            get { return false; }
        }

        /// <summary>
        /// Upper bound for bracketing amounts, returned as a constant 3.
        /// </summary>
        public override uint MaxBracketValue
        {
            get { return 3; }
        }

        /// <summary>
        /// Together with MinDate this bounds the date range accepted for this model: 2019-01-01
        /// 00:00:00 through 2050-12-31 23:59:59.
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
        /// Number of battery level segments for this model.
        /// </summary>
        public override int BatterySegment
        {
            get { return 3; }
        }

        /// <summary>
        /// Large JPEG and RAW share 6240x4160; that ratio is 3:2 (6240 / 4160 = 1.5), as are small
        /// (3120x2080), small2 (2400x1600), middle RAW (5040x3360) and small RAW (3360x2240), while
        /// middle JPEG 4160x2768 is slightly wider than 3:2.
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size(6240, 4160); }
        }

        public override Size MiddleJpegSize
        {
            get { return new Size(4160, 2768); }
        }

        /// <summary>
        /// Middle1 and Middle2 are reported as zero sizes, giving no dimensions for these two
        /// variants.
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
            get { return new Size(3120, 2080); }
        }

        public override Size Small2JpegSize
        {
            get { return new Size(2400, 1600); }
        }

        public override Size RawSize
        {
            get { return new Size(6240, 4160); }
        }

        public override Size MiddleRawSize
        {
            get { return new Size(5040, 3360); }
        }

        public override Size SmallRawSize
        {
            get { return new Size(3360, 2240); }
        }

        /// <summary>
        /// ISO codes are returned as raw hexadecimal values; IsoValueH is 0 while H1 and H2 carry
        /// nonzero codes.
        /// </summary>
        public override uint IsoValueL
        {
            get { return 0x40; }
        }

        public override uint IsoValueH
        {
            get { return 0x00; }
        }

        public override uint IsoValueH1
        {
            get { return 0x90; }
        }

        public override uint IsoValueH2
        {
            get { return 0x98; }
        }

        /// <summary>
        /// Three-argument FromArgb gives a fully opaque color (alpha 255) with red 0, green 0xAA
        /// and blue 0.
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get { return Color.FromArgb(0x00, 0xAA, 0x00); }
        }

        ///////////////////////////////////////////////////////////////////////
        // # カメラ固有のAPI
        ///////////////////////////////////////////////////////////////////////
        public override object SpecialProperty(string specialProperty)
        {
            // Maps a special-property name to a value: "aspect" is a constant, three names read
            // the custom-function cache, and any other name yields null.
            switch (specialProperty)
            {
                // Returns 0 for every call; nothing is read from the cache for aspect.
                case "aspect":
                    {
                        return 0;   /// asp_norm
                    }
                // Returns the cached value, or 0 when DownloadSpecialProperty (or setProperty) has
                // not yet stored data for this id.
                case "bracketing sequence":
                    {
                        return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                    }
                case "number of bracketed shots":
                    {
                        return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                    }
                // Exposure level increments are in the cache list but have no download case in
                // DownloadSpecialProperty, so this value reflects only what setProperty has
                // received.
                case "expLevelInc":
                    {
                        return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                    }
            }

            return null;
        }

        /// <summary>
        /// Linear search of the cache for the first slot with this id that holds data. The return
        /// type depends on the stored length: a one-element array is unwrapped to a boxed int, and
        /// longer arrays are returned as the array itself. For example, 4 bytes stored gives int[1]
        /// and returns value[0], while 8 bytes gives int[2] and returns the int[].
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                // A slot with a matching id but null value is skipped, so an unfilled entry falls
                // through to the 0 below.
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    // A zero-length array (from a size under 4 bytes) has Length 0, not 1, so it
                    // is returned as an empty int[].
                    if (cfn[i].value.Length == 1)
                    {
                        return cfn[i].value[0];
                    }
                    else
                    {
                        return cfn[i].value;
                    }
                }
            }

            // 0 covers both an id missing from the list and an id not yet received; callers cannot
            // tell these apart from a real stored 0.
            return 0;
        }

        /// <summary>
        /// Reports whether the cache holds data for this id, letting callers check before casting
        /// the mixed result of getCastomFuctionValue.
        /// </summary>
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
        /// Custom-function reads are answered from the cache without contacting the camera; param
        /// is the CFnEx id.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == PropIdCustomFunctionsEx)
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
        /// Stores data into the cache for the custom-function property ID, then raises a change
        /// event when the matched slot has an access name. Other IDs go to the base class. The
        /// caller keeps ownership of ptr, since the bytes are copied into a managed array.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropIdCustomFunctionsEx)
            {
                // Stays empty when no slot matches the id or the matched slot has no name, which
                // suppresses the event below.
                string access = string.Empty;
                CFnEx id = (CFnEx)param;

                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        // Reallocates only when the element count changes; otherwise the existing
                        // array is overwritten in place.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            cfn[i].value = new int[size / 4];
                        }
                        // Copies size / 4 ints, so a size not divisible by 4 drops the trailing
                        // bytes. The array is sized on first arrival and again whenever the size
                        // changes.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);

                        // Captures the notification name while the matching slot is known, because
                        // the event is raised after the loop.
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                        }
                        // Stops at the first match; the cache list holds each id once.
                        break;
                    }
                }

                if (access != string.Empty)
                {
                    // The event carries the access name, the byte size and the freshly cached
                    // value read back through getProperty, so listeners get the same int-or-array
                    // shape that SpecialProperty returns.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                base.setProperty(propertyID, param, ptr, size);
            }
        }

        /// <summary>
        /// For the two button-swap names, the return value is a flag: 1 when the checked element of
        /// the cached custom-controls array is nonzero, otherwise EDS_ERR.OK. For the bracketing
        /// names it is the EDSDK error code from downloading the value.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "IsButtonSwapDepthOfFieldPreview":
                    {
                        // Custom controls must already be cached; with nothing stored, the check
                        // is skipped and the method returns EDS_ERR.OK.
                        if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))      // ボタン対応状態
                        {
                            // The cast assumes the stored data has more than one element, because
                            // getCastomFuctionValue returns an int[] only in that case; element 7
                            // is read below.
                            int[] cst = (int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS);
                            if (cst[7] != 0)  // スイッチ
                            {
                                return 1;
                            }
                        }
                    }
                    break;
                case "IsButtonSwapAFON":
                    {
                        if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))      // ボタン対応状態
                        {
                            int[] cst = (int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS);
                            // Same check as above, but on element 3 of the custom-controls array.
                            if (cst[3] != 0)  // スイッチ
                            {
                                return 1;
                            }
                        }
                    }
                    break;

                // Downloads from the camera and caches the result; setProperty then raises the
                // change event for this name, so the new value reaches listeners and later
                // SpecialProperty calls.
                case "bracketing sequence":
                    {
                        return downloadSpaeicalProperty(specialProperty, PropIdCustomFunctionsEx, (int)CFnEx.BRACKETING_SEQUENCE);
                    }
                case "number of bracketed shots":
                    {
                        return downloadSpaeicalProperty(specialProperty, PropIdCustomFunctionsEx, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                    }
            }

            // Reached for unknown names and for button-swap checks that found no cached data or a
            // zero element.
            return EDS_ERR.OK;
        }

        /// <summary>
        /// Accepts every name and returns EDS_ERR.OK without sending anything to the camera.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, Object data)
        {
            return EDS_ERR.OK;
        }

        /// <summary>
        /// カメラ固有プロパティをカメラからダウンロード
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            // Two-step EDSDK read: query the property size, then fetch exactly that many bytes
            // into an unmanaged buffer. Each step runs only when the previous one succeeded, and
            // the first failing error code is returned.
            uint err = EDS_ERR.OK;
            int propSize = 0;
            EDSDK.EdsDataType type;

            if (err == EDS_ERR.OK)
            {
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out propSize);
            }

            if (err == EDS_ERR.OK)
            {
                // Buffer sized from the reported propSize; setProperty later turns this into
                // propSize / 4 ints.
                IntPtr data = Marshal.AllocHGlobal(propSize);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, propSize, data);

                if (err == EDS_ERR.OK)
                {
                    // Routes the data through setProperty so the cache update and change
                    // notification follow the same path as any other incoming property data.
                    this.setProperty(propertyID, param, data, propSize);
                }

                // Freed whether or not the data read succeeded; this is sound because setProperty
                // has already copied the bytes into a managed array.
                Marshal.FreeHGlobal(data);
            }

            return err;
        }
        /// <summary>
        /// Writes data for a property ID and param to the camera through EDSDK and returns its
        /// error code; the local cache is not updated.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, Object data)
        {
            uint err = EDS_ERR.OK;

            if (err == EDS_ERR.OK)
            {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }

            return err;
        }

    }
}
