/*
 * Reads one display-info entry from the camera and exposes its fields through State, Kind and
 * Value, each starting at -1 and staying there if not filled. The entry's mType decides what is
 * copied. Int32 entries update State only when the requested ID is 0, Standard entries update Kind
 * and Value, and other types change nothing. execute is overridden to reset mError, run the query,
 * and then call notifyCompletion with !Concurrent.
 */
using System;

namespace com.selnevel.eos
{
	internal class EOSGetDispInfoCommand:EOSCameraCommand
	{
		
		protected internal volatile int mDispInfoID;
		protected internal volatile int mState;
        protected internal volatile int mKind;
		protected internal volatile int mValue;
		
		internal const int DispInfoType_Int32 = 0;
		internal const int DispInfoType_Standard = 1;
		
		public virtual int DispInfoID
		{
			get
			{
				return mDispInfoID;
			}
		}

		public virtual int State
		{
			get
			{
				return mState;
			}
		}
		
		public virtual int Kind
		{
			get
			{
				return mKind;
			}
		}
		
		public virtual int Value
		{
			get
			{
				return mValue;
			}
		}
		
		public EOSGetDispInfoCommand(EOSCamera inCamera, int inParam):base(inCamera)
		{
			mDispInfoID = inParam;
			mState = - 1;
            mKind = - 1;
			mValue = - 1;
		}
		
		private EOSError getDispInfoData(int inDispInfoID)
		{
			EOSError err = EOSError.NOERR;
			try
			{
				EDSDK.DispInfo dispInfo = new EDSDK.DispInfo();
				EOSException.throwIfSDKError_(EDSDK.EdsGetDispInfoData(mCamera.getCameraRef(), inDispInfoID, dispInfo));
				if (dispInfo != null)
				{
					switch (dispInfo.mType)
					{
						// For example, a request for ID 0 that returns type 0 sets mState, while
						// the same type for ID 5 leaves mState at -1.
						case DispInfoType_Int32: 
							if (inDispInfoID == 0)
							{
								mState = dispInfo.mState;
							}
							break;
						
						case DispInfoType_Standard: 
							mKind = dispInfo.mKind;
							mValue = dispInfo.mValue;
							break;
						
						default: 
							break;
					}
				}
			}
			catch (EOSException inException)
			{
				err = inException.Error;
			}
			catch (System.Exception)
			{
				err = EOSError.UNKNOWNERROR;
			}
			return err;
		}
		
		public override void  executeCommand()
		{
			mError = getDispInfoData(mDispInfoID);
		}
		
		public override void  execute()
		{
			
			// 処理結果の初期化
			mError = EOSError.NOERR;
			// コマンド実行
			executeCommand();
			// 処理完了
			notifyCompletion(!Concurrent);
		}
	}
}
