/*
 * Event data carrying a single unsigned error code, set by the constructor and exposed read-only
 * through ErrorCode.
 */
using System;

namespace BellaLin
{
    public class ErrorEventArgs : System.EventArgs
    {
        #region fields
        uint errorCode;
        #endregion
        // コンストラクタ
        public ErrorEventArgs(uint errorCode)
        {
            this.errorCode = errorCode;
        }

        public uint ErrorCode
        {
            get { return this.errorCode; }
        }

    }
}
