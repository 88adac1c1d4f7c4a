/*
 * Shows a small LED image: red while a warning is on, green while a release is on, gray when
 * neither, with the latest set color shown at once and a cleared flag falling back to the other.
 * Green is held at least 100 ms; clearing release sooner arms a one-shot timer that clears it
 * again later on the UI thread.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    [System.ComponentModel.DesignerCategory("")]
    class LEDWarning : PictureBox
    {
        public LEDWarning()
        {
            Size = new Size(21, 10);
            Image = CaptureResource.EU_1OLC_LED_GRAY;

            waitTimer = new System.Threading.Timer(new TimerCallback(waitTimerCallback));
        }

        public bool WarningON
        {
            get { return Image == CaptureResource.EU_1OLC_LED_RED; }
            set
            {
                warningFlag = value;
                if (value)
                    Image = CaptureResource.EU_1OLC_LED_RED;
                else
                    if (Environment.TickCount - greenTime >= 100)
                    Image = releseFlag ? CaptureResource.EU_1OLC_LED_GREEN : CaptureResource.EU_1OLC_LED_GRAY;
            }
        }

        public bool ReleseON
        {
            get { return Image == CaptureResource.EU_1OLC_LED_GREEN; }
            set
            {
                releseFlag = value;
                // Example: green at tick 1000, cleared at 1040 gives 40 < 100, so the timer fires
                // a full 100 ms later and the image stays green until then.
                if (value)
                {
                    Image = CaptureResource.EU_1OLC_LED_GREEN;
                    greenTime = Environment.TickCount;
                }
                else
                    if (Environment.TickCount - greenTime < 100)
                    waitTimer.Change(100, -1);
                else
                    Image = warningFlag ? CaptureResource.EU_1OLC_LED_RED : CaptureResource.EU_1OLC_LED_GRAY;
            }
        }

        private void waitTimerCallback(object args)
        {
            waitTimer.Change(-1, -1);
            // The callback runs on a pool thread, and BeginInvoke needs a window handle.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate { ReleseON = false; }));
        }

        private System.Threading.Timer waitTimer;
        private bool warningFlag = false;
        private bool releseFlag = false;
        private int greenTime = Environment.TickCount;
    }
}
