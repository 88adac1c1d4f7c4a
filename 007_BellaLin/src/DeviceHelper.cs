using System;

namespace BellaLin
{
    /// <summary>Facts about the machine the program runs on.</summary>
    internal static class DeviceHelper
    {
        /// <summary>"Windows Vista", "Windows 7", "Windows 8" and so on; other systems by their version text.</summary>
        public static string WindowsName
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                if (os.Platform != PlatformID.Win32NT)
                {
                    return os.VersionString;
                }
                if (os.Version.Major == 6)
                {
                    switch (os.Version.Minor)
                    {
                        case 0: return "Windows Vista";
                        case 1: return "Windows 7";
                        default: return "Windows 8";
                    }
                }
                return "Windows " + os.Version.Major;
            }
        }
    }
}
