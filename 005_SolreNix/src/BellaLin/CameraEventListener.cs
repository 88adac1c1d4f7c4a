/*
 * Receives property and state events from the camera SDK and turns them into controller actions or
 * direct model downloads. PropertyEventHandler and StateEventHandler are the callbacks the factory
 * registers, and each returns EDS_ERR_OK whatever the event. checkChangeProperty and
 * chatterTimer_Tick share preValue, currentValue, tickCount and chatteringTimer to wait out rapid
 * changes: the first change arms a 100 ms timer, later changes only update currentValue, and after
 * five ticks a property read is requested if the value still matches the one that armed it.
 */
using EDSDKLib;
using System;
using System.Threading;

namespace BellaLin
{

    // プロパティ変更イベントリスナ
    internal class CameraEventListener
    {
        private CameraController controller;

        /// <summary>
        /// Non-null only while a wait is running; returning to null is what lets the next change
        /// arm a new wait.
        /// </summary>
        private Timer chatteringTimer;
        private uint currentValue;
        private uint preValue;
        private uint tickCount;

        public CameraEventListener(CameraController controller)
        {
            this.controller = controller;
        }
        private void chatterTimer_Tick(Object sender)
        {
            tickCount++;
            // see if 0.5 seconds have passed
            if (tickCount >= 5)
            {
                // The timer is disposed and cleared on the fifth tick so a later change starts
                // fresh; the read is requested only if the last value seen equals the first, e.g.
                // 3 then 3 reads, 3 then 4 does not.
                chatteringTimer.Dispose();
                chatteringTimer = null;
                if (preValue == currentValue)
                {
                    controller.actionPerformed("getproperty", new PropertyChangedEventArgs(0x500, 0));
                }
            }
        }
        private void checkChangeProperty(uint inPropertyID, uint inParam)
        {
            if (chatteringTimer == null)
            {
                preValue = inParam;
                tickCount = 0;
                TimerCallback timerDelegate = new TimerCallback(chatterTimer_Tick);
                // Due time 0 runs the first tick at once, then one every 100 ms.
                chatteringTimer = new Timer(timerDelegate, null, 0, 100);
            }
            currentValue = inParam;
        }

        // to接続プロパティが変更された時
        public uint PropertyEventHandler(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext)
        {
            switch (inEvent)
            {
                // プロパティ変更
                case 0x101:
                    switch (inPropertyID)
                    {
                        // ライブビュー用プロパティの場合は、Getで、値の取得を行う
                        case 0x510:
                            // This property skips the command queue and is downloaded from the
                            // model directly, inside this callback.
                            controller.CameraModel.DownloadProperty(inPropertyID, (Int32)inParam);
                            break;
                        default:
                            // Other changed properties become getproperty commands that run
                            // through the controller's processor.
                            controller.actionPerformed("getproperty", new PropertyChangedEventArgs(inPropertyID, (Int32)inParam));
                            break;
                    }
                    break;
                // プロパティ説明変更
                case 0x102:
                    controller.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(inPropertyID));
                    break;

            }
            return EDSDK.EDS_ERR_OK;
        }

        public uint StateEventHandler(uint inEvent, uint inParameter, IntPtr inContext)
        {
            // State codes are mapped to controller action names; codes without a case are ignored.
            switch (inEvent)
            {
                case 0x301:
                    controller.actionPerformed("shutdown", EventArgs.Empty);
                    break;
                case 0x305:
                    controller.actionPerformed("Warning", new WarningEventArgs(inParameter));
                    break;
                case 0x303:
                    controller.actionPerformed("WillSoonShutDown", new WillSoonShutDownEventArgs(inParameter));
                    break;
            }
            return EDSDK.EDS_ERR_OK;
        }

    }
}
