/*
 * Provides the live-view grid panel: a check box that turns the grid overlay on and off, a
 * drop-down that chooses the grid pattern, and a setup button that opens a single custom-grid
 * dialog. Every choice is written to AppSettings and saved at once. updatePanel then re-reads the
 * settings to sync the controls and raises gridValueChanged so the owner can redraw. The dialog's
 * redraw and key events are relayed outward through gridValueChanged, GridCustomKeyDown and
 * GridCustomKeyUp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class LvGridCtrlPanel : UserControl
    {
        /// <summary>
        /// Raised with this panel as sender on each updatePanel call, and with the dialog's own
        /// sender when the custom grid changes.
        /// </summary>
        public EventHandler gridValueChanged;
        /// <summary>
        /// グリッド表示切換パターン
        /// </summary>
        public enum PatternType : uint
        {
            /// <summary>3x3</summary>
            Separate3 = 0,
            /// <summary>4x4(非対応)</summary>
            Separate4 = 1,
            /// <summary>6x4</summary>
            Separate6 = 2,
            /// <summary>3角(非対応)</summary>
            Triangle = 3,
            /// <summary>金(非対応)</summary>
            Golden = 4,
            ///カスタムグリッド
            Customize = 5,
            ///グリッド枠数指定
            SetGridNum  =6
        }

        /// <summary>
        /// Relay key presses from the custom-grid dialog, passing its sender and arguments on
        /// unchanged.
        /// </summary>
        public event KeyEventHandler GridCustomKeyDown;
        public event KeyEventHandler GridCustomKeyUp;

        /// <summary>
        /// Null until the setup button is first clicked. After closeGridCustomDlg it stays set but
        /// disposed, which btn_customize_Click checks before reusing it.
        /// </summary>
        private LVGridCustomDlg lvGridCustomDlg;

        public LvGridCtrlPanel()
        {


            InitializeComponent();

            // プルダウンメニューの初期化。

            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            // Only three PatternType values are offered. These exact strings are what
            // comboBox1_SelectionChangeCommitted and updatePanel map to and from PatternType.
            this.comboBox1.Items.Add(StringTable.STR_GRID_PATTERN_3_3);
            this.comboBox1.Items.Add(StringTable.STR_GRID_PATTERN_6_4);
            this.comboBox1.Items.Add(StringTable.STR_GRID_PATTERN_CUSTOMGRID);

            // SelectionChangeCommitted fires only on a user choice, not when updatePanel sets the
            // text, so syncing the drop-down does not loop back into saving.
            this.comboBox1.SelectionChangeCommitted += new EventHandler(comboBox1_SelectionChangeCommitted);

            // グリッド表示設定
            this.gridOn.Checked = AppSettings.Default.LvGridDisp;
            if (this.gridOn.Checked)
            {
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvGridDisp);
            }
            // When the stored setting is true, the assignment above has already raised
            // CheckedChanged and run overlayOn_CheckedChanged. This call also covers the false
            // case, where no event fires.
            updatePanel();
        }

        // ドロップダウンリスト選択時に呼び出される以下の関数内で、
        // グリッドの変更用関数を呼び出すようにしている。
        private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            String selectedGrid = (String)comboBox1.SelectedItem;
            // A string matching none of the three leaves the stored pattern as it was, though it
            // is still saved and the panel refreshed.
            if (selectedGrid == StringTable.STR_GRID_PATTERN_3_3)
            {
                AppSettings.Default.LvSelcetGridPattern = (uint)PatternType.Separate3;
            }
            else if (selectedGrid == StringTable.STR_GRID_PATTERN_6_4)
            {
                AppSettings.Default.LvSelcetGridPattern = (uint)PatternType.Separate6;
            }
            else if (selectedGrid == StringTable.STR_GRID_PATTERN_CUSTOMGRID)
            {
                AppSettings.Default.LvSelcetGridPattern = (uint)PatternType.Customize;
            }
            AppSettings.Default.Save();
            updatePanel();
        }


        private void updatePanel()
        {
            // Stored values outside the switch, such as Separate4, leave the drop-down text
            // untouched.
            PatternType pattern = (PatternType)AppSettings.Default.LvSelcetGridPattern;
            switch (pattern)
            {
                case PatternType.Separate3:
                    this.comboBox1.Text = StringTable.STR_GRID_PATTERN_3_3;
                    break;
                case PatternType.Separate6:
                    this.comboBox1.Text = StringTable.STR_GRID_PATTERN_6_4;
                    break;
                case PatternType.Customize:
                    this.comboBox1.Text = StringTable.STR_GRID_PATTERN_CUSTOMGRID;
                    break;
            }
            // The pattern drop-down works only while the grid is on. The setup button shows for
            // the custom pattern but is clickable only when the grid is also on.
            this.comboBox1.Enabled = this.gridOn.Checked;
            this.btnSetup.Visible = (pattern == PatternType.Customize);
            this.btnSetup.Enabled = (this.gridOn.Checked && (pattern == PatternType.Customize));
            // Turning the grid off or leaving the custom pattern closes any open dialog.
            if (this.btnSetup.Enabled == false)
            {
                //CustomGridSetupが開いてる場合は閉じる。
                closeGridCustomDlg();
            }

            //描画を要求する
            if (this.gridValueChanged != null)
            {
                this.gridValueChanged(this, EventArgs.Empty);
            }
        }

        private void customGridDispChanged(object sender, EventArgs args)
        {
            if (gridValueChanged != null)
            {
                // The dialog is passed on as sender, not this panel.
                gridValueChanged(sender, args);
            }
        }

        private void overlayOn_CheckedChanged(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvGridDisp);
            // Saved at once so the choice persists; updatePanel then enables or disables the
            // dependent controls.
            AppSettings.Default.LvGridDisp = this.gridOn.Checked;
            AppSettings.Default.Save();
            updatePanel();
        }

        private void gridCustomKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (this.GridCustomKeyDown != null)
            {
                GridCustomKeyDown(sender, e);
            }
        }

        private void gridCustomKeyUpHandler(object sender, KeyEventArgs e)
        {
            if (this.GridCustomKeyUp != null)
            {
                GridCustomKeyUp(sender, e);
            }
        }

        private void btn_customize_Click(object sender, EventArgs e)
        {
            //既に開いてる場合は、ウィンドウを一番上に持ってくる
            if (this.lvGridCustomDlg != null && !this.lvGridCustomDlg.IsDisposed)
            {
                // Only one dialog exists at a time, so a second click brings the open one forward
                // instead of creating another.
                this.lvGridCustomDlg.BringToFront();
                return;
            }

            this.lvGridCustomDlg = new LVGridCustomDlg();

            //表示位置を左パネルを基準に算出
            this.lvGridCustomDlg.Location = this.PointToScreen(this.ClientRectangle.Location);
            //表示位置をメインウィンドウの右上基準に上書き。
            Rectangle formRect = this.FindForm().RectangleToScreen(this.FindForm().ClientRectangle);
            // Keeps the panel's screen top but moves the dialog to the right edge of the form's
            // client area. For example, a client right edge of 1600 and a dialog width of 300 give
            // x = 1300.
            this.lvGridCustomDlg.Location = new Point(formRect.Right - lvGridCustomDlg.Width, lvGridCustomDlg.Top);

            //LiveViewWindowAにカーソルを維持するための対応
            if (sender is Control)
            {
                // Setting the button's form as owner keeps the dialog above that form.
                this.lvGridCustomDlg.Owner = ((Control)sender).FindForm();
            }

            //描画用のイベントを登録
            this.lvGridCustomDlg.customGridValueChanged += customGridDispChanged;
            //キー入力は親クラスで受ける
            this.lvGridCustomDlg.GridCustomKeyDown += gridCustomKeyDownHandler;
            // Handlers are attached to each newly created dialog; a disposed dialog is simply
            // replaced.
            this.lvGridCustomDlg.GridCustomKeyUp += gridCustomKeyUpHandler;

            this.lvGridCustomDlg.Show();
        }

        private void LvGridCtrlPanel_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled == false)
            {
                // Disabling the panel closes any open dialog.
                closeGridCustomDlg();
            }
        }

        public void closeGridCustomDlg()
        {
            if (this.lvGridCustomDlg != null && !this.lvGridCustomDlg.IsDisposed)
            {
                // Disposing the form closes it. The field is not cleared, so IsDisposed is what
                // marks the dialog as gone.
                this.lvGridCustomDlg.Dispose();
            }
        }

        private void gridOn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return toggles the box, which raises CheckedChanged and so saves and refreshes
                // just like a click.
                this.gridOn.Checked = !this.gridOn.Checked;
            }
        }

    }
}
