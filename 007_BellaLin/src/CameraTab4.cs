/*
 * Shows a camera-settings tab of seven menu slots, of which only the VR clear mode item can
 * currently be filled. SetCameraController subscribes to the model's property and descriptor
 * events and builds the menu. Each relevant event, moved onto the UI thread, rebuilds the menu:
 * every slot is cleared, the item goes into the first slot when the camera reports the feature,
 * and it is enabled only when there is more than one choice. Selecting the item asks the
 * controller for a UI lock, and the lock callback opens the settings dialog and then sends
 * UIUnLock.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public class CameraTab4 : UserControl
    {
        /// <summary>
        /// Tells SelectMenuChanged listeners which feature's slot the user picked, taken from that
        /// slot's Tag.
        /// </summary>
        public class SelectMenuChangedEventArgs : EventArgs
        {
            private MenuList menu;

            public SelectMenuChangedEventArgs(MenuList menu)
            {
                this.menu = menu;
            }

            public MenuList SelectMenu { get { return this.menu; } }
        }

        public delegate void SelectMenuChangedEventHandler(object sender, SelectMenuChangedEventArgs e);

        public enum MenuList
        {
            /// <summary>
            /// Members are stored in a slot's Tag to mark which feature occupies it; a null Tag
            /// means the slot is empty.
            /// </summary>
            VRClearMode,
        }

        /// <summary>
        /// Assigned before the event subscriptions are made, so the handlers use it without a null
        /// check.
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// Slot order is display order from the top; updateMenu fills slots from index 0, and
        /// isEmptyTab checks only that slot.
        /// </summary>
        private MenuItemBase[] menus;

        public event SelectMenuChangedEventHandler SelectMenuChanged;

        /// <summary>
        /// Non-null while the settings dialog is open, which keeps a second lock callback from
        /// opening another dialog.
        /// </summary>
        private Form openForm;

        public CameraTab4()
        {
            this.InitializeComponent();
            this.menus = new MenuItemBase[] {
                this.menuItem1, this.menuItem2, this.menuItem3, this.menuItem4,
                this.menuItem5, this.menuItem6, this.menuItem7 };
        }
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.propertyChangedEventHandler);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler);
            CameraModel model = this.cameraController.CameraModel;
            this.updateMenu(cameraController.CameraModel);
        }

        public void SetFoucs(MenuList item)
        {
            MenuItemBase menuItem = this.getMenuItem(item);

            if (menuItem == null)
            {
                return;
            }

            menuItem.Focus();
        }

        public bool isEmptyTab()
        {
            // Slots fill from index 0, so an untagged first slot means nothing was placed.
            return this.menus[0].Tag == null;
        }

        private bool isSupportVRClearMode(CameraModel model)
        {
            // uint.MaxValue in VRClearMode is treated as "no value"; the feature still counts as
            // supported if the descriptor lists any choices.
            return model.VRClearMode != uint.MaxValue || model.VRClearModeDesc.NumElements > 0;
        }

        private void updateMenu(CameraModel model)
        {
            // Every slot is cleared and disabled first, so a feature the camera stops reporting
            // disappears on the next rebuild.
            foreach(MenuItemBase m in this.menus)
            {
                m.TextItem = string.Empty;
                m.TextValue = string.Empty;
                m.Tag = null;
                m.Enabled = false;
            }

            int index = 0;

            if (this.isSupportVRClearMode(model) && index < this.menus.Length)
            {
                this.menus[index].Tag = MenuList.VRClearMode;
                this.menus[index].TextItem = StringTable.STR_VR_CLEAR_MODE;
                this.menus[index++].Enabled = true;
                this.updateVRClearMode();
            }

            // Runs last and replaces the Enabled = true set above with the descriptor-based rule.
            this.disableMenu();
        }

        private MenuItemBase getMenuItem(MenuList item)
        {
            foreach (MenuItemBase m in this.menus)
            {
                if (m.Tag != null && (MenuList)m.Tag == item)
                {
                    return m;
                }
            }
            return null;
        }

        private void updateVRClearMode()
        {
            MenuItemBase menuItem = this.getMenuItem(MenuList.VRClearMode);
            if (menuItem == null)
            {
                return;
            }
            // A value of 0 shows the off text and 1 shows the on text; any other value leaves the
            // text empty, because updateMenu cleared it just before.
            switch (this.cameraController.CameraModel.VRClearMode)
            {
                case 0:
                    menuItem.TextValue = StringTable.STR_HDRCLOG_VIEWASSIST_OFF;
                    break;
                case 1:
                    menuItem.TextValue = StringTable.STR_HDRCLOG_VIEWASSIST_ON;
                    break;
            }

            menuItem.Invalidate();
        }

        private void showVRClearModeSettingDlg(IAsyncResult result)
        {
            // The lock callback may arrive on another thread, so it re-posts itself to the UI
            // thread with the same result.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.AsyncCallback(this.showVRClearModeSettingDlg), new object[] { result });
                return;
            }
            // AsyncState holds the lock result code; the dialog opens and UIUnLock is sent only
            // when the lock succeeded.
            if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK)
            {
                if (this.openForm == null)
                {
                    VRClearModeSettingDlg dlg = new VRClearModeSettingDlg();
                    this.openForm = dlg;
                    dlg.SetCameraController(this.cameraController);
                    // ShowDialog blocks until the dialog closes, so openForm is cleared and the
                    // unlock is sent only afterwards.
                    dlg.ShowDialog();
                    dlg.Dispose();
                    this.openForm = null;
                }
                this.cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
            }
        }

        private void disableMenu()
        {
            MenuItemBase menu = this.getMenuItem(MenuList.VRClearMode);

            if (menu != null)
            {
                // The item stays visible but is disabled unless the descriptor offers at least two
                // choices; with NumElements of 1, it shows its value but cannot be opened.
                menu.Enabled = this.cameraController.CameraModel.VRClearModeDesc.NumElements > 1;

            }
        }

        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(this.propertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            // Any of these three property ids triggers a full rebuild of the menu, not just a text
            // refresh.
            if (e.PropertyID == 0x01000211
                || e.PropertyID == 0x010004B2 || e.PropertyID == CameraModel.kEdsPropID_VRClearMode)
            {
                this.updateMenu(this.cameraController.CameraModel);
            }
        }

        private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == CameraModel.kEdsPropID_VRClearMode)
            {
                this.updateMenu(this.cameraController.CameraModel);
            }
        }

        private void menuItem_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter on a focused item acts like a click.
            if (e.KeyCode == Keys.Enter)
            {
                this.menuItem_Selected(sender, e);
            }
        }

        private void menuItem_Selected(object sender, System.EventArgs e)
        {
            // Only the VR clear mode slot starts the lock-and-dialog sequence; the dialog itself
            // opens later, from showVRClearModeSettingDlg.
            if(sender == this.getMenuItem(MenuList.VRClearMode))
            {
                if (this.cameraController != null)
                {
                    this.cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(this.showVRClearModeSettingDlg));
                }
            }
            // Listeners hear of the selection straight after the lock request, before the dialog
            // has opened.
            if (this.SelectMenuChanged != null)
            {
                this.SelectMenuChanged(this, new SelectMenuChangedEventArgs((MenuList)((MenuItemBase)sender).Tag));
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraTab4));
            this.menuItem7 = new BellaLin.MenuItemBase();
            this.menuItem6 = new BellaLin.MenuItemBase();
            this.menuItem5 = new BellaLin.MenuItemBase();
            this.menuItem4 = new BellaLin.MenuItemBase();
            this.menuItem3 = new BellaLin.MenuItemBase();
            this.menuItem2 = new BellaLin.MenuItemBase();
            this.menuItem1 = new BellaLin.MenuItemBase();
            this.SuspendLayout();
            // 
            // menuItem7
            // 
            this.menuItem7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem7.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SE_N_BOTTOM;
            this.menuItem7.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem7, "menuItem7");
            this.menuItem7.ForeColor = System.Drawing.Color.White;
            this.menuItem7.ItemWidth = 140;
            this.menuItem7.Name = "menuItem7";
            this.menuItem7.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem6
            // 
            this.menuItem6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem6.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem6.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem6, "menuItem6");
            this.menuItem6.ForeColor = System.Drawing.Color.White;
            this.menuItem6.ItemWidth = 140;
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem5
            // 
            this.menuItem5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem5.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
            this.menuItem5.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem5, "menuItem5");
            this.menuItem5.ForeColor = System.Drawing.Color.White;
            this.menuItem5.ItemWidth = 140;
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem4
            // 
            this.menuItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem4.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem4.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem4, "menuItem4");
            this.menuItem4.ForeColor = System.Drawing.Color.White;
            this.menuItem4.ItemWidth = 140;
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem3
            // 
            this.menuItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem3.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
            this.menuItem3.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem3, "menuItem3");
            this.menuItem3.ForeColor = System.Drawing.Color.White;
            this.menuItem3.ItemWidth = 140;
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem2
            // 
            this.menuItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem2.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem2.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.ForeColor = System.Drawing.Color.White;
            this.menuItem2.ItemWidth = 140;
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem1
            // 
            this.menuItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem1.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG_TOP;
            this.menuItem1.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.ForeColor = System.Drawing.Color.White;
            this.menuItem1.ItemWidth = 140;
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // ShootingMenu2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.menuItem7);
            this.Controls.Add(this.menuItem6);
            this.Controls.Add(this.menuItem5);
            this.Controls.Add(this.menuItem4);
            this.Controls.Add(this.menuItem3);
            this.Controls.Add(this.menuItem2);
            this.Controls.Add(this.menuItem1);
            resources.ApplyResources(this, "$this");
            this.Name = "ShootingMenu2";
            this.ResumeLayout(false);
        }
        #endregion

        private MenuItemBase menuItem7;
        private MenuItemBase menuItem6;
        private MenuItemBase menuItem5;
        private MenuItemBase menuItem4;
        private MenuItemBase menuItem3;
        private MenuItemBase menuItem2;
        private MenuItemBase menuItem1;
    }
}
