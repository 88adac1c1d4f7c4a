/*
 * Thin wrapper that opens the system folder dialog at SelectedPath and keeps the chosen folder
 * only when OK is pressed.
 */
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>Folder picker: the system folder dialog, opened on SelectedPath.</summary>
    public class FolderBrowser
    {
        public string SelectedPath { get; set; }

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = SelectedPath;
                DialogResult result = dialog.ShowDialog();
                // On Cancel, SelectedPath keeps its earlier value.
                if (result == DialogResult.OK)
                    SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
