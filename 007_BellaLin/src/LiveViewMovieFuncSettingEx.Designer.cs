namespace BellaLin
{
    partial class LiveViewMovieFuncSettingEx
    {
        /// <summary>必要なデザイナー変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveViewMovieFuncSettingEx));
            this.radioDisable = new System.Windows.Forms.RadioButton();
            this.radioStillsOnly = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelMovieSize = new System.Windows.Forms.Label();
            this.panelMovieSize = new System.Windows.Forms.Panel();
            this.SlowFastLabel = new System.Windows.Forms.Label();
            this.panelMovieSize2nd = new System.Windows.Forms.Panel();
            this.comboMovieSize2nd = new System.Windows.Forms.ComboBox();
            this.labelMovieSize2nd = new System.Windows.Forms.Label();
            this.comboAEModeMovie = new System.Windows.Forms.ComboBox();
            this.comboMovieSize = new System.Windows.Forms.ComboBox();
            this.labelAEModeMovie = new System.Windows.Forms.Label();
            this.panelLV = new System.Windows.Forms.Panel();
            this.labelLVFunc = new System.Windows.Forms.Label();
            this.radioStillMovie = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelExpSim = new System.Windows.Forms.Panel();
            this.radioDispSimEnable = new System.Windows.Forms.RadioButton();
            this.labelSimulation = new System.Windows.Forms.Label();
            this.radioExpSimSuperDisable = new System.Windows.Forms.RadioButton();
            this.radioExpSimDisable = new System.Windows.Forms.RadioButton();
            this.radioExpSimEnable = new System.Windows.Forms.RadioButton();
            this.ExpSimMessageLabel = new System.Windows.Forms.Label();
            this.panelMovieContainer = new System.Windows.Forms.Panel();
            this.radioMP4 = new System.Windows.Forms.RadioButton();
            this.radioMov = new System.Windows.Forms.RadioButton();
            this.panelMovieFuncSetting = new System.Windows.Forms.Panel();
            this.comboMovieCropMode = new System.Windows.Forms.ComboBox();
            this.comboMovieHFRSetting = new System.Windows.Forms.ComboBox();
            this.labelMovieCropMode = new System.Windows.Forms.Label();
            this.labelMovieHFRSetting = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboMovie4KHQMode = new System.Windows.Forms.ComboBox();
            this.labelMovie4KHQMode = new System.Windows.Forms.Label();
            this.panelMovieContainer2 = new System.Windows.Forms.Panel();
            this.radioMovieContainerRAW = new System.Windows.Forms.RadioButton();
            this.radioMovieContainerMP4 = new System.Windows.Forms.RadioButton();
            this.panelMovieContainer3 = new System.Windows.Forms.Panel();
            this.comboMainRecFormat = new System.Windows.Forms.ComboBox();
            this.labelMainRecFormat = new System.Windows.Forms.Label();
            this.panelMovieSize.SuspendLayout();
            this.panelMovieSize2nd.SuspendLayout();
            this.panelLV.SuspendLayout();
            this.panelExpSim.SuspendLayout();
            this.panelMovieContainer.SuspendLayout();
            this.panelMovieFuncSetting.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelMovieContainer2.SuspendLayout();
            this.panelMovieContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioDisable
            // 
            resources.ApplyResources(this.radioDisable, "radioDisable");
            this.radioDisable.Name = "radioDisable";
            this.radioDisable.UseVisualStyleBackColor = true;
            this.radioDisable.Click += new System.EventHandler(this.btnLvSetting_Click);
            // 
            // radioStillsOnly
            // 
            resources.ApplyResources(this.radioStillsOnly, "radioStillsOnly");
            this.radioStillsOnly.Name = "radioStillsOnly";
            this.radioStillsOnly.TabStop = true;
            this.radioStillsOnly.UseVisualStyleBackColor = true;
            this.radioStillsOnly.Click += new System.EventHandler(this.btnLvSetting_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelMovieSize
            // 
            resources.ApplyResources(this.labelMovieSize, "labelMovieSize");
            this.labelMovieSize.Name = "labelMovieSize";
            // 
            // panelMovieSize
            // 
            this.panelMovieSize.Controls.Add(this.SlowFastLabel);
            this.panelMovieSize.Controls.Add(this.panelMovieSize2nd);
            this.panelMovieSize.Controls.Add(this.comboAEModeMovie);
            this.panelMovieSize.Controls.Add(this.comboMovieSize);
            this.panelMovieSize.Controls.Add(this.labelAEModeMovie);
            this.panelMovieSize.Controls.Add(this.labelMovieSize);
            resources.ApplyResources(this.panelMovieSize, "panelMovieSize");
            this.panelMovieSize.Name = "panelMovieSize";
            // 
            // SlowFastLabel
            // 
            resources.ApplyResources(this.SlowFastLabel, "SlowFastLabel");
            this.SlowFastLabel.Name = "SlowFastLabel";
            // 
            // panelMovieSize2nd
            // 
            this.panelMovieSize2nd.Controls.Add(this.comboMovieSize2nd);
            this.panelMovieSize2nd.Controls.Add(this.labelMovieSize2nd);
            resources.ApplyResources(this.panelMovieSize2nd, "panelMovieSize2nd");
            this.panelMovieSize2nd.Name = "panelMovieSize2nd";
            // 
            // comboMovieSize2nd
            // 
            this.comboMovieSize2nd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMovieSize2nd.FormattingEnabled = true;
            resources.ApplyResources(this.comboMovieSize2nd, "comboMovieSize2nd");
            this.comboMovieSize2nd.Name = "comboMovieSize2nd";
            this.comboMovieSize2nd.SelectionChangeCommitted += new System.EventHandler(this.comboMovieSize2nd_SelectionChangeCommitted);
            // 
            // labelMovieSize2nd
            // 
            resources.ApplyResources(this.labelMovieSize2nd, "labelMovieSize2nd");
            this.labelMovieSize2nd.Name = "labelMovieSize2nd";
            // 
            // comboAEModeMovie
            // 
            this.comboAEModeMovie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAEModeMovie.FormattingEnabled = true;
            resources.ApplyResources(this.comboAEModeMovie, "comboAEModeMovie");
            this.comboAEModeMovie.Name = "comboAEModeMovie";
            this.comboAEModeMovie.SelectionChangeCommitted += new System.EventHandler(this.comboAEModeMovie_SelectionChangeCommitted);
            // 
            // comboMovieSize
            // 
            this.comboMovieSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMovieSize.FormattingEnabled = true;
            resources.ApplyResources(this.comboMovieSize, "comboMovieSize");
            this.comboMovieSize.Name = "comboMovieSize";
            this.comboMovieSize.SelectionChangeCommitted += new System.EventHandler(this.comboMovieSize_SelectionChangeCommitted);
            // 
            // labelAEModeMovie
            // 
            resources.ApplyResources(this.labelAEModeMovie, "labelAEModeMovie");
            this.labelAEModeMovie.Name = "labelAEModeMovie";
            // 
            // panelLV
            // 
            this.panelLV.Controls.Add(this.labelLVFunc);
            this.panelLV.Controls.Add(this.radioDisable);
            this.panelLV.Controls.Add(this.radioStillMovie);
            this.panelLV.Controls.Add(this.radioStillsOnly);
            resources.ApplyResources(this.panelLV, "panelLV");
            this.panelLV.Name = "panelLV";
            // 
            // labelLVFunc
            // 
            resources.ApplyResources(this.labelLVFunc, "labelLVFunc");
            this.labelLVFunc.Name = "labelLVFunc";
            // 
            // radioStillMovie
            // 
            resources.ApplyResources(this.radioStillMovie, "radioStillMovie");
            this.radioStillMovie.Name = "radioStillMovie";
            this.radioStillMovie.TabStop = true;
            this.radioStillMovie.UseVisualStyleBackColor = true;
            this.radioStillMovie.Click += new System.EventHandler(this.btnLvSetting_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // panelExpSim
            // 
            this.panelExpSim.Controls.Add(this.radioDispSimEnable);
            this.panelExpSim.Controls.Add(this.labelSimulation);
            this.panelExpSim.Controls.Add(this.radioExpSimSuperDisable);
            this.panelExpSim.Controls.Add(this.radioExpSimDisable);
            this.panelExpSim.Controls.Add(this.radioExpSimEnable);
            resources.ApplyResources(this.panelExpSim, "panelExpSim");
            this.panelExpSim.Name = "panelExpSim";
            // 
            // radioDispSimEnable
            // 
            resources.ApplyResources(this.radioDispSimEnable, "radioDispSimEnable");
            this.radioDispSimEnable.Name = "radioDispSimEnable";
            this.radioDispSimEnable.UseVisualStyleBackColor = true;
            this.radioDispSimEnable.Click += new System.EventHandler(this.btnExpSim_Click);
            // 
            // labelSimulation
            // 
            resources.ApplyResources(this.labelSimulation, "labelSimulation");
            this.labelSimulation.Name = "labelSimulation";
            // 
            // radioExpSimSuperDisable
            // 
            resources.ApplyResources(this.radioExpSimSuperDisable, "radioExpSimSuperDisable");
            this.radioExpSimSuperDisable.Name = "radioExpSimSuperDisable";
            this.radioExpSimSuperDisable.UseVisualStyleBackColor = true;
            this.radioExpSimSuperDisable.Click += new System.EventHandler(this.btnExpSim_Click);
            // 
            // radioExpSimDisable
            // 
            resources.ApplyResources(this.radioExpSimDisable, "radioExpSimDisable");
            this.radioExpSimDisable.Name = "radioExpSimDisable";
            this.radioExpSimDisable.UseVisualStyleBackColor = true;
            this.radioExpSimDisable.Click += new System.EventHandler(this.btnExpSim_Click);
            // 
            // radioExpSimEnable
            // 
            resources.ApplyResources(this.radioExpSimEnable, "radioExpSimEnable");
            this.radioExpSimEnable.Name = "radioExpSimEnable";
            this.radioExpSimEnable.TabStop = true;
            this.radioExpSimEnable.UseVisualStyleBackColor = true;
            this.radioExpSimEnable.Click += new System.EventHandler(this.btnExpSim_Click);
            // 
            // ExpSimMessageLabel
            // 
            resources.ApplyResources(this.ExpSimMessageLabel, "ExpSimMessageLabel");
            this.ExpSimMessageLabel.Name = "ExpSimMessageLabel";
            // 
            // panelMovieContainer
            // 
            this.panelMovieContainer.Controls.Add(this.radioMP4);
            this.panelMovieContainer.Controls.Add(this.radioMov);
            resources.ApplyResources(this.panelMovieContainer, "panelMovieContainer");
            this.panelMovieContainer.Name = "panelMovieContainer";
            // 
            // radioMP4
            // 
            resources.ApplyResources(this.radioMP4, "radioMP4");
            this.radioMP4.Name = "radioMP4";
            this.radioMP4.UseVisualStyleBackColor = true;
            this.radioMP4.Click += new System.EventHandler(this.btnMovieContianerSelect_Click);
            // 
            // radioMov
            // 
            resources.ApplyResources(this.radioMov, "radioMov");
            this.radioMov.Name = "radioMov";
            this.radioMov.UseVisualStyleBackColor = true;
            this.radioMov.Click += new System.EventHandler(this.btnMovieContianerSelect_Click);
            // 
            // panelMovieFuncSetting
            // 
            this.panelMovieFuncSetting.Controls.Add(this.comboMovieCropMode);
            this.panelMovieFuncSetting.Controls.Add(this.comboMovieHFRSetting);
            this.panelMovieFuncSetting.Controls.Add(this.labelMovieCropMode);
            this.panelMovieFuncSetting.Controls.Add(this.labelMovieHFRSetting);
            resources.ApplyResources(this.panelMovieFuncSetting, "panelMovieFuncSetting");
            this.panelMovieFuncSetting.Name = "panelMovieFuncSetting";
            // 
            // comboMovieCropMode
            // 
            this.comboMovieCropMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMovieCropMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboMovieCropMode, "comboMovieCropMode");
            this.comboMovieCropMode.Name = "comboMovieCropMode";
            this.comboMovieCropMode.SelectionChangeCommitted += new System.EventHandler(this.comboMovieCropMode_SelectionChangeCommitted);
            this.comboMovieCropMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.comboMovieCropMode_MouseWheel);
            // 
            // comboMovieHFRSetting
            // 
            this.comboMovieHFRSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMovieHFRSetting.FormattingEnabled = true;
            resources.ApplyResources(this.comboMovieHFRSetting, "comboMovieHFRSetting");
            this.comboMovieHFRSetting.Name = "comboMovieHFRSetting";
            this.comboMovieHFRSetting.SelectionChangeCommitted += new System.EventHandler(this.comboMovieHFRSetting_SelectionChangeCommitted);
            this.comboMovieHFRSetting.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.comboMovieHFRSetting_MouseWheel);
            // 
            // labelMovieCropMode
            // 
            resources.ApplyResources(this.labelMovieCropMode, "labelMovieCropMode");
            this.labelMovieCropMode.Name = "labelMovieCropMode";
            // 
            // labelMovieHFRSetting
            // 
            resources.ApplyResources(this.labelMovieHFRSetting, "labelMovieHFRSetting");
            this.labelMovieHFRSetting.Name = "labelMovieHFRSetting";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.comboMovie4KHQMode);
            this.panel1.Controls.Add(this.labelMovie4KHQMode);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // comboMovie4KHQMode
            // 
            this.comboMovie4KHQMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMovie4KHQMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboMovie4KHQMode, "comboMovie4KHQMode");
            this.comboMovie4KHQMode.Name = "comboMovie4KHQMode";
            this.comboMovie4KHQMode.SelectionChangeCommitted += new System.EventHandler(this.comboMovie4KHQMode_SelectionChangeCommitted);
            this.comboMovie4KHQMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.comboMovie4KHQMode_MouseWheel);
            // 
            // labelMovie4KHQMode
            // 
            resources.ApplyResources(this.labelMovie4KHQMode, "labelMovie4KHQMode");
            this.labelMovie4KHQMode.Name = "labelMovie4KHQMode";
            // 
            // panelMovieContainer2
            // 
            this.panelMovieContainer2.Controls.Add(this.radioMovieContainerRAW);
            this.panelMovieContainer2.Controls.Add(this.radioMovieContainerMP4);
            resources.ApplyResources(this.panelMovieContainer2, "panelMovieContainer2");
            this.panelMovieContainer2.Name = "panelMovieContainer2";
            // 
            // radioMovieContainerRAW
            // 
            resources.ApplyResources(this.radioMovieContainerRAW, "radioMovieContainerRAW");
            this.radioMovieContainerRAW.Name = "radioMovieContainerRAW";
            this.radioMovieContainerRAW.UseVisualStyleBackColor = true;
            this.radioMovieContainerRAW.Click += new System.EventHandler(this.radioMovieContianerSelect_Click);
            // 
            // radioMovieContainerMP4
            // 
            resources.ApplyResources(this.radioMovieContainerMP4, "radioMovieContainerMP4");
            this.radioMovieContainerMP4.Name = "radioMovieContainerMP4";
            this.radioMovieContainerMP4.UseVisualStyleBackColor = true;
            this.radioMovieContainerMP4.Click += new System.EventHandler(this.radioMovieContianerSelect_Click);
            // 
            // panelMovieContainer3
            // 
            this.panelMovieContainer3.Controls.Add(this.comboMainRecFormat);
            this.panelMovieContainer3.Controls.Add(this.labelMainRecFormat);
            resources.ApplyResources(this.panelMovieContainer3, "panelMovieContainer3");
            this.panelMovieContainer3.Name = "panelMovieContainer3";
            // 
            // comboMainRecFormat
            // 
            this.comboMainRecFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMainRecFormat.FormattingEnabled = true;
            resources.ApplyResources(this.comboMainRecFormat, "comboMainRecFormat");
            this.comboMainRecFormat.Name = "comboMainRecFormat";
            this.comboMainRecFormat.SelectionChangeCommitted += new System.EventHandler(this.comboMainRecFormat_SelectionChangeCommitted);
            this.comboMainRecFormat.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.comboMainRecFormat_MouseWheel);
            // 
            // labelMainRecFormat
            // 
            resources.ApplyResources(this.labelMainRecFormat, "labelMainRecFormat");
            this.labelMainRecFormat.Name = "labelMainRecFormat";
            // 
            // LiveViewMovieFuncSettingEx
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMovieContainer2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelMovieContainer);
            this.Controls.Add(this.ExpSimMessageLabel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panelExpSim);
            this.Controls.Add(this.panelLV);
            this.Controls.Add(this.panelMovieFuncSetting);
            this.Controls.Add(this.panelMovieSize);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelMovieContainer3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LiveViewMovieFuncSettingEx";
            this.ShowIcon = false;
            this.panelMovieSize.ResumeLayout(false);
            this.panelMovieSize.PerformLayout();
            this.panelMovieSize2nd.ResumeLayout(false);
            this.panelMovieSize2nd.PerformLayout();
            this.panelLV.ResumeLayout(false);
            this.panelLV.PerformLayout();
            this.panelExpSim.ResumeLayout(false);
            this.panelExpSim.PerformLayout();
            this.panelMovieContainer.ResumeLayout(false);
            this.panelMovieContainer.PerformLayout();
            this.panelMovieFuncSetting.ResumeLayout(false);
            this.panelMovieFuncSetting.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelMovieContainer2.ResumeLayout(false);
            this.panelMovieContainer2.PerformLayout();
            this.panelMovieContainer3.ResumeLayout(false);
            this.panelMovieContainer3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton radioDisable;
        private System.Windows.Forms.RadioButton radioStillsOnly;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelMovieSize;
        private System.Windows.Forms.Panel panelMovieSize;
        private System.Windows.Forms.Panel panelLV;
        private System.Windows.Forms.Label labelLVFunc;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioStillMovie;
        private System.Windows.Forms.Panel panelExpSim;
        private System.Windows.Forms.Label labelSimulation;
        private System.Windows.Forms.RadioButton radioExpSimDisable;
        private System.Windows.Forms.RadioButton radioExpSimEnable;
        private System.Windows.Forms.ComboBox comboMovieSize;
        private System.Windows.Forms.ComboBox comboAEModeMovie;
        private System.Windows.Forms.Label labelAEModeMovie;
        private System.Windows.Forms.RadioButton radioExpSimSuperDisable;
        private System.Windows.Forms.Label ExpSimMessageLabel;
        private System.Windows.Forms.Panel panelMovieContainer;
        private System.Windows.Forms.RadioButton radioMP4;
        private System.Windows.Forms.RadioButton radioMov;
        private System.Windows.Forms.Panel panelMovieFuncSetting;
        private System.Windows.Forms.ComboBox comboMovieCropMode;
        private System.Windows.Forms.ComboBox comboMovieHFRSetting;
        private System.Windows.Forms.Label labelMovieCropMode;
        private System.Windows.Forms.Label labelMovieHFRSetting;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboMovie4KHQMode;
        private System.Windows.Forms.Label labelMovie4KHQMode;
        private System.Windows.Forms.RadioButton radioDispSimEnable;
        private System.Windows.Forms.Panel panelMovieContainer2;
        private System.Windows.Forms.RadioButton radioMovieContainerRAW;
        private System.Windows.Forms.RadioButton radioMovieContainerMP4;
        private System.Windows.Forms.Panel panelMovieContainer3;
        private System.Windows.Forms.ComboBox comboMainRecFormat;
        private System.Windows.Forms.Label labelMainRecFormat;
        private System.Windows.Forms.Panel panelMovieSize2nd;
        private System.Windows.Forms.ComboBox comboMovieSize2nd;
        private System.Windows.Forms.Label labelMovieSize2nd;
        private System.Windows.Forms.Label SlowFastLabel;
    }
}
