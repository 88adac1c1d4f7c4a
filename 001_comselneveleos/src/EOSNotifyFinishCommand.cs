/*
 * Reports a finish reason to the camera through EdsNotifyFinish. SDK errors are stored in mError,
 * and any other exception becomes UNKNOWNERROR.
 */
namespace com.selnevel.eos
{
	internal class EOSNotifyFinishCommand : EOSCameraCommand
	{
		private int mReason;
		
		public EOSNotifyFinishCommand(EOSCamera inCamera, int inReason):base(inCamera)
		{
			mReason = inReason;
		}
		
		public override void  executeCommand()
        {
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsNotifyFinish(mCamera.getCameraRef(), mReason));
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
	}
}
