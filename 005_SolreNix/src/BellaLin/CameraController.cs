/*
 * Turns string actions or ready-made command objects into camera commands bound to one CameraModel
 * and hands them to a Processor, either returning at once or blocking until the command completes.
 * Every string action is first reported to ActionPerformedMonitor, then a switch picks the
 * command; a few actions act on the model or processor directly instead of queuing. The
 * synchronous methods share completeEvent and err with completeCallback, which each queued
 * command's Complete callback reaches with its result in AsyncState. The thread-static queued flag
 * tells actionPerformedSync whether anything was queued and so whether to wait.
 */
using System;
using System.Threading;
using EDSDKLib;

namespace BellaLin
{
    public class CameraController
    {
        //コマンド処理のインターフェイス

        public event ActionPerformedMonitorHandler ActionPerformedMonitor;
        public delegate void ActionPerformedMonitorHandler(string action, EventArgs e);

        CameraModel model;
        Processor processor;
        /// <summary>
        /// Signalled by completeCallback; each synchronous call creates a new event and disposes it
        /// before returning.
        /// </summary>
        ManualResetEvent completeEvent;
        /// <summary>
        /// Result of the last synchronous call, reset to 0 before each one and overwritten from the
        /// command's AsyncState.
        /// </summary>
        uint err = 0;
        /// <summary>
        /// ThreadStatic, so each thread sees only its own flag: StoreAsync sets it on the enqueuing
        /// thread, which is the thread actionPerformedSync checks after dispatch.
        /// </summary>
        [ThreadStatic]
        static bool queued;
        //処理プロセッサーの生成


        public CameraController(CameraModel model)
        {
            this.model = model;
            processor = new Processor();
            processor.TerminateCommand = new TerminateCommand(model);
        }




        internal CameraModel CameraModel
        {
            set { this.model = value; }
            get { return this.model; }
        }

        private void StoreAsync(CameraCommand command)
        {
            processor.Command = command;
        }


        /// <summary>
        /// Subscribes the callback to the command's Complete event before handing the command to
        /// the processor, and marks this thread as having queued something.
        /// </summary>
        private void StoreAsync(CameraCommand command, AsyncCallback callback)
        {
            if (callback != null)
            {
                command.Complete += callback;
            }
            queued = true;
            processor.Command = command;
        }

        public void actionPerformed(string action, EventArgs e)
        {
            actionPerformed(action, e, null);
        }

        /// <summary>
        /// For the cases that build commands, e must be the matching EventArgs subclass or the cast
        /// throws InvalidCastException; a null e passes the cast.
        /// </summary>
        public void actionPerformed(string action, EventArgs e, AsyncCallback callback)
        {
            if (ActionPerformedMonitor != null)
            {
                ActionPerformedMonitor(action, e);
            }
            switch (action)
            {
                case "opensession":
                    StoreAsync(new OpenSessionCommand(model), callback);
                    break;

                case "closesession":
                    StoreAsync(new CloseSessionCommand(model), callback);
                    break;

                case "shutdown":
                    // Handled inline on the caller's thread: nothing is queued, so the callback is
                    // never invoked and a synchronous caller does not wait.
                    model.IsOpenSessioned = false;
                    model.notifyShutDown(EventArgs.Empty);
                    break;

                case "ExtendShutDownTimer":
                    StoreAsync(new ExtendShutDownTimerCommand(model),callback);
                    break;

                case "getproperty":
                    StoreAsync(new GetPropertyCommand(model, (PropertyChangedEventArgs)e), callback);
                    break;

                case "getpropertydesc":
                    StoreAsync(new GetPropertyDescCommand(model, (PropertyDescChangedEventArgs)e), callback);
                    break;

                case "setproperty":
                    StoreAsync(new SetPropertyCommand(model, (PropertyChangedEventArgs)e), callback);
                    break;

                case "UILock":
                    StoreAsync(new UILockCommand(model, true, (UILockedEventArgs)e), callback);
                    break;

                case "UIUnLock":
                    StoreAsync(new UILockCommand(model, false, (UILockedEventArgs)e), callback);
                    break;

                case "terminate":
                    // terminate only clears Active, while join also sets Terminate and then calls
                    // join on the caller's thread.
                    processor.Active = false;
                    break;

                case "join":
                    processor.Terminate = true;
                    processor.join();
                    break;

                case "delay":
                    StoreAsync(new DelayCommand(model, (DelayEventArgs)e), callback);
                    break;

                case "WillSoonShutDown":
                    model.notifyWillSoonShutDown((WillSoonShutDownEventArgs)e);
                    break;

                default:
                    System.Console.WriteLine("実装漏れコマンド！！！！！");
                    break;
            }
        }

        ///<summary>Commandパターンのコマンド直接実行用メソッド
        /// </summary>
        public void actionPerformed(CameraCommand commad, AsyncCallback callback)
        {
            StoreAsync(commad, callback);
        }

        /// <summary>
        /// Blocks until completeCallback signals, then returns the code the command reported; this
        /// overload always waits because StoreAsync always enqueues.
        /// </summary>
        public uint actionPerformedSync(CameraCommand commad)
        {
            err = 0;
            using (completeEvent = new ManualResetEvent(false))
            {
                StoreAsync(commad, new AsyncCallback(completeCallback));
                completeEvent.WaitOne();
            }

            return err;

        }
        public uint actionPerformedSync(string action, EventArgs e)
        {
            err = 0;
            using (completeEvent = new ManualResetEvent(false))
            {
                // Cleared before dispatch so that a true value afterwards means this call queued a
                // command whose callback will set completeEvent; inline actions leave it false and
                // return 0 without waiting.
                queued = false;
                actionPerformed(action, e, new AsyncCallback(completeCallback));
                if (queued)
                {
                    completeEvent.WaitOne();
                }
            }
            
            return err;
        }


        /// <summary>
        /// AsyncState goes through Convert.ToUInt32, so it must hold a value convertible to uint; a
        /// null state gives 0.
        /// </summary>
        private void completeCallback(IAsyncResult result)
        {
            err = Convert.ToUInt32(result.AsyncState);
            completeEvent.Set();
        }
    }
}
