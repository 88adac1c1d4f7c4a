/*
 * Runs a camera flash settings window that reacts to events from a CameraController's model.
 * setCameraController subscribes to the model, passes the controller to the two embedded panels,
 * and requests a UI lock. When the lock succeeds, a target-flash value is written to the camera.
 * Later flash status events use testTarget and targetFlash to retry, unlock, show a timed warning,
 * or close. Closing is cancelled: the form unsubscribes, hides and keeps its on-screen location in
 * application settings, while camera property and job changes rerun updateState to enable
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

namespace BellaLin
{
    /// <summary>
    /// Each Close() in this class ends in StroboSetting_FormClosing, which cancels the close and
    /// hides the form, so the instance can be shown again.
    /// </summary>
    public class StroboSetting : Form
    {
        /// <summary>
        /// Null until setCameraController receives a controller; updateState and the closing
        /// handler check for null before using it.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Last PROPID_TargetFlash value reported by the model, or -1 after setCameraController
        /// until one arrives; 0 disables btnModeling, and 0 or 1 selects the ACCESS_DENIED warning
        /// text.
        /// </summary>
        protected int targetFlash;
        /// <summary>
        /// Value written to the target-flash property: 1 after setCameraController, 0 after the
        /// first ACCESS_DENIED, and -1 once EXIT has been handled.
        /// </summary>
        protected int testTarget;
        /// <summary>
        /// Last flash setting status from the model; IsBusy reads it, and UIUnlockCallback sets it
        /// back to NON.
        /// </summary>
        protected EDSDKLib.EDSDK.FlashSettingStatus flashStatus;

        /// <summary>
        /// Kept so timerClose_Tick can close the warning box if the user has not dismissed it.
        /// </summary>
        private MessageBoxEx msgBox = null;

        /// <summary>
        /// Recomputed on each resetWindowPosition, so monitors added or removed since the last call
        /// are taken into account.
        /// </summary>
        private Rectangle rectAllWindow;

        public StroboSetting()
        {
            InitializeComponent();
            openFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        public void setCameraController(CameraController controller)
        {
            // Subscriptions are only added here, so calling this twice without closing in between
            // would attach each handler twice.
            cameraController = controller;
            if (cameraController != null)
            {
                cameraController.CameraModel.FlashPropertyChanged += new PropertyChangedEventHandler(flashPropertyChanged);
                cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.cameraPropertyChanged);
                cameraController.CameraModel.JobStatusChanged += new StateEventHandler(cameraJobStatusChangedEventHandler);

                stroboSettingPanel.setStroboController(controller);
                stroboWirelessPanel.setStroboController(controller);
                
                // Runs before targetFlash is reset below, so on the first call it sees the field
                // default of 0 and btnModeling starts disabled.
                updateState();
                targetFlash = -1;
                testTarget = 1;
                // The handshake starts here: UILockCallback writes testTarget once the lock is
                // granted.
                cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(UILockCallback));
            }
        }

        private void StroboSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Handlers are removed with new delegate instances; this works because delegate
            // equality compares target and method.
            e.Cancel = true;
            if (cameraController != null)
            {
                cameraController.CameraModel.FlashPropertyChanged -= new PropertyChangedEventHandler(flashPropertyChanged);
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.cameraPropertyChanged);
                cameraController.CameraModel.JobStatusChanged -= new StateEventHandler(cameraJobStatusChangedEventHandler);
            }

            stroboSettingPanel.CloseControl();
            stroboWirelessPanel.CloseControl();

            foreach (Form form in this.OwnedForms)
            {
                form.Close();
            }

            this.Hide();
            System.Threading.Thread.Sleep(400);
            resetWindowPosition();

            // Saved after resetWindowPosition, so the stored location is one that lies on screen.
            Properties.Settings.Default.FlashSettingLocation = this.Location;
        }

        /// <summary>
        /// Starts from Rectangle.Empty at (0,0), so the union always includes the origin; screens
        /// (0,0,1920,1080) and (1920,0,1280,1024) give (0,0,3200,1080), and gaps between monitors
        /// count as inside.
        /// </summary>
        private Rectangle GetRectAllWindow()
        {
            Rectangle rect = Rectangle.Empty;
            Screen[] sc = Screen.AllScreens;
            for (int i = 0; i < sc.Length; i++)
            {
                rect = Rectangle.Union(rect, sc[i].Bounds);
            }
            return rect;
        }

        /// <summary>
        /// Keeps the current location if the whole form lies inside the screen union. Otherwise it
        /// tries the saved setting, and then falls back to the left edge just below the sizing
        /// border. A form that is only partly off screen counts as outside.
        /// </summary>
        private void resetWindowPosition()
        {
            rectAllWindow = GetRectAllWindow();
            if (!rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
            {
                Location = Properties.Settings.Default.FlashSettingLocation;
                if (!rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
                {
                    Location = new Point(0, SystemInformation.SizingBorderWidth - 1);
                }
            }
        }

        private void StroboSetting_Load(object sender, EventArgs e)
        {
            // The saved location is applied first, so resetWindowPosition checks it twice: once as
            // the current location and once as the setting.
            Location = Properties.Settings.Default.FlashSettingLocation;
            resetWindowPosition();
            Properties.Settings.Default.FlashSettingLocation = this.Location;
        }

        /// <summary>
        /// AsyncState 0 means the lock was granted, and testTarget is written to the target-flash
        /// property from the calling thread; any other value closes the form, and only that branch
        /// is marshalled to the UI thread.
        /// </summary>
        protected virtual void UILockCallback(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) == 0)
            {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EdsCFParse.PROPID_TargetFlash, 0, 4, testTarget), null);
            }
            else
            {
                if (this.InvokeRequired)
                {
                    // The same result is passed back, so the re-entered call reaches Close on the
                    // UI thread.
                    this.BeginInvoke(new AsyncCallback(UILockCallback), new object[] { result });
                }
                else
                {
                    Close();
                }
            }
        }

        private void flashPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous: the raising thread waits until this handler returns. In
                // the warning cases that wait lasts until the modal box is dismissed or timerClose
                // closes it.
                this.Invoke(new PropertyChangedEventHandler(this.flashPropertyChanged), new object[] { sender, e });
            }
            else
            {
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_TargetFlash)
                {
                    targetFlash = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_StoboSettingStatus)
                {
                    flashStatus = (EDSDKLib.EDSDK.FlashSettingStatus)(int)e.Data;
                    // Statuses 1 through 4 disable the whole form; UIUnlockCallback or a later
                    // updateState call can enable it again.
                    if ((1 <= (int)e.Data) && ((int)e.Data <= 4))
                    {
                        this.Enabled = false;
                    }

                    switch (flashStatus)
                    {
                        case EDSDKLib.EDSDK.FlashSettingStatus.ACCESS_DENIED:
                            // The first denial only switches testTarget to 0 and waits for the
                            // next status, so the form stays open.
                            if (testTarget == 1)
                            {
                                testTarget = 0;
                                break;
                            }
                            // Unlocks without a callback, so Enabled is not restored on this path;
                            // the form closes anyway.
                            if (cameraController.CameraModel.UILockCount > 0)
                            {
                                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                            }
                            // The timer is started before the modal ShowDialog, so 3000 ms later
                            // its tick closes both the box and the form even without OK. Values
                            // other than 0 and 1, such as the initial -1, close at once.
                            switch (targetFlash)
                            {
                                case 0:
                                    timerClose.Interval = 3000;
                                    timerClose.Enabled = true;
                                    msgBox = new MessageBoxEx();
                                    msgBox.MessageIcon = MessageBoxIcon.Warning;
                                    msgBox.Caption = "EOS Utility";
                                    msgBox.Buttons = MessageBoxButtons.OK;
                                    // The table text holds a literal backslash-n, which is turned
                                    // into a real line break here.
                                    msgBox.MessageText = StringTable.MSG_STROBO_CONNECT_EXTERNAL_FLASH_MSG.Replace("\\n", "\n");
                                    msgBox.StartPosition = FormStartPosition.CenterParent;
                                    msgBox.ShowDialog();           
                                    return;
                                case 1:
                                    timerClose.Interval = 3000;
                                    timerClose.Enabled = true;
                                    msgBox = new MessageBoxEx();
                                    msgBox.MessageIcon = MessageBoxIcon.Warning;
                                    msgBox.Caption = "EOS Utility";
                                    msgBox.Buttons = MessageBoxButtons.OK;
                                    msgBox.MessageText = StringTable.MSG_STROBO_CONNECT_ERR_MSG.Replace("\\n", "\n");
                                    msgBox.StartPosition = FormStartPosition.CenterParent;
                                    msgBox.ShowDialog();
                                    return;
                            }
                            Close();
                            break;
                        case EDSDKLib.EDSDK.FlashSettingStatus.EXIT:
                            // After a denial (testTarget 0) the value 0 is written again;
                            // otherwise the lock is released and UIUnlockCallback re-enables the
                            // form.
                            if (testTarget == 0)
                            {
                               cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EdsCFParse.PROPID_TargetFlash, 0, 4, testTarget), null);
                            }
                            else
                            {
                                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs(), new AsyncCallback(UIUnlockCallback));
                            }
                            // Set to -1 either way, so a later EXIT always takes the unlock
                            // branch.
                            testTarget = -1;
                            break;
                        case EDSDKLib.EDSDK.FlashSettingStatus.MODIFIED_LOCALY:
                            Close();
                            break;
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string filepath = Properties.Settings.Default.FlashSettingFileInitialDirectory;

            string filterBackup = saveFileDialog.Filter;
            // Reset clears Filter along with the other dialog settings, so the filter is backed up
            // and put back.
            saveFileDialog.Reset();
            saveFileDialog.Filter = filterBackup;
            // An empty or deleted remembered folder falls back to the Personal folder.
            if ((filepath == string.Empty) || (!Directory.Exists(filepath)))
            {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                saveFileDialog.InitialDirectory = filepath;
            }
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only the folder is remembered, and it is shared with btnLoad through the same
                // setting.
                Properties.Settings.Default.FlashSettingFileInitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            string filepath = Properties.Settings.Default.FlashSettingFileInitialDirectory;

            string filterBackup = openFileDialog.Filter;
            openFileDialog.Reset();
            openFileDialog.Filter = filterBackup;
            if ((filepath == string.Empty) || (!Directory.Exists(filepath)))
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                openFileDialog.InitialDirectory = filepath;
            }
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                uint err = 0x60;
                Properties.Settings.Default.FlashSettingFileInitialDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                // The folder is stored before this check, so it is remembered even when the chosen
                // file does not exist.
                if (!File.Exists(openFileDialog.FileName))
                {
                    return;
                }
                if (err != 0)
                {
                    MessageBox.Show(this, StringTable.MSG_INVALID_FILE_VERSION, "EOS Utility");
                }
            }
        }

        private void panelTail_Click(object sender, EventArgs e)
        {
            panelFlash.Focus();
            // The tail sits at the wireless panel's top while that panel is collapsed. For
            // example, with the panel at Y=300 and height 120, expanding moves the tail to Y=420
            // and the form grows by 120; collapsing reverses both.
            if (panelWireless.Location.Y == panelTail.Location.Y)
            {
                panelTail.Location = new Point(0, panelWireless.Location.Y + panelWireless.Size.Height);
                panelWireless.Visible = true;
                this.Size = new Size(this.Size.Width, this.Size.Height + panelWireless.Size.Height);
            }
            else
            {
                panelTail.Location = panelWireless.Location;
                panelWireless.Visible = false;
                this.Size = new Size(this.Size.Width, this.Size.Height - panelWireless.Size.Height);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void updateState()
        {
            if (cameraController != null)
            {
                // Modeling needs all six conditions: EVF output device 0, nonzero lens status,
                // targetFlash not 0, mirror-up status not 2, special property 0, and job status 0.
                btnModeling.Enabled = ((cameraController.CameraModel.EvfOutputDevice == 0) &&
                                        (cameraController.CameraModel.LensStatus != 0) && (this.targetFlash != 0) &&
                                        (cameraController.CameraModel.MirrorUpStetus != 2) && (cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapDepthOfFieldPreview") == 0) &&
                                        (cameraController.CameraModel.JobStatus == 0));
                bool enable = ((cameraController.CameraModel.MirrorUpStetus != 2) && (!IsBusy));
                btnLoad.Enabled = enable;
                btnSave.Enabled = enable;

                // This sets Enabled to true whenever the mirror-up status is not 2, which can
                // re-enable a form disabled by flash statuses 1 to 4.
                this.Enabled = !(cameraController.CameraModel.MirrorUpStetus == 2);
            }
        }

        private void cameraPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Unlike flashPropertyChanged, this uses BeginInvoke, so the raising thread does
                // not wait.
                this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChanged), new object[] { sender, e });
            }
            else
            {
                if ((e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_OutputDevice) ||
                    (e.PropertyID == 0x416u) ||
                    (e.PropertyID == 0x1000421u))
                {
                    updateState();
                }
                if ((e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode) || (e.PropertyID == EDSDKLib.EDSDK.PropID_MovieSwStatus))
                {
                    // Any one of image mode, movie AE mode or a nonzero movie switch closes a
                    // visible form after asking the controller to show a warning.
                    if (cameraController.CameraModel.ImageMode || cameraController.CameraModel.AEMode == EDSDKLib.EDSDK.AEMode_Movie || cameraController.CameraModel.MovieSwStatus != 0)
                    {
                        if (this.Visible)
                        {
                            cameraController.actionPerformed("Warning", new WarningEventArgs(129u));
                            Close();
                        }
                    }
                }
                if (e.PropertyID == 0x1000421u)
                {
                    if (this.Visible)
                    {
                        updateState();
                    }
                }
            }
        }

        private void btnModeling_Click(object sender, EventArgs e)
        {
            // The preview is switched on, held for 500 ms while the UI thread blocks, then
            // switched off.
            if ((cameraController != null) && (cameraController.CameraModel.EvfOutputDevice == 0))
            {
                cameraController.actionPerformed("setproperty",
                    new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_Evf_DepthOfFieldPreview, 0, 4, 1));
                System.Threading.Thread.Sleep(500);
                cameraController.actionPerformed("setproperty",
                    new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_Evf_DepthOfFieldPreview, 0, 4, 0));
            }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            if ((msgBox != null) && (!msgBox.IsDisposed))
            {
                msgBox.Close();
            }
            // Disabled at once so the tick closes things only once per warning.
            timerClose.Enabled = false;
            if (!IsDisposed)
            {
                Close();
            }
        }

        private void StroboSetting_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void cameraJobStatusChangedEventHandler(object sender, StateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Marshalled asynchronously; the state is reread when updateState runs, not when
                // the event fired.
                this.BeginInvoke(new StateEventHandler(cameraJobStatusChangedEventHandler), new object[] { sender, e });
            }
            else
            {
                updateState();
            }
        }

        public bool IsBusy
        {
            // Any nonzero status counts as busy and disables Load and Save in updateState.
            get { return ((uint)(this.flashStatus) != 0u); }
        }

        protected virtual void UIUnlockCallback(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(UIUnlockCallback), new object[] { result });
            }
            else if (Convert.ToUInt32(result.AsyncState) == 0)
            {
                this.flashStatus = EDSDKLib.EDSDK.FlashSettingStatus.NON;
                this.Enabled = true;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The timerClose interval of 200 set here is replaced by 3000 before each warning;
        /// FormClosing and Load are wired here to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StroboSetting));
            this.panelWireless = new Panel();
            this.btnModeling = new CustomControl.BitmapButton();
            this.btnClose = new CustomControl.BitmapButton();
            this.btnLoad = new CustomControl.BitmapButton();
            this.btnSave = new CustomControl.BitmapButton();
            this.stroboWirelessPanel = new StroboWirelessPanel();
            this.panelFlash = new Panel();
            this.stroboSettingPanel = new StroboSettingPanel();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.panelTail = new Panel();
            this.timerClose = new Timer(this.components);
            this.panelWireless.SuspendLayout();
            this.panelFlash.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWireless
            // 
            this.panelWireless.Controls.Add(this.btnModeling);
            this.panelWireless.Controls.Add(this.btnClose);
            this.panelWireless.Controls.Add(this.btnLoad);
            this.panelWireless.Controls.Add(this.btnSave);
            this.panelWireless.Controls.Add(this.stroboWirelessPanel);
            resources.ApplyResources(this.panelWireless, "panelWireless");
            this.panelWireless.Name = "panelWireless";
            // 
            // btnModeling
            // 
            this.btnModeling.BackColor = System.Drawing.Color.Transparent;
            this.btnModeling.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnModeling, "btnModeling");
            this.btnModeling.ForeColor = System.Drawing.Color.Black;
            this.btnModeling.ImageClicked = StroboResource.EU_FLASH_BUTTON_L_C;
            this.btnModeling.ImageDisabled = StroboResource.EU_FLASH_BUTTON_L_D;
            this.btnModeling.ImageFocused = StroboResource.EU_FLASH_BUTTON_L_R;
            this.btnModeling.ImageMask = null;
            this.btnModeling.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_L_R;
            this.btnModeling.ImageNormal = StroboResource.EU_FLASH_BUTTON_L_N;
            this.btnModeling.Name = "btnModeling";
            this.btnModeling.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnModeling.TransparentColor = System.Drawing.Color.Empty;
            this.btnModeling.UseVisualStyleBackColor = true;
            this.btnModeling.Click += new System.EventHandler(this.btnModeling_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ImageClicked = StroboResource.EU_FLASH_BUTTON_C;
            this.btnClose.ImageDisabled = StroboResource.EU_FLASH_BUTTON_D;
            this.btnClose.ImageFocused = StroboResource.EU_FLASH_BUTTON_R;
            this.btnClose.ImageMask = null;
            this.btnClose.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_R;
            this.btnClose.ImageNormal = StroboResource.EU_FLASH_BUTTON_N;
            this.btnClose.Name = "btnClose";
            this.btnClose.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnClose.TransparentColor = System.Drawing.Color.Empty;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = System.Drawing.Color.Transparent;
            this.btnLoad.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.ForeColor = System.Drawing.Color.Black;
            this.btnLoad.ImageClicked = StroboResource.EU_FLASH_BUTTON_C;
            this.btnLoad.ImageDisabled = StroboResource.EU_FLASH_BUTTON_D;
            this.btnLoad.ImageFocused = StroboResource.EU_FLASH_BUTTON_R;
            this.btnLoad.ImageMask = null;
            this.btnLoad.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_R;
            this.btnLoad.ImageNormal = StroboResource.EU_FLASH_BUTTON_N;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnLoad.TransparentColor = System.Drawing.Color.Empty;
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.ImageClicked = StroboResource.EU_FLASH_BUTTON_C;
            this.btnSave.ImageDisabled = StroboResource.EU_FLASH_BUTTON_D;
            this.btnSave.ImageFocused = StroboResource.EU_FLASH_BUTTON_R;
            this.btnSave.ImageMask = null;
            this.btnSave.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_R;
            this.btnSave.ImageNormal = StroboResource.EU_FLASH_BUTTON_N;
            this.btnSave.Name = "btnSave";
            this.btnSave.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSave.TransparentColor = System.Drawing.Color.Empty;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // stroboWirelessPanel
            // 
            this.stroboWirelessPanel.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.stroboWirelessPanel, "stroboWirelessPanel");
            this.stroboWirelessPanel.Name = "stroboWirelessPanel";
            // 
            // panelFlash
            // 
            this.panelFlash.Controls.Add(this.stroboSettingPanel);
            resources.ApplyResources(this.panelFlash, "panelFlash");
            this.panelFlash.Name = "panelFlash";
            // 
            // stroboSettingPanel
            // 
            this.stroboSettingPanel.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.stroboSettingPanel, "stroboSettingPanel");
            this.stroboSettingPanel.Name = "stroboSettingPanel";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // panelTail
            // 
            this.panelTail.BackgroundImage = StroboResource.EU_FLASH_HANDLE;
            resources.ApplyResources(this.panelTail, "panelTail");
            this.panelTail.Name = "panelTail";
            this.panelTail.Click += new System.EventHandler(this.panelTail_Click);
            // 
            // timerClose
            // 
            this.timerClose.Interval = 200;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // StroboSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelTail);
            this.Controls.Add(this.panelFlash);
            this.Controls.Add(this.panelWireless);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StroboSetting";
            this.FormClosing += new FormClosingEventHandler(this.StroboSetting_FormClosing);
            this.Load += new System.EventHandler(this.StroboSetting_Load);
            this.VisibleChanged += new System.EventHandler(this.StroboSetting_VisibleChanged);
            this.panelWireless.ResumeLayout(false);
            this.panelFlash.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes timerClose, which was created in that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Panel panelWireless;
        private Panel panelFlash;
        private StroboSettingPanel stroboSettingPanel;
        private CustomControl.BitmapButton btnSave;
        private CustomControl.BitmapButton btnLoad;
        private CustomControl.BitmapButton btnModeling;
        private CustomControl.BitmapButton btnClose;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Its Y position relative to panelWireless records whether the wireless panel is expanded.
        /// </summary>
        private Panel panelTail;
        private Timer timerClose;
        private StroboWirelessPanel stroboWirelessPanel;
    }
}
