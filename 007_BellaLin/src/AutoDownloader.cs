/*
 * Picks images on the connected camera's volumes by a numeric mode, checks that the save folder
 * has room, and opens a progress dialog that performs the download. A second class collects
 * print-marked paths so that downloaded files can be listed for a photobook step. AutoDownloader
 * uses the static tree in SelectedImageDownload, blocks until that tree is initialized, and in
 * mode 4 first requests catalog info for every folder. Catalog replies arrive through
 * CtgInfoChanged, which clears each folder from a pending list; when the list empties, ratings are
 * copied into the items and Run's polling loop continues. The static photoBook is set to null at
 * the start and end of Run, and is created only when a volume carries a photobook mark.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using EDSDKLib;
using CustomControl;

namespace BellaLin
{
    class AutoDownloader
    {
        /// <summary>
        /// Comes from the static SelectedImageDownload.theTree, so it is the same instance whenever
        /// that field was already set.
        /// </summary>
        private CameraObjectTreeController tree;
        private CameraController controller;
        /// <summary>
        /// Only set by the shutdown handler. That handler is subscribed only by the instance that
        /// creates the shared tree.
        /// </summary>
        private bool cameraShutdown;
        private bool ctgInfoReady;
        private bool ratingInfoReady;
        /// <summary>
        /// Catalog handle from EdsCreateCtgInfoRef. IntPtr.Zero means none was created.
        /// </summary>
        private IntPtr ctgInfoRef;
        /// <summary>
        /// Folder refs still waiting for a CtgInfoChanged reply. Null until prepareCtgInfo runs,
        /// and empty once every folder has replied.
        /// </summary>
        private List<IntPtr> ctgDownloadList;
        /// <summary>
        /// Static, so every instance shares it. Run sets it to null on entry and again on a
        /// completed run.
        /// </summary>
        public static PhotoBookCountroller photoBook;

        /// <summary>
        /// Builds and initializes the shared tree only on first use. The catalog event handlers are
        /// subscribed each time an instance is constructed.
        /// </summary>
        public AutoDownloader(CameraController ctrl)
        {
            controller = ctrl;

            if (SelectedImageDownload.theTree == null)
            {
                SelectedImageDownload.theTree = new CameraObjectTreeController();
                SelectedImageDownload.theTree.InitializeController(ctrl);
                controller.CameraModel.ShutDown += new EventHandler(cameraShutDownEventHandler);
            }
            tree = SelectedImageDownload.theTree;

            controller.CameraModel.CtgInfoChanged += new CtgInfoEventHandler(CtgInfoChanged);
            controller.CameraModel.CtgInfoCheckCompleted += new ObjectEventHandler(CtgInfoCheckCompleted);
            ctgInfoReady = false;
            ratingInfoReady = false;
            ctgInfoRef = IntPtr.Zero;
            cameraShutdown = false;
        }

        /// <summary>
        /// Creates the catalog handle, then registers and requests every folder of every volume.
        /// Returns false when the handle cannot be created, or when there are no folders; in the
        /// second case the handle stays allocated.
        /// </summary>
        private bool prepareCtgInfo()
        {
            // Preparing Reference to CtgInfo 
            if (EDSDK.EdsCreateCtgInfoRef(out ctgInfoRef) != EDSDK.EDS_ERR_OK)
            {
                ctgInfoRef = IntPtr.Zero;
                return false;
            }
            ctgDownloadList = new List<IntPtr>();
            foreach (CameraObjectTreeController.VolumeInfo v in tree.VolumeList)
            {
                foreach (ObjectItemInfo folderItem in v.Folders)
                {
                    Console.WriteLine("folderRef(startDownload): " + folderItem.ObjectRef.ToString());
                    // The folder is added before its request is sent, so a reply raised during
                    // downloadCtgInfo still finds it in the pending list.
                    ctgDownloadList.Add(folderItem.ObjectRef);
                    downloadCtgInfo(folderItem.ObjectRef, ctgInfoRef);
                }
            }
            // With no folders no reply can arrive, so Run must not wait.
            if (ctgDownloadList.Count == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs only after all folders replied. It reads each item's rating from the catalog
        /// handle, keyed by the item's object ref cast to Int32. Items whose read fails keep their
        /// previous rating. ratingInfoReady is set even when reads fail, which releases Run's wait.
        /// </summary>
        private void prepareRatingInfo()
        {
            if (!ctgInfoReady)
            {
                return;
            }
            List<ObjectItemInfo> list = new List<ObjectItemInfo>();
            foreach (CameraObjectTreeController.VolumeInfo v in tree.VolumeList)
            {
                foreach (ObjectItemInfo item in v.Items)
                {
                    if (item != null)
                    {
                        uint rating = 0;
                        if (EDSDK.EdsGetPropertyData(ctgInfoRef, 0x1000212, (Int32)item.ObjectRef, out rating) == EDSDK.EDS_ERR_OK)
                        {
                            item.RatingForAutoDownloader = (Int32)rating;
                        }
                    }
                }
            }
            ratingInfoReady = true;
        }
        /// <summary>
        /// Sends the request through the controller's action dispatch. It does nothing when either
        /// ref is zero.
        /// </summary>
        private void downloadCtgInfo(IntPtr objectItemRef, IntPtr ctgInfoRef)
        {
            if (objectItemRef != IntPtr.Zero && ctgInfoRef != IntPtr.Zero)
            {
                controller.actionPerformed("DownloadCtgInfo", new CtgInfoEventArgs(objectItemRef, ctgInfoRef));
            }
        }
        private void cameraShutDownEventHandler(object sender, EventArgs e)
        {
            cameraShutdown = true;
        }

        private void CtgInfoCheckCompleted(object sender, ObjectEventArgs e)
        {
        }
        /// <summary>
        /// Replies for folders not in the pending list are ignored. Example with folders A and B:
        /// the reply for A leaves one pending; the reply for B leaves zero, so readiness is set and
        /// ratings are read on this handler's thread.
        /// </summary>
        private void CtgInfoChanged(object sender, CtgInfoEventArgs e)
        {
            Console.WriteLine("folderRef(changed): " + e.DirItemRef.ToString());

            if (ctgDownloadList != null && ctgDownloadList.Contains(e.DirItemRef) == true)
            {
                ctgDownloadList.Remove(e.DirItemRef);
                Console.WriteLine("folderRef(completed): " + e.DirItemRef.ToString());
                
                if (ctgDownloadList.Count == 0)
                {
                    ctgInfoReady = true;
                    Console.WriteLine("ctgInfoReady --> true");
                    prepareRatingInfo();
                }
            }
        }
        /// <summary>
        /// Modes: 0 selects archive-flagged items, 1 selects all, 2 selects print-marked items, 3
        /// selects archive plus read-only items, 4 selects archive items with an enabled rating.
        /// Returns false only when nothing was selected. It returns true otherwise, including after
        /// a cancel or a camera shutdown.
        /// </summary>
        public bool Run(Int32 mode)
        {
            photoBook = null;

            // An accessible volume labelled "HDD:" in an initialized tree is removed, and a
            // directory rebuild is requested. The break is required because the list was modified
            // during the foreach.
            if (tree.InitFlag == true)
            {
                foreach (CameraObjectTreeController.VolumeInfo v in tree.VolumeList)
                {
                    if (v.Info.szVolumeLabel == "HDD:" && v.Info.Access != EDSDK.EdsAccess.Error)
                    {
                        tree.VolumeList.Remove(v);
                        tree.InitFlag = false;
                        controller.actionPerformed("directoryTree", new EventArgs());
                        break;
                    }
                }
            }
            // No timeout here: Run blocks until InitFlag is set true again.
            while (tree.InitFlag == false)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(200);
            tree.Sort();

            // Ratings are needed only in mode 4, so the catalog round trip happens only there.
            if (mode == 4)  
            {
                if(prepareCtgInfo())
                {
                    // This loop has no timeout. It waits until every folder has replied and the
                    // ratings have been read, or until the camera shuts down, which ends the run.
                    while (ctgDownloadList.Count > 0 || ratingInfoReady == false)
                    {
                        // On shutdown the catalog handle is released and Run returns without
                        // downloading.
                        if (cameraShutdown == true)
                        {
                            EDSDK.EdsRelease(ctgInfoRef);
                            ctgInfoRef = IntPtr.Zero;
                            return true;
                        }
                        Thread.Sleep(100);
                    }
                }
            }
            DownloadCheck downloadCheck = new DownloadCheck();

            Boolean doPhotoBook = false;
            List<ObjectItemInfo> downloadList = new List<ObjectItemInfo>();
            // One-based volume index matched against the card slot option. It is incremented on
            // both the skip paths and the normal path.
            Int32 i = 1;

            foreach (CameraObjectTreeController.VolumeInfo v in tree.VolumeList)
            {
                // Check whether to skip the card slot which has no image data.
                if (controller.CameraModel.IsDoubleMediaInCamera == true)
                {
                    // Option 1 keeps only the first volume and option 2 only the second. Any other
                    // value, or a single media card, keeps all volumes. Example with option 2: i=1
                    // is skipped and i=2 is processed.
                    if (AppSettings.Default.CardSlotOption == 1)    //first card slot only
                    {
                        if (i != 1)
                        {
                            i++;
                            continue;
                        }
                    }
                    else if (AppSettings.Default.CardSlotOption == 2)  //second card slot only
                    {
                        if (i != 2)
                        {
                            i++;
                            continue;
                        }
                    }
                }

                // Created at the first marked volume; later marked volumes append their marks to
                // the same instance.
                if (photoBook == null)
                {
                    if (v.IsPhotobookMark == true)
                    {
                        photoBook = new PhotoBookCountroller();
                    }
                }
                if (v.IsPhotobookMark == true)
                {
                    photoBook.SetDpofMark(v.SendMark, v.PhotobookDTM);
                }


                foreach (ObjectItemInfo item in v.Items)
                {
                    Boolean resultBool = false;

                    switch (mode)
                    {
                        case 0: //New image file
                            if ((item.Attribute & EDSDK.EdsFileAttribute.Archive) != 0)
                            {
                                resultBool = true;
                            }
                            break;
                        case 1: //All Media
                            resultBool = true;
                            break;
                        case 2: //Photobook(DPOF)
                            resultBool = item.IsPrintMark;
                            break;
                        case 3: //Protected File
                            if (((item.Attribute & EDSDK.EdsFileAttribute.Archive) != 0) && ((item.Attribute & EDSDK.EdsFileAttribute.ReadOnly) != 0))
                            {
                                resultBool = true;
                            }
                            break;
                        case 4: //Auto
                            if ((item.Attribute & EDSDK.EdsFileAttribute.Archive) != 0)
                            {
                                // A rating of 0, whether unrated or never read, matches no
                                // setting, so such items are never chosen in mode 4.
                                if ((AppSettings.Default.AutoDownloadRating1 == true && item.RatingForAutoDownloader == 1)
                                    || (AppSettings.Default.AutoDownloadRating2 == true && item.RatingForAutoDownloader == 2)
                                    || (AppSettings.Default.AutoDownloadRating3 == true && item.RatingForAutoDownloader == 3)
                                    || (AppSettings.Default.AutoDownloadRating4 == true && item.RatingForAutoDownloader == 4)
                                    || (AppSettings.Default.AutoDownloadRating5 == true && item.RatingForAutoDownloader == 5))
                                {
                                    resultBool = true;
                                }
                            }
                            break;
                    }
                    // Only in modes 0 and 1, and only when the mark date differs from the one
                    // saved by the previous photobook run. It searches the volume's send marks for
                    // the item or any of its children. Once a match sets doPhotoBook, later items
                    // skip the search.
                    if (photoBook != null && mode <= 1 && resultBool && !doPhotoBook && (photoBook.DTM != AppSettings.Default.PhotobookPrev))
                    {
                        foreach(string s in v.SendMark)
                        {
                            if (s == item.SourcePath)
                            {
                                doPhotoBook = true;
                                break;
                            }
                            if (item.Items != null)
                            {
                                foreach (ObjectItemInfo i2 in item.Items)
                                {
                                    if (s == i2.SourcePath)
                                    {
                                        doPhotoBook = true;
                                        break;
                                    }
                                }
                                if (doPhotoBook)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // An oversized file is dropped when isSave4GBfile returns false. The warning
                    // is flagged here and shown once after the loop.
                    if (downloadCheck.isCheckfileSize(downloadCheck.Maxsize, item.DirectoryInfo.Size))
                    {
                        if (!downloadCheck.isSave4GBfile())
                        {
                            downloadCheck.Show4GBMsg = true;
                            resultBool = false;
                        }
                    }

                    // Child items are queued right after their parent.
                    if (resultBool == true)
                    {
                        downloadList.Add(item);
                        if (item.Items != null)
                        {
                            foreach (ObjectItemInfo i2 in item.Items)
                            {
                                downloadList.Add(i2);
                            }
                        }
                    }
                }
                i++;
            }
            if(downloadCheck.Show4GBMsg == true)
            {
                downloadCheck.Show4GBfileDownLoadMsg();
            }

            // Returns before any dialog or space check when nothing was selected.
            if (downloadList.Count == 0)
            {
                return false;
            }

            if (doPhotoBook == true)
            {
                // Declining only clears photoBook, which skips the photobook step; the download
                // still proceeds.
                if (MessageBox.Show(StringTable.MSG_PHOTOBOOK_CONFIRM.Replace("\\n", "\n"), "EOS Utility", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    photoBook = null;
                }
                // Rechecked after the modal dialog, since the camera may shut down while it is
                // open.
                if (cameraShutdown == true)
                {
                    return true;
                }
            }

            // Sums parents and children, matching what downloadList holds.
            UInt64 totalSize = 0;
            UInt64 freeSize = 0;
            Boolean saveFolderEnabled = false;

            foreach (ObjectItemInfo item in downloadList)
            {
                totalSize += item.DirectoryInfo.Size;
            }
            // Repeats until free space exceeds the total. Example: total 5 GB with 5 GB free
            // fails, because the test is >=. A bad path or too little space shows a message and a
            // folder browser. Cancelling returns true with nothing downloaded. A chosen folder is
            // saved and checked again.
            while (saveFolderEnabled == false)
            {
                Boolean exceptionFlag = false;
                try
                {
                    DriveInfo driveInfo = new DriveInfo(AppSettings.Default.SaveFolder);
                    freeSize = Convert.ToUInt64(driveInfo.AvailableFreeSpace);
                }
                catch
                {
                    exceptionFlag = true;
                }
                if (exceptionFlag == true || (totalSize >= freeSize))
                {
                    if (exceptionFlag == true)
                    {
                        MessageBox.Show(StringTable.MSG_INVALID_SAVE_PATH.Replace("\\n", "\n"), "EOS Utility");
                    }
                    else
                    {
                        MessageBox.Show(StringTable.MSG_NOT_ENOUGH_DESTINATION.Replace("\\n", "\n"), "EOS Utility");
                    }

                    FolderBrowser folderBrowser = new FolderBrowser();
                    folderBrowser.SelectedPath = AppSettings.Default.SaveFolder;

                    if (folderBrowser.ShowDialog() != DialogResult.OK)
                    {
                        return true;
                    }
                    AppSettings.Default.SaveFolder = folderBrowser.SelectedPath;
                    AppSettings.Default.Save();
                }
                else
                {
                    saveFolderEnabled = true;
                }
            }

            // The dialog performs the download using the list and controller handed to it here.
            using (DownloadProgress downloadProgress = new DownloadProgress())
            {
                downloadProgress.DownloadList = downloadList;
                downloadProgress.CameraController = controller;
                downloadProgress.ItemListArgs = new ObjectItemInfoListArgs(downloadList, DownloadEventArgs.DownloadSource.Auto);
                downloadProgress.ShowDialog();
                downloadProgress.Dispose();
            }

            // Runs only when marks matched and the user agreed. Saving DTM makes the check in the
            // item loop skip the same marks on later runs.
            if (doPhotoBook == true && photoBook != null)
            {
                using (PhotoBookProgress downloadProgress = new PhotoBookProgress(photoBook.PhotoBookList))
                {
                    downloadProgress.ShowDialog();
                    downloadProgress.Dispose();

                    AppSettings.Default.PhotobookPrev = photoBook.DTM;
                    AppSettings.Default.Save();
                }
            }
            photoBook = null;

            if (ctgInfoRef != IntPtr.Zero)
            {
                EDSDK.EdsRelease(ctgInfoRef);
            }

            return true;
        }
    }

    /// <summary>
    /// Holds marked source paths together with their mark date. For each downloaded marked file it
    /// builds a line of the form "downloadPath|dtm|sourcePath".
    /// </summary>
    class PhotoBookCountroller
    {
        private struct dpofData
        {
            public string path;
            public string dtm;
        };
        List<string> photoBookList;
        List<dpofData> dpofDataList;

        public List<string> PhotoBookList
        {
            get { return photoBookList;}
        }
        /// <summary>
        /// Reads the first entry, so at least one mark must have been added first.
        /// </summary>
        public string DTM
        {
            get { return dpofDataList[0].dtm; }
        }

        public PhotoBookCountroller()
        {
            photoBookList = new List<string>();
            dpofDataList = new List<dpofData>();
        }
        /// <summary>
        /// Adds one entry per path, all sharing the same dtm. Duplicates are kept.
        /// </summary>
        public void SetDpofMark(List<string> dpofMark, string dtm)
        {
            foreach (string path in dpofMark)
            {
                dpofData dpof = new dpofData();
                dpof.path = path;
                dpof.dtm = dtm;
                dpofDataList.Add(dpof);
            }
        }
        /// <summary>
        /// Only the first entry whose path equals the item's source path is used; an unmarked item
        /// adds nothing.
        /// </summary>
        public void NotifyDownload(string downloadPath, ObjectItemInfo item)
        {
            foreach (dpofData dpof in dpofDataList)
            {
                if (dpof.path == item.SourcePath)
                {
                    photoBookList.Add(downloadPath + "|" + dpof.dtm + "|" + item.SourcePath);
                    break;
                }
            }
        }
    }
}
