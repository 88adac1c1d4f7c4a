/*
 * Sends the total import size and the bytes downloaded so far to
 * EdsNotifySizeOfPartialDataTransfer. Unlike the plain commands, it overrides execute to run a
 * nested task. That task clears mError, calls executeCommand and then calls notifyCompletion,
 * either inline or on a new thread depending on Concurrent.
 */
namespace com.selnevel.eos
{
	using System;
	
	internal class EOSNotifySizeOfPartialDataTransferCommand:EOSCameraCommand
	{
		private long mImportSize;
		private long mDownloadedSize;
		
		private void  InitBlock()
		{
			// The task must exist before execute is called; the constructor creates it first.
			mTask = new AnonymousClassRunnable1(this);
		}
		
		public EOSNotifySizeOfPartialDataTransferCommand(EOSCamera inCamera, long inImportSize, long inDownloadedSize):base(inCamera)
		{
			InitBlock();
			mImportSize = inImportSize;
			mDownloadedSize = inDownloadedSize;
		}
		
		public override void  executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsNotifySizeOfPartialDataTransfer(mCamera.getCameraRef(), mImportSize, mDownloadedSize));
			}
			catch (EOSException e)
			{
				mError = e.Error;
			}
			catch (System.Exception e)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
		
		/// <summary>
		/// Runs the task directly when not Concurrent; otherwise runs it on a new thread.
		/// </summary>
		public override void  execute()
		{
			// When not Concurrent, the task runs on the caller's thread and notifyCompletion
			// receives true. When Concurrent, it runs on a new thread, notifyCompletion receives
			// false, and execute returns at once.
			if (!Concurrent)
			{
				   mTask.Run();
			}
			else
			{
				new System.Threading.Thread(new System.Threading.ThreadStart(mTask.Run)).Start();
			}
		}
		
		protected internal IThreadRunnable mTask;
		
		
		internal class AnonymousClassRunnable1:IThreadRunnable
		{
			public AnonymousClassRunnable1(EOSNotifySizeOfPartialDataTransferCommand enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(EOSNotifySizeOfPartialDataTransferCommand enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			public EOSNotifySizeOfPartialDataTransferCommand Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			private EOSNotifySizeOfPartialDataTransferCommand enclosingInstance;
			public virtual void  Run()
			{
                // mError is cleared first, so any error left from an earlier run does not carry
                // into this one.
                Enclosing_Instance.mError = EOSError.NOERR;
                Enclosing_Instance.executeCommand();
                Enclosing_Instance.notifyCompletion( ( ! Enclosing_Instance.Concurrent));
            }
		}
	}
}
