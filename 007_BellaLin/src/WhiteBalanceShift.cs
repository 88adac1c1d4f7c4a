/*
 * Shows and edits a camera's white-balance shift on a two-axis grid, with the AB value along the
 * horizontal axis and GM along the vertical. Camera property changes reach updateValue, which
 * stores the pair in AB and GM, rewrites the two labels and repaints the grid. Mouse clicks and
 * arrow keys are snapped to whole grid steps and sent back as a "setproperty" request through the
 * camera controller. setCameraController has to run before any click or key is handled, because it
 * stores the controller, hooks the property event and starts the control dimmed. BackToMenu is
 * raised by the return button and by some shooting-mode and record-state changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class WhiteBalanceShift : UserControl
    {
        #region variable declaration section
        // EDSDK library base API
        CameraController cameraController;
        /// <summary>
        /// Current shift, kept within -9..9 by the key and mouse paths; a negative AB is labelled B
        /// and a positive one A.
        /// </summary>
        private sbyte AB;
        private sbyte GM;
        /// <summary> coordinate of center of 'AB/GM shift' control. </summary>
        private readonly Point center = new Point(49, 40);
        /// <summary>
        /// Pixels per grid step: 5 horizontally for AB, 4 vertically for GM.
        /// </summary>
        private readonly Size scale = new Size(5, 4);        
        #endregion

        #region constructor section
        public WhiteBalanceShift()
        {
            InitializeComponent();
        }
        #endregion

        #region property section
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            // Starts dimmed with the labels hidden until Enabled is set to true.
            Enabled = false; // it makes this dimmed and change its image

        }

        /// <summary>
        /// Hides the base property, so only assignments made through this type swap the grid image
        /// and label visibility; a plain Control reference reaches base.Enabled alone.
        /// </summary>
        public new bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                // false 이경우 dimmed image로 바꾸기
                if (value)
                {
                    wbShiftBox.Image = CameraSettingResource.EU_WB_SHIFT_N;

                }
                else
                {
                    wbShiftBox.Image = CameraSettingResource.EU_WB_SHIFT_D;
                }

                // 'AB' & 'GM' label set
                labelAB.Visible = value;
                labelGM.Visible = value;
                // update the view
                Invalidate();
            }
        }

        void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_WhiteBalanceShift)
            {
                // Events can arrive off the UI thread; the handler queues itself on the UI thread
                // and returns, so the body runs once, on that thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                
                // Data is read as an Int32 array with AB at index 0 and GM at index 1, the same
                // order the setters send.
                Int32[] data = (Int32[])e.Data;

                AB = (sbyte)data[0];
                GM = (sbyte)data[1];

                // For example AB = -3 gives "B3", GM = 2 gives "G2", and zero gives "0".
                String strAB = "0";
                if (AB < 0) strAB = $"B{-AB}";
                else if(AB > 0) strAB = $"A{AB}";

                String strGM = "0";
                if (GM < 0) strGM = $"M{-GM}";
                else if(GM > 0) strGM = $"G{GM}";

                labelAB.Text = strAB;                
                labelGM.Text = strGM;
                this.wbShiftBox.Invalidate();
            }
            // back to menu if the shooting mode changed.
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                // Leaves only while shown, and only for image mode or the movie AE mode.
                if (this.Visible)
                {
                    if (cameraController.CameraModel.ImageMode ||
                        cameraController.CameraModel.AEMode == EDSDKLib.EDSDK.AEMode_Movie)
                    {
                        BackToMenu?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Record)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Leaves when Record equals 4, a handler is attached and the control is enabled.
                if (cameraController.CameraModel.Record == 4u && BackToMenu != null && Enabled)
                {
                    BackToMenu.Invoke(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region methods section
        void WBShift_MouseDown(object sender, MouseEventArgs e)
        {
            if (cameraController != null)
            {
                // Clicking at (59, 36) gives AB 2 and GM 1, which are sent at once without
                // updating AB and GM locally.
                Int32[] data = { ToABPoint(e.X), ToGMPoint(e.Y) };
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteWBShift);
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_WhiteBalanceShift, 0,
                            8, data));
            }
        }
        void WBShift_MouseEnter(object sender, EventArgs e)
        {
            // The system cursor is hidden over the grid because the paint handler draws its own
            // crosshair; MouseLeave shows it again.
            Cursor.Hide();
        }
        void WBShift_MouseMove(object sender, MouseEventArgs e)
        {
            // Repaints on every move so the crosshair follows the mouse.
            wbShiftBox.Invalidate();
        }
        void WBShift_MouseLeave(object sender, EventArgs e)
        {
            Cursor.Show();
            wbShiftBox.Invalidate();
        }
        void WBShift_Paint(object sender, PaintEventArgs e)
        {
            Rectangle inflateRectangle = wbShiftBox.ClientRectangle;
            // Drawing is clipped to one pixel inside the box edge.
            inflateRectangle.Inflate(-1, -1);
            e.Graphics.SetClip(inflateRectangle);

            // GM is subtracted so positive values plot upward; AB = 2, GM = 1 plots at (59, 36).
            int x = center.X + AB * scale.Width;
            int y = center.Y - GM * scale.Height;

            // The current-value marker is drawn only if it falls inside the box.
            if (wbShiftBox.ClientRectangle.Contains(x, y))
            {
                e.Graphics.FillRectangle(Brushes.White, new Rectangle(new Point(x - 1, y - 1), new Size(2, 2)));
                e.Graphics.DrawRectangle(Pens.Black, new Rectangle(new Point(x - 1, y - 1), new Size(2, 2)));
            }

            Point cp = Control.MousePosition;
            cp = wbShiftBox.PointToClient(cp);
            if (wbShiftBox.ClientRectangle.Contains(cp.X, cp.Y))
            {
                // The crosshair snaps to the nearest grid step instead of following the raw mouse
                // position.
                x = center.X + ToABPoint(cp.X) * scale.Width;
                y = center.Y - ToGMPoint(cp.Y) * scale.Height;

                using (Pen p = new Pen(Color.Gray))
                {
                    p.DashStyle = DashStyle.Dash;
                    e.Graphics.DrawLine(p, new Point(x, 0), new Point(x, wbShiftBox.Bottom));
                    e.Graphics.DrawLine(p, new Point(0, y), new Point(wbShiftBox.Right, y));
                }

                e.Graphics.DrawLine(Pens.Black, new Point(x - 5, y), new Point(x + 5, y));
                e.Graphics.DrawLine(Pens.Black, new Point(x, y - 5), new Point(x, y + 5));

                e.Graphics.FillRectangle(Brushes.White, new Rectangle(new Point(x - 1, y - 1), new Size(2, 2)));
                e.Graphics.DrawRectangle(Pens.Black, new Rectangle(new Point(x - 1, y - 1), new Size(2, 2)));
            }
        }
        int ToABPoint(int x)
        {
            int v = x - center.X;
            // Rounds to the nearest step, half away from zero, using truncating integer division:
            // x = 57 gives (8 + 2) / 5 = 2, and x = 41 gives (-8 - 2) / 5 = -2.
            if (v < 0) v = (v - scale.Width/2) / scale.Width;
            else v = (v + scale.Width/2) / scale.Width;
            if (v < -9) v = -9;
            if (v > 9) v = 9;
            return v;
        }
        int ToGMPoint(int y)
        {
            int v = y - center.Y;
            if (v < 0) v = (v - scale.Height/2) / scale.Height;
            else v = (v + scale.Height/2) / scale.Height;
            if (v < -9) v = -9;
            if (v > 9) v = 9;
            // Negated so screen-up is positive GM: y = 32 gives (-8 - 2) / 4 = -2, returned as 2.
            return -v;
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            int t, u;
            // Up and Down step GM, Right and Left step AB, each clamped to -9..9; other keys fall
            // through to the base handling.
            switch (keyData)
            {
                case Keys.Up:
                    t = GM + 1;
                    if (t > 9) t = 9;
                    u = AB;
                    break;
                case Keys.Down:
                    t = GM - 1;
                    if (t < -9) t = -9;
                    u = AB;
                    break;
                case Keys.Right:
                    t = GM;
                    u = AB + 1;
                    if (u > 9) u = 9;
                    break;
                case Keys.Left:
                    t = GM;
                    u = AB - 1;
                    if (u < -9) u = -9;
                    break;
                default:
                    return base.ProcessDialogKey(keyData);
            }
            // At a limit nothing changes, so no request is sent, yet the key is still reported as
            // handled.
            if (t != GM || u != AB)
            {
                GM = (sbyte)t;
                AB = (sbyte)u;
                // Refresh repaints immediately rather than waiting for the next paint cycle.
                wbShiftBox.Refresh();
                labelAB.Refresh();
                labelGM.Refresh();
                // Sent as {AB, GM}, the order updateValue reads back.
                Int32[] data = { u, t };
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_WhiteBalanceShift, 0, 8, data));
                // Blocks the UI thread for 10 ms after each send.
                Thread.Sleep(10);
            }
            // True marks the arrow key as consumed, so it does not move focus to another control.
            return true;
        }
        #endregion
        #region event revoker
        /// <summary>
        /// Raised by the return button, by a switch to image or movie mode while visible, and by
        /// Record reaching 4.
        /// </summary>
        public event EventHandler BackToMenu;
        #endregion

        private void btnReturn_Click(object sender, EventArgs e)
        {
            BackToMenu?.Invoke(this, EventArgs.Empty);
        }
    }
}
