using System.Configuration;

namespace BellaLin.Properties
{
    /// <summary>
    /// The pairing program's user settings: the ID the UPnP detector pairs cameras to, and whether
    /// the detector logs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PairingLog
        {
            get { return (bool)this["PairingLog"]; }
            set { this["PairingLog"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string PairingUUID
        {
            get { return (string)this["PairingUUID"]; }
            set { this["PairingUUID"] = value; }
        }
    }
}
