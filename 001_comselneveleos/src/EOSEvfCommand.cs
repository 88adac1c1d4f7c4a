/*
 * Turns one live view output on or off without disturbing the others. It reads the current Evf
 * output-device bitmask from the camera property, sets or clears the mLvType bits, and passes the
 * result to StartEvf or EndEvf. The error returned by the chosen method becomes mError.
 */
using System;

namespace com.selnevel.eos
{
	internal class EOSEvfCommand:EOSCameraCommand
	{
		public bool mIsOnoff;
		// On/Off
		public int mLvType;
		// Live View image, Movie
		
		public EOSEvfCommand(EOSCamera inCamera, bool inOnoff, int inlvType):base(inCamera)
		{
			mIsOnoff = inOnoff;
			mLvType = inlvType;
		}
		
		
		public override void  executeCommand()
		{
			mError = mIsOnoff ? startEvf() : endEvf();
		}
		
		// Start Evf
		private EOSError startEvf()
		{
			EOSError err = EOSError.NOERR;
			try
			{
				EOSData.EOSLiveViewState LVStatus = (EOSData.EOSLiveViewState) mCamera.getProperty(EOSProperty.EOS_PropID_Evf_OutputDevice).Data;
				int device = LVStatus.DeviceValue;
				// For example, current device 0x1 with mLvType 0x2 gives 0x3, so an output that is
				// already active stays on.
				device |= mLvType;
				EOSException.throwIfSDKError_(EDSDK.StartEvf(mCamera.getCameraRef(), device));
				
			}
			catch (EOSException inException)
			{
				err = inException.Error;
			}
			catch (System.Exception e)
			{
                System.Diagnostics.Debug.WriteLine(e.StackTrace);
				err = EOSError.UNKNOWNERROR;
			}
			return err;
		}
		
		// Stop Evf
		private EOSError endEvf()
		{
			EOSError err = EOSError.NOERR;
			try
			{
				EOSData.EOSLiveViewState LVStatus = (EOSData.EOSLiveViewState) mCamera.getProperty(EOSProperty.EOS_PropID_Evf_OutputDevice).Data;
				int device = LVStatus.DeviceValue;
				// Only the mLvType bits are cleared: 0x3 with mLvType 0x2 leaves 0x1.
				device &= ~ mLvType;
				EOSException.throwIfSDKError_(EDSDK.EndEvf(mCamera.getCameraRef(), device));
			}
			catch (EOSException inException)
			{
				err = inException.Error;
			}
			catch (System.Exception e)
			{
                System.Diagnostics.Debug.WriteLine(e.StackTrace);
				err = EOSError.UNKNOWNERROR;
			}
			return err;
		}
		
	}
}
