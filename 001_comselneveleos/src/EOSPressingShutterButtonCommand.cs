/*
 * Sends camera command 4 with the caller's parameter passed through unchanged. A failing SDK
 * result is stored in mError, and any other exception becomes UNKNOWNERROR.
 */
namespace com.selnevel.eos
{
	using System;
	
	internal class EOSPressingShutterButtonCommand:EOSCameraCommand
	{
		private int mParameter;
		
		public EOSPressingShutterButtonCommand(EOSCamera inCamera, int inParameter):base(inCamera)
		{
			mParameter = inParameter;
		}
		
		public override void  executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSendCommand(mCamera.getCameraRef(), 4, mParameter));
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
