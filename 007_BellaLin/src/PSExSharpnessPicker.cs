/*
 * Implements a WinForms picker for unsigned values, 0 to 7 by default or 1 to 5 after SetRange5.
 * Markers are drawn at points indexed by value - minValue, and OnMouseMove maps the cursor X back
 * to i + minValue, so minValue, maxValue, stepX and points must change together, as SetRange5
 * does. A hovered value, a pending clicked value and the committed Value drive the drawing, and
 * uint.MaxValue marks hover and click as absent. A mouse release raises ValueChanged without
 * changing Value, while Left and Right arrows change Value directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
    public class PSExSharpnessPicker : UserControl
	{
		bool drawFocus = false;
		/// <summary>
		/// Records whether the last paint drew the hover marker, as reported by IsRoleOver.
		/// </summary>
		bool roleOver = false;

		Bitmap scaleImage = null;
		Bitmap titleImage = null;

		Bitmap pointN = null;	// 非選択時のポイント
		Bitmap pointR = null;	// オーバー時のポイント
		Bitmap pointDef = null;	// デフォルト選択時のポイント

		/// <summary>
		/// Committed value; it is drawn only when it lies between minValue and maxValue.
		/// </summary>
		uint valueN = 0;		// 非選択項目
		/// <summary>
		/// uint.MaxValue means no pending click.
		/// </summary>
		uint valueF = uint.MaxValue;		// 選択項目
		/// <summary>
		/// uint.MaxValue means the cursor is over no slot.
		/// </summary>
		uint valueR = uint.MaxValue;		// オーバー項目
		uint valueDef = 0;	// デフォルト値

        /// <summary>
        /// This is an int, so comparing it with the uint fields widens both sides to long.
        /// </summary>
        int maxValue = 7;
        /// <summary>
        /// Per-slot width used only for the right edge of the hit-test band, 14 + 23 * 8 = 198 by
        /// default.
        /// </summary>
        int stepX = 23;
		/// <summary>
		/// Subtracted from a value to get its points index.
		/// </summary>
		uint minValue = 0;	// 最小値

		// テキスト
		string text = "";

		const int initX = 14;
		const int initY = 2;
		const int step8X = 23;
        /// <summary>
        /// Eight default slot positions, 23 pixels apart, for values 0 to 7.
        /// </summary>
        Point[] points = new Point[]
		{
			new Point(14, 2),
			new Point(37, 2),
			new Point(60, 2),
			new Point(83, 2),
			new Point(106, 2),
			new Point(129, 2),
			new Point(152, 2),
			new Point(175, 2)
		};
        
        /// <summary>
        /// Switches to five slots for 1 to 5: a new scale image, range, default 4, a band edge of
        /// 14 + 40 * 5 = 214 and new positions about 40 apart. It neither repaints nor touches
        /// Value, so a Value of 0 left over from the default range stops being drawn until it is
        /// set between 1 and 5.
        /// </summary>
        public void SetRange5()
        {
            scaleImage = CameraSettingResource.EU_PSSHARPNESS_SCALE5;
            minValue = 1;
            maxValue = 5;
            DefaultValue = 4;
            stepX = 40;
            points = new Point[]
	        {
                new Point(initX, 2),
			    new Point(54, 2),
			    new Point(95, 2),
			    new Point(135, 2),
			    new Point(175, 2)
		    };
        }

		// 値が変更された時に発生
		public event System.EventHandler ValueChanged;
		// ドラッグ中を含む変更過程で発生
		public event System.EventHandler ValuePreview;
		// フォーカスの変更時に発生
		public event System.EventHandler FocusChanged;


        /// <summary>
        /// 変更前の背景色
        /// </summary>
        private Color oldColor = Color.Empty;

        /// <summary>
        /// ボタンオーバーフラグ
        /// </summary>
        bool drawMouseOver = false;

        /// <summary>
        /// マウスがポイント上にあるかを取得します
        /// </summary>
        public bool IsRoleOver
        {
            get { return roleOver; }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
		public PSExSharpnessPicker()
		{
			// Sets the 230x21 size, double buffering and a transparent back color.
			InitializeComponent();

			// リソースから取得
			scaleImage = CameraSettingResource.EU_PSSHARPNESS_SCALE;
			// Uses the same marker resources as PSExDescPicker; only the scale image is specific
			// to this control.
			pointN = CameraSettingResource.EU_PSDESC_VALUE;
			pointR = CameraSettingResource.EU_PSDESC_CURSOR;
			pointDef = CameraSettingResource.EU_PSDESC_DEFAULT;
		}

        public override string ToString()
		{
			// Hover takes priority over a pending click, which takes priority over Value: Value 3
			// with the cursor over 5 gives "Text,[ 3 ] >>>  5".
			uint value = valueN;
			if(valueF != uint.MaxValue) {
				value = valueF;
			}
			if(valueR != uint.MaxValue) {
				value = valueR;
			}
			if(valueN == value) {
				return string.Format("{0},[{1,2} ]", Text, valueN);
			}
			else {
				return string.Format("{0},[{1,2} ] >>> {2,2}", Text, valueN, value);
			}
		}

		/// <summary>
		/// タイトルの画像を取得／設定します
		/// </summary>
		[
			System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Description("タイトルの画像を設定します"),
			System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
		]
		public Bitmap TitleImage	{
			get { return titleImage; }
			set { titleImage = value; }
		}

		/// <summary>
		/// 目盛りの画像を取得／設定します
		/// </summary>
		[
			System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Description("目盛りの画像を設定します"),
			System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
		]
		public Bitmap ScaleImage	{
			get { return scaleImage; }
			set { scaleImage = value; }
		}

		/// <summary>
		/// 値を取得／設定します
		/// </summary>
		[
			System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Description("Jpeg画質の値を設定します。(1-10)"),
			System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
		]
		public uint Value	{
			get { return valueN; }
			// Repaints at once without a range check; an out-of-range value is stored but not
			// drawn.
			set { valueN = value;   Invalidate(); }
		}

        /// <summary>
        /// デフォルト値を取得／設定します
        /// </summary>
        public uint DefaultValue
        {
            get { return valueDef; }
            // Only stores the value; the default marker moves on the next paint.
            set { valueDef = value; }
        }

		/// <summary>
		/// テキストを取得／設定します
		/// </summary>
		[
			System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Description("テキスト"),
			System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
		]
		public override string Text {
			get { return text; }
			set { text = value; }
		}


        /// <summary>
        /// クリックされた値を取得します
        /// </summary>
        [
            System.ComponentModel.Browsable(false)
        ]
        public uint ClickedValue
        {
            // During a ValueChanged raised by a release, this is the chosen slot.
            get { return (valueF == uint.MaxValue) ? valueN : valueF; }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
		{
            base.OnPaint(pe);

            Rectangle rect;
            Point point;

   			// 目盛りを描く
            if (scaleImage != null)
            {
                // Turns magenta pixels transparent in the bitmap itself, on every paint.
                scaleImage.MakeTransparent(Color.Magenta);
                // Bottom-aligns the scale at y 30.
                int y  = 30 - scaleImage.Height;
                pe.Graphics.DrawImage(scaleImage, 3, y, scaleImage.Width, scaleImage.Height);
			}

			// フォーカス枠をかく
			if(drawFocus) {
				using(Pen pen = new Pen(Color.FromArgb(133, 102, 47), 2)) {
					rect = this.ClientRectangle;
					pe.Graphics.DrawRectangle(pen, rect);
				}
			}

			// マウスがホバーしている枠をかく
			if(drawMouseOver) {
				// Drawn after the focus border, so the hover border covers it when both are
				// active.
				using(Pen pen = new Pen(Color.FromArgb(220, 175, 70), 2)) {
					rect = this.ClientRectangle;
					pe.Graphics.DrawRectangle(pen, rect);
				}
			}

			// ホバー中のポイントを描く
			if(pointR != null)
			{
				// The uint.MaxValue sentinel fails the upper bound, so it needs no separate check.
				if((valueR >= minValue) && (valueR <= maxValue)) {
					pointR.MakeTransparent(Color.Magenta);
                    // With range 1 to 5, value 3 uses points[2] shifted by (2, 19), which draws at
                    // (97, 21).
                    point = points[valueR - minValue];

					point.X += 2;
					point.Y += 19;

                    pe.Graphics.DrawImage(pointR, point);
					roleOver = true;
				}
				else {
					roleOver = false;
				}
			}

            // デフォルト値
            if (pointDef != null && valueDef >= minValue && valueDef <= maxValue) {
                pointDef.MakeTransparent(Color.Magenta);
                // Drawn before the normal marker, so the normal marker lies on top when both share
                // a slot.
                point = points[valueDef - minValue];
				pe.Graphics.DrawImage(pointDef, point);
            }

			// とりあえずノーマルのポイントを描く
            if (pointN != null && valueN >= minValue && valueN <= maxValue) {
                pointN.MakeTransparent(Color.Magenta);
                point = points[valueN - minValue];
				pe.Graphics.DrawImage(pointN, point);
			}
		}

        /// <summary>
        /// マウスがホバーイベントが発生.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
			// No repaint here; the border shows on the next paint.
			drawMouseOver = true;
        }

        /// <summary>
        /// マウスがホバー終了イベントが発生.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
			drawMouseOver = false;

			// Clearing both makes ToString and ClickedValue fall back to Value.
			valueR = uint.MaxValue;
			valueF = uint.MaxValue;

            // roleOver is cleared here only when a handler is attached; otherwise the repaint
            // below clears it, provided pointR is set.
            if (ValuePreview != null)
            {
				roleOver = false;
                ValuePreview(this, System.EventArgs.Empty);
            }

			Invalidate();
        }


		/// <summary>
		/// マウスボタンが押されたイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// A press over no slot keeps any earlier pending value.
			if(valueR != uint.MaxValue) {
				valueF = valueR;
			}

			Invalidate();
		}

		/// <summary>
		/// マウスボタンが離されたとき
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			// Value is not changed here; a release with no pending click still fires, and
			// ClickedValue then returns Value.
			if(ValueChanged != null && valueF != valueN) {
				ValueChanged(this, System.EventArgs.Empty);
			}

			// Cleared after the event so handlers can read the click.
			valueF = System.UInt32.MaxValue;
		}

		/// <summary>
		/// マウスが動いたとき
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			valueR = uint.MaxValue;

            // Band runs from initX to initX + stepX * points.Length, so it follows the active
            // range.
            if (e.X >= initX && e.X <= initX + stepX * points.Length)
            {
                for (uint i = 0; i < points.Length; i++)
                {
                    // With range 1 to 5, X 70 fails 14 + 14 and 54 + 14 but passes 95 + 14, giving
                    // i 2.
                    if (e.X < points[i].X + 10 + 4)
                    {
                        // Adding minValue undoes the value - minValue used for drawing, so i 2
                        // becomes value 3.
                        valueR = i + minValue;
						break;
					}
				}
			}

			// Dragging with either button moves the pending value along with the hover.
			if(e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
				if(valueR != uint.MaxValue) {
					valueF = valueR;
				}
			}

            // Raised on every move so listeners can follow the hover.
            if (ValuePreview != null)
            {
                ValuePreview(this, System.EventArgs.Empty);
            }

			Invalidate();
		}

		#region フォーカス・キー処理

		/// <summary>
		/// フォーカスを獲得したイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			drawFocus = true;
			// Saved before switching to black so OnLostFocus can restore it.
			oldColor = BackColor;
			BackColor = Color.Black;

			if(FocusChanged != null) {
				FocusChanged(this, System.EventArgs.Empty);
			}
			Invalidate();
		}

		/// <summary>
		/// フォーカスを失ったイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(System.EventArgs e)
		{
			base.OnLostFocus(e);
			drawFocus = false;
			// If no color was saved, BackColor is left unchanged.
			if(oldColor != Color.Empty) {
				BackColor = oldColor;
			}

			Invalidate();
		}

		/// <summary>
		/// キーが押されたイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{	// なにごともなかったように素通り
		}

		/// <summary>
		/// キー入力を検出できるようにする
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{	// 実際に入力としてキャプチャする
			// Only the key code is compared, so modifiers are ignored.
			switch((keyData & Keys.KeyCode))
			{
				case Keys.Left:
					// Comparing with minValue before subtracting keeps an unsigned 0 from wrapping
					// to uint.MaxValue.
					if(ValueChanged != null && valueN > minValue) {
						// valueF keeps the new value after this, so ClickedValue returns it until
						// a mouse release or leave clears it.
						valueN = valueF = valueN-1;
						ValueChanged(this, System.EventArgs.Empty);
					}
					// True even with no change, so the arrow is never passed on to dialog
					// handling.
					return true;

				case Keys.Right:
                    // valueN + 1 is uint and maxValue is int, so the comparison runs in long.
                    if (ValueChanged != null && valueN + 1 <= maxValue)
                    {
						valueN = valueF = valueN+1;
						ValueChanged(this, System.EventArgs.Empty);
					}
					return true;

				// なにもハンドルしない場合はここで返す
				default:
					// Other keys keep the standard dialog behaviour.
					return base.ProcessDialogKey(keyData);
			}
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// Nothing assigns this, so Dispose only forwards to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from the finalizer path.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PSExSharpnessPicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "PSExSharpnessPicker";
            this.Size = new System.Drawing.Size(230, 21);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
