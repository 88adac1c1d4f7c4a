/*
 * Passes a downloaded byte count and a reset flag to the model's capacity update while a session
 * is open, reporting a failed update as an error. With no open session nothing is sent and
 * LastError is 0; execute always returns true.
 */
using EDSDKLib;

namespace BellaLin
{
    public class SendCapacityCommand : CameraCommand
    {
        private uint downloadBytes;
        private bool forceReset;

        public SendCapacityCommand(CameraModel model, uint downloadBytes, bool forceReset) :
            base(model)
        {
            this.downloadBytes = downloadBytes;
            this.forceReset = forceReset;
        }

        public override bool execute()
        {
            uint err = 0;// EDSDK.EDS_ERR_OK;
            if(model.IsOpenSessioned)
            {
                err = model.UpdateCapacity(this.downloadBytes, this.forceReset);
            }

            if (err != EDSDK.EDS_ERR_OK)
            {
                model.notifyError(new ErrorEventArgs(err));
            }

            LastError = err;
            return true;

        }
    }
}
