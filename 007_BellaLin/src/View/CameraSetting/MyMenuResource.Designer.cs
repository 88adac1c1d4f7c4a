namespace BellaLin.View.CameraSetting {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、強く型付けされたリソース クラスです。
    /// </summary>
    // このクラスは ResGen または Visual Studio などのツールにより StronglyTypedResourceBuilder
    // クラスによって自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、
    // /str オプションを指定して ResGen を実行し直すか、または
    // VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MyMenuResource {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MyMenuResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BellaLin.View.CameraSetting.MyMenuResource", typeof(MyMenuResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべてのリソース ルックアップでオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ADD_ASPECT_RATIO_INFOMATION {
            get {
                return ResourceManager.GetString("ADD_ASPECT_RATIO_INFOMATION", resourceCulture);
            }
        }
        
        internal static string ADD_CROP_INFO {
            get {
                return ResourceManager.GetString("ADD_CROP_INFO", resourceCulture);
            }
        }
        
        internal static string ADD_ORIGINAL_DECISION_DATA {
            get {
                return ResourceManager.GetString("ADD_ORIGINAL_DECISION_DATA", resourceCulture);
            }
        }
        
        internal static string AF_AFHANDLING_RECOGNITION {
            get {
                return ResourceManager.GetString("AF_AFHANDLING_RECOGNITION", resourceCulture);
            }
        }
        
        internal static string AF_AFPOINT_DISPLAY {
            get {
                return ResourceManager.GetString("AF_AFPOINT_DISPLAY", resourceCulture);
            }
        }
        
        internal static string AF_AFPOINT_ROTATION {
            get {
                return ResourceManager.GetString("AF_AFPOINT_ROTATION", resourceCulture);
            }
        }
        
        internal static string AF_AISERVO_1FRAME_ACT {
            get {
                return ResourceManager.GetString("AF_AISERVO_1FRAME_ACT", resourceCulture);
            }
        }
        
        internal static string AF_AISERVO_ACCELE {
            get {
                return ResourceManager.GetString("AF_AISERVO_ACCELE", resourceCulture);
            }
        }
        
        internal static string AF_AISERVO_AFFRAME_MOVE {
            get {
                return ResourceManager.GetString("AF_AISERVO_AFFRAME_MOVE", resourceCulture);
            }
        }
        
        internal static string AF_AISERVO_CONTINUOUS_ACT {
            get {
                return ResourceManager.GetString("AF_AISERVO_CONTINUOUS_ACT", resourceCulture);
            }
        }
        
        internal static string AF_AISERVO_TRACKING {
            get {
                return ResourceManager.GetString("AF_AISERVO_TRACKING", resourceCulture);
            }
        }
        
        internal static string AF_AREA_ENABLE {
            get {
                return ResourceManager.GetString("AF_AREA_ENABLE", resourceCulture);
            }
        }
        
        internal static string AF_ASSIST_BEAM {
            get {
                return ResourceManager.GetString("AF_ASSIST_BEAM", resourceCulture);
            }
        }
        
        internal static string AF_ASSIST_BEAM_FIRING {
            get {
                return ResourceManager.GetString("AF_ASSIST_BEAM_FIRING", resourceCulture);
            }
        }
        
        internal static string AF_AUTO_AF_PT_SEL_EOS_ITR_AF {
            get {
                return ResourceManager.GetString("AF_AUTO_AF_PT_SEL_EOS_ITR_AF", resourceCulture);
            }
        }
        
        internal static string AF_EXPANSION_WSELECTED {
            get {
                return ResourceManager.GetString("AF_EXPANSION_WSELECTED", resourceCulture);
            }
        }
        
        internal static string AF_FOLLOW_MODE {
            get {
                return ResourceManager.GetString("AF_FOLLOW_MODE", resourceCulture);
            }
        }
        
        internal static string AF_IN_LIVE_VIEW {
            get {
                return ResourceManager.GetString("AF_IN_LIVE_VIEW", resourceCulture);
            }
        }
        
        internal static string AF_LEARNING {
            get {
                return ResourceManager.GetString("AF_LEARNING", resourceCulture);
            }
        }
        
        internal static string AF_LENSDRIVE_WHEN_AFIMPOSSIBLE {
            get {
                return ResourceManager.GetString("AF_LENSDRIVE_WHEN_AFIMPOSSIBLE", resourceCulture);
            }
        }
        
        internal static string AF_METHOD_SELECT_FOCUS_AREA {
            get {
                return ResourceManager.GetString("AF_METHOD_SELECT_FOCUS_AREA", resourceCulture);
            }
        }
        
        internal static string AF_MICROADJUST {
            get {
                return ResourceManager.GetString("AF_MICROADJUST", resourceCulture);
            }
        }
        
        internal static string AF_MICROAJUSTMENT {
            get {
                return ResourceManager.GetString("AF_MICROAJUSTMENT", resourceCulture);
            }
        }
        
        internal static string AF_ONESHOT_ACT {
            get {
                return ResourceManager.GetString("AF_ONESHOT_ACT", resourceCulture);
            }
        }
        
        internal static string AF_ORIENTATION_LINKED_AFPOINT {
            get {
                return ResourceManager.GetString("AF_ORIENTATION_LINKED_AFPOINT", resourceCulture);
            }
        }
        
        internal static string AF_POINT_AREA_EXPANSION {
            get {
                return ResourceManager.GetString("AF_POINT_AREA_EXPANSION", resourceCulture);
            }
        }
        
        internal static string AF_POINT_AUTO_SELECTION {
            get {
                return ResourceManager.GetString("AF_POINT_AUTO_SELECTION", resourceCulture);
            }
        }
        
        internal static string AF_POINT_BRIGHTNESS {
            get {
                return ResourceManager.GetString("AF_POINT_BRIGHTNESS", resourceCulture);
            }
        }
        
        internal static string AF_POINT_DISPLAY_DURING_FOCUS {
            get {
                return ResourceManager.GetString("AF_POINT_DISPLAY_DURING_FOCUS", resourceCulture);
            }
        }
        
        internal static string AF_POINT_SELECT_PATTERN {
            get {
                return ResourceManager.GetString("AF_POINT_SELECT_PATTERN", resourceCulture);
            }
        }
        
        internal static string AF_POINT_SELECTION_METHOD {
            get {
                return ResourceManager.GetString("AF_POINT_SELECTION_METHOD", resourceCulture);
            }
        }
        
        internal static string AF_SELECTABLE_AFPOINT {
            get {
                return ResourceManager.GetString("AF_SELECTABLE_AFPOINT", resourceCulture);
            }
        }
        
        internal static string AF_USM_LENS_ELECTRONIC_MF {
            get {
                return ResourceManager.GetString("AF_USM_LENS_ELECTRONIC_MF", resourceCulture);
            }
        }
        
        internal static string AF_VF_DISPLAY_ILLUMINATION {
            get {
                return ResourceManager.GetString("AF_VF_DISPLAY_ILLUMINATION", resourceCulture);
            }
        }
        
        internal static string AFON_AELOCK_BUTTON_SW {
            get {
                return ResourceManager.GetString("AFON_AELOCK_BUTTON_SW", resourceCulture);
            }
        }
        
        internal static string AISERVO_1ST_2ND_IMG_PRIORITY {
            get {
                return ResourceManager.GetString("AISERVO_1ST_2ND_IMG_PRIORITY", resourceCulture);
            }
        }
        
        internal static string AISERVO_AF_TRACK_METHOD {
            get {
                return ResourceManager.GetString("AISERVO_AF_TRACK_METHOD", resourceCulture);
            }
        }
        
        internal static string AISERVO_TRACK_SENSITIVITY {
            get {
                return ResourceManager.GetString("AISERVO_TRACK_SENSITIVITY", resourceCulture);
            }
        }
        
        internal static string APERTURE_VALUE_RANGE {
            get {
                return ResourceManager.GetString("APERTURE_VALUE_RANGE", resourceCulture);
            }
        }
        
        internal static string APPLY_SHOOT_METERING_MODE {
            get {
                return ResourceManager.GetString("APPLY_SHOOT_METERING_MODE", resourceCulture);
            }
        }
        
        internal static string ASPECTAREA_OUTSIDE {
            get {
                return ResourceManager.GetString("ASPECTAREA_OUTSIDE", resourceCulture);
            }
        }
        
        internal static string ASSIGN_BUTTON_FUNCTION {
            get {
                return ResourceManager.GetString("ASSIGN_BUTTON_FUNCTION", resourceCulture);
            }
        }
        
        internal static string ASSIGN_FUNC_BUTTON {
            get {
                return ResourceManager.GetString("ASSIGN_FUNC_BUTTON", resourceCulture);
            }
        }
        
        internal static string ASSIGN_SET_BUTTON {
            get {
                return ResourceManager.GetString("ASSIGN_SET_BUTTON", resourceCulture);
            }
        }
        
        internal static string ASSIGN_STROBO_POPUP_BUTTON {
            get {
                return ResourceManager.GetString("ASSIGN_STROBO_POPUP_BUTTON", resourceCulture);
            }
        }
        
        internal static string AUTO_LIGHTING_OPTIMIZER {
            get {
                return ResourceManager.GetString("AUTO_LIGHTING_OPTIMIZER", resourceCulture);
            }
        }
        
        internal static string AV_SETTING_WHIHOUT_LANS {
            get {
                return ResourceManager.GetString("AV_SETTING_WHIHOUT_LANS", resourceCulture);
            }
        }
        
        internal static string BRAKET_AUTO_CANCEL {
            get {
                return ResourceManager.GetString("BRAKET_AUTO_CANCEL", resourceCulture);
            }
        }
        
        internal static string BRAKET_SEQUENCE {
            get {
                return ResourceManager.GetString("BRAKET_SEQUENCE", resourceCulture);
            }
        }
        
        internal static string BUTTON_FUNCTION_SUBDIAL_OFF {
            get {
                return ResourceManager.GetString("BUTTON_FUNCTION_SUBDIAL_OFF", resourceCulture);
            }
        }
        
        internal static string CONTINOUS_SHOOT_SPEED {
            get {
                return ResourceManager.GetString("CONTINOUS_SHOOT_SPEED", resourceCulture);
            }
        }
        
        internal static string DELETE_DEFAULT_FOCUS {
            get {
                return ResourceManager.GetString("DELETE_DEFAULT_FOCUS", resourceCulture);
            }
        }
        
        internal static string DIAL_DIRECTION_DURING_TVAV {
            get {
                return ResourceManager.GetString("DIAL_DIRECTION_DURING_TVAV", resourceCulture);
            }
        }
        
        internal static string DISPLAY_AF_POINT_POSITION {
            get {
                return ResourceManager.GetString("DISPLAY_AF_POINT_POSITION", resourceCulture);
            }
        }
        
        internal static string DRIVEMODE_LIMIT {
            get {
                return ResourceManager.GetString("DRIVEMODE_LIMIT", resourceCulture);
            }
        }
        
        internal static string EPOSURE_MODE_MANUAL_MODES {
            get {
                return ResourceManager.GetString("EPOSURE_MODE_MANUAL_MODES", resourceCulture);
            }
        }
        
        internal static string ETTL_II_FLASH_METERING {
            get {
                return ResourceManager.GetString("ETTL_II_FLASH_METERING", resourceCulture);
            }
        }
        
        internal static string EXPOSURE_LEVEL_INCREMENTS {
            get {
                return ResourceManager.GetString("EXPOSURE_LEVEL_INCREMENTS", resourceCulture);
            }
        }
        
        internal static string EXPOUSURE_ADJUST {
            get {
                return ResourceManager.GetString("EXPOUSURE_ADJUST", resourceCulture);
            }
        }
        
        internal static string FINDER_ALERT {
            get {
                return ResourceManager.GetString("FINDER_ALERT", resourceCulture);
            }
        }
        
        internal static string FLASH_EXPOUSURE_ADJUST {
            get {
                return ResourceManager.GetString("FLASH_EXPOUSURE_ADJUST", resourceCulture);
            }
        }
        
        internal static string FLASH_FIRING {
            get {
                return ResourceManager.GetString("FLASH_FIRING", resourceCulture);
            }
        }
        
        internal static string FLUSH_SYNC_SPEED_AV_MODE {
            get {
                return ResourceManager.GetString("FLUSH_SYNC_SPEED_AV_MODE", resourceCulture);
            }
        }
        
        internal static string FOCUS_CONFIRMATION_IN_MF {
            get {
                return ResourceManager.GetString("FOCUS_CONFIRMATION_IN_MF", resourceCulture);
            }
        }
        
        internal static string FOCUSING_SCREEN {
            get {
                return ResourceManager.GetString("FOCUSING_SCREEN", resourceCulture);
            }
        }
        
        internal static string HDMI_OUTPUT_DURING_FULL_HD {
            get {
                return ResourceManager.GetString("HDMI_OUTPUT_DURING_FULL_HD", resourceCulture);
            }
        }
        
        internal static string HIGH_ISO_NOISE_REDUCTION {
            get {
                return ResourceManager.GetString("HIGH_ISO_NOISE_REDUCTION", resourceCulture);
            }
        }
        
        internal static string HIGHLIGHT_TONE_PRIORITY {
            get {
                return ResourceManager.GetString("HIGHLIGHT_TONE_PRIORITY", resourceCulture);
            }
        }
        
        internal static string INFO_BUTTON_WHEN_SHOOTING {
            get {
                return ResourceManager.GetString("INFO_BUTTON_WHEN_SHOOTING", resourceCulture);
            }
        }
        
        internal static string ISO_EXPANSION {
            get {
                return ResourceManager.GetString("ISO_EXPANSION", resourceCulture);
            }
        }
        
        internal static string ISO_EXPANSION_HIGHT_LOW {
            get {
                return ResourceManager.GetString("ISO_EXPANSION_HIGHT_LOW", resourceCulture);
            }
        }
        
        internal static string ISO_SPEED_INCREMENTS {
            get {
                return ResourceManager.GetString("ISO_SPEED_INCREMENTS", resourceCulture);
            }
        }
        
        internal static string LCD_DISP_WHEN_POWER_ON {
            get {
                return ResourceManager.GetString("LCD_DISP_WHEN_POWER_ON", resourceCulture);
            }
        }
        
        internal static string LCD_ILLUMI_DURING_BULB {
            get {
                return ResourceManager.GetString("LCD_ILLUMI_DURING_BULB", resourceCulture);
            }
        }
        
        internal static string LENS_AF_STOP_BUTTON_FUNCTION {
            get {
                return ResourceManager.GetString("LENS_AF_STOP_BUTTON_FUNCTION", resourceCulture);
            }
        }
        
        internal static string LENS_DRIVE_WHEN_AF_IMPOSSIBLE {
            get {
                return ResourceManager.GetString("LENS_DRIVE_WHEN_AF_IMPOSSIBLE", resourceCulture);
            }
        }
        
        internal static string LIMIT_CONTINOUS_SHOT_COUNT {
            get {
                return ResourceManager.GetString("LIMIT_CONTINOUS_SHOT_COUNT", resourceCulture);
            }
        }
        
        internal static string LIMITATION_OF_AF_POINT_SEL {
            get {
                return ResourceManager.GetString("LIMITATION_OF_AF_POINT_SEL", resourceCulture);
            }
        }
        
        internal static string LIVE_VIEW_EXPOSURE_SIMULATION {
            get {
                return ResourceManager.GetString("LIVE_VIEW_EXPOSURE_SIMULATION", resourceCulture);
            }
        }
        
        internal static string LONG_EXP_NOISE_REDUCTION {
            get {
                return ResourceManager.GetString("LONG_EXP_NOISE_REDUCTION", resourceCulture);
            }
        }
        
        internal static string MEDIA_SIZE_SETTING {
            get {
                return ResourceManager.GetString("MEDIA_SIZE_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_AEB {
            get {
                return ResourceManager.GetString("MENU_AEB", resourceCulture);
            }
        }
        
        internal static string MENU_AF_METHOD {
            get {
                return ResourceManager.GetString("MENU_AF_METHOD", resourceCulture);
            }
        }
        
        internal static string MENU_AF_POINT_DISP {
            get {
                return ResourceManager.GetString("MENU_AF_POINT_DISP", resourceCulture);
            }
        }
        
        internal static string MENU_ART_FILTER {
            get {
                return ResourceManager.GetString("MENU_ART_FILTER", resourceCulture);
            }
        }
        
        internal static string MENU_AUTO_LIGHTING_OPTIMIZER {
            get {
                return ResourceManager.GetString("MENU_AUTO_LIGHTING_OPTIMIZER", resourceCulture);
            }
        }
        
        internal static string MENU_AUTO_POWER_OFF {
            get {
                return ResourceManager.GetString("MENU_AUTO_POWER_OFF", resourceCulture);
            }
        }
        
        internal static string MENU_AUTO_ROTATE {
            get {
                return ResourceManager.GetString("MENU_AUTO_ROTATE", resourceCulture);
            }
        }
        
        internal static string MENU_AUTOPLAY {
            get {
                return ResourceManager.GetString("MENU_AUTOPLAY", resourceCulture);
            }
        }
        
        internal static string MENU_BASE_CAMERA_SETTING {
            get {
                return ResourceManager.GetString("MENU_BASE_CAMERA_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_BATTERY_INFO {
            get {
                return ResourceManager.GetString("MENU_BATTERY_INFO", resourceCulture);
            }
        }
        
        internal static string MENU_BEEP {
            get {
                return ResourceManager.GetString("MENU_BEEP", resourceCulture);
            }
        }
        
        internal static string MENU_BRIGHT_TONE_PRIORITY {
            get {
                return ResourceManager.GetString("MENU_BRIGHT_TONE_PRIORITY", resourceCulture);
            }
        }
        
        internal static string MENU_CAMERA_USER_SETTING {
            get {
                return ResourceManager.GetString("MENU_CAMERA_USER_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_CAMUSERSET_SAVE_LOAD {
            get {
                return ResourceManager.GetString("MENU_CAMUSERSET_SAVE_LOAD", resourceCulture);
            }
        }
        
        internal static string MENU_CARD_FOLDER {
            get {
                return ResourceManager.GetString("MENU_CARD_FOLDER", resourceCulture);
            }
        }
        
        internal static string MENU_CARD_FORMAT {
            get {
                return ResourceManager.GetString("MENU_CARD_FORMAT", resourceCulture);
            }
        }
        
        internal static string MENU_CF_CARD_FORMAT {
            get {
                return ResourceManager.GetString("MENU_CF_CARD_FORMAT", resourceCulture);
            }
        }
        
        internal static string MENU_CFN_AUTO_FOCUS {
            get {
                return ResourceManager.GetString("MENU_CFN_AUTO_FOCUS", resourceCulture);
            }
        }
        
        internal static string MENU_CFN_CLEAR_ALL {
            get {
                return ResourceManager.GetString("MENU_CFN_CLEAR_ALL", resourceCulture);
            }
        }
        
        internal static string MENU_CFN_EXPOSURE {
            get {
                return ResourceManager.GetString("MENU_CFN_EXPOSURE", resourceCulture);
            }
        }
        
        internal static string MENU_CFN_IMAGE {
            get {
                return ResourceManager.GetString("MENU_CFN_IMAGE", resourceCulture);
            }
        }
        
        internal static string MENU_CFN_IMAGE_FLASH_DISPLAY {
            get {
                return ResourceManager.GetString("MENU_CFN_IMAGE_FLASH_DISPLAY", resourceCulture);
            }
        }
        
        internal static string MENU_CFN_OPERATION_OTHERS {
            get {
                return ResourceManager.GetString("MENU_CFN_OPERATION_OTHERS", resourceCulture);
            }
        }
        
        internal static string MENU_CFN_REGUSTER_APPLY {
            get {
                return ResourceManager.GetString("MENU_CFN_REGUSTER_APPLY", resourceCulture);
            }
        }
        
        internal static string MENU_CLEAR_SETTING {
            get {
                return ResourceManager.GetString("MENU_CLEAR_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_CLEAR_SETTINGS {
            get {
                return ResourceManager.GetString("MENU_CLEAR_SETTINGS", resourceCulture);
            }
        }
        
        internal static string MENU_CMODE_C1_C3 {
            get {
                return ResourceManager.GetString("MENU_CMODE_C1_C3", resourceCulture);
            }
        }
        
        internal static string MENU_COLOR_SPACE {
            get {
                return ResourceManager.GetString("MENU_COLOR_SPACE", resourceCulture);
            }
        }
        
        internal static string MENU_COMP_AEB {
            get {
                return ResourceManager.GetString("MENU_COMP_AEB", resourceCulture);
            }
        }
        
        internal static string MENU_COPYRIGHT {
            get {
                return ResourceManager.GetString("MENU_COPYRIGHT", resourceCulture);
            }
        }
        
        internal static string MENU_CUSTOM_FUNCTIONS {
            get {
                return ResourceManager.GetString("MENU_CUSTOM_FUNCTIONS", resourceCulture);
            }
        }
        
        internal static string MENU_CUSTOM_WB {
            get {
                return ResourceManager.GetString("MENU_CUSTOM_WB", resourceCulture);
            }
        }
        
        internal static string MENU_DATE_TIME {
            get {
                return ResourceManager.GetString("MENU_DATE_TIME", resourceCulture);
            }
        }
        
        internal static string MENU_DATE_TIME_AREA {
            get {
                return ResourceManager.GetString("MENU_DATE_TIME_AREA", resourceCulture);
            }
        }
        
        internal static string MENU_DIAGFN {
            get {
                return ResourceManager.GetString("MENU_DIAGFN", resourceCulture);
            }
        }
        
        internal static string MENU_DT_TRANSFER {
            get {
                return ResourceManager.GetString("MENU_DT_TRANSFER", resourceCulture);
            }
        }
        
        internal static string MENU_DUAL_OUTPUT {
            get {
                return ResourceManager.GetString("MENU_DUAL_OUTPUT", resourceCulture);
            }
        }
        
        internal static string MENU_DUST_DELETE_DATA {
            get {
                return ResourceManager.GetString("MENU_DUST_DELETE_DATA", resourceCulture);
            }
        }
        
        internal static string MENU_ENLARGE_DISP {
            get {
                return ResourceManager.GetString("MENU_ENLARGE_DISP", resourceCulture);
            }
        }
        
        internal static string MENU_ERASE_IMAGE {
            get {
                return ResourceManager.GetString("MENU_ERASE_IMAGE", resourceCulture);
            }
        }
        
        internal static string MENU_EXPOSURE_SIMULATION {
            get {
                return ResourceManager.GetString("MENU_EXPOSURE_SIMULATION", resourceCulture);
            }
        }
        
        internal static string MENU_EXTERN_MEDIA_BACKUP {
            get {
                return ResourceManager.GetString("MENU_EXTERN_MEDIA_BACKUP", resourceCulture);
            }
        }
        
        internal static string MENU_EXTERN_SPEEDLIGHT_CTL {
            get {
                return ResourceManager.GetString("MENU_EXTERN_SPEEDLIGHT_CTL", resourceCulture);
            }
        }
        
        internal static string MENU_EXTERN_SPEEDLIGHT_CTL_REC_GR {
            get {
                return ResourceManager.GetString("MENU_EXTERN_SPEEDLIGHT_CTL_REC_GR", resourceCulture);
            }
        }
        
        internal static string MENU_EYEFI_TRANSFER {
            get {
                return ResourceManager.GetString("MENU_EYEFI_TRANSFER", resourceCulture);
            }
        }
        
        internal static string MENU_FILE_NAME {
            get {
                return ResourceManager.GetString("MENU_FILE_NAME", resourceCulture);
            }
        }
        
        internal static string MENU_FILE_NAME_SETTING {
            get {
                return ResourceManager.GetString("MENU_FILE_NAME_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_FILE_NUMBERING {
            get {
                return ResourceManager.GetString("MENU_FILE_NUMBERING", resourceCulture);
            }
        }
        
        internal static string MENU_FINDER_GRID {
            get {
                return ResourceManager.GetString("MENU_FINDER_GRID", resourceCulture);
            }
        }
        
        internal static string MENU_FIRMWARE_UPDATE {
            get {
                return ResourceManager.GetString("MENU_FIRMWARE_UPDATE", resourceCulture);
            }
        }
        
        internal static string MENU_FLASH_EXPOSURE_COMP {
            get {
                return ResourceManager.GetString("MENU_FLASH_EXPOSURE_COMP", resourceCulture);
            }
        }
        
        internal static string MENU_FOLDER_SELECT {
            get {
                return ResourceManager.GetString("MENU_FOLDER_SELECT", resourceCulture);
            }
        }
        
        internal static string MENU_FORMAT_CARD {
            get {
                return ResourceManager.GetString("MENU_FORMAT_CARD", resourceCulture);
            }
        }
        
        internal static string MENU_GRID {
            get {
                return ResourceManager.GetString("MENU_GRID", resourceCulture);
            }
        }
        
        internal static string MENU_GUIDANCE {
            get {
                return ResourceManager.GetString("MENU_GUIDANCE", resourceCulture);
            }
        }
        
        internal static string MENU_HAND_WORK_SWEEP {
            get {
                return ResourceManager.GetString("MENU_HAND_WORK_SWEEP", resourceCulture);
            }
        }
        
        internal static string MENU_HDMI_CONTROL {
            get {
                return ResourceManager.GetString("MENU_HDMI_CONTROL", resourceCulture);
            }
        }
        
        internal static string MENU_HDMI_FRAME_RATE {
            get {
                return ResourceManager.GetString("MENU_HDMI_FRAME_RATE", resourceCulture);
            }
        }
        
        internal static string MENU_HDR {
            get {
                return ResourceManager.GetString("MENU_HDR", resourceCulture);
            }
        }
        
        internal static string MENU_HI_ISO_NOISE_REDUCTION {
            get {
                return ResourceManager.GetString("MENU_HI_ISO_NOISE_REDUCTION", resourceCulture);
            }
        }
        
        internal static string MENU_HIGHLIGT_ALERT {
            get {
                return ResourceManager.GetString("MENU_HIGHLIGT_ALERT", resourceCulture);
            }
        }
        
        internal static string MENU_HISTOGRAM {
            get {
                return ResourceManager.GetString("MENU_HISTOGRAM", resourceCulture);
            }
        }
        
        internal static string MENU_IMAGE_COPY {
            get {
                return ResourceManager.GetString("MENU_IMAGE_COPY", resourceCulture);
            }
        }
        
        internal static string MENU_IMAGE_QUALITY {
            get {
                return ResourceManager.GetString("MENU_IMAGE_QUALITY", resourceCulture);
            }
        }
        
        internal static string MENU_IMAGE_QUALITY_2 {
            get {
                return ResourceManager.GetString("MENU_IMAGE_QUALITY_2", resourceCulture);
            }
        }
        
        internal static string MENU_IMAGE_REVIEW {
            get {
                return ResourceManager.GetString("MENU_IMAGE_REVIEW", resourceCulture);
            }
        }
        
        internal static string MENU_IMAGE_SIZE {
            get {
                return ResourceManager.GetString("MENU_IMAGE_SIZE", resourceCulture);
            }
        }
        
        internal static string MENU_IMG_TYPE_SIZE {
            get {
                return ResourceManager.GetString("MENU_IMG_TYPE_SIZE", resourceCulture);
            }
        }
        
        internal static string MENU_INFO_BUTTON_AT_SHOOTING {
            get {
                return ResourceManager.GetString("MENU_INFO_BUTTON_AT_SHOOTING", resourceCulture);
            }
        }
        
        internal static string MENU_INFO_BUTTON_DISPLAY {
            get {
                return ResourceManager.GetString("MENU_INFO_BUTTON_DISPLAY", resourceCulture);
            }
        }
        
        internal static string MENU_INIT_CAMERA_SETTING {
            get {
                return ResourceManager.GetString("MENU_INIT_CAMERA_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_ISO_AUTO_MAX {
            get {
                return ResourceManager.GetString("MENU_ISO_AUTO_MAX", resourceCulture);
            }
        }
        
        internal static string MENU_ISO_SET {
            get {
                return ResourceManager.GetString("MENU_ISO_SET", resourceCulture);
            }
        }
        
        internal static string MENU_JPEG_QUALITY {
            get {
                return ResourceManager.GetString("MENU_JPEG_QUALITY", resourceCulture);
            }
        }
        
        internal static string MENU_JUMP_BY_MAINDILAL {
            get {
                return ResourceManager.GetString("MENU_JUMP_BY_MAINDILAL", resourceCulture);
            }
        }
        
        internal static string MENU_LAN_FUNC_SET {
            get {
                return ResourceManager.GetString("MENU_LAN_FUNC_SET", resourceCulture);
            }
        }
        
        internal static string MENU_LAN_GPS_SET {
            get {
                return ResourceManager.GetString("MENU_LAN_GPS_SET", resourceCulture);
            }
        }
        
        internal static string MENU_LANGUAGE {
            get {
                return ResourceManager.GetString("MENU_LANGUAGE", resourceCulture);
            }
        }
        
        internal static string MENU_LCD_AUTO_OFF {
            get {
                return ResourceManager.GetString("MENU_LCD_AUTO_OFF", resourceCulture);
            }
        }
        
        internal static string MENU_LCD_BRIGHTNESS {
            get {
                return ResourceManager.GetString("MENU_LCD_BRIGHTNESS", resourceCulture);
            }
        }
        
        internal static string MENU_LCD_OFFON_BUTTON {
            get {
                return ResourceManager.GetString("MENU_LCD_OFFON_BUTTON", resourceCulture);
            }
        }
        
        internal static string MENU_LENS_CORRECTION {
            get {
                return ResourceManager.GetString("MENU_LENS_CORRECTION", resourceCulture);
            }
        }
        
        internal static string MENU_LIVE_VIEW_ITEM {
            get {
                return ResourceManager.GetString("MENU_LIVE_VIEW_ITEM", resourceCulture);
            }
        }
        
        internal static string MENU_LIVE_VIEW_MOVIE_SETTING {
            get {
                return ResourceManager.GetString("MENU_LIVE_VIEW_MOVIE_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_LIVE_VIEW_SETTING {
            get {
                return ResourceManager.GetString("MENU_LIVE_VIEW_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_LIVE_VIEW_SHOOT {
            get {
                return ResourceManager.GetString("MENU_LIVE_VIEW_SHOOT", resourceCulture);
            }
        }
        
        internal static string MENU_LODING_CAMERA_SETTING {
            get {
                return ResourceManager.GetString("MENU_LODING_CAMERA_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_LOUDNESS {
            get {
                return ResourceManager.GetString("MENU_LOUDNESS", resourceCulture);
            }
        }
        
        internal static string MENU_LV_AF_MODE {
            get {
                return ResourceManager.GetString("MENU_LV_AF_MODE", resourceCulture);
            }
        }
        
        internal static string MENU_LV_ASPECT {
            get {
                return ResourceManager.GetString("MENU_LV_ASPECT", resourceCulture);
            }
        }
        
        internal static string MENU_LV_METERING_TIMER {
            get {
                return ResourceManager.GetString("MENU_LV_METERING_TIMER", resourceCulture);
            }
        }
        
        internal static string MENU_LV_MOVIE_START_RELEASE_BTN {
            get {
                return ResourceManager.GetString("MENU_LV_MOVIE_START_RELEASE_BTN", resourceCulture);
            }
        }
        
        internal static string MENU_LV_SHUTTER {
            get {
                return ResourceManager.GetString("MENU_LV_SHUTTER", resourceCulture);
            }
        }
        
        internal static string MENU_MAGNIFY_IMAGE {
            get {
                return ResourceManager.GetString("MENU_MAGNIFY_IMAGE", resourceCulture);
            }
        }
        
        internal static string MENU_MEDIA_FOLDER {
            get {
                return ResourceManager.GetString("MENU_MEDIA_FOLDER", resourceCulture);
            }
        }
        
        internal static string MENU_METERING_MODE {
            get {
                return ResourceManager.GetString("MENU_METERING_MODE", resourceCulture);
            }
        }
        
        internal static string MENU_MIRRORUP {
            get {
                return ResourceManager.GetString("MENU_MIRRORUP", resourceCulture);
            }
        }
        
        internal static string MENU_MOVIE_REC_AF {
            get {
                return ResourceManager.GetString("MENU_MOVIE_REC_AF", resourceCulture);
            }
        }
        
        internal static string MENU_MOVIE_RECORDING {
            get {
                return ResourceManager.GetString("MENU_MOVIE_RECORDING", resourceCulture);
            }
        }
        
        internal static string MENU_MOVIE_SERVO_AF {
            get {
                return ResourceManager.GetString("MENU_MOVIE_SERVO_AF", resourceCulture);
            }
        }
        
        internal static string MENU_MOVIE_SIZE {
            get {
                return ResourceManager.GetString("MENU_MOVIE_SIZE", resourceCulture);
            }
        }
        
        internal static string MENU_MOVIE_TIMECODE {
            get {
                return ResourceManager.GetString("MENU_MOVIE_TIMECODE", resourceCulture);
            }
        }
        
        internal static string MENU_MULTIPLE_EXPOSURE {
            get {
                return ResourceManager.GetString("MENU_MULTIPLE_EXPOSURE", resourceCulture);
            }
        }
        
        internal static string MENU_MWB_REGIST {
            get {
                return ResourceManager.GetString("MENU_MWB_REGIST", resourceCulture);
            }
        }
        
        internal static string MENU_NOISE_REDUCTION {
            get {
                return ResourceManager.GetString("MENU_NOISE_REDUCTION", resourceCulture);
            }
        }
        
        internal static string MENU_ONESHOT_RAW {
            get {
                return ResourceManager.GetString("MENU_ONESHOT_RAW", resourceCulture);
            }
        }
        
        internal static string MENU_PERIPHERAL_ILLUMINATION {
            get {
                return ResourceManager.GetString("MENU_PERIPHERAL_ILLUMINATION", resourceCulture);
            }
        }
        
        internal static string MENU_PHOTO_BOOK {
            get {
                return ResourceManager.GetString("MENU_PHOTO_BOOK", resourceCulture);
            }
        }
        
        internal static string MENU_PHOTO_STUDIO_ISOCOMP {
            get {
                return ResourceManager.GetString("MENU_PHOTO_STUDIO_ISOCOMP", resourceCulture);
            }
        }
        
        internal static string MENU_PICTURE_STYLE {
            get {
                return ResourceManager.GetString("MENU_PICTURE_STYLE", resourceCulture);
            }
        }
        
        internal static string MENU_PLAYING_GRID {
            get {
                return ResourceManager.GetString("MENU_PLAYING_GRID", resourceCulture);
            }
        }
        
        internal static string MENU_PM_MAGNIFY_SET {
            get {
                return ResourceManager.GetString("MENU_PM_MAGNIFY_SET", resourceCulture);
            }
        }
        
        internal static string MENU_PRINT_ORDER {
            get {
                return ResourceManager.GetString("MENU_PRINT_ORDER", resourceCulture);
            }
        }
        
        internal static string MENU_PROTECT_IMAGE {
            get {
                return ResourceManager.GetString("MENU_PROTECT_IMAGE", resourceCulture);
            }
        }
        
        internal static string MENU_RATING {
            get {
                return ResourceManager.GetString("MENU_RATING", resourceCulture);
            }
        }
        
        internal static string MENU_RATING_BTN {
            get {
                return ResourceManager.GetString("MENU_RATING_BTN", resourceCulture);
            }
        }
        
        internal static string MENU_RAW_DEVELOP {
            get {
                return ResourceManager.GetString("MENU_RAW_DEVELOP", resourceCulture);
            }
        }
        
        internal static string MENU_RECFUNC_MEDIAFOLDER {
            get {
                return ResourceManager.GetString("MENU_RECFUNC_MEDIAFOLDER", resourceCulture);
            }
        }
        
        internal static string MENU_RED_EYE_REDUCTION {
            get {
                return ResourceManager.GetString("MENU_RED_EYE_REDUCTION", resourceCulture);
            }
        }
        
        internal static string MENU_RED_EYE_REDUCTION_2 {
            get {
                return ResourceManager.GetString("MENU_RED_EYE_REDUCTION_2", resourceCulture);
            }
        }
        
        internal static string MENU_REGULATORY {
            get {
                return ResourceManager.GetString("MENU_REGULATORY", resourceCulture);
            }
        }
        
        internal static string MENU_RESIZE {
            get {
                return ResourceManager.GetString("MENU_RESIZE", resourceCulture);
            }
        }
        
        internal static string MENU_REVIEW_TIME {
            get {
                return ResourceManager.GetString("MENU_REVIEW_TIME", resourceCulture);
            }
        }
        
        internal static string MENU_ROTATE {
            get {
                return ResourceManager.GetString("MENU_ROTATE", resourceCulture);
            }
        }
        
        internal static string MENU_ROTATE_IMAGE {
            get {
                return ResourceManager.GetString("MENU_ROTATE_IMAGE", resourceCulture);
            }
        }
        
        internal static string MENU_SAVE_CAMEA_SETTING {
            get {
                return ResourceManager.GetString("MENU_SAVE_CAMEA_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_SCREEN_COLOR {
            get {
                return ResourceManager.GetString("MENU_SCREEN_COLOR", resourceCulture);
            }
        }
        
        internal static string MENU_SENSOR_CLEANING {
            get {
                return ResourceManager.GetString("MENU_SENSOR_CLEANING", resourceCulture);
            }
        }
        
        internal static string MENU_SENSOR_CLEANING_MANUAL {
            get {
                return ResourceManager.GetString("MENU_SENSOR_CLEANING_MANUAL", resourceCulture);
            }
        }
        
        internal static string MENU_SET_CUSTOM_WB {
            get {
                return ResourceManager.GetString("MENU_SET_CUSTOM_WB", resourceCulture);
            }
        }
        
        internal static string MENU_SHOOT_NO_CARD {
            get {
                return ResourceManager.GetString("MENU_SHOOT_NO_CARD", resourceCulture);
            }
        }
        
        internal static string MENU_SLIDE_SHOW {
            get {
                return ResourceManager.GetString("MENU_SLIDE_SHOW", resourceCulture);
            }
        }
        
        internal static string MENU_SOUND_REC {
            get {
                return ResourceManager.GetString("MENU_SOUND_REC", resourceCulture);
            }
        }
        
        internal static string MENU_SPEEDLIGHT_CTL {
            get {
                return ResourceManager.GetString("MENU_SPEEDLIGHT_CTL", resourceCulture);
            }
        }
        
        internal static string MENU_SPEEDLIGHT_CTL_REC_GR {
            get {
                return ResourceManager.GetString("MENU_SPEEDLIGHT_CTL_REC_GR", resourceCulture);
            }
        }
        
        internal static string MENU_STILL_CONTINUOUS_AF {
            get {
                return ResourceManager.GetString("MENU_STILL_CONTINUOUS_AF", resourceCulture);
            }
        }
        
        internal static string MENU_SUBDIAL_LOCK {
            get {
                return ResourceManager.GetString("MENU_SUBDIAL_LOCK", resourceCulture);
            }
        }
        
        internal static string MENU_TIME_CODE_PLAY {
            get {
                return ResourceManager.GetString("MENU_TIME_CODE_PLAY", resourceCulture);
            }
        }
        
        internal static string MENU_TIME_ZONE {
            get {
                return ResourceManager.GetString("MENU_TIME_ZONE", resourceCulture);
            }
        }
        
        internal static string MENU_TOUCH_OPERATION {
            get {
                return ResourceManager.GetString("MENU_TOUCH_OPERATION", resourceCulture);
            }
        }
        
        internal static string MENU_TOUCH_PAD {
            get {
                return ResourceManager.GetString("MENU_TOUCH_PAD", resourceCulture);
            }
        }
        
        internal static string MENU_TOUCH_SHUTTER {
            get {
                return ResourceManager.GetString("MENU_TOUCH_SHUTTER", resourceCulture);
            }
        }
        
        internal static string MENU_TRANSMIT_ORDER {
            get {
                return ResourceManager.GetString("MENU_TRANSMIT_ORDER", resourceCulture);
            }
        }
        
        internal static string MENU_USER_CAMERA_SETTING {
            get {
                return ResourceManager.GetString("MENU_USER_CAMERA_SETTING", resourceCulture);
            }
        }
        
        internal static string MENU_VIDEO_SNAP {
            get {
                return ResourceManager.GetString("MENU_VIDEO_SNAP", resourceCulture);
            }
        }
        
        internal static string MENU_VIDEO_STYLE {
            get {
                return ResourceManager.GetString("MENU_VIDEO_STYLE", resourceCulture);
            }
        }
        
        internal static string MENU_WB {
            get {
                return ResourceManager.GetString("MENU_WB", resourceCulture);
            }
        }
        
        internal static string MENU_WB_BKT {
            get {
                return ResourceManager.GetString("MENU_WB_BKT", resourceCulture);
            }
        }
        
        internal static string MENU_WB_SHIFT_BKT {
            get {
                return ResourceManager.GetString("MENU_WB_SHIFT_BKT", resourceCulture);
            }
        }
        
        internal static string MENU_WFT_SETTING {
            get {
                return ResourceManager.GetString("MENU_WFT_SETTING", resourceCulture);
            }
        }
        
        internal static string METERING_USED_IN_MANUAL_EXP {
            get {
                return ResourceManager.GetString("METERING_USED_IN_MANUAL_EXP", resourceCulture);
            }
        }
        
        internal static string MIRROR_LOCKUP {
            get {
                return ResourceManager.GetString("MIRROR_LOCKUP", resourceCulture);
            }
        }
        
        internal static string MULTI_LOCK_CTR {
            get {
                return ResourceManager.GetString("MULTI_LOCK_CTR", resourceCulture);
            }
        }
        
        internal static string MULTICONTROLLER_WHILE_METER {
            get {
                return ResourceManager.GetString("MULTICONTROLLER_WHILE_METER", resourceCulture);
            }
        }
        
        internal static string NUMBER_BRAKET_SHOTS {
            get {
                return ResourceManager.GetString("NUMBER_BRAKET_SHOTS", resourceCulture);
            }
        }
        
        internal static string PROTECT_MIC_BUTTON_FNCTION {
            get {
                return ResourceManager.GetString("PROTECT_MIC_BUTTON_FNCTION", resourceCulture);
            }
        }
        
        internal static string QUICK_CONTROL_DIAL_IN_METER {
            get {
                return ResourceManager.GetString("QUICK_CONTROL_DIAL_IN_METER", resourceCulture);
            }
        }
        
        internal static string RESTRICT_METERING_MODES {
            get {
                return ResourceManager.GetString("RESTRICT_METERING_MODES", resourceCulture);
            }
        }
        
        internal static string RESTRICT_SHOOTING_MODES {
            get {
                return ResourceManager.GetString("RESTRICT_SHOOTING_MODES", resourceCulture);
            }
        }
        
        internal static string RSTR_CFN_AF_HOMEPOSITION {
            get {
                return ResourceManager.GetString("RSTR_CFN_AF_HOMEPOSITION", resourceCulture);
            }
        }
        
        internal static string SAFETY_SIFT {
            get {
                return ResourceManager.GetString("SAFETY_SIFT", resourceCulture);
            }
        }
        
        internal static string SAMPLINGF_REQ {
            get {
                return ResourceManager.GetString("SAMPLINGF_REQ", resourceCulture);
            }
        }
        
        internal static string SELECT_USABLE_METERING_MODES {
            get {
                return ResourceManager.GetString("SELECT_USABLE_METERING_MODES", resourceCulture);
            }
        }
        
        internal static string SELECT_USABLE_SHOOT_MODES {
            get {
                return ResourceManager.GetString("SELECT_USABLE_SHOOT_MODES", resourceCulture);
            }
        }
        
        internal static string SELECTABLE_AF_POINT {
            get {
                return ResourceManager.GetString("SELECTABLE_AF_POINT", resourceCulture);
            }
        }
        
        internal static string SET_APERTURE_RANGE {
            get {
                return ResourceManager.GetString("SET_APERTURE_RANGE", resourceCulture);
            }
        }
        
        internal static string SET_BUTTON_WHEN_SHOOTING {
            get {
                return ResourceManager.GetString("SET_BUTTON_WHEN_SHOOTING", resourceCulture);
            }
        }
        
        internal static string SHORTENED_RELEASE_TIME_LAG {
            get {
                return ResourceManager.GetString("SHORTENED_RELEASE_TIME_LAG", resourceCulture);
            }
        }
        
        internal static string SHUTTER_AE_LOCK_BUTTON {
            get {
                return ResourceManager.GetString("SHUTTER_AE_LOCK_BUTTON", resourceCulture);
            }
        }
        
        internal static string SHUTTER_AFON_AELOCK_BUTTON {
            get {
                return ResourceManager.GetString("SHUTTER_AFON_AELOCK_BUTTON", resourceCulture);
            }
        }
        
        internal static string SHUTTER_AFON_BUTTON {
            get {
                return ResourceManager.GetString("SHUTTER_AFON_BUTTON", resourceCulture);
            }
        }
        
        internal static string SHUTTER_CURTAIN_SYNC {
            get {
                return ResourceManager.GetString("SHUTTER_CURTAIN_SYNC", resourceCulture);
            }
        }
        
        internal static string SHUTTER_RELEASE_TIME_LAG {
            get {
                return ResourceManager.GetString("SHUTTER_RELEASE_TIME_LAG", resourceCulture);
            }
        }
        
        internal static string SHUTTER_SPEED_RANGE {
            get {
                return ResourceManager.GetString("SHUTTER_SPEED_RANGE", resourceCulture);
            }
        }
        
        internal static string SPOT_METER_LINK_AF_POINT {
            get {
                return ResourceManager.GetString("SPOT_METER_LINK_AF_POINT", resourceCulture);
            }
        }
        
        internal static string SPOT_METER_LINKED_AF_PT {
            get {
                return ResourceManager.GetString("SPOT_METER_LINKED_AF_PT", resourceCulture);
            }
        }
        
        internal static string START_MOVIE_SHOOTING {
            get {
                return ResourceManager.GetString("START_MOVIE_SHOOTING", resourceCulture);
            }
        }
        
        internal static string SUPERIMPOSED_DISPLAY {
            get {
                return ResourceManager.GetString("SUPERIMPOSED_DISPLAY", resourceCulture);
            }
        }
        
        internal static string SWICTH_AFON_AELOCK_BUTTONS {
            get {
                return ResourceManager.GetString("SWICTH_AFON_AELOCK_BUTTONS", resourceCulture);
            }
        }
        
        internal static string TIMER_DURATION {
            get {
                return ResourceManager.GetString("TIMER_DURATION", resourceCulture);
            }
        }
        
        internal static string TIMER_LANGTH_FOR_TIMER {
            get {
                return ResourceManager.GetString("TIMER_LANGTH_FOR_TIMER", resourceCulture);
            }
        }
        
        internal static string TVAV_SET_FOR_MANUAL_EXP {
            get {
                return ResourceManager.GetString("TVAV_SET_FOR_MANUAL_EXP", resourceCulture);
            }
        }
        
        internal static string UNKNOWN {
            get {
                return ResourceManager.GetString("UNKNOWN", resourceCulture);
            }
        }
        
        internal static string USM_LENS_ELECTRONIC_MF {
            get {
                return ResourceManager.GetString("USM_LENS_ELECTRONIC_MF", resourceCulture);
            }
        }
        
        internal static string VERTICAL_HORIZONTAL_AF_POINT {
            get {
                return ResourceManager.GetString("VERTICAL_HORIZONTAL_AF_POINT", resourceCulture);
            }
        }
        
        internal static string VF_DISPLAY_ILLUMINATION {
            get {
                return ResourceManager.GetString("VF_DISPLAY_ILLUMINATION", resourceCulture);
            }
        }
        
        internal static string VIEW_FINDER_INFO_DURING_EXP {
            get {
                return ResourceManager.GetString("VIEW_FINDER_INFO_DURING_EXP", resourceCulture);
            }
        }
        
        internal static string WB_MEDIA_IMAGESIZE_SET {
            get {
                return ResourceManager.GetString("WB_MEDIA_IMAGESIZE_SET", resourceCulture);
            }
        }
    }
}
