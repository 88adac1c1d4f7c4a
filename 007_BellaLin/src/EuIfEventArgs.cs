namespace BellaLin
{
    /// <summary>
    /// Event arguments for use with the EuIfEventHandler delegate.
    /// </summary>
    public class EuIfEventArgs
    {
        /// <summary>
        /// A snapshot of the sender's state, taken when the event was raised.
        /// </summary>
        int eventID;
        string text;
        EuIfMailslot.Status status;

        /// <summary>
        /// Connecteing flag.
        /// </summary>
        public bool IsConnect
        {
            get { return (status & EuIfMailslot.Status.Connection) != 0; }
        }

        /// <summary>
        /// Operating flag.
        /// </summary>
        public bool IsRunning
        {
            get { return (status & EuIfMailslot.Status.Cooperation) != 0; }
        }

        /// <summary>
        /// Tethered shooting flag.
        /// </summary>
        public bool IsTether
        {
            get { return (status & EuIfMailslot.Status.Tether) != 0; }
        }

        /// <summary>
        /// Message text received from host.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Event identifier being transferred.
        /// </summary>
        public int EventID
        {
            get { return eventID; }
        }

        /// <summary>
        /// A constructor for non-message IDs.
        /// </summary>
        internal EuIfEventArgs(int id, EuIfMailslot.Status sts)
        {
            // Text stays null here; only the message constructor sets it.
            this.eventID = id;
            this.status = sts;
        }

        /// <summary>
        /// A constructor for message IDs.
        /// </summary>
        internal EuIfEventArgs(int id, string str, EuIfMailslot.Status sts)
        {
            this.eventID = id;
            this.text = str;
            this.status = sts;
        }

    }   // end of EuIfEventArgs class
}
