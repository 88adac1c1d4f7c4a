namespace BellaLin
{
    using System.Drawing;

    internal partial class CaptureResource
    {

        internal static System.Drawing.Bitmap EU_MODE_HDR_STANDARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_STANDARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HDR_STANDARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_STANDARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HDR_VIVID_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_VIVID_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HDR_VIVID_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_VIVID_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HDR_VIVID_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_VIVID_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HDR_VIVID_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_VIVID_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HOLDINGS_NIGHT_VIEW_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HOLDINGS_NIGHT_VIEW_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HOLDINGS_NIGHT_VIEW_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HOLDINGS_NIGHT_VIEW_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HOLDINGS_NIGHT_VIEW_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HOLDINGS_NIGHT_VIEW_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_HOLDINGS_NIGHT_VIEW_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HOLDINGS_NIGHT_VIEW_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_M_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_M_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MINI_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MINI_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MINI_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MINI_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MINI_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MINI_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MINI_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MINI_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MONOCHROME_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MONOCHROME_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MONOCHROME_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MONOCHROME_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MONOCHROME_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MONOCHROME_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MONOCHROME_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MONOCHROME_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AUTO_PLUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AUTO_PLUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AUTO_PLUS_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AUTO_PLUS_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AUTO_PLUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AUTO_PLUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AUTO_PLUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AUTO_PLUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_AV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_AV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_BEAUTIFUL_SKIN_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_BEAUTIFUL_SKIN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_BEAUTIFUL_SKIN_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_BEAUTIFUL_SKIN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_BEAUTIFUL_SKIN_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_BEAUTIFUL_SKIN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_BEAUTIFUL_SKIN_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_BEAUTIFUL_SKIN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Av_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Av_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Av_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Av_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Av_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Av_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Av_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Av_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1M_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1M_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1P_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1P_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Tv_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Tv_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Tv_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Tv_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Tv_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Tv_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C1Tv_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C1Tv_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Av_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Av_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Av_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Av_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Av_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Av_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Av_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Av_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2M_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2M_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2P_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2P_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Tv_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Tv_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Tv_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Tv_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Tv_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Tv_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C2Tv_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C2Tv_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Av_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Av_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Av_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Av_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Av_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Av_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Av_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Av_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3M_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3M_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3P_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3P_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Tv_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Tv_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Tv_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Tv_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Tv_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Tv_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_C3Tv_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_C3Tv_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_CUSTOM_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_CUSTOM_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_CUSTOM_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_CUSTOM_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_CUSTOM_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_CUSTOM_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_CUSTOM_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_CUSTOM_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_DIRECTMONO_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_DIRECTMONO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_DIRECTMONO_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_DIRECTMONO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_DIRECTMONO_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_DIRECTMONO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_DIRECTMONO_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_DIRECTMONO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_FANTASY_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_FANTASY_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_FANTASY_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_FANTASY_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_FANTASY_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_FANTASY_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_FANTASY_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_FANTASY_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_HDR_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_HDR_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_HDR_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_HDR_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_HDR_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_HDR_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_HDR_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_HDR_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MANUAL_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MANUAL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MANUAL_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MANUAL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MANUAL_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MANUAL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MANUAL_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MANUAL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MEMORY_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MEMORY_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MEMORY_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MEMORY_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MEMORY_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MEMORY_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MEMORY_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MEMORY_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MINI_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MINI_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MINI_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MINI_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MINI_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MINI_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_MINI_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_MINI_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_OLD_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_OLD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_OLD_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_OLD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_OLD_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_OLD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_OLD_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_OLD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_REVIEW_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_REVIEW_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_REVIEW_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_REVIEW_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_REVIEW_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_REVIEW_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_REVIEW_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_REVIEW_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SHAKE_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SHAKE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SHAKE_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SHAKE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SHAKE_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SHAKE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SHAKE_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SHAKE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_AV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_AV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
