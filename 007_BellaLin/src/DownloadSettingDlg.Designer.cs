namespace BellaLin
{
    partial class DownloadSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadSettingDlg));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radioNotDL = new System.Windows.Forms.RadioButton();
            this.radioAllDL = new System.Windows.Forms.RadioButton();
            this.radioPrint = new System.Windows.Forms.RadioButton();
            this.radioProtect = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ratingCheckList = new System.Windows.Forms.CheckedListBox();
            this.radioRating = new System.Windows.Forms.RadioButton();
            this.label_cardSlotOptionTitile = new System.Windows.Forms.Label();
            this.radioCardOnly1 = new System.Windows.Forms.RadioButton();
            this.radioCardOnly2 = new System.Windows.Forms.RadioButton();
            this.radioCardBoth = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel_cardSlotOption = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel_cardSlotOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radioNotDL
            // 
            resources.ApplyResources(this.radioNotDL, "radioNotDL");
            this.radioNotDL.Name = "radioNotDL";
            this.radioNotDL.TabStop = true;
            this.radioNotDL.UseVisualStyleBackColor = true;
            this.radioNotDL.CheckedChanged += new System.EventHandler(this.radioNotDL_CheckedChanged);
            // 
            // radioAllDL
            // 
            resources.ApplyResources(this.radioAllDL, "radioAllDL");
            this.radioAllDL.Name = "radioAllDL";
            this.radioAllDL.TabStop = true;
            this.radioAllDL.UseVisualStyleBackColor = true;
            this.radioAllDL.CheckedChanged += new System.EventHandler(this.radioAllDL_CheckedChanged);
            // 
            // radioPrint
            // 
            resources.ApplyResources(this.radioPrint, "radioPrint");
            this.radioPrint.Name = "radioPrint";
            this.radioPrint.TabStop = true;
            this.radioPrint.UseVisualStyleBackColor = true;
            this.radioPrint.CheckedChanged += new System.EventHandler(this.radioPrint_CheckedChanged);
            // 
            // radioProtect
            // 
            resources.ApplyResources(this.radioProtect, "radioProtect");
            this.radioProtect.Name = "radioProtect";
            this.radioProtect.TabStop = true;
            this.radioProtect.UseVisualStyleBackColor = true;
            this.radioProtect.CheckedChanged += new System.EventHandler(this.radioProtect_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ratingCheckList
            // 
            resources.ApplyResources(this.ratingCheckList, "ratingCheckList");
            this.ratingCheckList.FormattingEnabled = true;
            this.ratingCheckList.Items.AddRange(new object[] {
            resources.GetString("ratingCheckList.Items"),
            resources.GetString("ratingCheckList.Items1"),
            resources.GetString("ratingCheckList.Items2"),
            resources.GetString("ratingCheckList.Items3"),
            resources.GetString("ratingCheckList.Items4")});
            this.ratingCheckList.Name = "ratingCheckList";
            // 
            // radioRating
            // 
            resources.ApplyResources(this.radioRating, "radioRating");
            this.radioRating.Name = "radioRating";
            this.radioRating.TabStop = true;
            this.radioRating.UseVisualStyleBackColor = true;
            // 
            // label_cardSlotOptionTitile
            // 
            resources.ApplyResources(this.label_cardSlotOptionTitile, "label_cardSlotOptionTitile");
            this.label_cardSlotOptionTitile.Name = "label_cardSlotOptionTitile";
            // 
            // radioCardOnly1
            // 
            resources.ApplyResources(this.radioCardOnly1, "radioCardOnly1");
            this.radioCardOnly1.Name = "radioCardOnly1";
            this.radioCardOnly1.TabStop = true;
            this.radioCardOnly1.UseVisualStyleBackColor = true;
            // 
            // radioCardOnly2
            // 
            resources.ApplyResources(this.radioCardOnly2, "radioCardOnly2");
            this.radioCardOnly2.Name = "radioCardOnly2";
            this.radioCardOnly2.TabStop = true;
            this.radioCardOnly2.UseVisualStyleBackColor = true;
            // 
            // radioCardBoth
            // 
            resources.ApplyResources(this.radioCardBoth, "radioCardBoth");
            this.radioCardBoth.Name = "radioCardBoth";
            this.radioCardBoth.TabStop = true;
            this.radioCardBoth.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioNotDL);
            this.panel1.Controls.Add(this.radioAllDL);
            this.panel1.Controls.Add(this.radioPrint);
            this.panel1.Controls.Add(this.radioProtect);
            this.panel1.Controls.Add(this.radioRating);
            this.panel1.Controls.Add(this.ratingCheckList);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel_cardSlotOption
            // 
            this.panel_cardSlotOption.Controls.Add(this.radioCardBoth);
            this.panel_cardSlotOption.Controls.Add(this.radioCardOnly1);
            this.panel_cardSlotOption.Controls.Add(this.radioCardOnly2);
            resources.ApplyResources(this.panel_cardSlotOption, "panel_cardSlotOption");
            this.panel_cardSlotOption.Name = "panel_cardSlotOption";
            // 
            // DownloadSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel_cardSlotOption);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label_cardSlotOptionTitile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadSettingDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownloadSettingDlg_FormClosed);
            this.Load += new System.EventHandler(this.DownloadSettingDlg_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel_cardSlotOption.ResumeLayout(false);
            this.panel_cardSlotOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radioNotDL;
        private System.Windows.Forms.RadioButton radioAllDL;
        private System.Windows.Forms.RadioButton radioPrint;
        private System.Windows.Forms.RadioButton radioProtect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox ratingCheckList;
        private System.Windows.Forms.RadioButton radioRating;
        private System.Windows.Forms.Label label_cardSlotOptionTitile;
        private System.Windows.Forms.RadioButton radioCardOnly1;
        private System.Windows.Forms.RadioButton radioCardOnly2;
        private System.Windows.Forms.RadioButton radioCardBoth;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_cardSlotOption;
    }
}
