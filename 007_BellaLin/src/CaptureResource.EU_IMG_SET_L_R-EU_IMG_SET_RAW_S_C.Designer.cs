namespace BellaLin {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションを指定した ResGen
    // を実行し直すか、または VS プロジェクトをビルドし直します。
    internal partial class CaptureResource {
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_L_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_L_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_LF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_LF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_LF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_LN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_LN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_LN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M1N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_M2N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_M2N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_L_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_L_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_L_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_L_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_L_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_L_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_LF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_LF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_LF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_LN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_LN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_LN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M1N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_M2N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_M2N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_MF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_MF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_MF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_MN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_MN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_MN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S1F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S1F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S1F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S1N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S1N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S1N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S3_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S3_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_S3_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_S3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_SF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_SF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_SF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_SF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_SF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_SF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_SN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_SN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_SN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_SN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_MRAW_SN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_MRAW_SN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_L_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_L_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_L_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_L_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_L_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_L_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_LF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_LF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_LF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_LF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_LF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_LF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_LN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_LN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_LN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_LN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_LN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_LN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M1N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M1N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2F_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2F_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2F_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2F_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2F_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2F_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2N_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2N_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2N_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2N_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_M2N_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_M2N_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_MF_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_MF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_MF_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_MF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_MF_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_MF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_MN_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_MN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_MN_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_MN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_MN_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_MN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_N {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_R {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EU_IMG_SET_RAW_S_C {
            get {
                object obj = ResourceManager.GetObject("EU_IMG_SET_RAW_S_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
