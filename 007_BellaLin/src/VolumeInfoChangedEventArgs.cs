/*
 * Event data collecting volume info entries through Add, plus a Changed flag that handlers may
 * set. The list starts empty, and VoumeInfo returns the list itself, so callers can modify it.
 */
using System;
using System.Collections.Generic;

namespace BellaLin
{
    public class VolumeInfoChangedEventArgs : System.EventArgs
    {
        #region Fields
        List<EDSDKLib.EDSDK.EdsVolumeInfo> volumeInfo = new List<EDSDKLib.EDSDK.EdsVolumeInfo>();
        private bool changed;
        #endregion
        public void Add(EDSDKLib.EDSDK.EdsVolumeInfo volume)
        {
            this.volumeInfo.Add(volume);
        }
        public List<EDSDKLib.EDSDK.EdsVolumeInfo> VoumeInfo
        {
            get { return this.volumeInfo; }
        }
        public bool Changed
        {
            get { return this.changed; }
            set { this.changed = value; }
        }
    }
}
