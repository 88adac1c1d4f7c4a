/*
 * Edits one saved application setting through a two-item combo. The stored VRSettingAFTransOP is
 * selected when the form is built and again on Load, and the selection is written back and saved
 * each time the form closes, whether changed or not.
 */
using System;
using System.Windows.Forms;


namespace BellaLin
{
    public partial class VRSettingDlg : Form
    {
        public VRSettingDlg()
        {
            InitializeComponent();

            this.Text = StringTable.STR_VR_SETTING;
            labelTransAFOP.Text = StringTable.STR_VR_SETTING_OPTION_TRANS_AFOP;
            comboTransAFOP.Items.Add(new myComboBoxItem(0, StringTable.STR_VR_SETTING_OPTION_DISABLE));
            comboTransAFOP.Items.Add(new myComboBoxItem(1, StringTable.STR_VR_SETTING_OPTION_ENABLE));
            // The stored value becomes an index into two items, so only 0, 1 or -1 can be assigned
            // without an exception.
            comboTransAFOP.SelectedIndex = AppSettings.Default.VRSettingAFTransOP;
        }

        private void VRSettingDlg_Load(object sender, EventArgs e)
        {
            comboTransAFOP.SelectedIndex = AppSettings.Default.VRSettingAFTransOP;
        }
        private void VRSettingDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppSettings.Default.VRSettingAFTransOP = comboTransAFOP.SelectedIndex;
            AppSettings.Default.Save();
        }
    }
}
