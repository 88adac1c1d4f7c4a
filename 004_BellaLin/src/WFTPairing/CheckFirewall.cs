/*
 * Inspects the current Windows Firewall profile through its COM manager to see whether a program
 * entry with a given name and path is enabled. It can also add such an entry, scoped to the local
 * subnet. If the manager cannot be created, the profile stays null and Check reports success.
 */
using System;
using System.Collections;

namespace WFTPairing
{
    class CheckFirewall
    {
        string entryName;
        string pathName;
        private WindowsFirewallTools.INetFwMgr manager;
        private WindowsFirewallTools.INetFwProfile profile;

        public CheckFirewall(string name, string path)
        {
            try
            {
                manager = (WindowsFirewallTools.INetFwMgr)new WindowsFirewallTools.NetFwMgr();
                profile = manager.LocalPolicy.CurrentProfile;
                entryName = name;
                pathName = path;
            }
            catch
            {
                profile = null;
            }
        }

        /// <summary>
        /// Returns true only when there is no profile, the firewall is off, or an enabled entry
        /// matches both name and path. With setup true, same-name entries met before a match are
        /// removed by their path.
        /// </summary>
        public bool Check(bool setup)
        {
            // ファイアウォールが使用できないバージョン相当の環境ではエントリ不要。これも良し
            if (profile == null) return true;

            // ファイアウォール機能がオフならエントリ不要。これも良し
            if (!profile.FirewallEnabled) return true;

            // 登録(エントリ)を確認
            IEnumerator e = null;
            e = profile.AuthorizedApplications._NewEnum;
            while (e.MoveNext())
            {
                // 有効なエントリ
                WindowsFirewallTools.INetFwAuthorizedApplication c = e.Current as WindowsFirewallTools.INetFwAuthorizedApplication;
                if (c.Enabled)
                {
                    // 登録済みなら良し
                    if (c.Name == entryName && pathName == c.ProcessImageFileName) return true;
                }

                // 名前で削除
                if (setup)
                {
                    if (c.Name == entryName) profile.AuthorizedApplications.Remove(c.ProcessImageFileName);
                }
            }

            // From here the result is always false. With setup true, the loop only enables
            // disabled UPnP services, stopping at the first enabled or customized one, and any COM
            // error is ignored.
            e = profile.Services._NewEnum;
            try
            {
                while (e.MoveNext())
                {
                    WindowsFirewallTools.INetFwService c = e.Current as WindowsFirewallTools.INetFwService;
                    if (setup)
                    {  // Enabledスイッチは無効なセットなので有効化する。あとは登録を行う
                        if (c.Type == WindowsFirewallTools.ServiceType.UPnP && !c.Enabled)
                        {
                            c.Enabled = true;
                        }
                    }
                    if (c.Type == WindowsFirewallTools.ServiceType.UPnP && c.Enabled)
                    {
                        break;
                    }
                    if (c.Type == WindowsFirewallTools.ServiceType.UPnP && c.Customized)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Needs a non-null profile, which holds whenever Check has returned false. The entry
        /// admits any IP version but only remote addresses on the local subnet.
        /// </summary>
        public void SetAuthorizedApplication()
        {
            WindowsFirewallTools.INetFwAuthorizedApplication application = (WindowsFirewallTools.INetFwAuthorizedApplication)new WindowsFirewallTools.NetFwAuthorizedApplication();
            application.Name = entryName;
            application.ProcessImageFileName = pathName;
            application.Enabled = true;
            application.IpVersion = WindowsFirewallTools.IPVersion.IPAny;
            application.Scope = WindowsFirewallTools.Scope.Subnet;
            application.RemoteAddresses = "LocalSubNet";
            profile.AuthorizedApplications.Add(application);
        }
    }
}
