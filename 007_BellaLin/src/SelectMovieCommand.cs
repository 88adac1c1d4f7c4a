/*
 * Turns the camera's movie select switch on or off through the model and reports the result code
 * to the model's listeners.
 */
using EdsError = EDSDKLib.EDSDK;
namespace BellaLin
{
    /// <summary>
    /// ムービー処理切替SW状態切替サービス制御クラス
    /// </summary>
    internal class SelectMovieCommand : CameraCommand
    {
        /// <summary>
        /// Only the value 1 means on.
        /// </summary>
        private int status=0;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model"></param>
        public SelectMovieCommand(CameraModel model, int on_off)
            : base(model)
        {
            status = on_off;
        }
        /// <summary>
        /// 実行
        /// </summary>
        /// <returns></returns>
        public override bool execute()
        {
            uint err = 0;
            //ムービー処理切替SW状態を指定制御する
            if (err == EdsError.EDS_ERR_OK)
            {
                // Any value other than 1, including 0 or 2, turns the switch off.
                if (status == 1)
                    err = model.MovieSelectSwON();
                else
                    err = model.MovieSelectSwOFF();
            }

            switch (err)
            {
                case EdsError.EDS_ERR_OK:
                    break;

                case EdsError.EDS_ERR_DEVICE_BUSY:
                // The code 0x00010080 is treated like a busy device and raised as a warning rather
                // than an error.
                case 0x00010080:

                    this.model.notifyWarning(new WarningEventArgs(err));
                    break;

                // Every other nonzero code is raised as an error.
                default:

                    this.model.notifyError(new ErrorEventArgs(err));
                    break;

            }


            LastError = err;

            // Always returns true, so callers must read LastError for the outcome.
            return true;
        }
    }
}
