/*
 * Carries one integer white balance value, fixed at construction and exposed read-only, as event
 * data.
 */
namespace BellaLin
{
    public class LVWhiteBalanceChangeEventArgs : System.EventArgs
    {
        private int whiteBalance;

        public LVWhiteBalanceChangeEventArgs(int wb)
        {
            this.whiteBalance = wb;
        }

        public int WhiteBalance
        {
            get { return whiteBalance; }
        }
    }
}
