/*
 * Copies a camera image stream into a file on a background thread while the stream is still being
 * filled. The caller sets SourceStreamRef, which records the total length and wraps the stream's
 * buffer in a memory stream, and may set SaveFolder or SavePath before calling start. While the
 * transfer runs, another thread raises DownLoadSize as bytes arrive. run polls that value and
 * copies each newly arrived range into a file stream until the whole length is written, an error
 * occurs, or Active is cleared. At the end, mre is signalled and SavePath holds the written file,
 * or is empty on failure.
 */
using System;
using System.Threading;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using EDSDKLib;


namespace BellaLin
{
    public class DownloadSaveThread
    {
        /// <summary>
        /// Write-only: assigning any value, even false, stops the worker by clearing Active.
        /// </summary>
        public bool Terminate
        {
            set
            {
                this.Active = false;
            }
        }
        /// <summary>
        /// Volatile because the copy loop reads it without the lock, while start, Active and run
        /// itself write it.
        /// </summary>
        private volatile bool running;
        private EdsStream sourceStream = null;
        private IntPtr sourceStreamRef = IntPtr.Zero;
        private int tickCount;

        private string saveFolder;

        /// <summary>
        /// Total byte count reported by the source stream; it is both the loop's target and the
        /// free-space requirement.
        /// </summary>
        private ulong length;

        /// <summary>
        /// Must be set before start. It rewinds the source and gets its buffer pointer. On success,
        /// it retains the handle and builds a memory stream over that buffer. On failure, both
        /// fields are cleared, so the first pass of the copy loop fails if the length is nonzero.
        /// </summary>
        public IntPtr SourceStreamRef
        {
            set
            {
                EDSDK.EdsGetLength(value, out length);
                EDSDK.EdsSeek(value, 0, EDSDK.EdsSeekOrigin.Begin);

                IntPtr ptr;

                uint err = EDSDK.EdsGetPointer(value, out ptr);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    this.sourceStreamRef = value;
                    // The retained reference is released at the end of run, whatever the outcome.
                    EDSDK.EdsRetain(value);

                    IntPtr ps;

                    EDSDK.EdsCreateMemoryStreamFromPointer(ptr, length, out ps);

                    this.sourceStream = new EdsStream(ps);
                }
                else
                {
                    this.sourceStreamRef = IntPtr.Zero;
                    this.sourceStream = null;
                }
            }
        }

        /// <summary>
        /// The setter ignores its value and records the current tick; the getter returns the
        /// milliseconds elapsed since then.
        /// </summary>
        private int TickCount
        {
            get 
            {
                return Environment.TickCount - this.tickCount; 
            }
            set
            {
                this.tickCount = Environment.TickCount;
            }
        }

        public string SaveFolder
        {
            set
            {
                this.saveFolder = value;
            }
        }

        private string savePath = string.Empty;
        /// <summary>
        /// If set non-empty before start, this file is the target; otherwise run picks a temp file
        /// and stores it here.
        /// </summary>
        public string SavePath
        {
            get
            {
                return this.savePath;
            }
            set
            {
                this.savePath = value;
            }
        }

        /// <summary>
        /// Reads and writes go through syncObject, and the setter also wakes any thread waiting on
        /// that object.
        /// </summary>
        public bool Active
        {
            get 
            {
                // Enter the critical section of memory using monitor.
                Monitor.Enter( syncObject );

                bool act = running;

                // Releases locak on the critical section of memory.
                Monitor.Exit( syncObject );

                return act; 
            }
            set 
            {
                // Enter the critical section of memory using monitor.
                Monitor.Enter( syncObject );

                try
                {
                    this.running = value;
                    // Notify the thread that the response is available.
                    Monitor.PulseAll( syncObject );
                }
                catch
                {
                }
                finally
                {
                    // Releaseslock on the critical section of memory.
                    Monitor.Exit( syncObject );
                }
            }
        }

        /// <summary>
        /// Reset by start and set at the end of run, so a caller can wait on it for the transfer to
        /// finish.
        /// </summary>
        public ManualResetEvent mre = new ManualResetEvent( false );

        private readonly object syncObject = new object();

        private ulong downLoadSize;
        /// <summary>
        /// Bytes available in the source so far; the copy loop never copies past this value.
        /// </summary>
        public ulong DownLoadSize
        {
            get 
            {
                // Enter the critical section of memory using monitor.
                Monitor.Enter( syncObject );

                ulong size = downLoadSize;

                // Releases local on the critical section of memory.
                Monitor.Exit( syncObject );

                return size; 
            }
            set
            {
                // Enter the critical section of memory using monitor.
                Monitor.Enter( syncObject );

				downLoadSize = value;

                // Releases local on the critical section of memory.
                Monitor.Exit( syncObject );
            }
        }

        private Thread thread;
		
        /// <summary>
        /// Starts a worker only when none is running and returns true if one exists afterward.
        /// Because run clears thread when it ends, start can launch a new transfer later.
        /// </summary>
        public bool start()
        {
            if (this.thread == null)
            {
                this.mre.Reset();
                // Set before the thread starts, so Active reads true while the target path is
                // chosen and a stop requested meanwhile is not undone.
                this.running = true;
                this.thread = new System.Threading.Thread(new ThreadStart(this.run));
                this.thread.IsBackground = true;
                this.thread.Start();
            }
            return this.thread != null;
        }

		[DllImport("kernel32.dll", EntryPoint = "GetTempFileName")]
		private static extern uint GetTempFileName(string pathName, string prefix, uint unique, [Out] StringBuilder tempFileName);


        /// <summary>
        /// Chooses the target path, opens the file, copies arriving data in polling steps, then
        /// releases both streams.
        /// </summary>
        private void run()
        {
            this.TickCount = 0;

            uint err = 0;

            IntPtr stream;
        
            if (err == EDSDK.EDS_ERR_OK)
            {

                string folder = this.saveFolder;
                // A null, empty or missing folder falls back to the user's temp directory.
                if (string.IsNullOrEmpty( this.savePath))
                {
                    if (folder == string.Empty )
                    {
                        folder = Path.GetTempPath();
                    }
                    if( !Directory.Exists( folder ) )
                    {
                        folder = Path.GetTempPath();
                    }
                    StringBuilder tempPath = new StringBuilder(260);

                    // With unique 0, the call creates an empty, uniquely named file; a return of 0
                    // means failure.
                    uint ret = GetTempFileName(folder, "EU", 0, tempPath);
                    if (ret == 0)
                    {
                        err = EDSDK.EDS_ERR_FILE_CREATE_ERROR;
                    }
                    this.savePath = tempPath.ToString();
                }


                DriveInfo drive = null;  
                
                try
                {
                    drive = new DriveInfo(this.savePath);
                }
                catch 
                {
                    err = EDSDK.EDS_ERR_FILE_CREATE_ERROR;
                }

                // If no path could be made, or the drive lacks room for length bytes, any partial
                // file is deleted and the system temp file is used instead. err is reset there
                // without checking free space again.
                if (err != EDSDK.EDS_ERR_OK || (drive != null && (long)this.length > drive.AvailableFreeSpace))
                {
                    if (File.Exists( this.savePath ))
                    {
                        try
                        {
                            File.Delete(this.savePath);
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        this.savePath = Path.GetTempFileName();
                        err = EDSDK.EDS_ERR_OK;
                    }
                    catch
                    {
                        err = EDSDK.EDS_ERR_FILE_CREATE_ERROR;
                    }

                }
            }


            stream = IntPtr.Zero;
            // CreateAlways truncates the file, including the empty one made by GetTempFileName.
            err = EDSDK.EdsCreateFileStream(this.savePath, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream);

            ulong offset = 0;
            // Example: with length 1000, a first poll at DownLoadSize 300 copies 300 bytes, and a
            // later poll at 1000 copies the remaining 700, which ends the loop.
            while (running && offset < length)
            {
                Thread.Sleep(5);
                // A null sourceStream means the SourceStreamRef setter failed.
                if (err == EDSDK.EDS_ERR_OK && this.sourceStream == null)
                {
                    err = EDSDK.EDS_ERR_FILE_CREATE_ERROR;
                }
                if (err == EDSDK.EDS_ERR_OK)
                {

					// The bytes that have arrived but are not yet copied.
					ulong readLength = (uint)(this.DownLoadSize - offset);

                    if (readLength > 0)
                    {
                        if (err == EDSDK.EDS_ERR_OK)
                        {
                            err = EDSDK.EdsCopyData(this.sourceStream.StreamRef, readLength, stream);
                        }

                        if (err == EDSDK.EDS_ERR_OK)
                        {
							offset += readLength;
                        }
                    }

                }

                // Any error clears running, so the loop ends at its next check.
                if (err != EDSDK.EDS_ERR_OK)
                {
                    running = false;
                }
            }

            EDSDK.EdsRelease(stream);


            EDSDK.EdsRelease(this.sourceStreamRef);

            // An empty SavePath tells the caller that the transfer failed.
            if (err != EDSDK.EDS_ERR_OK)
            {
                savePath = string.Empty;
            }

            mre.Set();
            running = false;
            thread = null;
        }
    }
}
