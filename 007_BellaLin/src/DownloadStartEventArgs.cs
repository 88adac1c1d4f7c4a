/*
 * Event data holding one read-only flag, CanTakepicture, which is set once by the constructor and
 * cannot change afterwards.
 */
using System;

namespace BellaLin
{
    public class DownloadStartEventArgs : System.EventArgs
    {
        #region field
        private bool canTakePicture;
        #endregion

        #region constructor
        public DownloadStartEventArgs(bool canTakePicture)
        {
            this.canTakePicture = canTakePicture;
        }
        #endregion

        #region properties
        public bool CanTakepicture
        {
            get { return this.canTakePicture; }
        }
        #endregion
    }
}
