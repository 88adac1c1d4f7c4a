/*
 * Runs the camera's disconnect as a command, keeping any thrown exception as the command's error
 * code instead of letting it propagate.
 */
namespace com.selnevel.eos
{

	using System;
    internal class EOSDisConnectCameraCommand : EOSCameraCommand
    {
		public EOSDisConnectCameraCommand(EOSCamera inCamera) : base(inCamera)
		{
		}
		public override void executeCommand()
		{
			try
			{
				mCamera.disconnect();
			}
			catch (EOSException ex)
			{
				mError = ex.Error;
			}
			catch (Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
