/*
 * Declares a protocol enumeration and a byte-packed record of web service limits.
 */
using System;
using System.Runtime.InteropServices;
using CA301UI;

namespace BellaLin
{
    internal enum Protocol
        : int
    {
        RAPI    = 0,
        DCPPTP  = 1,
        EOSPTP  = 2
    };
}

namespace SolreNix
{
    // Define WebService Spec
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct WebServiceSpecDataSet
    {
        public UInt16 VersionID;
        public UInt16 ServiceMaxCount;
        public UInt16 AccountMaxCount;
        /// <summary>
        /// With Pack = 1 no padding is added, so this field starts at byte 6 and the struct spans
        /// 18 bytes.
        /// </summary>
        public UInt32 AvailableSize;
        public UInt32 ServiceIconSize;
        public UInt32 ServiceIconMaxFileSize;
    };

}
