/*
 * Describes one camera model to the shared CameraModel code. Most members return fixed capability
 * flags, image sizes and limits, while a small table of custom-function entries caches values read
 * from the camera through EDSDK. A special-property download asks EDSDK for the size and bytes of
 * one custom function, then hands them to setProperty. setProperty copies them into the matching
 * table entry and, for entries that carry an access name, raises notifySpecialPropertyChanged with
 * the value read back. getProperty, SpecialProperty and IsMirrorUp read that cache, so they report
 * 0 until the custom function has been stored, and uploads write to the camera without updating
 * the cache.
 */
using EDSDKLib;
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// Overrides CameraModel's capability members and its CFn property hooks; Camera, EvfMode and
    /// EvfOutputDevice are used here but come from the base class.
    /// </summary>
    internal class CameraModelK405 : CameraModel
    {
        /// <summary>
        /// One cached custom function: id selects it, access is the special-property name announced
        /// when it is stored (empty for silent entries), and value holds the ints copied from the
        /// camera.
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
                // value starts null, so getCastomFuctionValue treats the entry as unset and
                // returns 0 for it.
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
        /// Only ever set to true, by IsSupportPelneZaWebServise, so a positive answer is remembered
        /// while a negative one is asked again.
        /// </summary>
        private bool isWifiModel;

        /// <summary>
        /// Searched linearly by id. Only the highlight tone priority and mirror lockup entries have
        /// access names, so only their stores raise a change notification. An id missing from this
        /// table is never stored at all.
        /// </summary>
        private CustomFunction[] cfn =
            new CustomFunction[]
            {
                    new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
                    new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
                    new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
                    new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
                    new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
                    new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
                    new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
                    new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
            };

        // Properties
        public override bool IsMirrorUp
        {
            // Reads the cached MIRROR_LOCKUP value, which is 0 before it has been downloaded, so
            // this reports false until then; a nonzero value also needs EvfOutputDevice to be 0.
            get { return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0 && this.EvfOutputDevice == 0); }
        }

        /// <summary>
        /// EU3対応か
        /// </summary>
        public override bool IsSupportEU3
        {
            // Every flag from here down to IsSupportPowerZoom is a constant for this model and
            // never queries the camera.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// PictureStyle:Auto 対応か
        /// </summary>
        public override bool IsSupportPictureStyleAuto
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ設定をサポートしているか
        /// </summary>
        public override bool IsSupportStroboSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ 外部無線通信設定をサポートしているか
        /// </summary>
        public override bool IsSupportStroboWirelessSetting
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ストロボ 内部イベント通信設定をサポートしているか
        /// </summary>
        public override bool IsSupportStroboBuiltinSetting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ  ポップアップ設定をサポートしているか
        /// </summary>
        public override bool IsSupportStroboPopup
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 基本カメラ設定 PICTURE STYLE DESCRIPTION(definition file)サポート
        /// </summary>
        public override bool IsSupportPictureStyleDescDef
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 基本カメラ設定 世界時計の都市
        /// </summary>
        public override bool IsSupportWorldtime
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// リモート撮影 セルフタイマー機能
        /// </summary>
        public override bool IsSupportRemoteSelfTimerShooting
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ストロボ 試し発光車をサポートしているか
        /// </summary>
        public override bool IsSupportStroboSetting2
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// EFSをサポートしているか
        /// </summary>
        public override bool IsSupportEFS
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Power Zoom
        /// </summary>
        public override bool IsSupportPowerZoom
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Web公開設定をサポートしているか
        /// </summary>
        public override bool IsSupportPelneZaWebServise
        {
            get
            {
                // Each read while the flag is still false costs two unmanaged allocations and one
                // EdsGetCameraSupport call; once it is true, the getter returns without touching
                // the SDK.
                if (!this.isWifiModel)
                {
                    // Unmanaged out-buffers sized for a uint and an int receive the two results
                    // the SDK writes back.
                    IntPtr outValue = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(uint)));
                    IntPtr outSupport = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
                    // FunctionalID.SolreNix is queried with both extra arguments 0; the buffers
                    // are only read on EDS_ERR_OK, so an error leaves the flag as it was.
                    if (EDSDK.EdsGetCameraSupport(Camera, (uint)FunctionalID.SolreNix, 0, 0, outValue, outSupport) == EDSDK.EDS_ERR_OK)
                    {
                        uint value = (uint)Marshal.PtrToStructure(outValue, typeof(uint));
                        int support = (int)Marshal.PtrToStructure(outSupport, typeof(int));
                        // Only a support value of exactly 1 sets the flag; 0 or any other value
                        // leaves it false for this read.
                        if (support == 1)
                        {
                            this.isWifiModel = true;
                        }
                    }
                    // Both buffers are freed whether or not the SDK call succeeded.
                    Marshal.FreeHGlobal(outValue);
                    Marshal.FreeHGlobal(outSupport);
                }
                return this.isWifiModel;
            }
        }

        public override Point FocusCenterPoint
        {
            get { return new Point(-1, -1); }
        }

        // Model Specific Settings
        public override int TypeOfWFT
        {
            // Every member from here to colorJustFocusQuickAf returns a fixed value, except
            // IsoValueH, which depends on EvfMode.
            get { return 0; }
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
            get { return 2; }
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
        /// <summary>
        /// Horizontal and vertical zoom steps are equal, 64 in each axis.
        /// </summary>
        public override int EvfZoomStepX
        {
            get { return 64; }
        }
        public override int EvfZoomStepY
        {
            get { return 64; }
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
            get
            {
                return 2;
            }
        }
        public override int TypeOfAspectData
        {
            get
            {
                return 1;
            }
        }
        public override int TypeOfPhotoInMovieFailerMsg
        {
            get
            {
                return 1;
            }
        }
        public override int TypeOfUserDefautPictureStyle
        {
            get
            {
                return 1;
            }
        }
        public override int TypeOfHistogram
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
        public override int TypeOfEvfAFString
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
                return 1;
            }
        }
        public override int TypeOfLevel
        {
            get
            {
                return 1;
            }
        }
        public override int TypeOfWB_AutoKind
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
        public override bool IsSupportMyMenu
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
                return false;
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
                return false;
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
                return true;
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
                return 4;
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
                return false;
            }
        }
        public override bool IsSupportAEB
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
        /// <summary>
        /// The mirror-up value itself is the MIRROR_LOCKUP custom function cached in cfn and
        /// written through UploadSpecialProperty.
        /// </summary>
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
            get
            {
                return true;
            }
        }
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportSelectExpSim
        {
            get
            {
                return false;
            }
        }
        public override bool IsSupportBasicPlusFunction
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
            get
            {
                return true;
            }
        }
        public override bool IsSupportAudioLevel
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportHDRSetting
        {
            get
            {
                return false;
            }
        }
        public override bool IsSupportRollingPitchingLevel
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportBGM
        {
            get { return true; }
        }
        public override bool IsSupportLvMeteringModeSetting
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportMovieServoAF
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportAttenuator
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportMultiTvAF
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportCameraSupportCheck
        {
            get
            {
                return true;
            }
        }
        public override uint MaxBracketValue
        {
            get { return 3; }
        }
        /// <summary>
        /// MaxDate ends at 23:59:59, so the whole final day falls inside the range that starts at
        /// MinDate.
        /// </summary>
        public override DateTime MaxDate
        {
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        public override DateTime MinDate
        {
            get { return new DateTime(2017, 1, 1, 0, 0, 0); }
        }
        public override int BatterySegment
        {
            get { return 3; }
        }
        /// <summary>
        /// Large JPEG and RAW share the same 6000 by 4000 size, while Middle1, Middle2 and SmallRaw
        /// return an empty 0 by 0 Size.
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size(6000, 4000); }
        }
        public override Size MiddleJpegSize
        {
            get { return new Size(3984, 2656); }
        }
        public override Size Middle1JpegSize
        {
            get { return new Size(0, 0); }
        }
        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// Every nonempty size keeps the 3:2 proportion of the large size: 3984x2656, 2976x1984 and
        /// 2400x1600 each divide as 1.5.
        /// </summary>
        public override Size SmallJpegSize
        {
            get { return new Size(2976, 1984); }
        }
        public override Size Small2JpegSize
        {
            get { return new Size(2400, 1600); }
        }
        public override Size RawSize
        {
            get { return new Size(6000, 4000); }
        }
        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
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
                // The upper ISO value is chosen by EvfMode: mode 2 gives 136 and any other mode,
                // including 0, gives 144, while IsoValueL stays 64 in both cases.
                if (this.EvfMode == 2)
                {
                    return 136;
                }
                else
                {
                    return 144;
                }
            }
        }
        public override Color colorJustFocusQuickAf
        {
            get
            {
                // The three-argument FromArgb sets alpha to 255, so the color is opaque; a new
                // Color is built on each read.
                return Color.FromArgb(0, 170, 0);
            }
        }


        // Custom Functions Utiryties
        private object getCastomFuctionValue(CFnEx id)
        {
            // Returns the first entry whose id matches and whose value has been stored. A single
            // int comes back boxed as int, and any other length comes back as the cached int[]
            // itself rather than a copy. Example: a 4-byte store returns 1 int as int, and an
            // 8-byte store returns the two-element array.
            for (int i = 0; i < this.cfn.Length; i++)
            {
                if (this.cfn[i].id == id && this.cfn[i].value != null)
                {
                    if (this.cfn[i].value.Length == 1)
                        return this.cfn[i].value[0];
                    else
                        return this.cfn[i].value;
                }
            }

            // An id outside the table, or one never stored, yields boxed int 0, so a caller cannot
            // tell unset from a stored 0 without isCastomFuctionValue.
            return 0;
        }

        private bool isCastomFuctionValue(CFnEx id)
        {
            // True once setProperty has stored any value for this id, even an empty array from a
            // size below 4.
            for (int i = 0; i < this.cfn.Length; i++)
            {
                if (this.cfn[i].id == id && this.cfn[i].value != null)
                    return true;
            }

            return false;
        }

        // Handle EOS specific things
        public override object getProperty(uint propertyID, int param)
        {
            // For PropID_CFn, param is the custom-function id and the answer comes from the local
            // cache with no camera call; every other property is left to CameraModel.
            if (propertyID == EDSDK.PropID_CFn)
            {
                CFnEx value = (CFnEx)param;
                return this.getCastomFuctionValue(value);
            }
            else
            {
                return base.getProperty(propertyID, param);
            }
        }

        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // For PropID_CFn, param names the custom function and ptr holds size bytes that are
            // copied in as size / 4 ints; an id not in cfn stores nothing and raises no
            // notification.
            if (propertyID == EDSDK.PropID_CFn)
            {
                string access = string.Empty;
                CFnEx value = (CFnEx)param;
                for (int i = 0; i < this.cfn.Length; i++)
                {
                    // Assigning through cfn[i] writes the struct inside the array in place;
                    // copying the element to a local first would drop the store.
                    if (this.cfn[i].id == value)
                    {
                        // The array is allocated on the first write and whenever the size changes.
                        if (this.cfn[i].value == null || this.cfn[i].value.Length != size / 4)
                            this.cfn[i].value = new int[size / 4];
                        // Example: size 8 copies 2 ints, while size 6 copies only 1 int, because
                        // the division truncates and the trailing bytes are ignored.
                        Marshal.Copy(ptr, this.cfn[i].value, 0, size / 4);
                        if (this.cfn[i].access != "")
                        {
                            access = this.cfn[i].access;
                        }
                        break;
                    }
                }

                // The notification carries the access name, the byte size and the value read back
                // through getProperty, so listeners see the same boxed int or array that later
                // reads return.
                if (access != string.Empty)
                {
                    this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                // Non-CFn properties are not cached in this class.
                base.setProperty(propertyID, param, ptr, size);
            }
        }

        // Handle special properties
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            uint err = EDSDK.EDS_ERR_OK;

            // Only mirrorup and highlight tone priority trigger an SDK read; any other name
            // returns EDS_ERR_OK without touching the camera or the cache.
            switch (specialProperty)
            {
                case "mirrorup":
                    err = downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
                    break;

                case "highlight tone priority":
                    err = downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
                    break;
            }

            return err;
        }

        public override object SpecialProperty(string specialProperty)
        {
            // Unknown names return null, while the two CFn-backed names return 0 until their
            // custom function has been downloaded.
            object value = null;

            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    value = 1; // 1として固定
                    break;
                case "aspect":
                    value = 0; //固定
                    break;
                case "highlight tone priority":
                    value = this.getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                    break;
                case "expLevelInc":
                    value = this.getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Sends data straight to the camera with EdsSetPropertyData and returns its error code;
        /// the cfn cache is not updated here.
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
        /// UploadSpecialPropertyの無いカメラの固有プロパティをアップロード
        /// </summary>
        /// <param name="specialProperty"></param>
        /// <param name="size"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only mirrorup is written, as the MIRROR_LOCKUP custom function; any other name
            // reports EDS_ERR_OK without sending anything.
            switch (specialProperty)
            {
                case "mirrorup":
                    return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        /// <summary>
        /// UploadSpecialPropertyの無いカメラの固有プロパティをダウンロード
        /// </summary>
        /// <param name="specialProperty"></param>
        /// <param name="propertyID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            // Reads in three steps: ask EDSDK for the property size, fetch that many bytes into an
            // unmanaged buffer, then pass them to setProperty so the cache update and any
            // notification follow the same path as other stores.
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }

            // A failed size query skips the allocation, and its code is returned.
            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);

                // Only a successful read reaches setProperty, so a failed fetch leaves the
                // previous cached value in place.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    this.setProperty(propertyID, param, ptr, size);
                }
                // setProperty has already copied the ints out of the buffer, so nothing keeps ptr
                // after it is freed.
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            // Issues one EdsSetPropertyData with the given id, param, size and data, and returns
            // its code unchanged.
            uint err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }

            return err;
        }
    }
}
