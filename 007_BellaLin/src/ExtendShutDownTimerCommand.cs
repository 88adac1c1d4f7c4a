/*
 * Asks the camera to extend its auto power-off timer, reporting BUSY as a warning and any other
 * failure as an error.
 */
using System;
using EDSDKLib;

namespace BellaLin {
	class ExtendShutDownTimerCommand : CameraCommand {
		public ExtendShutDownTimerCommand(CameraModel model) : base(model) {
		}
		
		public override bool execute() {
			
			UInt32 err = ErrorCode.OK;
			
			if (err == ErrorCode.OK) {
				err = model.ExtendShutDownTimer();
			}

			if (err != ErrorCode.OK)
			{
				if(err == ErrorCode.BUSY) {
					model.notifyWarning(new WarningEventArgs(err));
				} else {
					model.notifyError(new ErrorEventArgs(err));
				}
			}
			LastError = err;
			return true;
		}
	}
}
