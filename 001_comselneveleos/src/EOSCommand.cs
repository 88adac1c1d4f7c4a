using System;

namespace com.selnevel.eos
{

	public class EOSCommand
	{
		public enum EOS_CommandID
		{
			Command,
			CameraCommand,
			SetPropertyCommand,
			DownloadEvfCommand,
			DownloadImageCommand,
			DownloadThumbCommand,
			DownloadResizeImageCommand,
			DownloadPreviewCommand,
			DownloadMpfImageCommand,
			DownloadPartialMovieCommand,
			CommandALL
		}
		public const int PRIORITY_1 = 1, PRIORITY_2 = 2;
		protected internal int mLevel;
		protected internal EOSError mError;
		protected internal Action<EOSCommand> mCompletion;
		protected internal bool mIsConcurrent;
		protected internal bool mWaitUntilDone;
		protected internal bool mIsDone;
		protected internal EOSCommand.EOS_CommandID mCommandID;
		private IThreadRunnable mRunnable;

		/// <summary>
		/// It is called at the creation timing of command. </summary>
		/// <param name="inLevel"> Execution priority.1-100 is the standard value. </param>
		public virtual void setLevel(int inLevel)
		{
			mLevel = inLevel;
		}

		/// <summary>
		/// Execution priority is obtained. </summary>
		/// <returns> Execution priority. </returns>
		public virtual int getLevel()
		{
			return mLevel;
		}

		/// <summary>
		/// An error is returned from executeCommand(). </summary>
		/// <returns> error. </returns>
		public virtual EOSError getError()
		{
			return mError;
		}

		/// <summary>
		/// It is called at the creation timing of command. </summary>
		/// <param name="inCommandCompletion"> It is notified though it is processed </param>
		public virtual void setCompletion(Action<EOSCommand> inCommandCompletion)
		{
			mCompletion = inCommandCompletion;
		}

		/// <summary>
		/// Completion is obtained. </summary>
		/// <returns> Completion. </returns>
		public virtual Action<EOSCommand> getCompletion()
		{
			return mCompletion;
		}

		public virtual bool IsConcurrent
		{
			set
			{
				mIsConcurrent = value;
			}
		}

		public virtual bool Concurrent
		{
			get
			{
				return mIsConcurrent;
			}
		}

		public virtual bool WaitUntilDone
		{
			get
			{
				lock(this)
				{
					return mWaitUntilDone;
				}
			}
			set
			{
				lock(this)
				{
					mWaitUntilDone = value;
				}
			}
		}

		public EOSCommand.EOS_CommandID CommandID
		{
			get
			{
				return mCommandID;
			}
		}

		/// <summary>
		/// It is constructor. </summary>
		/// <param name="inCommandSet"> It is [command set ID] of command mounted. </param>
		public EOSCommand(EOS_CommandID inCommandSet)
		{
			mCommandID = inCommandSet;
			// -1 marks lowest priority: the queue skips ordered insertion for it and appends at
			// the tail.
			mLevel = -1; //	It performs by making the lowest priority. //
			mError = EOSError.NOERR;
			mCompletion = null;
			// postCommand and postCommandIfAbsent set this true again, and sendCommand sets it
			// false, so the value set here is overwritten whenever the command goes through the
			// processor.
			mIsConcurrent = true; //	False is set by only the case where we need to be exclusive. //
			mWaitUntilDone = false;
			mIsDone = false;
			mRunnable = null;
		}

		/// <summary>
		/// It is constructor. </summary>
		/// <param name="inRunnable"> Instance stored in N EOSCommand class must be generated. Instance of this class is </br> generated for performing self processing outside. </param>
		public EOSCommand(IThreadRunnable inRunnable) : this(EOS_CommandID.Command)
		{
			// Runnable commands get level 2, so a queued command keeps its place ahead of any
			// queued command with a higher level number.
			mLevel = 2;
			mRunnable = inRunnable;
		}

		public virtual bool tryCancel(object inParam)
		{
			return false;
		}

		public virtual void cancel()
		{
		}

		public virtual bool isCancel()
		{
			return false;
		}

		/// <summary>
		/// isSync true calls the completion directly. Otherwise it goes through enqueuePostMessage,
		/// which drops it while WaitUntilDone is set.
		/// </summary>
		public virtual void notifyCompletion(bool isSync)
		{
			if(isSync)
			{
				if(mCompletion != null)
				{
					mCompletion(this);
				}
			}
			else
			{
				if(mCompletion != null)
				{
					//--------------------------------------------- //
					// Command queue management class is because it is notified. //
					//--------------------------------------------- //
					enqueuePostMessage();
				}
			}
		}

		/// <summary>
		/// The command is executed. The called-you who is called-you performs a sub-class and synchronization in a thread. </summary>
		/// <returns> error. </returns>
		public virtual void execute()
		{
			// The error is reset first so a requeued command does not report the previous run's
			// failure.
			mError = EOSError.NOERR;
			// CurrentCommand is set for the whole run so sendCommand waits and tryCancelCommand
			// can reach it. It is cleared before the callback, so the callback may send another
			// command synchronously.
			EOSCommandProcessor.getInstance().CurrentCommand = this;
			if(!isCancel())
			{
				executeCommand();
			}
			EOSCommandProcessor.getInstance().CurrentCommand = null;

			// Queued commands are concurrent and notify through the posting path; commands sent
			// with sendCommand are not, and notify inline.
			notifyCompletion(!Concurrent);
		}

		public virtual void enqueuePostMessage()
		{
			if(!WaitUntilDone)
			{
				mCompletion(this);
			}
		}

		public virtual void executeCommand()
		{
			if(mRunnable != null)
			{
				mRunnable.Run();
			}
		}
	}

}
