namespace BellaLin {
    internal partial class CaptureResource {
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2F_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2F_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2F_T {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2F_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2N_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2N_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_M2N_T {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_M2N_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_MN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1F_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1F_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1N_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1N_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S1N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S2_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S3_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S3_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S3_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S3_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_S3_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_S3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SF_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SN_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_RAW_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_RAW_SN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1F_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1F_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1N_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1N_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S1N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S2_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S3_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S3_D {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S3_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S3_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_S3_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_S3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_AI_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_AI_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_AI_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_AI_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_AI_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_AI_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_AIFOCUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_AIFOCUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_AIFOCUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_AIFOCUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_AIFOCUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_AIFOCUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_MANUAL_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_MANUAL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_MANUAL_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_MANUAL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_MANUAL_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_MANUAL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_ONE_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_ONE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_ONE_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_ONE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_AF_ONE_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_AF_ONE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_L_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_L_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_L_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_L_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_L_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_L_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_LF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_LF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_LF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_LN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_LN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_LN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_M2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_M2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_MF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_MF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_MF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_MN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_MN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_MN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S1N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_CRAW_S2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_CRAW_S2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_L_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_L_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   型 System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_L_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_L_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
