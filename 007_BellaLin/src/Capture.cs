using System;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// The remote-shooting window: the camera's shooting settings (the OLC items with the arrow
    /// buttons that step the selected one), its state (battery, shots left, warnings), the shutter
    /// with rotation, AF/MF and save folder, the movie switch, and the settings tabs (camera
    /// settings, set-up, My Menu). From it open live view, timer shooting and the GPS log, and
    /// picture-style live view while the picture style editor is linked.
    /// </summary>
    public class Capture : CaptureBase
    {
        /// <summary>
        /// The properties the shooting items show. The camera announced them when its session
        /// opened, perhaps before this window listened, so they are read again when it opens.
        /// </summary>
        private static readonly uint[] shootingProperties = {
            EDSDK.PropID_AEMode, EDSDK.PropID_AEModeSelect, EDSDK.PropID_Tv, EDSDK.PropID_Av, EDSDK.PropID_ISOSpeed, EDSDK.PropID_ExposureCompensation,
            EDSDK.PropID_MeteringMode, EDSDK.PropID_AFMode, EDSDK.PropID_DriveMode, EDSDK.PropID_ImageQuality, EDSDK.PropID_WhiteBalance,
            EDSDK.PropID_MirrorUpSetting, EDSDK.PropID_SaveTo, EDSDK.PropID_BatteryLevel, EDSDK.PropID_AvailableShots };

        /// <summary>The main menu button: the main menu takes this window's place.</summary>
        public event EventHandler ShowMainMenu;

        /// <summary>Started with /PCLVON: the next capture window starts live view once built.</summary>
        internal static bool PcLiveViewOn;

        private readonly ApplicationSettings appSetting;
        private readonly LinkedApplicationController linkedApplication;
        private readonly FlowLayoutPanel layout = new FlowLayoutPanel();
        private readonly OLCWarning olcWarning = new OLCWarning();
        private readonly LEDWarning ledWarning = new LEDWarning();
        private readonly CameraTabGroup cameraTabGroup = new CameraTabGroup();
        private readonly SpannerTabGroup spannerTabGroup = new SpannerTabGroup();
        private readonly MyMenu myMenu = new MyMenu();
        private readonly BitmapTabContorl settingTabs = new BitmapTabContorl();
        private BitmapButton movieButton, liveViewButton, timerButton, gpsButton;

        private LiveView liveView;
        private PSLVFitView psLVFitView;
        private NotifyPictureStyleEditor linkedAppPSE;
        private TimerShootingSetting timerShooting;
        private bool toMainMenu;
        private bool closing;

        public Capture(ApplicationSettings appSetting, LinkedApplicationController linkedApplication)
        {
            this.appSetting = appSetting;
            this.linkedApplication = linkedApplication;
            Text = StringTable.STR_REMOTE_SHOOTING;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            BackColor = Color.FromArgb(36, 36, 36);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            layout.FlowDirection = FlowDirection.TopDown;
            layout.WrapContents = false;
            layout.AutoSize = true;
            Controls.Add(layout);
        }

        public override void setCameraController(CameraController cameraController)
        {
            base.setCameraController(cameraController);
            cameraController.CameraModel.CaptureClosed += captureClosed;
            NotifyPictureStyleEditor.ConnectionStatusChanged += pseConnectionStatusChanged;
        }

        /// <summary>
        /// Lays the window out once the commands queued before it have run (the descriptions the
        /// camera announced, which the items and tabs read when they get the controller), gives
        /// every control its window, and only then connects them to the camera and asks for the
        /// values the items show.
        /// </summary>
        private void build()
        {
            CameraModel model = cameraController.CameraModel;

            OLCAEMode aeMode = new OLCAEMode();
            OLCTv tv = new OLCTv();
            OLCTvEx tvEx = new OLCTvEx();
            OLCAv av = new OLCAv();
            OLCIso iso = new OLCIso();
            addRow(aeMode, tv, tvEx, av, iso);
            OLCExposureCompAEBracket exposureComp = new OLCExposureCompAEBracket();
            OLCRealTimeExposure realTimeExposure = new OLCRealTimeExposure();
            OLCDarkBright darkBright = new OLCDarkBright();
            OLCBlurredSharp blurredSharp = new OLCBlurredSharp();
            OLCMovieSelfTimer movieSelfTimer = new OLCMovieSelfTimer();
            addRow(exposureComp, realTimeExposure, darkBright, blurredSharp, movieSelfTimer);
            OLCMeteringMode metering = new OLCMeteringMode();
            OLCAFMode afMode = new OLCAFMode();
            OLCDriveMode drive = new OLCDriveMode();
            OLCWhiteBalance whiteBalance = new OLCWhiteBalance();
            OLCMirrorUp mirrorUp = new OLCMirrorUp();
            OLCImageQualityK175 qualityK175 = model is CameraModelRAPI ? new OLCImageQualityK175() : null;
            OLCImageQuality quality = qualityK175 == null ? new OLCImageQuality() : null;
            OLCSave save = new OLCSave();
            addRow(metering, afMode, drive, whiteBalance, mirrorUp, (Control)qualityK175 ?? quality, save);
            OLCBattery4Seg battery = new OLCBattery4Seg();
            OLCBatteryWft batteryWft = model.TypeOfWFT != 0 ? new OLCBatteryWft() : null;
            OLCWftIcon wftIcon = new OLCWftIcon();
            OLCAvailableShots availableShots = new OLCAvailableShots();
            OLCFlashCharging flashCharging = new OLCFlashCharging();
            OLCHDR hdr = new OLCHDR();
            OLCDPRAW dpRaw = new OLCDPRAW();
            OLCBracketMode bracketMode = new OLCBracketMode();
            OLCMultiShotNR multiShotNR = new OLCMultiShotNR();
            addRow(battery, batteryWft, wftIcon, availableShots, flashCharging, hdr, dpRaw, bracketMode, multiShotNR, ledWarning);
            OLCItem.FirstCtrl = arrow(CaptureResource.EU_SET_Top_N, CaptureResource.EU_SET_TOP_D, o => o.first());
            OLCItem.PrevCtrl = arrow(CaptureResource.EU_SET_PREV_N, CaptureResource.EU_SET_PREV_D, o => o.prev());
            OLCItem.NextCtrl = arrow(CaptureResource.EU_SET_NEXT_N, CaptureResource.EU_SET_NEXT_D, o => o.next());
            OLCItem.LastCtrl = arrow(CaptureResource.EU_SET_END_N, CaptureResource.EU_SET_END_D, o => o.last());
            addRow(olcWarning, OLCItem.FirstCtrl, OLCItem.PrevCtrl, OLCItem.NextCtrl, OLCItem.LastCtrl);
            olcWarning.WarningStatusChanged += (s, e) => ledWarning.WarningON = olcWarning.IsWarning;

            TakePictureButton takePicture = new TakePictureButton();
            RotateButton rotate = new RotateButton();
            AfMfSwitch afMfSwitch = new AfMfSwitch();
            SaveFolderLabel saveFolderLabel = new SaveFolderLabel();
            movieButton = button(CaptureResource.EU_MOVIE_BTN_N, CaptureResource.EU_MOVIE_BTN_D, null, movieButton_Click);
            movieButton.Visible = model.IsSupportVirtualMovieCtrl;
            liveViewButton = button(CaptureResource.EU_TAB_CAMERA_SET_2_N, CaptureResource.EU_TAB_CAMERA_SET_2_D, StringTable.STR_REMOTE_LIVE_VIEW, (s, e) => showLiveView());
            liveViewButton.Enabled = model.IsSupportLiveView;
            timerButton = button(CaptureResource.EU_TAB_TIMER_N, CaptureResource.EU_TAB_TIMER_D, null, timerButton_Click);
            gpsButton = button(CaptureResource.EU_TAB_SETUP_N, CaptureResource.EU_TAB_SETUP_D, null, gpsButton_Click);
            gpsButton.Visible = model.IsSupportGpsLogger;
            addRow(takePicture, rotate, afMfSwitch, saveFolderLabel, movieButton, liveViewButton, timerButton, gpsButton,
                button(CaptureResource.EU_JUMP_BTN_N, CaptureResource.EU_JUMP_BTN_D, StringTable.STR_TOOLTIP_POPEYE_JUMP, mainMenuButton_Click),
                button(CaptureResource.EU_HANDLE, null, null, (s, e) => minimize(settingTabs.Visible)));

            settingTabs.Size = new Size(layout.GetPreferredSize(Size.Empty).Width, 260);
            settingTabs.SizeMode = TabSizeMode.Fixed;
            settingTabs.ItemSize = new Size(34, 20);
            settingTabs.NormalImageList = images(CaptureResource.EU_TAB_CAMERA_SET_N, CaptureResource.EU_TAB_SET_N, CaptureResource.EU_SETTING_TAB_4_N);
            settingTabs.SelectedImageList = settingTabs.FocusedImageList = images(CaptureResource.EU_TAB_CAMERA_SET_C, CaptureResource.EU_TAB_SET_C, CaptureResource.EU_SETTING_TAB_4_C);
            addTab(cameraTabGroup, 0);
            addTab(spannerTabGroup, 1);
            if (model.IsSupportMyMenu)
                addTab(myMenu, 2);
            layout.Controls.Add(settingTabs);
            minimize(Properties.Settings.Default.CaptureMinimized);
            createHandles(this);

            aeMode.setCameraController(cameraController);
            tv.setCameraController(cameraController);
            tvEx.setCameraController(cameraController);
            av.setCameraController(cameraController);
            iso.setCameraController(cameraController);
            exposureComp.setCameraController(cameraController);
            realTimeExposure.setCameraController(cameraController);
            darkBright.setCameraController(cameraController);
            blurredSharp.setCameraController(cameraController);
            movieSelfTimer.setCameraController(cameraController);
            metering.setCameraController(cameraController);
            afMode.setCameraController(cameraController);
            drive.setCameraController(cameraController);
            whiteBalance.setCameraController(cameraController);
            mirrorUp.setCameraController(cameraController);
            if (qualityK175 != null)
                qualityK175.setCameraController(cameraController);
            else
                quality.setCameraController(cameraController);
            save.setCameraController(cameraController);
            battery.setCameraController(cameraController);
            if (batteryWft != null)
                batteryWft.setCameraController(cameraController);
            wftIcon.setCameraController(cameraController);
            availableShots.setCameraController(cameraController);
            flashCharging.setCameraController(cameraController);
            hdr.setCameraController(cameraController);
            dpRaw.setCameraController(cameraController);
            bracketMode.setCameraController(cameraController);
            multiShotNR.setCameraController(cameraController);
            olcWarning.setCameraController(cameraController);
            takePicture.setCameraController(cameraController);
            rotate.setCameraController(cameraController);
            afMfSwitch.setCameraController(cameraController);
            saveFolderLabel.SetCameraController(cameraController);
            cameraTabGroup.AppSettingDlg = spannerTabGroup.AppSettingDlg = appSetting;
            cameraTabGroup.LinkedApplication = spannerTabGroup.LinkedApplication = linkedApplication;
            cameraTabGroup.setCameraController(cameraController);
            spannerTabGroup.setCameraController(cameraController);
            myMenu.SetCameraController(cameraController);
            createHandles(this);        // the tabs the camera has added
            model.PropertyChanged += cameraPropertyChanged;

            foreach (uint id in shootingProperties)
            {
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(id, 0));
                cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(id, 0));
            }
            // Cameras with display info show Tv, Av, ISO and exposure compensation from it.
            foreach (EDSDK.EdsDispInfoID id in new[] { EDSDK.EdsDispInfoID.TV, EDSDK.EdsDispInfoID.AV, EDSDK.EdsDispInfoID.ISO, EDSDK.EdsDispInfoID.MESCOMP })
                cameraController.actionPerformed("DispInfoChanged", new DispInfoChangedEventArgs((uint)id));
            if (PcLiveViewOn)
            {
                PcLiveViewOn = false;
                liveViewButton.PerformClick();
            }
        }

        #region Layout
        private void addRow(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel();
            row.AutoSize = true;
            row.WrapContents = false;
            row.Margin = Padding.Empty;
            foreach (Control control in controls)
            {
                if (control != null)
                    row.Controls.Add(control);
            }
            layout.Controls.Add(row);
        }

        private BitmapButton button(Image normal, Image disabled, string toolTip, EventHandler click)
        {
            BitmapButton button = new BitmapButton();
            button.ImageNormal = normal;
            button.ImageDisabled = disabled;
            button.Size = normal.Size;
            button.Click += click;
            if (toolTip != null)
                new ToolTip().SetToolTip(button, toolTip);
            return button;
        }

        /// <summary>
        /// One of the buttons that step the OLC item last selected (OLCItem enables them). They
        /// take no focus, so the item stays selected.
        /// </summary>
        private BitmapControl arrow(Image normal, Image disabled, Action<OLCItem> step)
        {
            ArrowButton arrow = new ArrowButton();
            arrow.ImageNormal = normal;
            arrow.ImageDisabled = disabled;
            arrow.Size = normal.Size;
            arrow.Enabled = false;
            arrow.Click += (s, e) =>
            {
                OLCItem selected = OLCItem.SelectedCtrl as OLCItem;
                if (selected != null)
                    step(selected);
            };
            return arrow;
        }

        private class ArrowButton : BitmapControl
        {
            public ArrowButton()
            {
                SetStyle(ControlStyles.Selectable, false);
            }
        }

        /// <summary>
        /// Gives every control its window now. Mono makes none for a control hidden when the
        /// window shows (the other tabs' pages), and such a control then runs camera events on
        /// the camera's thread, its InvokeRequired being false.
        /// </summary>
        private static void createHandles(Control control)
        {
            IntPtr window = control.Handle;
            foreach (Control child in control.Controls)
                createHandles(child);
        }

        private static ImageList images(params Image[] images)
        {
            ImageList list = new ImageList();
            list.ImageSize = images[0].Size;
            list.Images.AddRange(images);
            return list;
        }

        private void addTab(Control group, int image)
        {
            TabPage page = new TabPage();
            page.ImageIndex = image;
            page.Controls.Add(group);
            settingTabs.TabPages.Add(page);
        }

        /// <summary>
        /// The handle button folds the settings tabs away or shows them again.
        /// </summary>
        private void minimize(bool min)
        {
            settingTabs.Visible = !min;
            cameraTabGroup.IsMinimized = spannerTabGroup.IsMinimized = min;
            Properties.Settings.Default.CaptureMinimized = min;
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Point location = Properties.Settings.Default.CaptureLocation;
            if (SystemInformation.VirtualScreen.Contains(location))
            {
                StartPosition = FormStartPosition.Manual;
                Location = location;
            }
            linkedAppPSE = new NotifyPictureStyleEditor(Handle);
            cameraController.actionPerformed("delay", new DelayEventArgs(0), ar => BeginInvoke(new MethodInvoker(build)));
        }

        #region Windows opened from here
        /// <summary>
        /// Live view: the camera's frames in the LiveView window.
        /// </summary>
        private void showLiveView()
        {
            if (liveView != null && !liveView.IsDisposed)
            {
                liveView.Activate();
                return;
            }
            liveView = new LiveView();
            createHandles(liveView);    // before the camera's events can reach its panels
            liveView.SetCameraController(cameraController);
            showLiveView(liveView, liveView.OnUpdateImage);
        }

        /// <summary>
        /// Shows a live view window fed through a LiveViewAdopter. The window closes only once
        /// live view has ended: a frame downloaded after it would be handed to its gone panels.
        /// The end is posted to the view itself, which is there until it has closed.
        /// </summary>
        private void showLiveView(Form view, EvfImageEventHandler update)
        {
            LiveViewAdopter adopter = new LiveViewAdopter();
            adopter.SetCameraController(cameraController);
            adopter.ActiveView = view;
            adopter.EvfImageUpdate += update;
            bool ended = false;
            view.FormClosing += (s, e) =>
            {
                if (e.Cancel || ended || !cameraController.CameraModel.IsOpenSessioned)
                    return;
                e.Cancel = true;
                view.Hide();
                adopter.endLiveView(ar => view.BeginInvoke(new MethodInvoker(() =>
                {
                    ended = true;
                    adopter.Dispose();
                    view.Close();
                })));
            };
            view.Show(this);
            adopter.startLiveView(null);
        }

        /// <summary>
        /// While the picture style editor is linked its edits show in the picture-style live view.
        /// </summary>
        private void pseConnectionStatusChanged(object sender, ReceivedEventFromPSEArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ReceivedFromPSEEventHandler(pseConnectionStatusChanged), sender, e);
                return;
            }
            if (e.ID == 1 && (psLVFitView == null || psLVFitView.IsDisposed))
            {
                psLVFitView = new PSLVFitView();
                createHandles(psLVFitView);
                psLVFitView.SetCameraController(cameraController);
                psLVFitView.RegistPf2Handler += (s, a) => cameraController.actionPerformed("UILock", new UILockedEventArgs(), registPictureStyleFile);
                psLVFitView.FormClosed += (s, a) => cameraController.actionPerformed("endPcLVFLavorEditMode", EventArgs.Empty);
                cameraController.actionPerformed("startPcLVFLavorEditMode", EventArgs.Empty);
                showLiveView(psLVFitView, psLVFitView.OnUpdateImage);
            }
            else if (e.ID == 0 && psLVFitView != null)
            {
                psLVFitView.Close();
            }
        }

        /// <summary>
        /// The picture-style live view's register button: the edited style goes to the camera
        /// through the picture style file dialog.
        /// </summary>
        private void registPictureStyleFile(IAsyncResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(registPictureStyleFile), result);
                return;
            }
            if (Convert.ToUInt32(result.AsyncState) != 0)
                return;
            using (PictureStyleFileDlg dlg = new PictureStyleFileDlg())
            {
                dlg.setCameraController(cameraController);
                dlg.ShowDialog(this);
            }
            cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
        }

        /// <summary>
        /// Timer shooting: the PC's own timer (TimerShootingSetting, then its schedule runs), or,
        /// when the camera has an interval timer, the choice of the two. Pressed while the PC's
        /// schedule runs it stops the schedule.
        /// </summary>
        private void timerButton_Click(object sender, EventArgs e)
        {
            if (timerShooting != null && timerShooting.Remain > 0)
            {
                timerShooting.terminate();
                return;
            }
            if (cameraController.CameraModel.IsSupportRemoteIntervalTimer)
            {
                using (TimerShootingSelectDlg select = new TimerShootingSelectDlg())
                {
                    select.setCameraCotroller(cameraController);
                    if (select.ShowDialog(this) != DialogResult.OK)
                        return;
                    if (select.CameraMode)
                    {
                        using (TimerShootingInCameraDlg inCamera = new TimerShootingInCameraDlg())
                        {
                            inCamera.setCameraCotroller(cameraController);
                            inCamera.ShowDialog(this);
                        }
                        return;
                    }
                }
            }
            if (timerShooting != null)
                timerShooting.Dispose();
            timerShooting = new TimerShootingSetting();
            timerShooting.SetCameraCotroller(cameraController);
            if (timerShooting.ShowDialog(this) == DialogResult.OK)
            {
                // The schedule runs on the closed window, which posts its results to itself.
                IntPtr window = timerShooting.Handle;
                timerShooting.run();
            }
            else
                timerShooting.Dispose();    // cancelled: DetachDisposedControls takes its handlers off the camera
        }

        private void gpsButton_Click(object sender, EventArgs e)
        {
            using (GPSLogDlg dlg = new GPSLogDlg())
            {
                dlg.SetCameraController(cameraController);
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// The virtual movie switch: stills and movie shooting in turn.
        /// </summary>
        private void movieButton_Click(object sender, EventArgs e)
        {
            cameraController.actionPerformed(cameraController.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_Off ? "SelectMovieOn" : "SelectMovieOff", EventArgs.Empty);
        }

        /// <summary>The main menu takes this window's place once its live view has ended.</summary>
        private void mainMenuButton_Click(object sender, EventArgs e)
        {
            toMainMenu = true;
            if (closeLiveViewFirst(() => mainMenuButton_Click(sender, e)))
                return;
            if (ShowMainMenu != null)
                ShowMainMenu(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Closes a live view window, and goes on once it has closed, as it does when live view
        /// has ended: the camera's events from that end still find this window's items. A window
        /// already hidden is ending its live view, and is waited for without a second close.
        /// </summary>
        private bool closeLiveViewFirst(MethodInvoker then)
        {
            Form view = Array.Find(new Form[] { liveView, psLVFitView }, f => f != null && !f.IsDisposed);
            if (view == null)
                return false;
            view.FormClosed += (s, a) => BeginInvoke(then);
            if (view.Visible)
                view.Close();
            return true;
        }

        private void cameraPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Evf_Mode || e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChanged), sender, e);
                    return;
                }
                liveViewButton.Enabled = cameraController.CameraModel.IsSupportLiveView;
            }
        }

        /// <summary>
        /// Closing by the user first ends live view, then lets the camera finish what is queued (its
        /// last shots' transfers): CaptureClosing tells the window's items, and the window closes once
        /// CaptureClosed has passed the queue. Without a session it closes at once.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CameraModel model = cameraController.CameraModel;
            if (!toMainMenu && !closing && model.IsOpenSessioned)
            {
                e.Cancel = true;
                if (closeLiveViewFirst(Close))
                    return;
                closing = true;
                foreach (Form view in OwnedForms)
                    view.Close();
                cameraController.actionPerformed(new CaptureClosingCommand(model), null);
                cameraController.actionPerformed(new CaptureClosedCommand(model), ar => { });
                return;
            }
            base.OnFormClosing(e);
            if (e.Cancel)
                return;
            if (WindowState == FormWindowState.Normal)
                Properties.Settings.Default.CaptureLocation = Location;
            Properties.Settings.Default.Save();
            model.CaptureClosed -= captureClosed;
            model.PropertyChanged -= cameraPropertyChanged;
            NotifyPictureStyleEditor.ConnectionStatusChanged -= pseConnectionStatusChanged;
            if (timerShooting != null)
                timerShooting.terminate();
            linkedAppPSE.Close();
        }

        private void captureClosed(object sender, EventArgs e)
        {
            if (closing)
                BeginInvoke(new MethodInvoker(Close));
        }
    }
}
