using System.Windows.Forms;
namespace BellaLin
{
    partial class LvWbPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvWbPanel));
            this.panelTitle = new System.Windows.Forms.Panel();
            this.antiAliasLabel2 = new CustomControl.AntiAliasLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.bitmapButtonPCWB = new CustomControl.BitmapButton();
            this.btnClick = new CustomControl.BitmapToggleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictKelvin = new System.Windows.Forms.PictureBox();
            this.textKelvin = new BellaLin.LVColorTemp();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboWB = new BellaLin.LVWhiteBalance();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBoxLinkRelease = new CustomControl.AntiAliasCheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelTitle.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictKelvin)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.panelTitle.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_TITLE_TOP;
            this.panelTitle.Controls.Add(this.antiAliasLabel2);
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Name = "panelTitle";
            // 
            // antiAliasLabel2
            // 
            resources.ApplyResources(this.antiAliasLabel2, "antiAliasLabel2");
            this.antiAliasLabel2.BackColor = System.Drawing.Color.Transparent;
            this.antiAliasLabel2.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel2.Name = "antiAliasLabel2";
            this.antiAliasLabel2.UseCompatibleTextRendering = true;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_LG;
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Controls.Add(this.bitmapButtonPCWB);
            this.panel3.Controls.Add(this.btnClick);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // bitmapButtonPCWB
            // 
            this.bitmapButtonPCWB.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButtonPCWB.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.bitmapButtonPCWB, "bitmapButtonPCWB");
            this.bitmapButtonPCWB.ForeColor = System.Drawing.Color.Transparent;
            this.bitmapButtonPCWB.ImageClicked = global::BellaLin.LiveViewResource.EU_LVWB_PC1_C;
            this.bitmapButtonPCWB.ImageDisabled = global::BellaLin.LiveViewResource.EU_LVWB_PC1_D;
            this.bitmapButtonPCWB.ImageFocused = global::BellaLin.LiveViewResource.EU_LVWB_PC1_FO;
            this.bitmapButtonPCWB.ImageMask = null;
            this.bitmapButtonPCWB.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LVWB_PC1_R;
            this.bitmapButtonPCWB.ImageNormal = global::BellaLin.LiveViewResource.EU_LVWB_PC1_N;
            this.bitmapButtonPCWB.Name = "bitmapButtonPCWB";
            this.bitmapButtonPCWB.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.bitmapButtonPCWB.TransparentColor = System.Drawing.Color.Empty;
            this.bitmapButtonPCWB.UseVisualStyleBackColor = true;
            this.bitmapButtonPCWB.Click += new System.EventHandler(this.bitmapButtonPCWB_Click);
            // 
            // btnClick
            // 
            this.btnClick.AutoToggle = true;
            this.btnClick.BackColor = System.Drawing.Color.Transparent;
            this.btnClick.Checked = false;
            this.btnClick.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnClick, "btnClick");
            this.btnClick.ForeColor = System.Drawing.Color.Transparent;
            this.btnClick.ImageClicked = null;
            this.btnClick.ImageDisabled = global::BellaLin.LiveViewResource.EU_CLICK_D;
            this.btnClick.ImageFocused = global::BellaLin.LiveViewResource.EU_CLICK_FO;
            this.btnClick.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_CLICK_C;
            this.btnClick.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_CLICK_FO;
            this.btnClick.ImageMask = null;
            this.btnClick.ImageMouseOver = global::BellaLin.LiveViewResource.EU_CLICK_R;
            this.btnClick.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_CLICK_SC;
            this.btnClick.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_CLICK_R;
            this.btnClick.ImageNormal = global::BellaLin.LiveViewResource.EU_CLICK_N;
            this.btnClick.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_CLICK_SN;
            this.btnClick.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_CLICK_N;
            this.btnClick.Name = "btnClick";
            this.btnClick.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnClick.TransparentColor = System.Drawing.Color.Empty;
            this.btnClick.UseVisualStyleBackColor = true;
            this.btnClick.Click += new System.EventHandler(this.btnClick_Click);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_DG;
            this.panel2.Controls.Add(this.pictKelvin);
            this.panel2.Controls.Add(this.textKelvin);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pictKelvin
            // 
            this.pictKelvin.Image = global::BellaLin.LiveViewResource.EU_KELVIN_ICON;
            resources.ApplyResources(this.pictKelvin, "pictKelvin");
            this.pictKelvin.Name = "pictKelvin";
            this.pictKelvin.TabStop = false;
            // 
            // textKelvin
            // 
            resources.ApplyResources(this.textKelvin, "textKelvin");
            this.textKelvin.Name = "textKelvin";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_LG_TOP;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.comboWB);
            this.panel1.Name = "panel1";
            // 
            // comboWB
            // 
            this.comboWB.DropDownHeight = 400;
            this.comboWB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWB.FormattingEnabled = true;
            resources.ApplyResources(this.comboWB, "comboWB");
            this.comboWB.Name = "comboWB";
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_DG;
            this.panel4.Controls.Add(this.checkBoxLinkRelease);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // checkBoxLinkRelease
            // 
            this.checkBoxLinkRelease.AutoCheck = false;
            resources.ApplyResources(this.checkBoxLinkRelease, "checkBoxLinkRelease");
            this.checkBoxLinkRelease.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxLinkRelease.ForeColor = System.Drawing.Color.Black;
            this.checkBoxLinkRelease.Name = "checkBoxLinkRelease";
            this.checkBoxLinkRelease.TabStop = false;
            this.checkBoxLinkRelease.UseCompatibleTextRendering = true;
            this.checkBoxLinkRelease.UseVisualStyleBackColor = false;
            this.checkBoxLinkRelease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkBoxLinkRelease_MouseDown);
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_LG_TOP;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // antiAliasLabel1
            // 
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LvWbPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.antiAliasLabel1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "LvWbPanel";
            this.Load += new System.EventHandler(this.LvWbPanel_Load);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictKelvin)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        CustomControl.AntiAliasLabel antiAliasLabel1;
        Panel panelTitle;
        CustomControl.AntiAliasLabel antiAliasLabel2;
        Panel panel3;
        CustomControl.BitmapToggleButton btnClick;
        Panel panel2;
        private PictureBox pictKelvin;
        private LVColorTemp textKelvin;
        Panel panel1;
        private LVWhiteBalance comboWB;
        private Panel panel4;
        private CustomControl.BitmapButton bitmapButtonPCWB;
        private CustomControl.AntiAliasCheckBox checkBoxLinkRelease;
        private TextBox textBox1;
        private Panel panel5;
        private Timer timer1;
    }
}
