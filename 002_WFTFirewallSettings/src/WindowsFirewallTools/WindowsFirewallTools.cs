using System;
using System.Runtime.InteropServices;

namespace WindowsFirewallTools
{
#region Enumerations

    /// <summary>
    /// Values are passed straight to the firewall API, so they must keep these numbers.
    /// </summary>
    public enum FirewallProfileType
    {
        Domain = 0,
        Standard = 1,
        Current = 2,
        Max = 3
    };

    public enum Scope
    {
        All = 0,
        Subnet = 1,
        Custom = 2,
        Max = 3
    };

    public enum ServiceType
    {
        FileAndPrint = 0,
        /// <summary>
        /// Each member follows the previous one, so UPnP is 1, RemoteDesktop 2, None 3 and Max 4.
        /// </summary>
        UPnP = (FileAndPrint + 1),
        RemoteDesktop = (UPnP + 1),
        None = (RemoteDesktop + 1),
        Max = (None + 1)
    };

    public enum IPVersion
    {
        IPv4 = 0,
        IPv6 = (IPv4 + 1),
        /// <summary>
        /// IPAny works out to 2, the value given to new authorized applications.
        /// </summary>
        IPAny = (IPv6 + 1),
        IPMax = (IPAny + 1)
    };

    public enum IPProtocol
    {
        /// <summary>
        /// These are the IP protocol numbers, 6 for TCP and 17 for UDP.
        /// </summary>
        Tcp = 6,
        Udp = 17
    };
#endregion

#region inetfw

    /// <summary>
    /// Dispatch interface; members bind by name, so their declaration order does not matter.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwMgr
    {
        INetFwPolicy LocalPolicy
        {
            get;
        }

        FirewallProfileType CurrentProfileType
        {
            get;
        }
        void RestoreDefaults();
        void IsPortAllowed(string imageFileName, IPVersion ipVersion, long portNumber, string localAddress, IPProtocol ipProtocol, out bool allowed, out bool restricted);

        void IsIcmpTypeAllowed(IPVersion ipVersion, string localAddress, byte type, out bool allowed, out bool restricted);        
    }


    [ComImport]
    [ComVisible(false)]
    [Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwPolicy
    {
        /// <summary>
        /// The profile that is currently in effect, as used by CheckFirewall.
        /// </summary>
        INetFwProfile CurrentProfile
        {
            get;
        }
        INetFwProfile GetProfileByType(FirewallProfileType profileType);
    }
#endregion
}
