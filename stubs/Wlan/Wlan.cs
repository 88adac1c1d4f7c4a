// Stand-in for the Windows WLAN API (wlanapi.dll) behind ENST.WifiConnection.GetSSIDs: there is
// no radio here. It reports one wireless interface that sees the networks named by the setting
// ENST_WLAN_NETWORKS, "name:signal quality" pairs separated by ';' (e.g. "Office:80;Lab:40").
// Lists are handed out in unmanaged memory laid out as the API lays them out: a header
// {numberOfItems, index} followed by the items.
using System.Runtime.InteropServices;
using System.Text;

namespace ENST;

public static class Wlan
{
    [StructLayout(LayoutKind.Sequential)]
    public struct WlanInterfaceInfoListHeader { public uint numberOfItems; public uint index; }

    /// <summary>
    /// The item holds only the GUID, while the Windows WLAN_INTERFACE_INFO also carries a
    /// description and a state, so items here are smaller than the API's.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WlanInterfaceInfo { public Guid interfaceGuid; }

    [StructLayout(LayoutKind.Sequential)]
    public struct WlanAvailableNetworkListHeader { public uint numberOfItems; public uint index; }

    [StructLayout(LayoutKind.Sequential)]
    public struct Dot11Ssid
    {
        public uint SSIDLength;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] SSID;
    }

    /// <summary>
    /// Holds only the SSID and signal quality, while the Windows WLAN_AVAILABLE_NETWORK starts with
    /// a profile name and has more fields after these.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WlanAvailableNetwork { public Dot11Ssid dot11Ssid; public uint wlanSignalQuality; }

    static readonly Guid Interface = new Guid("5e7a7b1a-0000-4000-8000-000000000001");
    static readonly HashSet<nint> handles = new();

    public static uint WlanOpenHandle(uint clientVersion, nint reserved, out uint negotiatedVersion, out nint clientHandle)
    {
        // The client's own version is echoed back, where Windows answers with the version it
        // supports.
        negotiatedVersion = clientVersion;
        clientHandle = Marshal.AllocHGlobal(1);
        handles.Add(clientHandle);
        return 0;
    }

    public static uint WlanCloseHandle(nint clientHandle, nint reserved)
    {
        if (!handles.Remove(clientHandle)) return 6; // ERROR_INVALID_HANDLE
        Marshal.FreeHGlobal(clientHandle);
        return 0;
    }

    public static uint WlanEnumInterfaces(nint clientHandle, nint reserved, out nint interfaceList)
    {
        interfaceList = List(new[] { new WlanInterfaceInfo { interfaceGuid = Interface } });
        return handles.Contains(clientHandle) ? 0u : 6u;
    }

    public static uint WlanGetAvailableNetworkList(nint clientHandle, Guid interfaceGuid, uint flags, nint reserved, out nint networkList)
    {
        var networks = new List<WlanAvailableNetwork>();
        string setting = Environment.GetEnvironmentVariable("ENST_WLAN_NETWORKS") ?? "";
        foreach (string entry in setting.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            int colon = entry.LastIndexOf(':');
            byte[] name = Encoding.ASCII.GetBytes(colon < 0 ? entry : entry[..colon]);
            var ssid = new Dot11Ssid { SSIDLength = (uint)Math.Min(name.Length, 32), SSID = new byte[32] };
            Array.Copy(name, ssid.SSID, ssid.SSIDLength);
            uint quality = colon < 0 ? 100u : uint.Parse(entry[(colon + 1)..]);
            networks.Add(new WlanAvailableNetwork { dot11Ssid = ssid, wlanSignalQuality = quality });
        }
        networkList = interfaceGuid == Interface ? List(networks.ToArray()) : nint.Zero;
        return networkList == nint.Zero ? 87u : 0u; // ERROR_INVALID_PARAMETER
    }

    public static void WlanFreeMemory(nint memory) => Marshal.FreeHGlobal(memory);

    /// <summary>A header {count, 0} followed by the items, in one block.</summary>
    static nint List<T>(T[] items) where T : struct
    {
        int head = Marshal.SizeOf<WlanInterfaceInfoListHeader>(), size = Marshal.SizeOf<T>();
        nint block = Marshal.AllocHGlobal(head + size * items.Length);
        Marshal.StructureToPtr(new WlanInterfaceInfoListHeader { numberOfItems = (uint)items.Length }, block, false);
        for (int i = 0; i < items.Length; i++)
            Marshal.StructureToPtr(items[i], block + head + i * size, false);
        return block;
    }
}
