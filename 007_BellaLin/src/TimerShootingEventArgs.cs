/*
 * Event data holding four read-only integers: a wait time in seconds and success, failure and
 * remaining counts. All four are set once by the constructor.
 */
using System;

namespace BellaLin
{
    public class TimerShootingEventArgs:System.EventArgs
    {
        #region Field
        private int waitTimeSecond;
        private int succeed;
        private int failure;
        private int remain;
        #endregion
        #region Constructor
        //constructor
        public TimerShootingEventArgs(int waitTimeSecond,int succeed,int failure,int remain) : base()
        {
            // Values are stored as passed, with no check that they are non-negative or agree with
            // each other.
            this.waitTimeSecond = waitTimeSecond;
            this.succeed = succeed;
            this.failure = failure;
            this.remain = remain;
        }
        #endregion

        #region Properties
        //waittime
        public int WaitTime
        {
            get { return this.waitTimeSecond; }
        }
        public int Succeed
        {
            get { return this.succeed; }
        }
        public int Failure
        {
            get { return this.failure; }
        }
        public int Remain
        {
            get { return this.remain; }
        }
        #endregion

    }
}
