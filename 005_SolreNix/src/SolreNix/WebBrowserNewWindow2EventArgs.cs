/*
 * Cancellable event arguments that carry a dispatch object and a URL. A null assigned through
 * ppDisp is ignored, so pDisp keeps whatever it held before.
 */
namespace SolreNix
{
	public class WebBrowserNewWindow2EventArgs : System.ComponentModel.CancelEventArgs
	{
		public object pDisp;
		public object ppDisp
		{
			get { return this.pDisp; }
			set
			{
				if (value != null) {
					this.pDisp = value;
				}
			}
		}

		private string bstrUrlValue;
		public string BstrUrlValue
		{
			get { return bstrUrlValue; }
			set {
				this.bstrUrlValue = value;
			}
		}

		public WebBrowserNewWindow2EventArgs(object ppDisp, string bstrUrlContext, string bstrUrl)
		{
			this.ppDisp = ppDisp;
			this.bstrUrlValue = bstrUrl;
		}
	}
}
