/*
 * Wraps the EDSDK camera enumeration: findCameraFromPort returns a live camera reference for one
 * port, and updateConnectedCameraList refreshes a snapshot of device info for all attached
 * cameras. The refresh compares the new enumeration against the previous snapshot to fill
 * AddedDeviceList with cameras that were not present before, then replaces the snapshot. Every
 * list and child reference obtained from EDSDK is released here except the camera that
 * findCameraFromPort hands back.
 */
using EDSDKLib;
using System;
using System.Collections.Generic;

namespace BellaLin
{
    class CameraListController
    {
        /// <summary>
        /// Snapshot from the last updateConnectedCameraList call; it is replaced as a whole, so
        /// anyone still holding the old list keeps the old contents.
        /// </summary>
        private List<EDSDK.EdsDeviceInfo> connectedDeviceList = new List<EDSDK.EdsDeviceInfo>();
        /// <summary>
        /// Cleared and refilled on each refresh; holds devices found in this refresh but absent
        /// from the previous snapshot.
        /// </summary>
        private List<EDSDK.EdsDeviceInfo> addedDeviceList = new List<EDSDK.EdsDeviceInfo>();

        private EDSDK.EdsDeviceInfo selectedDeviceInfo;

        public List<EDSDK.EdsDeviceInfo> ConnectedDeviceList
        {
            get
            {
                return connectedDeviceList;
            }
        }

        public List<EDSDK.EdsDeviceInfo> AddedDeviceList
        {
            get
            {
                return addedDeviceList;
            }
        }

        public EDSDK.EdsDeviceInfo SelectedDeviceInfo 
        { 
            get
            { 
                return selectedDeviceInfo;
            }
            set
            {
                selectedDeviceInfo = value;
            }
        }

        /// <summary>
        /// The matched camera's reference is not released here, so the caller takes it over. Each
        /// non-matching child is released before moving on, so with no match the method returns
        /// IntPtr.Zero. Port names compare ignoring case.
        /// </summary>
        public IntPtr findCameraFromPort(string port)
        {
            // ポートを検索して、portNameと同じならポインタ渡す
            // 見つからなかったらInvalidHandleで
            uint err = 0;
            int count = 0;
            IntPtr deviceList = IntPtr.Zero;
            IntPtr cameraFromPort = IntPtr.Zero;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetCameraList(out deviceList);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(deviceList, out count);
            }
            // The loop also stops at the first EDSDK error, leaving later cameras unchecked.
            for (int index = 0; (index < count) && (err == EDSDK.EDS_ERR_OK); index++)
            {
                EDSDK.EdsDeviceInfo di = new EDSDK.EdsDeviceInfo();
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildAtIndex(deviceList, index, out cameraFromPort);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(cameraFromPort, out di);
                }
                if (String.Compare(di.szPortName, port, true) == 0)
                {
                    break;
                }
                else
                {
                    if (cameraFromPort != IntPtr.Zero)
                    {
                        EDSDK.EdsRelease(cameraFromPort);
                        cameraFromPort = IntPtr.Zero;
                    }
                }
            }// for:Detect
            // Releases the camera list once the search ends, whether or not a camera matched.
            if (deviceList != IntPtr.Zero)
            {
                EDSDK.EdsRelease(deviceList);
                deviceList = IntPtr.Zero;
            }
            return cameraFromPort;
        }

        /// <summary>
        /// Returns the last EDSDK error code. An error stops the loop, and cameras gathered before
        /// it are kept in the new snapshot.
        /// </summary>
        public uint updateConnectedCameraList()
        {
            List<EDSDK.EdsDeviceInfo> list = new List<EDSDK.EdsDeviceInfo>();
            IntPtr ptr = IntPtr.Zero;
            IntPtr cameraFromPort = IntPtr.Zero;
            int count = 0;
            uint err = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetCameraList(out ptr);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(ptr, out count);
            }
            // Cleared before the loop so it reflects only this refresh.
            addedDeviceList.Clear();
            for (int index = 0; (index < count) && (err == EDSDK.EDS_ERR_OK); index++)
            {
                EDSDK.EdsDeviceInfo di = new EDSDK.EdsDeviceInfo();
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildAtIndex(ptr, index, out cameraFromPort);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(cameraFromPort, out di);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    list.Add(di);
                }
                if (cameraFromPort != IntPtr.Zero)
                {

                    EDSDK.EdsRelease(cameraFromPort);
                    cameraFromPort = IntPtr.Zero;
                }
                // Matching uses description and port name together with a case-sensitive
                // comparison. Example: previous snapshot [A on port 1], now A on port 1 and B on
                // port 2, gives AddedDeviceList [B]. With an empty previous snapshot every device
                // counts as added.
                if (ConnectedDeviceList.Count > 0)
                {
                    bool isExistList = false;
                    foreach (EDSDK.EdsDeviceInfo info in ConnectedDeviceList)
                    {
                        if (string.Equals(di.szDeviceDescription, info.szDeviceDescription)
                            && string.Equals(di.szPortName, info.szPortName))
                        {
                            isExistList = true;
                            break;
                        }
                    }
                    if (isExistList == false)
                    {
                        AddedDeviceList.Add(di);
                    }
                }
                else
                {
                    AddedDeviceList.Add(di);
                }
            }
            if (ptr != IntPtr.Zero)
            {
                EDSDK.EdsRelease(ptr);
                ptr = IntPtr.Zero;
            }
            // Swapped in only after the loop, so the comparison above always runs against the
            // previous snapshot.
            connectedDeviceList = list;
            return err;

        }
    }
}
