namespace BellaLin {
	partial class LvPZCtrlPanel {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvPZCtrlPanel));
			this.imagePZATabFocused = new System.Windows.Forms.ImageList(this.components);
			this.imagePZATabNormal = new System.Windows.Forms.ImageList(this.components);
			this.imagePZATabSelected = new System.Windows.Forms.ImageList(this.components);
			this.controlbackpanel = new System.Windows.Forms.Panel();
			this.label_sw_mz = new CustomControl.AntiAliasLabel();
			this.label_sw_divider = new CustomControl.AntiAliasLabel();
			this.lvPZPositionPanel = new BellaLin.LvPZPositionPanel();
			this.img_alert = new System.Windows.Forms.PictureBox();
			this.label_alert_mz = new CustomControl.AntiAliasLabel();
			this.label_sw_pz = new CustomControl.AntiAliasLabel();
			this.label_alert_2 = new CustomControl.AntiAliasLabel();
			this.label_alert_1 = new CustomControl.AntiAliasLabel();
			this.imagePZATabDisabled = new System.Windows.Forms.ImageList(this.components);
			this.pza_tab = new CustomControl.BitmapTabContorl();
			this.tab_changable = new System.Windows.Forms.TabPage();
			this.slideSetPanel = new BellaLin.LvPZSlideSetPanel();
			this.tab_uniform = new System.Windows.Forms.TabPage();
			this.speedSetPanel = new BellaLin.LvPZSpeedSetPanel();
			this.controlbackpanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.img_alert)).BeginInit();
			this.pza_tab.SuspendLayout();
			this.tab_changable.SuspendLayout();
			this.tab_uniform.SuspendLayout();
			this.SuspendLayout();
			// 
			// imagePZATabFocused
			// 
			this.imagePZATabFocused.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagePZATabFocused.ImageStream")));
			this.imagePZATabFocused.TransparentColor = System.Drawing.Color.Transparent;
			this.imagePZATabFocused.Images.SetKeyName(0, "EU_PZA_BTN_C.png");
			this.imagePZATabFocused.Images.SetKeyName(1, "EU_PZA_BTN_C.png");
			// 
			// imagePZATabNormal
			// 
			this.imagePZATabNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagePZATabNormal.ImageStream")));
			this.imagePZATabNormal.TransparentColor = System.Drawing.Color.Transparent;
			this.imagePZATabNormal.Images.SetKeyName(0, "EU_PZA_BTN_N.png");
			this.imagePZATabNormal.Images.SetKeyName(1, "EU_PZA_BTN_N.png");
			// 
			// imagePZATabSelected
			// 
			this.imagePZATabSelected.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagePZATabSelected.ImageStream")));
			this.imagePZATabSelected.TransparentColor = System.Drawing.Color.Transparent;
			this.imagePZATabSelected.Images.SetKeyName(0, "EU_PZA_BTN_S.png");
			this.imagePZATabSelected.Images.SetKeyName(1, "EU_PZA_BTN_S.png");
			// 
			// controlbackpanel
			// 
			resources.ApplyResources(this.controlbackpanel, "controlbackpanel");
			this.controlbackpanel.BackColor = System.Drawing.Color.Black;
			this.controlbackpanel.Controls.Add(this.label_sw_mz);
			this.controlbackpanel.Controls.Add(this.label_sw_divider);
			this.controlbackpanel.Controls.Add(this.lvPZPositionPanel);
			this.controlbackpanel.Controls.Add(this.img_alert);
			this.controlbackpanel.Controls.Add(this.label_alert_mz);
			this.controlbackpanel.Controls.Add(this.label_sw_pz);
			this.controlbackpanel.Controls.Add(this.label_alert_2);
			this.controlbackpanel.Controls.Add(this.label_alert_1);
			this.controlbackpanel.Name = "controlbackpanel";
			// 
			// label_sw_mz
			// 
			resources.ApplyResources(this.label_sw_mz, "label_sw_mz");
			this.label_sw_mz.BackColor = System.Drawing.Color.Transparent;
			this.label_sw_mz.ForeColor = System.Drawing.Color.White;
			this.label_sw_mz.Name = "label_sw_mz";
			this.label_sw_mz.UseCompatibleTextRendering = true;
			// 
			// label_sw_divider
			// 
			resources.ApplyResources(this.label_sw_divider, "label_sw_divider");
			this.label_sw_divider.BackColor = System.Drawing.Color.Transparent;
			this.label_sw_divider.ForeColor = System.Drawing.Color.White;
			this.label_sw_divider.Name = "label_sw_divider";
			this.label_sw_divider.UseCompatibleTextRendering = true;
			// 
			// lvPZPositionPanel
			// 
			resources.ApplyResources(this.lvPZPositionPanel, "lvPZPositionPanel");
			this.lvPZPositionPanel.BackColor = System.Drawing.Color.Transparent;
			this.lvPZPositionPanel.Name = "lvPZPositionPanel";
			this.lvPZPositionPanel.TabStop = false;
			// 
			// img_alert
			// 
			resources.ApplyResources(this.img_alert, "img_alert");
			this.img_alert.BackColor = System.Drawing.Color.Transparent;
			this.img_alert.Image = global::BellaLin.LiveViewResource.EU_PZA_IMG_CAUTION_N;
			this.img_alert.Name = "img_alert";
			this.img_alert.TabStop = false;
			// 
			// label_alert_mz
			// 
			resources.ApplyResources(this.label_alert_mz, "label_alert_mz");
			this.label_alert_mz.BackColor = System.Drawing.Color.Transparent;
			this.label_alert_mz.ForeColor = System.Drawing.Color.White;
			this.label_alert_mz.Name = "label_alert_mz";
			this.label_alert_mz.UseCompatibleTextRendering = true;
			// 
			// label_sw_pz
			// 
			resources.ApplyResources(this.label_sw_pz, "label_sw_pz");
			this.label_sw_pz.BackColor = System.Drawing.Color.Transparent;
			this.label_sw_pz.ForeColor = System.Drawing.Color.White;
			this.label_sw_pz.Name = "label_sw_pz";
			this.label_sw_pz.UseCompatibleTextRendering = true;
			// 
			// label_alert_2
			// 
			resources.ApplyResources(this.label_alert_2, "label_alert_2");
			this.label_alert_2.BackColor = System.Drawing.Color.Transparent;
			this.label_alert_2.ForeColor = System.Drawing.Color.White;
			this.label_alert_2.Name = "label_alert_2";
			this.label_alert_2.UseCompatibleTextRendering = true;
			// 
			// label_alert_1
			// 
			resources.ApplyResources(this.label_alert_1, "label_alert_1");
			this.label_alert_1.BackColor = System.Drawing.Color.Transparent;
			this.label_alert_1.ForeColor = System.Drawing.Color.White;
			this.label_alert_1.Name = "label_alert_1";
			this.label_alert_1.UseCompatibleTextRendering = true;
			// 
			// imagePZATabDisabled
			// 
			this.imagePZATabDisabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagePZATabDisabled.ImageStream")));
			this.imagePZATabDisabled.TransparentColor = System.Drawing.Color.Transparent;
			this.imagePZATabDisabled.Images.SetKeyName(0, "EU_PZA_BTN_D.png");
			this.imagePZATabDisabled.Images.SetKeyName(1, "EU_PZA_BTN_D.png");
			// 
			// pza_tab
			// 
			resources.ApplyResources(this.pza_tab, "pza_tab");
			this.pza_tab.Controls.Add(this.tab_changable);
			this.pza_tab.Controls.Add(this.tab_uniform);
			this.pza_tab.DisabledImageList = this.imagePZATabDisabled;
			this.pza_tab.FocusedImageList = this.imagePZATabFocused;
			this.pza_tab.ImageList = this.imagePZATabNormal;
			this.pza_tab.Name = "pza_tab";
			this.pza_tab.NormalImageList = this.imagePZATabNormal;
			this.pza_tab.SelectedImageList = this.imagePZATabSelected;
			this.pza_tab.SelectedIndex = 0;
			this.pza_tab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.pza_tab.SelectedIndexChanged += new System.EventHandler(this.pza_tab_SelectedIndexChanged);
			this.pza_tab.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.pza_tab_Deselecting);
			// 
			// tab_changable
			// 
			resources.ApplyResources(this.tab_changable, "tab_changable");
			this.tab_changable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.tab_changable.Controls.Add(this.slideSetPanel);
			this.tab_changable.Name = "tab_changable";
			// 
			// slideSetPanel
			// 
			resources.ApplyResources(this.slideSetPanel, "slideSetPanel");
			this.slideSetPanel.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.slideSetPanel.BackColor = System.Drawing.Color.Transparent;
			this.slideSetPanel.Name = "slideSetPanel";
			// 
			// tab_uniform
			// 
			resources.ApplyResources(this.tab_uniform, "tab_uniform");
			this.tab_uniform.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.tab_uniform.Controls.Add(this.speedSetPanel);
			this.tab_uniform.Name = "tab_uniform";
			// 
			// speedSetPanel
			// 
			resources.ApplyResources(this.speedSetPanel, "speedSetPanel");
			this.speedSetPanel.BackColor = System.Drawing.Color.Transparent;
			this.speedSetPanel.Name = "speedSetPanel";
			// 
			// $this LvPZCtrlPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
			this.Controls.Add(this.pza_tab);
			this.Controls.Add(this.controlbackpanel);
			this.Name = "LvPZCtrlPanel";
			this.controlbackpanel.ResumeLayout(false);
			this.controlbackpanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.img_alert)).EndInit();
			this.pza_tab.ResumeLayout(false);
			this.tab_changable.ResumeLayout(false);
			this.tab_uniform.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private CustomControl.BitmapTabContorl pza_tab;
		private System.Windows.Forms.TabPage tab_changable;
		private System.Windows.Forms.TabPage tab_uniform;
		private LvPZSpeedSetPanel speedSetPanel;
	    private System.Windows.Forms.Panel controlbackpanel;
		private LvPZPositionPanel lvPZPositionPanel;
	    private CustomControl.AntiAliasLabel label_sw_pz;
	    private CustomControl.AntiAliasLabel label_sw_divider;
	    private CustomControl.AntiAliasLabel label_sw_mz;
	    private CustomControl.AntiAliasLabel label_alert_mz;
	    private CustomControl.AntiAliasLabel label_alert_1;
	    private CustomControl.AntiAliasLabel label_alert_2;
	    private System.Windows.Forms.PictureBox img_alert;
	    private System.Windows.Forms.ImageList imagePZATabNormal;
	    private System.Windows.Forms.ImageList imagePZATabSelected;
		private System.Windows.Forms.ImageList imagePZATabFocused;
	    private System.Windows.Forms.ImageList imagePZATabDisabled;
		private LvPZSlideSetPanel slideSetPanel;
	}
}
