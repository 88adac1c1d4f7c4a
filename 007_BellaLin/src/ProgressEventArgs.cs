/*
 * Event data reporting progress as one integer percentage, read through PercentDone; the value is
 * stored as given, with no range check.
 */
using System;

namespace BellaLin
{
    public class ProgressEventArgs:System.EventArgs
    {
        #region field
        int percentDone;
        #endregion
        // コンストラクタ
        public ProgressEventArgs(int percentDone):base()
        {
            this.percentDone = percentDone;
        }

        // プロパティ
        public int PercentDone
        {
            get { return this.percentDone; }
        }
    }
}
