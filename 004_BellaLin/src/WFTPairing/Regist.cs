/*
 * Keeps the pairing target ID in user settings and moves the product's registry values from an old
 * HKLM key to a new one. Make reads only the new key, so an ID still under the old key is picked
 * up only after Move has run.
 */
using System;
using Microsoft.Win32;
using BellaLin.Properties;

namespace WFTPairing
{
    class Regist
    {
        private string regOldKeyName = "SOFTWARE\\Selnevel\\EOS Utility\\WFTPairing";
        private string regKeyName = "SOFTWARE\\Selnevel_Inc_IC\\EOS Utility\\WFTPairing";
        private string regNameService = "SearchType";
        private string regNamePinInterval = "PinInterval";
        private string regNameSearchInterval = "SearchInterval";
        private string regNameTargetID = "CALTargetID";

        /// <summary>
        /// 以前のUIがインストールしたレジストリの読込とターゲットIDの生成を行う
        /// </summary>
        public void Make()
        {

            // Does nothing once PairingUUID is set. Otherwise it takes the first string of the
            // multi-string CALTargetID value, or else a new GUID in braces and upper case such as
            // {0A1B...}, and saves it.
            if (String.IsNullOrEmpty(Settings.Default.PairingUUID))
            {

                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(regKeyName);
                if (regkey != null)
                {  // 読み込みモードで開く、一つがNULLならすべてNULL
                    // The value must be a string array; a value of another registry kind would
                    // make this cast throw.
                    string[] data = (string[])regkey.GetValue(regNameTargetID);
                    if (data != null && data.Length != 0)
                    {
                        Settings.Default.PairingUUID= data[0];
                    }
                    regkey.Close();
                }
                if (String.IsNullOrEmpty(Settings.Default.PairingUUID))
                {
                    Settings.Default.PairingUUID = Guid.NewGuid().ToString("B").ToUpper();
                }
                Settings.Default.Save();  // 今度はUserSettingsになる。
            }
        }

        /// <summary>
        /// レジストリエディタ上だけのことなら簡単
        /// </summary>
        public void Move()
        {

            // Opened writable, so this needs write access to HKLM. The new key is created or
            // opened, the four values are copied with fixed kinds, and both keys are closed before
            // the old key is deleted.
            RegistryKey regkeyForOld = Registry.LocalMachine.OpenSubKey(regOldKeyName, true);
            if (regkeyForOld != null)
            {
                RegistryKey regkeyForNew = Registry.LocalMachine.CreateSubKey(regKeyName);
                CopyValue(regkeyForOld, regkeyForNew, regNameService, RegistryValueKind.String);
                CopyValue(regkeyForOld, regkeyForNew, regNamePinInterval, RegistryValueKind.DWord);
                CopyValue(regkeyForOld, regkeyForNew, regNameSearchInterval, RegistryValueKind.DWord);
                CopyValue(regkeyForOld, regkeyForNew, regNameTargetID, RegistryValueKind.MultiString);
                regkeyForNew.Close();

                regkeyForOld.Close();
                Registry.LocalMachine.DeleteSubKey(regOldKeyName);
            }
        }

        /// <summary>
        /// A value that the old key lacks is not written: SetValue refuses null.
        /// </summary>
        private static void CopyValue(RegistryKey from, RegistryKey to, string name, RegistryValueKind kind)
        {
            object value = from.GetValue(name, null);
            if (value != null)
                to.SetValue(name, value, kind);
        }
    }
}
