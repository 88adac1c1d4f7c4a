/*
 * Runs the pairing selection window. On construction it creates the event mailslot, takes a named
 * mutex and starts EOSUPNPSV.exe with the pairing UUID, and then a designer timer polls that
 * mailslot every 300 ms. Added messages fill a list of cameras keyed by their second field and
 * raise a tray balloon, while Complete messages drop rows that were not reported since the
 * previous Complete. Choosing a row sends a Connect message on the operation mailslot and hides
 * the window. A user close only hides it unless CloseEnable was set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using BellaLin.Properties;

namespace WFTPairing
{
    public class NoSystemMenuException : Exception
    {
        public NoSystemMenuException() : base() { }
    }

    public partial class CameraSelect : Form
    {
        #region ========== Field ===========

        //User32.dll
        [DllImport("USER32.DLL")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        [DllImport("USER32.DLL")]
        static extern uint RemoveMenu(IntPtr hMenu, uint nPosition, uint wFlags);

        [DllImport("user32.dll")]
        static extern int AppendMenu(IntPtr hMenu, int Props, int FlagsW, string text);

        // 指定したウィンドウをアクティブにする
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

         // 指定されたウィンドウを、その現在の表示状態に応じて表示または非表示にする
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        const int SC_CLOSE = 0xF060;
        const uint MF_BYCOMMAND = 0x00000000;
        const int SC_MINIMIZE = 0x0000f020;
        const int m_AboutID = 256;
        const int m_ExitID = 257;

        /// <summary>
        /// メール受信用スロットインスタンス
        /// </summary>
        Mailslot mailSlotRx;

        /// <summary>
        /// 多重起動防止用
        /// </summary>
        System.Threading.Mutex mutex;

        // MailSlotで受信したメッセージに含まれる製品名
        private List<string> detectCamera = new List<string>();
        /// <summary>
        /// Holds how many Added entries arrived in the round ended by the last Complete message,
        /// duplicates included.
        /// </summary>
        int cameraCount = 0;

        /// <summary>
        /// 閉じるボタンの使用可否
        /// </summary>
        bool isClose = false;

        NotifyIcon notifyIcon1;
        /// <summary>
        /// Write-only; each assignment subscribes the click handlers on the given icon. It must be
        /// set before the timer handles an Added message for a new camera, because that branch
        /// shows a balloon through notifyIcon1.
        /// </summary>
        public NotifyIcon NotifyIcon
        {
            set
            {
                this.notifyIcon1 = value;
                notifyIcon1.Click += notifyIcon1_Click;
                notifyIcon1.MouseDoubleClick += notifyIcon1_MouseDoubleClick;
            }
        }

        /// <summary>
        /// When true, a user-initiated close really closes the form instead of being turned into
        /// Hide by CameraSelect_FormClosing.
        /// </summary>
        public bool CloseEnable
        {
            set { this.isClose = value; }
        }


        /// <summary>
        /// アイテムを選択したときメニューの使用、未使用の参照用
        /// </summary>
        private SystemMenu m_SystemMenu = null;

        #endregion


        #region ========== Creator ===========

        public CameraSelect()
        {
            InitializeComponent();

            mailSlotRx = new Mailslot("\\\\.\\mailslot\\Global\\WFTPAIRING\\EVENT");
            mailSlotRx.OpenServer();

            mutex = new System.Threading.Mutex(true, "SELNEVEL-EOSLIB-MAINSERVER-Shutdown");

            // WFTSERVICE　/TARGETID TID /LOG
            if (Settings.Default.PairingLog)
            {
                // With PairingUUID {X} the arguments are "/WFTSERVICE /TARGETID {X} /LOG", or the
                // same string without /LOG when PairingLog is off.
                UpnpServerStart("/WFTSERVICE" +
                    " /TARGETID " + Settings.Default.PairingUUID + " /LOG");
            }
            else
            {
                UpnpServerStart("/WFTSERVICE" +
                    " /TARGETID " + Settings.Default.PairingUUID);
            }
        }

        private void CameraSelect_Load(object sender, EventArgs e)
        {
            try
            {
                // SystemMenu取得
                m_SystemMenu = SystemMenu.FromForm(this);
            }
            catch (NoSystemMenuException)
            {
                // ここでは何も処理しない
            }
        }

        private void CameraSelect_FormClosed(object sender, FormClosedEventArgs e)
        {
            mailSlotRx.CloseServer();
            mutex.Close();
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // このウィンドウを最前面に表示
            SetForegroundWindow(Handle);
            Show();
        }
        #endregion


        #region ========== Public method ==========
        /// <summary>
        /// 通信用のスロットからメッセージを受信し、処理する
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            // MailSlotからデータを受け取る
            string recvMsg = mailSlotRx.ReceiveString();
            // ReceiveString returns an empty string when no message is waiting, so each tick
            // handles at most one message and an idle tick changes nothing.
            if (recvMsg != string.Empty)
            {
                // Messages are comma-separated: "Added,name,mac,ip" fills the model, MAC and IP
                // columns in that order, and for Complete only the first field is read.
                string[] recvMsgSplit = recvMsg.Split(',');

                switch (recvMsgSplit[0])
                {
                    case "Added":
                        if (recvMsgSplit.Length >= 4)
                        {
                            // Recorded before the duplicate check, so a camera already in the list
                            // still counts as seen in this round and survives the next Complete;
                            // the same value may be added several times.
                            detectCamera.Add(recvMsgSplit[2]);
                            bool isDetect = true;
                            foreach (ListViewItem item in listView1.Items)
                            {
                                if (item.SubItems[1].Text == recvMsgSplit[2])
                                {
                                    isDetect = false;
                                }
                            }
                            // Only a camera whose second field matches no existing row's MAC
                            // column gets a row and a 10-second balloon; repeat announcements just
                            // refresh detectCamera.
                            if (isDetect)
                            {
                                ListViewItem row = new ListViewItem(new string[] { recvMsgSplit[1], recvMsgSplit[2], recvMsgSplit[3] }, -1);
                                listView1.Items.Add(row);

                                notifyIcon1.BalloonTipTitle = Resources.STR_WFT_PAIRING;
                                notifyIcon1.BalloonTipText = Resources.STR_NOTIFY_BALOONTIP_TEXT;
                                notifyIcon1.ShowBalloonTip(10000);
                            }
                        }

                        break;
                    // Rows whose MAC was not announced since the last Complete are removed.
                    // Example: rows A and B, then Added A, then Complete: removeCamera starts as
                    // [A, B], A is dropped because detectCamera holds it, and B's row is deleted.
                    case "Complete":
                        List<string> removeCamera = new List<string>();
                        foreach (ListViewItem item in listView1.Items)
                        {
                            removeCamera.Add(item.SubItems[1].Text);

                        }
                        // Both removal loops run from the end so that RemoveAt does not shift
                        // entries that have not been visited yet.
                        for (int i = removeCamera.Count - 1; i >= 0; i--)
                        {
                            if (detectCamera.IndexOf(removeCamera[i]) >= 0)
                            {
                                removeCamera.RemoveAt(i);
                            }
                        }
                        for (int i = listView1.Items.Count - 1; i >= 0; i--)
                        {
                            if (removeCamera.IndexOf(listView1.Items[i].SubItems[1].Text) >= 0)
                            {
                                listView1.Items.RemoveAt(i);
                            }

                        }
                        cameraCount = detectCamera.Count;
                        detectCamera.Clear();

                        break;

                }
                // Runs after any non-empty message, known or not, so label1 is shown exactly when
                // the list has rows.
                label1.Visible = (0 != listView1.Items.Count);
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            button1.Enabled = (0 != listView1.SelectedItems.Count);
        }

        // 外部アプリケーション起動
        public static bool UpnpServerStart(string param)
        {
            // Output is redirected and read asynchronously with no OutputDataReceived handler, so
            // the child's lines are drained and discarded. The method always returns true; a
            // failed start shows up as an exception from Process.Start.
            Process process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.FileName = "EOSUPNPSV.exe";
            process.StartInfo.Arguments = param;    // 引数文字列
            process.Start();
            process.BeginOutputReadLine();
            process.EnableRaisingEvents = true;     // プロセスの終了を監視
            process.Exited += new EventHandler(LinkedApp_Exited);

            return true;
        }

        // 起動したプロセスの終了時
        static void LinkedApp_Exited(object sender, System.EventArgs e)
        {
            // Runs when EOSUPNPSV.exe exits and writes a warning to the Application log, creating
            // the event source first if needed; any failure there is swallowed.
            string eventSource = "EOS WFTPairing";
            string eventLog = "Application";
            string eventMessage = "EOSUPNPSV was finished.";

            try
            {
                if (!EventLog.SourceExists(eventSource))
                {
                    EventLog.CreateEventSource(eventSource, eventLog);
                }

                EventLog log = new EventLog(eventLog, ".", eventSource);
                log.WriteEntry(eventMessage, EventLogEntryType.Warning);
            }
            catch
            {  //イベントログ書けない状態。何もしない実装
            }
        }


        // 選択されたアイテムでコネクト
        private void button1_Click(object sender, EventArgs e)
        {
            Mailslot mailSlotTx;


            // MultiSelect is off, so at most one "Connect,<mac>" message goes out. The result of
            // Send is not checked, so the row is removed and the window hidden even when no
            // receiver exists.
            mailSlotTx = new Mailslot("\\\\.\\mailslot\\Global\\WFTPAIRING\\OPERATION");

            foreach (ListViewItem item in listView1.SelectedItems)
            {
                // 接続操作メッセージを送る
                mailSlotTx.Send("Connect," + item.SubItems[1].Text);
            }

            // 接続開始したカメラは除去。残ったものはセレクタダイアログへ
            foreach (ListViewItem item in listView1.SelectedItems) listView1.Items.Remove(item);
            label1.Visible = (0 != listView1.Items.Count);

            this.Hide();
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            Activate();//このウィンドウをアクティブにする
        }

        private void CameraSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (e.CloseReason)
            {
                case CloseReason.UserClosing: // ユーザーによるとき
                    // Only a user close is intercepted: with isClose false it is cancelled and the
                    // window hidden, while closes for other reasons, such as Application.Exit or
                    // Windows shutdown, go through.
                    if (!isClose)
                    {
                        e.Cancel = true;
                        Hide();
                    }
                    break;
            }
        }
        #endregion
    }
}
