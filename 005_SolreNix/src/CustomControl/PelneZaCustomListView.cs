/*
 * Owner-drawn list control that paints ListViewItem rows into an off-screen bitmap, with a left
 * icon column where consecutive rows sharing an ImageIndex merge into one cell showing a single
 * icon. OnResize sizes the bitmap and scrollbar; OnPaint draws text rows and then the icon column
 * into the bitmap before copying it onto the control, and stores viewCount, which EnsureVisible
 * relies on. Selection lives in each item's Selected flag: clicks in the icon column select a
 * whole run of same-icon rows, while other clicks and keys select one row through SelectedIndex.
 * groupIndex rebuilds the merged-cell ranges once Items has been read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace CustomControl
{
    public partial class PelneZaCustomListView:Control
    {
        protected const int SCROLL_WIDTH = 20;
        /// <summary>
        /// Row height in pixels, 42 after InitializeControl; row layout and hit-testing divide or
        /// multiply by it, so it must not be 0.
        /// </summary>
        private int itemHeight;
        /// <summary>
        /// Rows that fit in Height, stored by OnPaint; it is 0 until the first paint.
        /// </summary>
        private int viewCount;
        /// <summary>
        /// Width of the icon column; clicks left of it select a whole run of rows.
        /// </summary>
        protected const int ICON_AREA_WIDTH = 55;
        private const int FONT_SIZE = 10;
        /// <summary>
        /// Created by OnResize and drawn into by OnPaint, so a resize must happen before the first
        /// paint.
        /// </summary>
        private Bitmap offScreen;
        private VScrollBar vs;
        private List<ListViewItem> items;
        //ダブルバッファリング描画
        // 装飾
        private Color oddItemColor  = Color.FromArgb(210,210,210);
        /// <summary>
        /// Rows alternate between oddItemColor and evenItemColor; both start as the same grey, so
        /// rows look alike until one is changed.
        /// </summary>
        private Color evenItemColor = Color.FromArgb(210,210,210);
        private Color disableColor  = Color.FromArgb(172,168,153);
        // アイテム
        private Color focusItemColor = Color.FromArgb(230,161,000);
        private Color selectItemColor = Color.FromArgb(220,175,70);
        /// <summary>
        /// Builds a new list on each read, in item order; empty when nothing is selected or items
        /// is null.
        /// </summary>
        public List<ListViewItem> SelectedItems
        {
            get
            {
                List<ListViewItem> s = new List<ListViewItem>();
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].Selected == true)
                        {
                            s.Add(items[i]);
                        }
                    }
                }
                return s;
            }
        }
        /// <summary>
        /// Ascending indices of selected items, rebuilt on each read; OnPaint uses its Count to
        /// decide whether a merged icon cell is highlighted.
        /// </summary>
        public List<int> SelectedIndices
        {
            get
            {
                List<int> s = new List<int>();
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].Selected == true)
                        {
                            s.Add(i);
                        }
                    }
                }
                return s;
            }
        }
        // Constructors
        public PelneZaCustomListView()
        {
            InitializeComponent();
            InitializeControl();
        }
        
        public PelneZaCustomListView(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            InitializeControl();
        }


        /// <summary>
        /// Creates the hidden scrollbar as a child whose value changes repaint the control, creates
        /// the empty item list and sets the row height to 42.
        /// </summary>
        private void InitializeControl()
        {
            vs = new VScrollBar();
            vs.Parent = this;
            vs.Visible = false;
            vs.SmallChange = 1;

            vs.ValueChanged += new EventHandler(ScrollValueChanged);
            items = new List<ListViewItem>();

            Graphics g = this.CreateGraphics();
            ItemHeight = 42;
            g.Dispose();
            
        }
        /// <summary>
        /// Set by any read of Items, including this control's own reads in OnPaint and OnMouseDown,
        /// and never cleared, so once Items has been read every paint rebuilds groupIndices.
        /// </summary>
        private bool itemChange = false;
        //アイテムを指定する
        public List<ListViewItem> Items
        {
            get
            {
                itemChange = true;
                return items;
            }
            // Replacing the list neither repaints nor sets itemChange; the next paint's own reads
            // of Items set it anyway.
            set
            {
                items = value;
            }
        }



        private ImageList smallImageList;

        [Browsable(true)]
        [Category("その他")]
        [Description("アイコンリスト")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ImageList SmallImageList
        {
            get
            {
                return smallImageList;
            }
            set
            {
                smallImageList = value;
                // Repaints so the icon column picks up the new images.
                this.Invalidate();
            }
        }


        // ダブルバッファリング用ビットマップ Buffer => OffScreen 
        protected Bitmap OffScreen
        {
            get
            {
                return offScreen;
            }
        }

        // スクロールバー (プロテクト)
        protected VScrollBar VScrollBar
        {
            get
            {
                return vs;
            }
        }

        //イベント******************************

        /// <summary>
        /// 選択された項目が変更されたときに発生します。
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// OnSelectedIndexChangedイベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータを格納しているEventArgs</param>
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, e);
            }
        }

 
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //サービスアイコンエリアテスト
            if (e.X < ICON_AREA_WIDTH)
            {
                //クリック位置からインデックス取得
                int tmpIndex = vs.Value + (e.Y / ItemHeight);
                // Row under the click is the scroll offset plus whole rows down, e.g. Value 3 and
                // Y 90 with height 42 gives 3 + 2 = 5; a click below the last item falls through
                // to the single-row path.
                if (tmpIndex < Items.Count)
                {
                    int tmpMemberCodeDatatype = items[tmpIndex].ImageIndex;
                    int tmpFirstSameIndex = -1;
                    int tmpLastSameIndex = -1;
                    // One pass clears every row and finds the run. The first row from the top with
                    // the clicked ImageIndex opens the run, and the next row with a different one
                    // closes it. A run that closes above the clicked row is dropped, so the run
                    // found is the one clicked.
                    for (int i = 0; i < Items.Count; i++)
                    {
                        // Example: ImageIndex values 2,1,2,2,1 with row 3 clicked: row 0 opens a
                        // run, row 1 closes it above the click so it is dropped, row 2 reopens,
                        // row 4 closes it below the click, so rows 2 to 3 are selected.
                        Items[i].Selected = false;

                        //対象インデックスからのコードターゲット選択
                        if (tmpFirstSameIndex == -1)
                        {
                            //開始a
                            if (tmpMemberCodeDatatype == items[i].ImageIndex)
                            {
                                tmpFirstSameIndex = i;
                            }
                            continue;
                        }
                        if (tmpLastSameIndex == -1)
                        {
                            //a-b 確認
                            if (tmpMemberCodeDatatype != items[i].ImageIndex)
                            {
                                if (i > tmpIndex)
                                {
                                    tmpLastSameIndex = i - 1;
                                }
                                else
                                {
                                    tmpFirstSameIndex = -1;
                                }
                            }
                        }
                    }
                    //終了aがnullの場合合わせ
                    if (tmpLastSameIndex == -1)
                    {
                        // No closing row was found, so the run reaches the last item.
                        tmpLastSameIndex = Items.Count - 1;
                    }
                    //セレクトアイテム操作
                    for (int i = tmpFirstSameIndex; i <= tmpLastSameIndex; i++)
                    {
                       Items[i].Selected = true;
                    }
                    //itemeventの呼び出し
                    OnSelectedIndexChanged(EventArgs.Empty);
                    //再描画
                    this.Refresh();
                    // Returns so the single-row selection below does not replace the run.
                    return;
                }
            }
            // Each SelectedIndex assignment raises SelectedIndexChanged itself and the call below
            // raises it again, so handlers may see more than one event per click; an index past
            // the end clears every row and is then set again to -1.
            SelectedIndex = vs.Value + (e.Y / ItemHeight);
            if (SelectedIndex >= Items.Count)
            {
                SelectedIndex = -1;
            }
            OnSelectedIndexChanged(EventArgs.Empty);
            this.Refresh();
        }
        /// <summary>
        /// The getter returns the first selected index or -1. The setter marks only the given row,
        /// so -1 or an out-of-range value clears every row, and it raises SelectedIndexChanged
        /// directly rather than through the virtual OnSelectedIndexChanged.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].Selected == true)
                        {
                           return i;
                        }
                    }
                }
                return -1;
            }
            set
            {
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        items[i].Selected = (value == i);
                    }
                    this.Invalidate();
                }
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        protected void ScrollValueChanged(Object o, EventArgs e)
        {
            Refresh();
        }
        
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Refresh();
        }

        [Browsable(true)]
        [Category("その他")]
        [Description("アイテムの高さを指定します")]
        [RefreshProperties(RefreshProperties.Repaint)]
        protected virtual int ItemHeight
        {
            get
            {
                return itemHeight;
            }
            set
            {
                itemHeight = value;
            }
        }

        /// <summary>
        /// Scrolls only as far as needed: a row above the top becomes the top row, and a row below
        /// the window becomes the last visible one, e.g. viewCount 5, Value 0 and index 7 give
        /// Value 3, showing rows 3 to 7. Uses viewCount from the last paint.
        /// </summary>
        public void EnsureVisible(int index)
        {
            if (index < 0)
            {
                return;
            }
            if (index < vs.Value)
            {
                // Setting Value raises ValueChanged, which also repaints through
                // ScrollValueChanged.
                vs.Value = index;
                Refresh();
                return;
            }
            else if (index >= vs.Value + viewCount)
            {
                vs.Value = Math.Min(vs.Maximum, index - viewCount + 1);
                Refresh();
            }
        }
        //プロパティ***************************

        // 装飾

        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "210, 210, 210")]
        [Description("奇数行の背景色です")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color OddItemColor
        {
            get
            {
                return oddItemColor;
            }
            set
            {
                oddItemColor = value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "180, 180, 180")]
        [Description("偶数行の背景色です")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color EvenItemColor
        {
            get
            {
                return evenItemColor;
            }
            set
            {
                evenItemColor = value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("フォーカスが当たった時のセレクトアイテム色です")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color FocusItemColor
        {
            get
            {
                return focusItemColor;
            }
            set
            {
                focusItemColor = value;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("セレクトアイテムアイテム色です")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color SelectItemColor
        {
            get
            {
                return selectItemColor;
            }
            set
            {
                selectItemColor = value;
            }
        }


        /// <summary>
        /// Takes focus on click so the navigation keys in ProcessCmdKey reach this control.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Focus();
            base.OnClick(e);
        }

        /// <summary>
        /// Half the rows that fit, used as the PageUp and PageDown step: height 420 with rows of 42
        /// gives 10 / 2 = 5.
        /// </summary>
        protected int DrawCount
        {
            get
            {
                return ClientSize.Height / ItemHeight / 2;
            }
        }

        /// <summary>
        /// Places the scrollbar along the right edge and makes a new bitmap, narrower by
        /// SCROLL_WIDTH + 1 when the scrollbar is needed and 2 pixels shorter to sit inside the
        /// border. OnPaint resets the scrollbar's Visible, LargeChange and Maximum, so those values
        /// last only until the next paint.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            int count = ClientSize.Height / ItemHeight;
            vs.Bounds = new Rectangle(ClientSize.Width - SCROLL_WIDTH, 0, SCROLL_WIDTH, ClientSize.Height);
            if (items.Count > count)
            {
                vs.Visible = true;
                vs.LargeChange = count;
                offScreen = new Bitmap(ClientSize.Width - SCROLL_WIDTH - 1, ClientSize.Height - 2);
            }
            else
            {
                vs.Visible = false;
                vs.LargeChange = items.Count;
                offScreen = new Bitmap(ClientSize.Width - 1, ClientSize.Height - 2);
            }
            if (items.Count > 0)
            {
                vs.Maximum = items.Count - 1;
            }
        }

        //色によってテキストカラーを計算し、その色を生成する
        private Color CalcTextColor(Color backgroundColor)
        {
            if (backgroundColor.Equals(Color.Empty))
            {
                return Color.Black;
            }
            else
            {
                if ((int)backgroundColor.R + (int)backgroundColor.G + (int)backgroundColor.B > 256)
                {
                    return Color.Black;
                }
                else
                {
                    return Color.White;
                }
            }
        }

        /// <summary>
        /// Inclusive row ranges of runs of two or more consecutive items with the same ImageIndex;
        /// OnPaint clamps Start in place, and the next groupIndex call replaces every range.
        /// </summary>
        private List<serviceGroup> groupIndices;

        //アイテムのグループインデックスを作成
        private void groupIndex()
        {
            // The previous-index marker starts at -2, which no ImageIndex equals, so the first
            // item never matches. On a match the inner loop runs to the end of the run and i steps
            // back to its last row. Example: 1,1,1,2,3,3 gives groups 0–2 and 4–5, and the single
            // row 3 gets none.
            groupIndices = new List<serviceGroup>();
            int tmpPreImageIndex = -2;
            //サービスリストの先始め
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].ImageIndex == tmpPreImageIndex)
                {
                    int tmpStart = i - 1;
                    for (; i < items.Count && items[i].ImageIndex == tmpPreImageIndex; i++)
                        ;

                    i--;
                    groupIndices.Add(new serviceGroup(tmpStart, i));
                }
                tmpPreImageIndex = items[i].ImageIndex;
            }

        }

        /// <summary>
        /// /メッセージ/////////////////////////////
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws into OffScreen in two passes, text rows first and then the icon column over
            // their left part, and copies the result onto the control at (1, 1), inside the border
            // drawn by OnPaintBackground.
            Font drawFont;
            Graphics g = Graphics.FromImage(OffScreen);
            int off = 0;

            if (itemChange)
            {
                groupIndex();
            }
            // アイテム描画

            int i = VScrollBar.Value;

            // 矩形数
            viewCount = this.Height / ItemHeight;
            // The text pass runs to i + viewCount inclusive, one row beyond those that fit, so a
            // partly visible last row is drawn too.
            int end = i + viewCount;

            // スクロールバー
            VScrollBar.LargeChange = 2;
            VScrollBar.SmallChange = 1;
            int max = Items.Count - viewCount;
            if (max < 0)
                max = 0;
            VScrollBar.Visible = (max > 0);
            // With LargeChange 2 the highest Value a user can reach is Maximum - LargeChange + 1 =
            // max, so the last item can reach the bottom row. Example: 12 items and viewCount 5
            // give max 7, Maximum 8 and a top row of at most 7, showing rows 7 to 11.
            VScrollBar.Maximum = max + 1;
            Color backColor, foreColor;
            //テキスト描写
            for (; i <= end; ++i)
            {
                // Rows past the last item still get a background and an empty string, so the rest
                // of the bitmap matches the list.
                String str = string.Empty;
                if (Items != null && i < Items.Count)
                {
                    Object valueobj = Items[i];
                    // Items holds ListViewItem, so the string cast branch is not reached.
                    if(valueobj is ListViewItem)
                        str = ((ListViewItem) valueobj).Text;
                    else
                        str = (string)valueobj;
                }
                drawFont = new Font(Font.Name, 10f, FontStyle.Regular);

                // 行背景色
                backColor = ((i % 2) == 0 ? oddItemColor : evenItemColor);
                // 文字色
                foreColor = ForeColor;

                // セレクトアイテムの表示
                if (Items != null && i < Items.Count && Items[i].Selected == true)
                {
                    // Selection overrides the stripe colour, using a different colour while the
                    // control has focus, and the text colour is then derived from that background.
                    backColor = (Focused ? focusItemColor : selectItemColor);   //背景
                    foreColor = CalcTextColor(backColor);                       //アイテム
                }
                // 無効
                if (!Enabled)
                {
                    // The disabled colour also overrides a selected row's text colour.
                    foreColor = disableColor;
                }

                // 背景
                using (SolidBrush backBrush = new SolidBrush(backColor))
                    g.FillRectangle(backBrush, 0, off, ClientSize.Width - (VScrollBar.Visible ? VScrollBar.Width : 2), ItemHeight);
                // テキスト
                int left = 0;
                // Text starts at x 64, to the right of the 55-pixel icon column.
                left = 64;
                //全てのテキストを正価して描写する

                //実データのupdate時に計算すべき
                int divTopY = (int)((ItemHeight - g.MeasureString(str, this.Font).Height) / 2);

                // divTopY centres the measured text height in the row, e.g. (42 - 16) / 2 = 13.
                using (SolidBrush foreBrush = new SolidBrush(foreColor))
                    g.DrawString(str, drawFont, foreBrush, left, off + divTopY);
                // 水平線
                using (Pen linePen = new Pen(Color.Gray))
                    g.DrawRectangle(linePen, 0, off, this.Width, ItemHeight);
                off += ItemHeight;
                // items.Countを追加する
                this.TabStop = items.Count>0;
                drawFont.Dispose();
            }

            //カラム描写
            i = VScrollBar.Value;
            off = 0;
            end = Items == null ? 0 : Items.Count;
            // The icon pass walks from the top row to the last item, not only the visible ones;
            // anything drawn below the bitmap is clipped.
            for (; i < end; ++i)
            {
                int divTopY = 0;   //サービス分割表示差分
                Rectangle iconRect;
                iconRect = new Rectangle();
                Image icon = null;   //表示アイコン


                //表示背景色
                Color iconBackColor= Color.FromArgb(180,180,180);
                if (i < Items.Count)
                {
                    Object valueobj = Items[i];
                    if (valueobj.GetType() == typeof(ListViewItem) && this.smallImageList != null)
                    {
                        int iconIndex = ((ListViewItem)valueobj).ImageIndex;
                        //サービスエリア判断
                        serviceGroup div = null;
                        if (groupIndices != null){
                            // A row belongs to at most one group, since runs do not overlap.
                            foreach (serviceGroup gp in groupIndices)
                            {
                                if (gp.Start <= i && i <= gp.End)
                                {
                                    div = gp;
                                }
                            }
                        }
                        if (div != null)
                        {
                            if (div.Start < VScrollBar.Value)
                            {
                                // Clamping changes the stored group, so a run scrolled partly
                                // above the view is drawn as a cell covering only its visible rows
                                // until groupIndex rebuilds the ranges.
                                div.Start = VScrollBar.Value;
                            }
                            // 画像
                            if ((div.Start+div.End) / 2 == i && iconIndex >= 0 && iconIndex < this.smallImageList.Images.Count)
                            {
                                icon = this.smallImageList.Images[iconIndex];
                            }
                            // Only a group's middle row gets the icon; with an even row count
                            // Start + End is odd and the icon drops half a row, so rows 4 to 7 put
                            // it on row 5 shifted by 21 pixels, across the boundary with row 6.
                            divTopY = ((div.Start+div.End) % 2) == 0 ? 0 : ItemHeight/2;
                            //select判定
                            if (div.Start == i)
                            {
                                // The merged cell is drawn once, at the group's first row, and
                                // spans all of its rows; it is highlighted only if that row is
                                // selected and more than one row is selected.
                                if (isSelectIndex(i) && SelectedIndices.Count>1)
                                {
                                    iconBackColor = (Focused ? focusItemColor : selectItemColor);
                                }
                                iconRect = new Rectangle(0, off, ICON_AREA_WIDTH, ItemHeight * (div.End - div.Start + 1));
                            }
                        }
                        else
                        {
                            //select判定
                            if (isSelectIndex(i))
                            {
                                iconBackColor = (Focused ? focusItemColor : selectItemColor);
                            }
                            // A row outside any group gets its own cell and icon.
                            iconRect = new Rectangle(0, off, ICON_AREA_WIDTH, ItemHeight);
                            // 画像
                            if (iconIndex >= 0 && iconIndex < this.smallImageList.Images.Count)
                            {
                                icon = this.smallImageList.Images[iconIndex];
                            }
                        }
                    }
                }
                // Group rows after the first leave iconRect empty, so the merged cell drawn at the
                // first row is not painted over.
                if (!iconRect.IsEmpty)
                {
                    // 背景色
                    using (SolidBrush iconBrush = new SolidBrush(iconBackColor))
                        g.FillRectangle(iconBrush, iconRect);
                    // 水平線
                    using (Pen iconPen = new Pen(Color.Gray))
                        g.DrawRectangle(iconPen, iconRect);
                }
                if (icon != null)
                {
                    //差分修正（背景：奇数4,偶数0）
                    int msub = (ItemHeight - icon.Height) / 2;
                    // Centres the icon in its row and in the 55-pixel column: a 16-pixel icon with
                    // rows of 42 sits at x 19 and 13 pixels below the row top, plus divTopY.
                    int msub2 = (ICON_AREA_WIDTH - icon.Width) / 2;
                    g.DrawImage(icon, new Point(msub2, off + msub+divTopY));
                }

                off += ItemHeight;
            }
            // メインバッファ -> ビットマップバッファ
            e.Graphics.DrawImage(OffScreen, 1, 1);
            //影
            DrawShadowLeft(e, new Point(0, 0), Height);

            g.Dispose();
        }


       /// <summary>
       /// No bounds check; callers pass only indices below Items.Count.
       /// </summary>
       private bool isSelectIndex(int index)
        {
            if (items == null)
            {
                return false;
            }
            return items[index].Selected ? true : false;
        }
       /// <summary>
       /// ビューの描画メソッド
       /// </summary>
       /// <param name="pe"></param>
       /// <param name="point"></param>
       /// <param name="length"></param>
        private static void DrawShadowLeft(PaintEventArgs pe, Point point, int length) {

            // A 3-pixel strip at alpha 80, then four 1-pixel lines to its right whose alpha falls
            // by 3/5 per step: 48, 28, 16, 9.
            int size = 3;
            int alfa = 80;

            using (Brush brush = new SolidBrush(Color.FromArgb(alfa, 0, 0, 0))) {
                pe.Graphics.FillRectangle(brush, point.X, point.Y, size, length);

                for (int i = 0; i < 4; i++) {
                    alfa = alfa * 3 / 5;
                    using (Pen pen = new Pen(Color.FromArgb(alfa, 0, 0, 0), 1)) {
                        pe.Graphics.DrawLine(pen, new Point(point.X + size + i, point.Y + size), new Point(point.X + size + i, point.Y + length + size));
                    }
                }
            }
        }
        /// <summary>
        /// Same fading shadow laid out horizontally along a top edge.
        /// </summary>
        private static void DrawShadowTop(PaintEventArgs pe, Point point, int length) {

            int size = 3;
            int alfa = 80;

            using (Brush brush = new SolidBrush(Color.FromArgb(alfa, 0, 0, 0))) {
                pe.Graphics.FillRectangle(brush, point.X + size, point.Y, length, size);

                for (int i = 0; i < 4; i++) {
                    alfa = alfa * 3 / 5;
                    using (Pen pen = new Pen(Color.FromArgb(alfa, 0, 0, 0), 1)) {
                        pe.Graphics.DrawLine(pen, new Point(point.X + size, point.Y + size + i), new Point(point.X + length + size - 1, point.Y + size + i));
                    }
                }
            }
        }

        /// <summary>
        /// Draws only a 1-pixel black border instead of filling the background; the bitmap copied
        /// at (1, 1) covers the inside.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (Pen borderPen = new Pen(Color.Black))
                e.Graphics.DrawRectangle(borderPen, 0, 0, ClientSize.Width-1, ClientSize.Height-1);
        }

        /// <summary>
        /// Repaints on focus changes because selected rows use focusItemColor only while focused;
        /// OnLostFocus does the same.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// Handles navigation keys on key-down and returns true so they are consumed instead of
        /// moving focus; other keys, other messages and an empty list go to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100)
            { // WM_KEYDOWN
                if (items.Count == 0)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                // Handle
                Keys key = keyData & Keys.KeyCode;
                // Keys are masked to their key code, so modifiers do not change the action; with
                // nothing selected SelectedIndex is -1, so Down selects row 0.
                switch (key)
                {
                    case Keys.Down:
                        if (SelectedIndex < items.Count - 1)
                        {
                            int select = SelectedIndex + 1;
                            SelectedIndex = select;
                            EnsureVisible(select);
                            this.Refresh();
                        }
                        break;
                    case Keys.Up:
                        // vs.Minimum keeps its default of 0, so Up stops at row 0; with nothing
                        // selected -1 is not greater, and Up does nothing.
                        if (SelectedIndex > vs.Minimum)
                        {
                            int select = SelectedIndex - 1;
                            SelectedIndex = select;
                            EnsureVisible(select);
                            this.Refresh();
                        }
                        break;
                    case Keys.Next:
                        // Moves by DrawCount rows, capped at the last item, e.g. 20 items and
                        // DrawCount 5 take row 17 to row 19.
                        SelectedIndex = Math.Min(items.Count - 1, SelectedIndex + DrawCount);
                        EnsureVisible(SelectedIndex);
                        this.Refresh();
                        break;
                    case Keys.Prior:
                        // Moves back by DrawCount rows, floored at vs.Minimum.
                        SelectedIndex = Math.Max(vs.Minimum, SelectedIndex - DrawCount);
                        EnsureVisible(SelectedIndex);
                        this.Refresh();
                        break;
                    case Keys.Home:
                        SelectedIndex = 0;
                        EnsureVisible(SelectedIndex);
                        this.Refresh();
                        break;
                    case Keys.End:
                        SelectedIndex = items.Count - 1;
                        EnsureVisible(SelectedIndex);
                        this.Refresh();
                        break;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
