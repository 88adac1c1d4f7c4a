/*
 * Runs camera commands one at a time on a background thread fed by a list guarded by a monitor.
 * Callers submit through the Command setter, which starts the thread on first use; put reorders or
 * drops commands, take blocks until one is available, and a command whose execute returns false is
 * re-queued by reTry. Setting Active to false ends the loop, then queued downloads are finished
 * before the capture-end, capture-closed and terminate commands run. Terminate instead completes
 * everything left without running it.
 */
using System.Collections.Generic;
using System;
using System.Threading;
using EDSDKLib;

namespace BellaLin
{
    public class Processor
    {
        /// <summary>
        /// Pending commands, index 0 next; every access here holds syncObject.
        /// </summary>
        private List<CameraCommand> queue = new List<CameraCommand>();
        /// <summary>
        /// Loop flag for run; volatile because Active is set from other threads.
        /// </summary>
        private volatile bool running;
        /// <summary>
        /// Set only by the Terminate setter; selects the discard path once the loop ends.
        /// </summary>
        private volatile bool terminate;

        private Thread thread;
        private readonly object syncObject = new object();

        #region [Property]
        #region [Write Only Property]
        /// <summary>
        /// Any assigned value, false included, terminates: it marks termination and stops the loop.
        /// </summary>
        public bool Terminate
        {
            set
            {
                terminate = true;
                Active = false;
            }
        }

        /// <summary>
        /// Setting false wakes a waiting take() so run can leave its loop. run sets running to true
        /// when it starts, so a value set before then is overwritten.
        /// </summary>
        public bool Active
        {
            set
            {
                Monitor.Enter(syncObject);
                try
                {
                    running = value;
                    Monitor.PulseAll(syncObject);
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit(syncObject);
                }
            }
        }

        /// <summary>
        /// Starts the worker on demand, including again after a finished run has cleared thread.
        /// </summary>
        internal CameraCommand Command
        {
            set
            {
                if (thread == null)
                {
                    start();
                }
                put(value);
            }
        }

        public CameraCommand CaptureClosedCommand
        {
            set { captureClosedCommand = value; }
        }

        public CameraCommand TerminateCommand
        {
            set { terminateCommand = value; }
        }

        public CameraCommand CaptureEndCommand
        {
            set { captureEndCommand = value; }
        }
        #endregion
        #endregion


        public void join()
        {
            if (thread != null)
            {
                thread.Join();
            }
        }
        public bool start()
        {
            if (thread == null)
            {
                thread = new Thread(new ThreadStart(run));
                thread.IsBackground = true;
                thread.Start();
            }
            return thread != null;
        }
                     
        /// <summary>
        /// Run only when the loop ends without Terminate: captureEndCommand is repeated until it
        /// returns true once downloads have drained, then captureClosedCommand, then
        /// terminateCommand.
        /// </summary>
        private CameraCommand captureClosedCommand;
        private CameraCommand terminateCommand;
        private CameraCommand captureEndCommand;

        /// <summary>
        /// Command being executed; put treats it as the slot just past the end of the queue when
        /// looking for duplicates. After a retry it stays set until the next take.
        /// </summary>
        private CameraCommand exeCommand;
        private void run()
        {
            running = true;

            while (running)
            {
                exeCommand = take();
                if (exeCommand != null)
                {
                    // Every command except property and property-description reads waits 1 ms
                    // before executing.
                    if( exeCommand.CommandType != CommandType.GetProperty && exeCommand.CommandType != CommandType.GetPropertyDesc)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                    bool callback = exeCommand.execute();
                    // The completion callback fires on every execution, including ones that return
                    // false and are retried.
                    exeCommand.CompleteCallBack(exeCommand.LastError, callback);
                    if (!callback)
                    {
                        reTry(exeCommand);
                    }
                    else
                    {
                        exeCommand = null;
                    }
                }
            }

            if (!terminate)
            {
                if (!running)
                {
                    // 촬영종료 후 미송출 리스트 전송완료.
                    while (true)
                    {
                        System.Threading.Thread.Sleep(1);

                        // takeTransferCommand drops non-download commands without a callback. A
                        // download that returns false goes back through Command, where downloads
                        // are always appended, and is taken again until it finishes.
                        CameraCommand command = takeTransferCommand();
                        if (command != null)
                        {
                            if (!command.execute())
                            {
                                Command = command;
                            }
                            command = null;
                        }
                        else
                        {
                            // With no captureEndCommand the drain ends as soon as no download
                            // remains; otherwise that command is run every 1 ms until it returns
                            // true.
                            if (captureEndCommand == null || captureEndCommand.execute())
                            {
                                break;
                            }
                        }
                    }
                    if (captureClosedCommand != null)//device 종료
                    {
                        captureClosedCommand.execute();
                    }
                }
                if (terminateCommand != null)//session 종료
                {
                    terminateCommand.execute();
                }
            }
            else
            {
                // 미송출 리스트 삭제
                while (true)
                {
                    // Every remaining command is completed with EDS_ERR_OK and true without being
                    // executed, and neither end-of-capture nor terminate commands run.
                    CameraCommand command = takeRemainderCommand();
                    if (command == null)
                    {
                        break;
                    }
                    command.CompleteCallBack(EDSDK.EDS_ERR_OK, true);
                }
            }

            running = false;
            // Clearing thread lets a later Command assignment start a fresh worker.
            thread = null;
            GC.KeepAlive(thread);
        }

        /// <summary>
        /// Adds a command according to its type. Download, DownloadEvf, DirectoryObject and UILock
        /// are always appended. Other types walk backwards from the running command through the
        /// queue, where a duplicate can drop them or merge into a queued write; otherwise they go
        /// just after the last queued command that is not a Download, DownloadEvf, GetVolumeInfo or
        /// UILock, or to the front. Exceptions inside are caught and ignored, and the monitor is
        /// released in finally.
        /// </summary>
        private void put(CameraCommand command)
        {
            Monitor.Enter(syncObject);

            try
            {
                bool AddToFrontOK = false;
                if (command.CommandType != CommandType.Download &&
                        command.CommandType != CommandType.DownloadEvf &&
                        command.CommandType != CommandType.DirectoryObject &&
                        command.CommandType != CommandType.UILock)
                {
                    // i == queue.Count stands for exeCommand. Example: with queue [SetProperty,
                    // Download, Download], a new GetProperty passes both downloads and is inserted
                    // at index 1, ahead of them.
                    for (int i = queue.Count; i >= 0; --i)
                    {
                        CameraCommand comm = (i == queue.Count) ? exeCommand : queue[i];
                        if (comm != null)
                        {
                            // A command whose IsCallback() is true ends the walk and is appended
                            // at the end.
                            if (command.IsCallback())
                            {
                                break;
                            }
                            if (command.CommandType == CommandType.DownloadEvf
                                && comm.CommandType == CommandType.DownloadEvf)
                            {
                                // Setting AddToFrontOK without inserting drops the new command; it
                                // is neither queued nor called back.
                                AddToFrontOK = true;
                                break;
                            }
                            if (command.CommandType == CommandType.GetVolumeInfo
                              && comm.CommandType == CommandType.GetVolumeInfo)
                            {
                                AddToFrontOK = true;
                                break;
                            }
                            if (command.CommandType == CommandType.TakePicture
                              && comm.CommandType == CommandType.TakePicture)
                            {
                                AddToFrontOK = true;
                                break;
                            }
                            // A ReleaseSwitch with non-zero Param is dropped when a ReleaseSwitch
                            // is pending or running and the new one is SW2 or has the same Param.
                            if (command.CommandType == CommandType.ReleaseSwitch
                                && ((ReleaseSwitchCommand)command).Param != 0
                                && comm.CommandType == CommandType.ReleaseSwitch)
                            {
                                if (((ReleaseSwitchCommand)command).IsSW2 || 
                                    ((ReleaseSwitchCommand)command).Param == ((ReleaseSwitchCommand)comm).Param)
                                {
                                    AddToFrontOK = true;
                                    break;
                                }
                            }
                            if (command.CommandType == CommandType.GetProperty
                                && comm.CommandType == CommandType.GetProperty
                                && ((GetPropertyCommand)command).PorpertyID == ((GetPropertyCommand)comm).PorpertyID
                                && ((GetPropertyCommand)command).Param == ((GetPropertyCommand)comm).Param
                                && comm != exeCommand)
                            {
                                AddToFrontOK = true;
                                break;
                            }
                            // For a ReleaseSwitch this compares the enum's numeric order: it is
                            // placed after a command only if that command's type is not lower than
                            // its own.
                            if (command.CommandType != CommandType.ReleaseSwitch
                                || command.CommandType <= comm.CommandType)
                            {
                                if (i != queue.Count
                                    && comm.CommandType != CommandType.Download
                                    && comm.CommandType != CommandType.DownloadEvf
                                    && comm.CommandType != CommandType.GetVolumeInfo
                                    && comm.CommandType != CommandType.UILock
                                    )
                                {
                                    // A queued SetProperty with the same id and Param takes the
                                    // new Size and Data and the new command is dropped, so only
                                    // the latest value is written.
                                    if (command.CommandType == CommandType.SetProperty
                                    && comm.CommandType == CommandType.SetProperty
                                    && ((SetPropertyCommand)comm).PorpertyID == ((SetPropertyCommand)command).PorpertyID
                                    && ((SetPropertyCommand)comm).Param == ((SetPropertyCommand)command).Param)
                                    {
                                        ((SetPropertyCommand)comm).Size = ((SetPropertyCommand)command).Size;
                                        ((SetPropertyCommand)comm).Data = ((SetPropertyCommand)command).Data;
                                        AddToFrontOK = true;
                                        break;
                                    }
                                    else
                                    {
                                        queue.Insert(i + 1, command);
                                        AddToFrontOK = true;
                                        break;
                                    }
                                }
                            }
                            // Reaching index 0 without inserting puts the command at the front.
                            if (i == 0)
                            {
                                queue.Insert(0, command);
                                AddToFrontOK = true;
                                break;
                            }
                        }
                    }
                }
                if (!AddToFrontOK)
                {
                    queue.Add(command);
                }

                // Wakes take() if it is waiting on an empty queue.
                Monitor.PulseAll(syncObject);
            }
            catch
            {

            }
            finally
            {
                Monitor.Exit(syncObject);
            }
        }

        /// <summary>
        /// Blocks while the queue is empty and the loop is running; returns null once running is
        /// false, even if commands remain, leaving them to the stop handling in run.
        /// </summary>
        private CameraCommand take()
        {
            Monitor.Enter(syncObject);
            CameraCommand rtn = null;
            try
            {
                while (queue.Count == 0 && running)
                {
                    Monitor.Wait(syncObject);
                }

                if (running)
                {
                    rtn = queue[0];
                    queue.RemoveAt(0);
                }
                Monitor.PulseAll(syncObject);
            }
            catch
            { }
            finally
            {
                Monitor.Exit(syncObject);
            }
            return rtn;
        }

        /// <summary>
        /// A retried Download or DownloadEvf goes just before the first queued Download or UILock,
        /// ahead of later downloads and a pending lock; anything else goes to the end. Example:
        /// [GetProperty, Download B] plus a retried A gives [GetProperty, A, B].
        /// </summary>
        private void reTry(CameraCommand command)
        {
            Monitor.Enter(syncObject);

            try
            {

                bool AddToFrontOK = false;
                if (command.CommandType == CommandType.Download || command.CommandType == CommandType.DownloadEvf)
                {
                    for (int i = 0; i < queue.Count; i++)
                    {
                        CameraCommand comm = queue[i];
                        if (comm.CommandType == CommandType.Download || comm.CommandType == CommandType.UILock)
                        {
                            queue.Insert(i, command);
                            AddToFrontOK = true;
                            break;
                        }
                    }
                }
                if (!AddToFrontOK)
                {
                    queue.Add(command);
                }

                Monitor.PulseAll(syncObject);
            }
            catch
            {

            }
            finally
            {
                Monitor.Exit(syncObject);
            }
        }


        /// <summary>
        /// Returns the next queued Download, removing and discarding any other commands in front of
        /// it, or null once the queue is empty.
        /// </summary>
        private CameraCommand takeTransferCommand()             //촬영시 젙장 이미지 처리용
        {
            Monitor.Enter(syncObject);
            CameraCommand rtn = null;
            try
            {
                do
                {
                    rtn = null;
                    if (queue.Count > 0)
                    {
                        rtn = queue[0];
                        queue.RemoveAt(0);
                    }
                    if (rtn != null && rtn.CommandType == CommandType.Download)
                    {
                        break;
                    }
                } while (rtn != null);

            }
            catch
            { }
            finally
            {
                Monitor.Exit(syncObject);
            }
            return rtn;
        }
        /// <summary>
        /// Removes and returns the head of the queue, or null when empty; the loop body runs at
        /// most once.
        /// </summary>
        private CameraCommand takeRemainderCommand()            //archTerminate에서 호출하여 남아잇는 명령을 완료처리 
        {
            Monitor.Enter(syncObject);
            CameraCommand rtn = null;
            try
            {
                do
                {
                    rtn = null;
                    if (queue.Count > 0)
                    {
                        rtn = queue[0];
                        queue.RemoveAt(0);
                        break;
                    }
                } while (rtn != null);

            }
            catch
            { }
            finally
            {
                Monitor.Exit(syncObject);
            }
            return rtn;
        }

        /// <summary>
        /// Removes every queued DownloadThumbnailCommand except one at index 0, which the loop
        /// never reaches.
        /// </summary>
        public void cancelDownloadThumbnail()
        {
            Monitor.Enter(syncObject);

            try
            {
                for (int i = queue.Count - 1; i > 0; --i)
                {
                    CameraCommand comm = queue[i];
                    if (comm != null)
                    {
                        if (comm is DownloadThumbnailCommand)
                        {
                            queue.RemoveAt(i);
                        }
                    }
                }

                Monitor.PulseAll(syncObject);
            }
            catch
            {

            }
            finally
            {
                Monitor.Exit(syncObject);
            }
        }
    }
}
