/*
 * Draws a nine-step slider for values -4 to 4 from bitmaps and turns mouse and arrow-key input
 * into preview and change events. Four int fields hold the state: valueN is the set value, valueR
 * the tick under the cursor, valueF the tick being clicked or dragged, and valueDef the default
 * mark. For valueR and valueF, int.MaxValue means "none". OnMouseMove maps the cursor X to valueR
 * and raises ValuePreview. OnMouseDown and dragging copy it into valueF, and OnMouseUp raises
 * ValueChanged and then clears valueF. The mouse path never writes valueN; only the Value setter
 * and ProcessDialogKey do.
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
	public partial class PSDescPicker : UserControl
	{
		/// <summary>
		/// Set by OnGotFocus and cleared by OnLostFocus; together with drawMouseOver it decides
		/// whether OnPaint draws the red border.
		/// </summary>
		private bool drawFocus = false;
		/// <summary>
		/// Written in OnPaint, and there only when a rollover image is set, and cleared by
		/// OnMouseLeave. It tells whether the last paint drew the rollover mark, so IsRoleOver
		/// follows the cursor only after the next repaint.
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
		/// BackColor saved when focus arrives; Color.Empty means nothing has been saved, and
		/// OnLostFocus then leaves the colour as it is.
		/// </summary>
		private Color oldColor = Color.Empty;

		//クリックした場所の値
		private int valueF = int.MaxValue;
		//マウス位置の値
		private int valueR = int.MaxValue;
		//設定値の値
		private int valueN = 0;
		//デフォルトの値
		private int valueDef = 0;
		//目盛りの位置
		private Point[] points = new Point[]
		{
			new Point(42 , 4),
			new Point(62 , 4),
			new Point(82 , 4),
			new Point(102 , 4),
			new Point(122 , 4),
			new Point(143 , 4),
			new Point(163 , 4),
			new Point(183 , 4),
			new Point(203 , 4)
		};


		//目盛りの初期位置
		private const int initX = 42;
		//目盛りの幅
		private const int stepX = 20;
		//目盛りのY位置
		private const int initY = 4;

		//テキスト
		private string text;
		/// <summary>
		/// True between OnMouseEnter and OnMouseLeave; read by OnPaint for the border.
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
		public PSDescPicker()
		{
			// The default images are assigned after InitializeComponent. No rollover image is set
			// here, so OnPaint skips the rollover mark until PointMouseOver is assigned.
			InitializeComponent();
			scaleImage = CameraSettingResource.EU_PSDESC_SCALE;
			pointN = CameraSettingResource.EU_PSDESC_S_WHITEPOINT;
			pointR = null;
			pointDef = CameraSettingResource.EU_PSDESC_MARK_C;
		}

		/// <summary>
		/// プレビュー値を（）付で表示した文字列を返します。
		/// </summary>
		/// <returns>文字列</returns>
		public override string ToString()
		{
			// The shown value takes hover over click over the set value, and the arrow part
			// appears only when it differs from valueN. For example, Text "A", valueN 0 and the
			// cursor on +2 give "A,[ 0 ] >>>  2".
			int v = this.valueN;
			if (valueF != int.MaxValue)
			{
				v = valueF;
			}
			if (valueR != int.MaxValue)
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
		/// ピクチャスタイルの値を設定します。(-4～4)
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Jpeg画質の値を設定します。(1-10)")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Value
		{
			get
			{
				return this.valueN;
			}
			set
			{
				// Only Value repaints on assignment; DefaultValue and the image properties just
				// store, so their change shows at the next repaint.
				this.valueN = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// ピクチャスタイルのデフォルト値を設定します。
		/// </summary>
		public int DefaultValue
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
		/// クリックされた時点の値を返します。
		/// </summary>
		[Browsable(false)]
		public int ClickedValue
		{
			get
			{
				// Falls back to the set value while no tick is clicked or dragged.
				if (this.valueF == int.MaxValue)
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
		/// テキストを設定します。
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
		/// 描画時に呼び出されます。
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (scaleImage != null)
			{
				// Magenta pixels are made transparent in the bitmap itself on each paint before it
				// is drawn; the scale goes at (28,1) at its natural size.
				scaleImage.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(scaleImage, 28, 1, scaleImage.Width, scaleImage.Height);
			}
			if (this.drawMouseOver || this.drawFocus)
			{
				// The red border is 2 pixels wide and drawn 3 pixels in from the left and right
				// edges while hovering or focused.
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
				// The index is value + 4 because points[0] is tick -4: -4 draws at (42,4) and 4 at
				// (203,4). Any other value, including int.MaxValue, skips the mark.
				if (this.valueR >= -4 && this.valueR <= 4)
				{
					pointR.MakeTransparent(Color.Magenta);
					Point p2 = points[valueR + 4];
					pe.Graphics.DrawImage(pointR, p2);
					roleOver = true;
				}
				else
				{
					roleOver = false;
				}
			}
			if (pointN != null && this.valueN >= -4 && this.valueN <= 4)
			{
				pointN.MakeTransparent(Color.Magenta);
				Point p2 = points[this.valueN + 4];
				// The set-value mark sits 2 pixels above and the default mark 2 pixels below the
				// rollover position, so all three can share one tick.
				p2.Y -= 2;
				pe.Graphics.DrawImage(pointN, p2);
			}
			if (pointDef != null && this.valueDef >= -4 && this.valueDef <= 4)
			{
				pointDef.MakeTransparent(Color.Magenta);
				Point p2 = points[this.valueDef + 4];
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
			// Leaving clears hover and click so no stale mark or pending value remains, then
			// raises ValuePreview so listeners can drop the preview.
			this.drawMouseOver = false;
			this.valueR = int.MaxValue;
			this.valueF = int.MaxValue;
			this.roleOver = false;
			if (ValuePreview != null)
			{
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
			// A press while no tick is under the cursor leaves valueF as it was.
			if (this.valueR != int.MaxValue)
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
			// ValueChanged fires before valueF is reset, so a handler can still read the clicked
			// tick through ClickedValue.
			if (ValueChanged != null && valueF != valueN)
			{
				ValueChanged(this, EventArgs.Empty);
			}
			valueF = int.MaxValue;
		}

		/// <summary>
		/// マウスカーソルが移動したときに発生します。
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// valueR is reset first so a cursor away from the ticks clears the hover. Each tick
			// claims X values below its point plus 14. With e.X = 70, the first threshold is 56
			// and the second 76, so i = 1 and valueR = -3. The outer check spans 42 to 222; from
			// 217 up no tick matches.
			valueR = int.MaxValue;
			if (e.X >= PSDescPicker.initX && e.X <= PSDescPicker.initX + PSDescPicker.stepX * points.Length)
			{
				for (int i = 0; i < 9; i++)
				{
					if (e.X < points[i].X + 10 + 4)
					{
						valueR = i - 4;
						break;
					}
				}
			}
			// Dragging with the left or right button held keeps valueF on the tick under the
			// cursor.
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				if (this.valueR != int.MaxValue)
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
			// The previous BackColor is kept so OnLostFocus can restore it after the black focus
			// background.
			oldColor = this.BackColor;
			this.BackColor = Color.Black;
			if (FocusChanged != null)
			{
				FocusChanged(this, EventArgs.Empty);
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
		/// キーダウン時に発生します。
		/// </summary>
		/// <param name="e">KeyEventArgs</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
		}

		/// <summary>
		/// ダイアログキー時に発生します。
		/// </summary>
		/// <param name="keyData">キーの情報</param>
		/// <returns>True : 処理された</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Left and Right step the set value by one within -4 to 4, and only when a
			// ValueChanged handler is attached. valueF holds the new value while the handler runs
			// and is cleared afterwards. Returning true for both keys keeps them from the base
			// dialog-key handling, such as moving focus.
			if ((keyData & Keys.KeyCode) == Keys.Left)
			{
				if (ValueChanged != null && (this.valueN - 1) >= -4)
				{
					this.valueN = this.valueF = this.valueN - 1;
					ValueChanged(this, EventArgs.Empty);
				}
				valueF = int.MaxValue;
				return true;
			}
			else if ((keyData & Keys.KeyCode) == Keys.Right)
			{
				if (ValueChanged != null && (this.valueN + 1) <= 4)
				{
					this.valueN = this.valueF = this.valueN + 1;
					ValueChanged(this, EventArgs.Empty);
				}
				valueF = int.MaxValue;
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}



	}
}
