namespace BellaLin
{
    partial class CameraTab1
    {
        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraTab1));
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
            // ShootingMenu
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
            this.Name = "ShootingMenu";
            this.ResumeLayout(false);
        }

        #endregion

        private BellaLin.MenuItemBase menuItem7;
        private BellaLin.MenuItemBase menuItem6;
        private BellaLin.MenuItemBase menuItem5;
        private BellaLin.MenuItemBase menuItem4;
        private BellaLin.MenuItemBase menuItem3;
        private BellaLin.MenuItemBase menuItem2;
        private BellaLin.MenuItemBase menuItem1;
    }
}
