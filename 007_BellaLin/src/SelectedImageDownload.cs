/*
 * Shows the items on a connected camera's card slots as a thumbnail grid or a sortable list, lets
 * the user check items, and downloads or deletes the checked ones. A static
 * CameraObjectTreeController holds the volumes, folders and items, and its InitializeReturn event
 * drives initialize. initialize moves the work onto the window thread, enables the slot tabs, and
 * then rebuilds the folder list or only refilters the items. Each item keeps its display state in
 * a ThumbnailData stored in ObjectItemInfo.Incidental; GetThumbnailData creates it on demand, and
 * downloadComplete fills it when the camera model reports a finished thumbnail file. activeList is
 * the filtered view of the selected volume's items, and both views index into it, so every filter,
 * sort or check change ends in ActiveListUpdate and controlUpdate. Download, delete and window
 * switches first ask the controller for a UI lock, and the lock's callback re-enters this window
 * through BeginInvoke before it does the work.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using EDSDKLib;
using static EDSDKLib.EDSDK;

using CustomControl;

namespace BellaLin
{
	public partial class SelectedImageDownload : Form
    {
        #region static methods

        /// <summary>
        /// Returns the last two '/'-separated levels of a folder path. For
        /// "CF:/DCIM/REEL_000/100ABCDE", index lands on the slash before "100ABCDE" and index1 on
        /// the slash before "REEL_000", so the result is "REEL_000/100ABCDE". With a single slash,
        /// as in "CF:/REEL_000", index1 comes back as -1 and the whole path is returned. setItems
        /// uses the result as a folder row label, and Filter later compares that label with
        /// ThumbnailData.folderName, so both methods must produce the same text for one folder.
        /// </summary>
        public static string ReelFolderName_ForFolderPath(string path)
        {
            int index;
            int index1 = 0;
            index = path.LastIndexOf("/");
            if ((index - 1) > 0)
            {
                index1 = path.LastIndexOf("/", index - 1);
            }

            return path.Substring(index1 + 1);
        }

        //FilePath REEL_000/100EOSR/REEL_000_1_FF-0001-1.CR3
        public static string ReelFolderName_ForFilePath(string path)
        {
            // Walks back over three slashes: index is the slash before the file name, index1 the
            // one before the parent folder, and index2 the one before the grandparent. The method
            // returns the text between index2 and index. For the sample path above, index is 16,
            // index1 is 8 and index2 ends as -1, so Substring(0, 16) gives "REEL_000/100EOSR". A
            // deeper path such as "CF:/DCIM/REEL_000/100ABCDE/X.CR3" gives "REEL_000/100ABCDE",
            // the same text ReelFolderName_ForFolderPath builds for that folder.
            int index;
            index = path.LastIndexOf("/");
            int index1 = 0;
            if ((index - 1) > 0)
                index1 = path.LastIndexOf("/", index - 1);

            int index2 = 0;
            if ((index1 - 1) > 0)
                index2 = path.LastIndexOf("/", index1 - 1);

            return path.Substring(index2 + 1, index - index2 - 1);
        }

        #endregion

        #region member variables

        /// <summary>
        /// Every camera request and every model event subscription goes through this controller.
        /// Several handlers test it for null before they use it.
        /// </summary>
        private CameraController controller;

        /// <summary>
        /// Static, so every instance of this window shares one tree. InitializeController creates
        /// it only while it is null, and thumbnailView1_Load asks the camera for a fresh directory
        /// tree only when the tree already existed.
        /// </summary>
        public static CameraObjectTreeController theTree;

        /// <summary>
        /// The selected volume's item list. setItems takes it by reference from VolumeInfo.Items,
        /// so sorting it here also reorders the tree's own list.
        /// </summary>
        private List<ObjectItemInfo> targetItemList = new List<ObjectItemInfo>();
        /// <summary>
        /// The items of targetItemList that pass the folder, date and selected-only filters. The
        /// thumbnail view and the list view both address items by position in this list, so its
        /// count is written into thumbnailView1.ItemCount after every rebuild.
        /// </summary>
        private List<ObjectItemInfo> activeList = new List<ObjectItemInfo>();
        /// <summary>
        /// True only while the modal progress dialog is open. While it is set, initialize drops
        /// tree events that arrive from other threads.
        /// </summary>
        private bool downloading;
        /// <summary>
        /// True only while the delete loop in doItemDelete runs. It has the same effect on
        /// initialize as downloading.
        /// </summary>
        private bool deleting;

        /// <summary>
        /// Supplies the warning text shown in antiAliasLabel1. The constructor builds it on the
        /// form's components container.
        /// </summary>
        private WarningMsgController warmingController;

        /// <summary>
        /// Set when a UI lock is requested and cleared when the lock callback runs. This stops a
        /// second click from queueing another lock request in the meantime.
        /// </summary>
        private bool stateUILock;
        /// <summary>
        /// Handle created in the Load handler and released in FormClosing. It stays IntPtr.Zero
        /// when creation fails, which turns DownloadCtgInfo into a no-op and leaves every rating at
        /// 0.
        /// </summary>
        private IntPtr ctgInfoRef;
        /// <summary>
        /// Decides whether files above a size limit are left out of a download and whether a notice
        /// about them is shown afterwards.
        /// </summary>
        private DownloadCheck DLCheck;

        /// <summary>
        /// The volume whose tab is checked and enabled. setItems and updateVolumeInfo set it.
        /// initialize compares its folder count with the folder list to decide whether the list
        /// must be rebuilt.
        /// </summary>
        private CameraObjectTreeController.VolumeInfo targetVolume;

        private ApplicationSettings appSetting;

        /// <summary>
        /// Set while a marshalled initialize call is waiting in the queue, so a burst of tree
        /// events from another thread queues only one call.
        /// </summary>
        private bool initBeginInvokeFlag;

        // The thread that makes the window. Mono runs Load (which hooks the tree) before it sets the
        // thread InvokeRequired compares with, so until Show returns InvokeRequired is false everywhere.
        private readonly System.Threading.Thread windowThread = System.Threading.Thread.CurrentThread;

        /// <summary>
        /// Union of all screen bounds. It is refreshed before each check that the window lies fully
        /// on screen.
        /// </summary>
        private System.Drawing.Rectangle rectAllWindow;

        /// <summary>
        /// Zero means the folder pane is open. Any other value is the splitter distance to restore
        /// when the collapsed pane is reopened.
        /// </summary>
        private int originalSplitterDistance;

        /// <summary>
        /// Chooses the caption drawn under each thumbnail: 0 none, 1 date and time, 2 exposure
        /// text, 3 size. The order matches the info menu items that controlUpdate checks.
        /// </summary>
        private int infoFlag = 0;
        #endregion

        #region events

        /// <summary>
        /// Raised only after a UI lock for the switch succeeded and the lock was released again.
        /// </summary>
        public event EventHandler ShowMainMenu;
        /// <summary>
        /// Raised in the same way as ShowMainMenu, from doShowCapture.
        /// </summary>
        public event EventHandler ShowCapture;

        #endregion

		#region methods

        /// <summary>
        /// Installs the thumbnail item factory, binds the thumbnail size to the saved setting, and
        /// swaps the slot tab images to match the volume labels the camera model reports. The label
        /// checks run in order, so a later match replaces images set by an earlier one. Both slot
        /// tabs start disabled until initialize finds a usable volume for them. The format button
        /// shows only when the model supports card formatting.
        /// </summary>
        public SelectedImageDownload(CameraController ctrl)
        {
            controller = ctrl;
			InitializeComponent();

			try
			{
				// Any exception from these three lines is swallowed. The view then keeps whatever
				// size was set before the failing line.
				this.thumbnailView1.createItem = new CustomControl.CreateThumbnailItem(CreateThumbnailItem);
				this.thumbnailView1.DataBindings.Add(new Binding("ThumbnailImageSize", Properties.Settings.Default, "ThumnailImageSize", true, DataSourceUpdateMode.OnPropertyChanged));
				this.thumbnailView1.ThumbnailImageSize = Properties.Settings.Default.ThumnailImageSize;
			}
			catch { }

            if (controller.CameraModel.VolumeLabelSlot2 == "CF2:")
            {
                // XHC1カードスロットの制御
                bitmapButtonSlot2.ImageDisabled = SelectedImageDownloadResource.EU_TAB_CF2_D;
                bitmapButtonSlot2.ImageFocused = SelectedImageDownloadResource.EU_TAB_CF2_R;
                bitmapButtonSlot2.ImageFocusedChecked = SelectedImageDownloadResource.EU_TAB_CF2_C;
                bitmapButtonSlot2.ImageFocusedUnChecked = SelectedImageDownloadResource.EU_TAB_CF2_R;
                bitmapButtonSlot2.ImageMouseOver = SelectedImageDownloadResource.EU_TAB_CF2_R;
                bitmapButtonSlot2.ImageMouseOverChecked = SelectedImageDownloadResource.EU_TAB_CF2_F;
                bitmapButtonSlot2.ImageMouseOverUnChecked = SelectedImageDownloadResource.EU_TAB_CF2_R;
                bitmapButtonSlot2.ImageNormal = SelectedImageDownloadResource.EU_TAB_CF2_N;
                bitmapButtonSlot2.ImageNormalChecked = SelectedImageDownloadResource.EU_TAB_CF2_F;
                bitmapButtonSlot2.ImageNormalUnChecked = SelectedImageDownloadResource.EU_TAB_CF2_N;
            }
            else if (controller.CameraModel.VolumeLabelSlot2 == "CFast:")
            {
                // XHC1-CFast カードスロットの制御
                bitmapButtonSlot2.ImageDisabled = SelectedImageDownloadResource.EU_TAB_CFAST2_D;
                bitmapButtonSlot2.ImageFocused = SelectedImageDownloadResource.EU_TAB_CFAST2_R;
                bitmapButtonSlot2.ImageFocusedChecked = SelectedImageDownloadResource.EU_TAB_CFAST2_C;
                bitmapButtonSlot2.ImageFocusedUnChecked = SelectedImageDownloadResource.EU_TAB_CFAST2_R;
                bitmapButtonSlot2.ImageMouseOver = SelectedImageDownloadResource.EU_TAB_CFAST2_R;
                bitmapButtonSlot2.ImageMouseOverChecked = SelectedImageDownloadResource.EU_TAB_CFAST2_F;
                bitmapButtonSlot2.ImageMouseOverUnChecked = SelectedImageDownloadResource.EU_TAB_CFAST2_R;
                bitmapButtonSlot2.ImageNormal = SelectedImageDownloadResource.EU_TAB_CFAST2_N;
                bitmapButtonSlot2.ImageNormalChecked = SelectedImageDownloadResource.EU_TAB_CFAST2_F;
                bitmapButtonSlot2.ImageNormalUnChecked = SelectedImageDownloadResource.EU_TAB_CFAST2_N;
            }

            if ((controller.CameraModel.VolumeLabelSlot1 == "CFe1:") || (controller.CameraModel.VolumeLabelSlot1 == "CFe:"))
            {
                // XQD カードスロットの制御
                bitmapButtonSlot1.ImageDisabled = SelectedImageDownloadResource.EU_TAB_CF_EX_1_D;
                bitmapButtonSlot1.ImageFocused = SelectedImageDownloadResource.EU_TAB_CF_EX_1_R;
                bitmapButtonSlot1.ImageFocusedChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_1_C;
                bitmapButtonSlot1.ImageFocusedUnChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_1_R;
                bitmapButtonSlot1.ImageMouseOver = SelectedImageDownloadResource.EU_TAB_CF_EX_1_R;
                bitmapButtonSlot1.ImageMouseOverChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_1_F;
                bitmapButtonSlot1.ImageMouseOverUnChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_1_R;
                bitmapButtonSlot1.ImageNormal = SelectedImageDownloadResource.EU_TAB_CF_EX_1_N;
                bitmapButtonSlot1.ImageNormalChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_1_F;
                bitmapButtonSlot1.ImageNormalUnChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_1_N;
            }

            // Runs after the CF2/CFast branch, so a "CFe2:" label on slot 2 ends with these
            // images.
            if (controller.CameraModel.VolumeLabelSlot2 == "CFe2:")
            {
                // XQDカードスロットの制御
                bitmapButtonSlot2.ImageDisabled = SelectedImageDownloadResource.EU_TAB_CF_EX_2_D;
                bitmapButtonSlot2.ImageFocused = SelectedImageDownloadResource.EU_TAB_CF_EX_2_R;
                bitmapButtonSlot2.ImageFocusedChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_2_C;
                bitmapButtonSlot2.ImageFocusedUnChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_2_R;
                bitmapButtonSlot2.ImageMouseOver = SelectedImageDownloadResource.EU_TAB_CF_EX_2_R;
                bitmapButtonSlot2.ImageMouseOverChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_2_F;
                bitmapButtonSlot2.ImageMouseOverUnChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_2_R;
                bitmapButtonSlot2.ImageNormal = SelectedImageDownloadResource.EU_TAB_CF_EX_2_N;
                bitmapButtonSlot2.ImageNormalChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_2_F;
                bitmapButtonSlot2.ImageNormalUnChecked = SelectedImageDownloadResource.EU_TAB_CF_EX_2_N;
            }

            if (controller.CameraModel.VolumeLabelSlot1 == "SD1:")
            {
                // XC10カードスロットの制御
                bitmapButtonSlot1.ImageDisabled = SelectedImageDownloadResource.EU_TAB_SD1_D;
                bitmapButtonSlot1.ImageFocused = SelectedImageDownloadResource.EU_TAB_SD1_R;
                bitmapButtonSlot1.ImageFocusedChecked = SelectedImageDownloadResource.EU_TAB_SD1_C;
                bitmapButtonSlot1.ImageFocusedUnChecked = SelectedImageDownloadResource.EU_TAB_SD1_R;
                bitmapButtonSlot1.ImageMouseOver = SelectedImageDownloadResource.EU_TAB_SD1_R;
                bitmapButtonSlot1.ImageMouseOverChecked = SelectedImageDownloadResource.EU_TAB_SD1_F;
                bitmapButtonSlot1.ImageMouseOverUnChecked = SelectedImageDownloadResource.EU_TAB_SD1_R;
                bitmapButtonSlot1.ImageNormal = SelectedImageDownloadResource.EU_TAB_SD1_N;
                bitmapButtonSlot1.ImageNormalChecked = SelectedImageDownloadResource.EU_TAB_SD1_F;
                bitmapButtonSlot1.ImageNormalUnChecked = SelectedImageDownloadResource.EU_TAB_SD1_N;
            }

            // Stays empty until the warning controller reports text through
            // waringTextEventHandler.
            antiAliasLabel1.Text = string.Empty;
            this.pictureBox3.Image = SelectedImageDownloadResource.Line2;
            this.pictureBox4.Image = SelectedImageDownloadResource.Handle_Bar_R;

            warmingController = new WarningMsgController(components);
            // menuItemEnableChanged copies each button's Enabled state to its menu item whenever
            // either state changes.
            bitmapButtonDL.EnabledChanged += new EventHandler(menuItemEnableChanged);
            bitmapButtonDelete.EnabledChanged += new EventHandler(menuItemEnableChanged);
            ctgInfoRef = IntPtr.Zero;
            bitmapButtonSlot1.Enabled = false;
            bitmapButtonSlot2.Enabled = false;

            // The format button only shows; controlUpdate later enables it once a slot tab is
            // checked.
            if (controller.CameraModel.IsSupportCardFormat)
                bitmapButtonFormat.Visible = true;
            else
                bitmapButtonFormat.Visible = false;

            // A single DownloadCheck serves every download started from this window.
            DLCheck = new DownloadCheck();
        }

        /// <summary>
        /// Reads both buttons on each call, so a change on either button updates both menu items.
        /// </summary>
        private void menuItemEnableChanged(object sender, EventArgs e)
        {
            this.MenuItemDownload.Enabled = bitmapButtonDL.Enabled;
            this.MenuItemImageDelete.Enabled = bitmapButtonDelete.Enabled;
        }

        #region public properties

        /// <summary>
        /// doDownload uses this dialog directly, so it must be assigned before a download starts.
        /// The settings button checks it for null.
        /// </summary>
        public ApplicationSettings AppSettingDlg
        {
            set
            {
                this.appSetting = value;
            }
        }

        /// <summary>
        /// True only while the download progress dialog is open.
        /// </summary>
        public bool IsDownloading
        {
            get
            {
                return downloading;
            }
        }

        #endregion

        #region private methods and event handlers

        /// <summary>
        /// Fills the folder list for vol and makes its items the current target. Row 0 is always
        /// "all folders", followed by one row per folder. It also sends a rating request for each
        /// folder, then shows every item of the volume unfiltered.
        /// </summary>
        private void setItems(CameraObjectTreeController.VolumeInfo vol)
        {
            euFolderListView.Items.Clear();
            // imageList1 entry 4 is used for the all-folders row and entry 0 for each folder row.
            int index = 4;
			bitmapButtonImageSelect.Enabled = true;
			bitmapButtonInvertSel.Enabled = true;
			bitmapButtonSelectedOnly.Enabled = true;

            // Only volumes whose label matches a slot label have a tab. The tab of vol is checked
            // and the other tab unchecked. targetVolume moves to vol only when vol's tab is
            // enabled.
            foreach (CameraObjectTreeController.VolumeInfo info in theTree.VolumeList)
            {
                BitmapToggleButton btn = null;
                if (info.Info.szVolumeLabel == controller.CameraModel.VolumeLabelSlot1)
                    btn = bitmapButtonSlot1;
                else if (info.Info.szVolumeLabel == controller.CameraModel.VolumeLabelSlot2)
                    btn = bitmapButtonSlot2;

                if (btn != null)
                {
                    if ((info == vol) && btn.Enabled)
                        targetVolume = vol;
                    btn.Checked = info.Info.szVolumeLabel == vol.Info.szVolumeLabel;
                }
            }
			// Because of this extra row the list always holds Folders.Count + 1 rows, and
			// initialize relies on that count.
			euFolderListView.Items.Add(new ListViewItem(StringTable.STR_DL_ALL_FOLDER, index));
			// Sorting happens in place on the volume's own list, in the current ascending or
			// descending order.
			targetItemList = vol.Items;
			targetItemList.Sort(NumberSorter);

			// Folders are ordered by their three-digit prefix only and ignore the descending
			// setting.
			vol.Folders.Sort(FolderSorter);

			foreach (ObjectItemInfo folder in vol.Folders)
			{
				string sdir;
				sdir = Path.GetFileName(folder.SourcePath);
				// For a folder whose own name starts with "REEL_", the label becomes the two-level
				// reel text instead.
				if (sdir.StartsWith("REEL_"))
				{
					sdir = ReelFolderName_ForFolderPath(folder.SourcePath);
				}

				euFolderListView.Items.Add(new ListViewItem(sdir, 0));

				// Asks the camera for this folder's info. The reply arrives later through
				// CtgInfoChanged, which fills in the ratings.
				DownloadCtgInfo(folder.ObjectRef, ctgInfoRef);
			}
			// With the all-folders row selected and the whole list taken as activeList, every item
			// shows until the user picks a folder.
			euFolderListView.SelectedIndex = 0;
			activeList = targetItemList;

			thumbnailView1.ItemCount = activeList.Count;
		}

		/// <summary>
		/// Refreshes the window after the tree reports a change; other methods also call it
		/// directly. Off the window thread, the call is dropped or queued once. On the window
		/// thread, it first enables the slot tabs that have usable volumes. It then takes one of
		/// three paths. With no folder rows yet, it focuses the tab of the current storage. If
		/// targetVolume's folder count differs from the rows minus the all-folders row, it rebuilds
		/// through setItems. Otherwise it only re-sorts and refilters the items.
		/// </summary>
		public void initialize(Object sender, EventArgs e)
		{
			// A tree event that was already on its way when the window closed finds no window
			// handle; without one InvokeRequired is false and the work would run on the camera's thread.
			if (!this.IsHandleCreated)
				return;
			// While downloading or deleting, the call is dropped, because both flows refresh the
			// view when they finish. Otherwise a single BeginInvoke is queued, and the flag is
			// cleared again when that queued call runs.
			if (this.InvokeRequired || System.Threading.Thread.CurrentThread != windowThread)
			{
				if (downloading)
					return;
				if (deleting)
					return;
				if (!initBeginInvokeFlag)
				{
					initBeginInvokeFlag = true;
					this.BeginInvoke(new EventHandler(initialize), new object[] { sender, e });
				}
				return;
			}
			initBeginInvokeFlag = false;

			// Without a current storage there is nothing to show yet. timer1 polls and calls
			// initialize again once the camera reports a storage.
			if (string.IsNullOrEmpty(controller.CameraModel.CurrentStorage))
			{
				timer1.Enabled = true;
				return;
			}

			// A tab is enabled only for a volume with no access error and a nonzero capacity. The
			// comparison skips the Enabled setter when the value would not change.
			foreach (CameraObjectTreeController.VolumeInfo info in theTree.VolumeList)
			{
				BitmapToggleButton btn = null;
				if (info.Info.szVolumeLabel == controller.CameraModel.VolumeLabelSlot1)
					btn = bitmapButtonSlot1;
				else if (info.Info.szVolumeLabel == controller.CameraModel.VolumeLabelSlot2)
					btn = bitmapButtonSlot2;
				if (btn != null)
				{
					bool enableFlag = info.Info.Access != EdsAccess.Error && info.Info.MaxCapacity != 0;
					if (btn.Enabled != enableFlag)
						btn.Enabled = enableFlag;
				}
			}

			// No folder rows means no volume was opened yet. Focusing the tab of the current
			// storage fires its Enter handler, which opens that volume through volumeChange.
			if (euFolderListView.Items.Count == 0)
			{
				// ダウンロードフォルダが無い場合は、スロットを選択状態にする

				string currentStorage = controller.CameraModel.CurrentStorage;
				// A storage name without ':' gets one appended, so "SD" becomes "SD:" and can
				// match a slot label. A null name is treated as "CF:".
				if (currentStorage != null)
				{
					if (currentStorage.IndexOf(':') < 0)
						currentStorage += ":";
				}
				else
					currentStorage = "CF:";
				if (currentStorage == controller.CameraModel.VolumeLabelSlot1)
					bitmapButtonSlot1.Focus();
				else if (currentStorage == controller.CameraModel.VolumeLabelSlot2)
					bitmapButtonSlot2.Focus();

				euFolderListView.SelectedIndex = 0;
				this.Cursor = Cursors.Default;
			}
			else if ((targetVolume != null) && ((targetVolume.Folders.Count + 1) != euFolderListView.Items.Count))
				setItems(targetVolume);
			else
			{
				// A visible window waits for sortTimer, so a run of events causes only one
				// re-sort. The first event arms a 100 ms wait, and each further event while the
				// timer runs restarts it at 500 ms. A hidden window refilters at once.
				if (this.Visible)
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					if (sortTimer.Enabled)
						sortTimer.Interval = 500;
					else
						sortTimer.Interval = 100;
					sortTimer.Stop();
					sortTimer.Start();
				}
				else
				{
					ActiveListUpdate();
				}
			}
        }

        /// <summary>
        /// Turns selected-only off and opens the first volume whose label equals volname. An
        /// unknown label changes nothing.
        /// </summary>
        private void volumeChange(string volname)
        {
            this.bitmapButtonSelectedOnly.Checked = false;
            foreach (CameraObjectTreeController.VolumeInfo info in theTree.VolumeList)
            {
                if (info.Info.szVolumeLabel == volname)
                {
                    setItems(info);
                    return;
                }
            }
        }

        private void volumeOpenSlot1(Object sender, EventArgs e)
        {
            volumeChange(controller.CameraModel.VolumeLabelSlot1);
        }

        private void volumeOpenSlot2(Object sender, EventArgs e)
        {
            volumeChange(controller.CameraModel.VolumeLabelSlot2);
        }

        /// <summary>
        /// Entering an unchecked tab opens its volume. A tab that is already checked is left alone,
        /// so focus moving back to it does not rebuild the lists.
        /// </summary>
        private void bitmapButtonCF_Enter(object sender, EventArgs e)
        {
            if (!bitmapButtonSlot1.Checked)
                volumeOpenSlot1(sender, e);
        }

        private void bitmapButtonSD_Enter(object sender, EventArgs e)
        {
            if (!bitmapButtonSlot2.Checked)
                volumeOpenSlot2(sender, e);
        }

        /// <summary>
        /// Handles selection, check and key events from the thumbnail view. When the event carries
        /// a list of indexes (a drag over several items), those items are marked selected and a
        /// modal context dialog decides whether to check or uncheck them all. Otherwise the event
        /// acts on the single item at e.Index according to its type. Both paths refresh the
        /// counters through controlUpdate when checks change.
        /// </summary>
        private void ThumbnailItemUpdateEvent(object sender, ThumbnailItemUpdateArgs e)
        {
			if (e.IndexList != null)
			{
				// 複数選択
				int startIndex = -1;
				int endIndex = -1;

				bool selectFlag = false;

				// Every index in the list is marked selected. startIndex becomes 0 on the first
				// pass and endIndex the last position, so both are positions in e.IndexList, not
				// item indexes.
				for (int i = 0; i < e.IndexList.Count; i++)
				{
					ThumbnailData data = activeList[e.IndexList[i]].Incidental as ThumbnailData;
					if (startIndex == -1)
					{
						startIndex = i;
						selectFlag = true;
					}
					if (i == (e.IndexList.Count - 1))
						endIndex = i;
					data.Selected = selectFlag;
				}
				thumbnailView1.RenewRetrieveItem();
				thumbnailView1.Invalidate();

				// The dialog is centred on the mouse pointer.
				using (MultiSelectContext mt = new MultiSelectContext())
				{
					mt.SetCameraController(controller);

					mt.Left = Cursor.Position.X - mt.Width / 2;
					mt.Top = Cursor.Position.Y - mt.Height / 2;

					int itemCount = activeList.Count;
					DialogResult result = mt.ShowDialog();
					// If the tree refreshed while the modal dialog was open, activeList may now
					// hold different items. The stored indexes are then no longer trusted, and
					// nothing is applied.
					if (itemCount != activeList.Count)
						return;
					// Yes checks and No unchecks every item in the range. Any other result leaves
					// the checks as they were.
					if ((result == DialogResult.Yes) || (result == DialogResult.No))
					{
						for (int i = startIndex; i <= endIndex; i++)
						{
							ThumbnailData data = activeList[e.IndexList[i]].Incidental as ThumbnailData;
							data.Check = (result == DialogResult.Yes);
						}
					}

                    // Afterwards only one item stays selected and gets the focus. It is the last
                    // item of the range when the mouse was released outside the items, otherwise
                    // the item at e.Index.
                    foreach (ObjectItemInfo obj in activeList)
                    {
                        GetThumbnailData(obj).Selected = false;
                    }

					int focusIndex;
                    if (e.MouseUpOutofRange)
						focusIndex = e.IndexList[endIndex];
					else
						focusIndex = e.Index;
					GetThumbnailData(activeList[focusIndex]).Selected = true;
					thumbnailView1.FocusItemIndex = focusIndex;

					thumbnailView1.RenewRetrieveItem();
					thumbnailView1.Invalidate();
					controlUpdate();
				}
			}
			else
			{
				// Single-item events. Fetching the data first also creates it for an item that was
				// never drawn.
				ThumbnailData data = GetThumbnailData(activeList[e.Index]);
				switch (e.Type)
				{
				case ThumbnailItemUpdateArgs.UpdateType.Select:
				case ThumbnailItemUpdateArgs.UpdateType.NonSelect:
				case ThumbnailItemUpdateArgs.UpdateType.DoubleClick:
					// Select, NonSelect and DoubleClick set the selection from the event type.
					// When the event carries the item control, the state of its check box is
					// copied into the data.
					data.Selected = (e.Type == ThumbnailItemUpdateArgs.UpdateType.Select);
                    if (e.Control != null)
                    {
                        CheckBox chk = (CheckBox)((ThumbnailItem)e.Control).GetControl("checkBox1");
                        data.Check = chk.Checked;
                        controlUpdate();
                    }
					break;
				case ThumbnailItemUpdateArgs.UpdateType.SelectClear:
					// A mouse clear with Shift held keeps the current selection so it can be
					// extended. A clear from the keyboard always goes through.
					if (!e.ByKeybord && ((Control.ModifierKeys & Keys.Shift) == Keys.Shift))
						break;
                    foreach (ObjectItemInfo obj in activeList)
                    {
                        GetThumbnailData(obj).Selected = false;
                    }
					break;
				case ThumbnailItemUpdateArgs.UpdateType.EnterKey:
				case ThumbnailItemUpdateArgs.UpdateType.SpaceKey:
					// Toggles the focused item, then gives every selected item the same new state.
					// For example, three selected items with mixed checks all become checked when
					// the focused item was unchecked.
					data.Check = !data.Check;
					for (int i = 0; i < activeList.Count; i++)
					{
						ThumbnailData th = activeList[i].Incidental as ThumbnailData;
						if (th.Selected)
							th.Check = data.Check;
					}
					controlUpdate();
					break;
				// These event types change nothing here.
				case ThumbnailItemUpdateArgs.UpdateType.DeleteKey:
				case ThumbnailItemUpdateArgs.UpdateType.SelectAll:
				case ThumbnailItemUpdateArgs.UpdateType.RightButtonClick:
					break;
				}
            }
        }

        /// <summary>
        /// Returns the item's ThumbnailData, creating it on first use, and brings its badge flags
        /// up to date. Format flags are only ORed in, so repeated calls add the same bits again. An
        /// item the tree marks as changed has its cached thumbnail state dropped. The
        /// companion-file flags are rebuilt from the current sub-items on every call.
        /// </summary>
        private ThumbnailData GetThumbnailData(ObjectItemInfo item)
        {
            if (item.Incidental == null)
                item.Incidental = new ThumbnailData(item);
            ThumbnailData data = item.Incidental as ThumbnailData;

            switch (item.DirectoryInfo.format)
            {
            case EdsObjectFormat.CRW:
            case EdsObjectFormat.CR2:
            case EdsObjectFormat.CR3:
                data.IconFlag |= ThumbnailItem.IconType.RAW;
                break;
            case EdsObjectFormat.CR3_HDR_CODE:
                data.IconFlag |= ThumbnailItem.IconType.RAW | ThumbnailItem.IconType.HDR;
                break;
            case EdsObjectFormat.HEIF_CODE:
                data.IconFlag |= ThumbnailItem.IconType.HIEF | ThumbnailItem.IconType.HDR;
                break;
            case EdsObjectFormat.MOVwithoutTHM:
            case EdsObjectFormat.MOVwithTHM:
            case EdsObjectFormat.AVI:
            case EdsObjectFormat.MP4:
                data.IconFlag |= ThumbnailItem.IconType.MOVE;
                break;
            case EdsObjectFormat.CRM:
                data.IconFlag |= ThumbnailItem.IconType.CRM | ThumbnailItem.IconType.MOVE;
                break;
            }

            // The item is reset to Created, and its image, request flag and tooltip are cleared.
            // The next retrieval therefore downloads a new thumbnail, and the item's info is
            // requested again.
            if ((item.Event == ObjectItemEvent.ContentChanged) || (item.Event == ObjectItemEvent.Update))
            {
                item.Event = ObjectItemEvent.Created;
                data.Image = null;
                data.Requested = false;
                data.ToolTip = string.Empty;
                DownloadCtgInfo(item.ObjectRef, ctgInfoRef);
            }

            // The three companion flags are cleared and recomputed on each call. A JPEG or HEIF
            // sub-item replaces RAW with RAW_JPEG or RAW_HIEF, and a WAV sub-item adds WAV.
            data.IconFlag &= ~(ThumbnailItem.IconType.WAV | ThumbnailItem.IconType.RAW_JPEG | ThumbnailItem.IconType.RAW_HIEF);

            if (item.Items != null)
            {
                foreach (ObjectItemInfo obj in item.Items)
                {
                    switch (obj.DirectoryInfo.format)
                    {
                        case EdsObjectFormat.Jpeg:
                            data.IconFlag &= ~ThumbnailItem.IconType.RAW;
                            data.IconFlag |= ThumbnailItem.IconType.RAW_JPEG;
                            break;
                        case EdsObjectFormat.HEIF_CODE:
                            data.IconFlag &= ~ThumbnailItem.IconType.RAW;
                            data.IconFlag |= ThumbnailItem.IconType.RAW_HIEF;
                            break;
                        case EdsObjectFormat.WAV:
                            data.IconFlag |= ThumbnailItem.IconType.WAV;
                            break;
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Sends the request only when both handles are nonzero. Results come back later through
        /// CtgInfoChanged and CtgInfoCheckCompleted.
        /// </summary>
        private void DownloadCtgInfo(IntPtr dirItemRef, IntPtr ctgInfoRef)
        {
            if ((dirItemRef != IntPtr.Zero) && (ctgInfoRef != IntPtr.Zero))
            {
                controller.actionPerformed("DownloadCtgInfo", new CtgInfoEventArgs(dirItemRef, ctgInfoRef));
            }
        }

        /// <summary>
        /// Moves to the window thread, then requests info again for every folder of the selected
        /// volume. Each finished check therefore starts another round of folder requests.
        /// </summary>
        private void CtgInfoCheckCompleted(object sender, ObjectEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ObjectEventHandler(CtgInfoCheckCompleted), new object[] { sender, e });
            }
            else
            {
                if (targetVolume != null)
                {
                    foreach (ObjectItemInfo folder in targetVolume.Folders)
                    {
                        DownloadCtgInfo(folder.ObjectRef, ctgInfoRef);
                    }
                }
            }
        }

        /// <summary>
        /// On the window thread, reads a property from ctgInfoRef for each item's object reference
        /// and stores the value as that item's Rating. Items without ThumbnailData yet and failed
        /// reads are skipped. Nothing is read from the camera here; the values come from
        /// ctgInfoRef.
        /// </summary>
        private void CtgInfoChanged(object sender, CtgInfoEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CtgInfoEventHandler(CtgInfoChanged), new object[] { sender, e });
            }
            else
            {
				foreach (ObjectItemInfo item in targetItemList)
				{
                    if (item != null)
                    {
                        ThumbnailData data = item.Incidental as ThumbnailData;
                        if (data != null)
                        {
                            uint outPropertyData = 0;
                            if (EDSDK.EdsGetPropertyData(ctgInfoRef, 0x01000212, (int)item.ObjectRef, out outPropertyData) == EDSDK.EDS_ERR_OK)
                            {
                                data.Rating = (int)outPropertyData;
                            }
                        }
                    }
				}
				// Refetches all thumbnail cells so the new ratings show. A visible list view is
				// rebuilt through btnListViewMode_Click so its rating column updates too.
				thumbnailView1.RenewRetrieveItem();
                if (listView1.Visible)
                {
                    btnListViewMode_Click(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The thumbnail view calls this to fill the control for position e.index. A null argument
        /// cancels all pending thumbnail downloads and clears every Requested flag, so the items
        /// are asked for again later. While JobStatus is nonzero, no request is sent, timer1 is
        /// started and false is returned. An index past activeList also returns false.
        /// </summary>
        private bool thumbnailView1RetrieveItem(object sender, ThumbnailView.RetrieveItemArgs e)
        {
			bool result = false;
            if (e == null)
            {
				controller.actionPerformed("cancelDownloadThumbnail", EventArgs.Empty);
				for (int i = 0; i < activeList.Count; i++)
				{
					ThumbnailData data = GetThumbnailData(activeList[i]);
					data.Requested = false;
				}
                return true;
            }

            // A missing image is requested at most once, unless the temp file already exists, in
            // which case it is requested again. The cell stays empty until downloadComplete sets
            // the image and refreshes the cell. A cached image is handed over as a clone, so the
            // cache stays owned by ThumbnailData.
            if (e.index < activeList.Count)
            {
                ThumbnailData data = GetThumbnailData(activeList[e.index]);
                ThumbnailItem item = (ThumbnailItem)e.itemControl;
                if (data.Image == null)
                {
                    if (controller.CameraModel.JobStatus == 0)
                    {
                        if ((!data.Requested) || (data.Requested && File.Exists(data.DownloadPathname)))
                        {
                            data.Requested = true;
                            controller.actionPerformed("downloadThumbnail", new ObjectEventArgs(activeList[e.index].ObjectRef, data.DownloadPathname));
                        }
                        item.Image = null;
                    }
                    else
                    {
                        timer1.Start();
                        return false;
                    }
                }
                else
                    item.Image = (Bitmap)data.Image.Clone();
                item.LabelName = data.ImageLabel;
                item.Selected = data.Selected;
                item.LabelDuration = data.MovieDurationToString;
                item.Rating = data.Rating;
                // The caption follows infoFlag. Values outside 0 to 3 leave the caption as it was.
                switch (infoFlag)
                {
                    case 0:
                        item.Info = String.Empty;
                        break;
                    case 1:
                        item.Info = itemDateTime(data.Time);
                        break;
                    case 2:
                        item.Info = data.TvAvIso;
                        break;
                    case 3:
                        item.Info = data.FileSize;
                        break;
					
				}
				e.toolTip = data.ToolTip;
				
                ThumbnailItem.IconType dispFlag = data.IconFlag;
                // A clear Archive bit (already downloaded) shows the download-complete badge;
                // selectNonDownload checks the set bit.
                dispFlag |= (activeList[e.index].Attribute & EdsFileAttribute.Archive) == 0 ? ThumbnailItem.IconType.NON_DOWNLOAD : ThumbnailItem.IconType.NON;
                // A set ReadOnly bit adds the protected badge; a clear bit adds nothing.
                dispFlag |= (activeList[e.index].Attribute & EdsFileAttribute.ReadOnly) == 0 ? ThumbnailItem.IconType.NON : ThumbnailItem.IconType.PROTECTED;

				item.IconFlag = dispFlag;
                // The cell's check box mirrors ThumbnailData.Check. Changes flow back through
                // ThumbnailItemUpdateEvent.
                CheckBox checkBox = (CheckBox)item.GetControl("checkBox1");
				checkBox.Checked = data.Check;
				result = true;
			}
            return result;
        }

        /// <summary>
        /// The base call comes first because it raises VisibleChanged, whose handler refilters and
        /// resets the item count. Only then are all cells refetched.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                thumbnailView1.RenewRetrieveItem();
            }
        }

        /// <summary>
        /// Builds a new activeList from targetItemList. An empty folder string lets every folder
        /// through; otherwise the item's folderName must equal the folder row text. The date filter
        /// must also pass, and while selected-only is on, the item must be checked. The selection
        /// flag is cleared on every item visited, including items that fail the filters.
        /// </summary>
        private List<ObjectItemInfo> Filter(string folder)
        {
            List<ObjectItemInfo> list = new List<ObjectItemInfo>();
            foreach (ObjectItemInfo item in targetItemList)
            {
				if (item != null)
				{
					ThumbnailData itemData = item.Incidental as ThumbnailData;
					if (itemData != null)
					{
						itemData.Selected = false;
					}
					if (folder == string.Empty || ThumbnailData.folderName(item.SourcePath) == folder)
					{
                        if(isDateFilter(item))
                        {
                            if (!this.bitmapButtonSelectedOnly.Checked || (bitmapButtonSelectedOnly.Checked && GetThumbnailData(item).Check))
                            {
                                list.Add(item);
                                // New dates are added only while the combo already has entries.
                                // FolderSelectUpdate refills the combo itself right after it
                                // clears it.
                                if ((comboDateFilter.Items.Count != 0) && (comboDateFilter.Items.IndexOf(itemDate(item)) == -1))
                                {
                                    this.comboDateFilter.Items.Add(itemDate(item));
                                }
                            }
                        }
					}
				}
            }

			return list;
        }

		/// <summary>
		/// Nulls sort last. While the tree is being built, every pair compares equal, which leaves
		/// the order as it is. Otherwise items sort ascending by ImageNumber, or reversed when
		/// ThumbDescendingOrder is set. For example, 100-0002 and 101-0001 become (100 &lt;&lt; 16)
		/// + 2 and (101 &lt;&lt; 16) + 1, so the second one comes later in ascending order.
		/// </summary>
		private int NumberSorter(ObjectItemInfo x, ObjectItemInfo y)
		{
			if (x == null && y == null)
				return 0;
			if (x == null)
				return 1;
			if (y == null)
				return -1;
            if (theTree.DuringConstruction)
                return 0;
            int ret;
            if (AppSettings.Default.ThumbDescendingOrder)
                ret = y.ImageNumber - x.ImageNumber;
            else
                ret = x.ImageNumber - y.ImageNumber;

			return ret;
		}

		/// <summary>
		/// Compares only the first three characters, the folder number, so "100ABCDE" comes before
		/// "101ABCDE". Two folders with the same number compare equal.
		/// </summary>
		private int FolderSorter(ObjectItemInfo x, ObjectItemInfo y)
		{
			return string.Compare(x.DirectoryInfo.szFileName.Substring(0, 3), y.DirectoryInfo.szFileName.Substring(0, 3));
		}

		/// <summary>
		/// Runs on the window thread after a thumbnail file finished downloading to its temp path.
		/// If the file belongs to an item in activeList, the method decodes its thumbnail and reads
		/// the file's properties. From those it sets the badges, exposure text, duration and size,
		/// and it normalises the image to the grid cell shape. If the file is a sub-stream of a
		/// movie item, its duration is added to the parent. Files that match no item in activeList
		/// are ignored.
		/// </summary>
		private void downloadComplete(object sender, DownloadEventArgs e)
		{
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DownloadEventHandler(downloadComplete), new object[] { sender, e });
                return;
            }

			// Stream number read from the finished file name. Only numbers of 2 or more are
			// matched against sub-items in the else branch.
			int streamNum = getStreamNum(e.FileName);
			for (int i = 0; i < activeList.Count; i++)
			{
				ThumbnailData th = GetThumbnailData(activeList[i]);
				if (th.DownloadPathname == e.FileName)
				{
					// If the temp file is gone, the handler ends without touching the item.
					if (!File.Exists(th.DownloadPathname))
						return;

					uint compatibleFlags = 0;

					// For these three model IDs the image read passes compatible flag 1.
					if ((controller.CameraModel.ModelID == 0x80000428) || (controller.CameraModel.ModelID == 0x80000453) || (controller.CameraModel.ModelID == 0x80000421))
					{
						compatibleFlags = 1;
					}

					Bitmap image;
					UInt32 result = EdsImageTools.GetImage(th.DownloadPathname, EdsImageSource.Thumbnail, compatibleFlags, out image);
					// For this result code the thumbnail becomes a placeholder icon and processing
					// continues as a success. The flag also keeps colour management off and
					// records the product name, which controlUpdate later uses for the warning
					// text.
					bool notAcceptedFlag = (result == 0xF3);
					if (notAcceptedFlag)
					{
						image = SelectedImageDownloadResource.EU_HDR_NO_DISP_L_ICON;
						result = EDSDK.EDS_ERR_OK;
					}
					if (result == EDSDK.EDS_ERR_OK)
					{
						bool isMovie = (th.IconFlag & ThumbnailItem.IconType.MOVE) != 0;
						EdsImage eosImage = new EdsImage();
						// The file is opened a second time as an EDSDK stream so its properties
						// can be read. If opening fails, eosImage is never created, and each
						// property step below adds its value only when the read succeeds.
						EdsStream stream = new EdsStream();
						if (stream.CreateFileStream(th.DownloadPathname, EdsFileCreateDisposition.OpenExisting, EdsAccess.Read) == EDS_ERR_OK)
						{
							eosImage.Create(stream);
						}
						stream.Dispose();
						string info;
						uint value;

						StringBuilder itemInfo = new StringBuilder();
						itemInfo.Append("FileName : ").Append(th.Name).Append("\n");
						if (eosImage.GetProperty(EDSDK.PropID_MakerName, 0, out info) == EDS_ERR_OK)
						{
							itemInfo.Append("MakerName : ").Append(info).Append("\n");
						}
						if (eosImage.GetProperty(EDSDK.PropID_ProductName, 0, out info) == EDS_ERR_OK)
						{
							itemInfo.Append("ProductName : ").Append(info).Append("\n");
							if (notAcceptedFlag)
								th.NotAcceptedCameraName = info;
						}
						EdsTime dateTime;
						if (eosImage.GetProperty(EDSDK.PropID_DateTime, 0, out dateTime) == EDS_ERR_OK)
						{
							itemInfo.Append("DateTime : ").Append(dateTime.Month).Append("/").Append(dateTime.Day).Append("/").Append(dateTime.Year + " ").Append(dateTime.Hour).Append(":").Append(dateTime.Minute).Append(":").Append(dateTime.Second).Append("\n");
						}

						EdsRational rational;
						rational = new EdsRational();
						// Exposure text is built only for stills, so TvAvIso stays unset for
						// movies.
						if (!isMovie)
						{
							if (eosImage.GetProperty(EDSDK.PropID_Tv, 0, ref rational) == EDS_ERR_OK)
							{
								// Tv becomes seconds when it is longer than one second: 25/10
								// gives "2.5", written as 2"5, and 2/1 gives 2". A numerator of 10
								// is written as a fraction over one, so 10/2500 gives "1/250". Any
								// other value keeps its raw fraction.
								if ((rational.Numerator) > (rational.Denominator))
								{
									double seconds = (double)rational.Numerator / (double)rational.Denominator;
									string secondsText;

									secondsText = seconds.ToString();
									if (secondsText.IndexOf('.') == -1)
									{
										secondsText = secondsText + "\"";
									}
									th.TvAvIso = secondsText.Replace(".", "\"") + " ";
								}
								else if (rational.Numerator == 10)
								{
									double tvDenominator = (double)rational.Denominator / 10;
									th.TvAvIso = "1/" + Convert.ToString(tvDenominator) + " ";
								}
								else
								{
									th.TvAvIso = Convert.ToString(rational.Numerator) + "/" + Convert.ToString(rational.Denominator) + " ";
								}

								if (rational.Numerator == 10)
								{
									double tvDenominator = (double)rational.Denominator / 10;
									itemInfo.Append("Tv : ").Append(rational.Numerator / 10).Append("/").Append(tvDenominator).Append("\n");
								}
								else
								{
									itemInfo.Append("Tv : ").Append(rational.Numerator).Append("/").Append(rational.Denominator).Append("\n");
								}
							}
							// Av and ISO are appended, so a full caption reads like "1/250 F5.6
							// ISO100".
							if (eosImage.GetProperty(EDSDK.PropID_Av, 0, ref rational) == EDS_ERR_OK)
							{
								th.TvAvIso += "F" + Convert.ToString((double)rational.Numerator / (double)rational.Denominator) + " ";
								itemInfo.Append("Av : ").Append((double)rational.Numerator / (double)rational.Denominator).Append("\n");
							}
							if (eosImage.GetProperty(EDSDK.PropID_ISOSpeed, 0, out value) == EDS_ERR_OK)
							{
								th.TvAvIso += "ISO" + Convert.ToString(value);
								itemInfo.Append("ISO : ").Append(value).Append("\n");
							}
						}

						int[] focalLength = new int[3];
						if (eosImage.GetProperty(EDSDK.PropID_FocalLength, 0, ref focalLength) == EDS_ERR_OK)
						{
							itemInfo.Append("FocalLength : ").Append((double)focalLength[0] / (double)focalLength[1]).Append("mm\n");
						}

						if (eosImage.GetProperty(EDSDK.PropID_LensName, 0, out info) == EDS_ERR_OK)
						{
							itemInfo.Append("LensName : ").Append(info).Append("\n");
						}
						if (eosImage.GetProperty(0x00000003, 0, out value) == EDS_ERR_OK)
						{
							itemInfo.Append("BodyID : ").Append(value).Append("\n");
						}
						if (eosImage.GetProperty(EDSDK.PropID_OwnerName, 0, out info) == EDS_ERR_OK)
						{
							itemInfo.Append("OwnerName : ").Append(info).Append("\n");
						}

						// Each property below that reads successfully with a qualifying value adds
						// one badge flag.
						if (eosImage.GetProperty(PropertyID.BracketMode, 0, out value) == EDS_ERR_OK && value != 0)
						{
							th.IconFlag |= ThumbnailItem.IconType.AEB;
						}
						if (eosImage.GetProperty(0x01000214, 0, out value) == EDS_ERR_OK && value != 0 && value != 65535)
						{
							th.IconFlag |= ThumbnailItem.IconType.FOCUSBRACKET;
						}
						if (eosImage.GetProperty(EDSDK.PropID_DriveMode, 0, out value) == EDS_ERR_OK && value == 0x50)
						{
							th.IconFlag |= ThumbnailItem.IconType.RAW_BURST;
						}
						if (eosImage.GetProperty(0x01000281, 0, out value) == EDS_ERR_OK && value > 0)
						{
							th.IconFlag |= ThumbnailItem.IconType.VIDEOSNAP;
						}
						// TIMELAPSE and DIGEST are tested with equality, so they are added only
						// while MOVE is the only flag set at that point. A movie that already got
						// another badge above skips these two tests.
						if (th.IconFlag == ThumbnailItem.IconType.MOVE && eosImage.GetProperty(0x01000282, 0, out value) == EDS_ERR_OK && value != 0)
						{
							th.IconFlag |= ThumbnailItem.IconType.TIMELAPSE;
						}
						uint aeMode;
						if (th.IconFlag == ThumbnailItem.IconType.MOVE && eosImage.GetProperty(EDSDK.PropID_AEMode, 0, out aeMode) == EDS_ERR_OK && aeMode == 0x20000035)
						{
							th.IconFlag |= ThumbnailItem.IconType.DIGEST;
						}
						if ((th.IconFlag & ThumbnailItem.IconType.MOVE) != 0 && eosImage.GetProperty(0x01000220, 0, out value) == EDS_ERR_OK && value == 1)
						{
							th.IconFlag |= ThumbnailItem.IconType.HDR;
						}

						// For a movie with a readable duration, the thumbnails of its sub-items
						// are requested too. Their arrival adds their durations in the else branch
						// below. The main duration replaces MovieDuration.
						if ((th.IconFlag & ThumbnailItem.IconType.MOVE) == ThumbnailItem.IconType.MOVE && eosImage.GetProperty(0x01000280, 0, out value) == EDS_ERR_OK)
						{
							if (activeList[i].Items != null && activeList[i].Items.Count > 0)
							{
								foreach (ObjectItemInfo obj in activeList[i].Items)
								{
									ThumbnailData subTh = GetThumbnailData(obj);
									if (subTh.Image == null)
									{
										if ((!subTh.Requested)|| (subTh.Requested && File.Exists(subTh.DownloadPathname)))
										{
											subTh.Requested = true;
											controller.actionPerformed("downloadThumbnail", new ObjectEventArgs(obj.ObjectRef, subTh.DownloadPathname));
										}
									}
								}
							}
							th.MovieDuration = value;
						}
						// JPEG quality is read at index 0 and again at index 1. A value of 0x264,
						// or 0x164 on a CameraModelK261, marks sRAW. A value of 0x164 on any other
						// model marks mRAW.
						if (eosImage.GetProperty(EDSDK.PropID_JpegQuality, 0, out value) == EDS_ERR_OK)
						{
							if (value == 0x264 || value == 0x164 && controller.CameraModel is CameraModelK261)
							{
								th.IconFlag |= ThumbnailItem.IconType.sRAW;
							}
							else if (value == 0x164)
							{
								th.IconFlag |= ThumbnailItem.IconType.mRAW;
							}
						}
						if (eosImage.GetProperty(EDSDK.PropID_JpegQuality, 1, out value) == EDS_ERR_OK)
						{
							if (value == 0x264 || value == 0x164 && controller.CameraModel is CameraModelK261)
							{
								th.IconFlag |= ThumbnailItem.IconType.sRAW;
							}
							else if (value == 0x164)
							{
								th.IconFlag |= ThumbnailItem.IconType.mRAW;
							}
						}
						if (eosImage.GetProperty(0x01000213, 0, out value) == EDS_ERR_OK && value != 0)
						{
							th.IconFlag |= ThumbnailItem.IconType.DPRAW;
						}

						// Colour management runs only for real thumbnails whose property read
						// succeeds. In every other case th.Image is still null here, and the
						// decoded image is used as it is.
						if (!notAcceptedFlag && (eosImage.GetProperty(0x0000010d, 0, out value) == EDS_ERR_OK))
						{
							ColorManagement cmm = new ColorManagement(value);
							th.Image = cmm.ApplyColorManagement(image);
						}

						if (th.Image == null)
						{
							th.Image = image;
						}
						// A 320 x 320 thumbnail is scaled down to 120 x 120, and the original is
						// disposed.
						if (th.Image.Width == 320 && th.Image.Height == 320)
						{
							Bitmap thumbnail = new Bitmap(120, 120);
							Graphics.FromImage(thumbnail).DrawImage(th.Image, 0, 0, 120, 120);
							th.Image.Dispose();
							th.Image = thumbnail;
						}
						// An image with neither side equal to 160 and an aspect ratio below 4:3 is
						// centred, unscaled, on a 160 x 120 canvas, or 120 x 160 when it is taller
						// than wide. For example, the 120 x 120 result above is drawn at x = (160
						// - 120) / 2 = 20.
						if (th.Image.Width != 160 && th.Image.Height != 160 && (float)Math.Max(th.Image.Width, th.Image.Height) / (float)Math.Min(th.Image.Width, th.Image.Height) < 4.0 / 3.0)
						{
							Bitmap thumbnail;
							if (th.Image.Width >= th.Image.Height)
							{
								thumbnail = new Bitmap(160, 120);
								Graphics.FromImage(thumbnail).DrawImage(th.Image, (160 - th.Image.Width) / 2, 0, th.Image.Width, th.Image.Height);
							}
							else
							{
								thumbnail = new Bitmap(120, 160);
								Graphics.FromImage(thumbnail).DrawImage(th.Image, 0, (160 - th.Image.Height) / 2, th.Image.Width, th.Image.Height);
							}
							th.Image.Dispose();
							th.Image = thumbnail;
						}

						// The size shown counts the item plus all its sub-items, in KB. For
						// example, a 3 MB file with a 1 MB companion gives 4096 KB, which shows as
						// "4.00" with the MB unit.
						ulong totalSize = activeList[i].DirectoryInfo.Size;
						if (activeList[i].Items != null)
						{
							foreach (ObjectItemInfo obj in activeList[i].Items)
							{
								totalSize += obj.DirectoryInfo.Size;
							}
						}

						th.FileSize = capacityString(totalSize / 1024);
						eosImage.Dispose();
					}
					else
                        th.Image = SelectedImageDownloadResource.EU_QUESTION;
					// Refreshes only this item's cell, then returns, since a file name matches one
					// item.
					thumbnailView1.RefreshItem(i);
					return;
				}
				else
				{
					// A finished sub-stream file is matched by file name against this item's
					// sub-items. For a movie, the sub-stream's duration is added to the parent's
					// MovieDuration. In either case the parent's cell is refreshed.
					if ((streamNum >= 2) && (activeList[i].Items != null) && (activeList[i].Items.Count > 0))
					{
						foreach (ObjectItemInfo obj in activeList[i].Items)
						{
							if (Path.GetFileName(e.FileName) == Path.GetFileName(obj.DirectoryInfo.szFileName))
							{
								ThumbnailData subTh = GetThumbnailData(obj);
								if ((th.IconFlag & ThumbnailItem.IconType.MOVE) == ThumbnailItem.IconType.MOVE)
								{
									uint compatibleFlags = 0;

									if ((controller.CameraModel.ModelID == 0x80000428) || (controller.CameraModel.ModelID == 0x80000453) || (controller.CameraModel.ModelID == 0x80000421))
									{
										compatibleFlags = 1;
									}

									Bitmap image;
									UInt32 result = EdsImageTools.GetImage(subTh.DownloadPathname, EdsImageSource.Thumbnail, compatibleFlags, out image);
									if (result == 0xF3)
									{
										image = SelectedImageDownloadResource.EU_HDR_NO_DISP_L_ICON;
										result = EDSDK.EDS_ERR_OK;
									}
									if (result == EDSDK.EDS_ERR_OK)
									{
										EdsImage eosImage = new EdsImage();
										EdsStream stream = new EdsStream();
										if (stream.CreateFileStream(subTh.DownloadPathname, EdsFileCreateDisposition.OpenExisting, EdsAccess.Read) == EDS_ERR_OK)
										{
											eosImage.Create(stream);
										}
										stream.Dispose();
										uint value;
										if (eosImage.GetProperty(0x01000280, 0, out value) == EDS_ERR_OK)
										{
											th.MovieDuration += value;
										}
									}
								}
								thumbnailView1.RefreshItem(i);
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Called from the Load handler, not by the view itself. It restores the saved location,
		/// hooks the view's fill and update events, joins or creates the shared tree, and sets the
		/// sort and view toggles.
		/// </summary>
		private void thumbnailView1_Load(object sender, EventArgs e)
		{
			this.Location = Properties.Settings.Default.ThumbnailLocation;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			SetThumbnailImageSize(this.thumbnailView1.ThumbnailImageSize);
			this.thumbnailView1.ItemCount = 0;
			this.thumbnailView1.RetrieveItem += new ThumbnailView.RetrieveItemEventHandler(thumbnailView1RetrieveItem);
			this.thumbnailView1.ItemUpdate += new ThumbnailItemUpdateEventHandler(ThumbnailItemUpdateEvent);
			// Read before InitializeController runs. A directory tree is requested below only when
			// the tree existed from an earlier window; a newly created tree gets no request here.
			bool noCreate = theTree == null;
			InitializeController();

			DescendingToolStripMenuItem.Text = StringTable.STR_DL_SORT_DESCENDING;
			AscendingToolStripMenuItem.Text = StringTable.STR_DL_SORT_ASCENDING;
			btnSorter.Checked = AppSettings.Default.ThumbDescendingOrder;
			btnViewModeThm.Checked = true;
			if (!noCreate)
				controller.actionPerformed("directoryTree", new EventArgs());

			controlUpdate();
			menuItemEnableChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Subscribes this window to the warning controller, the shared tree and the camera model
		/// events. FormClosing removes the tree and model handlers again, so those two lists must
		/// stay in step. The three property requests ask for the product name, which updateValue
		/// shows in the title, the battery level, and one property given by raw ID.
		/// </summary>
		public void InitializeController()
		{
			this.warmingController.setCameraController(controller);
			this.warmingController.WarningTextChanged += new StringEventHandler(waringTextEventHandler);

			if (theTree == null)
			{
				theTree = new CameraObjectTreeController();
				theTree.InitializeController(controller);
			}
			theTree.InitializeReturn += new CameraObjectTreeController.InitializeResultHandler(initialize);
			// 画像ダウンロードイベント登録
			controller.CameraModel.DownloadCompleteThumbnail += new DownloadEventHandler(downloadComplete);
			// プロパティ変更イベント登録
			controller.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);

			controller.CameraModel.CtgInfoChanged += new CtgInfoEventHandler(CtgInfoChanged);
			controller.CameraModel.CtgInfoCheckCompleted += new ObjectEventHandler(CtgInfoCheckCompleted);
			// 機種名取得
			controller.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_ProductName, 0));
			controller.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_BatteryLevel, 0));
			controller.actionPerformed("getproperty", new PropertyChangedEventArgs(0x00000025, 0));
		}

		/// <summary>
		/// Refuses to close while a movie-capable model reports Record 4 and the window is visible.
		/// Otherwise it shuts down the tree and removes the handlers. It then stores the list
		/// column order, the per-column sort directions and the sort column, removes temp files,
		/// saves both settings stores and releases ctgInfoRef.
		/// </summary>
		private void SelectedImageDownload_FormClosing(object sender, FormClosingEventArgs e)
		{
			if((controller != null) && (controller.CameraModel.IsSupportMovie && (controller.CameraModel.Record == 4) && this.Visible))
			{
				controller.actionPerformed("Warning", new WarningEventArgs((uint)WarningEventArgs.Action.WARN_CAPTURE_DOING));
				e.Cancel = true;
			}
			else
			{
				theTree.TerminateController();
				theTree.InitializeReturn -= new CameraObjectTreeController.InitializeResultHandler(initialize);
				this.thumbnailView1.RetrieveItem -= new ThumbnailView.RetrieveItemEventHandler(thumbnailView1RetrieveItem);
				this.thumbnailView1.ItemUpdate -= new ThumbnailItemUpdateEventHandler(ThumbnailItemUpdateEvent);
				controller.CameraModel.DownloadCompleteThumbnail -= new DownloadEventHandler(downloadComplete);
				controller.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
				controller.CameraModel.CtgInfoChanged -= new CtgInfoEventHandler(CtgInfoChanged);
				controller.CameraModel.CtgInfoCheckCompleted -= new ObjectEventHandler(CtgInfoCheckCompleted);
				// Each stored value ends with a trailing comma, e.g. "0,2,1,3,4,5,6,". The Load
				// handler reads only as many parts as there are columns, so the empty last part is
				// never parsed.
				string value = "";
				for(int i = 0; i < listView1.Columns.Count; i++)
				{
					value = value + listView1.Columns[i].DisplayIndex.ToString() + ",";
				}
				Properties.Settings.Default.ListColumnDisplayIndex = value;
				value = "";
				for(int i = 0; i < listView1.Columns.Count; i++)
				{
					value = value + listView1.Columns[i].Tag.ToString() + ",";
				}
				Properties.Settings.Default.ListSorter = value;
				Properties.Settings.Default.ListSortColumIndex = previousSorrtIndex;
				// Removes the temp thumbnail files; ThumbnailData downloads to paths from
				// CameraObjectTreeController.CreateTempPath.
				CameraObjectTreeController.RemoveTemp();
				AppSettings.Default.Save();
				saveWindowParam();
				if(ctgInfoRef != IntPtr.Zero)
				{
					EDSDK.EdsRelease(ctgInfoRef);
				}
				Properties.Settings.Default.Save();
			}
		}

		/// <summary>
		/// Stores size and location only when the whole window lies inside the union of all
		/// screens. A window dragged partly off screen therefore keeps the last placement that
		/// fitted.
		/// </summary>
		private void saveWindowParam()
		{
			rectAllWindow = GetRectAllWindow();
			if (rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
			{
				Properties.Settings.Default.ThumbnailViewSize = this.Size;
				Properties.Settings.Default.ThumbnailLocation = this.Location;
				Properties.Settings.Default.Save();
			}
		}

		/// <summary>
		/// Hiding saves the placement under the same rule as saveWindowParam. Showing restores the
		/// saved placement when the current one is off screen, and falls back to 895 x 630 at the
		/// origin when the saved one is off screen too. It then re-sorts and refilters, so changes
		/// made while hidden appear.
		/// </summary>
		private void SelectedImageDownload_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.Visible)
			{
				rectAllWindow = GetRectAllWindow();
				if (rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
				{
					Properties.Settings.Default.ThumbnailViewSize = this.Size;
					Properties.Settings.Default.ThumbnailLocation = this.Location;
					Properties.Settings.Default.Save();
				}
			}
            else
            {
                rectAllWindow = GetRectAllWindow();
                if (!rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
                {
                    this.Size = Properties.Settings.Default.ThumbnailViewSize;
                    this.Location = Properties.Settings.Default.ThumbnailLocation;
                    if (!rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
                    {
                        this.Size = new System.Drawing.Size(895, 630);
                        this.Location = new Point(0, 0);
                    }
                }
                // Items and folders are re-sorted because the order setting may have changed while
                // the window was hidden.
                targetItemList.Sort(NumberSorter);

                if (targetVolume != null)
                    targetVolume.Folders.Sort(FolderSorter);
                ActiveListUpdate();
                Properties.Settings.Default.ThumbnailLocation = this.Location;
                Properties.Settings.Default.Save();
            }
        }

        private CustomControl.IThumbnailItem CreateThumbnailItem()
        {
            return new CustomControl.ThumbnailItem();
        }

        /// <summary>
        /// Steps down one size: 160 goes to 100, while 100 and 64 both go to 64. Other sizes do
        /// nothing.
        /// </summary>
        private void buttonClickSmallSize(object sender, EventArgs e)
        {
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportImageScaling);
            switch (thumbnailView1.ThumbnailImageSize)
            {
            case 64:
                buttonSmallSize(sender, e);
                break;
            case 100:
                buttonSmallSize(sender, e);
                break;
            case 160:
                buttonMiddleSize(sender, e);
                break;
            }
		}

        /// <summary>
        /// Steps up one size: 64 goes to 100, while 100 and 160 both go to 160.
        /// </summary>
        private void buttonClickLargeSize(object sender, EventArgs e)
        {
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportImageScaling);
            switch (thumbnailView1.ThumbnailImageSize)
            {
            case 64:
                buttonMiddleSize(sender, e);
                break;
            case 100:
                buttonLargeSize(sender, e);
                break;
            case 160:
                buttonLargeSize(sender, e);
                break;
            }
        }

        /// <summary>
        /// Applies the size and checks the matching menu entry. At 64 or 160, the button that would
        /// step past the limit is disabled, and focus first moves to the next control so it does
        /// not stay on a disabled button. Any other value only clears the three menu checks.
        /// </summary>
        private void SetThumbnailImageSize(int n)
        {
            thumbnailView1.ThumbnailImageSize = n;
            MenuItemThmSmall.Checked = false;
            MenuItemThmMiddle.Checked = false;
            MenuItemThmLarge.Checked = false;

            switch (n)
            {
            case 64:
                bitmapButtonLarge.Enabled = true;
                this.SelectNextControl(bitmapButtonSmall, true, true, true, true);
                bitmapButtonSmall.Enabled = false;
                MenuItemThmSmall.Checked = true;
                break;
            case 100:
                bitmapButtonSmall.Enabled = true;
                bitmapButtonLarge.Enabled = true;
                MenuItemThmMiddle.Checked = true;
                break;
            case 160:
                bitmapButtonSmall.Enabled = true;
                this.SelectNextControl(bitmapButtonLarge, true, true, true, true);
                bitmapButtonLarge.Enabled = false;
                MenuItemThmLarge.Checked = true;
                break;
            }
        }

        private void buttonLargeSize(object sender, EventArgs e)
        {
            SetThumbnailImageSize(160);
        }

        private void buttonMiddleSize(object sender, EventArgs e)
        {
            SetThumbnailImageSize(100);
        }

        private void buttonSmallSize(object sender, EventArgs e)
        {
            SetThumbnailImageSize(64);
        }

        /// <summary>
        /// Handler for the selected-only toggle. It scrolls to the top before refiltering, since
        /// the item count may shrink below the scroll position.
        /// </summary>
        private void ActiveListUpdate(object sender, EventArgs e)
        {
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportSelectImageFilter);

			thumbnailView1.Seek(0);
			ActiveListUpdate();
		}

        /// <summary>
        /// Refilters for the new folder and rebuilds the date combo from the dates in the result:
        /// duplicates dropped, sorted as text in the culture's short date form, with "all dates"
        /// first. Items.Clear runs first, so with no combo entry selected, isDateFilter lets every
        /// date through during this refilter.
        /// </summary>
        private void FolderSelectUpdate(object sender, EventArgs e)
        {
            comboDateFilter.Items.Clear();
			thumbnailView1.Seek(0);
            ActiveListUpdate();

            List<string> day = new List<string>();
            foreach (ObjectItemInfo item in activeList)
            {
                string s = itemDate(item);
                if (day.IndexOf(s) == -1)
                    day.Add(s);
            }
            day.Sort();
            day.Insert(0, StringTable.STR_DATE_ALL);
            comboDateFilter.Items.AddRange(day.ToArray());
            // The combo is disabled while index 0 is set, so comboBox1_SelectedIndexChanged skips
            // a second refresh.
            comboDateFilter.Enabled = false;
            comboDateFilter.SelectedIndex = 0;
            comboDateFilter.Enabled = true;
        }
        
		/// <summary>
		/// Sets the enabled state of the selection, download, delete, print and format controls and
		/// the count label from the current checks. It also shows either the not-accepted-camera
		/// message for the focused item or the current warning, and syncs the info menu checks.
		/// </summary>
		private void controlUpdate()
        {
            bool canSelect = (targetItemList.Count != 0) && !bitmapButtonSelectedOnly.Checked;

            bitmapButtonImageSelect.Enabled = canSelect;
            bitmapButtonInvertSel.Enabled = canSelect;
            MenuItemSelectImage.Enabled = canSelect;
            MenuItemSelectReset.Enabled = canSelect;

            int total;
            // The download count and the total cover every usable volume, while delete and
            // deselect look only at activeList. For example, 3 checked of 120 items on both cards
            // shows "3 / 120" between the prefix and the suffix text.
            int c = IsCheckedItemCount(out total);
            bitmapButtonDL.Enabled = c != 0;
            bool dFlag = IsCheckedActiveItemCount() != 0;
            bitmapButtonDelete.Enabled = dFlag;
            MenuItemImageDelete.Enabled = dFlag;
			MenuItemPrint.Enabled = IsSelectPrint();
            toolStripMenuItem5.Enabled = MenuItemPrint.Enabled;
            MenuItemNotSelect.Enabled = IsCheckedActiveItemCount() != 0;
            MenuItemSelectReset.Enabled = MenuItemNotSelect.Enabled;

            labelSelectCount.Text = StringTable.STR_DL_SELECT_COUNT_PRE + c.ToString() + " / " + total.ToString() + " " + StringTable.STR_DL_SELECT_COUNT;
            
			// If the focused thumbnail could not be shown for its camera, the message names that
			// camera. Escaped "\n" sequences in the string table become real line breaks.
			int index = thumbnailView1.FocusItemIndex;
			if (0 <= index && index < activeList.Count)
			{
				ThumbnailData thumbnailData = GetThumbnailData(activeList[index]);
				if (!string.IsNullOrEmpty(thumbnailData.NotAcceptedCameraName))
				{
					antiAliasLabel1.Text = string.Format(StringTable.MSG_HDRPQ_ERROR, thumbnailData.NotAcceptedCameraName).Replace("\\n", "\n");
				}
				else
				{
					warmingController.UpdateWarning();
				}
			}

            // Formatting needs a target slot, so the format button follows the two slot tabs.
            bitmapButtonFormat.Enabled = (bitmapButtonSlot1.Checked || bitmapButtonSlot2.Checked);

            ToolStripMenuItem[] infoMenus = { nonToolStripMenuItem, dateToolStripMenuItem, infoToolStripMenuItem, sizeToolStripMenuItem };
            for (int i = 0; i < infoMenus.Length; i++)
            {
                infoMenus[i].Checked = (i == infoFlag);
            }
            btnSorter.Enabled = thumbnailView1.Visible;
            btnInfo.Enabled = thumbnailView1.Visible;
            bitmapButtonSelectedOnly.Enabled = thumbnailView1.Visible;
            MenuItemThmSize.Enabled = thumbnailView1.Visible;
        }

        /// <summary>
        /// Refilters using the selected folder row text, where row 0 means all folders. It then
        /// resets the thumbnail item count, rebuilds the list view when it is showing, and
        /// refreshes the controls. Nothing happens while no row is selected.
        /// </summary>
        private void ActiveListUpdate()
        {
            string folderName = string.Empty;
            if (euFolderListView.SelectedIndex < 0)
                return;
            if (euFolderListView.SelectedIndex != 0)
                folderName = euFolderListView.Items[euFolderListView.SelectedIndex].Text;
            activeList = Filter(folderName);
            thumbnailView1.ItemCount = activeList.Count;
            if (listView1.Visible)
            {
				listViewUpdate(activeList);
            }
            controlUpdate();
        }

        /// <summary>
        /// In list view, each row's check is flipped and copied into its data through
        /// listView1_ItemChecked. In thumbnail view, the data is flipped directly, then the list is
        /// refiltered and the cells refetched.
        /// </summary>
        private void buttonClickInvertSelect(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportInvertSelectCheck);
            if (listView1.Visible)
            {
                foreach (ListViewItem item in virtualItem)
                {
                    item.Checked = !item.Checked;
                    // Handle画像再描画の為にコール追加
                    listView1_ItemChecked(sender, new ItemCheckedEventArgs(item));
                }

                listView1.Invalidate();
                listView1.Focus();
            }
            else
            {
                foreach (ObjectItemInfo info in activeList)
                {
                    ThumbnailData th = GetThumbnailData(info);
                    th.Check = !th.Check;
                }
                ActiveListUpdate();
                thumbnailView1.RenewRetrieveItem();
            }
		}

        #region toolstrip

        private void showVersionDialog(object sender, EventArgs e)
        {
            using (VersionDialog versionDlg = new VersionDialog())
            {
                versionDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Counts checked items and the total on volumes with no access error and a nonzero
        /// capacity. The total is counted over those volumes only, so it is not tied to the current
        /// folder or filters.
        /// </summary>
        private int IsCheckedItemCount(out int total)
        {
            int chk = 0;

            total = 0;
            try
            {
                foreach (CameraObjectTreeController.VolumeInfo volInfo in theTree.VolumeList)
                {
                    if (volInfo.Info.Access != EdsAccess.Error && volInfo.Info.MaxCapacity != 0)
                    {
                        foreach (ObjectItemInfo item in volInfo.Items)
                        {
                            total++;
                            if (GetThumbnailData(item).Check)
                                chk++;
                        }
                    }
                }
            }
            catch {
                // An exception, such as the one a null entry raises in GetThumbnailData, removes
                // every null entry from every volume. The count then starts again from the
                // beginning.
                foreach (CameraObjectTreeController.VolumeInfo volInfo in theTree.VolumeList)
                {
                    for (int i = volInfo.Items.Count - 1; i >= 0; i--)
                    {
                        if(volInfo.Items[i] == null)
                        {
                            volInfo.Items.RemoveAt(i);
                        }
                    }
                }
                return IsCheckedItemCount(out total);
            }
            return chk;
        }

        /// <summary>
        /// Any exception ends the count early, and the count reached so far is returned.
        /// </summary>
        private int IsCheckedActiveItemCount()
        {
            int chk = 0;

            try
            {
                foreach (ObjectItemInfo item in activeList)
                {
                    if (GetThumbnailData(item).Check)
                        chk++;
                }
            }
            catch
            {
            }

            return chk;
        }

        /// <summary>
        /// Collects the checked items of all volumes, each followed by its sub-items.
        /// </summary>
        private List<ObjectItemInfo> GetCheckedObjectItemList()
        {
            List<ObjectItemInfo> list = new List<ObjectItemInfo>();
            foreach (CameraObjectTreeController.VolumeInfo volInfo in theTree.VolumeList)
            {
                foreach (ObjectItemInfo item in volInfo.Items)
                {
                    ThumbnailData data = GetThumbnailData(item);
                    bool withinSizeLimit = true;
                    if (data.Check)
                    {
                        // An item over DLCheck's size limit is left out, together with its
                        // sub-items, unless large files may be saved. Show4GBMsg is raised so
                        // doDownload can tell the user once.
                        if (DLCheck.isCheckfileSize(DLCheck.Maxsize, item.DirectoryInfo.Size) && !DLCheck.isSave4GBfile())
                        {
                            DLCheck.Show4GBMsg = true;
                            withinSizeLimit = false;
                        }
                        if (withinSizeLimit)
                        {
                            list.Add(item);
							if (item.Items != null)
							{
								foreach (ObjectItemInfo subitem in item.Items)
								{
									list.Add(subitem);
								}
							}
						}
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the delete order from the checked items in activeList. An item whose file name is
        /// 36 characters or longer comes after its sub-items, which are added last to first. A
        /// shorter name comes before its sub-items in their own order, and an item without
        /// sub-items is added alone.
        /// </summary>
        private List<ObjectItemInfo> GetCheckedActiveListItemList()
        {
            List<ObjectItemInfo> list = new List<ObjectItemInfo>();
            foreach (ObjectItemInfo item in activeList)
            {
                if (GetThumbnailData(item).Check)
                {
					if (item.Items == null)
						list.Add(item);
					else if (Path.GetFileName(item.SourcePath).Length >= 36)
					{
						foreach (ObjectItemInfo obj in Enumerable.Reverse(item.Items))
						{
							list.Add(obj);
						}
						list.Add(item);
                    }
                    else
                    {
						list.Add(item);
						foreach (ObjectItemInfo obj in item.Items)
						{
							list.Add(obj);
						}
					}
                }
            }
            return list;
        }

        /// <summary>
        /// Requests a UI lock with argument 1. doDownload runs when the answer arrives.
        /// </summary>
        private void buttonClickDownload(object sender, EventArgs e)
        {
            if (!stateUILock && (controller != null))
            {
                stateUILock = true;
                controller.actionPerformed("UILock", new UILockedEventArgs(1), new AsyncCallback(doDownload));
            }
        }

        /// <summary>
        /// Runs after the UI lock answer, on the window thread. It asks for the download folder,
        /// collects the checked items and makes sure the save drive has room. It then shows the
        /// modal progress dialog for the list. The lock is released and the view refiltered at the
        /// end, unless the lock itself failed.
        /// </summary>
        private void doDownload(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(doDownload), new object[] { ar });
                return;
            }

            stateUILock = false;

            // AsyncState carries the lock result. On failure no unlock is sent and no refresh is
            // done.
            if (Convert.ToUInt32(ar.AsyncState) != EDSDK.EDS_ERR_OK)
                return;

            DownloadFolderConfirmDlg dlg = new DownloadFolderConfirmDlg();
            dlg.AppSettingDlg = appSetting;
            appSetting.SetCameraController(controller);
            DialogResult res = dlg.ShowDialog();
            dlg.Dispose();

            if (res == DialogResult.OK)
            {
                // Cleared before collection, so the notice shows only when this download left
                // files out.
                DLCheck.Show4GBMsg = false;
                List<ObjectItemInfo> list = GetCheckedObjectItemList();
                if (DLCheck.Show4GBMsg)
                {
                    DLCheck.Show4GBfileDownLoadMsg();
                }
				// Loops until the total byte size fits. An unreadable save folder, or free space
				// not larger than the total, shows a message and a folder browser; cancelling the
				// browser leaves res not OK, so no download starts. For example, 2 GB of items on
				// a drive with exactly 2 GB free still fails, because the test is >=.
				ulong totalSize = 0;
				ulong destSize = 0;
				foreach(ObjectItemInfo item in list)
				{
					totalSize += item.DirectoryInfo.Size;
				}
				bool result = false;
                while (!result)
                {
                    bool abortFlag = false;
                    try
                    {
                        DriveInfo drinfo = new DriveInfo(AppSettings.Default.SaveFolder);
                        destSize = (ulong)drinfo.AvailableFreeSpace;
                    }
                    catch
                    {
                        abortFlag = true;
                    }
					if (abortFlag || totalSize >= destSize)
					{
						if (abortFlag)
							MessageBox.Show(StringTable.MSG_INVALID_SAVE_PATH.Replace("\\n", "\n"), "EOS Utility");
						else
							MessageBox.Show(StringTable.MSG_NOT_ENOUGH_DESTINATION.Replace("\\n", "\n"), "EOS Utility");

						CustomControl.FolderBrowser folderBrowser = new CustomControl.FolderBrowser();
						folderBrowser.SelectedPath = AppSettings.Default.SaveFolder;
						res = folderBrowser.ShowDialog();
						if (res != DialogResult.OK)
							break;
						AppSettings.Default.SaveFolder = folderBrowser.SelectedPath;
						AppSettings.Default.Save();
					}
					else
					{
						result = true;
					}
				}
				if (res == DialogResult.OK)
                {
                    DownloadProgress dlProgDlg = new DownloadProgress();
                    dlProgDlg.DownloadList = list;
                    dlProgDlg.CameraController = controller;
                    dlProgDlg.ItemListArgs = new ObjectItemInfoListArgs(list, DownloadEventArgs.DownloadSource.Normal);

                    // downloading is true only around the modal dialog, so initialize ignores tree
                    // events from other threads during the download.
                    downloading = true;
                    thumbnailView1.IsDownload = true;
                    dlProgDlg.ShowDialog();
                    thumbnailView1.IsDownload = false;
                    downloading = false;

                    dlProgDlg.Dispose();
                }
            }

            // The unlock and the refilter run whatever the dialogs returned.
            if (controller != null)
                controller.actionPerformed("UIUnLock", new UILockedEventArgs());

            ActiveListUpdate();
        }

        private void buttonClickItemDelete(object sender, EventArgs e)
        {
            if (!stateUILock && (controller != null))
            {
                stateUILock = true;
                controller.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(doItemDelete));
            }
        }

        /// <summary>
        /// Runs after the UI lock answer, on the window thread. After one confirmation, it deletes
        /// the checked active items one at a time with the window disabled. Read-only items are
        /// skipped and trigger the final protected warning, as do failed deletions. A busy camera
        /// stops the loop at once. The view is rebuilt through initialize at the end.
        /// </summary>
        private void doItemDelete(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(doItemDelete), new object[] { ar });
                return;
            }
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportDeleteImages);

            stateUILock = false;

            if (Convert.ToUInt32(ar.AsyncState) != EDSDK.EDS_ERR_OK)
                return;


            // The list is taken before the confirmation, in the order GetCheckedActiveListItemList
            // defines.
            List<ObjectItemInfo> deleteTargetList = GetCheckedActiveListItemList();

            DialogResult res = MessageBox.Show(StringTable.MSG_DELETE_WARNING.Replace("\\n", "\n"), "EOS Utility",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            this.Invalidate();

            if (res == DialogResult.Yes)
            {
                this.Enabled = false;
                bool protectFlag = false;
				
				// Names from every volume's print and send mark lists. Items included in one of
				// them need their own confirmation.
				List<string> DPOFList = new List<string>();
				foreach (CameraObjectTreeController.VolumeInfo volInfo in theTree.VolumeList)
				{
					DPOFList.AddRange(volInfo.PrintMark);
					DPOFList.AddRange(volInfo.SendMark);
				}

                bool batchDelete = false;
				uint group = 0;
				uint lastGroup = 0;
                deleting = true;
				foreach (ObjectItemInfo item in deleteTargetList)
				{
					this.Cursor = Cursors.WaitCursor;
					if ((item.Attribute & EdsFileAttribute.ReadOnly) == 0)
					{
						res = DialogResult.Yes;
						if (!batchDelete)
						{
							// The mark check runs only for the first item of a new GroupID, so
							// each group is asked about at most once.
							if (lastGroup != item.DirectoryInfo.GroupID)
							{
								bool dpofFlag = false;
								foreach (string dpofName in DPOFList)
								{
									if (item.IsIncluded(dpofName))
									{
										dpofFlag = true;
										break;
									}
								}
								if (dpofFlag)
								{
									// The name shown joins the folder's three-digit prefix and
									// four characters from position 4 of the file name, e.g.
									// "100ABCDE/IMG_0042.CR3" gives "100-0042".
									string name = Path.GetFileName(Path.GetDirectoryName(item.SourcePath)).Substring(0, 3) + "-" + Path.GetFileNameWithoutExtension(item.SourcePath).Substring(4, 4);
									res = MessageBoxEx.Show(string.Format(StringTable.MSG_DELETE_CONFIRM.Replace("\\n", "\n"), name), "EOS Utility", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
									this.Invalidate(true);
								}
							}
							// Cancel stops the loop. OK deletes this item and every later one
							// without further prompts.
							if (res == DialogResult.Cancel)
								break;
							if (res == DialogResult.OK)
							{
								batchDelete = true;
								res = DialogResult.Yes;
							}
						}
						// group remembers the group the user declined, so later members of that
						// group fall into the else branch and are skipped.
						if ((res == DialogResult.Yes) && (group != item.DirectoryInfo.GroupID))
						{
							uint result = controller.actionPerformedSync("deleteDirectoryItem", new ObjectEventArgs(item.ObjectRef));
							// A busy camera stops the whole loop; other errors are only noted for
							// the protected warning.
							if (result == EDSDK.EDS_ERR_DEVICE_BUSY)
							{
								MessageBox.Show(StringTable.MSG_UNAVAIL_DELETE_FILE, "EOS Utility",
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
							}
							else if (result != EDS_ERR_OK)
							{
								protectFlag = true;
							}
                            // Lets the window repaint between deletions, since the loop holds the
                            // window thread.
                            Application.DoEvents();
						}
						else
							group = item.DirectoryInfo.GroupID;
						lastGroup = item.DirectoryInfo.GroupID;
					}
					else
						protectFlag = true;
				}
				deleting = false;

                this.Cursor = Cursors.Default;
                this.Enabled = true;
                if (protectFlag)
                {
                    res = MessageBox.Show(StringTable.MSG_DELETE_PROTECTED_WARNING, "EOS Utility",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (controller != null)
                controller.actionPerformed("UIUnLock", new UILockedEventArgs());
            initialize(this, EventArgs.Empty);
        }

        /// <summary>
        /// Continues only when a synchronous UI lock succeeds, and releases that lock before the
        /// dialog opens. It refreshes targetVolume, then hands the format dialog the checked tab's
        /// image, the target volume and the slot index. Slot 2 wins when both tabs are checked.
        /// </summary>
        private void buttonClickItemFormat(object sender, EventArgs e)
        {
            if (controller.actionPerformedSync("UILock", new UILockedEventArgs()) == EDSDK.EDS_ERR_OK)
            {
                controller.actionPerformedSync("UIUnLock", new UILockedEventArgs());
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportCardFormat);
                updateVolumeInfo();
                FormatCard dlg = new FormatCard();

                dlg.SetCameraController(controller);
                // 今は、画像ダウンロード中もフォーマットますようにします。
                dlg.tab1 = bitmapButtonSlot1.Checked? bitmapButtonSlot1.ImageNormalChecked: bitmapButtonSlot1.ImageDisabled;
                dlg.TargetVolume = targetVolume.Info;

                if (bitmapButtonSlot1.Checked)
                {
                    dlg.Slot = 0;
                }
                if (bitmapButtonSlot2.Checked)
                {
                    dlg.Slot = 1;
                }

                dlg.ShowDialog();
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Starting from Rectangle.Empty keeps the point (0, 0) inside the union even when no
        /// screen covers it.
        /// </summary>
        private Rectangle GetRectAllWindow()
        {
            System.Drawing.Rectangle rectWindow = System.Drawing.Rectangle.Empty;
            Screen[] srceens = Screen.AllScreens;
            for (int i = 0; i < srceens.Length; i++)
            {
                rectWindow = System.Drawing.Rectangle.Union(rectWindow, srceens[i].Bounds);
            }

            return rectWindow;
        }

        /// <summary>
        /// Restores the saved placement, creates the info handle, adds the rating menus for models
        /// that support rating, and runs the thumbnail setup. It then restores the list column
        /// order and sort state from the settings and sets the tooltips.
        /// </summary>
        private void SelectedImageDownload_Load(object sender, EventArgs e)
        {
            comboDateFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ModifyWindowParam();
            // On failure the handle is reset to zero, which turns every later info request into a
            // no-op.
            if (EDSDK.EdsCreateCtgInfoRef(out ctgInfoRef) != EDSDK.EDS_ERR_OK)
            {
                ctgInfoRef = IntPtr.Zero;
            }
            // The designer fills contextMenuStrip1 with six entries, so this count test lets the
            // five rating entries be added only once. The Edit menu gets new items instead of the
            // same ones, since a ToolStripItem belongs to only one strip at a time.
            if (controller != null && controller.CameraModel.IsSupportRating && contextMenuStrip1.Items.Count == 6)
            {
                ToolStripMenuItem menu1 = new ToolStripMenuItem(MenuItemRating1.Text, MenuItemRating1.Image, new EventHandler(selectRating1), MenuItemRating1.ShortcutKeys);
                ToolStripMenuItem menu2 = new ToolStripMenuItem(MenuItemRating2.Text, MenuItemRating2.Image, new EventHandler(selectRating2), MenuItemRating2.ShortcutKeys);
                ToolStripMenuItem menu3 = new ToolStripMenuItem(MenuItemRating3.Text, MenuItemRating3.Image, new EventHandler(selectRating3), MenuItemRating3.ShortcutKeys);
                ToolStripMenuItem menu4 = new ToolStripMenuItem(MenuItemRating4.Text, MenuItemRating4.Image, new EventHandler(selectRating4), MenuItemRating4.ShortcutKeys);
                ToolStripMenuItem menu5 = new ToolStripMenuItem(MenuItemRating5.Text, MenuItemRating5.Image, new EventHandler(selectRating5), MenuItemRating5.ShortcutKeys);
                MenuItemSelectImage.DropDownItems.Add(menu1);
                MenuItemSelectImage.DropDownItems.Add(menu2);
                MenuItemSelectImage.DropDownItems.Add(menu3);
                MenuItemSelectImage.DropDownItems.Add(menu4);
                MenuItemSelectImage.DropDownItems.Add(menu5);
                contextMenuStrip1.Items.Add(MenuItemRating1);
                contextMenuStrip1.Items.Add(MenuItemRating2);
                contextMenuStrip1.Items.Add(MenuItemRating3);
                contextMenuStrip1.Items.Add(MenuItemRating4);
                contextMenuStrip1.Items.Add(MenuItemRating5);
            }
            thumbnailView1_Load(sender, e);
            // Restores the display order saved in FormClosing, one comma-separated number per
            // column.
            string value = Properties.Settings.Default.ListColumnDisplayIndex;
            if(!string.IsNullOrEmpty(value))
            {
                string[] index = value.Split(',');
                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    listView1.Columns[i].DisplayIndex = int.Parse(index[i]);
                }
            }
            // Every column defaults to a true Tag, which listView1_ColumnClick reads as a
            // descending sort. The saved values replace the defaults when present.
            for (int i = 0; i < listView1.Columns.Count; i++)
            {
                listView1.Columns[i].Tag = true;
            }
            value = Properties.Settings.Default.ListSorter;
            if (!string.IsNullOrEmpty(value))
            {
                string[] Sorter = value.Split(',');
                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    listView1.Columns[i].Tag = bool.Parse(Sorter[i]);
                }
            }
            // The column sorted last time. listViewUpdate re-sorts by it when the list is built.
            previousSorrtIndex = Properties.Settings.Default.ListSortColumIndex;
            this.bitmapButtonInvertSel.Text = string.Empty;
            this.bitmapButtonSelectedOnly.Text = string.Empty;
            toolTipThm.SetToolTip(btnViewModeThm, StringTable.STR_TOOLTIP_THUMBNAIL_VIEW);
            toolTipList.SetToolTip(btnViewModeList, StringTable.STR_TOOLTIP_LIST_VIEW);
            toolTipInfo.SetToolTip(btnInfo, StringTable.STR_TOOLTIP_INFO);
            toolTipDateFilter.SetToolTip(comboDateFilter, StringTable.STR_TOOLTIP_DATE_FILTER);
            toolTipSort.SetToolTip(btnSorter, StringTable.STR_TOOLTIP_SORT);
            toolTipImageSel.SetToolTip(bitmapButtonImageSelect, StringTable.STR_TOOLTIP_SELECT);
            toolTipInvart.SetToolTip(bitmapButtonInvertSel, StringTable.STR_TOOLTIP_INVERT);
            toolTipSelOnly.SetToolTip(bitmapButtonSelectedOnly, StringTable.STR_TOOLTIP_SELONLY);
            toolTipDelete.SetToolTip(bitmapButtonDelete, StringTable.STR_TOOLTIP_DELETE);
        }

        /// <summary>
        /// Applies the saved size and location, moving the window to the origin when it would not
        /// fit on the screens. Any exception leaves the placement as it was at that point.
        /// </summary>
        private void ModifyWindowParam()
        {
            try
            {
                this.Size = Properties.Settings.Default.ThumbnailViewSize;
                this.Location = Properties.Settings.Default.ThumbnailLocation;

                //windowsの大きさ（X座標 + 横幅）
                rectAllWindow = GetRectAllWindow();
                if (!rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
                {
                    this.Location = new Point(0, 0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requests a UI lock; doShowCapture acts on the answer.
        /// </summary>
        private void buttonClickShowCapture(object sender, EventArgs e)
        {
            if (!stateUILock && (controller != null))
            {
                stateUILock = true;
                controller.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(doShowCapture));
            }
			// Turning the tooltip off and on again closes any tip that is showing.
			toolTipSelOnly.Active = false;
			toolTipSelOnly.Active = true;
		}

		/// <summary>
		/// After a successful lock, the lock is released synchronously before ShowCapture is
		/// raised. A failed lock does nothing else.
		/// </summary>
		private void doShowCapture(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(doShowCapture), new object[] { ar });
                return;
            }

            stateUILock = false;

            if (Convert.ToUInt32(ar.AsyncState) == EDSDK.EDS_ERR_OK)
            {
                if (controller != null)
                    controller.actionPerformedSync("UIUnLock", new UILockedEventArgs());
                if (ShowCapture != null)
                    ShowCapture(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Saves the application settings first, even when a lock request is already pending and no
        /// new one is sent.
        /// </summary>
        private void buttonClickShowMainMenu(object sender, EventArgs e)
        {
			AppSettings.Default.Save();
            if (!stateUILock && (controller != null))
            {
                stateUILock = true;
                controller.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(doShowMainMenu));
            }
        }

        private void doShowMainMenu(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(doShowMainMenu), new object[] { ar });
                return;
            }

            stateUILock = false;

            if (Convert.ToUInt32(ar.AsyncState) == EDSDK.EDS_ERR_OK)
            {
                if (controller != null)
                    controller.actionPerformedSync("UIUnLock", new UILockedEventArgs());
                if (ShowMainMenu != null)
                    ShowMainMenu(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the settings dialog on its save folder page. With a controller, a UI lock is taken
        /// first, and showAppSettingDlg shows the dialog.
        /// </summary>
        private void buttonClickShowAppSetting(object sender, EventArgs e)
        {
            if (appSetting != null)
            {
                appSetting.TabPage = ApplicationSettings.Page.SaveFolder;
                if (controller != null)
                {
                    controller.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showAppSettingDlg));
                }
                else
                {
                    appSetting.SetCameraController(controller);
                    appSetting.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The dialog shows and the lock is released only when the lock succeeded.
        /// </summary>
        private void showAppSettingDlg(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(showAppSettingDlg), new object[] { ar });
                return;
            }

            if (Convert.ToUInt32(ar.AsyncState) == EDSDK.EDS_ERR_OK)
            {
                if (appSetting != null)
                {
                    appSetting.SetCameraController(controller);
                    appSetting.ShowDialog();
                }
                if (controller != null)
                    controller.actionPerformed("UIUnLock", new UILockedEventArgs());
            }
        }

        /// <summary>
        /// Checks every item in activeList; items hidden by the filters keep their state.
        /// </summary>
        private void selectAll_Click(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = true;
            }
            ActiveListUpdate();
        }

        /// <summary>
        /// Checks exactly the items whose Archive bit is set. A clear Archive bit is what draws the
        /// downloaded badge in thumbnailView1RetrieveItem.
        /// </summary>
        private void selectNonDownload(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (item.Attribute & EdsFileAttribute.Archive) != 0 ? true : false;
            }
            ActiveListUpdate();
        }

        /// <summary>
        /// Checks read-only items and unchecks all others in activeList.
        /// </summary>
        private void selectProtected(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (item.Attribute & EdsFileAttribute.ReadOnly) != 0 ? true : false;
            }
            ActiveListUpdate();
        }

        /// <summary>
        /// The inverse of selectProtected: checks the items without the ReadOnly bit.
        /// </summary>
        private void selectNonProtected(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (item.Attribute & EdsFileAttribute.ReadOnly) == 0 ? true : false;
            }
            ActiveListUpdate();
        }

		/// <summary>
		/// Checks items with a print mark and unchecks the rest.
		/// </summary>
		private void selectPrint(object sender, EventArgs e)
		{
			foreach (ObjectItemInfo item in activeList)
			{
				ThumbnailData data = GetThumbnailData(item);
				data.Check = item.IsPrintMark;
            }
            ActiveListUpdate();
        }

        /// <summary>
        /// Checks items with a send mark and unchecks the rest.
        /// </summary>
        private void selectSend(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = item.IsSendMark;
            }
            ActiveListUpdate();
        }


        /// <summary>
        /// Decides whether the print selection menu is enabled: true when any item in activeList
        /// has a print mark.
        /// </summary>
        private bool IsSelectPrint()
        {
            foreach (ObjectItemInfo item in activeList)
            {
                if(item.IsPrintMark)
                {
                    return true;
                }
			}
			return false;
		}

        /// <summary>
        /// Same test as IsSelectPrint, for send marks.
        /// </summary>
        private bool IsSelectSend()
        {
            foreach (ObjectItemInfo item in activeList)
            {
                if (item.IsSendMark)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears every check in activeList only.
        /// </summary>
        private void selectAllReset_Click(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = false;
            }
            ActiveListUpdate();
        }

        /// <summary>
        /// Each rating selector checks the items whose rating is at least its level and at most 5,
        /// and unchecks the rest. For example, level 3 checks ratings 3, 4 and 5.
        /// </summary>
        private void selectRating1(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (data.Rating >= 1 && data.Rating <= 5) ? true : false;
            }
            ActiveListUpdate();
        }
        private void selectRating2(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (data.Rating >= 2 && data.Rating <= 5) ? true : false;
            }
            ActiveListUpdate();
        }
        private void selectRating3(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (data.Rating >= 3 && data.Rating <= 5) ? true : false;
            }
            ActiveListUpdate();
        }
        private void selectRating4(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (data.Rating >= 4 && data.Rating <= 5) ? true : false;
            }
            ActiveListUpdate();
        }
        /// <summary>
        /// The top level checks only rating 5.
        /// </summary>
        private void selectRating5(object sender, EventArgs e)
        {
            foreach (ObjectItemInfo item in activeList)
            {
                ThumbnailData data = GetThumbnailData(item);
                data.Check = (data.Rating == 5) ? true : false;
            }
            ActiveListUpdate();
        }

        /// <summary>
        /// Takes the source path up to and including the first ':' as the volume label, so
        /// "SD:/DCIM/100ABCDE/IMG_0001.JPG" gives "SD:". Returns the volume with that label, or
        /// null.
        /// </summary>
        private CameraObjectTreeController.VolumeInfo FindVolumeInfo(ObjectItemInfo item)
        {
            string str = item.SourcePath;
            str = str.Remove(str.IndexOf(':') + 1);
            foreach (CameraObjectTreeController.VolumeInfo volumeInfo in theTree.VolumeList)
            {
                if (str == volumeInfo.Info.szVolumeLabel)
                    return volumeInfo;
            }
            return null;
        }

        /// <summary>
        /// Collapses the folder pane to 15 pixels while remembering its width, and restores that
        /// width on the next click.
        /// </summary>
        private void bitmapButton3_Click(object sender, EventArgs e)
        {
            if (originalSplitterDistance == 0)
            {
                originalSplitterDistance = splitContainer1.SplitterDistance;
                splitContainer1.SplitterDistance = 15;
            }
            else
            {
                splitContainer1.SplitterDistance = originalSplitterDistance;
                originalSplitterDistance = 0;
            }
        }

        /// <summary>
        /// Handles only product name changes. Those are moved to the window thread and shown in the
        /// window title.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_ProductName)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                }
                else
                {
                    string s = (string)e.Data;
                    
                    if(string.Compare(s.Substring(0,5), "SELNEVEL", true) == 0)
                        s = s.Remove(0, 5);
                    this.Text = "EOS Utility - " + s;
                    this.Invalidate();
                }
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the selection menu at the lower right corner of the select button, dropping to the
        /// left.
        /// </summary>
        private void bitmapButton5_Click(object sender, EventArgs e)
        {
                contextMenuStrip1.Show(panel2.PointToScreen(new Point(bitmapButtonImageSelect.Right, bitmapButtonImageSelect.Bottom)), System.Windows.Forms.ToolStripDropDownDirection.Left);
		}

		private void DispFocus(System.Windows.Forms.Control cntrol)
		{
			System.Windows.Forms.Control.ControlCollection ctrls = cntrol.Controls;
            foreach (Control ctrl in ctrls)
            {
                if (ctrl.Controls.Count != 0)
                {
                    DispFocus(ctrl);
                }

                bool focused = ctrl.Focused;
            }
			bool focus2 = cntrol.Focused;
		}

		private void SelectedImageDownload_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DispFocus(this.ActiveControl);
		}

		private void panel5_Enter(object sender, EventArgs e)
		{
		}

		private void panel5_Leave(object sender, EventArgs e)
		{
		}


		private void bitmapButtonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Version_Click(object sender, EventArgs e)
		{
			VersionDialog dlg = new VersionDialog();
			dlg.ShowDialog();
			dlg.Dispose();
		}

		/// <summary>
		/// Starts the shell's "explore" verb on the save folder. Any exception is ignored.
		/// </summary>
		private void openExplore(object sender, EventArgs e)
		{
			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo();
				startInfo.FileName = controller.CameraModel.SaveFolder;
				startInfo.Verb = "explore";
				Process.Start(startInfo);
			}
			catch
			{
			}
		}

		private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{

		}

        /// <summary>
        /// Returns the volume with exactly this label, or null.
        /// </summary>
        private CameraObjectTreeController.VolumeInfo GetVolumeInfo(string label)
        {
            foreach (CameraObjectTreeController.VolumeInfo info in theTree.VolumeList)
            {
                if (info.Info.szVolumeLabel == label)
                    return info;
            }
            return null;
        }
        private void waringTextEventHandler(object sender, StringEventArgs e)
        {
            // The warning controller outlives a closed window and still reports to it.
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StringEventHandler(waringTextEventHandler), new object[] { sender, e });
            }
            else
            {
                warmingController.Enabled = true;
                // For these two warning kinds the label is cleared instead of showing their text.
                if ((warmingController.WarningID == WarningMsgController.Warning.AvailableShots0) || (warmingController.WarningID == WarningMsgController.Warning.CardWriteProtected))
                {
                    antiAliasLabel1.Text = string.Empty;
                }
                else
                    antiAliasLabel1.Text = e.Text;
                antiAliasLabel1.Invalidate();
            }
        }

        /// <summary>
        /// Clears the checks and selection on every volume's items, then reopens the volume of the
        /// current storage, completing the label with the same ':' and "CF:" rules as initialize.
        /// Any exception is swallowed.
        /// </summary>
        public void SelectAllReset(object sender, EventArgs e)
        {
            try
            {
                if ( theTree == null )
                    return;

                foreach (CameraObjectTreeController.VolumeInfo volInfo in theTree.VolumeList)
                {
                    foreach (ObjectItemInfo item in volInfo.Items)
                    {
                        ThumbnailData data = GetThumbnailData(item);
                        data.Check = false;
                        data.Selected = false;
                    }
                }
                string currentStorage = controller.CameraModel.CurrentStorage;
                if (currentStorage != null)
                {
                    if (currentStorage.IndexOf(':') < 0)
                        currentStorage += ":";
                }
                else
                    currentStorage = "CF:";
                volumeChange(currentStorage);
            }
            catch
            {
            }
        }

        public event EventHandler ShowQuickReview;
		private void btnQuickReview_Click(object sender, EventArgs e)
		{
            if (ShowQuickReview != null)
				ShowQuickReview(this, EventArgs.Empty);
			toolTipInvart.Active = false;
			toolTipInvart.Active = true;
		}

		/// <summary>
		/// Refreshes the volume info synchronously, then points targetVolume at the volume of the
		/// checked tab, slot 2 winning when both are checked. With no tab checked, targetVolume
		/// stays as it was.
		/// </summary>
		private void updateVolumeInfo()
        {
            if (controller != null)
            {
                string s = null;

                // get current information
                controller.actionPerformedSync("getVolumeInfo", EventArgs.Empty);
                if (bitmapButtonSlot1.Checked)
                {
                    s = controller.CameraModel.VolumeLabelSlot1;
                }
                if (bitmapButtonSlot2.Checked)
                {
                    s = controller.CameraModel.VolumeLabelSlot2;
                }

                foreach (CameraObjectTreeController.VolumeInfo volInfo in theTree.VolumeList)
                {
                    if (volInfo.Info.szVolumeLabel == s && s != null)
                    {
                        targetVolume = volInfo;
                    }
                }
            }

        }

        /// <summary>
        /// Polls until a current storage is reported, then stops itself and runs initialize.
        /// thumbnailView1RetrieveItem also starts it while a camera job holds back thumbnail
        /// requests.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
			if (!string.IsNullOrEmpty(controller.CameraModel.CurrentStorage))
			{
				timer1.Enabled = false;
				initialize(this, EventArgs.Empty);
			}
        }

		/// <summary>
		/// Single shot: it stops itself, re-sorts and refilters, and restores the cursor that
		/// initialize switched to waiting.
		/// </summary>
		private void sortTimer_Tick(object sender, EventArgs e)
		{
			sortTimer.Stop();
			targetItemList.Sort(NumberSorter);
			ActiveListUpdate();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Flips the stored order and re-sorts items and folders, but only once a volume is open.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.targetVolume != null)
			{
                AppSettings.Default.ThumbDescendingOrder = !AppSettings.Default.ThumbDescendingOrder;
                targetItemList.Sort(NumberSorter);
                targetVolume.Folders.Sort(FolderSorter);
                ActiveListUpdate();
            }
		}

		/// <summary>
		/// btnSorter toggles itself, and its checked state means descending. thumbnailView1_Load
		/// restores that state from the setting.
		/// </summary>
		private void btnSort_Click(object sender, EventArgs e)
		{
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportSettingSort);
			if (btnSorter.Checked)
			{
				DescendingToolStripMenuItem_Click(this, EventArgs.Empty);
			}
			else
			{
				AscendingToolStripMenuItem_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Both sort handlers write the setting, re-sort items and folders, refilter, scroll to the
		/// top and refetch every cell. They use targetVolume, so a volume must already be open.
		/// </summary>
		private void AscendingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AppSettings.Default.ThumbDescendingOrder = false;
			targetItemList.Sort(NumberSorter);
			targetVolume.Folders.Sort(FolderSorter);
			ActiveListUpdate();
			thumbnailView1.ScrollBarToTop();
			thumbnailView1.RenewRetrieveItem();
		}

		private void DescendingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AppSettings.Default.ThumbDescendingOrder = true;
			targetItemList.Sort(NumberSorter);
			targetVolume.Folders.Sort(FolderSorter);
			ActiveListUpdate();
			thumbnailView1.ScrollBarToTop();
			thumbnailView1.RenewRetrieveItem();
		}
        /// <summary>
        /// Records the choice for analytics and sets infoFlag. Each caller then refilters so the
        /// captions are redrawn.
        /// </summary>
        private int InfoFlag
        {
            set
            {
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportDispInfo);
                infoFlag = value;
            }
        }

		/// <summary>
		/// dateTime counts seconds from startDate. Multiplying by 10,000,000 gives ticks, and
		/// adding startDate's ticks gives the DateTime, which is labelled Local without any
		/// conversion. For example, 86400 lands one day after startDate. The short date text is
		/// shared with the date combo and isDateFilter, so all three must format alike.
		/// </summary>
		private string itemDate(ObjectItemInfo item)
		{
			long time = 0;
			time = (long)item.DirectoryInfo.dateTime;
			time *= 10000000;
			DateTime startDate = new DateTime(1970, 1, 1);
			time += startDate.Ticks;
			DateTime localTime = new DateTime(time, System.DateTimeKind.Local);
			return localTime.ToString("d");
		}

		/// <summary>
		/// Same conversion as itemDate, plus hours and minutes as two digits each. For example,
		/// 3600 seconds after startDate shows startDate's short date followed by "01:00".
		/// </summary>
		private string itemDateTime(uint time)
		{
			long stime = 0;
			stime = (long)time;
			stime *= 10000000;
			DateTime startDate = new DateTime(1970, 1, 1);
			stime += startDate.Ticks;
			DateTime localTime = new DateTime(stime, System.DateTimeKind.Local);
			return localTime.ToString("d") + " " + localTime.Hour.ToString("D2") + ":" + localTime.Minute.ToString("D2");
		}

        /// <summary>
        /// Index 0 is "all dates", so only a later entry filters. The comparison is against the
        /// item's short date text.
        /// </summary>
        private bool isDateFilter(ObjectItemInfo item)
        {
            bool bret = true;
            if ((comboDateFilter.SelectedIndex > 0) && (itemDate(item) != comboDateFilter.Text))
                bret = false;
            return bret;
        }

		/// <summary>
		/// FolderSelectUpdate disables the combo while it sets the index, so this refresh runs only
		/// for user changes.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (comboDateFilter.Enabled)
            {
				thumbnailView1.Seek(0);
                ActiveListUpdate();
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportDateFilter);
            }
		}

		/// <summary>
		/// Puts the list view in the thumbnail view's place and size, disables the size buttons,
		/// turns selected-only off, then refilters and builds the rows.
		/// </summary>
		private void btnListViewMode_Click(object sender, EventArgs e)
		{
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportDispList);
			thumbnailView1.Visible = false;
			listView1.Visible = !thumbnailView1.Visible;
			listView1.Location = thumbnailView1.Location;
			listView1.Size = thumbnailView1.Size;
			btnViewModeList.Checked = true;
			btnViewModeThm.Checked = false;
			this.bitmapButtonSmall.Enabled = false;
			this.bitmapButtonLarge.Enabled = false;
			bitmapButtonSelectedOnly.Checked = false;
			ActiveListUpdate();
			listViewUpdate(activeList);
		}

		/// <summary>
		/// Brings the thumbnail grid back and re-applies its size. That also re-enables the size
		/// buttons that list mode disabled.
		/// </summary>
		private void btnThmViewMode_Click(object sender, EventArgs e)
		{
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.SelImportDispList);
			thumbnailView1.Visible = true;
			listView1.Visible = !thumbnailView1.Visible;
			listView1.Location = thumbnailView1.Location;
			listView1.Size = thumbnailView1.Size;
			btnViewModeList.Checked = false;
			btnViewModeThm.Checked = true;
			ActiveListUpdate();
			SetThumbnailImageSize(this.thumbnailView1.ThumbnailImageSize);
		}

		/// <summary>
		/// Ratings 0 to 5 become that many stars; any other value gives an empty string.
		/// </summary>
		private string getRatingText(int rating)
		{
			string[] ratingMark = { "", "*", "**", "***", "****", "*****" };
			if (0 <= rating && rating <= 5)
				return ratingMark[rating];
			return "";
		}

		/// <summary>
		/// Rows backing the virtual list view, one per activeList item at build time. Sorting
		/// reorders this array, so its positions need not match activeList.
		/// </summary>
		private ListViewItem[] virtualItem;

        /// <summary>
        /// Rebuilds every list row from list. The subitems after the empty first cell are name,
        /// date, type, size, folder and rating, matching the column order. The date, size and
        /// folder cells carry numeric Tags that the column sort can read. Each row keeps its
        /// ObjectItemInfo in Tag, which listView1_ItemChecked uses to reach the data. The list is
        /// then sorted by the saved column.
        /// </summary>
        private void listViewUpdate(List<ObjectItemInfo> list)
        {
            // ListViewItemの用意
            virtualItem = new ListViewItem[list.Count];

            listView1.VirtualMode = true;
            // The size stays 0 while the array is rebuilt, so the control requests no row in the
            // meantime.
            listView1.VirtualListSize = 0;
            int j = 0;
            for (int i = 0; i < list.Count; i++)
            {
                ObjectItemInfo obj = list[i];
                ThumbnailData data = obj.Incidental as ThumbnailData;
                ListViewItem item = new ListViewItem();
                string fileName = Path.GetFileNameWithoutExtension(obj.DirectoryInfo.szFileName);
                // For stream 1 the name is shortened to its first 32 characters. When the name has
                // at least 42 characters, the six characters from position 36 are appended, which
                // drops positions 32 to 35, including the stream number.
                if (getStreamNum(fileName) == 1)
                {
                    if (fileName.Length >= 42)
                        fileName = fileName.Substring(0, 32) + fileName.Substring(36, 6);
                    else
                        fileName = fileName.Substring(0, 32);
                }
                item.SubItems.Add(fileName);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
                // The cell shows formatted text, while its Tag keeps the raw seconds so the sort
                // can compare numbers.
                subItem.Text = itemDateTime(obj.DirectoryInfo.dateTime);
                subItem.Tag = (ulong)obj.DirectoryInfo.dateTime;
                
                item.SubItems.Add(subItem);
                item.SubItems.Add(getFileType(obj));
                ulong size = obj.DirectoryInfo.Size;
                if (obj.Items != null)
                {
                    foreach (ObjectItemInfo sub in obj.Items)
                        size += sub.DirectoryInfo.Size;
                }
                ListViewItem.ListViewSubItem sizeSubItem = new ListViewItem.ListViewSubItem();
                sizeSubItem.Text = capacityString(size / 1024);
                // The Tag holds the total bytes of the item and its sub-items; the text shows the
                // rounded unit form.
                sizeSubItem.Tag = size;
                item.SubItems.Add(sizeSubItem);

                ListViewItem.ListViewSubItem directory = new ListViewItem.ListViewSubItem();
                directory.Text = Path.GetDirectoryName(obj.SourcePath).Replace('\\', '/');
                directory.Tag = (UInt64)obj.ImageNumber;
                item.SubItems.Add(directory);
                item.Checked = true;
                item.Checked = false;
                if (data != null)
                {
                    item.SubItems.Add(getRatingText(data.Rating));
                    item.Checked = data.Check;
                }
                else
                {
                    item.SubItems.Add("");
                }
                // listView1_ItemChecked reaches the ThumbnailData through this Tag.
                item.Tag = obj;

                virtualItem[j++] = item;
            }
            listView1.VirtualListSize = list.Count;

            // previousSorrtIndex is reset before listView1_ColumnClick is called, so the saved
            // column is re-sorted in its stored direction instead of being flipped. With no saved
            // column, column 5 (folder, whose Tag holds the image number) is used.
            int temp = previousSorrtIndex;
            if (temp <= 0)
                temp = 5;
            previousSorrtIndex = -1;
            listView1_ColumnClick(this, new ColumnClickEventArgs(temp));
            listView1.Invalidate();

            controlUpdate();
        }

		/// <summary>
		/// A click in the check box area toggles that row. When the clicked row is part of a
		/// multiple selection, its check state is copied to every selected row.
		/// </summary>
		private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            ListView listView = (ListView)sender;
            ListViewItem item = listView.GetItemAt(e.X, e.Y);
            if(item != null)
            {
                // The first 16 pixels of a row count as its check box.
                if (e.X < item.Bounds.Left + 16)  //チェックボックスクリック
                {
                    item.Checked = !item.Checked;
                    // Handle画像再描画の為にコール追加
                    listView1_ItemChecked(sender, new ItemCheckedEventArgs(item));
                    listView.Invalidate(item.Bounds);
                }
                // Uses the state after any toggle above, so one click on a check box sets the
                // whole selection.
                if (item.Selected && listView1.SelectedIndices.Count > 1)
                {
                    bool ck = item.Checked;
                    foreach (int n in listView1.SelectedIndices)
                    {
						virtualItem[n].Checked = ck;
						// Handle画像再描画の為にコール追加
						listView1_ItemChecked(sender, new ItemCheckedEventArgs(virtualItem[n]));
					}
					listView1.Invalidate();
                }
                controlUpdate();
            }
        }

        /// <summary>
        /// Copies the row's current check state into its data without changing it.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView listView = (ListView)sender;
            ListViewItem item = listView.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                listView1_ItemChecked(sender, new ItemCheckedEventArgs(item));
                listView.Invalidate(item.Bounds);
            }
        }

		/// <summary>
		/// While a sort reorders the array, a blank row is returned. An index past the array leaves
		/// e.Item unset.
		/// </summary>
		private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			if (listView1Sorting)
			{
				e.Item = new ListViewItem();
			}
			else
			{
				if (virtualItem.Length > e.ItemIndex)
					e.Item = virtualItem[e.ItemIndex];
			}
        }

        /// <summary>
        /// Selecting a range checks every row in it. Deselecting a range changes no checks.
        /// </summary>
        private void listView1_VirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                for (int i = e.StartIndex; i <= e.EndIndex; i++)
                {
					virtualItem[i].Checked = true;
					// Handle画像再描画の為にコール追加
					listView1_ItemChecked(sender, new ItemCheckedEventArgs(virtualItem[i]));
                }
                listView1.Invalidate();
            }
            controlUpdate();
        }

        /// <summary>
        /// Ignored while sorting. A selection of more than one row checks all of them.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listView1Sorting)
                return;
            if(listView1.SelectedIndices.Count > 1)
            {
                foreach (int n in listView1.SelectedIndices)
                {
					virtualItem[n].Checked = true;
					// Handle画像再描画の為にコール追加
					listView1_ItemChecked(sender, new ItemCheckedEventArgs(virtualItem[n]));
                }
				listView1.Invalidate();
				controlUpdate();
			}
        }

        /// <summary>
        /// Space toggles each selected row on its own, so mixed rows stay mixed but inverted.
        /// </summary>
        private void listView1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if(e.KeyCode == Keys.Space)
            {
                foreach (int n in listView1.SelectedIndices)
                {
					virtualItem[n].Checked = !virtualItem[n].Checked;
					// Handle画像再描画の為にコール追加
					listView1_ItemChecked(sender, new ItemCheckedEventArgs(virtualItem[n]));
                }

                listView1.Invalidate();
				controlUpdate();
			}
        }

		/// <summary>
		/// Reads the three characters at positions 33 to 35 of the name without extension as the
		/// stream number. Names shorter than 36 characters, or without digits at that place, give
		/// 0. For example, a 40-character name with "002" there gives 2.
		/// </summary>
		private int getStreamNum(string filePath)
		{
			string fileName = Path.GetFileNameWithoutExtension(filePath);

			int streamNum = 0;
			if (fileName.Length >= 36)
			{
				string str = fileName.Substring(33, 3);
				try
				{
					streamNum = int.Parse(str);
				}
				catch (Exception)
				{
				}
			}
			return streamNum;
		}

		/// <summary>
		/// Formats a size given in KB using the largest unit whose shift still leaves a nonzero
		/// whole part, cut to three or four characters. For 150000 the shift is 10, the whole part
		/// 146 and the fraction 496 * 1000 / 1024 = 484, so "146.484" is cut to "146" because the
		/// point sits at position 3. For 1536, "1.500" is cut to "1.50". Shifts 0, 10, 20 and 30
		/// select the KB, MB, GB and TB strings.
		/// </summary>
		private string capacityString(ulong capacity)
		{
			int shift = 0;
			if((capacity >> 30) != 0)
			{
				shift = 30;
			}
			else if((capacity >> 20) != 0)
			{
				shift = 20;
			}
			else if((capacity >> 10) != 0)
			{
				shift = 10;
			}
			else if(capacity != 0)
			{
				shift = 0;
			}
			string value = (capacity >> shift).ToString();
			ulong f = ((capacity >> (shift - 10)) & 0x3ff) * 1000 / 1024;
			value = value + "." + f.ToString().PadLeft(3, '0');

			int index = 4;
			if(value.IndexOf('.') == (index - 1))
			{
				index = 3;
			}
			value = value.Substring(0, index);
			string unit = "";
			switch(shift)
			{
			case 0:
				unit = StringTable.STR_KB;
				break;
			case 10:
				unit = StringTable.STR_MB;
				break;
			case 20:
				unit = StringTable.STR_GB;
				break;
			case 30:
				unit = StringTable.STR_TB;
				break;
			}
			return value + " " + unit;
		}

		/// <summary>
		/// Takes the base type from the item's format, then appends "+JPEG" or "+HEIF" for each
		/// such sub-item, so a RAW with a JPEG companion shows "RAW+JPEG". Unknown formats give an
		/// empty base.
		/// </summary>
		private string getFileType(ObjectItemInfo item)
		{
			string type = string.Empty;
            switch (item.DirectoryInfo.format)
			{
			case EdsObjectFormat.CRW:
			case EdsObjectFormat.CR2:
			case EdsObjectFormat.CR3:
			case EdsObjectFormat.CR3_HDR_CODE:
                type = "RAW";
				break;
			case EdsObjectFormat.CRM:
                type = "CRM";
                break;
			case EdsObjectFormat.AVI:
                type = "AVI";
                break;
			case EdsObjectFormat.MOVwithTHM:
			case EdsObjectFormat.MOVwithoutTHM:
                type = "MOV";
                break;
			case EdsObjectFormat.MP4:
                type = "MP4";
                break;
            case EdsObjectFormat.Jpeg:
                type = "JPEG";
                break;
            case EdsObjectFormat.HEIF_CODE:
                type = "HEIF";
                break;
            }
            if (item.Items != null)
            {
                foreach (ObjectItemInfo obj in item.Items)
                {
                    if (obj.DirectoryInfo.format == EdsObjectFormat.Jpeg)
                        type += "+JPEG";
                    if (obj.DirectoryInfo.format == EdsObjectFormat.HEIF_CODE)
                        type += "+HEIF";
                }
            }

            return type;
		}

		/// <summary>
		/// Direction of the current list sort, copied from the clicked column's Tag.
		/// </summary>
		bool downSort = true;
		/// <summary>
		/// The column sorted last, or -1 when the next click on any column must not flip its
		/// direction. FormClosing stores it in the settings.
		/// </summary>
		int previousSorrtIndex = -1;
		/// <summary>
		/// True while the row array is reordered. It makes the retrieve and selection handlers
		/// stand aside.
		/// </summary>
		private bool listView1Sorting;

		/// <summary>
		/// Sorts the row array by the clicked column, keeps the selected rows selected, and draws
		/// the sort arrow in the header. Column 0, the check box column, is never sorted.
		/// </summary>
		private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == 0)
			{
				return;
			}
			// A second click on the same column flips that column's stored direction. The first
			// click on a new column uses the direction stored for it.
			if (previousSorrtIndex == e.Column)
			{
				listView1.Columns[e.Column].Tag = !(bool)listView1.Columns[e.Column].Tag;
			}
			downSort = (bool)listView1.Columns[e.Column].Tag;
			previousSorrtIndex = e.Column;
			List<ListViewItem> temp = new List<ListViewItem>();
			listView1Sorting = true;
			// Selected rows are remembered as objects, because their positions change during the
			// sort.
			foreach (int i in listView1.SelectedIndices)
			{
				temp.Add(virtualItem[i]);
			}
			// Each row's position before the sort is stored in SubItems[0].Tag.
			for (int i = 0; i < virtualItem.Length; i++)
			{
				virtualItem[i].Selected = false;
				virtualItem[i].SubItems[0].Tag = i;
			}
			listView1.SelectedIndices.Clear();
			ListViewItemComparer collumSorter = new ListViewItemComparer(e.Column, downSort);
			Array.Sort(virtualItem, collumSorter);
			// Each remembered row is found again by reference and reselected at its new position.
			foreach (ListViewItem item in temp)
			{
				int j = 0;
				for (; j < virtualItem.Length; j++)
				{
					if (virtualItem[j] == item)
						break;
				}
				if (j < virtualItem.Length)
					listView1.SelectedIndices.Add(j);
			}
			listView1Sorting = false;

			// LVCF_FMT makes the control read only fmt. The sorted column gets the down or up
			// arrow bit, and every other column gets 0, which also resets it to plain left
			// alignment.
			for (int i = 0; i < listView1.Columns.Count; i++)
			{
				LVCOLUMN lvc;
				lvc.mask = LVCF_FMT;
				lvc.fmt = (e.Column == i) ? (downSort ? HDF_SORTDOWN : HDF_SORTUP) : 0;
				lvc.iImage = 0;
				lvc.pszText = (IntPtr)0;
				lvc.cchTextMax = 0;
				lvc.cx = 0;
				lvc.iSubItem = 0;
				lvc.iOrder = 0;
				SendMessage(listView1.Handle, LVM_SETCOLUMN, (uint)i, ref lvc);
			}
			listView1.Invalidate();
        }

        private void contextMenuInfo_Opening(object sender, CancelEventArgs e)
        {

        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            contextMenuInfo.Show(panel2.PointToScreen(new Point(btnInfo.Left, btnInfo.Bottom)));
        }

        private void nonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoFlag = 0;
            ActiveListUpdate();
        }

        private void dateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoFlag = 1;
            ActiveListUpdate();
        }

        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoFlag = 2;
            ActiveListUpdate();
        }

        private void sizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InfoFlag = 3;
            ActiveListUpdate();
        }

        /// <summary>
        /// Copies a row's check into the data of the ObjectItemInfo held in its Tag, then refreshes
        /// the counters.
        /// </summary>
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ThumbnailData data = ((ObjectItemInfo)e.Item.Tag).Incidental as ThumbnailData;
            data.Check = e.Item.Checked;
            controlUpdate();
        }
        /// <summary>
        /// Narrowest width a user may drag a column to.
        /// </summary>
        private int minimumColumWidth = 40;
        /// <summary>
        /// Moves to or from display position 0 are cancelled, so the check box column stays first.
        /// The sort column is forgotten, so the next build sorts by the default column.
        /// </summary>
        private void listView1_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            if (e.NewDisplayIndex == 0 || e.OldDisplayIndex == 0)
            {
                e.Cancel = true;
            }
            //ソートキーリセット
            previousSorrtIndex = -1;
        }

        /// <summary>
        /// Column 0 keeps its width, and other columns cannot go below minimumColumWidth. A
        /// cancelled change also writes back the current width.
        /// </summary>
        private void listView1_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.Cancel = true;
            }
            if (e.NewWidth < minimumColumWidth)
            {
                e.Cancel = true;
            }
            if (e.Cancel)
            {
                e.NewWidth = listView1.Columns[e.ColumnIndex].Width;
            }
        }
        
		private void btnViewMode_Click(object sender, EventArgs e)
        {

        }

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd,
			UInt32 Msg, UInt32 wParam, UInt32 lParam);

		public const UInt32 LVM_GETHEADER = 0x101F;
		public const UInt32 HDM_SETIMAGELIST = 0x1208;

		/// <summary>
		/// Header format bits that draw the sort arrow. listView1_ColumnClick sets one of them on
		/// the sorted column.
		/// </summary>
		public const int HDF_SORTUP = 0x0400;
		public const int HDF_SORTDOWN = 0x0200;
		public const int HDF_BITMAP_ON_RIGHT = 0x1000;

		public const UInt32 LVM_SETCOLUMN = (0x1000 + 26);

		/// <summary>
		/// Sequential managed copy of the LVCOLUMN layout up to iOrder. Only fmt matters here,
		/// because mask carries LVCF_FMT alone.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
		public struct LVCOLUMN
		{
			public uint mask;
			public int fmt;
			public int cx;
			public IntPtr pszText;
			public int cchTextMax;
			public int iSubItem;
			public int iImage;
			public int iOrder;
		}

		public const uint LVCF_FMT = 0x0001;
		public const uint LVCF_IMAGE = 0x0010;
		public const int LVCFMT_IMAGE = 0x0800;

		/// <summary>
		/// Overload that passes an LVCOLUMN by reference as lParam.
		/// </summary>
		[DllImport("User32", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, ref LVCOLUMN lParam);

		#endregion

		#endregion

		#region Dispose method

		/// <summary>
		/// Disposes the designer container when disposing, then the base form, then the thumbnail
		/// view.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
			thumbnailView1.Dispose();
		}

		#endregion
        
        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The left split pane holds the slot tabs, the format button and the
        /// folder list; the right pane holds the list view, the thumbnail view and two tool panels.
        /// The event wiring here connects the slot tabs' Click and Enter to volume opening, the
        /// folder list to FolderSelectUpdate, the date combo to its refilter, and the selected-only
        /// toggle to ActiveListUpdate. The Window menu also gets a remote shooting entry, added in
        /// code, that calls buttonClickShowCapture.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectedImageDownload));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.bitmapButtonSplitMove = new CustomControl.BitmapButton();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.focusGroupPanel1 = new CustomControl.FocusGroupPanel(this.components);
			this.bitmapButtonSlot2 = new CustomControl.BitmapToggleButton();
			this.bitmapButtonSlot1 = new CustomControl.BitmapToggleButton();
			this.bitmapButtonFormat = new CustomControl.BitmapButton();
			this.euFolderListView = new CustomControl.EuCustomListView(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.listView1 = new System.Windows.Forms.ListView();
			System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.fileName = new System.Windows.Forms.ColumnHeader();
			this.date = new System.Windows.Forms.ColumnHeader();
			this.category = new System.Windows.Forms.ColumnHeader();
			this.size = new System.Windows.Forms.ColumnHeader();
			this.folder = new System.Windows.Forms.ColumnHeader();
			this.rating = new System.Windows.Forms.ColumnHeader();
			this.thumbnailView1 = new CustomControl.ThumbnailView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.labelSelectCount = new System.Windows.Forms.Label();
			this.bitmapButtonSmall = new CustomControl.BitmapButton();
			this.bitmapButtonDelete = new CustomControl.BitmapButton();
			this.bitmapButtonDL = new CustomControl.BitmapButton();
			this.bitmapButtonLarge = new CustomControl.BitmapButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSorter = new CustomControl.BitmapToggleButton();
			this.btnViewModeList = new CustomControl.BitmapToggleButton();
			this.btnViewModeThm = new CustomControl.BitmapToggleButton();
			this.btnInfo = new CustomControl.BitmapButton();
			this.comboDateFilter = new System.Windows.Forms.ComboBox();
			this.bitmapButtonImageSelect = new CustomControl.BitmapButton();
			this.bitmapButtonSelectedOnly = new CustomControl.BitmapToggleButton();
			this.bitmapButtonInvertSel = new CustomControl.BitmapButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.bitmapButtonSetup = new CustomControl.BitmapButton();
			this.bitmapButtonClose = new CustomControl.BitmapButton();
			this.bitmapButtonMainMenu = new CustomControl.BitmapButton();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.MenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemDownload = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemOpenSavePath = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.MenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemSelectImage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemSelectReset = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemImageDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemDisplay = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemThmSize = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemThmSmall = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemThmMiddle = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemThmLarge = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemMainMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuItemAll = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemNotDL = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemProtect = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemNotProtect = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemNotSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTipSelOnly = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuSort = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.AscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DescendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTipInvart = new System.Windows.Forms.ToolTip(this.components);
			this.MenuItemRating1 = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemRating2 = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemRating3 = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemRating4 = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemRating5 = new System.Windows.Forms.ToolStripMenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.sortTimer = new System.Windows.Forms.Timer(this.components);
			this.contextMenuInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.nonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTipThm = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipList = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipInfo = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipDateFilter = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipSort = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipImageSel = new System.Windows.Forms.ToolTip(this.components);
			this.toolTipDelete = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.focusGroupPanel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.contextMenuSort.SuspendLayout();
			this.contextMenuInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
			this.splitContainer1.Panel1.Controls.Add(this.bitmapButtonSplitMove);
			this.splitContainer1.Panel1.Controls.Add(this.pictureBox4);
			this.splitContainer1.Panel1.Controls.Add(this.focusGroupPanel1);
			this.splitContainer1.Panel1.Controls.Add(this.bitmapButtonFormat);
			this.splitContainer1.Panel1.Controls.Add(this.euFolderListView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.listView1);
			this.splitContainer1.Panel2.Controls.Add(this.thumbnailView1);
			this.splitContainer1.Panel2.Controls.Add(this.panel3);
			this.splitContainer1.Panel2.Controls.Add(this.panel2);
			this.splitContainer1.TabStop = false;
			// 
			// bitmapButtonSplitMove
			// 
			resources.ApplyResources(this.bitmapButtonSplitMove, "bitmapButtonSplitMove");
			this.bitmapButtonSplitMove.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSplitMove.FlatAppearance.BorderSize = 0;
			this.bitmapButtonSplitMove.ForeColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSplitMove.ImageClicked = null;
			this.bitmapButtonSplitMove.ImageDisabled = null;
			this.bitmapButtonSplitMove.ImageFocused = null;
			this.bitmapButtonSplitMove.ImageMask = null;
			this.bitmapButtonSplitMove.ImageMouseOver = null;
			this.bitmapButtonSplitMove.ImageNormal = global::BellaLin.SelectedImageDownloadResource.Handle_R;
			this.bitmapButtonSplitMove.Name = "bitmapButtonSplitMove";
			this.bitmapButtonSplitMove.TabStop = false;
			this.bitmapButtonSplitMove.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.bitmapButtonSplitMove.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonSplitMove.UseVisualStyleBackColor = true;
			this.bitmapButtonSplitMove.Click += new System.EventHandler(this.bitmapButton3_Click);
			// 
			// pictureBox4
			// 
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// focusGroupPanel1
			// 
			this.focusGroupPanel1.Controls.Add(this.bitmapButtonSlot2);
			this.focusGroupPanel1.Controls.Add(this.bitmapButtonSlot1);
			resources.ApplyResources(this.focusGroupPanel1, "focusGroupPanel1");
			this.focusGroupPanel1.Name = "focusGroupPanel1";
			// 
			// bitmapButtonSlot2
			// 
			this.bitmapButtonSlot2.AutoToggle = false;
			this.bitmapButtonSlot2.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSlot2.Checked = false;
			this.bitmapButtonSlot2.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.bitmapButtonSlot2, "bitmapButtonSlot2");
			this.bitmapButtonSlot2.ForeColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSlot2.ImageClicked = null;
			this.bitmapButtonSlot2.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_D;
			this.bitmapButtonSlot2.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_R;
			this.bitmapButtonSlot2.ImageFocusedChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_C;
			this.bitmapButtonSlot2.ImageFocusedUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_R;
			this.bitmapButtonSlot2.ImageMask = null;
			this.bitmapButtonSlot2.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_R;
			this.bitmapButtonSlot2.ImageMouseOverChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_F;
			this.bitmapButtonSlot2.ImageMouseOverUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_R;
			this.bitmapButtonSlot2.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_N;
			this.bitmapButtonSlot2.ImageNormalChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_F;
			this.bitmapButtonSlot2.ImageNormalUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_SD_N;
			this.bitmapButtonSlot2.Name = "bitmapButtonSlot2";
			this.bitmapButtonSlot2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.bitmapButtonSlot2.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonSlot2.UseVisualStyleBackColor = true;
			this.bitmapButtonSlot2.Click += new System.EventHandler(this.volumeOpenSlot2);
			this.bitmapButtonSlot2.Enter += new System.EventHandler(this.bitmapButtonSD_Enter);
			// 
			// bitmapButtonSlot1
			// 
			this.bitmapButtonSlot1.AutoToggle = false;
			this.bitmapButtonSlot1.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSlot1.Checked = false;
			this.bitmapButtonSlot1.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.bitmapButtonSlot1, "bitmapButtonSlot1");
			this.bitmapButtonSlot1.ForeColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSlot1.ImageClicked = null;
			this.bitmapButtonSlot1.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_D;
			this.bitmapButtonSlot1.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_R;
			this.bitmapButtonSlot1.ImageFocusedChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_C;
			this.bitmapButtonSlot1.ImageFocusedUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_R;
			this.bitmapButtonSlot1.ImageMask = null;
			this.bitmapButtonSlot1.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_R;
			this.bitmapButtonSlot1.ImageMouseOverChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_F;
			this.bitmapButtonSlot1.ImageMouseOverUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_R;
			this.bitmapButtonSlot1.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_N;
			this.bitmapButtonSlot1.ImageNormalChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_F;
			this.bitmapButtonSlot1.ImageNormalUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TAB_CF_N;
			this.bitmapButtonSlot1.Name = "bitmapButtonSlot1";
			this.bitmapButtonSlot1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.bitmapButtonSlot1.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonSlot1.UseVisualStyleBackColor = true;
			this.bitmapButtonSlot1.Click += new System.EventHandler(this.volumeOpenSlot1);
			this.bitmapButtonSlot1.Enter += new System.EventHandler(this.bitmapButtonCF_Enter);
			// 
			// bitmapButtonFormat
			// 
			resources.ApplyResources(this.bitmapButtonFormat, "bitmapButtonFormat");
			this.bitmapButtonFormat.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonFormat.FlatAppearance.BorderSize = 0;
			this.bitmapButtonFormat.ForeColor = System.Drawing.Color.Black;
			this.bitmapButtonFormat.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_BTN_INIT_CARD_C;
			this.bitmapButtonFormat.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_BTN_INIT_CARD_D;
			this.bitmapButtonFormat.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_BTN_INIT_CARD_FO;
			this.bitmapButtonFormat.ImageMask = null;
			this.bitmapButtonFormat.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_BTN_INIT_CARD_R;
			this.bitmapButtonFormat.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_BTN_INIT_CARD_N;
			this.bitmapButtonFormat.Name = "bitmapButtonFormat";
			this.bitmapButtonFormat.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.bitmapButtonFormat.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonFormat.UseVisualStyleBackColor = true;
			this.bitmapButtonFormat.Click += new System.EventHandler(this.buttonClickItemFormat);
			// 
			// euFolderListView
			// 
			this.euFolderListView.FocusItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(185)))), ((int)(((byte)(80)))));
			this.euFolderListView.Items = ((System.Collections.Generic.List<System.Windows.Forms.ListViewItem>)(resources.GetObject("euFolderListView.Items")));
			resources.ApplyResources(this.euFolderListView, "euFolderListView");
			this.euFolderListView.Name = "euFolderListView";
			this.euFolderListView.OddItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.euFolderListView.SelectedIndex = -1;
			this.euFolderListView.SelectItemColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(175)))), ((int)(((byte)(70)))));
			this.euFolderListView.SmallImageList = this.imageList1;
			this.euFolderListView.TabStop = false;
			this.euFolderListView.SelectedIndexChanged += new System.EventHandler(this.FolderSelectUpdate);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "ICON_FOLDER.bmp");
			this.imageList1.Images.SetKeyName(1, "ICOM_CF.bmp");
			this.imageList1.Images.SetKeyName(2, "ICON_SD.bmp");
			this.imageList1.Images.SetKeyName(3, "ICOM_HD.bmp");
			this.imageList1.Images.SetKeyName(4, "ICOM_NON.bmp");
			// 
			// listView1
			// 
			this.listView1.AllowColumnReorder = true;
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            this.fileName,
            this.date,
            this.category,
            this.size,
            this.folder,
            this.rating});
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			this.listView1.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(this.listView1_ColumnReordered);
			this.listView1.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listView1_ColumnWidthChanging);
			this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.VirtualItemsSelectionRangeChanged += new System.Windows.Forms.ListViewVirtualItemsSelectionRangeChangedEventHandler(this.listView1_VirtualItemsSelectionRangeChanged);
			this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
			this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
			this.listView1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView1_PreviewKeyDown);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(columnHeader1, "columnHeader1");
			// 
			// fileName
			// 
			resources.ApplyResources(this.fileName, "fileName");
			// 
			// date
			// 
			resources.ApplyResources(this.date, "date");
			// 
			// category
			// 
			resources.ApplyResources(this.category, "category");
			// 
			// size
			// 
			resources.ApplyResources(this.size, "size");
			// 
			// folder
			// 
			resources.ApplyResources(this.folder, "folder");
			// 
			// rating
			// 
			resources.ApplyResources(this.rating, "rating");
			// 
			// thumbnailView1
			// 
			resources.ApplyResources(this.thumbnailView1, "thumbnailView1");
			this.thumbnailView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
			this.thumbnailView1.FocusItemIndex = 0;
			this.thumbnailView1.Horizontally = false;
			this.thumbnailView1.ItemCount = 0;
			this.thumbnailView1.MultiSelect = true;
			this.thumbnailView1.Name = "thumbnailView1";
			this.thumbnailView1.RowCountMaxmum = 0;
			this.thumbnailView1.TabStop = false;
			this.thumbnailView1.ThumbnailImageSize = 160;
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.labelSelectCount);
			this.panel3.Controls.Add(this.bitmapButtonSmall);
			this.panel3.Controls.Add(this.bitmapButtonDelete);
			this.panel3.Controls.Add(this.bitmapButtonDL);
			this.panel3.Controls.Add(this.bitmapButtonLarge);
			this.panel3.Name = "panel3";
			this.panel3.TabStop = true;
			// 
			// labelSelectCount
			// 
			this.labelSelectCount.BackColor = System.Drawing.Color.Transparent;
			this.labelSelectCount.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.labelSelectCount, "labelSelectCount");
			this.labelSelectCount.Name = "labelSelectCount";
			// 
			// bitmapButtonSmall
			// 
			resources.ApplyResources(this.bitmapButtonSmall, "bitmapButtonSmall");
			this.bitmapButtonSmall.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSmall.FlatAppearance.BorderSize = 0;
			this.bitmapButtonSmall.ForeColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSmall.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_mainus_C;
			this.bitmapButtonSmall.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_mainus_D;
			this.bitmapButtonSmall.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_mainus_FO;
			this.bitmapButtonSmall.ImageMask = null;
			this.bitmapButtonSmall.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_mainus_R;
			this.bitmapButtonSmall.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_mainus_N;
			this.bitmapButtonSmall.Name = "bitmapButtonSmall";
			this.bitmapButtonSmall.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.bitmapButtonSmall.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonSmall.UseVisualStyleBackColor = true;
			this.bitmapButtonSmall.Click += new System.EventHandler(this.buttonClickSmallSize);
			// 
			// bitmapButtonDelete
			// 
			this.bitmapButtonDelete.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bitmapButtonDelete, "bitmapButtonDelete");
			this.bitmapButtonDelete.FlatAppearance.BorderSize = 0;
			this.bitmapButtonDelete.ForeColor = System.Drawing.Color.Transparent;
			this.bitmapButtonDelete.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_DELETE_IMAGE_C;
			this.bitmapButtonDelete.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_DELETE_IMAGE_D;
			this.bitmapButtonDelete.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_DELETE_IMAGE_FO;
			this.bitmapButtonDelete.ImageMask = null;
			this.bitmapButtonDelete.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_DELETE_IMAGE_R;
			this.bitmapButtonDelete.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_DELETE_IMAGE_N;
			this.bitmapButtonDelete.Name = "bitmapButtonDelete";
			this.bitmapButtonDelete.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.bitmapButtonDelete.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonDelete.UseVisualStyleBackColor = true;
			this.bitmapButtonDelete.Click += new System.EventHandler(this.buttonClickItemDelete);
			// 
			// bitmapButtonDL
			// 
			this.bitmapButtonDL.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bitmapButtonDL, "bitmapButtonDL");
			this.bitmapButtonDL.FlatAppearance.BorderSize = 0;
			this.bitmapButtonDL.ForeColor = System.Drawing.Color.Black;
			this.bitmapButtonDL.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_DOWNLOAD_IMAGE_C;
			this.bitmapButtonDL.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_DOWNLOAD_IMAGE_D;
			this.bitmapButtonDL.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_DOWNLOAD_IMAGE_FO;
			this.bitmapButtonDL.ImageMask = null;
			this.bitmapButtonDL.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_DOWNLOAD_IMAGE_R;
			this.bitmapButtonDL.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_DOWNLOAD_IMAGE_N;
			this.bitmapButtonDL.Name = "bitmapButtonDL";
			this.bitmapButtonDL.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.bitmapButtonDL.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonDL.UseVisualStyleBackColor = true;
			this.bitmapButtonDL.Click += new System.EventHandler(this.buttonClickDownload);
			// 
			// bitmapButtonLarge
			// 
			resources.ApplyResources(this.bitmapButtonLarge, "bitmapButtonLarge");
			this.bitmapButtonLarge.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonLarge.FlatAppearance.BorderSize = 0;
			this.bitmapButtonLarge.ForeColor = System.Drawing.Color.Transparent;
			this.bitmapButtonLarge.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_plus_C;
			this.bitmapButtonLarge.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_plus_D;
			this.bitmapButtonLarge.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_plus_FO;
			this.bitmapButtonLarge.ImageMask = null;
			this.bitmapButtonLarge.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_plus_R;
			this.bitmapButtonLarge.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_ZOOM_plus_N;
			this.bitmapButtonLarge.Name = "bitmapButtonLarge";
			this.bitmapButtonLarge.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.bitmapButtonLarge.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonLarge.UseVisualStyleBackColor = true;
			this.bitmapButtonLarge.Click += new System.EventHandler(this.buttonClickLargeSize);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.btnSorter);
			this.panel2.Controls.Add(this.btnViewModeList);
			this.panel2.Controls.Add(this.btnViewModeThm);
			this.panel2.Controls.Add(this.btnInfo);
			this.panel2.Controls.Add(this.comboDateFilter);
			this.panel2.Controls.Add(this.bitmapButtonImageSelect);
			this.panel2.Controls.Add(this.bitmapButtonSelectedOnly);
			this.panel2.Controls.Add(this.bitmapButtonInvertSel);
			this.panel2.Name = "panel2";
			this.panel2.TabStop = true;
			// 
			// btnSorter
			// 
			resources.ApplyResources(this.btnSorter, "btnSorter");
			this.btnSorter.AutoToggle = true;
			this.btnSorter.BackColor = System.Drawing.Color.Transparent;
			this.btnSorter.Checked = false;
			this.btnSorter.FlatAppearance.BorderSize = 0;
			this.btnSorter.ForeColor = System.Drawing.Color.Transparent;
			this.btnSorter.ImageClicked = null;
			this.btnSorter.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_DESCENDING_D;
			this.btnSorter.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_ASCENDING_FO;
			this.btnSorter.ImageFocusedChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_DESCENDING_FO;
			this.btnSorter.ImageFocusedUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_ASCENDING_FO;
			this.btnSorter.ImageMask = null;
			this.btnSorter.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_ASCENDING_R;
			this.btnSorter.ImageMouseOverChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_DESCENDING_R;
			this.btnSorter.ImageMouseOverUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_ASCENDING_R;
			this.btnSorter.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_ASCENDING_N;
			this.btnSorter.ImageNormalChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_DESCENDING_N;
			this.btnSorter.ImageNormalUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SORT_ASCENDING_N;
			this.btnSorter.Name = "btnSorter";
			this.btnSorter.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnSorter.TransparentColor = System.Drawing.Color.Empty;
			this.btnSorter.UseVisualStyleBackColor = false;
			this.btnSorter.Click += new System.EventHandler(this.btnSort_Click);
			// 
			// btnViewModeList
			// 
			this.btnViewModeList.AutoToggle = true;
			this.btnViewModeList.BackColor = System.Drawing.Color.Transparent;
			this.btnViewModeList.Checked = false;
			this.btnViewModeList.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.btnViewModeList, "btnViewModeList");
			this.btnViewModeList.ForeColor = System.Drawing.Color.Transparent;
			this.btnViewModeList.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_D;
			this.btnViewModeList.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_D;
			this.btnViewModeList.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_FO;
			this.btnViewModeList.ImageFocusedChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_SF;
			this.btnViewModeList.ImageFocusedUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_FO;
			this.btnViewModeList.ImageMask = null;
			this.btnViewModeList.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_R;
			this.btnViewModeList.ImageMouseOverChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_SR;
			this.btnViewModeList.ImageMouseOverUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_R;
			this.btnViewModeList.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_N;
			this.btnViewModeList.ImageNormalChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_S;
			this.btnViewModeList.ImageNormalUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_LIST_N;
			this.btnViewModeList.Name = "btnViewModeList";
			this.btnViewModeList.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnViewModeList.TransparentColor = System.Drawing.Color.Empty;
			this.btnViewModeList.UseVisualStyleBackColor = false;
			this.btnViewModeList.Click += new System.EventHandler(this.btnListViewMode_Click);
			// 
			// btnViewModeThm
			// 
			this.btnViewModeThm.AutoToggle = true;
			this.btnViewModeThm.BackColor = System.Drawing.Color.Transparent;
			this.btnViewModeThm.Checked = false;
			this.btnViewModeThm.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.btnViewModeThm, "btnViewModeThm");
			this.btnViewModeThm.ForeColor = System.Drawing.Color.Transparent;
			this.btnViewModeThm.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_D;
			this.btnViewModeThm.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_D;
			this.btnViewModeThm.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_FO;
			this.btnViewModeThm.ImageFocusedChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_SR;
			this.btnViewModeThm.ImageFocusedUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_FO;
			this.btnViewModeThm.ImageMask = null;
			this.btnViewModeThm.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_R;
			this.btnViewModeThm.ImageMouseOverChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_SC;
			this.btnViewModeThm.ImageMouseOverUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_R;
			this.btnViewModeThm.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_N;
			this.btnViewModeThm.ImageNormalChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_C;
			this.btnViewModeThm.ImageNormalUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_VIEW_THUMBNAIL_N;
			this.btnViewModeThm.Name = "btnViewModeThm";
			this.btnViewModeThm.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnViewModeThm.TransparentColor = System.Drawing.Color.Empty;
			this.btnViewModeThm.UseVisualStyleBackColor = false;
			this.btnViewModeThm.Click += new System.EventHandler(this.btnThmViewMode_Click);
			// 
			// btnInfo
			// 
			this.btnInfo.BackColor = System.Drawing.Color.Transparent;
			this.btnInfo.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.btnInfo, "btnInfo");
			this.btnInfo.ForeColor = System.Drawing.Color.Black;
			this.btnInfo.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_TB_INFO_C;
			this.btnInfo.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TB_INFO_D;
			this.btnInfo.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TB_INFO_FO;
			this.btnInfo.ImageMask = null;
			this.btnInfo.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TB_INFO_R;
			this.btnInfo.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TB_INFO_N;
			this.btnInfo.Name = "btnInfo";
			this.btnInfo.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.btnInfo.TransparentColor = System.Drawing.Color.Empty;
			this.btnInfo.UseVisualStyleBackColor = true;
			this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
			// 
			// comboDateFilter
			// 
			this.comboDateFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboDateFilter, "comboDateFilter");
			this.comboDateFilter.FormattingEnabled = true;
			this.comboDateFilter.Name = "comboDateFilter";
			this.comboDateFilter.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// bitmapButtonImageSelect
			// 
			resources.ApplyResources(this.bitmapButtonImageSelect, "bitmapButtonImageSelect");
			this.bitmapButtonImageSelect.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonImageSelect.FlatAppearance.BorderSize = 0;
			this.bitmapButtonImageSelect.ForeColor = System.Drawing.Color.Transparent;
			this.bitmapButtonImageSelect.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_CONDITION_C;
			this.bitmapButtonImageSelect.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_CONDITION_D;
			this.bitmapButtonImageSelect.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_CONDITION_FO;
			this.bitmapButtonImageSelect.ImageMask = null;
			this.bitmapButtonImageSelect.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_CONDITION_R;
			this.bitmapButtonImageSelect.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_CONDITION_N;
			this.bitmapButtonImageSelect.Name = "bitmapButtonImageSelect";
			this.bitmapButtonImageSelect.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.bitmapButtonImageSelect.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonImageSelect.UseVisualStyleBackColor = true;
			this.bitmapButtonImageSelect.Click += new System.EventHandler(this.bitmapButton5_Click);
			// 
			// bitmapButtonSelectedOnly
			// 
			resources.ApplyResources(this.bitmapButtonSelectedOnly, "bitmapButtonSelectedOnly");
			this.bitmapButtonSelectedOnly.AutoToggle = true;
			this.bitmapButtonSelectedOnly.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSelectedOnly.Checked = false;
			this.bitmapButtonSelectedOnly.FlatAppearance.BorderSize = 0;
			this.bitmapButtonSelectedOnly.ForeColor = System.Drawing.Color.Black;
			this.bitmapButtonSelectedOnly.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_D;
			this.bitmapButtonSelectedOnly.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_D;
			this.bitmapButtonSelectedOnly.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_FO;
			this.bitmapButtonSelectedOnly.ImageFocusedChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_SF;
			this.bitmapButtonSelectedOnly.ImageFocusedUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_FO;
			this.bitmapButtonSelectedOnly.ImageMask = null;
			this.bitmapButtonSelectedOnly.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_R;
			this.bitmapButtonSelectedOnly.ImageMouseOverChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_SR;
			this.bitmapButtonSelectedOnly.ImageMouseOverUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_R;
			this.bitmapButtonSelectedOnly.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_N;
			this.bitmapButtonSelectedOnly.ImageNormalChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_S;
			this.bitmapButtonSelectedOnly.ImageNormalUnChecked = global::BellaLin.SelectedImageDownloadResource.EU_TB_FILTER_SELECTED_N;
			this.bitmapButtonSelectedOnly.Name = "bitmapButtonSelectedOnly";
			this.bitmapButtonSelectedOnly.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.bitmapButtonSelectedOnly.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonSelectedOnly.UseVisualStyleBackColor = true;
			this.bitmapButtonSelectedOnly.Click += new System.EventHandler(this.ActiveListUpdate);
			// 
			// bitmapButtonInvertSel
			// 
			this.bitmapButtonInvertSel.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonInvertSel.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.bitmapButtonInvertSel, "bitmapButtonInvertSel");
			this.bitmapButtonInvertSel.ForeColor = System.Drawing.Color.Black;
			this.bitmapButtonInvertSel.ImageClicked = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_REVERSE_C;
			this.bitmapButtonInvertSel.ImageDisabled = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_REVERSE_D;
			this.bitmapButtonInvertSel.ImageFocused = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_REVERSE_FO;
			this.bitmapButtonInvertSel.ImageMask = null;
			this.bitmapButtonInvertSel.ImageMouseOver = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_REVERSE_R;
			this.bitmapButtonInvertSel.ImageNormal = global::BellaLin.SelectedImageDownloadResource.EU_TB_SELECT_REVERSE_N;
			this.bitmapButtonInvertSel.Name = "bitmapButtonInvertSel";
			this.bitmapButtonInvertSel.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.bitmapButtonInvertSel.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonInvertSel.UseVisualStyleBackColor = true;
			this.bitmapButtonInvertSel.Click += new System.EventHandler(this.buttonClickInvertSelect);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
			this.panel1.Controls.Add(this.antiAliasLabel1);
			this.panel1.Controls.Add(this.pictureBox3);
			this.panel1.Controls.Add(this.bitmapButtonSetup);
			this.panel1.Controls.Add(this.bitmapButtonClose);
			this.panel1.Controls.Add(this.bitmapButtonMainMenu);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.TabStop = true;
			// 
			// antiAliasLabel1
			// 
			resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
			this.antiAliasLabel1.ForeColor = System.Drawing.Color.Red;
			this.antiAliasLabel1.Name = "antiAliasLabel1";
			this.antiAliasLabel1.UseCompatibleTextRendering = true;
			// 
			// pictureBox3
			// 
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// bitmapButtonSetup
			// 
			resources.ApplyResources(this.bitmapButtonSetup, "bitmapButtonSetup");
			this.bitmapButtonSetup.BackColor = System.Drawing.Color.Transparent;
			this.bitmapButtonSetup.FlatAppearance.BorderSize = 0;
			this.bitmapButtonSetup.ForeColor = System.Drawing.Color.Black;
			this.bitmapButtonSetup.ImageClicked = global::BellaLin.Properties.Resources.EU_BTN_C;
			this.bitmapButtonSetup.ImageDisabled = global::BellaLin.Properties.Resources.EU_BTN_D;
			this.bitmapButtonSetup.ImageFocused = global::BellaLin.Properties.Resources.EU_BTN_FO;
			this.bitmapButtonSetup.ImageMask = null;
			this.bitmapButtonSetup.ImageMouseOver = global::BellaLin.Properties.Resources.EU_BTN_R;
			this.bitmapButtonSetup.ImageNormal = global::BellaLin.Properties.Resources.EU_BTN_N;
			this.bitmapButtonSetup.Name = "bitmapButtonSetup";
			this.bitmapButtonSetup.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.bitmapButtonSetup.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonSetup.UseVisualStyleBackColor = true;
			this.bitmapButtonSetup.Click += new System.EventHandler(this.buttonClickShowAppSetting);
			// 
			// bitmapButtonClose
			// 
			this.bitmapButtonClose.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bitmapButtonClose, "bitmapButtonClose");
			this.bitmapButtonClose.FlatAppearance.BorderSize = 0;
			this.bitmapButtonClose.ForeColor = System.Drawing.Color.Black;
			this.bitmapButtonClose.ImageClicked = global::BellaLin.Properties.Resources.EU_BTN_R_RED_C;
			this.bitmapButtonClose.ImageDisabled = global::BellaLin.Properties.Resources.EU_BTN_R_RED_D;
			this.bitmapButtonClose.ImageFocused = global::BellaLin.Properties.Resources.EU_BTN_R_RED_FO;
			this.bitmapButtonClose.ImageMask = null;
			this.bitmapButtonClose.ImageMouseOver = global::BellaLin.Properties.Resources.EU_BTN_R_RED_R;
			this.bitmapButtonClose.ImageNormal = global::BellaLin.Properties.Resources.EU_BTN_R_RED_N;
			this.bitmapButtonClose.Name = "bitmapButtonClose";
			this.bitmapButtonClose.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.bitmapButtonClose.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonClose.UseVisualStyleBackColor = true;
			this.bitmapButtonClose.Click += new System.EventHandler(this.bitmapButtonClose_Click);
			// 
			// bitmapButtonMainMenu
			// 
			this.bitmapButtonMainMenu.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bitmapButtonMainMenu, "bitmapButtonMainMenu");
			this.bitmapButtonMainMenu.FlatAppearance.BorderSize = 0;
			this.bitmapButtonMainMenu.ForeColor = System.Drawing.Color.Black;
			this.bitmapButtonMainMenu.ImageClicked = global::BellaLin.Properties.Resources.EU_BTN_C;
			this.bitmapButtonMainMenu.ImageDisabled = global::BellaLin.Properties.Resources.EU_BTN_D;
			this.bitmapButtonMainMenu.ImageFocused = global::BellaLin.Properties.Resources.EU_BTN_FO;
			this.bitmapButtonMainMenu.ImageMask = null;
			this.bitmapButtonMainMenu.ImageMouseOver = global::BellaLin.Properties.Resources.EU_BTN_R;
			this.bitmapButtonMainMenu.ImageNormal = global::BellaLin.Properties.Resources.EU_BTN_N;
			this.bitmapButtonMainMenu.Name = "bitmapButtonMainMenu";
			this.bitmapButtonMainMenu.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.bitmapButtonMainMenu.TransparentColor = System.Drawing.Color.Empty;
			this.bitmapButtonMainMenu.UseVisualStyleBackColor = true;
			this.bitmapButtonMainMenu.Click += new System.EventHandler(this.buttonClickShowMainMenu);
			// 
			// menuStrip1
			// 
			this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemFile,
            this.MenuItemEdit,
            this.MenuItemDisplay,
            this.MenuItemWindow,
            this.MenuItemHelp});
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
			// 
			// MenuItemFile
			// 
			this.MenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemDownload,
            this.MenuItemSetup,
            this.MenuItemOpenSavePath,
            this.toolStripSeparator1,
            this.MenuItemExit});
			this.MenuItemFile.Name = "MenuItemFile";
			resources.ApplyResources(this.MenuItemFile, "MenuItemFile");
			// 
			// MenuItemDownload
			// 
			this.MenuItemDownload.Name = "MenuItemDownload";
			resources.ApplyResources(this.MenuItemDownload, "MenuItemDownload");
			this.MenuItemDownload.Click += new System.EventHandler(this.buttonClickDownload);
			// 
			// MenuItemSetup
			// 
			this.MenuItemSetup.Name = "MenuItemSetup";
			resources.ApplyResources(this.MenuItemSetup, "MenuItemSetup");
			this.MenuItemSetup.Click += new System.EventHandler(this.buttonClickShowAppSetting);
			// 
			// MenuItemOpenSavePath
			// 
			this.MenuItemOpenSavePath.Name = "MenuItemOpenSavePath";
			resources.ApplyResources(this.MenuItemOpenSavePath, "MenuItemOpenSavePath");
			this.MenuItemOpenSavePath.Click += new System.EventHandler(this.openExplore);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// MenuItemExit
			// 
			this.MenuItemExit.Name = "MenuItemExit";
			resources.ApplyResources(this.MenuItemExit, "MenuItemExit");
			this.MenuItemExit.Click += new System.EventHandler(this.bitmapButtonClose_Click);
			// 
			// MenuItemEdit
			// 
			this.MenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelectImage,
            this.MenuItemSelectReset,
            this.MenuItemImageDelete});
			this.MenuItemEdit.Name = "MenuItemEdit";
			resources.ApplyResources(this.MenuItemEdit, "MenuItemEdit");
			// 
			// MenuItemSelectImage
			// 
			this.MenuItemSelectImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5});
			this.MenuItemSelectImage.Name = "MenuItemSelectImage";
			resources.ApplyResources(this.MenuItemSelectImage, "MenuItemSelectImage");
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Click += new System.EventHandler(this.selectAll_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			this.toolStripMenuItem2.Click += new System.EventHandler(this.selectNonDownload);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			this.toolStripMenuItem3.Click += new System.EventHandler(this.selectProtected);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			this.toolStripMenuItem4.Click += new System.EventHandler(this.selectNonProtected);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			this.toolStripMenuItem5.Click += new System.EventHandler(this.selectPrint);
			// 
			// MenuItemSelectReset
			// 
			this.MenuItemSelectReset.Name = "MenuItemSelectReset";
			resources.ApplyResources(this.MenuItemSelectReset, "MenuItemSelectReset");
			this.MenuItemSelectReset.Click += new System.EventHandler(this.selectAllReset_Click);
			// 
			// MenuItemImageDelete
			// 
			this.MenuItemImageDelete.Name = "MenuItemImageDelete";
			resources.ApplyResources(this.MenuItemImageDelete, "MenuItemImageDelete");
			this.MenuItemImageDelete.Click += new System.EventHandler(this.buttonClickItemDelete);
			// 
			// MenuItemDisplay
			// 
			this.MenuItemDisplay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemThmSize});
			this.MenuItemDisplay.Name = "MenuItemDisplay";
			resources.ApplyResources(this.MenuItemDisplay, "MenuItemDisplay");
			// 
			// MenuItemThmSize
			// 
			this.MenuItemThmSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemThmSmall,
            this.MenuItemThmMiddle,
            this.MenuItemThmLarge});
			this.MenuItemThmSize.Name = "MenuItemThmSize";
			resources.ApplyResources(this.MenuItemThmSize, "MenuItemThmSize");
			// 
			// MenuItemThmSmall
			// 
			this.MenuItemThmSmall.Name = "MenuItemThmSmall";
			resources.ApplyResources(this.MenuItemThmSmall, "MenuItemThmSmall");
			this.MenuItemThmSmall.Click += new System.EventHandler(this.buttonSmallSize);
			// 
			// MenuItemThmMiddle
			// 
			this.MenuItemThmMiddle.Name = "MenuItemThmMiddle";
			resources.ApplyResources(this.MenuItemThmMiddle, "MenuItemThmMiddle");
			this.MenuItemThmMiddle.Click += new System.EventHandler(this.buttonMiddleSize);
			// 
			// MenuItemThmLarge
			// 
			this.MenuItemThmLarge.Name = "MenuItemThmLarge";
			resources.ApplyResources(this.MenuItemThmLarge, "MenuItemThmLarge");
			this.MenuItemThmLarge.Click += new System.EventHandler(this.buttonLargeSize);
			// 
			// MenuItemWindow
			// 
			this.MenuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemMainMenu});
			this.MenuItemWindow.DropDownItems.Add(StringTable.STR_REMOTE_SHOOTING, null, this.buttonClickShowCapture);
			this.MenuItemWindow.Name = "MenuItemWindow";
			resources.ApplyResources(this.MenuItemWindow, "MenuItemWindow");
			// 
			// MenuItemMainMenu
			// 
			this.MenuItemMainMenu.Name = "MenuItemMainMenu";
			resources.ApplyResources(this.MenuItemMainMenu, "MenuItemMainMenu");
			this.MenuItemMainMenu.Click += new System.EventHandler(this.buttonClickShowMainMenu);
			// 
			// MenuItemHelp
			// 
			this.MenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemVersion});
			this.MenuItemHelp.Name = "MenuItemHelp";
			resources.ApplyResources(this.MenuItemHelp, "MenuItemHelp");
			// 
			// MenuItemVersion
			// 
			this.MenuItemVersion.Name = "MenuItemVersion";
			resources.ApplyResources(this.MenuItemVersion, "MenuItemVersion");
			this.MenuItemVersion.Click += new System.EventHandler(this.Version_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemAll,
            this.MenuItemNotDL,
            this.MenuItemProtect,
            this.MenuItemNotProtect,
            this.MenuItemPrint,
            this.MenuItemNotSelect});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// MenuItemAll
			// 
			this.MenuItemAll.Name = "MenuItemAll";
			resources.ApplyResources(this.MenuItemAll, "MenuItemAll");
			this.MenuItemAll.Click += new System.EventHandler(this.selectAll_Click);
			// 
			// MenuItemNotDL
			// 
			this.MenuItemNotDL.Name = "MenuItemNotDL";
			resources.ApplyResources(this.MenuItemNotDL, "MenuItemNotDL");
			this.MenuItemNotDL.Click += new System.EventHandler(this.selectNonDownload);
			// 
			// MenuItemProtect
			// 
			this.MenuItemProtect.Name = "MenuItemProtect";
			resources.ApplyResources(this.MenuItemProtect, "MenuItemProtect");
			this.MenuItemProtect.Click += new System.EventHandler(this.selectProtected);
			// 
			// MenuItemNotProtect
			// 
			this.MenuItemNotProtect.Name = "MenuItemNotProtect";
			resources.ApplyResources(this.MenuItemNotProtect, "MenuItemNotProtect");
			this.MenuItemNotProtect.Click += new System.EventHandler(this.selectNonProtected);
			// 
			// MenuItemPrint
			// 
			this.MenuItemPrint.Name = "MenuItemPrint";
			resources.ApplyResources(this.MenuItemPrint, "MenuItemPrint");
			this.MenuItemPrint.Click += new System.EventHandler(this.selectPrint);
			// 
			// MenuItemNotSelect
			// 
			this.MenuItemNotSelect.Name = "MenuItemNotSelect";
			resources.ApplyResources(this.MenuItemNotSelect, "MenuItemNotSelect");
			this.MenuItemNotSelect.Click += new System.EventHandler(this.selectAllReset_Click);
			// 
			// contextMenuSort
			// 
			this.contextMenuSort.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AscendingToolStripMenuItem,
            this.DescendingToolStripMenuItem});
			this.contextMenuSort.Name = "contextMenuSort";
			resources.ApplyResources(this.contextMenuSort, "contextMenuSort");
			// 
			// AscendingToolStripMenuItem
			// 
			this.AscendingToolStripMenuItem.Name = "AscendingToolStripMenuItem";
			resources.ApplyResources(this.AscendingToolStripMenuItem, "AscendingToolStripMenuItem");
			this.AscendingToolStripMenuItem.Click += new System.EventHandler(this.AscendingToolStripMenuItem_Click);
			// 
			// DescendingToolStripMenuItem
			// 
			this.DescendingToolStripMenuItem.Name = "DescendingToolStripMenuItem";
			resources.ApplyResources(this.DescendingToolStripMenuItem, "DescendingToolStripMenuItem");
			this.DescendingToolStripMenuItem.Click += new System.EventHandler(this.DescendingToolStripMenuItem_Click);
			// 
			// MenuItemRating1
			// 
			this.MenuItemRating1.Name = "MenuItemRating1";
			resources.ApplyResources(this.MenuItemRating1, "MenuItemRating1");
			this.MenuItemRating1.Click += new System.EventHandler(this.selectRating1);
			// 
			// MenuItemRating2
			// 
			this.MenuItemRating2.Name = "MenuItemRating2";
			resources.ApplyResources(this.MenuItemRating2, "MenuItemRating2");
			this.MenuItemRating2.Click += new System.EventHandler(this.selectRating2);
			// 
			// MenuItemRating3
			// 
			this.MenuItemRating3.Name = "MenuItemRating3";
			resources.ApplyResources(this.MenuItemRating3, "MenuItemRating3");
			this.MenuItemRating3.Click += new System.EventHandler(this.selectRating3);
			// 
			// MenuItemRating4
			// 
			this.MenuItemRating4.Name = "MenuItemRating4";
			resources.ApplyResources(this.MenuItemRating4, "MenuItemRating4");
			this.MenuItemRating4.Click += new System.EventHandler(this.selectRating4);
			// 
			// MenuItemRating5
			// 
			this.MenuItemRating5.Name = "MenuItemRating5";
			resources.ApplyResources(this.MenuItemRating5, "MenuItemRating5");
			this.MenuItemRating5.Click += new System.EventHandler(this.selectRating5);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// sortTimer
			// 
			this.sortTimer.Tick += new System.EventHandler(this.sortTimer_Tick);
			// 
			// contextMenuInfo
			// 
			this.contextMenuInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nonToolStripMenuItem,
            this.dateToolStripMenuItem,
            this.infoToolStripMenuItem,
            this.sizeToolStripMenuItem});
			this.contextMenuInfo.Name = "contextMenuInfo";
			resources.ApplyResources(this.contextMenuInfo, "contextMenuInfo");
			// 
			// nonToolStripMenuItem
			// 
			this.nonToolStripMenuItem.Name = "nonToolStripMenuItem";
			resources.ApplyResources(this.nonToolStripMenuItem, "nonToolStripMenuItem");
			this.nonToolStripMenuItem.Click += new System.EventHandler(this.nonToolStripMenuItem_Click);
			// 
			// dateToolStripMenuItem
			// 
			this.dateToolStripMenuItem.Name = "dateToolStripMenuItem";
			resources.ApplyResources(this.dateToolStripMenuItem, "dateToolStripMenuItem");
			this.dateToolStripMenuItem.Click += new System.EventHandler(this.dateToolStripMenuItem_Click);
			// 
			// infoToolStripMenuItem
			// 
			this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
			resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
			this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
			// 
			// sizeToolStripMenuItem
			// 
			this.sizeToolStripMenuItem.Name = "sizeToolStripMenuItem";
			resources.ApplyResources(this.sizeToolStripMenuItem, "sizeToolStripMenuItem");
			this.sizeToolStripMenuItem.Click += new System.EventHandler(this.sizeToolStripMenuItem_Click);
			// 
			// SelectedImageDownload
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "SelectedImageDownload";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectedImageDownload_FormClosing);
			this.Load += new System.EventHandler(this.SelectedImageDownload_Load);
			this.VisibleChanged += new System.EventHandler(this.SelectedImageDownload_VisibleChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectedImageDownload_KeyDown);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.focusGroupPanel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuSort.ResumeLayout(false);
			this.contextMenuInfo.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#endregion

		/// <summary>
		/// Container for the designer's timers, tooltips and menus, also passed to
		/// WarningMsgController and to the custom folder list and focus panel. Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Virtual grid that asks for each visible cell through thumbnailView1RetrieveItem and
		/// reports clicks and keys through ThumbnailItemUpdateEvent.
		/// </summary>
		private ThumbnailView thumbnailView1;
		private System.Windows.Forms.Panel panel1;
		private CustomControl.BitmapButton bitmapButtonMainMenu;
		private CustomControl.BitmapToggleButton bitmapButtonSlot2;
		private CustomControl.BitmapToggleButton bitmapButtonSlot1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private CustomControl.BitmapButton bitmapButtonDL;
		private CustomControl.BitmapButton bitmapButtonSmall;
		private CustomControl.BitmapButton bitmapButtonLarge;
		private CustomControl.BitmapButton bitmapButtonSplitMove;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem MenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem MenuItemDownload;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup;
		private System.Windows.Forms.ToolStripMenuItem MenuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSelectImage;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSelectReset;
		private System.Windows.Forms.ToolStripMenuItem MenuItemImageDelete;
		private System.Windows.Forms.ToolStripMenuItem MenuItemExit;
		private System.Windows.Forms.ToolStripMenuItem MenuItemDisplay;
		private System.Windows.Forms.ToolStripMenuItem MenuItemThmSize;
		private System.Windows.Forms.ToolStripMenuItem MenuItemThmSmall;
		private System.Windows.Forms.ToolStripMenuItem MenuItemThmMiddle;
		private System.Windows.Forms.ToolStripMenuItem MenuItemThmLarge;
		private System.Windows.Forms.ToolStripMenuItem MenuItemMainMenu;
		private System.Windows.Forms.ToolStripMenuItem MenuItemOpenSavePath;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem MenuItemWindow;
		private System.Windows.Forms.ToolStripMenuItem MenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuItemVersion;
		private CustomControl.AntiAliasLabel antiAliasLabel1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Panel panel2;
		private CustomControl.BitmapButton bitmapButtonInvertSel;
		private CustomControl.BitmapButton bitmapButtonImageSelect;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private CustomControl.EuCustomListView euFolderListView;
		private CustomControl.BitmapButton bitmapButtonDelete;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelSelectCount;
		private CustomControl.BitmapToggleButton bitmapButtonSelectedOnly;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem MenuItemPrint;
		private System.Windows.Forms.ToolStripMenuItem MenuItemNotSelect;
		private CustomControl.BitmapButton bitmapButtonSetup;
		private CustomControl.BitmapButton bitmapButtonClose;
        private System.Windows.Forms.ToolTip toolTipSelOnly;
		private System.Windows.Forms.ToolStripMenuItem MenuItemAll;
		private System.Windows.Forms.ToolStripMenuItem MenuItemNotDL;
		private System.Windows.Forms.ToolStripMenuItem MenuItemProtect;
		private System.Windows.Forms.ToolStripMenuItem MenuItemNotProtect;
		private System.Windows.Forms.ContextMenuStrip contextMenuSort;
		private System.Windows.Forms.ToolStripMenuItem AscendingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DescendingToolStripMenuItem;
		private System.Windows.Forms.ToolTip toolTipInvart;
		private System.Windows.Forms.ToolStripMenuItem MenuItemRating1;
		private System.Windows.Forms.ToolStripMenuItem MenuItemRating2;
		private System.Windows.Forms.ToolStripMenuItem MenuItemRating3;
		private System.Windows.Forms.ToolStripMenuItem MenuItemRating4;
		private System.Windows.Forms.ToolStripMenuItem MenuItemRating5;
        private CustomControl.BitmapButton bitmapButtonFormat;
        private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer sortTimer;
        private CustomControl.FocusGroupPanel focusGroupPanel1;
        private ComboBox comboDateFilter;
        private ListView listView1;
        private ColumnHeader fileName;
        private ColumnHeader category;
        private ColumnHeader size;
        private ColumnHeader date;
		private ColumnHeader folder;
		private ColumnHeader rating;
        private BitmapButton btnInfo;
        private ContextMenuStrip contextMenuInfo;
        private ToolStripMenuItem nonToolStripMenuItem;
        private ToolStripMenuItem dateToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private BitmapToggleButton btnViewModeList;
        private BitmapToggleButton btnViewModeThm;
		private BitmapToggleButton btnSorter;
		private ToolStripMenuItem sizeToolStripMenuItem;
		private ToolTip toolTipThm;
        private ToolTip toolTipList;
        private ToolTip toolTipInfo;
        private ToolTip toolTipDateFilter;
		private ToolTip toolTipSort;
		private ToolTip toolTipImageSel;
		private ToolTip toolTipDelete;

		#region ThumbnailData

		/// <summary>
		/// Display state for one camera item, stored in ObjectItemInfo.Incidental. It holds the
		/// temp path the thumbnail downloads to, the decoded image, badge flags, check and
		/// selection state, rating and caption texts. GetThumbnailData creates it, and
		/// downloadComplete fills it in.
		/// </summary>
		private class ThumbnailData
		{
			private string downloadPathname;
			private int imageNumber;
			private ThumbnailItem.IconType iconFlag;
			private Bitmap image;
			private bool requested;
			private bool selected;
			private bool check;
			private string toolTip;
			private int rating;
			private uint time;
			private string tvaviso;
			private string fileSize;
			private string notAcceptedCamera;
			/// <summary>
			/// uint.MaxValue means no duration is known; MovieDurationToString shows that as an
			/// empty string.
			/// </summary>
			private uint movieDuration = uint.MaxValue;

			/// <summary>
			/// Takes the temp path, image number and time from the item once, at creation.
			/// </summary>
			public ThumbnailData(ObjectItemInfo obj)
			{
				requested = false;
				selected = false;
				check = false;
				iconFlag = ThumbnailItem.IconType.NON;
				toolTip = string.Empty;
				downloadPathname = CameraObjectTreeController.CreateTempPath(obj.SourcePath);
				imageNumber = obj.ImageNumber;
				time = obj.DirectoryInfo.dateTime;
				notAcceptedCamera = string.Empty;
			}

			public string DownloadPathname
			{
				get { return downloadPathname; }
			}

			public string Name
			{
				get { return Path.GetFileName(downloadPathname); }
			}

			/// <summary>
			/// Inside a folder whose name starts with "REEL_", the label is eight characters from
			/// position 2 of the file name. Otherwise it is the image number as folder and file
			/// number, e.g. (100 &lt;&lt; 16) + 42 gives "100-0042".
			/// </summary>
			public string ImageLabel
			{
				get
				{
					string label;
					if (Path.GetFileName(Path.GetDirectoryName(downloadPathname)).StartsWith("REEL_"))
						label = Name.Substring(2, 8);
					else
						label = (imageNumber >> 16).ToString().PadLeft(3, '0') + "-" + (imageNumber & 0xffff).ToString().PadLeft(4, '0');
					return label;
				}
			}

			public ThumbnailItem.IconType IconFlag
			{
				get { return iconFlag; }
				set { iconFlag = value; }
			}

			public Bitmap Image
			{
				get { return image; }
				set { image = value; }
			}

			public bool Requested
			{
				get { return requested; }
				set { requested = value; }
			}

			public bool Selected
			{
				get { return selected; }
				set { selected = value; }
			}

			public bool Check
			{
				get { return check; }
				set { check = value; }
			}

			public string ToolTip
			{
				get { return toolTip; }
				set { toolTip = value; }
			}

			public uint MovieDuration
			{
				get { return movieDuration; }
				set { movieDuration = value; }
			}

			/// <summary>
			/// The duration is in milliseconds. For example, 3723000 gives 3723 seconds, shown as
			/// "01:02:03".
			/// </summary>
			public string MovieDurationToString
			{
				get
				{
					if (movieDuration == uint.MaxValue)
						return string.Empty;
					int totalSeconds = (int)movieDuration / 1000;
					int hours = totalSeconds / 3600;
					int minutes = (totalSeconds - hours * 3600) / 60;
					int seconds = totalSeconds % 60;
					return string.Format("{0:D2}:{1:D2}:{2:D2}", hours, minutes, seconds);
				}
			}

			public int Rating
			{
				get { return rating; }
				set { rating = value; }
			}

			public uint Time
			{
				get { return time; }
				set { time = value; }
			}

			public string TvAvIso
			{
				get { return tvaviso; }
				set { tvaviso = value; }
			}

			public string FileSize
			{
				get { return fileSize; }
				set { fileSize = value; }
			}

			public string NotAcceptedCameraName
			{
				get { return notAcceptedCamera; }
				set { notAcceptedCamera = value; }
			}

			/// <summary>
			/// Clears the request flag and disposes the cached image, so the next retrieval
			/// downloads again.
			/// </summary>
			public void Reset()
			{
				requested = false;
				if (image != null)
					image.Dispose();
				image = null;
			}

			/// <summary>
			/// Returns the name of the file's parent folder, or the two-level reel text from
			/// ReelFolderName_ForFilePath when that name starts with "REEL_". Filter compares it
			/// with the folder row label.
			/// </summary>
			public static string folderName(string path)
			{
				string name = Path.GetFileName(Path.GetDirectoryName(path));
				if (name.StartsWith("REEL_"))
					name = SelectedImageDownload.ReelFolderName_ForFilePath(path);
				return name;
			}

			/// <summary>
			/// Packs the first three digits of the folder name into the upper 16 bits and the four
			/// digits at position 4 of the file name into the lower bits. For example,
			/// "100ABCDE/IMG_0042.JPG" gives 6553642. Any parse failure gives -1.
			/// </summary>
			public static int GetImageNumber(string sourcePath)
			{
				try
				{
					string folder = folderName(sourcePath);
					string file = Path.GetFileName(sourcePath);
					return (int.Parse(folder.Substring(0, 3)) << 16) + int.Parse(file.Substring(4, 4));
				}
				catch (Exception)
				{
					return -1;
				}
			}
		}

		#endregion
    }
}
