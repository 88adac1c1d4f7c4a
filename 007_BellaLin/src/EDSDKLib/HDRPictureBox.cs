/*
 * Shows a bitmap inside a Windows Forms panel through the EdsHDRView native renderer and draws
 * overlay lines, rectangles, ellipses, text and images with the same renderer. Initialize must be
 * called by the owner; it creates a native controller and a texture, and every drawing member does
 * nothing while the controller pointer is still zero. Setting Image marks the bitmap for upload
 * and invalidates the panel. OnInvalidated then locks the pixels, records their size and layout in
 * imageInfo, and hands them over with a destination rectangle from GetDestRect before rendering.
 * OnResize recomputes that rectangle from SizeMode and the last recorded image size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace EDSDKLib
{
	/// <summary>
	/// HDRPictureBox の概要の説明です。
	/// </summary>
	public class HDRPictureBox : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Native controller handle; zero means Initialize has not yet succeeded, which is the
		/// condition every drawing member checks.
		/// </summary>
		private nint controlRef = System.IntPtr.Zero;
		/// <summary>
		/// Texture handle; created only after the controller was created with EDS_ERR_OK, and
		/// reused for every image upload.
		/// </summary>
		private nint textureRef = System.IntPtr.Zero;
		/// <summary>
		/// Filled in OnInvalidated each time an image is uploaded; GetDestRect reads its width and
		/// height, so the layout follows the last uploaded bitmap rather than the current Image.
		/// </summary>
		private EdsHDRView.EdsHdrvImageInfo imageInfo;
		private System.Windows.Forms.PictureBoxSizeMode sizeMode;

		/// <summary>
		/// The setter only stores the mode; it neither invalidates nor recomputes the rectangle, so
		/// a change shows after the next resize or image upload.
		/// </summary>
		public System.Windows.Forms.PictureBoxSizeMode SizeMode
		{
			get{
				return this.sizeMode;
			}
			set{
				this.sizeMode = value;
			}
		}
		
		/// <summary>
		/// Queries the native layer with the window handle; reading Handle creates the window if it
		/// does not exist yet. The returned error code is ignored.
		/// </summary>
		public bool IsHDRSupported
		{
			get{
				bool bEnableHDR;
				EdsHDRView.EdsHdrvIsHDRSupported(this.Handle, 0, out bEnableHDR);
				return bEnableHDR;
			}
		}
		/// <summary>
		/// Acts only while controlRef is zero, so calls after a success do nothing and calls after
		/// a failed creation try again.
		/// </summary>
		public void Initialize()
		{
			if(controlRef == System.IntPtr.Zero){
				var hdrDriver = EdsHDRView.Instance;
				
				uint err = EdsHDRView.EdsHdrvCreateController(this.Handle, 0, out controlRef);
				if( err == EDSDK.EDS_ERR_OK){
					EdsHDRView.EdsHdrvCreateTexture(controlRef, out textureRef);
				}
			}
		}
		/// <summary>
		/// Maps SizeMode to a rectangle in client pixels; modes not listed in the switch return a
		/// newly constructed rectangle.
		/// </summary>
		private EdsHDRView.EdsRect GetDestRect(){
			EdsHDRView.EdsRect destRect = new EdsHDRView.EdsRect();
			switch(this.sizeMode){
				case System.Windows.Forms.PictureBoxSizeMode.Normal:
					destRect.x = 0;
					destRect.y = 0;
					destRect.width = (int)this.imageInfo.width;
					destRect.height = (int)this.imageInfo.height;
					break;

				case System.Windows.Forms.PictureBoxSizeMode.StretchImage:
					destRect.x = 0;
					destRect.y = 0;
					destRect.width = this.Width;
					destRect.height = this.Height;
					break;
				case System.Windows.Forms.PictureBoxSizeMode.Zoom:
					{
						// dstW is the height the image would take at full control width. Image
						// 400x200 in a 300x300 panel: ratio 0.5, dstW 150 fits, giving (0, 75,
						// 300, 150).
						float arImage = (float)this.imageInfo.height / (float)this.imageInfo.width;
						float arClient = (float)this.Width / (float)this.Height;
						int dstW = (int)(arImage * this.Width);
						if(dstW <= this.Height){
							destRect.x = 0;
							destRect.y = (this.Height-dstW)/2;
							destRect.width = this.Width;
							destRect.height = dstW;
						}else{
							// Image too tall for full width: 200x400 in 300x300 gives ratio 2,
							// dstW 600 exceeds 300, so width becomes 300/2=150 and the result is
							// (75, 0, 150, 300).
							int dstW2 = (int)(this.Height/arImage);
							destRect.x = (this.Width-dstW2)/2;
							destRect.y = 0;
							destRect.width = dstW2;
							destRect.height = this.Height;
						}
					}
					break;
				case System.Windows.Forms.PictureBoxSizeMode.AutoSize:
					destRect.x = 0;
					destRect.y = 0;
					destRect.width = (int)this.imageInfo.width;
					destRect.height = (int)this.imageInfo.height;
					// Resizes the panel itself to the image, so computing the rectangle has the
					// side effect of changing the control's size.
					this.Size = new System.Drawing.Size(destRect.width, destRect.height);
					break;
				case System.Windows.Forms.PictureBoxSizeMode.CenterImage:
					destRect.width = (int)this.imageInfo.width;
					destRect.height = (int)this.imageInfo.height;
					// An image larger than the panel yields negative offsets, e.g. 800 wide in a
					// 600 wide panel gives x = -100.
					destRect.x = (this.Width - destRect.width)/2;
					destRect.y = (this.Height - destRect.height)/2;
					break;
			}
			return destRect;
		}
		
		private Bitmap image;
		
		public System.Drawing.Bitmap Image
		{
			get {
				return image;
			}
			// Stores the caller's Bitmap reference; the pixels are read later, when the panel is
			// invalidated, so the bitmap must stay undisposed until then.
			set {
				image = value;
				if(image != null){
					bDraw = true;
				}else{
					bDraw = false;
				}
				this.Invalidate();
			}
		}
		
		public override Color BackColor {
			get {
				return base.BackColor;
			}
			set {
				base.BackColor = value;
				if(controlRef != System.IntPtr.Zero){
					EdsHDRView.EdsHdrvColor bkColor = new EdsHDRView.EdsHdrvColor();
					// The 8-bit channels are scaled to fill a 10-bit sample, so 255 becomes 1023.
					// The colour is applied only once a controller exists; a colour set earlier is
					// not resent by Initialize.
					bkColor.bitsPerSample = 10;
					bkColor.B = value.B*1023/255;
					bkColor.G = value.G*1023/255;
					bkColor.R = value.R*1023/255;
					EdsHDRView.EdsHdrvSetBackgroundColor(controlRef, bkColor);
				}
			}
		}
		#region 描画操作
		/// <summary>
		/// The native resize runs first, then the rectangle is recomputed from the new Width and
		/// Height, then a redraw is requested.
		/// </summary>
		protected override void OnResize(EventArgs eventargs){
			if(controlRef != System.IntPtr.Zero){
				EdsHDRView.EdsHdrvOnResize(controlRef);
				EdsHDRView.EdsHdrvDestRect(textureRef, GetDestRect());
				this.Invalidate();
			}
		}
		/// <summary>
		/// True while Image holds pixels not yet uploaded; cleared after upload so later
		/// invalidations only re-render the existing texture.
		/// </summary>
		bool bDraw;
		protected override void OnInvalidated(System.Windows.Forms.InvalidateEventArgs e)
		{
			if(controlRef != System.IntPtr.Zero){
				if(bDraw){
					imageInfo = new EdsHDRView.EdsHdrvImageInfo();
					PixelFormat pixelFormat;

					// 48 and 64 bpp images are locked as 48bppRgb with 16-bit components, dropping
					// alpha; every other format is converted to 24bppRgb with 8-bit components.
					switch(image.PixelFormat){
						case PixelFormat.Format48bppRgb:
						case PixelFormat.Format64bppArgb:
						case PixelFormat.Format64bppPArgb:
							pixelFormat = PixelFormat.Format48bppRgb;
							imageInfo.componentDepth = 16;
							break;
						default:
							pixelFormat = PixelFormat.Format24bppRgb;
							imageInfo.componentDepth = 8;
							break;
					}

					// LockBits converts to the requested format when it differs from the bitmap's
					// own.
					BitmapData bitmapData =
						image.LockBits(new Rectangle(Point.Empty, image.Size),
						ImageLockMode.ReadWrite, pixelFormat);

					// imageInfo must be complete before GetDestRect runs below, since most size
					// modes read its width and height.
					imageInfo.width = (uint)image.Size.Width;
					imageInfo.height = (uint)image.Size.Height;
					imageInfo.pixelFormat = (uint)bitmapData.PixelFormat;
					// Stride is passed as the row length in bytes, including padding: a 101 pixel
					// wide 24bpp row is 303 bytes, rounded to a stride of 304.
					imageInfo.widthBytes = (uint)bitmapData.Stride;
					EdsHDRView.EdsHdrvDrawTexture(controlRef, textureRef, GetDestRect(), imageInfo, bitmapData.Scan0);
					// Scan0 is valid only while the bits are locked, so the pointer is passed only
					// between LockBits and UnlockBits.
					image.UnlockBits(bitmapData);

					bDraw = false;
				}
				// Renders on every invalidation, whether or not a new image was uploaded.
				EdsHDRView.EdsHdrvRender(controlRef);
			}
		}
		public void BeginDraw(){
			if(controlRef != System.IntPtr.Zero){
				EdsHDRView.EdsHdrvBeginDraw(controlRef);
			}
		}
		public void EndDraw(){
			if(controlRef != System.IntPtr.Zero){
				EdsHDRView.EdsHdrvEndDraw(controlRef);
			}
		}
		
		/// <summary>
		/// Only the pen's colour and width are used. A native brush is created per call with 8-bit
		/// channels and alpha scaled to 0..1 (A=128 gives about 0.502), then released after
		/// drawing; creation errors are not checked.
		/// </summary>
		public void DrawLine(System.Drawing.Pen pen, int x1, int y1, int x2, int y2){
			if(controlRef != System.IntPtr.Zero){
				uint err;
				EdsHDRView.EdsHdrvColor color = new EdsHDRView.EdsHdrvColor();

				color.bitsPerSample = 8;
				color.R = pen.Color.R;
				color.G = pen.Color.G;
				color.B = pen.Color.B;
				float alpha = pen.Color.A/255.0f;
				IntPtr brush;
				err = EdsHDRView.EdsHdrvCreateSolidColorBrush(controlRef, color, alpha, out brush);

				EdsHDRView.EdsPoint p1 = new EdsHDRView.EdsPoint();
				EdsHDRView.EdsPoint p2 = new EdsHDRView.EdsPoint();
				
				p1.x = x1;
				p1.y = y1;
				p2.x = x2;
				p2.y = y2;
				
				EdsHDRView.EdsHdrvDrawLine(controlRef, p1, p2,
					brush,
					(float)pen.Width,
					System.IntPtr.Zero);

				EdsHDRView.EdsHdrvRelease(brush);
			}
		}
		public void DrawRectangle(System.Drawing.Pen pen, System.Drawing.Rectangle rect){
			if(controlRef != System.IntPtr.Zero){
				uint err;
				EdsHDRView.EdsHdrvColor color = new EdsHDRView.EdsHdrvColor();

				color.bitsPerSample = 8;
				color.R = pen.Color.R;
				color.G = pen.Color.G;
				color.B = pen.Color.B;
				float alpha = pen.Color.A/255.0f;
				IntPtr brush;
				err = EdsHDRView.EdsHdrvCreateSolidColorBrush(controlRef, color, alpha, out brush);
				
				EdsHDRView.EdsRect edsRect = new EdsHDRView.EdsRect();
				edsRect.x = rect.X;
				edsRect.y = rect.Y;
				edsRect.width = rect.Width;
				edsRect.height = rect.Height;
				
				EdsHDRView.EdsHdrvDrawRectangle(controlRef, edsRect,
					brush,
					(float)pen.Width,
					System.IntPtr.Zero);

				EdsHDRView.EdsHdrvRelease(brush);
			}
		}
		/// <summary>
		/// Any brush other than SolidBrush leaves the colour channels as newly constructed and
		/// alpha at 1.
		/// </summary>
		public void FillRectangle(System.Drawing.Brush brush, System.Drawing.Rectangle rect){
			if(controlRef != System.IntPtr.Zero){
				uint err;
				EdsHDRView.EdsHdrvColor color = new EdsHDRView.EdsHdrvColor();
				color.bitsPerSample = 8;
				float alpha = 1.0f;
				if(brush is System.Drawing.SolidBrush){
					System.Drawing.SolidBrush br = (System.Drawing.SolidBrush)brush;
					color.R = br.Color.R;
					color.G = br.Color.G;
					color.B = br.Color.B;
					alpha = br.Color.A/255.0f;
				}
				IntPtr brushPtr;
				err = EdsHDRView.EdsHdrvCreateSolidColorBrush(controlRef, color, alpha, out brushPtr);
				
				EdsHDRView.EdsRect edsRect = new EdsHDRView.EdsRect();
				edsRect.x = rect.X;
				edsRect.y = rect.Y;
				edsRect.width = rect.Width;
				edsRect.height = rect.Height;
				
				EdsHDRView.EdsHdrvFillRectangle(controlRef, edsRect,
					brushPtr);

				EdsHDRView.EdsHdrvRelease(brushPtr);
			}
		}
		/// <summary>
		/// GetHbitmap creates a GDI bitmap that must be freed with DeleteObject; it is deleted
		/// whether or not the native copy was created, and the native copy is released only when
		/// non-zero.
		/// </summary>
		public void DrawImage(System.Drawing.Bitmap bitmap, System.Drawing.Rectangle rectangle){
			if(controlRef != System.IntPtr.Zero){
				IntPtr hbitmap = bitmap.GetHbitmap();
				IntPtr dstBitmap;
				uint err = EdsHDRView.EdsHdrvCreateBitmap(controlRef, hbitmap, out dstBitmap);
				if(dstBitmap != System.IntPtr.Zero){
					EdsHDRView.EdsRect rect = new EdsHDRView.EdsRect();
					rect.x = rectangle.X;
					rect.y = rectangle.Y;
					rect.width = rectangle.Width;
					rect.height = rectangle.Height;
					EdsHDRView.EdsHdrvDrawBitmap(controlRef, dstBitmap, rect);
					EdsHDRView.EdsHdrvRelease(dstBitmap);
				}
				HDRPictureBox.DeleteObject(hbitmap);
			}
		}
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern bool DeleteObject(nint hObject);
		/// <summary>
		/// The text format is built from the font's original name, its Height in pixels and its
		/// name; the text is laid out in a fixed 100x100 box whose corner is the point truncated to
		/// integers.
		/// </summary>
		public void DrawString(string s, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.PointF point){
			if(controlRef != System.IntPtr.Zero){
				uint err;
				EdsHDRView.EdsHdrvColor color = new EdsHDRView.EdsHdrvColor();
				color.bitsPerSample = 8;

				IntPtr hdrvfont;
				err = EdsHDRView.EdsHdrvCreateTextFormat(font.OriginalFontName, font.Height, font.Name, out hdrvfont);

				float alpha = 1.0f;
				if(brush is System.Drawing.SolidBrush){
					System.Drawing.SolidBrush br = (System.Drawing.SolidBrush)brush;
					color.R = br.Color.R;
					color.G = br.Color.G;
					color.B = br.Color.B;
					alpha = br.Color.A/255.0f;
				}
				IntPtr brushPtr;
				err = EdsHDRView.EdsHdrvCreateSolidColorBrush(controlRef, color, alpha, out brushPtr);
				
				EdsHDRView.EdsRect rectangle = new EdsHDRView.EdsRect();
				rectangle.x = (int)point.X;
				rectangle.y = (int)point.Y;
				rectangle.width = 100;
				rectangle.height = 100;
				
				EdsHDRView.EdsHdrvDrawText(controlRef, s, 
					rectangle,
					hdrvfont,
					brushPtr);

				EdsHDRView.EdsHdrvRelease(hdrvfont);

				EdsHDRView.EdsHdrvRelease(brushPtr);
			}
		}
		/// <summary>
		/// The circle is centred in rect and its radius comes from the width alone, so the height
		/// is ignored; integer division makes a width of 9 give centre X+4 and radius 4.
		/// </summary>
		public void FillEllipse(System.Drawing.Brush brush, System.Drawing.Rectangle rect){
			if(controlRef != System.IntPtr.Zero){
				uint err;
				EdsHDRView.EdsHdrvColor color = new EdsHDRView.EdsHdrvColor();
				color.bitsPerSample = 8;
				float alpha = 1.0f;
				if(brush is System.Drawing.SolidBrush){
					System.Drawing.SolidBrush br = (System.Drawing.SolidBrush)brush;
					color.R = br.Color.R;
					color.G = br.Color.G;
					color.B = br.Color.B;
					alpha = br.Color.A/255.0f;
				}
				IntPtr brushPtr;
				err = EdsHDRView.EdsHdrvCreateSolidColorBrush(controlRef, color, alpha, out brushPtr);
				
				EdsHDRView.EdsPoint point = new EdsHDRView.EdsPoint();
				point.x = rect.X +rect.Width/2;
				point.y = rect.Y +rect.Height/2;

				float radius = rect.Width/2;
				
				EdsHDRView.EdsHdrvFillEllipse(controlRef, point, radius,
					brushPtr);

				EdsHDRView.EdsHdrvRelease(brushPtr);
			}
		}
		public void SetClip(System.Drawing.Rectangle rect){
			if(controlRef != System.IntPtr.Zero){
				EdsHDRView.EdsRect edsRect = new EdsHDRView.EdsRect();
				edsRect.x = rect.X;
				edsRect.y = rect.Y;
				edsRect.width = rect.Width;
				edsRect.height = rect.Height;
				EdsHDRView.EdsHdrvSetClip(controlRef, edsRect);
			}
		}
		#endregion
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The texture and controller are released on both the disposing and finalizer paths,
			// without checking whether they were ever created.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			EdsHDRView.EdsHdrvRelease(textureRef);
			EdsHDRView.EdsHdrvRelease(controlRef);
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{components = new System.ComponentModel.Container();}
        #endregion
        #region コンストラクタ
        /// <summary>
        /// Only creates the component container; the native renderer is not set up until Initialize
        /// is called.
        /// </summary>
        public HDRPictureBox() {
			InitializeComponent();

		}
		#endregion
	}
}
