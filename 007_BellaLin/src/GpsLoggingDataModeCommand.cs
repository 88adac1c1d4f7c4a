/*
 * Switches the camera's GPS logging data mode. BUSY and GPS time-over results are reported as
 * warnings and other failures as errors, with the code kept in LastError.
 */
using System;
using EDSDKLib;

namespace BellaLin {
	class GpsLoggingDataModeCommand : CameraCommand {
		int status;

		public GpsLoggingDataModeCommand(CameraModel model, int on_off) : base(model) {
			this.status = on_off;
		}
		
		public override bool execute() {
			
			UInt32 err = ErrorCode.OK;
			
			if (err == ErrorCode.OK) {
				err = model.GpsLoggingDataMode(status);
			}

			// ビジーと時間オーバー以外はエラー
			if (err == ErrorCode.OK) {
			} else if ((err == ErrorCode.BUSY) || (err == ErrorCode.GPS_TIME_OVER)) {
				model.notifyWarning(new WarningEventArgs(err));
			} else{
				model.notifyError(new ErrorEventArgs(err));
			}

			LastError = err;
			return true;
		}
	}
}
