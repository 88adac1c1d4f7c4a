/*
 * Loads property descriptions into the model under a temporary lock, either for the requested id
 * or, for 0xFFFF, for a fixed sequence of five ids that stops at the first failure. Code 129 is
 * reported as a warning and any other non-zero result as an error; execute always returns true.
 */
namespace BellaLin
{
    using EDSDKLib;

    internal class GetPropertyDescCommand : CameraCommand
    {
        private PropertyDescChangedEventArgs e;

        public GetPropertyDescCommand(CameraModel model, PropertyDescChangedEventArgs e) : base(model)
        {
            this.e = e;
        }

        public override bool execute()
        {
            uint propertyID = this.e.PropertyID;
            int inParam = this.e.Param;
            uint lastError = 0;
            // Becomes true only after a successful lock, so the unlock below runs only in that
            // case.
            bool unlockReady = false;
            if (lastError == 0)
            {
                lastError = this.model.TemporaryLock();
            }
            if (lastError == 0)
            {
                unlockReady = true;
            }
            if (lastError == 0)
            {
                if (propertyID == 0xFFFF)
                {
                    if (lastError == 0)
                    {
                        lastError = this.model.DownloadPropertyDesc(0x400, inParam);
                    }
                    if (lastError == 0)
                    {
                        lastError = this.model.DownloadPropertyDesc(0x406, inParam);
                    }
                    if (lastError == 0)
                    {
                        lastError = this.model.DownloadPropertyDesc(0x405, inParam);
                    }
                    if (lastError == 0)
                    {
                        lastError = this.model.DownloadPropertyDesc(0x402, inParam);
                    }
                    if (lastError == 0)
                    {
                        lastError = this.model.DownloadPropertyDesc(0x407, inParam);
                    }
                }
                else
                {
                    lastError = this.model.DownloadPropertyDesc(propertyID, inParam);
                }
            }
            if (unlockReady)
            {
                this.model.TemporaryUnLock();
            }
            // Unlike GetPropertyCommand, no code is ignored here: every non-zero result raises a
            // notification.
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
            this.LastError = lastError;
            return true;
        }

        /// <summary>
        /// Commands of this type skip the Processor's 1 ms pause before execution.
        /// </summary>
        public override CommandType CommandType
        {
            get
            {
                return CommandType.GetPropertyDesc;
            }
        }
    }
}
