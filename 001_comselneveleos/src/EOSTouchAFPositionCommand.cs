/*
 * Sets the camera's frame point to the given X and Y coordinates through EdsSetFramePoint. SDK
 * errors are kept in mError, and others become UNKNOWNERROR.
 */
using System;

namespace com.selnevel.eos
{
	class EOSTouchAFPositionCommand : EOSCameraCommand
	{
		private int mPosX;
		private int mPosY;
		public EOSTouchAFPositionCommand(EOSCamera inCamera, int inPosX, int inPosY) : base(inCamera)
		{
			mPosX = inPosX;
			mPosY = inPosY;
		}
		public override void executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSetFramePoint(mCamera.getCameraRef(), mPosX, mPosY));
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
