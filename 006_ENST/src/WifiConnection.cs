/*
 * Lists the SSIDs of Wi-Fi networks visible through the native WLAN API, strongest signal first.
 * GetSSIDs opens a WLAN client handle and reads the interface GUIDs from one unmanaged list. For
 * each interface it reads the available-network list into SimpleWlanData records, and a finally
 * block frees each unmanaged buffer before the handle is closed. The records are then sorted by
 * Compare, turned into SSID strings, stripped of repeats and filtered with
 * NetworkCommonUtil.CheckAsciiNormalStr.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace ENST;

class WifiConnection : IWifiFunctions {
    public List<string> GetSSIDs() {
        var ssids = new List<string>();
        var wlanDataList = new List<SimpleWlanData>();
        nint clientHandle = nint.Zero;
        uint negotiatedVersion;
        uint result = Wlan.WlanOpenHandle(1u, nint.Zero, out negotiatedVersion, out clientHandle);

        var interfaceGuids = new List<Guid>();
        nint ptrInterfaces;
        uint result2 = Wlan.WlanEnumInterfaces(clientHandle, nint.Zero, out ptrInterfaces);

        try {
            var interfaceList = (Wlan.WlanInterfaceInfoListHeader)Marshal.PtrToStructure(ptrInterfaces, typeof(Wlan.WlanInterfaceInfoListHeader));

            // Interface entries sit right after the header in the same buffer, so the walk starts
            // past the header and moves one entry size per item.
            var nextItem = ptrInterfaces.ToInt64() + Marshal.SizeOf(interfaceList);

            List<Guid> interfaceInfoList = new();
            for (int i = 0; i < interfaceList.numberOfItems; i++) {
                Wlan.WlanInterfaceInfo info = (Wlan.WlanInterfaceInfo)Marshal.PtrToStructure(new nint(nextItem), typeof(Wlan.WlanInterfaceInfo));
                nextItem += Marshal.SizeOf(info);
                interfaceInfoList.Add(info.interfaceGuid);
            }
            // Set only after the whole walk succeeds, so if marshalling throws, interfaceGuids
            // stays empty and no networks are queried.
            interfaceGuids = interfaceInfoList;
        } catch(Exception ex) {
            Console.WriteLine(ex.ToString());
        } finally {
            Wlan.WlanFreeMemory(ptrInterfaces);
        }

        foreach (Guid interfaceGuid in interfaceGuids) {
            nint ptrAvailableNetworks;

            Wlan.WlanGetAvailableNetworkList(clientHandle, interfaceGuid, 0, IntPtr.Zero, out ptrAvailableNetworks);

            try {
                Wlan.WlanAvailableNetworkListHeader availableNetworkListHeader
                    = (Wlan.WlanAvailableNetworkListHeader)Marshal.PtrToStructure(ptrAvailableNetworks, typeof(Wlan.WlanAvailableNetworkListHeader));

                long nextItem = ptrAvailableNetworks.ToInt64() + Marshal.SizeOf(typeof(Wlan.WlanAvailableNetworkListHeader));

                Wlan.WlanAvailableNetwork[] availableNetworkList = new Wlan.WlanAvailableNetwork[availableNetworkListHeader.numberOfItems];

                for (int i = 0; i < availableNetworkListHeader.numberOfItems; i++) {
                    availableNetworkList[i] = (Wlan.WlanAvailableNetwork)Marshal.PtrToStructure(new nint(nextItem), typeof(Wlan.WlanAvailableNetwork));
                    nextItem += Marshal.SizeOf(typeof(Wlan.WlanAvailableNetwork));
                    var data = new SimpleWlanData();
                    // Only the first SSIDLength bytes of the SSID buffer hold the name, and ASCII
                    // decoding turns any byte above 127 into '?'.
                    data.ssid = Encoding.ASCII.GetString(availableNetworkList[i].dot11Ssid.SSID, 0, (int)availableNetworkList[i].dot11Ssid.SSIDLength);
                    data.signalQuality = (int)availableNetworkList[i].wlanSignalQuality;
                    wlanDataList.Add(data);
                }
            } catch (Exception e) {
                Console.WriteLine(e.ToString());
            } finally {
                // Only a non-zero list is freed, and this runs even after a marshalling exception.
                if (ptrAvailableNetworks != nint.Zero) {
                    Wlan.WlanFreeMemory(ptrAvailableNetworks);
                }
            }
        }

        // Closed only after every interface has been queried, because each network-list call above
        // uses this handle.
        if (clientHandle != nint.Zero) {
            result = Wlan.WlanCloseHandle(clientHandle, nint.Zero);
            clientHandle = nint.Zero;
        }

        // Compare puts higher quality first, so qualities 40 and 90 sort as 90, 40.
        Comparison<SimpleWlanData> comparison = new Comparison<SimpleWlanData>(Compare);
        wlanDataList.Sort(comparison);

        foreach (var data in wlanDataList) {
            ssids.Add(data.ssid);
        }

        //重複削除
        var noDupList = new HashSet<string>();
        var ssids2 = new List<string>();
        foreach (var ssid in ssids) {
            // Add returns false for a name already seen, so an SSID reported twice, for example by
            // two interfaces, keeps only its first and strongest position.
            if (noDupList.Add(ssid)) {
                ssids2.Add(ssid);
            }
        }
        ssids = ssids2;

        // A copy is enumerated because removing items from the list being enumerated would throw
        // InvalidOperationException.
        var ssids3 = new List<string>(ssids);
        foreach (var ssid in ssids3) {
            if(!NetworkCommonUtil.CheckAsciiNormalStr(ssid)) {
                ssids.Remove(ssid);
            }
        }
        return ssids;
    }

    private static int Compare(SimpleWlanData dataA, SimpleWlanData dataB) {
        // A-Bの場合、昇順
        // B-Aの場合、降順となる
        return dataB.signalQuality - dataA.signalQuality;
    }

    private void DispDataList(List<SimpleWlanData> dataList) {
        foreach (var data in dataList) {
            Console.WriteLine("quality: " + data.signalQuality.ToString() + ", name: " + data.ssid);
        }
    }

    private class SimpleWlanData {
        public string ssid;
        public int signalQuality;
    }
}
