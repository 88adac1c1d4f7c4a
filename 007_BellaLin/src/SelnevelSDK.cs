using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Camera SDK names the metering and image quality items use, on the EDSDK values.
    /// </summary>
    internal static class SelnevelSDK
    {
        public static class PropertyID
        {
            public const uint ImageQuality = EDSDK.PropID_ImageQuality;
            public const uint MeteringMode = EDSDK.PropID_MeteringMode;
            public const uint EVF_Mode = EDSDK.PropID_Evf_Mode;
            public const uint EVF_OutputDevice = EDSDK.PropID_Evf_OutputDevice;
        }

        /// <summary>Metering mode values, as the metering pop-up (OLCSetMeteringMode) lists them.</summary>
        public static class MeteringMode
        {
            public const uint MeteringMode_Spot = 1;
            public const uint MeteringMode_Evaluative = 3;
            public const uint MeteringMode_Partial = 4;
            public const uint MeteringMode_CenterWeightedAverage = 5;
        }

        public static class EvfMode { public const uint EvfMode_Movie = 2; }

        public static class EvfOutputDevice { public const uint EvfOutputDevice_None = 0; }
    }
}
