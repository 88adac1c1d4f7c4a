/*
 * Sends debug text to the local mailslot \\.\mailslot\EDSDK\DEBSTR, either plain or prefixed with
 * the wall-clock time or with tick counts. TraceWithTick and every WriteLine overload share two
 * static tick fields, so the time since the previous call is measured across all instances. SetLF
 * ends each stamped line with a newline before sending.
 */
namespace BellaLin
{
    using System;
    using System.Security.Permissions;
    using System.Diagnostics;

    internal class EuReport
    {
        protected Mailslot target;
        /// <summary>
        /// Both tick fields are read once, when the class is first used, not for each instance;
        /// only TraceWithTick moves tickCount forward.
        /// </summary>
        private static int tickBase = Environment.TickCount;
        private static long tickCount = Environment.TickCount;

        public EuReport()
        {
            // 接続先を指定してインスタンス初期化
            target = new Mailslot(@"\\.\mailslot\EDSDK\DEBSTR");
        }

        protected static string SetLF(string message)
        {
            string lf = "";

            // Adds '\n' only if the last character is not one; for an empty message LastIndexOf
            // gives -1, which equals Length - 1, so nothing is added.
            if (message.LastIndexOf('\n') != (message.Length - 1))
            {
                lf = "\n";
            }

            return message + lf;
        }

        /// <summary>
        /// 時刻出力
        /// </summary>
        /// <param name="message"></param>
        public void TraceWithTime(string message)
        {

            string message_lf = SetLF(message);

            // タイムスタンプ付加
            target.Send(System.DateTime.Now.ToString() + " : " + message_lf);
        }

        /// <summary>
        /// 本クラスインスタンス生成基準からの経過時間、前回ログ出力からの経過時間出力
        /// </summary>
        /// <param name="message"></param>
        public void TraceWithTick(string message)
        {
            long diff = 0;

            // 前回ログ出力時の時間記録、経過時間計算
            long tickctrl = Environment.TickCount;
            // Example: tickBase 1000, previous call at 1500 and now 1750 give diff 250 and elapsed
            // 750, written as "0000000750(250)msec : ".
            diff = tickctrl - EuReport.tickCount;
            EuReport.tickCount = tickctrl;

            // 本クラスインスタンス生成時間を減算
            tickctrl -= EuReport.tickBase;

            string work = string.Format("{0}({1})msec : ", tickctrl.ToString("d10"), diff);

            target.Send(work + SetLF(message));
        }

        public void Trace(string message)
        {
            // Sends the text unchanged, with no time prefix and no added newline.
            target.Send(message);
        }
        public void WriteLine(string format, object arg0)
        {
            this.TraceWithTick(string.Format(format, arg0));
        }

        public void WriteLine(string format, object arg0, object arg1)
        {
            this.TraceWithTick(string.Format(format, arg0, arg1));
        }

        public void WriteLine(string format, object arg0, object arg1, object arg2)
        {
            this.TraceWithTick(string.Format(format, arg0, arg1, arg2));
        }

        public void WriteLine(string format, object arg0, object arg1, object arg2, object arg3)
        {
            this.TraceWithTick(string.Format(format, arg0, arg1, arg2, arg3));
        }

    }
}
