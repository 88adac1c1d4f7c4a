/*
 * Forwards newly saved files to an external program whose executable path is read once from the
 * registry and cached in a static field shared by all instances. FileAdded launches that program
 * with the file path as a quoted argument. If the cached path names no existing file, FileAdded
 * instead switches the linked-app settings away from this program and shows a message. IsInstall
 * reports only whether a path was read, not whether the file still exists, and the remaining
 * interface members just return true or return.
 */
using System;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// EOS VR Utilityに通知を送る
    /// </summary>
    public class NotifyVRUtility : INotifyLinkedApp
    {
        /// <summary>レジストリから取得したパス</summary>
        static string exePath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotifyVRUtility()
        {
            // Only a construction that finds no cached path queries the registry; a null result
            // leaves the field null, so later constructions try again.
            if (exePath == null)
            {
                try
                {
                    exePath = MainMenu.GetLocalMachineNewRegistry("VU Shared", "ExePath");

                }
                catch (NullReferenceException)
                {

                }

            }
        }

        /// <summary>
        /// FileAddedメソッド
        /// </summary>
        /// <param name="path">ファイルパス</param>
        public void FileAdded(string path)
        {
            //拡張子
            string ext = System.IO.Path.GetExtension(path);
            try
            {
                // File.Exists returns false for a null path, so a missing registry value also
                // falls into the else branch.
                if (System.IO.File.Exists(exePath))
                {
                    var psi = new System.Diagnostics.ProcessStartInfo();
                    psi.FileName = exePath;
                    // Quotes wrap the path so that spaces in it stay a single argument.
                    psi.Arguments = "\"" + path + "\"";
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi);
                }
                else
                {
                    AppSettings.Default.IsLinkedAppVR = false;
                    AppSettings.Default.IsLinkedAppNA = true;
                    MessageBox.Show(Form.ActiveForm,
                        StringTable.MSG_START_PROCESS,
                        "EOS Utility");
                }
            }

            catch
            {
            }
        }

        /// <summary>
        /// ChangeFolderメソッド
        /// 本ソフトウェアでは使用しない
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>trueを返す</returns>
        public bool ChangeFolder(string path)
        {
            return true;
        }

        /// <summary>
        /// ChangeFolderRequestメソッド
        /// 本ソフトウェアでは使用しない
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>trueを返す</returns>
        public bool ChangeFolderRequest(string path)
        {
            return true;
        }

        /// <summary>
        /// Notifyメソッド
        /// 本ソフトウェアでは使用しない
        /// </summary>
        /// <returns>trueを返す</returns>
        public bool Notify()
        {
            return true;
        }

        /// <summary>
        /// IsInstallメソッド
        /// </summary>
        /// <returns>連携先アプリケーションのインストール状況（true=インストールされている／false=Uninstall）</returns>
        public bool IsInstall()
        {
            return exePath != null;
        }

        /// <summary>
        /// DownloadSourceメソッド
        /// 本ソフトウェアでは使用しない
        /// </summary>
        /// <param name="source">ダウンロード元パス</param>
        public void DownloadSource(DownloadEventArgs.DownloadSource source)
        {
        }

        /// <summary>
        /// Closeメソッド
        /// 本ソフトウェアでは使用しない
        /// </summary>
        public void Close() {
        }
    }
}
