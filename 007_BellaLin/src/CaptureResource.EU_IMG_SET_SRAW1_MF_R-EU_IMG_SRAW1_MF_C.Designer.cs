namespace BellaLin {
    internal partial class CaptureResource {
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_MF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_MN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_MN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_MN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_SF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_SF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_SF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_SN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_SN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW1_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW1_SN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_LF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_LF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_LF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_LN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_LN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_LN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_MF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_MF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_MF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_MN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_MN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_MN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_SF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_SF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_SF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_SN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_SN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_SRAW2_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_SRAW2_SN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SF_C1 {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SF_C1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SF_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SN_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_L_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_L_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_L_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_L_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_L_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_L_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_L_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_L_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LF_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LN_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_LN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1F_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1F_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1F_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1F_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1F_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1F_T {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1F_T", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1N_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1N_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1N_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1N_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1N_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M1N_T {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M1N_T", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2F_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2F_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2F_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2F_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2F_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2F_T {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2F_T", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2N_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2N_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2N_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2N_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2N_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_M2N_T {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_M2N_T", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MF_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MN_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_MN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1F_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1F_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1F_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1F_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1F_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1N_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1N_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1N_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1N_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S1N_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S2_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S2_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S2_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S2_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S2_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S3_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S3_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S3_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S3_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S3_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S3_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_S3_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_S3_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SF_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SN_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW_SN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LF_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LF_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LF_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LN_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LN_D", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LN_N", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_LN_R", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   画質グループ制御のリソースの画像を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SRAW1_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SRAW1_MF_C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
