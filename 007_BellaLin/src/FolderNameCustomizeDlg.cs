using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Editor of the three custom folder-name rules. Each tab shows a rule as text with its
    /// keywords (RenamingService.ConvertText); the keyword list inserts one at the caret, and the
    /// sample below shows the folders the rule makes. OK turns the texts back into rules
    /// (RenamingService.ConvertRule) after checking them. getText lists the preset texts and then
    /// the three rules as text, which is the list the preferences offer.
    /// </summary>
    public class FolderNameCustomizeDlg : PlainDialog
    {
        protected readonly RenamingService renameService = new RenamingService();
        private readonly string[] rules = { "", "", "" };
        private readonly TabControl tabs = new TabControl();
        private readonly TextBox[] texts = new TextBox[3];
        private readonly Label sample = new Label();
        private readonly ComboBox keywords = new ComboBox();
        private string lastDispText = "";

        public FolderNameCustomizeDlg() : base(StringTable.STR_FOLDER, new Size(420, 200))
        {

            tabs.Location = new Point(10, 10);
            tabs.Size = new Size(400, 64);
            for (int i = 0; i < 3; i++)
            {
                TabPage page = new TabPage((i + 1).ToString());
                texts[i] = new TextBox();
                texts[i].Location = new Point(6, 8);
                texts[i].Width = 380;
                texts[i].TextChanged += (s, e) => updateSample();
                page.Controls.Add(texts[i]);
                tabs.TabPages.Add(page);
            }
            tabs.SelectedIndexChanged += (s, e) => updateSample();

            keywords.DropDownStyle = ComboBoxStyle.DropDownList;
            keywords.Location = new Point(10, 82);
            keywords.Width = 400;
            keywords.DisplayMember = "Keyword";
            foreach (RenameComboItem item in RenamingService.KeywordList)
                keywords.Items.Add(item);
            keywords.SelectionChangeCommitted += (s, e) => insertKeyword();

            sample.Location = new Point(10, 114);
            sample.Size = new Size(400, 40);

            Controls.AddRange(new Control[] { tabs, keywords, sample });
            AddOkCancel(164, accept);
        }

        /// <summary>Rule number 1 to 3.</summary>
        public void setRule(int number, string rule) { rules[number - 1] = rule ?? ""; }

        public string getRule(int number) { return rules[number - 1]; }

        /// <summary>Preset texts, then the three rules as text (empty for an empty rule).</summary>
        public IEnumerable<string> getText()
        {
            foreach (string preset in PresetTexts())
                yield return preset;
            foreach (string rule in rules)
                yield return RenamingService.ConvertText(rule);
        }

        /// <summary>Text of the rule edited last, when the dialog ended with OK.</summary>
        public string getLastDispText() { return lastDispText; }

        /// <summary>
        /// Position in getText of the entry to edit: a custom rule opens its own tab, a preset
        /// the first one.
        /// </summary>
        public int TabPageIndex { get; set; }

        protected virtual IEnumerable<string> PresetTexts() { return RenamingService.GetFolderPresetTexts(); }

        protected virtual string Sample(string rule)
        {
            return string.Join("\\", RenameCountroller.GetFolderSample(AppSettings.Default.SaveFolder, rule));
        }

        /// <summary>Literal text may not hold these; a folder rule may use '\' for a sub-folder.</summary>
        protected virtual char[] ProhibitedCharacters { get { return new[] { '/', ':', '*', '?', '"', '<', '>', '|' }; } }

        protected virtual string InvalidNameMessage { get { return StringTable.MSG_INVALID_FOLDERNAME; } }

        /// <summary>Further check of a non-empty rule in code form.</summary>
        protected virtual bool IsValidRule(string rule) { return true; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            lastDispText = "";
            for (int i = 0; i < 3; i++)
                texts[i].Text = RenamingService.ConvertText(rules[i]);
            int presets = new List<string>(PresetTexts()).Count;
            tabs.SelectedIndex = Math.Min(2, Math.Max(0, TabPageIndex - presets));
            updateSample();
        }

        private void insertKeyword()
        {
            RenameComboItem item = keywords.SelectedItem as RenameComboItem;
            TextBox box = texts[tabs.SelectedIndex];
            if (item == null || item.Keyword.Length == 0) return;
            int at = box.SelectionStart;
            box.Text = box.Text.Remove(at, box.SelectionLength).Insert(at, item.Keyword);
            box.SelectionStart = at + item.Keyword.Length;
            box.Focus();
        }

        private void updateSample()
        {
            sample.Text = Sample(renameService.ConvertRule(texts[tabs.SelectedIndex].Text).Replace("<?>", ""));
        }

        private bool accept()
        {
            string[] result = new string[3];
            for (int i = 0; i < 3; i++)
            {
                string text = texts[i].Text;
                foreach (string word in RenamingService.Split(text))
                {
                    if (word[0] != '<' && word.IndexOfAny(ProhibitedCharacters) >= 0)
                        return reject(i, InvalidNameMessage);
                }
                result[i] = text.Length == 0 ? "" : renameService.ConvertRule(text);
                if (result[i].Contains("<?>"))
                    return reject(i, StringTable.MSG_FC_INVALID_KEYWORD);
                if (result[i].Length > 0 && !IsValidRule(result[i]))
                    return reject(i, InvalidNameMessage);
            }
            result.CopyTo(rules, 0);
            lastDispText = RenamingService.ConvertText(rules[tabs.SelectedIndex]);
            return true;
        }

        private bool reject(int tab, string message)
        {
            tabs.SelectedIndex = tab;
            MessageBox.Show(this, message.Replace("\\n", "\n"), StringTable.STR_APP_NAME);
            return false;
        }
    }

    /// <summary>
    /// Editor of the three custom file-name rules. A rule must hold the image number or the
    /// sequential number, so that names differ; the sample uses the number and digits the
    /// preferences show.
    /// </summary>
    public class FileNameCustomizeDlg : FolderNameCustomizeDlg
    {
        public FileNameCustomizeDlg()
        {
            Text = StringTable.STR_FILENAME;
        }

        public int SequentialNumber { get; set; }
        public int FigureNumber { get; set; }

        protected override IEnumerable<string> PresetTexts() { return RenamingService.GetFilePresetTexts(); }

        protected override string Sample(string rule)
        {
            return RenameCountroller.GetFileSample(rule, FigureNumber, SequentialNumber);
        }

        protected override char[] ProhibitedCharacters { get { return new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }; } }

        protected override string InvalidNameMessage { get { return StringTable.MSG_INVALID_FILENAME; } }

        protected override bool IsValidRule(string rule)
        {
            foreach (string key in RenamingService.fileMandataryRule())
                if (rule.Contains(key)) return true;
            return false;
        }
    }
}
