/*
 * Raises the camera's built-in flash through the model and reports any failure to the model's
 * listeners.
 */
using EdsError = EDSDKLib.EDSDK;
namespace BellaLin
{
	/// <summary>
	/// ポップアップストロボ実行サービス制御クラス
	/// </summary>
	internal class PopUpStroboCommand : CameraCommand
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="model"></param>
		public PopUpStroboCommand(CameraModel model)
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
			
			//ストロボを上げる
			err = model.PopUpBuiltInlFlash();

			// A busy device is reported as a warning and any other failure as an error. Both are
			// kept in LastError.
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

			// Returns true even on failure, so callers must read LastError for the outcome.
			return true;
		}
	}
}
