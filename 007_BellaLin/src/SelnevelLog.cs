using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BellaLin
{
    /// <summary>
    /// Live view pictures of the log gammas: the colour matrix of the stream (BT.601) is turned
    /// into BT.709, and the view assist expands the flat log picture into display contrast
    /// (the log curve is undone on a plain logarithmic model, then encoded for BT.709).
    /// </summary>
    internal static class SelnevelLog
    {
        /// <summary>Steepness of the log curve of the first log gamma and of the third.</summary>
        private const double LogSteepness = 2.0;
        private const double Log3Steepness = 1.6;

        public static Bitmap convert601To709(Bitmap image)
        {
            return map(image, (r, g, b, rgb) =>
            {
                double y = 0.299 * r + 0.587 * g + 0.114 * b;
                double cb = (b - y) / 1.772;
                double cr = (r - y) / 1.402;
                rgb[0] = y + 1.5748 * cr;
                rgb[1] = y - 0.1873 * cb - 0.4681 * cr;
                rgb[2] = y + 1.8556 * cb;
            });
        }

        public static Bitmap convertClogTo709(Bitmap image)
        {
            return viewAssist(image, LogSteepness);
        }

        public static Bitmap convertClog3To709(Bitmap image)
        {
            return viewAssist(image, Log3Steepness);
        }

        private static Bitmap viewAssist(Bitmap image, double k)
        {
            double[] table = new double[256];
            for (int i = 0; i < 256; i++)
            {
                double linear = (Math.Pow(10.0, k * i / 255.0) - 1.0) / (Math.Pow(10.0, k) - 1.0);
                table[i] = linear < 0.018 ? 4.5 * linear : 1.099 * Math.Pow(linear, 0.45) - 0.099;
            }
            return map(image, (r, g, b, rgb) =>
            {
                rgb[0] = table[(int)Math.Round(r * 255.0)];
                rgb[1] = table[(int)Math.Round(g * 255.0)];
                rgb[2] = table[(int)Math.Round(b * 255.0)];
            });
        }

        /// <summary>A copy of image (32 bpp) with every pixel passed through convert (values 0..1).</summary>
        private static Bitmap map(Bitmap image, Action<double, double, double, double[]> convert)
        {
            Bitmap result = image.Clone(new Rectangle(0, 0, image.Width, image.Height), PixelFormat.Format32bppArgb);
            BitmapData data = result.LockBits(new Rectangle(0, 0, result.Width, result.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            double[] rgb = new double[3];
            for (int i = 0; i + 3 < pixels.Length; i += 4)
            {
                convert(pixels[i + 2] / 255.0, pixels[i + 1] / 255.0, pixels[i] / 255.0, rgb);
                pixels[i + 2] = toByte(rgb[0]);
                pixels[i + 1] = toByte(rgb[1]);
                pixels[i] = toByte(rgb[2]);
            }
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            result.UnlockBits(data);
            return result;
        }

        private static byte toByte(double v)
        {
            return (byte)Math.Round(Math.Max(0.0, Math.Min(1.0, v)) * 255.0);
        }
    }
}
