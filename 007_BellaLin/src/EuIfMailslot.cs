/*
 * Runs a two-way link over Windows mailslots. The constructor creates a local mailslot to read
 * from and keeps the path of the peer's mailslot to write to, swapping the "Rx" and "Tx" suffixes
 * by role so a host and a client pair up. A background thread polls the read slot, parses each
 * framed message (SOH, 4-byte command ID, 4-byte byte length, UTF-16 text, EOT), updates the
 * shared Status flags and raises NotifyEventHandler. Send opens the peer slot on each call and
 * writes the same frame. SendPropertyData maps command names to IDs and sends only once the
 * Connection flag is set, either by a received frame or by a successful Send.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Threading;

namespace BellaLin
{
    using HANDLE = IntPtr;
    using LPBYTE = System.IntPtr;
    using DWORD = System.UInt32;

    /// <summary>
    /// Represents Mailslot Server function.
    /// </summary>
    public class EuIfMailslot : IDisposable
    {
        /// <summary>
        /// The status of connection.
        /// </summary>
        [System.Serializable, Flags, ComVisible(true)]
        public enum Status
        {
            /// <summary>
            ///  The opened port to the host.
            /// </summary>
            Connection = 1,
            /// <summary>
            /// The operated by the host.
            /// </summary>
            Cooperation = 2,
            /// <summary>
            /// Tethered shooting.
            /// </summary>
            Tether = 4
        };
        /// <summary>
        /// Read end of the link. The receive loop runs while this is non-null, so Dispose setting
        /// it to null ends the thread after its current sleep.
        /// </summary>
        SafeFileHandle rxHandle = null;             // Client -> Server\n
        /// <summary>
        /// The peer's slot is opened anew on every Send. If opening fails, status is cleared.
        /// </summary>
        string txMailslotName;                      // Server -> Client\n
        public const Int16 INVALID_HANDLE_VALUE = -1;

        /// <summary>
        /// Frame delimiters. A message whose first byte is not soh is skipped, and one not ending
        /// in eot raises no event.
        /// </summary>
        const byte soh = 0x01;  // Start of Header
        const byte eot = 0x04;  // End of Transmission
        Thread thread;
        /// <summary>
        /// Status flags written by both the receive thread and Send. They are reset to 0 when the
        /// peer slot cannot be opened or a receive step throws.
        /// </summary>
        Status status;
        /// <summary>
        /// TickCount of the last "message" command, used to drop repeated empty messages within 700
        /// ms.
        /// </summary>
        int messageTick;

        /// <summary>
        /// The event for message reception.
        /// </summary>
        public event EuIfEventHandler NotifyEventHandler = null;

        #region Win API
        /// <summary>
        /// Called with a maximum message size of 0 (any size) and a read timeout of 0, so reads
        /// return immediately instead of blocking.
        /// </summary>
        [DllImport("kernel32.dll", CharSet= CharSet.Auto)]
        static extern SafeFileHandle CreateMailslot
            (
                [MarshalAsAttribute(UnmanagedType.LPTStr)]
                String lpName,
                DWORD nMaxMessageSize,
                DWORD lReadTimeout,
                IntPtr lpSecurityAttributes
            );

        /// <summary>
        /// Polled before reading so ReadByte is only called when a message is waiting. nextSize
        /// gives the byte size of that message.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool GetMailslotInfo
            (
                SafeFileHandle hMailslot,
                ref DWORD lpMaxMessageSize,
                ref DWORD lpNextSize,
                ref DWORD lpMessageCount,
                ref DWORD lpReadTimeout
            );

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern SafeFileHandle CreateFile
            (
                [MarshalAsAttribute(UnmanagedType.LPTStr)]
                String lpFileName,
                DWORD dwDesiredAccess,
                DWORD dwShareMode,
                IntPtr lpSecurityAttributes,
                DWORD dwCreationDisposition,
                DWORD dwFlagsAndAttributes,
                IntPtr hTemplateFile
            );
        #endregion

        #region Mailslot Server
        /// <summary>
        /// A Contractor.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="name">The identification name is 8 characters.</param>
        public EuIfMailslot(bool host, string name)
        {
            // Example: host=true with name "BellaLin\EU3" reads \\.\mailslot\BellaLin\EU3Rx and
            // writes EU3Tx. The client (host=false) reads EU3Tx and writes EU3Rx.
            string readMailslotName = @"\\.\mailslot\" + (host ? name + "Rx" : name + "Tx");
            txMailslotName = @"\\.\mailslot\" + (host ? name + "Tx" : name + "Rx");

            rxHandle = CreateMailslot(readMailslotName, 0, 0, IntPtr.Zero);

            // When creation fails no thread starts, so nothing is received and only Send can set
            // Connection.
            if (!rxHandle.IsInvalid)
            {
                // Start a new thread.
                thread = new Thread(Reseive);
                // Background so the polling thread does not keep the process alive.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Disposing.(Implementation of IDispose interface)
        /// </summary>
        public void Dispose()
        {
            // Closing the handle and nulling the field is what makes the receive loop exit.
            if ((rxHandle != null) && !rxHandle.IsInvalid)
            {
                rxHandle.Dispose();
                rxHandle = null;
            }
        }

        /// <summary>
        /// To send messages to host
        /// </summary>
        /// <param name="cmdID">Command ID</param>
        /// <param name="message">Meassage</param>
        public void Send(EUCommandID cmdID, string message)
        {
            // Open the message slot for writing.
            SafeFileHandle txHandle = CreateFile(txMailslotName, 0x0002 /* FILE_WRITE_DATA */,
                    0x0001 /* FILE_SHARE_READ */, (IntPtr)0, 3 /* OPEN_EXISTING */,
                    0, (IntPtr)0);

            if (txHandle.IsInvalid)
            {
                // Clearing status makes IsConnect false, so SendPropertyData stops sending until a
                // frame arrives or a direct Send succeeds.
                status = 0;
                return;
            }

            // Buffer size = 1 SOH + 4 ID + 4 length + 1 EOT + payload. For "abc" that is 10 + 6 =
            // 16 bytes, so the whole frame goes out in one write, which the mailslot delivers as
            // one message.
            FileStream stream = new FileStream(txHandle, FileAccess.Write,
                    10 + Encoding.Unicode.GetByteCount(message));

            try
            {
                // SOH
                stream.WriteByte(soh);

                // Command ID(4byte)
                int id = (int)cmdID;
                // Marshal.SizeOf(int) is 4, and the bytes are in the machine's byte order.
                stream.Write(BitConverter.GetBytes(id), 0, Marshal.SizeOf(id));

                // message length(4byte)
                byte[] data = System.Text.Encoding.Unicode.GetBytes(message);
                // The length is in bytes, not characters; "abc" is sent as 6.
                stream.Write(BitConverter.GetBytes(data.Length), 0, Marshal.SizeOf(data.Length));

                // message
                if (message.Length > 0)
                    stream.Write(data, 0, data.Length);

                // EOT
                stream.WriteByte(eot);

                // A completed write marks the link as connected.
                status |= Status.Connection;
            }
            finally
            {
                // Close flushes the buffered frame and releases the write handle.
                stream.Close();
            }
        }

        /// <summary>
        /// Receiving process.
        /// </summary>
        public void Reseive()
        {
            // One stream over the read handle is reused for every message.
            FileStream stream = new FileStream(rxHandle, FileAccess.Read);

            while (rxHandle != null)
            {
                try
                {
                    DWORD maxSize = 0;
                    DWORD nextSize = 0;
                    DWORD msgCount = 0;
                    DWORD timeout = 0;

                    // If the info call fails, nothing is read this round and the loop just sleeps.
                    if (GetMailslotInfo(rxHandle, ref maxSize, ref nextSize, ref msgCount, ref timeout))
                    {
                        if (msgCount != 0)
                        {
                            // First byte of the waiting message. The frame fields below are read
                            // only when it is SOH.
                            int b = stream.ReadByte();

                            string message = string.Empty;

                            if (b == soh)
                            {
                                int len;
                                byte[] data = new byte[4];

                                // message ID
                                stream.Read(data, 0, data.Length);
                                // b is reused to hold the command ID.
                                b = BitConverter.ToInt32(data, 0);

                                // message length
                                stream.Read(data, 0, data.Length);
                                len = BitConverter.ToInt32(data, 0);

                                // message (cannot be longer than the mailslot message itself)
                                bool validLength = (len >= 0) && (len <= nextSize);

                                // A length of 0 leaves message empty. A length above nextSize, the
                                // size of the whole message, is rejected without reading the
                                // payload.
                                if (validLength && len != 0)
                                {
                                    byte[] buf = new byte[len];
                                    stream.Read(buf, 0, len);

                                    message = Encoding.Unicode.GetString(buf);
                                }

                                // The event fires only if the length was valid and EOT follows the
                                // payload.
                                if (validLength && stream.ReadByte() == eot)
                                {
                                    // StartTether and NotifySavePath set Cooperation and Tether;
                                    // RequestEndEU and EndTether clear them. Other IDs leave both
                                    // flags as they are.
                                    switch ((EUCommandID)b)
                                    {
                                        case EUCommandID.StartTether:
                                            status |= Status.Cooperation;
                                            break;
                                        case EUCommandID.RequestEndEU:
                                            status &= ~Status.Cooperation;
                                            break;
                                        case EUCommandID.NotifySavePath:
                                            status |= Status.Tether;
                                            break;
                                        case EUCommandID.EndTether:
                                            status &= ~Status.Tether;
                                            break;
                                    }
                                    // Any complete, valid frame marks the link as connected.
                                    status |= Status.Connection;

                                    // Handlers run on the receive thread, not the caller's thread.
                                    if (NotifyEventHandler != null)
                                        NotifyEventHandler(this, new EuIfEventArgs(b, message, status));
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception clears all flags, and polling continues.
                    status = 0;
                }

                // Poll interval of 100 ms between mailbox checks.
                Thread.Sleep(100);

            }   // end of while
            // Reached only after Dispose has nulled rxHandle.
            stream.Close();
        }
        #endregion

        /// <summary>
        /// Send a message to host
        /// </summary>
        /// <param name="cmd">Command</param>
        /// <param name="str">Message</param>
        /// <returns>Successful:true</returns>
        public bool SendPropertyData(string cmd, string str)
        {
            // Stays false when not connected; nothing is sent in that case.
            bool ret = false;

            // An unrecognised cmd keeps this ID and is still sent if connected.
            EUCommandID id = EUCommandID.non;
            switch (cmd)
            {
                case "wakeup":
                    id = EUCommandID.Wakeup;
                    break;
                case "shutDown":
                    id = EUCommandID.ShutDown;
                    break;
                case "startEU":
                    id = EUCommandID.StartTether;
                    break;
                case "endEU":
                    id = EUCommandID.RequestEndEU;
                    break;
                case "startTether":
                    id = EUCommandID.NotifySavePath; break;
                case "endTether":
                    id = EUCommandID.EndTether; break;
                case "cameraConnected":
                    id = EUCommandID.CameraConnected; break;
                case "cameraDisconnected":
                    id = EUCommandID.CameraDisconnected; break;
                case "sendImgeFile":
                    id = EUCommandID.ReadyCapturedImage; break;
                case "propertyInfo":
                    id = EUCommandID.CameraInfoChanged; break;
                case "takePicture":
                    id = EUCommandID.TakePicture; break;
                case "showLiveView":
                    id = EUCommandID.LiveViewWindow; break;
                case "showCapture":
                    id = EUCommandID.CaptureWindow; break;
                case "message":
                    id = EUCommandID.Message;
                    // Example: last message at tick 10000; an empty one at 10500 returns true
                    // unsent, while one at 10800, or any non-empty text, is sent.
                    if (((System.Environment.TickCount - messageTick) < 700) && string.IsNullOrEmpty(str))
                        return true;
                    // The timestamp is updated even when the send is skipped for lack of a
                    // connection.
                    messageTick = System.Environment.TickCount;
                    break;
                case "sendWindowRect":
                    id = EUCommandID.SendWindowRect; break;
                case "launchDebug":
                    id = EUCommandID.LaunchDebug; break;
                case "tetherEnable":
                    id = EUCommandID.tetherEnable; break;
                case "tetherDisable":
                    id = EUCommandID.tetherDisable; break;
                case "filenameRule":
                    id = EUCommandID.SendFileNameRuleText; break;
                case "manualWBList":
                    id = EUCommandID.SendManualWBList; break;
                case "resultOK":
                    id = EUCommandID.ResultOK; break;
                case "resultNG":
                    id = EUCommandID.ResultNG; break;
            }

            // Send itself does not check this flag; only this wrapper does.
            if (IsConnect)
            {
                Send(id, str);
                ret = true;
            }

            return ret;
        }

        #region Propaty
        /// <summary>
        /// True:Connect(Read only)
        /// </summary>
        public bool IsConnect
        {
            // Set by Send or by any valid received frame, and cleared by a failed Send or a
            // receive error.
            get { return (status & Status.Connection) != 0; }
        }
        /// <summary>
        /// Get Tether mode.
        /// </summary>
        public bool IsTether
        {
            // Tracks the NotifySavePath and EndTether commands from the peer.
            get { return (status & Status.Tether) != 0; }
        }
        #endregion

    }   // end of EuIfMailslot class
}
