namespace BellaLin
{
    partial class FlickerlessSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlickerlessSettingDlg));
            this.comboHiFreqFlicker = new System.Windows.Forms.ComboBox();
            this.hiFreqLabel = new System.Windows.Forms.Label();
            this.Flickerlesslabel = new System.Windows.Forms.Label();
            this.comboFlickerless = new System.Windows.Forms.ComboBox();
            this.btnSparseDown = new System.Windows.Forms.Button();
            this.btnSparseUp = new System.Windows.Forms.Button();
            this.btnFineDown = new System.Windows.Forms.Button();
            this.btnFineUp = new System.Windows.Forms.Button();
            this.btnFlickerlessStart = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnHiFreqFlickerlessStart = new System.Windows.Forms.Button();
            this.labelTvEx = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboHiFreqFlicker
            // 
            this.comboHiFreqFlicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHiFreqFlicker.FormattingEnabled = true;
            resources.ApplyResources(this.comboHiFreqFlicker, "comboHiFreqFlicker");
            this.comboHiFreqFlicker.Name = "comboHiFreqFlicker";
            this.comboHiFreqFlicker.SelectedIndexChanged += new System.EventHandler(this.comboHiFreqFlicker_SelectedIndexChanged);
            // 
            // hiFreqLabel
            // 
            resources.ApplyResources(this.hiFreqLabel, "hiFreqLabel");
            this.hiFreqLabel.Name = "hiFreqLabel";
            // 
            // Flickerlesslabel
            // 
            resources.ApplyResources(this.Flickerlesslabel, "Flickerlesslabel");
            this.Flickerlesslabel.Name = "Flickerlesslabel";
            // 
            // comboFlickerless
            // 
            this.comboFlickerless.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFlickerless.FormattingEnabled = true;
            resources.ApplyResources(this.comboFlickerless, "comboFlickerless");
            this.comboFlickerless.Name = "comboFlickerless";
            this.comboFlickerless.SelectedIndexChanged += new System.EventHandler(this.comboFlickerless_SelectedIndexChanged);
            // 
            // btnSparseDown
            // 
            resources.ApplyResources(this.btnSparseDown, "btnSparseDown");
            this.btnSparseDown.Name = "btnSparseDown";
            this.btnSparseDown.UseVisualStyleBackColor = true;
            this.btnSparseDown.Click += new System.EventHandler(this.btnSetTvEx_Click);
            // 
            // btnSparseUp
            // 
            resources.ApplyResources(this.btnSparseUp, "btnSparseUp");
            this.btnSparseUp.Name = "btnSparseUp";
            this.btnSparseUp.UseVisualStyleBackColor = true;
            this.btnSparseUp.Click += new System.EventHandler(this.btnSetTvEx_Click);
            // 
            // btnFineDown
            // 
            resources.ApplyResources(this.btnFineDown, "btnFineDown");
            this.btnFineDown.Name = "btnFineDown";
            this.btnFineDown.UseVisualStyleBackColor = true;
            this.btnFineDown.Click += new System.EventHandler(this.btnSetTvEx_Click);
            // 
            // btnFineUp
            // 
            resources.ApplyResources(this.btnFineUp, "btnFineUp");
            this.btnFineUp.Name = "btnFineUp";
            this.btnFineUp.UseVisualStyleBackColor = true;
            this.btnFineUp.Click += new System.EventHandler(this.btnSetTvEx_Click);
            // 
            // btnFlickerlessStart
            // 
            resources.ApplyResources(this.btnFlickerlessStart, "btnFlickerlessStart");
            this.btnFlickerlessStart.Name = "btnFlickerlessStart";
            this.btnFlickerlessStart.UseVisualStyleBackColor = true;
            this.btnFlickerlessStart.Click += new System.EventHandler(this.btnFlickerlessStart_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnHiFreqFlickerlessStart
            // 
            resources.ApplyResources(this.btnHiFreqFlickerlessStart, "btnHiFreqFlickerlessStart");
            this.btnHiFreqFlickerlessStart.Name = "btnHiFreqFlickerlessStart";
            this.btnHiFreqFlickerlessStart.UseVisualStyleBackColor = true;
            this.btnHiFreqFlickerlessStart.Click += new System.EventHandler(this.btnHiFreqFlickerlessStart_Click);
            // 
            // labelTvEx
            // 
            resources.ApplyResources(this.labelTvEx, "labelTvEx");
            this.labelTvEx.Name = "labelTvEx";
            // 
            // FlickerlessSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelTvEx);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHiFreqFlickerlessStart);
            this.Controls.Add(this.btnFlickerlessStart);
            this.Controls.Add(this.btnFineUp);
            this.Controls.Add(this.btnSparseUp);
            this.Controls.Add(this.btnFineDown);
            this.Controls.Add(this.btnSparseDown);
            this.Controls.Add(this.comboFlickerless);
            this.Controls.Add(this.comboHiFreqFlicker);
            this.Controls.Add(this.Flickerlesslabel);
            this.Controls.Add(this.hiFreqLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlickerlessSettingDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FlickerlessSettingDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox comboHiFreqFlicker;
        private System.Windows.Forms.Label hiFreqLabel;
        private System.Windows.Forms.Label Flickerlesslabel;
        private System.Windows.Forms.ComboBox comboFlickerless;
        private System.Windows.Forms.Button btnSparseDown;
        private System.Windows.Forms.Button btnSparseUp;
        private System.Windows.Forms.Button btnFineDown;
        private System.Windows.Forms.Button btnFineUp;
        private System.Windows.Forms.Button btnFlickerlessStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnHiFreqFlickerlessStart;
        private System.Windows.Forms.Label labelTvEx;
    }
}
