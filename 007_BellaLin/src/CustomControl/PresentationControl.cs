/*
 * A transparent, hand-painted control that draws an optional background image, text with a shadow
 * or glow, and an image whose opacity follows a list of per-frame alpha values. FadeIn and FadeOut
 * supply default lists and set MotionMode, which resets the frame counter and applies frame 0 at
 * once; each later ActionControl call advances one frame and recurses into children of this type.
 * Rendering goes into offScreen only when a frame changed, and every paint copies that bitmap out.
 * Subclasses change the look through the virtual hooks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing.Text;

namespace CustomControl
{
	/// <summary>
	/// 手動描画による表示可能なコントロール
	/// </summary>
	public class PresentationControl : Control
	{
		/// <summary>
		/// モーションモード
		/// </summary>
		public enum Motion
		{
			None,
			Appear,
			Disappear,
		}

		protected Image image;
		protected PresentationControl.Motion motionMode;
		protected float alphaStep;
		protected bool repeatable;
		protected int playingDelay;
		protected float minimamAlpha;
		protected int xOffset;
		protected Point imageLocation = new Point(0, 0);
		protected Point textLocation = new Point(0, 0);
		/// <summary>
		/// Index into the active scenario; MotionMode resets it to 0 and each ActionControl call
		/// adds 1.
		/// </summary>
		protected int frameCount;
		/// <summary>
		/// Set by MotionMode and cleared once frameCount runs past the end of the active scenario.
		/// </summary>
		protected bool playing;
		protected List<float> appearBlendScenario = new List<float>();
		protected List<float> disappearBlendScenario = new List<float>();
		protected bool isTextFlashColor;
		protected float blendStep = 1.0f;
		protected float maxmamAlpha = 1.0f;
		/// <summary>
		/// Opacity from 0 to 1, applied to the image through a color matrix and to the main text as
		/// 255 * imageAlpha.
		/// </summary>
		protected float imageAlpha = 1.0f;
		/// <summary>
		/// When true, the next paint rebuilds offScreen; otherwise the previous frame is drawn
		/// again.
		/// </summary>
		protected bool frameChenged = true;

		[Browsable(true)]
		[Category("表示")]
		[Description("画像")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Image Image
		{
			get { return this.image; }
			set { this.image = value; }
		}
		[Browsable(true)]
		[Category("表示")]
		[Description("画像位置")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Point ImageLocation
		{
			get { return this.imageLocation; }
			set { this.imageLocation = value; }
		}
		[Browsable(true)]
		[Category("表示")]
		[Description("テキスト位置")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Point TextLocation
		{
			get { return this.textLocation; }
			set { this.textLocation = value; }
		}
		[Browsable(true)]
		[Category("モーション")]
		[Description("ブレンドステップ")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public float BlendStep
		{
			get { return this.blendStep; }
			set { this.blendStep = value; }
		}
		[Browsable(true)]
		[Category("その他")]
		[Description("繰り返し")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Repeatable
		{
			get { return this.repeatable; }
			set { this.repeatable = value; }
		}

		[Browsable(true)]
		[Category("モーション")]
		[Description("再生の遅延")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int PlayingDelay
		{
			get { return this.playingDelay; }
			set { this.playingDelay = value; }
		}

		[Browsable(true)]
		[Category("モーション")]
		[Description("モーションモード")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public PresentationControl.Motion MotionMode
		{
			get { return this.motionMode; }
			set
			{
				// The counter and flags are reset before ActionControl so frame 0 of the new
				// scenario applies at once, e.g. FadeIn sets alpha 0 immediately.
				this.motionMode = value;
				frameCount = 0;
				this.playing = true;
				frameChenged = true;
				ActionControl();
			}

		}
		[Browsable(true)]
		[Category("モーション")]
		[Description("出現ブレンドシナリオ")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public List<float> AppearBlendScenario
		{
			get { return this.appearBlendScenario; }
			set { this.appearBlendScenario = value; }
		}
		[Browsable(true)]
		[Category("モーション")]
		[Description("消滅ブレンドシナリオ")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public List<float> DisappearBlendScenario
		{
			get { return this.disappearBlendScenario; }
			set { this.disappearBlendScenario = value; }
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
		[Description("ボタンがマウスオーバーされたとき、フォーカスされたとき、クリックされたにテキスト背景を光らせるか設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool IsTextFlashColor
		{
			get { return isTextFlashColor; }
			set { isTextFlashColor = value; }
		}

		protected Color transparentColor = Color.Empty;

		public PresentationControl() :
			base()
		{
			InitializeComponent();
			InitializeControl();
		}

		public bool IsPlaying
		{
			get
			{
				bool actionResult = false;

				// Casting a child of another type throws, and the empty catch swallows it, so such
				// children count as not playing.
				foreach (Control c in this.Controls)
				{
					try
					{
						if (((PresentationControl)c).IsPlaying)
						{
							actionResult = true;
						}
					}
					catch
					{
					}
				}

				return (this.playing || actionResult);
			}
		}

		public PresentationControl(IContainer container)
		{
			///
			/// Windows.Forms クラス コンポジション デザイナ サポートに必要です。
			///
			container.Add(this);
			InitializeComponent();
			InitializeControl();
		}

		/// <summary>
		/// 外部への公開を前提に描画処理など コントロールを初期化するメソッド
		/// </summary>
		private void InitializeControl()
		{
			// SupportsTransparentBackColor must be on before BackColor is set to Transparent;
			// without Selectable the control takes no focus by click or tab.
			SetStyle(ControlStyles.UserPaint
				 | ControlStyles.SupportsTransparentBackColor
				 | ControlStyles.AllPaintingInWmPaint
				 | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);
			BackColor = System.Drawing.Color.Transparent;

		}
		protected override void OnResize(EventArgs e)
		{
			// Bitmap needs positive dimensions, so a zero-size client keeps the old buffer;
			// OnPaint needs offScreen, created only here.
			if (this.ClientSize.Width > 0 && this.ClientSize.Height > 0)
				offScreen = new Bitmap(this.ClientSize.Width,
					this.ClientSize.Height);
		}

		/// <summary>
		/// フェードインアニメーション
		/// </summary>
		public void FadeIn()
		{
			// Defaults fill only an empty list, so a custom scenario is kept; with seven frames
			// alpha reaches 1.0 on the seventh call.
			if (this.appearBlendScenario.Count == 0)
			{
				float[] fl = { 0, 0, 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };
				this.appearBlendScenario.AddRange(fl);
			}
			this.MotionMode = PresentationControl.Motion.Appear;
		}

		/// <summary>
		/// フェードアウトアニメーション
		/// </summary>
		public void FadeOut()
		{
			// Three default frames: 1.0, 0.5, then fully transparent on the third call.
			if (this.disappearBlendScenario.Count == 0)
			{
				float[] fl = { 1.0f, 0.5f, 0 };
				this.disappearBlendScenario.AddRange(fl);
			}
			this.MotionMode = PresentationControl.Motion.Disappear;
		}

		/// <summary>
		/// Overridable text color; OnPaint uses it in place of ForeColor whenever it differs from
		/// the color built from 0, 255, 246.
		/// </summary>
		protected virtual System.Drawing.Color textColor
		{
			get
			{
				return ForeColor;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
		}

		private Bitmap offScreen;

		/// <summary>
		/// On a changed frame, BitBlt copies the paint device context's pixels into offScreen, from
		/// 0, 0 over the clip rectangle's width and height, and the new frame is drawn over them.
		/// Both HDCs are released before GDI+ draws on g.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (frameChenged)
			{
				Graphics g = Graphics.FromImage(offScreen);
				BitBlt(g.GetHdc(), 0, 0,
					   e.ClipRectangle.Width, e.ClipRectangle.Height,
					   e.Graphics.GetHdc(), 0, 0, SRCCOPY);
				g.ReleaseHdc();
				e.Graphics.ReleaseHdc();
				OnPaint(g);
				g.Dispose();
				frameChenged = false;
			}
			e.Graphics.DrawImage(offScreen, 0, 0);
		}

		protected void OnPaint(Graphics graphics)
		{
			//バックグラウンドの描画
			if (BackgroundImage != null)
			{
				graphics.DrawImage(BackgroundImage, new Rectangle(0, 0, BackgroundImage.Size.Width, BackgroundImage.Size.Height));
			}
			//テキストの描画
			if (this.Text != string.Empty)
			{
				// A literal backslash-n typed into Text becomes a real line break.
				string tmp = this.Text.Replace("\\n", "\n");//二段表示可能な文字列
				graphics.TextRenderingHint = BellaLin.CurrentCulture.isNotAntiAlias() ? TextRenderingHint.SystemDefault : TextRenderingHint.AntiAlias;
				Point location = this.textLocation;
				if (this.isClicked())
				{
					location.X += 2;
					location.Y += 2;
				}
				int alpha = (int)(255 * this.imageAlpha);
				// The glow draws the text 121 times on an 11 by 11 grid of offsets from -5 to 5,
				// each row at alpha 6 minus its distance from the center row, so 6 in the middle
				// and 1 at the edges. Hover or click is checked before focus. Only the plain state
				// gets a shadow at 2, 2 with a third of the alpha, e.g. 85 for 255.
				if (isMouseOver() || isClicked())
				{
					if (isTextFlashColor)
					{
						Color flashColor = this.GetFlashColor();
						for (int i = -5; i <= 5; i++)
							for (int j = -5; j <= 5; j++)
								graphics.DrawString(tmp, this.Font, new SolidBrush(Color.FromArgb(6 - (i < 0 ? -i : i), flashColor.R, flashColor.G, flashColor.B)), location.X + j, location.Y + i);
					}
				}
				else if (isFocused())
				{
					// Smaller focus glow: 9 by 9 offsets with alpha 5 down to 1.
					if (isTextFlashColor)
					{
						Color flashColor = this.GetFlashColor();
						for (int i = -4; i <= 4; i++)
							for (int j = -4; j <= 4; j++)
								graphics.DrawString(tmp, this.Font, new SolidBrush(Color.FromArgb(5 - (i < 0 ? -i : i), flashColor.R, flashColor.G, flashColor.B)), location.X + j, location.Y + i);
					}
				}
				else
					graphics.DrawString(tmp, this.Font, new SolidBrush(Color.FromArgb(alpha / 3, 0, 0, 0)), location.X + 2, location.Y + 2);

				Color c = this.ForeColor;
				if (this.textColor != Color.FromArgb(0, 255, 246))
					c = this.textColor;

				graphics.DrawString(tmp, this.Font, new SolidBrush(Color.FromArgb(alpha, c.R, c.G, c.B)), location);
			}
			//画像の描画
			Bitmap bmp = (Bitmap)this.GetCurrentImage();
			if (bmp != null)
			{
				//透過色設定があったら透過する
				if (this.TransparentColor != Color.Empty)
					bmp.MakeTransparent(this.TransparentColor);
				// Identity matrix except the alpha row, which scales each pixel's alpha by
				// imageAlpha.
				ColorMatrix colorMatrix = new ColorMatrix();
				colorMatrix.Matrix00 = 1;
				colorMatrix.Matrix11 = 1;
				colorMatrix.Matrix22 = 1;
				colorMatrix.Matrix33 = this.imageAlpha;
				colorMatrix.Matrix44 = 1;
				ImageAttributes attributes = new ImageAttributes();
				attributes.SetColorMatrix(colorMatrix);
				// The destination size comes from the image field and the source area from bmp
				// starting at xOffset, so a bitmap from an overridden GetCurrentImage is scaled to
				// image's size.
				graphics.DrawImage(bmp, new Rectangle(imageLocation.X, imageLocation.Y, image.Size.Width, image.Size.Height),
								   xOffset, 0,
								   bmp.Width, bmp.Height,
								   GraphicsUnit.Pixel, attributes);
			}
		}

		protected virtual Image GetCurrentImage()
		{
			return this.image;
		}
		[DllImport("gdi32.dll")]

		private static extern int BitBlt(
			  //BitBltを使って、DCからDCへのピクセルデータを転送
			  IntPtr hDestDC, // コピー先デバイスコンテキストのハンドル
			  int x,// コピー先矩形領域の左上隅のX座標
			  int y,// コピー先矩形領域の左上隅のY座標
			  int nWidth,// コピー元とコピー先の矩形領域の幅
			  int nHeight,// コピー元とコピー先の矩形領域の高さ
			  IntPtr hSrcDC,// コピー元デバイスコンテキストのハンドル
			  int xSrc,// コピー元矩形領域の左上隅のX座標
			  int ySrc,// コピー元矩形領域の左上隅のY座標
			  int dwRop // ラスタ演算コード
		);


		private const int SRCCOPY = 0x00CC0020;//コピー元の矩形領域を、コピー先に直接コピー。 

		protected virtual Color GetFlashColor()
		{
			return Color.Black;
		}

		/// <summary>
		/// State hooks for subclasses; all return false here, so the base control draws only
		/// shadowed text.
		/// </summary>
		protected virtual bool isFocused()
		{
			return false;
		}
		protected virtual bool isClicked()
		{
			return false;
		}
		protected virtual bool isMouseOver()
		{
			return false;
		}
		/// <summary>
		/// 1トラックぶん アクションさせてコントロールの状態を変化させる
		/// </summary>
		public void ActionControl()
		{
			// Picks the scenario for MotionMode, None using an empty list that stops playback on
			// the first call. Within the scenario imageAlpha takes the current entry; past its end
			// playing goes false and the last alpha stays. Example: after FadeOut, calls one to
			// three set 1.0, 0.5 and 0, and the fourth ends playback.
			float oldAlpha = this.imageAlpha;

			List<float> scenario;
			switch (MotionMode)
			{
				case Motion.Appear:
					scenario = this.AppearBlendScenario;
					break;
				case Motion.Disappear:
					scenario = this.DisappearBlendScenario;
					break;
				default:
					scenario = new List<float>();
					break;
			}
			if (frameCount < scenario.Count)
				this.imageAlpha = scenario[frameCount];
			else
				playing = false;

			frameCount++;//フレームカウンター
			// Repeated values mark no change, e.g. FadeIn's second frame repeats 0.
			if (imageAlpha != oldAlpha)
				frameChenged = true;//フレームが変更された
			// Children that are not PresentationControl are skipped. A parent frame change is
			// pushed down so each child redraws along with it.
			foreach (Control child in this.Controls)
			{
				PresentationControl c = child as PresentationControl;
				if (c == null)
					continue;
				if (frameChenged)
					c.frameChenged = true;
				c.ActionControl();
			}
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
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

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// PresentationControl
			//
			this.ResumeLayout(false);

		}
		#endregion
	}
}
