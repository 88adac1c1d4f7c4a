/*
 * Switches the camera's wireless setting to the given number through the SDK. An SDK failure is
 * stored as the command error, and any other exception as UNKNOWNERROR.
 */
using System;

namespace com.selnevel.eos
{
	internal class EOSChangeWftSettingNumberCommand : EOSCameraCommand
	{
		private int mNumber;

		public EOSChangeWftSettingNumberCommand(EOSCamera inCamera, int inNum) : base(inCamera)
		{
			mNumber = inNum;
		}

		public override void executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsChangeWftSettingNumber(mCamera.getCameraRef(), mNumber));
			}
			catch(EOSException e)
			{
				mError = e.Error;
			}
			catch(Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}

	}

}
