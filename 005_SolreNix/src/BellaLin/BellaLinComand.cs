/*
 * Queues camera commands and runs them one at a time on a background thread. Each command derives
 * from CameraCommand and calls the shared CameraModel inside execute. It stores the resulting code
 * in LastError and sends failures to the model's notifyError or notifyWarning. Processor.put
 * places each new command in the queue, merging or dropping some duplicates, and run takes them
 * from the front and raises each command's Complete event. Clearing Active ends the loop; run then
 * drains the remaining Download commands before running the capture-end, capture-closed and
 * terminate commands. The event-args classes carry property IDs, values, error codes and warning
 * codes between the model and its listeners.
 */
using System;
using System.Threading;
using AUForCWDC8;
using CA301UI;

namespace BellaLin
{
    /// <summary>
    /// コマンド用のベースクラス。
    /// </summary>
	public abstract class CameraCommand : ICommand
	{
        /// <summary>
        /// カメラモデル
        /// </summary>
        protected CameraModel model;

        /// <summary>
        /// 最終エラーコード
        /// </summary>
        private uint lastErr;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model">カメラモデル</param>
        public CameraCommand( CameraModel model )
        {
            // Subclasses reach the camera only through this model, calling it from the Processor
            // thread when Processor runs them.
            this.model = model;
        }

        /// <summary>
        /// コールバックメソッドがあるか。
        /// </summary>
        /// <returns></returns>
        public bool IsCallback()
        {
            // True once any handler is attached to Complete. Processor.put uses this to send such
            // a command straight to the tail instead of searching for an earlier slot.
            return this.Complete != null;
        }

        /// <summary>
        /// コマンドタイプのプロパティ
        /// </summary>
        virtual public CommandType CommandType
        {
            get
            {
                // None is the value for commands that don't override this, and put does not
                // exclude it from its insert-position search.
                return CommandType.None;
            }
        }

        /// <summary>
        /// コールバックイベント
        /// </summary>
        public event AsyncCallback Complete;

        /// <summary>
        /// 最終エラーコードのプロパティ。
        /// </summary>
        public uint LastError
        {
            get
            {
                return lastErr;
            }
            set
            {
                // Each execute writes its final code here, and run then passes it to
                // CompleteCallBack.
                lastErr = value;
            }
        }

        /// <summary>
        /// コールバック
        /// </summary>
        /// <param name="lastErr">最終エラーコード</param>
        /// <param name="complete">完了したか</param>
        public void CompleteCallBack( uint lastErr, bool complete )
        {
            // Nothing is raised when no handler is attached. Handlers receive a CommandResult
            // whose AsyncState is the error code boxed as uint and whose IsCompleted is the
            // complete flag.
            if ( this.Complete != null )
            {
                this.Complete( new CommandResult(lastErr,complete) );
            }
        }

        /// <summary>
        /// インタフェース実装
        /// </summary>
        /// <returns></returns>
        bool ICommand.execute()
        {
            // Explicit interface member, so callers holding an ICommand reach the subclass's
            // execute.
            return this.execute();
        }
        /// <summary>
        /// 実行。抽象メソッド、派生クラスで実装する
        /// </summary>
        /// <returns></returns>
        public abstract bool execute();
    }

    class CloseSessionCommand : CameraCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model">カメラモデル</param>
        public CloseSessionCommand( CameraModel model ) : base( model )
        {
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns></returns>
        public override bool execute()
        {
            uint err = 0;

            err = this.model.CloseSession();
            // A failed close is only reported. The method still returns true, so run never hands
            // it to reTry, and LastError carries the code to any Complete handler.
            if ( err != CameraModel.EDS_ERR_OK )
            {
                this.model.notifyError( new ErrorEventArgs(err) );
            }

            this.LastError = err;

            return true;
        }
    }

    /// <summary>
    /// Minimal IAsyncResult that only hands the finished code and completion flag to Complete
    /// handlers.
    /// </summary>
    class CommandResult : IAsyncResult
    {
        private uint lastErr;
        /// <summary>
        /// Defaults to true, so the one-argument constructor produces a completed result.
        /// </summary>
        private bool complete = true;

        public CommandResult( uint lastErr )
        {
            this.lastErr = lastErr;
        }

        public CommandResult( uint lastErr, bool complete )
        {
            this.lastErr = lastErr;
            this.complete = complete;
        }

        public bool IsCompleted
        {
            get
            {
                return this.complete;
            }
        }

        public System.Threading.WaitHandle AsyncWaitHandle
        {
            get
            {
                // There is nothing to wait on; the result is delivered only through the Complete
                // event.
                return null;
            }
        }

        public object AsyncState
        {
            get
            {
                // The error code is boxed here, so a handler reads it back with
                // (uint)result.AsyncState.
                return this.lastErr;
            }
        }

        public bool CompletedSynchronously
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Sleeps on the Processor thread, so no other queued command runs until the delay ends.
    /// </summary>
    class DelayCommand : CameraCommand
    {
        private int delayTime;

        public DelayCommand(CameraModel model, DelayEventArgs e ) : base(model)
        {
            this.delayTime = e.DelayTime;
        }
        public override bool execute()
        {
            // The value is in milliseconds; for example, DelayTime 500 holds back every command
            // behind this one by about half a second.
            System.Threading.Thread.Sleep( this.delayTime );
            return true;
        }
    }


    /// <summary>
    /// Immutable carrier of the delay length that DelayCommand reads once in its constructor.
    /// </summary>
    public class DelayEventArgs : EventArgs
    {
        private int delayTime;

        public DelayEventArgs(int time)
        {
            this.delayTime = time;
        }

        public int DelayTime
        {
            get
            {
                return this.delayTime;
            }
        }
    }


    /// <summary>
    /// Carries a failure code to the model's notifyError listeners.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        private uint errorCode;

        public ErrorEventArgs(uint errorCode)
        {
            this.errorCode = errorCode;
        }

        public uint ErrorCode
        {
            get
            {
                return this.errorCode;
            }
        }
    }


    class ExtendShutDownTimerCommand : CameraCommand
    {
        public ExtendShutDownTimerCommand(CameraModel model)
            : base(model)
        {
        }

        public override bool execute()
        {
            uint err = 0;

            if (err == 0)
            {
                err = model.ExtendShutDownTimer();
            }

            // Code 0x81 is reported as a warning and every other non-zero code as an error.
            // LastError is set either way, and returning true keeps run from retrying.
            if (err != 0)
            {
                if (err == 0x81)
                {
                    this.model.notifyWarning(new WarningEventArgs(err));
                }
                else
                {
                    this.model.notifyError(new ErrorEventArgs(err));
                }
            }

            this.LastError = err;

            return true;
        }
    }


    /// <summary>
    /// Reads one property, or a fixed group when the ID is 0xFFFF, from the camera into the model
    /// while the model's temporary lock is held.
    /// </summary>
    class GetPropertyCommand : CameraCommand
    {
        /// <summary>
        /// The args object is held by reference. The setters below write into it, so anyone else
        /// holding the same args sees the change.
        /// </summary>
        private BellaLin.PropertyChangedEventArgs e;

        public GetPropertyCommand(CameraModel model, BellaLin.PropertyChangedEventArgs e)
            : base(model)
        {
            this.e = e;
        }

        /// <summary>
        /// Processor.put compares this and Param to drop a waiting duplicate GetProperty.
        /// </summary>
        public uint PorpertyID
        {
            get
            {
                return this.e.PropertyID;
            }
            set
            {
                this.e.PropertyID = value;
            }
        }

        public int Param
        {
            get
            {
                return this.e.Param;
            }
            set
            {
                this.e.Param = value;
            }
        }

        public override CommandType CommandType
        {
            get
            {
                // Marks this command for put's GetProperty duplicate check, which casts to
                // GetPropertyCommand on this value.
                return CommandType.GetProperty;
            }
        }

        public override bool execute()
        {
            // ID and Param are copied once, so setter changes made during execute do not affect
            // this run.
            uint propertyID = this.e.PropertyID;
            int param = this.e.Param;
            uint err = 0;

            bool isTemporaryLocked = false;

            if (err == 0)
            {
                // Each step runs only while err is still 0. The first failing call therefore skips
                // the rest, and its code is the one reported.
                err = this.model.TemporaryLock();
            }

            if (err == 0)
            {
                // Records that the lock was taken, so the unlock below happens only when
                // TemporaryLock succeeded, even if a later download fails.
                isTemporaryLocked = true;
            }


            if (err == 0)
            {
                // For 0xFFFF the nine IDs below are downloaded in this fixed order with the same
                // param. If, for example, the third call (0x0405) fails, 0x0402 onward are skipped
                // and that code becomes LastError.
                if (propertyID == 0xFFFF)
                {
                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0400, param );
                    }


                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0406, param );
                    }


                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0405, param );
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0402, param );
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0407, param );
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0403, param );
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0100, param );
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0401, param );
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadProperty( 0x0106, param );
                    }
                }
                else
                {
                    // Any other ID is downloaded on its own.
                    err = this.model.DownloadProperty( propertyID, param );
                }
            }

            if (isTemporaryLocked)
            {
                // The lock is released before the notifications below, so listeners run without it
                // held.
                this.model.TemporaryUnLock();
            }


            // Codes 0 and 0x07 raise nothing, 0x81 becomes a warning and anything else an error.
            // LastError keeps the raw code in all cases.
            switch (err)
            {
                case CameraModel.EDS_ERR_OK:
                    break;
                case 0x07:
                    break;
                case 0x81:
                    this.model.notifyWarning(new WarningEventArgs(err));
                    break;
                default:
                    this.model.notifyError( new ErrorEventArgs( err ) );
                    break;
            }
            this.LastError = err;
            // Returns true even on failure, so run never passes this command to reTry.
            return true;
        }
    }

    /// <summary>
    /// Downloads property descriptions under the temporary lock, using the same 0xFFFF grouping as
    /// GetPropertyCommand but over five IDs.
    /// </summary>
    class GetPropertyDescCommand : CameraCommand
    {
        private BellaLin.PropertyDescChangedEventArgs e;

        public GetPropertyDescCommand( CameraModel model, BellaLin.PropertyDescChangedEventArgs e ) : base(model)
        {
            this.e = e;
        }
        public override bool execute()
        {
            uint err = 0;
            uint propertyID = this.e.PropertyID;
            bool isTemporaryLocked = false;

            if (err == 0)
            {
                err = this.model.TemporaryLock();
            }

            if (err == 0)
            {
                isTemporaryLocked = true;
            }

            if (err == 0)
            {
                // 0xFFFF expands to the five IDs below, downloaded in order until one of them
                // fails.
                if (propertyID == 0xFFFF)
                {
                    if (err == 0)
                    {
                        err = this.model.DownloadPropertyDesc(0x0400);
                    }

                    if (err == 0)
                    {
                       err = this.model.DownloadPropertyDesc(0x0406);
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadPropertyDesc(0x0405);
                    }

                    if (err == 0)
                    {
                       err = this.model.DownloadPropertyDesc(0x0402);
                    }

                    if (err == 0)
                    {
                        err = this.model.DownloadPropertyDesc(0x0407);
                    }
                }
                else
                {
                    err = this.model.DownloadPropertyDesc(propertyID);
                }
            }
            if (isTemporaryLocked)
            {
                this.model.TemporaryUnLock();
            }

            // Unlike GetPropertyCommand, 0x07 gets no exemption here: every non-zero code except
            // 0x81 goes to notifyError.
            if (err != 0)
            {
                if (err == 0x81)
                {
                    this.model.notifyWarning(new WarningEventArgs(err));
                }
                else
                {
                    this.model.notifyError(new ErrorEventArgs(err));
                }
            }

            this.LastError = err;

            return true;
        }

    }

    class OpenSessionCommand : CameraCommand
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model">カメラモデル</param>
        public OpenSessionCommand( CameraModel model ) : base( model )
        {
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns></returns>
        public override bool execute()
        {
            uint err = 0;

            err = this.model.OpenSession();
            // A failed open is only reported. LastError carries the code to any Complete handler,
            // and returning true prevents a retry.
            if ( err != CameraModel.EDS_ERR_OK )
            {
                this.model.notifyError( new ErrorEventArgs(err) );
            }

            this.LastError = err;

            return true;
        }
    }

    /// <summary>
    /// Single-consumer command queue. put inserts under syncObject, run executes commands on one
    /// background thread, and clearing Active ends the loop and starts the shutdown path.
    /// </summary>
    public class Processor
    {
        /// <summary>
        /// 実行フラグ
        /// </summary>
        private volatile bool running;

        /// <summary>
        /// 終了フラグ
        /// </summary>
        private volatile bool terminate;

        /// <summary>
        /// スレッド
        /// </summary>
        private System.Threading.Thread thread;

        /// <summary>
        /// 待機キュー
        /// </summary>
        private System.Collections.Generic.List<CameraCommand> queue = new System.Collections.Generic.List<CameraCommand>();

        /// <summary>
        /// 完了してからイべントを送るコマンド
        /// </summary>
        private CameraCommand captureClosedCommand;

        /// <summary>
        /// 終了コマンド
        /// </summary>
        private CameraCommand terminateCommand;

        /// <summary>
        /// 撮影完了コマンド
        /// </summary>
        private CameraCommand captureEndCommand;

        /// <summary>
        /// 実行コマンド
        /// </summary>
        private CameraCommand exeCommand;

        /// <summary>
        /// 排他制御用
        /// </summary>
        private readonly object syncObject = new Object();

        /// <summary>
        /// 終了フラグ
        /// </summary>
        public bool Terminate
        {
            set
            {
                // terminate is set before Active is cleared. When run leaves its loop it therefore
                // sees terminate and skips the drain, captureClosedCommand and terminateCommand.
                // The assigned value is ignored; any assignment terminates.
                this.terminate = true;
                this.Active = false;
            }
        }

        /// <summary>
        /// キューが動いているか。
        /// </summary>
        public bool Active
        {
            set
            {
                // Pulses under the lock so a take blocked in Monitor.Wait wakes up. With running
                // cleared it returns null, which ends run's loop.
                Monitor.Enter(this.syncObject);
                try
                {
                    this.running = value;
                    Monitor.PulseAll(this.syncObject);
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit(this.syncObject);
                }
            }
        }

        /// <summary>
        /// コマンドをかける。
        /// </summary>
        internal CameraCommand Command
        {
            set
            {
                // Starts the worker on the first command. start itself refuses to create a second
                // thread while one is recorded.
                if ( this.thread == null )
                {
                    this.start();
                }
                this.put(value);
            }
        }

        /// <summary>
        /// 完了してからイベントを送るコマンド
        /// </summary>
        public CameraCommand CaptureClosedCommand
        {
            set
            {
                // run executes this once after the drain finishes, and only on the shutdown path
                // taken without Terminate.
                this.captureClosedCommand = value;
            }
        }

        /// <summary>
        /// 終了のコマンドのプロパティ
        /// </summary>
        public CameraCommand TerminateCommand
        {
            set
            {
                // Executed last on the shutdown path; assigning Terminate skips it.
                this.terminateCommand = value;
            }
        }

        /// <summary>
        /// 撮影完了コマンド
        /// </summary>
        public CameraCommand CaptureEndCommand
        {
            set
            {
                // Its execute is the drain's stop test, so it must eventually return true or the
                // drain never ends.
                this.captureEndCommand = value;
            }
        }

        /// <summary>
        /// キュー処理の終了を待つ。
        /// </summary>
        public void join()
        {
            // Returns at once if no worker was started or if run has already cleared thread on
            // exit.
            if ( this.thread != null)
            {
                this.thread.Join();
            }
        }

        /// <summary>
        /// キュー処理スレッドの開始
        /// </summary>
        /// <returns></returns>
        public bool start()
        {
            // Only one worker exists while thread is non-null. run sets thread back to null when
            // it ends, so a later start or Command creates a new one.
            if ( this.thread == null )
            {
                this.thread = new System.Threading.Thread( this.run );
                // A background thread, so it does not keep the process alive at exit.
                this.thread.IsBackground = true;
                this.thread.Start();
            }
            return this.thread != null;
        }

         /// <summary>
        /// 動作部。プロパティ指定で終了する。
        /// </summary>
        private void run()
        {
            // Set on the worker itself. Both the outer loop and take's wait loop read it to decide
            // when to stop.
            this.running = true;

            while(this.running)
            {
                // Pauses 1 ms before each take, so consecutive commands are spaced by at least
                // that much.
                System.Threading.Thread.Sleep( 1 );

                //コマンドを取り出す
                this.exeCommand = this.take();
                // take returns null only after running has been cleared, which then ends this
                // loop.
                if (this.exeCommand != null )
                {
                    //コマンドを実行
                    bool complete = exeCommand.execute();

                    //コールバック
                    exeCommand.CompleteCallBack( exeCommand.LastError, complete );

                    // The callback above has already fired with complete false before the command
                    // is re-queued, so a retried command reports once per attempt.
                    if ( !complete )
                    {
                        //未完了ならば再実行
                        this.reTry( exeCommand );
                        continue;
                    }
                    else
                    {
                        //完了していれば消す
                        this.exeCommand = null;
                    }
                }
            }
            //終了と完了を区別
            if ( !terminate )
            {
                //キュー処理
                if ( this.running == false )
                {
                    //残っているダウンロードを実行し、撮影完了コマンドが完了するまで繰り返す
                    while ( true )
                    {
                        System.Threading.Thread.Sleep( 1 );

                        //ダウンロードコマンドを取り出す
                        CameraCommand c = this.takeTransferCommand();

                        // A download that returns false is passed back through Command and so
                        // through put. put appends Download commands at the tail, and a later
                        // takeTransferCommand picks it up again.
                        if ( c != null )
                        {
                            if ( !c.execute() )
                            {
                                this.Command = c;
                            }
                            c = null;
                        }
                        else if ( captureEndCommand == null || captureEndCommand.execute() )
                        {
                            // The drain ends when captureEndCommand is not set, or when its execute
                            // returns true. Until then the loop keeps polling every 1 ms.
                            break;
                        }
                    }

                    //撮影完了後、イベント送信
                    if ( captureClosedCommand != null )
                    {
                        // Runs once, after the drain loop exits.
                        captureClosedCommand.execute();
                    }
                }
                //終了処理
                if ( terminateCommand != null )
                {
                    terminateCommand.execute();
                }
            }

            this.running = false;

            //スレッド破棄（ｺﾝﾊﾟｲﾗの最適化回避）
            this.thread = null;
            GC.KeepAlive( this.thread );
        }

        /// <summary>
        /// キューにいれる。
        /// </summary>
        /// <param name="command"></param>
        private void put( CameraCommand command )
        {
            // Download, DownloadEvf, DirectoryObject and UILock skip the search below and go to
            // the tail, keeping their arrival order.
            Monitor.Enter(this.syncObject);
            // Other commands go just after the last waiting command that is not Download,
            // DownloadEvf, GetVolumeInfo or UILock, or else to the front. Example: with queue
            // [SetProperty, Download, Download], a new GetProperty checks index 3 (the running
            // command), skips the downloads at 2 and 1, reaches 0 and is inserted at 1. If the
            // queue is empty and nothing is running, the command is appended.
            try
            {
                //ダウンロード・EVFダウンロード・ディレクトリ・UIロックは末尾に入れる
                bool inQueued = false;
                
                //挿入位置を探すかの判定
                if  ( command.CommandType != CommandType.Download &&
                    command.CommandType != CommandType.DownloadEvf &&
                    command.CommandType != CommandType.DirectoryObject &&
                    command.CommandType != CommandType.UILock )
                {
                    //進行状況を参照する為、添字は後ろからたどる。
                    for ( int i = this.queue.Count; i >= 0; i-- )
                    {
                        //実行中のコマンドも含め調査する
                        CameraCommand camerraCommand = i == this.queue.Count ? this.exeCommand : this.queue[i];

                        //あれば
                        if ( camerraCommand != null )
                        {
                            //コマンドにコールバックあれば末尾に入れる
                            if (command.IsCallback() )
                            {
                                // A command with a Complete handler stops the search at the first
                                // command found and is appended, so it runs after everything
                                // already waiting.
                                break;
                            }
                            //EVFダウンロード
                            if  ( command.CommandType == CommandType.DownloadEvf
                                && camerraCommand.CommandType == CommandType.DownloadEvf )
                            {
                                inQueued = true;
                                break;
                            }
                            //ボリューム情報取得
                            if  ( command.CommandType == CommandType.GetVolumeInfo
                                && camerraCommand.CommandType == CommandType.GetVolumeInfo )
                            {
                                // A second GetVolumeInfo while one is waiting or running is
                                // dropped: inQueued is set without inserting anything.
                                inQueued = true;
                                break;
                            }
                            //撮影は多重に起動させない
                            if  ( command.CommandType == CommandType.TakePicture
                                && camerraCommand.CommandType == CommandType.TakePicture )
                            {
                                // The same applies to TakePicture: the new one is discarded while
                                // another is waiting or running.
                                inQueued = true;
                                break;
                            }
                            //プロパティとパラメータが同じ場合は多重に起動させないようにする
                            if  ( command.CommandType == CommandType.GetProperty
                                && camerraCommand.CommandType == CommandType.GetProperty 
                                && ((GetPropertyCommand)command).PorpertyID == ((GetPropertyCommand)camerraCommand).PorpertyID 
                                && ((GetPropertyCommand)command).Param == ((GetPropertyCommand)camerraCommand).Param 
                                && camerraCommand != this.exeCommand )
                            {
                                // A GetProperty matching a waiting one by ID and Param is dropped.
                                // One that matches only the running command is still queued, so a
                                // fresh read follows the one in progress.
                                inQueued = true;
                                break;
                            }
                            //レリーズは、種別の値が同じか大きいコマンドの後ろにだけ入れる
                            if  ( command.CommandType != CommandType.ReleaseSwitch ||
                                (int)command.CommandType <= (int)camerraCommand.CommandType )
                            {
                                //実行中以外の物をチェックし、同じ書き込みプロパティが待機列にいるとき、上書きすると効率がよい
                                if ( i != this.queue.Count )
                                {
                                    // Reached by every command except ReleaseSwitch, and by a
                                    // ReleaseSwitch only when this entry's CommandType value is
                                    // not below its own. Only a waiting command other than the
                                    // transfer types, GetVolumeInfo and UILock can anchor the
                                    // insert; otherwise the scan moves one step toward the front.
                                    if  ( camerraCommand.CommandType != CommandType.Download &&
                                        camerraCommand.CommandType != CommandType.DownloadEvf &&
                                        camerraCommand.CommandType != CommandType.GetVolumeInfo &&
                                        camerraCommand.CommandType != CommandType.UILock )
                                    {
                                        //コマンドが書き込みプロパティ、待機中が書き込みプロパティのとき、値は入れ替える。
                                        if (command.CommandType == CommandType.SetProperty &&
                                            camerraCommand.CommandType == CommandType.SetProperty 
                                            && ((SetPropertyCommand)camerraCommand).PorpertyID == ((SetPropertyCommand)command).PorpertyID 
                                            && ((SetPropertyCommand)camerraCommand).Param == ((SetPropertyCommand)command).Param 
                                             )
                                        {
                                            ((SetPropertyCommand)camerraCommand).Size = ((SetPropertyCommand)command).Size;

                                            ((SetPropertyCommand)camerraCommand).Data = ((SetPropertyCommand)command).Data;
                                            // The newer Size and Data now live in the waiting
                                            // SetProperty, so the new command is dropped and only
                                            // the latest value is uploaded. Two quick writes to
                                            // one ID and Param leave a single queued command
                                            // carrying the second value.
                                            inQueued = true;
                                            break;
                                        }
                                        // Inserted right after the anchor, so it runs after that
                                        // command but before any transfers queued behind it.
                                        this.queue.Insert(i+1, command);
                                        inQueued = true;
                                        break;
                                    }
                                }
                            }
                            //先頭に入れる
                            if (i== 0 )
                            {
                                // No anchor was found down to index 0, so the command goes to the
                                // head and runs next.
                                this.queue.Insert(0, command);
                                inQueued = true;
                                break;
                            }
                        }
                    }
                }

                //挿入位置が決まらなければ末尾に入れる
                if (!inQueued)
                {
                    // Reached for the tail-only types, for commands with a callback and when there
                    // was no command to compare against.
                    this.queue.Add( command );
                }
                // Wakes a take that is blocked on an empty queue.
                Monitor.PulseAll(this.syncObject);
            }
            catch
            {
            }
            finally
            {
                Monitor.Exit(this.syncObject);
            }
        }

        /// <summary>
        /// キューからコマンドを取り出す。
        /// </summary>
        /// <returns></returns>
        private CameraCommand take()
        {
            Monitor.Enter(this.syncObject);
            CameraCommand command = null;
            try
            {
                // Blocks while the queue is empty and running is set. Once running is cleared,
                // take returns null without removing anything, so queued commands stay for
                // takeTransferCommand.
                while (queue.Count == 0 && this.running)
                {
                    Monitor.Wait(this.syncObject);
                }
                if ( this.running )
                {
                    command = queue[0];
                    queue.RemoveAt(0);
                }
                Monitor.PulseAll(this.syncObject);
            }
            catch {}
            finally
            {
                Monitor.Exit(this.syncObject);
            }
            return command;
        }

        /// <summary>
        /// 再実行。Download・DownloadEvfの場合はキュー内の最初のDownloadの前に入れる。
        /// </summary>
        /// <param name="command"></param>
        private void reTry( CameraCommand command )
        {
            Monitor.Enter(this.syncObject);
            try
            {
                bool inQueued = false;
                // A retried Download or DownloadEvf goes in front of the first waiting Download,
                // so it is attempted again before newer downloads. With no Download waiting, or
                // for any other type, the command goes to the tail.
                if  ( command.CommandType == CommandType.Download ||
                    command.CommandType == CommandType.DownloadEvf )
                {
                    for ( int i = 0; i < this.queue.Count; i++ )
                    {
                        if ( this.queue[ i ].CommandType == CommandType.Download )
                        {
                            this.queue.Insert( i, command );
                            inQueued = true;
                            break;
                        }
                    }
                }
                if ( !inQueued )
                {
                    this.queue.Add( command );
                }
                Monitor.PulseAll(this.syncObject);
            }
            catch
            {
            }
            finally
            {
                Monitor.Exit(this.syncObject);
            }
        }

        /// <summary>
        /// ダウンロードのコマンドを取り出す。それ以外のコマンドは捨てる。
        /// </summary>
        /// <returns>ダウンロードコマンド。なければヌル値</returns>
        private CameraCommand takeTransferCommand()
        {
            Monitor.Enter(this.syncObject);
            CameraCommand command = null;
            try
            {
                // Pops from the front and discards each command that is not Download, DownloadEvf
                // included, until a Download turns up or the queue empties. Example: [SetProperty,
                // Download A, GetProperty] returns A and leaves [GetProperty]; the next call
                // discards GetProperty and returns null.
                do
                {
                    command = null;
                    if ( this.queue.Count > 0 )
                    {
                        command = this.queue[0];
                        this.queue.RemoveAt( 0 );
                    }

                    if ( command != null && command.CommandType == CommandType.Download )
                    {
                        break;
                    }
                }
                while( command != null );
            }
            catch {}
            finally
            {
                Monitor.Exit(this.syncObject);
            }
            return command;
        }
    }


    /// <summary>
    /// Mutable holder for a property ID, parameter, byte size and value. The property commands read
    /// and write through it, and put may overwrite Size and Data on a waiting one.
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        private uint propertyID;

        private int param;

        private int size;

        private object data;

        public PropertyChangedEventArgs(uint propertyID)
        {
            this.propertyID = propertyID;
        }

        public PropertyChangedEventArgs(uint propertyID, int param)
        {
            this.propertyID = propertyID;
            this.param = param;
        }

        public PropertyChangedEventArgs(uint propertyID, int param, object data)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.data = data;
        }

        public PropertyChangedEventArgs(uint propertyID, int param, int size, object data)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.size = size;
            this.data = data;
        }

        public PropertyChangedEventArgs(uint propertyID, int param, int size, EDSDKLib.EDSDK.EdsUsersetData data )
        {
            this.propertyID = propertyID;
            this.param = param;
            
            // The user-set structure is converted with EDSDK.CnvUsersetData. Size is taken from
            // the resulting array's length; this constructor does not use its size argument.
            byte [] temp = EDSDKLib.EDSDK.CnvUsersetData( data );
            
            this.data = temp;
            this.size = temp.Length;
        }

        public uint PropertyID
        {
            get
            {
                return this.propertyID;
            }
            set
            {
                this.propertyID = value;
            }
        }

        public int Param
        {
            get
            {
                return this.param;
            }
            set
            {
                this.param = value;
            }
        }

        public int Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        public object Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }
    }

    /// <summary>
    /// Read-only pairing of a property ID with its description; the one-argument form leaves desc
    /// at its default value.
    /// </summary>
    public class PropertyDescChangedEventArgs : EventArgs
    {
        private uint propertyID;

        private EDSDKLib.EDSDK.EdsPropertyDesc desc;

        public PropertyDescChangedEventArgs(uint propertyID)
        {
            this.propertyID = propertyID;
        }

        public PropertyDescChangedEventArgs(uint propertyID, EDSDKLib.EDSDK.EdsPropertyDesc desc )
        {
            this.propertyID = propertyID;
            this.desc = desc;
        }

        public uint PropertyID
        {
            get
            {
                return this.propertyID;
            }
        }

        public EDSDKLib.EDSDK.EdsPropertyDesc PropertyDesc
        {
            get
            {
                return this.desc;
            }
        }
    }


      class SetPropertyCommand : CameraCommand
    {
        /// <summary>
        /// Shared by all instances: the ID of the last uploaded property and the tick count of that
        /// upload, used to space out repeated writes to one property.
        /// </summary>
        static uint previousID = 0;
        /// <summary>
        /// Starts at class initialisation, so the first write is paced only if it targets ID 0
        /// within 200 ms of that moment.
        /// </summary>
        static int tickCount = Environment.TickCount; 


        private PropertyChangedEventArgs e;

        public SetPropertyCommand(CameraModel model, PropertyChangedEventArgs e)
            : base(model)
        {
            this.e = e;
        }

        
        /// <summary>
        /// Lets put recognise this command for the SetProperty merge, which casts on this value.
        /// </summary>
        public override CommandType CommandType
        {
            get
            {
                return CommandType.SetProperty;
            }
        }
        

        public uint PorpertyID
        {
            get
            {
                return this.e.PropertyID;
            }
            set
            {
                this.e.PropertyID = value;
            }
        }

        public int Param
        {
            get
            {
                return this.e.Param;
            }
            set
            {
                this.e.Param = value;
            }
        }

        /// <summary>
        /// put writes Size and Data when it merges a newer write with the same ID and Param into
        /// this command while it is still waiting.
        /// </summary>
        public int Size
        {
            get
            {
                return this.e.Size;
            }
            set
            {
                this.e.Size = value;
            }
        }

        public object Data
        {
            get
            {
                return this.e.Data;
            }
            set
            {
                this.e.Data = value;
            }
        }
        public override bool execute()
        {
            // Copied at the start of the run. The merge in put touches only waiting commands, so
            // it never reaches this one once it is running.
            uint propertyID = this.e.PropertyID;
            int param = this.e.Param;
            int size = this.e.Size;
            object data = this.e.Data;
            uint err = 0;

            bool isTemporaryLocked = false;

            if (err == 0)
            {
                err = this.model.TemporaryLock();
            }

            if (err == 0)
            {
                isTemporaryLocked = true;
            }

            if (err == 0)
            {
                int currentTick = Environment.TickCount;

                long interval = 0;
                // Elapsed time since the previous upload, widened to long. If TickCount has
                // wrapped from positive to negative, the two pieces are added instead: tickCount
                // 2147483600 and currentTick -2147483600 give 47 + 48 = 95 ms.
                if ( currentTick<0 && tickCount>=0 )
                {
                    interval = Int32.MaxValue - tickCount;
                    interval += currentTick - Int32.MinValue;
                }
                else
                {
                    interval = (long)currentTick - (long)tickCount;
                }
 
                //前回とプロパティが同じで200ミリ秒以内なら50ミリ秒待つ。
                if (previousID == propertyID && interval < 200 )
                {
                    System.Threading.Thread.Sleep(50);
                }
            }

            if (err == 0)
            {
                err = model.UploadProperty(propertyID, param, size, data);

                // Recorded after every attempted upload, whether it succeeded or failed.
                previousID = propertyID;
                tickCount = Environment.TickCount;
            }

            if (isTemporaryLocked)
            {
                this.model.TemporaryUnLock();
            }

            if ( err != 0 )
            {
                //書き込みに失敗したので現在の値を通知する。
                    this.model.notifyPropertyChanged(
                        new BellaLin.PropertyChangedEventArgs(
                        propertyID,
                        param,
                        this.model.getProperty(propertyID, param)));

                // 0x81 becomes a warning and other codes an error; both follow the current-value
                // notification above.
                if (err == 0x81)
                {
                    this.model.notifyWarning(new WarningEventArgs(err) );
                }
                else
                {
                    this.model.notifyError(new ErrorEventArgs(err));
                }
            }

            this.LastError = err;
            
            return true;
        }
    }

    public class TerminateCommand : CameraCommand
    {
        public TerminateCommand(CameraModel model) : base(model)
        {
        }
        public override bool execute()
        {
            // LastError is EDS_ERR_OK whatever UIUnLock and CloseSession return.
            uint err = CameraModel.EDS_ERR_OK;

            this.model.UIUnLock( true );
            this.model.CloseSession();

            this.LastError = err;

            return true;
        }
    }

    class UILockCommand : CameraCommand
    {
        private bool islock;
        /// <summary>
        /// Shared args whose Succeed flag is filled in before notifyUILock or notifyUIUnLock, so
        /// listeners read the outcome from this object.
        /// </summary>
        private UILockedEventArgs e;

        public UILockCommand(CameraModel model, bool islock, UILockedEventArgs e) : base(model)
        {
            this.islock = islock;
            this.e = e;
        }

        public override CommandType CommandType
        {
            get
            {
                // The UILock type makes put append this command at the tail without searching, so
                // locks and unlocks keep their arrival order among tail-appended commands.
                return CommandType.UILock;
            }
        }

        public override bool execute()
        {
            uint err = 0;
            
            if (this.islock)
            {
                err = this.model.UILock();
                this.e.Succeed = (err == CameraModel.EDS_ERR_OK);
                this.model.notifyUILock(this.e);
                if (err != 0)
                {
                    if (err == 0x81)
                    {
                        this.model.notifyWarning(new WarningEventArgs(err));
                        // After a 0x81 warning on lock, the worker waits 200 ms before taking the
                        // next command.
                        System.Threading.Thread.Sleep( 200 );
                    }
                    else
                    {
                        this.model.notifyError(new ErrorEventArgs(err));
                    }
                }
            }
            else
            {
                // This path passes false to UIUnLock, while TerminateCommand passes true.
                err = this.model.UIUnLock( false );
                this.e.Succeed = (err == CameraModel.EDS_ERR_OK);
                this.model.notifyUIUnLock(this.e);
                if (err != 0)
                {
                    if (err == 0x81)
                    {
                        this.model.notifyWarning(new WarningEventArgs(err));
                    }
                    else
                    {
                        this.model.notifyError(new ErrorEventArgs(err));
                    }
                }
            }
            this.LastError = err;
            return true;
        }
    }

    /// <summary>
    /// State is fixed at construction. Succeed starts false and is set by UILockCommand before it
    /// notifies.
    /// </summary>
    public class UILockedEventArgs : EventArgs
    {
        private object state;
        private bool succeed;

        public UILockedEventArgs()
        {
        }

        public UILockedEventArgs(object state)
        {
            this.state = state;
        }

        public object State
        {
            get
            {
                return state;
            }
        }

        public bool Succeed
        {
            get
            {
                return this.succeed;
            }
            set
            {
                this.succeed = value;
            }
        }
    }


    /// <summary>
    /// Cause stays 0 unless the two-argument constructor is used; the commands above use only the
    /// one-argument form.
    /// </summary>
    public class WarningEventArgs : EventArgs
    {
        private uint warningCode;

        private uint cause;

        public WarningEventArgs(uint warningCode)
        {
            this.warningCode = warningCode;
        }

        public WarningEventArgs(uint warningCode, uint cause)
        {
            this.warningCode = warningCode;
            this.cause = cause;
        }

        public uint WarningCode
        {
            get
            {
                return this.warningCode;
            }
        }

        public uint Cause
        {
            get
            {
                return this.cause;
            }
        }
    }


    /// <summary>
    /// Immutable wrapper around a single uint count.
    /// </summary>
    public class WillSoonShutDownEventArgs : EventArgs
    {
        private uint count;

        public WillSoonShutDownEventArgs(uint count)
        {
            this.count = count;
        }

        public uint Count
        {
            get
            {
                return this.count;
            }
        }
    }
}
