using System;
using System.Drawing;

namespace BellaLin
{
    partial class LVGridCustomDlg
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LVGridCustomDlg));
            this.lvGridCustomCtrlPanel1 = new BellaLin.LvGridCustomCtrlPanel();
            this.btnColor = new CustomControl.BitmapButton();
            this.SuspendLayout();
            // 
            // lvGridCustomCtrlPanel1
            // 
            this.lvGridCustomCtrlPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            resources.ApplyResources(this.lvGridCustomCtrlPanel1, "lvGridCustomCtrlPanel1");
            this.lvGridCustomCtrlPanel1.ForeColor = System.Drawing.SystemColors.Control;
            this.lvGridCustomCtrlPanel1.Name = "lvGridCustomCtrlPanel1";
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.btnColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.ForeColor = System.Drawing.Color.Black;
            this.btnColor.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_C;
            this.btnColor.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_D;
            this.btnColor.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_FO;
            this.btnColor.ImageMask = null;
            this.btnColor.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_R;
            this.btnColor.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_N;
            this.btnColor.Name = "btnColor";
            this.btnColor.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnColor.TransparentColor = System.Drawing.Color.Empty;
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // LVGridCustomDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.lvGridCustomCtrlPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LVGridCustomDlg";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LVGirdCustomDlg_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LVGirdCustomDlg_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion
        private LvGridCustomCtrlPanel lvGridCustomCtrlPanel1;
        private CustomControl.BitmapButton btnColor;
    }
}
