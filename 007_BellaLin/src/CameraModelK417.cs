/*
 * Describes one camera model to the shared CameraModel base. Most members return fixed capability
 * flags, type selectors, image sizes and limits, while custom-function settings are cached in the
 * cfn table. DownloadSpecialProperty reads a named setting from the camera through EDSDK and hands
 * the raw bytes to setProperty. setProperty copies them into the matching cfn entry and, for
 * entries that carry an access name, raises notifySpecialPropertyChanged. getProperty,
 * SpecialProperty and IsMirrorUp read those cached values, which stay at 0 until a download or
 * setProperty call fills them. UploadSpecialProperty writes a value to the camera without touching
 * the cache.
 */
using System;
using EDSDKLib;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BellaLin
{
    class CameraModelK417 : CameraModel
    {
        /// <summary>
        /// One cached custom-function setting: the id it answers to, an optional access name used
        /// as the key of change events, and the raw value read from the camera, which stays null
        /// until the first setProperty call for that id.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;

            /// <summary>
            /// Builds an entry with an empty access name, so setProperty stores its value but
            /// raises no change event for it.
            /// </summary>
            public CustomFunction( CFnEx id )
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            /// <summary>
            /// Builds an entry whose access name is sent through notifySpecialPropertyChanged each
            /// time setProperty stores a value for the id.
            /// </summary>
            public CustomFunction( CFnEx id, string access )
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }

        /// <summary>
        /// Set to true once EdsGetCameraSupport reports IP transfer support and never reset, so
        /// after the first true answer the camera is not asked again.
        /// </summary>
        bool isWifiModel = false;

        /// <summary>
        /// Mirror-up counts only when the cached MIRROR_LOCKUP value is nonzero and EvfOutputDevice
        /// is 0; before that value is downloaded the lookup yields 0, so this reads false.
        /// </summary>
        public override bool IsMirrorUp { get { return ( int )getCastomFuctionValue( CFnEx.MIRROR_LOCKUP ) != 0 && EvfOutputDevice == 0; } }
        #region 判別フラグ系
        public override bool IsSupportEU3 { get { return true; } }
        public override bool IsSupportPictureStyleAuto { get { return true; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboPopup { get { return true; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        public override bool IsSupportWorldtime { get { return true; } }
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return true; } }
        public override bool IsSupportPowerZoom { get { return true; } }
        /// <summary>
        /// Asks the camera for IP transfer support while isWifiModel is still false. A work value
        /// of 1 sets the flag and keeps it; any other value or an SDK error leaves it false, and
        /// the query runs again on the next read.
        /// </summary>
        public override bool IsSupportPelneZaWebServise { get
            {
                if ( !isWifiModel )
                {
                    // Unmanaged buffers receive the two outputs of EdsGetCameraSupport; both are
                    // freed whether or not the call succeeds.
                    IntPtr outValue = Marshal.AllocHGlobal( Marshal.SizeOf( typeof( uint ) ) );
                    IntPtr outWork = Marshal.AllocHGlobal( Marshal.SizeOf( typeof( int ) ) );
                    if ( EDSDK.EdsGetCameraSupport( Camera, EDSDK.EdsCameraSupport.CameraSupportID_IPTransfer, 0, 0, outValue, outWork ) == EDSDK.EDS_ERR_OK )
                    {
                        // Only the work output decides the answer; outValue is filled by the SDK
                        // call but not examined here.
                        int work = ( int )Marshal.PtrToStructure( outWork, typeof( int ) );
                        if ( work == 1 )
                        {
                            isWifiModel = true;
                        }
                    }
                    Marshal.FreeHGlobal( outValue );
                    Marshal.FreeHGlobal( outWork );
                }

                return isWifiModel;
            } }
        #endregion 判別フラグ系

        #region EVFデータ系
        public override Point FocusCenterPoint { get { return new Point( -1, -1 ); } }
        #endregion EVFデータ系

        #region Lens関連
        #endregion Lens関連

        #region カスタム機能系

        #endregion カスタム機能系

        #region 写真内動画系

        public override int TypeOfWFT { get { return 0; } }
        public override int TypeOfRelease { get { return 2; } }
        public override int TypeOfMovieControl { get { return 2; } }
        public override int TypeOfMovieParam { get { return 1; } }
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 2; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAEModeIcon { get { return 1; } }
        #endregion 写真内動画系

        #region その他
        public override int EvfZoomStepX { get { return 64; } }  //X方向
        public override int EvfZoomStepY { get { return 64; } }  //Y方向
        #endregion プロパティー　その他

        #region プロパティー：対応機能
        public override bool IsSupportDirectTransder { get { return false; } }
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return  true ; } }
        public override bool IsSupportBulb { get { return true; } }             //バルブ撮影対応
        public override bool IsSupportEU1 { get { return false; } }             //EU1対応
        public override bool IsSupportImageModeLvAutoOff { get {  return false; } }   // S0121703
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfAspectData        { get { return 1; } }
        public override int TypeOfPhotoInMovieFailerMsg { get { return 1; } }
        public override int TypeOfUserDefautPictureStyle { get { return 1; } }

        public override int TypeOfHistogram         { get { return 1; } }
        public override int TypeOfMultiAspectLvImage { get { return 1; } }
        public override int TypeOfEvfAFString     { get { return 1; } }
        public override int TypeOfEvfAFLive_String { get { return 1; } }
        public override int TypeOfLevel             { get { return 1; } }
        public override int TypeOfWB_AutoKind       { get { return 1; } }
        #endregion プロパティー：対応機能

        #region プロパティー：仕様制限
        public override bool IsSupportMeteringTvAv { get { return true; } }  // S0101440
        public override bool IsExposureComp2Step { get { return false; } }  // 1/2で2段
        public override bool IsSupportMyMenu { get { return  false ; } } //マイメニュー（プロパティー：対応機能で対応）
        public override bool IsSupportDevelopParam { get { return false; } }   //APIバグ修正（システムプロパティー：仕様制限で対応）
        public override bool IsSupportPictureStyle { get { return true; } }             //APIバグ修正（システムプロパティー：仕様制限で対応）
        public override bool IsSupportCustomWB { get { return  false ; } }             //APIバグ修正（システムプロパティー：仕様制限で対応）
        public override bool IsSupportColorMatrix { get {  return false ; } }             //APIバグ修正（システムプロパティー：仕様制限で対応）
        public override bool IsSupportJpegQuality { get {  return false ; } }             //APIバグ修正（システムプロパティー：仕様制限で対応）
        public override bool IsSupportWhiteBalanceShift { get { return true; } }             //APIバグ修正（システムプロパティー：仕様制限で対応）
        public override bool IsSupportManualWhiteBalance { get { return true; } }             //S0101444
        public override bool IsDriveModeLowIcon { get { return false; } }            //S0101536：連写画面動画でHi/Lo表示
        public override int selfTimerIconIndex { get { return 1; } }
       #endregion プロパティー　仕様制限

        #region プロパティー：スチル撮影系
        public override bool IsSupportOwnerName { get { return true; } }               //MF30SP9R3BS0101629_リリース画面対応プロパティー対応（撮影者名取得設定）
        public override bool IsSupportDateTime { get { return true; } }                // 分解能秒対応
        public override bool IsSupportFormatCard { get { return false; } }                // 現在動作不良
        public override bool IsSupportPersonalFunction { get { return false; } }                //パーソナル機能
        public override bool IsSupportLiveView { get { return true; } }                // ライブビュー操作
        public override bool IsSupportLensAdjust { get { return true; } }
        public override bool IsSupportFirmwareVersion   { get { return true;} }               //MF30SP9R3BS0101504_ファーム バージョン取得
        public override bool IsSupportTransferCaption { get { return false; } }               //S0120733：キャプション（説明）撮影時の入力
        public override bool IsSupportAEB               { get { return true;  } }               //MF30SP9R3BS0101495_基本表示黒塗りつぶしView　AEB（プロパティー利用、ユーザー申し入れ事項で対応から削除）
        public override bool IsSupportAfExecuteMode     { get { return true; } }               //MF30SP9R3BS0101502
        public override bool IsSupportMirrorUpSetting { get { return  true; } }
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        public override bool IsSupportPartialDownloadEx { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }

        public override bool IsSupportSelectExpSim { get { return false; } }
        public override bool IsSupportBasicPlusFunction {  get { return true; }  }
        public override bool IsSupportSyncEndLiveView { get { return true; } } //S0102317:30D対応 MF30SP-8R1BS0102249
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
        #endregion プロパティー：スチル撮影系

        #region プロパティー：撮影仕様系
        public override uint MaxBracketValue { get { return 3; } }          // 最大ブラケット枚数（-3/-2/-1/0/1/2/3の7枚）S0101664
        public override DateTime MaxDate { get { return new DateTime( 2050, 12, 31, 23, 59, 59 ); } }  // 最大の日付日時
        public override DateTime MinDate { get { return new DateTime( 2017, 1, 1, 0, 0, 0 ); } }       // 最小の日付日時
        public override int BatterySegment { get { return 3; } }                                // バッテリー残量表示のセグメント数

        #endregion プロパティー　撮影仕様系

        #region プロパティー：サポート画像サイズ系
        public override Size LargeJpegSize { get { return new Size( 6000, 4000 ); } }                // Large JPEG サイズ
        public override Size MiddleJpegSize { get { return new Size( 3984, 2656 ); } }           // Middle JPEG サイズ
        public override Size Middle1JpegSize { get { return new Size( 0, 0 ); } }                   // Middle1 JPEG サイズ
        public override Size Middle2JpegSize { get { return new Size( 0, 0 ); } }                   // Middle2 JPEG サイズ
        public override Size SmallJpegSize { get { return new Size( 2976, 1984 ); } }              // Small JPEG サイズ
        public override Size Small2JpegSize { get { return new Size( 2400, 1600 ); } }             // Small2 JPEG サイズ

        public override Size RawSize { get { return new Size( 6000, 4000 ); } }                    // RAW サイズ
        public override Size SmallRawSize { get { return new Size( 0, 0 ); } }                    // SmallRAW サイズ

        #endregion プロパティー　サポート画像サイズ系

        #region プロパティー：ISO情報系
        public override uint IsoValueL { get { return 64; } }                           // ISOの最小値
        /// <summary>
        /// The upper ISO value follows EvfMode: mode 2 gives 136, any other mode gives 144.
        /// </summary>
        public override uint IsoValueH { get { return EvfMode == 2 ? 136u : 144u; } }                            // ISO高感度の最小値（エクステンド）
        #endregion プロパティー　ISO情報系

        #region プロパティー：オートフォーカス系
        //API6MF20DSP_保存してみたい部分
        public override System.Drawing.Color colorJustFocusQuickAf { get { return Color.FromArgb( 0, 170, 0 ); } }
        #endregion プロパティー：オートフォーカス系

        #region 
        /// <summary>
        /// Custom functions this model caches, found by a linear scan on id. The entries with an
        /// access name are the ones whose updates raise change events, and those names match keys
        /// handled by DownloadSpecialProperty. An id missing from this table is ignored by
        /// setProperty and reads as 0.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[] {
            new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction( CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority" ),

            new CustomFunction( CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction( CFnEx.MIRROR_LOCKUP, "mirrorup"),
            new CustomFunction( CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
            new CustomFunction( CFnEx.SET_BUTTON_WHEN_SHOOTING),
            new CustomFunction( CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
        };

        #endregion

        #region 特殊プロパティー

        /// <summary>
        /// Answers named special properties. Two names return fixed values, two read the cache
        /// through getCastomFuctionValue, and any other name returns null. The cached reads give 0
        /// both for a stored 0 and for a value never downloaded.
        /// </summary>
        public override object SpecialProperty( string specialProperty )
        {
            switch ( specialProperty )
            {
                case "Live view exposure simulation":
                    return 1;
                case "aspect":
                    return 0;
                case "highlight tone priority":
                    return getCastomFuctionValue( CFnEx.HIGHLIGHT_TONE_PRIORITY );
                // expLevelInc is answered here, but its cfn entry has no access name, so storing
                // it raises no change event.
                case "expLevelInc":
                    return getCastomFuctionValue( CFnEx.EXPOSURE_LEVEL_INCREMENTS );

                default:
                    return null;
            }
        }

        #endregion

        #region 汎用プロパティー
        /// <summary>
        /// Returns the first cfn entry for id that holds a value: a boxed int when exactly one int
        /// was stored, otherwise the whole array. A 4-byte read returns its single int, an 8-byte
        /// read returns an int[2], a 0-byte read returns an empty array, and an id not in the table
        /// or not yet read returns 0.
        /// </summary>
        private object getCastomFuctionValue( CFnEx id )
        {
            for ( int i = 0; i < cfn.Length; i++ )
            {
                if ( cfn[i].id == id && cfn[i].value != null )
                {
                    if ( cfn[i].value.Length == 1 )
                    {
                        return cfn[i].value[0];
                    }
                    else
                    {
                        return cfn[i].value;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Reports whether setProperty has stored a value for id. This separates a stored 0 from
        /// the 0 that getCastomFuctionValue returns when nothing was read.
        /// </summary>
        private bool isCastomFuctionValue( CFnEx id )
        {
            for ( int i = 0; i < cfn.Length; i++ )
            {
                if ( cfn[i].id == id && cfn[i].value != null )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Custom-function reads are answered from the local cfn cache, with param taken as the
        /// CFnEx id; every other property is passed to the base class.
        /// </summary>
        public override object getProperty( uint propertyID, int param )
        {
            if ( propertyID == PropID.CustomFunc )
            {
                CFnEx id = ( CFnEx )param;
                return getCastomFuctionValue( id );
            }
            else
            {
                return base.getProperty( propertyID, param );
            }
        }

        /// <summary>
        /// For custom functions the raw buffer is kept in the local cache instead of being passed
        /// to the base class; any other property goes to the base.
        /// </summary>
        public override void setProperty( uint propertyID, int param, IntPtr ptr, int size )
        {
            if ( propertyID == PropID.CustomFunc )
            {
                string accessStr = string.Empty;
                CFnEx id = ( CFnEx )param;

                // Only the first entry with a matching id is updated. An id with no entry leaves
                // the cache unchanged and raises no event.
                for ( int i = 0; i < cfn.Length; i++ )
                {
                    if ( cfn[i].id == id )
                    {
                        // The array length is set by the read of this id; the same array is reused
                        // while the size stays the same.
                        if ( cfn[i].value == null || cfn[i].value.Length != size / 4 )
                        {
                            // The length is size / 4 with integer division, so a 6-byte buffer
                            // yields one int and its last two bytes are not copied.
                            cfn[i].value = new int[size / 4];
                        }

                        // The bytes are copied out of ptr before this method returns, so the
                        // caller may free the buffer right afterwards, as downloadSpaeicalProperty
                        // does.
                        Marshal.Copy( ptr, cfn[i].value, 0, size / 4 );

                        if ( cfn[i].access != "" )
                        {
                            accessStr = cfn[i].access;
                        }
                        break;
                    }

                }

                // The event is raised after the copy, so the getProperty call inside it returns
                // the value just stored. The event carries the access name as its key and the byte
                // size.
                if ( accessStr != string.Empty )
                {
                    notifySpecialPropertyChanged( new SpecialPropertyChangedEventArgs( accessStr, size, getProperty( propertyID, param ) ) );
                }
            }
            else
            {
                base.setProperty( propertyID, param, ptr, size );
            }
        }

        /// <summary>
        /// Refreshes a named custom function from the camera. Only mirrorup and highlight tone
        /// priority are read; any other name returns EDS_ERR_OK without contacting the camera.
        /// </summary>
        public override uint DownloadSpecialProperty( string specialProperty )
        {
            switch ( specialProperty )
            {
                case "mirrorup":
                    return downloadSpaeicalProperty( specialProperty, PropID.CustomFunc, ( int )CFnEx.MIRROR_LOCKUP );

                case "highlight tone priority":
                    return downloadSpaeicalProperty( specialProperty, PropID.CustomFunc, ( int )CFnEx.HIGHLIGHT_TONE_PRIORITY );

                default:
                    return EDSDK.EDS_ERR_OK;
            }

        }

        /// <summary>
        /// Writes data for propertyID and param to the camera and returns the EDSDK error code
        /// unchanged. The cfn cache is not updated here; the cached value changes only when the
        /// property is read back through setProperty.
        /// </summary>
        private uint uploadSpaeicalProperty( string specialProperty, uint propertyID, int param, int size, object data )
        {
            uint err = EDSDK.EDS_ERR_OK;
            if ( err == EDSDK.EDS_ERR_OK )
            {
                err = EDSDK.EdsSetPropertyData( Camera, propertyID, param, size, data );
            }
            return err;
        }

        /// <summary>
        /// Only mirrorup is written, as the MIRROR_LOCKUP custom function; any other name returns
        /// EDS_ERR_OK and sends nothing.
        /// </summary>
        public override uint UploadSpecialProperty( string specialProperty, int size, object data )
        {
            switch ( specialProperty )
            {
                case "mirrorup":    return uploadSpaeicalProperty( specialProperty, PropID.CustomFunc, ( int )CFnEx.MIRROR_LOCKUP, size, data );
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        /// <summary>
        /// Reads one property in two EDSDK steps: EdsGetPropertySize gives the byte count, then
        /// EdsGetPropertyData fills an unmanaged buffer of that size. On success the buffer goes to
        /// setProperty, which updates the cache and may raise a change event. The error code of the
        /// first failing call is returned, and a failed data read leaves the cache as it was.
        /// </summary>
        private uint downloadSpaeicalProperty( string specialProperty, uint propertyID, int param )
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if ( err == EDSDK.EDS_ERR_OK )
            {
                err = EDSDK.EdsGetPropertySize( Camera, propertyID, param, out type, out size );
            }
            if ( err == EDSDK.EDS_ERR_OK )
            {
                // The buffer is freed after setProperty returns, because setProperty copies the
                // bytes and does not keep ptr.
                IntPtr ptr = Marshal.AllocHGlobal( size );
                err = EDSDK.EdsGetPropertyData( Camera, propertyID, param, size, ptr );
                if ( err == EDSDK.EDS_ERR_OK )
                {
                    setProperty( propertyID, param, ptr, size );
                }
                Marshal.FreeHGlobal( ptr );
            }
            return err;
        }
        /// <summary>
        /// Same write path as uploadSpaeicalProperty: the data goes straight to EdsSetPropertyData,
        /// its error code is returned, and the cache is not changed.
        /// </summary>
        private uint uploadSpecialProperty( string specialProperty, uint propertyID, int param, int size, object data )
        {
            uint err = EDSDK.EDS_ERR_OK;
            if ( err == EDSDK.EDS_ERR_OK )
            {
                err = EDSDK.EdsSetPropertyData( Camera, propertyID, param, size, data );
            }
            return err;
        }

        #endregion プロパティー　その他
    }
}
