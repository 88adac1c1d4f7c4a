using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	partial class LvGuideLineCtrlPanel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BellaLin.LvGuideLineCtrlPanel));
			this.guideLineColorDialog = new System.Windows.Forms.ColorDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.disp_rate = new System.Windows.Forms.Label();
			this.btnSetting = new CustomControl.BitmapButton();
			this.v2Label = new System.Windows.Forms.Label();
			this.v1Label = new System.Windows.Forms.Label();
			this.h2Label = new System.Windows.Forms.Label();
			this.h1Label = new System.Windows.Forms.Label();
			this.numericUpDown_h2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_h1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_v2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_v1 = new System.Windows.Forms.NumericUpDown();
			this.horizontalLabel = new System.Windows.Forms.Label();
			this.verticalLabel = new System.Windows.Forms.Label();
			this.guideLineOn = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_h2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_h1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_v2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_v1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = LiveViewResource.LV_OVERLAY_BACKGROUND1;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.disp_rate);
			this.panel1.Controls.Add(this.btnSetting);
			this.panel1.Controls.Add(this.v2Label);
			this.panel1.Controls.Add(this.v1Label);
			this.panel1.Controls.Add(this.h2Label);
			this.panel1.Controls.Add(this.h1Label);
			this.panel1.Controls.Add(this.numericUpDown_h2);
			this.panel1.Controls.Add(this.numericUpDown_h1);
			this.panel1.Controls.Add(this.numericUpDown_v2);
			this.panel1.Controls.Add(this.numericUpDown_v1);
			this.panel1.Controls.Add(this.horizontalLabel);
			this.panel1.Controls.Add(this.verticalLabel);
			this.panel1.Controls.Add(this.guideLineOn);
			this.panel1.ForeColor = System.Drawing.SystemColors.Control;
			this.panel1.Name = "panel1";
			// 
			// disp_rate
			// 
			this.disp_rate.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.disp_rate, "disp_rate");
			this.disp_rate.Name = "disp_rate";
			// 
			// btnSetting
			// 
			this.btnSetting.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.btnSetting.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.btnSetting, "btnSetting");
			this.btnSetting.ForeColor = System.Drawing.Color.Black;
			this.btnSetting.ImageClicked = LiveViewResource.EU_LV_SETUP_C;
			this.btnSetting.ImageDisabled = LiveViewResource.EU_LV_SETUP_D;
			this.btnSetting.ImageFocused = LiveViewResource.EU_LV_SETUP_FD;
			this.btnSetting.ImageMask = null;
			this.btnSetting.ImageMouseOver = LiveViewResource.EU_LV_SETUP_R;
			this.btnSetting.ImageNormal = LiveViewResource.EU_LV_SETUP_N;
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.btnSetting.TransparentColor = System.Drawing.Color.Empty;
			this.btnSetting.UseVisualStyleBackColor = false;
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// v2Label
			// 
			this.v2Label.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.v2Label, "v2Label");
			this.v2Label.Name = "v2Label";
			// 
			// v1Label
			// 
			this.v1Label.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.v1Label, "v1Label");
			this.v1Label.Name = "v1Label";
			// 
			// h2Label
			// 
			this.h2Label.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.h2Label, "h2Label");
			this.h2Label.Name = "h2Label";
			// 
			// h1Label
			// 
			this.h1Label.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.h1Label, "h1Label");
			this.h1Label.Name = "h1Label";
			// 
			// numericUpDown_h2
			// 
			this.numericUpDown_h2.DecimalPlaces = 1;
			this.numericUpDown_h2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDown_h2, "numericUpDown_h2");
			this.numericUpDown_h2.Name = "numericUpDown_h2";
			this.numericUpDown_h2.ValueChanged += new System.EventHandler(this.numericLineInfo_ValueChanged);
			this.numericUpDown_h2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpdown_KeyPress);
			this.numericUpDown_h2.Leave += new System.EventHandler(this.numericUpDown_Leave);
			// 
			// numericUpDown_h1
			// 
			this.numericUpDown_h1.DecimalPlaces = 1;
			this.numericUpDown_h1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDown_h1, "numericUpDown_h1");
			this.numericUpDown_h1.Name = "numericUpDown_h1";
			this.numericUpDown_h1.ValueChanged += new System.EventHandler(this.numericLineInfo_ValueChanged);
			this.numericUpDown_h1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpdown_KeyPress);
			this.numericUpDown_h1.Leave += new System.EventHandler(this.numericUpDown_Leave);
			// 
			// numericUpDown_v2
			// 
			this.numericUpDown_v2.DecimalPlaces = 1;
			this.numericUpDown_v2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDown_v2, "numericUpDown_v2");
			this.numericUpDown_v2.Name = "numericUpDown_v2";
			this.numericUpDown_v2.ValueChanged += new System.EventHandler(this.numericLineInfo_ValueChanged);
			this.numericUpDown_v2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpdown_KeyPress);
			this.numericUpDown_v2.Leave += new System.EventHandler(this.numericUpDown_Leave);
			// 
			// numericUpDown_v1
			// 
			this.numericUpDown_v1.DecimalPlaces = 1;
			this.numericUpDown_v1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			resources.ApplyResources(this.numericUpDown_v1, "numericUpDown_v1");
			this.numericUpDown_v1.Name = "numericUpDown_v1";
			this.numericUpDown_v1.ValueChanged += new System.EventHandler(this.numericLineInfo_ValueChanged);
			this.numericUpDown_v1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpdown_KeyPress);
			this.numericUpDown_v1.Leave += new System.EventHandler(this.numericUpDown_Leave);
			// 
			// horizontalLabel
			// 
			this.horizontalLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.horizontalLabel, "horizontalLabel");
			this.horizontalLabel.Name = "horizontalLabel";
			// 
			// verticalLabel
			// 
			this.verticalLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.verticalLabel, "verticalLabel");
			this.verticalLabel.Name = "verticalLabel";
			// 
			// guideLineOn
			// 
			resources.ApplyResources(this.guideLineOn, "guideLineOn");
			this.guideLineOn.BackColor = System.Drawing.Color.Transparent;
			this.guideLineOn.Name = "guideLineOn";
			this.guideLineOn.UseVisualStyleBackColor = false;
			this.guideLineOn.CheckedChanged += new System.EventHandler(this.guideLineOn_CheckedChanged);
			this.guideLineOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.guideLineOn_KeyDown);
			// 
			// LvGuideLineCtrlPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
			this.Controls.Add(this.panel1);
			this.Name = "LvGuideLineCtrlPanel";
			resources.ApplyResources(this, "$this");
			this.EnabledChanged += new System.EventHandler(this.LvGuideLineCtrlPanel_EnabledChanged);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_h2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_h1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_v2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_v1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Panel panel1;
		private NumericUpDown numericUpDown_h2;
		private NumericUpDown numericUpDown_h1;
		private NumericUpDown numericUpDown_v2;
		private NumericUpDown numericUpDown_v1;
		private System.Windows.Forms.Label horizontalLabel;
		private System.Windows.Forms.Label verticalLabel;
		private System.Windows.Forms.CheckBox guideLineOn;
		private Label v2Label;
		private Label v1Label;
		private Label h2Label;
		private Label h1Label;
		private ColorDialog guideLineColorDialog;
		private CustomControl.BitmapButton btnSetting;
		private Label disp_rate;
	}
}
