/*
 * Keeps an in-memory tree of what a connected camera reports on its storage volumes, builds it
 * from batches of change events and tracks the print and transfer mark files found there.
 * InitializeController subscribes to the camera model's directory-change and download-complete
 * events and asks the controller for a directory tree. Each batch goes through
 * directoryItemChanged, which sorts volumes, folders, mark files and images into per-volume
 * VolumeInfo lists. Mark files are downloaded to a temp folder, and the shared requestedMarkFile
 * list of pending downloads decides when InitializeReturn fires. VolumeInfo groups related files
 * under one parent entry and applies parsed mark lists to its items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using EDSDKLib;
using static EDSDKLib.EDSDK;

namespace BellaLin
{
    /// <summary>
    /// Controller of memory data in camera. It also manages photobook and print marked data.
    /// </summary>
    public class CameraObjectTreeController
    {
        #region private member

        /// <summary>
        /// Root of the local download area, a fixed folder under the user's temp directory;
        /// CreateTempPath builds paths under it and GetVolumeFromTempPath strips it off again, so
        /// both depend on this exact prefix.
        /// </summary>
        static string tmproot = Path.GetTempPath() + "CEOSUTL\\DL";
        protected CameraController controller;
        protected List<VolumeInfo> volumeList;
        /// <summary>
        /// Temp paths of mark files whose download was requested but has not yet completed; when it
        /// is empty, initialization counts as finished.
        /// </summary>
        protected List<string> requestedMarkFile;
        /// <summary>
        /// Set once the first full load has been reported; after that every processed batch raises
        /// InitializeReturn again.
        /// </summary>
        protected bool initFlag;
        /// <summary>
        /// True only while directoryItemChanged is walking a batch, so callers can tell the lists
        /// are being changed.
        /// </summary>
        protected bool constructionFlag;

        #endregion

        /// <summary>
        /// Event when finish initialized or reload
        /// </summary>
        public event InitializeResultHandler InitializeReturn;

        /// <summary>
        /// Return the status if it is initialized.
        /// </summary>
        public bool InitFlag
        {
            get { return initFlag; }
            // The setter is public, so outside code can force or reset the initialized state,
            // which changes when directoryItemChanged and updateDownloadComplete raise
            // InitializeReturn.
            set { initFlag = value; }
        }

        /// <summary>
        /// Return the status if it is under the construction.
        /// </summary>
        public bool DuringConstruction
        {
            get { return constructionFlag; }
        }

        #region public method
        /// <summary>
        /// Volume list which saving the recognized items in camera Devices.
        /// </summary>
        public List<VolumeInfo> VolumeList
        {
            get { return volumeList; }
        }

        /// <summary>
        /// Sort items by the file number.
        /// </summary>
        public void Sort()
        {
            // Each volume sorts its top-level items by image number and its folders by name
            // prefix; child items grouped under a parent are not reordered.
            foreach (VolumeInfo volume in VolumeList)
            {
                volume.Items.Sort(NumberSorter);
                volume.Folders.Sort(FolderSorter);
            }
        }


        /// <summary>
        /// Comparison Function for comparing image files
        /// </summary>
        /// <param name="x">ObjectItemInfo</param>
        /// <param name="y">ObjectItemInfo</param>
        /// <returns></returns>
        private int NumberSorter(ObjectItemInfo x, ObjectItemInfo y)
        {
            // Plain subtraction is enough here because GetImageNumber stays well inside Int32
            // range; an entry whose number cannot be parsed gets -1 and so sorts ahead of every
            // parsed one.
            return GetImageNumber(x.SourcePath) - GetImageNumber(y.SourcePath);
        }

        /// <summary>
        /// Comparison Function for comparing folders
        /// </summary>
        /// <param name="x">ObjectItemInfo</param>
        /// <param name="y">ObjectItemInfo</param>
        /// <returns></returns>
        private int FolderSorter(ObjectItemInfo x, ObjectItemInfo y)
        {
            // Orders folders by the first three characters of their name only, so two folders
            // sharing that prefix compare as equal.
            return String.Compare(x.DirectoryInfo.szFileName.Substring(0, 3),
                y.DirectoryInfo.szFileName.Substring(0, 3));
        }

        /// <summary>
        /// Returns the name of the directory that holds the path, for example
        /// "A:/DCIM/100ABCDE/IMG_0001.JPG" gives "100ABCDE".
        /// </summary>
        public static string folderName(string path)
        {
            return Path.GetFileName(Path.GetDirectoryName(path));
        }

        /// <summary>
        /// Get image number of ObjectItemInfo by camera file name
        /// </summary>
        /// <param name="sourcePath">camera file name</param>
        /// <returns>image number</returns>
        public static Int32 GetImageNumber(string sourcePath)
        {
            // Folder and file numbers are packed into one sortable value, with the folder number
            // in the upper 16 bits and the file number in the lower ones.
            try
            {
                String folder = Path.GetFileName(Path.GetDirectoryName(sourcePath));
                String file = Path.GetFileName(sourcePath);
                Int32 foldernum;
                if (folder.StartsWith("REEL_"))
                {
                    // For a folder named like "REEL_0012" the folder number comes from characters
                    // 5-8 and the file number from characters 7-9 of the file name;
                    // "ABCDEFG123.MP4" gives (12 << 16) + 123 = 786555.
                    foldernum = (Int32.Parse(folder.Substring(5, 4)) << 16) + Int32.Parse(file.Substring(7, 3));
                }
                else
                {
                    // Otherwise the folder number is the first three characters and the file
                    // number is characters 4-7, so "100ABCDE/IMG_0001.JPG" gives (100 << 16) + 1 =
                    // 6553601.
                    foldernum = (Int32.Parse(folder.Substring(0, 3)) << 16) + Int32.Parse(file.Substring(4, 4));
                }
                return foldernum;
            }
            catch (Exception)
            {
                // Any name too short or not numeric at those positions ends up here and returns -1
                // instead of throwing.
                return -1;
            }
        }

        /// <summary>
        /// Trigger to the event when one changed the camera records.
        /// </summary>
        /// <param name="sender">referer</param>
        /// <param name="e">argument</param>
        protected void directoryItemChanged(Object sender, ObjectItemInfoListArgs e)
        {
            // Raised for the whole batch and cleared only at the end, so DuringConstruction reads
            // true while the lists are being changed.
            constructionFlag = true;

            foreach (ObjectItemInfo item in e.ObjectList)
            {
                string name = item.SourcePath;

                #region volume change
                // Volume entries are handled first and always skip the rest of the loop body, so a
                // volume is never treated as a folder or file.
                if (item.IsVolume)
                {
                    switch (item.Event)
                    {
                        // A newly reported volume whose label already exists reuses that
                        // VolumeInfo after clearing it; only an unknown label adds a new entry, so
                        // labels stay unique in volumeList.
                        case ObjectItemEvent.Created:
                            {
                                int i = 0;
                                for (i = 0; i < volumeList.Count; i++)
                                {
                                    if (volumeList[i].Info.szVolumeLabel == item.VolumeInfo.szVolumeLabel)
                                    {
                                        volumeList[i].Clear();
                                        break;
                                    }
                                }
                                // The loop reaches Count only when no label matched, because a
                                // match breaks out early.
                                if (i == volumeList.Count)
                                {
                                    volumeList.Add(new VolumeInfo(item.VolumeInfo));
                                }
                                break;
                            }
                        // Only the stored volume info is replaced; items, folders and marks stay
                        // as they are.
                        case ObjectItemEvent.VolumeInfoChanged:
                            {
                                foreach (VolumeInfo volume in volumeList)
                                {
                                    if (volume.Info.szVolumeLabel == item.VolumeInfo.szVolumeLabel)
                                    {
                                        volume.Info = item.VolumeInfo;
                                        break;
                                    }
                                }
                                item.Dispose();
                                break;
                            }
                        // Both events drop everything loaded for the matching volume and ask the
                        // controller for a fresh directory tree, which comes back as later
                        // batches.
                        case ObjectItemEvent.VolumeUpdate:
                        case ObjectItemEvent.VolumeAdded:
                            {
                                foreach (VolumeInfo volume in volumeList)
                                {
                                    if (volume.Info.szVolumeLabel == item.VolumeInfo.szVolumeLabel)
                                    {
                                        volume.Clear();
                                        controller.actionPerformed("directoryTree", new EventArgs());
                                        break;
                                    }
                                }
                                item.Dispose();
                                break;
                            }
                        // The removed volume is not found by label: the first volume whose
                        // MaxCapacity reads zero is cleared and a new directory tree is requested.
                        case ObjectItemEvent.VolumeRemoved:
                            {
                                foreach (VolumeInfo volume in volumeList)
                                {
                                    if ((ulong)volume.Info.MaxCapacity == 0)
                                    {
                                        volume.Clear();
                                        controller.actionPerformed("directoryTree", new EventArgs());
                                        break;
                                    }
                                }
                                item.Dispose();
                                break;
                            }
                        default:
                            {
                                item.Dispose();
                                break;
                            }
                    }
                    continue;
                }
                #endregion

                #region Folder Item
                // Folders are filed under the volume named by the prefix of their path, found by
                // FindVolumeInfo.
                if (item.DirectoryInfo.isFolder != 0)
                {
                    VolumeInfo volume = FindVolumeInfo(item);
                    switch (item.Event)
                    {
                        case ObjectItemEvent.Created:
                            {
                                if (volume == null)
                                {
                                    // With no known volume the folder is skipped and, unlike the
                                    // other cases here, not disposed.
                                    continue;
                                }
                                volume.AddFolder(item);
                                break;
                            }
                        case ObjectItemEvent.InfoChanged:
                            {
                                item.Dispose();
                                break;
                            }
                        case ObjectItemEvent.Removed:
                            {
                                if (volume != null)
                                {
                                    volume.RemoveFolder(item);
                                }
                                item.Dispose();
                                break;
                            }
                        // An updated folder has its own entry and every item under its path
                        // removed; for the top "DCIM" folder the whole volume is cleared, and a
                        // new directory tree is then requested to refill it.
                        case ObjectItemEvent.Update:
                            {
                                if (volume == null)
                                {
                                    continue;
                                }
                                volume.RemoveFolder(item);
                                if (item.DirectoryInfo.szFileName == "DCIM")
                                {
                                    volume.Clear();
                                }
                                controller.actionPerformed("directoryTree", new EventArgs());
                                item.Dispose();
                                break;
                            }
                        case ObjectItemEvent.ContentChanged:
                            {
                                item.Dispose();
                                break;
                            }
                        default:
                            {
                                item.Dispose();
                                break;
                            }
                    }
                }
                #endregion

                #region MRK File
                else if (Path.GetExtension(item.SourcePath) == ".MRK")
                {
                    // Every ".MRK" entry, whatever its event, is mapped to a temp path, added to
                    // the pending list and downloaded; updateDownloadComplete later parses it and
                    // removes it from the pending list.
                    item.DownloadPath = CreateTempPath(item.SourcePath);
                    requestedMarkFile.Add(item.DownloadPath);
                    ObjectEventArgs de = new ObjectEventArgs(item.ObjectRef, item.DownloadPath);
                    controller.actionPerformed("downloadObjectSimple", de);
                }
                #endregion

                #region Image File
                else
                {
                    switch (item.Event)
                    {
                        case ObjectItemEvent.Created:
                            {
                                // New files need a known volume; names starting with "MUSIC_" and
                                // ".XML" files are left out of the tree.
                                VolumeInfo volume = FindVolumeInfo(item);
                                if ((volume == null) ||
                                    (item.DirectoryInfo.szFileName.Substring(0, 6) == "MUSIC_") ||
                                    (Path.GetExtension(item.SourcePath) == ".XML"))
                                {
                                    continue;
                                }
                                volume.Add(item);
                                break;
                            }
                        case ObjectItemEvent.Removed:
                            {
                                // The removed file is looked up in every volume, since the event
                                // alone does not name its volume; RemoveItem also clears mark
                                // state when the removed object is a mark file.
                                foreach (VolumeInfo volume in volumeList)
                                {
                                    volume.RemoveItem(item);
                                }
                                item.Dispose();
                                break;
                            }
                        case ObjectItemEvent.InfoChanged:
                            {
                                // FindObjectItemInfo searches both top-level items and their
                                // grouped children, so info changes reach a file even when it is
                                // shown under another entry.
                                ObjectItemInfo target = FindObjectItemInfo(item.ObjectRef);
                                if (target != null)
                                {
                                    target.DirectoryInfo = item.DirectoryInfo;
                                    target.Attribute = item.Attribute;
                                }
                                item.Dispose();
                                break;
                            }
                        case ObjectItemEvent.Update:
                            {
                                // Only the stored entry's Event is updated to record the change;
                                // its directory info is not refreshed.
                                ObjectItemInfo target = FindObjectItemInfo(item.ObjectRef);
                                if (target != null)
                                {
                                    target.Event = item.Event;
                                }
                                item.Dispose();
                                break;
                            }
                        case ObjectItemEvent.ContentChanged:
                            {
                                ObjectItemInfo target = FindObjectItemInfo(item.ObjectRef);
                                if (target != null)
                                {
                                    target.Event = item.Event;
                                }
                                item.Dispose();
                                break;
                            }
                        default:
                            {
                                item.Dispose();
                                break;
                            }
                    }
                }
                #endregion
            }

            // Completion is reported now when no mark downloads are pending or the first load was
            // already reported; otherwise updateDownloadComplete reports it after the last mark
            // file arrives.
            if (requestedMarkFile.Count == 0 || initFlag == true)
            {
                if (initFlag == false)
                {
                    // On the first completion only, the number of top-level items on the camera's
                    // current storage is sent to analytics; labels are compared with colons
                    // removed, and no match leaves the count at 0.
                    int cnt = 0;
                    foreach (VolumeInfo v in volumeList)
                    {
                        if (controller.CameraModel.CurrentStorage.Replace(":", "") == v.Info.szVolumeLabel.Replace(":", ""))
                        {
                            cnt = v.Items.Count;
                        }
                    }
                    AnalyticsManager.Instance.SetData(AnalyticsManager.AnalyticsLabel.ImageNumCurrentMedia, cnt.ToString());
                }
                initFlag = true;
                if (InitializeReturn != null)
                {
                    InitializeReturn(this, EventArgs.Empty);
                }
            }


            // Cleared only when the whole batch is done, so handlers of InitializeReturn still see
            // DuringConstruction as true.
            constructionFlag = false;
        }

        #endregion

        #region print control
        /// <summary>
        /// Looks one level deep: top-level items and then their direct children, returning the
        /// first whose object reference matches, or null.
        /// </summary>
        private ObjectItemInfo FindObjectItemInfo(IntPtr objRef)
        {
            foreach (VolumeInfo volume in volumeList)
            {
                foreach (ObjectItemInfo item in volume.Items)
                {
                    if (item.ObjectRef == objRef)
                    {
                        return item;
                    }
                    if (item.Items != null)
                    {
                        foreach (ObjectItemInfo jitem in item.Items)
                        {
                            if (jitem.ObjectRef == objRef)
                            {
                                return jitem;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Remove memory data by passing param.
        /// </summary>
        /// <param name="item">camera data</param>
        public void RemoveObjectItem(ObjectItemInfo item)
        {
            // Sends a single removal through the same path as camera events, so the entry is
            // removed from the tree and disposed, and InitializeReturn may fire at the end of that
            // batch.
            item.Event = ObjectItemEvent.Removed;
            List<ObjectItemInfo> list = new List<ObjectItemInfo>();
            list.Add(item);
            directoryItemChanged(this, new ObjectItemInfoListArgs(list));
        }
        #endregion

        /// <summary>
        /// Handles every finished simple download; only mark files for a known volume are parsed.
        /// </summary>
        private void updateDownloadComplete(Object sender, DownloadEventArgs e)
        {
            VolumeInfo volume = GetVolumeFromTempPath(e.FileName);
            if (volume != null)
            {
                // A non-mark download for a known volume returns here and leaves the pending list
                // untouched.
                if (Path.GetExtension(e.FileName) != ".MRK") return;
                volume.LoadMarkfile(e);
            }
            // The finished path is taken off the pending list; it is compared with the exact
            // string that was stored when the download was requested.
            foreach (string item in requestedMarkFile)
            {
                if (e.FileName == item)
                {
                    requestedMarkFile.Remove(item);
                    break;
                }
            }
            // The last pending mark file finishes initialization; this also fires when a download
            // completes for a path that was never pending and the list is already empty.
            if (requestedMarkFile.Count == 0)
            {
                initFlag = true;
                if (InitializeReturn != null)
                {
                    InitializeReturn(this, EventArgs.Empty);
                }
            }
        }

        #region Help utility

        /// <summary>
        /// Get Volume info by passing the param.
        /// </summary>
        /// <param name="item">directory info</param>
        /// <returns></returns>
        private VolumeInfo FindVolumeInfo(ObjectItemInfo item)
        {
            // The volume key is the source path up to and including its first colon, for example
            // "A:/DCIM/..." gives "A:"; a path with no colon gives an empty key, and any exception
            // also yields null.
            try
            {
                string name = item.SourcePath;
                name = name.Remove(name.IndexOf(':') + 1);
                foreach (VolumeInfo volume in volumeList)
                {
                    if ((volume != null) && (name == volume.Info.szVolumeLabel))
                    {
                        return volume;
                    }
                }
            }
            catch(Exception)
            { }
            return null;
        }
        #endregion

        #region PC temp data


        /// <summary>
        /// Deletes the whole temp download tree; failures such as files still in use are swallowed.
        /// </summary>
        public static void RemoveTemp()
        {
            if (Directory.Exists(tmproot) == true)
            {
                try
                {
                    Directory.Delete(tmproot, true);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Drops colons and turns forward slashes into backslashes, so "A:/MISC/AUTPRINT.MRK"
        /// becomes the temp root plus "\A\MISC\AUTPRINT.MRK".
        /// </summary>
        public static string CreateTempPath(string name)
        {
            string src = name.Replace(":", "");
            return tmproot + "\\" + src.Replace('/', '\\');
        }

        /// <summary>
        /// Reverses CreateTempPath to get the volume label: the text after the temp root and its
        /// separator is cut after its first backslash and that backslash becomes a colon.
        /// </summary>
        private VolumeInfo GetVolumeFromTempPath(string tmpPath)
        {
            // For the path above this leaves "A\MISC\AUTPRINT.MRK", then "A\" and finally "A:",
            // which must equal a volume label for a match.
            string s = tmpPath.Substring(tmproot.Length + 1);

            s = s.Remove(s.IndexOf('\\') + 1);
            s = s.Replace("\\", ":");

            foreach (VolumeInfo volume in volumeList)
            {
                if (s == volume.Info.szVolumeLabel)
                {
                    return volume;
                }
            }
            return null;
        }
        #endregion

        #region Procedure
        /// <summary>
        /// Initialize the class. This class has to be initialized after initializing
        /// of <see cref="CameraController"/>
        /// </summary>
        /// <param name="ctrl">CameraController instance</param>
        public void InitializeController(CameraController ctrl)
        {
            // Fresh lists are created here, so this must run before any camera event reaches the
            // handlers, and calling it again drops the tree built so far.
            volumeList = new List<VolumeInfo>();
            requestedMarkFile = new List<string>();
            controller = ctrl;
            controller.CameraModel.DirectoryItemChange += directoryItemChanged;
            controller.CameraModel.DownloadCompleteSimple += updateDownloadComplete;
            // Requests the directory tree; its results come back through directoryItemChanged, so
            // the tree fills asynchronously after this returns.
            controller.actionPerformed("directoryTree", new EventArgs());
        }

        /// <summary>
        /// Termination process.
        /// </summary>
        public void TerminateController()
        {
            // Unsubscribes first so no batch can change the lists while their items are being
            // disposed.
            controller.CameraModel.DirectoryItemChange -= directoryItemChanged;
            controller.CameraModel.DownloadCompleteSimple -= updateDownloadComplete;

            // Disposes every top-level item and its grouped children; folders are not disposed
            // here and the lists keep their entries.
            foreach (VolumeInfo volume in volumeList)
            {
                foreach (ObjectItemInfo item in volume.Items)
                {
                    if (item != null)
                    {
                        if (item.Items != null)
                        {
                            foreach (ObjectItemInfo jitem in item.Items)
                            {
                                jitem.Dispose();
                            }
                        }
                        item.Dispose();
                    }
                }
            }
        }
        #endregion


        #region Volume information defintion
        /// <summary>
        /// Class for volume information
        /// </summary>
        public class VolumeInfo : IDisposable
        {
            /// <summary>
            /// Property id passed to the mark-file parser to read each listed image path.
            /// </summary>
            private const uint PrintTargetPropertyId = 0xB001;

            private EdsVolumeInfo info;
            /// <summary>
            /// Top-level entries; related files can be grouped under one of them through its Items
            /// list.
            /// </summary>
            private List<ObjectItemInfo> items;
            private List<ObjectItemInfo> folders;
            private List<string> printMark = new List<string>();
            private List<string> sendMark = new List<string>();
            /// <summary>
            /// Object reference of the loaded print mark file, kept so removing that file on the
            /// camera clears the print marks.
            /// </summary>
            private IntPtr printMarkRef = IntPtr.Zero;
            private IntPtr sendMarkRef = IntPtr.Zero;
            /// <summary>
            /// Set when the transfer mark file's creator line passes the checks in LoadMarkfile;
            /// while set, no item is flagged as send-marked.
            /// </summary>
            private bool isPhotobookMark;
            private string photobookDTM;

            #region public member

            /// <summary>
            /// Volume Info in camera which is unique with volume label
            /// </summary>
            public EdsVolumeInfo Info { get { return info; } set { info = value; } }

            /// <summary>
            /// Image file list in camera
            /// </summary>
            public List<ObjectItemInfo> Items { get { return items; } }

            /// <summary>
            /// Directory list in camera
            /// </summary>
            public List<ObjectItemInfo> Folders { get { return folders; } }

            /// <summary>
            /// Print mark list
            /// </summary>
            public List<string> PrintMark { get { return printMark; } set { printMark = value; } }

            /// <summary>
            /// Send mark list
            /// </summary>
            public List<string> SendMark { get { return sendMark; } set { sendMark = value; } }

            /// <summary>
            /// Flag whether the transfer mark was written for a photobook
            /// </summary>
            public bool IsPhotobookMark { get { return isPhotobookMark; } }

            /// <summary>
            /// Date-time of the transfer mark file
            /// </summary>
            public string PhotobookDTM { get { return photobookDTM; } }
            #endregion
            /// <summary>
            /// Starts with empty item and folder lists; the mark lists start empty from their field
            /// initializers.
            /// </summary>
            public VolumeInfo(EdsVolumeInfo inf)
            {
                info = inf;
                items = new List<ObjectItemInfo>();
                folders = new List<ObjectItemInfo>();
            }

            /// <summary>
            /// Only folders passing IsTargetFolder are kept, and a folder already listed with the
            /// same object reference is ignored, so each folder appears once.
            /// </summary>
            public void AddFolder(ObjectItemInfo item)
            {
                if (item.DirectoryInfo.isFolder != 0)
                {
                    if (!IsTargetFolder(item))
                    {
                        return;
                    }
                    int i = 0;
                    for (; i < folders.Count; i++)
                    {
                        if (folders[i].ObjectRef == item.ObjectRef)
                        {
                            return;
                        }
                    }
                    if (i == folders.Count)
                    {
                        folders.Add(item);
                    }
                }
            }

            /// <summary>
            /// A folder counts when its name is exactly eight characters long or starts with
            /// "REEL_".
            /// </summary>
            private bool IsTargetFolder(ObjectItemInfo item)
            {
                bool tf = false;
                if (Path.GetFileName(item.SourcePath).Length == 8)
                {
                    tf = true;
                }
                //Folder Name start with "REEL"
                else if (Path.GetFileName(item.SourcePath).StartsWith("REEL_"))
                {
                    // Enable show the image video folder which belong to this folder.
                    tf = true;
                }
                return tf;
            }

            /// <summary>
            /// Removal works by path prefix: every item whose source path starts with the folder's
            /// path is disposed and dropped, null entries are dropped too, and the folder entry
            /// itself is found by object reference.
            /// </summary>
            public void RemoveFolder(ObjectItemInfo item)
            {
                if (item.DirectoryInfo.isFolder != 0)
                {
                    // Walks backwards so RemoveAt does not shift entries that are still to be
                    // checked.
                    for (int i = items.Count - 1; i >= 0; i--)
                    {
                        if (items[i] == null)
                        {
                            items.RemoveAt(i);
                            continue;
                        }
                        // Compares only the folder path's length of characters, so
                        // "A:/DCIM/100ABCDE" also matches items in a sibling like
                        // "A:/DCIM/100ABCDEF".
                        if (String.Compare(item.SourcePath, 0, items[i].SourcePath, 0, item.SourcePath.Length) == 0)
                        {
                            items[i].Dispose();
                            items.RemoveAt(i);
                        }
                    }
                    for (int j = folders.Count - 1; j >= 0; j--)
                    {
                        if (folders[j].ObjectRef == item.ObjectRef)
                        {
                            folders[j].Dispose();
                            folders.RemoveAt(j);
                        }
                    }
                }
            }

            /// <summary>
            /// Treats CRW, CR2, CR3 and the two enum values just after CR3 as raw formats.
            /// </summary>
            private bool IsRAW(EdsObjectFormat form)
            {
                switch (form)
                {
                    case EdsObjectFormat.CRW:
                    case EdsObjectFormat.CR2:
                    case EdsObjectFormat.CR3:
                        {
                            return true;
                        }
                }
                if (form > EdsObjectFormat.CR3 && form <= EdsObjectFormat.CR3 + 2)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Adds a file to the top level unless it is already listed by object reference or can
            /// be grouped with an existing entry; the scan stops at the first entry that matches or
            /// groups.
            /// </summary>
            public void Add(ObjectItemInfo item)
            {
                int i = 0;
                for (i = 0; i < items.Count; i++)
                {
                    if (items[i] != null)
                    {
                        // A file already present breaks out with i below Count, so it is not added
                        // again.
                        if (item.ObjectRef == items[i].ObjectRef)
                        {
                            break;
                        }

                        // Files are grouped when they share a group id that is not 1 and whose low
                        // four bits are zero.
                        if (item.DirectoryInfo.GroupID != 1 &&
                            items[i].DirectoryInfo.GroupID == item.DirectoryInfo.GroupID &&
                            (item.DirectoryInfo.GroupID & 0xF) == 0)
                        {
                            ObjectItemInfo target, child;
                            // The existing entry stays the parent when it is raw, or when it is
                            // JPEG or HEIF and the new file is not raw; otherwise the new file
                            // takes its place as parent and the existing one becomes its child.
                            if (IsRAW(items[i].DirectoryInfo.format) ||
                                (items[i].DirectoryInfo.format == EdsObjectFormat.Jpeg && !IsRAW(item.DirectoryInfo.format)) ||
                                (items[i].DirectoryInfo.format == EdsObjectFormat.HEIF_CODE && !IsRAW(item.DirectoryInfo.format)))
                            {
                                target = items[i];
                                child = item;
                            }
                            else
                            {
                                target = item;
                                child = items[i];
                            }
                            if (target.Items == null)
                            {
                                target.Items = new List<ObjectItemInfo>();
                            }

                            // If the new file is already among the parent's children it replaces
                            // that slot; otherwise the chosen child is appended.
                            int j = 0;
                            for (j = 0; j < target.Items.Count; j++)
                            {
                                if (item.ObjectRef == target.Items[j].ObjectRef)
                                {
                                    target.Items[j] = item;
                                    break;
                                }
                            }
                            if (j == target.Items.Count)
                            {
                                target.Items.Add(child);
                            }
                            // Writes the chosen parent into the list position, which swaps in the
                            // new file when it became the parent.
                            items[i] = target;
                            break;
                        }

                        // Stream file
                        {
                            string fileName = Path.GetFileName(item.SourcePath);

                            // Stream grouping applies only to names of at least 36 characters,
                            // where getStreamNum can read a stream number.
                            if (fileName.Length >= 36)
                            {
                                int streamNum = getStreamNum(fileName);

                                // Stream numbers 2 and up are joined under the entry with stream
                                // number 1 whose name key from getCompareFileName is the same; a
                                // name that cannot be parsed gets 0 and is never joined.
                                if (streamNum != 1 && streamNum >= 2)
                                {
                                    string target = Path.GetFileName(items[i].SourcePath);

                                    if (getStreamNum(target) == 1 && (getCompareFileName(fileName) == getCompareFileName(Path.GetFileName(items[i].SourcePath)))) {
                                        // Combine
                                        ObjectItemInfo targetItem = items[i];
                                        ObjectItemInfo childItem = item;

                                        if (targetItem.Items == null)
                                        {
                                            targetItem.Items = new List<ObjectItemInfo>();
                                        }

                                        int j = 0;
                                        for (j = 0; j < targetItem.Items.Count; j++)
                                        {
                                            if (item.ObjectRef == targetItem.Items[j].ObjectRef)
                                            {
                                                targetItem.Items[j] = item;
                                                break;
                                            }
                                        }
                                        if (j == targetItem.Items.Count)
                                        {
                                            targetItem.Items.Add(childItem);
                                        }
                                        items[i] = targetItem;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reaching Count means no entry matched or grouped, so the file becomes a new
                // top-level entry.
                if (i == items.Count)
                {
                    // Not found in the list
                    items.Add(item);
                }
            }

            /// <summary>
            /// Reads the three characters at positions 33-35 as the stream number; names shorter
            /// than 36 characters or non-numeric text give 0.
            /// </summary>
            private int getStreamNum(string inName)
            {
                int streamNum = 0;

                // filename length is "XXX_YYYY.ZZZ" or "XXX_YYYY.ZZZ_PROXY.ddd" or "XXX_YYYY.ZZZ.ddd"
                // streamNum is "XXX_YYYY.ZZZ*.ddd"
                if(inName.Length >= 36)
                { 
                    string numbers = inName.Substring(33, 3);

                    try { 
                        streamNum = int.Parse(numbers);
                    }catch (Exception) { }
                }

                return streamNum;
            }

            /// <summary>
            /// Builds the key used to pair stream files: the first 32 characters, with "_PROXY"
            /// added when character 36 is an underscore, so proxy streams pair only with proxy
            /// streams.
            /// </summary>
            private string getCompareFileName(string inName)
            {
                string compName = "";

                // filename length is "XXX_YYYY.ZZZ" or "XXX_YYYY.ZZZ_PROXY.ddd" or "XXX_YYYY.ZZZ.ddd"
                if (inName.Length >= 36)
                {
                    string suffix = inName.Substring(32, 1);

                    // A dot at position 32 ends the key at 32 characters; otherwise the character
                    // at position 36 decides, and any other value gives an empty key.
                    if (suffix == ".")
                    {
                        // "XXX_YYYY.ZZZ"
                        compName = inName.Substring(0, 32);
                    }
                    else
                    {
                        suffix = inName.Substring(36, 1);

                        if (suffix == ".")
                        {
                            // "XXX_YYYY.ZZZ.ddd"
                            compName = inName.Substring(0, 32);
                        }
                        else if (suffix == "_")
                        {
                            // "XXX_YYYY.ZZZ_PROXY.ddd"
                            compName = inName.Substring(0, 32) + "_PROXY";
                        }
                    }
                }
                return compName;
            }

            /// <summary>
            /// Lookup order matters: top-level entries first, then grouped children, and only if
            /// neither matched are the mark-file references checked.
            /// </summary>
            public void RemoveItem(ObjectItemInfo item)
            {
                foreach (ObjectItemInfo remitem in items)
                {
                    if (remitem.ObjectRef == item.ObjectRef)
                    {
                        // When a removed parent has children, its last JPEG or HEIF child is
                        // promoted into its slot and takes the remaining children; with no such
                        // child the whole group is removed.
                        if (remitem.Items != null && remitem.Items.Count > 0)
                        {
                            int i = items.IndexOf(remitem);
                            ObjectItemInfo objOfJpeg = null;
                            List<ObjectItemInfo> SubExceptJpeg = new List<ObjectItemInfo>();
                            for (int j = 0; j < items[i].Items.Count; j++)
                            {
                                if (items[i].Items[j].DirectoryInfo.format == EdsObjectFormat.Jpeg ||
                                    items[i].Items[j].DirectoryInfo.format == EdsObjectFormat.HEIF_CODE)
                                {
                                    objOfJpeg = items[i].Items[j];
                                }
                                else
                                {
                                    SubExceptJpeg.Add(items[i].Items[j]);
                                }
                            }

                            if (objOfJpeg != null)
                            {
                                items[i] = objOfJpeg;
                                items[i].Items = SubExceptJpeg;
                            }
                            else
                            {
                                items.Remove(remitem);
                                remitem.Dispose();
                            }
                        }
                        else
                        {
                            items.Remove(remitem);
                            remitem.Dispose();
                        }
                        // Returning right away keeps the foreach from continuing over a list that
                        // was just changed.
                        return;
                    }
                }
                // A removed child is taken out of its parent's list and disposed, leaving the
                // parent in place.
                foreach (ObjectItemInfo targ in items)
                {
                    if (targ.Items != null)
                    {
                        foreach (ObjectItemInfo subtarg in targ.Items)
                        {
                            if (subtarg.ObjectRef == item.ObjectRef)
                            {
                                targ.Items.Remove(subtarg);
                                subtarg.Dispose();
                                return;
                            }
                        }
                    }
                }

                // print marked file deletion
                if (item.ObjectRef == printMarkRef)
                {
                    printMark = new List<string>();
                    printMarkRef = IntPtr.Zero;
                    foreach (ObjectItemInfo det in Items)
                    {
                        det.IsPrintMark = false;
                    }
                }

                // send marked file deletion
                if (item.ObjectRef == sendMarkRef)
                {
                    sendMark = new List<string>();
                    sendMarkRef = IntPtr.Zero;
                    foreach (ObjectItemInfo det in Items)
                    {
                        det.IsSendMark = false;
                    }
                    if (IsPhotobookMark == true)
                    {
                        isPhotobookMark = false;
                        photobookDTM = String.Empty;
                    }
                }
            }

            /// <summary>
            /// Disposes and drops every item and folder and empties both mark lists; the stored
            /// mark file references and photobook state are kept.
            /// </summary>
            public void Clear()
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if (items[i] != null)
                    {
                        items[i].Dispose();
                    }
                    items.RemoveAt(i);
                }
                for (int i = folders.Count - 1; i >= 0; i--)
                {
                    folders[i].Dispose();
                    folders.RemoveAt(i);
                }
                printMark.Clear();
                sendMark.Clear();
            }

            /// <summary>
            /// Only top-level items are disposed here; folders and grouped children are left alone.
            /// </summary>
            public void Dispose()
            {
                foreach (ObjectItemInfo item in items)
                {
                    item.Dispose();
                }
            }

            /// <summary>
            /// Parses a downloaded mark file into image paths, then applies them to this volume's
            /// items according to whether it is the print or the transfer mark file.
            /// </summary>
            public void LoadMarkfile(DownloadEventArgs e)
            {
                List<string> imgs = new List<string>();
                CustomFileParser par = new CustomFileParser();
                par.Create(e.FileName);
                int i = 0;
                string s;
                // Reads listed paths by index until the parser returns a nonzero code, so the list
                // ends at the first failed read.
                while (par.GetProperty(PrintTargetPropertyId, i, out s) == 0)
                {
                    int j = s.IndexOf("DCIM");
                    if (j >= 0)
                    {
                        // Paths containing "DCIM" are rebuilt from that point onward with this
                        // volume's label in front, so "X/DCIM/100ABCDE/IMG_0001.JPG" becomes label
                        // + "/DCIM/100ABCDE/IMG_0001.JPG" for matching with IsIncluded.
                        s = info.szVolumeLabel + "/" + s.Substring(j, s.Length - j);
                    }
                    imgs.Add(s);
                    i++;
                }
                // Only these two file names are applied; any other mark file is parsed and then
                // ignored.
                switch (Path.GetFileName(e.FileName))
                {
                    case "AUTPRINT.MRK":
                        {
                            // Stores the list and the file's object reference, then recomputes
                            // every item's print flag from scratch so stale marks are cleared.
                            printMark = imgs;
                            printMarkRef = e.ItemInfo.ObjectRef;

                            foreach (ObjectItemInfo item in Items)
                            {
                                // Cancel print mark image.
                                item.IsPrintMark = false;

                                foreach (string img in PrintMark)
                                {
                                    if (item.IsIncluded(img) == true)
                                    {
                                        // Mark print mark image.
                                        item.IsPrintMark = true;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    case "AUTXFER.MRK":
                        {

                            // The transfer file is read again as ASCII text to check its creator
                            // and date lines.
                            StreamReader sr = new StreamReader(e.FileName, Encoding.GetEncoding("us-ascii"));
                            string strCRT = "GEN CRT =";
                            string strDTM = "GEN DTM =";
                            int lenCRT = strCRT.Length;
                            // Reset before scanning so a file without a passing creator line is
                            // not treated as a photobook.
                            isPhotobookMark = false;
                            while (sr.Peek() > -1)
                            {
                                string line = sr.ReadLine();
                                // Lines no longer than the 9-character prefixes are skipped; the
                                // same length guard covers both prefix checks below.
                                if (lenCRT < line.Length)
                                {
                                    if (line.Substring(0, lenCRT).CompareTo(strCRT) == 0)
                                    {

                                        // Spaces are removed before splitting, so the quote and
                                        // hyphen positions refer to the compacted text.
                                        string creator = line.Substring(lenCRT).Replace(" ", "");
                                        // Takes five characters after the first quote of the
                                        // creator field as the maker name and the text after the
                                        // last hyphen as a version; a field too short does not match.
                                        int makerStart = creator.IndexOf('"') + 1;
                                        string manufacturer = creator.Substring(makerStart, Math.Min(5, creator.Length - makerStart));
                                        string firmVersion = creator.Substring(creator.LastIndexOf('-') + 1);

                                        // A failing check leaves the whole read loop, so later
                                        // lines, including any date line, are not read.
                                        if (manufacturer != "Canon")
                                            break;

                                        if (!firmVersion.StartsWith("99.", StringComparison.Ordinal))
                                            break;

                                        isPhotobookMark = true;
                                    }

                                    // Each date line found overwrites the stored date; once the
                                    // photobook flag is set the first date line found ends the
                                    // scan.
                                    if (line.Substring(0, strDTM.Length).CompareTo(strDTM) == 0)
                                    {
                                        photobookDTM = line.Substring(strDTM.Length).Replace(" ", "");
                                        if (isPhotobookMark)
                                            break;
                                    }
                                }
                            }
                            sr.Close();
                            // Marking for mark image or key photo image.
                            sendMark = imgs;
                            sendMarkRef = e.ItemInfo.ObjectRef;
                            foreach (ObjectItemInfo item in Items)
                            {
                                // Cancel send mark image.
                                item.IsSendMark = false;

                                if (isPhotobookMark == false)
                                {
                                    // no marking for photobook to distingush mark or key photo image.
                                    foreach (string img in SendMark)
                                    {
                                        if (item.IsIncluded(img) == true)
                                        {
                                            item.IsSendMark = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                }
                // The parser is disposed only on this normal path; the StreamReader above is
                // closed before item flags are updated.
                par.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// Delegate method for <see cref="InitializeReturn"/>
        /// </summary>
        /// <param name="sender">referer</param>
        /// <param name="e">argument</param>
        public delegate void InitializeResultHandler(object sender, EventArgs e);
    }
}
