/*
 * Implements a WinForms control for picking an integer from -4 to 4 on a nine-slot scale drawn
 * from bitmaps loaded in the constructor. Mouse movement maps the cursor's X to a hovered value. A
 * press or a drag copies that into a pending clicked value, and a release raises ValueChanged when
 * it differs from the committed Value. Left and Right arrows step the committed value directly.
 * OnPaint reads all three values to place the markers, and int.MaxValue marks the hovered and
 * clicked values as absent. OnMouseUp leaves Value unchanged, and ClickedValue is the only way to
 * read the click during ValueChanged, because it is cleared right after the event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// -4～4 の値を選択するコントロールです。
    /// </summary>
    public class PSExDescPicker : UserControl
	{
        /// <summary>
        /// Left edge of the hit-test band used by OnMouseMove; the band ends at initX + stepX *
        /// points.Length, 14 + 20 * 9 = 194.
        /// </summary>
        const int initX = 14;
        const int stepX = 20;
		const int initY = 2;

		/// <summary>
		/// Set while the control has focus; OnPaint then draws the dark focus border.
		/// </summary>
		bool drawFocus = false;
		/// <summary>
		/// Records whether the last paint drew the hover marker; only OnPaint changes it, and
		/// IsRoleOver exposes it.
		/// </summary>
		bool roleOver = false;

		Bitmap scaleImage = null;
		Bitmap titleImage = null;

		/// <summary>
		/// Only PointClick assigns this; the constructor leaves it null.
		/// </summary>
		Bitmap pointF = null;	// 選択時のポイント
		Bitmap pointN = null;	// 非選択時のポイント
		Bitmap pointR = null;	// オーバー時のポイント
		Bitmap pointDef = null;	// デフォルト選択時のポイント

		/// <summary>
		/// Committed value; only -4 to 4 is drawn, and anything else is kept but not drawn.
		/// </summary>
		int valueN = 0;		// 非選択項目
		/// <summary>
		/// int.MaxValue means no pending click; OnMouseUp, OnMouseLeave and the arrow keys reset it
		/// to that.
		/// </summary>
		int valueF = int.MaxValue;		// 選択項目
		/// <summary>
		/// Recomputed on every mouse move; int.MaxValue means the cursor is over no slot.
		/// </summary>
		int valueR = int.MaxValue;		// オーバー項目
		/// <summary>
		/// Drawn as its own marker when within -4 to 4; setting it does not repaint.
		/// </summary>
		int valueDef = 0;	// デフォルト値

		// テキスト
		string text = "";

		/// <summary>
		/// Top-left draw positions indexed by value + 4, so -4 is points[0] at X 14 and 4 is
		/// points[8] at X 175; OnMouseMove also derives slot boundaries from these X values.
		/// </summary>
		Point[] points = new Point[]
		{
			new Point(14, 2),
			new Point(34, 2), 
			new Point(54, 2),
			new Point(74, 2), 
			new Point(94, 2), 
			new Point(115, 2),
			new Point(135, 2),
			new Point(155, 2),
			new Point(175, 2),
		};
		
		// 値が変更された時に発生
		public event System.EventHandler ValueChanged;
		// ドラッグ中を含む変更過程で発生
		public event System.EventHandler ValuePreview;
		// フォーカスの変更時に発生
		public event System.EventHandler FocusChanged;


        /// <summary>
        /// Back color saved on focus gain for restoring on focus loss; Color.Empty means nothing
        /// has been saved.
        /// </summary>
        Color oldColor = Color.Empty;
        /// <summary>
        /// Set between mouse enter and leave; while it is set, OnPaint draws the lighter hover
        /// border.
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
        public PSExDescPicker()
        {
            InitializeComponent();

			// リソースから取得
			scaleImage = CameraSettingResource.EU_PSDESC_SCALE;			
			// pointF is not loaded here, so the clicked-point image stays null unless PointClick
			// sets it.
			pointN = CameraSettingResource.EU_PSDESC_VALUE;			
			pointR = CameraSettingResource.EU_PSDESC_CURSOR;			
			pointDef = CameraSettingResource.EU_PSDESC_DEFAULT;
        }

        /// <summary>
        /// 文字列化します
        /// </summary>
        /// <returns>文字列</returns>
		public override string ToString()
		{
			// Hover takes priority over a pending click, which takes priority over the committed
			// value. With Value 0 and the cursor over 2 the result is "Text,[ 0 ] >>>  2"; with no
			// hover and no click it is "Text,[ 0 ]".
			int value = valueN;
			if(valueF != int.MaxValue) {
				value = valueF;
			}
			if(valueR != int.MaxValue) {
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
		/// ノーマルのポイントの画像を設定／取得します
		/// </summary>
		[
			System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Description("ノーマルのポイントの画像を設定します"),
			System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
		]
		public Bitmap PointNormal	{
			get { return pointN; }
			set { pointN = value; }
		}

		/// <summary>
		/// マウスオーバーのポイントの画像を設定／取得します
		/// </summary>
		[
			System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Description("マウスオーバーのポイントの画像を設定します"),
			System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
		]
		public Bitmap PointMouseOver	{
			get { return pointR; }
			set { pointR = value; }
		}

		/// <summary>
		/// クリックされたときのポイントの画像を設定／取得します
		/// </summary>
		[
			System.ComponentModel.Browsable(true),
			System.ComponentModel.Category("Appearance"),
			System.ComponentModel.Description("クリックされたときのポイントの画像を設定します"),
			System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)
		]
		public Bitmap PointClick	{
			get { return pointF; }
			set { pointF = value; }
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
		public int Value	{
			get { return valueN; }
			// Repaints so the normal marker moves at once; there is no range check, and a value
			// outside -4 to 4 is stored but not drawn.
			set { valueN = value;   Invalidate(); }
		}

        /// <summary>
        /// デフォルト値を取得／設定します
        /// </summary>
        public int DefaultValue
        {
            get { return valueDef; }
            set { valueDef = value; }
        }

        /// <summary>
        /// クリックされた値を取得します
        /// </summary>
        [
            System.ComponentModel.Browsable(false)
        ]
        public int ClickedValue
        {
            // Returns the pending click while one exists, otherwise Value; during a ValueChanged
            // raised by a mouse release this is the chosen slot.
            get { return (valueF == int.MaxValue) ? valueN : valueF; }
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
        /// 描画処理
        /// </summary>
        /// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
            base.OnPaint(pe);

            Rectangle rect;
			Point point;

            // 目盛りを描く
			if(scaleImage != null) {
                // Turns magenta pixels transparent in the bitmap itself, on every paint.
                scaleImage.MakeTransparent(Color.Magenta);
                // Bottom-aligns the scale at y 30, so a 10-pixel-high image is drawn at y 20.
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
				// Drawn after the focus border, so with both active this lighter border covers it.
				using(Pen pen = new Pen(Color.FromArgb(220, 175, 70), 2)) {
					rect = this.ClientRectangle;
					pe.Graphics.DrawRectangle(pen, rect);
				}
			}

			// ホバー中のポイントを描く
			if(pointR != null)
			{
				// Rejects the int.MaxValue sentinel and any other value that would index outside
				// points.
				if(valueR >= -4 && valueR <= 4) {
					pointR.MakeTransparent(Color.Magenta);
					// value + 4 maps -4 to 4 onto indexes 0 to 8, and the hover marker sits 2
					// right and 19 down, so -3 draws at (36, 21); Point is a struct, so the array
					// entry is not changed.
					point = points[valueR + 4];

					point.X += 2;
					point.Y += 19;

					pe.Graphics.DrawImage(pointR, point);
					// roleOver changes only in this block, so it stays as it was while pointR is
					// null.
					roleOver = true;
				}
				else {
					roleOver = false;
				}
			}

            // デフォルト値
            if (pointDef != null && valueDef >= -4 && valueDef <= 4) {
                pointDef.MakeTransparent(Color.Magenta);
                point = points[valueDef + 4];
                // Drawn before the normal marker, so when both share a slot the normal marker is
                // on top.
                pe.Graphics.DrawImage(pointDef, point);
            }

			// とりあえずノーマルのポイントを描く
			if(pointN != null && valueN >= -4 && valueN <= 4) {
                pointN.MakeTransparent(Color.Magenta);
                point = points[valueN + 4];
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
			// No repaint is requested here; the border appears on the next paint, such as the one
			// OnMouseMove requests.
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

			// Clearing hover and click makes ToString and ClickedValue fall back to Value before
			// listeners are told.
			valueR = int.MaxValue;
			valueF = int.MaxValue;
			roleOver = false;

            if (ValuePreview != null) {
                ValuePreview(this, EventArgs.Empty);
            }

			Invalidate();
        }


        // オリジナルイベント
		/// <summary>
		/// マウスボタンが押されたイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// A press over no slot leaves any earlier pending value as it was.
			if(valueR != int.MaxValue) {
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

			// A release with no pending click still fires when Value is not int.MaxValue, and
			// ClickedValue then returns Value.
			if(ValueChanged != null && valueF != valueN) {
				ValueChanged(this, System.EventArgs.Empty);
			}

			// Cleared only after the event so handlers can still read the click through
			// ClickedValue.
			valueF = System.Int32.MaxValue;
		}

		/// <summary>
		/// マウスが動いたとき
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Starts from the sentinel so a cursor outside the band, or past the last threshold,
			// reports no hover.
			valueR = int.MaxValue;

			if(e.X >= initX && e.X <= initX + stepX * points.Length) {
				for(int i=0; i<9; i++) {
					// The first slot whose left edge + 14 exceeds X wins: X 40 fails 14 + 14 = 28
					// but passes 34 + 14 = 48, giving i 1 and value -3. X from 189 to 194 is
					// inside the band but matches no slot.
					if(e.X < points[i].X + 10 + 4) {
						valueR = i - 4;
					break;
					}
				}
			}

			// Dragging with either button moves the pending value with the hover; moving off every
			// slot keeps the last one.
			if(e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
				if(valueR != int.MaxValue) {
					valueF = valueR;
				}
			}

            // Raised on every move, with or without a button, so listeners can follow the hover.
            if (ValuePreview != null) {
                ValuePreview(this, EventArgs.Empty);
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
            // Saved before switching to black so that OnLostFocus can restore it.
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
            // If no color was saved, BackColor is left as it is.
            if (oldColor != Color.Empty) {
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
			// Only the key code is compared, so Left or Right with Shift or Ctrl still steps the
			// value.
			switch((keyData & Keys.KeyCode))
			{
				case Keys.Left:
					// Steps only when a ValueChanged handler is attached and the result stays at
					// or above -4; valueF holds the new value so ClickedValue reports it during
					// the event.
					if(ValueChanged != null && valueN-1 >= -4) {
						valueN = valueF = valueN-1;
						ValueChanged(this, System.EventArgs.Empty);
					}
					valueF = System.Int32.MaxValue;
					// Returning true even when nothing changed keeps the arrow from reaching the
					// default dialog handling, such as moving focus.
					return true;

				case Keys.Right:
					// Same as Left, but bounded by 4.
					if(ValueChanged != null && valueN+1 <= 4) {
						valueN = valueF = valueN+1;
						ValueChanged(this, System.EventArgs.Empty);
					}
					valueF = System.Int32.MaxValue;
					return true;

				// なにもハンドルしない場合はここで返す
				default:
					// Other keys, such as Tab, keep the standard dialog behaviour.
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
            // PSExDescPicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "PSDescPicker";
            this.Size = new System.Drawing.Size(230, 21);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
