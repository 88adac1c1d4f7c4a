/*
 * Sends a status command code with a caller-given parameter to the camera through the SDK. An SDK
 * error is kept in mError, and any other exception becomes UNKNOWNERROR.
 */
using System;

namespace com.selnevel.eos
{
	class EOSSendStatusCommand : EOSCameraCommand
	{
		protected internal int mStatusCommand;
		protected internal int mInParam;
		public EOSSendStatusCommand(EOSCamera inCamera, int inStatusCommand, int inParam) : base(inCamera)
		{
			mStatusCommand = inStatusCommand;
			mInParam = inParam;
		}
		public override void executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSendStatusCommand(mCamera.getCameraRef(), mStatusCommand, mInParam));
			}
			catch (EOSException ex)
			{
				mError = ex.Error;
			}
			catch (Exception ex)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
