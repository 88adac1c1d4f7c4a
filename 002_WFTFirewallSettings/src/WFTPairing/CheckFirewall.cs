using System;
using WindowsFirewallTools;

namespace WFTPairing
{
    /// <summary>
    /// Manages one authorized application entry, matched by name and path, in the firewall profile
    /// that was current at construction.
    /// </summary>
    class CheckFirewall
    {
        string entryName;
        string pathName;

        private INetFwMgr manager;
        private INetFwProfile profile;
                        
        public CheckFirewall(string name, string path)
        {
            this.manager = (INetFwMgr)new NetFwMgr();
            // The profile is read once here, so a later profile change is not seen by this
            // instance.
            this.profile = this.manager.LocalPolicy.CurrentProfile;
            this.entryName = name;
            this.pathName = path;
        }

        /// <summary>
        /// Returns true when the firewall is off or an enabled entry with this name and path
        /// exists. On the way it enables the UPnP service and drops stale entries.
        /// </summary>
        public bool Check()
        {
            // If the firewall is not enabled there is nothing to do
            if (!this.profile.FirewallEnabled)
                return true;

            for (var appEnum = this.profile.AuthorizedApplications._NewEnum; appEnum.MoveNext(); )
            {
                INetFwAuthorizedApplication au = (appEnum.Current as INetFwAuthorizedApplication);
                
                // The path is compared without regard to case, since Windows paths are
                // case-insensitive.
                if (au.Enabled && au.Name == this.entryName &&
                        pathName.Equals(au.ProcessImageFileName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                // We could optimize the process by checking this first, however
                // since this will not be the case when application first installed
                // there is no reason to hit this part of the code at all until we need
                // to fix or reinstall upgrade the entry
                if (au.Name == this.entryName)
                {
                    // Entries are keyed by image path, so a same-named entry with another path or
                    // disabled is removed here.
                    this.profile.AuthorizedApplications.Remove(au.ProcessImageFileName);
                }
            }

            for (var serviceEnum = this.profile.Services._NewEnum; serviceEnum.MoveNext(); )
            {
                INetFwService fwService = serviceEnum.Current as INetFwService;

                // If the service is not enabled enable it
                if (fwService.Type == ServiceType.UPnP && fwService.Enabled == false)
                    fwService.Enabled = true;

                if ((fwService.Type == ServiceType.UPnP && fwService.Enabled) ||
                    (fwService.Type == ServiceType.UPnP && fwService.Customized))
                {
                    // All is well quit enumeration
                    break;
                }
            }

            // Reached only when no matching entry exists; the UPnP change above does not affect
            // the result.
            return false;
        }

        public void SetAuthorizedApplication()
        {
            INetFwAuthorizedApplication au = (INetFwAuthorizedApplication)new NetFwAuthorizedApplication();            
            au.Name = this.entryName;
            au.ProcessImageFileName = this.pathName;
            au.Enabled = true;
            au.IpVersion = IPVersion.IPAny;
            // Subnet scope together with LocalSubNet limits incoming traffic to the local subnet.
            au.Scope = Scope.Subnet;
            au.RemoteAddresses = "LocalSubNet";
            this.profile.AuthorizedApplications.Add(au);
        }
    }
}
