using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    class EdsPassThrough
    {
        #region Struct

        /// <summary>
        /// Pack = 2 aligns fields on at most 2-byte boundaries, so the IntPtr after inWriteDataSize
        /// is not padded out to 8 bytes in a 64-bit process; the layout must match what the native
        /// library expects, so field order and packing must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct PassThrough
        {
            public uint inOperationCode; //It designates PTP-OperationCode. 
            public uint inParams0; //It designates parameter. It corresponds to a PTP-Request Parameter. 
            public uint inParams1; //It designates parameter. It corresponds to a PTP-Request Parameter. 
            public uint inParams2; //It designates parameter. It corresponds to a PTP-Request Parameter. 
            public uint inParams3; //It designates parameter. It corresponds to a PTP-Request Parameter. 
            public uint inParams4; //It designates parameter. It corresponds to a PTP-Request Parameter. 
            /// <summary>
            /// Only the first inNumParams of inParams0 to inParams4 count, so the range is 0 to 5.
            /// </summary>
            public uint inNumParams; //It designates the number of availabale parameters. 
            /// <summary>
            /// Takes one of the PtpNextPhase_ constants below; it decides whether inWriteData is
            /// sent, outReadData is filled, or neither is used.
            /// </summary>
            public uint inNextPhase; //It designates Data Direction(Data Phase). 
            public uint inWriteDataSize; //It designates the size of transmitted data. 
            /// <summary>
            /// Used only when inNextPhase is PtpNextPhase_WriteData, and it must point to at least
            /// inWriteDataSize bytes that stay valid until the call returns.
            /// </summary>
            public IntPtr inWriteData; //It designates the pointer of transmitted data. 
            /// <summary>
            /// Fields from here on are outputs filled in by the camera's response; the in fields
            /// above are the request.
            /// </summary>
            public uint outResponseCode; //It designates PTP-ResponseCode. 
            public uint outParams0; //It designates parameter. It Corresponds to a PTP-Response Parameter. 
            public uint outParams1; //It designates parameter. It Corresponds to a PTP-Response Parameter.
            public uint outParams2; //It designates parameter. It Corresponds to a PTP-Response Parameter.
            public uint outParams3; //It designates parameter. It Corresponds to a PTP-Response Parameter.
            public uint outParams4; //It designates parameter. It Corresponds to a PTP-Response Parameter.
            public uint outReadDataSize; //It designates the size of received data.
            /// <summary>
            /// Used only when inNextPhase is PtpNextPhase_ReadData, and outReadDataSize gives how
            /// many bytes it holds.
            /// </summary>
            public IntPtr outReadData; //It designates the pointer of received data.
        };

        /// <summary>
        /// With a 4-byte ID and two inline arrays of 12 and 16 bytes, the marshaled header is 32
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct FirmwareHeader
        {
            public uint ModelID; //Model ID
            /// <summary>
            /// ByValArray with SizeConst copies a fixed 12 bytes inline, so the managed array must
            /// have exactly this length when marshaled back to native memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] Reserve; // Reserved area
            /// <summary>
            /// A fixed 16-byte inline field; a shorter version text is padded out to fill it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] Version; // Model Version
        };
        #endregion //Struct

        #region Constant definition
        /// <summary>
        /// Operation Code constant definition
        /// </summary>
        public const Int32 PtpOpe_UNDEFINED = 0x1000;
        /// <summary>
        /// Standard PTP operation codes lie in the 0x1000 range, and vendor extension codes below
        /// lie in the 0x9000 range.
        /// </summary>
        public const Int32 PtpOpe_GET_DEVICEINFO = 0x1001;
        public const Int32 PtpOpe_OPEN_SESSION = 0x1002;
        public const Int32 PtpOpe_CLOSE_SESSION = 0x1003;
        public const Int32 PtpOpe_GET_STORAGEIDS = 0x1004;
        public const Int32 PtpOpe_GET_STORAGEINFO = 0x1005;
        public const Int32 PtpOpe_GET_NUMOBJECTS = 0x1006;
        public const Int32 PtpOpe_GET_OBJECTHANDLES = 0x1007;
        public const Int32 PtpOpe_GET_OBJECTINFO = 0x1008;
        public const Int32 PtpOpe_GET_OBJECT = 0x1009;
        public const Int32 PtpOpe_GET_THUMB = 0x100A;
        public const Int32 PtpOpe_DELETE_OBJECT = 0x100B;
        public const Int32 PtpOpe_SEND_OBJECTINFO = 0x100C;
        public const Int32 PtpOpe_SEND_OBJECT = 0x100D;
        /// <summary>
        /// This one falls outside the sequential run above it, so a new code cannot be derived by
        /// incrementing the previous one.
        /// </summary>
        public const Int32 PtpOpe_GET_PARTIALOBJECT = 0x101B;

        /// <summary>
        /// Vendor extension operations run in sequence from 0x9101 to 0x911F, with 0x91FE and
        /// 0x91FF set apart for message transmit and receive.
        /// </summary>
        public const Int32 PtpOpe_DS_GET_STORAGEIDS = 0x9101;    // Get Storages Info IDs
        public const Int32 PtpOpe_DS_GET_STORAGEINFO = 0x9102;   // Get Storage Info 
        public const Int32 PtpOpe_DS_GET_OBJECTINFO = 0x9103;    // Get Object Info 
        public const Int32 PtpOpe_DS_GET_OBJECT = 0x9104;        // Get Object
        public const Int32 PtpOpe_DS_DELETE_OBJECT = 0x9105;     // Delete Object
        public const Int32 PtpOpe_DS_FORMAT_STORE = 0x9106;      // Format Store
        public const Int32 PtpOpe_DS_GET_PARTIALOBJECT = 0x9107; // Original PTP 
        public const Int32 PtpOpe_DS_GET_DEVICEINFOEX = 0x9108;  // Get DeviceInfo Ex 
        public const Int32 PtpOpe_DS_GET_OBJECTINFOEX = 0x9109;  // Get Object Info Ex 
        public const Int32 PtpOpe_DS_GET_THUMB_EX = 0x910A;      // Get Object Thumb Ex 
        public const Int32 PtpOpe_DS_SEND_PARTIAL_OBJECT = 0x910B;   // Send Partial Object 
        public const Int32 PtpOpe_DS_SET_OBJECTATRIBUTES = 0x910C;   // Set Object Info 
        public const Int32 PtpOpe_DS_GET_OBJECTTIME = 0x910D;        // Get Object Time 
        public const Int32 PtpOpe_DS_SET_OBJECTTIME = 0x910E;        // Set Object Time 
        public const Int32 PtpOpe_DS_REMOTE_RELEASE = 0x910F;        // Remote Release 
        public const Int32 PtpOpe_DS_SET_DEVICEPROPVALUEEX = 0x9110; // Set Device Prop Value Ex 
        public const Int32 PtpOpe_DS_SEND_OBJECTEX = 0x9111;         // Send Object Ex 
        public const Int32 PtpOpe_DS_CREAGE_OBJECT = 0x9112;         // Create Object  
        public const Int32 PtpOpe_DS_GET_REMOTEMODE = 0x9113;        // Get Remote Mode 
        public const Int32 PtpOpe_DS_SET_REMOTEMODE = 0x9114;        // Set Remote Mode 
        public const Int32 PtpOpe_DS_SET_EVENTMODE = 0x9115;         // Set Event Mode 
        public const Int32 PtpOpe_DS_GET_EVENT = 0x9116;             // Get Event  
        public const Int32 PtpOpe_DS_TRANFERCOMPLETE = 0x9117;       // Transfer Complete 
        public const Int32 PtpOpe_DS_CANCELTRANSFER = 0x9118;        // Cancel Transfer 
        public const Int32 PtpOpe_DS_RESETTRANSFER = 0x9119;         // Reset Transfer 
        public const Int32 PtpOpe_DS_PCHDDCAPACITY = 0x911A;         // PC HDD Capacity  
        public const Int32 PtpOpe_DS_SET_UILOCK = 0x911B;            // Set UILock 
        public const Int32 PtpOpe_DS_RESET_UILOCK = 0x911C;          // Reset UILock 
        public const Int32 PtpOpe_DS_KEEPDEVICE_ON = 0x911D;         // Keep Device On 
        public const Int32 PtpOpe_DS_SET_NULLPACKETMODE = 0x911E;    // Set Null Packet Mode 
        public const Int32 PtpOpe_DS_UPDATE_FIRMWARE = 0x911F;       // Update Firmware 
        public const Int32 PtpOpe_DS_FAPI_MESSAGETX = 0x91FE;        // FAPI Transmit 
        public const Int32 PtpOpe_DS_FAPI_MESSAGERX = 0x91FF;        // FAPI Receive 

        /// <summary>
        /// Data direction constant definition
        /// </summary>
        public const UInt32 PtpNextPhase_NoData = 0;
        public const UInt32 PtpNextPhase_ReadData = 1;
        public const UInt32 PtpNextPhase_WriteData = 2;
        #endregion //Constant definition
    }
}
