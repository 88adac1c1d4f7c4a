/*
 * Shows an on/off checkbox for the live-view diagonal lines, with a setup button and a reset
 * button that are enabled only while the box is checked. Toggling the box stores the choice in
 * AppSettings.Default and saves it. The setup button opens LVDiagonalCustomDlg as a modal dialog
 * placed against the right edge of the owning form. The reset button writes default positions for
 * all eight line end points.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public class LvDiagonalLinesCtrlPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox diagonalLinesOn;
        private System.Windows.Forms.Panel panel1;
        private CustomControl.BitmapButton btnDiagonalSetup;
        private CustomControl.BitmapButton btnReset;

        /// <summary>
        /// Assigning Checked fires CheckedChanged only when the stored value differs from the
        /// default false, so updatePanel is called directly to set the buttons in either case.
        /// </summary>
        public LvDiagonalLinesCtrlPanel()
        {
            InitializeComponent();
            diagonalLinesOn.Checked = AppSettings.Default.LvDiagonalLinesDisp;
            updatePanel();
        }

        private void updatePanel()
        {
            bool enable = diagonalLinesOn.Checked;
            btnDiagonalSetup.Enabled = enable;
            btnReset.Enabled = enable;
        }

        private void diagonalLinesOn_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalLinesDisp = diagonalLinesOn.Checked;
            AppSettings.Default.Save();
            // The analytics flag is raised only when the lines are turned on, never when they are
            // turned off.
            if (diagonalLinesOn.Checked) {
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvGuideAngleDisp);
            }
            updatePanel();
        }

        private void btnDiagonalSetup_Click(object sender, EventArgs e)
        {
            using (LVDiagonalCustomDlg dlg = new LVDiagonalCustomDlg()) {
                Rectangle allWindow = FindForm().RectangleToScreen(FindForm().ClientRectangle);
                // Right edge lines up with the form's client area and top with this panel, in
                // screen coordinates; e.g. client bottom 800, panel top 700 and dialog height 200
                // give a bottom of 900, so the next step moves the top to 600.
                dlg.Location = new Point(allWindow.Right - dlg.Width, RectangleToScreen(this.ClientRectangle).Top);
                if (dlg.Bottom > allWindow.Bottom) {
                    dlg.Location = new Point(allWindow.Right - dlg.Width, allWindow.Bottom - dlg.Size.Height);
                }
                dlg.ShowDialog();
            }
        }

        private Rectangle GetRectAllWindow()
        {
            Rectangle rectAllWindow = Rectangle.Empty;
            // Starts from Rectangle.Empty and grows by each screen's bounds, giving the box around
            // every monitor.
            foreach (Screen scr in Screen.AllScreens) {
                rectAllWindow = Rectangle.Union(rectAllWindow, scr.Bounds);
            }
            return rectAllWindow;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            float resetVal = 0.125f;
            AppSettings.Default.LvDiagonalV1T = resetVal;
            AppSettings.Default.LvDiagonalV1B = resetVal;
            // Second lines mirror the first: 1 - 0.125 = 0.875.
            AppSettings.Default.LvDiagonalV2T = 1.0f - resetVal;
            AppSettings.Default.LvDiagonalV2B = 1.0f - resetVal;
            AppSettings.Default.LvDiagonalH1L = resetVal;
            AppSettings.Default.LvDiagonalH1R = resetVal;
            AppSettings.Default.LvDiagonalH2L = 1.0f - resetVal;
            AppSettings.Default.LvDiagonalH2R = 1.0f - resetVal;
        }

        private void diagonalLinesOn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) {
                // Changing Checked runs diagonalLinesOn_CheckedChanged, so Return also saves the
                // setting and updates the buttons.
                diagonalLinesOn.Checked = !diagonalLinesOn.Checked;
            }
        }

        #region Comoponents Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvDiagonalLinesCtrlPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnReset = new CustomControl.BitmapButton();
            this.btnDiagonalSetup = new CustomControl.BitmapButton();
            this.diagonalLinesOn = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = LiveViewResource.LV_OVERLAY_BACKGROUND1;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnReset);
            this.panel1.Controls.Add(this.btnDiagonalSetup);
            this.panel1.Controls.Add(this.diagonalLinesOn);
            this.panel1.ForeColor = System.Drawing.SystemColors.Control;
            this.panel1.Name = "panel1";
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnReset.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.ForeColor = System.Drawing.Color.Transparent;
            this.btnReset.ImageClicked = LiveViewResource.EU_LV_RESET_C;
            this.btnReset.ImageDisabled = LiveViewResource.EU_LV_RESET_D;
            this.btnReset.ImageFocused = LiveViewResource.EU_LV_RESET_FD;
            this.btnReset.ImageMask = null;
            this.btnReset.ImageMouseOver = LiveViewResource.EU_LV_RESET_R;
            this.btnReset.ImageNormal = LiveViewResource.EU_LV_RESET_N;
            this.btnReset.Name = "btnReset";
            this.btnReset.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnReset.TransparentColor = System.Drawing.Color.Empty;
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnDiagonalSetup
            // 
            this.btnDiagonalSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnDiagonalSetup.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnDiagonalSetup, "btnDiagonalSetup");
            this.btnDiagonalSetup.ForeColor = System.Drawing.Color.Transparent;
            this.btnDiagonalSetup.ImageClicked = LiveViewResource.EU_LV_SETUP_C;
            this.btnDiagonalSetup.ImageDisabled = LiveViewResource.EU_LV_SETUP_D;
            this.btnDiagonalSetup.ImageFocused = LiveViewResource.EU_LV_SETUP_FD;
            this.btnDiagonalSetup.ImageMask = null;
            this.btnDiagonalSetup.ImageMouseOver = LiveViewResource.EU_LV_SETUP_R;
            this.btnDiagonalSetup.ImageNormal = LiveViewResource.EU_LV_SETUP_N;
            this.btnDiagonalSetup.Name = "btnDiagonalSetup";
            this.btnDiagonalSetup.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDiagonalSetup.TransparentColor = System.Drawing.Color.Empty;
            this.btnDiagonalSetup.UseVisualStyleBackColor = false;
            this.btnDiagonalSetup.Click += new System.EventHandler(this.btnDiagonalSetup_Click);
            // 
            // diagonalLinesOn
            // 
            resources.ApplyResources(this.diagonalLinesOn, "diagonalLinesOn");
            this.diagonalLinesOn.BackColor = System.Drawing.Color.Transparent;
            this.diagonalLinesOn.ForeColor = System.Drawing.SystemColors.Control;
            this.diagonalLinesOn.Name = "diagonalLinesOn";
            this.diagonalLinesOn.UseVisualStyleBackColor = false;
            this.diagonalLinesOn.CheckedChanged += new System.EventHandler(this.diagonalLinesOn_CheckedChanged);
            this.diagonalLinesOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.diagonalLinesOn_KeyDown);
            // 
            // LvDiagonalLinesCtrlPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Name = "LvDiagonalLinesCtrlPanel";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
