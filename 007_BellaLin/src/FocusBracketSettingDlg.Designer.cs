namespace BellaLin
{
    partial class FocusBracketSettingDlg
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FocusBracketSettingDlg));
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboFocusBracket = new System.Windows.Forms.ComboBox();
            this.NOSLabel = new System.Windows.Forms.Label();
            this.FBLabel = new System.Windows.Forms.Label();
            this.comboSmoothing = new System.Windows.Forms.ComboBox();
            this.FILabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDownShots = new System.Windows.Forms.NumericUpDown();
            this.labelSmoothing = new System.Windows.Forms.Label();
            this.comboBoxFI = new System.Windows.Forms.ComboBox();
            this.labelFSFunction = new System.Windows.Forms.Label();
            this.comboFSFunction = new System.Windows.Forms.ComboBox();
            this.labelFSTrimming = new System.Windows.Forms.Label();
            this.comboFSTrimming = new System.Windows.Forms.ComboBox();
            this.labelStoroboWaitTime = new System.Windows.Forms.Label();
            this.comboStoroboWaitTime = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShots)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboFocusBracket
            // 
            this.comboFocusBracket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFocusBracket.FormattingEnabled = true;
            resources.ApplyResources(this.comboFocusBracket, "comboFocusBracket");
            this.comboFocusBracket.Name = "comboFocusBracket";
            this.comboFocusBracket.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // NOSLabel
            // 
            resources.ApplyResources(this.NOSLabel, "NOSLabel");
            this.NOSLabel.Name = "NOSLabel";
            // 
            // FBLabel
            // 
            resources.ApplyResources(this.FBLabel, "FBLabel");
            this.FBLabel.Name = "FBLabel";
            // 
            // comboSmoothing
            // 
            this.comboSmoothing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSmoothing.FormattingEnabled = true;
            resources.ApplyResources(this.comboSmoothing, "comboSmoothing");
            this.comboSmoothing.Name = "comboSmoothing";
            this.comboSmoothing.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // FILabel
            // 
            resources.ApplyResources(this.FILabel, "FILabel");
            this.FILabel.Name = "FILabel";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numericUpDownShots
            // 
            resources.ApplyResources(this.numericUpDownShots, "numericUpDownShots");
            this.numericUpDownShots.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownShots.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownShots.Name = "numericUpDownShots";
            this.numericUpDownShots.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownShots.ValueChanged += new System.EventHandler(this.numericUpDownShots_ValueChanged);
            // 
            // labelSmoothing
            // 
            resources.ApplyResources(this.labelSmoothing, "labelSmoothing");
            this.labelSmoothing.Name = "labelSmoothing";
            // 
            // comboBoxFI
            // 
            this.comboBoxFI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFI.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFI, "comboBoxFI");
            this.comboBoxFI.Name = "comboBoxFI";
            this.comboBoxFI.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelFSFunction
            // 
            resources.ApplyResources(this.labelFSFunction, "labelFSFunction");
            this.labelFSFunction.Name = "labelFSFunction";
            // 
            // comboFSFunction
            // 
            this.comboFSFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFSFunction.FormattingEnabled = true;
            resources.ApplyResources(this.comboFSFunction, "comboFSFunction");
            this.comboFSFunction.Name = "comboFSFunction";
            this.comboFSFunction.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelFSTrimming
            // 
            resources.ApplyResources(this.labelFSTrimming, "labelFSTrimming");
            this.labelFSTrimming.Name = "labelFSTrimming";
            // 
            // comboFSTrimming
            // 
            this.comboFSTrimming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFSTrimming.FormattingEnabled = true;
            resources.ApplyResources(this.comboFSTrimming, "comboFSTrimming");
            this.comboFSTrimming.Name = "comboFSTrimming";
            this.comboFSTrimming.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelStoroboWaitTime
            // 
            resources.ApplyResources(this.labelStoroboWaitTime, "labelStoroboWaitTime");
            this.labelStoroboWaitTime.Name = "labelStoroboWaitTime";
            // 
            // comboStoroboWaitTime
            // 
            this.comboStoroboWaitTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoroboWaitTime.FormattingEnabled = true;
            resources.ApplyResources(this.comboStoroboWaitTime, "comboStoroboWaitTime");
            this.comboStoroboWaitTime.Name = "comboStoroboWaitTime";
            this.comboStoroboWaitTime.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // FocusBracketSettingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelStoroboWaitTime);
            this.Controls.Add(this.comboStoroboWaitTime);
            this.Controls.Add(this.labelFSTrimming);
            this.Controls.Add(this.comboFSTrimming);
            this.Controls.Add(this.labelFSFunction);
            this.Controls.Add(this.comboFSFunction);
            this.Controls.Add(this.comboBoxFI);
            this.Controls.Add(this.labelSmoothing);
            this.Controls.Add(this.numericUpDownShots);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comboSmoothing);
            this.Controls.Add(this.comboFocusBracket);
            this.Controls.Add(this.FILabel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.NOSLabel);
            this.Controls.Add(this.FBLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FocusBracketSettingDlg";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShots)).EndInit();
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FocusBracketSettingDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboFocusBracket;
        private System.Windows.Forms.Label NOSLabel;
        private System.Windows.Forms.Label FBLabel;
        private System.Windows.Forms.ComboBox comboSmoothing;
        private System.Windows.Forms.Label FILabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numericUpDownShots;
        private System.Windows.Forms.Label labelSmoothing;
        private System.Windows.Forms.ComboBox comboBoxFI;
        private System.Windows.Forms.Label labelFSFunction;
        private System.Windows.Forms.ComboBox comboFSFunction;
        private System.Windows.Forms.Label labelFSTrimming;
        private System.Windows.Forms.ComboBox comboFSTrimming;
        private System.Windows.Forms.Label labelStoroboWaitTime;
        private System.Windows.Forms.ComboBox comboStoroboWaitTime;
    }
}
