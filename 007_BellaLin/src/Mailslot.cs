/*
 * Writes strings to a named mailslot. Every Send opens a fresh handle and closes it afterwards, so
 * no handle is held between messages.
 */
namespace BellaLin
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// Mailslot送受信用のクラスです
    /// </summary>
    class Mailslot
    {
        public const short INVALID_HANDLE_VALUE = -1;
        private string mailslotName;

        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        // コンストラクタ
        public Mailslot(string name)
        {
            this.mailslotName = name;
        }

        /// <summary>
        /// データを送信する処理
        /// </summary>
        /// <param name="message"></param>
        public void Send(string message)
        {
            // Opens the existing mailslot (OPEN_EXISTING) for write access with read sharing; if
            // no reader has created it, the handle is invalid and the message is dropped without
            // an error.
            SafeFileHandle wHandle = CreateFile(this.mailslotName,
                 0x0002,
                 0x00000001,
                 IntPtr.Zero,
                 0x00000003,
                 0,
                 IntPtr.Zero);

            if(!wHandle.IsInvalid)
            {
                System.IO.FileStream r = new System.IO.FileStream(
                        wHandle,
                        System.IO.FileAccess.Write
                        );

                try
                {
                    // Encoding.Default converts the text to bytes in the system code page. Closing
                    // the FileStream in finally also closes the handle it wraps, even if Write
                    // throws.
                    Byte[] wBytes = System.Text.Encoding.Default.GetBytes(message);
                    r.Write(wBytes, 0, wBytes.Length);
                }
                finally
                {
                    r.Close();
                }
            }
        }
    }
}
