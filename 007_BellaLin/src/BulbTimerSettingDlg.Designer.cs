namespace BellaLin
{
    partial class BulbTimerSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulbTimerSettingDlg));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioBulbTimerEnable = new System.Windows.Forms.RadioButton();
            this.radioBulbTimerDisable = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBulbSecond = new CustomControl.NumericTextBox();
            this.textBulbHour = new CustomControl.NumericTextBox();
            this.textBulbMinute = new CustomControl.NumericTextBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioBulbTimerEnable
            // 
            resources.ApplyResources(this.radioBulbTimerEnable, "radioBulbTimerEnable");
            this.radioBulbTimerEnable.Name = "radioBulbTimerEnable";
            this.radioBulbTimerEnable.TabStop = true;
            this.radioBulbTimerEnable.UseVisualStyleBackColor = true;
            this.radioBulbTimerEnable.CheckedChanged += new System.EventHandler(this.radioBulbTimerEnable_CheckedChanged);
            // 
            // radioBulbTimerDisable
            // 
            resources.ApplyResources(this.radioBulbTimerDisable, "radioBulbTimerDisable");
            this.radioBulbTimerDisable.Name = "radioBulbTimerDisable";
            this.radioBulbTimerDisable.UseVisualStyleBackColor = true;
            this.radioBulbTimerDisable.CheckedChanged += new System.EventHandler(this.radioBulbTimerDisable_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBulbSecond
            // 
            resources.ApplyResources(this.textBulbSecond, "textBulbSecond");
            this.textBulbSecond.Name = "textBulbSecond";
            this.textBulbSecond.Pastable = false;
            this.textBulbSecond.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBulbSecond.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBulbHour
            // 
            resources.ApplyResources(this.textBulbHour, "textBulbHour");
            this.textBulbHour.Name = "textBulbHour";
            this.textBulbHour.Pastable = false;
            this.textBulbHour.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBulbHour.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBulbMinute
            // 
            resources.ApplyResources(this.textBulbMinute, "textBulbMinute");
            this.textBulbMinute.Name = "textBulbMinute";
            this.textBulbMinute.Pastable = false;
            this.textBulbMinute.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBulbMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // BulbTimerSettingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.radioBulbTimerDisable);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBulbSecond);
            this.Controls.Add(this.radioBulbTimerEnable);
            this.Controls.Add(this.textBulbHour);
            this.Controls.Add(this.textBulbMinute);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulbTimerSettingDlg";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private CustomControl.NumericTextBox textBulbMinute;
        private CustomControl.NumericTextBox textBulbSecond;
        private CustomControl.NumericTextBox textBulbHour;
        private System.Windows.Forms.RadioButton radioBulbTimerEnable;
        private System.Windows.Forms.RadioButton radioBulbTimerDisable;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
    }
}
