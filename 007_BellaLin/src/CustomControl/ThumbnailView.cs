/*
 * Shows a long virtual list of thumbnails in a scrollable WinForms control, using a fixed pool of
 * item controls that the nested RingList reuses for every index sharing the same remainder modulo
 * the pool size. The owner assigns createItem, then sets ItemCount. RenewRetrieveItem then places
 * the pooled controls for the lines visible at the current scroll offset and queues them. Retrieve
 * runs on Application.Idle and timer1 and passes each queued item to the RetrieveItem handler.
 * OnPaint renders the visible pooled controls, which stay hidden children, into an off-screen
 * bitmap and copies it to the screen. Mouse, wheel and key input move focus, scroll and change
 * selection, and report each change through ItemUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CustomControl
{
    //T外部プロパティを変更しても、即反映されずもっさりとした反応になる場合はRefreshPropertiesを指定してください
    public class ThumbnailView : System.Windows.Forms.Control, INotifyPropertyChanged
    {
        /// <summary>
        /// Called once per queued item by Retrieve; returning true makes Retrieve attach e.toolTip
        /// to the item's ToolTipArea. The scroll bar handler also raises it with a null argument,
        /// so handlers have to accept e == null.
        /// </summary>
        public delegate bool RetrieveItemEventHandler(object sender, RetrieveItemArgs e);

        /// <summary>
        /// Raised by Retrieve for every queued item and, with null arguments, on each scroll bar
        /// Scroll.
        /// </summary>
        public event RetrieveItemEventHandler RetrieveItem;
        /// <summary>
        /// Receives every selection, focus, click and key notification, each built as a
        /// ThumbnailItemUpdateArgs whose UpdateType says which kind it is.
        /// </summary>
        public event ThumbnailItemUpdateEventHandler ItemUpdate;

        /// <summary>
        /// One pending load request: the virtual index and the pooled control now standing for it.
        /// The handler may fill toolTip.
        /// </summary>
        public class RetrieveItemArgs
        {
            /// <summary>
            /// サムネイル貼り付けインデックス
            /// </summary>
            public int index;
            /// <summary>
            /// サムネイルのアイテムコントロール
            /// </summary>
            public IThumbnailItem itemControl;
            /// <summary>
            /// ツールチップ文字
            /// </summary>
            public string toolTip;
        }


        //見た目の方向
        // false   vertical:True  | |
        //         vertical:False | |
        //                        | |
        // true    vertical:True  ========
        //         vertical:False  ========
        //                        ========
        
        private bool resized = false; //サイズ変更
        /// <summary>
        /// Client-sized back buffer that OnPaint composes into. It is recreated on every resize and
        /// is not allocated while either client dimension is zero.
        /// </summary>
        private Bitmap offScreen; //オフスクリーン用Bitmap

        /// <summary>
        /// Factory for pooled item controls. Initialize casts each result to Control, so the
        /// factory has to return Control-derived objects.
        /// </summary>
        public CreateThumbnailItem createItem;
        /// <summary>
        /// Items waiting for RetrieveItem. While it is non-empty, OnPaint leaves the off-screen
        /// bitmap as it was and only copies it again.
        /// </summary>
        private List<RetrieveItemArgs> retrieveItemList = null;

        /// <summary>
        /// Set once the pool has been filled, so Initialize creates controls only once.
        /// </summary>
        private bool initCtrlList = false;
        /// <summary>
        /// Ringリストによる大量リストアイテムの値を仮想記憶させる
        /// </summary>
        private RingList<IThumbnailItem> thmCtrlList = null; //サムネイルのアイテムの仮想リスト



        /// <summary>
        /// Layout direction. When true, items fill a column top to bottom and lines advance left to
        /// right. When false, items fill a row and lines advance downward.
        /// </summary>
        private bool horizontally = false; //並びの方向
        /// <summary>
        /// 並びの方向。
        /// trueで横。falseで縦方向に並び
        /// </summary>
        [Browsable(true), Category("その他"), Description("アイテムを横並びに表示します。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool Horizontally
        {
            get { return horizontally; }
            // Only the scroll bar geometry is recalculated here; thumbnailRowLength and
            // thumbnailAdvanceLength keep their old orientation until ResetCtrlList runs.
            set { horizontally = value; ResizeScrollBar(); }
        }

        /// <summary>
        /// 仮想リストの数を設定します。
        /// CreateThumbnailItemデリゲイト設定後に外部から設定してください。
        /// </summary>
        [Browsable(true), Category("その他"), Description("アイテムの仮想リストの個数を設定します。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int ItemCount
        {
            get { return thmCtrlList.Count; }
            set
            {
                // Fills the pool on first use when the handle has not been created yet. Without
                // createItem the count is still stored, but there are no pooled controls to read.
                if ((createItem != null) && !thmCtrlList.IsCreate)
                {
                    Initialize();
                }

                // Setting the count clears every recorded slot index, so every visible item is
                // queued again below.
                thmCtrlList.Count = value;

                // Silently ignored when value is 0, because the setter accepts only indices below
                // Count.
                FocusItemIndex = 0;

                // 全体のサイズに合わせてスクローラーバーの調整
                ResizeScrollBar();
                // 表示の更新
                ScrollThumbnail(0);

                // Must come after ResizeScrollBar, because it reads rowCount and the clamped
                // scroll value to decide which indices are visible.
                RenewRetrieveItem();
            }
        }

        /// <summary>
        /// First virtual index that RenewRetrieveItem found at least partly on screen. Many loops
        /// start from it.
        /// </summary>
        private int firstItemIndex = 0; //表示のための一番初めの仮想リストのインデックス
        /// <summary>
        /// Exclusive end of the visible range. It is the index at which RenewRetrieveItem stopped,
        /// or Count.
        /// </summary>
        private int endItemIndex = 0; //表示のための一番最後の仮想リストのインデックス

        /// <summary>
        /// Zero means no limit. Otherwise ResizeScrollBar caps rowCount at this value. The setter
        /// does not re-lay out by itself.
        /// </summary>
        private int rowCountMaxmum = 0; //並び方向の最大アイテム数
        /// <summary>
        /// 並び方向に並べるアイテム数に制限を設ける時に最大数を指定します。
        /// </summary>
        [Browsable(true), Category("その他"), Description("並び方向に並べるアイテム数に制限を設ける時に最大数を指定します。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [SettingsBindable(true)]
        public int RowCountMaxmum
        {
            get { return rowCountMaxmum; }
            set
            {
                rowCountMaxmum = value;
            }
        }
        /// <summary>
        /// Written by RenewRetrieveItem and read nowhere else in this class.
        /// </summary>
        private int advanceCount = 0; // 表示しているアイテムの数

        /// <summary>
        /// Items per line across the layout direction, as computed by ResizeScrollBar. It is never
        /// below 1 while items exist, so the divisions by it are safe.
        /// </summary>
        private int rowCount = 1; // 並び方向に表示しているアイテムの数

        private bool multiSelect = true;
        /// <summary>
        /// 複数選択モード
        /// </summary>
        [Browsable(true), Category("その他"), Description("複数選択モード。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [SettingsBindable(true)]
        public bool MultiSelect
        {
            get { return multiSelect; }
            set { multiSelect = value; }
        }

        /// <summary>
        /// Virtual index of the keyboard focus. RenewRetrieveItem clamps it to Count - 1.
        /// </summary>
        private int focusItemIndex = 0; //キーボード選択インデックス 初期値0
        /// <summary>
        /// キーボードやクリック選択したインデックスの値を取得・設定します。
        /// </summary>
        public int FocusItemIndex
        {
            get
            {
                return focusItemIndex;
            }
            set
            {
                // Out-of-range values are ignored without error.
                if ((value >= 0) && (value < thmCtrlList.Count))
                {
                    // The old focus is cleared first. Because the pool is shared, this clears the
                    // flag on whichever control index focusItemIndex maps to.
                    if (focusItemIndex < thmCtrlList.Count)
                    {
                        thmCtrlList[focusItemIndex].ItemFocused = false;
                    }
                    focusItemIndex = value;
                    thmCtrlList[value].ItemFocused = true;
                }
            }
        }

        /// <summary>
        /// 最後のサムネイルにフォーカスを移動します。
        /// </summary>
        public void FocusLastThumbnail()
        {
            // An empty list leaves the focus and selection untouched.
            int lastIndex = thmCtrlList.Count - 1;
            if (lastIndex < 0)
            {
                return;
            }

            // Walks the whole virtual range. With the ring pool, each control is cleared once for
            // every index that maps to it.
            for (int i = 0; i < thmCtrlList.Count; i++)
            {
                thmCtrlList[i].Selected = false;
            }

            // Written to the field, not the property, so no ItemFocused flag is changed here. Seek
            // ends in RenewRetrieveItem, which sets ItemFocused on the visible items from this
            // field.
            focusItemIndex = lastIndex;
            Seek(lastIndex);
        }

        /// <summary>
        /// 指定したインデックスのサムネイルを選択してフォーカスを移動します。
        /// </summary>
        /// <param name="index"></param>
        public void FocusThumbnailAtIndex(int index)
        {
            if ((index < 0) || (index >= thmCtrlList.Count))
            {
                return;
            }

            // The view scrolls only when the target lies before the visible range; a target after
            // it is selected without scrolling.
            if (index < firstItemIndex)
            {
                Seek(index);
            }
            // The index passed here is replaced: ThumbnailItemUpdateEvent looks up the index by
            // control identity, starting at firstItemIndex.
            ThumbnailItemUpdateArgs args = new ThumbnailItemUpdateArgs(0, ThumbnailItemUpdateArgs.UpdateType.Select, thmCtrlList[index]);
            ThumbnailItemUpdateEvent(thmCtrlList[index], args);
        }

        private int thumbnailImageSize = 160;
        /// <summary>
        /// サムネイルの正方形編
        /// </summary>
        [Browsable(true), Category("その他"), Description("サムネイルの大きさを指定します。")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [SettingsBindable(true)]
        public int ThumbnailImageSize
        {
            get { return thumbnailImageSize; }
            set
            {
                // PropertyChanged fires on every assignment, but the pool is rebuilt only when the
                // size actually changes and a factory exists.
                var chenge = thumbnailImageSize != value;
                thumbnailImageSize = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ThumbnailImageSize"));
                }

                if (chenge && (createItem != null))
                {
                    // Saved before ResetCtrlList, because the new item size changes rowCount and
                    // the scroll range. Seek then brings the same first item back into view.
                    int idx = firstItemIndex;
                    ResetCtrlList();
                    RenewRetrieveItem();
                    Seek(idx);
                }
            }
        }

        /// <summary>
        /// Overwritten by ResetCtrlList from the first pooled control's size: its width when
        /// horizontal, its height when vertical.
        /// </summary>
        private int thumbnailAdvanceLength = 160;   //サムネイルの画像開始地点から次の画像開始地点までの長さをpixelで
        /// <summary>
        /// Cell length across the layout direction. It divides rowLength to get rowCount.
        /// </summary>
        private int thumbnailRowLength = 160;   //サムネイルの並び方向の長さをpixelで
        /// <summary>
        /// Whichever of the two scroll bars matches the layout direction, as chosen in
        /// ResizeScrollBar. Most scrolling code reads only this one.
        /// </summary>
        private ScrollBar activeScrollBar;
        /// <summary>
        /// Control extent across the layout direction (Height when horizontal, Width when
        /// vertical). The full extent is used, without subtracting the scroll bar.
        /// </summary>
        private int rowLength; // 並び方向の長さ
        private int advanceLength; // 進む方向の長さ

        /// <summary>
        /// Anchor for Shift range selection. It is updated after each click or keyboard selection
        /// and starts at -1.
        /// </summary>
        private int selectThresholdItemIndex = -1;

        /// <summary>
        /// Client-coordinate point where a drag may start. Point.Empty means no drag is armed.
        /// </summary>
        private Point mouseDownPoint = Point.Empty; //マウスダウンポイント
        private Point mouseMovePoint = Point.Empty; //マウス移動したポイント
        /// <summary>
        /// Mouse-down point with the scroll offset added along the advance axis, so MouseUp can
        /// compare it against item cells in scrolled content coordinates.
        /// </summary>
        private Point coordinateMouseDownPoint = Point.Empty; //マウスクリックした座標をスクロールバーの位置で調整した座標
        private int mouseDownScrollVal; //マウスがダウンした時のスクロールバー値
        /// <summary>
        /// Set by OnPaint when a drag rectangle touches more than one visible item.
        /// ThumbnailView_MouseUp reports a range selection only when it is set.
        /// </summary>
        private bool selectedMultiTtems = false; //複数選択されているかのフラグ

        /// <summary>
        /// Creates a pool of 300 item slots but no controls yet; controls are created by Initialize
        /// once createItem is known.
        /// </summary>
        public ThumbnailView()
        {
            // サムネイル総数仮の値
            int thmCount = 300;

            //サムネイルのアイテムCtrlリスト
            thmCtrlList = new RingList<IThumbnailItem>(thmCount);
            
            // この呼び出しはデザイナーで必要です。
            InitializeComponent();

            /*---ここから-----------------------*/
            // ダブルバッファリング設定
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.Selectable
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                , true);
            /*---ここまで-----------------------*/

            // スクローラーバーの調整
            ResizeScrollBar();

            // 定期処理のデリゲート登録
            Application.Idle += new EventHandler(Retrieve);
            // Application.Idle is static, so this subscription keeps the control reachable until
            // Dispose removes it.
            MouseWheel += new MouseEventHandler(mouseWheel);

            // Stays off until RenewRetrieveItem sees at least one item.
            TabStop = false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Warns when items were requested before a factory existed; in that case ItemCount
            // skipped Initialize.
            if ((createItem == null) && (thmCtrlList.Count != 0))
            {
                MessageBox.Show("ASSART!! ThumbnailViewはLoadの前にdelegateのcreateItemを設定してください");
            }

            if (createItem != null)
            {
                // Does nothing if ItemCount already filled the pool.
                Initialize();
            }
        }

        /// <summary>
        /// リストアイテムの初期化を行います。
        /// 初回初期化の後は内容の更新は行いません。
        /// </summary>
        private void Initialize()
        {
            if (!initCtrlList)
            {
                // Capacity is the pool size (300 from the constructor). Every slot gets its own
                // control.
                for (int i = 0; i < thmCtrlList.Capacity; i++)
                {
                    // Each control is hidden and added as a child so it can take focus and
                    // tooltips. OnPaint draws it into the back buffer through InvokePaint instead
                    // of letting it paint itself.
                    IThumbnailItem control = createItem();
                    ((Control)(object)control).Visible = false;
                    ((Control)(object)control).TabStop = false;
                    //コントロールを追加
                    Controls.Add((Control)(object)control);
                    // Add also increases the ring's count. ItemCount later overwrites that count
                    // with the virtual item count.
                    thmCtrlList.Add(control);
                }

                // Needs the pool to be full, because ResetCtrlList returns early until IsCreate is
                // true.
                ResetCtrlList();
                initCtrlList = true;
            }
        }

        /// <summary>
        /// 所有しているコントロールを描画します。
        /// 選択している場合は選択範囲の表示を行います。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //マウス選択位置
            Rectangle mouseSelectRect = Rectangle.Empty;

            // While dragging, the down point is shifted by the scrolling done since mouse-down.
            // Example: down at Y 200 with scroll 0, now scrolled to 160, gives Y 40. Negative move
            // coordinates are replaced by 1.
            if (mouseMovePoint != Point.Empty)
            {//マウス移動中
                using (Pen pen = new Pen(Color.White, 2))
                {
                    //スクロールバーの伸び縮みを調整する
                    int calcMouseDownPointY = mouseDownPoint.Y + (mouseDownScrollVal - activeScrollBar.Value);
                    //マウス移動中のポイントを計算
                    int fixMouseMovePointX = 0;
                    int fixMouseMovePointY = 0;
                    fixMouseMovePointX = mouseMovePoint.X < 0 ? 1 : mouseMovePoint.X;
                    fixMouseMovePointY = mouseMovePoint.Y < 0 ? 1 : mouseMovePoint.Y;
                    //位置座標計算を行う；
                    mouseSelectRect = new Rectangle(
                        Math.Min(mouseDownPoint.X, fixMouseMovePointX),
                        Math.Min(calcMouseDownPointY, fixMouseMovePointY),
                        Math.Abs(fixMouseMovePointX - mouseDownPoint.X),
                        Math.Abs(fixMouseMovePointY - calcMouseDownPointY)
                        );
                }
            }

            // The buffer is repainted only when no load requests are pending; otherwise the last
            // composed image is shown again.
            Graphics g = Graphics.FromImage((Image)offScreen);

            if ((retrieveItemList == null) || (retrieveItemList.Count == 0))
            { //データ読み込み完了している

                g.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);

                // Reset on each full redraw and set again below once a drag rectangle covers two
                // or more visible items.
                selectedMultiTtems = false;
                int multiSelectCount = 0;

                // Only the visible range is drawn. Each pooled control renders into its own
                // temporary bitmap, which is then copied to its Location in the back buffer.
                for (int i = firstItemIndex; i < endItemIndex; i++)
                {
                    Control ctrl = (Control)(object)thmCtrlList[i];

                    //Bitmapオブジェクト作成
                    Bitmap itemMap = new Bitmap(ctrl.Size.Width, ctrl.Size.Height);
                    Graphics g2 = Graphics.FromImage(itemMap);

                    PaintEventArgs pe = new PaintEventArgs(g2, ctrl.ClientRectangle);

                    if (mouseMovePoint != Point.Empty)
                    {
                        // During a drag, selection follows the rubber band: any visible item whose
                        // bounds intersect the rectangle is marked selected, and every other
                        // visible item is unmarked.
                        thmCtrlList[i].Selected = (Rectangle.Intersect(mouseSelectRect, new Rectangle(ctrl.Location, ctrl.Size)) != Rectangle.Empty);

                        if (thmCtrlList[i].Selected)
                        {
                            ++multiSelectCount;
                        }

                        if (multiSelectCount > 1)
                        {
                            selectedMultiTtems = true;
                        }
                    }

                    //コントロールを描画する
                    InvokePaint(ctrl, pe);

                    //オフスクリーンに描画する
                    g.DrawImage(itemMap, new Point(ctrl.Location.X, ctrl.Location.Y));

                    // The per-item bitmap and graphics are created on every paint, so both are
                    // disposed on every pass.
                    itemMap.Dispose();
                    g2.Dispose();
                }

            }

            // The back buffer is drawn one pixel in from the top-left corner of the control.
            e.Graphics.DrawImage(offScreen, 1, 1);
            g.Dispose();

            // The drag rectangle is drawn last, directly on screen, so it sits above every item.
            if (mouseMovePoint != Point.Empty)
            {//マウス移動中
                using (Pen pen = new Pen(Color.Orange, 2))
                {
                    e.Graphics.DrawRectangle(pen, mouseSelectRect);
                }
            }
        }

        /// <summary>
        /// 仮想リストの再計算処理
        /// </summary>
        private void ResetCtrlList()
        {
            // Returns until Initialize has filled every slot.
            if (!thmCtrlList.IsCreate)
            {
                return;
            }

            // 各アイテムのサイズを設定する
            for (int i = 0; i < thmCtrlList.Capacity; i++)
            {
                // GetItem addresses physical slots, so every pooled control is resized regardless
                // of which virtual index it currently holds.
                thmCtrlList.GetItem(i).SetImageSize(thumbnailImageSize);
            }

            // 並びの方向でアイテムの並ぶ数を変える
            if (horizontally)
            {
                // All cells take the first control's size, so the layout assumes every pooled
                // control is the same size after SetImageSize.
                thumbnailRowLength = thmCtrlList[0].Size.Height;
                thumbnailAdvanceLength = thmCtrlList[0].Size.Width;
            }
            else
            {
                thumbnailRowLength = thmCtrlList[0].Size.Width;
                thumbnailAdvanceLength = thmCtrlList[0].Size.Height;
            }

            //スクローラーバーのサイズ再計算サイズ更新
            ResizeScrollBar();
        }

        /// <summary>
        /// マウスボタンイベント
        /// フォーカスをあてる
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The scroll bar gets focus first; if an item is hit, focus moves to the view itself.
            activeScrollBar.Focus();

            for (int i = firstItemIndex; i < endItemIndex; i++)
            {
                Control ctrl = (Control)(object)thmCtrlList[i];
                if (ctrl.Bounds.Contains(e.Location))
                {
                    // The click is forwarded with coordinates relative to the item.
                    thmCtrlList[i].OnClicked(new MouseEventArgs(e.Button, e.Clicks, e.X - ctrl.Location.X, e.Y - ctrl.Location.Y, e.Delta));
                    this.Focus();

                    // Right-clicking an unselected item without Ctrl or Shift first makes it the
                    // only selection; right-clicking inside an existing selection keeps that
                    // selection. RightButtonClick is raised in both cases.
                    if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                    {
                        //未選択状態且つ複数選択キーコントロール状態以外
                        if ((thmCtrlList[i].Selected == false)
                          && ((ModifierKeys & Keys.Control) == 0)
                          && ((ModifierKeys & Keys.Shift) == 0))
                        {
                            ThumbnailItemUpdateEvent(ctrl, new ThumbnailItemUpdateArgs(i, ThumbnailItemUpdateArgs.UpdateType.Select, ctrl));
                        }

                        if (ItemUpdate != null)
                        {
                            ItemUpdate(this, new ThumbnailItemUpdateArgs(i, ThumbnailItemUpdateArgs.UpdateType.RightButtonClick, ctrl));
                        }
                    }
                    else if (e.Clicks == 2)
                    {
                        if (ItemUpdate != null)
                        {
                            ItemUpdate(this, new ThumbnailItemUpdateArgs(i, ThumbnailItemUpdateArgs.UpdateType.DoubleClick, ctrl));
                        }
                        // Double-click returns early: no drag is armed and no Refresh happens
                        // here.
                        return;
                    }
                    else
                    {
                        ThumbnailItemUpdateEvent(ctrl, new ThumbnailItemUpdateArgs(i, ThumbnailItemUpdateArgs.UpdateType.Select, ctrl));
                    }
                    break;
                }
            }

            // A drag is armed on every mouse-down in multi-select mode, including one on an item;
            // MouseMove only starts the rubber band once the pointer moves with a button held.
            if (multiSelect)
            {//複数選択可能状態
                mouseDownPoint = e.Location;    //マウスのダウンポイントを取得
                // Example, vertical layout: a click at (40, 100) with scroll value 320 stores (40,
                // 420), the same point in unscrolled content.
                coordinateMouseDownPoint = horizontally ? new Point(e.Location.X + activeScrollBar.Value, e.Location.Y) : new Point(e.Location.X, e.Location.Y + activeScrollBar.Value);   //スクロールバーの位置で計算した値
                mouseDownScrollVal = activeScrollBar.Value; //マウスダウン時のスクロールバー値
            }

            // Refresh is called even when nothing was hit, so the cleared selection is repainted.
            Refresh();
        }

        /// <summary>
        /// スクロールバーのサイズを調整し再計算する
        /// </summary>
        private void ResizeScrollBar()
        {
            // Can run before InitializeComponent has created the bars, for example from the
            // Horizontally setter.
            if ((vScrollBar1 == null) || (hScrollBar1 == null) || (thmCtrlList == null))
            {
                return;
            }

            // The active bar is docked along the far edge. Its geometry also decides rowLength and
            // advanceLength for all later layout.
            if (horizontally)
            {
                //横方向右側
                int scrollBarW = this.Height - hScrollBar1.Height;
                hScrollBar1.Location = new Point(0, scrollBarW);
                hScrollBar1.Size = new Size(this.Width, hScrollBar1.Height);

                rowLength = this.Height;
                advanceLength = this.Width;
                activeScrollBar = hScrollBar1;
                vScrollBar1.Enabled = false;
            }
            else
            {
                //縦方向下側
                int scrollBarW = this.Width - vScrollBar1.Width;
                vScrollBar1.Location = new Point(scrollBarW, 0);
                vScrollBar1.Size = new Size(vScrollBar1.Width, this.Height);

                rowLength = this.Width;
                advanceLength = this.Height;
                activeScrollBar = vScrollBar1;
                hScrollBar1.Enabled = false;
            }

            activeScrollBar.Enabled = true;

            // Both bars are hidden first; the active one is shown again only if the content is
            // longer than the view.
            vScrollBar1.Hide();
            hScrollBar1.Hide();

            if (thmCtrlList.Count != 0)
            {
                // Example: width 516 and 160-pixel cells give rowCount 3.
                rowCount = rowLength / thumbnailRowLength;

                if (rowCount == 0)
                {// ゼロだと割り算できないので、インデックスは返して、表示が見えないだけで集計する
                    rowCount = 1;
                }

                // 並び方向のアイテムの最大値の設定がある場合
                if ((rowCountMaxmum != 0) && (rowCount > rowCountMaxmum))
                {
                    rowCount = rowCountMaxmum;
                }

                // thmCtrlList.Countをrowで割るとアイテムの進行方向の数を求める。
                int ThumbnailCoumtc = thmCtrlList.Count / rowCount;

                // Rounds up, so a partly filled last line still counts. Example: 10 items with
                // rowCount 3 gives 3 lines plus 1 for the remainder, so 4 lines.
                if ((ThumbnailCoumtc == 0) || ((thmCtrlList.Count % rowCount) != 0))
                {
                    //残りのインデックスにも表示しているので１足す
                    ThumbnailCoumtc++;
                }

                // Pixels of content beyond the view. Example: 4 lines × 160 - 264 height = 376.
                int scrollBarW = ThumbnailCoumtc * thumbnailAdvanceLength - advanceLength;

                if (scrollBarW > 0)
                {
                    // 表示している範囲内のサムネイルを提供する
                    int adCount = advanceLength / thumbnailAdvanceLength;

                    if (adCount == 0)
                    {// ゼロだと割り算できないので、インデックスは返して、表示が見えないだけで集計する
                        adCount++;
                    }

                    // Maximum is set to overflow plus one page, so Maximum - LargeChange equals
                    // the overflow (376 in the example), the largest offset the other methods
                    // clamp to.
                    activeScrollBar.Maximum = scrollBarW + thumbnailAdvanceLength * adCount;
                    activeScrollBar.LargeChange = thumbnailAdvanceLength * adCount;
                    activeScrollBar.SmallChange = thumbnailAdvanceLength;

                    if (activeScrollBar.LargeChange >= activeScrollBar.Maximum)
                    {
                        //スクロールバーがスクロールできないようなサイズ
                        activeScrollBar.LargeChange = scrollBarW / 2;
                        activeScrollBar.SmallChange = activeScrollBar.LargeChange / 2;

                    }

                    activeScrollBar.Show();
                }
            }

            // A bar that ended up hidden is reset to 0, so a later RenewRetrieveItem uses offset
            // 0.
            if (!vScrollBar1.Visible)
            {
                vScrollBar1.Value = 0;
            }

            if (!hScrollBar1.Visible)
            {
                hScrollBar1.Value = 0;
            }
        }

        /// <summary>
        /// サムネイルサイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThumbnailView_Resize(object sender, EventArgs e)
        {
            // Both Resize and SizeChanged are wired to this handler, so it runs twice per size
            // change.
            if (offScreen != null)
            {
                offScreen.Dispose();
            }

            if ((ClientSize.Width != 0) && (ClientSize.Height != 0))
            {
                offScreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }

            // Re-layout is deferred: the flag and timer1 make Retrieve seek back to the current
            // first item on the next idle pass or tick.
            resized = true;
            timer1.Enabled = true;

            ResizeScrollBar();
        }

        
        /// <summary>
        /// アイテムがダウンロード中の場合はtrue
        /// </summary>
        public bool IsDownload
        {
            // While true, Retrieve returns at once, leaving the queue, the resize flag and timer1
            // untouched until it is cleared.
            set { download = value; }
        }
        private bool download = false;

        /// <summary>
        /// Shared by both scroll bars. RetrieveItem is raised with a null argument before the
        /// visible range is recomputed.
        /// </summary>
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            if (RetrieveItem != null)
                RetrieveItem(this, null);
            RenewRetrieveItem();
        }

        /// <summary>
        /// 親から要求されるサムネイルのダウンロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Retrieve(object sender, EventArgs e)
        {
            // Runs on every Application.Idle and every timer1 tick, so it returns early whenever
            // there is no handler or a download is in progress.
            if ((RetrieveItem == null) || download)
            {
                return;
            }

            if (resized)
            {// サイズ変更時
                // Seek already calls RenewRetrieveItem, so the explicit call after it lays out and
                // queues the visible items a second time.
                if (createItem != null)
                {
                    Seek(firstItemIndex);
                    RenewRetrieveItem();
                }
            }

            resized = false;

            // timer1 is only a wake-up for pending work. It is turned off here and turned on again
            // by whoever queues more.
            timer1.Enabled = false;

            if (retrieveItemList != null)
            {
                for (int i = 0; i < retrieveItemList.Count; i++)
                {
                    IThumbnailItem item = retrieveItemList[i].itemControl;
                    if (item.Image != null)
                    {
                        // The old image is disposed and cleared before the handler runs, so a
                        // pooled control never shows the picture of the index it held before.
                        item.Image.Dispose();
                        item.Image = null;
                    }
                    if (RetrieveItem(this, retrieveItemList[i]))
                    {
                        toolTip1.SetToolTip(item.ToolTipArea, retrieveItemList[i].toolTip);
                        toolTip1.Active = true;
                    }
                }
                // Clearing the queue lets the Refresh below recompose the back buffer in OnPaint.
                retrieveItemList = null;
            }
            //この部分がサムネイルが増えると負担をかけてしまう
            Refresh(); //再描画
        }

        public void RefreshItem(int index)
        {
            // Requests outside the visible range are ignored, because their pooled controls may
            // currently stand for other indices.
            if ((index >= firstItemIndex) && (index < endItemIndex))
            {
                refreshItem(index);
            }
        }

        private void refreshItem(int index)
        {
            // ダウンロード用アイテムの取得
            if (retrieveItemList == null)
            {
                // Adds to any pending queue instead of replacing it.
                retrieveItemList = new List<RetrieveItemArgs>();
            }

            IThumbnailItem item = thmCtrlList[index];

            RetrieveItemArgs rtrArgs = new RetrieveItemArgs();
            rtrArgs.index = index;
            rtrArgs.itemControl = thmCtrlList[index];

            retrieveItemList.Add(rtrArgs);

            // Starts timer1 so Retrieve handles the request even when the application never goes
            // idle.
            timer1.Enabled = true;
        }

        /// <summary>
        /// 各アイテムコントロールの位置を再計算してから
        /// 描画対象データを修正する
        /// </summary>
        public void RenewRetrieveItem()
        {
            // TabStop follows whether there is anything to focus.
            TabStop = thmCtrlList.Count > 0;

            if (thmCtrlList.Count == 0)
            {
                // With no items, nothing is drawn; firstItemIndex is left as it was.
                endItemIndex = 0;
                return;
            }

            if (createItem == null)
            {
                MessageBox.Show("ASSART!! ThumbnailViewにサムネイル生成delegateのcreateItemがセットされていません");
                return;
            }

            // スクローラーの位置を取得して
            // 進行方向の移動量を取得する
            int offset = (activeScrollBar.Value > 0) ? activeScrollBar.Value : 0;

            // Replaces any unprocessed queue; only items visible from this pass will be loaded.
            retrieveItemList = new List<RetrieveItemArgs>();

            //描画対象範囲取得とダウンロード要求
            int i = 0;
            firstItemIndex = -1; //初期設定
            if (focusItemIndex >= thmCtrlList.Count)
            {
                focusItemIndex = thmCtrlList.Count - 1;
            }

            //advance: 進行方向 row: 進行方向に直行する方向
            for (i = 0; i < thmCtrlList.Count; i++)
            {
                // 進行方向に対してアイテムを割合で配置する
                int advance = (i / rowCount) * thumbnailAdvanceLength - offset;
                // 直行方向に対してアイテムを割合で配置する
                int row = (i % rowCount) * thumbnailRowLength;

                // An item starting exactly at the far edge (advance == advanceLength) is still
                // included, although none of it shows.
                if (advance > advanceLength)
                {// 表示範囲外はループを打ち切る
                    //表示完了して、それ以降のアイテムは計算しなくてよい
                    break;
                }

                // An item counts as visible when any part of it is on screen. The row condition
                // always holds, because row is never negative.
                if ((advance + thumbnailAdvanceLength > 0)
                    && (row + thumbnailRowLength >= 0))
                {//表示範囲内にアイテムがあるかの条件判定
                    //部分的でも裏で表示されてOKなアイテムは集計する

                    // 最初にサムネイル作成対象が見つかったインデックスを記録する
                    if (firstItemIndex == -1)
                    {               //初回だったら
                        firstItemIndex = i;     //とりあえずはじめだけ
                    }

                    if (i >= thmCtrlList.Count)
                    {
                        break;
                    }

                    IThumbnailItem item = thmCtrlList[i];
                    item.ItemFocused = (i == focusItemIndex);

                    // A slot's recorded index is written only through the RingList indexer setter,
                    // so after Count is reset every visible item is queued here.
                    if (!thmCtrlList.IsIndex(i))
                    {
                        refreshItem(i);
                    }

                    // 並び順の方向に応じて座標の位置を指定する
                    Point location = (horizontally ? new Point(advance, row) : new Point(row, advance));

                    item.Location = location;
                }
            }

            // firstItemIndexの値がループで決まらなかった場合。
            // 表示するものがないはずなので、最初の値を対象とする。
            if (firstItemIndex == -1)
            {
                firstItemIndex = 0;
            }

            endItemIndex = i;
            //描画対象数を縦向きのサムネイルの数に変換
            advanceCount = i - (firstItemIndex / rowCount);

            // Wakes Retrieve to process the queue just built.
            timer1.Enabled = true;

            Refresh();
        }

        /// <summary>
        /// 指定したインデックスのサムネイルが表示されるようにスクロールする
        /// </summary>
        public void Seek(int index)
        {
            // With the bar hidden, the scroll stays where it is and only the layout is recomputed.
            if (rowCount != 0 && activeScrollBar.Visible)
            {
                // Scrolls so that the line containing index starts at the top. Example: index 7,
                // rowCount 3, cell 160 gives 320, limited to Maximum - LargeChange (376 in the
                // ResizeScrollBar example) and to at least 0.
                int advance = (index / rowCount);
                int offset = thumbnailAdvanceLength * advance;
                if (offset > activeScrollBar.Maximum - activeScrollBar.LargeChange)
                {// 表示可能より譲るとき
                    offset = activeScrollBar.Maximum - activeScrollBar.LargeChange;
                }
                if (offset < 0)
                {// ゼロ値以下の場合
                    offset = 0;
                }
                activeScrollBar.Value = offset;
            }

            RenewRetrieveItem();
        }

        private void SelectKeyControl(int index, bool byKeybord)
        {
            // A right click on an item that is already selected leaves the current selection
            // alone, so a context menu can act on it.
            if ((MouseButtons & MouseButtons.Right) == MouseButtons.Right)
            {
                if (thmCtrlList[index].Selected)
                {
                    return;
                }
            }

            //単一選択の場合
            if (!multiSelect
                || (((ModifierKeys & Keys.Shift) == 0) && ((ModifierKeys & Keys.Control) == 0)))
            {
                for (int i = 0; i < thmCtrlList.Count; i++)
                {
                    thmCtrlList[i].Selected = false;
                }

                // 選択クリアイベントを一つ実行する。
                if (ItemUpdate != null)
                {
                    ThumbnailItemUpdateArgs sndArgs = new ThumbnailItemUpdateArgs(0, ThumbnailItemUpdateArgs.UpdateType.SelectClear, null);
                    sndArgs.ByKeybord = byKeybord;
                    ItemUpdate(this, sndArgs);
                }
            }
        }

        private void multiSelectKeyControl(int index, bool byKeybord)
        {
            // A right click on a selected item returns before the anchor is moved.
            if ((MouseButtons & MouseButtons.Right) == MouseButtons.Right)
            {
                if (thmCtrlList[index].Selected)
                {
                    return;
                }
            }

            //複数選択のモードの場合
            if (multiSelect &&
                ((ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                // Shift selects the whole range between the anchor and index, inclusive. Example:
                // anchor 2 and index 5 send IndexList {2, 3, 4, 5} in one Select event whose Item
                // is null.
                int start = Math.Min(selectThresholdItemIndex, index);
                int end = Math.Max(selectThresholdItemIndex, index);

                // A Shift-click on the anchor itself sends nothing.
                if (end == start)
                {
                    return;
                }

                List<int> indexList = new List<int>();

                for (int i = start; i <= end; i++)
                {
                    indexList.Add(i);
                }

                // 複数選択のイベントを一つ実行する。
                if (ItemUpdate != null)
                {
                    ThumbnailItemUpdateArgs args = new ThumbnailItemUpdateArgs(index, ThumbnailItemUpdateArgs.UpdateType.Select, null);
                    args.IndexList = indexList;
                    args.ByKeybord = byKeybord;
                    ItemUpdate(this, args);
                }
            }

            // Every other click or key selection moves the anchor to this item.
            selectThresholdItemIndex = index;
        }

        /// <summary>
        /// サムネイル更新時のイベント
        /// </summary>
        private void ThumbnailItemUpdateEvent(object sender, ThumbnailItemUpdateArgs e)
        {
            // Focus is cleared on every index first, so only the matched item keeps it.
            for (int i = 0; i < thmCtrlList.Count; i++)
            {
                thmCtrlList[i].ItemFocused = false;
            }

            // The index is found by control identity, starting at firstItemIndex. Controls repeat
            // every pool-size indices, so the first visible index mapped to the sender is taken.
            for (int i = firstItemIndex; i < thmCtrlList.Count; i++)
            {
                if ((object)thmCtrlList[i] == sender)
                {
                    // May clear all selections, depending on the modifier keys, before this item
                    // is marked.
                    SelectKeyControl(i, false);

                    thmCtrlList[i].ItemFocused = true;

                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        // Ctrl toggles the item; a plain or Shift click always selects it.
                        thmCtrlList[i].Selected = !thmCtrlList[i].Selected;
                    }
                    else
                    {
                        thmCtrlList[i].Selected = true;
                    }

                    // The caller's index is overwritten with the one found, and ItemUpdate
                    // receives that args object.
                    e.Index = i;
                    this.FocusItemIndex = e.Index;
                    e.Item = thmCtrlList[i];

                    if (ItemUpdate != null)
                    {
                        ItemUpdate(this, e);
                    }

                    // Runs after the single-item event, so a Shift-click produces the item event
                    // and then the range event, and the anchor moves.
                    multiSelectKeyControl(i, false);
                    break;
                }
            }

            // Invalidates the children as well as the view.
            Invalidate(true);
        }

        /// <summary>
        /// フォーカスが当たった時の描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // The view repaints on both focus gain and loss.
            base.OnGotFocus(e);
            Invalidate();
        }

        /// <summary>
        /// フォーカスが失われた時の描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// キーが押された時の処理（何もしない）
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// マウスホイールイベントを行う
        /// 呼び出しイベントは初期化時にMouseWheelデリゲートを設定している
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel turns while a button is held are ignored. A positive Delta (wheel pushed away)
            // moves the scroll value back.
            if (e.Button == MouseButtons.None)
            {
                ScrollThumbnail(-e.Delta);
                RenewRetrieveItem();
            }
        }

        /// <summary>
        /// Clamps the new value to [Minimum, Maximum - LargeChange] and does nothing while the bar
        /// is hidden. It does not re-lay out items; callers follow it with RenewRetrieveItem.
        /// </summary>
        protected void ScrollThumbnail(int delta)
        {
            if (activeScrollBar.Visible)
            {
                int tarVal = activeScrollBar.Value + delta;
                if (tarVal > activeScrollBar.Maximum - activeScrollBar.LargeChange)
                {
                    tarVal = activeScrollBar.Maximum - activeScrollBar.LargeChange;
                }
                if (tarVal < activeScrollBar.Minimum)
                {
                    tarVal = activeScrollBar.Minimum;
                }
                activeScrollBar.Value = tarVal;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool ret = false;
            // Only key-down messages are handled here; every other message goes straight to the
            // base class.
            if (msg.Msg == 0x100)/* KEYDOWN */
            {

                int row, clm;

                // Arrow keys step by a whole line along the advance direction and by one item
                // across it. Vertical: Up and Down move by rowCount, Left and Right by 1.
                // Horizontal: the reverse.
                if (horizontally)
                {
                    row = rowCount;
                    clm = 1;
                }
                else
                {
                    row = 1;
                    clm = rowCount;
                }

                int sel = focusItemIndex;
                ThumbnailItemUpdateArgs.UpdateType updateType = ThumbnailItemUpdateArgs.UpdateType.Select;

                switch (keyData & Keys.KeyCode)
                {
                    // Up and Left stay put at the first line or item but still report the key as
                    // handled.
                    case Keys.Up:
                        if (sel >= clm)
                        {
                            sel -= clm;
                        }
                        ret = true;
                        break;

                    case Keys.Down:
                        // Moves only if a later line exists, landing on the last item when the
                        // line below is short. Example: rowCount 3, 10 items, sel 7 gives 3 - 2 +
                        // 1 = 2 > 1, so sel becomes 10 and is clamped to 9. From 9 the count is 1,
                        // so nothing moves and ret stays false.
                        if (((thmCtrlList.Count / clm) - (sel / clm) + ((thmCtrlList.Count % clm) != 0 ? 1 : 0)) > 1)
                        {
                            sel += clm;
                            if (sel >= thmCtrlList.Count)
                            {
                                sel = thmCtrlList.Count - 1;
                            }
                            ret = true;
                        }
                        break;

                    case Keys.Left:
                        if (sel >= row)
                        {
                            sel -= row;
                        }
                        ret = true;
                        break;

                    case Keys.Right:
                        if ((sel + row) < thmCtrlList.Count)
                        {
                            sel += row;
                        }
                        ret = true;
                        break;

                    // Enter, Space, Delete and Ctrl+A keep sel unchanged and leave ret false, so
                    // the base class still sees them afterwards.
                    case Keys.Return:
                        updateType = ThumbnailItemUpdateArgs.UpdateType.EnterKey;
                        break;

                    case Keys.Space:
                        updateType = ThumbnailItemUpdateArgs.UpdateType.SpaceKey;
                        break;

                    case Keys.Delete:
                        updateType = ThumbnailItemUpdateArgs.UpdateType.DeleteKey;
                        break;

                    case Keys.A:
                        if ((keyData & Keys.Control) == Keys.Control)
                        {// 全てを選択する
                            updateType = ThumbnailItemUpdateArgs.UpdateType.SelectAll;
                        }
                        break;

                    default:
                        // Any other key skips the selection logic entirely.
                        return base.ProcessCmdKey(ref msg, keyData);
                }

                // Number of items on fully visible lines. Example: rowCount 3 and a 264-pixel view
                // with 160-pixel cells gives 3.
                int maxRow = rowCount * (advanceLength / thumbnailAdvanceLength);
                // When the old focus is off screen, the view first jumps to the start of its line,
                // so the step below is taken relative to a visible position.
                if ((focusItemIndex < firstItemIndex) || (focusItemIndex >= (firstItemIndex + maxRow)))
                {
                    Seek(((focusItemIndex / rowCount) * rowCount));
                }

                // 現在表示しているインデックスの外にフォーカスが当たったときに画面内にフォーカスが入るように設定する
                if ((sel < firstItemIndex) || (((activeScrollBar.Value % thumbnailAdvanceLength) != 0) && (sel < (firstItemIndex + rowCount))))
                {
                    ScrollThumbnail(-(thumbnailAdvanceLength + (activeScrollBar.Value % thumbnailAdvanceLength)));
                }
                // A target past the fully visible lines scrolls forward by one line.
                if (sel >= (firstItemIndex + maxRow))
                {
                    ScrollThumbnail((thumbnailAdvanceLength));
                }

                // リストの指定範囲内
                if ((sel >= 0) && (sel < thmCtrlList.Count))
                {
                    if (updateType == ThumbnailItemUpdateArgs.UpdateType.Select)
                    {
                        // 表示のためのデータをここで格納
                        SelectKeyControl(sel, true);
                        thmCtrlList[sel].Selected = true;
                    }

                    // With Shift, an extra event is raised that carries the old focus index and
                    // the new target item, before the focus moves.
                    if (multiSelect && (updateType == ThumbnailItemUpdateArgs.UpdateType.Select)
                        && ((ModifierKeys & Keys.Shift) != 0))
                    {
                        var sndArgs = new ThumbnailItemUpdateArgs(focusItemIndex, updateType, null);
                        sndArgs.ByKeybord = true;
                        sndArgs.Item = thmCtrlList[sel];

                        if (ItemUpdate != null)
                        {
                            ItemUpdate(this, sndArgs);
                        }
                    }

                    FocusItemIndex = sel;
                    // Sent for every handled key except in multi-select mode with Ctrl held. It
                    // carries the new focus index, the target item and the key's UpdateType.
                    if (!multiSelect || ((ModifierKeys & Keys.Control) == 0))
                    {
                        var sndArgs = new ThumbnailItemUpdateArgs(focusItemIndex, updateType, null);
                        sndArgs.ByKeybord = true;
                        sndArgs.Item = thmCtrlList[sel];
                        if (ItemUpdate != null)
                        {
                            ItemUpdate(this, sndArgs);
                        }
                    }
                }
                
                // 描画対象の整理
                // 途中でシークを挟んだので再度描画をする
                RenewRetrieveItem();
            }

            if (ret)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ThumbnailView_MouseUp(object sender, MouseEventArgs e)
        {
            // Stops edge auto-scroll whenever any button is released.
            timerSelectScroll.Stop();

            if (selectedMultiTtems)
            {
                int loopCount = 0;
                // The release point is converted to content coordinates, as
                // coordinateMouseDownPoint was on mouse-down.
                Point tempMouseMovePoint = horizontally ? new Point(mouseMovePoint.X + activeScrollBar.Value, mouseMovePoint.Y) : new Point(mouseMovePoint.X, mouseMovePoint.Y + activeScrollBar.Value);
                Rectangle mouseSelectRect = new Rectangle(
                        Math.Min(coordinateMouseDownPoint.X, tempMouseMovePoint.X),
                        Math.Min(coordinateMouseDownPoint.Y, tempMouseMovePoint.Y),
                        Math.Abs(tempMouseMovePoint.X - coordinateMouseDownPoint.X),
                        Math.Abs(tempMouseMovePoint.Y - coordinateMouseDownPoint.Y)
                        );
                // Cells are computed from their virtual index rather than from control positions,
                // so items scrolled out of view during the drag are included too. Example,
                // vertical, rowCount 3, cell 160: item 4 covers (160, 160)–(320, 320).
                List<int> indexList = new List<int>();

                //存在するコントロール分Loopを回す
                for (int i = 0; i < thmCtrlList.Count; i++)
                {
                    if (mouseMovePoint != Point.Empty)
                    {
                        int thumnailX = horizontally ? thumbnailAdvanceLength * (i / rowCount) : thumbnailRowLength * (i % rowCount);
                        int thumnailY = horizontally ? thumbnailRowLength * (i % rowCount) : thumbnailAdvanceLength * (i / rowCount);
                        if (Rectangle.Intersect(mouseSelectRect, new Rectangle(thumnailX, thumnailY, horizontally ? thumbnailAdvanceLength : thumbnailRowLength, horizontally ? thumbnailRowLength : thumbnailAdvanceLength)) != Rectangle.Empty)
                        {
                            indexList.Add(i);
                            ++loopCount;
                        }
                        if (loopCount > 1)
                        {
                            selectedMultiTtems = true;
                        }
                    }
                }

                // Index of the item under the release point. When the point is on no visible item,
                // it stays 0 and MouseUpOutofRange is set.
                int idx = 0;
                bool outOfRange = true;
                for (int i = firstItemIndex; i < endItemIndex; ++i)
                {

                    if (((Control)(object)thmCtrlList[i]).Bounds.Contains(e.Location))
                    {
                        idx = i;
                        outOfRange = false;
                        break;
                    }
                }

                // One Select event carries the whole rectangle's index list; Item is left null.
                ThumbnailItemUpdateArgs args = new ThumbnailItemUpdateArgs(idx, ThumbnailItemUpdateArgs.UpdateType.Select, null);
                args.IndexList = indexList;
                args.ByKeybord = false;
                args.MouseUpOutofRange = outOfRange;
                if (ItemUpdate != null)
                {
                    ItemUpdate(this, args);
                }

                // キーの範囲選択の対象のためフォーカスアイテムインデックスの値を使用する
                selectThresholdItemIndex = FocusItemIndex;
            }

            // Clearing both points disarms the drag and removes the rubber band on the next paint.
            mouseDownPoint = Point.Empty;
            mouseMovePoint = Point.Empty;
        }

        /// <summary>
        /// スクロールバーを一番上に持っていく
        /// </summary>
        public void ScrollBarToTop()
        {
            // Only the scroll value changes; item positions are recomputed on the next
            // RenewRetrieveItem.
            if (activeScrollBar.Visible)
            {
                activeScrollBar.Value = 0;
                activeScrollBar.Show();
            }
        }

        /// <summary>
        /// フォーカスが当たっているかを確認する
        /// </summary>
        public override bool Focused
        {
            get
            {
                // Also true when any direct child has focus, such as a scroll bar (which
                // OnMouseDown focuses first) or a pooled item control.
                if (base.Focused)
                {
                    return true;
                }

                foreach (Control c in Controls)
                {
                    if (c.Focused)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// プロパティが変更された時
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// マウスムーブ時のイベント
        /// スクロールバーの値の変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThumbnailView_MouseMove(object sender, MouseEventArgs e)
        {
            // Releasing both buttons outside the control still cancels the drag on the next move.
            if ((MouseButtons & (MouseButtons.Left | MouseButtons.Right)) == 0)
            {//すべてのマウスボタンから手が離れた時
                timerSelectScroll.Stop();

                //開始位置と移動位置を初期化
                mouseDownPoint = Point.Empty;
                mouseMovePoint = Point.Empty;
            }

            if (mouseDownPoint != Point.Empty)
            {
                bool found = false;
                int i = 0;
                // On the first move of a drag started over an item, the selection is reset to that
                // item alone before the rubber band takes over.
                if (mouseMovePoint == Point.Empty)
                {//マウス移動直前だったら

                    // found is tested against the current pointer position, not the mouse-down
                    // point.
                    for (i = firstItemIndex; i < endItemIndex; i++)
                    {
                        if (((Control)(object)thmCtrlList[i]).Bounds.Contains(e.Location))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (found)
                    {
                        //既存で選択されている場合のみ初期化
                        for (int j = 0; j < thmCtrlList.Count; j++)
                        {
                            thmCtrlList[j].Selected = false;
                        }

                        if (ItemUpdate != null)
                        { //既存の選択項目を初期化
                            // The SelectClear event is raised before the Select event that
                            // ThumbnailItemUpdateEvent raises.
                            ThumbnailItemUpdateArgs args = new ThumbnailItemUpdateArgs(0, ThumbnailItemUpdateArgs.UpdateType.SelectClear, null);
                            args.ByKeybord = false;
                            ItemUpdate(this, args);
                        }

                        Control ctrl = (Control)(object)thmCtrlList[i];

                        ThumbnailItemUpdateEvent(ctrl, new ThumbnailItemUpdateArgs(i, ThumbnailItemUpdateArgs.UpdateType.Select, ctrl));
                    }
                }
                // Arms the edge auto-scroll timer (300 ms interval). OnPaint draws the rectangle
                // once mouseMovePoint is set.
                timerSelectScroll.Enabled = true;
                mouseMovePoint = e.Location;
            }
        }

        //スクロールバーの処理用タイマー
        private void timerSelectScroll_Tick(object sender, EventArgs e)
        {
            // Scrolls by how far the pointer is inside the top or bottom band, each band being one
            // cell long. Only Y and Height are used, whatever the layout direction.
            if (activeScrollBar.Visible)
            {
                int tarVal = activeScrollBar.Value;
                if (mouseMovePoint.Y < (thumbnailAdvanceLength))
                {
                    tarVal = activeScrollBar.Value - (thumbnailAdvanceLength - mouseMovePoint.Y);
                }
                // The bands can overlap. Example: height 264 and cell 160 give a top band below
                // 160 and a bottom band above 104; at Y 120 this second assignment replaces the
                // first, so the view scrolls forward by 16.
                if (mouseMovePoint.Y > (this.Height - (thumbnailAdvanceLength)))
                {
                    tarVal = activeScrollBar.Value + (mouseMovePoint.Y - (this.Height - (thumbnailAdvanceLength)));
                }

                if (tarVal > (activeScrollBar.Maximum - activeScrollBar.LargeChange))
                {
                    tarVal = activeScrollBar.Maximum - activeScrollBar.LargeChange;
                }

                if (tarVal < (activeScrollBar.Minimum))
                {
                    tarVal = activeScrollBar.Minimum;
                }

                //移動幅の値を大きくすると表示が追いつかなくなる
                activeScrollBar.Value = tarVal;
                // The rectangle in OnPaint is corrected by the scroll value, so items keep being
                // selected while the view scrolls under the pointer.
                RenewRetrieveItem();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // constructor's subscription.
            Application.Idle -= new EventHandler(Retrieve);
            // components owns the tooltip and both timers.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vScrollBar1 = new VScrollBar();
            this.hScrollBar1 = new HScrollBar();
            toolTip1 = new ToolTip(components);
            this.timer1 = new Timer(components);
            this.timerSelectScroll = new Timer(components);
            this.SuspendLayout();
            //進行方向のスクローラーバー
            this.vScrollBar1.Location = new System.Drawing.Point(499, 87);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 80);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);

            // hScrollBar1
            this.hScrollBar1.Location = new System.Drawing.Point(213, 247);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(80, 17);
            this.hScrollBar1.TabIndex = 1;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);

            // 定期処理用タイマー
            this.timer1.Tick += new EventHandler(this.Retrieve);

            //スクロールバーの処理用タイマー
            this.timerSelectScroll.Interval = 300;
            this.timerSelectScroll.Tick += new EventHandler(this.timerSelectScroll_Tick);

            // 縦スクローラーバーの設置
            this.Controls.Add(hScrollBar1);
            this.Controls.Add(vScrollBar1);

            // ThumbnailList
            this.Size = new System.Drawing.Size(516, 264);
            this.SizeChanged += new System.EventHandler(this.ThumbnailView_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ThumbnailView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ThumbnailView_MouseUp);
            this.Resize += new System.EventHandler(this.ThumbnailView_Resize);

            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar1;
        private ToolTip toolTip1;
        /// <summary>
        /// Started whenever work is queued and stopped by Retrieve. It runs at the default
        /// interval, because InitializeComponent sets none.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Drives edge auto-scroll during a drag.
        /// </summary>
        private Timer timerSelectScroll;

        /// <summary>
        /// 固定数のアイテムを使い回して、大量の仮想インデックスに割り当てるリングリスト。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private class RingList<T>
        {
            /// <summary>
            /// Pool for virtual indices: index i maps to slot i % pool size, with index 0 always
            /// slot 0. count is the virtual item count, not the number of slots.
            /// </summary>
            private int count;
            /// <summary>
            /// Virtual index last stored in each slot through the indexer setter, or -1 after
            /// Clear.
            /// </summary>
            private List<int> indexs;
            private List<T> items;

            public RingList()
            {
                this.count = 0;
                this.indexs = new List<int>(32);
                this.items = new List<T>(32);

                // indexs is still empty here, so this loop does no work.
                for (int i = 0; i < indexs.Count; i++)
                {
                    indexs[i] = -1;
                }
            }

            public RingList(int capacity)
            {
                this.count = 0;
                this.indexs = new List<int>(capacity);
                this.items = new List<T>(capacity);
                for (int i = 0; i < indexs.Count; i++)
                {
                    indexs[i] = -1;
                }
            }

            /// <summary>
            /// Rejects indices outside the virtual count. It is true only when the slot holding
            /// index has recorded exactly that index.
            /// </summary>
            public bool IsIndex(int index)
            {
                if (index < 0 || index >= this.count)
                {
                    throw new ArgumentOutOfRangeException("index", "ArgRange_Array");
                }
                return (this.indexs[index % this.indexs.Count] == index);
            }

            /// <summary>
            /// Addresses a physical slot directly, without wrapping, and checks against Capacity.
            /// </summary>
            public T GetItem(int index)
            {
                if (index < 0 || index >= this.Capacity)
                {
                    throw new ArgumentOutOfRangeException("index", "ArgRange_Array");
                }


                return items[index];
            }

            public T this[int index]
            {
                get
                {
                    // Index 0 is returned before the range check, so it works even when count is
                    // 0.
                    if (0 == index)
                    {// ゼロ値は返します
                        return this.items[0];
                    }
                    else if (index < 0 || index >= this.count)
                    {
                        throw new ArgumentOutOfRangeException("index", "ArgRange_Array");
                    }

                    // 指定されているインデックスから現在持っているアイテム数分を指定
                    int itemIndex = index % this.items.Count;
                    // 指定しているインデックスのアイテムを取得
                    return this.items[itemIndex];
                }
                set
                {
                    if (index < 0 || index >= this.count)
                    {
                        throw new ArgumentOutOfRangeException("index", "ArgRange_Array");
                    }
                    // Writing through the indexer is the only place a slot records which virtual
                    // index it holds.
                    int itemIndex = ((0 == index) ? 0 : (index % this.items.Count));
                    this.indexs[itemIndex] = index;
                    this.items[itemIndex] = value;
                }
            }
            /// <summary>
            /// 項目数
            /// </summary>
            public int Count
            {
                get { return this.count; }
                set
                {
                    // Setting Count forgets every recorded index before storing the new count; the
                    // pooled items themselves remain.
                    Clear();
                    this.count = value;
                }
            }
            /// <summary>
            /// 容量
            /// </summary>
            public int Capacity
            {
                get
                {
                    // The List capacity given to the constructor. It sets how many controls
                    // Initialize creates.
                    return items.Capacity;
                }
            }
            /// <summary>
            /// 容量分確保されているかを確認する
            /// </summary>
            public bool IsCreate
            {
                get
                {
                    // True once Add has been called Capacity times. ItemCount and ResetCtrlList
                    // use it as "pool filled".
                    return (items.Count == items.Capacity);
                }
            }

            /// <summary>
            /// アイテムを入れて、入れた数をリングバッファに記憶する
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public int Add(T value)
            {
                this.indexs.Add(-1);
                this.items.Add(value);
                // Returns the previous count. count reaches the pool size during Initialize, until
                // ItemCount replaces it.
                return this.count++;
            }

            public void Clear()
            {
                // Only the recorded indices are reset; the items are kept for reuse.
                this.count = 0;
                for (int i = 0; i < indexs.Count; i++)
                {
                    indexs[i] = -1;
                }
            }
        }

    }
}
