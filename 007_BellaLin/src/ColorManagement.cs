using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BellaLin
{
    /// <summary>
    /// Shows camera images in the screen's colours (taken as sRGB): an Adobe RGB image
    /// (colour space 2) is converted; an sRGB image needs nothing, and gives null.
    /// </summary>
    public class ColorManagement
    {
        private const uint AdobeRGB = 2;

        // Adobe RGB (D65) to sRGB, on linear values.
        private static readonly double[,] toSrgb =
        {
            { 1.39836, -0.39836, 0.0 },
            { 0.0, 1.0, 0.0 },
            { 0.0, -0.04293, 1.04293 }
        };

        private readonly uint colorSpace;

        public ColorManagement(uint colorSpace)
        {
            this.colorSpace = colorSpace;
        }

        /// <summary>The image in sRGB, or null when it is already in the screen's colours.</summary>
        public Bitmap ApplyColorManagement(Bitmap source)
        {
            if (source == null || colorSpace != AdobeRGB)
            {
                return null;
            }
            Bitmap result = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(source, 0, 0, source.Width, source.Height);
            }
            Rectangle rect = new Rectangle(0, 0, result.Width, result.Height);
            BitmapData data = result.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            for (int y = 0; y < data.Height; y++)
            {
                for (int x = y * data.Stride; x < y * data.Stride + data.Width * 3; x += 3)
                {
                    // Stored as B, G, R.
                    double r = Math.Pow(pixels[x + 2] / 255.0, 2.2);
                    double gr = Math.Pow(pixels[x + 1] / 255.0, 2.2);
                    double b = Math.Pow(pixels[x] / 255.0, 2.2);
                    pixels[x + 2] = encode(toSrgb[0, 0] * r + toSrgb[0, 1] * gr + toSrgb[0, 2] * b);
                    pixels[x + 1] = encode(toSrgb[1, 0] * r + toSrgb[1, 1] * gr + toSrgb[1, 2] * b);
                    pixels[x] = encode(toSrgb[2, 0] * r + toSrgb[2, 1] * gr + toSrgb[2, 2] * b);
                }
            }
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            result.UnlockBits(data);
            return result;
        }

        private static byte encode(double linear)
        {
            linear = Math.Max(0.0, Math.Min(1.0, linear));
            double v = linear <= 0.0031308 ? 12.92 * linear : 1.055 * Math.Pow(linear, 1 / 2.4) - 0.055;
            return (byte)Math.Round(v * 255.0);
        }
    }
}
