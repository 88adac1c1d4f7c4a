/*
 * Camera command that asks the SDK to switch the camera to the wireless setting numbered by the
 * constructor argument. An SDK failure becomes the command error, and any other exception becomes
 * UNKNOWNERROR.
 */
using System;

namespace com.selnevel.eos
{


	internal class EOSChangeWftDataCommand : EOSCameraCommand
	{
		private byte[] wftData = null;

		private int mNumber;

		public virtual byte[] WftData
		{
			get
			{
				return wftData;
			}
		}

		public EOSChangeWftDataCommand(EOSCamera inCamera, int inNum) : base(inCamera)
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
