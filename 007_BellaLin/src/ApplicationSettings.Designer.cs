namespace BellaLin {
	partial class ApplicationSettings {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationSettings));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkAutoLaunchQuickPreview = new System.Windows.Forms.CheckBox();
			this.radioLaunchActionDownload = new System.Windows.Forms.RadioButton();
			this.radioLaunchActionCapture = new System.Windows.Forms.RadioButton();
			this.radioLaunchActionSelectDownload = new System.Windows.Forms.RadioButton();
			this.radioLaunchActionMain = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.labelDelimiterFolder = new System.Windows.Forms.Label();
			this.labelShootDateFolder = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.btnFolderCustomize = new System.Windows.Forms.Button();
			this.comboFolderDateFormat = new System.Windows.Forms.ComboBox();
			this.comboFolderSeparator = new System.Windows.Forms.ComboBox();
			this.comboFolderDateOrder = new System.Windows.Forms.ComboBox();
			this.comboFolderCustomize = new System.Windows.Forms.ComboBox();
			this.btnSaveFolder = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.textSaveFolder = new System.Windows.Forms.TextBox();
			this.checkSubFolderDownload = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.labelDelimiterFile = new System.Windows.Forms.Label();
			this.labelShootDateFile = new System.Windows.Forms.Label();
			this.comboFileDateFormat = new System.Windows.Forms.ComboBox();
			this.comboFileSeparator = new System.Windows.Forms.ComboBox();
			this.comboFileDateOrder = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.textFileNamePrefix = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.btnFileNameCustomize = new System.Windows.Forms.Button();
			this.comboFileCustomize = new System.Windows.Forms.ComboBox();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.checkBoxLV_TFT_ON = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.labelSyncCamera = new System.Windows.Forms.Label();
			this.checkSyncLVEnd = new System.Windows.Forms.CheckBox();
			this.checkSyncLVStart = new System.Windows.Forms.CheckBox();
			this.checkBoxMouseWheelInhibit = new System.Windows.Forms.CheckBox();
			this.checkBoxRotate = new System.Windows.Forms.CheckBox();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.btnOpenLinkedApp = new System.Windows.Forms.Button();
			this.comboLinkedApplication = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.radioWarning = new System.Windows.Forms.RadioButton();
			this.radioSyncPC = new System.Windows.Forms.RadioButton();
			this.radioNone = new System.Windows.Forms.RadioButton();
			this.label18 = new System.Windows.Forms.Label();
			this.textMinute = new System.Windows.Forms.TextBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnVersion = new System.Windows.Forms.Button();
			this.comboFolderCustomizeToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.comboFileCustomizeToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.checkDevHDRAlwaysOn = new System.Windows.Forms.CheckBox();
			this.folderDisplayPanel = new FolderDisplayPanel();
			this.textFileNameNumber = new CustomControl.NumericTextBox();
			this.textFileNameFigure = new CustomControl.NumericTextBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage7);
			this.tabControl1.Controls.Add(this.tabPage4);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewFocus_KeyDown);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.checkDevHDRAlwaysOn);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.checkAutoLaunchQuickPreview);
			this.tabPage1.Controls.Add(this.radioLaunchActionDownload);
			this.tabPage1.Controls.Add(this.radioLaunchActionCapture);
			this.tabPage1.Controls.Add(this.radioLaunchActionSelectDownload);
			this.tabPage1.Controls.Add(this.radioLaunchActionMain);
			this.tabPage1.Controls.Add(this.label1);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// checkAutoLaunchQuickPreview
			// 
			resources.ApplyResources(this.checkAutoLaunchQuickPreview, "checkAutoLaunchQuickPreview");
			this.checkAutoLaunchQuickPreview.Checked = true;
			this.checkAutoLaunchQuickPreview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkAutoLaunchQuickPreview.Name = "checkAutoLaunchQuickPreview";
			this.checkAutoLaunchQuickPreview.UseVisualStyleBackColor = true;
			// 
			// radioLaunchActionDownload
			// 
			resources.ApplyResources(this.radioLaunchActionDownload, "radioLaunchActionDownload");
			this.radioLaunchActionDownload.Name = "radioLaunchActionDownload";
			this.radioLaunchActionDownload.TabStop = true;
			this.radioLaunchActionDownload.UseVisualStyleBackColor = true;
			// 
			// radioLaunchActionCapture
			// 
			resources.ApplyResources(this.radioLaunchActionCapture, "radioLaunchActionCapture");
			this.radioLaunchActionCapture.Name = "radioLaunchActionCapture";
			this.radioLaunchActionCapture.TabStop = true;
			this.radioLaunchActionCapture.UseVisualStyleBackColor = true;
			// 
			// radioLaunchActionSelectDownload
			// 
			resources.ApplyResources(this.radioLaunchActionSelectDownload, "radioLaunchActionSelectDownload");
			this.radioLaunchActionSelectDownload.Name = "radioLaunchActionSelectDownload";
			this.radioLaunchActionSelectDownload.TabStop = true;
			this.radioLaunchActionSelectDownload.UseVisualStyleBackColor = true;
			// 
			// radioLaunchActionMain
			// 
			resources.ApplyResources(this.radioLaunchActionMain, "radioLaunchActionMain");
			this.radioLaunchActionMain.Checked = true;
			this.radioLaunchActionMain.Name = "radioLaunchActionMain";
			this.radioLaunchActionMain.TabStop = true;
			this.radioLaunchActionMain.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.labelDelimiterFolder);
			this.tabPage2.Controls.Add(this.labelShootDateFolder);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.btnFolderCustomize);
			this.tabPage2.Controls.Add(this.comboFolderDateFormat);
			this.tabPage2.Controls.Add(this.comboFolderSeparator);
			this.tabPage2.Controls.Add(this.comboFolderDateOrder);
			this.tabPage2.Controls.Add(this.comboFolderCustomize);
			this.tabPage2.Controls.Add(this.btnSaveFolder);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.textSaveFolder);
			this.tabPage2.Controls.Add(this.checkSubFolderDownload);
			this.tabPage2.Controls.Add(this.folderDisplayPanel);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// labelDelimiterFolder
			// 
			resources.ApplyResources(this.labelDelimiterFolder, "labelDelimiterFolder");
			this.labelDelimiterFolder.Name = "labelDelimiterFolder";
			// 
			// labelShootDateFolder
			// 
			resources.ApplyResources(this.labelShootDateFolder, "labelShootDateFolder");
			this.labelShootDateFolder.Name = "labelShootDateFolder";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// btnFolderCustomize
			// 
			resources.ApplyResources(this.btnFolderCustomize, "btnFolderCustomize");
			this.btnFolderCustomize.Name = "btnFolderCustomize";
			this.btnFolderCustomize.UseVisualStyleBackColor = true;
			this.btnFolderCustomize.Click += new System.EventHandler(this.btnFolderCustomize_Click);
			// 
			// comboFolderDateFormat
			// 
			this.comboFolderDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFolderDateFormat.FormattingEnabled = true;
			resources.ApplyResources(this.comboFolderDateFormat, "comboFolderDateFormat");
			this.comboFolderDateFormat.Name = "comboFolderDateFormat";
			this.comboFolderDateFormat.SelectedIndexChanged += new System.EventHandler(this.comboFolderCustomize_SelectedIndexChanged);
			// 
			// comboFolderSeparator
			// 
			this.comboFolderSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFolderSeparator.FormattingEnabled = true;
			resources.ApplyResources(this.comboFolderSeparator, "comboFolderSeparator");
			this.comboFolderSeparator.Name = "comboFolderSeparator";
			this.comboFolderSeparator.SelectedIndexChanged += new System.EventHandler(this.comboFolderCustomize_SelectedIndexChanged);
			// 
			// comboFolderDateOrder
			// 
			this.comboFolderDateOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFolderDateOrder.FormattingEnabled = true;
			resources.ApplyResources(this.comboFolderDateOrder, "comboFolderDateOrder");
			this.comboFolderDateOrder.Name = "comboFolderDateOrder";
			this.comboFolderDateOrder.SelectedIndexChanged += new System.EventHandler(this.comboFolderCustomize_SelectedIndexChanged);
			// 
			// comboFolderCustomize
			// 
			this.comboFolderCustomize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFolderCustomize.FormattingEnabled = true;
			resources.ApplyResources(this.comboFolderCustomize, "comboFolderCustomize");
			this.comboFolderCustomize.Name = "comboFolderCustomize";
			this.comboFolderCustomize.SelectedIndexChanged += new System.EventHandler(this.comboFolderCustomize_SelectedIndexChanged);
			// 
			// btnSaveFolder
			// 
			resources.ApplyResources(this.btnSaveFolder, "btnSaveFolder");
			this.btnSaveFolder.Name = "btnSaveFolder";
			this.btnSaveFolder.UseVisualStyleBackColor = true;
			this.btnSaveFolder.Click += new System.EventHandler(this.btnSaveFolder_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// textSaveFolder
			// 
			this.textSaveFolder.AllowDrop = true;
			this.textSaveFolder.BackColor = System.Drawing.SystemColors.HighlightText;
			resources.ApplyResources(this.textSaveFolder, "textSaveFolder");
			this.textSaveFolder.Name = "textSaveFolder";
			this.textSaveFolder.TextChanged += new System.EventHandler(this.textSaveFolder_TextChanged);
			this.textSaveFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.textSaveFolder_DragDrop);
			this.textSaveFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.textSaveFolder_DragEnter);
			this.textSaveFolder.DragOver += new System.Windows.Forms.DragEventHandler(this.textSaveFolder_DragOver);
			this.textSaveFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFolderNamePrefix_KeyPress);
			// 
			// checkSubFolderDownload
			// 
			resources.ApplyResources(this.checkSubFolderDownload, "checkSubFolderDownload");
			this.checkSubFolderDownload.Checked = true;
			this.checkSubFolderDownload.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSubFolderDownload.Name = "checkSubFolderDownload";
			this.checkSubFolderDownload.UseVisualStyleBackColor = true;
			this.checkSubFolderDownload.CheckedChanged += new System.EventHandler(this.checkSubFolder_CheckedChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.labelDelimiterFile);
			this.tabPage3.Controls.Add(this.labelShootDateFile);
			this.tabPage3.Controls.Add(this.comboFileDateFormat);
			this.tabPage3.Controls.Add(this.comboFileSeparator);
			this.tabPage3.Controls.Add(this.comboFileDateOrder);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Controls.Add(this.label14);
			this.tabPage3.Controls.Add(this.label13);
			this.tabPage3.Controls.Add(this.textFileNameNumber);
			this.tabPage3.Controls.Add(this.label12);
			this.tabPage3.Controls.Add(this.textFileNameFigure);
			this.tabPage3.Controls.Add(this.textFileNamePrefix);
			this.tabPage3.Controls.Add(this.label11);
			this.tabPage3.Controls.Add(this.btnFileNameCustomize);
			this.tabPage3.Controls.Add(this.comboFileCustomize);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// labelDelimiterFile
			// 
			resources.ApplyResources(this.labelDelimiterFile, "labelDelimiterFile");
			this.labelDelimiterFile.Name = "labelDelimiterFile";
			// 
			// labelShootDateFile
			// 
			resources.ApplyResources(this.labelShootDateFile, "labelShootDateFile");
			this.labelShootDateFile.Name = "labelShootDateFile";
			// 
			// comboFileDateFormat
			// 
			this.comboFileDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFileDateFormat.FormattingEnabled = true;
			resources.ApplyResources(this.comboFileDateFormat, "comboFileDateFormat");
			this.comboFileDateFormat.Name = "comboFileDateFormat";
			// 
			// comboFileSeparator
			// 
			this.comboFileSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFileSeparator.FormattingEnabled = true;
			resources.ApplyResources(this.comboFileSeparator, "comboFileSeparator");
			this.comboFileSeparator.Name = "comboFileSeparator";
			// 
			// comboFileDateOrder
			// 
			this.comboFileDateOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFileDateOrder.FormattingEnabled = true;
			resources.ApplyResources(this.comboFileDateOrder, "comboFileDateOrder");
			this.comboFileDateOrder.Name = "comboFileDateOrder";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.label9.UseMnemonic = false;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// textFileNamePrefix
			// 
			this.textFileNamePrefix.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textFileNamePrefix, "textFileNamePrefix");
			this.textFileNamePrefix.Name = "textFileNamePrefix";
			this.textFileNamePrefix.TextChanged += new System.EventHandler(this.textFileNamePrefix_TextChanged);
			this.textFileNamePrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFileNamePrefix_KeyPress);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// btnFileNameCustomize
			// 
			resources.ApplyResources(this.btnFileNameCustomize, "btnFileNameCustomize");
			this.btnFileNameCustomize.Name = "btnFileNameCustomize";
			this.btnFileNameCustomize.UseVisualStyleBackColor = true;
			this.btnFileNameCustomize.Click += new System.EventHandler(this.btnFileNameCustomize_Click);
			// 
			// comboFileCustomize
			// 
			this.comboFileCustomize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFileCustomize.FormattingEnabled = true;
			resources.ApplyResources(this.comboFileCustomize, "comboFileCustomize");
			this.comboFileCustomize.Name = "comboFileCustomize";
			this.comboFileCustomize.SelectedIndexChanged += new System.EventHandler(this.comboFileCustomize_SelectedIndexChanged);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.checkBoxLV_TFT_ON);
			this.tabPage5.Controls.Add(this.groupBox7);
			this.tabPage5.Controls.Add(this.groupBox5);
			this.tabPage5.Controls.Add(this.labelSyncCamera);
			this.tabPage5.Controls.Add(this.checkSyncLVEnd);
			this.tabPage5.Controls.Add(this.checkSyncLVStart);
			this.tabPage5.Controls.Add(this.checkBoxMouseWheelInhibit);
			this.tabPage5.Controls.Add(this.checkBoxRotate);
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// checkBoxLV_TFT_ON
			// 
			resources.ApplyResources(this.checkBoxLV_TFT_ON, "checkBoxLV_TFT_ON");
			this.checkBoxLV_TFT_ON.Name = "checkBoxLV_TFT_ON";
			this.checkBoxLV_TFT_ON.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			resources.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			// 
			// groupBox5
			// 
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// labelSyncCamera
			// 
			resources.ApplyResources(this.labelSyncCamera, "labelSyncCamera");
			this.labelSyncCamera.Name = "labelSyncCamera";
			// 
			// checkSyncLVEnd
			// 
			resources.ApplyResources(this.checkSyncLVEnd, "checkSyncLVEnd");
			this.checkSyncLVEnd.Name = "checkSyncLVEnd";
			this.checkSyncLVEnd.UseVisualStyleBackColor = true;
			// 
			// checkSyncLVStart
			// 
			resources.ApplyResources(this.checkSyncLVStart, "checkSyncLVStart");
			this.checkSyncLVStart.Name = "checkSyncLVStart";
			this.checkSyncLVStart.UseVisualStyleBackColor = true;
			// 
			// checkBoxMouseWheelInhibit
			// 
			resources.ApplyResources(this.checkBoxMouseWheelInhibit, "checkBoxMouseWheelInhibit");
			this.checkBoxMouseWheelInhibit.Name = "checkBoxMouseWheelInhibit";
			this.checkBoxMouseWheelInhibit.UseVisualStyleBackColor = true;
			// 
			// checkBoxRotate
			// 
			resources.ApplyResources(this.checkBoxRotate, "checkBoxRotate");
			this.checkBoxRotate.Name = "checkBoxRotate";
			this.checkBoxRotate.UseVisualStyleBackColor = true;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.btnOpenLinkedApp);
			this.tabPage6.Controls.Add(this.comboLinkedApplication);
			this.tabPage6.Controls.Add(this.label15);
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// btnOpenLinkedApp
			// 
			resources.ApplyResources(this.btnOpenLinkedApp, "btnOpenLinkedApp");
			this.btnOpenLinkedApp.Name = "btnOpenLinkedApp";
			this.btnOpenLinkedApp.UseVisualStyleBackColor = true;
			this.btnOpenLinkedApp.Click += new System.EventHandler(this.btnOpenLinkedApp_Click);
			// 
			// comboLinkedApplication
			// 
			this.comboLinkedApplication.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboLinkedApplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLinkedApplication.FormattingEnabled = true;
			this.comboLinkedApplication.Items.AddRange(new object[] {
			resources.GetString("comboLinkedApplication.Items")});
			resources.ApplyResources(this.comboLinkedApplication, "comboLinkedApplication");
			this.comboLinkedApplication.Name = "comboLinkedApplication";
			this.comboLinkedApplication.SelectedIndexChanged += new System.EventHandler(this.comboLinkedApplication_SelectedIndexChanged);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.groupBox8);
			resources.ApplyResources(this.tabPage7, "tabPage7");
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.radioWarning);
			this.groupBox8.Controls.Add(this.radioSyncPC);
			this.groupBox8.Controls.Add(this.radioNone);
			this.groupBox8.Controls.Add(this.label18);
			this.groupBox8.Controls.Add(this.textMinute);
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			// 
			// radioWarning
			// 
			resources.ApplyResources(this.radioWarning, "radioWarning");
			this.radioWarning.Name = "radioWarning";
			this.radioWarning.TabStop = true;
			this.radioWarning.UseVisualStyleBackColor = true;
			this.radioWarning.CheckedChanged += new System.EventHandler(this.radioWarning_CheckedChanged);
			// 
			// radioSyncPC
			// 
			resources.ApplyResources(this.radioSyncPC, "radioSyncPC");
			this.radioSyncPC.Name = "radioSyncPC";
			this.radioSyncPC.TabStop = true;
			this.radioSyncPC.UseVisualStyleBackColor = true;
			// 
			// radioNone
			// 
			resources.ApplyResources(this.radioNone, "radioNone");
			this.radioNone.Checked = true;
			this.radioNone.Name = "radioNone";
			this.radioNone.TabStop = true;
			this.radioNone.UseVisualStyleBackColor = true;
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// textMinute
			// 
			resources.ApplyResources(this.textMinute, "textMinute");
			this.textMinute.Name = "textMinute";
			this.textMinute.TextChanged += new System.EventHandler(this.textMinute_TextChanged);
			this.textMinute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textMinute_KeyPress);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.button1);
			this.tabPage4.Controls.Add(this.label2);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnVersion
			// 
			resources.ApplyResources(this.btnVersion, "btnVersion");
			this.btnVersion.Name = "btnVersion";
			this.btnVersion.UseVisualStyleBackColor = true;
			this.btnVersion.Click += new System.EventHandler(this.btnVersion_Click);
			// 
			// checkDevHDRAlwaysOn
			// 
			resources.ApplyResources(this.checkDevHDRAlwaysOn, "checkDevHDRAlwaysOn");
			this.checkDevHDRAlwaysOn.Checked = true;
			this.checkDevHDRAlwaysOn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkDevHDRAlwaysOn.Name = "checkDevHDRAlwaysOn";
			this.checkDevHDRAlwaysOn.UseVisualStyleBackColor = true;
			// 
			// folderDisplayPanel
			// 
			this.folderDisplayPanel.Collection = ((System.Collections.Generic.IEnumerable<string>)(resources.GetObject("folderDisplayPanel.Collection")));
			this.folderDisplayPanel.FileIcon = ((System.Drawing.Icon)(resources.GetObject("folderDisplayPanel.FileIcon")));
			this.folderDisplayPanel.FolderIcon = ((System.Drawing.Icon)(resources.GetObject("folderDisplayPanel.FolderIcon")));
			resources.ApplyResources(this.folderDisplayPanel, "folderDisplayPanel");
			this.folderDisplayPanel.Name = "folderDisplayPanel";
			this.folderDisplayPanel.TabStop = false;
			// 
			// textFileNameNumber
			// 
			resources.ApplyResources(this.textFileNameNumber, "textFileNameNumber");
			this.textFileNameNumber.Name = "textFileNameNumber";
			this.textFileNameNumber.Pastable = false;
			this.textFileNameNumber.TextChanged += new System.EventHandler(this.textFileNameNumber_TextChanged);
			this.textFileNameNumber.Enter += new System.EventHandler(this.textFileName_Enter);
			this.textFileNameNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFileName_KeyPress);
			this.textFileNameNumber.Leave += new System.EventHandler(this.textFileNameNumber_Leave);
			// 
			// textFileNameFigure
			// 
			resources.ApplyResources(this.textFileNameFigure, "textFileNameFigure");
			this.textFileNameFigure.Name = "textFileNameFigure";
			this.textFileNameFigure.Pastable = false;
			this.textFileNameFigure.Enter += new System.EventHandler(this.textFileName_Enter);
			this.textFileNameFigure.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textFileNameFigure_KeyDown);
			this.textFileNameFigure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFileName_KeyPress);
			this.textFileNameFigure.Leave += new System.EventHandler(this.textFileNameFigure_Leave);
			// 
			// ApplicationSettings
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnVersion);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tabControl1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ApplicationSettings";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ApplicationSettings_FormClosed);
			this.Load += new System.EventHandler(this.ApplicationSettings_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton radioLaunchActionDownload;
		private System.Windows.Forms.RadioButton radioLaunchActionCapture;
		private System.Windows.Forms.RadioButton radioLaunchActionSelectDownload;
		private System.Windows.Forms.RadioButton radioLaunchActionMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textSaveFolder;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnSaveFolder;
		private System.Windows.Forms.Button btnFolderCustomize;
		private System.Windows.Forms.ComboBox comboFolderCustomize;
		private System.Windows.Forms.CheckBox checkSubFolderDownload;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnFileNameCustomize;
		private System.Windows.Forms.ComboBox comboFileCustomize;
		private CustomControl.NumericTextBox textFileNameNumber;
		private System.Windows.Forms.Label label12;
		private CustomControl.NumericTextBox textFileNameFigure;
		private System.Windows.Forms.TextBox textFileNamePrefix;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox checkBoxRotate;
		private System.Windows.Forms.Button btnOpenLinkedApp;
		private System.Windows.Forms.ComboBox comboLinkedApplication;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox1;
		private FolderDisplayPanel folderDisplayPanel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnVersion;
		private System.Windows.Forms.CheckBox checkSyncLVEnd;
		private System.Windows.Forms.CheckBox checkSyncLVStart;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label labelSyncCamera;
		private System.Windows.Forms.CheckBox checkAutoLaunchQuickPreview;
		private System.Windows.Forms.CheckBox checkBoxMouseWheelInhibit;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.RadioButton radioWarning;
		private System.Windows.Forms.RadioButton radioSyncPC;
		private System.Windows.Forms.RadioButton radioNone;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox textMinute;
		private System.Windows.Forms.Label labelDelimiterFolder;
		private System.Windows.Forms.Label labelShootDateFolder;
		private System.Windows.Forms.ComboBox comboFolderDateFormat;
		private System.Windows.Forms.ComboBox comboFolderSeparator;
		private System.Windows.Forms.ComboBox comboFolderDateOrder;
		private System.Windows.Forms.Label labelDelimiterFile;
		private System.Windows.Forms.Label labelShootDateFile;
		private System.Windows.Forms.ComboBox comboFileDateFormat;
		private System.Windows.Forms.ComboBox comboFileSeparator;
		private System.Windows.Forms.ComboBox comboFileDateOrder;
		private System.Windows.Forms.CheckBox checkBoxLV_TFT_ON;
		private System.Windows.Forms.ToolTip comboFolderCustomizeToolTip;
		private System.Windows.Forms.ToolTip comboFileCustomizeToolTip;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkDevHDRAlwaysOn;
	}
}
