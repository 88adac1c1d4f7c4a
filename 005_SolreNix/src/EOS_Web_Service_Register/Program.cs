/*
 * Starts the application as a single instance: it applies a UI culture from the registry, then
 * claims a named mutex without waiting. The first instance sends both unhandled-exception events
 * to a handler that writes to the Windows Application event log, and then runs Form1. A later
 * instance instead looks for a process with the same executable path and brings its main window
 * forward, or shows a message when none is found. Only the instance that acquired the mutex
 * releases it, and every instance closes it at the end of Main.
 */
using System;
using System.Windows.Forms;

using System.Diagnostics;
using System.Runtime.InteropServices;
using BellaLin;
using System.Threading;

namespace EOS_Web_Service_Register
{
    static class Program
    {
        static Mutex mutex;
        /// <summary>
        /// With ShowWindowAsync, SW_RESTORE restores a minimized window to its former size and
        /// position.
        /// </summary>
        private const int SW_RESTORE = 9;
        [DllImport("USER32.DLL")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("USER32.DLL")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("USER32.DLL")]
        static extern bool IsIconic(IntPtr hWnd);
        /// <summary>
        /// アプリケーションの主エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // MSG_EU_FAMILY_STARTS.
            String name = "EOS Utility Family";

            CurrentCulture.GetCurrentCulture("SOFTWARE\\SolvaNia\\EOS Web Service Registration Tool");

            OperatingSystem os = Environment.OSVersion;
            // On NT version 5 and later, the Global\ prefix places the mutex in the global
            // namespace, so instances in different sessions on one machine share it.
            if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 5)
            {
                name = "Global\\" + name;
            }
            try
            {
                mutex = new Mutex(false, name);
            }
            catch (Exception ex)
            {
                // These two exception kinds stop start-up with a message.
                if ((ex is ApplicationException) ||
                    (ex is UnauthorizedAccessException))
                {
                    // エラー
                    MessageBox.Show(StringTable.MSG_START_PROCESS, "EOS Web Service Registration Tool");
                    return;
                }
            }
            // A zero timeout makes WaitOne return at once: true when this process now owns the
            // mutex, false when another process holds it.
            if (mutex.WaitOne(0, false))     // WaitOne .. return false if Mutex exist !
            {
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
                // Released only after the message loop ends, so the name stays held for as long as
                // Form1 runs.
                mutex.ReleaseMutex();
            }
            else
            {
                // 既にプロセスが起動している
                Process prevProcess = GetPreviousProcess();

                // 起動しているプロセスを取得
                prevProcess = GetPreviousProcess();

                // 起動中プロセスがある場合は復帰、ない場合はエラーを出す
                if (prevProcess != null && prevProcess.MainWindowHandle != IntPtr.Zero)
                {
                    WakeupWindow(prevProcess.MainWindowHandle);
                }
                else
                {
                    MessageBox.Show(StringTable.MSG_EU_FAMILY_STARTS, Application.ProductName);
                }
            }
            GC.KeepAlive(mutex);
            mutex.Close();
        }

        /// <summary>実行中のプロセスを取得する。</summary>
        /// <remarks>見つからない場合はnullを返す。</remarks>
        public static Process GetPreviousProcess()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // Candidates share the process name. The case-insensitive path comparison excludes
            // other programs with the same name, and the first match is returned.
            foreach (Process checkProcess in Process.GetProcessesByName(currentProcess.ProcessName))
            {
                // 自分のプロセスはスキップ
                if (checkProcess.Id == currentProcess.Id)
                    continue;

                // プロセスのパス（フルパス）が同じモジュールのものがあるか
                try
                {
                    // Reading MainModule can throw Win32Exception for processes whose modules
                    // cannot be accessed; such processes are skipped.
                    if (string.Compare(checkProcess.MainModule.FileName, currentProcess.MainModule.FileName, true) == 0)
                        return checkProcess;
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
            }

            return null;    // 取得できない場合は、nullを返す。
        }

        public static void WakeupWindow(IntPtr hWnd)
        {
            // A minimized window is restored first so that it is visible when brought to the
            // foreground.
            if (IsIconic(hWnd))
            {
                ShowWindowAsync(hWnd, SW_RESTORE);
            }
            SetForegroundWindow(hWnd);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowErrorMessage(e.Exception);
        }
        private static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, so other thrown objects are not logged.
            System.Exception ex = e.ExceptionObject as System.Exception;
            if (ex != null)
            {
                ShowErrorMessage(ex);
            }
        }
        private static void ShowErrorMessage(Exception ex)
        {
            String sourceName = Application.ProductName;
            String logName = "Application";

            try
            {
                // Creating an event source can require administrator rights; the catch below
                // swallows any logging failure so that error handling raises no new exception.
                if (!System.Diagnostics.EventLog.SourceExists(sourceName))
                    System.Diagnostics.EventLog.CreateEventSource(sourceName, logName);
                System.Diagnostics.EventLog log = new System.Diagnostics.EventLog(logName, ".", sourceName);
                log.WriteEntry(ex.Message + "\n\n" + ex.StackTrace, EventLogEntryType.Warning);
            }
            catch
            {
            }
        }
    }
}
