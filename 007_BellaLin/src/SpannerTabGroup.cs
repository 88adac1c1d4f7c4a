using BellaLin.View.CameraSetting;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using CustomControl;

namespace BellaLin
{
    public class SpannerTabGroup : System.Windows.Forms.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until setCameraController gets a non-null controller.
        /// updateSettingTabControls and rollingPitchingLevelOff dereference it without checking.
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// Set to true by both the shutdown and session-closed handlers and never cleared in this
        /// class.
        /// </summary>
        private bool appTerminate;
        private bool isMinimized;
        private bool isLiveView;

        /// <summary>
        /// CloseLinkedPSE does anything only when this is non-null.
        /// </summary>
        private PSLVFitView psLVFitView;
        private NotifyPictureStyleEditor _linkedAppPSE;

        private ApplicationSettings appSetting;
        private LinkedApplicationController linkedApplication;

        private LiveViewAdopter lvAdopter;

        /// <summary>
        /// Holds the union of all screen bounds, refreshed each time ViewClose runs.
        /// </summary>
        private Rectangle rectAllWindow;

        /// <summary>
        /// The designer loads four keyed bitmaps per list, but here each list is cleared down to
        /// one image at index 0, which is the index tabPageSpannerTab1 uses. The selected and
        /// focused lists share the same bitmap.
        /// </summary>
        public SpannerTabGroup()
        {
            InitializeComponent();

            this.imageListTabNormal2.Images.Clear();
            this.imageListTabNormal2.Images.Add(CaptureResource.EU_SETTING_TAB_1_N);

            this.imageListTabSelected2.Images.Clear();
            this.imageListTabSelected2.Images.Add(CaptureResource.EU_SETTING_TAB_1_C);

            this.imageListTabFocused2.Images.Clear();
            this.imageListTabFocused2.Images.Add(CaptureResource.EU_SETTING_TAB_1_C);
        }

        #region OnLoad
        /// <summary>
        /// カメラコントローラの設定を行う
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:IDisposableオブジェクトを破棄してください", Justification = "<保留中>")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:IDisposableオブジェクトを破棄してください", Justification = "<保留中>")]
        public void setCameraController(CameraController controller)
        {
            // nullCheck
            if (controller == null)
            {
                return;
            }
            // A null argument returns early, so any controller stored before stays in place.
            this.cameraController = controller;

            //PropertyChangedEventHandlerのセットをする
            cameraController.CameraModel.ShutDown += new EventHandler(cameraShutDownEventHandler);
            // Handlers are added on every call and never removed, so calling this twice would run
            // each handler twice per event.
            cameraController.CameraModel.SessionClosed += new EventHandler(sessionClosed);
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(cameraPropertyChangedEventHandler);
            cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
            cameraController.CameraModel.JobStatusChanged += new StateEventHandler(cameraJobStatusChangedEventHandler);
            cameraController.CameraModel.CaptureClosing += new EventHandler(cameraCaptrueClosingEventHandler);
            cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(afOnResult);
            cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(updateDispInfo);

            this.spannerTab1.SetCameraController(cameraController);

            this.spannerTab1.SelectMenuChanged += new SpannerTab1.SelectMenuChangedEventHandler(settingMenuChangedEventHandler);

            // Runs last because it reads CameraModel through the controller stored above.
            this.updateSettingTabControls();
        }

        /// <summary>
        /// For the LiveView item, the settings control is first synced to the camera's current
        /// EvfMode and then its page is shown. Every item, LiveView or not, is stored in Tag for
        /// returnMenuEvnetHandler.
        /// </summary>
        private void settingMenuChangedEventHandler(Object sender, SpannerTab1.SelectMenuChangedEventArgs e)
        {
            if (e.SelectMenu == SpannerTab1.MenuList.LiveView)
            {
                liveViewSetting.SetActiveControl(cameraController.CameraModel.EvfMode);
                panelSpannerTab1.SelectedPage = panelLiveViewSetting;
            }

            this.spannerTab1.Tag = e.SelectMenu;
        }

        /// <summary>
        /// Always goes back to the list page. Focus moves back to the remembered menu item only
        /// when this tab is selected and a Tag exists. Clearing Tag means a second return does not
        /// move focus again.
        /// </summary>
        private void returnMenuEvnetHandler(Object sender, EventArgs e)
        {
            this.backPanelMenuList();
            if (this.SettingTabContorol.SelectedTab == this.tabPageSpannerTab1 && this.spannerTab1.Tag != null)
            {
                this.spannerTab1.SetFoucs((SpannerTab1.MenuList)this.spannerTab1.Tag);
                this.spannerTab1.Tag = null;
            }
        }

        private void backPanelMenuList()
        {
            // panelSpannerTab1List is page 0 of panelSpannerTab1.
            this.panelSpannerTab1.SelectedPage = this.panelSpannerTab1List;
        }

        private void updateDispInfo(Object sender, DispInfoChangedEventArgs e)
        {
        }

        private void afOnResult(Object sender, VirtualCameraEventArgs e)
        {
        }

        private void cameraCaptrueClosingEventHandler(Object sender, EventArgs e)
        {
        }

        private void cameraJobStatusChangedEventHandler(Object sender, StateEventArgs e)
        {
        }

        private void cameraSpecialPropertyChangedEventHandler(Object sender, SpecialPropertyChangedEventArgs e)
        {
            // this.BeginInvokeが必要か
            if (this.InvokeRequired)
            {
                // Posts the same handler with the same arguments to the UI thread without waiting,
                // then returns, so the body below runs only on the UI thread.
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), new Object[] { sender, e });
                return;
            }

            // Assumes the sender is the CameraModel that raised the event.
            this.updateTimerButton((CameraModel)sender);
        }

        private void cameraPropertyChangedEventHandler(Object sender, PropertyChangedEventArgs e)
        {
            // this.BeginInvokeが必要か
            if (this.InvokeRequired)
            {
                // Same re-posting as the special-property handler; only PropertyID 0x2 is acted on
                // below.
                this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChangedEventHandler), new Object[] { sender, e });
                return;
            }

            // ModelName
            if (e.PropertyID == 0x2)
            {
                // For this ID, Data is cast straight to string.
                string modelname = (string)e.Data;
                if (string.Compare(modelname.Substring(0, 5), "SELNEVEL", true) == 0)
                {
                    modelname = modelname.Remove(0, 5);
                }
                // The resulting name becomes the control's Text, and Invalidate asks for a
                // repaint.
                this.Text = modelname;
                this.Invalidate();
            }
        }

        private void updateTimerButton(CameraModel model)
        {
        }

        private void updatePCMovieButton(CameraModel model)
        {
        }

        private void updateJumpButton(CameraModel model)
        {
        }

        #endregion

        /// <summary>
        /// On the UI thread, this sets the terminate flag and tells the controller to join. It then
        /// posts shutDown instead of calling it, so the close work runs after this handler returns.
        /// </summary>
        private void cameraShutDownEventHandler(Object sender, EventArgs e)
        {
            // this.BeginInvokeが必要か
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(cameraShutDownEventHandler), new Object[] { sender, e });
                return;
            }
            appTerminate = true;
            if (cameraController != null)
            {
                cameraController.actionPerformed("join", EventArgs.Empty);
            }
            // 子スレッドからの終了処理しか呼ばれないので、親スレッド上からの処理にしてもらう

            try
            {
                // If BeginInvoke throws, for example because no window handle exists, the
                // exception is dropped and shutDown never runs.
                this.BeginInvoke(new EventHandler(shutDown));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Settings are saved first, then the linked editor is disconnected.
        /// </summary>
        private void shutDown(Object sender, EventArgs e)
        {
            this.ViewClose();
            CloseLinkedPSE();
        }

        private void ViewClose()
        {
            //ダイアログの位置を記名、次回起動時起動時に反映する
            rectAllWindow = GetRectAllWindow();
            // The location is saved only if the whole control rectangle lies inside the screen
            // union. Example: screens (0,0,1920,1080) and (1920,0,1280,1024) give (0,0,3200,1080).
            // At location (3100,100) with size 256x222 the right edge is 3356, so nothing is saved
            // and the stored value stays.
            if (rectAllWindow.Contains(new Rectangle(Location, Size)))
            {
                Properties.Settings.Default.CaptureLocation = Location;
            }
            // AppSettings.Default.Save persists the live view white balance link state.
            AppSettings.Default.LvLinkWB = LvWbPanel.LinkCheck;
            AppSettings.Default.Save();
        }

        private Rectangle GetRectAllWindow()
        {
            // Starting from Rectangle.Empty makes Union take the minimum with (0,0), so the result
            // always includes the origin, even when every screen lies at positive coordinates.
            Rectangle AllWindow = Rectangle.Empty;
            foreach (var s in Screen.AllScreens)
                AllWindow = Rectangle.Union(AllWindow, s.Bounds);
            return AllWindow;
        }

        private void CloseLinkedPSE()
        {
            // Disables the fit view, then disconnects the linked editor's interface only if that
            // editor is set.
            if (psLVFitView != null)
            {
                psLVFitView.Enabled = false;
                if (this._linkedAppPSE != null)
                    this._linkedAppPSE.IF.Connect(false);
            }
        }

        private void sessionClosed(Object sender, EventArgs e)
        {
            // this.BeginInvokeが必要か
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(sessionClosed), new Object[] { sender, e });
                return;
            }
            // Unlike the shutdown path, this only sets the flag and saves nothing.
            appTerminate = true;
        }


        public ApplicationSettings AppSettingDlg
        {
            set
            { appSetting = value; }
        }


        public LinkedApplicationController LinkedApplication
        {
            set
            { linkedApplication = value; }
        }

        public bool IsMinimized
        {
            get
            { return isMinimized; }
            set
            {
                // Minimize runs before the field is stored. PropertyChanged is raised on every
                // set, even when the value does not change.
                this.Minimize(value);
                isMinimized = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsMinimized"));
                }
            }
        }

        private void Minimize(bool min)
        {
            return;
        }

        /// <summary>
        ///                     タブメニュー追加処理
        /// </summary>
        /// <param name="tab">
        ///         タブメニュー
        /// </param>
        /// <returns>
        ///         処理結果    true:OK, false:NG
        /// </returns>
        private bool addTabMenu(Control tab)
        {
            // The do/while(false) loop gives one exit point: break leaves ret false.
            bool ret = false;

            do
            {
                if (supportCheck(tab) != true)
                {
                    break;
                }

                // A tab that is already present is a duplicate: it is not added and the method
                // returns false.
                if (this.SettingTabContorol.Controls.Contains(tab) == true)
                {
                    break;
                }

                // タブメニュー名の後ろに(*)が付く不具合があるので
                // イメージリストを外し、表示した後にイメージリストを戻す。
                this.SettingTabContorol.ImageList = null;
                this.SettingTabContorol.Controls.Add(tab);
                // The normal image list is restored no matter which list was assigned before.
                this.SettingTabContorol.ImageList = this.imageListTabNormal2;
                ret = true;
            } while (false);

            return ret;
        }

        /// <summary>
        ///                     タブメニュー削除処理
        /// </summary>
        /// <param name="tab">
        ///         タブメニュー
        /// </param>
        /// <returns>
        ///         処理結果    true:OK, false:NG
        /// </returns>
        private bool removeTabMenu(Control tab)
        {
            bool ret = false;

            do
            {
                if (supportCheck(tab) != true)
                {
                    break;
                }

                // Removing a tab that is not present returns false and changes nothing.
                if (this.SettingTabContorol.Controls.Contains(tab) != true)
                {
                    break;
                }

                this.SettingTabContorol.Controls.Remove(tab);
                ret = true;
            } while (false);

            return ret;
        }

        private bool supportCheck(Control tab)
        {
            // Returns true for any tab, so in add and remove only the Contains test decides the
            // result.
            return true;
        }

        /// <summary>
        ///                 タブメニュー有効化処理
        /// </summary>
        private void updateSettingTabControls()
        {
            // The tab is skipped only when ImageMode is true and lens adjust is unsupported. The
            // designer already adds this page, so unless removeTabMenu ran, these calls return
            // false and change nothing.
            CameraModel model = this.cameraController.CameraModel;

            if (model.ImageMode == true)
            {
                if (model.IsSupportLensAdjust == true)
                {
                    this.addTabMenu(this.tabPageSpannerTab1);
                }
            }
            else
            {
                if (model.AEMode != 0x14)
                {
                    this.addTabMenu(this.tabPageSpannerTab1);
                }
                else
                {
                    this.addTabMenu(this.tabPageSpannerTab1);
                }
            }

        }

        #region Level

        private void rollingPitchingLevelOff()
        {
            // The command is sent only when the camera reports support; the result comes back in
            // levelCallback.
            if (this.cameraController.CameraModel.IsSupportRollingPitchingLevel == true)
            {
                this.cameraController.actionPerformed("rollingPitchingLevelOff", EventArgs.Empty, this.levelCallback);
            }
        }

        private void levelCallback(IAsyncResult ar)
        {
            uint err = Convert.ToUInt32(ar.AsyncState);
        }
        #endregion

        /// <summary>
        /// Every tab change returns the page to the menu list and gives the tab control focus.
        /// </summary>
        private void SettingTab1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.backPanelMenuList();
            this.SettingTabContorol.Focus();
        }

        public Form LiveViewMovieFuncSettingOpenForm
        {
            get
            {
                // Passes through whatever form the menu control exposes.
                return this.spannerTab1.LiveViewMovieFuncSettingOpenForm;
            }
        }
        
        /// <summary>
        /// Raised only by the IsMinimized setter.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListTabNormal2;
        private System.Windows.Forms.ImageList imageListTabSelected2;
        private System.Windows.Forms.ImageList imageListTabFocused2;
        private SpannerTab1 spannerTab1;
        private CustomControl.BitmapTabContorl SettingTabContorol;
        private System.Windows.Forms.TabPage tabPageSpannerTab1;
        private CustomControl.Panels panelSpannerTab1;
        private System.Windows.Forms.Panel panelSpannerTab1List;
        private System.Windows.Forms.Panel panelArtist;
        private System.Windows.Forms.Panel panelCopyrigt;
        private ArtistEdit artistEdit1;
        private CopyrightEdit copyrightEdit1;
        private System.Windows.Forms.Panel panelCardFormat;
        private CardFormat cardFormat;
        private System.Windows.Forms.Panel panelFirmware;
        private FirmwareUpdate firmwareUpdate;
        private System.Windows.Forms.Panel panelLiveViewSetting;
        private BellaLin.View.CameraSetting.LiveViewSetting liveViewSetting;
        private System.Windows.Forms.Panel panelOwnerName;
        private OwnerName ownerName;

        protected override void Dispose(bool disposing)
        {
            // components owns the three image lists; child controls are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpannerTabGroup));
            this.imageListTabNormal2 = new System.Windows.Forms.ImageList(this.components);
            this.imageListTabSelected2 = new System.Windows.Forms.ImageList(this.components);
            this.imageListTabFocused2 = new System.Windows.Forms.ImageList(this.components);
            this.spannerTab1 = new SpannerTab1();
            this.SettingTabContorol = new CustomControl.BitmapTabContorl();
            this.tabPageSpannerTab1 = new System.Windows.Forms.TabPage();
            this.panelSpannerTab1 = new CustomControl.Panels();
            this.panelSpannerTab1List = new System.Windows.Forms.Panel();
            this.panelArtist = new System.Windows.Forms.Panel();
            this.artistEdit1 = new ArtistEdit();
            this.panelCopyrigt = new System.Windows.Forms.Panel();
            this.copyrightEdit1 = new CopyrightEdit();
            this.panelCardFormat = new System.Windows.Forms.Panel();
            this.cardFormat = new CardFormat();
            this.panelFirmware = new System.Windows.Forms.Panel();
            this.firmwareUpdate = new FirmwareUpdate();
            this.panelLiveViewSetting = new System.Windows.Forms.Panel();
            this.liveViewSetting = new BellaLin.View.CameraSetting.LiveViewSetting();
            this.panelOwnerName = new System.Windows.Forms.Panel();
            this.ownerName = new OwnerName();
            this.SettingTabContorol.SuspendLayout();
            this.tabPageSpannerTab1.SuspendLayout();
            this.panelSpannerTab1.SuspendLayout();
            this.panelSpannerTab1List.SuspendLayout();
            this.panelArtist.SuspendLayout();
            this.panelCopyrigt.SuspendLayout();
            this.panelCardFormat.SuspendLayout();
            this.panelFirmware.SuspendLayout();
            this.panelLiveViewSetting.SuspendLayout();
            this.panelOwnerName.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListTabNormal2
            // 
            this.imageListTabNormal2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabNormal2.ImageStream")));
            this.imageListTabNormal2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTabNormal2.Images.SetKeyName(0, "EU_SETTING_TAB_1_N.bmp");
            this.imageListTabNormal2.Images.SetKeyName(1, "EU_SETTING_TAB_2_N.bmp");
            this.imageListTabNormal2.Images.SetKeyName(2, "EU_SETTING_TAB_3_N.bmp");
            this.imageListTabNormal2.Images.SetKeyName(3, "EU_SETTING_TAB_4_N.bmp");
            // 
            // imageListTabSelected2
            // 
            this.imageListTabSelected2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabSelected2.ImageStream")));
            this.imageListTabSelected2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTabSelected2.Images.SetKeyName(0, "EU_SETTING_TAB_1_C.bmp");
            this.imageListTabSelected2.Images.SetKeyName(1, "EU_SETTING_TAB_2_C.bmp");
            this.imageListTabSelected2.Images.SetKeyName(2, "EU_SETTING_TAB_3_C.bmp");
            this.imageListTabSelected2.Images.SetKeyName(3, "EU_SETTING_TAB_4_C.bmp");
            // 
            // imageListTabFocused2
            // 
            this.imageListTabFocused2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabFocused2.ImageStream")));
            this.imageListTabFocused2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTabFocused2.Images.SetKeyName(0, "EU_SETTING_TAB_1_C.bmp");
            this.imageListTabFocused2.Images.SetKeyName(1, "EU_SETTING_TAB_2_C.bmp");
            this.imageListTabFocused2.Images.SetKeyName(2, "EU_SETTING_TAB_3_C.bmp");
            this.imageListTabFocused2.Images.SetKeyName(3, "EU_SETTING_TAB_4_C.bmp");
            // 
            // spannerTab1
            // 
            this.spannerTab1.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.spannerTab1.Font = new System.Drawing.Font("Arial", 9F);
            this.spannerTab1.Location = new System.Drawing.Point(0, 0);
            this.spannerTab1.Margin = new System.Windows.Forms.Padding(0);
            this.spannerTab1.Name = "spannerTab1";
            this.spannerTab1.Size = new System.Drawing.Size(249, 217);
            this.spannerTab1.TabIndex = 0;
            // 
            // SettingTabContorol
            // 
            this.SettingTabContorol.Controls.Add(this.tabPageSpannerTab1);
            this.SettingTabContorol.DisabledImageList = null;
            this.SettingTabContorol.FocusedImageList = this.imageListTabFocused2;
            this.SettingTabContorol.ImageList = this.imageListTabNormal2;
            this.SettingTabContorol.ItemSize = new System.Drawing.Size(34, 20);
            this.SettingTabContorol.Location = new System.Drawing.Point(0, 0);
            this.SettingTabContorol.Margin = new System.Windows.Forms.Padding(0);
            this.SettingTabContorol.Name = "SettingTabContorol";
            this.SettingTabContorol.NormalImageList = this.imageListTabNormal2;
            this.SettingTabContorol.Padding = new System.Drawing.Point(0, 0);
            this.SettingTabContorol.SelectedImageList = this.imageListTabSelected2;
            this.SettingTabContorol.SelectedIndex = 0;
            this.SettingTabContorol.Size = new System.Drawing.Size(365, 234);
            this.SettingTabContorol.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.SettingTabContorol.TabIndex = 0;
            this.SettingTabContorol.SelectedIndexChanged += new System.EventHandler(this.SettingTab1_SelectedIndexChanged);
            // 
            // tabPageSpannerTab1
            // 
            this.tabPageSpannerTab1.BackColor = System.Drawing.Color.Black;
            this.tabPageSpannerTab1.Controls.Add(this.panelSpannerTab1);
            this.tabPageSpannerTab1.ImageIndex = 0;
            this.tabPageSpannerTab1.Location = new System.Drawing.Point(4, 24);
            this.tabPageSpannerTab1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageSpannerTab1.Name = "tabPageSpannerTab1";
            this.tabPageSpannerTab1.Size = new System.Drawing.Size(357, 206);
            this.tabPageSpannerTab1.TabIndex = 0;
            // 
            // panelSpannerTab1
            // 
            this.panelSpannerTab1.BackColor = System.Drawing.Color.Black;
            this.panelSpannerTab1.Controls.Add(this.panelSpannerTab1List);
            this.panelSpannerTab1.Controls.Add(this.panelArtist);
            this.panelSpannerTab1.Controls.Add(this.panelCopyrigt);
            this.panelSpannerTab1.Controls.Add(this.panelCardFormat);
            this.panelSpannerTab1.Controls.Add(this.panelFirmware);
            this.panelSpannerTab1.Controls.Add(this.panelLiveViewSetting);
            this.panelSpannerTab1.Controls.Add(this.panelOwnerName);
            this.panelSpannerTab1.Location = new System.Drawing.Point(0, 0);
            this.panelSpannerTab1.Margin = new System.Windows.Forms.Padding(0);
            this.panelSpannerTab1.Name = "panelSpannerTab1";
            this.panelSpannerTab1.Pages.AddRange(new System.Windows.Forms.Panel[] {
            this.panelSpannerTab1List,
            this.panelOwnerName,
            this.panelLiveViewSetting,
            this.panelFirmware,
            this.panelCardFormat,
            this.panelCopyrigt,
            this.panelArtist});
            this.panelSpannerTab1.SelectedIndex = 0;
            this.panelSpannerTab1.Size = new System.Drawing.Size(800, 600);
            this.panelSpannerTab1.TabIndex = 0;
            // 
            // panelSpannerTab1List
            // 
            this.panelSpannerTab1List.BackColor = System.Drawing.Color.Black;
            this.panelSpannerTab1List.Controls.Add(this.spannerTab1);
            this.panelSpannerTab1List.Location = new System.Drawing.Point(0, 0);
            this.panelSpannerTab1List.Margin = new System.Windows.Forms.Padding(0);
            this.panelSpannerTab1List.Name = "panelSpannerTab1List";
            this.panelSpannerTab1List.Size = new System.Drawing.Size(800, 600);
            this.panelSpannerTab1List.TabIndex = 0;
            // 
            // panelArtist
            // 
            this.panelArtist.Controls.Add(this.artistEdit1);
            this.panelArtist.Location = new System.Drawing.Point(0, 0);
            this.panelArtist.Name = "panelArtist";
            this.panelArtist.Size = new System.Drawing.Size(800, 600);
            this.panelArtist.TabIndex = 1;
            // 
            // artistEdit1
            // 
            this.artistEdit1.BackColor = System.Drawing.Color.Black;
            this.artistEdit1.Font = new System.Drawing.Font("Arial", 9F);
            this.artistEdit1.ForeColor = System.Drawing.Color.Black;
            this.artistEdit1.Location = new System.Drawing.Point(0, 0);
            this.artistEdit1.Name = "artistEdit1";
            this.artistEdit1.Size = new System.Drawing.Size(234, 174);
            this.artistEdit1.TabIndex = 0;
            // 
            // panelCopyrigt
            // 
            this.panelCopyrigt.Controls.Add(this.copyrightEdit1);
            this.panelCopyrigt.Location = new System.Drawing.Point(0, 0);
            this.panelCopyrigt.Name = "panelCopyrigt";
            this.panelCopyrigt.Size = new System.Drawing.Size(800, 600);
            this.panelCopyrigt.TabIndex = 2;
            // 
            // copyrightEdit1
            // 
            this.copyrightEdit1.BackColor = System.Drawing.Color.Black;
            this.copyrightEdit1.Font = new System.Drawing.Font("Arial", 9F);
            this.copyrightEdit1.ForeColor = System.Drawing.Color.Black;
            this.copyrightEdit1.Location = new System.Drawing.Point(0, 0);
            this.copyrightEdit1.Name = "copyrightEdit1";
            this.copyrightEdit1.Size = new System.Drawing.Size(234, 174);
            this.copyrightEdit1.TabIndex = 0;
            // 
            // panelCardFormat
            // 
            this.panelCardFormat.Controls.Add(this.cardFormat);
            this.panelCardFormat.Location = new System.Drawing.Point(0, 0);
            this.panelCardFormat.Name = "panelCardFormat";
            this.panelCardFormat.Size = new System.Drawing.Size(800, 600);
            this.panelCardFormat.TabIndex = 3;
            // 
            // cardFormat
            // 
            this.cardFormat.BackColor = System.Drawing.Color.Black;
            this.cardFormat.Font = new System.Drawing.Font("Arial", 9F);
            this.cardFormat.Location = new System.Drawing.Point(0, 0);
            this.cardFormat.Name = "cardFormat";
            this.cardFormat.Size = new System.Drawing.Size(234, 171);
            this.cardFormat.TabIndex = 0;
            // 
            // panelFirmware
            // 
            this.panelFirmware.Controls.Add(this.firmwareUpdate);
            this.panelFirmware.Location = new System.Drawing.Point(0, 0);
            this.panelFirmware.Name = "panelFirmware";
            this.panelFirmware.Size = new System.Drawing.Size(800, 600);
            this.panelFirmware.TabIndex = 4;
            // 
            // firmwareUpdate
            // 
            this.firmwareUpdate.BackColor = System.Drawing.Color.FromArgb(87, 87, 87);
            this.firmwareUpdate.Font = new System.Drawing.Font("Arial", 9F);
            this.firmwareUpdate.ForeColor = System.Drawing.Color.Black;
            this.firmwareUpdate.Location = new System.Drawing.Point(0, 0);
            this.firmwareUpdate.Name = "firmwareUpdate";
            this.firmwareUpdate.Size = new System.Drawing.Size(234, 171);
            this.firmwareUpdate.TabIndex = 0;
            // 
            // panelLiveViewSetting
            // 
            this.panelLiveViewSetting.Controls.Add(this.liveViewSetting);
            this.panelLiveViewSetting.Location = new System.Drawing.Point(0, 0);
            this.panelLiveViewSetting.Name = "panelLiveViewSetting";
            this.panelLiveViewSetting.Size = new System.Drawing.Size(800, 600);
            this.panelLiveViewSetting.TabIndex = 5;
            // 
            // liveViewSetting
            // 
            this.liveViewSetting.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.liveViewSetting.Font = new System.Drawing.Font("Arial", 9F);
            this.liveViewSetting.ForeColor = System.Drawing.Color.Black;
            this.liveViewSetting.Location = new System.Drawing.Point(0, 0);
            this.liveViewSetting.Name = "liveViewSetting";
            this.liveViewSetting.Size = new System.Drawing.Size(234, 171);
            this.liveViewSetting.TabIndex = 0;
            // 
            // panelOwnerName
            // 
            this.panelOwnerName.Controls.Add(this.ownerName);
            this.panelOwnerName.Location = new System.Drawing.Point(0, 0);
            this.panelOwnerName.Name = "panelOwnerName";
            this.panelOwnerName.Size = new System.Drawing.Size(800, 600);
            this.panelOwnerName.TabIndex = 6;
            // 
            // ownerName
            // 
            this.ownerName.BackColor = System.Drawing.Color.FromArgb(87, 87, 87);
            this.ownerName.Font = new System.Drawing.Font("Arial", 9F);
            this.ownerName.ForeColor = System.Drawing.Color.Black;
            this.ownerName.Location = new System.Drawing.Point(0, 0);
            this.ownerName.Name = "ownerName";
            this.ownerName.Size = new System.Drawing.Size(234, 174);
            this.ownerName.TabIndex = 0;
            // 
            // SpannerTabGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.SettingTabContorol);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SpannerTabGroup";
            this.Size = new System.Drawing.Size(256, 222);
            this.SettingTabContorol.ResumeLayout(false);
            this.tabPageSpannerTab1.ResumeLayout(false);
            this.panelSpannerTab1.ResumeLayout(false);
            this.panelSpannerTab1List.ResumeLayout(false);
            this.panelArtist.ResumeLayout(false);
            this.panelCopyrigt.ResumeLayout(false);
            this.panelCardFormat.ResumeLayout(false);
            this.panelFirmware.ResumeLayout(false);
            this.panelLiveViewSetting.ResumeLayout(false);
            this.panelOwnerName.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
