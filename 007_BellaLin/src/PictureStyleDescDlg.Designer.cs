namespace BellaLin
{
	partial class PictureStyleDescDlg
	{
		private System.ComponentModel.IContainer components;
		private PSExMonoDescPicker toningEffect;
		private PSExMonoDescPicker filterEffect;
		private PSExSharpnessPicker sharpness;
		private PSExDescPicker contrast;
		private CustomControl.AntiAliasLabel antiAliasLabel2;
		private CustomControl.AntiAliasLabel SettingType;
		private PSExDescPicker saturation;
		private PSExDescPicker colorTone;
		private CustomControl.AntiAliasLabel labelTitle;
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

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleDescDlg));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.sharpThreshold = new PSExSharpnessPicker();
			this.sharpFineness = new PSExSharpnessPicker();
			this.btnDefault = new CameraSettingTextBox();
			this.antiAliasLabel8 = new CustomControl.AntiAliasLabel();
			this.antiAliasLabel7 = new CustomControl.AntiAliasLabel();
			this.antiAliasLabel6 = new CustomControl.AntiAliasLabel();
			this.antiAliasLabel5 = new CustomControl.AntiAliasLabel();
			this.antiAliasLabel4 = new CustomControl.AntiAliasLabel();
			this.antiAliasLabel3 = new CustomControl.AntiAliasLabel();
			this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
			this.labelTitle = new CustomControl.AntiAliasLabel();
			this.colorTone = new PSExDescPicker();
			this.saturation = new PSExDescPicker();
			this.toningEffect = new PSExMonoDescPicker();
			this.filterEffect = new PSExMonoDescPicker();
			this.sharpness = new PSExSharpnessPicker();
			this.contrast = new PSExDescPicker();
			this.antiAliasLabel2 = new CustomControl.AntiAliasLabel();
			this.SettingType = new CustomControl.AntiAliasLabel();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// sharpThreshold
			// 
			this.sharpThreshold.BackColor = System.Drawing.Color.FromArgb(12, 12, 12);
			this.sharpThreshold.DefaultValue = 1u;
			resources.ApplyResources(this.sharpThreshold, "sharpThreshold");
			this.sharpThreshold.Name = "sharpThreshold";
			this.sharpThreshold.ScaleImage = (System.Drawing.Bitmap)resources.GetObject("sharpThreshold.ScaleImage");
			this.sharpThreshold.TitleImage = null;
			this.sharpThreshold.Value = 1u;
			// 
			// sharpFineness
			// 
			this.sharpFineness.BackColor = System.Drawing.Color.FromArgb(12, 12, 12);
			this.sharpFineness.DefaultValue = 1u;
			resources.ApplyResources(this.sharpFineness, "sharpFineness");
			this.sharpFineness.Name = "sharpFineness";
			this.sharpFineness.ScaleImage = (System.Drawing.Bitmap)resources.GetObject("sharpFineness.ScaleImage");
			this.sharpFineness.TitleImage = null;
			this.sharpFineness.Value = 1u;
			// 
			// btnDefault
			// 
			this.btnDefault.BackColor = System.Drawing.Color.FromArgb(12, 12, 12);
			this.btnDefault.DrawEdge = true;
			this.btnDefault.FocusColor = System.Drawing.Color.FromArgb(220, 175, 70);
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
			// labelTitle
			// 
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.UseCompatibleTextRendering = true;
			// 
			// colorTone
			// 
			this.colorTone.DefaultValue = 0;
			resources.ApplyResources(this.colorTone, "colorTone");
			this.colorTone.Name = "colorTone";
			this.colorTone.PointClick = null;
			this.colorTone.PointMouseOver = (System.Drawing.Bitmap)resources.GetObject("colorTone.PointMouseOver");
			this.colorTone.PointNormal = (System.Drawing.Bitmap)resources.GetObject("colorTone.PointNormal");
			this.colorTone.ScaleImage = (System.Drawing.Bitmap)resources.GetObject("colorTone.ScaleImage");
			this.colorTone.TitleImage = CameraSettingResource.EU_PS_COLORTONE;
			this.colorTone.Value = 0;
			// 
			// saturation
			// 
			this.saturation.DefaultValue = 0;
			resources.ApplyResources(this.saturation, "saturation");
			this.saturation.Name = "saturation";
			this.saturation.PointClick = null;
			this.saturation.PointMouseOver = (System.Drawing.Bitmap)resources.GetObject("saturation.PointMouseOver");
			this.saturation.PointNormal = (System.Drawing.Bitmap)resources.GetObject("saturation.PointNormal");
			this.saturation.ScaleImage = (System.Drawing.Bitmap)resources.GetObject("saturation.ScaleImage");
			this.saturation.TitleImage = CameraSettingResource.EU_PS_SATURATION;
			this.saturation.Value = 0;
			// 
			// toningEffect
			// 
			resources.ApplyResources(this.toningEffect, "toningEffect");
			this.toningEffect.Name = "toningEffect";
			this.toningEffect.PointClick = null;
			this.toningEffect.PointMouseOver = null;
			this.toningEffect.Value = 0u;
			// 
			// filterEffect
			// 
			resources.ApplyResources(this.filterEffect, "filterEffect");
			this.filterEffect.Name = "filterEffect";
			this.filterEffect.PointClick = null;
			this.filterEffect.PointMouseOver = null;
			this.filterEffect.Value = 0u;
			// 
			// sharpness
			// 
			this.sharpness.BackColor = System.Drawing.Color.FromArgb(12, 12, 12);
			this.sharpness.DefaultValue = 0u;
			resources.ApplyResources(this.sharpness, "sharpness");
			this.sharpness.Name = "sharpness";
			this.sharpness.ScaleImage = CameraSettingResource.EU_PSSHARPNESS_SCALE;
			this.sharpness.TitleImage = CameraSettingResource.EU_PS_SHARPNESS;
			this.sharpness.Value = 0u;
			// 
			// contrast
			// 
			this.contrast.DefaultValue = 0;
			resources.ApplyResources(this.contrast, "contrast");
			this.contrast.Name = "contrast";
			this.contrast.PointClick = null;
			this.contrast.PointMouseOver = (System.Drawing.Bitmap)resources.GetObject("contrast.PointMouseOver");
			this.contrast.PointNormal = (System.Drawing.Bitmap)resources.GetObject("contrast.PointNormal");
			this.contrast.ScaleImage = CameraSettingResource.EU_PSDESC_SCALE;
			this.contrast.TitleImage = CameraSettingResource.EU_PS_CONTRAST;
			this.contrast.Value = 0;
			// 
			// antiAliasLabel2
			// 
			resources.ApplyResources(this.antiAliasLabel2, "antiAliasLabel2");
			this.antiAliasLabel2.ForeColor = System.Drawing.Color.White;
			this.antiAliasLabel2.Name = "antiAliasLabel2";
			this.antiAliasLabel2.UseCompatibleTextRendering = true;
			// 
			// SettingType
			// 
			resources.ApplyResources(this.SettingType, "SettingType");
			this.SettingType.ForeColor = System.Drawing.Color.White;
			this.SettingType.Name = "SettingType";
			this.SettingType.UseCompatibleTextRendering = true;
			// 
			// PictureStyleDescDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(12, 12, 12);
			resources.ApplyResources(this, "$this");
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
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.colorTone);
			this.Controls.Add(this.saturation);
			this.Controls.Add(this.toningEffect);
			this.Controls.Add(this.filterEffect);
			this.Controls.Add(this.sharpness);
			this.Controls.Add(this.contrast);
			this.Controls.Add(this.antiAliasLabel2);
			this.Controls.Add(this.SettingType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PictureStyleDescDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PictureStyleDescDlg_FormClosing);
			this.Load += new System.EventHandler(this.PictureStyleDescDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
