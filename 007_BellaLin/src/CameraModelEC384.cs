/*
 * Describes one camera model to the rest of the program: mostly fixed capability flags, type
 * codes, image sizes and ISO codes, plus a small cache of custom function (CFn) values. Custom
 * function data comes from the camera through DownloadSpecialProperty, which asks EDSDK for the
 * size and bytes of one CFn entry and hands them to setProperty. setProperty copies the bytes into
 * the matching cfn slot and, for slots that carry a name, raises a special-property change event.
 * getProperty, SpecialProperty and IsMirrorUp read that cache back without contacting the camera,
 * so each one reads 0 until its entry has been downloaded. UploadSpecialProperty writes to the
 * camera but leaves the cache unchanged.
 */
using EDSDKLib;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin {
    class CameraModelEC384 : CameraModel {

        /// <summary>
        /// One cache slot. id selects the CFn parameter, access is the special-property name
        /// announced when the slot changes (empty means no event), and value holds the ints copied
        /// from the camera. value is null until the first setProperty for that id.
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
            public CustomFunction(CFnEx id, string access )
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }

        };
        /// <summary>
        /// Only ids listed here can be cached; setProperty for any other CFn id copies nothing and
        /// raises no event. Only the highlight tone priority and mirror lockup slots carry a name,
        /// so they are the only ones that notify listeners.
        /// </summary>
        CustomFunction[] cfn = {
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY,           "highlight tone priority"),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.MIRROR_LOCKUP,                     "mirrorup"),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
            new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
            new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
        };
        /// <summary>
        /// Scans cfn for the first slot with this id that already holds data. A one-int slot is
        /// returned as a boxed int; a longer slot is returned as the int[] itself. For example, a
        /// 4-byte download yields 1 int and an 8-byte download yields int[2].
        /// </summary>
        private object getCastomFuctionValue( CFnEx id ) {
            for( int i = 0; i < cfn.Length; i++ ) {
                if( cfn[i].id == id && cfn[i].value != null ) {
                    if( cfn[i].value.Length == 1 ) {
                        return cfn[i].value[0];
                    } else {
                        return cfn[i].value;
                    }
                }
            }
            // Reached both for an id that is not in cfn and for one not yet downloaded, so callers
            // cannot tell either case from a stored 0; isCastomFuctionValue separates them.
            return 0;
        }

        /// <summary>
        /// True only after setProperty has stored data for this id; false for ids absent from cfn.
        /// </summary>
        private bool isCastomFuctionValue( CFnEx id )
        {
            for( int i = 0; i < cfn.Length; i++ ) {
                if( cfn[i].id == id && cfn[i].value != null ) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// CFn requests are answered from the local cache, with param reinterpreted as a CFnEx id;
        /// no SDK call is made. Every other property goes to the base class.
        /// </summary>
        public override object getProperty( uint propertyID, int param )
        {
            if ( propertyID == EDSDK.PropID_CFn ) {
                CFnEx id = (CFnEx)param;
                return getCastomFuctionValue( id );
            } else {
                return base.getProperty( propertyID, param );
            }
        }

        /// <summary>
        /// For CFn, ptr must point to at least size bytes of ints. The slot is filled first and the
        /// event raised afterwards, so the value sent with the event is the new one.
        /// </summary>
        public override void setProperty( uint propertyID, int param, IntPtr ptr, int size )
        {
            if ( propertyID == EDSDK.PropID_CFn ) {
                string nofitysp = String.Empty;
                CFnEx id = (CFnEx)param;
                for( int i = 0; i < cfn.Length; i++ ) {
                    if( cfn[i].id == id ) {
                        // The array is replaced only when the int count changes, so a later buffer
                        // of the same size overwrites the existing array in place. size / 4 drops
                        // any trailing bytes, e.g. 6 bytes copy 1 int.
                        if( cfn[i].value == null || cfn[i].value.Length != size / sizeof( int ) ) {
                            cfn[i].value = new int[size / sizeof( int )];
                        }
                        Marshal.Copy( ptr, cfn[i].value, 0, size / sizeof( int ) );
                        // Slots with an empty access name are updated silently.
                        if( cfn[i].access != "" ) {
                            nofitysp = cfn[i].access;
                        }
                        // Stops at the first slot with this id; later duplicates would never be
                        // filled.
                        break;
                    }
                }
                // The event carries the byte size rather than the int count, and its value is read
                // back through getProperty, which takes the CFn branch and returns the just-copied
                // data.
                if( nofitysp != String.Empty ) {
                    notifySpecialPropertyChanged( new SpecialPropertyChangedEventArgs( nofitysp, size, getProperty( propertyID, param ) ) );
                }
            } else {
                base.setProperty( propertyID, param, ptr, size );
            }
        }

        /// <summary>
        /// Only "mirrorup" and "highlight tone priority" are fetched from the camera. Any other
        /// name returns EDS_ERR_OK without an SDK call, so a success code does not mean data was
        /// read.
        /// </summary>
        public override uint DownloadSpecialProperty( string specialProperty )
        {

            switch( specialProperty ) {
                case "mirrorup":
                    return downloadSpaeicalProperty( specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP );
                case "highlight tone priority":
                    return downloadSpaeicalProperty( specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY );
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        /// <summary>
        /// Answers named settings for callers. Two names return fixed values, two read the cache,
        /// and unknown names return null, unlike getCastomFuctionValue, which falls back to 0.
        /// </summary>
        public override object SpecialProperty( string specialProperty )
        {
            switch( specialProperty ) {
                // EOS447対応 ライブビュー中に？？がキャンセルが掛かるため強制的にON
                case "Live view exposure simulation":
                    return 1;
                case "aspect":
                    return 0;
                case "highlight tone priority":
                    // Reads the cache only, so this is 0 until "highlight tone priority" has been
                    // downloaded.
                    return getCastomFuctionValue( CFnEx.HIGHLIGHT_TONE_PRIORITY );
                case "expLevelInc":
                   return getCastomFuctionValue( CFnEx.EXPOSURE_LEVEL_INCREMENTS );
                default:
                    return null;
            }
        }

        /// <summary>
        /// err starts as EDS_ERR_OK, so the check always passes and the data goes straight to
        /// EdsSetPropertyData. The cfn cache is not updated; getProperty keeps returning the old
        /// value until the entry is downloaded again.
        /// </summary>
        private uint uploadSpaeicalProperty( string specialProperty, uint propertyID, int param, int size, object data )
        {
            uint err = EDSDK.EDS_ERR_OK;

            // set the property
            if ( err == EDSDK.EDS_ERR_OK ) {
                err = EDSDK.EdsSetPropertyData( Camera, propertyID, param, size, data );
            }

            return err;
        }
        /// <summary>
        /// Only "mirrorup" is sent to the camera; every other name reports EDS_ERR_OK without any
        /// SDK call.
        /// </summary>
        public override uint UploadSpecialProperty( string specialProperty, int size, object data )
        {
            switch( specialProperty ) {
                case "mirrorup":
                    return uploadSpaeicalProperty( specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data );
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        #region 共通格納場所変更対応
        /// <summary>
        /// Two-step SDK read: query the size and type, then fetch exactly that many bytes into
        /// native memory. The bytes are passed to setProperty, which updates the cache and may
        /// raise the change event. Returns the first SDK error met, or EDS_ERR_OK.
        /// </summary>
        private uint downloadSpaeicalProperty(String specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;

            // get the size of the data and datatype
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The size is queried first so that the buffer matches whatever length the camera
                // reports for this entry; if this call fails, nothing is allocated.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }

            // get the data
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Native buffer of exactly size bytes, owned by this method for the rest of this
                // block.
                IntPtr dataptr = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, dataptr);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // SDKで取ってきた値はint型のリトルエンディアン　バイナリエディタで見るとそのように見える
                    setProperty(propertyID, param, dataptr, size);
                }
                // Freed whether or not the read succeeded. setProperty has already copied the data
                // into a managed array, so nothing refers to this buffer afterwards.
                Marshal.FreeHGlobal(dataptr);
            }
            return err;
        }

        /// <summary>
        /// Same steps as uploadSpaeicalProperty: a single EdsSetPropertyData call whose result is
        /// returned unchanged, with no change to the cache.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;

            // set the property
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }

            return err;
        }
        #endregion
                
        #region プロパティの定義

        /// <summary>
        /// A fixed false here, whereas the other model in this program asks the camera at run time.
        /// </summary>
        public override bool IsSupportPelneZaWebServise
        {
            get { return false; }
        }

        public override bool IsSupportEU3
        {
            get { return true; }
        }
        /// <summary>
        /// Paired with MaxDate; together they give this model's date range, 2015-01-01 through
        /// 2050-12-31 23:59:59.
        /// </summary>
        public override DateTime MinDate
        {
            get { return new DateTime(2015, 1, 1, 0, 0, 0); }
        }
        public override bool IsSupportFirmup
        {
            get { return false; }
        }
        public override bool IsSupportTimeSetting
        {
            get { return false; }
        }
        /// <summary>
        /// Reads the mirror lockup value from the cfn cache, so it stays false until "mirrorup" has
        /// been downloaded. For example, a cached 1 with EvfOutputDevice 0 gives true, and a cached
        /// 1 with any non-zero EvfOutputDevice gives false.
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                // Mirror Lockup && Not External Output
                return ((int)getCastomFuctionValue( CFnEx.MIRROR_LOCKUP ) != 0 ) && ( EvfOutputDevice == 0 );
            }
        }
        public override bool IsSupportRemoteShooting
        {
            get { return false; }
        }
        public override bool IsSupportPictureStyleAuto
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
        public override bool IsSupportStroboBuiltinSetting
        {
            get { return true; }
        }
        public override bool IsSupportStroboPopup
        {
            get { return true; }
        }
        public override bool IsSupportPictureStyleDescDef
        {
            get { return true; }
        }
        public override bool IsSupportWorldtime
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
            get { return true; }
        }
        public override Point FocusCenterPoint
        {
            get { return new Point(-1, -1); }
        }
        public override int TypeOfWFT
        {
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
            get { return 1; }
        }
        public override int TypeOfAEModeIcon
        {
            get { return 1; }
        }
        public override int TypeOfUserDefautPictureStyle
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
        public override int TypeOfAspectData
        {
            get { return 1; }
        }
        public override int TypeOfPhotoInMovieFailerMsg
        {
            get { return 1; }
        }
        public override int TypeOfHistogram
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
            get { return 3; }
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
        public override bool IsSupportSelectExpSim
        {
            get { return false; }
        }
        public override bool IsSupportBasicPlusFunction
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
            get { return false; }
        }
        public override bool IsSupportRollingPitchingLevel
        {
            get { return false; }
        }
        public override bool IsSupportBGM
        {
            get { return false; }
        }
        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }
        public override uint MaxBracketValue
        {
            get { return 3; }
        }
        public override DateTime MaxDate
        {
            get { return new DateTime( 2050, 12, 31, 23, 59, 59 ); }
        }
        public override int BatterySegment
        {
            get { return 3; }
        }
        /// <summary>
        /// Large matches RawSize (5184 by 3456). Middle is two thirds of each side (5184 × 2/3 =
        /// 3456, 3456 × 2/3 = 2304) and Small is half (2592 by 1728), so all three keep the 3:2
        /// ratio.
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size( 5184, 3456 ); }
        }
        public override Size MiddleJpegSize
        {
            get { return new Size( 3456, 2304 ); }
        }
        public override Size Middle1JpegSize
        {
            get { return new Size( 0, 0 ); }
        }
        public override Size Middle2JpegSize
        {
            get { return new Size( 0, 0 ); }
        }
        public override Size SmallJpegSize
        {
            get { return new Size( 2592, 1728 ); }
        }
        public override Size RawSize
        {
            get { return new Size( 5184, 3456 ); }
        }
        public override Size SmallRawSize
        {
            get { return new Size( 0, 0 ); }
        }
        public override uint IsoValueL
        {
            get { return 0x40; }
        }
        public override uint IsoValueH
        {
            get { return 0x00; } // 不使用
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
        /// FromArgb with three arguments takes red, green and blue and sets alpha to 255, so this
        /// is an opaque green of 0xaa intensity.
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get { return System.Drawing.Color.FromArgb( 0x00, 0xaa, 0x00 ); }
        }
        #endregion
    }
}
