namespace BellaLin {
    /// <summary>
    ///   Strongly typed resource class for the flash setting strings (BellaLin.StroboResources.resx).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StroboResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StroboResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BellaLin.StroboResources", typeof(StroboResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static string STR_STROBO_COMP_AVERAGE => ResourceManager.GetString("STR_STROBO_COMP_AVERAGE", resourceCulture);
        internal static string STR_STROBO_COMP_EVALUATIVE => ResourceManager.GetString("STR_STROBO_COMP_EVALUATIVE", resourceCulture);
        internal static string STR_STROBO_FIRING => ResourceManager.GetString("STR_STROBO_FIRING", resourceCulture);
        internal static string STR_STROBO_FIRING_DISABLE => ResourceManager.GetString("STR_STROBO_FIRING_DISABLE", resourceCulture);
        internal static string STR_STROBO_FIRING_ENABLE => ResourceManager.GetString("STR_STROBO_FIRING_ENABLE", resourceCulture);
        internal static string STR_STROBO_FLASHMODE_AUTOEXTFLASH => ResourceManager.GetString("STR_STROBO_FLASHMODE_AUTOEXTFLASH", resourceCulture);
        internal static string STR_STROBO_FLASHMODE_ETTL2 => ResourceManager.GetString("STR_STROBO_FLASHMODE_ETTL2", resourceCulture);
        internal static string STR_STROBO_FLASHMODE_MANUAL => ResourceManager.GetString("STR_STROBO_FLASHMODE_MANUAL", resourceCulture);
        internal static string STR_STROBO_FLASHMODE_MANUALEXTFLASH => ResourceManager.GetString("STR_STROBO_FLASHMODE_MANUALEXTFLASH", resourceCulture);
        internal static string STR_STROBO_FLASHMODE_MULTI => ResourceManager.GetString("STR_STROBO_FLASHMODE_MULTI", resourceCulture);
        internal static string STR_STROBO_FLASHMODE_TTL => ResourceManager.GetString("STR_STROBO_FLASHMODE_TTL", resourceCulture);
        internal static string STR_STROBO_SHUTTER_SYNC_1ST => ResourceManager.GetString("STR_STROBO_SHUTTER_SYNC_1ST", resourceCulture);
        internal static string STR_STROBO_SHUTTER_SYNC_2ND => ResourceManager.GetString("STR_STROBO_SHUTTER_SYNC_2ND", resourceCulture);
        internal static string STR_STROBO_SHUTTER_SYNC_HIGH => ResourceManager.GetString("STR_STROBO_SHUTTER_SYNC_HIGH", resourceCulture);
        internal static string STR_STROBO_WIRELESS_FUNCTION_ABC => ResourceManager.GetString("STR_STROBO_WIRELESS_FUNCTION_ABC", resourceCulture);
        internal static string STR_STROBO_WIRELESS_FUNCTION_DISABLE => ResourceManager.GetString("STR_STROBO_WIRELESS_FUNCTION_DISABLE", resourceCulture);
        internal static string STR_STROBO_WIRELESS_FUNCTION_ENABLE => ResourceManager.GetString("STR_STROBO_WIRELESS_FUNCTION_ENABLE", resourceCulture);
        internal static string STR_STROBO_WIRELESS_FUNCTION_EXT => ResourceManager.GetString("STR_STROBO_WIRELESS_FUNCTION_EXT", resourceCulture);
        internal static string STR_STROBO_WIRELESS_FUNCTION_IN_ABC => ResourceManager.GetString("STR_STROBO_WIRELESS_FUNCTION_IN_ABC", resourceCulture);
        internal static string STR_STROBO_WIRELESS_FUNCTION_IN_AND_EXT => ResourceManager.GetString("STR_STROBO_WIRELESS_FUNCTION_IN_AND_EXT", resourceCulture);
        internal static string STR_STROBO_WIRELESS_FUNCTION_IN_EXT => ResourceManager.GetString("STR_STROBO_WIRELESS_FUNCTION_IN_EXT", resourceCulture);
        internal static string STR_STROBO_ZOOM_105 => ResourceManager.GetString("STR_STROBO_ZOOM_105", resourceCulture);
        internal static string STR_STROBO_ZOOM_24 => ResourceManager.GetString("STR_STROBO_ZOOM_24", resourceCulture);
        internal static string STR_STROBO_ZOOM_28 => ResourceManager.GetString("STR_STROBO_ZOOM_28", resourceCulture);
        internal static string STR_STROBO_ZOOM_35 => ResourceManager.GetString("STR_STROBO_ZOOM_35", resourceCulture);
        internal static string STR_STROBO_ZOOM_50 => ResourceManager.GetString("STR_STROBO_ZOOM_50", resourceCulture);
        internal static string STR_STROBO_ZOOM_70 => ResourceManager.GetString("STR_STROBO_ZOOM_70", resourceCulture);
        internal static string STR_STROBO_ZOOM_80 => ResourceManager.GetString("STR_STROBO_ZOOM_80", resourceCulture);
        internal static string STR_STROBO_ZOOM_AUTO => ResourceManager.GetString("STR_STROBO_ZOOM_AUTO", resourceCulture);
        internal static string STR_STROBO_ZOOM_WIDE => ResourceManager.GetString("STR_STROBO_ZOOM_WIDE", resourceCulture);
    }
}
