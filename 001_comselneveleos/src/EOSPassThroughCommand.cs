/*
 * Sends the stored pass-through structure to the camera through EdsSendCommandEx with command
 * 4096. A failing SDK result is stored in mError, and any other exception becomes UNKNOWNERROR.
 */
namespace com.selnevel.eos
{
	using System;
	
	internal class EOSPassThroughCommand:EOSCameraCommand
	{
		
		private EOSData.EOSPassThrough mPassThrough;
		
		public EOSPassThroughCommand(EOSCamera inCamera, EOSData.EOSPassThrough inOutValue):base(inCamera)
		{
            mPassThrough = inOutValue;
		}
		
		public override void  executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSendCommandEx(mCamera.getCameraRef(), 4096, mPassThrough));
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
