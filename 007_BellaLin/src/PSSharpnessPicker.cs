/*
 * Draws an eight-step slider for values 0 to 7 from bitmaps and turns mouse and arrow-key input
 * into preview and change events. Unsigned fields hold the state, and each value is used directly
 * as an index into points. valueN is the set value, valueR the tick under the cursor, valueF the
 * tick clicked or dragged, and valueDef the default mark; for valueR and valueF, uint.MaxValue
 * means "none". OnMouseMove sets valueR and raises ValuePreview, pressing or dragging copies it to
 * valueF, and OnMouseUp raises ValueChanged before clearing valueF. valueN changes only through
 * the Value setter and the arrow keys.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
	/// <summary>
	/// 画質設定のコントロールです。
	/// </summary>
	public partial class PSSharpnessPicker : UserControl
	{
		/// <summary>
		/// Set on focus gain and cleared on focus loss; with drawMouseOver it turns the red border
		/// on in OnPaint.
		/// </summary>
		private bool drawFocus = false;
		/// <summary>
		/// Set in OnPaint only when a rollover image exists, so IsRoleOver reflects the last paint
		/// rather than the current cursor.
		/// </summary>
		private bool roleOver = false;

		//目盛りの画像
		private Bitmap scaleImage;
		//タイトルの画像
		private Bitmap titleImage;

		//クリック時のマークの画像
		private Bitmap pointF;
		//設定値のマークの画像
		private Bitmap pointN;
		//マウスオーバー時のマークの画像
		private Bitmap pointR;
		//デフォルトのマークの画像
		private Bitmap pointDef;

		/// <summary>
		/// Saved BackColor; Color.Empty means nothing saved, and OnLostFocus then keeps the current
		/// colour.
		/// </summary>
		private Color oldColor = Color.Empty;

		//クリックした場所の値
		private uint valueF = uint.MaxValue;
		//マウス位置の値
		private uint valueR = uint.MaxValue;
		//設定値の値
		private uint valueN = 0;
		//デフォルトの値
		private uint valueDef = 0;
		//目盛りの位置
		private Point[] points = new Point[]
		{
			new Point(42 , 4),
			new Point(65 , 4),
			new Point(88 , 4),
			new Point(111 , 4),
			new Point(134 , 4),
			new Point(157 , 4),
			new Point(180 , 4),
			new Point(203 , 4)
		};


		//目盛りの初期位置
		private const int initX = 42;
		//目盛りの幅
		private const int stepX = 23;
		//目盛りのY位置
		private const int initY = 4;

		//テキスト
		private string text;
		/// <summary>
		/// True between OnMouseEnter and OnMouseLeave.
		/// </summary>
		private bool drawMouseOver;

		/// <summary>
		/// 値が変更されたときに発生するイベントです。
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// 値をプレビューするときに発生するイベントです。
		/// </summary>
		public event EventHandler ValuePreview;

		/// <summary>
		/// フォーカスが変更された時に発生するイベントです。
		/// </summary>
		public event EventHandler FocusChanged;


		/// <summary>
		/// マウスオーバー状態に有るときtrueを返します。
		/// </summary>
		public bool IsRoleOver
		{
			get { return roleOver; }
		}

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public PSSharpnessPicker()
		{
			// The set-value and default marks start with the same image, told apart only by their
			// vertical offsets in OnPaint. The rollover mark stays off until PointMouseOver is
			// assigned.
			InitializeComponent();
			scaleImage = CameraSettingResource.EU_PSSHARPNESS_SCALE;
			pointN = CameraSettingResource.EU_PSDESC_MARK_C;
			pointR = null;
			pointDef = CameraSettingResource.EU_PSDESC_MARK_C;
		}

		/// <summary>
		/// ToStringのオーバライドメソッドです。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// Hover wins over click, which wins over the set value. With Text "A", valueN 3 and
			// valueR 5 the result is "A,[ 3 ] >>>  5"; with no hover or click only "A,[ 3 ]" is
			// returned.
			uint v = this.valueN;
			if (valueF != uint.MaxValue)
			{
				v = valueF;
			}
			if (valueR != uint.MaxValue)
			{
				v = valueR;
			}
			if (this.valueN == v)
			{
				return string.Format("{0},[{1,2} ]", this.Text, this.valueN);
			}
			return string.Format("{0},[{1,2} ] >>> {2,2}", this.Text, this.valueN, v);
		}

		/// <summary>
		/// タイトルの画像を設定します。
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("タイトルの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap TitleImage
		{
			get { return titleImage; }
			set { titleImage = value; }
		}

		/// <summary>
		/// 目盛りの画像を設定します。
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("目盛りの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap ScaleImage
		{
			get { return scaleImage; }
			set { scaleImage = value; }
		}

		/// <summary>
		/// 通常時の目盛りの指標の画像を設定します。
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ノーマルのポイントの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap PointNormal
		{
			get { return pointN; }
			set { pointN = value; }
		}

		/// <summary>
		/// マウスオーバー状態のときの目盛りの指標の画像を設定します。
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("マウスオーバーのポイントの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap PointMouseOver
		{
			get { return pointR; }
			set { pointR = value; }
		}

		/// <summary>
		/// クリック状態のときの目盛りの指標の画像を設定します。
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("クリックされたときのポイントの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap PointClick
		{
			get { return pointF; }
			set { pointF = value; }
		}

		/// <summary>
		/// 画質の値を設定します。(0-7)
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Jpeg画質の値を設定します。(1-10)")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public uint Value
		{
			get
			{
				return this.valueN;
			}
			set
			{
				// Only Value repaints on assignment; the other setters just store.
				this.valueN = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 画質のデフォルト値を設定します。
		/// </summary>
		public uint DefaultValue
		{
			get
			{
				return this.valueDef;
			}
			set
			{
				this.valueDef = value;
			}
		}


		/// <summary>
		/// テキストを取得または設定します。
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("テキスト")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public override string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}


		/// <summary>
		/// クリックされた時点の値を返します。
		/// </summary>
		[Browsable(false)]
		public uint ClickedValue
		{
			get
			{
				// Returns the set value while nothing is clicked or dragged.
				if (this.valueF == uint.MaxValue)
				{
					return this.valueN;
				}
				else
				{
					return this.valueF;
				}
			}
		}


		/// <summary>
		/// 再描画が必要なとき
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (scaleImage != null)
			{
				// Magenta becomes transparent in the bitmap itself on each paint; the scale is
				// drawn at (28,1) at its natural size.
				scaleImage.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(scaleImage, 28, 1, scaleImage.Width, scaleImage.Height);
			}
			if (this.drawMouseOver || this.drawFocus)
			{
				// A 2-pixel red border, inset 3 pixels left and right, marks hover or focus.
				using (Pen p = new Pen(Color.FromArgb(218, 38, 39), 2))
				{
					Rectangle rect = this.ClientRectangle;
					rect.Inflate(-3, 0);
					pe.Graphics.DrawRectangle(p, rect);
				}
			}
			if (titleImage != null)
			{
				titleImage.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(titleImage, new Point(7, 2));
			}

			if (pointR != null)
			{
				// Values are indexes: 0 draws at (42,4) and 7 at (203,4). uint.MaxValue fails the
				// upper check, so no mark is drawn.
				if (this.valueR >= 0 && this.valueR <= 7)
				{
					pointR.MakeTransparent(Color.Magenta);
					Point p2 = points[valueR];
					pe.Graphics.DrawImage(pointR, p2);
					roleOver = true;
				}
				else
				{
					roleOver = false;
				}
			}
			if (pointN != null && this.valueN >= 0 && this.valueN <= 7)
			{
				pointN.MakeTransparent(Color.Magenta);
				Point p2 = points[this.valueN];
				// Set mark 2 pixels up and default mark 2 pixels down, so both stay visible on the
				// same tick.
				p2.Y -= 2;
				pe.Graphics.DrawImage(pointN, p2);
			}
			if (pointDef != null && this.valueDef >= 0 && this.valueDef <= 7)
			{
				pointDef.MakeTransparent(Color.Magenta);
				Point p2 = points[this.valueDef];
				p2.Y += 2;
				pe.Graphics.DrawImage(pointDef, p2);
			}
		}


		/// <summary>
		/// マウスカーソルが入ったときに発生します。
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			this.drawMouseOver = true;
		}

		/// <summary>
		/// マウスカーソルが離れたときに発生します。
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Hover and click are cleared on leave. roleOver is cleared here only when a
			// ValuePreview handler is attached; otherwise the next repaint settles it, and only if
			// a rollover image exists.
			this.drawMouseOver = false;
			this.valueR = uint.MaxValue;
			this.valueF = uint.MaxValue;
			if (ValuePreview != null)
			{
				this.roleOver = false;
				ValuePreview(this, EventArgs.Empty);
			}
			this.Invalidate();
		}

		/// <summary>
		/// マウスボタンが押されたときに発生します。
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// A press with no tick under the cursor leaves valueF unchanged.
			if (this.valueR != uint.MaxValue)
			{
				this.valueF = valueR;
			}
			this.Invalidate();
		}

		/// <summary>
		/// マウスボタンが離されたときに発生します。
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// ValueChanged fires while valueF still holds the clicked tick, so ClickedValue
			// reports it; the reset follows.
			if (ValueChanged != null && valueF != valueN)
			{
				ValueChanged(this, EventArgs.Empty);
			}
			valueF = uint.MaxValue;
		}

		/// <summary>
		/// マウスカーソルが移動したときに発生します。
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Each tick claims X values below its point plus 14. With e.X = 70, the thresholds are
			// 56 and then 79, so i = 1 and valueR = 1. The outer check spans 42 to 226, and from
			// 217 up no tick matches, so valueR stays uint.MaxValue.
			valueR = uint.MaxValue;
			if (e.X >= PSSharpnessPicker.initX && e.X <= PSSharpnessPicker.initX + PSSharpnessPicker.stepX * points.Length)
			{
				for (uint i = 0; i < points.Length; i++)
				{
					if (e.X < points[i].X + 10 + 4)
					{
						valueR = i;
						break;
					}
				}
			}
			// With the left or right button held, valueF follows the tick under the cursor.
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				if (this.valueR != uint.MaxValue)
				{
					this.valueF = valueR;
				}
			}
			if (ValuePreview != null)
			{
				ValuePreview(this, EventArgs.Empty);
			}
			this.Invalidate();
		}

		/// <summary>
		/// フォーカスを受けたときに発生します。
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.drawFocus = true;
			// The old BackColor is kept for OnLostFocus before the black focus background is
			// applied.
			oldColor = this.BackColor;
			this.BackColor = Color.Black;
			if (this.FocusChanged != null)
			{
				this.FocusChanged(this, EventArgs.Empty);
			}
			this.Invalidate();
		}

		/// <summary>
		/// フォーカスを失ったときに発生します。
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			this.drawFocus = false;
			if (this.oldColor != Color.Empty)
			{
				this.BackColor = oldColor;
			}
			this.Invalidate();
		}

		/// <summary>
		/// キーダウン時にに発生します。
		/// </summary>
		/// <param name="e">KeyEventArgs</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
		}

		/// <summary>
		/// ダイアログキーが押されたときに発生します。
		/// </summary>
		/// <param name="keyData">Keys</param>
		/// <returns>True : 処理された</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Left stops at 0, and the check also keeps the unsigned subtraction from wrapping.
			// The step happens only when a ValueChanged handler is attached. valueF keeps the new
			// value after the key, so ClickedValue returns it until the next mouse up or leave.
			// Returning true keeps the key from the base dialog-key handling.
			if ((keyData & Keys.KeyCode) == Keys.Left)
			{
				if (ValueChanged != null && this.valueN > 0)
				{
					this.valueN = this.valueF = this.valueN - 1;
					ValueChanged(this, EventArgs.Empty);
				}
				return true;
			}
			else if ((keyData & Keys.KeyCode) == Keys.Right)
			{
				// Comparing with points.Length ties the upper bound to the eight ticks, so Right
				// stops at 7.
				if (ValueChanged != null && (this.valueN + 1) < points.Length)
				{
					this.valueN = this.valueF = this.valueN + 1;
					ValueChanged(this, EventArgs.Empty);
				}
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}
