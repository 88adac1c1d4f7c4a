/*
 * Passes the constructor's parameter unchanged to EdsSendCommand under command code 0x010D. A
 * nonzero SDK result becomes an INTERNAL-type error in mError, and other exceptions map to
 * UNKNOWNERROR.
 */
using System;
namespace com.selnevel.eos
{
	internal class EOSDrivePowerZoomCommand:EOSCameraCommand
	{
		private int mParameter;
		
		public EOSDrivePowerZoomCommand(EOSCamera inCamera, int inParameter):base(inCamera)
		{
			this.mParameter = inParameter;
		}
		
		public override void  executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSendCommand(mCamera.getCameraRef(), 0x010D, mParameter));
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
