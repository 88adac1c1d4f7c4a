/*
 * Holds application-wide state in one lazily created instance reached through Instance. It keeps a
 * shutdown-delay flag, whose changes are broadcast through ShutDownDelayChanged, and a flag that
 * stops the file list from changing folders while the camera list is in use.
 */
using System;
using System.Windows.Forms;

namespace BellaLin
{
    internal class App
    {
        private static App instance;

        public event EventHandler ShutDownDelayChanged;

        public static App Instance
        {
            get
            {
                // The instance is created on first access, and the private constructor keeps other
                // code from making more.
                if (instance == null)
                {
                    instance = new App();
                }
                return instance;
            }
        }

        private bool shutDownDelay = false;

        // アプリケーション全般に関する設定と状態

        //---------------------------------------------------
        // Camera list使用時にファイルリストの変更を抑止する。
        //---------------------------------------------------
        private bool denyChangeFolder;

        //------------------------
        /// <summary>
        /// アプリケーション終了までの遅延を行うか判定する
        /// </summary>
        //------------------------
        public bool ShutDownDelay
        {
            get { return shutDownDelay; }

            set
            {
                shutDownDelay = value;

                // イベント通知
                if (ShutDownDelayChanged != null)
                {
                    ShutDownDelayChanged(this, EventArgs.Empty);
                }
            }
        }

        //------------------------
        /// <summary>
        /// Camera list使用時にファイルリストの変更を抑止するかどうか
        /// </summary>
        //------------------------
        public bool DenyChangeFolder
        {
            get { return denyChangeFolder; }
            set { denyChangeFolder = value; }
        }

        private App()
        {
        }

    }
}
