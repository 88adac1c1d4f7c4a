using System;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Reads one camera property, or a fixed set when the ID is 0xFFFF, under a temporary lock.
    /// </summary>
    class GetPropertyCommand : CameraCommand
    {
        private PropertyChangedEventArgs e;
        public GetPropertyCommand(CameraModel model, PropertyChangedEventArgs e) :
            base(model)
        {
            this.e = e;
        }

        /// <summary>
        /// Used by the processor to merge duplicate pending reads with the same ID and Param.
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
                // 0xFFFF asks for the whole set in this order; the first error stops the rest.
                if (propertyID == 0xFFFF)
                {
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x400, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x406, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x405, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x402, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x407, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x403, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x100, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x401, inParam);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = model.DownloadProperty(0x106, inParam);
                    }
                }
                else
                {
                    err = model.DownloadProperty(propertyID, inParam);
                }
            }

            // Unlock only when the lock was actually taken.
            if (unlockReady)
            {
                model.TemporaryUnLock();
            }

            switch (err)
            {
                case EDSDK.EDS_ERR_OK:
                // Error 7 is ignored, and 129 is reported as a warning rather than an error.
                case 7:
                    break;

                default:
                    if (err == 129)
                    {
                        model.notifyWarning(new WarningEventArgs(err));
                    }
                    else
                    {
                        model.notifyError(new ErrorEventArgs(err));
                    }
                    break;
            }

            LastError = err;

            return true;
        }
    }
}
