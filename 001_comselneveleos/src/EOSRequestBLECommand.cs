/*
 * Sends a BLE request to the camera through the SDK, but only when the request value is 2. Value 1
 * and any other value skip the call and leave err at EDS_ERR_OK. SDK errors are kept in mError,
 * and any other exception becomes UNKNOWNERROR.
 */
using System;

namespace com.selnevel.eos
{
	class EOSRequestBLECommand : EOSCameraCommand
	{
		private int mRequest;
		public EOSRequestBLECommand(EOSCamera inCamera, int inRequest) : base(inCamera)
		{
			mRequest = inRequest;
		}
		public override void executeCommand()
		{
			try
			{
				int err = EDSDK.EDS_ERR_OK;
				switch (mRequest)
				{
					case 1:
						break;
					case 2:
						err = EDSDK.EdsRequestBLE(mCamera.getCameraRef(), mRequest, 0, null);
						break;
				}
				EOSException.throwIfSDKError_(err);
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
