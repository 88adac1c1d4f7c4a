/*
 * Draws a ten-step quality scale for one image size and lets the user choose a step with the mouse
 * or with the Left and Right keys. Three step values drive the drawing: valueN is the current
 * value set from outside through Value, valueR is the step under the cursor, and valueF is the
 * step being pressed. Mouse input only moves valueR and valueF. On release, ValueChanged is raised
 * and the owner reads ClickedValue, so the shown value changes only when Value is set again. The
 * arrow keys instead change valueN themselves before raising the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	/// <summary>
	/// JpegQualityPicker の概要の説明です。
	/// </summary>
	public class JpegQualityPicker : System.Windows.Forms.UserControl
	{
		private bool drawFocus = false;
		private Color oldColor = Color.Empty;
		private System.ComponentModel.IContainer components = null;
		private Bitmap jpegScale = null;
		private Bitmap jpegSize = null;
		private Bitmap jpegQualityFine = null;
		private Bitmap jpegQualityNormal = null;
		private Bitmap pointF = null;
		private Bitmap pointN = null;
		private Bitmap pointR = null;
		/// <summary>
		/// Steps run from 1 to 10. A 0 in any of these three fields means no step, and OnPaint
		/// draws no mark for it.
		/// </summary>
		private uint valueN = 0;
		private uint valueF = 0;
		private uint valueR = 0;
		private bool drawMouseOver = false;
		/// <summary>
		/// Left edge of each step mark, 18 pixels apart; index i holds step i + 1. OnMouseMove uses
		/// the same X values for hit testing.
		/// </summary>
		private Point[] points = new Point[] {
												 new Point(54, 4),
												 new Point(72, 4),
												 new Point(90, 4),
												 new Point(108, 4),
												 new Point(126, 4),
												 new Point(144, 4),
												 new Point(162, 4),
												 new Point(180, 4),
												 new Point(198, 4),
												 new Point(216, 4),
											 };

		public event EventHandler ValueChanged;

		public JpegQualityPicker()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			
			// Defaults for a picker built without designer settings; the owner's
			// InitializeComponent sets these properties again. While pointR is null, no hover mark
			// is drawn.
			jpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
			pointN = CameraSettingResource.EU_JPEGQ_MARK_N;
			pointR = null;
			pointF = CameraSettingResource.EU_JPEGQ_MARK_C;
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Jpegサイズの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap JpegSize {
			get {
				return jpegSize;
			}
			set {
				jpegSize = value;
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Jpeg画質のファインの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap JpegQualityFine {
			get {
				return jpegQualityFine;
			}
			set {
				jpegQualityFine = value;
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Jpeg画質のノーマルの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap JpegQualityNormal {
			get {
				return jpegQualityNormal;
			}
			set {
				jpegQualityNormal = value;
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("目盛りの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap JpegScale {
			get {
				return jpegScale;
			}
			set {
				jpegScale = value;
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ノーマルのポイントの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap PointNormal {
			get {
				return pointN;
			}
			set {
				pointN = value;
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("マウスオーバーのポイントの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap PointMouseOver {
			get {
				return pointR;
			}
			set {
				pointR = value;
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("クリックされたときのポイントの画像を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Bitmap PointClick {
			get {
				return pointF;
			}
			set {
				pointF = value;
			}
		}
		
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Jpeg画質の値を設定します。(1-10)")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public uint Value {
			get {
				return valueN;
			}
			set {
				valueN = value;
			}
		}

		[Browsable(false)]
		public uint ClickedValue {
			get {
				if (valueF == 0) {
					return valueN;
				} else {
					return valueF;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs pe) {
			base.OnPaint(pe);

			// スケール
			// 目盛りと数字を描画
			if (jpegScale != null) {
				// MakeTransparent turns the bitmap's magenta pixels transparent and runs on every
				// paint before drawing.
				jpegScale.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(jpegScale, 0, 0, jpegScale.Width, jpegScale.Height);
			}
		
			if (drawMouseOver || drawFocus) {
				// 枠を描画
				using (Pen pen = new Pen(Color.FromArgb(218, 38, 39), 2f)) {
					Rectangle rect = ClientRectangle;
					// Shrinks the rectangle by 6 pixels on the left and on the right and keeps the
					// full height.
					rect.Inflate(-6, 0);
					pe.Graphics.DrawRectangle(pen, rect);
				}
			}
			
			// ファイルサイズの画像を描画
			if (jpegSize != null) {
				jpegSize.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(jpegSize, new Point(7, 2));
			}
			
			// 左の画像の描画
			if (jpegQualityFine != null && jpegQualityNormal != null) {
				// Values 6 to 10 show the fine image and 0 to 5 show the normal image; for
				// example, Value 5 shows normal and 6 shows fine.
				if (valueN > 5) {
					jpegQualityFine.MakeTransparent(Color.Magenta);
					pe.Graphics.DrawImage(jpegQualityFine, new Point(35, 2));
				} else {
					jpegQualityNormal.MakeTransparent(Color.Magenta);
					pe.Graphics.DrawImage(jpegQualityNormal, new Point(35, 2));
				}
			}

			// 値をもとに値マークを描画
			if (pointN != null && valueN >= 1 && valueN <= 10) {
				pointN.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(pointN, points[valueN - 1]);
			}
			
			if (pointR != null && valueR >= 1 && valueR <= 10) {
				pointR.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(pointR, points[valueR - 1]);
			}
			
			if (pointF != null && valueF >= 1 && valueF <= 10) {
				pointF.MakeTransparent(Color.Magenta);
				pe.Graphics.DrawImage(pointF, points[valueF - 1]);
			}
		} 
		
		//	コントロールにマウスが入ったときのイベント処理
		//		引数		e		イベントデータを格納している EventArgs
		//		戻り値		なし
		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			drawMouseOver = true;
		}
		
		//	コントロールからマウスが離れたときのイベント処理
		//		引数		e		イベントデータを格納している EventArgs
		//		戻り値		なし
		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			drawMouseOver = false;
			// Clearing both values drops the hover and pressed marks and makes ClickedValue fall
			// back to valueN.
			valueR = 0;
			valueF = 0;
			this.Invalidate();
		}
		
		//	コントロールを押したときのイベント処理
		//		引数		e		イベントデータを格納している MouseEventArgs
		//		戻り値		なし
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			// A press off the scale leaves valueF at 0; a press on a step copies the hovered step.
			if (valueR != 0) {
				valueF = valueR;
			}
			this.Invalidate();
		}
		
		//	コントロールを離したときのイベント処理
		//		引数		e		イベントデータを格納している MouseEventArgs
		//		戻り値		なし
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp (e);
			if (ValueChanged != null) {
				// Raised only when the pressed step differs from the current value. Subscribers
				// read ClickedValue now, before valueF is cleared on the next line.
				if (valueF != valueN) {
					ValueChanged(this, EventArgs.Empty);
				}
			}
			valueF = 0;
		}
		
		//	コントロールでマウスを動かしたときのイベント処理
		//		引数		e		イベントデータを格納している MouseEventArgs
		//		戻り値		なし
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove (e);
			// The scale area spans X 50 to 230 and Y 2 to 18. Each step reaches up to its mark's
			// left edge plus 13. For X 80, step 1's limit of 68 fails and step 2's limit of 86
			// holds, so valueR is 2.
			Rectangle inflate = new Rectangle(50, 2, 181, 17);
			valueR = 0;
			if (inflate.Contains(e.X, e.Y)) {
				for (uint i = 0; i < 10; i++) {
					if (e.X < points[i].X + 10 + 4) {
						valueR = i + 1;
						break;
					}
				}
			}
			
			// Dragging with the left button held moves the pressed step along with the cursor.
			if (e.Button == MouseButtons.Left &&
				valueR != 0) {
				valueF = valueR;
			}
			
			this.Invalidate();
		}
		
		//	コントロールのフォーカスを得た時のイベント処理
		//		引数		e		イベントデータを格納している EventArgs
		//		戻り値		なし
		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			drawFocus = true;
			// The previous color is saved so that OnLostFocus can restore it.
			oldColor = this.BackColor;
			this.BackColor = Color.Black;
			this.Invalidate();
		}
		
		//	コントロールのフォーカスを失ったときのイベント処理
		//		引数		e		イベントデータを格納している EventArgs
		//		戻り値		なし
		protected override void OnLostFocus(EventArgs e)	{
			base.OnLostFocus(e);
			drawFocus = false;
			// Color.Empty means no color has been saved yet, so BackColor is left as it is.
			if (oldColor != Color.Empty) {
				this.BackColor = oldColor;
			}
			this.Invalidate();
		}
		
		/// <summary>
		/// The base method is not called, so the KeyDown event is not raised for this control.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
		}
		
		protected override bool ProcessDialogKey(Keys keyData) {
			// Arrow keys normally move focus between controls. Handling them here and returning
			// true keeps them on this picker.
			if ((keyData & Keys.KeyCode) == Keys.Left) {
				//左
				if (ValueChanged != null &&
					valueN > 1) {
					// valueN changes right away, and valueF is set to the same step so
					// ClickedValue returns it while ValueChanged runs. With no subscriber, the
					// value stays as it is. From 3, Left gives 2; at 1 nothing changes.
					valueN = valueF = valueN - 1;
					ValueChanged(this, EventArgs.Empty);
				}
				valueF = 0;
				return true;
			} else if ((keyData & Keys.KeyCode) == Keys.Right) {
				//右
				if (ValueChanged != null &&
					valueN + 1 <= 10) {
					valueN = valueF = valueN + 1;
					ValueChanged(this, EventArgs.Empty);
				}
				valueF = 0;
				return true;
			} else {
				return base.ProcessDialogKey( keyData );
			}
		}
		
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コードエディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// JpegQualityPicker
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.DoubleBuffered = true;
			this.Name = "JpegQualityPicker";
			this.Size = new System.Drawing.Size(230, 21);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
