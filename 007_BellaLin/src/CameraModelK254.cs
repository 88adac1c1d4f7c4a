/*
 * Overrides a few CameraModelK176 constants for another model: live-view zoom steps, focus centre
 * point, JPEG and RAW sizes and the self-timer icon index. Everything else is inherited unchanged.
 */
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    class CameraModelK254 : CameraModelK176
    {
        //■■■プロパティ（カメラ依存）■■■
        public override int EvfZoomStepX { get { return 200; } }
        public override int EvfZoomStepY { get { return 200; } }
        public override System.Drawing.Point FocusCenterPoint { get { return new System.Drawing.Point(1560, 1040); } }

        public override System.Drawing.Size LargeJpegSize { get { return new System.Drawing.Size(3888, 2592); } }
        public override System.Drawing.Size MiddleJpegSize { get { return new System.Drawing.Size(2816, 1880); } }
        /// <summary>
        /// Middle1, Middle2 and small RAW report 0x0 instead of the inherited sizes.
        /// </summary>
        public override System.Drawing.Size Middle1JpegSize { get { return new System.Drawing.Size(0, 0); } }
        public override System.Drawing.Size Middle2JpegSize { get { return new System.Drawing.Size(0, 0); } }
        public override System.Drawing.Size SmallJpegSize { get { return new System.Drawing.Size(1936, 1288); } }
        public override System.Drawing.Size RawSize { get { return new System.Drawing.Size(3888, 2592); } }
        public override System.Drawing.Size SmallRawSize { get { return new System.Drawing.Size(0, 0); } }
        public override int selfTimerIconIndex { get { return 1; } }
    }
}
