/*
 * Event data carrying one Status value, set by the constructor and read-only through a property
 * that has the same name as its type.
 */
using System;

namespace BellaLin
{
    public class StatusChangedEventArgs : EventArgs
    {
        #region field
        //本体の状態
        
        private Status status;
        #endregion

        // コンストラクタ
        public StatusChangedEventArgs(Status status):base()
        {
            this.status = status;
        }

        #region property
        public Status Status
        {
            get { return this.status; }
        }
        #endregion
    }
}
