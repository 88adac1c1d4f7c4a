namespace BellaLin
{
    partial class WorldTimeSettingDlg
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorldTimeSettingDlg));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timezonepanel = new System.Windows.Forms.GroupBox();
            this.summertimeValid = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSyncPC = new System.Windows.Forms.Button();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerShort = new System.Windows.Forms.DateTimePicker();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cameraTZDiffText = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.timezonepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timezonepanel
            // 
            this.timezonepanel.AccessibleDescription = null;
            this.timezonepanel.AccessibleName = null;
            resources.ApplyResources(this.timezonepanel, "timezonepanel");
            this.timezonepanel.BackgroundImage = null;
            this.timezonepanel.Controls.Add(this.summertimeValid);
            this.timezonepanel.Controls.Add(this.comboBox1);
            this.timezonepanel.Font = null;
            this.timezonepanel.Name = "timezonepanel";
            this.timezonepanel.TabStop = false;
            // 
            // summertimeValid
            // 
            this.summertimeValid.AccessibleDescription = null;
            this.summertimeValid.AccessibleName = null;
            resources.ApplyResources(this.summertimeValid, "summertimeValid");
            this.summertimeValid.BackgroundImage = null;
            this.summertimeValid.Font = null;
            this.summertimeValid.Name = "summertimeValid";
            this.summertimeValid.UseVisualStyleBackColor = true;
            this.summertimeValid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.summertimeValid_MouseDown);
            this.summertimeValid.CheckedChanged += new System.EventHandler(this.summertimeValid_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.AccessibleDescription = null;
            this.comboBox1.AccessibleName = null;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.BackgroundImage = null;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = null;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSyncPC
            // 
            this.btnSyncPC.AccessibleDescription = null;
            this.btnSyncPC.AccessibleName = null;
            resources.ApplyResources(this.btnSyncPC, "btnSyncPC");
            this.btnSyncPC.BackgroundImage = null;
            this.btnSyncPC.Font = null;
            this.btnSyncPC.Name = "btnSyncPC";
            this.btnSyncPC.UseVisualStyleBackColor = true;
            this.btnSyncPC.Click += new System.EventHandler(this.btnSyncPC_Click);
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.AccessibleDescription = null;
            this.dateTimePickerTime.AccessibleName = null;
            resources.ApplyResources(this.dateTimePickerTime, "dateTimePickerTime");
            this.dateTimePickerTime.BackgroundImage = null;
            this.dateTimePickerTime.CalendarFont = null;
            this.dateTimePickerTime.CustomFormat = null;
            this.dateTimePickerTime.Font = null;
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTime.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerTime.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.ValueChanged += new System.EventHandler(this.dateTimePickerTime_ValueChanged);
            this.dateTimePickerTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dateTimePicker_KeyPress);
            // 
            // dateTimePickerShort
            // 
            this.dateTimePickerShort.AccessibleDescription = null;
            this.dateTimePickerShort.AccessibleName = null;
            resources.ApplyResources(this.dateTimePickerShort, "dateTimePickerShort");
            this.dateTimePickerShort.BackgroundImage = null;
            this.dateTimePickerShort.CalendarFont = null;
            this.dateTimePickerShort.CustomFormat = null;
            this.dateTimePickerShort.Font = null;
            this.dateTimePickerShort.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerShort.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerShort.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerShort.Name = "dateTimePickerShort";
            this.dateTimePickerShort.ShowUpDown = true;
            this.dateTimePickerShort.ValueChanged += new System.EventHandler(this.dateTimePickerTimeShort_ValueChanged);
            this.dateTimePickerShort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dateTimePicker_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cameraTZDiffText
            // 
            this.cameraTZDiffText.AccessibleDescription = null;
            this.cameraTZDiffText.AccessibleName = null;
            resources.ApplyResources(this.cameraTZDiffText, "cameraTZDiffText");
            this.cameraTZDiffText.Font = null;
            this.cameraTZDiffText.Name = "cameraTZDiffText";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // WorldTimeSettingDlg
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cameraTZDiffText);
            this.Controls.Add(this.timezonepanel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSyncPC);
            this.Controls.Add(this.dateTimePickerTime);
            this.Controls.Add(this.dateTimePickerShort);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorldTimeSettingDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.WorldTimeSettingDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorldTimeSettingDlg_FormClosing);
            this.timezonepanel.ResumeLayout(false);
            this.timezonepanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox timezonepanel;
        private System.Windows.Forms.CheckBox summertimeValid;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSyncPC;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerShort;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label cameraTZDiffText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
