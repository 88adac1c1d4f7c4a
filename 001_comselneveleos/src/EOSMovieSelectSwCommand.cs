/*
 * Sends one of two camera commands, chosen by whether the parameter is zero. Any exception raised
 * is recorded in mError instead of being thrown.
 */
namespace com.selnevel.eos
{
	using System;
	
	internal class EOSMovieSelectSwCommand:EOSCameraCommand
	{
		private int mParameter;
		
		public EOSMovieSelectSwCommand(EOSCamera inCamera, int inParameter):base(inCamera)
		{
			mParameter = inParameter;
		}
		
		public override void  executeCommand()
		{
			try
			{
				int result = EOSError.EOS_ERR_OK;
				
				// Zero sends 264; any other value sends 263.
				if (mParameter == 0)
				{
					EDSDK.EdsSendCommand(mCamera.getCameraRef(), 264, 0);
				}
				else
				{
					EDSDK.EdsSendCommand(mCamera.getCameraRef(), 263, 0);
				}

				EOSException.throwIfSDKError_(result);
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
