/*
 * Asks the model to reset the camera's mirror lock-up state and reports any failure to its
 * listeners.
 */
using EdsError = EDSDKLib.EDSDK;
namespace BellaLin
{
	/// <summary>
	/// ミラーアップ状態をリセットするコマンドクラスです。
	/// </summary>
	internal class ResetMirrorUpStateCommand : CameraCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="model"></param>
		public ResetMirrorUpStateCommand(CameraModel model)
			: base(model)
		{
		}
		/// <summary>
		/// 実行
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			uint err = 0;
			
			//ミラーアップ状態をリセットする
			err = model.ResetMirrorLockUpState();

			// A busy device is reported as a warning and any other failure as an error.
			if (err != EdsError.EDS_ERR_OK)
			{
				if (err == EdsError.EDS_ERR_DEVICE_BUSY)
				{
					this.model.notifyWarning(new WarningEventArgs(err));
				}
				else
				{
					this.model.notifyError(new ErrorEventArgs(err));
				}
			}

			LastError = err;

			// Returns true whatever happens; LastError holds the result code.
			return true;
		}
	}
}
