/*
 * Passes the count of already imported items to EdsNotifyNumberOfImported. A failing SDK result,
 * or any other exception, ends up in mError.
 */
namespace com.selnevel.eos
{
	using System;
	
	internal class EOSNotifyNumberOfImportedCommand:EOSCameraCommand
	{
		private int mImportedNum;
		
		public EOSNotifyNumberOfImportedCommand(EOSCamera inCamera, int inImportedNum):base(inCamera)
		{
			mImportedNum = inImportedNum;
		}
		
		public override void  executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsNotifyNumberOfImported(mCamera.getCameraRef(), mImportedNum));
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
