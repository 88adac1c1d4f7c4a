using System;

namespace BellaLin
{
    /// <summary>
    /// The state of the link with DPP: whether DPP started this program (command line /DPP,
    /// /DPP4), its window, and whether only JPEG images go to it while RAW+JPEG is shot.
    /// </summary>
    internal static class DppInterface
    {
        public static bool LaunchFromDpp { get; set; }

        public static IntPtr DppHandle { get; set; }

        /// <summary>True while DPP holds the link (set at the start from /CONNECT).</summary>
        public static bool ConnectFlag { get; set; }

        public static bool JpegOnlySending { get; private set; }

        public static void setJpegOnlySendingState(bool enable)
        {
            JpegOnlySending = enable;
        }
    }
}
