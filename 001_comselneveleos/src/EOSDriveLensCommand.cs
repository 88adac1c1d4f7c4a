/*
 * Sends camera command code 0x0103 with the caller's parameter through EdsSendCommand. A nonzero
 * SDK result is stored in mError as an INTERNAL-type error, and any other exception becomes
 * UNKNOWNERROR.
 */
using System;
namespace com.selnevel.eos
{
	internal class EOSDriveLensCommand:EOSCameraCommand
	{
		private int mParameter;
		
		public EOSDriveLensCommand(EOSCamera inCamera, int inParameter):base(inCamera)
		{
			this.mParameter = inParameter;
		}
		
		public override void  executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSendCommand(mCamera.getCameraRef(), 0x0103, mParameter));
			}
			catch (EOSException inException)
			{
				mError = inException.Error;
			}
			catch (System.Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
