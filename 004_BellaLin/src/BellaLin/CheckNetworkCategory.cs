/*
 * Reads and changes the category of Windows network connections through the NETWORKLIST COM
 * interop. ProfileCheck, ProfileList and SetProfile each create their own manager and act only on
 * connections that report connected. ProfileList also resolves each adapter's type through
 * GetNetworkInterfaceType. NetworkCategoryChanged instead passes the category and network names to
 * a helper executable and reports its exit code. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NETWORKLIST;

namespace BellaLin
{
	class CheckNetworkCategory
	{
		/// <summary>
		/// <para>接続中のネットワークのうち、</para>
		/// <para>パブリックネットワークに設定されているものの名前を返す。</para>
		/// </summary>
		public string ProfileCheck()
		{
			// The coclass of class id DCB00C01-570F-4A9B-8D69-199FDBA5723B; COM activation by class id
			// has no host here, so the type is named directly.
			Type managerType = typeof(NetworkListManagerClass);
			NetworkListManager manager = (NetworkListManager)Activator.CreateInstance(managerType);
			IEnumNetworkConnections connections = manager.GetNetworkConnections();

			string ret = string.Empty;

			foreach (INetworkConnection connection in connections)
			{
				if (connection.IsConnected)
				{
					INetwork myNetwork = connection.GetNetwork();
					if (myNetwork.GetCategory() == NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PUBLIC)
					{
						if (myNetwork.GetCategory() == NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PUBLIC)
						{
							// Each match is appended with a trailing newline, so two public
							// networks give "A\nB\n", and no match leaves the empty string.
							ret += myNetwork.GetName() + "\n";
						}
					}
				}
			}
			return ret;
		}

		private bool compTail(string str, string tail)
		{
			// True only when str is strictly longer than tail and ends with it: ("abc", "bc")
			// gives true, but ("bc", "bc") gives false because equal lengths skip the check.
			if (str.Length > tail.Length)
			{
				string sTail = str.Substring(str.Length - tail.Length);

				return sTail.Equals(tail);
			}
			return false;

		}

		private NetworkInterfaceType GetNetworkInterfaceType(Guid id)
		{

			// Interface ids hold the adapter GUID in braces, and Guid.ToString() yields lowercase
			// digits, so the comparison ignores case.
			string find = "{" + id.ToString() + "}";

			IPGlobalProperties gprops = IPGlobalProperties.GetIPGlobalProperties();
			NetworkInterface[] interfaceList = NetworkInterface.GetAllNetworkInterfaces();

			foreach (NetworkInterface item in interfaceList)
			{
				if (item.Id.Equals(find, StringComparison.OrdinalIgnoreCase))
					return item.NetworkInterfaceType;

				IPInterfaceProperties props = item.GetIPProperties();
			}

			// Returned when no local interface carries that id.
			return NetworkInterfaceType.Unknown;

		}

		/// <summary>
		/// <para>接続中のSSIDリスト</para>
		/// </summary>
		public string[] ProfileList()
		{
			// The coclass of class id DCB00C01-570F-4A9B-8D69-199FDBA5723B; COM activation by class id
			// has no host here, so the type is named directly.
			Type managerType = typeof(NetworkListManagerClass);
			NetworkListManager manager = (NetworkListManager)Activator.CreateInstance(managerType);
			IEnumNetworkConnections connections = manager.GetNetworkConnections();

			List<string> list = new List<string>();

			foreach (INetworkConnection connection in connections)
			{
				if (connection.IsConnected)
				{
					INetwork myNetwork = connection.GetNetwork();
					string cate = myNetwork.GetCategory().ToString();
					// Each entry packs three newline-separated fields, for example
					// "Home\nNLM_NETWORK_CATEGORY_PRIVATE\nWireless80211".
					list.Add(myNetwork.GetName() + "\n" + cate + "\n" + GetNetworkInterfaceType(connection.GetAdapterId()).ToString());
				}
			}


			return list.ToArray();
		}
		/// <summary>
		/// ネットワークプロファイルを設定する
		/// </summary>
		public void SetProfile(string ap, NLM_NETWORK_CATEGORY category)
		{
			// The coclass of class id DCB00C01-570F-4A9B-8D69-199FDBA5723B; COM activation by class id
			// has no host here, so the type is named directly.
			Type managerType = typeof(NetworkListManagerClass);
			NetworkListManager manager = (NetworkListManager)Activator.CreateInstance(managerType);
			IEnumNetworkConnections connections = manager.GetNetworkConnections();

			foreach (INetworkConnection connection in connections)
			{
				if (connection.IsConnected)
				{
					INetwork myNetwork = connection.GetNetwork();
					// The name match is exact and case-sensitive, and every connected network with
					// that name gets the category.
					if (ap.Equals(myNetwork.GetName()))
					{
						myNetwork.SetCategory(category);
					}
				}
			}

		}

		/// <summary>
		/// 接続に使用するネットワークカテゴリを登録する。
		/// </summary>
		/// <returns>false:Failure true:Success</returns>
		public bool NetworkCategoryChanged(NLM_NETWORK_CATEGORY cate, string ssids)
		{
			//variable
			bool ret;

			//instance
			Process process = new Process();

			// run process setting
			process.StartInfo.CreateNoWindow = true;
			// The helper must sit beside the running executable; without it the method returns
			// false before starting anything.
			string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WFT FirewallSettings.exe");
			if (!File.Exists(filePath))
				return false;

			//process start
			try
			{
				//arguments
				string arg = cate.ToString();
				// Pieces between carriage returns become separate quoted arguments after the
				// category name, and empty pieces are skipped.
				string[] cn = ssids.Split('\r');
				foreach (string item in cn)
				{
					if (!string.IsNullOrEmpty(item))
					{
						// Backslashes before a quote are doubled and the quote is escaped, so a\"b
						// becomes a\\\"b. Trailing backslashes are then doubled so the closing
						// quote added below stays a delimiter.
						string escaped = Regex.Replace(item, @"(\\*)""", @"$1$1\""");
						escaped = Regex.Replace(escaped, @"(\\+)$", @"$1$1");
						arg += " \"" + escaped + "\"";
					}
				}

				process.StartInfo.FileName = filePath;
				process.StartInfo.Arguments = arg;

				process.Start();
				process.WaitForExit();

				// Only exit code 1 counts as success; any other code, or an exception while
				// starting, gives false.
				ret = (process.ExitCode == 1);
			}
			catch
			{
				ret = false;
			}

			return ret;
		}
	}
}
