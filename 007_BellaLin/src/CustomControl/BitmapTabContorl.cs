/*
 * Owner-drawn TabControl that paints its own tab headers instead of the standard ones. It first
 * fills the background, then draws each header from one of several ImageLists chosen by the tab's
 * state. When a tab has no usable image it falls back to visual-style tab graphics. Finally it
 * centres the tab text over the header. NormalImageList is also written into the base ImageList,
 * and drawTab reads the base ImageList both as the default image and to decide whether images are
 * used at all.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CustomControl
{
    /// <summary>
    /// <para>Description : TabPageにイメージリストを表示</para>   
    /// </summary>
    public class BitmapTabContorl : TabControl
    {
        /// <summary>
        /// 選択されていないタブの画像のリスト
        /// </summary>
        private ImageList normalImageList = null;

        /// <summary>
        /// 選択されているタブの画像のリスト
        /// </summary>
        private ImageList selectedImageList = null;

        /// <summary>
        /// フォーカスされているタブの画像のリスト
        /// </summary>
        private ImageList focusedImageList = null;

        /// <summary>
        /// 無効化されているタブの画像のリスト
        /// </summary>
        private ImageList disabledImageList = null;

        /// <summary>
        /// BitmapTabContorlクラスのインスタンスを初期化
        /// </summary>
        public BitmapTabContorl()
        {
            // UserPaint hands all painting to OnPaint. AllPaintingInWmPaint with DoubleBuffer
            // paints off-screen in one pass to reduce flicker, and ResizeRedraw repaints the whole
            // control on every resize.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// 選択されていないタブの画像のリストを取得または設定します
        /// </summary>
        public ImageList NormalImageList
        {
            get { return this.normalImageList; }
            set
            {
                this.normalImageList = value;
                // drawTab reads this.ImageList, not normalImageList, so this assignment is what
                // makes the images appear and gates the use of the other three lists.
                this.ImageList = value;
            }
        }

        /// <summary>
        /// 選択されているタブの画像のリストを取得または設定します
        /// </summary>
        public ImageList SelectedImageList
        {
            get { return this.selectedImageList; }
            set
            {
                // Only stored; drawTab uses it for the selected tab while the control has focus.
                this.selectedImageList = value;
            }
        }

        /// <summary>
        /// フォーカスされているタブの画像のリストを取得または設定します
        /// </summary>
        public ImageList FocusedImageList
        {
            get { return this.focusedImageList; }
            set
            {
                // Only stored; drawTab uses it for the selected tab while the control lacks focus,
                // and for a disabled selected tab that has no disabled image.
                this.focusedImageList = value;
            }
        }

        /// <summary>
        /// 無効化されているタブの画像のリストを取得または設定します
        /// </summary>
        public ImageList DisabledImageList
        {
            get { return this.disabledImageList; }
            set
            {
                this.disabledImageList = value;
            }
        }

        /// <summary>
        /// コントロールを再描画します
        /// </summary>
        /// <param name="pe">描画するグラフィックを格納している PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base call runs first, so Paint handlers draw before drawControl and may be
            // painted over by it.
            base.OnPaint(pe);
            this.drawControl(pe.Graphics);
        }

        /// <summary>
        /// コントロールを描画します
        /// </summary>
        /// <param name="g">描画先の Graphics</param>
        private void drawControl(Graphics g)
        {
            if (!this.Visible)
            {
                return;
            }

            // With visual styles the parent's background shows through around the tabs; otherwise
            // the area is filled with the parent's BackColor.
            if (Application.RenderWithVisualStyles)
            {
                VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.Tab.Pane.Normal);
                renderer.DrawParentBackground(g, this.ClientRectangle, this);
            }
            else
            {
                g.FillRectangle(new SolidBrush(this.Parent.BackColor), this.ClientRectangle);
            }

            // Tabs are drawn in index order, so where header rectangles overlap a later tab covers
            // an earlier one.
            for (int i = 0; i < this.TabCount; i++)
            {
                this.drawTab(g, this.TabPages[i], i);
            }
        }

        /// <summary>
        /// 個々のタブを描画します
        /// </summary>
        /// <param name="g">描画先の Graphics</param>
        /// <param name="tabPage">TabControl に格納されているタブ ページ</param>
        /// <param name="index">描画するタブのインデックス</param>
        private void drawTab(Graphics g, TabPage tabPage, int index)
        {
            // Header rectangle of this tab; images are stretched to exactly this size.
            Rectangle r = this.GetTabRect(index);

            //--- 画像の表示 -----
            if (tabPage.ImageIndex >= 0 && this.ImageList != null &&
                this.ImageList.Images[tabPage.ImageIndex] != null)
            {
                //---TabPage.ImageIndexが設定されているとき ---
                Image img = this.ImageList.Images[tabPage.ImageIndex];
                // Precedence: a disabled tab takes the disabled image, else (if selected) the
                // focused-list image. An enabled selected tab takes the selected image when the
                // control is focused, otherwise the focused-list image. Whenever the chosen list
                // is null or lacks that index entry, the normal image stays.
                if (!tabPage.Enabled)
                {
                    if (this.DisabledImageList != null &&
                        this.DisabledImageList.Images[tabPage.ImageIndex] != null)
                    {
                        img = this.DisabledImageList.Images[tabPage.ImageIndex];
                    }
                    else if (this.SelectedIndex == index &&
                        this.FocusedImageList != null &&
                        this.FocusedImageList.Images[tabPage.ImageIndex] != null)
                    {
                        img = this.FocusedImageList.Images[tabPage.ImageIndex];
                    }
                }
                else if (this.SelectedIndex == index)
                {
                    if (this.Focused)
                    {
                        if (this.SelectedImageList != null &&
                            this.SelectedImageList.Images[tabPage.ImageIndex] != null)
                        {
                            img = this.SelectedImageList.Images[tabPage.ImageIndex];
                        }
                    }
                    else if (this.FocusedImageList != null &&
                        this.FocusedImageList.Images[tabPage.ImageIndex] != null)
                    {
                        img = this.FocusedImageList.Images[tabPage.ImageIndex];
                    }
                }
                // DrawImage with a Rectangle scales the image to r, e.g. a 16x16 image into an
                // 80x22 header.
                g.DrawImage(img, r);
            }
            else if (this.SelectedIndex == index)
            {
                //--- タブが選択されているとき ----
                r.Height += 2;
                // Without visual styles nothing is drawn here for a selected tab, so only the
                // background fill and text show.
                if (Application.RenderWithVisualStyles)
                {
                    VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Pressed);
                    renderer.DrawBackground(g, r);
                    renderer.DrawEdge(g, r, Edges.Diagonal, EdgeStyle.Sunken, EdgeEffects.Flat);
                }

                if (this.Focused)
                {
                    // Insets the enlarged rectangle by 2 on each side, e.g. 80x24 becomes 76x20
                    // moved 2 right and 2 down.
                    r.Inflate(-2, -2);
                    ControlPaint.DrawFocusRectangle(g, r);
                }
            }
            else
            {
                //---- タブが選択されていない時 ----
                if (Application.RenderWithVisualStyles)
                {
                    // Moves the unselected tab down 1 pixel with unchanged height, so it sits
                    // lower than the selected tab, which is grown by 2.
                    r.Y += 1;
                    VisualStyleRenderer renderer = new VisualStyleRenderer(VisualStyleElement.Tab.TabItem.Normal);
                    renderer.DrawBackground(g, r);
                    renderer.DrawEdge(g, r, Edges.Diagonal, EdgeStyle.Sunken, EdgeEffects.Flat);
                }
            }

            //---文字描画
            if (tabPage.Text != string.Empty)
            {
                // Text uses a fresh GetTabRect(index), so the shifts and insets applied to r don't
                // move it. It is centred in both directions with the control's Font and the page's
                // ForeColor.
                using (StringFormat sf = new System.Drawing.StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    using (Brush brush = new SolidBrush(tabPage.ForeColor))
                    {
                        g.DrawString(tabPage.Text, this.Font, brush, this.GetTabRect(index), sf);
                    }
                }
            }
        }
    }
}
