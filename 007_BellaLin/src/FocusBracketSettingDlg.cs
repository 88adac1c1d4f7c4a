/*
 * Lets the user edit the camera's focus-bracket setting and writes it back as one value.
 * SetCameraController subscribes to the camera model's events, loads the current setting into both
 * focInfo (last value from the camera) and setfocInfo (value being built for sending), then fills
 * and selects the controls. A committed combo choice, a changed shot count or the OK button runs
 * setChangeProperty, which copies the enabled, visible controls into setfocInfo and sends a
 * "setproperty" only when some field differs from focInfo. Camera updates replace both copies and
 * refresh the controls, certain property values close the dialog, and FormClosing removes the
 * handlers.
 */
using System;
using System.Windows.Forms;
using EDSDKLib;
using System.Runtime.InteropServices;

namespace BellaLin
{
    public partial class FocusBracketSettingDlg : Form
    {
        /// <summary>
        /// Property IDs used both to filter incoming model events and to address the outgoing set
        /// request.
        /// </summary>
        private const uint PropID_FocusBracketSetting = 0x01000457;
        private const uint PropID_RemoteMode = 0x00000510;
        /// <summary>
        /// A RemoteMode value equal to this closes the dialog in updateValue.
        /// </summary>
        private const uint RemoteMode_ZoomPanel = 4;

        private CameraController cameraController = null;
        /// <summary>
        /// setChangeProperty compares setfocInfo against focInfo field by field to decide whether
        /// anything needs sending.
        /// </summary>
        private EDSDK.EdsFocusShiftSetting setfocInfo;
        private EDSDK.EdsFocusShiftSetting focInfo;

        public FocusBracketSettingDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the dialog is used: the constructor leaves every combo empty, and this
        /// call subscribes the handlers that FormClosing later removes.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            cameraController.CameraModel.PropertyChanged += updateValue;
            cameraController.CameraModel.PropertyDescChanged += updateList;
            focInfo = setfocInfo = this.cameraController.CameraModel.FocusShiftSetting;

            initControls();
        }


        /// <summary>
        /// Reacts only to the focus-bracket property; off the UI thread it re-posts itself through
        /// BeginInvoke and handles the event on the next pass.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropID_FocusBracketSetting)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                }
                else
                {
                    // An Access value of 1 closes the dialog.
                    if (e.PropertyDesc.Access == 1)
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Each item pairs an Id (the value sent to the camera) with Name (the shown text);
        /// setComboText selects by Id, so the items must exist before updateControl runs.
        /// </summary>
        private void initControls()
        {
            // initialize
            comboFocusBracket.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));
            comboFocusBracket.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));

            // Step widths 1 to 10; for example, if DefaultFocusIncrement is 1, item 1 reads "1",
            // then the narrow label, then the default label.
            for (var i = 1; i <= 10; i++)
            {
                string item = i.ToString();
                // for Default Label
                if (i == 1)
                {
                    item += " " + StringTable.STR_FOCUSBKT_INC_NARROW;
                }
                else if (i == 10)
                {
                    item += " " + StringTable.STR_FOCUSBKT_INC_WIDE;
                }
                if (i == cameraController.CameraModel.DefaultFocusIncrement)
                {
                    item += " " + StringTable.STR_FOCUSBKT_INC_DEFAULT;
                }
                comboBoxFI.Items.Add(new myComboBoxItem((uint)i, item));
            }
            comboSmoothing.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));
            comboSmoothing.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));

            // EDSDKの定義に依らず動作させるため、拡張分の値は固定値にて対応
            if (focInfo.Version == 3)
            {
                comboFSFunction.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));         // Enable
                comboFSFunction.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));        // Disable

                comboFSTrimming.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));        // Enable
                comboFSTrimming.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));       // Disable

                // Ids 0 to 9, each shown as its own number.
                for (var i = 0; i <= 9; i++)
                {
                    string item = i.ToString();     // セルフタイマー設定秒値
                    comboStoroboWaitTime.Items.Add(new myComboBoxItem((uint)i, item));
                }
            }

            // Selects the camera's current values now that the items exist.
            updateControl();

        }

        /// <summary>
        /// Setting Text on a DropDownList combo selects the item with that text; if no Id matches,
        /// Text is not set and the previous selection stays.
        /// </summary>
        private void setComboText(ComboBox combo, uint val)
        {
            foreach (myComboBoxItem item in combo.Items)
            {
                if (item.Id == val)
                {
                    combo.Text = item.Name;
                    break;
                }
            }
        }

        /// <summary>
        /// Every refresh first hides the three extra controls and then re-enables them for Version
        /// 3, so a disabled or hidden state from an earlier value does not carry over.
        /// </summary>
        private void updateControl()
        {
            // The control allows 2 to 999. A camera value outside that range makes the Value
            // setter throw ArgumentOutOfRangeException. Setting Value also raises ValueChanged,
            // which sends nothing because the value equals focInfo's.
            numericUpDownShots.Value = (decimal)focInfo.ShootingNumber;
            setComboText(comboFocusBracket, focInfo.FocusShiftFunction);
            setComboText(comboBoxFI, focInfo.StepWidth);
            setComboText(comboSmoothing, focInfo.ExposureSmoothing);

            labelFSFunction.Visible = false;        // 初期状態
            comboFSFunction.Visible = false;        // 初期状態
            labelFSTrimming.Visible = false;        // 初期状態
            comboFSTrimming.Visible = false;        // 初期状態
            labelStoroboWaitTime.Visible = false;   // 初期状態
            comboStoroboWaitTime.Visible = false;   // 初期状態

            if (focInfo.Version == 3)
            {

                labelFSFunction.Visible = true;     // デバイスがVer.3の場合、常に表示
                comboFSFunction.Visible = true;     // デバイスがVer.3の場合、常に表示

                labelFSFunction.Enabled = true;     // デフォルト状態
                comboFSFunction.Enabled = true;     // デフォルト状態

                labelFSTrimming.Visible = true;     // デバイスがVer.3の場合、常に表示
                comboFSTrimming.Visible = true;     // デバイスがVer.3の場合、常に表示

                labelFSTrimming.Enabled = true;     // デフォルト状態
                comboFSTrimming.Enabled = true;     // デフォルト状態

                labelStoroboWaitTime.Visible = true;    // デバイスがVer.3の場合、常に表示
                comboStoroboWaitTime.Visible = true;    // デバイスがVer.3の場合、常に表示

                labelStoroboWaitTime.Enabled = true;    // デフォルト状態
                comboStoroboWaitTime.Enabled = true;    // デフォルト状態

                // Two values act as markers here: 0xFFFFFFFF disables the pair and 0xFFFFFFFE
                // hides it; neither matches an item Id, so the combo keeps its old text, and
                // setChangeProperty skips the control, leaving the camera's value untouched.
                setComboText(comboFSFunction, focInfo.FocusStackingFunction);
                if (focInfo.FocusStackingFunction == 0xFFFFFFFF)
                {
                    labelFSFunction.Enabled = false;
                    comboFSFunction.Enabled = false;
                }
                if (focInfo.FocusStackingFunction == 0xFFFFFFFE)
                {
                    labelFSFunction.Visible = false;
                    comboFSFunction.Visible = false;
                }

                setComboText(comboFSTrimming, focInfo.FocusStackingTrimming);
                if (focInfo.FocusStackingTrimming == 0xFFFFFFFF)
                {
                    labelFSTrimming.Enabled = false;
                    comboFSTrimming.Enabled = false;
                }
                if (focInfo.FocusStackingTrimming == 0xFFFFFFFE)
                {
                    labelFSTrimming.Visible = false;
                    comboFSTrimming.Visible = false;
                }

                setComboText(comboStoroboWaitTime, focInfo.StoroboWaitTime);
                if (focInfo.StoroboWaitTime == 0xFFFFFFFF)
                {
                    labelStoroboWaitTime.Enabled = false;
                    comboStoroboWaitTime.Enabled = false;
                }
                if (focInfo.StoroboWaitTime == 0xFFFFFFFE)
                {
                    labelStoroboWaitTime.Visible = false;
                    comboStoroboWaitTime.Visible = false;
                }

            }
            // Forces a repaint after the visibility changes.
            this.Invalidate();
        }

        /// <summary>
        /// Each property branch marshals separately; a re-posted event is handled on the UI thread,
        /// and only the branch whose ID matches runs.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropID_FocusBracketSetting)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                }
                else
                {
                    // Replacing both copies drops any unsent edits, so the next comparison starts
                    // from the camera's value.
                    focInfo = setfocInfo = (EDSDK.EdsFocusShiftSetting)e.Data;
                    updateControl();
                }
            }
            if (e.PropertyID == PropID_RemoteMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                }
                else
                {
                    // Data is unboxed as uint before comparing.
                    if ((uint)e.Data == RemoteMode_ZoomPanel)
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Shared by all five combos. SelectionChangeCommitted is raised only by user selection,
        /// not by setComboText setting Text, so refreshes from the camera do not trigger sends.
        /// </summary>
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            setChangeProperty();

        }

        private void numericUpDownShots_ValueChanged(object sender, EventArgs e)
        {
            // updateControl sets Value before the combos show the camera's new setting: echoing
            // the camera's own count sends nothing, as the combos' old choices would go with it.
            if ((uint)numericUpDownShots.Value != focInfo.ShootingNumber)
            {
                setChangeProperty();
            }
        }

        /// <summary>
        /// The button's DialogResult closes the dialog after this handler has sent any pending
        /// change.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            setChangeProperty();
        }

        /// <summary>
        /// Controls that are disabled or hidden are skipped, so their fields keep the value last
        /// received from the camera; focInfo is not updated here, so until the camera reports back,
        /// each call resends the same change.
        /// </summary>
        private void setChangeProperty()
        {
            if (cameraController != null)
            {
                if (comboFocusBracket.Enabled && comboFocusBracket.Visible)
                {
                    setfocInfo.FocusShiftFunction = ((myComboBoxItem)comboFocusBracket.SelectedItem).Id;
                }
                if (numericUpDownShots.Enabled && numericUpDownShots.Visible)
                {
                    setfocInfo.ShootingNumber = (uint)numericUpDownShots.Value;
                }
                if (comboBoxFI.Enabled && comboBoxFI.Visible)
                {
                    setfocInfo.StepWidth = ((myComboBoxItem)comboBoxFI.SelectedItem).Id;
                }
                if (comboSmoothing.Enabled && comboSmoothing.Visible)
                {
                    setfocInfo.ExposureSmoothing = ((myComboBoxItem)comboSmoothing.SelectedItem).Id;
                }
                if (comboFSFunction.Enabled && comboFSFunction.Visible)
                {
                    // ver.3.15.20下記処理を修正 デフォルト状態の場合値は更新しない
                    setfocInfo.FocusStackingFunction = ((myComboBoxItem)comboFSFunction.SelectedItem).Id;
                }
                if (comboFSTrimming.Enabled && comboFSTrimming.Visible)
                {
                    // ver.3.15.20下記処理を修正 デフォルト状態の場合値は更新しない
                    setfocInfo.FocusStackingTrimming = ((myComboBoxItem)comboFSTrimming.SelectedItem).Id;
                }
                if (comboStoroboWaitTime.Enabled && comboStoroboWaitTime.Visible)
                {
                    // ver.3.15.20下記処理を修正 デフォルト状態の場合値は更新しない
                    setfocInfo.StoroboWaitTime = ((myComboBoxItem)comboStoroboWaitTime.SelectedItem).Id;
                }

                // For example, if the camera reports ShootingNumber 5 and the user sets 8,
                // setfocInfo.ShootingNumber becomes 8 and differs from 5, so the whole setting is
                // sent.
                if (focInfo.FocusShiftFunction != setfocInfo.FocusShiftFunction ||
                    focInfo.ShootingNumber != setfocInfo.ShootingNumber ||
                    focInfo.StepWidth != setfocInfo.StepWidth ||
                    focInfo.ExposureSmoothing != setfocInfo.ExposureSmoothing ||
                    focInfo.FocusStackingFunction != setfocInfo.FocusStackingFunction ||        // add FocusStacking Function
                    focInfo.FocusStackingTrimming != setfocInfo.FocusStackingTrimming ||        // add FocusStacking Trimming
                    focInfo.StoroboWaitTime != setfocInfo.StoroboWaitTime)                      // add Strobo Light Timer
                {

                    // The size argument comes from Marshal.SizeOf of the setting so the request
                    // carries the full native layout.
                    cameraController.actionPerformed("setproperty",
                     new PropertyChangedEventArgs(PropID_FocusBracketSetting, 0, Marshal.SizeOf(setfocInfo), (object)setfocInfo), null);
                }
            }
        }

        /// <summary>
        /// Unsubscribes so the camera model stops calling into a closed form.
        /// </summary>
        private void FocusBracketSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }
    }
}
