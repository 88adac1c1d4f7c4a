namespace BellaLin {
    internal partial class CaptureResource {
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_2_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_2_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_2_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_4_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_4_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_4_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_4_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_4_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_4_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_4_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_8_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_8_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_8_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_8_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_8_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_8_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_8_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_8_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_8_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_8_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_1_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_1_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_2_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_2_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_2_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_2_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_2_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_ON_T {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_ON_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_DOWNSET_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_DOWNSET_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_DOWNSET_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_DOWNSET_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_DOWNSET_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_DOWNSET_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_OFF_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_OFF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_OFF_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_OFF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_OFF_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_OFF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_2_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_2_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_4_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_4_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_4_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_8_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_8_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_8_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_8_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_8_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_8_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_1_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_2_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_2_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_C {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_SET_ON_R {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_SET_ON_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_UP_D {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_UP_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_UP_H_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_UP_H_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MIRROR_UP_N {
            get {
                object obj = ResourceManager.GetObject("EU_MIRROR_UP_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_A_DEP_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_A_DEP_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_A_DEP_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_A_DEP_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_A_DEP_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_A_DEP_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_A_DEP_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_A_DEP_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_HDR_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_HDR_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_HDR_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_HDR_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_HDR_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_HDR_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_HDR_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_HDR_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_PLUS_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_PLUS_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_PLUS_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_PLUS_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_PLUS_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_PLUS_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_PLUS_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_PLUS_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AUTO_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AUTO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_AV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_AV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_BULB_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_BULB_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_BULB_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_BULB_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_BULB_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_BULB_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_BULB_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_BULB_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C1_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C1_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C1_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C1_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C2_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C2_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C2_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C2_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C3_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C3_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C3_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C3_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_C3_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_C3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CANDLELIGHT_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CANDLELIGHT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CANDLELIGHT_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CANDLELIGHT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CANDLELIGHT_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CANDLELIGHT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CANDLELIGHT_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CANDLELIGHT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CHILD_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CHILD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CHILD_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CHILD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CHILD_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CHILD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CHILD_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CHILD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CLOSE_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CLOSE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CLOSE_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CLOSE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CLOSE_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CLOSE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CLOSE_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CLOSE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_COOKING_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_COOKING_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_COOKING_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_COOKING_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_COOKING_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_COOKING_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_COOKING_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_COOKING_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CREATIVE_AUTO_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CREATIVE_AUTO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CREATIVE_AUTO_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CREATIVE_AUTO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CREATIVE_AUTO_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CREATIVE_AUTO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_CREATIVE_AUTO_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_CREATIVE_AUTO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_DEP_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_DEP_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_DEP_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_DEP_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_DEP_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_DEP_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_DEP_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_DEP_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FISHEYE_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FISHEYE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FISHEYE_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FISHEYE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FISHEYE_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FISHEYE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FISHEYE_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FISHEYE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FV_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FV_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FV_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FV_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FV_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FV_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FV_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FV_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_FV_T {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_FV_T", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_GROUP_PHOTO_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_GROUP_PHOTO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_GROUP_PHOTO_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_GROUP_PHOTO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_GROUP_PHOTO_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_GROUP_PHOTO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_GROUP_PHOTO_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_GROUP_PHOTO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_BOLD_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_BOLD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_BOLD_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_BOLD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_BOLD_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_BOLD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_BOLD_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_BOLD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_EMBOSSED_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_EMBOSSED_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_EMBOSSED_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_EMBOSSED_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_EMBOSSED_N {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_EMBOSSED_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_EMBOSSED_R {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_EMBOSSED_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_STANDARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_STANDARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_MODE_HDR_STANDARD_D {
            get {
                object obj = ResourceManager.GetObject("EU_MODE_HDR_STANDARD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
