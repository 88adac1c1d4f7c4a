/*
 * Declares the constants, enums and struct for a native camera-file parsing library, and the
 * P/Invoke entry points into EdsCFParse.dll that read and write properties through an opaque
 * IntPtr handle. A handle comes from EdsCfpCreateRef (opened from a file name) or
 * EdsCfpCreateEmptyRef (built from a TYPE value). It is then passed to the property calls along
 * with one of the property ID constants. The managed EdsCfpGetPropertyData overloads wrap the raw
 * buffer reader. Each allocates unmanaged memory, calls the native reader, copies the result into
 * a managed value and frees the memory. Every native call returns a uint status, where 0 means
 * success.
 */
namespace EDSDKLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds only static members and nested types, so nothing needs to be created. Callers use the
    /// constants and extern methods straight from the class.
    /// </summary>
    public class EdsCFParse
    {
        public const uint PropID_Copyright = 0xa002;
        /// <summary>
        /// This is a single bit, bit 30. None of the other property IDs in this class has that bit
        /// set, since all of them stay at or below 0xb001.
        /// </summary>
        public const uint PropID_FromMasterDataFlag = 0x40000000;
        public const uint PropID_IPTC_CameraData = 0x4000;
        public const uint PropID_LensCorrectData = 0x1001;
        public const uint PropID_LensInfo = 0x1003;
        public const uint PropID_LensMaximumOfEntry = 0x1004;
        public const uint PropID_LensNumberOfEntry = 0x1002;
        public const uint PropID_LensRestDataCount = 0x1005;
        public const uint PropID_SelectObject = 0xb001;
        /// <summary>
        /// The STRB IDs run from 0x2003 to 0x2034 with no duplicates. There are gaps at 0x2004,
        /// 0x200f, 0x2021 and 0x2025, so a value inside the range is not always a known strobe
        /// property.
        /// </summary>
        public const uint PropID_STRB_BuiltInExternalOutputRatio = 0x201c;
        public const uint PropID_STRB_BuiltInFlashCompensation = 0x201a;
        public const uint PropID_STRB_BuiltInFlashMode = 0x2034;
        public const uint PropID_STRB_ChannelSetting = 0x2013;
        public const uint PropID_STRB_DataCaption = 0x201f;
        public const uint PropID_STRB_ExpCompSettingStep = 0x2022;
        public const uint PropID_STRB_ExpCompSettingStepGroupC = 0x2023;
        public const uint PropID_STRB_ExteranalFlashOutput = 0x201d;
        public const uint PropID_STRB_ExtStroboFiring = 0x200d;
        public const uint PropID_STRB_ExternalFlashCompensation = 0x201b;
        public const uint PropID_STRB_ETTL2FlashExposureMode = 0x2009;
        public const uint PropID_STRB_FiringRatio = 0x2014;
        public const uint PropID_STRB_FlashCompensation = 0x2007;
        public const uint PropID_STRB_FlashCompensationGroupAB = 0x2019;
        /// <summary>
        /// The per-group IDs do not follow letter order. For example, FlashCompGroupC is 0x2015 but
        /// FlashCompGroupA is 0x2027, so a group's ID cannot be found by adding an offset to group
        /// A's ID.
        /// </summary>
        public const uint PropID_STRB_FlashCompGroupA = 0x2027;
        public const uint PropID_STRB_FlashCompGroupB = 0x2029;
        public const uint PropID_STRB_FlashCompGroupC = 0x2015;
        public const uint PropID_STRB_FlashCompGroupD = 0x202c;
        public const uint PropID_STRB_FlashCompGroupE = 0x202f;
        public const uint PropID_STRB_FlashCount = 0x200b;
        public const uint PropID_STRB_FlashFrequency = 0x200c;
        public const uint PropID_STRB_FlashFrequencyEx = 0x2031;
        public const uint PropID_STRB_FlashMode = 0x2003;
        public const uint PropID_STRB_FlashModeGroupA = 0x2026;
        public const uint PropID_STRB_FlashModeGroupB = 0x2028;
        public const uint PropID_STRB_FlashModeGroupC = 0x202a;
        public const uint PropID_STRB_FlashModeGroupD = 0x202b;
        public const uint PropID_STRB_FlashModeGroupE = 0x202e;
        public const uint PropID_STRB_FlashOutput = 0x200a;
        public const uint PropID_STRB_FlashOutputGroupA = 0x2016;
        public const uint PropID_STRB_FlashOutputGroupB = 0x2017;
        public const uint PropID_STRB_FlashOutputGroupC = 0x2018;
        public const uint PropID_STRB_FlashOutputGroupD = 0x202d;
        public const uint PropID_STRB_FlashOutputGroupE = 0x2030;
        public const uint PropID_STRB_FlashOutputLevel = 0x200e;
        public const uint PropID_STRB_FEBValue = 0x2006;
        public const uint PropID_STRB_GroupSetting = 0x2012;
        public const uint PropID_STRB_IsValidWirelessFunction = 0x2020;
        public const uint PropID_STRB_MasterFiring = 0x2011;
        public const uint PropID_STRB_RadioID = 0x2024;
        public const uint PropID_STRB_RatioFunction = 0x2032;
        public const uint PropID_STRB_StroboType = 0x2033;
        public const uint PropID_STRB_SyncroTiming = 0x2008;
        public const uint PropID_STRB_TargetFlash = 0x201e;
        public const uint PropID_STRB_WirelessFunction = 0x2010;
        public const uint PropID_STRB_ZoomValue = 0x2005;
        /// <summary>
        /// These two status IDs sit just below the STRB range. The PROPID_StoboSettingStatus alias
        /// refers to PropID_StroboSettingStatus.
        /// </summary>
        public const uint PropID_StroboSettingStatus = 0x2001;
        public const uint PropID_StroboWirelessSettingStatus = 0x2002;
        public const uint PropID_WorkData = 0xa001;

        // The names the strobe controllers use for the IDs above.
        public const uint PROPID_StatusData = PropID_WorkData;
        /// <summary>
        /// Each alias is a compile-time constant with the same value as its target. A switch that
        /// had cases for both an alias and its target would therefore fail to compile as a
        /// duplicate case.
        /// </summary>
        public const uint PROPID_StoboSettingStatus = PropID_StroboSettingStatus;
        public const uint PROPID_ABFlashComp = PropID_STRB_FlashCompensationGroupAB;
        public const uint PROPID_ABRate = PropID_STRB_FiringRatio;
        public const uint PROPID_BuiltInExternalOutputRatio = PropID_STRB_BuiltInExternalOutputRatio;
        public const uint PROPID_BuiltInFlashMode = PropID_STRB_BuiltInFlashMode;
        public const uint PROPID_BuiltinFlashComp = PropID_STRB_BuiltInFlashCompensation;
        public const uint PROPID_Channel = PropID_STRB_ChannelSetting;
        public const uint PROPID_ETTL2 = PropID_STRB_ETTL2FlashExposureMode;
        public const uint PROPID_ExternalFlashComp = PropID_STRB_ExternalFlashCompensation;
        public const uint PROPID_ExternalOutput = PropID_STRB_ExteranalFlashOutput;
        public const uint PROPID_FEB = PropID_STRB_FEBValue;
        public const uint PROPID_FiringGroup = PropID_STRB_GroupSetting;
        public const uint PROPID_FlashComp = PropID_STRB_FlashCompensation;
        public const uint PROPID_FlashCompGroupA = PropID_STRB_FlashCompGroupA;
        public const uint PROPID_FlashCompGroupB = PropID_STRB_FlashCompGroupB;
        public const uint PROPID_FlashCompGroupC = PropID_STRB_FlashCompGroupC;
        public const uint PROPID_FlashCompGroupD = PropID_STRB_FlashCompGroupD;
        public const uint PROPID_FlashCompGroupE = PropID_STRB_FlashCompGroupE;
        public const uint PROPID_FlashCount = PropID_STRB_FlashCount;
        public const uint PROPID_FlashFrequency = PropID_STRB_FlashFrequency;
        public const uint PROPID_FlashFrequencyEx = PropID_STRB_FlashFrequencyEx;
        public const uint PROPID_FlashMode = PropID_STRB_FlashMode;
        public const uint PROPID_FlashModeGroupA = PropID_STRB_FlashModeGroupA;
        public const uint PROPID_FlashModeGroupB = PropID_STRB_FlashModeGroupB;
        public const uint PROPID_FlashModeGroupC = PropID_STRB_FlashModeGroupC;
        public const uint PROPID_FlashModeGroupD = PropID_STRB_FlashModeGroupD;
        public const uint PROPID_FlashModeGroupE = PropID_STRB_FlashModeGroupE;
        public const uint PROPID_FlashOutput = PropID_STRB_FlashOutput;
        public const uint PROPID_FlashOutputGroupA = PropID_STRB_FlashOutputGroupA;
        public const uint PROPID_FlashOutputGroupB = PropID_STRB_FlashOutputGroupB;
        public const uint PROPID_FlashOutputGroupC = PropID_STRB_FlashOutputGroupC;
        public const uint PROPID_FlashOutputGroupD = PropID_STRB_FlashOutputGroupD;
        public const uint PROPID_FlashOutputGroupE = PropID_STRB_FlashOutputGroupE;
        public const uint PROPID_FlashOutputLevel = PropID_STRB_FlashOutputLevel;
        public const uint PROPID_MasterFiring = PropID_STRB_MasterFiring;
        public const uint PROPID_RadioID = PropID_STRB_RadioID;
        public const uint PROPID_RatioFunc = PropID_STRB_RatioFunction;
        public const uint PROPID_SettingStep = PropID_STRB_ExpCompSettingStep;
        public const uint PROPID_SettingStepGroupC = PropID_STRB_ExpCompSettingStepGroupC;
        public const uint PROPID_SettingTitle = PropID_STRB_DataCaption;
        public const uint PROPID_StroboFiring = PropID_STRB_ExtStroboFiring;
        public const uint PROPID_StroboType = PropID_STRB_StroboType;
        public const uint PROPID_SyncroTiming = PropID_STRB_SyncroTiming;
        public const uint PROPID_TargetFlash = PropID_STRB_TargetFlash;
        public const uint PROPID_ValidWirelessFunction = PropID_STRB_IsValidWirelessFunction;
        public const uint PROPID_WirelessFunc = PropID_STRB_WirelessFunction;
        public const uint PROPID_ZoomValue = PropID_STRB_ZoomValue;

        /// <summary>
        /// A static nested class whose only member is the AllDisp enum, so it must be written as
        /// EdsCFParse.EdsCFBase.AllDisp.
        /// </summary>
        public static class EdsCFBase
        {
            /// <summary>How a group ratio pop-up shows the total: 0 not at all, 1 as the subject, 2 as all groups.</summary>
            public enum AllDisp { NONE, TO_SUBJECT, TO_GROUP }
        }
        /// <summary>
        /// This value, 64, equals the SizeConst on EdsCfpLensInfo.name, which is written there as a
        /// literal. If the buffer length changes, both places must change together, or the struct
        /// size passed to the native reader will no longer match.
        /// </summary>
        public const int kMAX_LENSNAME_LEN = 0x40;

        /// <summary>
        /// Each extern returns a uint status, and callers in this class treat 0 as success. The
        /// handle written to outRef is the one the other calls take as inRef.
        /// </summary>
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpCreateEmptyRef(TYPE type, int param, out IntPtr outRef);
        /// <summary>
        /// inFileName is marshalled with the DllImport default ANSI character set. The disposition
        /// and access values come from the EDSDK enums.
        /// </summary>
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpCreateRef(string inFileName, EDSDK.EdsFileCreateDisposition inCreateDisposition, EDSDK.EdsAccess inDesiredAccess, out IntPtr outRef);
        /// <summary>
        /// Fills an EDSDK.EdsPropertyDesc struct for the given property ID.
        /// </summary>
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpGetPropertyDesc(IntPtr inRef, uint inPropertyID, out EDSDK.EdsPropertyDesc outPropertyDesc);
        /// <summary>
        /// This is the raw reader the typed overloads below call. The caller owns outPropertyData
        /// and must give a buffer of at least inPropertySize bytes. inParam is passed through
        /// unchanged.
        /// </summary>
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, IntPtr outPropertyData);
        /// <summary>
        /// Reports the data type and the byte count of a property. The string overload uses this
        /// count to size its buffer before it reads the data.
        /// </summary>
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpGetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out EDSDK.EdsDataType outDataType, out int outSize);
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpInitialize();
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpReflectProperty(IntPtr inRef);
        /// <summary>
        /// EdsCfpRelease and EdsCfpRetain both take the handle from a create call. These wrappers
        /// never call either one on their own, so the caller manages the handle.
        /// </summary>
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpRelease(IntPtr inRef);
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpRetain(IntPtr inRef);
        /// <summary>
        /// An AsAny parameter lets the runtime marshal the object according to its actual type at
        /// call time. A byte[] or int[] argument binds to the more specific array overloads below
        /// at compile time. An array that is statically typed as object still reaches this
        /// overload.
        /// </summary>
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, [In, MarshalAs(UnmanagedType.AsAny)] object inPropertyData);
        // Arrays go through these: Mono cannot pass byte[] or int[] as an AsAny object.
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, byte[] inPropertyData);
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, int[] inPropertyData);
        [DllImport("EdsCFParse.dll")]
        public static extern uint EdsCfpTerminate();

        /// <summary>
        /// Reads a 4-byte unsigned value. It allocates Marshal.SizeOf(uint), which is 4 bytes, and
        /// passes that same count as inPropertySize so the native side writes no more than the
        /// buffer holds. The value is then copied out, the memory is freed, and the native status
        /// is returned unchanged.
        /// </summary>
        public static uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out uint outPropertyData)
        {
            int cb = Marshal.SizeOf(typeof(uint));
            IntPtr ptr = Marshal.AllocHGlobal(cb);
            uint err = EdsCfpGetPropertyData(inRef, inPropertyID, inParam, cb, ptr);
            outPropertyData = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Same steps as the uint reader, but with a 1-byte buffer, because Marshal.SizeOf(byte) is
        /// 1.
        /// </summary>
        public static uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out byte outPropertyData)
        {
            int cb = Marshal.SizeOf(typeof(byte));
            IntPtr ptr = Marshal.AllocHGlobal(cb);
            uint err = EdsCfpGetPropertyData(inRef, inPropertyID, inParam, cb, ptr);
            outPropertyData = (byte)Marshal.PtrToStructure(ptr, typeof(byte));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Same steps with a 2-byte buffer, which holds one signed 16-bit value.
        /// </summary>
        public static uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out short outPropertyData)
        {
            int cb = Marshal.SizeOf(typeof(short));
            IntPtr ptr = Marshal.AllocHGlobal(cb);
            uint err = EdsCfpGetPropertyData(inRef, inPropertyID, inParam, cb, ptr);
            outPropertyData = (short)Marshal.PtrToStructure(ptr, typeof(short));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Same steps, with the buffer sized by Marshal.SizeOf to the marshalled layout of
        /// EDSDK.EdsTime. The native side fills the struct field by field.
        /// </summary>
        public static uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EDSDK.EdsTime outPropertyData)
        {
            int cb = Marshal.SizeOf(typeof(EDSDK.EdsTime));
            IntPtr ptr = Marshal.AllocHGlobal(cb);
            uint err = EdsCfpGetPropertyData(inRef, inPropertyID, inParam, cb, ptr);
            outPropertyData = (EDSDK.EdsTime)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsTime));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Unlike the fixed-size readers, this one first asks for the property's byte count and
        /// then reads exactly that many bytes. The output is set to string.Empty first, so it stays
        /// empty whenever either native call returns a nonzero status. The data type that
        /// EdsCfpGetPropertySize reports is not used.
        /// </summary>
        public static uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out string outPropertyData)
        {
            outPropertyData = string.Empty;
            uint err = EdsCfpGetPropertySize(inRef, inPropertyID, inParam, out EDSDK.EdsDataType type, out int size);
            if (err == 0)
            {
                // The buffer is sized from the reported count. For example, a size of 12 gives a
                // 12-byte buffer, and 12 is passed again as inPropertySize.
                IntPtr ptr = Marshal.AllocHGlobal(size);
                err = EdsCfpGetPropertyData(inRef, inPropertyID, inParam, size, ptr);
                if (err == 0)
                {
                    // PtrToStringAnsi reads single-byte characters up to the first null byte, so
                    // any bytes after that null are not included in the string.
                    outPropertyData = Marshal.PtrToStringAnsi(ptr);
                }
                // The buffer is freed whether the read succeeded or not, because this call sits
                // outside the inner success check.
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// Same steps as the other fixed-size readers, with the buffer sized by Marshal.SizeOf to
        /// EDSDK.EdsPoint.
        /// </summary>
        public static uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EDSDK.EdsPoint outPropertyData)
        {
            int cb = Marshal.SizeOf(typeof(EDSDK.EdsPoint));
            IntPtr ptr = Marshal.AllocHGlobal(cb);
            uint err = EdsCfpGetPropertyData(inRef, inPropertyID, inParam, cb, ptr);
            outPropertyData = (EDSDK.EdsPoint)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPoint));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// Reads one EdsCfpLensInfo record. The buffer is Marshal.SizeOf(EdsCfpLensInfo) bytes, and
        /// PtrToStructure rebuilds the struct from that buffer, including the fixed-length name
        /// field.
        /// </summary>
        public static uint EdsCfpGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, out EdsCfpLensInfo outPropertyData)
        {
            int cb = Marshal.SizeOf(typeof(EdsCfpLensInfo));
            IntPtr ptr = Marshal.AllocHGlobal(cb);
            uint err = EdsCfpGetPropertyData(inRef, inPropertyID, inParam, cb, ptr);
            outPropertyData = (EdsCfpLensInfo)Marshal.PtrToStructure(ptr, typeof(EdsCfpLensInfo));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// The struct uses C#'s default sequential layout and ANSI character set. Its marshalled
        /// form is 4 + 4 + 64 + 4 = 76 bytes: two uints, a 64-byte inline name, and a trailing
        /// uint. The field order must match what the native library writes.
        /// </summary>
        public struct EdsCfpLensInfo
        {
            public uint category;
            public uint consumption;
            /// <summary>
            /// ByValTStr stores the name inline as a fixed 64-byte character array. When the struct
            /// is unmarshalled, the string is cut at the first null byte inside that array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 0x40)]
            public string name;
            public uint extenderVersion;
        }

        /// <summary>
        /// Each nonzero member is a distinct single bit: 1 through 0x40, then 0x2000000, 0x4000000
        /// and 0x8000000. UNKNOWN is 0. The enum has no Flags attribute, so ToString on a combined
        /// value prints a number instead of member names.
        /// </summary>
        public enum EdsLensCategory : uint
        {
            EFS = 0x40,
            EXT14 = 0x4000000,
            EXT20 = 0x2000000,
            MACRO = 8,
            STANDARD = 2,
            TELEPHOTO = 4,
            TILTSHIFT = 0x20,
            TYPE_L = 0x8000000,
            UNKNOWN = 0,
            WIDE = 1,
            ZOOM = 0x10
        }

        /// <summary>
        /// Each N member equals 0x100 minus the P member with the same suffix. For example, N013 is
        /// 0xfd, which is 256 − 3, and P013 is 3. N300 is 0xe8, which is 256 − 24, and P300 is 24.
        /// </summary>
        public enum EdsStroboFEBValue : uint
        {
            STROBO_FEB_P000 = 0,
            STROBO_FEB_P012 = 4,
            STROBO_FEB_P013 = 3,
            STROBO_FEB_P023 = 5,
            STROBO_FEB_P100 = 8,
            STROBO_FEB_P112 = 12,
            STROBO_FEB_P113 = 11,
            STROBO_FEB_P123 = 13,
            STROBO_FEB_P200 = 0x10,
            STROBO_FEB_P212 = 20,
            STROBO_FEB_P213 = 0x13,
            STROBO_FEB_P223 = 0x15,
            STROBO_FEB_P300 = 0x18,
            STROBO_FEB_N013 = 0xfd,
            STROBO_FEB_N012 = 0xfc,
            STROBO_FEB_N023 = 0xfb,
            STROBO_FEB_N100 = 0xf8,
            STROBO_FEB_N113 = 0xf5,
            STROBO_FEB_N112 = 0xf4,
            STROBO_FEB_N123 = 0xf3,
            STROBO_FEB_N200 = 240,
            STROBO_FEB_N213 = 0xed,
            STROBO_FEB_N212 = 0xec,
            STROBO_FEB_N223 = 0xeb,
            STROBO_FEB_N300 = 0xe8,
            /// <summary>
            /// MAX_NUM equals the number of other members: 13 P values plus 12 N values makes 25
            /// (0x19).
            /// </summary>
            STROBO_FEB_MAX_NUM = 0x19
        }

        /// <summary>
        /// This follows the same rule as EdsStroboFEBValue, with each N member equal to 0x100 minus
        /// its matching P member, but extends the range to P600 and N600. For example, N600 is
        /// 0xd0, which is 256 − 48, and P600 is 0x30.
        /// </summary>
        public enum EdsStroboFlashCompValue : uint
        {
            STROBO_FLASH_COMP_P000 = 0,
            STROBO_FLASH_COMP_P012 = 4,
            STROBO_FLASH_COMP_P013 = 3,
            STROBO_FLASH_COMP_P023 = 5,
            STROBO_FLASH_COMP_P100 = 8,
            STROBO_FLASH_COMP_P112 = 12,
            STROBO_FLASH_COMP_P113 = 11,
            STROBO_FLASH_COMP_P123 = 13,
            STROBO_FLASH_COMP_P200 = 0x10,
            STROBO_FLASH_COMP_P212 = 20,
            STROBO_FLASH_COMP_P213 = 0x13,
            STROBO_FLASH_COMP_P223 = 0x15,
            STROBO_FLASH_COMP_P300 = 0x18,
            STROBO_FLASH_COMP_P312 = 0x1c,
            STROBO_FLASH_COMP_P313 = 0x1b,
            STROBO_FLASH_COMP_P323 = 0x1d,
            STROBO_FLASH_COMP_P400 = 0x20,
            STROBO_FLASH_COMP_P412 = 0x24,
            STROBO_FLASH_COMP_P413 = 0x23,
            STROBO_FLASH_COMP_P423 = 0x25,
            STROBO_FLASH_COMP_P500 = 40,
            STROBO_FLASH_COMP_P512 = 0x2c,
            STROBO_FLASH_COMP_P513 = 0x2b,
            STROBO_FLASH_COMP_P523 = 0x2d,
            STROBO_FLASH_COMP_P600 = 0x30,
            STROBO_FLASH_COMP_N013 = 0xfd,
            STROBO_FLASH_COMP_N012 = 0xfc,
            STROBO_FLASH_COMP_N023 = 0xfb,
            STROBO_FLASH_COMP_N100 = 0xf8,
            STROBO_FLASH_COMP_N113 = 0xf5,
            STROBO_FLASH_COMP_N112 = 0xf4,
            STROBO_FLASH_COMP_N123 = 0xf3,
            STROBO_FLASH_COMP_N200 = 240,
            STROBO_FLASH_COMP_N213 = 0xed,
            STROBO_FLASH_COMP_N212 = 0xec,
            STROBO_FLASH_COMP_N223 = 0xeb,
            STROBO_FLASH_COMP_N300 = 0xe8,
            STROBO_FLASH_COMP_N313 = 0xe5,
            STROBO_FLASH_COMP_N312 = 0xe4,
            STROBO_FLASH_COMP_N323 = 0xe3,
            STROBO_FLASH_COMP_N400 = 0xe0,
            STROBO_FLASH_COMP_N413 = 0xdd,
            STROBO_FLASH_COMP_N412 = 220,
            STROBO_FLASH_COMP_N423 = 0xdb,
            STROBO_FLASH_COMP_N500 = 0xd8,
            STROBO_FLASH_COMP_N513 = 0xd5,
            STROBO_FLASH_COMP_N512 = 0xd4,
            STROBO_FLASH_COMP_N523 = 0xd3,
            STROBO_FLASH_COMP_N600 = 0xd0,
            /// <summary>
            /// 0x31 is 49, which is the count of the other members: 25 P values and 24 N values.
            /// </summary>
            STROBO_FLASH_COMP_MAX_NUM = 0x31
        }

        /// <summary>
        /// The NUM member equals the number of real values, which run from 0 to 3.
        /// </summary>
        public enum EdsStroboFlashCompensation : uint
        {
            STROBO_COMP_AVERAGE = 1,
            STROBO_COMP_EVALUATIVE = 0,
            STROBO_COMP_EVALUATIVE_FACE = 2,
            STROBO_COMP_EVALUATIVE_NEW = 3,
            STROBO_COMP_NUM = 4
        }

        /// <summary>
        /// The NUM member is the count of values, 2, and is not a valid setting itself.
        /// </summary>
        public enum EdsStroboFlashFiring : uint
        {
            STROBO_FLASH_FIRING_DISABLE = 0,
            STROBO_FLASH_FIRING_ENABLE = 1,
            STROBO_FLASH_FIRING_NUM = 2
        }

        /// <summary>
        /// The real modes use 0 to 9, with NONE as 9. NUM is 10, one past the last real value.
        /// </summary>
        public enum EdsStroboFlashMode : uint
        {
            STROBO_MODE_AUTO_EXTERNAL_METERING = 4,
            STROBO_MODE_CSP = 6,
            STROBO_MODE_ETTL2 = 0,
            STROBO_MODE_GROUP = 8,
            STROBO_MODE_MANUAL = 1,
            STROBO_MODE_MANUAL_EXTERNAL_METERING = 5,
            STROBO_MODE_MULTI = 2,
            STROBO_MODE_NONE = 9,
            STROBO_MODE_NUM = 10,
            STROBO_MODE_TTL = 3
        }

        /// <summary>
        /// The three levels run upward from MINIMUM at 0 to MAXIMUM at 2.
        /// </summary>
        public enum EdsStroboFlashOutputLevel : uint
        {
            STROBO_OUTPUT_MAXIMUM = 2,
            STROBO_OUTPUT_MEDIUM = 1,
            STROBO_OUTPUT_MINIMUM = 0
        }

        /// <summary>
        /// Each name ending in 00 has a base value that is a multiple of 8. The names ending in 13
        /// and 23 are 3 and 6 below that base. For example, 1400 is 16, 1413 is 13 and 1423 is 10,
        /// while 151200 is 72, 151213 is 69 and 151223 is 66.
        /// </summary>
        public enum EdsStroboFlashValue : uint
        {
            STROBO_FLASH_VALUE1100 = 0,
            STROBO_FLASH_VALUE1200 = 8,
            STROBO_FLASH_VALUE1213 = 5,
            STROBO_FLASH_VALUE1223 = 2,
            STROBO_FLASH_VALUE1400 = 0x10,
            STROBO_FLASH_VALUE1413 = 13,
            STROBO_FLASH_VALUE1423 = 10,
            STROBO_FLASH_VALUE1800 = 0x18,
            STROBO_FLASH_VALUE1813 = 0x15,
            STROBO_FLASH_VALUE1823 = 0x12,
            STROBO_FLASH_VALUE13200 = 40,
            STROBO_FLASH_VALUE13213 = 0x25,
            STROBO_FLASH_VALUE13223 = 0x22,
            STROBO_FLASH_VALUE11600 = 0x20,
            STROBO_FLASH_VALUE11613 = 0x1d,
            STROBO_FLASH_VALUE11623 = 0x1a,
            STROBO_FLASH_VALUE112800 = 0x38,
            STROBO_FLASH_VALUE112813 = 0x35,
            STROBO_FLASH_VALUE112823 = 50,
            STROBO_FLASH_VALUE16400 = 0x30,
            STROBO_FLASH_VALUE16413 = 0x2d,
            STROBO_FLASH_VALUE16423 = 0x2a,
            STROBO_FLASH_VALUE125600 = 0x40,
            STROBO_FLASH_VALUE125613 = 0x3d,
            STROBO_FLASH_VALUE125623 = 0x3a,
            STROBO_FLASH_VALUE151200 = 0x48,
            STROBO_FLASH_VALUE151213 = 0x45,
            STROBO_FLASH_VALUE151223 = 0x42,
            STROBO_FLASH_VALUE_MAX_NUM = 0x16
        }

        /// <summary>
        /// This is a two-state switch, and DISABLE is the zero value.
        /// </summary>
        public enum EdsStroboRatioFunction : uint
        {
            STROBO_RATIO_FUNCTION_DISABLE = 0,
            STROBO_RATIO_FUNCTION_ENABLE = 1
        }

        /// <summary>
        /// NONE has the same numeric value as OK, so the two cannot be told apart at run time.
        /// Calling Enum.ToString on 0 may return either name.
        /// </summary>
        public enum EdsStroboSettingStatus : uint
        {
            STROBO_SETTING_STATUS_ENTER = 2,
            STROBO_SETTING_STATUS_EXIT = 4,
            STROBO_SETTING_STATUS_INIT = 5,
            STROBO_SETTING_STATUS_NG = 1,
            STROBO_SETTING_STATUS_OK = 0,
            STROBO_SETTING_STATUS_SET = 3,
            STROBO_SETTING_STATUS_NONE = STROBO_SETTING_STATUS_OK
        }

        /// <summary>
        /// NUM is the count, 3, and is one past HISPEED.
        /// </summary>
        public enum EdsStroboSyncroTiming : uint
        {
            STROBO_SYNCRO_TIMING_1ST_CURTAIN = 0,
            STROBO_SYNCRO_TIMING_2ND_CURTAIN = 1,
            STROBO_SYNCRO_TIMING_HISPEED = 2,
            STROBO_SYNCRO_TIMING_NUM = 3
        }

        /// <summary>
        /// INTERNAL is another name for BUILTIN, and both are 0. As with any duplicate enum value,
        /// ToString on 0 may print either name.
        /// </summary>
        public enum EdsStroboTragetFlash : uint
        {
            STROBO_TARGET_BUILTIN = 0,
            STROBO_TARGET_EXTERNAL = 1,
            STROBO_TARGET_NUM = 2,
            STROBO_TARGET_INTERNAL = STROBO_TARGET_BUILTIN
        }

        /// <summary>
        /// The types are numbered from LEGACY at 0 to NEW_MACRO_TWIN at 3, with no gaps.
        /// </summary>
        public enum EdsStroboType : uint
        {
            STROBO_TYPE_LEGACY = 0,
            STROBO_TYPE_NEW = 1,
            STROBO_TYPE_NEW_MACRO = 2,
            STROBO_TYPE_NEW_MACRO_TWIN = 3
        }

        /// <summary>
        /// The numbering runs in the reverse of name order: RATIO8010 is 0 and RATIO1080 is 12,
        /// with RATIO1010 as 6 in the middle. NUM is 13, which matches the 13 real members.
        /// </summary>
        public enum EdsStroboWirelessFlashRatio : uint
        {
            STROBO_FLASH_RATIO1010 = 6,
            STROBO_FLASH_RATIO1014 = 7,
            STROBO_FLASH_RATIO1020 = 8,
            STROBO_FLASH_RATIO1028 = 9,
            STROBO_FLASH_RATIO1040 = 10,
            STROBO_FLASH_RATIO1056 = 11,
            STROBO_FLASH_RATIO1080 = 12,
            STROBO_FLASH_RATIO1410 = 5,
            STROBO_FLASH_RATIO2010 = 4,
            STROBO_FLASH_RATIO2810 = 3,
            STROBO_FLASH_RATIO4010 = 2,
            STROBO_FLASH_RATIO5610 = 1,
            STROBO_FLASH_RATIO8010 = 0,
            STROBO_FLASH_RATIO_NUM = 13
        }

        /// <summary>
        /// The real values cover 0 to 8 with no gaps, and NUM is 9. The numeric order does not
        /// follow the order in which the members are written here.
        /// </summary>
        public enum EdsStroboWirelessFunction : uint
        {
            STROBO_WIRELESS_FUNCTION_ABC = 4,
            STROBO_WIRELESS_FUNCTION_COM_LIGHT = 7,
            STROBO_WIRELESS_FUNCTION_COM_RADIO = 8,
            STROBO_WIRELESS_FUNCTION_DISABLE = 0,
            STROBO_WIRELESS_FUNCTION_ENABLE = 1,
            STROBO_WIRELESS_FUNCTION_EXT = 3,
            STROBO_WIRELESS_FUNCTION_IN_ABC = 6,
            STROBO_WIRELESS_FUNCTION_IN_AND_EXT = 5,
            STROBO_WIRELESS_FUNCTION_IN_EXT = 2,
            STROBO_WIRELESS_FUNCTION_NUM = 9
        }

        /// <summary>
        /// AVAILABLE is 0 and UNAVAILABLE is 1, so a zero value means the wireless function is
        /// usable.
        /// </summary>
        public enum EdsStroboWirelessFunctionAvailable : uint
        {
            STROBO_WIRELESS_AVAILABLE = 0,
            STROBO_WIRELESS_UNAVAILABLE = 1
        }

        /// <summary>
        /// The real group settings are 0 to 8, and NUM is 9.
        /// </summary>
        public enum EdsStroboWirelessGroup : uint
        {
            STROBO_WIRELESS_GROUP_A = 0,
            STROBO_WIRELESS_GROUP_AB = 1,
            STROBO_WIRELESS_GROUP_ABC = 2,
            STROBO_WIRELESS_GROUP_BUILTIN_A = 3,
            STROBO_WIRELESS_GROUP_BUILTIN_AB = 4,
            STROBO_WIRELESS_GROUP_BUILTIN_ABC = 5,
            STROBO_WIRELESS_GROUP_ONLY_A = 6,
            STROBO_WIRELESS_GROUP_ONLY_B = 7,
            STROBO_WIRELESS_GROUP_RATIO_OFF = 8,
            STROBO_WIRELESS_GROUP_NUM = 9
        }

        /// <summary>
        /// The values cover 0 to 22 with no duplicates, and NUM is 23. They do not follow
        /// focal-length order: ZOOM_24 is 1 while ZOOM_14 is 9, so two zoom settings cannot be
        /// compared by their numbers.
        /// </summary>
        public enum EdsStroboZoomValue : uint
        {
            STROBO_ZOOM_105 = 7,
            STROBO_ZOOM_135 = 15,
            STROBO_ZOOM_14 = 9,
            STROBO_ZOOM_15 = 10,
            STROBO_ZOOM_150 = 0x10,
            STROBO_ZOOM_16 = 11,
            STROBO_ZOOM_17 = 12,
            STROBO_ZOOM_18 = 13,
            STROBO_ZOOM_180 = 0x11,
            STROBO_ZOOM_20 = 14,
            STROBO_ZOOM_200 = 18,
            STROBO_ZOOM_24 = 1,
            STROBO_ZOOM_250 = 0x13,
            STROBO_ZOOM_28 = 2,
            STROBO_ZOOM_300 = 20,
            STROBO_ZOOM_35 = 3,
            STROBO_ZOOM_50 = 4,
            STROBO_ZOOM_70 = 5,
            STROBO_ZOOM_80 = 6,
            STROBO_ZOOM_AUTO = 8,
            STROBO_ZOOM_BOUNCEADAPTER = 0x15,
            STROBO_ZOOM_NON = 0x16,
            STROBO_ZOOM_NUM = 0x17,
            STROBO_ZOOM_WIDE = 0
        }

        /// <summary>
        /// These are metadata property IDs named by XMP namespace prefix and property name.
        /// Together they fill 0x5000 to 0x5069 with no gaps or duplicates, which is 106 members.
        /// They are kept apart from PropID_IPTC_CameraData, which is 0x4000.
        /// </summary>
        public enum PropID_IPTC : uint
        {
            Iptc4xmpCore_ContactInfoDetails = 0x5047,
            Iptc4xmpCore_CountryCode = 0x5041,
            Iptc4xmpCore_CreatorContactInfo = 0x5046,
            Iptc4xmpCore_IntellectualGenre = 0x5042,
            Iptc4xmpCore_Location = 0x5045,
            Iptc4xmpCore_Scene = 0x5043,
            Iptc4xmpCore_SubjectCode = 0x5044,
            Iptc4xmpCore_CiAdrCity = 0x5049,
            Iptc4xmpCore_CiAdrCtry = 0x504a,
            Iptc4xmpCore_CiAdrExtadr = 0x5048,
            Iptc4xmpCore_CiAdrPcode = 0x504d,
            Iptc4xmpCore_CiAdrRegion = 0x504e,
            Iptc4xmpCore_CiEmailWork = 0x504b,
            Iptc4xmpCore_CiTelWork = 0x504c,
            Iptc4xmpCore_CiUrlWork = 0x504f,
            Iptc4xmpExt_AddlModelInfo = 0x5050,
            Iptc4xmpExt_ArtworkOrObject = 0x5051,
            Iptc4xmpExt_City = 0x5062,
            Iptc4xmpExt_CountryCode = 0x5063,
            Iptc4xmpExt_CountryName = 0x5064,
            Iptc4xmpExt_DigitalSourceType = 0x5056,
            Iptc4xmpExt_Event = 0x5057,
            Iptc4xmpExt_LocationCreated = 0x5059,
            Iptc4xmpExt_MaxAvailHeight = 0x505a,
            Iptc4xmpExt_MaxAvailWidth = 0x505b,
            Iptc4xmpExt_ModelAge = 0x5053,
            Iptc4xmpExt_OrganisationInImageCode = 0x5052,
            Iptc4xmpExt_OrganisationInImageName = 0x5054,
            Iptc4xmpExt_PersonInImage = 0x5055,
            Iptc4xmpExt_ProvinceState = 0x5065,
            Iptc4xmpExt_RegistryId = 0x5058,
            Iptc4xmpExt_RegItemId = 0x5068,
            Iptc4xmpExt_RegOrgId = 0x5069,
            Iptc4xmpExt_AOCopyrightNotice = 0x505c,
            Iptc4xmpExt_AOCreator = 0x505d,
            Iptc4xmpExt_AODateCreated = 0x505e,
            Iptc4xmpExt_AOSource = 0x505f,
            Iptc4xmpExt_AOSourceInvNo = 0x5060,
            Iptc4xmpExt_AOTitle = 0x5061,
            Iptc4xmpExt_Sublocation = 0x5066,
            Iptc4xmpExt_WorldRegion = 0x5067,
            pdf_Keywords = 0x5030,
            pdf_PDFVersion = 0x5031,
            pdf_Producer = 0x5032,
            dc_contributor = 0x5000,
            dc_coverage = 0x5001,
            dc_creator = 0x5002,
            dc_date = 0x5003,
            dc_description = 0x5004,
            dc_format = 0x5005,
            dc_identifier = 0x5006,
            dc_language = 0x5007,
            dc_publisher = 0x5008,
            dc_relation = 0x5009,
            dc_rights = 0x500a,
            dc_source = 0x500b,
            dc_subject = 0x500c,
            dc_title = 0x500d,
            dc_type = 0x500e,
            photoshop_AuthorsPosition = 0x5033,
            photoshop_CaptionWriter = 0x5034,
            photoshop_Category = 0x5035,
            photoshop_City = 0x5036,
            photoshop_Country = 0x5037,
            photoshop_Credit = 0x5038,
            photoshop_DateCreated = 0x5039,
            photoshop_Headline = 0x503a,
            photoshop_Instructions = 0x503b,
            photoshop_Source = 0x503c,
            photoshop_State = 0x503d,
            photoshop_SupplementalCategories = 0x503e,
            photoshop_TransmissionReference = 0x503f,
            photoshop_Urgency = 0x5040,
            xmp_Advisory = 0x500f,
            xmp_BaseURL = 0x5010,
            xmp_CreateDate = 0x5011,
            xmp_CreatorTool = 0x5012,
            xmp_Identifier = 0x5013,
            xmp_MetadataDate = 0x5014,
            xmp_ModifyDate = 0x5015,
            xmp_Nickname = 0x5016,
            xmp_Thumbnails = 0x5017,
            xmpBJ_JobRef = 0x502d,
            xmpidq_Scheme = 0x5018,
            xmpMM_DerivedFrom = 0x501e,
            xmpMM_DocumentID = 0x501f,
            xmpMM_History = 0x5020,
            xmpMM_LastURL = 0x502a,
            xmpMM_ManagedFrom = 0x5021,
            xmpMM_Manager = 0x5022,
            xmpMM_ManageTo = 0x5023,
            xmpMM_ManageUI = 0x5024,
            xmpMM_ManagerVariant = 0x5025,
            xmpMM_RenditionClass = 0x5026,
            xmpMM_RenditionOf = 0x502b,
            xmpMM_RenditionParams = 0x5027,
            xmpMM_SaveID = 0x502c,
            xmpMM_VersionID = 0x5028,
            xmpMM_Versions = 0x5029,
            xmpRights_Certificate = 0x5019,
            xmpRights_Marked = 0x501a,
            xmpRights_Owner = 0x501b,
            xmpRights_UsageTerms = 0x501c,
            xmpRights_WebStatement = 0x501d,
            xmpTPg_MaxPageSize = 0x502e,
            xmpTPg_NPages = 0x502f
        }

        /// <summary>
        /// A value from this enum is passed as the type argument to EdsCfpCreateEmptyRef. The uint
        /// base type matches the native parameter width.
        /// </summary>
        public enum TYPE : uint
        {
            LDT = 0x2e4c4454,
            MRK = 0x2e4d524b,
            PF2 = 0x2e504632,
            PFD = 0x2e504644,
            PSE = 0x2e505345,
            STB = 0x2e535442,
            TCD = 0x2e544344,
            WBD = 0x2e574244,
            XMP = 0x2e584d50
        }
    }
}
