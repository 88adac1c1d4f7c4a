/*
 * Locks the UI with parameter 0, then reads the model's status and reports timer readiness, true
 * when any of six listed status flags is set, followed by the status itself. The status is read
 * and announced even if locking failed; the lock result is reported last, 129 as a warning and
 * other failures as errors. execute always returns true.
 */
namespace BellaLin
{
    public class TimerSettingReadyCommand : CameraCommand
    {
        public TimerSettingReadyCommand(CameraModel model) : base(model)
        {
        }

        public override bool execute()
        {
            uint lastError = 0;// EDSDK.EDS_ERR_OK;
            if (lastError == 0)
            {
                lastError = this.model.UILock(0);
            }
            Status status = this.model.Status;
            Status status2 = Status.SELNEVEL_EDS_STATUS_POWER | Status.SELNEVEL_EDS_STATUS_SAVETO | Status.SELNEVEL_EDS_STATUS_ISO | Status.SELNEVEL_EDS_STATUS_TV | Status.SELNEVEL_EDS_STATUS_AV | Status.SELNEVEL_EDS_STATUS_Flash;
            // One flag is enough: the masked value is non-zero as soon as any listed bit is
            // present.
            if ((status & status2) != 0)
            {
                this.model.notifyTimerSettingReady(new TimerSettingReadyEventArgs(true));
            }
            else
            {
                this.model.notifyTimerSettingReady(new TimerSettingReadyEventArgs(false));
            }
            this.model.notifyStatus(new StatusChangedEventArgs(status));
            if (lastError != 0)
            {
                if (lastError == 129)
                {
                    this.model.notifyWarning(new WarningEventArgs(lastError));
                }
                else
                {
                    this.model.notifyError(new ErrorEventArgs(lastError));
                }
            }
            this.LastError = lastError;
            return true;
        }
    }
}
