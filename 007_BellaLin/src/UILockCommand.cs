/*
 * Locks or unlocks the camera UI according to islock, stores the outcome in the event args and
 * raises the matching lock or unlock notification before any warning or error. Code 129 is a
 * warning, and after a lock fails with it the thread sleeps 200 ms; other failures are errors.
 * execute always returns true. The Processor always appends these commands and puts retried
 * downloads before them.
 */
namespace BellaLin
{
    using EDSDKLib;

    internal class UILockCommand : CameraCommand
    {
        private bool islock;
        private UILockedEventArgs e;

        public UILockCommand(CameraModel model, bool islock, UILockedEventArgs e) : base(model)
        {
            this.islock = islock;
            this.e = e;
        }

        public override bool execute()
        {
            uint lastError = 0;// EDSDK.EDS_ERR_OK;
            if (this.islock)
            {
                lastError = this.model.UILock(this.e.InParam);
                // Succeed is set before the notification so listeners receive the outcome with it.
                this.e.Succeed = lastError == 0;// EDSDK.EDS_ERR_OK;
                this.model.notifyUILock(this.e);
                if (lastError != EDSDK.EDS_ERR_OK)
                {
                    if (lastError == 129)
                    {
                        this.model.notifyWarning(new WarningEventArgs(lastError));
                        System.Threading.Thread.Sleep(200);
                    }
                    else
                    {
                        this.model.notifyError(new ErrorEventArgs(lastError));
                    }
                }
            }
            else
            {
                // Unlock passes false here, while TerminateCommand passes true.
                lastError = this.model.UIUnLock(false);
                this.e.Succeed = lastError == 0;// EDSDK.EDS_ERR_OK;
                this.model.notifyUIUnLock(this.e);
                if (lastError != EDSDK.EDS_ERR_OK)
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
            }
            this.LastError = lastError;
            return true;
        }

        public override CommandType CommandType
        {
            get
            {
                return CommandType.UILock;
            }
        }
    }
}
