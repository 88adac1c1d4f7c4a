/*
 * Describes one camera body to the rest of the program through fixed overrides of base-class
 * capability flags, integer selectors, sizes and limits, and caches a set of custom-function
 * values read from the camera through EDSDK. A download goes from DownloadSpecialProperty to
 * downloadSpaeicalProperty, which reads the raw property into an unmanaged buffer and hands it to
 * setProperty, which copies the ints into the matching cfn entry and may raise a
 * special-property-changed notification. SpecialProperty and getProperty then answer from that
 * cache without contacting the camera, so a name reads as 0 until it has been downloaded. Uploads
 * go straight to the camera and leave the cache unchanged.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// customized to the camera. see SpecialProperty for customized property list.
    /// K487 Body. 
    /// </summary>
    class CameraModelK487 : CameraModel
    {
        /// <summary>
        /// The one property ID that getProperty and setProperty handle here rather than in the base
        /// class; downloads and uploads send it with a CFnEx value as the param, which selects the
        /// custom function.
        /// </summary>
        private const uint PropID_CustomFunctions = 9;

        /// <summary>
        /// Every capability and type getter in this block returns a constant and keeps no state.
        /// IsMirrorUp is the one exception: it computes its result from two settings on each read.
        /// </summary>
        public override bool IsSupportCameraErrorLog { get { return true; } }

        /// <summary>
        /// Both conditions must hold. A MirrorUpSetting of 1 with EvfOutputDevice 0 gives true,
        /// while any nonzero output device gives false whatever the mirror setting is.
        /// </summary>
        public override bool IsMirrorUp { get { return MirrorUpSetting != 0 && EvfOutputDevice == /*PC*/0; } }

        public override bool IsSupportPictureStyleAuto { get { return true; } }
        
        public override bool IsSupportEU3 { get { return true; } }
        public override bool IsSupportClarity { get { return true; } }

        public override bool IsAfterEC412 { get { return true; } }


        /// <summary>
        /// Mirrorless body
        /// </summary>
        public override bool IsMirrorLess { get { return true; } }
        public override bool IsAfterSTRIDE { get { return true; } }

        public override bool IsSetMovieIcon { get { return true; } }
        public override bool IsLensDistDispCam { get { return true; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboPopup { get { return false; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        public override bool IsSupportWorldtime { get { return true; } }
        public override bool IsSupportLvMeteringModeSetting { get { return true; } }
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return false; } }//機器がDEの為false（ファイル転送対応機能）
        public override bool IsSupportPelneZaWebServise { get { return false; } }
        public override bool IsSupportGpsLogger { get { return false; } }//Gpsロガー非搭載であればfalse
        public override bool IsSupportSelnevelLog { get { return true; } }
        public override bool IsSupportCotinusAF { get { return true; } }
        public override bool IsPreviewAF { get { return true; } }
        public override System.Drawing.Point FocusCenterPoint { get { return new System.Drawing.Point(-1, -1); } }

        /// <summary>
        /// These integers pick variants for code that reads them; nothing in this class uses them
        /// itself.
        /// </summary>
        public override int TypeOfWFT { get { return 5; } }
        public override int TypeOfRelease { get { return 2; } }
        public override int TypeOfMovieControl { get { return 2; } }
        public override int TypeOfMovieParam { get { return 1; } }
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfEvfAFString { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 4; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAEModeIcon { get { return 1; } }

        public override int TypeOfPictureStyleDescDefault { get { return 1; } }
        public override int TypeOfUserDefautPictureStyle { get { return 1; } }

        public override int EvfZoomStepX { get { return 68; } }
        public override int EvfZoomStepY { get { return 70; } }

        public override bool IsSupportDirectTransder { get { return false; } }//ダイレクトトランスファー(Camerafileとover wrap)
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }

        public override bool IsSupportEU1 { get { return false ; } }

        public override bool IsSupportImageModeLvAutoOff { get { return false; } }//ロー、スタンダード等が起動時に0xFFFFになっている機種falseにする（ハイスピードLVは対象外）　AutoOffが無い機種・AutoOffがあってもデフォ値が0xFFFFじゃないならtrue
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfAFSelectFocusArea { get { return 1; } }
        public override int TypeOfMirrorUpSetting { get { return 1; } }
        public override int TypeOfHighLightTonePriority { get { return 1; } }
        public override int TypeOfAspectData { get { return 2; } }
        public override int TypeOfHistogram { get { return 1; } }
        public override int TypeOfHistogramDisp_MovieManual { get { return 1; } }
        public override int TypeOfMultiAspectLvImage { get { return 1; } }
        public override int TypeOfAFButtonSwapMssage { get { return 1; } }
        public override int TypeOfHdrSetting { get { return 0; } }
        public override int TypeOfJpegQuality { get { return 1; } }
        public override int TypeOfMovieCropMode { get { return 1; } }
        public override int TypeOfOVFViewAssist { get { return 1; } }
        public override int TypeOfEyeDetection { get { return 1; } }
        public override int TypeOfWhiteBalanceShiftSetting { get { return 1; } }
        public override int TypeOfEvfAFLive_String { get { return 2; } }
        public override int TypeOfWB_AutoKind { get { return 1; } }
        public override int TypeOfFocusRectLine { get { return 1; } }
        public override int TypeOfLiveViewAF { get { return 1; } }
        public override int TypeOfTempWarning { get { return 3; } }


        public override bool IsSupportMeteringTvAv { get { return true; } }
        public override bool IsExposureComp2Step { get { return false; } }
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
        public override bool IsSupportPersonalFunction { get { return false; } }//EV -1,0.5,0 , 1,2 とかできるやつがfalse
        public override bool IsSupportLiveView { get { return true; } }
        public override bool IsSupportLensAdjust { get { return true; } }
        public override bool IsSupportFirmwareVersion { get { return true; } }
        public override bool IsSupportTransferCaption { get { return false; } }
        public override bool IsSupportAEB { get { return true; } }
        public override bool IsSupportAEBType { get { return true; } }
        public override bool IsSupportAfExecuteMode { get { return true; } }//AIサーボかワンショット等検出設定
        public override bool IsSupportMirrorUpSetting { get { return true; } }//ミラーロックアップの有無
        public override bool IsSupportImageModeLvSetting { get { return true; } }//黒しろ露出ありのスクリーン表示の有無
        public override bool IsSupportPartialDownloadEx { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
        public override bool IsSupportSyncEndLiveView { get { return true; } }
        public override bool IsSupportRating { get { return true; } }
        public override bool IsSupportDispInfo { get { return true; } }
        public override bool IsSupportAudioLevel { get { return true; } }
        public override bool IsSupportHDRSetting { get { return true; } }
        public override bool IsSupportFocusBKTSetting { get { return true; } }
        public override bool IsSupportAllExpSimOFF { get { return true; } }
        public override bool IsSupportRollingPitchingLevel { get { return true; } }
        public override bool IsSupportImageClipingRect { get { return true; } }
        public override bool IsSupportMovieServoAF { get { return true; } } //動画サーボAF
        public override bool IsSupportAttenuator { get { return true; } } //ATT-7採用カメラはtrue
        public override bool IsSupportMultiTvAF { get { return true; } } //ミラーレス機カメラはtrue

        public override bool IsSupportPSEdit { get { return false; } }
        public override bool IsSupportCameraSupportCheck { get { return true; } }//整合性チェックダイアログ対応機種のみtrue。
        public override bool IsSupportBulbTimer { get { return true; } }

        public override bool IsSupportIPTC { get { return false; } }
        public override bool IsSupportMovieHFRSetting { get { return true; } }
        public override bool IsSupportShutterType { get { return true; } }//シャッター方式はinterと電子が分かれているか。falseは同じ
        public override bool IsSupportAFOperationSetting { get { return true; } }//“AF操作設定”
        public override bool IsSupportLvQualitySetting { get { return true; } }//ライブビュー画質設定
        public override bool IsSupportPreRecSetting { get { return true; } }//プリレコグ設定関連
        public override bool IsSupportDigitalTelecon { get { return true; } }//デジタル２段エクステンダー

        public override uint MaxBracketValue { get { return 3; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2022, 1, 1, 0, 0, 0); } }

        public override int BatterySegment { get { return 3; } }

        /// <summary>
        /// Each size is width by height. The large JPEG and RAW sizes share 6000 by 4000, and the
        /// middle, small and small2 sizes keep the same 3:2 ratio (3984/2656, 2976/1984 and
        /// 2400/1600 all equal 1.5).
        /// </summary>
        public override Size LargeJpegSize { get { return new Size(6000, 4000); } } // [0][0]
        public override Size MiddleJpegSize { get { return new Size(3984, 2656); } } // [0][1]
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        public override Size SmallJpegSize { get { return new Size(2976, 1984); } } // [0][3]
        public override Size Small2JpegSize { get { return new Size(2400, 1600); } } // [0][4]
        public override Size RawSize { get { return new Size(6000, 4000); } } // [1][0]
        public override Size MiddleRawSize { get { return new Size(0, 0); } }
        public override Size SmallRawSize { get { return new Size(0, 0); } }

        public override uint IsoValueL { get { return 64; } }
        public override uint IsoValueH { get { return 160; } }
        public override uint IsoValueH1 { get { return 0; } }
        public override uint IsoValueH2 { get { return 0; } }

        public override string VolumeLabelSlot1 { get { return "SD1:"; } }
        public override string VolumeLabelSlot2 { get { return "SD2:"; } }

        /// <summary>
        /// The three-argument FromArgb makes the color fully opaque, with alpha 255.
        /// </summary>
        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0x00, 0xAA, 0x00); } }

        /// <summary>
        /// Answers from the cfn cache only and never queries the camera. An unknown name returns
        /// null, but a known name whose entry has not been filled yet returns a boxed 0, so callers
        /// can tell the two cases apart.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                // The name "expLevelInc" reads EXPOSURE_LEVEL_INCREMENTS. DownloadSpecialProperty
                // has no case for it, so the entry only gets a value through a setProperty call
                // for that ID.
                case "aspect": return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence": return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots": return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "expLevelInc": return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default: return null;
            }
        }

        /// <summary>
        /// Does a linear scan and returns the first entry with this ID that holds a value. A
        /// one-element array is unwrapped, so {2} returns the boxed int 2, while {1, 3} returns the
        /// int[] itself. An ID not listed in cfn, or one that has not been written, returns a boxed
        /// 0, which looks the same as a stored zero.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
                if (cfn[i].id == id && cfn[i].value != null) return cfn[i].value.Length == 1 ? (object)cfn[i].value[0] : cfn[i].value;
            return 0;
        }

        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
                if (cfn[i].id == id && cfn[i].value != null) return true;
            return false;
        }

        // do not touch these var.
        struct CustomFunction { public CustomFunction(CFnEx id) { this.id = id; this.access = ""; this.value = null; }
                        public CustomFunction(CFnEx id, string access) { this.id = id; this.access = access; this.value = null; }
                        public CFnEx id; public string access; public int[] value; }

        /// <summary>
        /// Holds one cache entry per custom function, 16 in all, and each instance has its own. The
        /// access string is the special-property name that setProperty puts into its change
        /// notification. Only four entries have one: the two bracketing entries, aspect and iptc.
        /// Writes to the other entries update the cache silently.
        /// </summary>
        private CameraModelK487.CustomFunction[] cfn = new CameraModelK487.CustomFunction[] {
            new CameraModelK487.CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CameraModelK487.CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CameraModelK487.CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
            new CameraModelK487.CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CameraModelK487.CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
            new CameraModelK487.CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
            new CameraModelK487.CustomFunction(CFnEx.SAFETY_SHIFT),
            new CameraModelK487.CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CameraModelK487.CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
            new CameraModelK487.CustomFunction(CFnEx.CUSTOM_CONTROLS),
            new CameraModelK487.CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CameraModelK487.CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CameraModelK487.CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CameraModelK487.CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
            new CameraModelK487.CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CameraModelK487.CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc"),
        };

        /// <summary>
        /// For custom functions the param is cast to CFnEx and the cached value is returned with no
        /// camera call; every other property ID goes to the base class.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == PropID_CustomFunctions)
            {
                CFnEx func = (CFnEx)param;
                return getCastomFuctionValue(func);
            }
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// For custom functions the param selects the cfn entry to overwrite, and the ptr/size
        /// buffer is copied into it. If the param matches no entry, nothing is stored and no
        /// notification is raised.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == PropID_CustomFunctions)
            {
                // This stays empty unless the matched entry has an access name, and that gates the
                // notification below.
                string access = string.Empty;
                CFnEx func = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == func)
                    {
                        // The array is created on the first write and whenever the size changes. The size
                        // is in bytes and each element takes four, so 8 bytes give 2 ints and 6
                        // bytes give 1, with the extra 2 bytes not copied.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4) cfn[i].value = new int[size / 4]; // long
                        // The copy reads size / 4 Int32 values from ptr, so the buffer must hold
                        // at least that many bytes. A size below 4 leaves an empty array, and
                        // getCastomFuctionValue then returns that empty array instead of 0.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "") access = cfn[i].access;
                        break;
                    }
                }
                // The event carries the access name, the byte size and the value read back through
                // getProperty. That value is therefore a boxed int for one element and an int[]
                // for more.
                if (access != string.Empty) notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
            }
            else base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// Called when the first time to use the special properly.
        /// </summary>
        /// <param name="specialProperty">name of special property</param>
        /// <returns>result. non zero is error.</returns>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            // Only the aspect, both bracketing names and iptc reach the camera. The two
            // button-swap names and any unknown name return 0 without a call, which the summary
            // above treats as success.
            switch (specialProperty)
            {
                case "aspect": return downloadSpaeicalProperty(specialProperty, PropID_CustomFunctions, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview": return /*EDSDK.EDS_ERR_INTERNAL_ERROR*/0;
                case "IsButtonSwapAFON": return /*EDSDK.EDS_ERR_INTERNAL_ERROR*/0;
                case "bracketing sequence": return downloadSpaeicalProperty(specialProperty, PropID_CustomFunctions, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots": return downloadSpaeicalProperty(specialProperty, PropID_CustomFunctions, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc": return downloadSpaeicalProperty(specialProperty, PropID_CustomFunctions, (int)CFnEx.ADD_IPTC_INFORMATION);
                default: return /*EDSDK.EDS_ERR_INTERNAL_ERROR*/0;
            }
        }

        /// <summary>
        /// Only aspect and iptc are sent to the camera, and any other name returns 0 without
        /// sending. The sent data is not stored in cfn, so getProperty keeps the previously
        /// downloaded value until the next download.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "aspect": return uploadSpecialProperty(specialProperty, PropID_CustomFunctions, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "iptc": return uploadSpecialProperty(specialProperty, PropID_CustomFunctions, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
            }
            return /*EDSDK.EDS_ERR_OK*/0;
        }

        /// <summary>
        /// Generic specialproperty downloader
        /// </summary>
        /// <param name="specialProperty"></param>
        /// <param name="propertyID"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            // Each step runs only while err is still 0, and the first nonzero EDSDK code is the
            // value returned.
            uint err = /*EDSDK.EDS_ERR_OK*/0;

            int proSize = 0;
            EDSDK.EdsDataType proType = EDSDK.EdsDataType.Unknown;

            if (err == /*EDSDK.EDS_ERR_OK*/0)
            {
                // The size is queried first so the buffer below matches what the camera will
                // write.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out proType, out proSize);
            }
            if (err == /*EDSDK.EDS_ERR_OK*/0)
            {
                IntPtr ptr = Marshal.AllocHGlobal(proSize);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, proSize, ptr);
                if (err == /*EDSDK.EDS_ERR_OK*/0)
                {
                    // setProperty copies the data into the managed cfn array and fires any
                    // notification, so the unmanaged buffer is no longer needed afterwards.
                    setProperty(propertyID, param, ptr, proSize);
                }
                // The buffer is freed whether or not the data read succeeded.
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// Passes size and data unchanged to EdsSetPropertyData on Camera and returns its code.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = /*EDSDK.EDS_ERR_OK*/0;
            if (err == /*EDSDK.EDS_ERR_OK*/0)
            {
                // The call's result is returned as is; no retry or local check follows.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
    }

}
