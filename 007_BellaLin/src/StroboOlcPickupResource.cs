namespace BellaLin
{
    /// <summary>
    /// Values the flash pick-up pop-ups (SetOlcStrbGroupRatio, SetOlcStrbMasterFlash) tag their
    /// buttons with. They are the camera's own codes for the firing group and for on/off items.
    /// </summary>
    public static class StroboOlcPickupResource
    {
        public static class BitmapMode
        {
            /// <summary>Firing group, numbered as EdsCFParse.EdsStroboWirelessGroup.</summary>
            public enum GroupRatio : uint
            {
                ALL = 0,
                AB = 1,
                ABC = 2,
                BUILTIN_ALL = 3,
                BUILTIN_AB = 4,
                BUILTIN_ABC = 5,
                ONLY_A = 6,
                ONLY_B = 7,
                RATIO = 8
            }

            public enum OnOffSelect : uint
            {
                OFF = 0,
                ON = 1
            }
        }
    }
}
