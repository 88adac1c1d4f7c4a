/*
 * Draws one menu row as a custom-painted user control: a label text on the left and a value text
 * starting at ItemWidth, with a black fill and a colored frame while focused or hovered. Mouse
 * enter/leave and focus changes update the mouseOver flag and invalidate, so OnPaint always
 * redraws from the current state. OnPaint places the value text through CalcTextTopLeft, shifts it
 * right past a long label, and trims it with "..." when it would run past the control's width.
 * IsStringOverflow lets callers test the full value text against the area right of ItemWidth.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	public class MenuItemBase : UserControl
	{
		#region privateフィールド
		/// <summary>
		/// X offset in pixels where the value column starts; OnPaint and IsStringOverflow both
		/// measure from it.
		/// </summary>
		private int itemWidth = 140;
		private string textItem;
		private string textValue;
		private Color focusColor = Color.Red;
		/// <summary>
		/// Set on mouse enter, cleared on mouse leave and also on focus loss; OnPaint draws the
		/// frame when this or Focused is true.
		/// </summary>
		private bool mouseOver;
		private IContainer components;
		#endregion

		#region プロパティ
		[
		Browsable(true),
		Category("Appearance"),
		Description("フォーカス時の枠の色を指定します"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public Color FocusColor
		{
			get { return focusColor; }
			// The setters here only store the value and do not call Invalidate, so a change shows
			// at the next repaint.
			set { focusColor = value; }
		}
		[
		Browsable(true),
		Category("Appearance"),
		Description("テキスト(アイテム)の幅を設定します。"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public int ItemWidth
		{
			get { return itemWidth; }
			set { itemWidth = value; }
		}
		[
		Browsable(true),
		Localizable(true),
		Category("Appearance"),
		Description("テキスト(アイテム)を設定します。"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public string TextItem
		{
			get { return textItem; }
			set { textItem = value; }
		}
		[
		Browsable(true),
		Localizable(true),
		Category("Appearance"),
		Description("テキスト(値)を設定します。"),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public string TextValue
		{
			get { return textValue; }
			set { textValue = value; }
		}
		#endregion

		#region publicメソッド
		public MenuItemBase()
		{
			InitializeComponent();
			// Set after InitializeComponent so white is the default color for both the label and
			// the enabled value text.
			ForeColor = Color.White;
		}
		#endregion
		#region privateメソッド(コンストラクタ初期化以外)
        protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			// rect is the client area inset 5 px on the left and right; the clip is 1 px larger so
			// the 2 px side lines at rect's edges are not cut off.
			Rectangle rect = this.getRectangle();
			Rectangle rcImage = rect;
			rcImage.Inflate(1, 1);
			pe.Graphics.SetClip(rcImage);

			//フォーカス
			if (this.Focused && this.Enabled)
			{
				pe.Graphics.FillRectangle(System.Drawing.Brushes.Black, rect);
			}

			if (this.Focused || this.mouseOver)
			{
				//左右枠
				if (this.Enabled)
				{
					using (Pen p = new Pen(this.focusColor, 2))
					{
						pe.Graphics.DrawLine(p, rect.Left, rect.Top, rect.Left, rect.Bottom);
						pe.Graphics.DrawLine(p, rect.Right, rect.Top, rect.Right, rect.Bottom);
					}

					//上下枠
					using (Pen p = new Pen(this.focusColor))
					{
						pe.Graphics.DrawLine(p, rect.Left, rect.Top, rect.Right, rect.Top);
						pe.Graphics.DrawLine(p, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
					}
				}
			}

			if (textItem != null)
			{
				using (StringFormat sf = new StringFormat())
				{
					sf.LineAlignment = StringAlignment.Center;

					// The label is drawn inset 6 px on each side and centered vertically; it is
					// not limited to ItemWidth, so a long label can reach into the value column,
					// which the shift further down handles.
					Rectangle targetrect = new Rectangle(6, 0, ClientRectangle.Width - 12, ClientRectangle.Height);
					// When CurrentCulture.isNotAntiAlias() returns true the system default hint is
					// used, otherwise anti-aliasing.
					pe.Graphics.TextRenderingHint = (CurrentCulture.isNotAntiAlias()) ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
					if (this.Enabled)
					{
						using (Brush brush = new SolidBrush(ForeColor))
						{
							pe.Graphics.DrawString(textItem, Font, brush, targetrect, sf);
						}
					}
					else
					{
						pe.Graphics.DrawString(textItem, Font, Brushes.Gray, targetrect, sf);
					}
				}
			}

			//描画先TopLeft & 描画サイズ.
			if (textValue != null)
			{
				using (StringFormat sf = new StringFormat())
				{

					// 描画サイズを算出
					SizeF sfSize = pe.Graphics.MeasureString(textValue, Font);

					// itemが描画されるエリア
					Rectangle recItem = new Rectangle(itemWidth,  // X座標
													0,  // Y座標
													ClientRectangle.Width - itemWidth,  // 幅
													ClientRectangle.Height);  // 高さ
					// recItemの右マージン.
					// この計算結果がマイナスならtextvalueが長すぎて描画サイズが右にはみ出る->サイズ調整
					int left_margin = recItem.Width - (int)sfSize.Width - 10;
					// Example: client width 230, ItemWidth 140, value measured 100 px gives 90 -
					// 100 - 10 = -20, so the value area becomes X 120, width 110.
					if(left_margin < 0)
					{
						//text-valueにも幅を増やしてやる.
						recItem = new Rectangle(itemWidth + left_margin,  // X座標
													0,  // Y座標
													ClientRectangle.Width - itemWidth - left_margin,  // 幅
													ClientRectangle.Height);  // 高さ
					}

					// 描画先のTopLeftを算出
					Point pntTopLeft = CalcTextTopLeft(ContentAlignment.MiddleLeft,  // 配置指定
													recItem,    //配置先矩形
													new Size((int)sfSize.Width, (int)sfSize.Height)  //文字列の描画サイズ
													);

					// 描画サイズを算出
					SizeF sfItemWidth = pe.Graphics.MeasureString(textItem, Font);
					// itemのテキストが値部の位置を超えていたら値部の表示を右にずらす
					if(sfItemWidth.Width + 2 > pntTopLeft.X)
					{
						// With the area above at X 120 and a label measuring 130 px, 132 > 120, so
						// the value moves to X 136, leaving 6 px after the label.
						pntTopLeft.X = (int)sfItemWidth.Width+6;
					}
					pe.Graphics.TextRenderingHint = (CurrentCulture.isNotAntiAlias()) ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;

					float nTextValueRight = pntTopLeft.X + pe.Graphics.MeasureString(textValue, Font).Width + 2;
					String strDispTextValue = textValue; //初期は表示文字列は全文
					// Example: width 230, X 136, value 100 px gives a right edge of 238 > 230;
					// characters are removed from the end until the edge is at most 218, reserving
					// 12 px for the ellipsis.
					if(this.Width < nTextValueRight)
					{
						//はみ出たとき
						while(this.Width < (nTextValueRight + 12) && strDispTextValue.Length > 0)
						{ 
							//省略記号の分の余白が取れるまで末尾を削る
							strDispTextValue=strDispTextValue.Substring(0, strDispTextValue.Length - 1);
							nTextValueRight = pntTopLeft.X + pe.Graphics.MeasureString(strDispTextValue, Font).Width + 2;
						}
						// Appended after any trimming, even when the text was cut down to an empty
						// string.
						strDispTextValue+=("...");
					}
					if (this.Enabled)
					{
						using (Brush brush = new SolidBrush(ForeColor))
						{

							pe.Graphics.DrawString(strDispTextValue,  // 表示文字列
													Font, // 文字列のフォント
													brush,  // 文字列の色（表示色）
													pntTopLeft.X,  // 表示先x座標
													pntTopLeft.Y,  // 表示先y座標
													sf);
						}
					}
					else
					{
						pe.Graphics.DrawString(strDispTextValue,  // 表示文字列
													Font, // 文字列のフォント
													Brushes.Gray,  // 文字列の色（表示色）
													pntTopLeft.X,  // 表示先x座標
													pntTopLeft.Y,  // 表示先y座標
													sf);
					}
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			this.mouseOver = true;
			this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.mouseOver = false;
			this.Invalidate();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			this.mouseOver = false;
			this.Invalidate();
		}

		/// <summary>
		/// Computes the text's top-left offset inside rect for the given alignment, then moves it
		/// by rect's Left and Top; an alignment not listed leaves the offset at 0,0. Only
		/// MiddleLeft is used by OnPaint.
		/// </summary>
		private Point CalcTextTopLeft(ContentAlignment align, Rectangle rect, Size size)
		{
			Point point = new Point(0,0);

			switch (align)
			{
				case ContentAlignment.BottomCenter:
					point.X = (rect.Width - size.Width) / 2;
					point.Y = (rect.Height - size.Height);
					break;
				case ContentAlignment.BottomLeft:
					point.X = 0;
					point.Y = (rect.Height - size.Height);
					break;
				case ContentAlignment.BottomRight:
					point.X = (rect.Width - size.Width);
					point.Y = (rect.Height - size.Height);
					break;
				case ContentAlignment.MiddleCenter:
					point.X = (rect.Width - size.Width) / 2;
					point.Y = (rect.Height - size.Height) / 2;
					break;
				case ContentAlignment.MiddleLeft:
					point.X = 0;
					point.Y = (rect.Height - size.Height) / 2;
					break;
				case ContentAlignment.MiddleRight:
					point.X = (rect.Width - size.Width);
					point.Y = (rect.Height - size.Height) / 2;
					break;
				case ContentAlignment.TopCenter:
					point.X = (rect.Width - size.Width) / 2;
					point.Y = 0;
					break;
				case ContentAlignment.TopLeft:
					point.X = 0;
					point.Y = 0;
					break;
				case ContentAlignment.TopRight:
					point.X = (rect.Width - size.Width);
					point.Y = 0;
					break;
			}
			// For MiddleLeft with rect X 120, height 20 and text height 14, the result is (120,
			// 3).
			point.X += rect.Left;
			point.Y += rect.Top;
			return point;
		}

		private Rectangle getRectangle()
		{
			Rectangle rect = ClientRectangle;
			// For a 230 x 20 client area this yields X 5, width 220, full height.
			rect.Inflate(-5, 0);

			return rect;
		}

		/**
		 * 値の文字列が表示領域からはみ出しているか否か.
		 */
		public bool IsStringOverflow()
		{
			// Compares the untrimmed value width with the space right of ItemWidth, without the 10
			// px margin, label shift or ellipsis room that OnPaint uses, so the two can disagree
			// near the limit.
			float nWidth = CreateGraphics().MeasureString(textValue, Font).Width;
			return (nWidth > ClientRectangle.Width - itemWidth);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "MenuItemBase";
			this.Size = new System.Drawing.Size(230, 20);
			this.ResumeLayout(false);
		}
	}
}
