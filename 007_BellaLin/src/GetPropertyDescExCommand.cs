/*
 * Fetches an extended property description while the camera is temporarily locked. The lookup is
 * skipped for PropID_Unknown. The lock is released only if it was actually taken, and a BUSY
 * result is reported as a warning rather than an error.
 */
using System;
using EDSDKLib;

namespace BellaLin {
	class GetPropertyDescExCommand : CameraCommand {
		PropertyDescExChangedEventArgs e;
		
		public GetPropertyDescExCommand(CameraModel model, PropertyDescExChangedEventArgs e) : base(model) {
			this.e = e;
		}

		public override CommandType CommandType
		{
			get { return CommandType.GetPropertyDesc; }
		}

		public override bool execute() {
			UInt32	err = ErrorCode.OK;

			UInt32		inPropertyID	= e.PropertyID;
			int			inParam			= e.Param;

			bool bLock = false;
			// 「一時ロック」をかける
			if (err == ErrorCode.OK) {
				err = model.TemporaryLock();
			}
			if(err == ErrorCode.OK) {
				bLock = true;
			}

			//プロパティの取得
			if (err == ErrorCode.OK && inPropertyID != EDSDK.PropID_Unknown) {
				err = model.DownloadPropertyDescEx(inPropertyID, inParam);
			}
			if(bLock) {
				model.TemporaryUnLock();
			}
			if (err != ErrorCode.OK) {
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
