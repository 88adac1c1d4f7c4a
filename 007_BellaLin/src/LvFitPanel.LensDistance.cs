using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// The handlers the panel's designer wires: recording frame, stereo (VR) buttons, lens
    /// distance indicator, and the mouse on the area around the picture.
    /// </summary>
    public partial class LvFitPanel : UserControl
    {
        private enum EvfAfMode : uint { Quick = 0 }

        /// <summary>TypeOfLiveViewAF of the models whose live AF works on the zoomed view.</summary>
        private static class AFType { public const int ZoomType = 3; }

        /// <summary>LvRotateType while the window follows the camera's level (no turn of its own).</summary>
        private static class AutoRotateType { public const int LvRotate = 0; }

        /// <summary>While a movie records, the red frame around the picture blinks once a second.</summary>
        private void red_frame_flash_timer_Tick(object sender, EventArgs e)
        {
            bool show = recordStatus == 4u && !red_frame_upper.Visible;
            red_frame_upper.Visible = show;
            red_frame_bottom.Visible = show;
            red_frame_left.Visible = show;
            red_frame_right.Visible = show;
        }

        private void btnTransLR_Click(object sender, EventArgs e)
        {
            AppSettings.Default.LvPopeyeLRTrans = btnTransLR.Checked;
            AppSettings.Default.Save();
            pictureBox.Invalidate();
        }

        private void btnTransEq_Click(object sender, EventArgs e)
        {
            AppSettings.Default.LvPopeyeEqTrans = btnTransEq.Checked;
            AppSettings.Default.Save();
            pictureBox.Invalidate();
        }

        /// <summary>Opens the choice of the lens distance display under the button.</summary>
        private void btnLensDistance_Click(object sender, EventArgs e)
        {
            lvLensDistansMenuStrip1.Show(btnLensDistance, new Point(0, btnLensDistance.Height));
        }

        /// <summary>A press beside the picture takes the keys to the panel.</summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            panel1.Focus();
        }

        /// <summary>Releasing the button beside the picture ends a drag that left it.</summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseOperateMode != MouseOperationMode.NoMode)
            {
                mouseOperateMode = MouseOperationMode.NoMode;
                pictureBox.Cursor = Cursors.Default;
                pictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Moves a whole diagonal guide (0, 1 the steep lines, 2, 3 the flat ones) by the mouse
        /// movement since the last call, as a fraction of the picture.
        /// </summary>
        private void diagonalShiftDrag(int line, MouseEventArgs e)
        {
            Rectangle imgRect = getImageRectangle();
            float dx = (float)(e.X - moveStartPoint.X) / imgRect.Width;
            float dy = (float)(e.Y - moveStartPoint.Y) / imgRect.Height;
            switch (line)
            {
                case 0:
                    AppSettings.Default.LvDiagonalV1T += dx;
                    AppSettings.Default.LvDiagonalV1B += dx;
                    break;
                case 1:
                    AppSettings.Default.LvDiagonalV2T += dx;
                    AppSettings.Default.LvDiagonalV2B += dx;
                    break;
                case 2:
                    AppSettings.Default.LvDiagonalH1L += dy;
                    AppSettings.Default.LvDiagonalH1R += dy;
                    break;
                case 3:
                    AppSettings.Default.LvDiagonalH2L += dy;
                    AppSettings.Default.LvDiagonalH2R += dy;
                    break;
            }
            moveStartPoint = e.Location;
        }

        /// <summary>
        /// Draws the lens distance indicator (laid out by InitLensDist): the bar with its scale,
        /// the infinity mark at its end and the indicator.
        /// </summary>
        private void drawLensDistance(EvfImageEventArgs e)
        {
            Bitmap image = new Bitmap(picLensDistance.Width, picLensDistance.Height);
            using (Graphics g = Graphics.FromImage(image))
            using (Pen pen = new Pen(Color.White))
            using (Brush bar = new SolidBrush(Color.Gray))
            using (Brush indicator = new SolidBrush(Color.Orange))
            {
                g.Clear(Color.FromArgb(27, 27, 27));
                g.FillRectangle(bar, m_barPosX, m_barPosY, m_barWidth, m_barHeight);
                for (int i = 0; i <= 4; i++)
                {
                    int x = m_barPosX + m_barWidth * i / 4;
                    g.DrawLine(pen, x, m_scalePosY, x, m_scalePosY + m_scaleHeight);
                }
                int infinityX = m_barPosX + m_barWidth + InfinityStringPosX;
                g.DrawRectangle(pen, infinityX, m_infinityPosY, m_infinityWidth, m_infinityHeight);
                g.FillRectangle(indicator, m_barPosX + IndicatorPosX, m_indicatorPosY, m_indicatorWidth, m_indicatorHeight);
            }
            Image old = picLensDistance.Image;
            picLensDistance.Image = image;
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
