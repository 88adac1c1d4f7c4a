/*
 * Reads a culture name from the "SelectedCulture" value under the given HKLM subkey and, if one is
 * present, makes it the current thread's UI culture. It then sets a static flag when the resulting
 * UI culture is named "ko". Any exception is swallowed. isNotAntiAlias only reports the flag, so
 * GetCurrentCulture must run first for it to mean anything.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms;

namespace BellaLin
{
    class CurrentCulture
    {
        public static bool NotAntiAlias = false;
        public static void GetCurrentCulture(string keyname)
        {
            try
            {
                string cultureName = String.Empty;
                var focusKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyname);
                if (focusKey != null)
                {
                    cultureName = (string)focusKey.GetValue("SelectedCulture");
                    focusKey.Close();
                }

                if (!String.IsNullOrEmpty(cultureName))
                {
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureName, false);
                }

                // Only the exact name "ko" matches; a specific culture such as "ko-KR" has a
                // different Name and leaves the flag false, and nothing here ever sets it back to
                // false.
                if (CultureInfo.CurrentUICulture.Name.CompareTo("ko") == 0)
                {
                    NotAntiAlias = true;
                }
            }
            catch { }
            return;
        }
        public static bool isNotAntiAlias()
        {
            return NotAntiAlias;
        }
    }
}
