/*
 * Starts or stops a bulb exposure through the camera model and records the outcome in LastError.
 * Starting locks the camera UI first and shoots only if the lock succeeded. If the shot then
 * fails, the UI is unlocked again. Stopping always attempts an unlock, and that unlock's error is
 * kept only when the stop itself succeeded. Every error except device busy is reset to 0, and busy
 * raises a warning. execute always returns true, so callers read LastError.
 */
using EDSDKLib;

namespace BellaLin
{
    class BulbTakePictureCommand : CameraCommand
    {
        #region Variables

        /// <summary>
        /// True for the command that opens the exposure and false for the one that ends it; the UI
        /// lock taken on start is released only by the stop command.
        /// </summary>
        private bool start;
        #endregion

        #region Property

        public override CommandType CommandType
        {
            get { return CommandType.TakePicture; }
        }
        #endregion

        /// <param name="model">CameraModel</param>
        /// <param name="start">true = bulb start, false = bulb stop</param>
        public BulbTakePictureCommand(CameraModel model, bool start)
            : base(model)
        {
            this.start = start;
        }

        public override bool execute()
        {
            uint err = EDSDK.EDS_ERR_OK;
            bool uiLocked = false;

            if (err == EDSDK.EDS_ERR_OK && start == true)
            {
                // The UI is locked only when starting, so the stop path never takes a second lock.
                err = model.UILock(0);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    uiLocked = true;
                }
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = model.BulbTakePicture(start);
            }
            // uiLocked keeps a start whose UILock call failed from unlocking a UI it never locked.
            if (err != EDSDK.EDS_ERR_OK && start == true && uiLocked == true)
            {
                model.UIUnLock(false);
            }
            else if (start == false)
            {
                uint unlockErr = model.UIUnLock(false);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = unlockErr;
                }
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                // Only EDS_ERR_DEVICE_BUSY survives this switch; any other code becomes 0, so
                // LastError ends up either 0 or busy.
                switch (err)
                {
                    case EDSDK.EDS_ERR_DEVICE_BUSY:
                        break;
                    default:
                        err = 0;
                        break;
                }
            }

            if ((err != EDSDK.EDS_ERR_OK) && (err == EDSDK.EDS_ERR_DEVICE_BUSY))
            {
                model.notifyWarning(new WarningEventArgs(err));
            }
            this.LastError = err;

            return true;
        }
    }
}
