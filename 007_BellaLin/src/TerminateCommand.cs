/*
 * Releases the UI lock, passing true, and closes the session, ignoring both results; LastError is
 * always 0 and execute returns true.
 */
namespace BellaLin
{
    public class TerminateCommand : CameraCommand
    {
        public TerminateCommand(CameraModel model) : base(model)
        {
        }

        public override bool execute()
        {
            uint lastError = 0;// EDSDK.EDS_ERR_OK;
            this.model.UIUnLock(true);
            this.model.CloseSession();
            this.LastError = lastError;
            return true;
        }
    }
}
