/*
 * Sends one camera command code to the SDK with the parameter fixed at 0. An SDK error is kept as
 * mError, and any other exception as UNKNOWNERROR.
 */
using System;

namespace com.selnevel.eos
{
	class EOSSendCameraCommand : EOSCameraCommand
	{
		protected internal int mCameraCommand;
		public EOSSendCameraCommand(EOSCamera inCamera, int inCameraCommand) : base(inCamera)
		{
			mCameraCommand = inCameraCommand;
		}
		public override void executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSendCommand(mCamera.getCameraRef(), mCameraCommand, 0));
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
