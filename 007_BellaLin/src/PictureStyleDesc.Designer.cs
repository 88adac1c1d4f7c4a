namespace BellaLin
{
    partial class PictureStyleDesc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleDesc));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDefault = new CameraSettingTextBox();
            this.btnReturn = new CameraSettingTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toningEffect = new PSMonoDescPicker();
            this.filterEffect = new PSMonoDescPicker();
            this.sharpness = new PSSharpnessPicker();
            this.contrast = new PSDescPicker();
            this.colorTone = new PSDescPicker();
            this.saturation = new PSDescPicker();
            this.antiAliasLabel2 = new CustomControl.AntiAliasLabel();
            this.SettingType = new CustomControl.AntiAliasLabel();
            this.labelTitle = new CustomControl.AntiAliasLabel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.panel2.BackgroundImage = CameraSettingResource.EU_CAM_SET__A_BOTTOM;
            this.panel2.Controls.Add(this.btnDefault);
            this.panel2.Controls.Add(this.btnReturn);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnDefault
            // 
            this.btnDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.btnDefault.DrawEdge = true;
            this.btnDefault.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.btnDefault.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.btnReturn.DrawEdge = true;
            this.btnReturn.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.btnReturn.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnReturn, "btnReturn");
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.panel1.BackgroundImage = CameraSettingResource.EU_CAM_SET_A_BACK;
            this.panel1.Controls.Add(this.toningEffect);
            this.panel1.Controls.Add(this.filterEffect);
            this.panel1.Controls.Add(this.sharpness);
            this.panel1.Controls.Add(this.contrast);
            this.panel1.Controls.Add(this.colorTone);
            this.panel1.Controls.Add(this.saturation);
            this.panel1.Controls.Add(this.antiAliasLabel2);
            this.panel1.Controls.Add(this.SettingType);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // toningEffect
            // 
            this.toningEffect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.toningEffect.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
            resources.ApplyResources(this.toningEffect, "toningEffect");
            this.toningEffect.Name = "toningEffect";
            this.toningEffect.PointClick = null;
            this.toningEffect.PointMouseOver = null;
            this.toningEffect.TitleImage = CameraSettingResource.EU_PS_TONINGEFFECT;
            this.toningEffect.Value = ((uint)(0u));
            // 
            // filterEffect
            // 
            this.filterEffect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.filterEffect.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
            resources.ApplyResources(this.filterEffect, "filterEffect");
            this.filterEffect.Name = "filterEffect";
            this.filterEffect.PointClick = null;
            this.filterEffect.PointMouseOver = null;
            this.filterEffect.TitleImage = CameraSettingResource.EU_PS_FILTEREFFECT;
            this.filterEffect.Value = ((uint)(0u));
            // 
            // sharpness
            // 
            this.sharpness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.sharpness.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
            this.sharpness.DefaultValue = ((uint)(0u));
            resources.ApplyResources(this.sharpness, "sharpness");
            this.sharpness.Name = "sharpness";
            this.sharpness.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.sharpness.PointMouseOver = CameraSettingResource.EU_PSDESC_GRAYPOINT;
            this.sharpness.PointNormal = CameraSettingResource.EU_PSDESC_S_WHITEPOINT;
            this.sharpness.ScaleImage = CameraSettingResource.EU_PSSHARPNESS_SCALE;
            this.sharpness.TitleImage = CameraSettingResource.EU_PS_SHARPNESS;
            this.sharpness.Value = ((uint)(0u));
            // 
            // contrast
            // 
            this.contrast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.contrast.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
            this.contrast.DefaultValue = 0;
            resources.ApplyResources(this.contrast, "contrast");
            this.contrast.Name = "contrast";
            this.contrast.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.contrast.PointMouseOver = CameraSettingResource.EU_PSDESC_GRAYPOINT;
            this.contrast.PointNormal = CameraSettingResource.EU_PSDESC_S_WHITEPOINT;
            this.contrast.ScaleImage = CameraSettingResource.EU_PSDESC_SCALE;
            this.contrast.TitleImage = CameraSettingResource.EU_PS_CONTRAST;
            this.contrast.Value = 0;
            // 
            // colorTone
            // 
            this.colorTone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.colorTone.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
            this.colorTone.DefaultValue = 0;
            resources.ApplyResources(this.colorTone, "colorTone");
            this.colorTone.Name = "colorTone";
            this.colorTone.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.colorTone.PointMouseOver = CameraSettingResource.EU_PSDESC_GRAYPOINT;
            this.colorTone.PointNormal = CameraSettingResource.EU_PSDESC_S_WHITEPOINT;
            this.colorTone.ScaleImage = CameraSettingResource.EU_PSDESC_SCALE;
            this.colorTone.TitleImage = CameraSettingResource.EU_PS_COLORTONE;
            this.colorTone.Value = 0;
            // 
            // saturation
            // 
            this.saturation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.saturation.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
            this.saturation.DefaultValue = 0;
            resources.ApplyResources(this.saturation, "saturation");
            this.saturation.Name = "saturation";
            this.saturation.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.saturation.PointMouseOver = CameraSettingResource.EU_PSDESC_GRAYPOINT;
            this.saturation.PointNormal = CameraSettingResource.EU_PSDESC_S_WHITEPOINT;
            this.saturation.ScaleImage = CameraSettingResource.EU_PSDESC_SCALE;
            this.saturation.TitleImage = CameraSettingResource.EU_PS_SATURATION;
            this.saturation.Value = 0;
            // 
            // antiAliasLabel2
            // 
            this.antiAliasLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.antiAliasLabel2, "antiAliasLabel2");
            this.antiAliasLabel2.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel2.Name = "antiAliasLabel2";
            this.antiAliasLabel2.UseCompatibleTextRendering = true;
            // 
            // SettingType
            // 
            this.SettingType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            resources.ApplyResources(this.SettingType, "SettingType");
            this.SettingType.ForeColor = System.Drawing.Color.White;
            this.SettingType.Name = "SettingType";
            this.SettingType.UseCompatibleTextRendering = true;
            // 
            // labelTitle
            // 
            this.labelTitle.Image = CameraSettingResource.EU_SET_BAR_TITLE;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.UseCompatibleTextRendering = true;
            // 
            // PictureStyleDesc
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "PictureStyleDesc";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PSSharpnessPicker sharpness;
        private PSDescPicker contrast;
        private PSDescPicker saturation;
        private PSDescPicker colorTone;
        private CustomControl.AntiAliasLabel labelTitle;
        private CameraSettingTextBox btnReturn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private CustomControl.AntiAliasLabel antiAliasLabel2;
        private PSMonoDescPicker filterEffect;
        private PSMonoDescPicker toningEffect;
        private CameraSettingTextBox btnDefault;
        private CustomControl.AntiAliasLabel SettingType;
    }
}
