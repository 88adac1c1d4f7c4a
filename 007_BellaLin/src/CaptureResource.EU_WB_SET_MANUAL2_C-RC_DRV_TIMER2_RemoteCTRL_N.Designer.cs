namespace BellaLin {
    internal partial class CaptureResource {
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL2_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL2_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL2_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL3_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL3_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL3_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL4_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL4_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL4_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL5_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL5_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL5_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL5_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_MANUAL5_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_MANUAL5_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC1_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC1_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC1_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC2_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC2_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC2_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC3_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC3_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC3_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC3_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC3_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC3_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC4_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC4_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC4_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC4_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC4_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC4_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC5_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC5_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC5_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC5_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_PC5_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_PC5_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_SHADE_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_SHADE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_SHADE_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_SHADE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_SHADE_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_SHADE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_STROBO_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_STROBO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_STROBO_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_STROBO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_STROBO_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_STROBO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_SUN_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_SUN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_SUN_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_SUN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_SUN_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_SUN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_TUNGSTEN_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_TUNGSTEN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_TUNGSTEN_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_TUNGSTEN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SET_TUNGSTEN_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SET_TUNGSTEN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SHADE_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SHADE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SHADE_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SHADE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SHADE_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SHADE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SHADE_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SHADE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_STROBO_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_STROBO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_STROBO_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_STROBO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_STROBO_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_STROBO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_STROBO_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_STROBO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SUN_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SUN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SUN_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SUN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SUN_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SUN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_SUN_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_SUN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_TUNGSTEN_C {
            get {
                object obj = ResourceManager.GetObject("EU_WB_TUNGSTEN_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_TUNGSTEN_D {
            get {
                object obj = ResourceManager.GetObject("EU_WB_TUNGSTEN_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_TUNGSTEN_N {
            get {
                object obj = ResourceManager.GetObject("EU_WB_TUNGSTEN_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_WB_TUNGSTEN_R {
            get {
                object obj = ResourceManager.GetObject("EU_WB_TUNGSTEN_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RC_DRV_TIMER_REMOTECTRL_N {
            get {
                object obj = ResourceManager.GetObject("RC_DRV_TIMER_REMOTECTRL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RC_DRV_TIMER2_RemoteCTRL_N {
            get {
                object obj = ResourceManager.GetObject("RC_DRV_TIMER2_RemoteCTRL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
