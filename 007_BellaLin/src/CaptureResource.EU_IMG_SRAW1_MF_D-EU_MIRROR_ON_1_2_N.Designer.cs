namespace BellaLin {
    internal partial class CaptureResource {
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_SN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_LN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_MN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW2_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW2_SN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS_PANEL_C {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS_PANEL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS_PANEL_D {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS_PANEL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS_PANEL_R {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS_PANEL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS2_PANEL_C {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS2_PANEL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS2_PANEL_D {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS2_PANEL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS2_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS2_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_DPLS2_PANEL_R {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_DPLS2_PANEL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_PANEL_C {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_PANEL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_PANEL_D {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_PANEL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_PANEL_R {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_PANEL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_SCALE {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_SCALE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_SET_C {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_SET_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_SET_N {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_SET_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_SET_PANEL {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_SET_PANEL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_ISO_SET_R {
            get {
                object obj = ResourceManager.GetObject("EU_ISO_SET_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JPG_ICON16 {
            get {
                object obj = ResourceManager.GetObject("EU_JPG_ICON16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BACK {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BACK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN_C {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN_D {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN_F {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN_FO {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN_N {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN_R {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN_T {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_C {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_D {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_F {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_FO {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_N {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_R {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_SC {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTN2_SR {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTN2_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTNH_C {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTNH_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTNH_D {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTNH_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTNH_F {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTNH_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTNH_FO {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTNH_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTNH_N {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTNH_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTNH_R {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTNH_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_JUMP_BTNH_T {
            get {
                object obj = ResourceManager.GetObject("EU_JUMP_BTNH_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_KELVIN_PANEL_C {
            get {
                object obj = ResourceManager.GetObject("EU_KELVIN_PANEL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_KELVIN_PANEL_D {
            get {
                object obj = ResourceManager.GetObject("EU_KELVIN_PANEL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_KELVIN_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_KELVIN_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_KELVIN_PANEL_R {
            get {
                object obj = ResourceManager.GetObject("EU_KELVIN_PANEL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_KELVIN_SET_PANEL {
            get {
                object obj = ResourceManager.GetObject("EU_KELVIN_SET_PANEL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_CENTER_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_CENTER_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_CENTER_D {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_CENTER_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_CENTER_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_CENTER_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_CENTER_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_CENTER_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_EVALUTION_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_EVALUTION_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_EVALUTION_D {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_EVALUTION_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_EVALUTION_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_EVALUTION_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_EVALUTION_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_EVALUTION_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_POINT_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_POINT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_POINT_D {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_POINT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_POINT_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_POINT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_POINT_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_POINT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_CENTER_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_CENTER_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_CENTER_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_CENTER_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_CENTER_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_CENTER_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_EVALUTION_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_EVALUTION_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_EVALUTION_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_EVALUTION_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_EVALUTION_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_EVALUTION_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_POINT_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_POINT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_POINT_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_POINT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_POINT_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_POINT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_SPOT_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_SPOT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_SPOT_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_SPOT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SET_SPOT_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SET_SPOT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SPOT_C {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SPOT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SPOT_D {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SPOT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SPOT_N {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SPOT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_METERING_SPOT_R {
            get {
                object obj = ResourceManager.GetObject("EU_METERING_SPOT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_BLINK_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_BLINK_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_BLINK_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_BLINK_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_BLINK_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_BLINK_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_BLINK_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_BLINK_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_DOWNSET_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_DOWNSET_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_DOWNSET_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_DOWNSET_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_DOWNSET_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_DOWNSET_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_DOWNSET_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_DOWNSET_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_DOWNSET_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_DOWNSET_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_OFF_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_OFF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_OFF_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_OFF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_OFF_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_OFF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_OFF_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_OFF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_OFF_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_OFF_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_2_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_2_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
