namespace BellaLin {
    /// <summary>
    ///  文字列などを探すための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが
    // ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定して
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    internal partial class CaptureResource {

        internal static System.Drawing.Bitmap EU_TAB_STROBO_SET_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STROBO_SET_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STROBO_SET_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STROBO_SET_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STROBO_SET_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STROBO_SET_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STROBO_SET_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STROBO_SET_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_TIMER_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_TIMER_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_TIMER_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_TIMER_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_TIMER_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_TIMER_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_TIMER_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_TIMER_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_TIMER_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_TIMER_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_BULB_C {
            get {
                object obj = ResourceManager.GetObject("EU_TV_BULB_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_BULB_D {
            get {
                object obj = ResourceManager.GetObject("EU_TV_BULB_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_BULB_N {
            get {
                object obj = ResourceManager.GetObject("EU_TV_BULB_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TV_BULB_R {
            get {
                object obj = ResourceManager.GetObject("EU_TV_BULB_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_MIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_TV_MIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_MIN_D {
            get {
                object obj = ResourceManager.GetObject("EU_TV_MIN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_MIN_N {
            get {
                object obj = ResourceManager.GetObject("EU_TV_MIN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_MIN_R {
            get {
                object obj = ResourceManager.GetObject("EU_TV_MIN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_PANEL_C {
            get {
                object obj = ResourceManager.GetObject("EU_TV_PANEL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_PANEL_D {
            get {
                object obj = ResourceManager.GetObject("EU_TV_PANEL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_TV_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_PANEL_R {
            get {
                object obj = ResourceManager.GetObject("EU_TV_PANEL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_SCALE {
            get {
                object obj = ResourceManager.GetObject("EU_TV_SCALE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_SET_BULB_C {
            get {
                object obj = ResourceManager.GetObject("EU_TV_SET_BULB_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_SET_MIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_TV_SET_MIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_SET_PANEL_C {
            get {
                object obj = ResourceManager.GetObject("EU_TV_SET_PANEL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_SET_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_TV_SET_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TV_SET_PANEL_R {
            get {
                object obj = ResourceManager.GetObject("EU_TV_SET_PANEL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_WHITE_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_WHITE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_WHITE_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_WHITE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_WHITE_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_WHITE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_AUTO_WHITE_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_AUTO_WHITE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_CLOUDY_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_CLOUDY_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_CLOUDY_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_CLOUDY_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_CLOUDY_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_CLOUDY_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_CLOUDY_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_CLOUDY_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_WB_KELVIN_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN1_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_WB_KELVIN1_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_WB_KELVIN1_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN1_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN2_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN2_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN2_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN2_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN3_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN3_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN3_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN3_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN3_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN4_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN4_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN4_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN4_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_KELVIN4_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_KELVIN4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_LIGHT_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_LIGHT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_LIGHT_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_LIGHT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_LIGHT_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_LIGHT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_LIGHT_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_LIGHT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL1_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL1_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL1_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL1_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL2_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL2_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL2_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL2_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL3_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL3_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL3_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL3_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL3_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL4_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL4_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL4_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL4_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_WB_MANUAL4_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL5_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL5_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL5_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL5_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL5_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL5_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_MANUAL5_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_MANUAL5_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC1_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC1_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC1_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC1_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC2_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC2_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC2_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC2_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC3_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC3_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC3_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC3_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC3_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC4_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC4_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC4_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC4_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC4_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC5_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC5_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC5_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC5_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC5_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC5_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_PC5_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_PC5_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_AUTO_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_AUTO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_AUTO_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_AUTO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_AUTO_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_AUTO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_AUTO_WHITE_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_AUTO_WHITE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_AUTO_WHITE_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_AUTO_WHITE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_AUTO_WHITE_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_AUTO_WHITE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_CLOUDY_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_CLOUDY_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_CLOUDY_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_CLOUDY_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_CLOUDY_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_CLOUDY_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN1_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN1_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN1_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN2_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN2_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN2_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN3_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN3_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN3_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN4_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN4_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_KELVIN4_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_KELVIN4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_LIGHT_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_LIGHT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_LIGHT_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_LIGHT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_LIGHT_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_LIGHT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL1_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL1_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL1_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
