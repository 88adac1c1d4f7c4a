/*
 * Pop-up lists for flash settings that turn each integer value of the list into the text shown for
 * it, each class overriding Label of the shared base SetOlcStrbList. Known codes map to strings
 * from StroboResources or StringTable, and codes outside a switch mostly fall back to the number
 * itself. The zoom and ratio lists also look the value up by name in the SDK's enumerations and
 * cut their label out of that name. Only SetOlcStrbWirelessFunc keeps state: a flag fixed at
 * construction that picks the text for value 0.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    // Flash pop-ups that list their values; each names them as the item that opens it does.

    public class SetOlcStrbChannel : SetOlcStrbList
    {
        /// <summary>
        /// Channel values have no text of their own and always show as the plain number.
        /// </summary>
        protected override string Label(int value) { return value.ToString(); }
    }

    public class SetOlcStrbShutterSync : SetOlcStrbList
    {
        protected override string Label(int value)
        {
            switch (value)
            {
                case 0: return StroboResources.STR_STROBO_SHUTTER_SYNC_1ST;
                case 1: return StroboResources.STR_STROBO_SHUTTER_SYNC_2ND;
                case 2: return StroboResources.STR_STROBO_SHUTTER_SYNC_HIGH;
            }
            // Codes other than 0 to 2 fall back to the plain number instead of an empty label.
            return value.ToString();
        }
    }

    public class SetOlcStrbETTLII : SetOlcStrbList
    {
        protected override string Label(int value)
        {
            switch (value)
            {
                case 1: return StringTable.STR_FLASH_ETTLII_AVERAGE;
                case 2: return StringTable.STR_FLASH_ETTLII_EVALUATIVE_FACE;
            }
            // Unlike the other lists there is no numeric fallback here: 0 and every code other
            // than 1 and 2 read as evaluative.
            return StringTable.STR_FLASH_ETTLII_EVALUATIVE;
        }
    }

    public class SetOlcStrbWirelessFunc : SetOlcStrbList
    {
        /// <summary>
        /// Fixed at construction, it changes only the text shown for value 0.
        /// </summary>
        private readonly bool stroboSetting2;

        /// <summary>stroboSetting2: value 0 reads "OFF", as OlcStrbWirelessFun shows it then.</summary>
        public SetOlcStrbWirelessFunc(bool stroboSetting2)
        {
            this.stroboSetting2 = stroboSetting2;
        }

        protected override string Label(int value)
        {
            switch (value)
            {
                case 0: return stroboSetting2 ? "OFF" : StringTable.STR_WIRELESS_FUNCTION_DISABLE;
                case 1: return StringTable.STR_WIRELESS_FUNCTION_ENABLE;
                case 2: return StringTable.STR_WIRELESS_FUNCTION_IN_EXT;
                case 3: return StringTable.STR_WIRELESS_FUNCTION_EXT;
                case 4: return StringTable.STR_WIRELESS_FUNCTION_ABC;
                case 5: return StringTable.STR_WIRELESS_FUNCTION_IN_AND_EXT;
                case 6: return StringTable.STR_WIRELESS_FUNCTION_IN_ABC;
                case 7: return StringTable.STR_WIRELESS_FUNCTION_COM_LIGHT;
                case 8: return StringTable.STR_WIRELESS_FUNCTION_COM_RADIO;
            }
            return value.ToString();
        }
    }

    public class SetOlcStrbZoom : SetOlcStrbList
    {
        protected override string Label(int value)
        {
            switch (value)
            {
                case 0: return StringTable.STR_FLASH_ZOOM_WIDE;
                case 1: return StroboResources.STR_STROBO_ZOOM_24;
                case 2: return StroboResources.STR_STROBO_ZOOM_28;
                case 3: return StroboResources.STR_STROBO_ZOOM_35;
                case 4: return StroboResources.STR_STROBO_ZOOM_50;
                case 5: return StroboResources.STR_STROBO_ZOOM_70;
                case 6: return StroboResources.STR_STROBO_ZOOM_80;
                case 7: return StroboResources.STR_STROBO_ZOOM_105;
                case 8: return StroboResources.STR_STROBO_ZOOM_AUTO;
            }
            // Other focal lengths are shown as the number their code is named after.
            string name = Enum.GetName(typeof(EdsCFParse.EdsStroboZoomValue), (uint)value);
            // GetName gives null when no member of the enumeration has this value, and then the
            // plain number is shown; otherwise the name is shown with the length of the
            // STROBO_ZOOM_ prefix cut off its front.
            return name != null ? name.Substring("STROBO_ZOOM_".Length) : value.ToString();
        }
    }

    /// <summary>A:B flash ratio; code STROBO_FLASH_RATIOaabb stands for aa/10 : bb/10.</summary>
    public class SetOlcStrbRatio : SetOlcStrbList
    {
        protected override string Label(int value)
        {
            string name = Enum.GetName(typeof(EdsCFParse.EdsStroboWirelessFlashRatio), (uint)value);
            // When no member has this value, or the name is too short to end in four digits, the
            // plain number is shown.
            if (name == null || name.Length < 4) return value.ToString();
            string digits = name.Substring(name.Length - 4);
            int a, b;
            // The last four characters are split into two pairs, and if either pair does not parse
            // as a number the plain number is shown instead.
            if (!int.TryParse(digits.Substring(0, 2), out a) || !int.TryParse(digits.Substring(2), out b)) return value.ToString();
            // Each pair counts tenths, and the format 0.# drops a zero tenth: a name ending in
            // 0510 gives a=5 and b=10, and so the label 0.5:1. The decimal sign follows the
            // current culture.
            return (a / 10.0).ToString("0.#") + ":" + (b / 10.0).ToString("0.#");
        }
    }
}

namespace BellaLin
{
    /// <summary>Flash frequency (Hz) of multi flash; 0 is not known yet ("--"), as OlcStrbFlashFrequencyEx shows it.</summary>
    public class setOlcStrbFlashFrequencyEx : SetOlcStrbList
    {
        protected override string Label(int value) { return value == 0 ? "--" : value.ToString(); }
    }
}
