/*
 * Edits the linked program's path and the five file type check boxes in a copy held by the
 * controls. OnShown loads the public properties into the controls, and accept writes them back
 * only after the path passes its check. The caller sets the properties, shows the dialog and reads
 * them back afterwards. The browse button fills the path from a file picker limited to
 * executables.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Picks the program that is started with each downloaded image (NotifyOtherApp) and the file
    /// types it is started for. The values stay unchanged unless the dialog ends with OK.
    /// </summary>
    public class LinkedAppSelectDlg : PlainDialog
    {
        private readonly TextBox path = new TextBox();
        private readonly CheckBox jpeg = new CheckBox(), crw = new CheckBox(), cr2 = new CheckBox(), cr3 = new CheckBox(), tif = new CheckBox();
        private readonly OpenFileDialog openFileDialog = new OpenFileDialog();

        public LinkedAppSelectDlg() : base("", new Size(420, 110))
        {

            path.Location = new Point(10, 12);
            path.Width = 320;
            Button browse = new Button();
            browse.Text = "...";
            browse.Location = new Point(335, 10);
            browse.Click += browse_Click;
            // The picker lists only files ending in .exe.
            openFileDialog.Filter = "*.exe|*.exe";

            // The boxes carry the file types' own names.
            CheckBox[] boxes = { jpeg, crw, cr2, cr3, tif };
            string[] names = { "JPEG", "CRW", "CR2", "CR3", "TIFF" };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Text = names[i];
                boxes[i].AutoSize = true;
                // The boxes are placed 80 pixels apart from x = 10: at 10, 90, 170, 250 and 330.
                boxes[i].Location = new Point(10 + i * 80, 44);
            }

            Controls.AddRange(new Control[] { path, browse, jpeg, crw, cr2, cr3, tif });
            // accept is passed to AddOkCancel as the check run for OK.
            AddOkCancel(76, accept);
        }

        public string LinkedApplicationName { get; set; }
        public bool CheckJPEG { get; set; }
        public bool CheckCRW { get; set; }
        public bool CheckCR2 { get; set; }
        public bool CheckCR3 { get; set; }
        public bool CheckTIF { get; set; }

        /// <summary>
        /// Copies the properties into the controls every time the form is shown, so values set
        /// before ShowDialog appear in it and earlier edits that were not accepted are discarded.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            path.Text = LinkedApplicationName;
            jpeg.Checked = CheckJPEG;
            crw.Checked = CheckCRW;
            cr2.Checked = CheckCR2;
            cr3.Checked = CheckCR3;
            tif.Checked = CheckTIF;
        }

        private void browse_Click(object sender, EventArgs e)
        {
            // The picker opens in the current path's folder only when that path names an existing
            // file; otherwise it uses its own default folder.
            if (File.Exists(path.Text))
                openFileDialog.InitialDirectory = Path.GetDirectoryName(path.Text);
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                path.Text = openFileDialog.FileName;
        }

        /// <summary>An empty path is allowed: it means no linked program.</summary>
        private bool accept()
        {
            // A non-empty path must name an existing file. On failure a message is shown, false is
            // returned, and no property is changed.
            if (path.Text.Length > 0 && !File.Exists(path.Text))
            {
                // The string table text holds literal backslash-n pairs; they are turned into real
                // line breaks here.
                MessageBox.Show(this, StringTable.MSG_FILE_NOT_EXIST.Replace("\\n", "\n"), StringTable.STR_APP_NAME);
                return false;
            }
            LinkedApplicationName = path.Text;
            CheckJPEG = jpeg.Checked;
            CheckCRW = crw.Checked;
            CheckCR2 = cr2.Checked;
            CheckCR3 = cr3.Checked;
            CheckTIF = tif.Checked;
            return true;
        }
    }
}
