namespace BellaLin
{
    public partial class PictureStyleDlgEx
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PSExMonoDescPicker toningEffect;
        private PSExMonoDescPicker filterEffect;
        private PSExSharpnessPicker sharpness;
        private PSExDescPicker contrast;
        private PSExDescPicker saturation;
        private PSExDescPicker colorTone;
        private System.Windows.Forms.Timer timer1;
        private CameraSettingTextBox btnDefault;
        private PSExSharpnessPicker sharpFineness;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private CustomControl.AntiAliasLabel antiAliasLabel3;
        private CustomControl.AntiAliasLabel antiAliasLabel4;
        private CustomControl.AntiAliasLabel antiAliasLabel5;
        private CustomControl.AntiAliasLabel antiAliasLabel6;
        private CustomControl.AntiAliasLabel antiAliasLabel7;
        private CustomControl.AntiAliasLabel antiAliasLabel8;
        private PSExSharpnessPicker sharpThreshold;
        private CustomControl.AntiAliasLabel labelPictureStyle;
        private System.Windows.Forms.ComboBox comboPictureStyle;
        private CustomControl.AntiAliasLabel labelPSUserSetting;
        private CameraSettingTextBox btnPSUserSetting;
        private System.Windows.Forms.GroupBox groupBox2;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 <see langword="true"/>、破棄されない場合は <see langword="false"/> です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleDlgEx));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.comboPictureStyle = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnPSUserSetting = new BellaLin.CameraSettingTextBox();
            this.labelPSUserSetting = new CustomControl.AntiAliasLabel();
            this.labelPictureStyle = new CustomControl.AntiAliasLabel();
            this.sharpThreshold = new BellaLin.PSExSharpnessPicker();
            this.sharpFineness = new BellaLin.PSExSharpnessPicker();
            this.btnDefault = new BellaLin.CameraSettingTextBox();
            this.antiAliasLabel8 = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel7 = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel6 = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel5 = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel4 = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel3 = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.colorTone = new BellaLin.PSExDescPicker();
            this.saturation = new BellaLin.PSExDescPicker();
            this.toningEffect = new BellaLin.PSExMonoDescPicker();
            this.filterEffect = new BellaLin.PSExMonoDescPicker();
            this.sharpness = new BellaLin.PSExSharpnessPicker();
            this.contrast = new BellaLin.PSExDescPicker();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // comboPictureStyle
            // 
            this.comboPictureStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPictureStyle.FormattingEnabled = true;
            resources.ApplyResources(this.comboPictureStyle, "comboPictureStyle");
            this.comboPictureStyle.Name = "comboPictureStyle";
            this.comboPictureStyle.SelectionChangeCommitted += new System.EventHandler(this.comboPictureStyle_SelectionChangeCommitted);
            // 
            // groupBox2
            // 
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnPSUserSetting
            // 
            this.btnPSUserSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.btnPSUserSetting.DrawEdge = true;
            this.btnPSUserSetting.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(175)))), ((int)(((byte)(70)))));
            this.btnPSUserSetting.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnPSUserSetting, "btnPSUserSetting");
            this.btnPSUserSetting.MouseOverColor = System.Drawing.Color.Empty;
            this.btnPSUserSetting.Name = "btnPSUserSetting";
            this.btnPSUserSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPSUserSetting.Click += new System.EventHandler(this.btnPSUserSetting_Click);
            // 
            // labelPSUserSetting
            // 
            this.labelPSUserSetting.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelPSUserSetting, "labelPSUserSetting");
            this.labelPSUserSetting.Name = "labelPSUserSetting";
            this.labelPSUserSetting.UseCompatibleTextRendering = true;
            // 
            // labelPictureStyle
            // 
            this.labelPictureStyle.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelPictureStyle, "labelPictureStyle");
            this.labelPictureStyle.Name = "labelPictureStyle";
            this.labelPictureStyle.UseCompatibleTextRendering = true;
            // 
            // sharpThreshold
            // 
            this.sharpThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.sharpThreshold.DefaultValue = ((uint)(1u));
            resources.ApplyResources(this.sharpThreshold, "sharpThreshold");
            this.sharpThreshold.Name = "sharpThreshold";
            this.sharpThreshold.ScaleImage = ((System.Drawing.Bitmap)(resources.GetObject("sharpThreshold.ScaleImage")));
            this.sharpThreshold.TitleImage = null;
            this.sharpThreshold.Value = ((uint)(1u));
            // 
            // sharpFineness
            // 
            this.sharpFineness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.sharpFineness.DefaultValue = ((uint)(1u));
            resources.ApplyResources(this.sharpFineness, "sharpFineness");
            this.sharpFineness.Name = "sharpFineness";
            this.sharpFineness.ScaleImage = ((System.Drawing.Bitmap)(resources.GetObject("sharpFineness.ScaleImage")));
            this.sharpFineness.TitleImage = null;
            this.sharpFineness.Value = ((uint)(1u));
            // 
            // btnDefault
            // 
            this.btnDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.btnDefault.DrawEdge = true;
            this.btnDefault.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(175)))), ((int)(((byte)(70)))));
            this.btnDefault.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.MouseOverColor = System.Drawing.Color.Empty;
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // antiAliasLabel8
            // 
            this.antiAliasLabel8.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel8, "antiAliasLabel8");
            this.antiAliasLabel8.Name = "antiAliasLabel8";
            this.antiAliasLabel8.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel7
            // 
            this.antiAliasLabel7.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel7, "antiAliasLabel7");
            this.antiAliasLabel7.Name = "antiAliasLabel7";
            this.antiAliasLabel7.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel6
            // 
            this.antiAliasLabel6.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel6, "antiAliasLabel6");
            this.antiAliasLabel6.Name = "antiAliasLabel6";
            this.antiAliasLabel6.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel5
            // 
            this.antiAliasLabel5.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel5, "antiAliasLabel5");
            this.antiAliasLabel5.Name = "antiAliasLabel5";
            this.antiAliasLabel5.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel4
            // 
            this.antiAliasLabel4.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel4, "antiAliasLabel4");
            this.antiAliasLabel4.Name = "antiAliasLabel4";
            this.antiAliasLabel4.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel3
            // 
            this.antiAliasLabel3.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel3, "antiAliasLabel3");
            this.antiAliasLabel3.Name = "antiAliasLabel3";
            this.antiAliasLabel3.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // colorTone
            // 
            this.colorTone.DefaultValue = 0;
            resources.ApplyResources(this.colorTone, "colorTone");
            this.colorTone.Name = "colorTone";
            this.colorTone.PointClick = null;
            this.colorTone.PointMouseOver = ((System.Drawing.Bitmap)(resources.GetObject("colorTone.PointMouseOver")));
            this.colorTone.PointNormal = ((System.Drawing.Bitmap)(resources.GetObject("colorTone.PointNormal")));
            this.colorTone.ScaleImage = ((System.Drawing.Bitmap)(resources.GetObject("colorTone.ScaleImage")));
            this.colorTone.TitleImage = global::BellaLin.CameraSettingResource.EU_PS_COLORTONE;
            this.colorTone.Value = 0;
            // 
            // saturation
            // 
            this.saturation.DefaultValue = 0;
            resources.ApplyResources(this.saturation, "saturation");
            this.saturation.Name = "saturation";
            this.saturation.PointClick = null;
            this.saturation.PointMouseOver = ((System.Drawing.Bitmap)(resources.GetObject("saturation.PointMouseOver")));
            this.saturation.PointNormal = ((System.Drawing.Bitmap)(resources.GetObject("saturation.PointNormal")));
            this.saturation.ScaleImage = ((System.Drawing.Bitmap)(resources.GetObject("saturation.ScaleImage")));
            this.saturation.TitleImage = global::BellaLin.CameraSettingResource.EU_PS_SATURATION;
            this.saturation.Value = 0;
            // 
            // toningEffect
            // 
            resources.ApplyResources(this.toningEffect, "toningEffect");
            this.toningEffect.Name = "toningEffect";
            this.toningEffect.PointClick = null;
            this.toningEffect.PointMouseOver = null;
            this.toningEffect.Value = ((uint)(0u));
            // 
            // filterEffect
            // 
            resources.ApplyResources(this.filterEffect, "filterEffect");
            this.filterEffect.Name = "filterEffect";
            this.filterEffect.PointClick = null;
            this.filterEffect.PointMouseOver = null;
            this.filterEffect.Value = ((uint)(0u));
            // 
            // sharpness
            // 
            this.sharpness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.sharpness.DefaultValue = ((uint)(0u));
            resources.ApplyResources(this.sharpness, "sharpness");
            this.sharpness.Name = "sharpness";
            this.sharpness.ScaleImage = global::BellaLin.CameraSettingResource.EU_PSSHARPNESS_SCALE;
            this.sharpness.TitleImage = global::BellaLin.CameraSettingResource.EU_PS_SHARPNESS;
            this.sharpness.Value = ((uint)(0u));
            // 
            // contrast
            // 
            this.contrast.DefaultValue = 0;
            resources.ApplyResources(this.contrast, "contrast");
            this.contrast.Name = "contrast";
            this.contrast.PointClick = null;
            this.contrast.PointMouseOver = ((System.Drawing.Bitmap)(resources.GetObject("contrast.PointMouseOver")));
            this.contrast.PointNormal = ((System.Drawing.Bitmap)(resources.GetObject("contrast.PointNormal")));
            this.contrast.ScaleImage = global::BellaLin.CameraSettingResource.EU_PSDESC_SCALE;
            this.contrast.TitleImage = global::BellaLin.CameraSettingResource.EU_PS_CONTRAST;
            this.contrast.Value = 0;
            // 
            // PictureStyleDlgEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnPSUserSetting);
            this.Controls.Add(this.labelPSUserSetting);
            this.Controls.Add(this.comboPictureStyle);
            this.Controls.Add(this.labelPictureStyle);
            this.Controls.Add(this.sharpThreshold);
            this.Controls.Add(this.sharpFineness);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.antiAliasLabel8);
            this.Controls.Add(this.antiAliasLabel7);
            this.Controls.Add(this.antiAliasLabel6);
            this.Controls.Add(this.antiAliasLabel5);
            this.Controls.Add(this.antiAliasLabel4);
            this.Controls.Add(this.antiAliasLabel3);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.colorTone);
            this.Controls.Add(this.saturation);
            this.Controls.Add(this.toningEffect);
            this.Controls.Add(this.filterEffect);
            this.Controls.Add(this.sharpness);
            this.Controls.Add(this.contrast);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PictureStyleDlgEx";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PictureStyleDescDlg_FormClosing);
            this.Load += new System.EventHandler(this.PictureStyleDescDlg_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
