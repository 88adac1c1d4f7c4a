/*
 * Opens the camera session and, on success, runs a full volume enumeration directly on the calling
 * thread rather than through the queue; a failure to open is reported as an error, and execute
 * returns true either way.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    class OpenSessionCommand : CameraCommand 
    {

        public OpenSessionCommand(CameraModel model) : base(model)
        {
        }

        public override bool execute()
        {
            uint err = EDSDK.EDS_ERR_OK;

            err = model.OpenSession();
            if (err != EDSDK.EDS_ERR_OK)
            {
                model.notifyError(new ErrorEventArgs(err));
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                new GetVolumeInfoCommand(model, EventArgs.Empty).execute();
            }
            LastError = err;
            return true;
        }
    }
}
