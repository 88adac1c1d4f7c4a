/*
 * Sends trace lines to the operation mailslot in one of three forms: raw, prefixed with the
 * current date and time, or prefixed with the tick count and the gap since the previous
 * tick-stamped line. The WriteLine overloads format their arguments and then go through the
 * time-stamped path.
 */
namespace WFTPairing
{
    /// <summary>
    /// [UPNP][TCP]
    /// レポートクラス
    /// </summary>
    class EuReport
    {
        #region ========== Field ===========

        protected Mailslot target;

        #endregion

        #region ========== Creator ============

        /// <summary>
        /// Zero means no tick-stamped line has been sent yet, so the first gap is reported as 0.
        /// </summary>
        int tickCount = 0;

        public EuReport()
        {
            target = new Mailslot("\\\\.\\mailslot\\WFTPAIRING\\OPERATION");
        }

        #endregion

        #region ========== Private method ============

        /// <summary>
        /// Appends a newline unless the text already ends with one: "abc" becomes "abc\n", while
        /// "abc\n" is left unchanged.
        /// </summary>
        protected static string SetLF(string message)
        {
            string sandwich = "";

            // 余計なＬＦの回避
            if (message.LastIndexOf('\n') != (message.Length - 1))
            {
                sandwich = "\n";
            }

            return message + sandwich;
        }

        #endregion


        #region ========== Public method ============

        public void TraceWithTime(string message)
        {
            string work = SetLF(message);

            target.Send(System.DateTime.Now.ToString() + " : " + work);
        }


        public void TraceWithTick(string message)
        {
            int Interval = 0;
            int TickNow = System.Environment.TickCount;
            if (0 != tickCount) Interval = TickNow - tickCount;
            tickCount = TickNow;

            // With TickCount 1250 and a previous value of 1000, the prefix is "0000001250(250)msec
            // : ".
            string zerofill = string.Format("{0}({1})msec : ", TickNow.ToString("d10"), Interval);
            target.Send(zerofill + SetLF(message));
        }

        public void Trace(string message)
        {
            target.Send(message);
        }

        public void WriteLine(string format, object arg0)
        {
            TraceWithTime(string.Format(format, arg0));
        }

        public void WriteLine(string format, object arg0, object arg1)
        {
            TraceWithTime(string.Format(format, arg0, arg1));
        }

        public void WriteLine(string format, object arg0, object arg1, object arg2)
        {
            TraceWithTime(string.Format(format, arg0, arg1, arg2));
        }

        public void WriteLine(string format, object arg0, object arg1, object arg2, object arg3)
        {
            TraceWithTime(string.Format(format, arg0, arg1, arg2, arg3));
        }

        #endregion
    }
}
