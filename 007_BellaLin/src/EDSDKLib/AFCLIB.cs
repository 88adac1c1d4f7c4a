using System;
using BellaLin;
using System.IO;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    /// <summary>
    /// AFC Camera class
    /// </summary>
    public class AFCLIB : IDisposable
    {

        /// <summary>
        /// Shared instance count for EdsAFC. The first constructor initializes the library, and the
        /// last finalizer terminates it. It is independent of LensDataParser's count.
        /// </summary>
        private static int count = 0;

        private static readonly object countLock = new object();

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AFCLIB() {
            // Post-increment, so only the instance that finds the count at 0 calls
            // EdsAfcInitialize.
            lock (countLock) {
                if (count++ == 0) {
                   EdsAFC.EdsAfcInitialize();
                }
            }
            parseRef = IntPtr.Zero;
        }

        #endregion

        /// <summary>
        /// Destructor
        /// </summary>
        ~AFCLIB() {
            // Termination happens only here, on the finalizer thread. Dispose leaves the count
            // untouched.
            lock (countLock) {
                if (--count == 0) {
                    EdsAFC.EdsAfcTerminate();
                }
            }
        }

        /// <summary>
        /// Zero means no file is open. IsEmpty and Convert test for it.
        /// </summary>
        private IntPtr parseRef = IntPtr.Zero;	/// <summary>AFCLIB Handle.</summary>
        public IntPtr ParseRef {
            get { return parseRef; }
        }

        public bool IsEmpty() {
            return (parseRef == IntPtr.Zero);
        }

        /// <summary>
        /// Opens an existing file read-only and releases any handle held before. parseRef takes the
        /// out value whatever the return code is.
        /// </summary>
        public uint Create(string fileName) {
            if (parseRef != IntPtr.Zero) {
                EdsAFC.EdsAfcRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
            IntPtr parseRefW;
            uint err = EdsAFC.EdsAfcCreateRef(fileName, EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read, out parseRefW);
            parseRef = parseRefW;
            return err;
        }

        /// <summary>
        /// 録音ファイルのサイズを予測する
        /// </summary>
        /// <param name="fileName">file path</param>
        public static long PredictFileSize(string fileName, int freq, int bit, int ch)
        {
            // Estimates the byte size of the file after conversion to freq Hz, bit bits and ch
            // channels. It opens a reference of its own, so it needs no AFCLIB instance. It
            // returns -1 on failure.
            long size = 0;
            IntPtr reference;
            bool sameFormat = false;
            uint err = EdsAFC.EdsAfcCreateRef(fileName, EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read, out reference);
            int inFreq = 0;
            int inBit = 0;
            int inCh = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Each read overwrites err, so only the channel read's code reaches the check
                // below.
                err = EdsAFC.EdsAfcGetPropertyData(reference, EdsAFC.PropID_BGM_Frequency, 0, out inFreq);
                err = EdsAFC.EdsAfcGetPropertyData(reference, EdsAFC.PropID_BGM_Bit, 0, out inBit);
                err = EdsAFC.EdsAfcGetPropertyData(reference, EdsAFC.PropID_BGM_Channel, 0, out inCh);

                // When the file's own rate, depth and channel count equal the requested ones, its
                // current length is the estimate.
                if (inFreq == freq && inBit == bit && inCh == ch)
                {
                    sameFormat = true;
                }
            }
            // Taken when opening fails or the last property read fails. When opening fails,
            // nothing is held to release.
            if (err != EDSDK.EDS_ERR_OK)
            {
                return -1;
            }
            EdsAFC.EdsAfcRelease(reference);
            if (sameFormat)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                size = fi.Length;
                return size;
            }

            // SoundTools.GetTime is used when it returns a non-zero time. A result of 0 falls back
            // to scaling the file length.
            SoundTools tool = new SoundTools();
            double time = tool.GetTime(fileName);
            if (time != 0)
            {
                // Example: 10.0 s at 48000 Hz, 16 bit, 2 ch gives 10 × 48000 × 2 × 2 = 1,920,000
                // bytes. bit / 8 is integer division, so 12 bits counts as 1 byte. The product is
                // cast to long.
                size = (long)(time * freq * (bit / 8) * ch);
            }
            else
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                // Scales the file length by the ratio of target to source format. Example:
                // 1,000,000 bytes at 44100/16/2 converted to 48000/16/2 gives 1,000,000 × 16 × 2 ×
                // 48000 / (16 × 2 × 44100) = 1,088,435. The arithmetic is in long. A source rate,
                // depth or channel count of 0 throws DivideByZeroException.
                size = fi.Length * bit * ch * freq / ((long)inBit * inCh * inFreq);

            }

            return size;
        }
        /// <summary>
        /// Converts BGM data to a single wav file and save it.
        /// </summary>
        /// <param name="fileName">The file name of the path to be saved.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public UInt32 Convert(string fileName) {
            // Returns EDS_ERR_INVALID_HANDLE without a native call when Create has not produced a
            // handle.
            UInt32 err = EDSDK.EDS_ERR_INVALID_HANDLE;
            if (parseRef != IntPtr.Zero) {
                err = EdsAFC.EdsAfcConvert(parseRef, fileName);
            }
            return err;
        }

        #region Property management functions

        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inObjectHandle">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.</param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>Please inPropertySize use GetPropertySize to confirm the value of the data size.</remarks>
        public uint GetProperty(uint inPropertyID, int inParam, out Int32 outPropertyData) {
            // Passes parseRef through as is. Unlike Convert, nothing here checks for a zero
            // handle.
            return EdsAFC.EdsAfcGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inObjectHandle">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.</param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>Please inPropertySize use GetPropertySize to confirm the value of the data size.</remarks>
        public uint GetProperty(uint inPropertyID, int inParam, out Byte outPropertyData) {
            return EdsAFC.EdsAfcGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inObjectHandle">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.</param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out String outPropertyData) {
            return EdsAFC.EdsAfcGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inObjectHandle">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.</param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out byte[] propertyData) {
            // Same contract as LensDataParser: null on a failed size query, otherwise an array of
            // the reported size, with the data read's return code.
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            propertyData = null;
            int size = 0;
            uint err = EdsAFC.EdsAfcGetPropertySize(parseRef, inPropertyID, inParam, out type, out size);

            if (err == EDSDK.EDS_ERR_OK) {
                var tmpPtr = Marshal.AllocHGlobal(size);
                err = EdsAFC.EdsAfcGetPropertyData(parseRef, inPropertyID, inParam, size, tmpPtr);
                propertyData = new byte[size];
                Marshal.Copy(tmpPtr, propertyData, 0, propertyData.Length);
                Marshal.FreeHGlobal(tmpPtr);
            }
            return err;
        }

        /// <summary>
        /// Gets the property values for an object.
        /// </summary>
        /// <param name="inObjectHandle">The reference for the object to be acquired.</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.</param>
        /// <param name="outPropertyData">Pointer to the value of the specified property. We need to be allocated with a size larger than the inPropertySize parameter.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref int[] propertyData) {
            // The array length sets the read size, for example 2 ints read 8 bytes. An empty array
            // throws IndexOutOfRangeException at propertyData[0].
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            var tmpPtr = Marshal.AllocHGlobal(size);
            uint err = EdsAFC.EdsAfcGetPropertyData(parseRef, inPropertyID, inParam, size, tmpPtr);
            Marshal.Copy(tmpPtr, propertyData, 0, propertyData.Length);
            Marshal.FreeHGlobal(tmpPtr);

            return err;
        }

        /// <summary>
        /// Gets the number of bytes of a property's value.
        /// </summary>
        /// <param name="inPropertyID">Specify the property ID for the property in question.</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.</param>
        /// <param name="outDataType">Pointer to the type ID of the property.</param>
        /// <param name="outSize">Pointer to the number of bytes of the data type is acquired.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint GetPropertySize(uint inPropertyID, int inParam, out EDSDK.EdsDataType outDataType, out Int32 outSize) {
            return EdsAFC.EdsAfcGetPropertySize(parseRef, inPropertyID, inParam, out outDataType, out outSize);
        }

        /// <summary>
        /// Sets property value of an object.
        /// </summary>
        /// <param name="inObjectHandle">Specify the reference for the object whose property is to be set. For object handling, refer [Object Handling Functions].</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question. For property ID, refer [Property ID].</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>Normally it is specified '0'.<br>However, some properties may use it to specify the index number of the detailed information to be acquired.</br></param>
        /// <param name="inPropertySize">Specify the data type of inPropertyData, and is the size (number of bytes) of the specified.<br>In data types that are multiplied by Array in EdsDataType, multiply the size (number of bytes) of inPropertyData in Array.<br>For the value of the setting as the property of the string of alphanumeric characters, specify the number of bytes that add 1(terminating code) to the string of alphanumeric characters.</br><br>NOTE: Please specify EdsDataType to data you are putting in inPropertyData.<br>Some data according to the type may require a different size (number of bytes) and sometimes failure happens.</br></param>
        /// <param name="inPropertyData">Specify the pointer to the value of the property.<br>All setting data must be loaded into the memory before it is specified.<br>For details on the data type and setting values of the property to be set, refer to [Property ID].</br></param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>There are some necessary orders for setting properties.<br>Below are the orders of properties that must be set first.<br>CFn exclusive SDK settings -> Property settings (including setting of target image)<br>Regarding details, refer to the description of each property.</br></remarks>
        public uint SetProperty(uint inPropertyID, int inParam, int[] propertyData) {
            // Element size times count, for example 5 ints give 20 bytes. An empty array throws
            // before the native call.
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EdsAFC.EdsAfcSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }
        /// <summary>
        /// Sets property value of an object.
        /// </summary>
        /// <param name="inObjectHandle">Specify the reference for the object whose property is to be set. For object handling, refer [Object Handling Functions].</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question. For property ID, refer [Property ID].</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>Normally it is specified '0'.<br>However, some properties may use it to specify the index number of the detailed information to be acquired.</br></param>
        /// <param name="inPropertySize">Specify the data type of inPropertyData, and is the size (number of bytes) of the specified.<br>In data types that are multiplied by Array in EdsDataType, multiply the size (number of bytes) of inPropertyData in Array.<br>For the value of the setting as the property of the string of alphanumeric characters, specify the number of bytes that add 1(terminating code) to the string of alphanumeric characters.</br><br>NOTE: Please specify EdsDataType to data you are putting in inPropertyData.<br>Some data according to the type may require a different size (number of bytes) and sometimes failure happens.</br></param>
        /// <param name="inPropertyData">Specify the pointer to the value of the property.<br>All setting data must be loaded into the memory before it is specified.<br>For details on the data type and setting values of the property to be set, refer to [Property ID].</br></param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>There are some necessary orders for setting properties.<br>Below are the orders of properties that must be set first.<br>CFn exclusive SDK settings -> Property settings (including setting of target image)<br>Regarding details, refer to the description of each property.</br></remarks>
        public uint SetProperty(uint inPropertyID, int inParam, String propertyData) {
            // Character count plus one for the terminator, for example "wav" gives 4.
            return EdsAFC.EdsAfcSetPropertyData(parseRef, inPropertyID, inParam, propertyData.Length + 1, propertyData);
        }

        /// <summary>
        /// Sets property value of an object.
        /// </summary>
        /// <param name="inObjectHandle">Specify the reference for the object whose property is to be set. For object handling, refer [Object Handling Functions].</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question. For property ID, refer [Property ID].</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>Normally it is specified '0'.<br>However, some properties may use it to specify the index number of the detailed information to be acquired.</br></param>
        /// <param name="inPropertySize">Specify the data type of inPropertyData, and is the size (number of bytes) of the specified.<br>In data types that are multiplied by Array in EdsDataType, multiply the size (number of bytes) of inPropertyData in Array.<br>For the value of the setting as the property of the string of alphanumeric characters, specify the number of bytes that add 1(terminating code) to the string of alphanumeric characters.</br><br>NOTE: Please specify EdsDataType to data you are putting in inPropertyData.<br>Some data according to the type may require a different size (number of bytes) and sometimes failure happens.</br></param>
        /// <param name="inPropertyData">Specify the pointer to the value of the property.<br>All setting data must be loaded into the memory before it is specified.<br>For details on the data type and setting values of the property to be set, refer to [Property ID].</br></param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>There are some necessary orders for setting properties.<br>Below are the orders of properties that must be set first.<br>CFn exclusive SDK settings -> Property settings (including setting of target image)<br>Regarding details, refer to the description of each property.</br></remarks>
        public uint SetProperty(uint inPropertyID, int inParam, byte[] propertyData) {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EdsAFC.EdsAfcSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }
        /// <summary>
        /// Sets property value of an object.
        /// </summary>
        /// <param name="inObjectHandle">Specify the reference for the object whose property is to be set. For object handling, refer [Object Handling Functions].</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question. For property ID, refer [Property ID].</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>Normally it is specified '0'.<br>However, some properties may use it to specify the index number of the detailed information to be acquired.</br></param>
        /// <param name="inPropertySize">Specify the data type of inPropertyData, and is the size (number of bytes) of the specified.<br>In data types that are multiplied by Array in EdsDataType, multiply the size (number of bytes) of inPropertyData in Array.<br>For the value of the setting as the property of the string of alphanumeric characters, specify the number of bytes that add 1(terminating code) to the string of alphanumeric characters.</br><br>NOTE: Please specify EdsDataType to data you are putting in inPropertyData.<br>Some data according to the type may require a different size (number of bytes) and sometimes failure happens.</br></param>
        /// <param name="inPropertyData">Specify the pointer to the value of the property.<br>All setting data must be loaded into the memory before it is specified.<br>For details on the data type and setting values of the property to be set, refer to [Property ID].</br></param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>There are some necessary orders for setting properties.<br>Below are the orders of properties that must be set first.<br>CFn exclusive SDK settings -> Property settings (including setting of target image)<br>Regarding details, refer to the description of each property.</br></remarks>
        public uint SetProperty(uint inPropertyID, int inParam, object propertyData) {
            // Size of the boxed value's unmanaged layout, for example 4 for a boxed int. Types
            // with no unmanaged layout make Marshal.SizeOf throw ArgumentException.
            int size = Marshal.SizeOf(propertyData);
            return EdsAFC.EdsAfcSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }
        /// <summary>
        /// Sets property value of an object.
        /// </summary>
        /// <param name="inObjectHandle">Specify the reference for the object whose property is to be set. For object handling, refer [Object Handling Functions].</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question. For property ID, refer [Property ID].</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>Normally it is specified '0'.<br>However, some properties may use it to specify the index number of the detailed information to be acquired.</br></param>
        /// <param name="inPropertySize">Specify the data type of inPropertyData, and is the size (number of bytes) of the specified.<br>In data types that are multiplied by Array in EdsDataType, multiply the size (number of bytes) of inPropertyData in Array.<br>For the value of the setting as the property of the string of alphanumeric characters, specify the number of bytes that add 1(terminating code) to the string of alphanumeric characters.</br><br>NOTE: Please specify EdsDataType to data you are putting in inPropertyData.<br>Some data according to the type may require a different size (number of bytes) and sometimes failure happens.</br></param>
        /// <param name="inPropertyData">Specify the pointer to the value of the property.<br>All setting data must be loaded into the memory before it is specified.<br>For details on the data type and setting values of the property to be set, refer to [Property ID].</br></param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>There are some necessary orders for setting properties.<br>Below are the orders of properties that must be set first.<br>CFn exclusive SDK settings -> Property settings (including setting of target image)<br>Regarding details, refer to the description of each property.</br></remarks>
        public uint SetProperty(uint inPropertyID, int inParam, EDSDK.EdsUsersetData userdata) {
            // Converted with EDSDK.CnvUsersetData, then sent through another SetProperty overload.
            return SetProperty(inPropertyID, inParam, EDSDK.CnvUsersetData(userdata));
        }
        /// <summary>
        /// Sets property value of an object.
        /// </summary>
        /// <param name="inObjectHandle">Specify the reference for the object whose property is to be set. For object handling, refer [Object Handling Functions].</param>
        /// <param name="inPropertyID">Specify the property ID for the property in question. For property ID, refer [Property ID].</param>
        /// <param name="inParam">Specify an additional property information when acquiring properties.<br>Normally it is specified '0'.<br>However, some properties may use it to specify the index number of the detailed information to be acquired.</br></param>
        /// <param name="inPropertySize">Specify the data type of inPropertyData, and is the size (number of bytes) of the specified.<br>In data types that are multiplied by Array in EdsDataType, multiply the size (number of bytes) of inPropertyData in Array.<br>For the value of the setting as the property of the string of alphanumeric characters, specify the number of bytes that add 1(terminating code) to the string of alphanumeric characters.</br><br>NOTE: Please specify EdsDataType to data you are putting in inPropertyData.<br>Some data according to the type may require a different size (number of bytes) and sometimes failure happens.</br></param>
        /// <param name="inPropertyData">Specify the pointer to the value of the property.<br>All setting data must be loaded into the memory before it is specified.<br>For details on the data type and setting values of the property to be set, refer to [Property ID].</br></param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        /// <remarks>There are some necessary orders for setting properties.<br>Below are the orders of properties that must be set first.<br>CFn exclusive SDK settings -> Property settings (including setting of target image)<br>Regarding details, refer to the description of each property.</br></remarks>
        public uint SetProperty(uint inPropertyID, int inParam, byte propertyData) {
            // Marshal.SizeOf of a byte is 1.
            int size = Marshal.SizeOf(propertyData);
            return EdsAFC.EdsAfcSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases resources
        /// </summary>
        public void Dispose() {

            // Releases only the handle, so EdsAFC stays initialized until the finalizer runs.
            // Zeroing the handle makes a second call do nothing.
            if (parseRef != IntPtr.Zero) {
                EdsAFC.EdsAfcRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
        }
        #endregion

    }
}
