/*
 * Describes one camera model to the rest of the program: mostly fixed capability flags, type
 * codes, image sizes and limits, plus a small local cache of custom function values read from the
 * camera through EDSDK. DownloadSpecialProperty asks the camera for a property's size, fetches its
 * bytes into an unmanaged buffer and passes them to setProperty. setProperty copies them as ints
 * into the matching cache slot and, when that slot has an access key, raises a
 * special-property-changed notification. Custom function reads through getProperty or
 * SpecialProperty answer only from that cache, so they are meaningful only after a download.
 * Uploads write straight to the camera and leave the cache untouched.
 */
using EDSDKLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
    class CameraModelK480 : CameraModel
    {
        /// <summary>
        /// One cache slot per custom function. access is the special-property key reported when the
        /// slot changes, and an empty key means no notification. value stays null until setProperty
        /// first writes it.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;

            /// <summary>
            /// Builds a slot with an empty access key, so setProperty stores its values but never
            /// raises a change notification for it.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            /// <summary>
            /// Builds a slot with an access key, which setProperty passes to
            /// notifySpecialPropertyChanged whenever the slot is written.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }

        /// <summary>
        /// Lookup table for every custom function this model caches, searched linearly by id. The
        /// access strings here must match the keys used in DownloadSpecialProperty and
        /// UploadSpecialProperty, or a download stores the value without any notification. Ids not
        /// listed here are silently ignored by setProperty.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]
        {
              new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),  // 露出段数
              new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),// ISO感度段数
              new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),// ISO感度範囲
              new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL), // ブラケット撮影後の自動解除
              new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"), // ブラケットシーケンス順
              new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"), // ブラケット撮影のコマ数
              new CustomFunction(CFnEx.SAFETY_SHIFT),   // 安全側へのシフト
              new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),// ファインダー内表示の警告
              new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),// ライブビュー撮影エリア表示
              new CustomFunction(CFnEx.CUSTOM_CONTROLS),    // カスタムコントロール
              new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV), // 【Tv/AvÅ】時のダイヤルの回転方向
              new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),// マルチ機能ロック
              new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA), // オリジナル判定データを付加
              new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"), // アスペクト比情報を記録
              new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION) // 削除時のデフォルトで選択
            ,new CustomFunction(CFnEx.ADD_IPTC_INFORMATION,"iptc"),
         
    };
        /// <summary>
        /// These members return constants for this model and do not query the camera; IsMirrorUp is
        /// the exception because it reads current state.
        /// </summary>
        public override bool IsSupportCameraErrorLog { get { return true; } }
        /// <summary>
        /// True only when MirrorUpSetting is nonzero and EvfOutputDevice is 0; for example, a
        /// setting of 1 with EvfOutputDevice 2 gives false.
        /// </summary>
        public override bool IsMirrorUp { get { return (MirrorUpSetting != 0 && EvfOutputDevice == 0); } }
        public override bool IsSupportPictureStyleAuto { get { return true; } }
        public override bool IsSupportEU3 { get { return true; } }
        public override bool IsSupportClarity { get { return true; } }
        public override bool IsAfterEC412 { get { return true; } }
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
        public override bool IsSupportEFS { get { return false; } }
        public override bool IsSupportPelneZaWebServise { get { return false; } }
        public override bool IsSupportGpsLogger { get { return false; } }
        public override bool IsSupportSelnevelLog { get { return false; } }
        public override bool IsSupportCotinusAF { get { return true; } }
        public override bool IsPreviewAF { get { return true; } }
        public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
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
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }
        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfAFSelectFocusArea { get { return 1; } }
        public override int TypeOfMirrorUpSetting { get { return 1; } }
        public override int TypeOfHighLightTonePriority { get { return 1; } }
        public override int TypeOfAspectData { get { return 1; } }
        public override int TypeOfHistogram { get { return 1; } }
        public override int TypeOfHistogramDisp_MovieManual { get { return 1; } }
        public override int TypeOfMultiAspectLvImage { get { return 1; } }
        public override int TypeOfAFButtonSwapMssage { get { return 1; } }
        public override int TypeOfHdrSetting { get { return 0; } }
        public override int TypeOfEvfAFLive_String { get { return 2; } }
        public override int TypeOfWB_AutoKind { get { return 1; } }
        public override int TypeOfFocusRectLine { get { return 1; } }
        public override int TypeOfOVFViewAssist { get { return 1; } }
        public override int TypeOfTempWarning { get { return 3; } }
        public override int TypeOfMovie4KHQMode { get { return 2; } }
        public override int TypeOfMovieCropMode { get { return 0; } }
        public override int TypeOfWhiteBalanceShiftSetting { get { return 1; } }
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
        public override bool IsSupportPersonalFunction { get { return false; } }
        public override bool IsSupportLiveView { get { return true; } }
        public override bool IsSupportLensAdjust { get { return true; } }
        public override bool IsSupportFirmwareVersion { get { return true; } }
        public override bool IsSupportTransferCaption { get { return false; } }
        public override bool IsSupportAEB { get { return true; } }
        public override bool IsSupportAEBType { get { return true; } }
        public override bool IsSupportAfExecuteMode { get { return true; } }
        public override bool IsSupportMirrorUpSetting { get { return true; } }
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        public override bool IsSupportPartialDownloadEx
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
        public override bool IsSupportSyncEndLiveView { get { return true; } }
        public override bool IsSupportRating { get { return true; } }
        public override bool IsSupportDispInfo { get { return true; } }
        public override bool IsSupportAudioLevel { get { return true; } }
        public override bool IsSupportHDRSetting { get { return true; } }
        public override bool IsSupportFocusBKTSetting { get { return true; } }
        public override bool IsSupportAllExpSimOFF { get { return true; } }
        public override bool IsSupportRollingPitchingLevel
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportImageClipingRect { get { return true; } }
        public override bool IsSupportMovieServoAF { get { return true; } }
        public override bool IsSupportAttenuator { get { return true; } }
        public override bool IsSupportMultiTvAF { get { return true; } }
        public override bool IsSupportPSEdit { get { return false; } }
        public override bool IsSupportCameraSupportCheck { get { return true; } }
        public override bool IsSupportBulbTimer { get { return false; } }

        public override bool IsSupportIPTC { get { return false; } }
        public override bool IsSupportMovieHFRSetting
        {
            get
            {
                return true;
            }
        }
        public override bool IsSupportShutterType { get { return true; } }

        public override bool IsSupportAFOperationSetting { get { return true; } }
        public override bool IsSupportLvQualitySetting { get { return true; } }
        public override bool IsSupportDigitalTelecon { get { return true; } }

        public override uint MaxBracketValue { get { return 3; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2022, 1, 1, 0, 0, 0); } }
        public override int BatterySegment { get { return 3; } }
        /// <summary>
        /// The large JPEG size is the same as RawSize, 6000 by 4000.
        /// </summary>
        public override Size LargeJpegSize { get { return new Size(6000, 4000); } }
        public override Size MiddleJpegSize { get { return new Size(3984, 2656); } }
        /// <summary>
        /// Middle1, Middle2 and SmallRaw return an empty Size, with width and height both 0.
        /// </summary>
        public override Size Middle1JpegSize { get { return new Size(); } }
        public override Size Middle2JpegSize { get { return new Size(); } }
        public override Size SmallJpegSize { get { return new Size(2976, 1984); } }
        public override Size Small2JpegSize { get { return new Size(2400, 1600); } }
        public override Size RawSize { get { return new Size(6000, 4000); } }
        public override Size SmallRawSize { get { return new Size(); } }

        public override uint IsoValueL { get { return 64; } }
        public override uint IsoValueH { get { return 144; } }
        public override uint IsoValueH1 { get { return 0; } }
        public override uint IsoValueH2 { get { return 0; } }

        /// <summary>
        /// Fixed labels for the first and second card slot.
        /// </summary>
        public override string VolumeLabelSlot1 { get { return "SD1:"; } }
        public override string VolumeLabelSlot2 { get { return "SD2:"; } }

        public override int DefaultFocusIncrement { get { return 7; } }

        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }


        /// <summary>
        /// Answers from the local cache only. An unknown key returns null, while a known key whose
        /// slot was never written returns a boxed 0. For example, asking for "aspect" before any
        /// download gives 0, not null.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    {
                        return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                    }
                case "bracketing sequence":
                    {
                        return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                    }
                // EXPOSURE_LEVEL_INCREMENTS has no access key and no download case here, so this
                // key reports cached data only if setProperty was called for that id by other
                // code.
                case "expLevelInc":
                    {
                        return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                    }
                default:
                    {
                        return null;
                    }
            }

        }

        /// <summary>
        /// Scans the whole table for the id and returns the first matching slot that has a value.
        /// The result is the value itself, not a copy.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id)
                {
                    if (cfn[i].value != null)
                    {
                        // A one-int value is returned unwrapped as a boxed int, so callers get an
                        // int for 4-byte properties and an int[] for longer ones. A zero-length
                        // value returns an empty array.
                        if (cfn[i].value.Length == 1)
                            return cfn[i].value[0];
                        return cfn[i].value;
                    }
                }
            }
            // Reached when the id is not in the table or its slot is still null. The caller cannot
            // tell this 0 apart from a stored value of 0.
            return 0;
        }



        /// <summary>
        /// Reports whether any slot with this id has been written by setProperty.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id)
                {
                    if (cfn[i].value != null)
                        return true;
                }
            }
            return false;
        }



        /// <summary>
        /// For custom functions the param carries the CFnEx id, and the answer comes from the cache
        /// rather than the camera. Other properties go to the base model.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDK.PropID_CustomFunction)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            else
                return base.getProperty(propertyID, param);
        }


        /// <summary>
        /// For custom functions, stores size bytes from ptr into the matching slot and notifies
        /// listeners if the slot has an access key. The caller keeps ownership of ptr, because the
        /// data is copied into a managed array before this returns.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.PropID_CustomFunction)
            {
                string access = string.Empty;
                CFnEx id = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == id)
                    {
                        // The buffer is allocated on the first write and whenever the size changes.
                        // It holds size / 4 ints; for example, 8 bytes give 2 ints.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                            cfn[i].value = new int[size / 4];
                        // Copies size / 4 ints, so trailing bytes are dropped when size is not a
                        // multiple of 4. For example, 6 bytes copy 1 int.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "")
                        {
                            access = cfn[i].access;
                        }
                        // Only the first slot with this id is updated; the table holds each id
                        // once.
                        break;
                    }
                }
                if (access != string.Empty)
                {
                    // The value is read back through getProperty after the copy, so listeners get
                    // the new value in the same unwrapped form that SpecialProperty returns. The
                    // size passed is the raw byte count.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                // Non-custom-function properties keep the base model's handling unchanged.
                base.setProperty(propertyID, param, ptr, size);
            }
        }

        /// <summary>
        /// Maps a special-property key to its custom function id and reads it from the camera into
        /// the cache. Returns the EDSDK error code, where 0 means success.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "aspect":
                    {
                        return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                    }
                // The two button-swap keys return 0 without contacting the camera.
                case "IsButtonSwapDepthOfFieldPreview":
                    {
                        return 0;
                    }
                case "IsButtonSwapAFON":
                    {
                        return 0;
                    }
                case "bracketing sequence":
                    {
                        return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CustomFunction, (int)CFnEx.BRACKETING_SEQUENCE);
                    }
                case "number of bracketed shots":
                    {
                        return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CustomFunction, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                    }
                case "iptc":
                    {
                        return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CustomFunction, (int)CFnEx.ADD_IPTC_INFORMATION);
                    }
                // Unknown keys return 0, the same value as a successful download, without touching
                // the camera or the cache.
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Writes a special property to the camera for the aspect and iptc keys only. Every other
        /// key returns 0 and sends nothing.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "aspect":
                    {
                        // The cache is not updated here; SpecialProperty keeps returning the old
                        // value until the key is downloaded again.
                        return uploadSpecialProperty(specialProperty, EDSDK.PropID_CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                    }
                case "iptc":
                    {
                        return uploadSpecialProperty(specialProperty, EDSDK.PropID_CustomFunction, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Performs the two-step EDSDK read of size then data. Each step runs only if the previous
        /// one returned 0, and the first nonzero error code is returned.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = 0;//No Error
            int size = 0;
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;

            /* 情報の取得 */
            if (err == 0)
            {
                // The reported size decides both the buffer length and how many ints setProperty
                // stores.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out size);
            }

            if (err == 0)
            {
                // Unmanaged buffer sized from the query, since EdsGetPropertyData writes raw bytes
                // into a pointer.
                IntPtr dataInfo = Marshal.AllocHGlobal(size);

                /* 情報の取得 */
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, dataInfo);
                if (err == 0)
                {
                    // Goes through the virtual setProperty, so the bytes reach the custom-function
                    // branch that caches them and may raise a notification. The call is skipped
                    // when the data read fails.
                    setProperty(propertyID, param, dataInfo, size);
                }
                // The buffer is freed whether or not the data read succeeded. Freeing it here is
                // possible because setProperty has already copied its contents.
                Marshal.FreeHGlobal(dataInfo);
            }
            return err;
        }

        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = 0;//No Error

            if (err == 0)
            {
                // Passes the caller's object and size to the EDSDK setter unchanged. The error
                // code is returned directly, with 0 meaning success.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }

            return err;
        }

    }
}
