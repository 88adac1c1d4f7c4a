/*
 * Sets the current thread's UI culture from a culture name stored in the machine registry under
 * the given key.
 */
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Threading;

namespace BellaLin
{
	class CurrentCulture
	{
		public static void GetCurrentCulture(string keyname)
		{
			try
			{
                string culture = string.Empty;
                var myKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Selnevel_Inc_IC\\" + keyname);
				if (myKey != null)
				{
					culture = (string)myKey.GetValue("SelectedCulture");
					myKey.Close();
				}
				// A missing key or empty value keeps the current culture, and any exception is
				// swallowed.
				if (!string.IsNullOrEmpty(culture))
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, false);
			}
			catch (Exception)
			{
            }
		}
	}
}
