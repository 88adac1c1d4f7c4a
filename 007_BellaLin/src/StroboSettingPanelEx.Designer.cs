namespace BellaLin
{
    partial class StroboSettingPanelEx
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictLabel1 = new System.Windows.Forms.PictureBox();
            this.pictLabelZoom = new System.Windows.Forms.PictureBox();
            this.pictLabelZoomUnit = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBoxBuiltInFlashMode = new System.Windows.Forms.ComboBox();
            this.labelBuiltInFlashMode = new CustomControl.AntiAliasLabel();
            this.olcStrbOutputLevel1 = new BellaLin.OlcStrbOutputLevel();
            this.btnRefresh = new CustomControl.BitmapButton();
            this.olcStrbExpComBuitIn = new BellaLin.OlcStrbExpCompensation();
            this.labelHz = new CustomControl.AntiAliasLabel();
            this.labelCountUnit = new CustomControl.AntiAliasLabel();
            this.olcStrbOutput1 = new BellaLin.OlcStrbOutput();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.olcStrbFiring1 = new BellaLin.OlcStrbFiring();
            this.olcStrbExpCompensation = new BellaLin.OlcStrbExpCompAndFEB();
            this.olcStrbETTLII = new BellaLin.OlcStrbETTLII();
            this.olcStrbZoom1 = new BellaLin.OlcStrbZoom();
            this.olcStrbFrequency = new BellaLin.OlcStrbFlashFrequencyEx();
            this.olcStrbFlashCount1 = new BellaLin.OlcStrbFlashCount();
            this.olcStrbShutterSync1 = new BellaLin.OlcStrbShutterSync();
            this.olcStrbFlashMode1 = new BellaLin.OlcStrbFlashMode();
            ((System.ComponentModel.ISupportInitialize)(this.pictLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLabelZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLabelZoomUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // pictLabel1
            // 
            this.pictLabel1.BackColor = System.Drawing.Color.Transparent;
            this.pictLabel1.BackgroundImage = global::BellaLin.StroboResource.EU_BUILTIN_EXP_COMP_N;
            this.pictLabel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictLabel1.Location = new System.Drawing.Point(198, 77);
            this.pictLabel1.Name = "pictLabel1";
            this.pictLabel1.Size = new System.Drawing.Size(50, 32);
            this.pictLabel1.TabIndex = 53;
            this.pictLabel1.TabStop = false;
            // 
            // pictLabelZoom
            // 
            this.pictLabelZoom.BackColor = System.Drawing.Color.Transparent;
            this.pictLabelZoom.Image = global::BellaLin.StroboResource.EU_ZOOM_TITLE_N;
            this.pictLabelZoom.Location = new System.Drawing.Point(126, 43);
            this.pictLabelZoom.Name = "pictLabelZoom";
            this.pictLabelZoom.Size = new System.Drawing.Size(42, 32);
            this.pictLabelZoom.TabIndex = 54;
            this.pictLabelZoom.TabStop = false;
            // 
            // pictLabelZoomUnit
            // 
            this.pictLabelZoomUnit.BackColor = System.Drawing.Color.Transparent;
            this.pictLabelZoomUnit.Image = global::BellaLin.StroboResource.EU_UNIT_OF_ZOOM_N;
            this.pictLabelZoomUnit.Location = new System.Drawing.Point(248, 43);
            this.pictLabelZoomUnit.Name = "pictLabelZoomUnit";
            this.pictLabelZoomUnit.Size = new System.Drawing.Size(29, 32);
            this.pictLabelZoomUnit.TabIndex = 54;
            this.pictLabelZoomUnit.TabStop = false;
            // 
            // comboBoxBuiltInFlashMode
            // 
            this.comboBoxBuiltInFlashMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBuiltInFlashMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxBuiltInFlashMode.FormattingEnabled = true;
            this.comboBoxBuiltInFlashMode.Location = new System.Drawing.Point(331, 9);
            this.comboBoxBuiltInFlashMode.Name = "comboBoxBuiltInFlashMode";
            this.comboBoxBuiltInFlashMode.Size = new System.Drawing.Size(121, 20);
            this.comboBoxBuiltInFlashMode.TabIndex = 1;
            this.comboBoxBuiltInFlashMode.Visible = false;
            this.comboBoxBuiltInFlashMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxBuiltInFlashMode_SelectedIndexChanged);
            // 
            // labelBuiltInFlashMode
            // 
            this.labelBuiltInFlashMode.AutoSize = true;
            this.labelBuiltInFlashMode.BackColor = System.Drawing.Color.Transparent;
            this.labelBuiltInFlashMode.ForeColor = System.Drawing.Color.White;
            this.labelBuiltInFlashMode.Location = new System.Drawing.Point(222, 12);
            this.labelBuiltInFlashMode.Name = "labelBuiltInFlashMode";
            this.labelBuiltInFlashMode.Size = new System.Drawing.Size(71, 17);
            this.labelBuiltInFlashMode.TabIndex = 57;
            this.labelBuiltInFlashMode.Text = "Built-in flash";
            this.labelBuiltInFlashMode.UseCompatibleTextRendering = true;
            this.labelBuiltInFlashMode.Visible = false;
            // 
            // olcStrbOutputLevel1
            // 
            this.olcStrbOutputLevel1.CurrentValue = 0;
            this.olcStrbOutputLevel1.Location = new System.Drawing.Point(254, 77);
            this.olcStrbOutputLevel1.Name = "olcStrbOutputLevel1";
            this.olcStrbOutputLevel1.PropertyID = ((uint)(0u));
            this.olcStrbOutputLevel1.Size = new System.Drawing.Size(110, 32);
            this.olcStrbOutputLevel1.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbOutputLevel1.TabIndex = 55;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.ForeColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Image = null;
            this.btnRefresh.ImageClicked = global::BellaLin.StroboResource.EU_INQUIRE_C;
            this.btnRefresh.ImageDisabled = global::BellaLin.StroboResource.EU_INQUIRE_D;
            this.btnRefresh.ImageFocused = global::BellaLin.StroboResource.EU_INQUIRE_R;
            this.btnRefresh.ImageMask = null;
            this.btnRefresh.ImageMouseOver = global::BellaLin.StroboResource.EU_INQUIRE_R;
            this.btnRefresh.ImageNormal = global::BellaLin.StroboResource.EU_INQUIRE_N;
            this.btnRefresh.Location = new System.Drawing.Point(498, 9);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 20);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnRefresh.TransparentColor = System.Drawing.Color.Empty;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // olcStrbExpComBuitIn
            // 
            this.olcStrbExpComBuitIn.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpComBuitIn.CurrentValue = 0;
            this.olcStrbExpComBuitIn.Location = new System.Drawing.Point(250, 77);
            this.olcStrbExpComBuitIn.Name = "olcStrbExpComBuitIn";
            this.olcStrbExpComBuitIn.PropertyID = ((uint)(0u));
            this.olcStrbExpComBuitIn.Size = new System.Drawing.Size(282, 32);
            this.olcStrbExpComBuitIn.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbExpComBuitIn.TabIndex = 12;
            this.olcStrbExpComBuitIn.Title = BellaLin.StringTable.STR_FLASH_BUILTIN_EXP_COMP;
            // 
            // labelHz
            // 
            this.labelHz.AutoSize = true;
            this.labelHz.BackColor = System.Drawing.Color.Transparent;
            this.labelHz.Location = new System.Drawing.Point(363, 58);
            this.labelHz.Name = "labelHz";
            this.labelHz.Size = new System.Drawing.Size(18, 17);
            this.labelHz.TabIndex = 50;
            this.labelHz.Text = "Hz";
            this.labelHz.UseCompatibleTextRendering = true;
            // 
            // labelCountUnit
            // 
            this.labelCountUnit.AutoSize = true;
            this.labelCountUnit.BackColor = System.Drawing.Color.Transparent;
            this.labelCountUnit.Location = new System.Drawing.Point(478, 58);
            this.labelCountUnit.Name = "labelCountUnit";
            this.labelCountUnit.Size = new System.Drawing.Size(39, 17);
            this.labelCountUnit.TabIndex = 50;
            this.labelCountUnit.Text = "counts";
            this.labelCountUnit.UseCompatibleTextRendering = true;
            // 
            // olcStrbOutput1
            // 
            this.olcStrbOutput1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbOutput1.CurrentValue = 0;
            this.olcStrbOutput1.Location = new System.Drawing.Point(251, 77);
            this.olcStrbOutput1.Name = "olcStrbOutput1";
            this.olcStrbOutput1.PropertyID = ((uint)(0u));
            this.olcStrbOutput1.Size = new System.Drawing.Size(281, 32);
            this.olcStrbOutput1.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbOutput1.TabIndex = 15;
            this.olcStrbOutput1.Title = BellaLin.StringTable.STR_DOWNLOAD_IMAGES;
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.AutoSize = true;
            this.antiAliasLabel1.BackColor = System.Drawing.Color.Transparent;
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel1.Location = new System.Drawing.Point(38, 16);
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.Size = new System.Drawing.Size(61, 17);
            this.antiAliasLabel1.TabIndex = 47;
            this.antiAliasLabel1.Text = "Flash firing";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // olcStrbFiring1
            // 
            this.olcStrbFiring1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFiring1.CurrentValue = 0;
            this.olcStrbFiring1.Location = new System.Drawing.Point(9, 9);
            this.olcStrbFiring1.Name = "olcStrbFiring1";
            this.olcStrbFiring1.PropertyID = ((uint)(0u));
            this.olcStrbFiring1.Size = new System.Drawing.Size(164, 20);
            this.olcStrbFiring1.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbFiring1.TabIndex = 0;
            // 
            // olcStrbExpCompensation
            // 
            this.olcStrbExpCompensation.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompensation.CurrentValue = 0;
            this.olcStrbExpCompensation.Location = new System.Drawing.Point(251, 77);
            this.olcStrbExpCompensation.Name = "olcStrbExpCompensation";
            this.olcStrbExpCompensation.PropertyID = ((uint)(0u));
            this.olcStrbExpCompensation.Size = new System.Drawing.Size(281, 32);
            this.olcStrbExpCompensation.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompensation.TabIndex = 13;
            this.olcStrbExpCompensation.Title = BellaLin.StringTable.STR_DOWNLOAD_IMAGES;
            // 
            // olcStrbETTLII
            // 
            this.olcStrbETTLII.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbETTLII.CurrentValue = 0;
            this.olcStrbETTLII.Location = new System.Drawing.Point(87, 77);
            this.olcStrbETTLII.Name = "olcStrbETTLII";
            this.olcStrbETTLII.PropertyID = ((uint)(0u));
            this.olcStrbETTLII.Size = new System.Drawing.Size(110, 32);
            this.olcStrbETTLII.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbETTLII.TabIndex = 11;
            // 
            // olcStrbZoom1
            // 
            this.olcStrbZoom1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbZoom1.CurrentValue = 0;
            this.olcStrbZoom1.Location = new System.Drawing.Point(168, 43);
            this.olcStrbZoom1.Name = "olcStrbZoom1";
            this.olcStrbZoom1.PropertyID = ((uint)(0u));
            this.olcStrbZoom1.Size = new System.Drawing.Size(80, 32);
            this.olcStrbZoom1.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbZoom1.TabIndex = 4;
            // 
            // olcStrbFrequency
            // 
            this.olcStrbFrequency.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFrequency.CurrentValue = 0;
            this.olcStrbFrequency.Location = new System.Drawing.Point(293, 43);
            this.olcStrbFrequency.Name = "olcStrbFrequency";
            this.olcStrbFrequency.PropertyID = ((uint)(0u));
            this.olcStrbFrequency.Size = new System.Drawing.Size(70, 32);
            this.olcStrbFrequency.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbFrequency.TabIndex = 7;
            this.olcStrbFrequency.Title = BellaLin.StringTable.STR_DOWNLOAD_IMAGES;
            // 
            // olcStrbFlashCount1
            // 
            this.olcStrbFlashCount1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFlashCount1.CurrentValue = 0;
            this.olcStrbFlashCount1.Location = new System.Drawing.Point(408, 43);
            this.olcStrbFlashCount1.Name = "olcStrbFlashCount1";
            this.olcStrbFlashCount1.PropertyID = ((uint)(0u));
            this.olcStrbFlashCount1.Size = new System.Drawing.Size(70, 32);
            this.olcStrbFlashCount1.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbFlashCount1.TabIndex = 8;
            this.olcStrbFlashCount1.Title = BellaLin.StringTable.STR_DOWNLOAD_IMAGES;
            // 
            // olcStrbShutterSync1
            // 
            this.olcStrbShutterSync1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbShutterSync1.CurrentValue = 0;
            this.olcStrbShutterSync1.Location = new System.Drawing.Point(15, 77);
            this.olcStrbShutterSync1.Name = "olcStrbShutterSync1";
            this.olcStrbShutterSync1.PropertyID = ((uint)(0u));
            this.olcStrbShutterSync1.Size = new System.Drawing.Size(70, 32);
            this.olcStrbShutterSync1.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbShutterSync1.TabIndex = 10;
            // 
            // olcStrbFlashMode1
            // 
            this.olcStrbFlashMode1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFlashMode1.CurrentValue = 0;
            this.olcStrbFlashMode1.Location = new System.Drawing.Point(15, 43);
            this.olcStrbFlashMode1.Name = "olcStrbFlashMode1";
            this.olcStrbFlashMode1.PropertyID = ((uint)(0u));
            this.olcStrbFlashMode1.Size = new System.Drawing.Size(109, 32);
            this.olcStrbFlashMode1.Status = BellaLin.OLCItem.ItemStatus.Normal;
            this.olcStrbFlashMode1.TabIndex = 3;
            // 
            // StroboSettingPanelEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::BellaLin.StroboResource.EU_FLASH_PANEL_MASTER;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.labelBuiltInFlashMode);
            this.Controls.Add(this.comboBoxBuiltInFlashMode);
            this.Controls.Add(this.olcStrbOutputLevel1);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.pictLabelZoomUnit);
            this.Controls.Add(this.pictLabelZoom);
            this.Controls.Add(this.pictLabel1);
            this.Controls.Add(this.olcStrbExpComBuitIn);
            this.Controls.Add(this.labelHz);
            this.Controls.Add(this.labelCountUnit);
            this.Controls.Add(this.olcStrbOutput1);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.olcStrbFiring1);
            this.Controls.Add(this.olcStrbExpCompensation);
            this.Controls.Add(this.olcStrbETTLII);
            this.Controls.Add(this.olcStrbZoom1);
            this.Controls.Add(this.olcStrbFrequency);
            this.Controls.Add(this.olcStrbFlashCount1);
            this.Controls.Add(this.olcStrbShutterSync1);
            this.Controls.Add(this.olcStrbFlashMode1);
            this.Name = "StroboSettingPanelEx";
            this.Size = new System.Drawing.Size(545, 122);
            ((System.ComponentModel.ISupportInitialize)(this.pictLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLabelZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLabelZoomUnit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private OlcStrbFlashMode olcStrbFlashMode1;
        private OlcStrbShutterSync olcStrbShutterSync1;
        private OlcStrbFlashCount olcStrbFlashCount1;
        private OlcStrbFlashFrequencyEx olcStrbFrequency;
        private OlcStrbZoom olcStrbZoom1;
        private OlcStrbETTLII olcStrbETTLII;
        private OlcStrbExpCompAndFEB olcStrbExpCompensation;
        private OlcStrbFiring olcStrbFiring1;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private OlcStrbOutput olcStrbOutput1;
        private CustomControl.AntiAliasLabel labelCountUnit;
        private CustomControl.AntiAliasLabel labelHz;
        private OlcStrbExpCompensation olcStrbExpComBuitIn;
        private System.Windows.Forms.PictureBox pictLabel1;
        private System.Windows.Forms.PictureBox pictLabelZoom;
        private System.Windows.Forms.PictureBox pictLabelZoomUnit;
        private CustomControl.BitmapButton btnRefresh;
        private System.Windows.Forms.ToolTip toolTip1;
        private OlcStrbOutputLevel olcStrbOutputLevel1;
        private System.Windows.Forms.ComboBox comboBoxBuiltInFlashMode;
        private CustomControl.AntiAliasLabel labelBuiltInFlashMode;
    }
}
