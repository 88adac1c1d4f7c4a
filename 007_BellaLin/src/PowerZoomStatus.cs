namespace BellaLin
{
    /// <summary>
    /// Reads the power zoom adapter's status word (CameraModel.PowerZoomStatus): one bit per
    /// flag, the current area in two bits (0x18).
    /// </summary>
    public static class PowerZoomStatus
    {
        public enum PZArea
        {
            MIDDLE = 0,
            END_WIDE = 1,
            END_TELE = 2
        }

        public static bool Enable(uint state) { return (state & 0x001) != 0; }
        public static bool PowerMode(uint state) { return (state & 0x002) != 0; }
        public static PZArea CurrentArea(uint state) { return (PZArea)((state & 0x018) >> 3); }
        public static bool Fit(uint state) { return (state & 0x020) != 0; }
        public static bool Battery(uint state) { return (state & 0x040) != 0; }
        public static bool Unclocked(uint state) { return (state & 0x080) != 0; }
        public static bool LimitOn(uint state) { return (state & 0x100) != 0; }
        public static bool IsMidTemperture(uint state) { return (state & 0x200) != 0; }
        public static bool IsHighTemperture(uint state) { return (state & 0x400) != 0; }
    }
}
