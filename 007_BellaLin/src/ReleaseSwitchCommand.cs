/*
 * Drives the camera's release switch with the given parameter. It skips the call while the model
 * reports its flash busy and reports a busy device as a warning.
 */
using EdsError = EDSDKLib.EDSDK;
using System.Diagnostics;

namespace BellaLin
{
	/// Release switch command class
	internal class ReleaseSwitchCommand : CameraCommand
	{
		private int param;

		public int Param
		{
			get { return this.param; }
		}

		public bool IsSW2
		{
			// True only when both low bits are set, for example for param 3 or 7, but not for 1 or
			// 2.
			get { return ((this.param & 0x03) == 0x03); }
		}

		/// Constructor
		public ReleaseSwitchCommand(CameraModel model, SendCommandEventArgs e)
			: base(model)
		{
			this.param = e.Param;
		}

		public override CommandType CommandType
		{
			get { return CommandType.ReleaseSwitch; }
		}

		/// Execution
		public override bool execute()
		{
			uint err = 0;

			Debug.WriteLine("ReleaseSwitchCommand.execute() param : " + this.param);

			// ストロボがビジー状態の場合は実行しない
			if (this.model.IsStroboBusy)
			{
				err = EdsError.EDS_ERR_DEVICE_BUSY;
			}

			// 何か処理が実行されていたらそこで切り上げる
			if (err == EdsError.EDS_ERR_OK)
			{
				err = this.model.ReleaseSwitch(this.param);
			}

			// On success with a nonzero param, a warning carrying the OK code is raised, while
			// param 0 raises nothing. Any error other than busy is turned into OK, so it is
			// neither reported nor stored in LastError.
			switch (err)
			{
				case EdsError.EDS_ERR_OK:
					// 操作が正常に行われた場合
					if (this.param != 0)
					{
						this.model.notifyWarning( new WarningEventArgs( err ) );
					}
					break;
				case EdsError.EDS_ERR_DEVICE_BUSY:
					// ビジー状態
					break;
				default:
					err = EdsError.EDS_ERR_OK;
					break;
			}

			if( err != EdsError.EDS_ERR_OK )
			{
				if( err == EdsError.EDS_ERR_DEVICE_BUSY )
				{
					this.model.notifyWarning(new WarningEventArgs(err));
				}
			}

			LastError = err;

			return true;
		}
	}
}
