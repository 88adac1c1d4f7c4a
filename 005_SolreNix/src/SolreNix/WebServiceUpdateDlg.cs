using System.Windows.Forms;

namespace SolreNix
{
    /// <summary>
    /// Shows the server's web service settings page, where the linked services are edited; the
    /// caller reloads the service list once the dialog is closed.
    /// </summary>
    public class WebServiceUpdateDlg : Form
    {
        private WebBrowser webBrowser1;

        public string URL { get; set; }

        public WebServiceUpdateDlg()
        {
            InitializeComponent();
        }

        private void WebServiceUpdateDlg_Load(object sender, System.EventArgs e)
        {
            this.webBrowser1.Navigate(URL);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.webBrowser1);
            this.Name = "WebServiceUpdateDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.WebServiceUpdateDlg_Load);
            this.ResumeLayout(false);
        }
    }
}
