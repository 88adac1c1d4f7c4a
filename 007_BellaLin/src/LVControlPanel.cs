/*
 * Builds the side column of the live view window: a histogram painted from arrays the caller
 * supplies, a zoom navigator, and tab pages of setting panels. Calls from the window are passed to
 * the page that handles them, such as focus keys, white balance checks, overlay values and new
 * frames. Events from the pages are re-raised as this control's own events with the original
 * sender, so the window only subscribes here. The caller sets the histogram arrays and
 * NeedDrawHist, then calls HistInvalidate to repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Control column of the live view windows: the histogram of the current frame and the
    /// zoom navigator on top, and below them pages for focus (LvFocusPanel), white balance
    /// (LvWbPanel), grid, guide and diagonal lines, overlay (OverlayCtrlPanel) and sound (LvAudio).
    /// It passes the windows' calls to the page that owns them and passes the pages' events on.
    /// </summary>
    public class LVControlPanel : UserControl
    {
        private readonly Panel histogram = new Panel();
        private readonly LvNavigatorPanel navigator = new LvNavigatorPanel();
        private readonly TabControl tabs = new TabControl();
        private readonly LvFocusPanel focusPanel = new LvFocusPanel();
        private readonly LvWbPanel wbPanel = new LvWbPanel();
        private readonly LvGridCtrlPanel gridPanel = new LvGridCtrlPanel();
        private readonly LvGuideLineCtrlPanel guideLinePanel = new LvGuideLineCtrlPanel();
        private readonly LvDiagonalLinesCtrlPanel diagonalPanel = new LvDiagonalLinesCtrlPanel();
        private readonly OverlayCtrlPanel overlayPanel = new OverlayCtrlPanel();
        private readonly LvAudio audioPanel = new LvAudio();
        /// <summary>
        /// Kept as fields so updateZoomFactor and setPseDispMode can reach these pages after
        /// construction.
        /// </summary>
        private readonly TabPage gridPage, overlayPage, audioPage;

        public event LVDispUserMessageHandler DispUserMessageForMessage;
        public event LVDispUserMessageHandler DispUserMessageForWarning;
        public event OverlayImageEventHandler overlayImgInfoChanged;
        public event EventHandler gridDispChanged;
        public event KeyEventHandler GridCustomKeyDown;
        public event KeyEventHandler GridCustomKeyUp;
        public event EventHandler guideLineSettingChanged;

        public LVControlPanel()
        {
            histogram.Dock = DockStyle.Top;
            histogram.Height = 100;
            histogram.BackColor = Color.Black;
            histogram.Paint += histogram_Paint;
            navigator.Dock = DockStyle.Top;
            tabs.Dock = DockStyle.Fill;
            addPage(StringTable.STR_AF_MODE, focusPanel);
            addPage(StringTable.STR_WB, wbPanel);
            gridPage = addPage(StringTable.STR_GRID, gridPanel, guideLinePanel, diagonalPanel);
            overlayPage = addPage(StringTable.STR_OVERLAY, overlayPanel);
            audioPage = addPage(StringTable.STR_SOUND_REC_AUDIO_SETTINGS, audioPanel);
            // Docking is applied from the last added control backwards, so the histogram takes the
            // top first, the navigator goes below it, and the tabs fill what is left. Changing
            // this order changes the layout.
            Controls.Add(tabs);
            Controls.Add(navigator);
            Controls.Add(histogram);

            // Each relay checks for subscribers before raising, so a page event with nobody
            // listening here is simply dropped. The grid's gridValueChanged surfaces as
            // gridDispChanged.
            wbPanel.dispUserMessageForMessage += (s, e) => { if (DispUserMessageForMessage != null) DispUserMessageForMessage(s, e); };
            wbPanel.dispUserMessageForWarning += (s, e) => { if (DispUserMessageForWarning != null) DispUserMessageForWarning(s, e); };
            overlayPanel.overlayImgInfoChanged += (s, e) => { if (overlayImgInfoChanged != null) overlayImgInfoChanged(s, e); };
            gridPanel.gridValueChanged += (s, e) => { if (gridDispChanged != null) gridDispChanged(s, e); };
            gridPanel.GridCustomKeyDown += (s, e) => { if (GridCustomKeyDown != null) GridCustomKeyDown(s, e); };
            gridPanel.GridCustomKeyUp += (s, e) => { if (GridCustomKeyUp != null) GridCustomKeyUp(s, e); };
            // The sender is the control whose Tag names the guide line that changed.
            guideLinePanel.guideLineSettingChanged += (s, e) => { if (guideLineSettingChanged != null) guideLineSettingChanged(s, e); };
        }

        /// <summary>
        /// The panels are stacked top to bottom without wrapping in an auto-sized flow panel, and
        /// the page scrolls when they are taller than the visible area.
        /// </summary>
        private TabPage addPage(string text, params Control[] controls)
        {
            TabPage page = new TabPage(text);
            page.AutoScroll = true;
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.FlowDirection = FlowDirection.TopDown;
            flow.WrapContents = false;
            flow.AutoSize = true;
            flow.Controls.AddRange(controls);
            page.Controls.Add(flow);
            tabs.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// Only the focus, white balance, audio and navigator panels receive the controller; the
        /// grid, guide line, diagonal and overlay pages get nothing from here.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            focusPanel.setCameraController(cameraController);
            wbPanel.setCameraController(cameraController);
            audioPanel.setCameraController(cameraController);
            navigator.setCameraController(cameraController);
        }

        #region histogram
        public int[] HistogramY { get; set; }
        public int[] HistogramR { get; set; }
        public int[] HistogramG { get; set; }
        public int[] HistogramB { get; set; }
        public uint HistogramStatus { get; set; }
        public EDSDK.EdsDynamicRangeLevel HistogramDRL { get; set; }
        public bool NeedDrawHist { get; set; }

        /// <summary>
        /// Painting reads the Histogram properties at paint time, so they should be assigned before
        /// this is called.
        /// </summary>
        public void HistInvalidate()
        {
            histogram.Invalidate();
        }

        /// <summary>Brightness as grey columns, the colour channels as lines over them.</summary>
        private void histogram_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn until drawing is enabled and the brightness data is present.
            // Missing colour channels are skipped inside drawHistogram.
            if (!NeedDrawHist || HistogramY == null) return;
            Rectangle r = histogram.ClientRectangle;
            drawHistogram(e.Graphics, r, HistogramY, Brushes.Gray, null);
            drawHistogram(e.Graphics, r, HistogramR, null, Pens.Red);
            drawHistogram(e.Graphics, r, HistogramG, null, Pens.Lime);
            drawHistogram(e.Graphics, r, HistogramB, null, Pens.Blue);
        }

        private static void drawHistogram(Graphics g, Rectangle r, int[] values, Brush fill, Pen line)
        {
            if (values == null || values.Length == 0) return;
            // Starting at 1 keeps the division safe when every bin is zero, and each set of values
            // is scaled to its own tallest bin.
            int max = 1;
            foreach (int v in values) max = Math.Max(max, v);
            PointF last = PointF.Empty;
            for (int i = 0; i < values.Length; i++)
            {
                // With a 256-pixel-wide panel and 256 bins, bin i sits at x = Left + i. If its
                // value is 50, the maximum is 200 and the height is 100, then h = 25 and the point
                // is drawn at Bottom − 25.
                float x = r.Left + (float)i * r.Width / values.Length;
                float h = (float)values[i] * r.Height / max;
                if (fill != null)
                    g.FillRectangle(fill, x, r.Bottom - h, Math.Max(1f, (float)r.Width / values.Length), h);
                PointF p = new PointF(x, r.Bottom - h);
                // A line segment needs a previous point, so drawing starts from the second bin;
                // last holds the point before the current one.
                if (line != null && i > 0)
                    g.DrawLine(line, last, p);
                last = p;
            }
        }
        #endregion

        #region focus
        public EDSDK.EdsFocusInfo FocusInfo { get; set; }
        public EDSDK.EdsVRLensData VRLensData { get; set; }
        public EDSDK.EdsRect ClipRect { get; set; }

        public void AfOn() { focusPanel.AfOn(); }
        public void AfOff() { focusPanel.AfOff(); }
        public void AutoAfOff() { focusPanel.AutoAfOff(); }

        /// <summary>
        /// The index counts the tabs present now. After setPseDispMode only two pages remain, so
        /// indices from 2 upward no longer exist.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return tabs.SelectedIndex; }
            set { tabs.SelectedIndex = value; }
        }

        /// <summary>
        /// The same key goes to both the focus page and the audio page; neither one stops it from
        /// reaching the other.
        /// </summary>
        public void ExternKeyDown(object sender, KeyEventArgs e)
        {
            focusPanel.ExternKeyDown(sender, e);
            audioPanel.ExternKeyDown(sender, e);
        }
        #endregion

        #region white balance
        public bool IsClickWB
        {
            get { return wbPanel.Checked; }
            set { wbPanel.Checked = value; }
        }

        public void CheckEvfWB() { wbPanel.CheckEvfWB(); }
        public void SaveEvfWB() { wbPanel.SaveEvfWB(); }

        /// <summary>True while the white balance page holds the focus (its colour temperature box takes digits).</summary>
        public bool LvWbPanel1ActiveControl() { return wbPanel.ContainsFocus; }
        #endregion

        /// <summary>True while a text box of the panel has the focus, so typed keys belong to it.</summary>
        public bool isTextBoxActive()
        {
            Control c = this;
            // Follows the chain of ActiveControl through nested container controls down to the
            // innermost control that has the focus. The walk stops at a control that is not a
            // container, or at one with no active child.
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
                c = ((ContainerControl)c).ActiveControl;
            // Only a text-box-derived control that itself holds the focus counts; any other
            // focused control returns false.
            return c is TextBoxBase && c.Focused;
        }

        #region grid and guide lines
        public void closeGridCustomDlg() { gridPanel.closeGridCustomDlg(); }

        public void updateGuideLineValue(LvGuideLineCtrlPanel.TAG_GUIDELINE index, decimal relativePosition)
        {
            guideLinePanel.updateGuideLineDispValue(index, relativePosition);
        }
        #endregion

        #region overlay
        public bool IsOverlayDraw { get { return overlayPanel.IsOverlayDraw; } }
        public float Alpha { get { return overlayPanel.Alpha; } }

        public float RotateValue
        {
            get { return overlayPanel.RotateValue; }
            // The getter returns RotateValue, while the setter goes through
            // SetNormalizedRotateValue; ZoomValue below follows the same pattern with ZoomRate.
            set { overlayPanel.SetNormalizedRotateValue(value); }
        }

        public float ZoomValue
        {
            get { return overlayPanel.ZoomRate; }
            set { overlayPanel.SetNormalizedZoomValue(value); }
        }

        public Size BaseImageSize
        {
            get { return overlayPanel.BaseImageSize; }
            set { overlayPanel.BaseImageSize = value; }
        }

        /// <summary>The overlay can be used only on the frames that carry an image (type 1 is none).</summary>
        public bool OverlayEnable
        {
            set { overlayPanel.Enabled = value; }
        }

        public void OvarlayStateRestore() { overlayPanel.StateRestore(); }
        #endregion

        /// <summary>Grid and overlay are drawn only on the whole picture, so their pages work at factor 1 only.</summary>
        public void updateZoomFactor(int zoomFactor)
        {
            // At any factor other than 1, for example 5, both pages are disabled; the focus, white
            // balance and audio pages are not affected.
            gridPage.Enabled = overlayPage.Enabled = zoomFactor == 1;
        }

        /// <summary>
        /// Each new live view frame is forwarded to the navigator and the audio page.
        /// </summary>
        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            navigator.OnUpdateImage(sender, e);
            audioPanel.OnUpdateImage(sender, e);
        }

        /// <summary>In the picture style editor's live view only focus and white balance are offered.</summary>
        public void setPseDispMode()
        {
            // The pages are removed from the tabs, but the fields keep their references, so
            // updateZoomFactor can still set Enabled on them.
            tabs.TabPages.Remove(gridPage);
            tabs.TabPages.Remove(overlayPage);
            tabs.TabPages.Remove(audioPage);
        }
    }
}
