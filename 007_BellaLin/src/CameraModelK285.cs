/*
 * Describes one camera model to the rest of the program. Most members override CameraModel
 * properties with fixed capability flags, type codes, image sizes, ISO values and date limits. A
 * per-instance table, cfn, caches custom function settings. DownloadSpecialProperty fetches a
 * setting from the camera through EDSDK and passes the bytes to setProperty, which stores them as
 * ints and raises a special-property change event for entries that carry an access name.
 * SpecialProperty and getProperty read back from that cache. UploadSpecialProperty sends a value
 * to the camera and leaves the cache as it was.
 */
using System;
using System.Drawing;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin {
	class CameraModelK285 : CameraModel {
		#region プロパティ

		/// <summary>
		/// True only when the inherited mirror-up setting is nonzero and the EVF output device
		/// value is zero.
		/// </summary>
		public override bool IsMirrorUp {
			get { return this.MirrorUpSetting != (uint)0 && this.EvfOutputDevice == (uint)0; }
		}
		public override bool IsSupportPictureStyleAuto {
			//オートはサポートしている
			get { return true; }
		}
		public override bool IsSupportStroboSetting {
			get { return true; }
		}
		public override bool IsSupportStroboWirelessSetting {
			get { return false; }
		}
		public override bool IsSupportStroboPopup {
			get { return false; }
		}
		public override bool IsSupportPictureStyleDescDef {
			get { return true; }
		}
        public override bool IsSupportWorldtime
        {
            get { return true; }
        }
		public override bool IsSupportRemoteSelfTimerShooting {
			get { return true; }
		}
		public override bool IsSupportStroboSetting2 {
			get { return true; }
		}

		public override bool IsSupportEFS {
			get { return false; }
		}


		public override Point FocusCenterPoint {
			get {
				return new Point(-1, -1);
			}
		}
		public override int TypeOfWFT {
			//0:WFT非サポート
			//1:1版
			//k269:オリジナル +d+
			//k285:D5
			get {
				return 5;
			}
		}
		public override int TypeOfRelease {
			//0:EvfPcConfigとMovie正式版以前(k210,k252,k255,k206)
			//1:1版
			//k269:オリジナル +d+
			//2:k270(+d+ D5 D500)
			get {
				return 2;
			}
		}
		public override int TypeOfMovieControl {
			//0:Movie正式版以前(k210,k252,k255,k206)
			//1:D5 国内生産版
			//2:D5 海外生産版
			get {
				return 2;
			}
		}
		public override int TypeOfMovieParam {
			//0:Movie正式版以前(k210,k252,k255,k206)
			//1:頑健告以降はshotNumberのみで写真を押し分けられる。
			get {
				return 1;
			}
		}
		public override int TypeOfMovieFrame {
			//0:Movie正式版以前(k210,k252,k255,k206)
			//1:ミニフレームで通知される
			get {
				return 1;
			}
		}
		public override int TypeOfViewTypeSelect {
			//0:ViewTypeSelect 0,1 サポート
			//2:ViewTypeSelect 0,1 サポート、LvMovie（写真撮影時動画あり）サポート
			//3:ViewTypeSelect 0,1,2 サポート、LvMovie（写真撮影時動画あり）サポート
			get {
				return 3;
			}
		}
		public override int TypeOfZoomRect {
			//0:フォーカスを間引かない
			//1:フォーカスを間引く
			get {
				return 1;
			}
		}
		public override int TypeOfAEModeIcon {
			get { return 1; }
		}
		public override int EvfZoomStepX {
			get { return 68; }
		}
		public override int EvfZoomStepY {
			get { return 70; }
		}

		public override bool IsSupportDirectTransder {
			get { return true; }
		}
		public override bool IsSupportMovie {
			get { return true; }
		}
		public override bool IsSupportVirtualMovieCtrl {
			get { return true; }
		}
		public override bool IsSupportAspect {
			get { return true; }
		}
		public override bool IsSupportBulb {
			get { return true; }
		}
		public override bool IsSupportEU1 {
			get { return false; }
		}
		public override bool IsSupportEU3 {
			get { return true; }
		}
		public override bool IsSupportImageModeLvAutoOff {
			get { return false; }
		}
		public override int TypeOfCopyright {
			get { return 2; }
		}
		public override int TypeOfAFSelectFocusArea {
			get { return 1; }
		}
		public override int TypeOfMirrorUpSetting {
			//0:コンプリートに合わせて一元化か対応していない
			//1:一元化
			get { return 1; }
		}
		public override int TypeOfHighLightTonePriority {
			//0:コンプリートに合わせて一元化か対応していない
			//1:一元化
			get { return 1; }
		}
		public override int TypeOfAspectData {
			//0:コンプリートに合わせて一元化か対応していない
			//1:一元化
			//2:rd値対応
			get { return 2; }
		}
		public override int TypeOfHistogram {
			//0:対応しない
			//1:1版
			//2:3版
			get { return 1; }
		}
		public override int TypeOfMultiAspectLvImage {
			//0:Lvサイズアスペクトに依らず一定
			//1:Lvサイズがoutputdevice連動
			get { return 1; }
		}
		public override int TypeOfAFButtonSwapMssage
		{
			//0:未対応
			//1:1版
			//2:3版
			get { return 1; }
		}
		public override bool IsSupportMeteringTvAv {
			get { return true; }
		}

		public override bool IsExposureComp2Step {
			// 値は1 or 2で判定する、呼出し時キャストする
			get { return false; }
		}

		public override bool IsSupportMyMenu {
			get { return true; }
		}
		public override bool IsSupportDevelopParam {
			get { return false; }
		}
		public override bool IsSupportPictureStyle {
			get { return true; }
		}
		public override bool IsSupportCustomWB {
			get { return false; }
		}
		public override bool IsSupportColorMatrix {
			get { return false; }
		}
		public override bool IsSupportJpegQuality {
			get { return false; }
		}
		public override bool IsSupportWhiteBalanceShift {
			get { return true; }
		}
		public override bool IsSupportManualWhiteBalance {
			get { return true; }
		}
		public override bool IsDriveModeLowIcon {
			get { return false; }
		}
		public override int selfTimerIconIndex {
			get { return 3; }
		}
		public override bool IsSupportOwnerName {
			get { return true; }
		}
		public override bool IsSupportDateTime {
			get { return true; }
		}
		public override bool IsSupportFormatCard {
			get { return false; }
		}
		public override bool IsSupportPersonalFunction {
			get { return false; }
		}
		public override bool IsSupportLiveView {
			get { return true; }
		}
		public override bool IsSupportLensAdjust {
			get { return true; }
		}
		public override bool IsSupportFirmwareVersion {
			get { return true; }
		}
		public override bool IsSupportTransferCaption {
			get { return true; }	// Second Edition以降
		}
		public override bool IsSupportAEB {
			get { return true; }
		}
		public override bool IsSupportAEBType {
			get { return true; }
		}

		public override bool IsSupportAfExecuteMode {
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
		public override bool IsSupportCameraSupportCheck
		{
			get { return true; }
		}
		public override bool IsSupportPhotoInMovie
		{
			get { return true; }
		}

		public override uint MaxBracketValue {
			get { return 3; }
		}
		/// <summary>
		/// Upper end of the accepted date-time range, paired with MinDate; both are rebuilt on each
		/// read.
		/// </summary>
		public override DateTime MaxDate {
			get { return new DateTime(2050, 12, 31, 23, 59, 59); }
		}
		public override DateTime MinDate {
			get { return new DateTime(2012, 1, 1, 0, 0, 0); }
		}
		public override int BatterySegment
		{
			get { return 4; }
		}
		/// <summary>
		/// Each nonzero size here keeps a 3:2 ratio, for example 5760 / 3840 = 1.5, and the large
		/// JPEG size equals RawSize.
		/// </summary>
		public override Size LargeJpegSize {
			get { return new Size(5760, 3840); }
		}
		public override Size MiddleJpegSize {
			get { return new Size(3840, 2560); }
		}
		/// <summary>
		/// Middle1 and Middle2 report an empty 0 by 0 size; this model gives its middle JPEG size
		/// through MiddleJpegSize.
		/// </summary>
		public override Size Middle1JpegSize {
			get { return new Size(0, 0); }
		}
		public override Size Middle2JpegSize {
			get { return new Size(0, 0); }
		}
		public override Size SmallJpegSize {
			get { return new Size(2880, 1920); }
		}
		public override Size RawSize {
			get { return new Size(5760, 3840); }
		}
		public override Size MiddleRawSize {
			get { return new Size(3960, 2640); }
		}
		public override Size SmallRawSize {
			get { return new Size(2880, 1920); }
		}
		public override uint IsoValueL {
			get { return 64; }
		}
		public override uint IsoValueH {
			get { return 0; }
		}
		public override uint IsoValueH1 {
			get { return 144; }
		}
		public override uint IsoValueH2 {
			get { return 152; }
		}		

		/// <summary>
		/// Three-argument Color.FromArgb, so alpha is 255 and the color is opaque.
		/// </summary>
		public override Color colorJustFocusQuickAf {
			get { return Color.FromArgb(0x00, 0xAA, 0x00); }
		}
		#endregion

		#region フィールド
		/// <summary>
		/// Property id handled by the local cache in getProperty and setProperty; other ids go to
		/// the base class. The download and upload helpers pass it together with a CFnEx value as
		/// param.
		/// </summary>
		private const uint PropID_CustomFunction = 9;

		/// <summary>
		/// Cache entry: id is the lookup key, access names the change event raised on store (empty
		/// means none), and value is null until the first store.
		/// </summary>
		struct CustomFunction {
			public CFnEx id;
			public string access;
			public int[] value;
			public CustomFunction(CFnEx id) {
				this.id = id;
				this.access = "";
				this.value = null;
			}
			public CustomFunction(CFnEx id, string access) {
				this.id = id;
				this.access = access;
				this.value = null;
			}
		}
		/// <summary>
		/// Lookups take the first entry with a matching id. Only bracketing sequence, number of
		/// bracketed shots and aspect carry an access name. Exposure level increments has none, so
		/// storing it raises no event. Since this is an array of structs, cfn[i].value is assigned
		/// in place in the array.
		/// </summary>
		private CustomFunction[] cfn = new CustomFunction[]{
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
		};
		#endregion

		#region プロパティ
		/// <summary>
		/// Unknown names return null. Known names whose value was never stored return boxed 0, so
		/// an unloaded setting reads the same as a stored 0.
		/// </summary>
		public override object SpecialProperty(string specialProperty) {
			switch( specialProperty ) {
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

		public override bool IsSupportTouchAfPositionInLiveFace {
			get { return false; }
		}
		#endregion

		#region メソッド
		/// <summary>
		/// A one-element array comes back as a boxed int, any other length as the int[] itself. For
		/// example, 8 stored bytes give a two-element array. Boxed 0 comes back when the id is
		/// missing or not yet stored. The returned array is the cached one, not a copy.
		/// </summary>
		private object getCastomFuctionValue(CFnEx id) {
			for( int i = 0; i < cfn.Length; i++ ) {
				if( cfn[i].id == id && cfn[i].value != null ) {
					if( cfn[i].value.Length == 1 ) return cfn[i].value[0];
					else return cfn[i].value;
				}
			}
			return 0;
		}
		/// <summary>
		/// Distinguishes a stored value from the boxed 0 that getCastomFuctionValue also returns
		/// for a missing one.
		/// </summary>
		private bool isCastomFuctionValue(CFnEx id) {
			for( int i = 0; i < cfn.Length; i++ ) {
				if( cfn[i].id == id && cfn[i].value != null ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Custom function ids are answered from the cache without a camera call; param is taken as
		/// the CFnEx id.
		/// </summary>
		public override object getProperty(uint propertyID, int param) {
			if( propertyID == PropID_CustomFunction ) {
				CFnEx id = (CFnEx)param;
				return this.getCastomFuctionValue(id);
			} else {
				return base.getProperty(propertyID, param);
			}
		}
		/// <summary>
		/// Copies size / 4 ints from the caller-owned unmanaged buffer into the matching entry,
		/// keeping the existing array when its length already equals size / 4. A size of 6 copies 1
		/// int, because the remainder is dropped. Ids not in cfn are ignored. The event value is
		/// read back through getProperty after the copy, so it is an int or an int[].
		/// </summary>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size) {
			if( propertyID == PropID_CustomFunction ) {
				string access = string.Empty;
				CFnEx id = (CFnEx)param;
				for( int i = 0; i < cfn.Length; i++ ) {
					if( cfn[i].id == id ) {
						if( cfn[i].value == null || cfn[i].value.Length != size / 4 ) cfn[i].value = new int[size / 4];
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if( cfn[i].access != "" ) {
							access = cfn[i].access;
						}
						break;
					}
				}
				// No event when the id was not found or its entry has an empty access name.
				if( access != string.Empty ) {
					this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, this.getProperty(propertyID, param)));
				}
			} else {
				base.setProperty(propertyID, param, ptr, size);
			}
		}
		/// <summary>
		/// The first three names refresh the cache from the camera and return the EDSDK error code.
		/// The button-swap names only inspect the cached CUSTOM_CONTROLS array, element 7 or
		/// element 3, and map a nonzero element to 1 and zero to 0. They also return 0 when that
		/// array was never stored, as do unknown names.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty) {
			switch( specialProperty ) {
				case "aspect":
					return this.downloadSpaeicalProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
				case "bracketing sequence":
					return this.downloadSpaeicalProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return this.downloadSpaeicalProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "IsButtonSwapDepthOfFieldPreview":
					if( isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) == false ) return 0;
					return ((((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7]) == 0) ? (uint)0 : (uint)1;
				case "IsButtonSwapAFON":
					if( isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS) == false ) return 0;
					return ((((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3]) == 0) ? (uint)0 : (uint)1;
				default:
					return 0;
			}
		}
        /// <summary>
        /// Only aspect is written to the camera; any other name returns 0 without a call. The cache
        /// is left unchanged, so reads keep the old value until the next download.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return this.uploadSpecialProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                default:
                    return 0;
            }
        }
		/// <summary>
		/// Queries the property size, allocates that many unmanaged bytes, fetches the data, and
		/// lets setProperty copy it into the cache. The buffer is freed after that copy, and also
		/// when the fetch fails. A failed step skips the rest, and its error code is returned.
		/// </summary>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param) {
			uint err = EDSDK.EDS_ERR_OK;

			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			if( err == EDSDK.EDS_ERR_OK ) {
				err = EDSDK.EdsGetPropertySize(this.Camera, propertyID, param, out type, out size);
			}
			if( err == EDSDK.EDS_ERR_OK ) {
				IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(this.Camera, propertyID, param, size, ptr);
				if( err == EDSDK.EDS_ERR_OK ) {
					this.setProperty(propertyID, param, ptr, size);
				}
				Marshal.FreeHGlobal(ptr);
			}
			return err;
		}
        /// <summary>
        /// Forwards size and data unchanged to EdsSetPropertyData for the connected camera and
        /// returns its error code.
        /// </summary>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(this.Camera, propertyID, param, size, data);
            }
            return err;
        }
		#endregion
	}
}
