/*
 * An owner-drawn list control that paints its items into an off-screen bitmap and copies it inside
 * a one-pixel black frame. A child vertical scroll bar chooses the first visible row. Mouse
 * presses, the wheel and the arrow, page, Home and End keys move SelectedIndex and then call
 * EnsureVisible, which scrolls using viewCount, the row count from the last OnPaint.
 * upDateVScrollBar sizes the scroll bar and rebuilds the bitmap on resize and whenever OnPaint
 * sees the item count change. OnPaint also resets the scroll range for the current height on every
 * pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace CustomControl
{
	/// <summary>
	/// カスタムリストビュー
	/// </summary>
	public class EuCustomListView : Control
	{
		/// <summary>
		/// Width in pixels of the scroll bar on the right edge. upDateVScrollBar narrows the bitmap
		/// by this much when the bar is shown.
		/// </summary>
		protected const int SCROLL_WIDTH = 20;

		#region イベント この下に記述

		/// <summary>
		/// アイテム選択状態変化時に発生するイベントです。
		/// </summary>
		public event System.EventHandler SelectedIndexChanged;

		/// <summary>
		/// アイテム選択状態変化時に発生するイベント
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSelectedIndexChanged(System.EventArgs e)
		{
			if (SelectedIndexChanged == null) return;
			SelectedIndexChanged(this, e);
		}

		/// <summary>
		/// マウスダウン処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{

			// 現在の表示位置 + マウスの座標でどのアイテムを選んだかわかる
			SelectedIndex = vs.Value + e.Y / ItemHeight;

			// 実在するアイテムがある以上の場所 = どこにもないからinvalid
			if (SelectedIndex >= Items.Count) SelectedIndex = -1;
			// With the list scrolled to row 3, a press at y=50 with 24-pixel rows selects 3 +
			// 50/24 = 5. A press below the last item leaves the previous selection, because the
			// setter ignores indexes at or past Items.Count.
			this.Refresh();
		}

		#endregion 

		#region プロパティ

		/// <summary>
		/// Values at or past Items.Count are ignored, while negative values, including -1 for no
		/// selection, are stored. The event is raised on every assignment, even an ignored or
		/// unchanged one, and directly rather than through OnSelectedIndexChanged.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}
			set
			{
				if (value < items.Count)
				{
					selectedIndex = value;
					this.Invalidate();
				}
				if(SelectedIndexChanged != null)
					SelectedIndexChanged(this,System.EventArgs.Empty);			// delegate このイベントが発生するときに実行する処理
			}
		}

		/// <summary>
		/// スクロールバーの値が変更されるときに発生するイベント
		/// </summary>
		/// <param name="o"></param>
		/// <param name="e"></param>
		protected void ScrollValueChanged(object o, System.EventArgs e)
		{
			// Any scroll bar movement repaints at once, since OnPaint reads vs.Value as the first
			// row to draw.
			this.Refresh();
		}

		/// <summary>
		/// リサイズ時に発生するイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Refresh();
		}

		/// <summary>
		/// Starts at -1 and is set to 24 in InitializeControl. DrawCount, OnPaint and
		/// upDateVScrollBar all divide by it, so it must stay positive.
		/// </summary>
		private int itemHeight = -1;

		/// <summary>
		/// アイテムの高さ
		/// </summary>
		[Browsable(true), Category("その他"), Description("アイテムの高さを指定します"), RefreshProperties(RefreshProperties.Repaint)]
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
		/// 現在の表示範囲より外にあるアイテムを指定したら表示できるように場所を調整する
		/// </summary>
		/// <param name="index"></param>
		public void EnsureVisible(Int32 index)
		{
			// An index of -1 (no selection) leaves the scroll position unchanged.
			if (index < 0) return;

			if (index < vs.Value)
			{
				vs.Value = index;
				Refresh();
			}
			else if (index >= vs.Value + viewCount)
			{
				// Scrolls so that index becomes the last full row: with viewCount 10 and index 14,
				// the first row becomes 5, showing rows 5 to 14. viewCount is 0 until the first
				// paint.
				vs.Value = index - viewCount + 1;
				Refresh();
			}
		}

		/// <summary>
		/// アイテム一覧
		/// </summary>
		public System.Collections.Generic.List<ListViewItem>  Items
		{
			get
			{
				return this.items;
			}
			set
			{
				// Assigning a new list neither repaints nor resizes the scroll bar. OnPaint
				// rebuilds them on its next pass only if the count differs from the last paint.
				this.items = value;

			}
		}

		/// <summary>
		/// スモールアイコンリスト
		/// </summary>
		[Browsable(true), Category("その他"), Description("アイコンリスト"), RefreshProperties(RefreshProperties.Repaint)]
		public ImageList SmallImageList
		{
			get
			{
				return this.smallImageList;
			}
			set
			{
				// OnPaint draws an item's icon only when the item's ImageIndex falls inside this
				// list.
				smallImageList = value;
			}
		}

		#region Visualision
		/// <summary>
		/// 奇数行の背景色
		/// </summary>
		[Browsable(true), Category("Appearance"), DefaultValue(typeof(Color), "210, 210, 210"), Description("奇数行の背景色です"), RefreshProperties(RefreshProperties.Repaint)]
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

		/// <summary>
		/// 偶数行の背景色
		/// </summary>
		[Browsable(true), Category("Appearance"), DefaultValue(typeof(Color), "180, 180, 180"), Description("偶数行の背景色です"), RefreshProperties(RefreshProperties.Repaint)]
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

		/// <summary>
		/// フォーカスが当たった時に選択したアイテムの色
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("フォーカスが当たった時のセレクトアイテム色です"), RefreshProperties(RefreshProperties.Repaint)]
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

		/// <summary>
		/// 選択したアイテムの色
		/// </summary>
		[Browsable(true), Category("Appearance"), Description("セレクトアイテムアイテム色です"), RefreshProperties(RefreshProperties.Repaint)]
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

		#endregion
		#endregion

		#region イベント処理
		
		/// <summary>
		/// クリック時に発生するイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			// Taking focus on click lets ProcessCmdKey receive the navigation keys, and it
			// switches the selected row to FocusItemColor.
			Focus();
			base.OnClick(e);
		}
		#endregion

		#region 各メソッド定義
		/// <summary>
		/// 一度に読み込み・描画するアイテム数
		/// </summary>
		protected int DrawCount
		{
			get
			{
				// Half a page: with a 240-pixel client height and 24-pixel rows, 240/24/2 = 5 rows
				// per PageUp or PageDown.
				return this.ClientSize.Height / this.ItemHeight / 2;
			}
		}

		/// <summary>
		/// サイズ変更時の処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// Reached from base.OnSizeChanged, so the bitmap is rebuilt before that method's
			// Refresh.
			upDateVScrollBar();
		}

		/// <summary>
		/// スクロールバー更新処理
		/// </summary>
		private void upDateVScrollBar()
		{
			int c;
			// Mono can report a negative client size while the window is laid out: sizes stay at least 0 and 1.
			c = Math.Max(0, this.ClientSize.Height / this.ItemHeight);		// 1ウインドウ内での描写可能アイテム数

				// The bar always sits on the right edge at full client height; only its visibility
				// depends on the item count.
				vs.Bounds = new Rectangle(this.ClientSize.Width - SCROLL_WIDTH, 0,
				SCROLL_WIDTH, this.ClientSize.Height);
			// When there are more items than fit, the bitmap leaves room for the bar. The Max(1,
			// ...) guards keep both bitmap sides at least one pixel, which Bitmap requires.
			if (items.Count > c)
			{
				vs.Visible = true;
				vs.LargeChange = c;

				offScreen = new System.Drawing.Bitmap(
					Math.Max(1, this.ClientSize.Width-SCROLL_WIDTH-1), Math.Max(1, this.ClientSize.Height-2));
			}
			else
			{
				vs.Visible = false;
				vs.LargeChange = this.items.Count;
				offScreen = new System.Drawing.Bitmap(Math.Max(1, this.ClientSize.Width-1), Math.Max(1, this.ClientSize.Height-2));
			}
			if (items.Count > 0)
			{
				vs.Maximum = items.Count - 1;
			}
		}
			
		/// <summary>
		/// 文字を見やすくするために背景が明るい時は黒、暗い時は白で表示する
		/// </summary>
		/// <param name="backgroundColor"></param>
		/// <returns></returns>
		Color CalcTextColor(Color backgroundColor)
		{

			// Color.Empty counts as light. Otherwise the channel sum decides: the default focus
			// color 230,185,80 sums to 495 and gets black text, and a sum of 256 or less gets
			// white.
			if (backgroundColor.Equals(Color.Empty))
			{
				return Color.Black;
			}

			return (backgroundColor.R + backgroundColor.G + backgroundColor.B) > 256  ? Color.Black : Color.White;
		}
		
		/// <summary>
		/// 描画処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics gra = Graphics.FromImage(OffScreen);

			Font font;
			Color foreColor;

			int y = 0;
			int start = vs.Value;   // スクロールバーによる
			// Uses Height rather than ClientSize and is kept in a field for EnsureVisible. The
			// loop runs through end inclusive, so one extra, possibly partial, row is drawn.
			viewCount = this.Height / ItemHeight;			// Listviewに一度に表記する項目数
			int end = start + viewCount;

			// These settings replace the ones from upDateVScrollBar on every paint. With 12 items,
			// a height of 240 and 24-pixel rows, viewCount is 10, maxValue 2 and Maximum 3. With
			// LargeChange 2 the bar can reach at most 3 - 2 + 1 = 2, so the last item lands on the
			// bottom row.
			vs.LargeChange = 2;
			vs.SmallChange = 1;
			int maxValue = Items.Count - viewCount;
			if (maxValue < 0)
			{
				maxValue = 0;
			}
			vs.Visible = (maxValue > 0);
			vs.Maximum = maxValue + 1;
			
			for (int i = start; i <= end; i++)
			{
				string str = string.Empty;
				Image image = null;
				// Rows past the last item are still painted, with empty text, so the alternating
				// background fills the whole view.
				if (i < Items.Count)
				{
					object entry = Items[i];
					if (entry.GetType() == typeof(ListViewItem))
					{
						str = ((ListViewItem)entry).Text;
						
						// スモールアイコンがアイテムにひもづいていればアイテムイメージを取り出す
						if(smallImageList != null)
						{
							int index = ((ListViewItem)entry).ImageIndex;
							// An ImageIndex outside the list, such as -1, leaves the row without
							// an icon.
							if(index >= 0 && index < smallImageList.Images.Count)
							{
								image = smallImageList.Images[index];
							}
							else
							{
								image = null;
							}
						}
						
					}
					else
					{
						str = (string)entry;
					}
				}
				
				font = new System.Drawing.Font(Font.Name, 10, FontStyle.Regular);

				// The item's index decides the color, so colors stay with their items while
				// scrolling. Index 0 takes OddItemColor.
				Color backgroundColor = (i % 2 == 0 ? OddItemColor : EvenItemColor);
				if (i == SelectedIndex)
				{
					// Only the selected row picks its text color for contrast. A disabled control
					// then overrides every row with disableColor.
					backgroundColor = (Focused ? FocusItemColor : SelectItemColor);
					foreColor = CalcTextColor(backgroundColor);
				}
				else
				{
					foreColor = ForeColor;
				}

				if(this.Enabled == false)
					foreColor = disableColor;

				// 背景描画(アイテム１個あたり)
				using (SolidBrush brush = new SolidBrush(backgroundColor))
				{
					// The fill stops short of the scroll bar when it is visible. Otherwise it
					// stops 2 pixels short of the client width.
					gra.FillRectangle(
						brush,
						0,
						y,
						ClientSize.Width - ((vs.Visible) ? vs.Width : 2),
						ItemHeight);
				}

				// 罫線描画
				using (Pen pin = new Pen(Color.FromArgb(0x99, 0x99, 0x99), 1f))
				{
					// 現在の座標　横一直線
					gra.DrawLine(
						pin,
						new Point(0, y + ItemHeight - 1),
						new Point(ClientSize.Width - ((vs.Visible) ? vs.Width : 2) - 1, y + ItemHeight - 1));
				
				}

				// 描画文字列
				int xOffset = DRAW_OFFSET;

				// アイコン描画(アイテムの１番左端)
				if (image != null)
				{
					// Centers the icon vertically: a 16-pixel icon in a 24-pixel row is drawn 4
					// pixels down, and the text then starts at 5 + 16 + 4 = 25.
					int imageY = (ItemHeight - image.Height) / 2;
					gra.DrawImage(image, new Point(xOffset, y + imageY));
					xOffset += image.Width + 4;
				}

				// テキスト描画
				int str_height = (int)((ItemHeight - gra.MeasureString(str, Font).Height) / 2f);
				using (SolidBrush brush = new SolidBrush(foreColor))
				{
					gra.DrawString(str, font, brush, xOffset, y + str_height);
				}
				font.Dispose();

				y += ItemHeight;
				// The control can be reached by Tab only while it has items.
				TabStop = items.Count > 0;
			}

			// Offset by one pixel so the buffer sits inside the frame drawn by OnPaintBackground.
			e.Graphics.DrawImage(OffScreen, 1, 1);


			DrawShadowLeft(e, new Point(0, 0), Height);

			gra.Dispose();

			// A changed item count resizes the bar and bitmap after this paint, so the new buffer
			// is used from the next paint on.
			if (itemCountBk != items.Count)
			{
				upDateVScrollBar();
			}
			itemCountBk = items.Count;
		}

		/// <summary>
		/// 左側に影を描画する
		/// </summary>
		/// <param name="pe"></param>
		/// <param name="point"></param>
		/// <param name="length"></param>
		static void DrawShadowLeft(PaintEventArgs pe, Point point, Int32 length)
		{
			// Draws a 3-pixel band at alpha 80, then four 1-pixel lines to its right whose alpha
			// drops by 3/5 each time: 48, 28, 16, 9.
			int width = 3;
			int alpha = 80;

			using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, 0, 0, 0)))
			{
				pe.Graphics.FillRectangle(brush, point.X, point.Y, width, length);
				for (int i = 0; i < 4; i++)
				{
					alpha = alpha * 3 / 5;

					using (Pen pen = new Pen(Color.FromArgb(alpha, 0, 0, 0), 1))
					{
						pe.Graphics.DrawLine(
							pen,
							new Point(point.X + width + i, point.Y + width),
							new Point(point.X + width + i, point.Y + length + width));
					}

				}
			}
		}

		/// <summary>
		/// 上側に影を描画する
		/// </summary>
		/// <param name="pe"></param>
		/// <param name="point"></param>
		/// <param name="length"></param>
		static void DrawShadowTop(PaintEventArgs pe, Point point, int length)
		{
			// Uses the same fade as DrawShadowLeft, laid horizontally below a band that starts
			// width pixels to the right of point.
			int width = 3;
			int alpha = 80;

			using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, 0, 0, 0)))
			{
				pe.Graphics.FillRectangle(
					brush,
					point.X + width,
					point.Y,
					length,
					width);


				for (int i = 0; i < 4; i++)
				{
					alpha = alpha * 3 / 5;

					using (Pen pen = new Pen(Color.FromArgb(alpha, 0, 0, 0), 1))
					{
						pe.Graphics.DrawLine(
							pen,
							new Point(point.X + width, point.Y + width + i),
							new Point(point.X + length + width - 1, point.Y + width + i));
					}
				}
			}

		}
		
		/// <summary>
		/// 背景描画
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// 枠大枠
			using (Pen pen = new Pen(Color.Black))
			{
				// The base background is not painted. Only this frame is drawn, and the bitmap
				// from OnPaint covers the inside.
				e.Graphics.DrawRectangle(
					pen,
					0,
					0,
					ClientSize.Width - 1,
					ClientSize.Height - 1);
			}
		}

		/// <summary>
		/// フォーカスイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Repaints so the selected row switches between FocusItemColor and SelectItemColor.
			Invalidate();
		}

		/// <summary>
		/// フォーカスはずしイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		
		/// <summary>
		/// キー入力もろもろのメソッド。これが一番の処理。
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// 0x100 is WM_KEYDOWN. Other messages, an empty list and unhandled keys go to the
			// base, and handled keys return true so nothing else processes them.
			if (msg.Msg == 0x100)
			{
				// 個数が０なら他のキーで使ってもらう
				if (items.Count == 0) return base.ProcessCmdKey(ref msg, keyData);

					// どのキー入力もあわせる
				switch (keyData & Keys.KeyCode)
				{
					case Keys.Down:
						// The setter ignores indexes at or past the end, so Down keeps the
						// selection on the last row. From -1, Down selects row 0.
						if (SelectedIndex < items.Count)
						{
							int _valDown = SelectedIndex + 1;
							SelectedIndex = _valDown;
							EnsureVisible(_valDown);
							Refresh();
						}
						break;
					case Keys.Up:
						// vs.Minimum is left at 0, so Up stops at row 0.
						if (SelectedIndex > vs.Minimum)
						{
							int _valUp = SelectedIndex - 1;
							SelectedIndex = _valUp;
							EnsureVisible(_valUp);
							Refresh();
						}
						break;
					case Keys.PageDown:
						// Clamped to the last item. From -1 with DrawCount 5, this selects row 4.
						SelectedIndex = Math.Min(items.Count - 1, SelectedIndex + DrawCount);
						EnsureVisible(SelectedIndex);
						Refresh();
						break;
					case Keys.PageUp:
						// From row 3 with DrawCount 5, Max(0, -2) selects row 0.
						SelectedIndex = Math.Max(vs.Minimum, SelectedIndex - DrawCount);
						EnsureVisible(SelectedIndex);
						Refresh();
						break;
					case Keys.Home:
						SelectedIndex = 0;
						EnsureVisible(SelectedIndex);
						Refresh();
						break;
					case Keys.End:
						SelectedIndex = items.Count - 1;
						EnsureVisible(SelectedIndex);
						Refresh();
						break;
					default:
						return base.ProcessCmdKey(ref msg, keyData);
				}
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// マウスホイールでのリスト移動
		/// （ListViewが受け入れないので自力で処理）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mouseWheel(object sender, MouseEventArgs e)
		{
			// Acts only when no mouse button is held. Each wheel event moves the selection one row
			// whatever the size of Delta, and EnsureVisible then scrolls to it.
			if (e.Button == MouseButtons.None)
			{
				// 下方向のホールの時はリストを下へ移動
				if (e.Delta < 0 && SelectedIndex < items.Count)
				{
					int valDown = SelectedIndex+1;
					SelectedIndex = valDown;
					EnsureVisible(valDown);
					Refresh();
				}
				// 上方向のホールの時はリストを上へ移動
				else if ((e.Delta > 0) && SelectedIndex > vs.Minimum)
				{
					int valUp = SelectedIndex-1;
					SelectedIndex = valUp;
					EnsureVisible(valUp);
					Refresh();
				}
			}
		}
		#endregion

		#region リンク
		private const int FONT_SIZE = 10;
		private const int DRAW_OFFSET = 5;
		/// <summary>
		/// Number of rows that fit in Height. OnPaint writes it and EnsureVisible reads it.
		/// </summary>
		private int viewCount = 0;
		/// <summary>
		/// Item count at the last paint, used to detect additions and removals.
		/// </summary>
		private int itemCountBk = 0;
		private System.Drawing.Color oddItemColor = System.Drawing.Color.FromArgb(180, 180, 180);
		private System.Drawing.Color evenItemColor = System.Drawing.Color.FromArgb(180, 180, 180);
		private System.Drawing.Color focusItemColor = System.Drawing.Color.FromArgb(230, 185, 80);
		private System.Drawing.Color selectItemColor = System.Drawing.Color.FromArgb(220, 175, 70);
		private System.Drawing.Color disableColor = System.Drawing.Color.FromArgb(172, 168, 153);
		/// <summary>
		/// Paint buffer. It stays null until upDateVScrollBar first runs and is replaced on each
		/// size or item-count change.
		/// </summary>
		private System.Drawing.Bitmap offScreen = null;
		private System.Windows.Forms.VScrollBar vs;
		private System.Collections.Generic.List<ListViewItem> items;
		private int selectedIndex = -1;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EuCustomListView()
		{
			InitializeComponent();
			InitializeControl();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container"></param>
		public EuCustomListView(System.ComponentModel.IContainer container)
		{
			// Adding the control to the container lets the container dispose it along with its
			// other components.
			container.Add(this);
			InitializeComponent();
			InitializeControl();
		}

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		private void InitializeControl()
		{
			vs = new VScrollBar();
			vs.Parent = this;
			vs.Visible = false;
			vs.SmallChange = 1;
			vs.ValueChanged += new EventHandler(ScrollValueChanged);
			// Wheel input goes to mouseWheel, which moves the selection rather than only
			// scrolling.
			MouseWheel += new MouseEventHandler(mouseWheel);

			items = new System.Collections.Generic.List<ListViewItem>();

            using (Graphics g = this.CreateGraphics())
            {
                // Set after the scroll bar and list exist. Every later layout and paint divides by
                // this height.
                ItemHeight = 24;
            }

		}

		/// <summary>
		/// Gives subclasses access to the scroll bar and the paint buffer.
		/// </summary>
		protected VScrollBar VScrollBar
		{
			get
			{
				return vs;
			}
		}

		/// <summary>
		/// 描画バッファー
		/// </summary>
		protected Bitmap OffScreen
		{
			get
			{
				return offScreen;
			}
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList smallImageList;

		/// <summary>
		/// Discard resources
		/// リソースを使用している全てのオブジェクトを廃棄します
		/// </summary>
		/// <param name="disposing">マネージ リソースが廃棄されなければならない場合に true</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// components owns smallImageList, so the designer's image list is disposed
					// here.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Required by the Form Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
            // 
            // smallImageList
            // 
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
