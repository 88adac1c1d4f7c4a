namespace BellaLin
{
    partial class FocusBracketSettingExDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FocusBracketSettingExDlg));
            this.labelFocusShiftFunction = new System.Windows.Forms.Label();
            this.comboFocusShiftFunction = new System.Windows.Forms.ComboBox();
            this.labelUiShootingNumber = new System.Windows.Forms.Label();
            this.numericUpDownUiShootingNumber = new System.Windows.Forms.NumericUpDown();
            this.labelUiStepWidth = new System.Windows.Forms.Label();
            this.comboUiStepWidth = new System.Windows.Forms.ComboBox();
            this.labelExposureSmoothing = new System.Windows.Forms.Label();
            this.comboExposureSmoothing = new System.Windows.Forms.ComboBox();
            this.labelFocusStackingFunction = new System.Windows.Forms.Label();
            this.comboFocusStackingFunction = new System.Windows.Forms.ComboBox();
            this.labelFocusStackingTrimming = new System.Windows.Forms.Label();
            this.comboFocusStackingTrimming = new System.Windows.Forms.ComboBox();
            this.labelStoroboWaitTime = new System.Windows.Forms.Label();
            this.comboStoroboWaitTime = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUiShootingNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFocusShiftFunction
            // 
            resources.ApplyResources(this.labelFocusShiftFunction, "labelFocusShiftFunction");
            this.labelFocusShiftFunction.Name = "labelFocusShiftFunction";
            // 
            // comboFocusShiftFunction
            // 
            resources.ApplyResources(this.comboFocusShiftFunction, "comboFocusShiftFunction");
            this.comboFocusShiftFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFocusShiftFunction.FormattingEnabled = true;
            this.comboFocusShiftFunction.Name = "comboFocusShiftFunction";
            this.comboFocusShiftFunction.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelUiShootingNumber
            // 
            resources.ApplyResources(this.labelUiShootingNumber, "labelUiShootingNumber");
            this.labelUiShootingNumber.Name = "labelUiShootingNumber";
            // 
            // numericUpDownUiShootingNumber
            // 
            resources.ApplyResources(this.numericUpDownUiShootingNumber, "numericUpDownUiShootingNumber");
            this.numericUpDownUiShootingNumber.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDownUiShootingNumber.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownUiShootingNumber.Name = "numericUpDownUiShootingNumber";
            this.numericUpDownUiShootingNumber.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownUiShootingNumber.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownUiShootingNumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseDown);
            this.numericUpDownUiShootingNumber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDown_MouseUp);
            // 
            // labelUiStepWidth
            // 
            resources.ApplyResources(this.labelUiStepWidth, "labelUiStepWidth");
            this.labelUiStepWidth.Name = "labelUiStepWidth";
            // 
            // comboUiStepWidth
            // 
            resources.ApplyResources(this.comboUiStepWidth, "comboUiStepWidth");
            this.comboUiStepWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboUiStepWidth.FormattingEnabled = true;
            this.comboUiStepWidth.Name = "comboUiStepWidth";
            this.comboUiStepWidth.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelExposureSmoothing
            // 
            resources.ApplyResources(this.labelExposureSmoothing, "labelExposureSmoothing");
            this.labelExposureSmoothing.Name = "labelExposureSmoothing";
            // 
            // comboExposureSmoothing
            // 
            resources.ApplyResources(this.comboExposureSmoothing, "comboExposureSmoothing");
            this.comboExposureSmoothing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExposureSmoothing.FormattingEnabled = true;
            this.comboExposureSmoothing.Name = "comboExposureSmoothing";
            this.comboExposureSmoothing.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelFocusStackingFunction
            // 
            resources.ApplyResources(this.labelFocusStackingFunction, "labelFocusStackingFunction");
            this.labelFocusStackingFunction.Name = "labelFocusStackingFunction";
            // 
            // comboFocusStackingFunction
            // 
            resources.ApplyResources(this.comboFocusStackingFunction, "comboFocusStackingFunction");
            this.comboFocusStackingFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFocusStackingFunction.FormattingEnabled = true;
            this.comboFocusStackingFunction.Name = "comboFocusStackingFunction";
            this.comboFocusStackingFunction.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelFocusStackingTrimming
            // 
            resources.ApplyResources(this.labelFocusStackingTrimming, "labelFocusStackingTrimming");
            this.labelFocusStackingTrimming.Name = "labelFocusStackingTrimming";
            // 
            // comboFocusStackingTrimming
            // 
            resources.ApplyResources(this.comboFocusStackingTrimming, "comboFocusStackingTrimming");
            this.comboFocusStackingTrimming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFocusStackingTrimming.FormattingEnabled = true;
            this.comboFocusStackingTrimming.Name = "comboFocusStackingTrimming";
            this.comboFocusStackingTrimming.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelStoroboWaitTime
            // 
            resources.ApplyResources(this.labelStoroboWaitTime, "labelStoroboWaitTime");
            this.labelStoroboWaitTime.Name = "labelStoroboWaitTime";
            // 
            // comboStoroboWaitTime
            // 
            resources.ApplyResources(this.comboStoroboWaitTime, "comboStoroboWaitTime");
            this.comboStoroboWaitTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStoroboWaitTime.FormattingEnabled = true;
            this.comboStoroboWaitTime.Name = "comboStoroboWaitTime";
            this.comboStoroboWaitTime.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // FocusBracketSettingExDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelStoroboWaitTime);
            this.Controls.Add(this.comboStoroboWaitTime);
            this.Controls.Add(this.labelFocusStackingTrimming);
            this.Controls.Add(this.comboFocusStackingTrimming);
            this.Controls.Add(this.labelFocusStackingFunction);
            this.Controls.Add(this.comboFocusStackingFunction);
            this.Controls.Add(this.labelExposureSmoothing);
            this.Controls.Add(this.comboExposureSmoothing);
            this.Controls.Add(this.labelUiStepWidth);
            this.Controls.Add(this.comboUiStepWidth);
            this.Controls.Add(this.labelUiShootingNumber);
            this.Controls.Add(this.numericUpDownUiShootingNumber);
            this.Controls.Add(this.labelFocusShiftFunction);
            this.Controls.Add(this.comboFocusShiftFunction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FocusBracketSettingExDlg";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FocusBracketSettingExDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUiShootingNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelFocusShiftFunction;
        private System.Windows.Forms.ComboBox comboFocusShiftFunction;
        private System.Windows.Forms.Label labelUiShootingNumber;
        private System.Windows.Forms.NumericUpDown numericUpDownUiShootingNumber;
        private System.Windows.Forms.Label labelUiStepWidth;
        private System.Windows.Forms.ComboBox comboUiStepWidth;
        private System.Windows.Forms.Label labelExposureSmoothing;
        private System.Windows.Forms.ComboBox comboExposureSmoothing;
        private System.Windows.Forms.Label labelFocusStackingFunction;
        private System.Windows.Forms.ComboBox comboFocusStackingFunction;
        private System.Windows.Forms.Label labelFocusStackingTrimming;
        private System.Windows.Forms.ComboBox comboFocusStackingTrimming;
        private System.Windows.Forms.Label labelStoroboWaitTime;
        private System.Windows.Forms.ComboBox comboStoroboWaitTime;
    }
}
