/*
 * Reads a culture name from a value under a LocalMachine registry key and, when one is present,
 * makes it the current thread's UI culture. If the key or value is missing, or the name is
 * invalid, the culture is left as it was.
 */
using System;
using Microsoft.Win32;
using System.Globalization;
using System.Threading;

namespace EOS_Web_Service_Register
{
    class CurrentCulture
    {
        public static void GetCurrentCulture(string keyname)
        {
            try
            {
                String culutureLanguage = string.Empty;
                RegistryKey pKey = Registry.LocalMachine.OpenSubKey(keyname);
                if (pKey != null)
                {
                    culutureLanguage = (string)pKey.GetValue("SelectedCulture");
                    pKey.Close();
                }
                if (!String.IsNullOrEmpty(culutureLanguage))
                {
                    // With useUserOverride false, the culture's default settings are used and any
                    // user changes in the Control Panel are ignored.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culutureLanguage, false);
                }
            }
            catch
            { }
        }
    }
}
