using System;
using System.IO;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Downloads one camera file to SavePath, one slice per downloadPartial call, so the caller
    /// can check for a cancel between slices. A preview download goes through memory first and
    /// is offered to the quick preview before it is written out.
    /// </summary>
    public class DownloadSequence
    {
        /// <summary>Slice size of a partial download (as DownloadCommand takes it).</summary>
        private const uint SliceSize = 1 * 1024 * 1024 - 4096;

        private readonly CameraModel model;
        private readonly IntPtr item;
        private readonly string fileName;
        private IntPtr stream = IntPtr.Zero;
        private EDSDK.EdsDirectoryItemInfo info;
        private ulong completeSize;
        private bool started;

        public DownloadSequence(CameraModel model, ObjectEventArgs e)
        {
            this.model = model;
            this.item = e.Object;
            this.fileName = e.PathName;
        }

        /// <summary>Where the file goes; a new file in the model's save folder (or the temp folder) when not set.</summary>
        public string SavePath { get; set; }

        /// <summary>The file is offered to the quick preview once downloaded.</summary>
        public bool IsPreview { get; set; }

        /// <summary>The camera takes partial downloads, so the file comes in slices.</summary>
        public bool IsPartialEx { get; set; }

        public EDSDK.EdsProgressCallback ProgressCallback { get; set; }

        public uint LastError { get; private set; }

        /// <summary>A preview download is held in memory until it is complete.</summary>
        public bool IsMemoryStream
        {
            get { return IsPreview; }
        }

        /// <summary>Downloads the next slice; true once the file is complete or the download failed.</summary>
        public bool downloadPartial()
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (!started)
            {
                started = true;
                err = open();
            }
            if (err == EDSDK.EDS_ERR_OK && completeSize < info.Size)
            {
                ulong size = info.Size - completeSize;
                if (IsPartialEx && size > SliceSize)
                {
                    size = SliceSize;
                }
                err = EDSDK.EdsDownload(item, size, stream);
                completeSize += size;
            }
            if (err == EDSDK.EDS_ERR_OK && completeSize >= info.Size)
            {
                err = finish();
            }
            else if (err == EDSDK.EDS_ERR_OK)
            {
                return false;
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                CancelDL();
            }
            LastError = err;
            release();
            return true;
        }

        /// <summary>Stops the download and removes what was written of the file.</summary>
        public void CancelDL()
        {
            release();
            if (SavePath != null && File.Exists(SavePath))
            {
                try
                {
                    File.Delete(SavePath);
                }
                catch (IOException)
                {
                }
            }
        }

        private uint open()
        {
            uint err = EDSDK.EdsGetDirectoryItemInfo(item, out info);
            if (err != EDSDK.EDS_ERR_OK)
            {
                return err;
            }
            if (string.IsNullOrEmpty(SavePath))
            {
                string folder = model.SaveFolder;
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                {
                    folder = Path.GetTempPath();
                }
                SavePath = Path.Combine(folder, "EU" + Guid.NewGuid().ToString("N").Substring(0, 8) + Path.GetExtension(fileName ?? info.szFileName));
            }
            err = IsMemoryStream
                ? EDSDK.EdsCreateMemoryStream(info.Size, out stream)
                : EDSDK.EdsCreateFileStream(SavePath, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream);
            if (err == EDSDK.EDS_ERR_OK && ProgressCallback != null)
            {
                err = EDSDK.EdsSetProgressCallback(stream, ProgressCallback, EDSDK.EdsProgressOption.Periodically, IntPtr.Zero);
            }
            return err;
        }

        private uint finish()
        {
            uint err = EDSDK.EdsDownloadComplete(item);
            if (err == EDSDK.EDS_ERR_OK && IsMemoryStream)
            {
                model.notifyQuickPreview(new ObjectEventArgs(stream, ObjectItemEvent.Created));
                IntPtr data;
                ulong length;
                err = EDSDK.EdsGetPointer(stream, out data);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetLength(stream, out length);
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        byte[] bytes = new byte[length];
                        Marshal.Copy(data, bytes, 0, bytes.Length);
                        File.WriteAllBytes(SavePath, bytes);
                    }
                }
            }
            return err;
        }

        private void release()
        {
            if (stream != IntPtr.Zero)
            {
                EDSDK.EdsRelease(stream);
                stream = IntPtr.Zero;
            }
        }
    }
}
