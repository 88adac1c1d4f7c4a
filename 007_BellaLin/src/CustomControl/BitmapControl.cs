/*
 * Image-only control whose look depends on its state: it chooses one bitmap and centres it. Mouse,
 * focus and enable changes each trigger a repaint, and the choice is made at paint time. The mask
 * region is applied during painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// Control drawn from bitmaps only: ImageDisabled while disabled, ImageFocused while focused or
    /// under the pointer, ImageNormal otherwise, falling back to Image. ImageMask (black = inside)
    /// clips the control to its shape.
    /// </summary>
    public class BitmapControl : Control
    {
        private ImageMaskRegion imageMask = new ImageMaskRegion();
        /// <summary>
        /// Set by the mouse enter and leave handlers; focus is read from Focused directly, so only
        /// the pointer needs tracking.
        /// </summary>
        private bool mouseOver;

        public BitmapControl()
        {
            // User painting with double buffering and transparent background support, so only the
            // bitmap is drawn and redraws don't flicker.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        public Image Image { get; set; }
        public Image ImageNormal { get; set; }
        public Image ImageFocused { get; set; }
        public Image ImageDisabled { get; set; }

        public Image ImageMask
        {
            get { return imageMask.ImageMask; }
            set { imageMask.ImageMask = value; }
        }

        protected Image CurrentImage
        {
            get
            {
                Image image = null;
                if (!Enabled)
                    image = ImageDisabled;
                else if (mouseOver || Focused)
                    image = ImageFocused;
                // A missing state image falls back to ImageNormal, then to Image; for example,
                // when disabled with no ImageDisabled, ImageNormal is drawn.
                return image ?? ImageNormal ?? Image;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = CurrentImage;
            if (image != null)
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            Region r = imageMask.MaskRegion;
            // The region is reassigned on every paint while a mask exists; with no mask the
            // control keeps its rectangular region.
            if (r != null) Region = r;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOver = false;
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // No state is stored for focus; the repaint alone lets CurrentImage read Focused
            // again.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
