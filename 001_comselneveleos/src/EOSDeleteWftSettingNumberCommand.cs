/*
 * Asks the SDK to delete a setting, chosen by type and number, on the command's camera, storing
 * any failure in mError.
 */
namespace com.selnevel.eos
{

	internal class EOSDeleteWftSettingNumberCommand : EOSCameraCommand
	{
		private int mType;
		private int mNumber;

		public EOSDeleteWftSettingNumberCommand(EOSCamera inCamera, int inType, int inNum) : base(inCamera)
		{
			mType = inType;
			mNumber = inNum;
		}

		public override void executeCommand()
		{
			try
			{
				// EOSException keeps its Error code; every other exception becomes UNKNOWNERROR.
				EOSException.throwIfSDKError_(EDSDK.EdsDeleteWftSettingNumber(mCamera.getCameraRef(), mType, mNumber));
			}
			catch (EOSException e)
			{
				mError = e.Error;
			}
			catch (System.Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
