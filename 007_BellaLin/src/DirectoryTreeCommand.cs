/*
 * Builds a flat list of every volume on model.Camera and every item beneath it, then sends the
 * whole list in one notifyDirectoryItemChange call. Each volume is added as a VolumeItemInfo.
 * GetDirectoryTree then appends its descendants depth-first, so each folder comes before its
 * contents. Errors inside a volume are discarded at the end of each loop pass, so one bad volume
 * does not stop the rest. Only a failed volume count reaches notifyError. execute always returns
 * true.
 */
using System;
using System.Collections.Generic;

namespace BellaLin
{
    class DirectoryTreeCommand : CameraCommand
    {
        public DirectoryTreeCommand(CameraModel model)
            : base(model)
        {
        }

        public override bool execute()
        {
            List<ObjectItemInfo> list;
            IntPtr volume = IntPtr.Zero;
            list = new List<ObjectItemInfo>();
            int count = 0;
            int n;
            uint err = EDSDKLib.EDSDK.EDS_ERR_OK;

            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                // This count is the only SDK call whose failure can reach notifyError below.
                err = EDSDKLib.EDSDK.EdsGetChildCount(model.Camera, out count);
            }
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                for (n = 0; n < count; n++)
                {
                    if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDKLib.EDSDK.EdsGetChildAtIndex(model.Camera, n, out volume);
                    }
                    if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                    {
                        ObjectItemInfo item = null;
                        EDSDKLib.EDSDK.EdsVolumeInfo info;
                        err = EDSDKLib.EDSDK.EdsGetVolumeInfo(volume, out info);
                        if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                        {
                            item = new VolumeItemInfo(ObjectItemEvent.Created, volume, info);
                            list.Add(item);
                            err = this.GetDirectoryTree(item, list);
                        }
                    }
                    // Resetting here lets the next volume be read even if this one failed, and it
                    // leaves err at OK after the loop.
                    err = EDSDKLib.EDSDK.EDS_ERR_OK;
                }
                // The list is sent even when it is empty, for example when the camera reports zero
                // volumes.
                ObjectItemInfoListArgs args = new ObjectItemInfoListArgs(list);
                model.notifyDirectoryItemChange(args);
            }
            if (err != EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                model.notifyError(new ErrorEventArgs(err));
            }

            return true;
        }

        /// <summary>
        /// Function to acquire the volume object
        /// Recursive function.
        /// </summary>
        /// <param name="item">Parent item</param>
        /// <param name="list">Result list</param>
        /// <returns>Error code</returns>
        private uint GetDirectoryTree(ObjectItemInfo item, List<ObjectItemInfo> list)
        {
            uint err = EDSDKLib.EDSDK.EDS_ERR_OK;

            int count = 0;
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                // If the child count fails, the loop is skipped and that error is returned.
                err = EDSDKLib.EDSDK.EdsGetChildCount(item.ObjectRef, out count);
                if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                {
                    for (int n = 0; n < count; n++)
                    {
                        IntPtr child = IntPtr.Zero;
                        // err is overwritten for each child, so the method returns only the code
                        // of the last step it ran. If child 0 fails and child 1 succeeds, the
                        // result is OK.
                        err = EDSDKLib.EDSDK.EdsGetChildAtIndex(item.ObjectRef, n, out child);
                        if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                        {
                            EDSDKLib.EDSDK.EdsDirectoryItemInfo dirInfo;
                            err = EDSDKLib.EDSDK.EdsGetDirectoryItemInfo(child, out dirInfo);
                            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                            {
                                EDSDKLib.EDSDK.EdsFileAttribute attr;
                                err = EDSDKLib.EDSDK.EdsGetAttribute(child, out attr);
                                // The path is the parent's path plus "/" plus the file name. A
                                // volume "CF:" with a child "DCIM" gives "CF:/DCIM", and its child
                                // "100" gives "CF:/DCIM/100".
                                ObjectItemInfo info = new ObjectItemInfo(ObjectItemEvent.Created, child, dirInfo, attr, item.SourcePath);
                                list.Add(info);

                                // Only folders (isFolder != 0) are descended into. A nested error
                                // replaces err but does not stop the remaining siblings.
                                if ((info != null) && (info.DirectoryInfo.isFolder != 0))
                                {
                                    err = this.GetDirectoryTree(info, list);
                                }
                            }
                        }
                    }
                }
            }

            // Callers should not take this value as a summary of the whole subtree, because later
            // steps overwrite earlier errors.
            return err;
        }
    }
}
