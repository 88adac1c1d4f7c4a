/*
 * Supports thumbnail display with two types. ThumbnailItemUpdateArgs carries the index, event kind
 * and source control of a thumbnail update, plus optional selection details. ThumbnailItemHelper
 * passes an image through to a PictureBox and keeps a selection flag. Its static paint helpers
 * work on one rectangle: GetControlRectangle finds where a zoomed image lies inside its
 * PictureBox, and DrawShadow paints a fading drop shadow past the right and bottom edges of such a
 * rectangle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using BellaLin;

namespace CustomControl
{
    /// <summary>
    /// ThumbnailItemのイベント引数クラスです。
    /// </summary>
    public class ThumbnailItemUpdateArgs
    {
        private int index;
        private UpdateType type;
        private IThumbnailItem item;

        private object control;
        private bool byKeybord;
        private List<int> indexList;
        private bool mouseUpOutofRange;

        /// <summary>
        /// The keyboard and mouse-up flags start false, while Item and IndexList stay null until a
        /// caller sets them, so handlers must check those two before use.
        /// </summary>
        public ThumbnailItemUpdateArgs(int idx, UpdateType tp, object ctrl)
        {
            index = idx;
            type = tp;
            control = ctrl;
            byKeybord = false;
            mouseUpOutofRange = false;
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public UpdateType Type
        {
            get { return type; }
        }

        public object Control
        {
            get { return control; }
        }

        /// <summary>
        /// ThumbnailItemがClickされた時に、このItemに設定されます。
        /// </summary>
        public IThumbnailItem Item
        {
            get { return item; }
            set { item = value; }
        }

        public bool ByKeybord
        {
            get { return byKeybord; }
            set { byKeybord = value; }
        }

        public List<int> IndexList 
        {
            get { return indexList; }
            set { indexList = value; }
        }

        public bool MouseUpOutofRange
        {
            get { return mouseUpOutofRange; }
            set { mouseUpOutofRange = value; }
        }

        /// <summary>
        /// イベントの種類
        /// </summary>
        public enum UpdateType
        {
            Select,
            NonSelect,
            SelectClear,
            EnterKey,
            SpaceKey,
            DeleteKey,
            SelectAll,
            RightButtonClick,
            DoubleClick,
            Focus
        }
    }

    public class ThumbnailItemHelper
    {
        /// <summary>
        /// Image reads and writes go straight to this control, and the helper keeps no image of its
        /// own.
        /// </summary>
        private PictureBox pictureBox;
        private bool selected;

        public Image Image
        {
            get
            {
                return this.pictureBox.Image;
            }
            set
            {
                this.pictureBox.Image = value;
            }
        }

        public Control ToolTipArea
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// コピー情報を表示するファイル名
        /// </summary>
        public string FileIndex
        {
            get { return ""; }
            set { }
        }

        public string LabelNmae
        {
            get { return ""; }
            set { }
        }

        public bool Check
        {
            get { return false; }
            set { }
        }

        public bool Selected
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        public int Index
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Imageの矩形を返します。
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public static Rectangle GetControlRectangle(Control ctrl)
        {
            Rectangle ret;

            // The exact type check means a class derived from PictureBox takes the
            // DisplayRectangle path even in Zoom mode.
            if (ctrl.GetType() == typeof(PictureBox) &&
                ((PictureBox)ctrl).SizeMode == PictureBoxSizeMode.Zoom &&
                ((PictureBox)ctrl).Image != null)
            {
                PictureBox pic = (PictureBox)ctrl;

                // The larger image side is scaled to the larger control side, and the result is
                // centred using pic.Location, so this rectangle is in the parent's coordinates.
                // For example, a 400x200 image in a 100x80 box at (10,20) gives ratio 0.25, size
                // 100x50 and the rectangle (10,35,100,50).
                int maxTmp = Math.Max(pic.Image.Size.Height, pic.Image.Size.Width);
                float ratio = (float)Math.Max(pic.Height, pic.Width) / (float)maxTmp;
                int w = (int)(pic.Image.Size.Width * ratio);
                int h = (int)(pic.Image.Size.Height * ratio);
                ret = new Rectangle(pic.Location.X + (pic.Width - w) / 2,
                    pic.Location.Y + (pic.Height - h) / 2,
                    w, h);
            }
            else
            {
                // This branch covers any other control, another size mode or a missing image, and
                // returns a rectangle that is not offset by Location.
                ret = ctrl.DisplayRectangle;
            }

            return ret;
        }

        /// <summary>
        /// 影を描画します
        /// </summary>
        /// <param name="pe"></param>
        /// <param name="rect"></param>
        public static void DrawShadow(PaintEventArgs pe, Rectangle rect)
        {
            int shadow = 3;
            int alpha = 80;

            using (Brush br = new SolidBrush(Color.FromArgb(alpha, 0, 0, 0)))
            {
                // The right strip starts shadow pixels below the top and the bottom strip starts
                // shadow pixels right of the left edge, so the shadow looks offset down and to the
                // right.
                pe.Graphics.FillRectangle(br, rect.Right, rect.Top + shadow, shadow, rect.Height - shadow);
                pe.Graphics.FillRectangle(br, rect.Left + shadow, rect.Bottom, rect.Width, shadow);

                // Each pass draws one pixel further out, with opacity cut to three fifths by
                // integer arithmetic: 80 becomes 48, then 28, 16 and 9.
                for (int i = 0; i < 4; i++)
                {
                    alpha = alpha * 3 / 5;
                    using (Pen pn = new Pen(Color.FromArgb(alpha, 0, 0, 0), 1f))
                    {
                        // Four lines per pass fade the outer right edge, the top end of the right
                        // strip, the outer bottom edge and the left end of the bottom strip.
                        // Drawing reaches rect.Right + 6 and rect.Bottom + 6.
                        pe.Graphics.DrawLine(pn, new Point(rect.Right + shadow + i, rect.Top + shadow), new Point(rect.Right + shadow + i, rect.Bottom + shadow));
                        pe.Graphics.DrawLine(pn, new Point(rect.Right, rect.Top + shadow - i - 1), new Point(rect.Right + shadow, rect.Top + shadow - i - 1));
                        pe.Graphics.DrawLine(pn, new Point(rect.Left + shadow, rect.Bottom + shadow + i), new Point(rect.Right + shadow - 1, rect.Bottom + shadow + i));
                        pe.Graphics.DrawLine(pn, new Point(rect.Left + shadow - i - 1, rect.Bottom), new Point(rect.Left + shadow - i - 1, rect.Bottom + shadow));
                    }
                }
            }
        }
    }
}
