/*
 * Event data carrying a warning code and an optional cause code; the one-argument constructor
 * leaves Cause at 0. Both values are read-only after construction.
 */
using System;

namespace BellaLin
{
    public class WarningEventArgs:EventArgs
    {
        /// <summary>A setting cannot change while the camera records a movie; shown as the busy warning.</summary>
        public const uint SETTING_NG_RECORD_STATUS = 0x81;

        /// <summary>
        /// WARN_CAPTURE_DOING takes its value from SETTING_NG_RECORD_STATUS, so both are 0x81 and
        /// either one matches a warning code of 0x81.
        /// </summary>
        public enum Action : uint { WARN_CAPTURE_DOING = SETTING_NG_RECORD_STATUS }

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
