/*
 * Describes one camera model to the rest of the program: a long set of fixed capability flags,
 * type codes, sizes and limits, plus a small cache of custom-function settings read from the
 * camera. Custom-function data arrives through setProperty, either passed in by the caller or
 * pulled by DownloadSpecialProperty through EDSDK, and is stored as an int array per function in
 * the cfn table. getProperty, SpecialProperty and the notification raised from setProperty all
 * read that same cache through getCastomFuctionValue. UploadSpecialProperty writes to the camera
 * directly and leaves the cache as it is.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EDSDKLib;
using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// Overrides from the CameraModel base class supply the per-model answers; most members return
    /// constants, and only the custom-function members keep state.
    /// </summary>
    class CameraModelK543 : CameraModel
    {
        #region プロパティ

        /// <summary>
        /// Sixteen custom functions are cached. Only the four entries given an access name
        /// (bracketing sequence, number of bracketed shots, aspect, iptc) raise a special-property
        /// notification when their data arrives. A function id missing from this table is accepted
        /// by setProperty but not stored, and reads back as 0.
        /// </summary>
        private CustomFunction[] cfn ={
                                          new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
                                          new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
                                          new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
                                          new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
                                          new CustomFunction(CFnEx.BRACKETING_SEQUENCE,"bracketing sequence"),
                                          new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS,"number of bracketed shots"),                        
                                          new CustomFunction(CFnEx.SAFETY_SHIFT),
                                          new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
                                          new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
                                          new CustomFunction(CFnEx.CUSTOM_CONTROLS),
                                          new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
                                          new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
                                          new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
                                          new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,"aspect"),
                                          new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
                                          new CustomFunction(CFnEx.ADD_IPTC_INFORMATION,"iptc")
                                      };

        /// <summary>
        /// Because this is a struct held in an array, code updates entries through this.cfn[i]
        /// directly; copying an entry into a local and changing it would change only the copy.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;    // ケプト機能ID
            /// <summary>
            /// An empty string means no notification is raised for this function.
            /// </summary>
            public string access;  // アクセスフラグ名称
            /// <summary>
            /// Stays null until the first payload arrives; afterwards it holds one int per four
            /// payload bytes.
            /// </summary>
            public int[] value;    // observeDataの代入先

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

        }

        //  特殊プロパティ：アスペクト比関連。
        public override object SpecialProperty(string specialProperty)
        {
            // Unknown names give null, while known names whose data has not yet arrived give 0
            // from getCastomFuctionValue. "expLevelInc" can be read here, but its table entry has
            // no access name, so changes to it raise no notification.
            switch (specialProperty)
            {
                case "aspect": return this.getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence": return this.getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots": return this.getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "expLevelInc": return this.getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default: return null;
            }

        }

        public override bool IsSupportStroboInquiry
        {
            get { return true; }
        }

        public override bool IsSupportCameraErrorLog
        {
            get { return true; }
        }

        public override bool IsSupportCCAPIUsageCount
        {
            get { return true; }
        }

        public override bool IsSupportCameraSettingLog
        {
            get { return true; }
        }

        /// <summary>
        /// True only when a mirror-up setting is active and the EVF output device value is 0; any
        /// other output device reports no mirror-up even with the setting on.
        /// </summary>
        public override bool IsMirrorUp { get { return ((this.MirrorUpSetting != 0) && (this.EvfOutputDevice == 0)); } }

        public override bool IsSupportPictureStyleAuto { get { return true; } }
        public override bool IsSupportEU3 { get { return true; } }
        public override bool IsSupportClarity { get { return true; } }
        public override bool IsAfterEC412 { get { return true; } }
        public override int TypeOfMovie4KHQMode { get { return 2; } }
        public override bool IsAfter2025Camera { get { return true; } }
        public override int TypeOfMovieRecSizeIcon { get { return 0; } }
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
        public override bool IsSupportRemoteSelfTimerShooting{ get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return false; } }
        public override bool IsSupportPelneZaWebServise { get { return false; } }
        public override bool IsSupportGpsLogger { get { return false; } }
        public override bool IsSupportCanonLog { get { return true; } }
        public override bool IsSupportCotinusAF { get { return true; } }
        public override bool IsPreviewAF { get { return true; } }

        // FocusCenterPoint：測距中心矩形の座標取得用位置
        public override Point FocusCenterPoint { get { return new Point(-1, -1); } }

        // typeOfWFT
        public override int TypeOfWFT { get { return 5; } }

        // typeOfRelease：レリーズコール
        public override int TypeOfRelease { get { return 2; } }

        // typeOfMovieControl：ムービー撮影開始
        public override int TypeOfMovieControl { get { return 2; } }    // MODELVER_2

        // typeOfMovieParam：ムービー制約
        public override int TypeOfMovieParam { get { return 1; } }

        // typeOfMovieFrame：ムービー記録画素数 <- Clarity対応以前の機種
        public override int TypeOfMovieFrame { get { return 1; } }

        // typeOfEvfAFString：AF動画エラー時のテキスト表示
        public override int TypeOfEvfAFString { get { return 1; } } // 文字列配列に変更

        //typeOfViewTypeSelect : LV Display change
        public override int TypeOfViewTypeSelect { get { return 4; } } // LV Display change of switching msg

        //typeOfZoomRect : LV Zoom change
        public override int TypeOfZoomRect { get { return 1; } } // LV Zoom change of switching msg

        // typeOfAEModeIcon : AEモードアイコン
        public override int TypeOfAEModeIcon { get { return 1; } } // 種類違い

        // typeOfPictureStyleDescDefault : ピクチャースタイル詳細
        public override int TypeOfPictureStyleDescDefault { get { return 1; } } // XENIA以前

        // typeOfUserDefautPictureStyle: マイピクチャースタイル
        public override int TypeOfUserDefautPictureStyle { get { return 1; } } // ユーザーBがUで固定されない機種

        // EVFストリーミングのステップ値
        public override int EvfZoomStepX { get { return 68; } }
        public override int EvfZoomStepY { get { return 70; } }

        public override bool IsSupportPZALensHistory { get { return true; } }
        public override bool IsSupportHdrClogViewAssistSetting { get { return true; } }
        public override bool IsSupportPowerZoom { get { return true; } }
        public override bool IsSupportLevelDisplayWhileVideoRecording { get { return true; } }
        public override bool IsSupportDirectTransder { get { return false; } }
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }
        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
        public override int TypeOfCopyright { get { return 2; } }   // ImageAutherを使用
        public override int TypeOfAFSelectFocusArea { get { return 1; } }
        public override int TypeOfMirrorUpSetting { get { return 1; } }   // UPDATED_COMMAND_LIST表記
        public override int TypeOfHighLightTonePriority { get { return 1; } }
        public override int TypeOfAspectData { get { return 2; } }
        public override int TypeOfHistogram { get { return 1; } }   // ヒストグラム色変更無し
        public override int TypeOfHistogramDisp_MovieManual { get { return 1; } }   // 1.1M対応以前
        public override int TypeOfMultiAspectLvImage { get { return 1; } }   // マルチアスペクト対応以前
        public override int TypeOfAFButtonSwapMssage { get { return 1; } }  // 1.3対応前の機種
        public override int TypeOfHdrSetting { get { return 0; } }  // 対応なし
        public override int TypeOfEvfAFLive_String { get { return 2; } }
        public override int TypeOfWB_AutoKind { get { return 1; } } // 除外対象
        public override int TypeOfFocusRectLine { get { return 1; } } // 変更なし（古い）
        public override int TypeOfSaveTo { get { return 1; } }  // 対応なし
        public override int TypeOfPictureStyleSetting { get { return 1; } } // 古い
        public override int TypeOfJpegQuality { get { return 1; } } // 古い
        public override int TypeOfLiveViewAF { get { return 1; } } // 古い
        public override int TypeOfTempWarning { get { return 3; } } // 古い
        public override int TypeOfMovieCropMode { get { return 1; } } // エントリー以外
        public override int TypeOfOVFViewAssist { get { return 1; } } // 対応なし
        public override int TypeOfEyeDetection { get { return 1; } } // 版違い
        public override int TypeOfWhiteBalanceShiftSetting { get { return 1; } } // WB補正変更無し
        public override int TypeOfLvZoom { get { return 99; } }  ///26ex対応確認済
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
        public override int TypeOfMovieRecFormatSetting { get { return 2; } }
        public override int TypeOfAudioSetting { get { return 1; } }
        public override bool IsSupportCustomPicture { get { return true; } }
        public override bool IsSupportFacePriorityAESetting { get { return true; } }
        public override bool IsSupportMovieFullPixelSetting { get { return false; } }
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
        public override bool IsSupportMovieServoAF { get { return true; } }
        public override bool IsSupportAttenuator { get { return true; } }
        public override bool IsSupportMultiTvAF { get { return true; } }
        public override bool IsSupportPSEdit { get { return false; } }
        public override bool IsSupportCameraSupportCheck { get { return true; } }
        public override bool IsSupportBulbTimer { get { return true; } }
        public override bool IsSupportIPTC { get { return false; } }
        public override bool IsSupportShutterType { get { return true; } }
        public override bool IsSupportAFOperationSetting { get { return true; } }
        public override bool IsSupportLvQualitySetting { get { return true; } }
        public override bool IsSupportPreRecSetting { get { return true; } }
        public override bool IsSupportCinemaViewSetting { get { return true; } }
        public override bool IsSupportDigitalTelecon { get { return true; } }
        public override uint MaxBracketValue { get { return 3; } }
        /// <summary>
        /// MinDate and MaxDate bound the date and time values accepted for this model; each is
        /// built anew on every read.
        /// </summary>
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2026, 1, 1, 0, 0, 0); } }
        public override int BatterySegment { get { return 3; } }
        /// <summary>
        /// Every nonzero JPEG and RAW size here keeps a 3:2 ratio, for example 3984 / 2656 = 1.5
        /// and 2400 / 1600 = 1.5; the entries given as 0 by 0 report no pixel dimensions.
        /// </summary>
        public override Size LargeJpegSize { get { return new Size(6000, 4000); } }
        public override Size MiddleJpegSize { get { return new Size(3984, 2656); } }
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        public override Size SmallJpegSize { get { return new Size(2976, 1984); } }
        public override Size Small2JpegSize { get { return new Size(2400, 1600); } }
        public override Size RawSize { get { return new Size(6000, 4000); } }
        public override Size MiddleRawSize { get { return new Size(0, 0); } }
        public override Size SmallRawSize { get { return new Size(0, 0); } }
        /// <summary>
        /// ISO limits are returned as raw camera codes without conversion; the H1 and H2 codes are
        /// 0, unlike L and H.
        /// </summary>
        public override uint IsoValueL { get { return 0x40; } }
        public override uint IsoValueH { get { return 0xA0; } }
        public override uint IsoValueH1 { get { return 0x00; } }
        public override uint IsoValueH2 { get { return 0x00; } }
        /// <summary>
        /// Slot labels are fixed strings ending in a colon, one for each of the two card slots.
        /// </summary>
        public override string VolumeLabelSlot1 { get { return "SD1:"; } }
        public override string VolumeLabelSlot2 { get { return "SD2:"; } }
        /// <summary>
        /// The three-argument FromArgb gives a fully opaque colour with red and blue at zero.
        /// </summary>
        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0x00, 0xAA, 0x00); } }
        public override int TypeOfColorModeSetting { get { return 1; } } //色空間気管の追加設定無し。
        #endregion

        #region メソッド

        /// <summary>
        /// Scans the table in order and returns the first entry with this id that has data. A
        /// one-element payload comes back as a boxed int; anything else, including an empty payload
        /// from fewer than four bytes, comes back as the cached int array itself, not a copy. For
        /// example, an 8-byte payload gives int[2] and a 4-byte one gives its single int. No entry,
        /// or no data yet, returns 0, which a caller cannot tell apart from a received value of 0.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < this.cfn.Length; i++)
            {
                if (this.cfn[i].id == id && this.cfn[i].value != null)
                {
                    if (this.cfn[i].value.Length == 1)
                    {
                        return this.cfn[i].value[0];
                    }
                    else
                    {
                        return this.cfn[i].value;
                    }

                }
            }
            return 0;
        }

        /// <summary>
        /// Same search as getCastomFuctionValue, but it only reports whether data has arrived, so
        /// it separates "not yet received" from a stored 0.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < this.cfn.Length; i++)
            {
                if (this.cfn[i].id == id && this.cfn[i].value != null)
                {
                    return true;
                }
            }
            return false;
        }

        // setGetプロパティ取得処理：デフォルト
        public override object getProperty(uint propertyID, int param)
        {
            // For custom functions, param is the function id, so the answer comes from the local
            // cache instead of the base class; every other property id goes to the base.
            if (propertyID == EDSDK.PropID_CFn)
            {
                CFnEx function = (CFnEx)param;
                return this.getCastomFuctionValue(function);
            }
            return base.getProperty(propertyID, param);
        }

        // setGetプロパティ設定処理：デフォルト
        public override void setProperty(uint propertyID, int param, System.IntPtr ptr, int size)
        {

            // Custom-function data is handled entirely here and never reaches base.setProperty,
            // even when the id is not in the table.
            if (propertyID == EDSDK.PropID_CFn) // PropID_CFn
            {
                string accessFlag = String.Empty;
                CFnEx function = (CFnEx)param;
                // Only the first table entry with a matching id is updated, because of the break
                // below.
                for (int i = 0; i < this.cfn.Length; i++)
                {
                    if (this.cfn[i].id == function)
                    {
                        // Payload length is counted in whole ints by integer division: a size of
                        // 10 gives 2 ints, and the last 2 bytes are not copied.
                        if (this.cfn[i].value == null || this.cfn[i].value.Length != size / 4)
                        {
                            // The buffer is made on first receipt and again whenever the payload
                            // size changes; otherwise later data is copied into this array.
                            this.cfn[i].value = new int[size / 4];
                        }

                        // The bytes are copied out of ptr into managed memory, so the caller may
                        // free its unmanaged buffer as soon as this returns, as
                        // downloadSpaeicalProperty does.
                        Marshal.Copy(ptr, this.cfn[i].value, 0, size / 4);

                        if (this.cfn[i].access != "")
                        {
                            accessFlag = this.cfn[i].access;
                        }
                        break;
                    }
                }
                if (accessFlag != string.Empty)
                {
                    // The event carries the access name, the raw byte size and the value read back
                    // through getProperty, so listeners get a boxed int for one-int payloads and
                    // the int array otherwise.
                    this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(accessFlag, size, this.getProperty(propertyID, param)));
                }
                return;
            }

            // 基底クラスの SetProperty 処理
            base.setProperty(propertyID, param, ptr, size);
        }

        // 特殊プロパティ：デフォルト
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            // Names handled here fetch the current custom-function data from the camera and,
            // through setProperty, refresh the cache and raise the matching notification. The two
            // button-swap names and any unknown name return 0 at once without contacting the
            // camera; "expLevelInc" cannot be downloaded through this method.
            switch (specialProperty)
            {
                case "aspect": return this.downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview": return 0; // 無効にする
                case "IsButtonSwapAFON": return 0; // 無効にする
                case "bracketing sequence": return this.downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots": return this.downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc": return this.downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION);
                default: return 0;
            }
        }
        // 特殊プロパティ：デフォルト
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only the aspect and iptc functions can be written. The data goes straight to the
            // camera, and this method does not touch the local cache, so SpecialProperty keeps
            // returning the old value until new data comes in through setProperty.
            switch (specialProperty)
            {
                case "aspect": return this.uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "iptc": return this.uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
                default: return 0;
            }
        }

        /// <summary>
        /// err starts at 0, so the first check passes because EDS_ERR_OK is 0 in EDSDK; after that,
        /// each step runs only if the one before it succeeded. The size query sets the buffer
        /// length, and the returned code is the first EDSDK error met, or OK.
        /// </summary>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = 0;
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            int dataSize = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out dataType, out dataSize);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The buffer is allocated with the exact size the camera reported, so the size
                // passed to setProperty matches what EdsGetPropertyData filled.
                IntPtr buf = Marshal.AllocHGlobal(dataSize);
                err = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, dataSize, buf);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    this.setProperty(propertyID, param, buf, dataSize);
                }
                Marshal.FreeHGlobal(buf);
            }
            return err;
        }

        /// <summary>
        /// The caller supplies both size and data; they are passed to EdsSetPropertyData unchanged,
        /// and its error code is returned. The specialProperty name plays no part beyond the
        /// caller's choice of this call.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
        #endregion
    }
}
