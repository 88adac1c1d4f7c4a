/*
 * Turns an encoded image in a MemoryStream into a JPEG of an exact pixel size, returned only when
 * it is smaller than a byte limit. ResizeJpeg decodes the stream and flattens 32-bit ARGB images
 * onto a background colour. It then passes the bitmap to _ResizeBitmap, which gets a bicubic copy
 * scaled to fit inside the target with its aspect ratio kept (_GetResizeBitmapByDotNet and
 * _GetResizeSize). _ResizeBitmap then fills the spare rows or columns with the background colour.
 * Raw pixel access goes through the nested C3SUtilPixelData, used in the order LockBits,
 * GetPixelData, optional SetPixelData, UnlockBits.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

namespace SolreNix
{
    internal class WebServiceIconTool
    {
        /// <summary>
        /// Returns null instead of throwing when the stream cannot be decoded, when the target has
        /// a zero dimension, or when the encoded JPEG is not smaller than maxFileSize. Otherwise
        /// the result holds a JPEG of exactly targetSize.
        /// </summary>
        public MemoryStream ResizeJpeg(Color backgroundColor, MemoryStream sourceStream, Size targetSize, UInt32 maxFileSize)
        {
            MemoryStream resultStream = null;
            Bitmap blendBitmap = null;
            Bitmap sourceBitmap = null;
            // A decode failure jumps to the cleanup label with every bitmap still null, so nothing
            // is disposed and null is returned.
            try { sourceBitmap = new Bitmap(sourceStream); }
            catch { goto ESC; }
            // JPEG has no alpha channel, so 32-bit ARGB sources are composited onto
            // backgroundColor first. Other formats are used as they are, and blendBitmap then
            // aliases sourceBitmap.
            if (sourceBitmap.PixelFormat == PixelFormat.Format32bppArgb)
            {
                if (!_GetAlphablendBitmap(sourceBitmap, backgroundColor, out blendBitmap))
                {
                    if (sourceBitmap != null) { sourceBitmap.Dispose(); sourceBitmap = null; }
                    goto ESC;
                }
            }
            else blendBitmap = sourceBitmap;
            Bitmap resizeAfterBitmap = null;
            // resizeAfterBitmap stays null when targetSize has a zero width or height, which makes
            // the method return null.
            _ResizeBitmap(blendBitmap, targetSize.Width, targetSize.Height, backgroundColor, out resizeAfterBitmap);
            if (resizeAfterBitmap != null)
            {
                MemoryStream tempStream = new MemoryStream();
                resizeAfterBitmap.Save(tempStream, ImageFormat.Jpeg);
                resizeAfterBitmap.Dispose();
                resizeAfterBitmap = null;
                // The limit is strict: with maxFileSize 10000, a 10000-byte JPEG is rejected and
                // null is returned.
                if (tempStream.ToArray().Length < maxFileSize) resultStream = tempStream;
            }
        ESC:;
            // When the source was not blended, blendBitmap is the same object as sourceBitmap, so
            // the source is disposed separately only when it is a different object.
            if (sourceBitmap != null && sourceBitmap != blendBitmap) { sourceBitmap.Dispose(); sourceBitmap = null; }
            if (blendBitmap != null) { blendBitmap.Dispose(); blendBitmap = null; }
            return resultStream;
        }

        /// <summary>
        /// Returns false and a null fixBitmap unless the source is 32-bit ARGB. The output is a new
        /// bitmap whose pixels are all fully opaque.
        /// </summary>
        private bool _GetAlphablendBitmap(Bitmap sourceBitmap, Color background, out Bitmap fixBitmap)
        {
            fixBitmap = null;
            bool result = false;
            if (sourceBitmap != null && sourceBitmap.PixelFormat == PixelFormat.Format32bppArgb)
            {
                // GetPixelData copies the locked bytes, so reading sourcepixel while writing
                // tempBitmap through SetPixel touches different memory.
                Bitmap tempBitmap = new Bitmap(sourceBitmap.Width, sourceBitmap.Height);
                var sourcelk = new C3SUtilPixelData();
                sourcelk.LockBits(sourceBitmap, ImageLockMode.ReadOnly, sourceBitmap.PixelFormat);
                int sourcestride;
                byte[] sourcepixel;
                sourcelk.GetPixelData(out sourcestride, out sourcepixel);
                for (int i = 0; i < sourceBitmap.Height; ++i)
                {
                    int sourceoffset = sourcestride * i;
                    for (int j = 0; j < sourceBitmap.Width; ++j)
                    {
                        // Each 32-bit ARGB pixel is stored in memory as blue, green, red, alpha.
                        // Rows start stride bytes apart, so the row offset uses the stride and not
                        // width times four.
                        int sourceindex = sourceoffset + (j * 4);
                        double alpha = sourcepixel[sourceindex + 3] / 255.0d;
                        int red = ((int)sourcepixel[sourceindex + 2]);
                        int green = ((int)sourcepixel[sourceindex + 1]);
                        int blue = ((int)sourcepixel[sourceindex]);
                        // Linear blend toward the background. For example, white background 255,
                        // red 0 and alpha 128 (0.502) give 255 × 0.498 ≈ 127.0, truncated to 127
                        // by the int cast.
                        double blend_r = (background.R * (1.0d - alpha)) + (red * alpha);
                        double blend_g = (background.G * (1.0d - alpha)) + (green * alpha);
                        double blend_b = (background.B * (1.0d - alpha)) + (blue * alpha);
                        tempBitmap.SetPixel(j, i, Color.FromArgb((int)blend_r, (int)blend_g, (int)blend_b));
                    }
                }
                sourcelk.UnlockBits(sourceBitmap);
                result = true;
                fixBitmap = tempBitmap;
            }
            return result;
        }

        /// <summary>
        /// Builds a thumbWidth × thumbHeight bitmap holding the scaled image, with bars of
        /// colorModel filling the axis that the scaled image does not fill. thumbBitmap stays null
        /// when the source is null or either target dimension is zero.
        /// </summary>
        private void _ResizeBitmap(Bitmap sourceBitmap, int thumbWidth, int thumbHeight, Color colorModel, out Bitmap thumbBitmap)
        {
            thumbBitmap = null;
            if (sourceBitmap == null || thumbWidth == 0 || thumbHeight == 0) return;
            Aspect aspect = Aspect.None;
            int resizeWidth;
            int resizeHeight;
            Bitmap resizeBitmap;
            _GetResizeBitmapByDotNet(sourceBitmap, thumbWidth, thumbHeight, out resizeWidth, out resizeHeight, out resizeBitmap);
            thumbBitmap = new Bitmap(thumbWidth, thumbHeight);
            // _GetResizeSize makes one scaled dimension match the target. A width match means bars
            // above and below, and a height match means bars at the sides. aspect starts as None,
            // so a size matching neither also takes the plain copy branch.
            if (thumbWidth == resizeWidth && thumbHeight == resizeHeight) { aspect = Aspect.None; }
            else if (thumbWidth == resizeWidth) { aspect = Aspect.TopBottomLine; }
            else if (thumbHeight == resizeHeight) { aspect = Aspect.RightLeftLine; }

            if (aspect == Aspect.None)
            {
                var thumblk = new C3SUtilPixelData();
                // Both bitmaps are locked as 24bpp RGB, so every pixel is three bytes (blue,
                // green, red) whatever the bitmaps' own formats are.
                thumblk.LockBits(thumbBitmap, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int thumbstride;
                byte[] thumbpixel;
                thumblk.GetPixelData(out thumbstride, out thumbpixel);
                var resizelk = new C3SUtilPixelData();
                resizelk.LockBits(resizeBitmap, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                int resizestride;
                byte[] resizepixel;
                resizelk.GetPixelData(out resizestride, out resizepixel);
                // Copies the scaled image row by row. Each offset uses its own bitmap's stride,
                // because padded row lengths may differ between the two bitmaps.
                for (int i = 0; i < resizeHeight; i++)
                {
                    for (int j = 0; j < resizeWidth; j++)
                    {
                        int thumboffset = (i * thumbstride) + (j * 3);
                        int resizeoffset = (i * resizestride) + (j * 3);
                        thumbpixel[thumboffset] = resizepixel[resizeoffset];
                        thumbpixel[thumboffset + 1] = resizepixel[resizeoffset + 1];
                        thumbpixel[thumboffset + 2] = resizepixel[resizeoffset + 2];
                    }
                }
                resizelk.UnlockBits(resizeBitmap);

                thumblk.SetPixelData(thumbpixel);
                thumblk.UnlockBits(thumbBitmap);
            }
            else if (aspect == Aspect.TopBottomLine)
            {
                var thumblk = new C3SUtilPixelData();
                thumblk.LockBits(thumbBitmap, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int thumbstride;
                byte[] thumbpixel;
                thumblk.GetPixelData(out thumbstride, out thumbpixel);

                int currentIndex = 0;

                // Example: a thumbHeight of 100 and a resizeHeight of 75 leave 25 spare rows.
                // Those become 12 rows on top, 75 image rows and 12 rows below, and the odd extra
                // row is added at the end. resizeWidth equals thumbWidth here, so the bar loops
                // cover whole rows.
                int blankHeightTop = (thumbHeight - resizeHeight) / 2;
                int blankHeightBottom = blankHeightTop;
                for (int i = 0; i < blankHeightTop; ++i)
                {
                    for (int j = 0; j < resizeWidth; ++j)
                    {
                        int thumboffset = (currentIndex * thumbstride) + (j * 3);
                        thumbpixel[thumboffset] = colorModel.B;
                        thumbpixel[thumboffset + 1] = colorModel.G;
                        thumbpixel[thumboffset + 2] = colorModel.R;
                    }
                    ++currentIndex;
                }

                var resizelk = new C3SUtilPixelData();
                resizelk.LockBits(resizeBitmap, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                int resizestride;
                byte[] resizepixel;
                resizelk.GetPixelData(out resizestride, out resizepixel);
                for (int i = 0; i < resizeHeight; i++)
                {
                    for (int j = 0; j < resizeWidth; j++)
                    {
                        int thumboffset = (currentIndex * thumbstride) + (j * 3);
                        int resizeoffset = (i * resizestride) + (j * 3);
                        thumbpixel[thumboffset] = resizepixel[resizeoffset];
                        thumbpixel[thumboffset + 1] = resizepixel[resizeoffset + 1];
                        thumbpixel[thumboffset + 2] = resizepixel[resizeoffset + 2];
                    }
                    ++currentIndex;
                }
                resizelk.UnlockBits(resizeBitmap);

                for (int i = 0; i < blankHeightBottom; ++i)
                {
                    for (int j = 0; j < resizeWidth; ++j)
                    {
                        int thumboffset = (currentIndex * thumbstride) + (j * 3);

                        thumbpixel[thumboffset] = colorModel.B;
                        thumbpixel[thumboffset + 1] = colorModel.G;
                        thumbpixel[thumboffset + 2] = colorModel.R;
                    }
                    ++currentIndex;
                }
                // currentIndex already points past the bottom bar, so an odd leftover fills the
                // last row of the thumbnail.
                if ((thumbHeight - resizeHeight) % 2 != 0)
                {
                    for (int j = 0; j < resizeWidth; ++j)
                    {
                        int thumboffset = (currentIndex * thumbstride) + (j * 3);

                        thumbpixel[thumboffset] = colorModel.B;
                        thumbpixel[thumboffset + 1] = colorModel.G;
                        thumbpixel[thumboffset + 2] = colorModel.R;
                    }
                }

                thumblk.SetPixelData(thumbpixel);
                thumblk.UnlockBits(thumbBitmap);
            }
            else if (aspect == Aspect.RightLeftLine)
            {
                var thumblk = new C3SUtilPixelData();
                thumblk.LockBits(thumbBitmap, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int thumbstride;
                byte[] thumbpixel;
                thumblk.GetPixelData(out thumbstride, out thumbpixel);

                int currentCount;

                // Example: a thumbWidth of 100 and a resizeWidth of 75 give blankWidthLeft 12 and
                // blankWidthRight 13. Each row is written as 13 background pixels, then 75 image
                // pixels, then 12. So the larger count goes at the left edge, despite the names.
                int blankWidthLeft = (thumbWidth - resizeWidth) / 2;
                int blankWidthRight = blankWidthLeft;
                if ((thumbWidth - resizeWidth) % 2 != 0) blankWidthRight++;

                for (int i = 0; i < resizeHeight; ++i)
                {
                    currentCount = 0;
                    for (int j = 0; j < blankWidthRight; ++j)
                    {
                        int thumboffset = (i * thumbstride) + (currentCount * 3);

                        thumbpixel[thumboffset] = colorModel.B;
                        thumbpixel[thumboffset + 1] = colorModel.G;
                        thumbpixel[thumboffset + 2] = colorModel.R;
                        ++currentCount;
                    }

                    // The scaled bitmap is locked, copied and unlocked again for every row. Only
                    // row i of that copy is read.
                    var resizelk = new C3SUtilPixelData();
                    resizelk.LockBits(resizeBitmap, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    int resizestride;
                    byte[] resizepixel;
                    resizelk.GetPixelData(out resizestride, out resizepixel);
                    for (int j = 0; j < resizeWidth; j++)
                    {
                        int thumboffset = (i * thumbstride) + (currentCount * 3);
                        int resizeoffset = (i * resizestride) + (j * 3);
                        thumbpixel[thumboffset] = resizepixel[resizeoffset];
                        thumbpixel[thumboffset + 1] = resizepixel[resizeoffset + 1];
                        thumbpixel[thumboffset + 2] = resizepixel[resizeoffset + 2];
                        ++currentCount;
                    }
                    resizelk.UnlockBits(resizeBitmap);

                    for (int j = 0; j < blankWidthLeft; ++j)
                    {
                        int thumboffset = (i * thumbstride) + (currentCount * 3);

                        thumbpixel[thumboffset] = colorModel.B;
                        thumbpixel[thumboffset + 1] = colorModel.G;
                        thumbpixel[thumboffset + 2] = colorModel.R;
                        ++currentCount;
                    }
                }

                thumblk.SetPixelData(thumbpixel);
                thumblk.UnlockBits(thumbBitmap);
            }
            // The scaled intermediate bitmap is owned here and released once its pixels are copied
            // into thumbBitmap.
            if (resizeBitmap != null)
            {
                resizeBitmap.Dispose();
                resizeBitmap = null;
            }
        }

        /// <summary>
        /// Draws the full image into a new bitmap of the size from _GetResizeSize. This may enlarge
        /// as well as shrink. The caller must dispose resizeBitmap.
        /// </summary>
        private void _GetResizeBitmapByDotNet(Bitmap fullBitmap, int thumbWidth, int thumbHeight, out int resizeWidth, out int resizeHeight, out Bitmap resizeBitmap)
        {
            resizeBitmap = null;
            int fullWidth = fullBitmap.Width;
            int fullHeight = fullBitmap.Height;

            int tempresizeWidth;
            int tempresizeHeight;
            _GetResizeSize(fullWidth, fullHeight, thumbWidth, thumbHeight, out tempresizeWidth, out tempresizeHeight);
            Bitmap temp2bitmap = new Bitmap(tempresizeWidth, tempresizeHeight);
            Graphics g = Graphics.FromImage(temp2bitmap);
            // HighQualityBicubic sets how source pixels are sampled when DrawImage scales the
            // image to the new size.
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.DrawImage(fullBitmap, 0, 0, tempresizeWidth, tempresizeHeight);

            resizeWidth = tempresizeWidth;
            resizeHeight = tempresizeHeight;
            resizeBitmap = temp2bitmap;
        }

        /// <summary>
        /// Scales by the larger of the two ratios of full size to target size, so the result fits
        /// inside the target. Example: a 400×300 image and a 100×100 target give ratios 3 and 4.
        /// The ratio 4 is used, so the size is 100×75.
        /// </summary>
        private void _GetResizeSize(int fullWidth, int fullHeight, int thumbWidth, int thumbHeight, out int resizeWidth, out int resizeHeight)
        {
            resizeWidth = 0;
            resizeHeight = 0;

            double ratio_h = ((double)fullHeight / (double)thumbHeight);
            double ratio_w = ((double)fullWidth / (double)thumbWidth);
            if (ratio_h < ratio_w)
            {
                ratio_h = ratio_w;
            }
            else
            {
                ratio_w = ratio_h;
            }

            // Adding 0.5 before the int cast rounds to the nearest pixel. This lets the dimension
            // that set the ratio come back equal to its target.
            resizeWidth = (int)((fullWidth / ratio_w) + 0.5);
            resizeHeight = (int)((fullHeight / ratio_h) + 0.5);
        }

        /// <summary>
        /// Copies a locked bitmap's pixels into a managed byte array and back. Call LockBits before
        /// GetPixelData, then SetPixelData if the data was changed, then UnlockBits.
        /// </summary>
        internal class C3SUtilPixelData : IDisposable
        {
            private bool m_isDispose = false;
            private BitmapData m_bitmapData;
            private IntPtr m_handle;
            private int m_stride;
            private int m_width;
            private int m_height;
            /// <summary>
            /// Byte count copied in both directions, stride × height, which includes any row
            /// padding.
            /// </summary>
            private int m_size;

            public C3SUtilPixelData()
            {
            }
            ~C3SUtilPixelData()
            {
                Dispose();
            }

            /// <summary>
            /// Only sets the flag and suppresses finalization. Locked bits are released only
            /// through UnlockBits.
            /// </summary>
            public void Dispose()
            {
                if (m_isDispose) return;
                m_isDispose = true;
                System.GC.SuppressFinalize(this);
            }

            /// <summary>
            /// The pixelFormat passed decides the layout of the copied bytes, not the bitmap's own
            /// format. Later copies use stride, handle and size from the most recent lock.
            /// </summary>
            public void LockBits(Bitmap bmp, ImageLockMode lockMode, PixelFormat pixelFormat)
            {
                m_width = bmp.Width;
                m_height = bmp.Height;

                Rectangle rect = new Rectangle(0, 0, m_width, m_height);
                m_bitmapData = bmp.LockBits(rect, lockMode, pixelFormat);
                m_handle = m_bitmapData.Scan0;
                m_stride = m_bitmapData.Stride;
                m_size = m_stride * m_height;
            }

            public void UnlockBits(Bitmap bmp)
            {
                // Does nothing when LockBits was never called.
                if (m_bitmapData == null) return;
                bmp.UnlockBits(m_bitmapData);
            }

            /// <summary>
            /// Returns a fresh copy of the locked buffer. Changes to the array reach the bitmap
            /// only through SetPixelData.
            /// </summary>
            public void GetPixelData(out int stride, out byte[] pixelArray)
            {
                pixelArray = null;
                stride = 0;
                pixelArray = new byte[m_size];
                Marshal.Copy(m_handle, pixelArray, 0, m_size);
                stride = m_stride;
            }

            /// <summary>
            /// Must run before UnlockBits, while Scan0 is still valid. The array must hold at least
            /// stride × height bytes.
            /// </summary>
            public void SetPixelData(byte[] pixelArray)
            {
                Marshal.Copy(pixelArray, 0, m_handle, m_size);
            }
        }

        /// <summary>
        /// Names where _ResizeBitmap puts the background bars. None means the scaled image fills
        /// the whole thumbnail.
        /// </summary>
        enum Aspect
        {
            TopBottomLine,
            RightLeftLine,
            None
        }
    }
}
