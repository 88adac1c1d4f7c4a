using System;

namespace BellaLin
{
    /// <summary>
    /// Carries a warning code plus an optional cause.
    /// </summary>
    public class WarningEventArgs:EventArgs
    {
        #region fields
        uint warningCode;
        uint cause;
        #endregion

        #region constructor
        // コンストラクタ
        public WarningEventArgs(uint  warningCode):base()
        {
            this.warningCode = warningCode;
        }
        // コンストラクタ
        public WarningEventArgs(uint warningCode,uint cause)
        {
            this.warningCode = warningCode;
            this.cause = cause;
        }
        #endregion

        #region properties
        public uint WarningCode
        {
            get { return this.warningCode; }
        }
        public uint Cause
        {
            get { return this.cause; }
        }
        #endregion
    }
}
