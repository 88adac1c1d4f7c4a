/*
 * Reads one camera property into the model under a temporary lock, or for the id 0xFFFF a fixed
 * set of nine exposure and image settings. Busy is reported as a warning and other failures as
 * errors. execute always returns true, so the Processor never retries it. PorpertyID and Param are
 * exposed so the Processor can drop a new request matching a queued one.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    class GetPropertyCommand : CameraCommand
    {
        private PropertyChangedEventArgs e;
        public GetPropertyCommand(CameraModel model, PropertyChangedEventArgs e) :
            base(model)
        {
            this.e = e;
        }

        /// <summary>
        /// Read by Processor.put to compare queued reads; the setters write through to the event
        /// args.
        /// </summary>
        public uint PorpertyID
        {
            get { return e.PropertyID; }
            set { e.PropertyID = value; }
        }

        public int Param
        {
            get { return e.Param; }
            set { e.Param = value; }
        }

        public override CommandType CommandType
        {
            get { return CommandType.GetProperty; }
        }

        public override bool execute()
        {
            uint propertyID = e.PropertyID;
            int inParam = e.Param;

            UInt32 err = EDSDK.EDS_ERR_OK;

            // Set only after the lock succeeded, so TemporaryUnLock runs only when this call holds
            // the lock.
            bool unlockReady = false;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = model.TemporaryLock();
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                unlockReady = true;
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // The nine properties are read in this order; the first failure skips the rest and
                // its code is the one reported.
                if (propertyID == 0xFFFF)
                {
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_AEMode, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_Tv, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_Av, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_ISOSpeed, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_ExposureCompensation, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_MeteringMode, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_ImageQuality, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_DriveMode, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(EDSDK.PropID_WhiteBalance, inParam);
                    }
                }
                else
                {
                    err = model.DownloadProperty(propertyID, inParam);
                }
            }

            // Unlocking happens before any notification is raised.
            if (unlockReady)
            {
                model.TemporaryUnLock();
            }

            switch (err)
            {
                case EDSDK.EDS_ERR_OK:
                // Not supported is ignored, and busy is reported as a warning rather than an error.
                case EDSDK.EDS_ERR_NOT_SUPPORTED:
                    break;

                default:
                    if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
                    {
                        model.notifyWarning(new WarningEventArgs(err));
                    }
                    else
                    {
                        model.notifyError(new ErrorEventArgs(err));
                    }
                    break;
            }

            // LastError keeps the raw code, including a not-supported result that raised no
            // notification.
            LastError = err;

            return true;
        }
    }
}
