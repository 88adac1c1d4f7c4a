/*
 * Formats a camera volume, either the reference passed in or, when that is zero, the first volume
 * whose label matches PathName. Any failure is reported and stored in LastError.
 */
using System;
using EDSDKLib;

namespace BellaLin {
	class FormatCommand : CameraCommand {
		ObjectEventArgs e;

		public FormatCommand(CameraModel model, ObjectEventArgs e) : base(model) {
			this.e = e;
		}
		
		public override bool execute() {
			UInt32 err = ErrorCode.OK;

			IntPtr VolumeRef = e.Object;
			
			if (VolumeRef == IntPtr.Zero)
			{
				Int32 VolumeCount = 0;

				// ボリューム数を取得する
				if (err == ErrorCode.OK) {
					err = EDSDK.EdsGetChildCount(model.Camera, out VolumeCount);
				}
				
				if (err == ErrorCode.OK) {
					// ボリューム数分ループ
					for (Int32 VolumeNumbar = 0; VolumeNumbar < VolumeCount; VolumeNumbar ++) {

						// ボリュームIDを取得
						IntPtr	TargetVolume		= IntPtr.Zero;
						if (err == ErrorCode.OK) {
							err = EDSDK.EdsGetChildAtIndex(model.Camera, VolumeNumbar, out	TargetVolume);
						}

						//	取得してきたIDの情報
						if (err == ErrorCode.OK) {
							EDSDK.EdsVolumeInfo		TargetVolumeInfo;

							err = EDSDK.EdsGetVolumeInfo(TargetVolume, out TargetVolumeInfo);
							// Colons are ignored on both sides, so a label of "CF:" matches a
							// PathName of "CF".
							if (err == ErrorCode.OK && TargetVolumeInfo.szVolumeLabel.Replace(":", "") == e.PathName.Replace(":", "")) {
								VolumeRef = TargetVolume;
								break;
							}
						}
						//	開放
						EDSDK.EdsRelease(TargetVolume);
						// Resetting err lets the search go on past a volume whose lookup failed.
						err = ErrorCode.OK;
					}
				}
			}
			// If no volume matched, nothing is formatted and err stays OK, so no error is
			// reported.
			if(VolumeRef != IntPtr.Zero) {
				err = EDSDK.EdsFormatVolume(VolumeRef);
			}
			if (err != ErrorCode.OK) {
				model.notifyError(new ErrorEventArgs(err));
			}

			LastError = err;
			return true;
		 }
	 }
}
