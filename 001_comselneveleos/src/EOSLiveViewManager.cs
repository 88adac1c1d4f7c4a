/*
 * A single shared instance drives live view by running a background thread that keeps queueing
 * frame-download commands for the connected camera. startLiveView, stopLiveView, conditionUpdate
 * and terminate change the run flag and mode under lock(this), then set or reset
 * processorResetEvent, which paces and blocks the loop in Run. execute must be called first,
 * because it creates the thread. terminate sets the flag to -1, wakes the thread and joins it.
 * Each download command fetches one frame and, on success, posts an update event carrying that
 * frame to the UI synchronization context.
 */
using System;
using System.Threading;

namespace com.selnevel.eos
{
	internal class EOSLiveViewManager
	{
        /// <summary>
        /// Run reads this as 1 to download frames, 0 to sleep and -1 to leave its loop; every write
        /// happens under lock(this).
        /// </summary>
        private int mLiveViewRun;

        //安全なスレッド終了処理のために追加
        AutoResetEvent processorResetEvent = new AutoResetEvent(true);
        
        private int mTransactionID = 0x10000000;

		public static EOSLiveViewManager getInstance()
		{
            return sInstance;
		}
		
        /// <summary>
        /// This is the loop condition in Run, read under the same lock as the writers.
        /// </summary>
        private int LiveViewRun
        {
		    get
		    {
		        lock(this)
		        {
		            return mLiveViewRun;
		        }
		    }
        }
		
		/// <summary>
		/// Run reads 1 as a wait of up to 1000 ms before each frame, 2 as a block until signalled,
		/// and any other value as a wait of up to 10 ms.
		/// </summary>
		private int mLiveViewMode;
		
		private static EOSLiveViewManager sInstance = new EOSLiveViewManager();
		
		Thread mProcessor;

		CancellationTokenSource cancellationToken;
		CancellationToken token;

		private EOSLiveViewManager()
		{
			mLiveViewMode = 0;
		}

		public virtual void  execute()
		{
			// A second call does nothing until terminate clears mProcessor.
			if (mProcessor == null)
			{
				mProcessor = new Thread(new ThreadStart(Run));

				cancellationToken = new CancellationTokenSource();
				token = cancellationToken.Token;

				mProcessor.Start();
			}
		}
		
		public virtual void  terminate()
		{
			if (mProcessor != null)
			{
				lock(this)
				{
					// -1 ends Run's do-while. The Set below wakes the thread if it is blocked in
					// WaitOne, so Join can return.
					mLiveViewRun = - 1;
					System.Threading.Monitor.Pulse(this); //NOTIFY
				}
				processorResetEvent.Set();
				mProcessor.Join();
				mProcessor = null;
			}
		}
		
		public virtual void  startLiveView()
		{
			lock(this)
			{
				mLiveViewRun = 1;
				processorResetEvent.Set();
			}
		}
		
		public virtual void  stopLiveView()
		{
			lock(this)
			{
				mLiveViewRun = 0;
				// Queued download commands are dropped and the event is reset, so the next WaitOne
				// in Run blocks until startLiveView or terminate.
				EOSCommandProcessor.getInstance().removeCommand(EOSCommand.EOS_CommandID.DownloadEvfCommand);
				processorResetEvent.Reset();
			}
		}
		
		public virtual void  conditionUpdate()
		{
			lock(this)
			{
				EOSCamera connectCamera = EOSCore.getInstance().getConnectedCamera();
                
				if (connectCamera != null)
				{
					// The mode is refreshed only when a camera is connected; otherwise the old
					// mode is kept.
					mLiveViewMode = connectCamera.getLiveViewState().getLiveViewMode();
				}
				EOSCommandProcessor.getInstance().removeCommand(EOSCommand.EOS_CommandID.DownloadEvfCommand);
				processorResetEvent.Reset();
			}
		}

		public virtual void  Run()
		{
			do 
{
				int liveViewRun;
				int mode;
				lock(this)
				{
					liveViewRun = mLiveViewRun;
					mode = mLiveViewMode;
				}
				
				// The flag and mode are copied under the lock so one pass acts on a consistent
				// pair.
				if (liveViewRun == 1)
				{
					EOSCamera connectCamera = EOSCore.getInstance().getConnectedCamera();
					if (connectCamera != null)
					{
						if (mode != 2)
						{
							//Movie Live View
							if (mode == 1)
							{
								processorResetEvent.WaitOne(1000);
							}

							//Photo Live View
							else 
							{
								// Unsignalled, photo mode waits 10 ms here plus 20 ms at the end
								// of the pass, so a command is posted about every 30 ms.
								processorResetEvent.WaitOne(10);
							}

							EOSLiveViewManager.EOSDownloadEvfCommand command = new EOSLiveViewManager.EOSDownloadEvfCommand(connectCamera, this);
							
							if (command != null)
							{
								command.setLevel(4);
                                // The level is set to 4 just before this, so the second argument
                                // is always true here.
                                EOSCommandProcessor.getInstance().postCommandIfAbsent(command, (command.getLevel() == 4));

                                command = null;
							}
							
						}
						else if (mLiveViewMode == 2)
						{
							// This checks the field itself rather than the snapshot, and it waits
							// without a timeout.
							processorResetEvent.WaitOne();
						}
					}
				}
				else if (mLiveViewRun == 0)
				{

					processorResetEvent.WaitOne();
				}
				processorResetEvent.WaitOne(20);
			}
            while (LiveViewRun != - 1);
		}

		/// <summary>
		/// A queued command that downloads one live-view frame from its camera and hands that frame
		/// to the UI context as an update event.
		/// </summary>
		internal class EOSDownloadEvfCommand:EOSCameraCommand
		{
			private EOSLiveViewManager mLvManager;

			public EOSDownloadEvfCommand(EOSCamera inCamera, EOSLiveViewManager inLvManager) : base(inCamera, EOS_CommandID.DownloadEvfCommand)
			{
                mLvManager = inLvManager;
			}

			public override void  executeCommand()
			{
				try
				{
					if (!mCamera.getCameraRef().Equals(IntPtr.Zero))
					{
						EOSData.EOSLiveViewData outLiveViewData;

						int result = EOSDownload.DownloadLiveViewData(mCamera.getCameraRef(), out outLiveViewData);
						
						// A result of 128 is turned into a camera-type EOSException, which the
						// catch below stores in mError.
						EOSException.throwIf_(result == 128, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_CAMERA, 128));

                        if (result == EOSError.EOS_ERR_OK)
						{
							// The frame is used on the UI context and disposed there right after
							// fireEvent returns.
							EOSCore.getInstance().getUiSyncContext().Post(_ =>
                            {

								EOSEvent evt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_LIVE_VIEW_UPDATE, outLiveViewData);
							    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, EOSCore.getInstance().getConnectedCamera(), evt);
							    outLiveViewData.Dispose();
                            }, null);
						}
					}
				}
				catch (EOSException e)
				{
					// Errors are stored in mError rather than rethrown.
					mError = e.Error;
				}
				catch (System.Exception e)
				{
					mError = EOSError.UNKNOWNERROR;
				}
			}
		}
	}
}
