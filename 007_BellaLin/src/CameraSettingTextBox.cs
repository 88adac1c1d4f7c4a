/*
 * Draws a fixed-size text field that paints itself, and its look follows focus, mouse hover and
 * enabled state. The mouse and focus overrides update the mouseOver flag or the focus state and
 * then request a repaint. OnPaint reads that state and draws, in order, an optional edge, a dark
 * fill while focused, one or two one-pixel outlines and the TextValue string. Pressing Enter while
 * the control has focus raises Click, so the control can act like a button from the keyboard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
    public partial class CameraSettingTextBox : UserControl
    {

        /// <summary>
        /// Only this setter invalidates. FocusColor, MouseOverColor, DrawEdge and TextAlign take
        /// effect on the next repaint, for example after a focus or hover change.
        /// </summary>
        [Browsable(true), 
        Localizable(true), 
        Category("Appearance"), 
        Description("テキストを設定します"),
        RefreshProperties(RefreshProperties.Repaint)]
        public string TextValue { get { return text; } set { text = value; this.Invalidate(); } }
        private Color focusColor = Color.Red;
        private Color mouseOverColor = Color.Blue;
        [Browsable(true), 
        Category("Appearance"), 
        Description("フォーカス枠の色を指定します。"),
        RefreshProperties(RefreshProperties.Repaint)]
        public Color FocusColor { get { return focusColor; } set { focusColor = value; } }
        /// <summary>
        /// Setting this to Color.Empty makes OnPaint use FocusColor for the hover outline as well.
        /// </summary>
        public Color MouseOverColor { get { return mouseOverColor; } set { mouseOverColor = value; } }
        private Color edgeColor = Color.Gray;
        private string text = String.Empty;
        private bool drawEdge = false;
        private bool mouseOver = false;
        [Browsable(true), 
        Category("Appearance"), 
        Description("境界線を描画するかどうか指定します"),
        RefreshProperties(RefreshProperties.Repaint)]
        public bool DrawEdge { get { return drawEdge; } set { drawEdge = value; } }
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        [Browsable(true), 
        Category("Appearance"), 
        Description("テキストをどのように配置するかを示します"),
        RefreshProperties(RefreshProperties.Repaint)]
        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; } }

        public CameraSettingTextBox()
        {            
            InitializeComponent();
            // Turned off so the control keeps the size it is given, which is 229 by 26 by default.
            this.AutoSize = false;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.DrawEdge)
            {
                // DrawRectangle covers Width+1 by Height+1 pixels, so the size is cut by one to
                // keep the right and bottom lines inside the client area. This edge is always
                // drawn in gray.
                Rectangle rect = this.ClientRectangle;
                rect.Width -= 1;
                rect.Height -= 1;
                pe.Graphics.DrawRectangle(Pens.Gray, rect);
            }

            // This fill is drawn after the edge, so while the control is focused and enabled it
            // covers the edge. The outlines and text that follow are painted on top of it.
            if (this.Focused && this.Enabled)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(25, 25, 25)))
                {
                    pe.Graphics.FillRectangle(brush, this.ClientRectangle);
                }
            }

            if (this.Focused || mouseOver)
            {
                if (this.Enabled)
                {
                    // With no hover color set, the focus color serves both cases and a single
                    // outline is drawn.
                    if (mouseOverColor == Color.Empty)
                    {
                        using (Pen pen = new Pen(focusColor, 1))
                        {
                            Rectangle rect = this.ClientRectangle;
                            rect.Width -= 1;
                            rect.Height -= 1;
                            pe.Graphics.DrawRectangle(pen, rect);
                        }
                    }
                    else
                    {
                        if (this.Focused)
                        {
                            using (Pen pen = new Pen(focusColor, 1))
                            {
                                Rectangle rect = this.ClientRectangle;
                                rect.Width -= 1;
                                rect.Height -= 1;
                                pe.Graphics.DrawRectangle(pen, rect);
                            }
                        }

                        // This runs after the focus outline on the same rectangle, so when the
                        // control is both focused and hovered the hover color is the one that
                        // shows.
                        if (mouseOver)
                        {
                            using (Pen pen = new Pen(mouseOverColor, 1))
                            {
                                Rectangle rect = this.ClientRectangle;
                                rect.Width -= 1;
                                rect.Height -= 1;
                                pe.Graphics.DrawRectangle(pen, rect);
                            }
                        }
                    }
                }
            }

            if (this.TextValue != null)
            {
                using (StringFormat sf = new StringFormat())
                {
                    // Text is always centred vertically, so only the column of TextAlign matters;
                    // TopLeft, MiddleLeft and BottomLeft all give Near.
                    sf.LineAlignment = StringAlignment.Center;
                    switch (this.TextAlign)
                    {
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                            sf.Alignment = StringAlignment.Near;
                            break;
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            sf.Alignment = StringAlignment.Center;
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            sf.Alignment = StringAlignment.Far;
                            break;
                    }
                    // CurrentCulture.isNotAntiAlias() chooses between the system default and
                    // anti-aliased grid-fit rendering.
                    pe.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    Rectangle rect = this.ClientRectangle;
                    // Leaves 4 pixels of padding on the left and right only: a 229 by 26 client
                    // area becomes a 221 by 26 box starting at x = 4.
                    rect.Inflate(-4, 0);
                    if (this.Enabled)
                    {
                        using (Brush brush = new SolidBrush(this.ForeColor))
                        {
                            pe.Graphics.DrawString(this.TextValue, this.Font, brush, rect, sf);
                        }
                    }
                    else
                    {
                        pe.Graphics.DrawString(this.TextValue, this.Font, Brushes.Gray, rect, sf);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the top-left point at which a block of the given size sits inside rect for the
        /// alignment, using integer division for centring. Example: rect 229 by 26 at (0, 0) and
        /// size 100 by 14 with MiddleCenter give X = 129 / 2 = 64 and Y = 12 / 2 = 6. A block
        /// larger than rect yields negative offsets.
        /// </summary>
        private Point CalcTextTopLeft(ContentAlignment align, Rectangle rect, Size size)
        {
            Point p = new Point(0, 0);

            switch (align)
            {
                case ContentAlignment.BottomCenter:
                    p.X = (rect.Width - size.Width) / 2;
                    p.Y = (rect.Height - size.Height);
                    break;
                case ContentAlignment.BottomLeft:
                    p.X = 0;
                    p.Y = (rect.Height - size.Height);
                    break;
                case ContentAlignment.BottomRight:
                    p.X = (rect.Width - size.Width);
                    p.Y = (rect.Height - size.Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    p.X = (rect.Width - size.Width) / 2;
                    p.Y = (rect.Height - size.Height) / 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    p.X = 0;
                    p.Y = (rect.Height - size.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    p.X = (rect.Width - size.Width);
                    p.Y = (rect.Height - size.Height) / 2;
                    break;
                case ContentAlignment.TopCenter:
                    p.X = (rect.Width - size.Width) / 2;
                    p.Y = 0;
                    break;
                case ContentAlignment.TopLeft:
                    p.X = 0;
                    p.Y = 0;
                    break;
                case ContentAlignment.TopRight:
                    p.X = (rect.Width - size.Width);
                    p.Y = 0;
                    break;
            }

            // The offsets above are relative to rect and are shifted to its origin here.
            p.X += rect.Left;
            p.Y += rect.Top;

            return p;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The hover state is stored for OnPaint, and a repaint is queued so the hover outline
            // appears or disappears.
            this.mouseOver = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseOver = false;
            this.Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // A repaint is needed so the dark focus fill and the focus outline get drawn.
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Hover is also cleared on focus loss. Refresh repaints at once instead of queueing an
            // invalidation.
            this.mouseOver = false;
            this.Refresh();
        }

        private SizeF calcTextSize(Graphics g, string text, Font font)
        {
            // Returns the size that GDI+ MeasureString reports for the text in the given font.
            SizeF sz = g.MeasureString(text, font);
            return sz;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Enter is turned into a Click after normal key handling, so the control can be
            // activated from the keyboard.
            if (e.KeyCode == Keys.Enter)
            {
                base.OnClick(EventArgs.Empty);
            }
        }
    }
}
