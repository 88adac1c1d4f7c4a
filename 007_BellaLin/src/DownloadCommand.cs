/*
 * Transfers one captured image from the camera to a file and reports start, progress, completion
 * and errors through the model. execute picks one of two paths. downloadWhole streams the whole
 * image straight to a temp file in 1 MiB chunks within a single call. downloadPartial fetches one
 * chunk per call into a memory stream handed to a DownloadSaveThread, whose SavePath becomes the
 * result, and returns false so the Processor re-queues the command until every stage is done.
 * Progress is kept in completeSize and saveStep, so one instance must serve every call for one
 * image.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
    class DownloadCommand : CameraCommand
    {
        /// <summary>
        /// Carries the camera's item reference in Object; every EDSDK call here works on that
        /// handle, and it is released when the transfer ends.
        /// </summary>
        private ObjectEventArgs e;
        /// <summary>
        /// Stream the image is downloaded into: a file stream in downloadWhole, a memory stream
        /// sized to the whole image in downloadPartial.
        /// </summary>
        private IntPtr tgtStream = IntPtr.Zero;
        private string savePath;
        /// <summary>
        /// Stage of downloadPartial after all bytes are in: 0 while fetching and finishing the
        /// transfer, 1 while waiting for the save thread to go inactive, 2 to release handles and
        /// report completion.
        /// </summary>
        private int saveStep;
        /// <summary>
        /// Optional report sink; when it is null the timing line is skipped.
        /// </summary>
        private EuReport timeMeasurement;
        /// <summary>
        /// Tick count taken on the first partial call, used only for the elapsed time written to
        /// timeMeasurement.
        /// </summary>
        private int debTime;
        /// <summary>
        /// Bytes received so far. It persists across execute calls, and a non-zero value keeps
        /// execute on the partial path even once capture closing begins.
        /// </summary>
        private uint completeSize;
        private DownloadSaveThread saveThread;

        /// <summary>
        /// With unique 0 this Win32 call creates an empty, uniquely named file in pathName with the
        /// given prefix and returns 0 on failure; the buffer holds MAX_PATH (260) characters.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern uint GetTempFileName(string pathName, string prefix, uint unique, [Out]StringBuilder tempFileName);

        public DownloadCommand(CameraModel model, ObjectEventArgs e): base(model)
        {
            this.e = e;
        }

        #region [Properties]
        public override CommandType CommandType
        {
            get { return CommandType.Download; }
        }
        #endregion

        /// <summary>
        /// RAPI models always download whole. Other models take the whole path only while capture
        /// is closing and no chunk has been fetched yet, so a started partial transfer continues
        /// chunk by chunk. Only the partial path can return false, which makes the Processor run
        /// this command again.
        /// </summary>
        public override bool execute()
        {
            bool rtn = true;
            if( model is CameraModelRAPI)
            {
                rtn = downloadWhole();
            }
            else
            if (model.CaptrueClosing && completeSize == 0)
            {
                rtn = downloadWhole();
            }
            else
            {
                rtn = downloadPartial();
            }

            return rtn;

        }
        /// <summary>
        /// Directory info of the image (name, size, group id), read on the first call and reused by
        /// later partial calls.
        /// </summary>
        EDSDK.EdsDirectoryItemInfo tgtDirItemInfo;
        /// <summary>
        /// Downloads the entire image in one call and always returns true, so a failure is reported
        /// through notifyError and LastError, never by a retry.
        /// </summary>
        private bool downloadWhole()
        {
            IntPtr tgtImage = e.Object;
            uint dwTgtReadableSize = 0;
            uint err = EDSDK.EDS_ERR_OK;

            tgtDirItemInfo = new EDSDK.EdsDirectoryItemInfo();
            err = EDSDK.EdsGetDirectoryItemInfo(tgtImage, out tgtDirItemInfo);
            if (err == EDSDK.EDS_ERR_OK)
            {
                model.notifyDownloadStart(new DownloadStartEventArgs(true));
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // Falls back to the system temp folder when no save folder is set or the folder
                // does not exist.
                string folder = model.SaveFolder;
                if (folder == string.Empty)
                {
                    folder = Path.GetTempPath();
                }

                if(!Directory.Exists(folder))
                {
                    folder = Path.GetTempPath();
                }

                StringBuilder tempFile = new StringBuilder(260);
                // A failure of the Win32 call or of building DriveInfo is recorded as error 35,
                // which the block below then tries to recover from.
                if( GetTempFileName(folder, "EU", 0, tempFile) == 0)
                {
                    err = 35;
                }

                savePath = tempFile.ToString();
                System.IO.DriveInfo info = null;
                try
                {
                    info = new System.IO.DriveInfo(savePath);
                }
                catch
                {
                    err = 35;
                }


                // && binds before ||, so the size test applies only when DriveInfo was built. On
                // either condition the created file is removed and a new temp file is made in the
                // system temp folder with err reset to OK; error 35 remains only if that fallback
                // throws too.
                if (err != EDSDK.EDS_ERR_OK || info != null && tgtDirItemInfo.Size > (ulong)((Int64)info.AvailableFreeSpace))
                {
                    if (File.Exists(savePath))
                    {
                        try
                        {
                            File.Delete(savePath);
                        }
                        catch
                        {
                        }
                    }
                    try
                    {
                        savePath = Path.GetTempFileName();
                        err = EDSDK.EDS_ERR_OK;
                    }
                    catch
                    {
                        err = 35;
                    }
                }
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // CreateAlways truncates the empty file that GetTempFileName already created.
                err = EDSDK.EdsCreateFileStream(savePath,
                                      EDSDK.EdsFileCreateDisposition.CreateAlways,
                                      EDSDK.EdsAccess.ReadWrite,
                                       out tgtStream);

            }
            while (completeSize < tgtDirItemInfo.Size && err == EDSDK.EDS_ERR_OK)
            {
                // Chunks are at most 1 MiB: a 2,500,000-byte image is read as 1,048,576, 1,048,576
                // and 402,848 bytes, reporting 41, 83 and 100 percent.
                if (tgtDirItemInfo.Size - completeSize > (1 * 1024 * 1024))
                {
                    dwTgtReadableSize = (1 * 1024 * 1024);
                }
                else
                {
                    dwTgtReadableSize = (uint)(tgtDirItemInfo.Size - completeSize);
                }


                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsDownload(tgtImage, dwTgtReadableSize,
                          tgtStream);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    completeSize += dwTgtReadableSize;
                    int per = (int)((double)completeSize / (double)tgtDirItemInfo.Size * 100);
                    model.notifyProgress(new ProgressEventArgs(per));
                }
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // The transfer is marked complete only if every chunk succeeded; both handles are
                // released afterwards whatever the outcome.
                err = EDSDK.EdsDownloadComplete(tgtImage);
            }
            if (tgtImage != IntPtr.Zero)
            {
                EDSDK.EdsRelease(tgtImage);
                tgtImage = IntPtr.Zero;
            }
            if (tgtStream != IntPtr.Zero)
            {
                EDSDK.EdsRelease(tgtStream);
                tgtStream = IntPtr.Zero;
            }

            // Capacity is updated with the image size even when the download failed.
            model.UpdateCapacity(tgtDirItemInfo.Size,false);

            if (err == EDSDK.EDS_ERR_OK)
            {
                model.notifyDownloadComplete(new DownloadEventArgs(savePath, tgtDirItemInfo, DownloadEventArgs.DownloadSource.Capture));
            }
            // A failed download leaves no partial file behind; a failing delete is ignored.
            if (err != EDSDK.EDS_ERR_OK && File.Exists(savePath))
            {
                try
                {
                    File.Delete(savePath);
                }
                catch
                {
                }
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                model.notifyError(new ErrorEventArgs(err));
            }
            LastError = err;

            return true;
        }
        int tickCount;
        /// <summary>
        /// Elapsed milliseconds since the last assignment; the setter ignores the assigned value
        /// and only records the current Environment.TickCount.
        /// </summary>
        private int TickCount
        {
            get
            {
                return Environment.TickCount - tickCount;
            }
            set
            {
                tickCount = Environment.TickCount;
            }
        }

        /// <summary>
        /// Group id of the last image that raised a quick preview. It is static, so all download
        /// commands share it, and it starts at uint.MaxValue so a first image with any other id
        /// differs.
        /// </summary>
        static uint groupID = uint.MaxValue;
        /// <summary>
        /// Performs one step of a chunked download per call and returns false until the last stage.
        /// The call that fetches the final chunk also finishes the transfer; at least two more
        /// calls follow, one that finds the save thread inactive and one that releases handles and
        /// reports completion. Any error ends the transfer and returns true.
        /// </summary>
        private bool downloadPartial()
        {

            IntPtr tgtImage = e.Object;
            uint dwTgtReadableSize = 0;
            uint err = EDSDK.EDS_ERR_OK;
            bool rtn = false;
            // Setup runs only on the first call, recognised by nothing received yet and no stage
            // advanced.
            if (completeSize == 0 && saveStep == 0)
            {
                TickCount = 0;
                debTime = Environment.TickCount;
                tgtDirItemInfo = new EDSDK.EdsDirectoryItemInfo();
                err = EDSDK.EdsGetDirectoryItemInfo(tgtImage, out tgtDirItemInfo);

                // When only JPEGs are wanted, a .CR3 or .CR2 item (extension compared
                // case-sensitively) that also passes the model's media, quality and save-to checks
                // is cancelled and released unread; returning true ends the command without any
                // notification.
                if (AppSettings.Default.OnlyTransferJpeg)
                {
                    string ext = Path.GetExtension(tgtDirItemInfo.szFileName);
                    if(ext == ".CR3" || ext == ".CR2")
                    if(model.IsMediaInCamera && (model.ImageQuality & 0xF0) != 0 && model.SaveTo == 3)
                    {
                        EDSDK.EdsDownloadCancel(tgtImage);
                        EDSDK.EdsRelease(tgtImage);
                        rtn = true;
                        return rtn;
                    }
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    model.notifyDownloadStart(new DownloadStartEventArgs(true));
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Sized to the whole image so every chunk appends to the same buffer the save
                    // thread was given.
                    err = EDSDK.EdsCreateMemoryStream(tgtDirItemInfo.Size, out tgtStream);
                }


                // The save thread receives the stream reference and the save folder and is started
                // before any bytes arrive; DownLoadSize is updated after each chunk.
                saveThread = new DownloadSaveThread();
                saveThread.SaveFolder = model.SaveFolder;
                saveThread.SourceStreamRef = tgtStream;
                saveThread.start();
            }

            if (err == EDSDK.EDS_ERR_OK && saveStep == 0)
            {
                // Chunks are 1,044,480 bytes (1 MiB minus 4096): a 2,500,000-byte image takes
                // three calls of 1,044,480, 1,044,480 and 411,040 bytes, reporting 41, 83 and 100
                // percent.
                if (tgtDirItemInfo.Size - completeSize > (1 * 1024 * 1024 - 4096))
                {
                    dwTgtReadableSize = (1 * 1024 * 1024 - 4096);
                }
                else
                {
                    dwTgtReadableSize = (uint)(tgtDirItemInfo.Size - completeSize);
                }
                if (dwTgtReadableSize > 0)
                {
                    err = EDSDK.EdsDownload(tgtImage, dwTgtReadableSize,
                          tgtStream);
                }
            }

            // In stages past 0 the read above is skipped, so 0 is added and the same percentage is
            // reported again.
            if (err == EDSDK.EDS_ERR_OK)
            {
                completeSize += dwTgtReadableSize;
                saveThread.DownLoadSize = completeSize;
                int per = (int)((double)completeSize / (double)tgtDirItemInfo.Size * 100);
                model.notifyProgress(new ProgressEventArgs(per));
            }

            // Once all bytes are in, saveStep advances at most one stage per call; each break
            // without rtn = true returns false and keeps the command queued.
            if (completeSize == tgtDirItemInfo.Size)
            {
                switch (saveStep)
                {
                    case 0:
                        {
                            // With auto-show on, an empty quick preview is raised first and the
                            // code waits up to 5 x 100 ms for AutoShow to turn off.
                            if( QuickPreview.AutoShow)
                            {
                                model.notifyQuickPreview(new ObjectEventArgs(IntPtr.Zero));
                                for(int waitCount = 0; QuickPreview.AutoShow && waitCount < 5; waitCount++)
                                {
                                    System.Threading.Thread.Sleep(100);
                                }
                            }

                            if (err == EDSDK.EDS_ERR_OK)
                            {
                                err = EDSDK.EdsDownloadComplete(tgtImage);
                            }
                            // Only the first finished image of a group raises a quick preview with
                            // the filled stream; later images with the same GroupID do not.
                            if (err == EDSDK.EDS_ERR_OK && groupID != tgtDirItemInfo.GroupID)
                            {
                                model.notifyQuickPreview(new ObjectEventArgs(tgtStream, ObjectItemEvent.Created));
                            }
                            groupID = tgtDirItemInfo.GroupID;
                            saveThread.DownLoadSize = tgtDirItemInfo.Size;
                            ++saveStep;
                        }
                        break;

                    case 1:
                        // Stays in this stage, returning false on each call, while the save thread
                        // is still active.
                        if (saveThread.Active)
                        {
                            break;
                        }
                        ++saveStep;
                        break;

                    case 2:
                        {
                            rtn = true;
                            // The file name comes from the save thread, and the stream is released
                            // only now, after the thread has gone inactive.
                            savePath = saveThread.SavePath;
                            if (tgtImage != IntPtr.Zero)
                            {
                                EDSDK.EdsRelease(tgtImage);
                                tgtImage = IntPtr.Zero;
                            }
                            if (tgtStream != IntPtr.Zero)
                            {
                                EDSDK.EdsRelease(tgtStream);
                                tgtStream = IntPtr.Zero;
                            }

                            model.UpdateCapacity(tgtDirItemInfo.Size,false);
                            if (err == EDSDK.EDS_ERR_OK)
                            {
                                model.notifyDownloadComplete(new DownloadEventArgs(savePath, tgtDirItemInfo, DownloadEventArgs.DownloadSource.Capture));
                            }
                            if( timeMeasurement != null)
                            {
                                // Bytes divided by milliseconds x 1000 gives decimal MB/s:
                                // 10,000,000 bytes in 2,000 ms logs 5.
                                int spandTime = Environment.TickCount - debTime;
                                timeMeasurement.WriteLine("Capture {0} download time {1} msec Spped {2}MB/s", tgtDirItemInfo.szFileName, spandTime, (float)completeSize/(spandTime * 1000));
                            }
                        }
                        break;
                }
            }

            // On failure the save thread is stopped and waited for before the stream is released
            // and its partial file is deleted.
            if (err != EDSDK.EDS_ERR_OK)
            {
                saveThread.Active = false;
                saveThread.mre.WaitOne();
                savePath = saveThread.SavePath;
                if (tgtImage != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(tgtImage);
                    tgtImage = IntPtr.Zero;
                }
                if (tgtStream != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(tgtStream);
                    tgtStream = IntPtr.Zero;
                }

                if (File.Exists(savePath))
                {
                    try
                    {
                        File.Delete(savePath);
                    }
                    catch
                    {
                    }
                }
            }

            if (err != EDSDK.EDS_ERR_OK)
            {
                model.notifyError(new ErrorEventArgs(err));
            }

            // A failed transfer returns true, so the Processor does not retry it.
            if (err != EDSDK.EDS_ERR_OK)
            {
                rtn = true;
            }
            LastError = err;

            return rtn;
        }

        /// <summary>
        /// Creates a uniquely named empty file and returns its path, using the application startup
        /// folder when no folder is given and the system temp folder when the folder is missing;
        /// returns null if the Win32 call fails.
        /// </summary>
        private string getTempFileName(string folder)
        {
            if(folder == String.Empty)
            {
                folder = System.Windows.Forms.Application.StartupPath;
            }

            if (!Directory.Exists(folder))
            {
                folder = Path.GetTempPath();
            }

            StringBuilder tempFile = new StringBuilder(260);
            if (GetTempFileName(folder, "EU", 0, tempFile) == 0)
            {
                return null;
            }
            return tempFile.ToString();
        }
    }
}
