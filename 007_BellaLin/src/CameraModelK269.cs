/*
 * Describes one camera model to the rest of the program. Nearly every member overrides a
 * CameraModel property with a fixed capability flag, type code, image size, ISO value or date
 * limit. The rest keeps a per-instance cache of custom function settings in the cfn table.
 * DownloadSpecialProperty reads a setting from the connected camera through EDSDK and hands the
 * raw bytes to setProperty, which stores them as ints and, for entries with an access name, raises
 * a special-property change event. SpecialProperty and getProperty then answer from that cache,
 * while UploadSpecialProperty writes to the camera without touching it.
 */
using System;
using System.Drawing;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin {
	class CameraModelK269 : CameraModel {
		#region プロパティ

		/// <summary>
		/// Reports the mirror as up only when the inherited mirror-up setting is nonzero and the
		/// EVF output device value is zero, so the result follows those base-class values as they
		/// change.
		/// </summary>
		public override bool IsMirrorUp {
			get { return this.MirrorUpSetting != (uint)0 && this.EvfOutputDevice == (uint)0; }
		}
		public override bool IsSupportPictureStyleAuto {
			//ピクチャースタイルオートをサポートしている
			get { return true; }
		}
		public override int TypeOfWFT {
			//0:WFT非サポート
			//1:1版
			//k269::オリジナル +d+
			//k285:D5
			get { return 2; }
		}
		public override bool IsMultiManualWhiteBalance {
			//0:未対応
			//1:マニュアルホワイトバランスの有効判定
			//2:マニュアルホワイトバランスの多情報対応(指定個数)
			get { return true; }
		}
		public override int BatterySegment
		{
			get { return 4; }
		}
		public override bool IsSupportPictureStyleDescDef {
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
			get { return true; }
		}
		public override bool IsSupportColorMatrix {
			get { return false; }
		}
		public override bool IsSupportJpegQuality {
			get { return true; }
		}
		public override bool IsSupportWhiteBalanceShift {
			get { return true; }
		}
		public override bool IsSupportOwnerName {
			get { return true; }
		}
		public override bool IsSupportDateTime {
			get { return true; }
		}
		public override bool IsSupportFormatCard {
			// シングルカード記録のため、常にfalseになるので対応
			get { return false; }
		}
		public override bool IsSupportPersonalFunction {
			// 常にfalseになるので対応
			get { return false; }
		}
		public override bool IsSupportLiveView {
			get { return true; }
		}
		public override bool IsSupportFirmwareVersion {
			get { return true; }
		}
		public override bool IsSupportTransferCaption {
			get { return true; }	// Second Edition以降
		}
		public override bool IsSupportAspect {
			get { return true; }
		}

		public override bool IsSupportEFS {
			get { return false; }
		}

		public override bool IsSupportMovie {
			get { return true; }
		}
		public override bool IsSupportDirectTransder {
			get { return true; }
		}
		public override bool IsSupportStroboSetting {
			get { return true; }
		}
		public override bool IsSupportStroboWirelessSetting {
			get { return true; }
		}
		public override bool IsSupportStroboPopup {
			get { return false; }
		}
		public override bool IsSupportPartialDownloadEx
		{
			get { return true; }
		}
		public override bool IsSupportPCHDDCapacityAutoUILock
		{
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
		public override uint MaxBracketValue {
			get { return 3; }
		}
		/// <summary>
		/// Upper end of the accepted date-time range, paired with MinDate below; both are built
		/// anew on each read.
		/// </summary>
		public override DateTime MaxDate {
			get { return new DateTime(2050, 12, 31, 23, 59, 59); }
		}
		public override DateTime MinDate {
			get { return new DateTime(2012, 1, 1, 0, 0, 0); }
		}
		public override int TypeOfRelease {
			//0:EvfPcConfigとMovie正式版以前(k210,k252,k255,k206)
			//1:1版
			//k269::オリジナル +d+
			//2:k270(+d+ D5 D500)
			get { return 2; }
		}
		public override int TypeOfMovieControl {
			//0:Movie正式版以前(k210,k252,k255,k206)
			//1:D5 国内生産版
			//2:D5 海外生産版
			get { return 0; }
		}
		public override int TypeOfMovieParam {
			//0:Movie正式版以前(k210,k252,k255,k206)
			//1:頑健告以降はshotNumberのみで写真を押し分けられる。
			get { return 1; }
		}
		public override int TypeOfMovieFrame {
			//0:Movie正式版以前(k210,k252,k255,k206)
			//1:ミニフレームで通知される
			get { return 0; }
		}
		public override int TypeOfViewTypeSelect {
			//0:ViewTypeSelect 0,1 サポート
			//2:ViewTypeSelect 0,1 サポート、LvMovie（写真撮影時動画あり）サポート
			//3:ViewTypeSelect 0,1,2 サポート、LvMovie（写真撮影時動画あり）サポート
			get { return 3; }
		}
		public override int TypeOfZoomRect {
			//0:フォーカスを間引かない
			//1:フォーカスを間引く
			get { return 1; }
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
		public override int TypeOfRealTimeExposure {
			//0:未対応
			//1:1版
			//2:3版
			get { return 1; }
		}
		public override int TypeOfHistogram {
			//0:対応しない
			//1:1版
			//2:3版
			get { return 1; }
		}
		public override int TypeOfAFButtonSwapMssage
		{
			//0:未対応
			//1:1版
			//2:3版
			get { return 1; }
		}
		public override int TypeOfCustomAEModeIcon {
			get { return 1; }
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
		public override bool IsSupportMeteringTvAv {
			get { return true; }
		}
		public override bool IsSupportLensAdjust {
			get { return true; }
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
		public override bool IsSupportAllExpSimOFF {
			get { return true; }
		}
		public override bool IsSupportRollingPitchingLevel {
			get { return true; }
		}
		public override bool IsSupportSaveWBDFile
		{
			get { return true; }
		}
		public override bool IsDPlus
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

		public override int selfTimerIconIndex {
			get { return 1; }
		}

		/// <summary>
		/// All image sizes here keep a 3:2 ratio, for example 5184 / 3456 = 1.5, and the large JPEG
		/// size equals RawSize.
		/// </summary>
		public override Size LargeJpegSize {
			get { return new Size(5184, 3456); }
		}
		public override Size Middle1JpegSize {
			get { return new Size(4608, 3072); }
		}
		public override Size Middle2JpegSize {
			get { return new Size(3456, 2304); }
		}
		public override Size SmallJpegSize {
			get { return new Size(2592, 1728); }
		}
		public override Size RawSize {
			get { return new Size(5184, 3456); }
		}
		public override Size MiddleRawSize {
			get { return new Size(3888, 2592); }
		}
		public override Size SmallRawSize {
			get { return new Size(2592, 1728); }
		}
		public override Point FocusCenterPoint {
			get { return new Point(-1, -1); }
		}
		public override uint IsoValueL {
			get { return 64; }
		}
		public override uint IsoValueH {
			get { return 0; }
		}
		public override uint IsoValueH1 {
			get { return 152; }
		}
		public override uint IsoValueH2 {
			get { return 160; }
		}
		public override uint IsoValueH3 {
			get { return 0; }
		}
		public override int EvfZoomStepX {
			get { return 40; }
		}
		public override int EvfZoomStepY {
			get { return 70; }
		}
		public override string VolumeLabelSlot1 {
			get { return "CF1:"; }
		}
		public override string VolumeLabelSlot2 {
			get { return "CF2:"; }
		}

		/// <summary>
		/// The three-argument Color.FromArgb gives an opaque color, with alpha fixed at 255.
		/// </summary>
		public override Color colorJustFocusQuickAf {
			get { return Color.FromArgb(0x00, 0xAA, 0x00); }
		}
		#endregion

		#region フィールド
		/// <summary>
		/// Property id that getProperty and setProperty handle locally; every other id goes to the
		/// base class. The download and upload helpers always pass this id, with a CFnEx value as
		/// param.
		/// </summary>
		private const uint PropID_CustomFunction = 9;

		/// <summary>
		/// One cached custom function: id is the lookup key, access is the event name raised when a
		/// value is stored (an empty string means no event), and value holds the ints copied from
		/// the camera, null until the first store.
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
		/// Per-instance cache. Lookups stop at the first entry with a matching id. Only entries
		/// built with an access string (exposure level increments, bracketing sequence, number of
		/// bracketed shots, aspect) raise change events. Because this is an array of structs,
		/// cfn[i].value can be assigned in place; copying an element into a local first would leave
		/// the array unchanged.
		/// </summary>
		private CustomFunction[] cfn = new CustomFunction[]{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS, "exposure level increments"),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
			new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
			new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
			new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
			new CustomFunction(CFnEx.SPOT_METER_LINK_TO_AF_POINT),
			new CustomFunction(CFnEx.SAFETY_SHIFT),
			new CustomFunction(CFnEx.SELECT_USABLE_SHOOTING_MODES),
			new CustomFunction(CFnEx.SELECT_USABLE_METERING_MODES),
			new CustomFunction(CFnEx.EXPOSURE_MODE_IN_MANUAL_EXPO),
			new CustomFunction(CFnEx.SET_SHUTTER_SPEED_RANGE),
			new CustomFunction(CFnEx.SET_APERTURE_VALUE_RANGE),
			new CustomFunction(CFnEx.APPLY_SHOOTING_METERING_MODE),
			new CustomFunction(CFnEx.EXPOSURE_STANDARD_ADJUSTMENT),
			new CustomFunction(CFnEx.FLASH_EXPO_STANDARD_ADJUST),
			new CustomFunction(CFnEx.FOCUSING_SCREEN),
			new CustomFunction(CFnEx.VIEWFINDER_INFO_DURING_EXP),
			new CustomFunction(CFnEx.LCD_PANEL_ILLUMI_DURING_BULB),
			new CustomFunction(CFnEx.INFO_BUTTON_WHEN_SHOOTING),
			new CustomFunction(CFnEx.WB_MEDIA_IMAGE_SIZE_SETTING),
			new CustomFunction(CFnEx.CONTINUOUS_SHOOTING_SPEED),
			new CustomFunction(CFnEx.LIMIT_CONTINUOUS_COUNT),
			new CustomFunction(CFnEx.RESTRICT_DRIVE_MODES),
			new CustomFunction(CFnEx.CUSTOM_CONTROLS),
			new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
			new CustomFunction(CFnEx.AV_SETTING_WITHOUT_LENS),
			new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
			new CustomFunction(CFnEx.PROTECT_MIC_BUTTON_FUNCTION),
			new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
			new CustomFunction(CFnEx.TIMER_LENGTH_FOR_TIMER),
			new CustomFunction(CFnEx.SHORTENED_RELEASE_TIME_LAG),
			new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
			new CustomFunction(CFnEx.MEMO_AUDIO_QUALITY),
			new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
		};
		#endregion

		#region プロパティ
		/// <summary>
		/// Unknown names give null. A known name whose value has not been stored yet gives boxed 0
		/// from getCastomFuctionValue, so here an unloaded value looks the same as a stored 0.
		/// </summary>
		public override object SpecialProperty(string specialProperty) {
			switch( specialProperty ) {
				case "aspect":
					return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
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
		/// Returns a boxed int when the cached array has exactly one element, and the int[] itself
		/// otherwise. For example, 4 stored bytes give an int, 12 bytes a three-element array, and
		/// fewer than 4 bytes an empty array. Returns boxed 0 when the id is absent or not yet
		/// stored. The array is handed out by reference, so a caller that edits it edits the cache.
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
		/// True only after setProperty has stored a value for the id; DownloadSpecialProperty uses
		/// it before indexing into the CUSTOM_CONTROLS array.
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
		/// Custom function reads come from the local cache without contacting the camera; param is
		/// taken as the CFnEx id.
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
		/// Copies size / 4 ints from the unmanaged buffer into the matching entry. It reuses the
		/// array when the length already fits and allocates a new one otherwise. Integer division
		/// drops trailing bytes, so size 10 copies 2 ints. The buffer stays owned by the caller,
		/// and an id missing from cfn is ignored. The event is raised after the copy with the value
		/// read back through getProperty, so listeners get the unwrapped int or the array.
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
				// access is still empty when the id was not found or its entry has no access name,
				// and then no event is raised.
				if( access != string.Empty ) {
					this.notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, this.getProperty(propertyID, param)));
				}
			} else {
				base.setProperty(propertyID, param, ptr, size);
			}
		}
		/// <summary>
		/// The first three names fetch a fresh value into the cache and return the EDSDK error
		/// code. The two button-swap names do not contact the camera: they read element 7 or
		/// element 3 of the cached CUSTOM_CONTROLS array and return 1 for any nonzero element, or 0
		/// when it is zero or was never stored. Unknown names return 0.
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
        /// Only aspect and exposure level increments can be written; any other name returns
        /// EDS_ERR_UNIMPLEMENTED without a camera call. The cache is not updated here, so
        /// SpecialProperty keeps the old value until the setting is downloaded again.
        /// </summary>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "aspect":
                    return this.uploadSpecialProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "exposure level increments":
                    return this.uploadSpecialProperty(specialProperty, PropID_CustomFunction, (int)CFnEx.EXPOSURE_LEVEL_INCREMENTS, size, data);
                default:
                    return EDSDK.EDS_ERR_UNIMPLEMENTED;
            }
        }
		/// <summary>
		/// Two-step EDSDK read: ask for the property size, allocate exactly that many unmanaged
		/// bytes, fetch the data into them, then let setProperty copy and cache it. The buffer is
		/// freed after setProperty has copied from it, whether or not the fetch succeeded. The
		/// first failing error code is returned, and the later steps are skipped.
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
        /// Passes size and data unchanged to EdsSetPropertyData for the connected camera and
        /// returns its error code. No buffer is built here.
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
