using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    /// <summary>
    /// Owns one EDSDK stream handle. Dispose or the finalizer releases it through EDSDK.EdsRelease.
    /// </summary>
    public class EdsStream : IDisposable
    {
        private IntPtr streamRef = IntPtr.Zero;	/// <summary>Stream Handle.</summary>
        private GCHandle bufferHandle;
        public EdsStream() {
            streamRef = IntPtr.Zero;
        }
        /// <summary>
        /// The handle passed in is released by this wrapper on Dispose or finalization, so from
        /// here on this object owns it.
        /// </summary>
        public EdsStream(IntPtr objref) {
            streamRef = objref;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~EdsStream() {
            // Releases a stream that was never disposed, on the finalizer thread. This works
            // because Dispose zeroes the handle and so tolerates a second call.
            Dispose();
        }
        public IntPtr StreamRef {
            get { return streamRef; }
        }

        /// <summary>
        /// Creates a stream for a file.
        /// The file I/O interface has already been registered internally. If an existing file is specified, it is opened. If a new file name is specified, the file is created and its stream is returned.
        /// </summary>
        /// <param name="inFileName">Specify the name of the file to open or create. As with the C runtime library (CRT), the file names can include an absolute path or a relative path. </param>
        /// <param name="inCreateDisposition">Action to take on files that exist and do not exist.</param>
        /// <param name="inAccess">Access mode (Reading or writing).</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint CreateFileStream(string inFileName, EDSDK.EdsFileCreateDisposition inCreateDisposition, EDSDK.EdsAccess inAccess) {
            //Existing object release
            if (streamRef != IntPtr.Zero) {
                EDSDK.EdsRelease(streamRef);
            }
            // After the release the old handle is dropped at once. On failure, streamRef keeps
            // whatever the native call wrote to its out argument.
            FreeBuffer();
            streamRef = IntPtr.Zero;
            return EDSDK.EdsCreateFileStream(inFileName, inCreateDisposition, inAccess, out streamRef);
        }

        /// <summary>
        /// Creates a memory stream with the specified size.  Memory is allocated internally, and the start address in memory is returned when the EdsGetPointer function is executed. It is the user's responsibility to release the allocated memory by releasing the stream object on the application side.
        /// </summary>
        /// <param name="inBufferSize">Specify the required buffer size.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint CreateMemoryStream(ulong inBufferSize) {
            //Existing object release
            if (streamRef != IntPtr.Zero) {
                EDSDK.EdsRelease(streamRef);
            }
            FreeBuffer();
            streamRef = IntPtr.Zero;
            return EDSDK.EdsCreateMemoryStream(inBufferSize, out streamRef);
        }

        /// <summary>
        /// Creates a stream using the specified fixed memory buffer. Area where the original data is stored is not copied to memory internally and is used as it is. The same region as the value used when the memory stream is created is returned in the EdsGetPointer function. 
        /// The data in the buffer is loaded but cannot be saved using the EdsDownload or EdsDownloadThumbnail function because the data size is unknown. Only the SDK write function can be called. When creating a movie (MOV) image, move the file pointer back to the beginning by using the EdsSeek function when the SDK write function is called. 
        /// The original memory is released by the application.  Care must be taken in managing the memory.
        /// </summary>
        /// <param name="inBuffer">Specify the buffer to set as an array of bytes.</param>
        /// <param name="inBufferSize">Specify the buffer size (number of bytes).</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint CreateMemoryStream(byte[] inBuffer, ulong inBufferSize) {
            //Existing object release
            if (streamRef != IntPtr.Zero) {
                EDSDK.EdsRelease(streamRef);
            }
            streamRef = IntPtr.Zero;
            // Same release-first rule as the other Create methods. The byte[] overload pins the
            // array for the stream's lifetime and hands its address to the native call.
            FreeBuffer();
            bufferHandle = GCHandle.Alloc(inBuffer, GCHandleType.Pinned);
            return EDSDK.EdsCreateMemoryStreamFromPointer(bufferHandle.AddrOfPinnedObject(), inBufferSize, out streamRef);
        }

        /// <summary>
        /// Creates a stream using the specified memory buffer.
        /// The original memory is released by the application.  Care must be taken in managing the memory.
        /// </summary>
        /// <param name="inBuffer">Specify a pointer to the top of the buffer. The data is copied to the newly allocated memory.</param>
        /// <param name="inBufferSize">Specify the buffer size (number of bytes).</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint CreateMemoryStream(IntPtr inBuffer, ulong inBufferSize) {
            //Existing object release
            if (streamRef != IntPtr.Zero) {
                EDSDK.EdsRelease(streamRef);
            }
            FreeBuffer();
            streamRef = IntPtr.Zero;
            return EDSDK.EdsCreateMemoryStreamFromPointer(inBuffer, inBufferSize, out streamRef);
        }

        /// <summary>
        /// Reads data from a stream at the current pointer. If EdsGetPointer is used on a memory stream, return values may not be contiguous after the preceding call to EdsWrite().
        /// </summary>
        /// <param name="inReadSize">Specify the number of bytes to be read.</param>
        /// <param name="outBuffer">Specify a pointer to area you want to receive the read data.</param>
        /// <param name="outReadSize">Specify a pointer to the number (byte) of bytes read actually.  This value is always smaller than the value of the inReadSize parameter.  Specify NULL if you do not need it. If it is NULL generating discussion.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint Read(ulong inReadSize, byte[] outBuffer, out ulong outReadSize) {
            // outBuffer's length is not checked here against inReadSize. outReadSize reports how
            // many bytes actually arrived.
            return EDSDK.EdsRead(streamRef, inReadSize, outBuffer, out outReadSize);
        }

        /// <summary>
        /// Writes data to a stream at the current pointer.  This function is currently not supported.
        /// </summary>
        /// <param name="inWriteSize">Specify the number of bytes to write.</param>
        /// <param name="inBuffer">Specify a pointer to the buffer that contains the data you want to write.</param>
        /// <param name="outWrittenSize">Specify a pointer to the number (byte) of bytes actually written.  Specify NULL if you do not need it. If it is NULL generating discussion.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint Write(ulong inWriteSize, byte[] inBuffer, out ulong outWrittenSize) {
            return EDSDK.EdsWrite(streamRef, inWriteSize, inBuffer, out outWrittenSize);
        }

        /// <summary>
        /// Move the read/write location for a stream. It is moved as the specified relative distance from the specified movement start point. Checking for a read/write location beyond the end of the data is not performed.
        /// </summary>
        /// <param name="inSeekOffset">Specify the relative offset from the movement start point to the read/write position after movement. Specify a negative number to seek backwards in the file.</param>
        /// <param name="inSeekOrigin">Movement start position</param>
        /// <returns>If the function succeeds, the return value is True (0)..</returns>
        public uint Seek(ulong inSeekOffset, EDSDK.EdsSeekOrigin inSeekOrigin) {
            return EDSDK.EdsSeek(streamRef, inSeekOffset, inSeekOrigin);

        }

        /// <summary>
        /// Gets the current read/write position of a stream.
        /// </summary>
        /// <returns>Gets the read/write location of a stream.</returns>
        public ulong Position() {
            // The native return code is discarded. A failed call cannot be told apart from a real
            // position, and returns 0 if nothing was written.
            ulong position = 0;
            EDSDK.EdsGetPosition(streamRef, out position);
            return position;
        }

        /// <summary>
        /// Gets the stream length.
        /// </summary>
        /// <returns>Gets the total number of bytes of data in a stream.  This value varies depending on the value returned by the EdsGetSeek and the EdsWrite function.</returns>
        public ulong Length() {
            // The return code is dropped here too, so a failure reads as length 0 unless the
            // native side wrote a value.
            ulong length = 0;
            EDSDK.EdsGetLength(streamRef, out length);
            return length;
        }

        /// <summary>
        /// Specifies a progress indicator progress callback function for stream reading or writing.
        /// </summary>
        /// <param name="inProgressFunc">A pointer to a blocking function indicating the specified progress for streaming.</param>
        /// <param name="inProgressOption">Specifies UI lock of progress.</param>
        /// <param name="inContext">Pointer of any integer.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint SetProgressCallback(EDSDK.EdsProgressCallback inProgressFunc, EDSDK.EdsProgressOption inProgressOption, IntPtr inContext) {
            // The delegate is not stored by this wrapper. The caller keeps it referenced for as
            // long as native code may invoke it, otherwise the garbage collector can reclaim it.
            return EDSDK.EdsSetProgressCallback(streamRef, inProgressFunc, inProgressOption, inContext);
        }

        /// <summary>
        /// Gets the memory buffer address of a memory stream.
        /// </summary>
        /// <param name="ptr">Specify a pointer to the address indicating the starting position of data stored on memory stream. If you create a memory stream using the EdsCreateMemoryStream function, you must write the data and then call the EdsGetLength function and check the stream length.</param>
        /// <returns>If the function succeeds, the return value is zero (EDS_ERR_OK).</returns>
        public uint Pointer(out IntPtr ptr) {
            return EDSDK.EdsGetPointer(streamRef, out ptr);
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        public void Dispose() {
            // Zeroing after release lets the finalizer call Dispose again with no second
            // EdsRelease.
            if (streamRef != IntPtr.Zero) {
                EDSDK.EdsRelease(streamRef);
            }
            FreeBuffer();
            streamRef = IntPtr.Zero;
        }

        private void FreeBuffer() {
            if (bufferHandle.IsAllocated) {
                bufferHandle.Free();
            }
        }
    }
}
