/*
 * Refreshes the model's list of storage volumes and announces it. With EventArgs.Empty it
 * enumerates every child volume of the camera, raising a directory-item change for each one, then
 * replaces model.VolumeInfo with the collected list. With an ObjectEventArgs it re-reads one
 * volume and replaces the entries that have the same label. Both paths return true.
 */
using System;
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin
{
    class GetVolumeInfoCommand : CameraCommand
    {
        EventArgs e;
        public GetVolumeInfoCommand(CameraModel model, EventArgs e)
            : base(model)
        {
            this.e = e;
        }

        public override CommandType CommandType
        {
            get { return CommandType.GetVolumeInfo; }
        }
        public override bool execute()
        {
            uint err = EDSDK.EDS_ERR_OK;

            // Any other argument must be an ObjectEventArgs or the cast throws. This branch
            // returns without setting LastError or raising an error notification.
            if (e != EventArgs.Empty)
            {
                EDSDK.EdsVolumeInfo volumeInfoRef;
                err = EDSDK.EdsGetVolumeInfo(((ObjectEventArgs)e).Object, out volumeInfoRef);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    VolumeInfoChangedEventArgs args = new VolumeInfoChangedEventArgs();
                    args.Changed = true;
                    // Every entry is added to args, replaced or not, so listeners receive the full
                    // list.
                    for (int i = 0; i < model.VolumeInfo.Count; i++)
                    {
                        if (model.VolumeInfo[i].szVolumeLabel == volumeInfoRef.szVolumeLabel)
                        {
                            model.VolumeInfo[i] = volumeInfoRef;
                        }
                        args.Add(model.VolumeInfo[i]);
                    }
                    model.notifyVolumeInfoChanged(args);
                }

                return true;
            }


            IntPtr volumeRef = IntPtr.Zero;
            int nNoOfVolume = 0;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(model.Camera, out nNoOfVolume);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                VolumeInfoChangedEventArgs args = new VolumeInfoChangedEventArgs();
                // After a failure later iterations skip their calls, but the loop still runs to
                // nNoOfVolume and the volumes read so far are published.
                for (int i = 0; i < nNoOfVolume; i++)
                {
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDK.EdsGetChildAtIndex(model.Camera, i, out volumeRef);
                    }
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        EDSDK.EdsVolumeInfo volumeInfo;
                        err = EDSDK.EdsGetVolumeInfo(volumeRef, out volumeInfo);
                        if (err == EDSDK.EDS_ERR_OK)
                        {
                            args.Add(volumeInfo);
                            List<ObjectItemInfo> list = new List<ObjectItemInfo>();
                            list.Add(new VolumeItemInfo(ObjectItemEvent.VolumeInfoChanged, volumeRef, volumeInfo));
                            model.notifyDirectoryItemChange(new ObjectItemInfoListArgs(list));
                        }
                    }
                    // Each volume reference is released at the end of its iteration, after its
                    // notification.
                    if (volumeRef != IntPtr.Zero)
                    {
                        EDSDK.EdsRelease(volumeRef);
                        volumeRef = IntPtr.Zero;
                    }
                }
                model.VolumeInfo = args.VoumeInfo;
                model.notifyVolumeInfoChanged(args);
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
