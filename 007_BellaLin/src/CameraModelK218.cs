/*
 * Describes one camera model by inheriting almost everything from CameraModelK261 and overriding
 * capability flags, image sizes, ISO values, clock range and zoom steps with fixed answers. Beyond
 * those constants it caches one extra custom-function setting, CFn parameter 0x508, in its own
 * field. getProperty and setProperty intercept only that parameter under EDSDK.PropID_CFn and pass
 * every other property ID or parameter to the K261 overrides, which hold the rest of the
 * custom-function cache. The K261 download helper calls setProperty virtually, so a value fetched
 * from the camera for 0x508 lands in this class's field.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    class CameraModelK218 : CameraModelK261
    {
        /// <summary>
        /// Cached value of CFn parameter 0x508. It is 0 until setProperty reads it from unmanaged
        /// memory, and getProperty returns it boxed as an int.
        /// </summary>
        private int cfn_AfExpansionWselectedPt;

        //■プロパティ
        public override bool IsSupportEFS {get {return false;}}
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return true; } }
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2008, 1, 1, 0, 0, 0); } }
        public override int BatterySegment { get { return 4; } }
        public override int TypeOfWFT { get { return 4; } }
        public override int TypeOfMovieControl { get { return 0; } }
        public override System.Drawing.Size LargeJpegSize { get { return new System.Drawing.Size(5616, 3744); } }
        public override System.Drawing.Size MiddleJpegSize { get { return new System.Drawing.Size(4080, 2720); } }
        public override System.Drawing.Size SmallJpegSize { get { return new System.Drawing.Size(2784, 1856); } }
        public override System.Drawing.Size RawSize { get { return new System.Drawing.Size(5616, 3744); } }
        public override System.Drawing.Size SmallRawSize { get { return new System.Drawing.Size(2784, 1856); } }
        /// <summary>
        /// 3861x2574 is 0.6875 of the 5616x3744 full size on each axis (3861/5616 = 2574/3744 =
        /// 0.6875), so it keeps the same 3:2 ratio.
        /// </summary>
        public override System.Drawing.Size MiddleRawSize { get { return new System.Drawing.Size(3861, 2574); } }
        public override System.Drawing.Point FocusCenterPoint { get { return new System.Drawing.Point(2248, 1496);} }
        public override int selfTimerIconIndex { get { return 3; } }
        //ISO感度
        public override uint IsoValueH { get { return 0; } }
        /// <summary>
        /// Both high ISO values sit 8 above the K261 ones (120 and 128), while IsoValueH stays 0 as
        /// in K261.
        /// </summary>
        public override uint IsoValueH1 { get { return 128; } }
        public override uint IsoValueH2 { get { return 136; } }

        public override int EvfZoomStepX { get { return 80; } }
        public override int EvfZoomStepY { get { return 82; } }

        //■■■関数■■■
        //プロパティ取得
        public override object getProperty(uint propertyID, int param)
        {
            // Only the CFn property ID can reach the local field; every other ID is answered by
            // K261 or its base.
            if (propertyID == EDSDK.PropID_CFn)
            {
                switch (param)
                {
                    case 0x00000508:
                        return cfn_AfExpansionWselectedPt;
                    default:
                        break;
                }
                // Any other custom-function parameter is answered from the K261 cache.
                return base.getProperty(propertyID, param);
            }
            else
            {
                return base.getProperty(propertyID, param);
            }
        }
        //プロパティ設定
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // CFn values are split: 0x508 is stored here and all other parameters go to the K261
            // setProperty.
            if (propertyID == EDSDK.PropID_CFn)
            {
                string specialProperty = string.Empty;
                switch (param)
                {
                    case 0x00000508:
                        // Reads one int from ptr, so ptr must point to at least four readable
                        // bytes; size is not checked for this parameter.
                        cfn_AfExpansionWselectedPt = (int)Marshal.PtrToStructure(ptr, typeof(int));
                        break;
                    default:
                        // Unknown parameters are forwarded and the method returns at once, so the
                        // K261 handler alone decides whether a change notification is raised for
                        // them.
                        base.setProperty(propertyID, param, ptr, size);
                        return;
                }
                if (specialProperty != string.Empty)
                {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProperty, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                base.setProperty(propertyID, param, ptr, size);
            }
        }
    }
}
