// Part of the camera stand-in (see EDSDK.cs): how the simulated camera reads a setting file that
// the host writes to one of its slots, through the same container parser the host uses.
using System;
using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace EDSDKLib
{
    static class NifReader
    {
        /// <summary>The set name, its network interface and its first function's mode; empty
        /// and 0 for what the file doesn't hold.</summary>
        public static (string name, uint net, uint act) Describe(byte[] inData)
        {
            string name = null;
            uint net = 0, act = 0;
            EdsCfpInitialize();
            if (EdsCfpCreateRefFromUserBuffer(inData, out IntPtr root) != ErrorCode.EDS_ERR_OK) return ("", 0, 0);
            if (EdsCfpGetContainer(root, ContainerID.kEdsContainerID_Root_Data, out IntPtr data) == ErrorCode.EDS_ERR_OK
                && EdsCfpGetContainer(data, ContainerID.kEdsContainerID_Root_Data_Nset, out IntPtr nset) == ErrorCode.EDS_ERR_OK)
            {
                NIFParseUtil.GetStringData(nset, ContainerID.kEdsDataID_Nset_snme, out name);
                NIFParseUtil.GetUInt32Data(nset, ContainerID.kEdsDataID_Nset_smtd, out net);
                if (EdsCfpGetContainerAtIndex(nset, ContainerID.kEdsContainerID_Root_Data_Nset_Acts, 0, out IntPtr acts) == ErrorCode.EDS_ERR_OK)
                {
                    NIFParseUtil.GetUInt32Data(acts, ContainerID.kEdsDataID_Acts_mode, out act);
                }
            }
            EdsCfpRelease(root);
            return (name ?? "", net, act);
        }
    }
}
