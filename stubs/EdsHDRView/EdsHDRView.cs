// Stand-in for EdsHDRView, the native HDR display driver that HDRPictureBox draws through
// (a Direct3D HDR swap chain on a Windows HDR monitor). No HDR display exists here: support is
// reported as absent and a controller cannot be created, so HDRPictureBox stays inactive and the
// live view and quick preview draw through their ordinary picture boxes. Compiled into BellaLin.
using System;
using System.Drawing;

namespace EDSDKLib
{
    public class EdsHDRView
    {
        /// <summary>Returned by every call that needs an HDR display.</summary>
        public const uint EDS_ERR_NOT_SUPPORTED = 0x00000007;

        public struct EdsRect { public int x, y, width, height; }
        public struct EdsPoint { public int x, y; }
        public struct EdsHdrvColor { public int bitsPerSample, R, G, B; }
        public struct EdsHdrvImageInfo { public uint width, height, widthBytes, pixelFormat, componentDepth; }

        private static readonly EdsHDRView instance = new EdsHDRView();
        public static EdsHDRView Instance { get { return instance; } }

        /// <summary>Whether the screen showing the given point is an HDR display.</summary>
        public static bool IsHdrSupport(Point location) { return false; }

        public static uint EdsHdrvIsHDRSupported(IntPtr hWnd, int option, out bool isSupported)
        {
            isSupported = false;
            return EDSDK.EDS_ERR_OK;
        }

        public static uint EdsHdrvCreateController(IntPtr hWnd, int option, out IntPtr controller)
        {
            controller = IntPtr.Zero;
            return EDS_ERR_NOT_SUPPORTED;
        }

        public static uint EdsHdrvCreateTexture(IntPtr controller, out IntPtr texture) { texture = IntPtr.Zero; return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvCreateSolidColorBrush(IntPtr controller, EdsHdrvColor color, float alpha, out IntPtr brush) { brush = IntPtr.Zero; return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvCreateBitmap(IntPtr controller, IntPtr hBitmap, out IntPtr bitmap) { bitmap = IntPtr.Zero; return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvCreateTextFormat(string fontFamily, int size, string locale, out IntPtr format) { format = IntPtr.Zero; return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvSetBackgroundColor(IntPtr controller, EdsHdrvColor color) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvOnResize(IntPtr controller) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvDestRect(IntPtr texture, EdsRect rect) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvDrawTexture(IntPtr controller, IntPtr texture, EdsRect rect, EdsHdrvImageInfo info, IntPtr bits) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvRender(IntPtr controller) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvBeginDraw(IntPtr controller) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvEndDraw(IntPtr controller) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvDrawLine(IntPtr controller, EdsPoint p1, EdsPoint p2, IntPtr brush, float width, IntPtr style) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvDrawRectangle(IntPtr controller, EdsRect rect, IntPtr brush, float width, IntPtr style) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvFillRectangle(IntPtr controller, EdsRect rect, IntPtr brush) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvDrawBitmap(IntPtr controller, IntPtr bitmap, EdsRect rect) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvDrawText(IntPtr controller, string text, EdsRect rect, IntPtr format, IntPtr brush) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvFillEllipse(IntPtr controller, EdsPoint center, float radius, IntPtr brush) { return EDS_ERR_NOT_SUPPORTED; }
        public static uint EdsHdrvSetClip(IntPtr controller, EdsRect rect) { return EDS_ERR_NOT_SUPPORTED; }

        /// <summary>Releasing a handle this driver never handed out (zero) is a no-op.</summary>
        public static uint EdsHdrvRelease(IntPtr reference) { return EDSDK.EDS_ERR_OK; }
    }
}
