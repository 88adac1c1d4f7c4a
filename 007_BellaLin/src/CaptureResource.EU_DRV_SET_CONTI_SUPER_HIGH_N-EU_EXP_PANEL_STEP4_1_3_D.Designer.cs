namespace BellaLin {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    internal partial class CaptureResource {

        internal static System.Drawing.Bitmap EU_DRV_SET_CONTI_SUPER_HIGH_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_CONTI_SUPER_HIGH_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_CONTI_SUPER_HIGH_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_CONTI_SUPER_HIGH_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_CUSTOM_HI_CONTI_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_CUSTOM_HI_CONTI_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_CUSTOM_HI_CONTI_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_CUSTOM_HI_CONTI_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_CUSTOM_HI_CONTI_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_CUSTOM_HI_CONTI_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_H_PLUS_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_H_PLUS_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_H_PLUS_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_H_PLUS_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_H_PLUS_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_H_PLUS_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_HIGH_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_HIGH_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_HIGH_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_HIGH_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_HIGH_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_HIGH_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_LOW_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_LOW_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_LOW_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_LOW_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_LOW_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_LOW_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_MOVIE_INTERVAL_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_MOVIE_INTERVAL_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_MOVIE_INTERVAL_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_MOVIE_INTERVAL_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_MOVIE_INTERVAL_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_MOVIE_INTERVAL_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_NORMAL_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_NORMAL_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_NORMAL_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_NORMAL_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_NORMAL_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_NORMAL_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_ONE_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_ONE_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_ONE_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_ONE_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_ONE_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_ONE_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_REMOCON_TIMER_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_REMOCON_TIMER_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_REMOCON_TIMER_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_REMOCON_TIMER_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_REMOCON_TIMER_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_REMOCON_TIMER_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_REMOCON_TIMER2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_REMOCON_TIMER2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_REMOCON_TIMER2_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_REMOCON_TIMER2_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_REMOCON_TIMER2_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_REMOCON_TIMER2_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_S_HEIGHT_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_S_HEIGHT_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_S_HEIGHT_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_S_HEIGHT_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_S_HEIGHT_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_S_HEIGHT_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_S_LOW_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_S_LOW_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_S_LOW_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_S_LOW_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_S_LOW_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_S_LOW_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SELF_DOG_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SELF_DOG_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SELF_DOG_C1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SELF_DOG_C1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SELF_DOG_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SELF_DOG_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SELF_DOG_R1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SELF_DOG_R1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_CONTI_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_CONTI_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_CONTI_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_CONTI_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_CONTI_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_CONTI_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_SINGLE_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_SINGLE_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_SINGLE_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_SINGLE_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_SILENT_SINGLE_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_SILENT_SINGLE_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIME_CUSTOM_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIME_CUSTOM_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIME_CUSTOM_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIME_CUSTOM_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIME_CUSTOM_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIME_CUSTOM_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER10_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER10_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER10_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER10_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER10_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER10_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER2_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER2_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SET_TIMER2_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SET_TIMER2_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SILENT_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SILENT_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SILENT_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SILENT_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SILENT_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SILENT_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SILENT_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SILENT_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SUPER_HIGHT_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SUPER_HIGHT_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SUPER_HIGHT_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SUPER_HIGHT_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SUPER_HIGHT_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SUPER_HIGHT_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_SUPER_HIGHT_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_SUPER_HIGHT_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_10 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_10", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_10_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_10_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_10_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_10_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_10_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_10_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_10_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_10_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_CUSTOM {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_CUSTOM", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_CUSTOM_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_CUSTOM_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_CUSTOM_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_CUSTOM_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_CUSTOM_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_CUSTOM_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_CUSTOM_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_CUSTOM_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME10_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME10_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME10_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME10_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME10_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME10_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME10_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME10_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME2_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME2_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME2_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME2_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRV_TIME2_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRV_TIME2_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_DRVSET_SELF_DOG_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_DRVSET_SELF_DOG_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_LEFT_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_LEFT_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_LEFT_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_LEFT_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_LEFT_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_LEFT_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_LEFT_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_LEFT_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_RIGHT_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_RIGHT_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_RIGHT_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_RIGHT_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_RIGHT_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_RIGHT_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_ARROW_RIGHT_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_ARROW_RIGHT_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_DARK_BRIGHTER_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_DARK_BRIGHTER_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_DARK_BRIGHTER_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_DARK_BRIGHTER_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_DARK_BRIGHTER_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_DARK_BRIGHTER_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_DARK_BRIGHTER_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_DARK_BRIGHTER_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP3_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP3_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP4_1_2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP4_1_2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP4_1_3_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP4_1_3_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP7_1_2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP7_1_2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP7_1_3_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP7_1_3_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP8_1_2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP8_1_2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_SET_STEP8_1_3_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_SET_STEP8_1_3_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP2_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP2_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP2_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP2_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP2_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP2_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP3_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP3_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP3_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP3_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP3_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP3_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP3_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP3_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP4_1_2_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP4_1_2_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP4_1_2_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP4_1_2_D", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP4_1_2_N {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP4_1_2_N", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP4_1_2_R {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP4_1_2_R", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP4_1_3_C {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP4_1_3_C", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap EU_EXP_PANEL_STEP4_1_3_D {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("EU_EXP_PANEL_STEP4_1_3_D", resourceCulture)));
            }
        }
    }
}
