namespace BellaLin {
    internal partial class CaptureResource {

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1Av_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1Av_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1Av_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1Av_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1Av_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1Av_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1Tv_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1Tv_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1Tv_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1Tv_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C1Tv_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C1Tv_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2Av_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2Av_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2Av_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2Av_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2Av_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2Av_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2Tv_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2Tv_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2Tv_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2Tv_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C2Tv_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C2Tv_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3Av_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3Av_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3Av_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3Av_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3Av_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3Av_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3Tv_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3Tv_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3Tv_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3Tv_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C3Tv_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C3Tv_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_MANUAL_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_MANUAL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_MANUAL_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_MANUAL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_MANUAL_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_MANUAL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_TV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_TV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_TV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_TV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_TV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_TV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_TV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_TV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_TV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_TV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SET_TV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_TV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SILENT_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SILENT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SILENT_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SILENT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SILENT_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SILENT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SILENT_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SILENT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SMOOTH_SKIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SMOOTH_SKIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SMOOTH_SKIN_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SMOOTH_SKIN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SMOOTH_SKIN_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SMOOTH_SKIN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SMOOTH_SKIN_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SMOOTH_SKIN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SOFT_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SOFT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SOFT_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SOFT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SOFT_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SOFT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SOFT_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SOFT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SPORTS_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SPORTS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SPORTS_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SPORTS_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SPORTS_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SPORTS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_SPORTS_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SPORTS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_STOROBO_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_STOROBO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_STOROBO_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_STOROBO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_STOROBO_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_STOROBO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_STOROBO_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_STOROBO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TOY_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TOY_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TOY_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TOY_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TOY_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TOY_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TOY_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TOY_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_TV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_TV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_WATERCOLOR_PAINT_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_WATERCOLOR_PAINT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_WATERCOLOR_PAINT_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_WATERCOLOR_PAINT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_WATERCOLOR_PAINT_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_WATERCOLOR_PAINT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MODE_WATERCOLOR_PAINT_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_WATERCOLOR_PAINT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_C {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_D {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_F {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_FO {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_N {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_R {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_SC {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_SF {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_BTN_SR {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_BTN_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MOVIE_ICON16 {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_ICON16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MUP_CHECK_OFF_D {
            get {
                object obj = ResourceManager.GetObject("EU_MUP_CHECK_OFF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MUP_CHECK_OFF_N {
            get {
                object obj = ResourceManager.GetObject("EU_MUP_CHECK_OFF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MUP_CHECK_OFF_R {
            get {
                object obj = ResourceManager.GetObject("EU_MUP_CHECK_OFF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MUP_CHECK_ON_C {
            get {
                object obj = ResourceManager.GetObject("EU_MUP_CHECK_ON_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_MUP_CHECK_ON_R {
            get {
                object obj = ResourceManager.GetObject("EU_MUP_CHECK_ON_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_NUM_1OLC_BACK_N {
            get {
                object obj = ResourceManager.GetObject("EU_NUM_1OLC_BACK_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_POINT_SET_STEP_C {
            get {
                object obj = ResourceManager.GetObject("EU_POINT_SET_STEP_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_POINT_STEP_C {
            get {
                object obj = ResourceManager.GetObject("EU_POINT_STEP_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_POINT_STEP_D {
            get {
                object obj = ResourceManager.GetObject("EU_POINT_STEP_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_POINT_STEP_N {
            get {
                object obj = ResourceManager.GetObject("EU_POINT_STEP_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_POINT_STEP_R {
            get {
                object obj = ResourceManager.GetObject("EU_POINT_STEP_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_PROGRESSBAR {
            get {
                object obj = ResourceManager.GetObject("EU_PROGRESSBAR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_PULLDOWN_MARK_C {
            get {
                object obj = ResourceManager.GetObject("EU_PULLDOWN_MARK_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_PULLDOWN_MARK_D {
            get {
                object obj = ResourceManager.GetObject("EU_PULLDOWN_MARK_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_PULLDOWN_MARK_N {
            get {
                object obj = ResourceManager.GetObject("EU_PULLDOWN_MARK_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_PULLDOWN_MARK_R {
            get {
                object obj = ResourceManager.GetObject("EU_PULLDOWN_MARK_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_RAW_ICON16 {
            get {
                object obj = ResourceManager.GetObject("EU_RAW_ICON16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_RAW_JPG_ICON16 {
            get {
                object obj = ResourceManager.GetObject("EU_RAW_JPG_ICON16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_REALTIME_EXP_PANEL_STEP3_1_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_REALTIME_EXP_PANEL_STEP3_1_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_REALTIME_EXP_PANEL_STEP3_1_3_N {
            get {
                object obj = ResourceManager.GetObject("EU_REALTIME_EXP_PANEL_STEP3_1_3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_RELEASE_C {
            get {
                object obj = ResourceManager.GetObject("EU_RELEASE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_RELEASE_D {
            get {
                object obj = ResourceManager.GetObject("EU_RELEASE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_RELEASE_M {
            get {
                object obj = ResourceManager.GetObject("EU_RELEASE_M", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_RELEASE_N {
            get {
                object obj = ResourceManager.GetObject("EU_RELEASE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_RELEASE_R {
            get {
                object obj = ResourceManager.GetObject("EU_RELEASE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_0_C {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_0_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_0_D {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_0_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_0_N {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_0_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_0_R {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_0_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_180_C {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_180_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_180_D {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_180_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_180_N {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_180_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_180_R {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_180_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_270_C {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_270_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_270_D {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_270_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_270_N {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_270_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_270_R {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_270_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_90_C {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_90_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_90_D {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_90_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap EU_ROTATE_BTN_90_N {
            get {
                object obj = ResourceManager.GetObject("EU_ROTATE_BTN_90_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
