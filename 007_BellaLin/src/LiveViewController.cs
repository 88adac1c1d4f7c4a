namespace BellaLin
{
    /// <summary>Camera values the live view panels compare with.</summary>
    public static class LiveViewController
    {
        public enum DeviceEvfMode : uint { LvMode_Off = 0, LvMode_Still = 1, LvMode_Movie = 2 }

        public enum DeviceCreativeFilter : uint { CreativeFilter_Off = 0 }

        public enum DeviceMovieHFRSetting : uint { MovieHFR_Off = 0, MovieHFR_Mode1 = 1, MovieHFR_Mode2 = 2 }

        /// <summary>Frame rate codes of the movie parameter (as MovieSizeSetting lists them), and the two above them.</summary>
        public enum DeviceFramerate : uint
        {
            FrameRate_100p = 8, FrameRate_120p = 9, FrameRate_200p = 12, FrameRate_240p = 13, FrameRate_400p = 14, FrameRate_480p = 15
        }
    }

    public static class LiveViewUpdater
    {
        /// <summary>TypeOfTempWarning: 0 none, 1 and 2 movie warnings, 3 the shots-left bar.</summary>
        public static class TempWarningType { public const int OFF = 0; public const int MOVIE = 1; }
    }

    /// <summary>Value of a camera state not yet reported.</summary>
    public static class StateEvent
    {
        public const uint Invalid = 0xFFFFFFFF;
    }
}
