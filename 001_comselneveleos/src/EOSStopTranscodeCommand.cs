using System;

namespace com.selnevel.eos
{
	/// <summary>
	/// Stops the transcode of mItem; errors are stored in mError.
	/// </summary>
	class EOSStopTranscodeCommand : EOSCameraCommand
	{
		private EOSItem mItem;
		public EOSStopTranscodeCommand(EOSCamera inCamera, EOSItem inItem) : base(inCamera)
		{
			mItem = inItem;
		}
        public override void executeCommand()
        {
			try
			{

				EOSException.throwIfSDKError_(EDSDK.EdsStopTranscode(mCamera.getCameraRef(), mItem.getDirectoryItemRef()));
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
