/*
 * Describes one camera model to the rest of the program by overriding CameraModel members. Most of
 * them return fixed capability flags, integer selectors, image sizes, ISO limits and date bounds,
 * while a small table, cfn, caches custom-function data read from the camera. Custom-function data
 * comes in through DownloadSpecialProperty, which asks EDSDK for the property's size and bytes and
 * then hands the buffer to setProperty. setProperty copies the buffer into the matching cfn entry
 * and, for entries that carry an access key, raises a special-property change with the cached
 * value. getProperty and SpecialProperty read that cache back, and any other property ID is passed
 * to the base class. UploadSpecialProperty writes aspect or iptc data straight to the camera
 * without touching the cache.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Apart from IsMirrorUp, which reads base-class state, and the custom-function members at the
    /// end, each override returns a fixed value. To change what this model reports, edit the
    /// returned constant.
    /// </summary>
    class CameraModelK518 : CameraModel
    {
        // CameraModelのオーバライドプロパティ  
        public override int TypeOfSaveTo
        {
            get { return 1; }
        }

        /// <summary>
        /// Each IsSupport override returns a constant, so its answer never depends on runtime
        /// state; callers get the same bool on every read.
        /// </summary>
        public override bool IsSupportStroboInquiry
        {
            get { return true; }
        }

        public override bool IsSupportCameraSettingLog
        {
            get { return true; }
        }

        public override bool IsSupportPZALensHistory
        {
            get { return true; }
        }

        public override bool IsSupportCCAPIUsageCount
        {
            get { return true; }
        }

        public override bool IsSupportPowerZoom
        {
            get { return true; }
        }

        public override bool IsSupportLevelDisplayWhileVideoRecording
        {
            get { return true; }
        }

        public override bool IsSupportHdrClogViewAssistSetting
        {
            get { return true; }
        }

        public override bool IsSupportCameraErrorLog
        {
            get { return true; }
        }

        public override bool IsMirrorUp {
            get {
                // True only when both conditions hold. For example, MirrorUpSetting 1 with
                // EvfOutputDevice 0 gives true, while any nonzero EvfOutputDevice gives false
                // whatever the mirror setting is, and MirrorUpSetting 0 always gives false.
                return MirrorUpSetting != 0 &&
                    EvfOutputDevice == 0;
            }
        }

        public override bool IsSupportPictureStyleAuto
        {
            get { return true; }
        }

        public override int TypeOfMovieRecSizeIcon
        {
            get { return 0;  }
        }

        public override bool IsSupportFacePriorityAESetting
        {
            get { return true; }
        }

        public override bool IsSupportMovieFullPixelSetting
        {
            get { return true; }
        }

        public override bool IsSupportEU3
        {
            get { return true; }
        }

        public override bool IsSupportClarity
        {
            get { return true; }
        }

        //EC-251 Add Start
        public override bool IsAfterEC412
        {
            get { return true; }
        }
        //EC-251 Add End

        //EC-409 Add Start
        public override bool IsAfter2025Camera
        {
            get { return true; }
        }
        //EC-409 Add End

        //EC-439 Add Start
        public override bool IsMirrorLess
        {
            get { return true; }
        }
        //EC-439 Add End

        //EC-460 Add Start
        public override bool IsAfterSTRIDE
        {
            get { return true; }
        }
        //EC-460 Add End
        
        //EC-441 add start
        public override bool IsSetMovieIcon
        {
            get { return true; }
        }
        //EC-441 add end

        //EC-562 add start
        public override bool IsLensDistDispCam
        {
            get { return true; }
        }
        //EC-562 add end

        //EC-563 add start
        public override bool IsSupportStroboSetting
        {
            get { return true; }
        }
        //EC-563 add end

        //EC-563 add start
        public override bool IsSupportStroboWirelessSetting
        {
            // Returns false even though IsSupportStroboSetting and IsSupportStroboSetting2 return
            // true, so the strobo flags are independent and each one must be set on its own.
            get { return false; }
        }
        //EC-563 add end

        //EC-633 Add Start
        public override bool IsSupportStroboPopup
        {
            get { return false; }
        }
        //EC-633 Add End

        //EC-619 add start
        public override bool IsSupportPictureStyleDescDef
        {
            get { return true; }
        }
        //EC-619 add end

        public override bool IsSupportWorldtime
        {
            get { return true; }
        }

        //EC-631 add start
        public override bool IsSupportLvMeteringModeSetting
        {
            get { return true; }
        }
        //EC-631 add end

        //EC-571 add start
        public override bool IsSupportRemoteSelfTimerShooting
        {
            get { return true; }
        }
        //EC-571 add end

        //EC-8022 add start
        public override bool IsSupportStroboSetting2
        {
            get { return true; }
        }
        //EC-8022 add end

        //EC-710 add start
        public override bool IsSupportEFS
        {
            get { return false; }
        }
        //EC-710 add end

        //EC-779 add start
        public override bool IsSupportPelneZaWebServise
        {
            get { return false; }
        }
        //EC-779 add end

        //EC-791 add start
        public override bool IsSupportGpsLogger
        {
            get { return false; }
        }
        //EC-791 add end

        //EC-770 add start
        public override bool IsSupportCanonLog
        {
            get { return true; }
        }
        //EC-770 add end
        
        public override bool IsSupportCotinusAF
        {
            get {return true;} 
        }
         
        // EC-788 add start
        public override bool IsPreviewAF
        {
            get { return true; }
        }
        // EC-788 add end

        //フォーカス矩形の中心座標
        public override Point FocusCenterPoint
        {
            get
            {
                // Returns the constant point (-1, -1) on every call instead of a position worked
                // out from focus data, so both coordinates are always negative.
                return new Point(-1, -1);
            }
        }

        /// <summary>
        /// Each TypeOf member returns a fixed integer selector rather than a bool, so a caller
        /// branches on the number itself and not on true or false.
        /// </summary>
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

        public override int TypeOfMovie4KHQMode
        {
            get { return 2; }
        }

        public override int TypeOfPictureStyleSetting
        {
            get { return 1; }
        }

        public override int TypeOfEvfAFString
        {
            get { return 1; }
        }

        public override int TypeOfViewTypeSelect
        {
            get { return 4; }
        }

        public override int TypeOfZoomRect
        {
            get { return 1; }
        }

        public override int TypeOfAEModeIcon
        {
            get { return 1; }
        }

        public override int TypeOfPictureStyleDescDefault
        {
            get { return 1; }
        }

        public override int TypeOfUserDefautPictureStyle
        {
            get { return 1; }
        }

        public override int EvfZoomStepX
        {
            // The horizontal and vertical zoom steps are separate constants (68 and 70), so code
            // that moves the zoom area must read the step for each axis rather than reuse one
            // value for both.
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

        public override int TypeOfMirrorUpSetting {
            get { return 1; }
        }

        public override int TypeOfHighLightTonePriority {
            get { return 1; }
        }

        public override int TypeOfAspectData {
            get { return 2; }
        }

        public override int TypeOfHistogram
        {
            get { return 1; }
        }

        public override int TypeOfHistogramDisp_MovieManual
        {
            get { return 1; }
        }

        public override int TypeOfMultiAspectLvImage {
            get { return 1; }
        }

        public override int TypeOfAFButtonSwapMssage
        {
            get { return 1; }
        }

        public override int TypeOfHdrSetting {
            get { return 0x00; }
        }

        public override int TypeOfEvfAFLive_String
        {
            get { return 2; }
        }

        public override int TypeOfWB_AutoKind
        {
            get { return 1; }
        }

        public override int TypeOfFocusRectLine
        {
            get { return 1; }
        }

        public override int TypeOfJpegQuality
        {
            get { return 1; }
        }

        public override int TypeOfLiveViewAF
        {
            get { return 1; }
        }

        public override int TypeOfTempWarning
        {
            get { return 3; }
        }

        public override int TypeOfMovieCropMode {
            get { return 1; }
        }

        public override int TypeOfOVFViewAssist {
            get { return 1; }
        }

        public override int TypeOfEyeDetection {
            get { return 1; }
        }

        public override int TypeOfWhiteBalanceShiftSetting {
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

        public override int TypeOfLvZoom
        {
            get { return 99; }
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

        public override bool IsSupportCustomPicture
        {
            get { return true; }
        }

        public override int TypeOfMovieRecFormatSetting
        {
            get { return 2; }
        }

        public override int TypeOfColorModeSetting
        {
            get { return 1; }
        }

        public override int TypeOfAudioSetting
        {
            get { return 1; }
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

        //EC-258 Add Start
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get { return true; }
        }
        //EC-258 Add ENd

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

        //EOS AllExpSim EC-130
        public override bool IsSupportAllExpSimOFF
        {
            get { return true; }
        }

        //EOS ローリングピッチング表示設定 EC-142
        public override bool IsSupportRollingPitchingLevel
        {
            get { return true; }
        }

        //EOS 画像クリップ設定
        public override bool IsSupportImageClipingRect
        {
            get { return true; }
        }

        //EOS サーボAF機能 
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

        // EC-212 Add Start
        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }

        public override bool IsSupportIPTC
        {
            get { return true; }
        }
        // EC-212 Add End

        // EC-213 Add Start
        public override bool IsSupportShutterType
        {
            get { return true; }
        }
        // EC-213 Add End

        // EC-184 Add Start
        public override bool IsSupportAFOperationSetting
        {
            get { return true; }
        }
        // EC-184 Add End

        // EC-214 Add Start
        public override bool IsSupportLvQualitySetting
        {
            get { return true; }
        }
        // EC-214 Add End

        // EC-168 Add Start
        public override bool IsSupportPreRecSetting
        {
            get { return true; }
        }
        // EC-168 Add End

        // EC-167 Add Start
        public override bool IsSupportDigitalTelecon
        {
            get { return true; }
        }
        // EC-167 Add End

        // CameraModelのオーバーライドプロパティ
        public override UInt32 MaxBracketValue
        {
            get { return 3; }
        }

        public override DateTime MaxDate
        {
            // MinDate and MaxDate form a lower and an upper DateTime bound; the upper bound is set
            // to 23:59:59, so it covers the whole final day.
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }

        public override DateTime MinDate
        {
            get { return new DateTime(2025, 1, 1, 0, 0, 0); }
        }

        public override int BatterySegment
        {
            get { return 4; }
        }

        public override Size LargeJpegSize
        {
            // Equal to RawSize, so the large JPEG and the RAW image share one pixel size. Large,
            // middle and Small2 have a width-to-height ratio of exactly 1.5 (6960/4640, 4800/3200,
            // 2400/1600), while the small size 3472x2320 is slightly under 1.5.
            get { return new Size(6960, 4640); }
        }

        public override Size MiddleJpegSize
        {
            get { return new Size(4800, 3200); }
        }

        public override Size Middle1JpegSize
        {
            // A zero Size is returned here and for Middle2, MiddleRaw and SmallRaw, so callers
            // reading these get a Width and Height of 0 rather than a real dimension.
            get { return new Size(0, 0); }
        }

        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }

        public override Size SmallJpegSize
        {
            get { return new Size(3472, 2320); }
        }

        public override Size Small2JpegSize
        {
            get { return new Size(2400, 1600); }
        }

        public override Size RawSize
        {
            get { return new Size(6960, 4640); }
        }

        public override Size MiddleRawSize
        {
            get { return new Size(0, 0); }
        }

        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
        }

        public override uint IsoValueL
        {
            get { return 64; }
        }

        public override uint IsoValueH
        {
            get { return 160; }
        }

        public override uint IsoValueH1
        {
            // IsoValueH1 and IsoValueH2 return 0, while IsoValueL and IsoValueH return nonzero
            // values.
            get { return 0; }
        }

        public override uint IsoValueH2
        {
            get { return 0; }
        }

        public override string VolumeLabelSlot1
        {
            // Slot 1 and slot 2 get different label strings, each ending in a colon.
            get { return "CFe:"; }
        }

        public override string VolumeLabelSlot2
        {
            get{ return "SD:"; }
        }

        public override Color colorJustFocusQuickAf
        {
            // FromArgb with three components builds a fully opaque color (alpha 255) with red 0,
            // green 170 and blue 0.
            get { return (Color)Color.FromArgb(0, 170, 0); }
        }

        // カスタム機能(CF)を管理するテーブル
        private CustomFunction[] cfn = {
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
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.ADD_IPTC_INFORMATION, "iptc"),
        };

        //カスタム機能(CF)を管理する構造体
        private struct CustomFunction
        {
            /// <summary>
            /// The entry's key; setProperty, getCastomFuctionValue and isCastomFuctionValue find an
            /// entry by comparing this field, and each ID appears once in cfn.
            /// </summary>
            public CFnEx id;  //CF番号
            /// <summary>
            /// Holds the special-property key such as "aspect"; with an empty string, storing a
            /// value for this entry raises no change notification in setProperty.
            /// </summary>
            public string access; //未対応カメラで使用! 下記メソッドの判定に使用
            /// <summary>
            /// Stays null until setProperty stores data for this entry; both lookup methods treat
            /// null as not yet loaded.
            /// </summary>
            public int[] value; //設定値
            /// <summary>
            /// Entries built with only an ID get an empty access key, so their values are cached
            /// silently.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }

            /// <summary>
            /// Use this constructor for entries whose updates must reach
            /// SpecialPropertyBindingSource; the key given here is the string raised in the change
            /// event.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }


        // Custom Functionの現在値と操作できる最大値をSpecialPropertyBindingSourceから取得する
        public override object SpecialProperty(string specialProperty)
        {
            // A key not listed returns null, while a listed key whose entry was never loaded
            // returns 0 from getCastomFuctionValue. "expLevelInc" maps to an entry built without
            // an access key, so it can be read here but setProperty never raises a change for it.
            switch (specialProperty)
            {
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

        //特定のCustom Functionの情報をカスタム機能一時保管箱cfn[]から取り出す
        //入力はCposureItem.csで定義するCFnEx　id
        private object getCastomFuctionValue(CFnEx id)
        {
            //カスタム機能の最大値を保持しているcfn[]テーブルから該当するカスタム機能の情報を取り出す
            for (int i = 0; i < cfn.Length; i++)
            {
                // Skips entries that match but hold no data. When nothing is found, the loop ends
                // and the method returns 0, the same value a caller gets for an unknown ID.
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    // A one-element array is unwrapped so callers get a boxed int. For example,
                    // stored {2} returns 2, while {1, 3, 0} returns the whole array.
                    if (cfn[i].value.Length == 1)
                    {
                        return cfn[i].value[0];
                    }
                    // Returns the cached array itself, not a copy, so a caller that changes its
                    // elements changes the cache.
                    return cfn[i].value;
                }
            }

            //カスタム機能一時保管箱に対象となるカスタム機能が無い場合    
            return 0;
        }

        //特定Customer Fuctionの最大値がすでに取り込まれているかの判定
        //指定されたIDがカスタムファンクション一時保管箱に設定されているのか
        //入力はCposureItem.csで定義するCFnEx　id
        private bool isCastomFuctionValue(CFnEx id)
        {
            //カスタム機能の最大値を保持しているcfn[]テーブルから該当するカスタム機能の情報を取り出す
            for (int i = 0; i < cfn.Length; i++)
            {
                // Uses the same match as getCastomFuctionValue, so an entry counts as present only
                // after setProperty has given it a non-null array.
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    return true;
                }
            }

            //カスタム機能一時保管箱に対象となるカスタム機能が無い場合    
            return false;
        }

        // propertyIDがカスタムファンクションで、一時保管箱に対象のカスタムファンクションが入っている場合は、一時保管箱カスタムファンクションの値を返す
        // 入っていない場合は、従来の処理を行う。
        public override object getProperty(UInt32 propertyID, int param)
        {
            // Every CFn request is answered from the cache and never from the base class. param is
            // read as the CFnEx ID, and an ID missing from cfn or not yet loaded gives 0.
            if (propertyID == EDSDK.EdsPropertyID_CFn)
            {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue(id);
            }
            // All other property IDs go to the base implementation unchanged.
            return base.getProperty(propertyID, param);
        }



        public override void setProperty(UInt32 propertyID, int param, IntPtr ptr, int size)
        {
            if (propertyID == EDSDK.EdsPropertyID_CFn)
            {
                string specialPropertyStr = string.Empty;
                // For CFn properties, param carries the custom-function ID rather than an index
                // into cfn.
                CFnEx cf = (CFnEx)param;
                //設定値をカスタム機能一時保管箱cfn[]にコピーする
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == cf)
                    {
                        // The array is sized from the first value stored and reused after that. A
                        // later call with the same size overwrites it in place; a different size
                        // gets a new array.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            cfn[i].value = new int[size / 4];
                        }
                        // size is a byte count divided by 4 to get the number of 32-bit ints. For
                        // example, size 12 copies three ints, and for size 14 the two leftover
                        // bytes are not copied.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);

                        //カスタム機能最大値がカスタム機能一時保管箱に格納された事をSpecialPropertyBindingSourceへ通達、制御箇所へ値を伝達する
                        if (cfn[i].access != "")
                        {
                            // Only entries built with an access key set specialPropertyStr, so
                            // only those entries trigger the notification below.
                            specialPropertyStr = cfn[i].access;
                        }
                        // Stops at the first match. An ID not found in cfn leaves the loop with
                        // nothing stored and no notification.
                        break;
                    }
                }
                if (specialPropertyStr != string.Empty)
                {
                    // The event value is read back through getProperty, so listeners get the
                    // unwrapped int for one-element data or the array otherwise, together with the
                    // byte size passed in.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialPropertyStr, size, getProperty(propertyID, param)));
                }
                // Returns without calling base.setProperty, so CFn data is kept only in this
                // class's cache.
                return;
            }

            // Non-CFn properties follow the base class's handling.
            base.setProperty(propertyID, param, ptr, size);
        }

        //特殊プロパティをダウンロードする
        public override UInt32 DownloadSpecialProperty(string specialProperty)
        {
            // The supported keys read CFn data from the camera. The two button-swap keys and any
            // unknown key return 0 with no camera call. "expLevelInc" has no case here, so this
            // method never loads that entry.
            switch (specialProperty)
            {
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.EdsPropertyID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview":
                    return 0;
                case "IsButtonSwapAFON":
                    return 0;
                case "bracketing sequence":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.EdsPropertyID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.EdsPropertyID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.EdsPropertyID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION);

                default:
                    return 0;
            }
        }


        //特殊プロパティをアップロードする
        public override UInt32 UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only aspect and iptc are written to the camera; every other key returns 0 without an
            // EDSDK call.
            switch (specialProperty)
            {
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDSDK.EdsPropertyID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, EDSDK.EdsPropertyID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the first EDSDK error code it meets, or EDS_ERR_OK when both the size and the
        /// data were read.
        /// </summary>
        private UInt32 downloadSpaeicalProperty(string specialProperty, UInt32 propertyID, Int32 param)
        {
            // err starts at EDS_ERR_OK, so the size query always runs; each later step runs only
            // if the step before it succeeded.
            UInt32 err = EDSDK.EDS_ERR_OK;
            Int32 size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Asks EDSDK for the property's byte size for the given param; the returned type
                // is not used afterward.
                err = EDSDK.EdsGetPropertySize(
                                        Camera,
                                        propertyID,
                                        param,
                                        out type,
                                        out size);
            }

            // EC-217 Start
            if (err == EDSDK.EDS_ERR_OK)
            {
                // AllocHGlobal takes the byte count from the size query. The buffer is released by
                // FreeHGlobal below whether or not the data read succeeds.
                IntPtr pointer = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(
                                        Camera,
                                        propertyID,
                                        param,
                                        size,
                                        pointer);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // On success the buffer goes through this class's setProperty, which copies it
                    // into cfn and may raise the change event. The pointer must stay valid until
                    // that call returns, so FreeHGlobal has to come after it.
                    setProperty(propertyID, param, pointer, size);
                }

                // Runs on both the success and the failure path of EdsGetPropertyData, so the
                // unmanaged buffer is released once in either case.
                Marshal.FreeHGlobal(pointer);
            }
            // EC-217 End

            return err;
        }

        private UInt32 uploadSpecialProperty(string specialProperty, UInt32 propertyID, Int32 param, Int32 size, object data)
        {
            UInt32 err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // data and size are passed on as the caller gave them, and cfn is not updated.
                // SpecialProperty keeps returning the last downloaded value until another download
                // stores the new one.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
    }
}
