/*
 * Wraps a native lens-data handle from EdsLRSC. The constructor and finalizer keep a process-wide
 * instance count, so the library is initialized when the first instance is built and terminated
 * when the last one is finalized. A Create overload opens a file or builds an empty reference and
 * releases any handle held before it. The GetProperty and SetProperty overloads then marshal
 * values between managed types and the native property calls on that handle. Dispose releases the
 * handle but leaves the count alone; only the finalizer decrements it.
 */
using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    public class LensDataParser : IDisposable
    {
        /// <summary>
        /// Number of instances constructed and not yet finalized, shared by every instance;
        /// countLock guards each change so Initialize and Terminate run only on the 0 to 1 and 1 to
        /// 0 transitions.
        /// </summary>
        private static int count = 0;
        private static readonly object countLock = new object();

        public LensDataParser() {
            lock (countLock) {
                // Post-increment compares the old value, so only the instance that moves the count
                // from 0 to 1 initializes; a third instance sees 2 and skips it.
                if (count++ == 0) {
                    EdsLRSC.EdsLRSCInitialize();
                }
            }
            parseRef = IntPtr.Zero;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~LensDataParser() {
            lock (countLock) {
                // Pre-decrement means only the finalizer that brings the count to 0 terminates.
                // Because Dispose does not decrement, termination waits until every instance has
                // been finalized by the garbage collector.
                if (--count == 0) {
                    EdsLRSC.EdsLRSCTerminate();
                }
            }
        }

        /// <summary>
        /// Zero means no native handle is held; IsEmpty and Dispose both test for it.
        /// </summary>
        private IntPtr parseRef = IntPtr.Zero;	/// <summary>LensDataParser Handle.</summary>
        public IntPtr ParseRef {
            get { return parseRef; }
        }

        public bool IsEmpty() {
            return (parseRef == IntPtr.Zero);
        }

        /// <summary>
        /// Releases any current handle first, so calling Create again does not leak the old one.
        /// The file is opened as an existing file for reading. parseRef takes whatever the native
        /// call wrote, whatever err is, so callers should check the returned code.
        /// </summary>
        public uint Create(string fileName) {
            if (parseRef != IntPtr.Zero) {
                EdsLRSC.EdsLRSCRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
            IntPtr parseRefW;
            uint err = EdsLRSC.EdsLRSCCreateRef(fileName, EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read, out parseRefW);
            parseRef = parseRefW;
            return err;
        }

        public uint Create(string fileName, EDSDK.EdsFileCreateDisposition disposition, EDSDK.EdsAccess access) {
            if (parseRef != IntPtr.Zero) {
                EdsLRSC.EdsLRSCRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
            IntPtr parseRefW;
            uint err = EdsLRSC.EdsLRSCCreateRef(fileName, disposition, access, out parseRefW);
            parseRef = parseRefW;
            return err;
        }

        /// <summary>
        /// Builds a reference from a type and parameter instead of from a file, with the same
        /// release-first rule.
        /// </summary>
        public uint Create(EdsLRSC.TYPE type, int param) {
            if (parseRef != IntPtr.Zero) {
                EdsLRSC.EdsLRSCRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
            IntPtr parseRefW;
            uint err = EdsLRSC.EdsLRSCCreateEmptyRef(type, param, out parseRefW);
            parseRef = parseRefW;

            return err;
        }

        public uint GetProperty(uint inPropertyID, int inParam, out uint outPropertyData) {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        public uint GetProperty(uint inPropertyID, int inParam, out byte outPropertyData) {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }
        public uint GetProperty(uint inPropertyID, int inParam, out short outPropertyData) {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        public uint GetProperty(uint inPropertyID, int inParam, out string outPropertyData) {
            return EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// Asks for the size first and allocates exactly that many bytes. If the size query fails,
        /// propertyData stays null and no unmanaged memory is allocated.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam, out byte[] propertyData) {
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            propertyData = null;
            int size = 0;
            uint err = EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam, out type, out size);

            if (err == EDSDK.EDS_ERR_OK) {
                var tmpPtr = Marshal.AllocHGlobal(size);
                err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, size, tmpPtr);
                propertyData = new byte[size];
                Marshal.Copy(tmpPtr, propertyData, 0, propertyData.Length);
                Marshal.FreeHGlobal(tmpPtr);
            }
            return err;
        }
        /// <summary>
        /// Allocates an unmanaged buffer the size of the struct's marshalled layout, lets the
        /// native call fill it, copies it back with PtrToStructure, then frees it. The EdsRational
        /// and lens-info overloads below follow the same pattern.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam, ref EDSDK.EdsPictureStyleDesc outPropertyData) {
            IntPtr pntPictureStile = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            uint err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, Marshal.SizeOf(outPropertyData), pntPictureStile);
            outPropertyData = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(pntPictureStile, typeof(EDSDK.EdsPictureStyleDesc));
            Marshal.FreeHGlobal(pntPictureStile);
            return err;
        }
        public uint GetProperty(uint inPropertyID, int inParam, ref EDSDK.EdsRational outPropertyData) {
            IntPtr pntPictureStile = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
 
            uint err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, Marshal.SizeOf(outPropertyData), pntPictureStile);
            outPropertyData = (EDSDK.EdsRational)Marshal.PtrToStructure(pntPictureStile, typeof(EDSDK.EdsRational));
            Marshal.FreeHGlobal(pntPictureStile);
            return err;
        }

        public uint GetProperty(uint inPropertyID, int inParam, ref EdsLRSC.EdsLRSCLensInfo outPropertyData) {
            IntPtr pntPictureStile = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));

            uint err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, Marshal.SizeOf(outPropertyData), pntPictureStile);
            outPropertyData = (EdsLRSC.EdsLRSCLensInfo)Marshal.PtrToStructure(pntPictureStile, typeof(EdsLRSC.EdsLRSCLensInfo));
            Marshal.FreeHGlobal(pntPictureStile);
            return err;
        }

        /// <summary>
        /// The caller must pass a pre-sized, non-empty array, because its length sets the byte
        /// count requested: int[4] asks for 16 bytes. An empty array throws at propertyData[0]
        /// before any native call.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam, ref int[] propertyData) {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            var tmpPtr = Marshal.AllocHGlobal(size);
            uint err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, size, tmpPtr);
            Marshal.Copy(tmpPtr, propertyData, 0, propertyData.Length);
            Marshal.FreeHGlobal(tmpPtr);

            return err;
        }

        /// <summary>
        /// Same as the int[] version but for bytes: an array of N bytes requests N bytes.
        /// </summary>
        public uint GetPropertyBytes(uint inPropertyID, int inParam, ref byte[] propertyData) {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            var tmpPtr = Marshal.AllocHGlobal(size);
            uint err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, size, tmpPtr);
            Marshal.Copy(tmpPtr, propertyData, 0, propertyData.Length);
            Marshal.FreeHGlobal(tmpPtr);
            return err;
        }

        /// <summary>
        /// propertyData is overwritten only when both the size and data calls succeed; otherwise it
        /// keeps the caller's value.
        /// </summary>
        public uint GetProperty(uint inPropertyID, int inParam, ref EDSDK.EdsUsersetData propertyData) {
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            int size;
            uint err = EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam, out type, out size);
            if (err == EDSDK.EDS_ERR_OK) {
                var tmpPtr = Marshal.AllocHGlobal(size);
                err = EdsLRSC.EdsLRSCGetPropertyData(parseRef, inPropertyID, inParam, size, tmpPtr);
                if (err == EDSDK.EDS_ERR_OK) {
                    propertyData = EDSDK.MarshalPtrToUsersetData(tmpPtr);
                }
                Marshal.FreeHGlobal(tmpPtr);
            }
            return err;
        }
        public uint GetPropertySize(uint inPropertyID, int inParam, out EDSDK.EdsDataType outDataType, out int outSize) {
            return EdsLRSC.EdsLRSCGetPropertySize(parseRef, inPropertyID, inParam, out outDataType, out outSize);
        }
        public uint GetPropertyDesc(uint inPropertyID, out EDSDK.EdsPropertyDesc outPropertyDesc) {
            return EdsLRSC.EdsLRSCGetPropertyDesc(parseRef, inPropertyID, out outPropertyDesc);
        }

        /// <summary>
        /// The byte count is element size times length, so int[3] sends 12 bytes.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam, int[] propertyData) {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }

        public uint SetProperty(uint inPropertyID, int inParam, string propertyData) {
            // The size is the string length plus one for the terminator, so "ABC" is sent as 4
            // bytes.
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam, propertyData.Length + 1, propertyData);
        }

        public uint SetProperty(uint inPropertyID, int inParam, byte[] propertyData) {
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }
        /// <summary>
        /// The size comes from Marshal.SizeOf of the boxed value's marshalled layout.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam, object propertyData) {
            int size = Marshal.SizeOf(propertyData);
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }
        /// <summary>
        /// The user-set data is converted with EDSDK.CnvUsersetData, and overload resolution then
        /// picks the SetProperty that matches the converted value's static type.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam, EDSDK.EdsUsersetData userdata) {
            return SetProperty(inPropertyID, inParam, EDSDK.CnvUsersetData(userdata));
        }

        /// <summary>
        /// Marshal.SizeOf gives 1 for a byte here and 2 for the short overload below.
        /// </summary>
        public uint SetProperty(uint inPropertyID, int inParam, byte propertyData) {
            int size = Marshal.SizeOf(propertyData);
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }

        public uint SetProperty(uint inPropertyID, int inParam, short propertyData) {
            int size = Marshal.SizeOf(propertyData);
            return EdsLRSC.EdsLRSCSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }
        /// <summary>
        /// Passes the current handle to the native reflect call; it has no managed side effects.
        /// </summary>
        public uint ReflectProperty() {
            return EdsLRSC.EdsLRSCReflectProperty(parseRef);
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        public void Dispose() {

            // Zeroing the handle after release makes a second Dispose a no-op; the instance count
            // is left for the finalizer.
            if (parseRef != IntPtr.Zero) {
                EdsLRSC.EdsLRSCRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
        }
    }
}
