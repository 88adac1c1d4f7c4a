/*
 * Shows a fixed-size login form whose fields start from the registration info the manager has
 * saved, and returns what was typed when OK is pressed. The manager must be set through CCL before
 * the form loads. Without it, the fields start empty and the register link does nothing. OK builds
 * a new user info object from the two text boxes and the check box, and the button's OK result
 * then closes the dialog. The caller should read UserInfo only after an OK result.
 */
using System;
using System.Windows.Forms;
using CA301UI;
using EOS_Web_Service_Register;

namespace SolreNix
{
    /// <summary>
    /// Asks for the web service login. The saved login (CCL.LoadUserRegInfo) is filled in, and OK
    /// hands the entered one to the caller as UserInfo, saved or not as the check box says; the
    /// sign-in itself is done by the caller.
    /// </summary>
    public class WebServiveLoginDlg : Form
    {
        private CCLManager ccl;
        /// <summary>
        /// Null until the first OK, and Cancel never replaces it, so a reused dialog keeps
        /// returning the last OK's entry.
        /// </summary>
        private PelneZaUserInfo userInfo;

        private Label labelUserName;
        private TextBox textUserName;
        private Label labelPassword;
        private TextBox textPassword;
        private CheckBox checkSave;
        private LinkLabel linkRegister;
        private Button btnOK;
        private Button btnCancel;

        public CCLManager CCL
        {
            set { ccl = value; }
        }

        public PelneZaUserInfo UserInfo
        {
            get { return userInfo; }
        }

        public WebServiveLoginDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives a message the service name that China region cameras use.
        /// </summary>
        public static string ServiceNameReplace(string message)
        {
            // Every occurrence is replaced, and a null message throws NullReferenceException.
            return message.Replace(StringTable.STR_WEB_SERVICE_NAME, StringTable.STR_WEB_SERVICE_NAME_CHINA);
        }

        private void WebServiveLoginDlg_Load(object sender, EventArgs e)
        {
            PelneZaUserInfo saved;
            if ((ccl != null) && !ccl.LoadUserRegInfo(out saved).IsError)
            {
                textUserName.Text = saved.UserName;
                textPassword.Text = saved.Password;
                // Any saved flag other than NONE ticks the box, but OK writes back only BOTH or
                // NONE, so any other non-NONE flag becomes BOTH after OK.
                checkSave.Checked = (saved.SaveFlag != CCLManager.SaveStatus.NONE);
            }
        }

        /// <summary>
        /// The caller waits for DialogResult, also when it shows the dialog again: a new showing
        /// starts without one, as Windows' ShowDialog does and Mono's does not.
        /// </summary>
        private void WebServiveLoginDlg_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                DialogResult = DialogResult.None;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            userInfo = new PelneZaUserInfo();
            userInfo.UserName = textUserName.Text;
            userInfo.Password = textPassword.Text;
            userInfo.SaveFlag = checkSave.Checked ? CCLManager.SaveStatus.BOTH : CCLManager.SaveStatus.NONE;
        }

        private void linkRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ccl != null)
            {
                ccl.OpenUserRegPage();
            }
        }

        /// <summary>
        /// Every control gets height 22; only position, width and text differ.
        /// </summary>
        private static T Place<T>(T control, string name, int x, int y, int width, string text) where T : Control
        {
            control.Name = name;
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new System.Drawing.Size(width, 22);
            control.Text = text;
            return control;
        }

        /// <summary>
        /// AcceptButton makes Enter click OK, which runs btnOK_Click, and CancelButton makes Escape
        /// close the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelUserName = Place(new Label(), "labelUserName", 12, 15, 90, "labelUserName");
            this.textUserName = Place(new TextBox(), "textUserName", 108, 12, 220, "");
            this.labelPassword = Place(new Label(), "labelPassword", 12, 45, 90, "labelPassword");
            this.textPassword = Place(new TextBox { UseSystemPasswordChar = true }, "textPassword", 108, 42, 220, "");
            this.checkSave = Place(new CheckBox(), "checkSave", 108, 70, 220, "checkSave");
            this.linkRegister = Place(new LinkLabel(), "linkRegister", 12, 100, 150, "linkRegister");
            this.linkRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkRegister_LinkClicked);
            this.btnOK = Place(new Button { DialogResult = DialogResult.OK }, "btnOK", 172, 96, 75, "btnOK");
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = Place(new Button { DialogResult = DialogResult.Cancel }, "btnCancel", 253, 96, 75, "btnCancel");
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 132);
            this.Controls.AddRange(new Control[] { this.labelUserName, this.textUserName, this.labelPassword, this.textPassword,
                                                   this.checkSave, this.linkRegister, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebServiveLoginDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.Load += new EventHandler(this.WebServiveLoginDlg_Load);
            this.VisibleChanged += new EventHandler(this.WebServiveLoginDlg_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
