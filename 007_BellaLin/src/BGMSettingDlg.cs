/*
 * Manages a list of WAV files to be registered as background music on a camera's memory card
 * through EDSDK, shown beside the music already on the camera. On load it restores the saved local
 * list from AppSettings and walks the camera's music folder into musicHandleList. It then asks the
 * camera controller to fill a catalog reference; CtgInfoChanged reads each camera item's play
 * order and title from it, sorts and shows them, and links local rows to camera items by size and
 * title. Registering runs registThread in the background: it deletes unlinked camera files,
 * converts and uploads the rest in chunks with a progress dialog on the UI thread, then writes
 * play order and titles into a fresh catalog and sends it to the camera. Every list edit ends in
 * updateButton, which renumbers rows, recomputes capacity and enables buttons; SetCameraController
 * must run before the form loads, because loading reads the camera through it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using EDSDKLib;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text.RegularExpressions;

namespace BellaLin
{
    public class BGMSettingDlg : Form
    {
        #region members

        /// <summary>
        /// Set by SetCameraController; Load, initRequest and registration all use it without a null
        /// check except for the event subscriptions.
        /// </summary>
        private CameraController cameraController = null;

        /// <summary>
        /// Filled by EdsGetMusicInfo; its registFileNum caps how many rows the local list may hold.
        /// </summary>
        private EDSDK.DS_MusicInfo_DataSet musicInfo;
        /// <summary>
        /// Catalog of play order and title per camera item, replaced by requestCtg and read by
        /// CtgInfoChanged; registThread builds its own separate catalog.
        /// </summary>
        private IntPtr ctgInfoRef = IntPtr.Zero;
        /// <summary>
        /// Root of the camera's music folder, fetched once and retained so it stays usable for the
        /// dialog's lifetime.
        /// </summary>
        private IntPtr musicDirRef = IntPtr.Zero;
        /// <summary>
        /// Sub-item positions in each row; index 0 is the row's own text and holds the 1-based row
        /// number written by updateButton.
        /// </summary>
        private const int columnIndexIndex = 0;
        private const int columnIndexTitle = 1;
        private const int columnIndexSize = 2;
        private const int columnIndexFolder = 3;
        private const int columnIndexFile = 4;

        /// <summary>
        /// Property and command identifiers passed to the EDSDK and AFCLIB calls below; catalog
        /// properties are looked up per camera object handle.
        /// </summary>
        private const uint propIdVolumeInfo = 6;
        private const uint propIdMusicTitle = 0x01000221;
        private const uint propIdMusicPlayOrder = 0x01000222;
        private const uint commandSetMusicInfo = 0x1008;
        private const uint afcPropIdSamplingFreq = 0x8000;
        private const uint afcPropIdBitsPerSample = 0x8001;
        private const uint afcPropIdNumChannels = 0x8002;
        private const int musicObjectFormat = 0xB401;
        private const uint errOperationCancelled = 5;
        /// <summary>
        /// Titles longer than this are cut to this many characters in musicFileAdd.
        /// </summary>
        private const int maxTitleLength = 25;

        /// <summary>
        /// Empty when no sample folder is installed, which keeps buttonSample disabled.
        /// </summary>
        private string sampleFolderPath = string.Empty;

        /// <summary>
        /// Non-null while registThread runs; buttonRegist_Click refuses a second start and
        /// endRegist clears it.
        /// </summary>
        private Thread thread = null;
        /// <summary>
        /// Set by musicDataUpdate when the user cancels; the registThread loop stops on it and
        /// resets it when it starts.
        /// </summary>
        private bool registCancel = false;
        /// <summary>
        /// Camera-side items (folders and files) from the music folder, sorted by play order once
        /// CtgInfoChanged has run.
        /// </summary>
        private List<ObjectItemInfo> musicHandleList = new List<ObjectItemInfo>();
        /// <summary>
        /// Snapshots taken by buttonRegist_Click so the worker thread never reads the list view.
        /// </summary>
        private List<ObjectItemInfo> removeList = null;
        private List<BGMdata> registList = null;

        /// <summary>
        /// Created on the UI thread by showProgress and read by ProgressFunc and Inv; null when no
        /// upload is shown.
        /// </summary>
        private UploadProgress progressDlg = null;
        private int percent;
        /// <summary>
        /// Non-null while a preview plays; updateButton locks editing in that state.
        /// </summary>
        private SoundTools sound = null;

        /// <summary>
        /// Both in bytes and recomputed by calucRemain; registering and adding are allowed only
        /// while remainCapacity exceeds uploadCapacity.
        /// </summary>
        private ulong remainCapacity = 0;
        private ulong uploadCapacity = 0;
        /// <summary>
        /// Added once to the upload total whenever at least one row exists.
        /// </summary>
        private ulong uploadMargin = 1536000;

        #endregion

        #region constructor

        /// <summary>
		/// Constructor
		/// </summary>
		public BGMSettingDlg()
		{
			InitializeComponent();
		}

		#endregion

        #region public method

        /// <summary>
        /// カメラコントローラの設定
        /// Set camera controller
        /// </summary>
        /// <param name="cameraController">カメラコントローラ / camera controller class</param>
        /// <returns>成功 / true if succeeds</returns>
        public bool SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            if (musicDirRef == IntPtr.Zero)
            {
                // Fetches the music info and folder reference only when none is held yet, so
                // repeated calls do not retain the folder again.
                EDSDK.EdsGetMusicInfo(this.cameraController.CameraModel.Camera, Marshal.SizeOf(musicInfo), out musicInfo, out musicDirRef);
                EDSDK.EdsRetain(musicDirRef);
            }

            // Only volume 0 decides the result; a card that is not read-write gets the warning and
            // the method returns false.
            bool enabled = cameraController.CameraModel.VolumeInfo[0].Access == EDSDK.EdsAccess.ReadWrite;
            if (!enabled)
            {
                MessageBox.Show(null, StringTable.MSG_FIRM_NO_CARD.Replace("\\n", "\n"), "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return enabled;
        }

        #endregion

        #region private functions

        /// <summary>
        /// Formats a byte count with about three significant digits and a unit. Example: 5,000,000
        /// bytes becomes 4882 KB, rshift 10, whole part 4882 &gt;&gt; 10 = 4, fraction (4882 &amp;
        /// 1023) = 786, 786 * 1000 / 1024 = 767, text '4.767', cut to '4.76' with the MB unit.
        /// </summary>
        private string capacityString(long capacity)
        {
            int rshift = 0;

            // Converted to KB first, so rshift 0 means KB, 10 MB, 20 GB and 30 TB in the switch
            // below.
            capacity = capacity / 1024;

            if (capacity >> 30 != 0)
            {
                rshift = 30;
            }
            else if (capacity >> 20 != 0)
            {
                rshift = 20;
            }
            else if (capacity >> 10 != 0)
            {
                rshift = 10;
            }
            else if (capacity != 0)
            {
                rshift = 0;
            }

            string result = (capacity >> rshift).ToString();
            // The 10 bits just below the chosen unit, scaled to thousandths and left-padded to
            // three digits.
            long tmp = ((capacity >> (rshift - 10)) & 1023) * 1000 / 1024;
            result += "." + tmp.ToString().PadLeft(3, '0');

            // The text keeps four characters, or three when the dot would be the last one kept:
            // 150000 KB gives '146.484', whose dot sits at index 3, so the result is '146' with no
            // trailing dot.
            int l = 4;
            if (result.IndexOf('.') == l - 1)
            {
                l = l - 1;
            }
            result = result.Substring(0, l);

            string dispUnit = "";
            switch (rshift)
            {
                case 0:
                    dispUnit = StringTable.STR_KB;
                    break;
                case 10:
                    dispUnit = StringTable.STR_MB;
                    break;
                case 20:
                    dispUnit = StringTable.STR_GB;
                    break;
                case 30:
                    dispUnit = StringTable.STR_TB;
                    break;
            }
            return result + " " + dispUnit;
        }

        /// <summary>
        /// One local row, stored in ListViewItem.Tag. size is the predicted or converted upload
        /// size in bytes; item links the row to a camera file and stays null until CtgInfoChanged
        /// matches one; title is copied from the title column only when registering starts.
        /// </summary>
        private class BGMdata
        {
            public string   title;
            public string   pathname;
            public long     size;
            public ObjectItemInfo item;
        }

        private void BGMSettingDlg_Load(object sender, System.EventArgs e)
        {
            if (cameraController != null)
            {
                // Removed again in FormClosed with matching delegates, which .NET compares by
                // target and method.
                cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.CtgInfoChanged += new CtgInfoEventHandler(CtgInfoChanged);
                cameraController.CameraModel.DirectoryItemChange += new ObjectItemInfoListHandler(directoryItemChanged);
            }

            sampleFolderPath = MainMenu.GetInstallPath("SampleMusic");

            // Magenta pixels in the resource bitmaps become transparent before the images are
            // placed on the controls.
            Bitmap bmp = CameraSettingResource.BGM_ListUp_N;
            bmp.MakeTransparent(Color.Magenta);
            buttonUp.Image = bmp;

            bmp = CameraSettingResource.BGM_ListDown_N;
            bmp.MakeTransparent(Color.Magenta);
            buttonDown.Image = bmp;

            bmp = CameraSettingResource.BGM_ListCamera;
            bmp.MakeTransparent(Color.Magenta);
            pictureBox1.Image = bmp;

            listMusicView.Columns[columnIndexIndex].Text = string.Empty;
            listMusicView.Columns[columnIndexTitle].Text = StringTable.STR_TRACKNAME;
            listMusicView.Columns[columnIndexSize].Text = StringTable.STR_SIZE;
            listMusicView.Columns[columnIndexFolder].Text = StringTable.STR_FOLDER;
            listMusicView.Columns[columnIndexFile].Text = StringTable.STR_FILENAME;

            // 'non' marks settings never saved; FormClosed always writes the joined path list,
            // possibly empty, so the sample tracks are added automatically only on the first
            // opening.
            if (AppSettings.Default.MusicListPath != "non")
            {
                // Paths and titles are newline-separated and sizes comma-separated, all in list
                // order, so index i of each array describes the same row; files that no longer
                // exist are skipped.
                string[] musicFilenames = AppSettings.Default.MusicListPath.Split('\n');
                string[] musicNames = AppSettings.Default.MusicListTitle.Split('\n');
                string[] musicSizes = AppSettings.Default.MusicListSize.Split(',');

                for(int i=0; i<musicFilenames.Length; i++)
                {
                    if (File.Exists(musicFilenames[i]))
                    {
                        BGMdata info = new BGMdata();
                        ListViewItem item = new ListViewItem();
                        info.title = musicNames[i];
                        info.pathname = musicFilenames[i];
                        
                        // A missing, empty or zero stored size falls back to the file's length on
                        // disk.
                        if (i < musicSizes.Length && musicSizes[i].Length != 0)
                        {
                            info.size = long.Parse(musicSizes[i]);
                        }
                        if (info.size == 0)
                        {
                            FileInfo fileInfo = new FileInfo(info.pathname);
                            info.size = fileInfo.Length;
                        }

                        item.Tag = info;
                        item.SubItems.Add(info.title);
                        item.SubItems.Add(capacityString(info.size));
                        item.SubItems.Add(Path.GetDirectoryName(info.pathname));
                        item.SubItems.Add(Path.GetFileName(info.pathname));
                        listMusicView.Items.Add(item);
                    }
                }
            }

            // Reads the camera side after the local rows exist, so CtgInfoChanged can link them;
            // updateButton then numbers the rows and computes capacity.
            initRequest(this, EventArgs.Empty);
            updateButton();

            if (AppSettings.Default.MusicListPath == "non")
            {
                buttonSample.PerformClick();
            }
        }

        /// <summary>
        /// Adds bit 0x200 to the window class style of this form's window.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                param.ClassStyle = param.ClassStyle | 0x200;
                return param;
            }
        }

        /// <summary>
        /// Detaches from the camera model and saves the list in display order, taking titles from
        /// the title column, where edits made in the title dialog live, and sizes from BGMdata,
        /// which hold the converted length after an upload with conversion.
        /// </summary>
        private void BGMSettingDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.CtgInfoChanged -= new CtgInfoEventHandler(CtgInfoChanged);
                cameraController.CameraModel.DirectoryItemChange -= new ObjectItemInfoListHandler(directoryItemChanged);
            }

            string pathList = string.Empty;
            string titleList = string.Empty;
            string sizeList = string.Empty;
            for (int i = 0; i < listMusicView.Items.Count; i++)
            {
                BGMdata info = (BGMdata)listMusicView.Items[i].Tag;
                if (info != null)
                {
                    // A separator goes before every entry except the first, so an empty list saves
                    // three empty strings.
                    if (!string.IsNullOrEmpty(pathList))
                    {
                        pathList += "\n";
                        titleList += "\n";
                        sizeList += ",";
                    }
                    pathList += info.pathname;
                    titleList += listMusicView.Items[i].SubItems[columnIndexTitle].Text;
                    sizeList += info.size.ToString();
                }
            }

            AppSettings.Default.MusicListPath = pathList;
            AppSettings.Default.MusicListTitle = titleList;
            AppSettings.Default.MusicListSize = sizeList;

            AppSettings.Default.Save();
        }

        /// <summary>
        /// Rebuilds musicHandleList from scratch from the camera's music folder, then requests the
        /// catalog that supplies play order and titles.
        /// </summary>
        private void initRequest(object sender, EventArgs e)
        {
            musicHandleList.Clear();

            if (musicDirRef == IntPtr.Zero)
            {
                EDSDK.EdsGetMusicInfo(cameraController.CameraModel.Camera, Marshal.SizeOf(musicInfo), out musicInfo, out musicDirRef);
                EDSDK.EdsRetain(musicDirRef);
            }

            GetDirectoryTree(musicDirRef, musicHandleList);

            requestCtg(this, EventArgs.Empty);
        }

        /// <summary>
        /// Depth-first walk in which each child is appended before its own children, so a folder is
        /// followed by its contents; folders and files both go into the list. A failed child lookup
        /// skips only that child, and the value returned is the error of the last call made, not of
        /// the first failure. The attribute result is not checked before the item is built.
        /// </summary>
        private uint GetDirectoryTree( IntPtr objRef, List<ObjectItemInfo> list )
        {
            uint err = EDSDK.EDS_ERR_OK;
            int cnt = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(objRef, out cnt);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    for (int i=0; i<cnt; i++)
                    {
                        IntPtr sobjRef = IntPtr.Zero;
                        err = EDSDK.EdsGetChildAtIndex(objRef, i, out sobjRef);
                        if (err == EDSDK.EDS_ERR_OK)
                        {
                            EDSDK.EdsDirectoryItemInfo info;
                            err = EDSDK.EdsGetDirectoryItemInfo(sobjRef, out info);
                            if (err == EDSDK.EDS_ERR_OK)
                            {
                                EDSDK.EdsFileAttribute attr;
                                err = EDSDK.EdsGetAttribute(sobjRef, out attr);

                                ObjectItemInfo listInfo = new ObjectItemInfo(ObjectItemEvent.Created, sobjRef, info, attr, info.szFileName);

                                list.Add(listInfo);
                                if (listInfo != null && listInfo.DirectoryInfo.isFolder != 0)
                                {
                                    err = GetDirectoryTree(listInfo.ObjectRef, list);
                                }
                            }
                        }
                    }
                }
            }

            return err;
        }
        
        /// <summary>
        /// Swaps the catalog for a fresh empty one and passes it with the music folder to the
        /// controller action; CtgInfoChanged later reads ctgInfoRef. If creation fails the field is
        /// zero and no request is made.
        /// </summary>
        private void requestCtg(object sender, EventArgs e)
        {
            if (ctgInfoRef != IntPtr.Zero)
            {
                EDSDK.EdsRelease(ctgInfoRef);
            }

            uint err = EDSDK.EdsCreateCtgInfoRef(out ctgInfoRef);
            if (err != EDSDK.EDS_ERR_OK)
            {
                ctgInfoRef = IntPtr.Zero;
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                cameraController.actionPerformed("DownloadMusicCtgInfo",
                    new CtgInfoEventArgs(musicDirRef, ctgInfoRef));
            }
        }

        private void CtgInfoChanged(object sender, CtgInfoEventArgs e)
        {
            // Calls from other threads are re-posted so the list view and text box are touched
            // only on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CtgInfoEventHandler(CtgInfoChanged), new object[] { sender, e });
                return;
            }

            uint err;
            foreach (ObjectItemInfo item in musicHandleList)
            {
                uint incidental = 0;
                string downloadPath = string.Empty;

                // Lookups are keyed by the object handle cast to int; the title is read only after
                // the play order succeeded.
                err = EDSDK.EdsGetPropertyData(ctgInfoRef, propIdMusicPlayOrder, (int)item.ObjectRef, out incidental);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetPropertyData(ctgInfoRef, propIdMusicTitle, (int)item.ObjectRef, out downloadPath);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    item.Incidental = (int)incidental;
                    item.DownloadPath = downloadPath;
                }
                else
                {
                    // Unknown items get order 0 and the title '.', so they sort ahead of
                    // registered tracks, whose orders start at 1 in registThread.
                    item.Incidental = 0;
                    item.DownloadPath = ".";
                }
            }
            // List.Sort is not stable, so items with equal order, such as several with 0, may come
            // out in any relative order.
            musicHandleList.Sort(new Comparison<ObjectItemInfo>(OrderSorter));

            textBoxCameraList.Text = string.Empty;
            foreach (ObjectItemInfo item in musicHandleList)
            {
                // Each camera title goes on its own line of the read-only text box.
                textBoxCameraList.Text += item.DownloadPath + "\r\n";

                // A camera item no row links to is linked to the first unlinked row with the same
                // title and the same size, comparing BGMdata.size (predicted in musicFileAdd or
                // set by convertSize) with the camera file's size.
                int index = findItem(item);
                if (index < 0)
                {
                    for (int i = 0; i < listMusicView.Items.Count; i++)
                    {
                        BGMdata info = (BGMdata)listMusicView.Items[i].Tag;
                        if (info != null && info.item == null && info.size == (long)item.DirectoryInfo.Size && item.DownloadPath == info.title)
                        {
                            info.item = item;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the row whose BGMdata.item is this same ObjectItemInfo instance, by
        /// reference, or -1.
        /// </summary>
        private int findItem(ObjectItemInfo item)
        {
            int i = 0;

            for (i = 0; i < listMusicView.Items.Count; i++)
            {
                BGMdata info = (BGMdata)listMusicView.Items[i].Tag;
                if (info != null && info.item == item)
                {
                    break;
                }
            }
            if (i < listMusicView.Items.Count)
            {
                return i;
            }

            return -1;
        }

        /// <summary>
        /// Ascending by play order; the subtraction is the comparison result, so orders 3 and 1
        /// give 2 and put the second item first.
        /// </summary>
        private int OrderSorter(ObjectItemInfo x, ObjectItemInfo y)
        {
            return (int)x.Incidental - (int)y.Incidental;
        }

        /// <summary>
        /// Keeps musicHandleList in step with camera-side changes, ignoring volume entries. For
        /// folders, only a content change of the music folder triggers a new catalog request. For
        /// files other than '.MRK', compared case-sensitively, a creation adds the item unless one
        /// with the same handle is present, and a removal drops the matching entry; both request a
        /// new catalog.
        /// </summary>
        protected void directoryItemChanged(object sender, ObjectItemInfoListArgs e)
        {
            foreach (ObjectItemInfo info in e.ObjectList)
            {
                if (!info.IsVolume)
                {
                    if (info.DirectoryInfo.isFolder != 0)
                    {
                        switch (info.Event)
                        {
                            case ObjectItemEvent.Update:
                            case ObjectItemEvent.Created:
                            case ObjectItemEvent.Removed:
                            case ObjectItemEvent.InfoChanged:
                                break;
                            case ObjectItemEvent.ContentChanged:
                                if (musicDirRef == info.ObjectRef)
                                {
                                    requestCtg(this, EventArgs.Empty);
                                }
                                // Folder events outside the four passed over above are disposed
                                // here, after the optional catalog request.
                                info.Dispose();
                                break;
                            default:
                                info.Dispose();
                                break;
                        }
                    }
                    else
                    {
                        if (Path.GetExtension(info.SourcePath) != ".MRK")
                        {
                            switch (info.Event)
                            {
                                case ObjectItemEvent.Update:
                                case ObjectItemEvent.InfoChanged:
                                case ObjectItemEvent.ContentChanged:
                                    break;
                                case ObjectItemEvent.Created:
                                    // Duplicate check by handle: a known item ends the case
                                    // without adding or requesting.
                                    int no;
                                    for (no = 0; no < musicHandleList.Count; no++)
                                    {
                                        if (info.ObjectRef == musicHandleList[no].ObjectRef)
                                        {
                                            break;
                                        }
                                    }
                                    if (no < musicHandleList.Count)
                                    {
                                        break;
                                    }
                                    musicHandleList.Add(info);
                                    requestCtg(this, EventArgs.Empty);

                                    break;
                                case ObjectItemEvent.Removed:
                                    for (int i = 0; i < musicHandleList.Count; i++)
                                    {
                                        if (info.ObjectRef == musicHandleList[i].ObjectRef)
                                        {
                                            musicHandleList.RemoveAt(i);
                                            requestCtg(this, EventArgs.Empty);
                                            break;
                                        }
                                    }
                                    // The removed item is disposed whether or not a matching entry
                                    // was found.
                                    info.Dispose();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// When closing with OK, detaches the same three camera model handlers that FormClosed
        /// detaches.
        /// </summary>
        private void BGMSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                if (cameraController != null)
                {
                    cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                    cameraController.CameraModel.CtgInfoChanged -= new CtgInfoEventHandler(CtgInfoChanged);
                    cameraController.CameraModel.DirectoryItemChange -= new ObjectItemInfoListHandler(directoryItemChanged);
                }
            }
        }

        /// <summary>
        /// Acts only on the volume-info property, and only by re-posting the call to the UI thread;
        /// nothing further runs after that.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == propIdVolumeInfo)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
            }
        }

        private void buttonReference_Click(object sender, System.EventArgs e)
        {
            // Lets the user pick one WAV file and adds it with warnings on.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "WAV (*.wav)|*.wav";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                musicFileAdd(dialog.FileName, true);
            }
        }

        /// <summary>
        /// Validates a file and appends a row. Each early return (row limit, duplicate, too long,
        /// empty title) skips updateButton; only the end of the method reaches it. With warning
        /// set, a non-WAV file or a predicted size of zero or less shows the unsupported-type
        /// message.
        /// </summary>
        private void musicFileAdd(string fileName, bool warning)
        {
            bool success = false;

            if (Path.GetExtension(fileName).ToUpper() == ".WAV")
            {
                // The row limit returns silently, with no message even when warning is true.
                if (listMusicView.Items.Count >= musicInfo.registFileNum)
                {
                    return;
                }

                // Duplicates are found by exact full path string.
                for (int i = 0; i < listMusicView.Items.Count; i++)
                {
                    if (((BGMdata)listMusicView.Items[i].Tag).pathname == fileName)
                    {
                        string s = Path.GetFileName(fileName) + "\n" + StringTable.MSG_ALREADY_ADDED;
                        if (warning)
                        {
                            MessageBox.Show(this, s, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return;
                    }
                }

                SoundTools sound = new SoundTools();
                // Files for which SoundTools.GetTime returns 30 * 60 = 1800 or more are refused.
                if (sound.GetTime(fileName) >= 30 * 60)
                {
                    string s = Path.GetFileName(fileName) + "\n" + StringTable.MSG_MUSIC_LIMIT;
                    if (warning)
                    {
                        MessageBox.Show(this, s, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return;
                }

                string title = Path.GetFileNameWithoutExtension(fileName);
                bool invalidTitle = false;

                // Any character outside printable ASCII, space through '~', clears the title and
                // forces the title dialog; a plain ASCII name longer than 25 characters is cut to
                // 25 without asking.
                if (Regex.IsMatch(title, @"[^ -~]"))
                {
                    title = string.Empty;
                    invalidTitle = true;
                }
                if (title.Length > maxTitleLength)
                {
                    title = title.Substring(0, maxTitleLength);
                }

                if (invalidTitle || string.IsNullOrEmpty(title))
                {
                    MusicTitleEditDlg dialog = new MusicTitleEditDlg();
                    dialog.Filename = Path.GetFileNameWithoutExtension(fileName);
                    title = string.Empty;

                    // Cancelling the dialog leaves the title empty, so the file is not added.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        title = dialog.MusicTitle;
                    }
                }

                if (string.IsNullOrEmpty(title))
                {
                    return;
                }

                ListViewItem item = new ListViewItem();
                BGMdata info = new BGMdata();
                info.pathname = fileName;

                // The size is predicted for 48000 samples per second, 16 bits and 2 channels, the
                // same target musicDataConvert converts to; a result of 0 or less adds no row.
                int sampleRate = 48000;
                int bitRate = 16;
                int channel = 2;

                info.size = AFCLIB.PredictFileSize(fileName, sampleRate, bitRate, channel);

                if (info.size > 0)
                {
                    item.Tag = info;
                    item.SubItems.Add(title);
                    item.SubItems.Add(capacityString(info.size));
                    item.SubItems.Add(Path.GetDirectoryName(info.pathname));
                    item.SubItems.Add(Path.GetFileName(info.pathname));
                    listMusicView.Items.Add(item);
                    success = true;
                }
            }
            if (!success && warning)
            {
                MessageBox.Show(this, StringTable.MSG_NOT_SUPPORT_FILE_TYPE, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            updateButton();
        }

        /// <summary>
        /// Runs on the background thread started by buttonRegist_Click and reads only the
        /// removeList and registList snapshots. Camera files no row links to are deleted first,
        /// synchronously, before any upload starts.
        /// </summary>
        private void registThread()
        {
            registCancel = false;

            // 不要な音声データを削除
            foreach (ObjectItemInfo item in removeList)
            {
                cameraController.actionPerformedSync("deleteDirectoryItem", new ObjectEventArgs(item.ObjectRef));
            }

            int no = 1; // 再生順
            // A local catalog, separate from the ctgInfoRef field, so CtgInfoChanged keeps its own
            // until endRegist requests a fresh one.
            IntPtr ctgInfoRef = IntPtr.Zero;
            EDSDK.EdsCreateCtgInfoRef(out ctgInfoRef);

            int i = 0;
            for (; !registCancel && i < registList.Count; i++)
            {
                BGMdata info = registList[i];
                IntPtr objectRef = IntPtr.Zero;
                // A row already linked to a camera file is not uploaded again; only its order and
                // title are rewritten.
                if (info.item != null)
                {
                    objectRef = info.item.ObjectRef;
                }
                if (objectRef == IntPtr.Zero)
                {
                    string path = info.pathname;
                    if (!string.IsNullOrEmpty(path))
                    {
                        // A missing or unconvertible source shows a message and ends the loop with
                        // i still at that row.
                        if (!File.Exists(path))
                        {
                            MessageBox.Show(null, Path.GetFileName(path) + "\n" + StringTable.MSG_REGIST_ERR, "EOS Utility",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                            break;
                        }
                        string newPath = musicDataConvert(path);
                        if (string.IsNullOrEmpty(newPath))
                        {
                            MessageBox.Show(null, Path.GetFileName(path) + "\n" + StringTable.MSG_REGIST_ERR, "EOS Utility",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }

                        objectRef = musicDataUpdate(newPath, info.title);
                        // After a conversion the temporary file's real length replaces the row's
                        // predicted size on the UI thread, and the temporary file is deleted once
                        // uploaded.
                        if (newPath != path)
                        {
                            FileInfo fileInfo = new FileInfo(newPath);
                            convertSize(path, fileInfo.Length);
                            File.Delete(newPath);
                        }
                    }
                }
                if (objectRef != IntPtr.Zero)
                {
                    // Order goes in as a 4-byte int and the title with one extra byte for the
                    // terminator; no advances only for rows that reached the camera, so orders
                    // stay consecutive.
                    EDSDK.EdsSetPropertyData(ctgInfoRef, propIdMusicPlayOrder, (int)objectRef, 4, no);
                    string title = info.title;
                    EDSDK.EdsSetPropertyData(ctgInfoRef, propIdMusicTitle, (int)objectRef, title.Length + 1, title);
                    no++;
                }
                // A failed or cancelled upload returns a zero handle and ends the loop with i at
                // that row.
                if (objectRef == IntPtr.Zero)
                {
                    break;
                }
            }

            // Rows from the stop point on that are already on the camera still get the next
            // numbers. Example: A (on camera), B (new, upload cancelled), C (on camera) give A=1,
            // B skipped, C=2. When the stop came from registCancel after a finished upload, i has
            // already moved past that row.
            for (; i < registList.Count; i++)
            {
                if (registList[i].item == null) continue;

                IntPtr objectRef = registList[i].item.ObjectRef;
                if (objectRef != IntPtr.Zero)
                {
                    EDSDK.EdsSetPropertyData(ctgInfoRef, propIdMusicPlayOrder, (int)objectRef, 4, no);
                    string title = registList[i].title;
                    EDSDK.EdsSetPropertyData(ctgInfoRef, propIdMusicTitle, (int)objectRef, title.Length + 1, title);
                    no++;
                }
            }

            // CtgInfoを再転送
            EDSDK.EdsSendCommand(cameraController.CameraModel.Camera, commandSetMusicInfo, (int)ctgInfoRef);
            EDSDK.EdsRelease(ctgInfoRef);

            endRegist(this, EventArgs.Empty);
        }

        private delegate void convertSizeHandler(string path, long fileSize);
        /// <summary>
        /// Posted to the UI thread from registThread; sets the size of every row with this exact
        /// path, so capacity and saved sizes use the converted length.
        /// </summary>
        private void convertSize(string path, long fileSize)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new convertSizeHandler(convertSize), new object[] { path, fileSize });
                return;
            }

            BGMdata info;
            for (int i = 0; i < listMusicView.Items.Count; i++)
            {
                info = (BGMdata)listMusicView.Items[i].Tag;
                if (info != null && info.pathname == path)
                {
                    info.size = fileSize;
                }
            }
        }

        private void buttonRegist_Click(object sender, System.EventArgs e)
        {
            // After a confirmation whose default button is Cancel, snapshots the rows: removeList
            // holds camera files no row links to, registList takes each row's BGMdata with its
            // title copied from the title column. The form stays disabled until endRegist, so the
            // list cannot change while the worker runs.
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetBGMSetting);

            string s = StringTable.MSG_MUSIC_REGIST + "\n\n" + StringTable.MSG_CONFORM_COPYRIGHT;

            if (MessageBox.Show(this, s.Replace("\\n", "\n"), "EOS Utility",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                if (thread == null)
                {
                    removeList = GetRemoveItemList();

                    registList = new List<BGMdata>();
                    foreach (ListViewItem item in listMusicView.Items)
                    {
                        BGMdata info = (BGMdata)item.Tag;
                        info.title = item.SubItems[columnIndexTitle].Text;
                        registList.Add(info);
                    }
                    thread = new Thread(new ThreadStart(registThread));
                    thread.IsBackground = true;
                    this.Enabled = false;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Clears thread so another registration can start, requests a fresh catalog so
        /// CtgInfoChanged relinks rows to the new camera files, and re-enables the form.
        /// </summary>
        private void endRegist(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(endRegist), new object[] { sender, e });
                return;
            }

            thread = null;
            requestCtg(this, EventArgs.Empty);
            this.Enabled = true;
        }

        /// <summary>
        /// Collects every musicHandleList entry that no row's BGMdata.item refers to, by reference;
        /// a row removed by the user leaves its camera file unlinked, so it is deleted at the next
        /// registration.
        /// </summary>
        private List<ObjectItemInfo> GetRemoveItemList()
        {
            List<ObjectItemInfo> rlist = new List<ObjectItemInfo>();

            foreach (ObjectItemInfo item in musicHandleList)
            {
                int no;
                for(no=0; no<listMusicView.Items.Count; no++)
                {
                    BGMdata info = (BGMdata)listMusicView.Items[no].Tag;
                    if (info != null && info.item == item)
                    {
                        break;
                    }
                }
                if (no >= listMusicView.Items.Count)
                {
                    rlist.Add(item);
                }
            }
            return rlist;
        }

        /// <summary>
        /// Returns the path to upload: the input itself when sample rate, bits per sample and
        /// channels already equal 48000, 16 and 2; a temporary '.WAV' path holding converted audio
        /// when any one differs; or an empty string when opening or converting fails. The caller
        /// deletes the result when it differs from the input.
        /// </summary>
        private string musicDataConvert(string path)
        {
            AFCLIB afc = new AFCLIB();

            string out_path = path;

            if (afc.Create(path) != EDSDK.EDS_ERR_OK)
            {
                return string.Empty;
            }

            int sampleRate = 48000;
            int bitRate = 16;
            int channel = 2;

            int inData;

            // サンプルレート
            afc.GetProperty(afcPropIdSamplingFreq, 0, out inData);
            if (inData != sampleRate)
            {
                out_path = Path.GetTempFileName() + ".WAV";
            }

            // ビットレート
            afc.GetProperty(afcPropIdBitsPerSample, 0, out inData);
            if (inData != bitRate)
            {
                out_path = Path.GetTempFileName() + ".WAV";
            }

            // チャンネル数
            afc.GetProperty(afcPropIdNumChannels, 0, out inData);
            if (inData != channel)
            {
                out_path = Path.GetTempFileName() + ".WAV";
            }

            // A changed path means at least one property differed; all three targets are set
            // before converting.
            if (path != out_path)
            {
                // 変換頻度を指定
                afc.SetProperty(afcPropIdSamplingFreq, 0, sampleRate);

                // 量子化ビット数を指定
                afc.SetProperty(afcPropIdBitsPerSample, 0, bitRate);

                // 変換後ｃｈ数を指定
                afc.SetProperty(afcPropIdNumChannels, 0, channel);

                if (afc.Convert(out_path) != EDSDK.EDS_ERR_OK)
                {
                    return string.Empty;
                }
            }

            return out_path;
        }

        /// <summary>
        /// Creates a music object on the camera sized to the file and streams the file into it
        /// chunk by chunk, updating the progress dialog after each chunk. Returns the new handle,
        /// or IntPtr.Zero after an error or a cancel that left data unsent, in which case the
        /// object handle is released.
        /// </summary>
        private IntPtr musicDataUpdate(string path, string title)
        {
            showProgress(title, EventArgs.Empty);
            EDSDK.EdsDirectoryItemInfo info = new EDSDK.EdsDirectoryItemInfo();
            IntPtr musicRef;
            FileInfo fInfo = new FileInfo(path);

            info.format = EDSDK.EdsObjectFormat.Music;
            info.Size = (uint)fInfo.Length;

            uint err = EDSDK.EdsCreateDirectoryItemRef(
                cameraController.CameraModel.Camera,
                musicObjectFormat,
                (int)fInfo.Length,
                0, 
                out musicRef);

            ObjectItemInfo item = new ObjectItemInfo(musicRef, info);

            IntPtr musicStream = IntPtr.Zero;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsCreateFileStreamEx(Marshal.StringToHGlobalUni(path),
                    EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read, out musicStream);
            }

            ulong musicSize = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                EDSDK.EdsGetLength(musicStream, out musicSize);
            }

            ulong hugeBufferSize = 1044480;
            // Example: 2,500,000 bytes go as 1044480, 1044480 and 411040 bytes; progress uses the
            // position before each chunk, so 0, 41 and 83 percent.
            for (ulong pos = 0; pos < musicSize && err == EDSDK.EDS_ERR_OK; pos += hugeBufferSize)
            {
                ulong dataSize;

                if (musicSize - pos > hugeBufferSize)
                {
                    dataSize = hugeBufferSize;
                }
                else
                {
                    dataSize = (uint)(musicSize - pos);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsUpload(musicStream, (uint)dataSize, musicRef, null, IntPtr.Zero);
                }

                bool Cancel = false;
                // The dialog is asked for a cancel after every chunk, including the last.
                ProgressFunc((int)(pos * 100 / (double)musicSize), IntPtr.Zero, ref Cancel);

                // A cancel always sets registCancel so registThread stops after this file; when
                // data remains, the upload is aborted with the all-ones size and err marks this
                // file failed. A cancel after the last chunk keeps the finished upload.
                if (Cancel)
                {
                    registCancel = true;

                    if (pos + dataSize < musicSize)
                    {
                        EDSDK.EdsUpload(musicStream, 0xFFFFFFFF, musicRef, null, IntPtr.Zero); //Cancel
                        err = errOperationCancelled;
                    }
                }
            }
            // The progress dialog is closed on every path before the handles are released.
            disposeProgress(this, EventArgs.Empty);

            if (err != EDSDK.EDS_ERR_OK)
            {
                EDSDK.EdsRelease(musicRef);
                musicRef = IntPtr.Zero;
            }
            if (musicStream != IntPtr.Zero)
            {
                EDSDK.EdsRelease(musicStream);
            }

            return musicRef;
        }

        /// <summary>
        /// Acts only when called off the UI thread, as from registThread: asks the dialog for a
        /// cancel through outCancel, stores the percent in a field and posts Inv to show it. The
        /// null check matters because showProgress creates the dialog asynchronously, so early
        /// calls may find none. Returns EDS_ERR_OK in every case.
        /// </summary>
        private uint ProgressFunc(int inPercent, IntPtr inContext, ref bool outCancel)
        {
            if (this.InvokeRequired)
            {
                if (progressDlg != null)
                {
                    progressDlg.ProgressCallback(inPercent, inContext, ref outCancel);
                }
                percent = inPercent;
                this.BeginInvoke(new EventHandler(Inv), new object[] { this, EventArgs.Empty });
            }
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Shows the percent last stored by ProgressFunc; once disposeProgress has run the field is
        /// null and nothing is updated.
        /// </summary>
        private void Inv(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(Inv), new object[] { sender, e });
                return;
            }
            if (progressDlg != null)
            {
                progressDlg.Percent = percent;
            }
        }

        /// <summary>
        /// The title arrives as sender. ShowDialog runs a modal loop on the UI thread, and since
        /// the worker posted this with BeginInvoke it does not wait and keeps uploading.
        /// </summary>
        private void showProgress(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(showProgress), new object[] { sender, e });
                return;
            }

            progressDlg = new UploadProgress();
            progressDlg.MusicTitle = (string)sender;
            progressDlg.ShowDialog(this);
        }

        /// <summary>
        /// Disposing the dialog closes it and ends the ShowDialog started by showProgress; clearing
        /// the field stops ProgressFunc and Inv from using it.
        /// </summary>
        private void disposeProgress(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(disposeProgress), new object[] { sender, e });
                return;
            }
            if (progressDlg != null)
            {
                progressDlg.Dispose();
            }
            progressDlg = null;
        }

        /// <summary>
        /// Removes local rows only; a camera file linked to a removed row is deleted at the next
        /// registration through GetRemoveItemList. The selection stays at the same index, or moves
        /// up one when the last row went: with three rows, removing row 2 selects row 1. The
        /// earlier active control is refocused only if updateButton left it enabled.
        /// </summary>
        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            Control control = this.ActiveControl;

            // 選択位置取得
            int selNo = -1;
            if (listMusicView.SelectedIndices.Count > 0)
            {
                selNo = listMusicView.SelectedIndices[0];
            }

            // 削除実行
            foreach (ListViewItem item in listMusicView.SelectedItems)
            {
                listMusicView.Items.Remove(item);
            }

            // 次の選択位置計算
            if (selNo >= listMusicView.Items.Count)
            {
                selNo--;
            }
            if (selNo >= 0)
            {
                listMusicView.Items[selNo].Selected = true;
            }

            updateButton();

            if (control.Enabled)
            {
                control.Focus();
            }
        }

        /// <summary>
        /// Toggles preview playback; while sound is non-null, updateButton disables every editing
        /// button and shows the stop text, and timer1 watches for the end of the track.
        /// </summary>
        private void buttonPlay_Click(object sender, System.EventArgs e)
        {
            if (sound != null)
            {
                sound.Stop();
                sound = null;
                timer1.Stop();
            }
            else
            {
                foreach (ListViewItem item in listMusicView.SelectedItems)
                {
                    BGMdata info = (BGMdata)item.Tag;
                    if (!File.Exists(info.pathname))
                    {
                        MessageBox.Show(this, StringTable.MSG_MUSIC_NOT_FOUND, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                    }

                    sound = new SoundTools();
                    sound.Play(info.pathname);
                }
                timer1.Start();
            }
            updateButton();
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (sound != null)
            {
                double pos, len;
                sound.GetPosition(out pos, out len);
                // At the end of the track a simulated click on the play button stops playback and
                // restores the buttons.
                if (pos == len)
                {
                    buttonPlay.PerformClick();
                }
            }
        }

        private void listView1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Opens the title editor only when updateButton enabled it, that is with one selected
            // row and no playback.
            if (buttonTitle.Enabled)
            {
                buttonTitle_Click(sender, EventArgs.Empty);
            }
        }

        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Row dragging is allowed only while buttonRegist is enabled, which needs no playback
            // and enough capacity.
            if (buttonRegist.Enabled)
            {
                listMusicView.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            // Item
            if (buttonRegist.Enabled)
            {
                // A row drag is accepted as a move; a file drop becomes a copy if any dropped file
                // has a .wav extension in any case and buttonReference is enabled, so more rows
                // are still allowed.
                if (e.Data.GetDataPresent(typeof(ListViewItem)))
                {
                    e.Effect = DragDropEffects.Move;
                }

                // File
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                    foreach (string fileName in fileNames)
                    {
                        if (Path.GetExtension(fileName).ToUpper() == ".WAV" && buttonReference.Enabled)
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                    }
                }
            }
        }

        private void listView1_DragOver(object sender, DragEventArgs e)
        {
            // Selects the row under the pointer during a row drag, marking the drop target.
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                Point p = listMusicView.PointToClient(new Point(e.X, e.Y));
                ListViewItem item = listMusicView.GetItemAt(p.X, p.Y);
                if (item != null)
                {
                    item.Selected = true;
                }
            }
        }

        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            if (buttonRegist.Enabled)
            {
                if (e.Data.GetDataPresent(typeof(ListViewItem)))
                {
                    // Item
                    ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                    Point point = listMusicView.PointToClient(new Point(e.X, e.Y));
                    ListViewItem destItem = listMusicView.GetItemAt(point.X, point.Y);

                    // The target index is taken before the dragged row is removed, so dropping
                    // onto a row below places the row after it and onto a row above places it
                    // before. With four rows, row 0 dropped on row 2 ends at index 2 and row 3
                    // dropped on row 1 ends at index 1; empty space moves the row to the end.
                    int n = listMusicView.Items.IndexOf(destItem);
                    if (n == -1)
                    {
                        n = listMusicView.Items.Count - 1;
                    }

                    listMusicView.Items.Remove(item);
                    listMusicView.Items.Insert(n, item).Selected = true;
                }

                // File
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    Activate();
                    string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Only the first .wav file of a multi-file drop is added.
                    foreach (string fileName in fileNames)
                    {
                        if (Path.GetExtension(fileName).ToUpper() == ".WAV")
                        {
                            musicFileAdd(fileName, true);
                            break;
                        }
                    }
                }
                updateButton();
            }
        }

        private void listMusicView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // updateButton clears label1 and may write a red low-capacity warning; the selected
            // row's path then replaces it in black.
            updateButton();
            BGMdata info = (BGMdata)e.Item.Tag;
            label1.ForeColor = Color.Black;
            label1.Text = info.pathname;
        }

        /// <summary>
        /// remainCapacity is FreeSpaceInBytes times 1024 plus the size of every item in
        /// musicHandleList; uploadCapacity is the sum of row sizes plus uploadMargin when any row
        /// exists. A card that is not read-write sets remainCapacity to 0 and returns early,
        /// leaving uploadCapacity and the labels as they were, which makes updateButton disable
        /// registering and adding.
        /// </summary>
        private void calucRemain()
        {
            remainCapacity = cameraController.CameraModel.VolumeInfo[0].FreeSpaceInBytes * 1024;
            if (cameraController.CameraModel.VolumeInfo[0].Access != EDSDK.EdsAccess.ReadWrite)
            {
                remainCapacity = 0;
                return;
            }

            uploadCapacity = 0;
            foreach (ObjectItemInfo item in musicHandleList)
            {
                remainCapacity += item.DirectoryInfo.Size;
            }
            foreach (ListViewItem item in listMusicView.Items)
            {
                BGMdata info = (BGMdata)item.Tag;
                uploadCapacity += (ulong)info.size;
            }
            if (listMusicView.Items.Count > 0)
            {
                uploadCapacity += uploadMargin;
            }

            string tmpString = StringTable.STR_ESTIMATED_CAPA + " : " + capacityString((long)uploadCapacity) + "/" + capacityString((long)remainCapacity);
            label2.Text = tmpString;

            // Equal values already count as not enough.
            if (remainCapacity <= uploadCapacity)
            {
                label1.ForeColor = Color.Red;
                label1.Text = StringTable.MSG_NOT_ENOUGH_CAPA;
            }

            pictRemain.Invalidate();
        }

        private void pictRemain_Paint(object sender, PaintEventArgs e)
        {
            // Draws a gray bar with an aqua part proportional to uploadCapacity / remainCapacity,
            // at least 1 pixel wide, or an all-red bar when the upload does not fit. Example: 25
            // MB of 100 MB on a 200-pixel bar gives 50 aqua pixels.
            Rectangle rect = pictRemain.ClientRectangle;
            if (remainCapacity > uploadCapacity)
            {
                if (remainCapacity > 0)
                {
                    e.Graphics.FillRectangle(Brushes.Gray, rect);
                    rect.Width = (int)((float)uploadCapacity / remainCapacity * rect.Width);
                    if (rect.Width == 0)
                    {
                        rect.Width = 1;
                    }
                    e.Graphics.FillRectangle(Brushes.Aqua, rect);
                }
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.Red, rect);
            }
        }

        private void buttonTitle_Click(object sender, System.EventArgs e)
        {
            // Edits the selected row's title; the new title lives only in the title column until
            // registration or closing copies it out.
            foreach (ListViewItem item in listMusicView.SelectedItems)
            {
                MusicTitleEditDlg dialog = new MusicTitleEditDlg();
                dialog.Filename = item.SubItems[columnIndexTitle].Text;
                dialog.MusicTitle = item.SubItems[columnIndexTitle].Text;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    item.SubItems[columnIndexTitle].Text = dialog.MusicTitle;
                }
            }

            updateButton();
        }

        private void buttonUp_Click(object sender, System.EventArgs e)
        {
            // Moves the single selected row up one place and keeps it selected; the first row
            // cannot move up.
            Control control = this.ActiveControl;

            if (listMusicView.SelectedIndices.Count == 1)
            {
                int selNo = listMusicView.SelectedIndices[0];
                if (selNo > 0 && listMusicView.Items.Count >= 2)
                {
                    int srcNo = selNo;
                    int descNo = srcNo - 1;

                    ListViewItem item = listMusicView.Items[srcNo];
                    listMusicView.Items.Remove(item);
                    listMusicView.Items.Insert(descNo, item).Selected = true;
                }
            }

            updateButton();

            if (control.Enabled)
            {
                control.Focus();
            }
        }

        private void buttonDown_Click(object sender, System.EventArgs e)
        {
            // Moves the single selected row down one place; the last row cannot move down.
            Control control = this.ActiveControl;
            if (listMusicView.SelectedIndices.Count == 1)
            {
                int selNo = listMusicView.SelectedIndices[0];
                if (selNo < listMusicView.Items.Count-1 && listMusicView.Items.Count >= 2)
                {
                    int srcNo = selNo;
                    int descNo = srcNo + 1;

                    ListViewItem item = listMusicView.Items[srcNo];
                    listMusicView.Items.Remove(item);
                    listMusicView.Items.Insert(descNo, item);
                }
            }

            updateButton();

            if (control.Enabled)
            {
                control.Focus();
            }
        }

        /// <summary>
        /// Shared refresh after list or playback changes: numbers rows 1 to n in the first column,
        /// recomputes capacity, then enables buttons. Registering needs remaining space above the
        /// upload total; adding also needs fewer rows than musicInfo.registFileNum; move, title,
        /// remove and play need exactly one selected row. During playback every editing button is
        /// disabled and only play/stop stays usable.
        /// </summary>
        private void updateButton()
        {
            label1.Text = string.Empty;

            // NO 設定
            for (int i=0; i<listMusicView.Items.Count; i++)
            {
                listMusicView.Items[i].SubItems[columnIndexIndex].Text = (i+1).ToString();
            }

            calucRemain();

            if (sound == null)
            {
                buttonPlay.Text = StringTable.STR_PLAY;
                buttonRegist.Enabled = (remainCapacity > uploadCapacity);
                btnOK.Enabled = true;
                buttonReference.Enabled = (listMusicView.Items.Count < musicInfo.registFileNum && remainCapacity > uploadCapacity);

                int selNo = -1;
                if (listMusicView.SelectedIndices.Count == 1)
                {
                    selNo = listMusicView.SelectedIndices[0];
                }
                if (selNo == -1)
                {
                    buttonUp.Enabled = false;
                    buttonDown.Enabled = false;
                    buttonTitle.Enabled = false;
                    buttonRemove.Enabled = false;
                    buttonPlay.Enabled = false;
                }
                else
                {
                    bool multi = (listMusicView.Items.Count >= 2);
                    buttonUp.Enabled = (selNo > 0 && multi);
                    buttonDown.Enabled = (selNo < listMusicView.Items.Count - 1 && multi);
                    buttonTitle.Enabled = true;
                    buttonRemove.Enabled = true;
                    buttonPlay.Enabled = true;
                }

                buttonSample.Enabled = !string.IsNullOrEmpty(sampleFolderPath);
            }
            else
            {
                buttonPlay.Text = StringTable.STR_STOP;
                buttonUp.Enabled = false;
                buttonDown.Enabled = false;
                buttonTitle.Enabled = false;
                buttonRemove.Enabled = false;
                buttonRegist.Enabled = false;
                btnOK.Enabled = false;
                buttonReference.Enabled = false;
                buttonSample.Enabled = false;
            }
        }

        private void buttonSample_Click(object sender, EventArgs e)
        {
            // Adds every *.WAV in the installed sample folder with warnings off, so rejected files
            // are skipped silently; added turns true even for those, and the not-found message
            // appears only when the folder is missing or holds no matching file.
            bool added = false;
            if (Directory.Exists(sampleFolderPath))
            {
                foreach (string fileName in Directory.GetFiles(sampleFolderPath, "*.WAV"))
                {
                    musicFileAdd(fileName, false);
                    added = true;
                }
            }
            if (!added)
            {
                MessageBox.Show(this, StringTable.MSG_MUSIC_NOT_FOUND, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Generated Code

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer components, among them timer1.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button buttonReference;
		private System.Windows.Forms.ListView listMusicView;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonPlay;
		private System.Windows.Forms.Button buttonRegist;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shows the selected row's path or the red low-capacity warning.
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Capacity bar drawn by pictRemain_Paint.
		/// </summary>
		private System.Windows.Forms.PictureBox pictRemain;
		private System.Windows.Forms.Button buttonSample;
		private System.Windows.Forms.Button buttonTitle;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Estimated upload size against available space, written by calucRemain.
		/// </summary>
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		/// <summary>
		/// Camera-side titles in play order, filled by CtgInfoChanged.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxCameraList;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ColumnHeader columnHeader5;

        /// <summary>
        /// Designer-built layout: the list accepts drops, selects full rows and allows only one
        /// selected row, which the selection code relies on; btnOK carries DialogResult OK, so it
        /// closes the dialog although its click handler is empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BGMSettingDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.buttonReference = new System.Windows.Forms.Button();
            this.listMusicView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.buttonRegist = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSample = new System.Windows.Forms.Button();
            this.buttonTitle = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxCameraList = new System.Windows.Forms.TextBox();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.pictRemain = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictRemain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // buttonReference
            // 
            resources.ApplyResources(this.buttonReference, "buttonReference");
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.UseVisualStyleBackColor = true;
            this.buttonReference.Click += new System.EventHandler(this.buttonReference_Click);
            // 
            // listMusicView
            // 
            this.listMusicView.AllowDrop = true;
            this.listMusicView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listMusicView.FullRowSelect = true;
            this.listMusicView.HideSelection = false;
            resources.ApplyResources(this.listMusicView, "listMusicView");
            this.listMusicView.MultiSelect = false;
            this.listMusicView.Name = "listMusicView";
            this.listMusicView.UseCompatibleStateImageBehavior = false;
            this.listMusicView.View = System.Windows.Forms.View.Details;
            this.listMusicView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            this.listMusicView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listMusicView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listMusicView_ItemSelectionChanged);
            this.listMusicView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listMusicView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
            this.listMusicView.DragOver += new System.Windows.Forms.DragEventHandler(this.listView1_DragOver);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonPlay
            // 
            resources.ApplyResources(this.buttonPlay, "buttonPlay");
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonRegist
            // 
            resources.ApplyResources(this.buttonRegist, "buttonRegist");
            this.buttonRegist.Name = "buttonRegist";
            this.buttonRegist.UseVisualStyleBackColor = true;
            this.buttonRegist.Click += new System.EventHandler(this.buttonRegist_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonSample
            // 
            resources.ApplyResources(this.buttonSample, "buttonSample");
            this.buttonSample.Name = "buttonSample";
            this.buttonSample.UseVisualStyleBackColor = true;
            this.buttonSample.Click += new System.EventHandler(this.buttonSample_Click);
            // 
            // buttonTitle
            // 
            resources.ApplyResources(this.buttonTitle, "buttonTitle");
            this.buttonTitle.Name = "buttonTitle";
            this.buttonTitle.UseVisualStyleBackColor = true;
            this.buttonTitle.Click += new System.EventHandler(this.buttonTitle_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxCameraList
            // 
            resources.ApplyResources(this.textBoxCameraList, "textBoxCameraList");
            this.textBoxCameraList.Name = "textBoxCameraList";
            this.textBoxCameraList.ReadOnly = true;
            this.textBoxCameraList.TabStop = false;
            // 
            // buttonUp
            // 
            this.buttonUp.Image = global::BellaLin.CameraSettingResource.BGM_ListUp_N;
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Image = global::BellaLin.CameraSettingResource.BGM_ListDown_N;
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // pictRemain
            // 
            resources.ApplyResources(this.pictRemain, "pictRemain");
            this.pictRemain.Name = "pictRemain";
            this.pictRemain.TabStop = false;
            this.pictRemain.Paint += new System.Windows.Forms.PaintEventHandler(this.pictRemain_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BellaLin.CameraSettingResource.BGM_ListCamera;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // BGMSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.textBoxCameraList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonTitle);
            this.Controls.Add(this.buttonSample);
            this.Controls.Add(this.pictRemain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.buttonRegist);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.listMusicView);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BGMSettingDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.BGMSettingDlg_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BGMSettingDlg_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictRemain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
