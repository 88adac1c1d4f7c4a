namespace BellaLin
{
    partial class CustomPictureSettingDlg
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPictureSettingDlg));
            this.customPictureSettingComboBox = new System.Windows.Forms.ComboBox();
            this.customPictureSettingLabel = new System.Windows.Forms.Label();
            this.cpKneeSlopeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpKneePointLabel = new System.Windows.Forms.Label();
            this.cpKneeSlopeLabel = new System.Windows.Forms.Label();
            this.cpKneePointNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpBlackMasterBlackBlueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpBlackMasterBlackBlueLabel = new System.Windows.Forms.Label();
            this.cpBlackMasterBlackRedNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpBlackMasterBlackRedLabel = new System.Windows.Forms.Label();
            this.cpBlackGammaLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpSelectFileLabel = new System.Windows.Forms.Label();
            this.cpBlackGammaLevelLabel = new System.Windows.Forms.Label();
            this.cpBlackMasterPedestalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpSelectFileComboBox = new System.Windows.Forms.ComboBox();
            this.cpFileProtectCheckBox = new System.Windows.Forms.CheckBox();
            this.cpBlackMasterPedestalLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cpSharpnessLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.cpSharpnessLevelLabel = new System.Windows.Forms.Label();
            this.cpNoiseReductionAutomaticComboBox = new System.Windows.Forms.ComboBox();
            this.cpNoiseReductionAutomaticLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cpKneeSlopeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpKneePointNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackMasterBlackBlueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackMasterBlackRedNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackGammaLevelNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackMasterPedestalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpSharpnessLevelNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // customPictureSettingComboBox
            // 
            this.customPictureSettingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customPictureSettingComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.customPictureSettingComboBox, "customPictureSettingComboBox");
            this.customPictureSettingComboBox.Name = "customPictureSettingComboBox";
            this.customPictureSettingComboBox.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // customPictureSettingLabel
            // 
            resources.ApplyResources(this.customPictureSettingLabel, "customPictureSettingLabel");
            this.customPictureSettingLabel.ForeColor = System.Drawing.Color.White;
            this.customPictureSettingLabel.Name = "customPictureSettingLabel";
            // 
            // cpKneeSlopeNumericUpDown
            // 
            resources.ApplyResources(this.cpKneeSlopeNumericUpDown, "cpKneeSlopeNumericUpDown");
            this.cpKneeSlopeNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.cpKneeSlopeNumericUpDown.Minimum = new decimal(new int[] {
            35,
            0,
            0,
            -2147483648});
            this.cpKneeSlopeNumericUpDown.Name = "cpKneeSlopeNumericUpDown";
            this.cpKneeSlopeNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.cpKneeSlopeNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.cpKneeSlopeNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // cpKneePointLabel
            // 
            resources.ApplyResources(this.cpKneePointLabel, "cpKneePointLabel");
            this.cpKneePointLabel.ForeColor = System.Drawing.Color.White;
            this.cpKneePointLabel.Name = "cpKneePointLabel";
            // 
            // cpKneeSlopeLabel
            // 
            resources.ApplyResources(this.cpKneeSlopeLabel, "cpKneeSlopeLabel");
            this.cpKneeSlopeLabel.ForeColor = System.Drawing.Color.White;
            this.cpKneeSlopeLabel.Name = "cpKneeSlopeLabel";
            // 
            // cpKneePointNumericUpDown
            // 
            resources.ApplyResources(this.cpKneePointNumericUpDown, "cpKneePointNumericUpDown");
            this.cpKneePointNumericUpDown.Maximum = new decimal(new int[] {
            109,
            0,
            0,
            0});
            this.cpKneePointNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.cpKneePointNumericUpDown.Name = "cpKneePointNumericUpDown";
            this.cpKneePointNumericUpDown.Value = new decimal(new int[] {
            95,
            0,
            0,
            0});
            this.cpKneePointNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.cpKneePointNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.cpKneePointNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // cpBlackMasterBlackBlueNumericUpDown
            // 
            resources.ApplyResources(this.cpBlackMasterBlackBlueNumericUpDown, "cpBlackMasterBlackBlueNumericUpDown");
            this.cpBlackMasterBlackBlueNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.cpBlackMasterBlackBlueNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.cpBlackMasterBlackBlueNumericUpDown.Name = "cpBlackMasterBlackBlueNumericUpDown";
            this.cpBlackMasterBlackBlueNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.cpBlackMasterBlackBlueNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.cpBlackMasterBlackBlueNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // cpBlackMasterBlackBlueLabel
            // 
            resources.ApplyResources(this.cpBlackMasterBlackBlueLabel, "cpBlackMasterBlackBlueLabel");
            this.cpBlackMasterBlackBlueLabel.ForeColor = System.Drawing.Color.White;
            this.cpBlackMasterBlackBlueLabel.Name = "cpBlackMasterBlackBlueLabel";
            // 
            // cpBlackMasterBlackRedNumericUpDown
            // 
            resources.ApplyResources(this.cpBlackMasterBlackRedNumericUpDown, "cpBlackMasterBlackRedNumericUpDown");
            this.cpBlackMasterBlackRedNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.cpBlackMasterBlackRedNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.cpBlackMasterBlackRedNumericUpDown.Name = "cpBlackMasterBlackRedNumericUpDown";
            this.cpBlackMasterBlackRedNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.cpBlackMasterBlackRedNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.cpBlackMasterBlackRedNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // cpBlackMasterBlackRedLabel
            // 
            resources.ApplyResources(this.cpBlackMasterBlackRedLabel, "cpBlackMasterBlackRedLabel");
            this.cpBlackMasterBlackRedLabel.ForeColor = System.Drawing.Color.White;
            this.cpBlackMasterBlackRedLabel.Name = "cpBlackMasterBlackRedLabel";
            // 
            // cpBlackGammaLevelNumericUpDown
            // 
            resources.ApplyResources(this.cpBlackGammaLevelNumericUpDown, "cpBlackGammaLevelNumericUpDown");
            this.cpBlackGammaLevelNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.cpBlackGammaLevelNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.cpBlackGammaLevelNumericUpDown.Name = "cpBlackGammaLevelNumericUpDown";
            this.cpBlackGammaLevelNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.cpBlackGammaLevelNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.cpBlackGammaLevelNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // cpSelectFileLabel
            // 
            resources.ApplyResources(this.cpSelectFileLabel, "cpSelectFileLabel");
            this.cpSelectFileLabel.ForeColor = System.Drawing.Color.White;
            this.cpSelectFileLabel.Name = "cpSelectFileLabel";
            // 
            // cpBlackGammaLevelLabel
            // 
            resources.ApplyResources(this.cpBlackGammaLevelLabel, "cpBlackGammaLevelLabel");
            this.cpBlackGammaLevelLabel.ForeColor = System.Drawing.Color.White;
            this.cpBlackGammaLevelLabel.Name = "cpBlackGammaLevelLabel";
            // 
            // cpBlackMasterPedestalNumericUpDown
            // 
            resources.ApplyResources(this.cpBlackMasterPedestalNumericUpDown, "cpBlackMasterPedestalNumericUpDown");
            this.cpBlackMasterPedestalNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.cpBlackMasterPedestalNumericUpDown.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.cpBlackMasterPedestalNumericUpDown.Name = "cpBlackMasterPedestalNumericUpDown";
            this.cpBlackMasterPedestalNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.cpBlackMasterPedestalNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.cpBlackMasterPedestalNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // cpSelectFileComboBox
            // 
            this.cpSelectFileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cpSelectFileComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.cpSelectFileComboBox, "cpSelectFileComboBox");
            this.cpSelectFileComboBox.Name = "cpSelectFileComboBox";
            this.cpSelectFileComboBox.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // cpFileProtectCheckBox
            // 
            resources.ApplyResources(this.cpFileProtectCheckBox, "cpFileProtectCheckBox");
            this.cpFileProtectCheckBox.ForeColor = System.Drawing.Color.White;
            this.cpFileProtectCheckBox.Name = "cpFileProtectCheckBox";
            this.cpFileProtectCheckBox.UseVisualStyleBackColor = true;
            this.cpFileProtectCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // cpBlackMasterPedestalLabel
            // 
            resources.ApplyResources(this.cpBlackMasterPedestalLabel, "cpBlackMasterPedestalLabel");
            this.cpBlackMasterPedestalLabel.ForeColor = System.Drawing.Color.White;
            this.cpBlackMasterPedestalLabel.Name = "cpBlackMasterPedestalLabel";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cpSharpnessLevelNumericUpDown
            // 
            resources.ApplyResources(this.cpSharpnessLevelNumericUpDown, "cpSharpnessLevelNumericUpDown");
            this.cpSharpnessLevelNumericUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.cpSharpnessLevelNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.cpSharpnessLevelNumericUpDown.Name = "cpSharpnessLevelNumericUpDown";
            this.cpSharpnessLevelNumericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.cpSharpnessLevelNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.cpSharpnessLevelNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // cpSharpnessLevelLabel
            // 
            resources.ApplyResources(this.cpSharpnessLevelLabel, "cpSharpnessLevelLabel");
            this.cpSharpnessLevelLabel.ForeColor = System.Drawing.Color.White;
            this.cpSharpnessLevelLabel.Name = "cpSharpnessLevelLabel";
            // 
            // cpNoiseReductionAutomaticComboBox
            // 
            this.cpNoiseReductionAutomaticComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cpNoiseReductionAutomaticComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.cpNoiseReductionAutomaticComboBox, "cpNoiseReductionAutomaticComboBox");
            this.cpNoiseReductionAutomaticComboBox.Name = "cpNoiseReductionAutomaticComboBox";
            this.cpNoiseReductionAutomaticComboBox.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // cpNoiseReductionAutomaticLabel
            // 
            resources.ApplyResources(this.cpNoiseReductionAutomaticLabel, "cpNoiseReductionAutomaticLabel");
            this.cpNoiseReductionAutomaticLabel.ForeColor = System.Drawing.Color.White;
            this.cpNoiseReductionAutomaticLabel.Name = "cpNoiseReductionAutomaticLabel";
            // 
            // CustomPictureSettingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.cpNoiseReductionAutomaticLabel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cpNoiseReductionAutomaticComboBox);
            this.Controls.Add(this.cpBlackMasterBlackBlueNumericUpDown);
            this.Controls.Add(this.cpSharpnessLevelLabel);
            this.Controls.Add(this.cpSharpnessLevelNumericUpDown);
            this.Controls.Add(this.cpBlackMasterBlackBlueLabel);
            this.Controls.Add(this.cpSelectFileComboBox);
            this.Controls.Add(this.cpKneePointNumericUpDown);
            this.Controls.Add(this.customPictureSettingComboBox);
            this.Controls.Add(this.cpFileProtectCheckBox);
            this.Controls.Add(this.cpKneeSlopeLabel);
            this.Controls.Add(this.customPictureSettingLabel);
            this.Controls.Add(this.cpBlackMasterBlackRedNumericUpDown);
            this.Controls.Add(this.cpBlackGammaLevelLabel);
            this.Controls.Add(this.cpBlackMasterPedestalNumericUpDown);
            this.Controls.Add(this.cpKneePointLabel);
            this.Controls.Add(this.cpSelectFileLabel);
            this.Controls.Add(this.cpBlackMasterPedestalLabel);
            this.Controls.Add(this.cpBlackMasterBlackRedLabel);
            this.Controls.Add(this.cpBlackGammaLevelNumericUpDown);
            this.Controls.Add(this.cpKneeSlopeNumericUpDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomPictureSettingDlg";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomPictureSettingDlg_FormClosing);
            this.Load += new System.EventHandler(this.CustomPictureSettingDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cpKneeSlopeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpKneePointNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackMasterBlackBlueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackMasterBlackRedNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackGammaLevelNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpBlackMasterPedestalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cpSharpnessLevelNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox customPictureSettingComboBox;
        private System.Windows.Forms.Label customPictureSettingLabel;
        private System.Windows.Forms.NumericUpDown cpKneeSlopeNumericUpDown;
        private System.Windows.Forms.Label cpKneePointLabel;
        private System.Windows.Forms.Label cpKneeSlopeLabel;
        private System.Windows.Forms.NumericUpDown cpKneePointNumericUpDown;
        private System.Windows.Forms.NumericUpDown cpBlackMasterBlackBlueNumericUpDown;
        private System.Windows.Forms.Label cpBlackMasterBlackBlueLabel;
        private System.Windows.Forms.NumericUpDown cpBlackMasterBlackRedNumericUpDown;
        private System.Windows.Forms.Label cpBlackMasterBlackRedLabel;
        private System.Windows.Forms.NumericUpDown cpBlackGammaLevelNumericUpDown;
        private System.Windows.Forms.Label cpSelectFileLabel;
        private System.Windows.Forms.Label cpBlackGammaLevelLabel;
        private System.Windows.Forms.NumericUpDown cpBlackMasterPedestalNumericUpDown;
        private System.Windows.Forms.ComboBox cpSelectFileComboBox;
        private System.Windows.Forms.CheckBox cpFileProtectCheckBox;
        private System.Windows.Forms.Label cpBlackMasterPedestalLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown cpSharpnessLevelNumericUpDown;
        private System.Windows.Forms.Label cpSharpnessLevelLabel;
        private System.Windows.Forms.ComboBox cpNoiseReductionAutomaticComboBox;
        private System.Windows.Forms.Label cpNoiseReductionAutomaticLabel;
    }
}
