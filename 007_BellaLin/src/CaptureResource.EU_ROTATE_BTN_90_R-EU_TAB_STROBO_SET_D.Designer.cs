namespace BellaLin {
    /// <summary>
    ///   指定された型の厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    internal partial class CaptureResource {
        
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_90_R {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_90_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_D {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_M {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_BTN_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_BTN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_BTN_D {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_BTN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_BTN_FO {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_BTN_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_BTN_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_BTN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_BTN_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_BTN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_CARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_CARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_CARD_D {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_CARD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_CARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_CARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_CARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_CARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_DPP_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_DPP_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_DPP_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_DPP_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_NOCARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_NOCARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_NOCARD_D {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_NOCARD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_NOCARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_NOCARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_NOCARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_NOCARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_CARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_CARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_CARD_D {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_CARD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_CARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_CARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_CARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_CARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_D {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_JPEG_CARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_JPEG_CARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_JPEG_CARD_D {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_JPEG_CARD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_JPEG_CARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_JPEG_CARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_JPEG_CARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_JPEG_CARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_NOCARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_NOCARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_NOCARD_D {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_NOCARD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_NOCARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_NOCARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_NOCARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_NOCARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_PC_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_PC_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_CARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_CARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_CARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_CARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_CARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_CARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_CARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_CARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_CARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_CARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_CARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_CARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_JPEG_CARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_JPEG_CARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_JPEG_CARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_JPEG_CARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_JPEG_CARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_JPEG_CARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_NOCARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_NOCARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_NOCARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_NOCARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_NOCARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_NOCARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SAVE_SET_PC_R {
            get {
                object obj = ResourceManager.GetObject("EU_SAVE_SET_PC_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_BACKGROUND {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_BACKGROUND", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MAX_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MAX_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MAX_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MAX_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MAX_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MAX_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MAX_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MAX_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MIN_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MIN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MIN_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MIN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MIN_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MIN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MINUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MINUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MINUS_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MINUS_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MINUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MINUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_MINUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_MINUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_PLUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_PLUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_PLUS_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_PLUS_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_PLUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_PLUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_AEB_PLUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_AEB_PLUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_BACK {
            get {
                object obj = ResourceManager.GetObject("EU_SET_BACK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MAX_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MAX_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MAX_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MAX_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MAX_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MAX_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MAX_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MAX_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MIN_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MIN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MIN_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MIN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MIN_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MIN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MINUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MINUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MINUS_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MINUS_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MINUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MINUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_MINUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_MINUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_PLUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_PLUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_PLUS_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_PLUS_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_PLUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_PLUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_COMP_PLUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_COMP_PLUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_END_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_END_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_END_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_END_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_END_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_END_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_END_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_END_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_MIRRORUP_BTN_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_MIRRORUP_BTN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_MIRRORUP_BTN_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_MIRRORUP_BTN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_MIRRORUP_BTN_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_MIRRORUP_BTN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_MIRRORUP_BTN_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_MIRRORUP_BTN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_MULTI_NR_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_MULTI_NR_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_NEXT_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_NEXT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_NEXT_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_NEXT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_NEXT_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_NEXT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_NEXT_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_NEXT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_PREV_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_PREV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_PREV_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_PREV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_PREV_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_PREV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_PREV_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_PREV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_TOP_C {
            get {
                object obj = ResourceManager.GetObject("EU_SET_TOP_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_TOP_D {
            get {
                object obj = ResourceManager.GetObject("EU_SET_TOP_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_Top_N {
            get {
                object obj = ResourceManager.GetObject("EU_SET_Top_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SET_TOP_R {
            get {
                object obj = ResourceManager.GetObject("EU_SET_TOP_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_SETTING_TAB_1_C {
            get {
                object obj = ResourceManager.GetObject("EU_SETTING_TAB_1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SETTING_TAB_1_FC {
            get {
                object obj = ResourceManager.GetObject("EU_SETTING_TAB_1_FC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SETTING_TAB_1_N {
            get {
                object obj = ResourceManager.GetObject("EU_SETTING_TAB_1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SETTING_TAB_4_C {
            get {
                object obj = ResourceManager.GetObject("EU_SETTING_TAB_4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SETTING_TAB_4_N {
            get {
                object obj = ResourceManager.GetObject("EU_SETTING_TAB_4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SWITCH_M {
            get {
                object obj = ResourceManager.GetObject("EU_SWITCH_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_2_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_2_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_2_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_2_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_2_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_2_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_2_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CAMERA_SET_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CAMERA_SET_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SET_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SET_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SET_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SET_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SET_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SET_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SET_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SET_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SET_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SET_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SET_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SET_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SETUP_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SETUP_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SETUP_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SETUP_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SETUP_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SETUP_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SETUP_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SETUP_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SETUP_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SETUP_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STROBO_SET_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STROBO_SET_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STROBO_SET_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STROBO_SET_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
