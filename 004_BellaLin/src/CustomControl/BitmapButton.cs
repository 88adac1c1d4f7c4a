/*
 * Draws a Windows Forms button from a set of per-state images instead of the standard look, and
 * can clip it to a shape taken from a black mask image. The mouse and focus overrides move a
 * ButtonStatus value between Normal, MouseOver, Clicked, Focused and Disable. Each change goes
 * through BtnStatus, which invalidates the control. OnPaint then asks GetCurrentImage for the
 * image of the current status and draws it. It lays out the text with CalcTextTopLeft and applies
 * the region built by the ImageMaskRegion instance. The OS name is read once in the constructor
 * and decides whether text is anti-aliased.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Text;

namespace CustomControl
{
	/// <summary>
	/// BitmapButton の概要の説明です。
	/// </summary>
	public class BitmapButton : System.Windows.Forms.Button
	{
        #region フィールド
        /// <summary>
        /// Per-state images. GetCurrentImage picks one by status and falls back to imageNormal when
        /// the image for that state is null.
        /// </summary>
        private Image imageNormal = null;
        private Image imageClicked = null;
        private Image imageFocused = null;
        private Image imageMouseOver = null;
        private Image imageDisabled = null;
        /// <summary>
        /// Holds the mask image and the region built from it. It is created in the constructor and
        /// read by OnPaint and the ImageMask property, so it must not be null when either runs.
        /// </summary>
        protected ImageMaskRegion imageMask = null;
        /// <summary>
        /// Color.Empty means no color key is set. OnPaint then fills an opaque BackColor under the
        /// image instead of calling MakeTransparent.
        /// </summary>
        private Color transparentColor = Color.Empty;

        /// <summary>
        /// True from a left-button press until the matching release. While it is set, mouse moves
        /// keep capture and mouse leave does not reset the status.
        /// </summary>
        private bool CapturingMouse = false;
        /// <summary>
        /// TextRenderingHint設定値
        /// </summary>
        protected TextRenderingHint rendering = TextRenderingHint.SystemDefault;

        private System.ComponentModel.Container components = null;
        #endregion

        #region enum
        /// <summary>
        /// ボタンのステータスを表すenum
        /// </summary>
        public enum ButtonStatus{None, Normal, Focused, Clicked, MouseOver, Disable}
        #region 注釈
        //描画時、表示する画像は現在のステータスに
        //準じて変える
        #endregion

        /// <summary>
        /// ボタンのステータス
        /// </summary>
        protected ButtonStatus status = ButtonStatus.Normal;
        #endregion

		#region BitmapButtonコンストラクタ
		/// <summary>
		///  コンストラクタ
		/// </summary>
		public BitmapButton(){
			// This method is empty, so all setup is done by the lines below.
			InitializeComponent();
           
            // マスク領域を定義
            imageMask = new ImageMaskRegion();

            //背景を透明色にファインチューン
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // SupportsTransparentBackColor must be enabled before this assignment, because a
            // Control rejects a transparent BackColor otherwise.
            this.BackColor = Color.Transparent;

            // A flat style with a zero-width border leaves no system frame around the drawn image.
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            // OnPaint draws text with ForeColor, so text stays invisible until a caller sets
            // another color. Disabled text is drawn gray whatever this value is.
            this.ForeColor = Color.Transparent;

            // Sets windowsName once. OnPaint compares it on each paint to decide whether to
            // anti-alias the text.
            getWindowsName();
		}
		#endregion

		#region 使用されているリソースに後処理を実行します。
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false when called from a finalizer, where other managed objects must
			// not be touched.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base call must run in both cases so the window handle and the base resources are
			// released.
			base.Dispose( disposing );
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

        #region プロパティ

        #region Enabled
        /// <summary>
        /// [追加プロパティのEnabled]
        /// Enabled = Falseの設定で、画像を淡色にする
        /// </summary>
        public bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            // Declared without override, so it hides Control.Enabled. Only assignments made
            // through a BitmapButton-typed reference reach this status update.
            set
            {
                base.Enabled = value;
                // Re-enabling picks Focused or Normal from the current focus. A pointer that is
                // still over the button shows Normal until the next mouse move.
                if(value)
                {
                    if(this.Focused)
                    {
                        BtnStatus = ButtonStatus.Focused;
                    }
                    else
                    {
                        BtnStatus = ButtonStatus.Normal;
                    }
                }
                else
                {
                    // Disable makes GetCurrentImage return ImageDisabled, or ImageNormal if no
                    // disabled image is set.
                    BtnStatus = ButtonStatus.Disable;
                }
            }
        }
        #endregion

        #region Image
        /// <summary>
        /// [追加プロパティのImage]
        /// 使われないのでインビジブルにする
        /// </summary>
        [Browsable(false)]
        public new Image Image
        {
            // Passes straight to the base. It is hidden from the property grid because OnPaint
            // draws the state images itself. OnPaint calls base.OnPaint only when the text is
            // empty and either no state image or no mask exists.
            get { return base.Image; }
            set { base.Image = value; }
        }

        /// <summary>
        /// [追加プロパティのImageList]
        /// 使われないのでインビジブルにする
        /// </summary>
        [Browsable(false)]
        public new ImageList ImageList
        {
            get { return base.ImageList; }
            set { base.ImageList = value; }
        }

        /// <summary>
        /// [追加プロパティのImageIndex]
        /// 使われないのでインビジブルにする
        /// </summary>
        [Browsable(false)]
        public new int ImageIndex
        {
            get { return base.ImageIndex; }
            set { base.ImageIndex = value; }
        }

        /// <summary>
        /// [追加プロパティのImageKey]
        /// 使われないのでインビジブルにする
        /// </summary>
        [Browsable(false)]
        public new string ImageKey
        {
            get { return base.ImageKey; }
            set { base.ImageKey = value; }
        }
        #endregion

        #region TextRendering
        /// <summary>
        /// [追加プロパティのTextRendering]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("テキストのレンダリングを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public TextRenderingHint TextRendering
        {
            get{ return this.rendering; }
            set{ this.rendering = value; }
        }
        #endregion

        #region ImageNormal
        /// <summary>
        /// [追加プロパティのImageNormal]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("通常時のイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageNormal
        {
            // Also the fallback image for every status except None whose own image is null.
            get{ return this.imageNormal; }
            set{ this.imageNormal = value; }
        }
        #endregion

        #region ImageMouseOver
        /// <summary>
        /// [追加プロパティのImageMouseOver]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("ボタンがマウスオーバーされたときのイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageMouseOver
        {
            get{ return this.imageMouseOver; }
            set{ this.imageMouseOver = value; }
        }
        #endregion

        #region ImageFocused
        /// <summary>
        /// [追加プロパティのImageFocused]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("ボタンがフォーカスされたときのイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageFocused
        {
            get{ return this.imageFocused; }
            set{ this.imageFocused = value; }
        }
        #endregion

        #region ImageClicked
        /// <summary>
        /// [追加プロパティのImageClicked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("ボタンがクリックされたときのイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageClicked
        {
            // When this is null, the Clicked status falls back to ImageFocused and then to
            // ImageNormal.
            get{ return this.imageClicked; }
            set{ this.imageClicked = value; }
        }
        #endregion

        #region ImageDisabled
        /// <summary>
        /// [追加プロパティのImageDisabled]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("ボタンが無効状態のときのイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageDisabled
        {
            get{ return this.imageDisabled; }
            set{ this.imageDisabled = value; }
        }
        #endregion

        #region TransparentColor
        /// <summary>
        /// [追加プロパティのTransparentColor]
        /// 透過色ではなく、ボタンの背景色にはなるので注意
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("描画されたときに透明に表示される色です"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Color TransparentColor
        {
            // When set, OnPaint makes every pixel of this color in the current image transparent.
            // This changes that Image object itself on each paint.
            get{ return this.transparentColor; }
            set{ this.transparentColor = value; }
        }
        #endregion

        #region ImageMask
        /// <summary>
        /// [追加プロパティのImageMask]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("リージョンを作成するマスクパターン"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageMask
        {
            // Stored in the ImageMaskRegion. The clip region is built from it on the first paint
            // after it is set, and once built that region is reused as is.
            get{ return this.imageMask.ImageMask; }
            set{ this.imageMask.ImageMask = value; }
        }
        #endregion

        #region BtnStatus
        /// <summary>
        /// ボタンの状態を設定する。
        /// </summary>
        protected ButtonStatus BtnStatus
        {
            get
            {
                return status;
            }
            set
            {
                // Every assignment invalidates, even when the value has not changed. For this
                // reason OnMouseMove compares the current status before assigning, to avoid a
                // repaint on every move.
                status = value;
                this.Invalidate();
            }
        }
        #endregion
        #endregion

        #region アクセサ
        /// <summary>
        /// ボタンの状態からどの画像を表示するか決める
        /// </summary>
        /// <param name="bs">ボタンの状態</param>
        /// <returns>ボタンの状態の表示させるImage</returns>
        protected Image GetCurrentImage(ButtonStatus bs)
        {
            // Starts from ImageNormal, so any status whose own image is null falls back to it.
            // Example: Clicked with both ImageClicked and ImageFocused null returns ImageNormal,
            // which may itself be null.
            Image image = this.ImageNormal;
            switch (bs)
            {
                    
                // None is the only status that yields no image, so OnPaint takes its no-image
                // path.
                case ButtonStatus.None:
                    image = null;
                    break;
                case ButtonStatus.Normal:
                    if(this.ImageNormal != null)
                    {
                        image = this.ImageNormal;
                    }
                    break;
                case ButtonStatus.Clicked:
                    if(this.ImageClicked != null)
                    {
                        image = this.ImageClicked;
                    }
                    else if(this.ImageFocused != null)
                    {
                        image = this.ImageFocused;
                    }
                    break;
                case ButtonStatus.Focused:
                    if(this.ImageFocused != null)
                    {
                        image = this.ImageFocused;
                    }
                    break;
                case ButtonStatus.MouseOver:
                    if(this.ImageMouseOver != null)
                    {
                        image = this.ImageMouseOver;
                    }
                    break;
                case ButtonStatus.Disable:
                    if(this.ImageDisabled != null)
                    {
                        image = this.ImageDisabled;
                    }
                    break;
                default:
                    break;
            }

            return image;
        }
        #endregion

        #region オーバーライド

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            // The cast requires each state image to be a Bitmap. A null image passes through as
            // null.
            Bitmap curImage = (Bitmap)GetCurrentImage(this.BtnStatus);

            // With no image or no mask, the background is prepared first. A plain BackColor fill
            // is used when text will be drawn, and the standard button painting is used when there
            // is no text.
            if (curImage == null || imageMask.ImageMask == null)
            {
                if (this.Text != string.Empty)
                {
                    // With the default transparent BackColor, this fill paints nothing visible.
                    using (Brush b = new SolidBrush(this.BackColor))
                    {
                        e.Graphics.FillRectangle(b, this.ClientRectangle);
                    }
                }
                else
                {
                    base.OnPaint(e);
                }
            }

            // When an image exists it is drawn after any background step above. The text, if any,
            // is drawn over it.
            if (curImage != null)
            {
                //描画用のイメージの透過色を設定する
                //通常は背景色
                //止めたい場合はTransparentColorに色を指定すれば有効になる
                if (this.TransparentColor != Color.Empty)
                {
                    // MakeTransparent changes the bitmap in place, so the stored state image keeps
                    // the transparency after this paint.
                    curImage.MakeTransparent(this.TransparentColor);
                }
                else
                {
                    // With no color key, an opaque BackColor is filled under the image. A
                    // transparent BackColor lets the parent show through.
                    if (this.BackColor != Color.Transparent)
                    {
                        using (Brush b = new SolidBrush(this.BackColor))
                        {//FillRectangleだとイメージ位置の補正分の兼ね合いでここに記述します
                            e.Graphics.FillRectangle(b, this.ClientRectangle);
                        }
                    }
                }

                //イメージの描画位置の取得
                int x, y;
                // Centers the image. Example: a 100x40 button with an 80x30 image draws at (10,5).
                // An image larger than the button gets negative offsets and is clipped.
                x = (this.Width - curImage.Width) / 2;
                y = (this.Height - curImage.Height) / 2;
                // MiddleLeft pins the image to the top-left corner, so vertical centering is
                // dropped as well.
                if(this.ImageAlign == ContentAlignment.MiddleLeft)
                {
                    x = 0;
                    y = 0;
                }
                //イメージを描画する
                e.Graphics.DrawImage(curImage, x, y, curImage.Width, curImage.Height);
            }

            if (this.Text != string.Empty)
            {
                // The measured size is truncated to whole pixels before CalcTextTopLeft positions
                // it.
                SizeF sf = e.Graphics.MeasureString(Text, this.Font);//文字の大きさを取得

                Color color = this.ForeColor;
                if (!Enabled) color = Color.Gray;//enabledのfalseはグレーにする

                Point pt;
                // The text position is computed inside ClientRectangle from TextAlign alone. It
                // ignores where the image was drawn.
                pt = CalcTextTopLeft(this.TextAlign, this.ClientRectangle, new Size((int)sf.Width, (int)sf.Height));

                // TextがLeftの時は、ImageをLeftにする。
                if (this.ImageAlign == ContentAlignment.MiddleLeft
                     && this.TextAlign == ContentAlignment.MiddleLeft)
                {
                    // The text moves only when the image is narrower than the button. Example: a
                    // 32-pixel image and a pt.X of 0 put the text at X=37, which leaves a 5-pixel
                    // gap after the image.
                    if(curImage != null && this.Size.Width > curImage.Size.Width)
                    {
                        // ここでテキストを画像の右側にする。
                        pt.X = curImage.Size.Width + pt.X + 5;

                        // The brighter color applies only when ForeColor equals RGB(200,200,200)
                        // and the status is MouseOver or Focused. Any other ForeColor is drawn
                        // unchanged.
                        if(this.ForeColor == Color.FromArgb(200, 200, 200))
                        {
                            // フォーカス時、色を変更する
                            if(status == ButtonStatus.MouseOver || status == ButtonStatus.Focused)
                                color = Color.FromArgb(240, 240, 240);
                        }
                    }
                }

                using (Brush b = new SolidBrush(color))
                {
                    // TextRenderingHintを指定する
                    if(windowsName == "Windows 7")
                    {
                        // The hint is set only on Windows 7 (NT 6.1). Elsewhere the Graphics keeps
                        // whatever hint it already has.
                        e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    }

                    e.Graphics.DrawString(this.Text, this.Font, b, pt);
                }
            }
            // マスクイメージが読み込まれていたら、抜き抜き処理を行う
            Region r = imageMask.MaskRegion;
            // Assigned on every paint. MaskRegion builds the region once and then returns the same
            // object. It stays null when there is no mask, which leaves the control's region
            // unchanged.
            if (r != null) this.Region = r;
        }
        #endregion

        #region OnMouseDown
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base handler runs first, so MouseDown subscribers fire before the status
            // changes.
            base.OnMouseDown (e);

            //左クリックの場合
            if(e.Button == MouseButtons.Left)
            {
                //キャプチャー開始
                this.Capture = true;
                // Capture keeps the move and up events coming to this control after the pointer
                // leaves it, so the release is seen here and clears this flag.
                CapturingMouse = true;
                BtnStatus = ButtonStatus.Clicked;
            }

        }
        #endregion

        #region OnMouseUp
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp (e);

            // Only a release that follows a left press here changes state. The button becomes
            // Focused rather than Normal, even when the pointer is released outside it.
            if(CapturingMouse)
            {
                if(this.Enabled)
                {
                    BtnStatus = ButtonStatus.Focused;
                }

                CapturingMouse = false;

                //キャプチャー終了
                this.Capture = false;
            }
        }
        #endregion

        #region OnMouseMove
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove (e);

            //キャプチャーしていたら
            if(CapturingMouse)
            {
                // The client-sized rectangle is the hit area. Mask clipping is not considered, so
                // a point in a cut-away corner still counts as inside.
                Rectangle r = new Rectangle(0,0, this.Width, this.Height);
                //ボタンの上にマウスがある場合
                if(r.Contains(new Point(e.X,e.Y)))
                {
                    // While the button is held, moving back inside changes the status only if it
                    // is neither Clicked nor Focused. A held press keeps its pressed image, and
                    // moving outside changes nothing.
                    if(BtnStatus != ButtonStatus.Clicked
                        && BtnStatus != ButtonStatus.Focused)
                    {
                        BtnStatus = ButtonStatus.Focused;
                    }
                }

                // Re-asserts capture on every move while the press lasts.
                this.Capture = true;
            }
            else if(!this.Focused)
            {
                // Hover shows MouseOver only on an enabled, unfocused button. The inner check
                // avoids invalidating on every move.
                if(this.Enabled)
                {
                    if(BtnStatus != ButtonStatus.MouseOver)
                    {
                        BtnStatus = ButtonStatus.MouseOver;
                    }
                }
            }
        }
        #endregion

        #region OnMouseLeave
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave (e);

            // Returns to Normal only when no press is in progress and focus is elsewhere. A
            // focused button therefore keeps its focus image after the pointer leaves.
            if(!CapturingMouse)
            {
                if(!this.Focused)
                {
                    if(this.Enabled)
                    {
                        BtnStatus = ButtonStatus.Normal;
                    }
                }
            }
        }
        #endregion

        #region OnGotFocus
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus (e);
            // A disabled button keeps the Disable status when it gains focus.
            if(this.Enabled)
            {
                BtnStatus = ButtonStatus.Focused;
            }
        }
        #endregion

        #region OnLostFocus
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus (e);

            if(this.Enabled)
            {
                // Losing focus shows Normal even if the pointer is still over the button. The next
                // mouse move switches it to MouseOver.
                BtnStatus = ButtonStatus.Normal;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// テキストトップ位置を計算する
        /// </summary>
        protected virtual Point CalcTextTopLeft(ContentAlignment align, Rectangle rect, Size size)
        {
            // Each ContentAlignment sets an offset within rect. Example: a 100x40 rect and 30x12
            // text at MiddleCenter give (35,14). Text larger than rect yields negative offsets.
            Point pt = new Point(0, 0);

            switch (align)
            {
                case ContentAlignment.BottomCenter:
                    pt.X = (rect.Width - size.Width) / 2;
                    pt.Y = rect.Height - size.Height;
                    break;
                case ContentAlignment.BottomLeft:
                    pt.X = 0;
                    pt.Y = rect.Height - size.Height;
                    break;
                case ContentAlignment.BottomRight:
                    pt.X = rect.Width - size.Width;
                    pt.Y = rect.Height - size.Height;
                    break;
                case ContentAlignment.MiddleCenter:
                    pt.X = (rect.Width - size.Width) / 2;
                    pt.Y = (rect.Height - size.Height) / 2;
                    break;
                case ContentAlignment.MiddleLeft:
                    pt.X = 0;
                    pt.Y = (rect.Height - size.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    pt.X = rect.Width - size.Width;
                    pt.Y = (rect.Height - size.Height) / 2;
                    break;
                case ContentAlignment.TopCenter:
                    pt.X = (rect.Width - size.Width) / 2;
                    pt.Y = 0;
                    break;
                case ContentAlignment.TopLeft:
                    pt.X = 0;
                    pt.Y = 0;
                    break;
                case ContentAlignment.TopRight:
                    pt.X = rect.Width - size.Width;
                    pt.Y = 0;
                    break;
            }

            // The offsets are relative to rect, so its origin is added to get control coordinates.
            pt.X += rect.Left;
            pt.Y += rect.Top;

            return pt;
        }

        /// <summary>
        /// Stays empty except on Windows 7, the only version getWindowsName recognises.
        /// </summary>
        private string windowsName = String.Empty;

        private void getWindowsName()
        {
            OperatingSystem os = System.Environment.OSVersion;
            // Windows 7 reports Win32NT version 6.1. Any other platform, major or minor version
            // leaves windowsName empty.
            switch(os.Platform)
            {
                case PlatformID.Win32NT:
                {
                    switch(os.Version.Major)
                    {
                        case 6:
                        {
                            switch (os.Version.Minor)
                            {
                                case 1:
                                    windowsName = "Windows 7";
                                    break;
                                default:
                                    break;
                            }//switch
                            break;
                        }//case 6
					default:
						break;
                    }//switch
                    break;
                }//case Win32NT
                default:
                    break;
            }//switch
        }
        
	}//public class
}//namespace
