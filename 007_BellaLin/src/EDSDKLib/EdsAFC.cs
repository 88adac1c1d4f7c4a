using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    /// <summary>
    /// Static P/Invoke entry points of EdsAFC.dll, plus managed overloads that marshal file names
    /// as UTF-16 and read scalar or ANSI-string results through temporary unmanaged buffers.
    /// </summary>
    public class EdsAFC
    {
        /// <summary>
        /// BGM format property IDs. AFCLIB.PredictFileSize reads all three as Int32 values with
        /// inParam 0.
        /// </summary>
        public const UInt32 PropID_BGM_Frequency = 0x00008000;
        public const UInt32 PropID_BGM_Bit = 0x00008001;
        public const UInt32 PropID_BGM_Channel = 0x00008002;

        /// <summary>
        /// Initialized AFCLIB
        /// </summary>
        /// <returns></returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcInitialize();

        /// <summary>
        /// Terminating of AFCLIB
        /// </summary>
        /// <returns></returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcTerminate();

        /// <summary>
        /// Releases an reference.
        /// </summary>
        /// <param name="inRef">Specify a reference for the object to be released.</param>
        /// <returns>If the function succeeds, the return value is '0'.</returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcRelease(IntPtr inRef);

        /// <summary>
        /// Gets the number of bytes of a property's value.
        /// </summary>
        /// <param name="inRef">Specify the reference for the object in question.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>An unspecified constant, '0'.</br></param>
        /// <param name="outDataType">Pointer to the type ID of the property.</param>
        /// <param name="outSize">Pointer to the number of bytes of the data type is acquired.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcGetPropertySize(IntPtr inRef,
                                                              UInt32 inPropertyID,
                                                              Int32 inParam,
                                                              out EDSDK.EdsDataType outDataType,
                                                              out Int32 outSize);

        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inRef">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>An unspecified constant, '0'.</br></param>
        /// <param name="inPropertySize">Specify the number of bytes in the property to get.</param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcGetPropertyData(IntPtr inRef,
                                                              UInt32 inPropertyID,
                                                              Int32 inParam,
                                                              Int32 inPropertySize,
                                                              IntPtr outPropertyData);

        /// <summary>
        /// Sets property values for an object.
        /// </summary>
        /// <param name="inRef">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>An unspecified constant, '0'.</br></param>
        /// <param name="inPropertySize">Specify the data type of inPropertyData, and is the size (number of bytes) of the specified.<br>In data types that are multiplied by Array in EdsDataType, multiply the size (number of bytes) of inPropertyData in Array.<br>For the value of the setting as the property of the string of alphanumeric characters, specify the number of bytes that add 1(terminating code) to the string of alphanumeric characters.</br><br>NOTE: Please specify EdsDataType to data you are putting in inPropertyData.<br>Some data according to the type may require a different size (number of bytes) and sometimes failure happens.</br></param>
        /// <param name="inPropertyData">Specify the pointer to the value of the property.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcSetPropertyData(IntPtr inRef,
                                                              UInt32 inPropertyID,
                                                              Int32 inParam,
                                                              Int32 inPropertySize,
                                                              [In, MarshalAs(UnmanagedType.AsAny)] Object inPropertyData);

        /// <summary>
        /// Create the reference for AFCLIB stream.
        /// Read and write operations on streams should be performed within the application.<br>Refer to the description of EdsGetPropertyData and EdsSetPropertyData for information.</br>
        /// </summary>
        /// <param name="inFileName">Specify the file name.</param>
        /// <param name="inCreateDisposition">Specify the action to take when opening a file.</param>
        /// <param name="inDesiredAccess">Specify read/write operation access to stream.</param>
        /// <param name="outStream">Pointer to the reference of the created AFCLIB stream.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcCreateRef(IntPtr inFileName,
                                                              EDSDK.EdsFileCreateDisposition inCreateDisposition,
                                                              EDSDK.EdsAccess inDesiredAccess,
                                                              out IntPtr outRef);

        /// <summary>
        /// Converts BGM data to a single wav file and save it.
        /// </summary>
        /// <param name="inRef">The reference for the AFCLIB File.</param>
        /// <param name="inSaveFileName">Pointer to the file name of the path to be saved.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        [DllImport("EdsAFC.dll")]
        public static extern UInt32 EdsAfcConvert(IntPtr inRef, IntPtr inSaveFileName);

        /// <summary>
        /// The value is read back from the buffer whatever err says, so it is meaningful only when
        /// the return code is EDS_ERR_OK. The buffer is freed on every path.
        /// </summary>
        public static UInt32 EdsAfcGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out Int32 outPropertyData)
        {
            // Marshal.SizeOf(Int32) is 4, so the native side is asked for exactly 4 bytes.
            int inPropertySize = Marshal.SizeOf(typeof(Int32));
            IntPtr unmanagedOut = Marshal.AllocHGlobal(inPropertySize);
            UInt32 err = EdsAfcGetPropertyData(inRef, inPropertyID, inParam, inPropertySize, unmanagedOut);
            outPropertyData = (Int32)Marshal.PtrToStructure(unmanagedOut, typeof(int));
            Marshal.FreeHGlobal(unmanagedOut);
            return err;
        }



        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inRef">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>An unspecified constant, '0'.</br></param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public static UInt32 EdsAfcGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out Byte outPropertyData)
        {
            // One byte is requested, matching the size of Byte.
            int inPropertySize = Marshal.SizeOf(typeof(Byte));
            IntPtr unmanagedOut = Marshal.AllocHGlobal(inPropertySize);
            UInt32 err = EdsAfcGetPropertyData(inRef, inPropertyID, inParam, inPropertySize, unmanagedOut);
            outPropertyData = (byte)Marshal.PtrToStructure(unmanagedOut, typeof(Byte));
            Marshal.FreeHGlobal(unmanagedOut);
            return err;
        }

        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inRef">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>An unspecified constant, '0'.</br></param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public static UInt32 EdsAfcGetPropertyData(IntPtr inRef, UInt32 inPropertyID, Int32 inParam, out String outPropertyData)
        {
            // Returned unchanged when either native call fails, so callers get an empty string
            // rather than null.
            outPropertyData = String.Empty;

            EDSDK.EdsDataType createType;
            Int32 size;
            UInt32 err;

            err = EdsAfcGetPropertySize(inRef, inPropertyID, inParam, out createType, out size);

            if (err == EDSDK.EDS_ERR_OK)
            {
                // Sized from the native size report. PtrToStringAnsi decodes up to the first zero
                // byte in the system ANSI code page.
                IntPtr unmanagedOut = Marshal.AllocHGlobal(size);
                err = EdsAfcGetPropertyData(inRef, inPropertyID, inParam, size, unmanagedOut);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    outPropertyData = Marshal.PtrToStringAnsi(unmanagedOut);
                }
                Marshal.FreeHGlobal(unmanagedOut);
            }
            return err;
        }

        /// <summary>
        /// Create the reference for AFCLIB stream.
        /// Read and write operations on streams should be performed within the application.<br>Refer to the description of EdsGetPropertyData and EdsSetPropertyData for information.</br>
        /// </summary>
        /// <param name="inFileName">Specify the file name.</param>
        /// <param name="inCreateDisposition">Specify the action to take when opening a file.</param>
        /// <param name="inDesiredAccess">Specify read/write operation access to stream.</param>
        /// <param name="outStream">Pointer to the reference of the created AFCLIB stream.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public static UInt32 EdsAfcCreateRef(String inFileName,
                                                              EDSDK.EdsFileCreateDisposition inCreateDisposition,
                                                              EDSDK.EdsAccess inDesiredAccess,
                                                              out IntPtr outStream)
        {

            // The file name is passed as UTF-16, unlike the ANSI property strings. The unmanaged
            // copy is freed as soon as the call returns.
            IntPtr str = Marshal.StringToHGlobalUni(inFileName);
            UInt32 err = EdsAfcCreateRef(str, inCreateDisposition, inDesiredAccess, out outStream);
            Marshal.FreeHGlobal(str);
            return err;
        }

        /// <summary>
        /// Converts BGM data to a single wav file and save it.
        /// </summary>
        /// <param name="inRef">The reference for the AFCLIB File.</param>
        /// <param name="inSaveFileName">Pointer to the file name of the path to be saved.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public static UInt32 EdsAfcConvert(IntPtr inRef, String inSaveFileName)
        {
            // The save path is passed as UTF-16 and freed right after EdsAfcConvert returns.
            IntPtr str = Marshal.StringToHGlobalUni(inSaveFileName);
            UInt32 err = EdsAfcConvert(inRef, str);
            Marshal.FreeHGlobal(str);
            return err;
        }

    }
}
