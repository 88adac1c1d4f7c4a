using System;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    class CameraModelK252 : CameraModelK176
    {
        //■■■プロパティ（カメラ依存）■■■
        //連続撮影タイプ
        public override bool IsSupportMovie { get { return true; } }
        public override int TypeOfRelease { get { return 1; } }

        public override int TypeOfWFT { get { return 0; } }
        public override bool IsSupportDirectTransder { get { return true; } }
        /// <summary>機能機能　著作権情報入力タイプ</summary>
        public override int TypeOfCopyright { get { return 1; } }
        public override bool IsSupportMeteringTvAv { get { return true; } }
        public override bool IsSupportLensAdjust { get { return true; } }
        public override bool IsSupportAEB { get { return true; } }
        public override bool IsDPlus { get { return true; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        /// <summary>
        /// Upper bound paired with IsSupportAEB above; it is a fixed value, not read from the
        /// camera.
        /// </summary>
        public override uint MaxBracketValue { get { return 2; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2009, 1, 1, 0, 0, 0); } }
        public override int BatterySegment { get { return 3; } }
        public override int EvfZoomStepX { get { return 68; } }
        public override int EvfZoomStepY { get { return 70; } }
        public override System.Drawing.Point FocusCenterPoint { get { return new System.Drawing.Point(1896, 1266); } }


        public override System.Drawing.Size LargeJpegSize { get { return new System.Drawing.Size(4752, 3168); } }
        public override System.Drawing.Size MiddleJpegSize { get { return new System.Drawing.Size(3456, 2304); } }
        /// <summary>
        /// Middle1, Middle2 and small RAW sizes are reported as 0x0 here, replacing whatever
        /// CameraModelK176 returns.
        /// </summary>
        public override System.Drawing.Size Middle1JpegSize { get { return new System.Drawing.Size(0, 0); } }
        public override System.Drawing.Size Middle2JpegSize { get { return new System.Drawing.Size(0, 0); } }
        public override System.Drawing.Size SmallJpegSize { get { return new System.Drawing.Size(2352, 1568); } }
        public override System.Drawing.Size RawSize { get { return new System.Drawing.Size(4752, 3168); } }
        public override System.Drawing.Size SmallRawSize { get { return new System.Drawing.Size(0, 0); } }
        //ISO感度
        public override uint IsoValueH { get { return 128; } }
    }
}
