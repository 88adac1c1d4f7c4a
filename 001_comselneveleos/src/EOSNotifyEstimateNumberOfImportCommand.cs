/*
 * Passes the estimated import count to EdsNotifyEstimateNumberOfImport for this camera. A failing
 * SDK result, or any other exception, ends up in mError.
 */
namespace com.selnevel.eos
{
	using System;
	
	internal class EOSNotifyEstimateNumberOfImportCommand:EOSCameraCommand
	{
		private int mImportNum;
		
		public EOSNotifyEstimateNumberOfImportCommand(EOSCamera inCamera, int inImportNum):base(inCamera)
		{
			mImportNum = inImportNum;
		}
		
		public override void  executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsNotifyEstimateNumberOfImport(mCamera.getCameraRef(), mImportNum));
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
