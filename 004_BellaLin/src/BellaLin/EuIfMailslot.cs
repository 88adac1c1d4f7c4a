/*
 * Carries commands between this process and a peer over a pair of Windows mailslots whose names
 * are derived from a shared base name, with one side acting as host. The constructor creates the
 * local receive slot and starts a background thread that polls it, decodes framed messages,
 * updates the Status flags and raises NotifyEventHandler. Send opens the peer's slot for each
 * message and writes one frame. SendPropertyData maps a text command to an EUCommandID and sends
 * only while the Connection flag is set. Dispose closes the receive handle, which ends the polling
 * loop.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace BellaLin
{
    public delegate void EuIfEventHandler(object sender, EuIfEventArgs e);

    public class EuIfMailslot : IDisposable
    {
        // Mailslot API.
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern SafeFileHandle CreateMailslot(string lpName,
                                                        uint nMaxMessageSize,
                                                        uint lReadTimeout,
                                                        IntPtr lpSecurityAttributes);

        [DllImport("Kernel32.dll")]
        public static extern bool GetMailslotInfo(SafeFileHandle hMailslot,
                               ref uint lpMaxMessageSize,
                               ref uint lpNextSize,
                               ref uint lpMessageCount,
                               ref uint lpReadTimeout);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string lpFileName,
                      uint dwDesiredAccess,
                      uint dwShareMode,
                      IntPtr lpSecurityAttributes,
                      uint dwCreationDisposition,
                      uint dwFlagsAndAttributes,
                      IntPtr hTemplateFile);

        /// <summary>
        /// Status
        /// </summary>
        [Serializable]
        [Flags]
        [ComVisible(true)]
        public enum Status
        {
            /// <summary>
            /// Connected
            /// </summary>
            Connection = 0x00000001,
            /// <summary>
            /// In cooperation
            /// </summary>
            Cooperation = 0x00000002,
            /// <summary>
            /// Tether shooting
            /// </summary>
            Tether = 0x00000004
        }
        #region const
        public const short INVALID_HANDLE_VALUE = -1;

        /// <summary>
        /// Frame start and end markers. Every frame is soh, a 4-byte command id, a 4-byte byte
        /// count, that many UTF-16 bytes, then eot.
        /// </summary>
        private const byte soh = 0x01;
        private const byte eot = 0x04;
        #endregion

        private SafeFileHandle rxHandle;
        /// <summary>
        /// Path of the peer's receive slot; it is opened anew on each Send rather than held.
        /// </summary>
        private string txMailslotName;
        Thread thread;
        /// <summary>
        /// Written by both the receive thread and Send; a failed Send or a receive error clears
        /// every bit at once.
        /// </summary>
        Status status;
        /// <summary>
        /// Raised on the receive thread for incoming frames and on the caller's thread for sent
        /// ones, so UI handlers must marshal to their own thread.
        /// </summary>
        public event EuIfEventHandler NotifyEventHandler;

        /// <summary>
        /// Contructor 
        /// </summary>
		/// <param name="host">if it is a host=True</param>
        /// <param name="name">process name</param>
        public EuIfMailslot(bool host, string name)
        {
            // The names cross over so each side writes into the other's receive slot. Example:
            // with name Foo the host sends to \\.\mailslot\FooTx and reads FooRx, while the other
            // side sends to FooRx and reads FooTx.
            string txname = @"\\.\mailslot\" + (host ? name + "Tx" : name + "Rx");
            string rxname = @"\\.\mailslot\" + (host ? name + "Rx" : name + "Tx");
            txMailslotName = txname;
            // If the slot cannot be created, for instance because one of that name already exists,
            // no thread starts and nothing is ever received.
            rxHandle = CreateMailslot(rxname, 0, 0, IntPtr.Zero);
            if (!rxHandle.IsInvalid)
            {
                thread = new Thread(new ThreadStart(Reseive));
                // A background thread does not keep the process alive when the forms close.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Dispose()
        /// </summary>
        public void Dispose()
        {
            if (rxHandle != null && !rxHandle.IsInvalid)
            {
                rxHandle.Dispose();
                rxHandle = null;
            }
        }

		/// <summary>
		/// Write 
		/// </summary>
		/// <param name="cmdID"></param>
		/// <param name="message"></param>
        public void Send(EUCommandID cmdID, string message)
        {
            // Opened for each message and closed in finally; an invalid handle means the peer's
            // slot could not be opened.
            SafeFileHandle handle = CreateFile(
                txMailslotName,
                0x00000002,
                0x00000001,
                IntPtr.Zero,
                0x00000003,
                0,
                IntPtr.Zero);

            if (handle.IsInvalid)
            {
                // Clears every flag, including Cooperation and Tether, so IsConnect turns false
                // and SendPropertyData stops sending.
                status = 0;
            }
            else
            {
                FileStream fs = new FileStream(handle, FileAccess.Write);
                try
                {
                    fs.WriteByte(soh);		//header
                    int id = (int)cmdID;
                    // Marshal.SizeOf of an int is 4, so the id and the length take four bytes
                    // each, in the machine's byte order.
                    fs.Write(BitConverter.GetBytes(id), 0, Marshal.SizeOf(id));
                    byte[] msg = Encoding.Unicode.GetBytes(message);
                    // The length is in bytes, not characters. Example: the message ab encodes to 4
                    // UTF-16 bytes, giving a 14-byte frame: 1 + 4 + 4 + 4 + 1.
                    fs.Write(BitConverter.GetBytes(msg.Length), 0, Marshal.SizeOf(msg.Length));
                    // With an empty message only the zero length is written, which matches the
                    // receiver's len != 0 check.
                    if (message.Length != 0)
                    {
                        fs.Write(msg, 0, msg.Length);
                    }
                    fs.WriteByte(eot);		//footer
                    status |= Status.Connection;
                    // The event reports IsSend as true, with the status after Connection was set.
                    if (NotifyEventHandler != null)
                        NotifyEventHandler(this, new EuIfEventArgs(cmdID, message, status, true));
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// receive
        /// </summary>
        public void Reseive()
        {
            // The stream wraps rxHandle for the whole loop and is closed only after the loop ends.
            FileStream fs = new FileStream(rxHandle, FileAccess.Read);
            // Dispose sets rxHandle to null, which ends this loop at its next check.
            while (rxHandle != null)
            {
                try
                {
                    uint max = 0;
                    uint next = 0;
                    uint count = 0;
                    uint timeout = 0;
                    GetMailslotInfo(rxHandle, ref max, ref next, ref count, ref timeout);
                    // Reads at most one frame per 100 ms pass, so a burst of messages is handled
                    // one per pass.
                    if (count != 0)
                    {
                        int c = fs.ReadByte();
                        string msg = string.Empty;
                        // A first byte other than soh ends this pass without raising an event.
                        if (c == soh)
                        {
                            byte[] bf = new Byte[4];
                            fs.Read(bf, 0, bf.Length);
                            // The 4-byte buffer is reused: first for the command id, then for the
                            // text length.
                            c = BitConverter.ToInt32(bf, 0);
                            fs.Read(bf, 0, bf.Length);
                            int len = BitConverter.ToInt32(bf, 0);
                            if (len != 0)
                            {
                                byte[] textBytes = new Byte[len];
                                fs.Read(textBytes, 0, len);
                                msg = Encoding.Unicode.GetString(textBytes);
                            }
                            int d = fs.ReadByte();
                            // The event is raised only when the frame ends with eot; any command
                            // id counts as contact and sets Connection.
                            if (d == eot)
                            {
                                status |= Status.Connection;
                                EUCommandID cmdID = (EUCommandID)c;
                                // StartTether and RequestEndEU set and clear Cooperation,
                                // NotifySavePath and EndTether set and clear Tether, and ShutDown
                                // clears all bits; other ids leave them alone.
                                switch (cmdID)
                                {
                                    case EUCommandID.StartTether:
                                        status |= Status.Cooperation;
                                        break;
                                    case EUCommandID.RequestEndEU:
                                        status &= ~Status.Cooperation;
                                        break;
                                    case EUCommandID.ShutDown:
                                        status = 0;
                                        break;
                                    case EUCommandID.NotifySavePath:
                                        status |= Status.Tether;
                                        break;
                                    case EUCommandID.EndTether:
                                        status &= ~Status.Tether;
                                        break;
                                }
                                Console.WriteLine("Reseive:" + c.ToString() + "::" + msg);
                                if (NotifyEventHandler != null)
                                    NotifyEventHandler(this, new EuIfEventArgs(cmdID, msg, status, false));
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure in a pass, including while decoding, resets all status bits but
                    // keeps the loop running.
                    status = 0;
                }
                Thread.Sleep(100);
            }
            fs.Close();
        }

        /// <summary>
        /// Convert to the enumeration from the command name
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool SendPropertyData(string cmd, string str)
        {
            bool flg = false;

            // Unknown command names leave EUCommandID.non, which is still sent when connected.
            EUCommandID cmdID = EUCommandID.non;
            switch (cmd)
            {
                case "wakeup":
                    cmdID = EUCommandID.Wakeup;
                    break;
                case "startEU":
                    cmdID = EUCommandID.StartTether;
                    break;
                case "endEU":
                    cmdID = EUCommandID.RequestEndEU;
                    break;
                case "startTether":
                    cmdID = EUCommandID.NotifySavePath;
                    break;
                case "endTether":
                    cmdID = EUCommandID.EndTether;
                    break;
                case "cameraConnected":
                    cmdID = EUCommandID.CameraConnected;
                    break;
                case "cameraDisconnected":
                    cmdID = EUCommandID.CameraDisconnected;
                    break;
                case "sendImgeFile":
                    cmdID = EUCommandID.ReadyCapturedImage;
                    break;
                case "propertyInfo":
                    cmdID =	EUCommandID.CameraInfoChanged;
                    break;
                case "takePicture":
                    cmdID = EUCommandID.TakePicture;
                    break;
                case "showLiveView":
                    cmdID = EUCommandID.LiveViewWindow;
                    break;
                case "showCapture":
                    cmdID = EUCommandID.CaptureWindow;
                    break;
                case "message":
                    cmdID = EUCommandID.Message;
                    break;
            }
            // Until a direct Send or a received frame sets Connection, nothing is sent and false
            // comes back.
            if (IsConnect)
            {
                Send(cmdID, str);
                flg = true;
            }
            return flg;
        }

		/// <summary>
		/// is It Connected ?
		/// </summary>
        public bool IsConnect
        {
            get
            {
                return (status & EuIfMailslot.Status.Connection) != 0;
            }
        }

		/// <summary>
		///  Tethering shooting state?
		/// </summary>
        public bool IsTether
        {
            get
            {
                return (status & EuIfMailslot.Status.Tether) != 0;
            }
        }
    }//end of EuIf

    /// <summary>
    /// Snapshot of one sent or received message and the status flags at that moment; later status
    /// changes do not alter it.
    /// </summary>
    public class EuIfEventArgs
    {
        EUCommandID eventID;
        EuIfMailslot.Status status;
        bool issend;
        /// <summary>
        /// Is it connected?
        /// </summary>
        public bool IsConnect
        {
            get
            {
                return (status & EuIfMailslot.Status.Connection) != 0;
            }
        }

        /// <summary>
        /// Are you cooperating?
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return (status & EuIfMailslot.Status.Cooperation) != 0;
            }
        }

        /// <summary>
        /// Are you tethered shooting?
        /// </summary>
        public bool IsTether
        {
            get
            {
                return (status & EuIfMailslot.Status.Tether) != 0;
            }
        }


        /// <summary>
        /// Is taking place transmission? 
        /// </summary>
        public bool IsSend
        {
            get
            {
                return issend;
            }
        }

        /// <summary>
        /// Get the message
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
        }

        /// <summary>
        /// Get the ID
        /// </summary>
        public EUCommandID EventID
        {
            get
            {
                return eventID;
            }
        }

        string text = null;

        internal EuIfEventArgs(EUCommandID id, string str, EuIfMailslot.Status sts, bool send)
        {
            eventID = id;
            text = str;
            status = sts;
            issend = send;
        }
    }
}
