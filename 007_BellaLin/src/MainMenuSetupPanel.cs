/*
 * Presents a camera setup menu as a grid of up to ten buttons, each bound to one settings action
 * that the connected camera supports, plus a label that explains the hovered button.
 * SetCameraController must run first: it subscribes to camera events, sends a batch of property
 * requests, hands action types to free buttons in enum order and then sets their enabled and
 * visible state. Every action follows the same path: an asynchronous UI lock request, a callback
 * that checks the result and moves to the UI thread, a modal dialog or the launch of a separate
 * tool, and a synchronous unlock. Camera property changes re-run the enable logic. Ctrl+Shift+D
 * reveals one extra button that is otherwise hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CustomControl;

namespace BellaLin
{
    public partial class MainMenuSetupPanel : UserControl
    {
        /// <summary>
        /// Set by SetCameraController. While it is null, updateButton does nothing and every
        /// setting method returns without requesting a lock.
        /// </summary>
        private CameraController cameraController = null;
        /// <summary>
        /// Starts false and becomes true only in cameraShutDownEventHandler, on the UI thread,
        /// after the camera model raises ShutDown.
        /// </summary>
        public bool IsReturn = false;
        /// <summary>
        /// Created in SetCameraController. Its WarningTextChanged event is handled by
        /// waringTextEventHandler.
        /// </summary>
        private WarningMsgController warmingController = null;
        /// <summary>
        /// Owner menu behind the mainMenu property. launchFamilyApp closes it after storing the
        /// tool path in Program, so the owner must assign it before any external tool is launched.
        /// </summary>
        private MainMenu mMainMenu = null;
        /// <summary>
        /// The ten buttons in slot order. A button whose Tag is still null is free, and initButton
        /// gives the next supported action type to the first free one.
        /// </summary>
        private List<PresentationButton> btnList = null;
        /// <summary>
        /// Used only on the IPTC path. It makes a second click while the lock request is pending do
        /// nothing, and doSettingIPTC clears it whatever the lock result was.
        /// </summary>
        private bool uiLocking = false;
        /// <summary>
        /// Once Ctrl+Shift+D sets it, no shown code sets it back. updateButton reads it to decide
        /// whether the special button is visible.
        /// </summary>
        private bool isShowSpecialBtn = false;

        /// <summary>
        /// Extended window style that CreateParams adds. It makes the window paint itself and its
        /// children bottom-to-top with double buffering, which keeps the layered transparent
        /// buttons from flickering.
        /// </summary>
        private const int WS_EX_COMPOSITED = 0x02000000;

        private UserNameSettingDlg userNameDlg = null;

        /// <summary>
        /// The numeric order of these values is the order in which initButton hands out button
        /// slots. MAX_BTN_TYPE is only the loop bound in SetCameraController and is never assigned
        /// to a button.
        /// </summary>
        enum btntype
        {
            BTN_FIRM_UPDATE = 0,
            BTN_DATE_TIME_SETTING,
            BTN_LENS_REGISTER,
            BTN_PICTURESTYLE_FILE,
            BTN_USER_INFOMATION_SETTING,
            BTN_IPTC,
            BTN_CUSTOM_WB_SETTING,
            BTN_BGM,
            BTN_WEB_SERVICES,
            BTN_WFT_CAPTION,
            BTN_NETWORK_SETTING,
            BTN_SPECIAL,
            MAX_BTN_TYPE
        }

        public MainMenu mainMenu
        {
            get { return mMainMenu; }
            set { mMainMenu = value; }
        }

        //--------------------------------------------
        //コンストラクタ
        //--------------------------------------------
        public MainMenuSetupPanel()
        {

            this.IsReturn = false;
            InitializeComponent();
            // InitializeComponent loads the label's text from resources, so it is cleared here. No
            // explanation shows until the first MouseEnter.
            messageAreaLabel.Text = "";
        }
        //--------------------------------------------------------------
        //コントローラのセッタ
        //--------------------------------------------------------------
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            // ShutDown and PropertyChanged may be raised on a worker thread. Both handlers move
            // themselves to the UI thread with BeginInvoke before they touch controls.
            this.cameraController.CameraModel.ShutDown += cameraShutDownEventHandler;
            this.cameraController.CameraModel.PropertyChanged += propertyChangedEventHandler;
            // The warning controller shares this camera controller. Its text changes come back
            // through waringTextEventHandler.
            this.warmingController = new WarningMsgController(this.components);
            this.warmingController.setCameraController(cameraController);
            this.warmingController.WarningTextChanged += waringTextEventHandler;
            
            // default bgm & shutter release sound setting
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x01000203, 0x21));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x01000203, 0x22));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x01000203, 0x23));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x01000210, 0x00));

            // The same "getproperty" action is used to request the picture style description for a
            // run of parameters, then picture style itself for four more. This method only sends
            // the requests and neither waits for nor reads the results.
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x81));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x82));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x83));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x84));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x85));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x86));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x87));

            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x21));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x22));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyleDesc, 0x23));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyle, 0x21));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyle, 0x22));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyle, 0x23));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_PictureStyle, 0x00));
            
            
            // The insertion order fixes the slot order: btnSetup_0 is filled first and
            // btnSetup_Special last, and getEmptyButton scans in exactly this order.
            btnList = new List<PresentationButton>();
            btnList.Add(btnSetup_0);
            btnList.Add(btnSetup_1);
            btnList.Add(btnSetup_2);
            btnList.Add(btnSetup_3);
            btnList.Add(btnSetup_4);
            btnList.Add(btnSetup_5);
            btnList.Add(btnSetup_6);
            btnList.Add(btnSetup_7);
            btnList.Add(btnSetup_8);
            btnList.Add(btnSetup_Special);
            
            // Each enum value from 0 to 11 is offered in turn. For example, if the camera lacks
            // firmware update support, btnSetup_0 stays untagged and the date/time action takes
            // it, so every supported action moves up one slot. If more than ten types are
            // supported, the later types find no free button and get no slot.
            for (int i = 0; i < (int)btntype.MAX_BTN_TYPE; i++)
            {
                initButton((btntype)i);
            }
            // Runs only after every slot has its tag, because enabled and visible state are
            // derived from the tags.
            updateButton();
        }
        //--------------------------------------------------------------
        // ボタンフォーカス
        //--------------------------------------------------------------
        public void SetButtonFocus()
        {
            // Gives keyboard focus to the first slot, which holds the first supported action in
            // enum order.
            btnSetup_0.Focus();
        }
        //--------------------------------------------
        //フォントを明るくして徐々に消すアニメーション
        //--------------------------------------------
        private void startCameraAnimation()
        {
                // Only the nine numbered buttons fade in. btnSetup_Special is not animated here,
                // and its visibility comes only from updateButton.
                btnSetup_0.FadeIn();
                btnSetup_1.FadeIn();
                btnSetup_2.FadeIn();
                btnSetup_3.FadeIn();
                btnSetup_6.FadeIn();
                btnSetup_4.FadeIn();
                btnSetup_5.FadeIn();
                btnSetup_7.FadeIn();
                btnSetup_8.FadeIn();
                // The view's animation starts after the fade-ins are queued. Invalidate then
                // forces a repaint so the first frame is drawn at once.
                cameraMenuView.Start();
                cameraMenuView.Invalidate();

        }
        // ダブルバッファ.
        protected override CreateParams CreateParams
        {
            // http://www.atmarkit.co.jp/fdotnet/dotnettips/332winzplaychildpaintdoublebuf/winzplaychildpaintdoublebuf.html
            get
            {
                // The composited style is added only when the reported OS major version is 6.
                // Other versions keep the base parameters unchanged.
                CreateParams cp = base.CreateParams;
                if (System.Environment.OSVersion.Version.Major == 6)
                {
                    cp.ExStyle |= WS_EX_COMPOSITED;
                }
                return cp;
            }
        }
        //--------------------------------------------
        //空いているボタンを取得
        //--------------------------------------------
        private PresentationButton getEmptyButton() 
        {
            // Linear scan in btnList order. It returns the first untagged button, or null when all
            // ten are taken.
            for (int i = 0; i < btnList.Count; i++) 
            {
                if (btnList[i].Tag == null) 
                {
                    return btnList[i];
                }
            }
            return null;
        }
        //--------------------------------------------
        //ボタンの初期化
        //--------------------------------------------
        private void initButton(btntype type) 
        {
            btntype i = type;
            PresentationButton btn = getEmptyButton();
            // With no free slot, the requested type is dropped silently: it gets no button, no
            // handlers and no text.
            if (btn == null) 
            {
                return;
            }
            switch (i) 
            {
                case btntype.BTN_FIRM_UPDATE :
                    // For a capability that is missing, the button is left untagged. The next
                    // initButton call therefore gets the same button back from getEmptyButton.
                    if (this.cameraController.CameraModel.IsSupportFirmup == true)
                    {
                        btn.Tag = btntype.BTN_FIRM_UPDATE;
                        btn.Click += new EventHandler(btnFirmware_Click);
                        btn.Text = StringTable.STR_FIRMWARE_UPDATE_SETTING;
                    }
                    break;
                case btntype.BTN_DATE_TIME_SETTING :
                    if (this.cameraController.CameraModel.IsSupportTimeSetting == true)
                    {
                        btn.Tag = btntype.BTN_DATE_TIME_SETTING;
                        btn.Click += new EventHandler(btnDateTime_Click);
                        btn.Text = StringTable.STR_DATE_TIME_ZONE_REGIST_SETTING;                    
                    }
                    break;
                case btntype.BTN_LENS_REGISTER :
                    // When the button's current text contains a carriage return, the text origin
                    // moves to x = 21 before the new label is assigned.
                    if (btn.Text.IndexOf('\r') != -1)
                    {
                        btn.TextLocation = new Point(21, 0);
                    }
                    // Lens, picture style file, user information and special have no capability
                    // check. They take a slot whenever one is free.
                    btn.Tag = btntype.BTN_LENS_REGISTER;
                    btn.Click += new EventHandler(btnLens_Click);
                    btn.Text = StringTable.STR_STR_LENS_ADJUST_DATA_REGIST_SETTING;
                    break;
                case btntype.BTN_PICTURESTYLE_FILE :
                    if (btn.Text.IndexOf('\r') != -1)
                    {
                        btn.TextLocation = new Point(21, 0);
                    }
                    btn.Tag = btntype.BTN_PICTURESTYLE_FILE;
                    btn.Click += new EventHandler(btnPictureStyle_Click);
                    btn.Text = StringTable.STR_PS_FILE_REGIST_SETTING;                   
                    break;
                case btntype.BTN_USER_INFOMATION_SETTING :
                    btn.Tag = btntype.BTN_USER_INFOMATION_SETTING;
                    btn.Click += new EventHandler(btnCopyright_Click);
                    btn.Text = StringTable.STR_COPYRIGHT_REGIST_SETTING;
                    break;
                case btntype.BTN_CUSTOM_WB_SETTING :
                    if (this.cameraController.CameraModel.IsSupportCustomWB == true)
                    {
                        btn.Tag = btntype.BTN_CUSTOM_WB_SETTING;
                        btn.Click += new EventHandler(btnCustomWB_Click);
                        btn.Text = StringTable.STR_CUSTOM_WB_REGIST_SETTING;
                    }
                    break;
                case btntype.BTN_BGM :
                    if (this.cameraController.CameraModel.IsSupportBGM == true)
                    {
                        btn.Tag = btntype.BTN_BGM;
                        btn.Click += new EventHandler(btnBGM_Click);
                        btn.Text = StringTable.STR_BGM_REGIST_SETTING;         
                    }
                    break;
                case btntype.BTN_WEB_SERVICES:
                    if (this.cameraController.CameraModel.IsSupportPelneZaWebServise == true)
                    {
                        btn.Tag = btntype.BTN_WEB_SERVICES;
                        btn.Click += new EventHandler(pelnezaButton_Click);
                        btn.Text = StringTable.STR_PELNEZA_DATA_REGIST_SETTING;
                    }
                    break;
                case btntype.BTN_WFT_CAPTION:
                    if (this.cameraController.CameraModel.IsSupportTransferCaption == true)
                    {
                        btn.Tag = btntype.BTN_WFT_CAPTION;
                        btn.Click += new EventHandler(btnWftCaption_Click);
                        btn.Text = StringTable.STR_TRANSFER_CAPTION;
                    }
                    break;
                case btntype.BTN_IPTC:
                    if (this.cameraController.CameraModel.IsSupportIPTC == true)
                    {
                        btn.Tag = btntype.BTN_IPTC;
                        btn.Click += new EventHandler(btnIPTC_Click);
                        btn.Text = StringTable.STR_IPTC;
                    }
                    break;
                case btntype.BTN_NETWORK_SETTING :
                    if (this.cameraController.CameraModel.IsSupportENST == true)
                    {
                        btn.Tag = btntype.BTN_NETWORK_SETTING;
                        btn.Click += new EventHandler(btnENST_Click);
                        btn.Text = StringTable.STR_ENST;
                    }
                    break;
                case btntype.BTN_SPECIAL:
                    btn.Tag = btntype.BTN_SPECIAL;
                    btn.Click += new EventHandler(btnSpecial_Click);
                    btn.Text = StringTable.STR_SPECIAL_SETTING;
                    break;
            }
            // Only a tagged button gets hover handlers and font sizing. btn_MouseEnter relies on
            // this when it casts Tag without a null check.
            if (btn.Tag != null) 
            {
                btn.MouseEnter += btn_MouseEnter;
                btn.MouseLeave += btn_MouseLeave;
                // checkTextSize changes the font on the same button object and returns it, so the
                // assignment does not change which button is referenced.
                btn = checkTextSize(btn);
            }            
        }
        //--------------------------------------------
        //ボタンの幅と文字列の幅から文字サイズを決定
        //--------------------------------------------        
        private PresentationButton checkTextSize(PresentationButton btn) 
        {
            // Candidate point sizes in ascending order. The loop below keeps the largest one whose
            // measured text fits the button.
            float[] textsize = {7,8,8.5f,9,9.5f,10.5f,12,14,16,20,24};
            Font[] font = new Font[textsize.Length];
            // The designer font is captured before the loop replaces btn.Font. Its size is the
            // ceiling at which the search stops.
            Font defFont = btn.Font;

            for (int i = 0; i < textsize.Length; i++) 
            {
                Font fn = new Font(defFont.FontFamily, textsize[i], defFont.Style);
                font[i] = fn;
            }
            using (Graphics grp = btn.CreateGraphics())
            {
                // The smallest size is applied first. If even 7 pt overflows, the text stays at 7
                // pt.
                btn.Font = font[0];
                // Example: with a 10.5 pt default and text that first overflows the width at 10.5
                // pt, the loop applies 7, 8, 8.5, 9 and 9.5, then breaks at 10.5, leaving 9.5 pt.
                // If everything fits, it stops after applying 10.5 because that equals the default
                // size.
                for (int i = 0; i < font.Length; i++) 
                {                    
                    SizeF size = grp.MeasureString(btn.Text, font[i]);
                    // The measured width or height going past the button's client size ends the
                    // search. The previous, smaller font stays applied.
                    if (size.Width > btn.Width) 
                    {
                        break;
                    }
                    if (size.Height > btn.Height)
                    {
                        break;
                    }
                    btn.Font = font[i];
                    // The search stops when it reaches the designer size, so text is never
                    // enlarged past it while that size is on the list. A default size that is not
                    // on the list never matches this test, and the loop keeps going while the text
                    // fits.
                    if (btn.Font.Size == defFont.Size)
                    {
                        break;
                    }
                }
            }
            return btn;
        }
        //--------------------------------------------
        //ボタンを有効にするか否か
        //--------------------------------------------        
        private bool isEnableButton() 
        {
            // Buttons are enabled only when the movie warning on the TFT is off and the EVF output
            // device is 0.
            bool result = (!this.cameraController.CameraModel.IsMovieWarningOnTFT && this.cameraController.CameraModel.EvfOutputDevice == 0);
            // For a mirrorless body, both conditions above are ignored and the buttons are always
            // enabled.
            if (this.cameraController.CameraModel.IsMirrorLess == true)
            {
                result = true;
            }
            return result;
        }
        //--------------------------------------------
        //ボタン表示パラメータ更新
        //--------------------------------------------
        private void updateButton() 
        {
            // Before SetCameraController, btnList is also null. This guard keeps the method from
            // using it until both are set.
            if (this.cameraController != null) 
            {
                for (int i = 0; i < this.btnList.Count; i++) 
                {
                    if (btnList[i].Tag != null) 
                    {
                        // The transfer caption button also needs a non-zero WFTStatus on top of
                        // the common condition.
                        if ((btntype)btnList[i].Tag == btntype.BTN_WFT_CAPTION) 
                        {
                            btnList[i].Enabled = (isEnableButton() && (this.cameraController.CameraModel.WFTStatus != 0));
                        }
                        else if ((btntype)btnList[i].Tag == btntype.BTN_PICTURESTYLE_FILE && this.cameraController.CameraModel.IsAfterSTRIDE)
                        {
                            // When IsAfterSTRIDE is true, the picture style file button also needs
                            // the model to report that registration is possible. Otherwise it
                            // falls through to the common rule.
                            btnList[i].Enabled = (isEnableButton() && (this.cameraController.CameraModel.isEnablePictureStyleFileRegistration()));
                        }
                        else 
                        {
                            btnList[i].Enabled = isEnableButton();
                        }
                    }

                    // Untagged slots are hidden, so unsupported actions leave no gap on screen,
                    // only unused trailing buttons.
                    btnList[i].Visible = (btnList[i].Tag != null);
                    // The special button is the one tagged slot whose visibility depends on the
                    // Ctrl+Shift+D flag instead of on its tag.
                    if ((btnList[i].Tag != null) && ((btntype)btnList[i].Tag == btntype.BTN_SPECIAL))
                    {
                        btnList[i].Visible = this.isShowSpecialBtn;
                    }
                }
            }
        }
        //--------------------------------------------
        //プロパティ変更
        //--------------------------------------------
        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {

            // The handler re-posts itself to the UI thread with the same arguments. The checks
            // below then run there, and none of them runs on the raising thread.
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
                return;
            }
            //PropertyID.EvfOutputDevice, PropertyID.MovieWarningOnTFT
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_OutputDevice || e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode)
            {
                // 動画記録中はすべて無効化
                // 動画 TFT 表示警告、EVF 出力デバイス
                updateButton();
            }

            //PropertyID.WFTStatus
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Record) 
            {
                updateButton();
            }

            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_Mode) 
            {
                updateButton();
            }

            // Property IDs are compared one by one, and several of them are raw numbers. Any match
            // recomputes every button through updateButton, while a property outside this set
            // leaves the buttons as they are.
            if (e.PropertyID == 0x01000021)
            {
                updateButton();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_FocusShiftSetting)
            {
                updateButton();
            }
            if (e.PropertyID == CameraModel.kEdsPropID_HDRModeEx)
            {
                updateButton();
            }
            if (e.PropertyID == 0x01000459)
            {
                updateButton();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_PreRecSetting)
            {
                updateButton();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_CustomPictureSetting)
            {
                updateButton();
            }
        }
        //--------------------------------------------
        //ロード時
        //--------------------------------------------        
        private void CameraSetupMenu_Load(object sender, EventArgs e)
        {
            // The animation starts on Load, which runs once when the control is first shown.
            startCameraAnimation();
        }
        //--------------------------------------------
        //ピクチャースタイル
        //--------------------------------------------
        public void settingPictureStyle() 
        {
            if (this.cameraController != null) 
            {
                // The lock request is asynchronous and does not block this method.
                // doSettingPictureStyle receives the camera result in AsyncState.
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingPictureStyle);
            }
        }

        private void doSettingPictureStyle(IAsyncResult result)
        {
            // AsyncState carries the lock result code. On anything other than success, no dialog
            // opens and no unlock is sent, because the lock was not granted.
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            // The callback may arrive off the UI thread. It re-posts itself with the same
            // IAsyncResult so the result check above runs a second time on the UI thread before
            // the dialog opens.
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingPictureStyle), new object[] {result});
                return;
            }

            // The using block disposes the modal dialog when it closes. Only after that is the
            // unlock sent.
            using (PictureStyleFileDlg psDlg = new PictureStyleFileDlg())
            {
                psDlg.StartPosition = FormStartPosition.CenterParent;
                psDlg.setCameraController(this.cameraController);
                psDlg.ShowDialog();
            }

            if (this.cameraController != null) 
            {
                // The unlock is synchronous, so the camera has left the locked state before this
                // callback returns.
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }
        //--------------------------------------------
        //ボタン : ピクチャースタイル
        //--------------------------------------------
        private void btnPictureStyle_Click(object sender, EventArgs e) 
        {
            settingPictureStyle();
        }
        //--------------------------------------------
        //ボタン : レンズ
        //--------------------------------------------
        private void btnLens_Click(object sender, EventArgs e) 
        {
            settingLens();
        }
        //--------------------------------------------
        //ボタン : ENST
        //--------------------------------------------
        private void btnENST_Click(object sender, EventArgs e) 
        {
            settingNetwork();
        }

        private void btnSpecial_Click(object sender, EventArgs e)
        {
            startSpecialSetting();
        }

        public void startSpecialSetting()
        {
            if (this.cameraController != null)
            {
                // Same lock, dialog and unlock sequence as the other actions. It is reached
                // through the special button or by a direct call.
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSpecialSetting);
            }
        }

        private void doSpecialSetting(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(doSpecialSetting), new object[] { result });
                return;
            }

            // Unlike the picture style dialog, this dialog gets the controller through its
            // constructor instead of a setter.
            using (SpecialSettingDlg specDlg = new SpecialSettingDlg(this.cameraController))
            {
                specDlg.StartPosition = FormStartPosition.CenterParent;
                specDlg.ShowDialog();
            }

            if (this.cameraController != null)
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }

        //--------------------------------------------
        //BGM
        //--------------------------------------------
        public void settingBgmData() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingBgmData);
            }
        }

        private void doSettingBgmData(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingBgmData), new object[] { result });
                return;
            }

            using (BGMSettingDlg bDlg = new BGMSettingDlg()) 
            {
                bDlg.StartPosition = FormStartPosition.CenterParent;
                // The dialog opens only if it accepts the controller. The unlock below runs either
                // way, so a refusal still releases the lock.
                if (bDlg.SetCameraController(this.cameraController) == true)
                {
                    bDlg.ShowDialog();
                }
            }
            
            if (this.cameraController != null)
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }
        //--------------------------------------------
        //ボタン : BGM
        //--------------------------------------------
        private void btnBGM_Click(object sender, EventArgs e) 
        {
            settingBgmData();
        }
        //--------------------------------------------
        //日時
        //--------------------------------------------
        public void settingDateTime() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingDateTime);
            }
        }

        private void doSettingDateTime(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingDateTime), new object[] { result });
                return;
            }

            // The date and time dialog is disposed when its using block ends. The unlock follows
            // in every case that got this far.
            using (WorldTimeSettingDlg dlg = new WorldTimeSettingDlg(this.cameraController)) 
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog();
            }
            
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }

        //--------------------------------------------
        //ボタン : 日時
        //--------------------------------------------
        private void btnDateTime_Click(object sender, EventArgs e) 
        {
            settingDateTime();
        }
        //--------------------------------------------
        //著作権情報
        //--------------------------------------------       
        public void settingCopyright() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingCopyright);
            }
        }

        private void doSettingCopyright(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingCopyright), new object[] { result });
                return;
            }

            // The dialog is created once, the first time this runs, and kept in the field. It is
            // neither disposed nor recreated here.
            if (userNameDlg == null)
            {
                userNameDlg = new UserNameSettingDlg(this.cameraController);
                userNameDlg.StartPosition = FormStartPosition.CenterParent;
            }
            userNameDlg.ShowDialog();
            
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }
        //--------------------------------------------
        //ボタン : 著作権情報
        //--------------------------------------------
        private void btnCopyright_Click(object sender, EventArgs e) 
        {
            settingCopyright();
        }
        //--------------------------------------------
        //ホワイトバランス
        //--------------------------------------------        
        public void settingCustomWB() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingCustomWB);
            }
        }

        private void doSettingCustomWB(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingCustomWB), new object[] { result });
                return;
            }
           
            // The custom white balance dialog follows the same pattern: a modal dialog built with
            // the controller, disposed on exit and followed by an unlock.
            using (CustomWhiteBalanceDlg cDlg = new CustomWhiteBalanceDlg(this.cameraController)) 
            {
                cDlg.StartPosition = FormStartPosition.CenterParent;
                cDlg.ShowDialog();
            }

            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }

        //--------------------------------------------
        //ボタン : カスタムホワイトバランス
        //--------------------------------------------
        private void btnCustomWB_Click(object sender, EventArgs e) 
        {
            settingCustomWB();
        }
        //--------------------------------------------
        //ボタン : PelneZa
        //--------------------------------------------
        private void pelnezaButton_Click(object sender, EventArgs e)
        {
            settingPelneza();
        }
        //--------------------------------------------
        //ファームウェア
        //--------------------------------------------      
        public void settingFirmware() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingFirmware);
            }
        }

        private void doSettingFirmware(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingFirmware), new object[] { result });
                return;
            }

            // get volume info
            uint volumeError = this.cameraController.actionPerformedSync("getVolumeInfo", EventArgs.Empty);
            // The card check runs only if reading volume information succeeded. On failure, the
            // method goes straight to the unlock with no dialog or message.
            if (volumeError == EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                // in, write permit check
                bool isCardExists = false;
                // Largest free space among the accepted volumes. It is passed to the update
                // dialog.
                ulong freeSpace = 0;
                foreach (EDSDKLib.EDSDK.EdsVolumeInfo volume in this.cameraController.CameraModel.VolumeInfo)
                {
                    // Volumes of HDD storage type are never counted as a card.
                    if (volume.StorageType == EDSDKLib.EDSDK.EdsStorageType.HDD)
                    {
                        continue;
                    }
                    // A volume with access value 0 or an Error access state is skipped.
                    if ((uint)volume.Access == 0 || volume.Access == EDSDKLib.EDSDK.EdsAccess.Error)
                    {
                        continue;
                    }
                    // A volume with no reported capacity is treated as an empty slot.
                    if (volume.MaxCapacity <= 0)
                    {
                        continue;
                    }
                    isCardExists = true;
                    // Example: two accepted cards with 2 GB and 8 GB free give freeSpace = 8 GB.
                    // The update dialog is told about the roomier card only.
                    if (freeSpace < volume.FreeSpaceInBytes)
                    {
                        freeSpace = volume.FreeSpaceInBytes;
                    }
                }

                // keep card exists info
                if (isCardExists)
                {
                    // The update dialog opens only when at least one volume passed all three
                    // filters.
                    using (FirmwareUpdateDlg fw = new FirmwareUpdateDlg())
                    {
                        fw.setCameraController(this.cameraController);
                        fw.StartPosition = FormStartPosition.CenterParent;
                        fw.freeSpace = freeSpace;
                        fw.ShowDialog();
                    }
                }
                else
                {
                    // With no usable card, a notice is shown instead. The literal backslash-n
                    // sequences in the string table text become real line breaks.
                    MessageBox.Show(this, StringTable.MSG_FIRM_NO_CARD.Replace("\\n", "\n"), "EOS Utility");
                }

            }

            // The unlock here runs whether the volume query failed, the card notice showed or the
            // update dialog closed.
            if (this.cameraController != null)
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }
        //--------------------------------------------
        //ボタン : ファームウェア
        //--------------------------------------------
        private void btnFirmware_Click(object sender, EventArgs e) 
        {
            settingFirmware();
        }
        //--------------------------------------------
        //転送キャプション
        //--------------------------------------------
        public void settingWftCaption() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingWftCaption);
            }
        }

        private void doSettingWftCaption(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingWftCaption), new object[] { result });
                return;
            }

            using (WFTCaptionDlg wftCaptionDlg = new WFTCaptionDlg(this.cameraController)) 
            {
                wftCaptionDlg.StartPosition = FormStartPosition.CenterParent;
                wftCaptionDlg.ShowDialog();
            }
            
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
        }
        //--------------------------------------------
        //ボタン : 転送キャプション
        //--------------------------------------------
        private void btnWftCaption_Click(object sender, EventArgs e) 
        {
            settingWftCaption();
        }
        //--------------------------------------------
        //ボタン : IPTC
        //--------------------------------------------
        private void btnIPTC_Click(object sender, EventArgs e)
        {
            // A click while a lock request is still pending returns at once, so two IPTC requests
            // cannot overlap.
            if (this.uiLocking) { return; }

            if (this.cameraController != null)
            {
                // The flag is raised only when a request is actually sent. With no controller, the
                // click leaves it false.
                this.uiLocking = true;
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingIPTC);
            }
        }

        private void doSettingIPTC(IAsyncResult result)
        {
            // The order differs from the other callbacks: this one moves to the UI thread before
            // checking the result, so uiLocking is always cleared on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(doSettingIPTC), new object[] { result });
                return;
            }

            // A failed lock skips both the dialog and the unlock but still falls through to clear
            // uiLocking.
            if (Convert.ToUInt32(result.AsyncState) == EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                using (IPTCSettingDlg iptcDlg = new IPTCSettingDlg(this.cameraController))
                {
                    iptcDlg.StartPosition = FormStartPosition.CenterParent;
                    iptcDlg.ShowDialog();
                }
                if (this.cameraController != null)
                {
                    this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
                }
            }

            // Reached on both success and failure, so a later click can request the lock again.
            this.uiLocking = false;
        }

        //--------------------------------------------
        //カメラとの通信不能時に終了
        //--------------------------------------------       
        private void cameraShutDownEventHandler(object sender, EventArgs e) 
        {
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new EventHandler(cameraShutDownEventHandler), new object[] { sender, e });
                return;
            }
            // Runs on the UI thread after marshaling. Nothing else in this class reads the flag.
            this.IsReturn = true;
        }

        private void waringTextEventHandler(object sender, StringEventArgs e)
        {
            // The warning controller outlives a closed window and still reports to it.
            if (this.IsDisposed) return;
            if (this.InvokeRequired) 
            {
                BeginInvoke(new StringEventHandler(waringTextEventHandler), new object[] { sender, e });
                return;
            }
            // Each warning text change enables the warning controller on the UI thread. The text
            // in the event arguments is not used here.
            this.warmingController.Enabled = true;
        }

        //--------------------------------------------
        //マウス操作
        //--------------------------------------------
        private void btn_MouseEnter(object sender, EventArgs e) 
        {
            // The switch has no case for BTN_SPECIAL, so hovering it leaves the label as
            // MouseLeave last set it, which is empty.
            switch ((btntype)((PresentationButton)sender).Tag)
            {
                case btntype.BTN_FIRM_UPDATE :
                    messageAreaLabel.Text = StringTable.STR_FIRMWARE_UPDATE_EXPLANATION;
                    break;
                case btntype.BTN_DATE_TIME_SETTING :                    
                    messageAreaLabel.Text = StringTable.STR_DATE_TIME_ZONE_SETTING_EXPLANATION;
                    break;
                case btntype.BTN_LENS_REGISTER:
                    messageAreaLabel.Text = StringTable.STR_STR_LENS_ADJUST_SETTING_REGIST_EXPLANATION;
                    break;
                case btntype.BTN_PICTURESTYLE_FILE :
                        messageAreaLabel.Text = StringTable.STR_PS_FILE_REGIST_EXPLANATION;
                    break;
                case btntype.BTN_USER_INFOMATION_SETTING :
                    messageAreaLabel.Text = StringTable.STR_COPYRIGHT_REGIST_EXPLANATION;
                    break;
                case btntype.BTN_IPTC:
                    messageAreaLabel.Text = StringTable.STR_IPTC_EXPLANATION;
                    break;
                case btntype.BTN_CUSTOM_WB_SETTING :
                    messageAreaLabel.Text = StringTable.STR_CUSTOM_WB_SETTING_EXPLANATION;
                    break;
                case btntype.BTN_BGM :
                    messageAreaLabel.Text = StringTable.STR_BGM_REGIST_EXPLANATION;
                    break;
                case btntype.BTN_WEB_SERVICES:
                    messageAreaLabel.Text = StringTable.STR_PELNEZA_SETTING_REGIST_EXPLANATION;
                    break;
                case btntype.BTN_WFT_CAPTION :
                    messageAreaLabel.Text = StringTable.STR_WFT_CAPTION_REGIST_EXPLANATION;
                    break;
                case btntype.BTN_NETWORK_SETTING :
                    messageAreaLabel.Text = StringTable.STR_ENST_EXPLANATION;
                    break;
            }
        }
        private void btn_MouseLeave(object sender, EventArgs e) 
        {
            // Every hover handler pairs with this clear, so the label shows text only while the
            // pointer is over a tagged button.
            messageAreaLabel.Text = "";
        }

        //--------------------------------------------
        //レンズ
        //--------------------------------------------
        public void settingLens() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingLens);
            }
        }

        private void doSettingLens(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingLens), new object[] { result });
                return;
            }
            // The unlock comes before the launch because launchFamilyApp may close the session and
            // the owner menu.
            if (this.cameraController != null)
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
            // Records that the lens registration action was chosen before the launch is tried, so
            // the flag is set even if the tool turns out to be missing.
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetLensDataRegister);
            launchFamilyApp("EOS Lens Registration Tool");
        }

        public void settingNetwork() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(1), doSettingNetwork);
            }
        }

        /// <summary>
        /// The network action follows the same order as the lens action: unlock, analytics flag,
        /// then launch.
        /// </summary>
        private void doSettingNetwork(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingNetwork), new object[] { result });
                return;
            }
            if (this.cameraController != null)
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetNetworkSetting);
            launchFamilyApp("EOS Network Setting Tool");
        }
        
        public void settingPelneza() 
        {
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(), doSettingPelneza);
            }
        }

        /// <summary>
        /// The web service action unlocks and launches just like the lens and network actions but
        /// sets no analytics flag.
        /// </summary>
        private void doSettingPelneza(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) != EDSDKLib.EDSDK.EDSDK_ERRORID.EDS_ERR_OK)
            {
                return;
            }
            if (this.InvokeRequired) 
            {
                this.BeginInvoke(new AsyncCallback(doSettingPelneza), new object[] { result });
                return;
            }
            if (this.cameraController != null) 
            {
                this.cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
            }
            launchFamilyApp("EOS Web Service Registration Tool");
        }

        private bool launchFamilyApp(string appName)
        {
            string launchApp = string.Empty;
            try
            {
                // Looks up the tool's executable path in the local machine registry by tool name.
                // A path that does not point to an existing file is discarded.
                launchApp = MainMenu.GetLocalMachineNewRegistry(appName, "ExePath");
                if (File.Exists(launchApp) == false)
                {
                    launchApp = string.Empty;
                }
            }
            catch (NullReferenceException)
            {
                // nothing to do.
            }

            // An empty path covers a missing registry entry, a missing file and a
            // NullReferenceException caught during the lookup. Each of these shows the
            // not-installed message with the tool name filled in.
            if (string.IsNullOrEmpty(launchApp) == true)
            {
                MessageBox.Show(this, string.Format(StringTable.MSG_APP_IS_NOT_INSTALLED, appName).Replace("\\n", "\n"), Application.ProductName);
                return false;
            }
            else
            {
                if (this.cameraController != null)
                {
                    // The camera session is closed synchronously before the path is handed over
                    // and the menu closes.
                    this.cameraController.actionPerformedSync("closesession", EventArgs.Empty);
                }

                // The path is stored in a static field on Program and the owner menu is closed.
                // This method does not start the process itself.
                Program.LaunchEUFamilyAppPath = launchApp;
                mainMenu.Close();
            }
            return true;
        }

        public void KeyDownEventHandler(object sender, KeyEventArgs e)
        {
            // Wired to panelCameraMenu's KeyDown. It fires only while the panel itself has focus
            // and the chord is Ctrl+Shift+D.
            if ((e.KeyCode == Keys.D) && (e.Control == true) && (e.Shift == true))
            {
                this.isShowSpecialBtn = true;
                updateButton();
            }
        }

        // 現在操作を受け付けているコントロールのProcessCmdKey()にキーが渡されてくる。
        // MainMenuSetupPanel.ProcessCmdKey()には上MainMenu.ProcessCmdKey()からキーが渡される
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the one message ID tested here is examined. All other messages go straight to
            // the base class.
            if (msg.Msg == 0x0100)
            {
                // The modifiers are read from Control.ModifierKeys, the live keyboard state,
                // rather than from keyData. The chord is detected this way even when a child
                // button has focus and the panel's KeyDown does not fire.
                if (((Control.ModifierKeys & Keys.Shift) == Keys.Shift) && ((Control.ModifierKeys & Keys.Control) == Keys.Control))
                {
                    if ((keyData & Keys.KeyCode) == Keys.D)
                    {
                        this.isShowSpecialBtn = true;
                        updateButton();
                    }
                }
            }
            // The key is always passed on to the base class, so the chord is not consumed and
            // other handlers still see it.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
