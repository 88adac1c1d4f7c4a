namespace BellaLin
{
    internal partial class CaptureResource {

        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_AV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_AV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_AV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_AV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_AV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_AV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_M_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_M_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_TV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_TV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_TV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_TV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_TV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_TV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_SLOWFAST_TV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_SLOWFAST_TV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_TV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_TV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_TV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_TV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_TV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_TV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_MOVIE_TV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_MOVIE_TV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_NIGHT_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_NIGHT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_NIGHT_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_NIGHT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_NIGHT_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_NIGHT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_NIGHT_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_NIGHT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_P_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_P_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANEL_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANEL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANNING_ASSIST_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANNING_ASSIST_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANNING_ASSIST_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANNING_ASSIST_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANNING_ASSIST_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANNING_ASSIST_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANNING_ASSIST_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANNING_ASSIST_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANORAMA_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANORAMA_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANORAMA_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANORAMA_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANORAMA_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANORAMA_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PANORAMA_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PANORAMA_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PLUS_MOVIE_AUTO_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PLUS_MOVIE_AUTO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PLUS_MOVIE_AUTO_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PLUS_MOVIE_AUTO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PLUS_MOVIE_AUTO_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PLUS_MOVIE_AUTO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PLUS_MOVIE_AUTO_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PLUS_MOVIE_AUTO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PORT_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PORT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PORT_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PORT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PORT_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PORT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_PORT_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_PORT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_AV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_AV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_AV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_AV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_AV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_AV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_AV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_AV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_BULB_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_BULB_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_BULB_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_BULB_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_BULB_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_BULB_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_BULB_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_BULB_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_FV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_FV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_FV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_FV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_FV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_FV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_FV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_FV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_M_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_M_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_P_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_P_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_TV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_TV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_TV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_TV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_TV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_TV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_S_TV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_S_TV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SCENERY_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SCENERY_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SCENERY_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SCENERY_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SCENERY_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SCENERY_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SCENERY_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SCENERY_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SELF_PORTRAIT_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SELF_PORTRAIT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SELF_PORTRAIT_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SELF_PORTRAIT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SELF_PORTRAIT_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SELF_PORTRAIT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SELF_PORTRAIT_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SELF_PORTRAIT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AUTO_HDR_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AUTO_HDR_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AUTO_HDR_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AUTO_HDR_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AUTO_HDR_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AUTO_HDR_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AUTO_PLUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AUTO_PLUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AUTO_PLUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AUTO_PLUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AUTO_PLUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AUTO_PLUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_AV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_AV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_BULB_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_BULB_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_BULB_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_BULB_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_BULB_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_BULB_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C1_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C1_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C1_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C2_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C2_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C2_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C3_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C3_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_C3_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_C3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_AV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_AV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_AV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_AV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_AV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_AV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_BULB_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_BULB_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_BULB_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_BULB_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_BULB_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_BULB_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_FV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_FV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_FV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_FV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_FV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_FV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_P_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_P_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_P_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_P_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_P_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_P_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_TV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_TV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_TV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_TV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_CUSTOM_TV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_CUSTOM_TV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_FV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_FV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_FV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_FV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_FV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_FV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_HOLDINGS_NIGHT_VIEW_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_HOLDINGS_NIGHT_VIEW_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_HOLDINGS_NIGHT_VIEW_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_HOLDINGS_NIGHT_VIEW_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_HOLDINGS_NIGHT_VIEW_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_HOLDINGS_NIGHT_VIEW_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_M_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_M_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_M_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_M_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_M_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_M_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_AUTO_PLUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_AUTO_PLUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_AUTO_PLUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_AUTO_PLUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_AUTO_PLUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_AUTO_PLUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_AV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_AV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_AV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_AV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_AV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_AV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_SET_MOVIE_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_SET_MOVIE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
