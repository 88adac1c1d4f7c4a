/*
 * Enumerates cameras through EDSDK for two jobs: finding the camera on a given port, and
 * refreshing the connected-device snapshot while noting which devices are new since the last
 * refresh. Both methods get the camera list, walk its children by index, and release every handle
 * they do not return. An error code in err ends the walk.
 */
using System;
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin
{
    class CameraListController
    {
        /// <summary>
        /// The last refresh's snapshot. updateConnectedCameraList replaces it as a whole.
        /// </summary>
        private List<EDSDK.EdsDeviceInfo> connectedDeviceList = new List<EDSDK.EdsDeviceInfo>();
        /// <summary>
        /// Devices seen in the latest refresh but not in the previous snapshot. On the first
        /// refresh, or after an empty one, this is every device.
        /// </summary>
        private List<EDSDK.EdsDeviceInfo> addedDeviceList = new List<EDSDK.EdsDeviceInfo>();
        private EDSDK.EdsDeviceInfo selectedDeviceInfo;

        public List<EDSDK.EdsDeviceInfo> ConnectedDeviceList
        {
            get { return connectedDeviceList; }
        }
        public List<EDSDK.EdsDeviceInfo> AddedDeviceList
        {
            get { return addedDeviceList; }
        }

        public EDSDK.EdsDeviceInfo SelectedDeviceInfo
        {

            get{ return selectedDeviceInfo; }
            set{ selectedDeviceInfo = value;}
        }

        /// <summary>
        /// Returns the matching camera handle, which is left unreleased for the caller.
        /// Non-matching handles are released and zeroed, so a failed search returns IntPtr.Zero.
        /// The port comparison ignores backslashes and letter case, so "\\A\B" matches "ab".
        /// </summary>
        public IntPtr findCameraFromPort(String port)
        {
            UInt32 err = 0;
            int count = 0;
            IntPtr camera_list = IntPtr.Zero;
            IntPtr camera = IntPtr.Zero;
            // err starts at 0 so the chain runs, and each call runs only if the one before it
            // succeeded.
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetCameraList(out camera_list);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(camera_list, out count);
            }
            for (Int32 i = 0; i < count && err == EDSDK.EDS_ERR_OK; i++)
            {
                EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildAtIndex(camera_list, i, out camera);
                }
                if(err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(camera, out deviceInfo);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // An XOR of a fixed constant with the reserved field is passed to
                    // EdsCh.EdsChSetHistory for every device read, except when the result equals
                    // 0xfffffffe.
                    uint devID = 0x31247E3Bu ^ deviceInfo.reserved;
                    if(devID != 0xfffffffe)
                    {
                        EdsCh.EdsChSetHistory(devID);
                    }
                }
                if (err == EDSDK.EDS_ERR_OK && String.Compare(deviceInfo.szPortName.Replace(@"\", ""), port.Replace(@"\", ""), true) == 0)
                {
                    break;
                }
                else
                {
                    if (camera != IntPtr.Zero)
                    {
                        EDSDK.EdsRelease(camera);
                        camera = IntPtr.Zero;
                    }
                }
            }
            if (camera_list != IntPtr.Zero)
            {
                EDSDK.EdsRelease(camera_list);
                camera_list = IntPtr.Zero;
            }
            return camera;
        }
        /// <summary>
        /// Builds a fresh snapshot and fills addedDeviceList, matching devices on description and
        /// port with a case-sensitive comparison. Returns the last error code.
        /// </summary>
        public UInt32 updateConnectedCameraList()
        {
            List<EDSDK.EdsDeviceInfo> tempDeviceList = new List<EDSDK.EdsDeviceInfo>();
            IntPtr camera_list = IntPtr.Zero;
            IntPtr camera = IntPtr.Zero;
            int count = 0;
            UInt32 err = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetCameraList(out camera_list);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(camera_list, out count);
            }

            // Cleared up front so it reflects only this refresh, even when enumeration fails at
            // once.
            addedDeviceList.Clear();

            for (Int32 i = 0; i < count && err == EDSDK.EDS_ERR_OK; i++)
            {
                EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildAtIndex(camera_list, i, out camera);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(camera, out deviceInfo);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    tempDeviceList.Add(deviceInfo);
                }
                // Each child handle is released right after its info is copied; only the device
                // info is kept.
                if (camera != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(camera);
                    camera = IntPtr.Zero;
                }

                // Once a previous list exists, each device is compared with every previously
                // connected device and only new ones are added.
                if (connectedDeviceList.Count > 0)
                {

                    Boolean alreadyConnected = false;

                    foreach (EDSDK.EdsDeviceInfo device in connectedDeviceList)
                    {
                        if (string.Equals(deviceInfo.szDeviceDescription, device.szDeviceDescription)
                            && string.Equals(deviceInfo.szPortName, device.szPortName))
                        {
                            alreadyConnected = true;
                            break;
                        }
                    }
                    if (alreadyConnected == false)
                    {
                        addedDeviceList.Add(deviceInfo);
                    }
                }
                else
                {
                    addedDeviceList.Add(deviceInfo);
                }

            }

            if (camera_list != IntPtr.Zero)
            {
                EDSDK.EdsRelease(camera_list);
                camera_list = IntPtr.Zero;
            }

            // The snapshot is replaced even when the loop stopped on an error, so it then holds
            // only the devices read before the failure.
            connectedDeviceList = tempDeviceList;

            return err;
        }
    }
}
