/*
 * Wraps a Win32 mailslot by name for one-way messages between processes. A receiving side calls
 * OpenServer to create the slot, then polls Receive, which reads only when a message is pending,
 * and calls CloseServer when done. A sending side just calls Send, which opens the slot, writes
 * and closes it on every call. Both sides pass the security attributes built in the constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace WFTPairing
{
    class Mailslot
    {
        #region ========== Field ==========

        private string mailslotName;

        /// <summary>
        /// Built once per instance; its unmanaged pointer is handed to CreateFile and
        /// CreateMailslotA.
        /// </summary>
        SecurityAttribute securityAttribute;

        /// <summary>
        /// Both constants are -1: a next-message size of -1 means nothing is queued, and the same
        /// value used as a read timeout means waiting without limit.
        /// </summary>
        private const int MAILSLOT_NO_MESSAGE = -1;
        private const int MAILSLOT_WAIT_FOREVER = -1;


        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint GENERIC_EXECUTE = 0x20000000;
        private const uint GENERIC_ALL = 0x10000000;
        #endregion

        #region ========== Creator ==========

        public Mailslot(string name)
        {
            mailslotName = name;
            securityAttribute = new SecurityAttribute();
            securityAttribute.Create();
        }

        #endregion

        #region ========== native method ==========

        //WIN API定義
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            FileShare dwShareMode,
            IntPtr lpSecurityAttributes,
            FileMode dwCreationDisposition,
            FileAttributes dwFlagsAndAttributes,
            IntPtr hTemplateFile
            );

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int GetMailslotInfo(
                IntPtr hMailslot,
                ref int lpMaxMessageSize,
                ref int lpNextSize,
                ref int lpMessageCount,
                ref int lpReadTimeout);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateMailslotA(
                string lpName,
                int nMaxMessageSize,
                int lReadTimeout,
                IntPtr lpSecurityAttributes
           );

        [DllImport("kernel32", SetLastError = true)]
        static extern bool ReadFile(
                IntPtr hFile,
                byte[] pBuffer,
                int NumberOfBytesToRead,
                out int numberOfBytesRead,
                IntPtr Overlapped
            );

        [DllImport("kernel32.dll")]
        public static extern int WriteFile(
                IntPtr hFile,
                byte[] lpBuffer,
                int sToWrite,
                out int sWritten,
                IntPtr Overlapped
            );

        [DllImport("kernel32", SetLastError = true)]
        static extern bool CloseHandle(
                IntPtr hObject
            );

        #endregion

        IntPtr serverHandle = IntPtr.Zero;

        public bool IsInvalidServer
        {
            // CreateMailslotA reports failure with the invalid handle value -1, and zero means no
            // slot was ever opened.
            get { return (serverHandle == IntPtr.Zero || serverHandle == new IntPtr(-1)); }
        }


        public bool Send(string message)
        {
            // ASCII encoding turns every non-ASCII character into '?', while ReceiveString decodes
            // as UTF-8; pure ASCII text round-trips unchanged.
            byte[] data = Encoding.ASCII.GetBytes(message);

            return Send(data);
        }

        public bool Send(byte[] data)
        {
            IntPtr destination = CreateFile(
                        mailslotName,
                        GENERIC_WRITE, FileShare.Read,
                        securityAttribute.Attributes,
                        FileMode.Open, FileAttributes.Normal,
                        IntPtr.Zero);

            // True means only that the slot could be opened, which fails when no server has
            // created it; the byte count that WriteFile reports is not checked.
            bool sendSucceeded = (destination != IntPtr.Zero && destination != new IntPtr(-1));
            if (sendSucceeded)
            {
                int written_size;
                WriteFile(
                    destination,    // ファイル, MailSlot, 通信ポートへのハンドル
                    data,           // ファイルに書きこむデータを指しているバッファへのポインタ
                    data.Length,        // ファイルに書きこむ最大限のバイト数を指定
                    out written_size,   // ファイル, MailSlot, 通信ポートへ書き込んだバイト数
                    IntPtr.Zero     // Overlappedデータ構造へのポインタ

                    );
                CloseHandle(destination);
            }

            return sendSucceeded;
        }

        public bool OpenServer()
        {
            // A maximum size of 0 accepts messages of any size. The read timeout passed is -1, but
            // Receive never blocks, because it calls ReadFile only after GetMailslotInfo reports a
            // pending message size.
            serverHandle = CreateMailslotA(
                    mailslotName,
                    0,
                    MAILSLOT_NO_MESSAGE,
                    securityAttribute.Attributes
                 );

            return (!IsInvalidServer);
        }

        public void CloseServer()
        {
            if (serverHandle != IntPtr.Zero) CloseHandle(serverHandle);
        }

        public string ReceiveString()
        {
            string message = string.Empty;
            byte[] receiveBytes = Receive();
            // An empty byte array, whether from no message or a failed read, becomes string.Empty,
            // which callers treat as nothing received.
            if (0 != receiveBytes.Length)
                message = System.Text.Encoding.UTF8.GetString(receiveBytes);

            return message;
        }

        public byte[] Receive()
        {
            int maxMessageSize = 0;
            int nextSize = 0;
            int messageCount = 0;
            int readTimeout = 0;
            string message = string.Empty;
            byte[] data = new byte[0];

            // A zero handle means OpenServer has not stored a handle; every such call shows a
            // message box and then returns an empty array.
            if (serverHandle == IntPtr.Zero)
                System.Windows.Forms.MessageBox.Show
                                ("An error occurred for communication between processes.",
                                "WFTPairing");

            if (!IsInvalidServer)
            {
                int infoResult = GetMailslotInfo(
                                    serverHandle,
                                    ref maxMessageSize,
                                    ref nextSize,
                                    ref messageCount,
                                    ref readTimeout);
                if (infoResult != 0)
                {
                    // nextSize is the byte length of the oldest queued message; for an 8-byte
                    // message such as "Complete", an 8-byte buffer is read.
                    if (nextSize != MAILSLOT_NO_MESSAGE)
                    {
                        try
                        {
                            data = new byte[nextSize];
                            int bytesRead;
                            ReadFile(
                                serverHandle,
                                data,
                                nextSize,
                                out bytesRead,
                                IntPtr.Zero);

                            // A short read is discarded rather than returned partially, so callers
                            // see either a whole message or an empty array.
                            if (bytesRead != nextSize)
                                data = new byte[0];

                        }
                        catch
                        {  //送信元プロセスの終了とかしてるとき位か。本体UI停止中とか
                           // 何もしない実装
                        }
                    }
                }
            }

            return data;
        }
    }
}
