/*
 * Triggers a capture under a temporary lock unless the model reports the strobe busy, in which
 * case code 129 is set and nothing is locked or shot. Only 129 is kept: any other failure is
 * replaced with 0, so it is neither reported nor stored in LastError, while 129 raises a warning.
 * execute always returns true.
 */
namespace BellaLin
{
    using EDSDKLib;

    internal class TakePictureCommand : CameraCommand
    {
        public TakePictureCommand(CameraModel model) :
            base(model)
        {
        }

        public override bool execute()
        {
            uint lastError = 0;// EDSDK.EDS_ERR_OK;
            bool unlockReady = false;
            if (model.IsStroboBusy)
            {
                lastError = 129;
            }
            if (lastError == 0)
            {
                lastError = model.TemporaryLock();
            }
            if (lastError == 0)
            {
                unlockReady = true;
            }
            if (lastError == 0)
            {
                lastError = model.TakePicture();
            }
            if (unlockReady)
            {
                model.TemporaryUnLock();
            }
            switch (lastError)
            {
                case EDSDK.EDS_ERR_OK:
                case 129:
                    break;

                default:
                    lastError = 0;// EDSDK.EDS_ERR_OK;
                    break;
            }
            if ((lastError != 0) && (lastError == 129))
            {
                model.notifyWarning(new WarningEventArgs(lastError));
            }
            LastError = lastError;
            return true;
        }

        public override CommandType CommandType
        {
            get
            {
                return CommandType.TakePicture;
            }
        }
    }
}
