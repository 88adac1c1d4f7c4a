using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Downloads a list of camera images ("downloadObjectList") and shows how far it got: the
    /// file in work, its progress and the count done. Each finished file is moved into the save
    /// folder under the naming rules (RenameCountroller); Cancel stops the list after the current
    /// group of files, and the window closes when the camera reports the list finished.
    /// </summary>
    public class DownloadProgress : PlainDialog
    {
        private CameraController cameraController;
        private List<ObjectItemInfo> downloadList = new List<ObjectItemInfo>();
        private ObjectItemInfoListArgs itemListArgs;
        private readonly RenameCountroller renameController = new RenameCountroller();
        private readonly Label fileLabel = new Label();
        private readonly Label countLabel = new Label();
        private readonly ProgressBar fileProgress = new ProgressBar();
        private readonly ProgressBar totalProgress = new ProgressBar();
        private readonly Button cancelButton;
        private int done;
        private bool finished;

        public DownloadProgress() : base(StringTable.STR_APP_NAME, new Size(360, 140))
        {
            fileLabel.Location = new Point(12, 10);
            fileLabel.AutoSize = true;
            fileProgress.Location = new Point(12, 32);
            fileProgress.Size = new Size(336, 18);
            countLabel.Location = new Point(12, 58);
            countLabel.AutoSize = true;
            totalProgress.Location = new Point(12, 78);
            totalProgress.Size = new Size(336, 18);
            Controls.AddRange(new Control[] { fileLabel, fileProgress, countLabel, totalProgress });
            cancelButton = AddButton(StringTable.STR_CANCEL, 273, 106, DialogResult.None);
            cancelButton.Click += (s, e) => cancelDownload();
        }

        public List<ObjectItemInfo> DownloadList
        {
            set { downloadList = value ?? new List<ObjectItemInfo>(); }
        }

        public CameraController CameraController
        {
            set { cameraController = value; }
        }

        public ObjectItemInfoListArgs ItemListArgs
        {
            set { itemListArgs = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CameraModel model = cameraController.CameraModel;
            model.DownloadStartObjectList += downloadStart;
            model.DownloadCompleteObjectList += downloadComplete;
            model.ProgressObjectList += progress;
            model.DownloadFinishObjectList += downloadFinish;
            totalProgress.Maximum = Math.Max(1, downloadList.Count);
            showCount();
            DownloadObjectListCommand.Cancel = false;
            cameraController.actionPerformed("downloadObjectList", itemListArgs ?? new ObjectItemInfoListArgs(downloadList), ar => { if (ar.IsCompleted) downloadFinish(this, EventArgs.Empty); });
        }

        private void cancelDownload()
        {
            DownloadObjectListCommand.Cancel = true;
            cancelButton.Enabled = false;
        }

        /// <summary>Closing while the list runs only cancels it; the window closes when it ends.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!finished)
            {
                cancelDownload();
                e.Cancel = true;
                return;
            }
            CameraModel model = cameraController.CameraModel;
            model.DownloadStartObjectList -= downloadStart;
            model.DownloadCompleteObjectList -= downloadComplete;
            model.ProgressObjectList -= progress;
            model.DownloadFinishObjectList -= downloadFinish;
            base.OnFormClosing(e);
        }

        private void downloadStart(object sender, DownloadEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DownloadEventHandler(downloadStart), new object[] { sender, e });
                return;
            }
            fileLabel.Text = Path.GetFileName(e.ItemInfo.SourcePath);
            fileProgress.Value = 0;
        }

        /// <summary>
        /// Runs on the camera's thread, before the next file starts. A file that cannot be moved
        /// (save folder gone, disk full) stops the list.
        /// </summary>
        private void downloadComplete(object sender, DownloadEventArgs e)
        {
            try
            {
                // The item then names the final file, for whoever collects the finished items.
                string path = renameController.Execute(e.ItemInfo, AppSettings.Default.SubFolderDownload, true);
                if (path.Length != 0)
                    e.ItemInfo.DownloadPath = path;
            }
            catch (IOException)
            {
                e.Cancel = true;
            }
            BeginInvoke(new MethodInvoker(() => { done++; showCount(); }));
        }

        private void progress(object sender, ProgressEventArgs e)
        {
            BeginInvoke(new MethodInvoker(() => fileProgress.Value = Math.Max(0, Math.Min(100, e.PercentDone))));
        }

        /// <summary>
        /// The camera's end of the list and the command's last return (the command runs once per
        /// file; IsCompleted marks the last) both end the window; the second does nothing.
        /// </summary>
        private void downloadFinish(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            BeginInvoke(new MethodInvoker(() => { if (!finished) { finished = true; Close(); } }));
        }

        private void showCount()
        {
            totalProgress.Value = Math.Min(totalProgress.Maximum, done);
            countLabel.Text = done + " / " + downloadList.Count;
        }
    }
}
