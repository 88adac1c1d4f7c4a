/*
 * Declares COM interop views of the Windows Firewall management interfaces and the enums their
 * members use. Every interface is marked IDispatch, so calls go through dispatch rather than
 * vtable slots. Callers go from the manager to LocalPolicy to CurrentProfile, then walk its
 * Services and AuthorizedApplications collections with _NewEnum.
 */
using System;
using System.Runtime.InteropServices;

namespace WindowsFirewallTools
{
#region Enumerations

    /// <summary>
    /// These values cross to COM as plain integers, so they must stay as written.
    /// </summary>
    public enum FirewallProfileType
    {
        Domain = 0,
        Standard = 1,
        Current = 2,
        Max = 3
    };

    /// <summary>
    /// SetAuthorizedApplication uses Subnet (1) together with the RemoteAddresses text LocalSubNet.
    /// </summary>
    public enum Scope
    {
        All = 0,
        Subnet = 1,
        Custom = 2,
        Max = 3
    };

    /// <summary>
    /// Each member is one more than the previous: FileAndPrint 0, UPnP 1, RemoteDesktop 2, None 3,
    /// Max 4.
    /// </summary>
    public enum ServiceType
    {
        FileAndPrint = 0,
        UPnP = (FileAndPrint + 1),
        RemoteDesktop = (UPnP + 1),
        None = (RemoteDesktop + 1),
        Max = (None + 1)
    };

    /// <summary>
    /// Chained the same way: IPv4 0, IPv6 1, IPAny 2, IPMax 3.
    /// </summary>
    public enum IPVersion
    {
        IPv4 = 0,
        IPv6 = (IPv4 + 1),
        IPAny = (IPv6 + 1),
        IPMax = (IPAny + 1)
    };

    public enum IPProtocol
    {
        /// <summary>
        /// Standard IP protocol numbers for TCP and UDP, for IsPortAllowed's ipProtocol argument.
        /// </summary>
        Tcp = 6,
        Udp = 17
    };
#endregion

#region inetfw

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
        /// <summary>
        /// Results come back through the two out parameters, not a return value.
        /// </summary>
        void IsPortAllowed(string imageFileName, IPVersion ipVersion, long portNumber, string localAddress, IPProtocol ipProtocol, out bool allowed, out bool restricted);

        void IsIcmpTypeAllowed(IPVersion ipVersion, string localAddress, byte type, out bool allowed, out bool restricted);        
    }


    [ComImport]
    [ComVisible(false)]
    [Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwPolicy
    {
        INetFwProfile CurrentProfile
        {
            get;
        }
        INetFwProfile GetProfileByType(FirewallProfileType profileType);
    }

    [ComImport]
    [ComVisible(false)]
    [Guid("174A0DDA-E9F9-449D-993B-21AB667CA456")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwProfile
    {
        /// <summary>
        /// When this is false, CheckFirewall.Check returns true at once and reads neither
        /// collection.
        /// </summary>
        bool FirewallEnabled { get; set; }
        INetFwServices Services { get; }
        INetFwAuthorizedApplications AuthorizedApplications { get; }
    }

    [ComImport]
    [ComVisible(false)]
    [Guid("79649BB4-903E-421B-94C9-79848E79F6EE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwServices
    {
        /// <summary>
        /// Callers step through it with MoveNext and cast Current to INetFwService.
        /// </summary>
        System.Collections.IEnumerator _NewEnum { get; }
    }

    [ComImport]
    [ComVisible(false)]
    [Guid("79FD57C8-908E-4A36-9888-D5B3F0A444CF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwService
    {
        ServiceType Type { get; }
        bool Customized { get; }
        bool Enabled { get; set; }
    }

    [ComImport]
    [ComVisible(false)]
    [Guid("644EFD52-CCF9-486C-97A2-39F352570B30")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwAuthorizedApplications
    {
        void Add(INetFwAuthorizedApplication app);
        /// <summary>
        /// Removal is keyed by image file path, not Name, so Check passes the stale entry's
        /// ProcessImageFileName.
        /// </summary>
        void Remove(string imageFileName);
        System.Collections.IEnumerator _NewEnum { get; }
    }

    [ComImport]
    [ComVisible(false)]
    [Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INetFwAuthorizedApplication
    {
        string Name { get; set; }
        string ProcessImageFileName { get; set; }
        IPVersion IpVersion { get; set; }
        Scope Scope { get; set; }
        string RemoteAddresses { get; set; }
        bool Enabled { get; set; }
    }
#endregion
}
