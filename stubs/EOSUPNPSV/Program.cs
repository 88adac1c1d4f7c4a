// Stands for EOSUPNPSV.exe, the UPnP detector that WFTPairing's CameraSelect starts with
// "/WFTSERVICE /TARGETID <id> [/LOG]" to find cameras on the network and pair them to <id>.
// Here the camera on the network is the EDSDK stand-in's camera (model from its device info, MAC
// from property 96, reached at this machine's loopback address). Each search round announces it on
// the pairing program's event slot as "Added,model,mac,ip" while it is not paired to <id>, then
// "Complete". "Connect,<mac>" on the operation slot pairs it: the line "<mac>,<id>" is added to
// EOSUPNPSV.paired beside this exe. The detector ends when the event slot is gone.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using EDSDKLib;
using WFTPairing;

namespace EOSUPNPSV
{
    static class Program
    {
        static int Main(string[] args)
        {
            string targetId = args[Array.IndexOf(args, "/TARGETID") + 1];
            string pairedFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EOSUPNPSV.paired");
            Mailslot events = new Mailslot("\\\\.\\mailslot\\Global\\WFTPAIRING\\EVENT");
            Mailslot operation = new Mailslot("\\\\.\\mailslot\\Global\\WFTPAIRING\\OPERATION");
            operation.OpenServer();

            bool open = true;
            while (open)
            {
                string model, mac;
                bool found = FindCamera(out model, out mac);
                bool paired = File.Exists(pairedFile) && File.ReadAllLines(pairedFile).Contains(mac + "," + targetId);
                if (found && !paired)
                    open = events.Send("Added," + model + "," + mac + "," + IPAddress.Loopback);
                open = open && events.Send("Complete");

                for (int i = 0; i < 10; i++)
                {
                    if (found && operation.ReceiveString() == "Connect," + mac)
                        File.AppendAllText(pairedFile, mac + "," + targetId + Environment.NewLine);
                    Thread.Sleep(100);
                }
            }
            operation.CloseServer();
            return 0;
        }

        /// <summary>
        /// The first camera the camera SDK lists: its model name and its MAC address as hex digits.
        /// </summary>
        static bool FindCamera(out string model, out string mac)
        {
            model = mac = string.Empty;
            IntPtr list, camera = IntPtr.Zero;
            int count = 0;
            EDSDK.EdsInitializeSDK();
            if (EDSDK.EdsGetCameraList(out list) == EDSDK.EDS_ERR_OK && EDSDK.EdsGetChildCount(list, out count) == EDSDK.EDS_ERR_OK
                && count > 0 && EDSDK.EdsGetChildAtIndex(list, 0, out camera) == EDSDK.EDS_ERR_OK)
            {
                EDSDK.EdsDeviceInfo info;
                byte[] address;
                EDSDK.EdsGetDeviceInfo(camera, out info);
                EDSDK.EdsOpenSession(camera);
                if (EDSDK.EdsGetPropertyData(camera, 96u, 0, out address) == EDSDK.EDS_ERR_OK)
                {
                    model = info.szDeviceDescription;
                    mac = string.Concat(address.Select(b => b.ToString("X2")));
                }
                EDSDK.EdsCloseSession(camera);
                EDSDK.EdsRelease(camera);
            }
            if (list != IntPtr.Zero)
                EDSDK.EdsRelease(list);
            EDSDK.EdsTerminateSDK();
            return mac.Length != 0;
        }
    }
}
