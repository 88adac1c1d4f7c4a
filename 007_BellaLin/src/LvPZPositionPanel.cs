/*
 * Shows the power-zoom position as a white bar growing over a fixed grey track between a wide icon
 * and a tele icon. Callers set the zoom area with setArea and pass the range and current value to
 * updatePosition, which sets the white bar's width.
 */
using CustomControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
    public class LvPZPositionPanel : UserControl {
        private PowerZoomStatus.PZArea area;
        private IContainer components;
        private Panel grayBar;
        private Panel currentBar;
        private PictureBox img_wide;
        private PictureBox img_tele;

        public void setArea(PowerZoomStatus.PZArea area) {
            this.area = area;
        }

        public LvPZPositionPanel() {
            InitializeComponent();
        }

        public void updatePosition(uint max, uint min, uint current) {
            int width;
            // The checks run in order, so current <= min or END_WIDE gives an empty bar even when
            // the area says END_TELE.
            if(current <= min || area == PowerZoomStatus.PZArea.END_WIDE) {
                width = 0;
            }else if(current >= max || area == PowerZoomStatus.PZArea.END_TELE) {
                width = grayBar.Width;
            }else {
                // Here min < current < max, so the unsigned subtractions cannot wrap. With min 0,
                // max 100, current 25 and a 222 px track, the result is 55.5, which Math.Round
                // makes 56.
                width = (int)Math.Round((double)((current - min) * grayBar.Width) / (double)(max - min));
            }

            // The bar is resized and repainted only when its width actually changes.
            if (currentBar.Width != width) {
                currentBar.Width = width;
                this.currentBar.Refresh();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.grayBar = new System.Windows.Forms.Panel();
            this.currentBar = new System.Windows.Forms.Panel();
            this.img_wide = new System.Windows.Forms.PictureBox();
            this.img_tele = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.img_wide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_tele)).BeginInit();
            this.SuspendLayout();
            // 
            // grayBar
            // 
            this.grayBar.BackColor = System.Drawing.Color.DimGray;
            this.grayBar.Location = new System.Drawing.Point(26, 6);
            this.grayBar.Name = "grayBar";
            this.grayBar.Size = new System.Drawing.Size(222, 9);
            this.grayBar.TabIndex = 1;
            // 
            // currentBar
            // 
            this.currentBar.BackColor = System.Drawing.Color.White;
            this.currentBar.Location = new System.Drawing.Point(26, 6);
            this.currentBar.Name = "currentBar";
            this.currentBar.Size = new System.Drawing.Size(50, 9);
            this.currentBar.TabIndex = 2;
            // 
            // img_wide
            // 
            this.img_wide.Dock = System.Windows.Forms.DockStyle.Left;
            this.img_wide.Image = LiveViewResource.EU_PZA_IMG_WIDE_N;
            this.img_wide.Location = new System.Drawing.Point(0, 0);
            this.img_wide.Name = "img_wide";
            this.img_wide.Size = new System.Drawing.Size(20, 20);
            this.img_wide.TabIndex = 6;
            this.img_wide.TabStop = false;
            // 
            // img_tele
            // 
            this.img_tele.Dock = System.Windows.Forms.DockStyle.Right;
            this.img_tele.Image = LiveViewResource.EU_PZA_IMG_TELE_N;
            this.img_tele.Location = new System.Drawing.Point(259, 0);
            this.img_tele.Name = "img_tele";
            this.img_tele.Size = new System.Drawing.Size(20, 20);
            this.img_tele.TabIndex = 7;
            this.img_tele.TabStop = false;
            // 
            // LvPZPositionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.img_tele);
            this.Controls.Add(this.img_wide);
            this.Controls.Add(this.currentBar);
            this.Controls.Add(this.grayBar);
            this.Name = "LvPZPositionPanel";
            this.Size = new System.Drawing.Size(279, 20);
            ((System.ComponentModel.ISupportInitialize)(this.img_wide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_tele)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
