/*
 * Draws live-view overlays onto a System.Drawing Graphics: zoom and focus frames, grids, diagonal
 * guide lines, aspect and movie masks, and outlines built from VR lens data and point lists the
 * EDSDK returns. Small primitive wrappers send each fill, line, string, ellipse or clip call to a
 * subscribed static event handler when there is one, and to the Graphics otherwise. Some drawing
 * methods call the Graphics directly and never reach the handlers. DrawDiagonal stores the
 * endpoints of the four guide lines in the shared static diagonalPoints list. IsDiagonalLine,
 * GetDiagonalPoint, GetDiagonalEdge and GeDiagonalLinetAngle only read that list, so they see the
 * lines as of the last DrawDiagonal call. Colors, widths and guide positions come from
 * AppSettings.Default at each draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Static drawing helpers with no instance state; the only shared state is the redirect events
    /// and the diagonal endpoint list.
    /// </summary>
    class LiveViewPaint
    {
        /// <summary>
        /// Handler signatures mirror the Graphics calls they replace, minus the Graphics argument,
        /// so a subscriber can record or replay the drawing elsewhere.
        /// </summary>
        public delegate void HdrFillRectangleHandler(Brush pen, Rectangle rect);
        public delegate void HdrDrawRectangleHandler(Pen pen, Rectangle rect);
        public delegate void HdrDrawLineHandler(Pen pen, int x1, int y1, int x2, int y2);
        public delegate void HdrDrawStringHandler(String s, Font font, Brush brush, PointF point);
        public delegate void HdrFillEllipseHandler(Brush brush, Rectangle rect);
        public delegate void HdrSetClipHandler(Rectangle rect);

        /// <summary>
        /// Static events are process-wide: once one is subscribed, every wrapper call of that kind
        /// goes to it and the passed Graphics is ignored, until it is unsubscribed.
        /// </summary>
        public static event HdrFillRectangleHandler hdrFillRectangle;
        public static event HdrDrawRectangleHandler hdrDrawRectangle;
        public static event HdrDrawLineHandler hdrDrawLine;
        public static event HdrDrawStringHandler hdrDrawSting;
        public static event HdrFillEllipseHandler hdrFillEllipse;
        public static event HdrSetClipHandler hdrSetClip;

        /// <summary>
        /// Double-precision point pair used to hold the SDK point lists before they are scaled into
        /// float screen coordinates.
        /// </summary>
        private struct dPoint
        {
            public dPoint(Double inX, Double inY)
            {
                x = inX;
                y = inY;
            }
            public Double x;
            public Double y;
        };

        /// <summary>
        /// Each wrapper checks its own event, so handlers can be subscribed one kind at a time; a
        /// kind with no handler still draws directly on g.
        /// </summary>
        public static void fillRectangle(Graphics g, Brush brush, Rectangle rect)
        {
            if (hdrFillRectangle != null)
            {
                hdrFillRectangle(brush, rect);
                return;
            }
            g.FillRectangle(brush, rect);
        }
        public static void fillEllipse(Graphics g, Brush brush, Rectangle rect)
        {
            if (hdrFillEllipse != null)
            {
                hdrFillEllipse(brush, rect);
                return;
            }
            g.FillEllipse(brush, rect);
        }
        public static void setClip(Graphics g, Rectangle rect)
        {
            if (hdrSetClip != null)
            {
                hdrSetClip(rect);
                return;
            }
            g.SetClip(rect);
        }
        /// <summary>
        /// Private, so rectangle outlines are only redirected when they come from the methods of
        /// this class.
        /// </summary>
        private static void drawRectangle(Graphics g, Pen pen, Rectangle rect)
        {
            if (hdrDrawRectangle != null)
            {
                hdrDrawRectangle(pen, rect);
                return;
            }
            g.DrawRectangle(pen, rect);
        }
        public static void drawLine(Graphics g, Pen pen, int x1, int y1, int x2, int y2)
        {
            if (hdrDrawLine != null)
            {
                hdrDrawLine(pen, x1, y1, x2, y2);
                return;
            }
            g.DrawLine(pen, x1, y1, x2, y2);
        }
        public static void drawSting(Graphics g, String s, Font font, Brush brush, PointF point)
        {
            if (hdrDrawSting != null)
            {
                hdrDrawSting(s, font, brush, point);
                return;
            }
            g.DrawString(s, font, brush, point);
        }
        /// <summary>
        /// Float overload used by the grid code; the handler receives coordinates truncated toward
        /// zero by the int casts, so 199.9 becomes 199, while the direct Graphics path keeps the
        /// fraction.
        /// </summary>
        private static void drawLine(Graphics g, Pen pen, float x1, float y1, float x2, float y2)
        {
            if (hdrDrawLine != null)
            {
                hdrDrawLine(pen, (int)x1, (int)y1, (int)x2, (int)y2);
                return;
            }
            g.DrawLine(pen, x1, y1, x2, y2);
        }
        /// <summary>
        /// Also reached with Point arguments through the implicit Point-to-PointF conversion, as
        /// DrawFocusRectLine does.
        /// </summary>
        private static void drawLine(Graphics g, Pen pen, PointF p1, PointF p2)
        {
            if (hdrDrawLine != null)
            {
                hdrDrawLine(pen, (int)p1.X, (int)p1.Y, (int)p2.X, (int)p2.Y);
                return;
            }
            g.DrawLine(pen, p1, p2);
        }
        /// <summary>
        /// With a handler, a polyline of n points becomes n-1 separate line calls; an array of 0 or
        /// 1 points produces no handler calls.
        /// </summary>
        private static void drawLines(Graphics g, Pen pen, Point[] points)
        {
			if (hdrDrawLine != null)
			{
				for (int i = 0; i < points.Length - 1; i++)
				{
					hdrDrawLine(pen, points[i].X, points[i].Y, points[i + 1].X, points[i + 1].Y);
				}
                return;
            }
			g.DrawLines(pen, points);
		}
        private static void drawLines(Graphics g, Pen pen, PointF[] points)
        {
			if (hdrDrawLine != null)
			{
				for (int i = 0; i < points.Length - 1; i++)
				{
					hdrDrawLine(pen, (int)points[i].X, (int)points[i].Y, (int)points[i + 1].X, (int)points[i + 1].Y);
				}
                return;
            }
			g.DrawLines(pen, points);
		}

		/// <summary>
		/// Draws a 1px black outline shifted one pixel right and down, then a 2px white outline at
		/// the true position, so the frame shows on both light and dark images.
		/// </summary>
		public static void DrawZoomRect(Graphics g, Rectangle zoomRect)
        {
            Rectangle rect;
            using (Pen blackpen = new Pen(Color.Black, 1))
            {
                rect = zoomRect;
                rect.Offset(1, 1);
                drawRectangle(g, blackpen, rect);
            }

            using (Pen whitepen = new Pen(Color.White, 2))
            {
                drawRectangle(g, whitepen, zoomRect);
            }
        }

        /// <summary>
        /// Maps the stored pattern value to a grid: Separate3 gives 3 by 3 sections, Separate6
        /// gives 6 by 4, SetGridNum reads the section counts from settings, and any other value
        /// draws nothing.
        /// </summary>
        public static void DrawGrid(Graphics g, Rectangle imageRect, uint type)
        {
            switch ((LvGridCtrlPanel.PatternType)type)
            {
                case LvGridCtrlPanel.PatternType.Separate3:
                    DrawCrossGrid(g, imageRect, 3, 3);
                    break;
                case LvGridCtrlPanel.PatternType.Separate6:
                    DrawCrossGrid(g, imageRect, 6, 4);
                    break;
                case LvGridCtrlPanel.PatternType.SetGridNum:
                    // Upgrade runs on every draw in this mode, before the counts are read.
                    AppSettings.Default.Upgrade();
                    DrawCustomGrid(g, imageRect, AppSettings.Default.LvGridNumHrizon, AppSettings.Default.LvGridNumVertical);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Fixed 2px mid-gray pen; the section counts come from the caller.
        /// </summary>
        public static void DrawCrossGrid(Graphics g, Rectangle imageRect, uint hrizon, uint vertical)
        {
            using (Pen pen = new Pen(Color.FromArgb(128, 128, 128), 2))
            {
                DrawGridSeparate(pen, hrizon, vertical, g, imageRect);
            }
        }
        /// <summary>
        /// The pen color and width come from settings; the same settings also draw the optional
        /// corner-to-corner X when LvGridDispTriangle is set.
        /// </summary>
        public static void DrawCustomGrid(Graphics g, Rectangle imageRect, uint hrizon, uint vertical)
        {
            using (Pen pen = new Pen(AppSettings.Default.LvGridColor, AppSettings.Default.LvGridLineNum))
            {
                DrawGridSeparate(pen, hrizon, vertical, g, imageRect);
                if (AppSettings.Default.LvGridDispTriangle)
                    DrawGridAngle(g, imageRect);
            }
        }
        /// <summary>
        /// Two lines from corner to opposite corner, using a separate pen with the same settings as
        /// the grid.
        /// </summary>
        private static void DrawGridAngle(Graphics g, Rectangle imageRect)
        {
            using (Pen pen = new Pen(AppSettings.Default.LvGridColor, AppSettings.Default.LvGridLineNum))
            {
                drawLine(g, pen, imageRect.Left, imageRect.Top, imageRect.Left + imageRect.Width, imageRect.Bottom);
                drawLine(g, pen, imageRect.Left, imageRect.Bottom, imageRect.Left + imageRect.Width, imageRect.Top);
            }
        }
        /// <summary>
        /// The counts are numbers of sections, not lines: a count of n draws n-1 interior lines,
        /// and a count of 0 or 1 draws none in that direction.
        /// </summary>
        private static void DrawGridSeparate(Pen pen, uint horizon_line, uint vertical_line, Graphics g, Rectangle imageRect)
        {
            // In a portrait rectangle the two counts swap, so the larger count stays along the
            // longer side, as with 6 by 4 on a turned frame.
            if (imageRect.Height > imageRect.Width)
            {
                uint tmp = vertical_line;
                vertical_line = horizon_line;
                horizon_line = tmp;
            }

            // The long products keep Width * i from overflowing, and integer division truncates
            // before the float overload is chosen. For Width 500, Left 0 and 3 sections, the lines
            // fall at x = 166 and 333.
            for (uint i = 1; i < horizon_line; i++)
            {
                drawLine(g, pen, imageRect.Left + (long)imageRect.Width * i / horizon_line, (float)imageRect.Top, (long)imageRect.Left + (long)imageRect.Width * i / horizon_line, (float)imageRect.Bottom);
            }

            for (uint i = 1; i < vertical_line; i++)
            {
                drawLine(g, pen, imageRect.Left, (long)imageRect.Top + (long)imageRect.Height * i / vertical_line, (float)imageRect.Right, (long)imageRect.Top + (long)imageRect.Height * i / vertical_line);
            }
        }

        /// <summary>
        /// After any DrawDiagonal call this always holds four entries in order V1, V2, H1, H2, with
        /// null for a hidden line. Each entry is a two-point array with the top then bottom point,
        /// or the left then right point. Until DrawDiagonal runs the list is empty.
        /// </summary>
        private static List<PointF[]> diagonalPoints = new List<PointF[]>();

        /// <summary>
        /// When edge is true, each visible line also gets filled dots at both ends; all four lines
        /// share one pen and one brush built from the diagonal settings.
        /// </summary>
        public static void DrawDiagonal(Graphics g, Rectangle imageRec, bool edge)
        {


            // Shrinking the size by one makes Right and Bottom the last pixel inside the image
            // rather than one past it, so the endpoints lie on drawable pixels.
            Rectangle r = new Rectangle(imageRec.X, imageRec.Y, imageRec.Width - 1, imageRec.Height - 1);
            using (Brush brush = new SolidBrush(AppSettings.Default.LvDiagonalColor))
            using (Pen pen = new Pen(AppSettings.Default.LvDiagonalColor, AppSettings.Default.LvDiagonalLineNum))
            {
                diagonalPoints.Clear();

                // An 11-pixel dot offset by 5 centers it on the endpoint; the extra -1 on the far
                // end pulls that dot back inside the image edge.
                int  d = 11;
                int offset = 5;

                // V1T and V1B are fractions of the width at the top and bottom edges. With a width
                // of 600 (r.Width 599), T = 0.25 and B = 0.5, the line runs from x = 149.75 at the
                // top to x = 299.5 at the bottom.
                if (AppSettings.Default.LvDiagonalShowV1)
                {
                    PointF[] points = new PointF[]
					{
						new PointF(
							r.Left + r.Width * AppSettings.Default.LvDiagonalV1T,
							r.Top),
						new PointF(
							r.Left + r.Width * AppSettings.Default.LvDiagonalV1B,
							r.Bottom)
					};
                    diagonalPoints.Add(points);
                    drawLines(g, pen, points);
                    if (edge)
                    {
                        fillEllipse(g, brush, new Rectangle((int)points[0].X - offset, (int)points[0].Y - offset, d, d));
                        fillEllipse(g, brush, new Rectangle((int)points[1].X - offset, (int)points[1].Y - offset-1, d, d));
                    }
                }
                else
                {
                    // A null is stored rather than skipping the entry, so the list index stays
                    // tied to the line identity that the other diagonal methods switch on.
                    diagonalPoints.Add(null);
                }
                if (AppSettings.Default.LvDiagonalShowV2)
                {
                    PointF[] points = new PointF[]
					{
						new PointF(
							r.Left + r.Width * AppSettings.Default.LvDiagonalV2T,
							r.Top),
						new PointF(
							r.Left + r.Width * AppSettings.Default.LvDiagonalV2B,
							r.Bottom)
					};
                    diagonalPoints.Add(points);
                    drawLines(g, pen, points);
                    if (edge)
                    {
                        fillEllipse(g, brush, new Rectangle((int)points[0].X - offset, (int)points[0].Y - offset, d, d));
                        fillEllipse(g, brush, new Rectangle((int)points[1].X - offset, (int)points[1].Y - offset-1, d, d));
                    }
                }
                else
                {
                    diagonalPoints.Add(null);
                }
                // H lines use fractions of the height at the left and right edges, so they run
                // across the image instead of down it.
                if (AppSettings.Default.LvDiagonalShowH1)
                {
                    PointF[] points = new PointF[]
					{
						new PointF(
							r.Left,
							r.Top + r.Height * AppSettings.Default.LvDiagonalH1L),
						new PointF(
							r.Right,
							r.Top + r.Height * AppSettings.Default.LvDiagonalH1R)
					};
                    diagonalPoints.Add(points);
                    drawLines(g, pen, points);
                    if (edge)
                    {
                        fillEllipse(g, brush, new Rectangle((int)points[0].X - offset, (int)points[0].Y - offset, d, d));
                        fillEllipse(g, brush, new Rectangle((int)points[1].X - offset-1, (int)points[1].Y - offset, d, d));
                    }
                }
                else
                {
                    diagonalPoints.Add(null);
                }
                if (AppSettings.Default.LvDiagonalShowH2)
                {
                    PointF[] points = new PointF[]
					{
						new PointF(
							r.Left,
							r.Top + r.Height * AppSettings.Default.LvDiagonalH2L),
						new PointF(
							r.Right,
							r.Top + r.Height * AppSettings.Default.LvDiagonalH2R)
					};
                    diagonalPoints.Add(points);
                    drawLines(g, pen, points);
                    if (edge)
                    {
                        fillEllipse(g, brush, new Rectangle((int)points[0].X - offset, (int)points[0].Y - offset, d, d));
                        fillEllipse(g, brush, new Rectangle((int)points[1].X - offset - 1, (int)points[1].Y - offset, d, d));
                        // The early return comes after H2's endpoints are already stored, so the
                        // list still ends with four entries.
                        return;
                    }
                }
                else
                {
                    diagonalPoints.Add(null);
                }
                return;
            }
        }
        /// <summary>
        /// Plots one SDK point list twice, once centered in each eye rectangle; both rectangles are
        /// the lens data's magic-window rectangles moved by the image origin.
        /// </summary>
        public static void DrawMagicWindow(Graphics g, Rectangle imageRec, EDSDK.EdsVRLensData transedLensData)
        {
            Rectangle leftRect = new Rectangle(
                    transedLensData.magicWinLeftEyeRect.x + imageRec.X,
                    transedLensData.magicWinLeftEyeRect.y + imageRec.Y,
                    transedLensData.magicWinLeftEyeRect.width,
                    transedLensData.magicWinLeftEyeRect.height);

            Rectangle rightRect = new Rectangle(
                    transedLensData.magicWinRightEyeRect.x + imageRec.X,
                    transedLensData.magicWinRightEyeRect.y + imageRec.Y,
                    transedLensData.magicWinRightEyeRect.width,
                    transedLensData.magicWinRightEyeRect.height);

            //精密度を書き換える場合は、SDKに配列のデータ数を指定する値も変更すること
            int size = 255 * 8;
            // The unmanaged buffers are size bytes each, and posNum doubles are copied out of each
            // one, so posNum must be at most size / 8 for the copies to stay inside them.
            IntPtr posXPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            IntPtr posYPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            int posNum = 0;

            // The first argument selects which point set the SDK fills; the equirectangular
            // variant below passes 2.
            EDSDK.EdsGetMagicWindowPoints(1, size, posXPtr, posYPtr, out posNum);

            // The managed arrays are sized by the count the SDK reports, and both unmanaged
            // buffers are freed before any drawing starts.
            double[] bufX = new double[posNum];
            double[] bufY = new double[posNum];

            System.Runtime.InteropServices.Marshal.Copy(posXPtr, bufX, 0, posNum);
            System.Runtime.InteropServices.Marshal.Copy(posYPtr, bufY, 0, posNum);

            System.Runtime.InteropServices.Marshal.FreeHGlobal(posXPtr);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(posYPtr);


            List<dPoint> posAry = new List<dPoint>();

            //最大値を調べる
            double maxX = 0.0;
            // maxX and maxY start at 0, so they end as the largest positive coordinate, or 0 if no
            // coordinate is positive.
            double maxY = 0.0;
            for (int i = 0; i < posNum; i++)
            {
                posAry.Add(new dPoint(bufX[i], bufY[i]));
                if (maxX < bufX[i]) maxX = bufX[i];
                if (maxY < bufY[i]) maxY = bufY[i];
            }
            bufX = null;
            bufY = null;
            // Dividing by twice the maximum maps a point at maxX to half the rectangle width right
            // of center. For Width 400, X 100 and maxX 2, a point with x = 1 plots at 1/4*400 +
            // 300 = 400.
            double rangeX = maxX * 2;
            double rangeY = maxY * 2;

            int len = posAry.Count;
            Pen pen = new Pen(Color.White, 2);
            double posX;
            double posY;

            // Offsets are added to the rectangle center, so SDK coordinates are taken as relative
            // to the center; consecutive points are joined and the last point is not joined back
            // to the first.
            posX = leftRect.X + (((double)leftRect.Width) / 2);
            posY = leftRect.Y + (((double)leftRect.Height) / 2);
            for (int i = 1; i < len; i++)
            {
                float x1 = (float)((posAry[i - 1].x / rangeX) * leftRect.Width + posX);
                float y1 = (float)((posAry[i - 1].y / rangeY) * leftRect.Height + posY);
                float x2 = (float)((posAry[i].x / rangeX) * leftRect.Width + posX);
                float y2 = (float)((posAry[i].y / rangeY) * leftRect.Height + posY);

                g.DrawLine(pen, x1, y1, x2, y2);
            }

            posX = rightRect.X + (((double)rightRect.Width) / 2);
            posY = rightRect.Y + (((double)rightRect.Height) / 2);
            for (int i = 1; i < len; i++)
            {
                float x1 = (float)((posAry[i - 1].x / rangeX) * rightRect.Width + posX);
                float y1 = (float)((posAry[i - 1].y / rangeY) * rightRect.Height + posY);
                float x2 = (float)((posAry[i].x / rangeX) * rightRect.Width + posX);
                float y2 = (float)((posAry[i].y / rangeY) * rightRect.Height + posY);

                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Draws the mode-2 SDK point list as a polyline in the left half of the image, then the
        /// same shape moved right by half the image width.
        /// </summary>
        public static void DrawMagicWindowForEQ(Graphics g, Rectangle imageRec, EDSDK.EdsVRLensData transedLensData)
        {
            //精密度を書き換える場合は、SDKに配列のデータ数を指定する値も変更すること
            int size = 255 * 8;
            IntPtr posXPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            IntPtr posYPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            int posNum = 0;

            // Here the points are used as they come, with no max scan: coordinates are scaled by a
            // fixed quarter of the image width.
            EDSDK.EdsGetMagicWindowPoints(2, size, posXPtr, posYPtr, out posNum);

            double[] bufX = new double[posNum];
            double[] bufY = new double[posNum];

            System.Runtime.InteropServices.Marshal.Copy(posXPtr, bufX, 0, posNum);
            System.Runtime.InteropServices.Marshal.Copy(posYPtr, bufY, 0, posNum);

            System.Runtime.InteropServices.Marshal.FreeHGlobal(posXPtr);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(posYPtr);


            List<dPoint> posAry = new List<dPoint>();

            for (int i = 0; i < posNum; i++)
            {
                posAry.Add(new dPoint(bufX[i], bufY[i]));
            }
            bufX = null;
            bufY = null;

            int len = posAry.Count;
            Pen pen = new Pen(Color.White, 2);

            List<dPoint> posAry2 = new List<dPoint>();
            for (int i = 0; i < len; i++)
            {
                // Center of the left half is (X + W/4, Y + H/2), and both axes scale by W/4, so a
                // point at x = 1 reaches the middle of the image. For X = Y = 0, W = 800, H = 400,
                // the point (1, 0) maps to (400, 200).
                double posX = imageRec.X + imageRec.Width / 4.0 + ((double)imageRec.Width / 4) * posAry[i].x;
                double posY = imageRec.Y + imageRec.Height / 2.0 + ((double)imageRec.Width / 4) * posAry[i].y;
                posAry2.Add(new dPoint(posX, posY));
            }

            for (int i = 1; i < posAry2.Count; i++)
            {
                float x1 = (float)posAry2[i - 1].x;
                float y1 = (float)posAry2[i - 1].y;
                float x2 = (float)posAry2[i].x;
                float y2 = (float)posAry2[i].y;

                g.DrawLine(pen, x1, y1, x2, y2);
            }

            List<dPoint> posAry3 = new List<dPoint>();
            for (int i = 0; i < len; i++)
            {
                // The right copy adds W/2 to each x and keeps each y, so (400, 200) becomes (800,
                // 200).
                double posX = posAry2[i].x + imageRec.Width / 2.0;
                double posY = posAry2[i].y;
                posAry3.Add(new dPoint(posX, posY));
            }

            for (int i = 1; i < posAry3.Count; i++)
            {
                float x1 = (float)posAry3[i - 1].x;
                float y1 = (float)posAry3[i - 1].y;
                float x2 = (float)posAry3[i].x;
                float y2 = (float)posAry3[i].y;

                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }
        /// <summary>
        /// Red segments start and end at each fisheye center; blue segments run from each center to
        /// the right by half the image circle diameter, all moved by the image origin.
        /// </summary>
        public static void DrawLensParamForDEBUG(Graphics g, Rectangle imageRec, EDSDK.EdsVRLensData transedLensData)
        {
            Pen pen;
            pen = new Pen(Color.Red, 2);
            g.DrawLine(pen,
                imageRec.X + transedLensData.fisheyeLeftCenter.x, imageRec.Y + transedLensData.fisheyeLeftCenter.y,
                imageRec.X + transedLensData.fisheyeLeftCenter.x, imageRec.Y + transedLensData.fisheyeLeftCenter.y);

            g.DrawLine(pen, 
                imageRec.X + transedLensData.fisheyeRightCenter.x, imageRec.Y + transedLensData.fisheyeRightCenter.y,
                imageRec.X + transedLensData.fisheyeRightCenter.x, imageRec.Y + transedLensData.fisheyeRightCenter.y);

            pen = new Pen(Color.Blue, 2);

            g.DrawLine(pen, imageRec.X + transedLensData.fisheyeLeftCenter.x,
                imageRec.Y + transedLensData.fisheyeLeftCenter.y, 
                imageRec.X + transedLensData.fisheyeLeftCenter.x + transedLensData.imageCircleDiameter / 2, 
                imageRec.Y + transedLensData.fisheyeLeftCenter.y);

            g.DrawLine(pen, imageRec.X + transedLensData.fisheyeRightCenter.x,
                imageRec.Y + transedLensData.fisheyeRightCenter.y, 
                imageRec.X + transedLensData.fisheyeRightCenter.x + transedLensData.imageCircleDiameter / 2, 
                imageRec.Y + transedLensData.fisheyeRightCenter.y);
        }

        /// <summary>
        /// Outlines both eye rectangles in 2px white, placed by the same origin shift as
        /// DrawMagicWindow.
        /// </summary>
        public static void DrawTrimRect(Graphics g, Rectangle imageRec, bool isEqTrans, EDSDK.EdsVRLensData transedLensData)
        {
            Rectangle leftRect = new Rectangle(
                    transedLensData.magicWinLeftEyeRect.x + imageRec.X,
                    transedLensData.magicWinLeftEyeRect.y + imageRec.Y,
                    transedLensData.magicWinLeftEyeRect.width,
                    transedLensData.magicWinLeftEyeRect.height);

            Rectangle rightRect = new Rectangle(
                    transedLensData.magicWinRightEyeRect.x + imageRec.X,
                    transedLensData.magicWinRightEyeRect.y + imageRec.Y,
                    transedLensData.magicWinRightEyeRect.width,
                    transedLensData.magicWinRightEyeRect.height);

            {
                Pen pen = new Pen(Color.White, 2);
                g.DrawRectangle(pen, leftRect);
                g.DrawRectangle(pen, rightRect);
            }
        }

        /// <summary>
        /// Returns the index of the first stored guide line within 5 pixels of pt, or -1 when none
        /// is, including when DrawDiagonal has not yet run. Hidden lines are skipped.
        /// </summary>
        public static int IsDiagonalLine(Point pt)
        {
            for (int i = 0; i < diagonalPoints.Count; i++)
            {
                if (diagonalPoints[i] != null)
                {
                    // rot1 is dy/dx and rot2 is dx/dy. For an exactly vertical line, float
                    // division gives an infinite rot1, so the comparison falls to the x-from-y
                    // branch.
                    float rot1 = (diagonalPoints[i][1].Y - diagonalPoints[i][0].Y) / (diagonalPoints[i][1].X - diagonalPoints[i][0].X);
                    float rot2 = (diagonalPoints[i][1].X - diagonalPoints[i][0].X) / (diagonalPoints[i][1].Y - diagonalPoints[i][0].Y);
                    // The smaller slope is used so the tolerance is measured across the line. For
                    // a line from (100,0) to (120,400), rot2 = 0.05, and pt (110,200) gives posx =
                    // 100 + 200*0.05 = 110, a hit.
                    if (Math.Abs(rot1) < Math.Abs(rot2))
                    {
                        float dx = pt.X - diagonalPoints[i][0].X;
                        float posy = diagonalPoints[i][0].Y + dx * rot1;
                        // The bounds are strict, so the band is under 10 pixels wide: a distance
                        // of exactly 5 misses.
                        if (pt.Y - 5 < posy && pt.Y + 5 > posy)
                        {
                            return i;
                        }
                    }
                    else
                    {
                        float dy = pt.Y - diagonalPoints[i][0].Y;
                        float posx = diagonalPoints[i][0].X + dy * rot2;

                        if (pt.X - 5 < posx && pt.X + 5 > posx)
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Gives the point on stored line index that lines up with pt: for the V lines (0, 1) it
        /// keeps pt.X and computes y, and for the H lines (2, 3) it keeps pt.Y and computes x. It
        /// returns Point.Empty for a hidden line or an index outside 0..3.
        /// </summary>
        public static Point GetDiagonalPoint(int index, Point pt)
        {
            if (diagonalPoints[index] == null)
                return Point.Empty;

            if(index >=0 && index < diagonalPoints.Count)
            {
                switch(index)
                {
                    case 0:
                    case 1:
						{
							float x, y;
							// An exactly vertical V line has no y-from-x slope, so the line's own
							// x is used with pt.Y instead.
							if (diagonalPoints[index][0].X - diagonalPoints[index][1].X == 0)
							{
								x = diagonalPoints[index][0].X;
								y = pt.Y;
							}
							else
							{
								float rot = (diagonalPoints[index][0].Y - diagonalPoints[index][1].Y) / (diagonalPoints[index][0].X - diagonalPoints[index][1].X);
								float dx = pt.X - diagonalPoints[index][0].X;
								y = diagonalPoints[index][0].Y + dx * rot;
								x = pt.X;
							}
							return new Point((int)x, (int)y);
						}
                    case 2:
                    case 3:
                        {
                            float x, y;
                            // An exactly horizontal H line has no x-from-y slope, so pt.X is kept
                            // with the line's own y.
                            if (diagonalPoints[index][1].Y - diagonalPoints[index][0].Y == 0)
                            {
                                x = pt.X;
                                y = diagonalPoints[index][0].Y;
                            }
                            else
                            {
                                float rot = (diagonalPoints[index][1].X - diagonalPoints[index][0].X) / (diagonalPoints[index][1].Y - diagonalPoints[index][0].Y);
                                float dy = pt.Y - diagonalPoints[index][0].Y;
                                x = diagonalPoints[index][0].X + dy * rot;
                                y = pt.Y;
                            }
                            return new Point((int)x, (int)y);
                        }
                }
            }

            return Point.Empty;
        }
		/// <summary>
		/// Returns the endpoints of stored line index clipped to the image. An endpoint past the
		/// left or right edge for a V line, or past the top or bottom edge for an H line, is
		/// clamped and then moved back onto the line through GetDiagonalPoint.
		/// </summary>
		public static void GetDiagonalEdge(int index, Rectangle imageRec, out Point start, out Point end)
		{
			// The same one-pixel shrink as DrawDiagonal, so the clip bounds match the pixels the
			// endpoints were computed against.
			Rectangle r = new Rectangle(imageRec.X, imageRec.Y, imageRec.Width - 1, imageRec.Height - 1);
			start = Point.Empty;
			end = Point.Empty;
			if (diagonalPoints[index] != null)
			{
				switch(index)
				{
					case 0:
					case 1:
						{
							Point pt = new Point((int)diagonalPoints[index][0].X,(int)diagonalPoints[index][0].Y);
							// Example: a V line from (-20,0) to (100,399) in r = (0,0,599,399)
							// gets its start clamped to x = 0. The slope is 399/120 = 3.325 and dx
							// = 20, so start becomes (0, 66).
							if (pt.X < r.X || pt.X > r.X + r.Width)
							{
								if (pt.X < r.X)
									pt.X = r.X;
								if (pt.X > r.X + r.Width)
									pt.X = r.X + r.Width;
								pt = GetDiagonalPoint(index, pt);
							}
							start = pt;

							pt = new Point((int)diagonalPoints[index][1].X,(int)diagonalPoints[index][1].Y);
							if (pt.X < r.X || pt.X > r.X + r.Width)
							{
								if (pt.X < r.X)
									pt.X = r.X;
								if (pt.X > r.X + r.Width)
									pt.X = r.X + r.Width;
								pt = GetDiagonalPoint(index, pt);
							}
							end = pt;
							break;
						}
					case 2:
					case 3:
						{
							Point pt = new Point((int)diagonalPoints[index][0].X,(int)diagonalPoints[index][0].Y);
							if (pt.Y < r.Y || pt.Y > r.Y + r.Height)
							{
								if (pt.Y < r.Y)
									pt.Y = r.Y;
								if (pt.Y > r.Y + r.Height)
									pt.Y = r.Y + r.Height;
								pt = GetDiagonalPoint(index, pt);
							}
							start = pt;

							pt = new Point((int)diagonalPoints[index][1].X,(int)diagonalPoints[index][1].Y);
							if (pt.Y < r.Y || pt.Y > r.Y + r.Height)
							{
								if (pt.Y < r.Y)
									pt.Y = r.Y;
								if (pt.Y > r.Y + r.Height)
									pt.Y = r.Y + r.Height;
								pt = GetDiagonalPoint(index, new Point(pt.X, pt.Y));
							}
							end = pt;
							break;
						}
				}
			}
		}
        /// <summary>
        /// Returns degrees, with double.MaxValue when the index is past the list or the line is
        /// hidden.
        /// </summary>
        public static double GeDiagonalLinetAngle(int index)
        {
            if (index >= diagonalPoints.Count)
                return double.MaxValue;
            if (diagonalPoints[index] == null)
                return double.MaxValue;
            double angle = 0;
            switch(index)
            {
                case 0:
                case 1:
					{
						// V lines measure from vertical: top (150,0) and bottom (100,400) give
						// atan2(50, 400), about 7.1 degrees, and a vertical line gives 0.
						angle = Math.Atan2(
							(diagonalPoints[index][0].X - diagonalPoints[index][1].X),
							(diagonalPoints[index][1].Y - diagonalPoints[index][0].Y));
						break;
					}
                case 2:
                case 3:
					{
						// H lines measure from horizontal: dy over dx, positive when the right end
						// is lower on screen.
						angle = Math.Atan2(
							(diagonalPoints[index][1].Y - diagonalPoints[index][0].Y),
							(diagonalPoints[index][1].X - diagonalPoints[index][0].X));
						break;
					}
            }
            return angle * 180 / Math.PI;
        }

        /// <summary>
        /// Draws two guide lines marking where an x:y frame fits inside the image; the ratio 3:2
        /// draws nothing.
        /// </summary>
        public static void DrawAspectLine(Graphics g, Rectangle imageRect, bool vertical, float x, float y)
        {
            if (x == 3 && y == 2)
                return;

			// The caller's orientation flag flips when x > y, so it also encodes which ratio term
			// is larger.
			if (x > y)
				vertical = !vertical;
            if (vertical)
            {
                float height;
                // In the vertical case the band height is (W*y + x/2)/x. For a 600x400 image at
                // 16:9, height = (5400 + 8)/16 = 338, so the lines sit 29 pixels below the top and
                // 369 pixels below it.
                height = (imageRect.Width * y + x / 2) / x;
                PointF p1 = new PointF(imageRect.Left, imageRect.Top + ((imageRect.Height - height) / 2) - 2);
                PointF p2 = new PointF(imageRect.Right, p1.Y);
                PointF p3 = new PointF(imageRect.Left, p1.Y + height + 2);
                PointF p4 = new PointF(imageRect.Right, p3.Y);
                // A 5px gray line under a 3px dark line on the same points leaves a 1px gray edge
                // on each side, so the line stays visible on any background.
                using (Pen gray = new Pen(Color.Gray, 5))
                {
                    drawLine(g, gray, p1, p2);
                    drawLine(g, gray, p3, p4);
                }
                using (Pen black = new Pen(Color.FromArgb(0, 68, 85), 3))
                {
                    drawLine(g, black, p1, p2);
                    drawLine(g, black, p3, p4);
                }
            }
            else
            {
                float width;
                width = (imageRect.Height * y + x / 2) / x;
                PointF p1 = new PointF(imageRect.Left + ((imageRect.Width - width) / 2) - 2, imageRect.Top);
                PointF p2 = new PointF(p1.X, imageRect.Bottom);
                PointF p3 = new PointF(p1.X + width + 2, imageRect.Top);
                PointF p4 = new PointF(p3.X, imageRect.Bottom);
                using (Pen gray = new Pen(Color.Gray, 5))
                {
                    drawLine(g, gray, p1, p2);
                    drawLine(g, gray, p3, p4);
                }
                using (Pen black = new Pen(Color.FromArgb(0, 68, 85), 3))
                {
                    drawLine(g, black, p1, p2);
                    drawLine(g, black, p3, p4);
                }
            }
        }
        /// <summary>
        /// Same geometry as DrawAspectLine, but the bands outside the ratio are filled black and
        /// edged by a thin gray line; it draws straight on g, bypassing the handlers.
        /// </summary>
        public static void DrawAspectRect(Graphics g, Rectangle imageRect, bool vertical, float x, float y)
        {
            if (x == 3 && y == 2)
                return;

			if (x > y)
				vertical = !vertical;
            if (vertical)
            {
                float height;
                height = (imageRect.Width * y + x / 2) / x;
                PointF p1 = new PointF(imageRect.Left, imageRect.Top + ((imageRect.Height - height) / 2) - 2);
                PointF p2 = new PointF(imageRect.Right, p1.Y);
                PointF p3 = new PointF(imageRect.Left, p1.Y + height + 2);
                PointF p4 = new PointF(imageRect.Right, p3.Y);
                // r1 covers from the image top down to the upper line, and r2 starts 2 pixels
                // below the lower line and runs to the bottom. In the 600x400 16:9 example, r1 is
                // 29 high and r2 starts at 371.
                Rectangle r1 = new Rectangle(imageRect.Left, imageRect.Top, (int)(p2.X - p1.X), (int)(p1.Y - imageRect.Top));
                Rectangle r2 = new Rectangle((int)p3.X, (int)(p3.Y + 2), (int)(p4.X - p3.X), (int)(imageRect.Bottom - p3.Y));
                using (Brush black = new SolidBrush(Color.Black))
                {
                    g.FillRectangle(black, r1);
                    g.FillRectangle(black, r2);
                }
                using (Pen gray = new Pen(Color.Gray, 2))
                {
                    g.DrawLine(gray, p1, p2);
                    g.DrawLine(gray, p3, p4);
                }
            }
            else
            {
                float width;
                width = (imageRect.Height * y + x / 2) / x;
                PointF p1 = new PointF(imageRect.Left + ((imageRect.Width - width) / 2) - 2, imageRect.Top);
                PointF p2 = new PointF(p1.X, imageRect.Bottom);
                PointF p3 = new PointF(p1.X + width + 2, imageRect.Top);
                PointF p4 = new PointF(p3.X, imageRect.Bottom);
                // The side bands reach 2 pixels past each line toward the center, so the fills
                // overlap the gray lines.
                Rectangle r1 = new Rectangle(imageRect.Left, imageRect.Top, (int)(p1.X - imageRect.Left + 2), imageRect.Bottom - imageRect.Top);
                Rectangle r2 = new Rectangle((int)p3.X + 2, (int)p3.Y, (int)(imageRect.Right - p3.X + 2), imageRect.Bottom - imageRect.Top);
                using (Brush black = new SolidBrush(Color.Black))
                {
                    g.FillRectangle(black, r1);
                    g.FillRectangle(black, r2);
                }
                using (Pen gray = new Pen(Color.Gray, 2))
                {
                    g.DrawLine(gray, p1, p2);
                    g.DrawLine(gray, p3, p4);
                }
            }
        }

        /// <summary>
        /// Draws the frame first and then fills its interior inset by 2 pixels on the top and left
        /// with the spot color.
        /// </summary>
        public static void DrawSpotFocusRect(Graphics g, Rectangle focusRect, uint type, Color color, Color spot_color)
        {
            DrawFocusRect(g, focusRect, type, color);
            // The width and height shrink by 3, leaving the 2px outline visible on all four sides.
            Rectangle r = new Rectangle(focusRect.X + 2, focusRect.Y + 2, focusRect.Width - 3, focusRect.Height - 3);
            using (Brush brush = new SolidBrush(spot_color))
            {
                g.FillRectangle(brush, r);
            }
        }
        /// <summary>
        /// Draws only the four corners as L-shaped brackets, each arm a third of the side: a 90x60
        /// rectangle gives 30-pixel horizontal and 20-pixel vertical arms.
        /// </summary>
        public static void DrawFaceFocusRect(Graphics g, Rectangle focusRect, Color color, uint width)
        {
            using (Pen pen = new Pen(color, width))
            {
                List<Point> linepoint = new List<Point>();

                // Each bracket is one three-point polyline from the arm end to the corner and out
                // along the other side; the bottom-right one runs in the opposite order.
                linepoint.Add(new Point(focusRect.X + focusRect.Width / 3, focusRect.Y));
                linepoint.Add(new Point(focusRect.X, focusRect.Y));
                linepoint.Add(new Point(focusRect.X, focusRect.Y + focusRect.Height / 3));
                drawLines(g, pen, linepoint.ToArray());

                linepoint = new List<Point>();
                linepoint.Add(new Point(focusRect.X + focusRect.Width / 3 * 2, focusRect.Y));
                linepoint.Add(new Point(focusRect.Right, focusRect.Y));
                linepoint.Add(new Point(focusRect.Right, focusRect.Y + focusRect.Height / 3));
                drawLines(g, pen, linepoint.ToArray());

                linepoint = new List<Point>();
                linepoint.Add(new Point(focusRect.X, focusRect.Y + focusRect.Height / 3 * 2));
                linepoint.Add(new Point(focusRect.X, focusRect.Bottom));
                linepoint.Add(new Point(focusRect.X + focusRect.Width / 3, focusRect.Bottom));
                drawLines(g, pen, linepoint.ToArray());

                linepoint = new List<Point>();
                linepoint.Add(new Point(focusRect.X + focusRect.Width / 3 * 2, focusRect.Bottom));
                linepoint.Add(new Point(focusRect.Right, focusRect.Bottom));
                linepoint.Add(new Point(focusRect.Right, focusRect.Y + focusRect.Height / 3 * 2));
                drawLines(g, pen, linepoint.ToArray());
            }
        }
		/// <summary>
		/// Layers three bracket sets: a 5px background copy shifted one pixel, a 5px colored set,
		/// and a 1px background set on top through the middle of the colored arms.
		/// </summary>
		public static void DrawTrackingFocusRect(Graphics g, Rectangle focusRect, Color color, Color bkColor)
		{
			Rectangle r1 = focusRect;
			Rectangle r2 = focusRect;
			r2.Offset(1, 1);
			DrawFaceFocusRect(g, r2, bkColor, 5);
			DrawFaceFocusRect(g, focusRect, color, 5);
			DrawFaceFocusRect(g, r1, bkColor, 1);
		}
        /// <summary>
        /// The type value's upper nibble picks the style: 0x20 draws brackets, 0x30 the tracking
        /// brackets, and any other value a full rectangle.
        /// </summary>
        public static void DrawFocusRect(Graphics g, Rectangle focusRect,uint type, Color color)
        {
            // A black frame gets a dark gray shadow instead of a black one, so the shadow still
            // stands apart from the frame.
            Color BkColor = color == Color.Black ? Color.FromArgb(40, 40, 40) : Color.Black;

            Rectangle r = focusRect;
            r.Offset(1, 1);
            // Only bits 4 to 7 of type are compared; the low nibble does not change the drawing.
            uint flags = type & 0xf0;
            switch(flags)
            {
				case 0x20:
					DrawFaceFocusRect(g, r, BkColor, 1);
					DrawFaceFocusRect(g, focusRect, color, 2);
					break;
				case 0x30:
					DrawTrackingFocusRect(g, focusRect, color, BkColor);
					break;
				default:
					using (Pen pen = new Pen(BkColor, 1))
					{
						drawRectangle(g, pen, r);

					}
					using (Pen pen = new Pen(color, (color == Color.Black ? 1 : 2)))
					{
						drawRectangle(g, pen, focusRect);

					}
					break;
			}
        }

        /// <summary>
        /// Same styles as DrawFocusRect, but alpha only affects the plain rectangle style; the
        /// bracket styles draw opaque.
        /// </summary>
        public static void DrawFocusRectT(Graphics g, Rectangle focusRect, uint type, Color color, float alpha)
        {
            Color BkColor = color == Color.Black ? Color.FromArgb(40, 40, 40) : Color.Black;

            Rectangle r = focusRect;
            // Maps alpha in 0..1 to 0..255 on a curve: alpha 0.75 gives 255*(1 - 0.5) = 127.5,
            // cast to 127, and alpha 1 gives 255.
            double cl = 255 * (1 - (Math.Sqrt(1 - alpha)));

            r.Offset(1, 1);
            uint flags = type & 0xf0;
            switch(flags)
            {
				case 0x20:
					DrawFaceFocusRect(g, r, BkColor, 1);
					DrawFaceFocusRect(g, focusRect, color, 2);
					break;
				case 0x30:
					DrawTrackingFocusRect(g, focusRect, color, BkColor);
					break;
				default:
					using (Pen pen = new Pen(Color.FromArgb((int)cl,BkColor), 1))
					{
						drawRectangle(g, pen, r);

					}
					using (Pen pen = new Pen(Color.FromArgb((int)cl,color), (color == Color.Black ? 1 : 2)))
					{
						drawRectangle(g, pen, focusRect);

					}
					break;
			}
        }
        /// <summary>
        /// Draws one segment of a focus frame with a one-pixel shadow; opacity here is linear, 255
        /// * alpha.
        /// </summary>
        public static void DrawFocusRectLine(Graphics g, Point p1, Point p2, Color color, float alpha)
        {
            Color BkColor = color == Color.Black ? Color.FromArgb(40, 40, 40) : Color.Black;
            double cl = 255 * alpha;

            Point pt1 = p1;
            Point pt2 = p2;
            // The shadow is moved across the line: right by one for a vertical segment, down by
            // one for a horizontal one, and not at all for a slanted one.
            if (p2.X - p1.X == 0)
            {
                pt1.Offset(1, 0);
                pt2.Offset(1, 0);
            }
            else if (p2.Y - p1.Y == 0)
            {
                pt1.Offset(0, 1);
                pt2.Offset(0, 1);
            }

            using (Pen pen = new Pen(Color.FromArgb((int)cl, BkColor), 1))
            {
                drawLine(g, pen, pt1, pt2);

            }
            using (Pen pen = new Pen(Color.FromArgb((int)cl, color), (color == Color.Black ? 1 : 2)))
            {
                drawLine(g, pen, p1, p2);

            }
        }
        /// <summary>
        /// Marks the frame center with a 4x4 square, with its shadow drawn first one pixel down and
        /// right.
        /// </summary>
        public static void DrawFocusRectCenterPoint(Graphics g, Rectangle focusRect, Color color, float alpha)
        {
            Color BkColor = color == Color.Black ? Color.FromArgb(40, 40, 40) : Color.Black;
            double cl = 255 * alpha;

            // The square starts 2 pixels up and left of the center, computed with integer halves,
            // so odd sizes round the center down.
            Rectangle r = new Rectangle(focusRect.X + focusRect.Width / 2 - 2, focusRect.Y + focusRect.Height / 2 - 2, 4, 4);
            Rectangle r2 = r;
            r2.Offset(1, 1);
            using (Brush brush = new SolidBrush(Color.FromArgb((int)cl, BkColor)))
            {
                fillRectangle(g, brush, r2);
            }
            using(Brush brush = new SolidBrush(Color.FromArgb((int)cl, color)))
            {
                fillRectangle(g, brush, r);
            }
        }
        /// <summary>
        /// Covers the parts of the image outside the movie area with two solid bands; movieSize
        /// values other than 0, 1 and 2 draw nothing.
        /// </summary>
        public static void DrawMovieFrame(Graphics g, Rectangle imageRect, uint movieSize,Color color)
        {
            bool vertical = imageRect.Height > imageRect.Width;
            Rectangle r1;
            Rectangle r2;
            double area;
            int delta;
            switch(movieSize)
            {
				case 0:
				case 1:
					// Fraction of each side per band when a 16:9 area is cut from a 3:2 frame: (1
					// - 1.5/1.778)/2 = 0.078125. For a 600x400 landscape image, delta = 31, giving
					// top and bottom bands 31 pixels high.
					area = (1 - (3.0 / 2.0) / (16.0 / 9.0)) / 2;
					if (vertical)
					{
						delta = (int)(imageRect.Width * area);
						r1 = new Rectangle(imageRect.X, imageRect.Y, delta, imageRect.Height);
						r2 = new Rectangle(imageRect.Right - delta, imageRect.Y, delta, imageRect.Height);
					}
					else
					{
						delta = (int)(imageRect.Height * area);
						r1 = new Rectangle(imageRect.X, imageRect.Y, imageRect.Width, delta);
						r2 = new Rectangle(imageRect.X, imageRect.Bottom - delta, imageRect.Width, delta);
					}
					break;
				case 2:
					// For size 2 a 4:3 area inside 3:2 gives (1 - 0.889)/2, about 0.0556. On a
					// 600-wide landscape image this is 33, cut as side bands rather than top and
					// bottom bands.
					area = (1 - (4.0 / 3.0) / (3.0 / 2.0)) / 2;
					if (vertical)
					{
						delta = (int)(imageRect.Height * area);
						r1 = new Rectangle(imageRect.X, imageRect.Y, imageRect.Width, delta);
						r2 = new Rectangle(imageRect.X, imageRect.Bottom - delta, imageRect.Width, delta);
					}
					else
					{
						delta = (int)(imageRect.Width * area);
						r1 = new Rectangle(imageRect.X, imageRect.Y, delta, imageRect.Height);
						r2 = new Rectangle(imageRect.Right - delta, imageRect.Y, delta, imageRect.Height);
					}
					break;
				default:
					return;
			}
            using(Brush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, r1);
                g.FillRectangle(brush, r2);
            }
        }
        /// <summary>
        /// Masks everything outside visibleRect, given in image pixels, and rings the visible part
        /// with a 2px gray border; it draws straight on g.
        /// </summary>
        public static void DrawMovieFrame(Graphics g, Rectangle imageRect, Size imageSize, Rectangle visibleRect, Color color)
        {
            bool vertical = imageRect.Height > imageRect.Width;
            Rectangle rImage = new Rectangle(imageRect.X, imageRect.Y, imageRect.Width, imageRect.Height);
            Rectangle r;
            double ratio;
            Brush blackBrush = new SolidBrush(color);
            Brush grayBrush = new SolidBrush(Color.Gray);
            if (vertical)
            {
                // In portrait the visible rectangle's axes swap, and the scale uses screen height
                // over image width. In landscape the scale is screen width over image width: a
                // 6000-wide image shown 600 wide gives 0.1, so (300,200,5400,3600) becomes
                // (30,20,540,360).
                ratio = ((double)imageRect.Height / (double)imageSize.Width);
                r = new Rectangle(rImage.X + (int)(visibleRect.Y * ratio), rImage.Y + (int)(visibleRect.X * ratio), (int)(visibleRect.Height * ratio), (int)(visibleRect.Width * ratio));
            }
            else
            {
                ratio = ((double)imageRect.Width / (double)imageSize.Width);
                r = new Rectangle(rImage.X + (int)(visibleRect.X * ratio), rImage.Y + (int)(visibleRect.Y * ratio), (int)(visibleRect.Width * ratio), (int)(visibleRect.Height * ratio));
            }
            // XOR with the visible rectangle leaves the image area minus r for the dark fill, and
            // a 2px ring around r for the gray fill.
            Rectangle r2 = new Rectangle(r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
            Region region = new Region(rImage);
            Region r2R = new Region(r2);
            region.Xor(r);
            r2R.Xor(r);
            g.FillRegion(blackBrush, region);
            g.FillRegion(grayBrush, r2R);
            blackBrush.Dispose();
            grayBrush.Dispose();
        }
        /// <summary>
        /// Draws the edges of the same movie bands as DrawMovieFrame, as 2px lines instead of
        /// fills.
        /// </summary>
        public static void DrawMovieFrameLine(Graphics g, Rectangle imageRect, uint movieSize, Color color)
        {
            bool vertical = imageRect.Height > imageRect.Width;
            int width = 2;
            Pen pen = new Pen(color, width);
            double area;
            int delta;
            switch(movieSize)
            {
				case 0:
				case 1:
					area = (1 - (3.0 / 2.0) / (16.0 / 9.0)) / 2;
					if (vertical)
					{
						// Pulling delta in by width - 1 places the 2px line just inside the band
						// edge: the 31-pixel band in the 600x400 example puts the lines at 30
						// pixels from each edge.
						delta = (int)(imageRect.Width * area) - (width - 1);
						g.DrawLine(pen, new Point(imageRect.X + delta, imageRect.Y), new Point(imageRect.X + delta, imageRect.Y + imageRect.Height));
						g.DrawLine(pen, new Point(imageRect.Right - delta, imageRect.Y), new Point(imageRect.Right - delta, imageRect.Y + imageRect.Height));
					}
					else
					{
						delta = (int)(imageRect.Height * area) - (width - 1);
						g.DrawLine(pen, new Point(imageRect.X, imageRect.Y + delta), new Point(imageRect.Right, imageRect.Y + delta));
						g.DrawLine(pen, new Point(imageRect.X, imageRect.Bottom - delta), new Point(imageRect.Right, imageRect.Bottom - delta));
					}
					break;
				case 2:
					area = (1 - (4.0 / 3.0) / (3.0 / 2.0)) / 2;
					if (vertical)
					{
						delta = (int)(imageRect.Height * area) - (width - 1);
						g.DrawLine(pen, new Point(imageRect.X, imageRect.Y + delta), new Point(imageRect.Right, imageRect.Y + delta));
						g.DrawLine(pen, new Point(imageRect.X, imageRect.Bottom - delta), new Point(imageRect.Right, imageRect.Bottom - delta));
					}
					else
					{
						delta = (int)(imageRect.Width * area) - (width - 1);
						g.DrawLine(pen, new Point(imageRect.X + delta, imageRect.Y), new Point(imageRect.X + delta, imageRect.Y + imageRect.Height));
						g.DrawLine(pen, new Point(imageRect.Right - delta, imageRect.Y), new Point(imageRect.Right - delta, imageRect.Y + imageRect.Height));
					}
					break;
				default:
					return;
			}
        }

    }
}
