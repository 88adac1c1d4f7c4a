// Stand-in for Windows' firewall manager coclasses (HNetCfg.FwMgr, HNetCfg.FwAuthorizedApplication)
// behind the project's WindowsFirewallTools interfaces; the state is NetworkFirewallState's file.
using System;
using System.Collections;
using System.Linq;
using NetworkFirewallStandIn;

namespace WindowsFirewallTools
{
    public class NetFwMgr : INetFwMgr, INetFwPolicy, INetFwProfile
    {
        public INetFwPolicy LocalPolicy => this;
        public INetFwProfile CurrentProfile => this;
        /// <summary>
        /// Every profile type returns this one object, so all profiles share one set of settings
        /// here, unlike Windows, which keeps separate profiles.
        /// </summary>
        public INetFwProfile GetProfileByType(FirewallProfileType profileType) => this;
        public FirewallProfileType CurrentProfileType => FirewallProfileType.Current;
        /// <summary>
        /// RestoreDefaults, IsPortAllowed and IsIcmpTypeAllowed throw NotSupportedException here,
        /// where Windows' firewall manager carries them out.
        /// </summary>
        public void RestoreDefaults() => throw new NotSupportedException();
        public void IsPortAllowed(string imageFileName, IPVersion ipVersion, long portNumber, string localAddress, IPProtocol ipProtocol, out bool allowed, out bool restricted) => throw new NotSupportedException();
        public void IsIcmpTypeAllowed(IPVersion ipVersion, string localAddress, byte type, out bool allowed, out bool restricted) => throw new NotSupportedException();

        public bool FirewallEnabled
        {
            get => NetworkFirewallState.Load().Any(l => l[0] == "firewall" && l[1] == "1");
            set => NetworkFirewallState.Update(l => l[0] == "firewall", 1, NetworkFirewallState.Flag(value));
        }
        public INetFwServices Services => new NetFwServices();
        public INetFwAuthorizedApplications AuthorizedApplications => new NetFwAuthorizedApplications();
    }

    class NetFwServices : INetFwServices
    {
        public IEnumerator _NewEnum => NetworkFirewallState.Load().Where(l => l[0] == "service")
            .Select(l => new NetFwService { name = l[1] }).ToList().GetEnumerator();
    }

    class NetFwService : INetFwService
    {
        internal string name;
        string[] Line => NetworkFirewallState.Load().First(l => l[0] == "service" && l[1] == name);
        public ServiceType Type => (ServiceType)Enum.Parse(typeof(ServiceType), name);
        public bool Customized => Line[3] == "1";
        public bool Enabled
        {
            get => Line[2] == "1";
            set => NetworkFirewallState.Update(l => l[0] == "service" && l[1] == name, 2, NetworkFirewallState.Flag(value));
        }
    }

    class NetFwAuthorizedApplications : INetFwAuthorizedApplications
    {
        public IEnumerator _NewEnum => NetworkFirewallState.Load().Where(l => l[0] == "app").Select(l => new NetFwAuthorizedApplication
        {
            Name = l[1], ProcessImageFileName = l[2], Enabled = l[3] == "1",
            IpVersion = (IPVersion)Enum.Parse(typeof(IPVersion), l[4]), Scope = (Scope)Enum.Parse(typeof(Scope), l[5]), RemoteAddresses = l[6]
        }).ToList().GetEnumerator();

        // Entries are keyed by image path: adding one replaces any entry for the same file.
        public void Add(INetFwAuthorizedApplication app)
        {
            var lines = NetworkFirewallState.Load().Where(l => !IsFor(l, app.ProcessImageFileName)).ToList();
            lines.Add(new[] { "app", app.Name, app.ProcessImageFileName, NetworkFirewallState.Flag(app.Enabled), app.IpVersion.ToString(), app.Scope.ToString(), app.RemoteAddresses });
            NetworkFirewallState.Save(lines);
        }

        public void Remove(string imageFileName) =>
            NetworkFirewallState.Save(NetworkFirewallState.Load().Where(l => !IsFor(l, imageFileName)));

        static bool IsFor(string[] line, string path) => line[0] == "app" && string.Equals(line[2], path, StringComparison.OrdinalIgnoreCase);
    }

    public class NetFwAuthorizedApplication : INetFwAuthorizedApplication
    {
        public string Name { get; set; }
        public string ProcessImageFileName { get; set; }
        public IPVersion IpVersion { get; set; }
        public Scope Scope { get; set; }
        public string RemoteAddresses { get; set; }
        public bool Enabled { get; set; }
    }
}
