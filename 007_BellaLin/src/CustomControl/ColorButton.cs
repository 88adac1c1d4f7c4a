/*
 * A flat button that paints itself from a state: mouse, focus and Enabled changes set BtnStatus,
 * whose setter looks up that state's fill color, copies it into BackColor and ForeColor when set,
 * and invalidates. OnPaint fills a control-sized bitmap with the state's color and draws the text
 * where CalcTextTopLeft places it, in the state's text color or gray when disabled. Every color
 * starts as Color.Empty, and an unset state then paints a fully transparent fill.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// 色変化ボタン
	/// </summary>
	public class ColorButton : Button
	{
		/// <summary>
		/// ボタンが現在取る可能性のある状態を表す列挙体
		/// </summary>
		public enum ButtonStatus
		{
			/// <summary>
			/// Both color lookups map None to Color.Empty, so setting it leaves BackColor unchanged
			/// but still invalidates.
			/// </summary>
			None,
			Normal,
			Focused,
			Clicked,
			MouseOver,
			Disable,
		}

		/// <summary>
		/// Fill colors per state, read by GetCurrentColor; Color.Empty marks a state with no color
		/// of its own.
		/// </summary>
		private Color colorNormal = Color.Empty;
		private Color colorClicked = Color.Empty;
		private Color colorFocused = Color.Empty;
		private Color colorMouseOver = Color.Empty;
		private Color colorDisabled = Color.Empty;

		/// <summary>
		/// Text colors per state, read by GetCurrentTextColor only while the button is enabled;
		/// disabled text is drawn gray regardless.
		/// </summary>
		private Color textColorNormal = Color.Empty;
		private Color textColorClicked = Color.Empty;
		private Color textColorFocused = Color.Empty;
		private Color textColorMouseOver = Color.Empty;
		private Color textColorDisabled = Color.Empty;

		/// <summary>
		/// Pixels of this color are made transparent in the fill bitmap before it is drawn;
		/// Color.Empty turns this off.
		/// </summary>
		private Color transparentColor = Color.Empty;
		private Color textColor = Color.Empty;

		/// <summary>
		/// Writing it through BtnStatus rather than directly is what updates BackColor and
		/// schedules the repaint.
		/// </summary>
		protected ButtonStatus status = ButtonStatus.Normal;
		/// <summary>
		/// True from a left-button press on this control until the next mouse-up; OnMouseMove uses
		/// it to tell a held press from plain hovering.
		/// </summary>
		private bool CapturingMouse;
		/// <summary>
		/// Its default is SystemDefault, the first TextRenderingHint value.
		/// </summary>
		protected System.Drawing.Text.TextRenderingHint rendering;
		private System.ComponentModel.Container components;

		public ColorButton()
			: base()
		{
			InitializeComponent();
			// The style must be on before BackColor becomes Color.Transparent, or the BackColor
			// setter throws for the transparent color.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderSize = 0;
			this.ForeColor = Color.Transparent;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Declared with new, so it hides Control.Enabled instead of overriding it: the status
		/// update runs only when Enabled is set through a ColorButton reference. Enabling restores
		/// Focused or Normal from the current focus; disabling sets Disable.
		/// </summary>
		public new bool Enabled
		{
			get
			{

				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				if (value)
				{
					if (Focused)
						BtnStatus = ButtonStatus.Focused;
					else
						BtnStatus = ButtonStatus.Normal;
				}
				else
					BtnStatus = ButtonStatus.Disable;
			}
		}

		/// <summary>
		/// Applied to the text in OnPaint unless isNotAntiAlias() returns true, which forces
		/// SystemDefault.
		/// </summary>
		[Browsable(true), Category("Appearance")]
		[Description("テキストのレンダリングを設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Text.TextRenderingHint TextRendering
		{
			get { return rendering; }
			set { rendering = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("描画されたときに透明に表示される色です")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TransparentColor
		{
			get { return transparentColor; }
			set { transparentColor = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンがマウスオーバーされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorMouseOver
		{
			get { return colorMouseOver; }
			set { colorMouseOver = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンがフォーカスされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorFocused
		{
			get { return colorFocused; }
			set { colorFocused = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンがクリックされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorClicked
		{
			get { return colorClicked; }
			set { colorClicked = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンが無効状態のときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorDisabled
		{
			get { return colorDisabled; }
			set { colorDisabled = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンが通常状態のときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorNormal
		{
			get { return colorNormal; }
			set { colorNormal = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンがマウスオーバーされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンがマウスオーバーされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorMouseOver
		{
			get { return textColorMouseOver; }
			set { textColorMouseOver = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンがフォーカスされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorFocused
		{
			get { return textColorFocused; }
			set { textColorFocused = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンがクリックされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorClicked
		{
			get { return textColorClicked; }
			set { textColorClicked = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンが無効状態のときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorDisabled
		{
			get { return textColorDisabled; }
			set { textColorDisabled = value; }
		}

		[Browsable(true), Category("Appearance")]
		[Description("ボタンが通常状態のときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorNormal
		{
			get { return textColorNormal; }
			set { textColorNormal = value; }
		}

		/// <summary>
		/// The setter stores the state, then looks up its fill color: a non-empty color that
		/// differs from BackColor goes into both BackColor and ForeColor, while an empty one leaves
		/// both as they were. Invalidate runs in every case.
		/// </summary>
		protected ButtonStatus BtnStatus
		{
			get { return status; }
			set
			{
				status = value;

				Color c = GetCurrentColor(BtnStatus);
				if (c != Color.Empty)
					if (this.BackColor != c)
					{
						this.BackColor = c;
						this.ForeColor = c;
					}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns a new bitmap of the given size filled with one color; the caller owns and
		/// disposes it. Width and height must be positive for the Bitmap constructor.
		/// </summary>
		private Bitmap getColorBmp(Color color, int width, int height)
		{
			Bitmap bmp = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(bmp);
			using (Brush b = new SolidBrush(color))
			{
				g.FillRectangle(b, g.VisibleClipBounds);
			}
			g.Dispose();
			return bmp;
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			Bitmap bmp = getColorBmp(GetCurrentColor(BtnStatus), this.Width, this.Height);

			if (bmp == null)
				base.OnPaint(e);

			if (bmp != null)
			{
				//透過色設定があったら透過する
				if (this.TransparentColor != Color.Empty)
					bmp.MakeTransparent(TransparentColor);

				// The bitmap has the control's size, so both offsets come out 0, e.g. (120 - 120)
				// / 2 = 0; the MiddleLeft branch also gives 0, 0.
				int x = (this.Width - bmp.Width) / 2;
				int y = (this.Height - bmp.Height) / 2;

				if (this.ImageAlign == System.Drawing.ContentAlignment.MiddleLeft)
				{
					x = 0;
					y = 0;
				}
				e.Graphics.DrawImage(bmp, x, y, bmp.Width, bmp.Height);
				bmp.Dispose();
			}

			if (this.Text != string.Empty)
			{
				SizeF size = e.Graphics.MeasureString(this.Text, this.Font);
				Point textLocation = CalcTextTopLeft(this.TextAlign, this.ClientRectangle, new Size((int)size.Width, (int)size.Height));

				if (Enabled)
				{
					// A state text color left at Color.Empty has alpha 0, so the text is drawn
					// invisibly in that state.
					using (Brush b = new SolidBrush(GetCurrentTextColor(BtnStatus)))
					{
						e.Graphics.TextRenderingHint = BellaLin.CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : rendering;
						e.Graphics.DrawString(this.Text, this.Font, b, textLocation);
					}
				}
				else
				{
					e.Graphics.TextRenderingHint = BellaLin.CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : rendering;
					e.Graphics.DrawString(this.Text, this.Font, Brushes.Gray, textLocation);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only the left button starts a press; Capture keeps mouse messages coming here if the
			// pointer leaves while the button is held.
			if (e.Button == MouseButtons.Left)
			{
				this.Capture = true;
				CapturingMouse = true;
				BtnStatus = ButtonStatus.Clicked;

			}
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// A release finishes a press only if this control saw its left-button down; an enabled
			// button then shows Focused.
			if (CapturingMouse)
			{
				if (Enabled)
					BtnStatus = ButtonStatus.Focused;
				CapturingMouse = false;
				this.Capture = false;
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (CapturingMouse)
			{
				Rectangle rect = new Rectangle { X = 0, Y = 0, Width = this.Width, Height = this.Height };

				// While held, coming back inside the bounds switches to Focused unless the status
				// is already Clicked or Focused, so a fresh press keeps Clicked; Capture is set
				// again to keep tracking outside.
				if (rect.Contains(new Point(e.X, e.Y)) &&
					BtnStatus != ButtonStatus.Clicked &&
					BtnStatus != ButtonStatus.Focused)
				{
					BtnStatus = ButtonStatus.Focused;
				}
				this.Capture = true;
			}

			else if (!this.Focused && Enabled && BtnStatus != ButtonStatus.MouseOver)
			{
				BtnStatus = ButtonStatus.MouseOver;
			}
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving while a press is held, while focused or while disabled keeps the current
			// status.
			if (!CapturingMouse && !Focused && Enabled)
				BtnStatus = ButtonStatus.Normal;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (Enabled)
				BtnStatus = ButtonStatus.Focused;
		}
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			if (Enabled)
				BtnStatus = ButtonStatus.Normal;
		}

		/// <summary>
		/// 現在の状態の色を取得
		/// </summary>
		/// <param name="bs">状態</param>
		/// <returns>色</returns>
		protected Color GetCurrentColor(ButtonStatus bs)
		{
			// Maps a state to its fill color; every ButtonStatus member has a case, and an unset
			// color comes back as Color.Empty.
			Color rt = Color.Empty;
			switch (bs)
			{
				case ButtonStatus.None:
					rt = Color.Empty;
					break;
				case ButtonStatus.Normal:
					{
						Color color = ColorNormal;
						rt = colorNormal;
					}
					break;
				case ButtonStatus.Clicked:
					{
						Color color = ColorClicked;
						rt = ColorClicked;
					}
					break;
				case ButtonStatus.Focused:
					{
						Color color = ColorFocused;
						rt = ColorFocused;
					}
					break;
				case ButtonStatus.MouseOver:
					{
						Color color = ColorMouseOver;
						rt = ColorMouseOver;
					}
					break;
				case ButtonStatus.Disable:
					{
						Color color = ColorDisabled;
						rt = ColorDisabled;
					}
					break;
			}
			return rt;
		}
		/// <summary>
		/// 現在の状態のテキストの色を取得
		/// </summary>
		/// <param name="bs">状態</param>
		/// <returns>テキストの色</returns>
		protected Color GetCurrentTextColor(ButtonStatus bs)
		{
			Color rt = Color.Empty;
			switch (bs)
			{
				case ButtonStatus.None:
					rt = Color.Empty;
					break;
				case ButtonStatus.Normal:
					{
						Color color = TextColorNormal;
						rt = textColorNormal;
					}
					break;
				case ButtonStatus.Clicked:
					{
						Color color = TextColorClicked;
						rt = textColorClicked;
					}
					break;
				case ButtonStatus.Focused:
					{
						Color color = TextColorFocused;
						rt = textColorFocused;
					}
					break;
				case ButtonStatus.MouseOver:
					{
						Color color = TextColorMouseOver;
						rt = textColorMouseOver;
					}
					break;
				case ButtonStatus.Disable:
					{
						Color color = TextColorDisabled;
						rt = textColorDisabled;
					}
					break;
			}
			return rt;
		}

		/// <summary>
		/// テキストの左上を計算し，返却する．
		/// </summary>
		/// <param name="align">テキストの位置揃え</param>
		/// <param name="rect">コントロールの矩形領域</param>
		/// <param name="size">テキストの大きさ</param>
		/// <returns>テキストの左上の座標</returns>
		protected virtual Point CalcTextTopLeft(ContentAlignment align, Rectangle rect, Size size)
		{
			// Places a text block of the given size inside rect for each of the nine
			// ContentAlignment values. Example: a 100 by 30 rect with 40 by 14 text and
			// MiddleCenter gives X = (100 - 40) / 2 = 30 and Y = (30 - 14) / 2 = 8. Text larger
			// than rect gives negative offsets.
			Point locate = new Point(0, 0);
			switch (align)
			{
				case ContentAlignment.BottomCenter:
					locate.X = (rect.Width - size.Width) / 2;
					locate.Y = rect.Height - size.Height;
					break;
				case ContentAlignment.BottomLeft:
					locate.X = 0;
					locate.Y = rect.Height - size.Height;
					break;
				case ContentAlignment.BottomRight:
					locate.X = rect.Width - size.Width;
					locate.Y = rect.Height - size.Height;
					break;
				case ContentAlignment.MiddleCenter:
					locate.X = (rect.Width - size.Width) / 2;
					locate.Y = (rect.Height - size.Height) / 2;
					break;
				case ContentAlignment.MiddleLeft:
					locate.X = 0;
					locate.Y = (rect.Height - size.Height) / 2;
					break;
				case ContentAlignment.MiddleRight:
					locate.X = rect.Width - size.Width;
					locate.Y = (rect.Height - size.Height) / 2;
					break;
				case ContentAlignment.TopCenter:
					locate.X = (rect.Width - size.Width) / 2;
					locate.Y = 0;
					break;
				case ContentAlignment.TopLeft:
					locate.X = 0;
					locate.Y = 0;
					break;
				case ContentAlignment.TopRight:
					locate.X = rect.Width - size.Width;
					locate.Y = 0;
					break;
			}
			// The offsets are relative, so the rect origin is added; for ClientRectangle that
			// origin is always 0, 0.
			locate.X += rect.Left;
			locate.Y += rect.Top;
			return locate;
		}
	}
}
