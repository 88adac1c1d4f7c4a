/*
 * A single shared instance runs commands either through a queue drained by one background worker
 * or directly on the calling thread. postCommand and postCommandIfAbsent insert into a list
 * ordered by level and wake the worker, whose Run loop takes the head and calls
 * EOSCommand.execute, which records the command as CurrentCommand while it runs. sendCommand and
 * sendCancelCommand run a command on the caller's thread, using the instance's monitor to
 * coordinate with CurrentCommand; the queue list has its own lock. execute starts the worker and
 * terminate stops it.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace com.selnevel.eos
{



	internal class EOSCommandProcessor
	{
		private static EOSCommandProcessor sInstance = new EOSCommandProcessor();

		private EOSCommand mCurrentCommand;
		private List<EOSCommand> mQueue = new List<EOSCommand>();
		private bool mIsActivate;
		private Thread mProcessor;
		/// <summary>
		/// Starts signalled, so the worker's first wait returns at once. Posting sets it only when
		/// the queue goes from empty to non-empty, and terminate sets it to wake the worker for
		/// exit.
		/// </summary>
		private AutoResetEvent processorResetEvent = new AutoResetEvent(true);


		private EOSCommandProcessor()
		{
		}

		public static EOSCommandProcessor getInstance()
		{
			return sInstance;
		}

		public virtual EOSCommand CurrentCommand
		{
			get
			{
				lock(this)
				{
					return mCurrentCommand;
				}
			}
			set
			{
				lock(this)
				{
					mCurrentCommand = value;
				}
			}
		}

		public virtual void execute()
		{
			if(mProcessor == null)
			{
				mIsActivate = true;
				mProcessor = new Thread(Run);
				mProcessor.Start();
			}
		}

		public virtual void terminate()
		{
			mIsActivate = false;
			lock(this)
			{
				// Wakes any sendCommand or sendCancelCommand waiting on the monitor, and clears
				// the current command so their wait loops can end.
				Monitor.PulseAll(this);
				mCurrentCommand = null;
			}
			if(mProcessor != null)
			{
				// Wakes a worker blocked on an empty queue so it sees the cleared flag, leaves Run
				// and can be joined.
				processorResetEvent.Set();
				mProcessor.Join();
				mProcessor = null;
			}
		}

		public void tryCancelCommand(List<EOSCommand.EOS_CommandID> inCommandList, object inParam)
		{
			// Takes the queue lock before the instance lock. A null list clears every queued
			// command without touching the running one.
			lock(mQueue)
			{
				bool isCancel = false;
				if(inCommandList != null)
				{
					lock(this)
					{
						if(mCurrentCommand != null)
						{
							foreach(EOSCommand.EOS_CommandID commandID in inCommandList)
							{
								if(mCurrentCommand.mCommandID == commandID)
								{
									isCancel = mCurrentCommand.tryCancel(inParam);
									break;
								}
							}
						}
					}

					// Queued commands are scanned when the running command did not accept
					// cancellation or no parameter was given. A copy is walked so the live list
					// can shrink, and a match is removed only if its tryCancel returns true.
					if(!isCancel || inParam == null)
					{
						List<EOSCommand>.Enumerator commands = new List<EOSCommand>(mQueue).GetEnumerator();
						while(commands.MoveNext())
						{
							EOSCommand command = commands.Current;
							foreach(EOSCommand.EOS_CommandID commandID in inCommandList)
							{
								if(command.mCommandID == commandID)
								{
									isCancel = command.tryCancel(inParam);
									if(!isCancel)
									{
										break;
									}
									mQueue.Remove(command);
									break;
								}
							}
						}
					}
				}
				else
				{
					mQueue.Clear();
				}
			}
		}

		public virtual bool isSamePropertyID(EOSCommand inCommand)
		{
			bool isSame = false;
			// Only the first queued SetPropertyCommand is compared. With queued properties A then
			// B, posting B meets A first, breaks and returns false.
			if(inCommand.mCommandID == EOSCommand.EOS_CommandID.SetPropertyCommand)
			{
				lock(mQueue)
				{
					foreach(EOSCommand command in mQueue)
					{
						if(command.mCommandID == inCommand.mCommandID)
						{
							if(((EOSSetPropertyCommand)command).PropertyID != ((EOSSetPropertyCommand)inCommand).PropertyID)
							{
								break;
							}
							isSame = true;
							break;
						}
					}
				}
			}
			return isSame;
		}


		public void removeCommand(EOSCommand.EOS_CommandID inCommandSet)
		{
			removeCommand(inCommandSet, 0);
		}

		public bool removeCommand(EOSCommand.EOS_CommandID inCommandSet, int inMaxQueueSize)
		{
			// TryEnter does not wait. If another thread holds the queue lock, nothing is removed
			// and false is returned.
			if(Monitor.TryEnter(mQueue))
			{
				try
				{
					// Keeps the first inMaxQueueSize matching commands and removes later ones;
					// with a limit of 2 and three matches, the third goes. Stepping i back
					// revisits the index the next entry moved into.
					if(0 < inMaxQueueSize)
					{
						long count = 0;
						for(int i = 0;i < mQueue.Count;++i)
						{
							EOSCommand command = mQueue[i];
							if(command.mCommandID == inCommandSet)
							{
								count++;
								if(inMaxQueueSize < count)
								{
									mQueue.Remove(command);
									command = null;
									--i;
								}
							}
						}
					}
					else
					{
						for(int i = 0;i < mQueue.Count;++i)
						{
							EOSCommand command = mQueue[i];
							if(command.mCommandID == inCommandSet)
							{
								mQueue.Remove(command);
								command = null;
								--i;
							}
						}
					}
				}
				finally
				{
					Monitor.Exit(mQueue);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		public bool removeCommandAll()
		{
			if(Monitor.TryEnter(mQueue))
			{
				try
				{
					mQueue.Clear();
				}
				finally
				{
					Monitor.Exit(mQueue);
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		public virtual void postCommandIfAbsent(EOSCommand inCommand, bool isOperationQueuePriorityVeryLow)
		{
			bool isInsered = true;
			bool isInserted = false;
			Monitor.Enter(mQueue);
			try
			{
				bool startProcess = mQueue.Count == 0;
				List<EOSCommand>.Enumerator commands = mQueue.GetEnumerator();
				// Any queued command with the same command ID makes this call add nothing.
				while(isInsered && commands.MoveNext())
				{
					if(commands.Current.mCommandID == inCommand.mCommandID)
					{
						isInsered = false;
						break;
					}
				}
				if(isInsered)
				{
					// With the very-low flag the command goes to the tail whatever its level.
					if(!isOperationQueuePriorityVeryLow)
					{
						int priorityLevel = inCommand.getLevel();
						if(priorityLevel != -1) //	Priority is not the lowest and the same priority is looked for the command and it is inserted. //
						{
							int count = mQueue.Count;
							for(int i = 0;i < count;++i)
							{
								if(mQueue[i].getLevel() > priorityLevel)
								{
									inCommand.IsConcurrent = true;
									mQueue.Insert(i, inCommand);
									isInserted = true;
									break;
								}
							}
						}
					}
					if(!isInserted)
					{
						inCommand.IsConcurrent = true;
						mQueue.Add(inCommand);
					}
				}
				if(startProcess && 0 < mQueue.Count)
				{
					processorResetEvent.Set();
				}
			}
			finally
			{
			Monitor.Exit(mQueue);
			}
		}

		private EOSCommand takeCommand()
		{

			EOSCommand command = null;
			Monitor.Enter(mQueue);
			try
			{
				if(mQueue.Count > 0)
				{
					command = mQueue[0];
					mQueue.RemoveAt(0);
				}
			}
			finally
			{
			Monitor.Exit(mQueue);
			}
			return command;
		}

		public virtual EOSError sendCommand(EOSCommand inCommand)
		{
			Monitor.Enter(this);
			try
			{
				while(mCurrentCommand != null)
				{
					// 100000 ticks is 10 ms. Between waits, on the main thread, a camera command
					// polls the camera's events through EdsGetPtpCameraEvent.
					Monitor.Wait(this, new TimeSpan(100000));
					if(EOSCore.isMainthread() && inCommand is EOSCameraCommand && ((EOSCameraCommand)inCommand).Camera != null)
					{
						EDSDK.EdsGetPtpCameraEvent(((EOSCameraCommand)inCommand).Camera.getCameraRef(), 0xC197);
					}
				}
				// Marking it non-concurrent makes execute deliver its completion synchronously on
				// this thread.
				inCommand.IsConcurrent = false;
				inCommand.execute();
			}
			finally
			{
			Monitor.Exit(this);
			if(EOSCore.isMainthread())
			{
				Thread.Sleep(new TimeSpan(100000));
			}
			}

			return (inCommand.getError());
		}

		public virtual EOSError sendCancelCommand(EOSCommand inCommand)
		{
			bool timeover = false;
			bool waitdone = false;
			do
			{
			// TryEnter does not wait. If the monitor is busy, the else branch sleeps 10 ms and the
			// loop tries again.
			Monitor.TryEnter(this, ref waitdone);
			if(waitdone)
			{
				try
				{
					// The command runs at once, without first waiting for CurrentCommand to clear
					// as sendCommand does.
					inCommand.execute();
					if(!inCommand.Concurrent)
					{
						long commandexecutetime = (DateTime.Now.Ticks - 621355968000000000) / 10000;
						long checktime = 0;
						while((mCurrentCommand != null && waitdone && !timeover))
						{
							// A current command marked WaitUntilDone ends both this wait and the
							// outer loop.
							if(mCurrentCommand.WaitUntilDone)
							{
								timeover = true;
								continue;
							}
							Monitor.Wait(this, new TimeSpan(100000));
							if(EOSCore.isMainthread())
							{
								if(inCommand.mCommandID == EOSCommand.EOS_CommandID.CameraCommand && ((EOSCameraCommand)inCommand).Camera != null)
								{
									EDSDK.EdsGetPtpCameraEvent(((EOSCameraCommand)inCommand).Camera.getCameraRef(), 0xC197);
								}
							}
							else
							{
								// Ticks since the Unix epoch divided by 10000 give milliseconds,
								// and this gives whole seconds since execution. From 2000 ms on,
								// waitdone is cleared. The monitor is then released, the thread
								// sleeps 100 ms, and the outer loop executes the command again.
								checktime = ((DateTime.Now.Ticks - 621355968000000000) / 10000 - commandexecutetime) / 1000;
								if(2 <= checktime)
								{
									waitdone = false;
								}
							}
						}
					}
				}
			finally
{
					   Monitor.Exit(this);
					   if(!waitdone)
					   {
						   Thread.Sleep(new TimeSpan(1000000));
					   }
				   }
			}
			else
			{
				Thread.Sleep(new TimeSpan(100000));
			}
		  }while(!waitdone && !timeover);
			return (inCommand.getError());
		}

		public virtual void postCommand(EOSCommand inCommand)
		{
			bool isInserted = false;
			// A SetPropertyCommand that isSamePropertyID reports as already queued is dropped.
			if(isSamePropertyID(inCommand))
			{
				return;
			}
			Monitor.Enter(mQueue);
			try
			{
				bool startProcess = mQueue.Count == 0;
				inCommand.IsConcurrent = true;
				// Level -1 goes to the tail. Any other level is placed before the first queued
				// command with a strictly greater level, so equal levels keep posting order:
				// levels 1,2,2,5 plus a 2 gives 1,2,2,2,5.
				int priorityLevel = inCommand.getLevel();
				if(priorityLevel != -1)
				{
					int count = mQueue.Count;
					for(int i = 0;i < count;++i)
					{
						if(mQueue[i].getLevel() > priorityLevel)
						{
							mQueue.Insert(i, inCommand);
							isInserted = true;
							break;
						}
					}
				}
				if(!isInserted)
				{
					mQueue.Add(inCommand);
				}
				// The worker only waits after finding the queue empty, so a signal is needed only
				// when this post filled an empty queue.
				if(startProcess && 0 < mQueue.Count)
				{
					processorResetEvent.Set();
				}
			}
			finally
			{
			Monitor.Exit(mQueue);
			}
		}

		public virtual void Run()
		{
			while(mIsActivate)
			{
				EOSCommand command = takeCommand();
				if(command != null)
				{
					command.execute();
					command = null;
				}
				else
				{
					processorResetEvent.WaitOne();
				}
			}
			// Commands still queued when the worker stops are discarded without running.
			mQueue.Clear();
		}

	}

}
