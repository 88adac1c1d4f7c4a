/*
 * Event data holding one read-only flag, Ready, which is set at construction; handlers can read it
 * but cannot change it.
 */
using System;

namespace BellaLin
{
    public class TimerSettingReadyEventArgs : System.EventArgs
    {
        #region Field
        private bool ready;
        #endregion

        #region Constructor
        public TimerSettingReadyEventArgs(bool ready) : base()
        {
            this.ready = ready;
        }
        #endregion

        #region Properties
        public bool Ready
        {
            get { return this.ready; }
        }
        #endregion

    }
}
