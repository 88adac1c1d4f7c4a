/*
 * Carries a file name, its item information and a download source to event handlers, and handlers
 * can set Cancel to true. Both constructors set ItemInfo.DownloadPath to the same file name, so
 * FileName and ItemInfo.DownloadPath start out equal. Cancel begins as false.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    public class DownloadEventArgs : System.EventArgs
    {
        #region fields
        //ファイル名
        private string filename;
        private ObjectItemInfo itemInfo;
        /// <summary>
        /// Stays false unless a handler sets it; the constructors also reset it to false through
        /// the property.
        /// </summary>
        private bool cancel = false;
        private DownloadSource source;
        #endregion

        #region Enum
        public enum DownloadSource{ None, Capture, DirectTransfer, Auto, Normal,FolderWatcher, CaptureMovie }

        #endregion

        #region Constructor
        public DownloadEventArgs(string filename, EDSDK.EdsDirectoryItemInfo directoryItemInfo, DownloadSource src) : base()
        {
            this.Cancel = false;
            this.filename = filename;
            // The item is built with a zero handle, so only the directory entry data describes it.
            this.itemInfo = new ObjectItemInfo(new IntPtr(0), directoryItemInfo);
            this.itemInfo.DownloadPath = filename;
            this.source = src;
        }
        public DownloadEventArgs(string filename, ObjectItemInfo item, DownloadSource src) : base()
        {
            this.Cancel = false;
            this.filename = filename;
            this.itemInfo = item;
            // DownloadPath is written onto the passed item, so the item's earlier download path is
            // replaced by the file name.
            this.itemInfo.DownloadPath = filename;
            this.source = src;
        }

        #endregion

        #region propertiies
        public string FileName
        {
            get { return filename; }
        }
        public ObjectItemInfo ItemInfo
        {
            get { return this.itemInfo; }
        }
        public DownloadSource Source
        {
            get { return this.source; }
            set { this.source = value; }
        }
        public bool Cancel
        {
            get { return this.cancel; }
            set { this.cancel = value; }
        }
        #endregion
    }
}
