/*
 * Draws a flat WinForms button whose background and text colours follow its interaction state.
 * Mouse, focus and Enabled changes assign BtnStatus, whose setter looks up the state colour with
 * GetCurrentColor, copies it to BackColor and ForeColor when one is set, and invalidates. OnPaint
 * fills a bitmap the size of the control with that state colour, can make TransparentColor
 * transparent, and draws Text at a point from CalcTextTopLeft in the state's text colour, or gray
 * when disabled. Color.Empty marks an unset colour, and CapturingMouse links a left press to its
 * release.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace CustomControl
{
	public class ColorButton : Button
	{
		/// <summary>
		/// Hides Control.Enabled, so only code that uses a ColorButton-typed reference reaches this
		/// setter. Enabling picks Focused or Normal from the current focus, and disabling picks
		/// Disable; both go through BtnStatus, which also repaints.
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
				if(value){
					if(this.Focused){
						this.BtnStatus = ButtonStatus.Focused;
					} else {
						this.BtnStatus = ButtonStatus.Normal;
					}
				} else {
					this.BtnStatus = ButtonStatus.Disable;
				}
			}
		}

		/// <summary>
		/// Per-state background colours. An Empty value makes GetCurrentColor return Empty for that
		/// state, so BtnStatus leaves BackColor as it was.
		/// </summary>
		private System.Drawing.Color colorNormal = System.Drawing.Color.Empty;
		private System.Drawing.Color colorClicked = System.Drawing.Color.Empty;
		private System.Drawing.Color colorFocused = System.Drawing.Color.Empty;
		private System.Drawing.Color colorMouseOver = System.Drawing.Color.Empty;
		private System.Drawing.Color colorDisabled = System.Drawing.Color.Empty;
		
		/// <summary>
		/// Per-state text colours, read by GetCurrentTextColor only while the button is enabled.
		/// </summary>
		private System.Drawing.Color textColorNormal = System.Drawing.Color.Empty;
		private System.Drawing.Color textColorClicked = System.Drawing.Color.Empty;
		private System.Drawing.Color textColorFocused = System.Drawing.Color.Empty;
		private System.Drawing.Color textColorMouseOver = System.Drawing.Color.Empty;
		private System.Drawing.Color textColorDisabled = System.Drawing.Color.Empty;

		/// <summary>
		/// Assigned to the paint Graphics before each DrawString in OnPaint.
		/// </summary>
		protected System.Drawing.Text.TextRenderingHint rendering = System.Drawing.Text.TextRenderingHint.SystemDefault;

		/// <summary>
		/// When not Empty, OnPaint makes pixels of this colour transparent in the fill bitmap. The
		/// bitmap is one solid colour, so a match clears the whole background and a miss clears
		/// nothing.
		/// </summary>
		private System.Drawing.Color transparentColor =  System.Drawing.Color.Empty;

		/// <summary>
		/// Like the colour setters below, this only stores the value and does not invalidate. The
		/// change shows at the next paint.
		/// </summary>
		[Browsable(true),Category("Appearance"), Description("テキストのレンダリングを設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Text.TextRenderingHint TextRendering
		{
			get
			{
				return this.rendering;
			}
			set
			{
				this.rendering = value;
			}
		}

		[Browsable(true),Category("Appearance"), Description("描画されたときに透明に表示される色です"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color TransparentColor
		{
			get
			{
				return this.transparentColor;
			}
			set
			{
				this.transparentColor = value;
			}
		}

		/// <summary>
		/// Stored only. BackColor picks up the new colour the next time BtnStatus is assigned, and
		/// the painted fill picks it up at the next repaint.
		/// </summary>
		[Browsable(true),Category("Appearance"), Description("ボタンがマウスオーバーされたときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorMouseOver
		{
			get
			{
				return colorMouseOver;
			}
			set
			{
				this.colorMouseOver = value;
			}
		}
		
		[Browsable(true),Category("Appearance"), Description("ボタンがフォーカスされたときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorFocused
		{
			get
			{
				return colorFocused;
			}
			set
			{
				this.colorFocused = value;
			}
		}

		[Browsable(true),Category("Appearance"), Description("ボタンがクリックされたときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorClicked
		{
			get
			{
				return colorClicked;
			}
			set
			{
				this.colorClicked = value;
			}
		}

		[Browsable(true),Category("Appearance"), Description("ボタンが無効状態のときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorDisabled
		{
			get
			{
				return colorDisabled;
			}
			set
			{
				this.colorDisabled = value;
			}
		}

		[Browsable(true),Category("Appearance"), Description("ボタンが通常状態のときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorNormal
		{
			get
			{
				return colorNormal;
			}
			set
			{
				this.colorNormal = value;
			}
		}

		private System.Drawing.Color textColor = System.Drawing.Color.Empty;
		[Browsable(true),Category("Appearance"), Description("ボタンがマウスオーバーされたときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColor
		{
			get
			{
				return this.textColor;
			}
			set
			{
				this.textColor = value;
			}
		}
		
		
		[Browsable(true),Category("Appearance"), Description("ボタンがマウスオーバーされたときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorMouseOver
		{
			get
			{
				return textColorMouseOver;
			}
			set
			{
				this.textColorMouseOver = value;
			}
		}
		
		[Browsable(true),Category("Appearance"), Description("ボタンがフォーカスされたときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorFocused
		{
			get
			{
				return textColorFocused;
			}
			set
			{
				this.textColorFocused = value;
			}
		}

		[Browsable(true),Category("Appearance"), Description("ボタンがクリックされたときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorClicked
		{
			get
			{
				return textColorClicked;
			}
			set
			{
				this.textColorClicked = value;
			}
		}

		[Browsable(true),Category("Appearance"), Description("ボタンが無効状態のときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorDisabled
		{
			get
			{
				return textColorDisabled;
			}
			set
			{
				this.textColorDisabled = value;
			}
		}

		[Browsable(true),Category("Appearance"), Description("ボタンが通常状態のときの色を設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public Color TextColorNormal
		{
			get
			{
				return textColorNormal;
			}
			set
			{
				this.textColorNormal = value;
			}
		}

		/// <summary>
		/// None maps to Color.Empty in both colour lookups.
		/// </summary>
		public enum ButtonStatus {None, Normal, Focused, Clicked, MouseOver, Disable};
		protected ButtonStatus status = ButtonStatus.Normal;

		protected ButtonStatus BtnStatus
		{
			get
			{
				return this.status;
			}
			set
			{
				// The status must be stored first, because GetCurrentColor is given the value read
				// back through this property.
				this.status = value;
				System.Drawing.Color c = GetCurrentColor(this.BtnStatus);
				// An unset state colour leaves BackColor and ForeColor unchanged. For example,
				// with ColorFocused Blue and BackColor Transparent, gaining focus sets both to
				// Blue. Visible text is painted from the text colours, not from ForeColor.
				if(c!=System.Drawing.Color.Empty && this.BackColor != c){
					this.BackColor = c;
					this.ForeColor = c;
				}
				// Runs on every assignment, so the control repaints even when the state has no
				// colour of its own.
				this.Invalidate();
			}
		}

		/// <summary>
		/// True from a left-button press until the next mouse-up. While it is set, mouse moves keep
		/// the pressed look and do not switch to hover.
		/// </summary>
		private bool CapturingMouse = false;

		public ColorButton()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
			// Without this style, setting BackColor to Color.Transparent on the next line throws.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = System.Drawing.Color.Transparent;
			// Flat style with border size 0 removes the standard frame, so only the OnPaint fill
			// and text show.
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderSize = 0;
			this.ForeColor = System.Drawing.Color.Transparent;
		}


		/// <summary>
		/// Standard designer disposal. components stays null because InitializeComponent is empty.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード

		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
		}
		#endregion

		/// <summary>
		/// Returns a new bitmap of width by height filled with one colour, and the caller must
		/// dispose it. A bitmap's VisibleClipBounds covers the whole image. The Bitmap constructor
		/// rejects a zero width or height.
		/// </summary>
		private Bitmap getColorBmp(Color color, int width, int height)
		{
			Bitmap srcImage = new Bitmap(width, height);
			Graphics gr = Graphics.FromImage(srcImage);

			using(Brush colorBrush = new SolidBrush(color)){
				gr.FillRectangle(colorBrush, gr.VisibleClipBounds);
			}
			gr.Dispose();
			return srcImage;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// A new bitmap is made on every paint, sized to the control and coloured for the
			// current state.
			Bitmap buttonBmp = getColorBmp(this.GetCurrentColor(this.BtnStatus), this.Width, this.Height);

			if(buttonBmp==null) base.OnPaint (e);

			//描画
			if(buttonBmp!=null){
				if(TransparentColor != System.Drawing.Color.Empty){
					buttonBmp.MakeTransparent(TransparentColor);
				}
				// The bitmap matches the control, so this centring gives 0. For example, with
				// Width 80, (80-80)/2 = 0. MiddleLeft sets 0 directly.
				int x = (this.Width-buttonBmp.Width)/2;
				int y = (this.Height-buttonBmp.Height)/2;
				if(this.ImageAlign == System.Drawing.ContentAlignment.MiddleLeft){
					x = 0;
					y = 0;
				}
				e.Graphics.DrawImage(
					buttonBmp,
					x,
					y,
					buttonBmp.Width,
					buttonBmp.Height);
				// Disposed here because each paint creates its own bitmap.
				buttonBmp.Dispose();
			}
			
			// The size from MeasureString is truncated to whole pixels before CalcTextTopLeft
			// places it inside ClientRectangle.
			if(this.Text != string.Empty){
				SizeF sizeF = e.Graphics.MeasureString(this.Text, this.Font);
				Point point = this.CalcTextTopLeft(this.TextAlign, this.ClientRectangle, new Size((int)sizeF.Width, (int)sizeF.Height));
				// Disabled text is always drawn with the stock gray brush, so TextColorDisabled is
				// not consulted here.
				if(this.Enabled){
					using(Brush textBrush =
							  new SolidBrush(this.GetCurrentTextColor(this.BtnStatus))){
						// The hint must be set on the Graphics before DrawString to affect this
						// draw.
						e.Graphics.TextRenderingHint = this.rendering;
						e.Graphics.DrawString(this.Text, this.Font, textBrush, point);
					}
				} else {
					e.Graphics.TextRenderingHint = this.rendering;
					e.Graphics.DrawString(this.Text, this.Font, System.Drawing.Brushes.Gray, point);
				}
			}
		}

		/// <summary>
		/// Only the left button starts a press. Capture keeps mouse messages arriving while the
		/// pointer is dragged outside the control.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if(e.Button == System.Windows.Forms.MouseButtons.Left){
				this.Capture = true;
				CapturingMouse = true;
				this.BtnStatus = ButtonStatus.Clicked;
			}
		}

		/// <summary>
		/// Ends a captured press: an enabled button returns to Focused, and capture is released. A
		/// release without a captured left press changes nothing.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			if(CapturingMouse){
				if(this.Enabled)  this.BtnStatus = ButtonStatus.Focused;
				CapturingMouse = false;
				this.Capture = false;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			// During a press, a move inside the bounds turns any state other than Clicked or
			// Focused into Focused. A move outside leaves the state unchanged, and capture is
			// claimed again on each move.
			if(CapturingMouse){
				Rectangle rect = new Rectangle(0,0,this.Width, this.Height);

				if(rect.Contains(new Point(e.X, e.Y))){ //マウスが押されたままの時
					if(this.BtnStatus != ButtonStatus.Clicked
						&& this.BtnStatus != ButtonStatus.Focused)
						this.BtnStatus =  ButtonStatus.Focused;
				} 
				this.Capture = true;
			} else { //Captureして押されている時でない時
				// Hover shows MouseOver only on an unfocused, enabled button. The inequality check
				// stops every move from calling Invalidate again.
				if(!this.Focused){ //フォーカスを持っていないときは焦点なしに戻す
					if(this.Enabled)
						if(this.BtnStatus != ButtonStatus.MouseOver)
							this.BtnStatus = ButtonStatus.MouseOver;
				}
			}
		}

		/// <summary>
		/// Leaving with no press and no focus goes back to Normal. A focused button keeps Focused.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			if(!CapturingMouse){ //Captureして押されている時でない時
				if(!this.Focused){ //フォーカスを持っていないときは焦点なしに戻す
					if(this.Enabled) this.BtnStatus = ButtonStatus.Normal;
				}
			}
		}

		/// <summary>
		/// Focus changes switch between Focused and Normal only while the button is enabled, so
		/// Disable survives focus changes.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			if(this.Enabled) this.BtnStatus = ButtonStatus.Focused;
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			if(this.Enabled) this.BtnStatus = ButtonStatus.Normal;
		}


		/// <summary>
		/// Maps a state to its background colour. Clicked falls back to the Focused colour when no
		/// Clicked colour is set; for example, with ColorClicked Empty and ColorFocused Red, it
		/// returns Red. An unset state returns Empty.
		/// </summary>
		protected System.Drawing.Color GetCurrentColor(ButtonStatus bs)
		{
			System.Drawing.Color c = System.Drawing.Color.Empty;
			switch(bs){
				case ButtonStatus.None:     c = System.Drawing.Color.Empty; break;
				case ButtonStatus.Normal:   c = (this.ColorNormal!=System.Drawing.Color.Empty)?this.ColorNormal: this.colorNormal; break;
				case ButtonStatus.Clicked:  c = (this.ColorClicked!=System.Drawing.Color.Empty)?this.ColorClicked: ((this.ColorFocused!=System.Drawing.Color.Empty)?this.ColorFocused:this.colorFocused); break;
				case ButtonStatus.Focused:  c = (this.ColorFocused!=System.Drawing.Color.Empty)?this.ColorFocused:this.colorFocused; break;
				case ButtonStatus.MouseOver:c = (this.ColorMouseOver!=System.Drawing.Color.Empty)?this.ColorMouseOver:this.colorMouseOver; break;
				case ButtonStatus.Disable:  c = (this.ColorDisabled!=System.Drawing.Color.Empty)?this.ColorDisabled:this.colorDisabled; break;
			}
			return c;
		}

		/// <summary>
		/// Same mapping for text colours, with the same Clicked-to-Focused fallback.
		/// </summary>
		protected System.Drawing.Color GetCurrentTextColor(ButtonStatus bs)
		{
			System.Drawing.Color c = System.Drawing.Color.Empty;
			switch(bs){
				case ButtonStatus.None:     c = System.Drawing.Color.Empty; break;
				case ButtonStatus.Normal:   c = (this.TextColorNormal!=System.Drawing.Color.Empty)?this.TextColorNormal: this.textColorNormal; break;
				case ButtonStatus.Clicked:  c = (this.TextColorClicked!=System.Drawing.Color.Empty)?this.TextColorClicked: ((this.TextColorFocused!=System.Drawing.Color.Empty)?this.TextColorFocused:this.textColorFocused); break;
				case ButtonStatus.Focused:  c = (this.TextColorFocused!=System.Drawing.Color.Empty)?this.TextColorFocused:this.textColorFocused; break;
				case ButtonStatus.MouseOver:c = (this.TextColorMouseOver!=System.Drawing.Color.Empty)?this.TextColorMouseOver:this.textColorMouseOver; break;
				case ButtonStatus.Disable:  c = (this.TextColorDisabled!=System.Drawing.Color.Empty)?this.TextColorDisabled:this.textColorDisabled; break;
			}
			return c;
		}

		/// <summary>
		/// Returns the top-left point for a block of the given size within rect. For example, rect
		/// 100x30, size 40x12 and MiddleCenter give (30, 9). Text larger than rect gives negative
		/// offsets. Virtual so subclasses can place text differently.
		/// </summary>
		protected virtual System.Drawing.Point CalcTextTopLeft(System.Drawing.ContentAlignment align, System.Drawing.Rectangle rect, System.Drawing.Size size)
		{
			System.Drawing.Point p = new System.Drawing.Point(0,0);
			switch(align){
				case System.Drawing.ContentAlignment.BottomCenter:
					p.X = (rect.Width-size.Width) / 2;
					p.Y = rect.Height - size.Height;
					break;
				case System.Drawing.ContentAlignment.BottomLeft:
					p.X = 0;
					p.Y = rect.Height - size.Height;
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					p.X = rect.Width - size.Width;
					p.Y = rect.Height - size.Height;
					break;
				case System.Drawing.ContentAlignment.MiddleCenter:
					p.X = (rect.Width-size.Width) / 2;
					p.Y = (rect.Height - size.Height) /2;
					break;
				case System.Drawing.ContentAlignment.MiddleLeft:
					p.X = 0;
					p.Y = (rect.Height - size.Height) /2;
					break;
				case System.Drawing.ContentAlignment.MiddleRight:
					p.X = rect.Width - size.Width;
					p.Y = (rect.Height - size.Height) /2;
					break;
				case System.Drawing.ContentAlignment.TopCenter:
					p.X = (rect.Width-size.Width) / 2;
					p.Y = 0;
					break;
				case System.Drawing.ContentAlignment.TopLeft:
					p.X = 0;
					p.Y = 0;
					break;
				case System.Drawing.ContentAlignment.TopRight:
					p.X = rect.Width - size.Width;
					p.Y = 0;
					break;
			}
			// Offsets by the rectangle origin, so a rect that does not start at 0,0 still
			// positions correctly.
			p.X += rect.Left;
			p.Y += rect.Top;
			return p;
		}
	}
}
