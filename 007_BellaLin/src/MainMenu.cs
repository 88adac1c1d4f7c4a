using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using CustomControl;

namespace BellaLin
{
    /// <summary>
    /// The main window: downloading (MainMenuDownloadPanel), the camera's set-up
    /// (MainMenuSetupPanel), remote shooting and the preferences. While the thumbnail browser or
    /// the capture window is open it stays hidden in their place; closing one of them ends
    /// BellaLin unless it asked for the main menu. It also takes the files the camera sends on its
    /// own (a shot, its download button), keeps the camera awake and closes when the camera goes.
    /// </summary>
    public partial class MainMenu : Form
    {
        public static readonly Font conpaneFont = new Font("Arial", 10F, FontStyle.Bold);
        public static readonly Font iso6Font = new Font("Arial", 8.25F, FontStyle.Bold);
        public static readonly Font tempFont = new Font("Arial", 7F);

        private readonly CameraController controller;
        private readonly CommandLineParser parser;
        private readonly MainMenuDownloadPanel downloadPanel = new MainMenuDownloadPanel();
        private readonly MainMenuSetupPanel setupPanel = new MainMenuSetupPanel();
        private readonly ApplicationSettings appSetting = new ApplicationSettings();
        private readonly QuickPreview quickPreview = new QuickPreview();
        private readonly RenameCountroller renamer = new RenameCountroller();
        private readonly List<DownloadEventArgs> listDownloaded = new List<DownloadEventArgs>();
        private LinkedApplicationController linkedApp;
        private FolderWatcherService folderWatcher;
        /// <summary>The thumbnail browser or capture window shown in this window's place.</summary>
        private Form window;
        private bool downloading;
        private bool closePending;

        internal MainMenu(CameraController controller, CommandLineParser parser)
        {
            this.controller = controller;
            this.parser = parser;
            Text = Application.ProductName + " - " + controller.CameraModel.DeviceInfo.szDeviceDescription;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            BackColor = Color.FromArgb(36, 36, 36);
            ClientSize = new Size(172 + Math.Max(downloadPanel.Width, setupPanel.Width), Math.Max(Math.Max(downloadPanel.Height, setupPanel.Height), 4 * 56 + 8));
            KeyPreview = true;
            KeyDown += setupPanel.KeyDownEventHandler;
            // Windows that closed without leaving the camera's events are taken off before each action.
            controller.ActionPerformedMonitor += (action, e) => controller.CameraModel.DetachDisposedControls();
            Point location = Properties.Settings.Default.MainMenuLocation;
            StartPosition = SystemInformation.VirtualScreen.Contains(location) ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
            Location = location;

            addButton(StringTable.STR_DOWNLOADIMAGES_TO_COMPUTER, MainMenuResource.EU_MAIN_DOWNLOAD_N, 0, (s, e) => showPanel(downloadPanel));
            addButton(StringTable.STR_REMOTE_SHOOTING, MainMenuResource.EU_MAIN_CAPTURE_N, 1, showCapture);
            addButton(StringTable.STR_CAMERA_SETTINGS, MainMenuResource.EU_MAIN_CAMERA_SETUP_N, 2, (s, e) => showPanel(setupPanel));
            addButton(StringTable.STR_PREFERENCES, MainMenuResource.EU_MAIN_FOLDER_N, 3, showPreferences);
            foreach (UserControl panel in new UserControl[] { downloadPanel, setupPanel })
            {
                panel.Location = new Point(172, 0);
                panel.Size = new Size(ClientSize.Width - 172, ClientSize.Height);
                Controls.Add(panel);
            }
            downloadPanel.mainMenu = this;
            setupPanel.mainMenu = this;
            quickPreview.VisibleChanged += (s, e) =>
            {
                QuickPreview.IsShow = quickPreview.Visible;
                QuickPreview.AutoShow = !quickPreview.Visible;
            };
        }

        private void addButton(string text, Image image, int row, EventHandler click)
        {
            BitmapButton button = new BitmapButton();
            button.Text = text;
            button.ImageNormal = image;
            button.ForeColor = Color.FromArgb(200, 200, 200);
            button.Bounds = new Rectangle(8, 8 + row * 56, 156, 48);
            button.Click += click;
            Controls.Add(button);
        }

        #region Registry
        /// <summary>
        /// A value of the family tool or linked application key in the registry, or null when the
        /// tool is not installed.
        /// </summary>
        public static string GetLocalMachineNewRegistry(string app, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selnevel_Inc_IC\" + app))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }

        /// <summary>
        /// Where the named component was installed, or null.
        /// </summary>
        public static string GetInstallPath(string name)
        {
            return GetLocalMachineNewRegistry(name, "InstallPath");
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Camera events reach the panels on the camera's thread; under Mono a control without
            // a window of its own cannot pass them on (and Mono makes none for a hidden one).
            IntPtr created = downloadPanel.Handle;
            created = setupPanel.Handle;
            linkedApp = new LinkedApplicationController(Handle);
            linkedApp.Dpp4Link = parser.From == CommandLineParser.LaunchFrom.DPP4 && parser.IsTetherMode;
            linkedApp.Load();
            downloadPanel.SetCameraController(controller);
            setupPanel.SetCameraController(controller);
            appSetting.SetCameraController(controller);
            showPanel(downloadPanel);

            CameraModel model = controller.CameraModel;
            model.ShutDown += cameraShutDown;
            model.WillSoonShutDown += cameraWillSoonShutDown;
            model.QuickPreview += cameraQuickPreview;
            model.DownloadComplete += cameraDownloaded;
            model.DownloadCompleteDT += cameraDownloaded;
            model.CompleteDT += cameraTransferDone;
            model.DownloadCompleteObjectList += listItemDownloaded;
            model.DownloadFinishObjectList += listDownloadFinished;
            App.Instance.ShutDownDelayChanged += shutDownDelayChanged;
            AppSettings.Default.SettingsSaving += settingsSaving;
            settingsSaving(this, null);

            // Files that appear in the watched folder go to the linked application as a shot does.
            if (Directory.Exists(Properties.Settings.Default.WatchFolder))
            {
                folderWatcher = new FolderWatcherService();
                folderWatcher.TargetExtensions = new string[] { ".JPG", ".CR2", ".CR3", ".CRW", ".TIF" };
                folderWatcher.IncludeSubdirectories = Properties.Settings.Default.WatchSubFolder;
                folderWatcher.Detected += (s, d) => BeginInvoke(new MethodInvoker(() => downloaded(DownloadEventArgs.DownloadSource.FolderWatcher, d.FullPath, true)));
                folderWatcher.Start(Properties.Settings.Default.WatchFolder);
            }
        }

        /// <summary>
        /// The first window follows the launch-action preference; /PCLVON opens the capture window
        /// with its live view on.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            downloadPanel.SetButtonFocus();
            if (parser.IsPCLVON)
                showCapture(this, EventArgs.Empty);
            else if (AppSettings.Default.LaunchActionDownload)
                startDownload(this, EventArgs.Empty);
            else if (AppSettings.Default.LaunchActionSelectDownload)
                showSelectAndDownload(this, EventArgs.Empty);
            else if (AppSettings.Default.LaunchActionCapture)
                showCapture(this, EventArgs.Empty);
        }

        /// <summary>
        /// The camera sends what it downloads on its own button only while the main menu shows.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            controller.actionPerformed(Visible ? "EnterDirectTransferMode" : "ExitDirectTransferMode", EventArgs.Empty);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.MainMenuLocation = Location;
                Properties.Settings.Default.Save();
            }
            Form open = window;
            window = null;
            if (open != null)
            {
                open.Close();
            }
            // The camera outlives this window: nothing of it may call here any more.
            CameraModel model = controller.CameraModel;
            model.ShutDown -= cameraShutDown;
            model.WillSoonShutDown -= cameraWillSoonShutDown;
            model.QuickPreview -= cameraQuickPreview;
            model.DownloadComplete -= cameraDownloaded;
            model.DownloadCompleteDT -= cameraDownloaded;
            model.CompleteDT -= cameraTransferDone;
            model.DownloadCompleteObjectList -= listItemDownloaded;
            model.DownloadFinishObjectList -= listDownloadFinished;
            AppSettings.Default.SettingsSaving -= settingsSaving;
            App.Instance.ShutDownDelayChanged -= shutDownDelayChanged;
            if (folderWatcher != null)
                folderWatcher.Stop();
            linkedApp.Close();
        }

        private void showPanel(UserControl panel)
        {
            downloadPanel.Visible = panel == downloadPanel;
            setupPanel.Visible = panel == setupPanel;
            if (panel == downloadPanel)
                downloadPanel.SetButtonFocus();
            else
                setupPanel.SetButtonFocus();
        }

        #region Windows opened from the main menu
        /// <summary>
        /// Downloads the camera's images as the automatic download setting says (new, all,
        /// photobook, protected or by rating).
        /// </summary>
        public void startDownload(object sender, EventArgs e)
        {
            downloading = true;
            new AutoDownloader(controller).Run(AppSettings.Default.DownloadSource);
            downloading = false;
            if (closePending)
                Close();
        }

        /// <summary>
        /// Opens the thumbnail browser in this window's place.
        /// </summary>
        public void showSelectAndDownload(object sender, EventArgs e)
        {
            SelectedImageDownload browser = new SelectedImageDownload(controller);
            browser.AppSettingDlg = appSetting;
            browser.ShowMainMenu += showMainMenu;
            browser.ShowCapture += showCapture;
            browser.ShowQuickReview += showQuickPreview;
            open(browser);
        }

        /// <summary>
        /// Opens the remote-shooting window, with the preferences and linked application of the
        /// main menu, in this window's place; its main menu button brings the main menu back.
        /// </summary>
        public void showCapture(object sender, EventArgs e)
        {
            Capture capture = new Capture(appSetting, linkedApp);
            capture.ShowMainMenu += showMainMenu;
            capture.setCameraController(controller);
            open(capture);
        }

        private void showPreferences(object sender, EventArgs e)
        {
            appSetting.TabPage = ApplicationSettings.Page.Base;
            appSetting.ShowDialog(this);
        }

        private void showQuickPreview(object sender, EventArgs e)
        {
            quickPreview.Show();
            quickPreview.Activate();
        }

        private void open(Form form)
        {
            Form previous = window;
            window = form;
            form.FormClosed += windowClosed;
            Hide();
            form.Show();
            if (previous != null)
                previous.Close();
        }

        /// <summary>
        /// A window asks for the main menu back.
        /// </summary>
        internal void showMainMenu(object sender, EventArgs e)
        {
            Form previous = window;
            window = null;
            Show();
            if (previous != null)
                previous.Close();
        }

        private void windowClosed(object sender, FormClosedEventArgs e)
        {
            // A window replaced by another or by the main menu is no longer `window`.
            if (sender == window)
            {
                window = null;
                Close();
            }
        }
        #endregion

        #region Camera events
        /// <summary>
        /// The camera was switched off or removed: the main menu closes, which ends BellaLin, once
        /// a running download or an open dialog that delays shutting down (App.ShutDownDelay) is
        /// done.
        /// </summary>
        private void cameraShutDown(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(cameraShutDown), sender, e);
                return;
            }
            closePending = true;
            if (downloading)
                MessageBox.Show(this, StringTable.MSG_SHUTDOWN_WHILE_DOWNLOADING.Replace("\\n", "\n"), Application.ProductName);
            else if (!App.Instance.ShutDownDelay)
                Close();
        }

        private void shutDownDelayChanged(object sender, EventArgs e)
        {
            if (closePending && !App.Instance.ShutDownDelay && !downloading)
                BeginInvoke(new MethodInvoker(Close));
        }

        /// <summary>
        /// The camera is about to switch itself off: it is kept awake while BellaLin runs.
        /// </summary>
        private void cameraWillSoonShutDown(object sender, WillSoonShutDownEventArgs e)
        {
            controller.actionPerformed("ExtendShutDownTimer", EventArgs.Empty);
        }

        /// <summary>
        /// A shot is coming: an empty object asks for the quick preview window, the image itself
        /// follows once the window shows (it clears QuickPreview.AutoShow). The image is taken on
        /// the camera's thread, before the command releases it.
        /// </summary>
        private void cameraQuickPreview(object sender, ObjectEventArgs e)
        {
            if (e.Object == IntPtr.Zero)
                BeginInvoke(new EventHandler(showQuickPreview), this, EventArgs.Empty);
            else if (QuickPreview.IsShow)
                quickPreview.SetView(e, RotateFlipType.RotateNoneFlipNone);
        }

        /// <summary>
        /// A file the camera sent on its own (a shot, or its download button) is moved into the
        /// save folder under the naming rules and handed to the linked application; a file that
        /// cannot be moved cancels the camera's transfer.
        /// </summary>
        private void cameraDownloaded(object sender, DownloadEventArgs e)
        {
            string path = string.Empty;
            try
            {
                path = renamer.Execute(e.ItemInfo, AppSettings.Default.SubFolderDownload, true);
            }
            catch (IOException)
            {
                e.Cancel = true;
            }
            if (path.Length != 0)
                BeginInvoke(new MethodInvoker(() => downloaded(e.Source, path, e.Source == DownloadEventArgs.DownloadSource.Capture)));
        }

        /// <summary>
        /// The camera's own transfer ended: the linked application gets its files.
        /// </summary>
        private void cameraTransferDone(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(() => linkedApp.Notify()));
        }

        private void downloaded(DownloadEventArgs.DownloadSource source, string path, bool notify)
        {
            linkedApp.DownloadSource(source);
            linkedApp.Downloaded(path);
            if (notify)
                linkedApp.Notify();
            if (QuickPreview.IsShow)
                quickPreview.SetFileName(path);
        }

        private void listItemDownloaded(object sender, DownloadEventArgs e)
        {
            lock (listDownloaded)
                listDownloaded.Add(e);
        }

        /// <summary>
        /// A list download (automatic or from the thumbnail browser) ended: DownloadProgress has
        /// moved each file to its final path by now; the photobook and the linked application
        /// get them.
        /// </summary>
        private void listDownloadFinished(object sender, EventArgs e)
        {
            DownloadEventArgs[] list;
            lock (listDownloaded)
            {
                list = listDownloaded.ToArray();
                listDownloaded.Clear();
            }
            foreach (DownloadEventArgs item in list)
            {
                if (File.Exists(item.ItemInfo.DownloadPath) && AutoDownloader.photoBook != null)
                    AutoDownloader.photoBook.NotifyDownload(item.ItemInfo.DownloadPath, item.ItemInfo);
            }
            BeginInvoke(new MethodInvoker(() =>
            {
                foreach (DownloadEventArgs item in list)
                {
                    if (File.Exists(item.ItemInfo.DownloadPath))
                        downloaded(item.Source, item.ItemInfo.DownloadPath, false);
                }
                linkedApp.Notify();
            }));
        }

        /// <summary>
        /// The camera saves into the save folder, is told that drive's free space, and the linked
        /// application follows the preferences.
        /// </summary>
        private void settingsSaving(object sender, CancelEventArgs e)
        {
            linkedApp.SetupLinkedApp();
            if (controller.CameraModel.SaveFolder != AppSettings.Default.SaveFolder)
            {
                controller.CameraModel.SaveFolder = AppSettings.Default.SaveFolder;
                controller.actionPerformed("resetCapacity", EventArgs.Empty);
            }
        }
        #endregion
    }
}
