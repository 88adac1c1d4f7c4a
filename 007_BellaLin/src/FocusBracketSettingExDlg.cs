/*
 * Shows the camera's focus-bracketing settings as one numeric box and six drop-down lists, each
 * tied to one camera property. SetCameraController attaches three handlers to the camera model,
 * then asks the controller for every property's value and its candidate list. updateValue stores
 * incoming values in the *Value fields, while updateList and updateListEx store candidates in the
 * *List fields; each then rebuilds its control through the matching update method. User choices go
 * back as "setproperty" requests from comboBox_SelectionChangeCommitted and
 * numericUpDown_ValueChanged, but only when they differ from the last reported value, and
 * FormClosing detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using EDSDKLib;

namespace BellaLin
{
    // フォーカスブラケット設定ダイアログ
    public partial class FocusBracketSettingExDlg : Form
    {
        /// <summary>
        /// Null until SetCameraController runs. FormClosing checks for null before detaching
        /// handlers, and updateComboUiStepWidth reads the default focus increment through this
        /// field.
        /// </summary>
        private CameraController cameraController = null;

        // ダイアログで使用するプロパティのリスト(値と設定変更の可否状態
        private PropertyList<uint> focusShiftFunctionList = null;
        /// <summary>
        /// Like the other lists, this stays null until its candidates arrive, and while it is null
        /// the matching update method returns without touching its control. This one holds ulong
        /// values because updateListEx fills it from the PropertyDescEx form.
        /// </summary>
        private PropertyList<ulong> uiShootingNumberList = null;
        private PropertyList<uint> uiStepWidthList = null;
        private PropertyList<uint> exposureSmoothingList = null;
        private PropertyList<uint> focusStackingFunctionList = null;
        private PropertyList<uint> focusStackingTrimmingList = null;
        private PropertyList<uint> storoboWaitTimeList = null;

        // ダイアログで使用するプロパティの値
        private uint focusShiftFunctionValue = 0xFFFFFFFF;
        /// <summary>
        /// Each value field holds 0xFFFFFFFF until updateValue stores the camera's value. An update
        /// method shows a value only if it is also in that property's candidate list.
        /// uiShootingNumberValue is uint while its list is ulong, so Contains widens it for the
        /// comparison.
        /// </summary>
        private uint uiShootingNumberValue = 0xFFFFFFFF;
        private uint uiStepWidthValue = 0xFFFFFFFF;
        private uint exposureSmoothingValue = 0xFFFFFFFF;
        private uint focusStackingFunctionValue = 0xFFFFFFFF;
        private uint focusStackingTrimmingValue = 0xFFFFFFFF;
        private uint storoboWaitTimeValue = 0xFFFFFFFF;

        // 設定値
        readonly Dictionary<uint, string> focusShiftSettingTable = new Dictionary<uint, string>() {
			{0u, StringTable.STR_HDR_ALIGN_DISABLE},
			{1u, StringTable.STR_HDR_ALIGN_ENABLE},
		};

        /// <summary>
        /// Id of the most recent user choice in any combo box. comboBox_SelectionChangeCommitted
        /// overwrites it before comparing it with the stored camera value.
        /// </summary>
        private uint newComboValue = 0;
        /// <summary>
        /// Latest value read from the numeric box, held as int and compared against the uint camera
        /// value.
        /// </summary>
        private int newNumericValue = 0;
        /// <summary>
        /// True between MouseDown and MouseUp on the shooting-number box. While it is set,
        /// updateValue still records an incoming shooting number but does not refresh the box, so a
        /// notification cannot replace the value under the user's pointer.
        /// </summary>
        bool isMouseDown = false;

        public FocusBracketSettingExDlg()
        {
            // Reading Handle right after the controls are built forces the window handle to exist.
            // Without it, BeginInvoke in the camera handlers could not post calls to this thread
            // before the dialog is shown.
            InitializeComponent();

            // ウィンドウハンドル作成
            IntPtr h = this.Handle;
        }

        // カメラコントローラークラスの設定
        public void SetCameraController(CameraController cameraController)
        {
            // Must be called once after construction. Everything the dialog shows comes from this
            // controller's camera model.
            this.cameraController = cameraController;

            // プロパティ変更通知ハンドラ登録
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            // All three handlers are attached before the requests below, so replies raised as
            // events during those requests reach updateValue, updateList and updateListEx.
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            this.cameraController.CameraModel.PropertyDescExChanged += new PropertyDescExChangedEventHandler(updateListEx);

            // プロパティ全取得
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.FocusShiftFunction, 0));
            // Values are requested before candidate lists, so when a list arrives, its
            // CurrentValue can take a value that is already stored.
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.UIShootingNumber, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.UIStepWidth, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.ExposureSmoothing, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.FocusStackingFunction, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.FocusStackingTrimming, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.StoroboWaitTime, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs((uint)SDK.PropertyID.FocusShiftFunction));
            // Shooting number is the one property whose candidates are requested with
            // getpropertydescex; the other six use getpropertydesc.
            this.cameraController.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs((uint)SDK.PropertyID.UIShootingNumber));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs((uint)SDK.PropertyID.UIStepWidth));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs((uint)SDK.PropertyID.ExposureSmoothing));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs((uint)SDK.PropertyID.FocusStackingFunction));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs((uint)SDK.PropertyID.FocusStackingTrimming));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs((uint)SDK.PropertyID.StoroboWaitTime));

            // 表示の初期化
            initControls();
        }

        // 表示の初期化
        private void initControls()
        {
            // ダイアログの名称
            this.Text = StringTable.STR_FOCUS_BKT_SETTING;

            // ラベルの設定
            labelFocusShiftFunction.Text = StringTable.STR_FOCUS_BKT_SETTING_FOCUS_SHIFT_FUNCTION;
            // Label texts are assigned at run time from StringTable.
            labelUiShootingNumber.Text = StringTable.STR_FOCUS_BKT_SETTING_UI_SHOOTING_NUMBER;
            labelUiStepWidth.Text = StringTable.STR_FOCUS_BKT_SETTING_UI_STEP_WIDTH;
            labelExposureSmoothing.Text = StringTable.STR_FOCUS_BKT_SETTING_EXPOSURE_SMOOTHING;
            labelFocusStackingFunction.Text = StringTable.STR_FOCUS_BKT_SETTING_FOCUS_STACKING_FUNCTION;
            labelFocusStackingTrimming.Text = StringTable.STR_FOCUS_BKT_SETTING_FOCUS_STACKING_TRIMMING;
            labelStoroboWaitTime.Text = StringTable.STR_FOCUS_BKT_SETTING_STOROBO_WAIT_TIME;

            // 各コントロールの初期化を行う。
            updateControl();
        }

        // 各コントロールの表示評価を行う
        private void updateControl()
        {
            // Each update method returns at once while its list is still null. On the call from
            // initControls, only controls whose candidates have already arrived are rebuilt; the
            // rest keep their designer state until their list arrives.
            updateComboFocusShiftFunction();
            updateNumericUpDownUiShootingNumber();
            updateComboUiStepWidth();
            updateComboExposureSmoothing();
            updateComboFocusStackingFunction();
            updateComboFocusStackingTrimming();
            updateComboStoroboWaitTime();

            this.Invalidate();
        }

        // フォーカスシフト機能コンボボックスの表示評価を行う
        private void updateComboFocusShiftFunction()
        {
            // A null list means no candidates have been received yet, so the combo keeps its
            // current items and visibility.
            if (focusShiftFunctionList == null)
            {
                return;
            }

            List<uint> tbl = focusShiftFunctionList.AvailableList;
            int count = focusShiftFunctionList.AvailableList.Count;
            string name = string.Empty;

            // Items are cleared on every refresh, so each call rebuilds the combo from the current
            // AvailableList alone and never merges with an earlier one.
            comboFocusShiftFunction.Items.Clear();

            // count picks the display case. For example, candidates {1} take the single-value
            // branch, while {0,1} take the list branch.
            if (count < 1)
            {
                // 有効値が無い場合は非表示
                labelFocusShiftFunction.Visible = false;
                comboFocusShiftFunction.Visible = false;
            }
            else if (count < 2)
            {
                // 有効値が１つの場合はCurrent値表示、非有効とする
                if (tbl.Contains(focusShiftFunctionValue))
                {
                    // An item is added only when the single candidate equals the stored value;
                    // otherwise the combo is left empty but visible and disabled. The displayed
                    // text comes from focusShiftSettingTable, whose keys are 0 and 1.
                    name = focusShiftSettingTable[focusShiftFunctionValue];
                    comboFocusShiftFunction.Items.Add(new myComboBoxItem(focusShiftFunctionValue, name));
                    comboFocusShiftFunction.Text = name;
                }
                labelFocusShiftFunction.Visible = true;
                comboFocusShiftFunction.Visible = true;
                comboFocusShiftFunction.Enabled = false;
            }
            else
            {
                // 有効値のリストを設定
                foreach (var kvp in focusShiftSettingTable)
                {
                    // The loop walks the table rather than the candidate list, so a candidate with
                    // no table entry is never offered. For candidates {0,1} and a stored value of
                    // 1, both entries are added and the enable text is selected.
                    if (tbl.Contains(kvp.Key) && !comboFocusShiftFunction.Items.Contains(kvp.Value))
                    {
                        comboFocusShiftFunction.Items.Add(new myComboBoxItem(kvp.Key, kvp.Value));
                        if (kvp.Key == focusShiftFunctionValue)
                        {
                            // The selection is made through Text. Because SelectionChangeCommitted
                            // is raised only for user choices, this does not send a setproperty
                            // request back to the camera.
                            comboFocusShiftFunction.Text = kvp.Value;
                        }
                    }
                }

                // 有効値が複数の場合は表示、有効とする
                labelFocusShiftFunction.Visible = true;
                comboFocusShiftFunction.Visible = true;
                comboFocusShiftFunction.Enabled = true;
            }

            /////////////////////////////////////////////////////////////////////////////
            // 再描画
            this.Invalidate();
        }

        // フォーカスブラケット撮影枚数エディットボックスの表示評価を行う
        private void updateNumericUpDownUiShootingNumber()
        {
            if (uiShootingNumberList == null)
            {
                return;
            }

            List<ulong> tbl = uiShootingNumberList.AvailableList;
            int count = uiShootingNumberList.AvailableList.Count;
            string name = string.Empty;

            // On every refresh the limits are reset to the designer's 2..999 before the list
            // branch below may narrow them.
            numericUpDownUiShootingNumber.Maximum = 999;
            numericUpDownUiShootingNumber.Minimum = 2;

            if (count < 1)
            {
                // 有効値が無い場合は非表示
                labelUiShootingNumber.Visible = false;
                numericUpDownUiShootingNumber.Visible = false;

            }
            else if (count < 2)
            {
                // 有効値が１つの場合はCurrent値表示、非有効とする
                if (tbl.Contains(uiShootingNumberValue))
                {
                    // Value is written only when the stored value is among the candidates. In this
                    // single-candidate case the limits stay at 2..999 and the box is disabled.
                    numericUpDownUiShootingNumber.Value = uiShootingNumberValue;
                }
                labelUiShootingNumber.Visible = true;
                numericUpDownUiShootingNumber.Visible = true;
                numericUpDownUiShootingNumber.Enabled = false;
            }
            else
            {
                // 最大値/最小値を設定
                numericUpDownUiShootingNumber.Maximum = tbl.Max();
                numericUpDownUiShootingNumber.Minimum = tbl.Min();

                // Current値が有効値リストに含まれていればValueに設定
                if (tbl.Contains(uiShootingNumberValue))
                {
                    // Writing Value raises ValueChanged when it changes, but
                    // numericUpDown_ValueChanged then finds it equal to uiShootingNumberValue and
                    // sends nothing.
                    numericUpDownUiShootingNumber.Value = uiShootingNumberValue;
                }

                // 有効値が複数の場合は表示、有効とする
                labelUiShootingNumber.Visible = true;
                numericUpDownUiShootingNumber.Visible = true;
                numericUpDownUiShootingNumber.Enabled = true;
            }

            /////////////////////////////////////////////////////////////////////////////
            // 再描画
            this.Invalidate();
        }

        // フォーカスブラケット撮影フォーカス移動量コンボボックスの表示評価を行う
        private void updateComboUiStepWidth()
        {
            if (uiStepWidthList == null)
            {
                return;
            }

            List<uint> tbl = uiStepWidthList.AvailableList;
            int count = uiStepWidthList.AvailableList.Count;
            string name = string.Empty;

            comboUiStepWidth.Items.Clear();

            if (count < 1)
            {
                // 有効値が無い場合は非表示
                labelUiStepWidth.Visible = false;
                comboUiStepWidth.Visible = false;
            }
            else if (count < 2)
            {
                // 有効値が１つの場合はCurrent値表示、非有効とする
                if (tbl.Contains(uiStepWidthValue))
                {
                    // In the single-candidate case the step width is shown as its plain number,
                    // without the suffixes the list branch adds.
                    name = uiStepWidthValue.ToString();
                    comboUiStepWidth.Items.Add(new myComboBoxItem(uiStepWidthValue, name));
                    comboUiStepWidth.Text = name;
                }
                labelUiStepWidth.Visible = true;
                comboUiStepWidth.Visible = true;
                comboUiStepWidth.Enabled = false;
            }
            else
            {
                // フォーカスブラケット撮影フォーカス移動量の候補値のリストを構成
                foreach (var pref in uiStepWidthList.AvailableList)
                {
                    name = pref.ToString();

                    // DefaultFocusIncrement is read from the camera model at refresh time, so a
                    // changed default shows up at the next rebuild.
                    if (pref == cameraController.CameraModel.DefaultFocusIncrement)
                    {
                        name += " " + StringTable.STR_FOCUSBKT_INC_DEFAULT;
                    }
                    if (pref == 1)
                    {
                        name += " " + StringTable.STR_FOCUSBKT_INC_NARROW;
                    }
                    if (pref == 10)
                    {
                        name += " " + StringTable.STR_FOCUSBKT_INC_WIDE;
                    }

                    if (!comboUiStepWidth.Items.Contains(name))
                    {
                        comboUiStepWidth.Items.Add(new myComboBoxItem(pref, name));
                        if (pref == uiStepWidthValue)
                        {
                            comboUiStepWidth.Text = name;
                        }
                    }
                }

                // 有効値が複数の場合は表示、有効とする
                labelUiStepWidth.Visible = true;
                comboUiStepWidth.Visible = true;
                comboUiStepWidth.Enabled = true;
            }

            /////////////////////////////////////////////////////////////////////////////
            // 再描画
            this.Invalidate();
        }

        // 露出平滑機能コンボボックスの表示評価を行う
        private void updateComboExposureSmoothing()
        {
            if (exposureSmoothingList == null)
            {
                return;
            }

            // The same three-case pattern as the focus-shift combo, over exposure-smoothing
            // candidates and the stored exposureSmoothingValue.
            List<uint> tbl = exposureSmoothingList.AvailableList;
            int count = exposureSmoothingList.AvailableList.Count;
            string name = string.Empty;

            comboExposureSmoothing.Items.Clear();

            if (count < 1)
            {
                // 有効値が無い場合は非表示
                labelExposureSmoothing.Visible = false;
                comboExposureSmoothing.Visible = false;

            }
            else if (count < 2)
            {
                // 有効値が１つの場合はCurrent値表示、非有効とする
                if (tbl.Contains(exposureSmoothingValue))
                {
                    // Exposure smoothing reuses focusShiftSettingTable, so its values 0 and 1 are
                    // shown with the same disable and enable texts.
                    name = focusShiftSettingTable[exposureSmoothingValue];
                    comboExposureSmoothing.Items.Add(new myComboBoxItem(exposureSmoothingValue, name));
                    comboExposureSmoothing.Text = name;
                }
                labelExposureSmoothing.Visible = true;
                comboExposureSmoothing.Visible = true;
                comboExposureSmoothing.Enabled = false;
            }
            else
            {
                // 有効値のリストを設定
                foreach (var kvp in focusShiftSettingTable)
                {
                    // Only candidates that are keys of focusShiftSettingTable are listed; any
                    // other candidate value is left out of the combo.
                    if (tbl.Contains(kvp.Key) && !comboExposureSmoothing.Items.Contains(kvp.Value))
                    {
                        comboExposureSmoothing.Items.Add(new myComboBoxItem(kvp.Key, kvp.Value));
                        if (kvp.Key == exposureSmoothingValue)
                        {
                            comboExposureSmoothing.Text = kvp.Value;
                        }
                    }
                }

                // 有効値が複数の場合は表示、有効とする
                labelExposureSmoothing.Visible = true;
                comboExposureSmoothing.Visible = true;
                comboExposureSmoothing.Enabled = true;
            }

            /////////////////////////////////////////////////////////////////////////////
            // 再描画
            this.Invalidate();
        }

        // フォーカス合成機能コンボボックスの表示評価を行う
        private void updateComboFocusStackingFunction()
        {
            if (focusStackingFunctionList == null)
            {
                return;
            }

            List<uint> tbl = focusStackingFunctionList.AvailableList;
            int count = focusStackingFunctionList.AvailableList.Count;
            string name = string.Empty;

            comboFocusStackingFunction.Items.Clear();

            if (count < 1)
            {
                // 有効値が無い場合は非表示
                labelFocusStackingFunction.Visible = false;
                comboFocusStackingFunction.Visible = false;

            }
            else if (count < 2)
            {
                // 有効値が１つの場合はCurrent値表示、非有効とする
                if (tbl.Contains(focusStackingFunctionValue))
                {
                    // Focus stacking also takes its texts from focusShiftSettingTable, so it
                    // offers only the two values 0 and 1.
                    name = focusShiftSettingTable[focusStackingFunctionValue];
                    comboFocusStackingFunction.Items.Add(new myComboBoxItem(focusStackingFunctionValue, name));
                    comboFocusStackingFunction.Text = name;
                }
                labelFocusStackingFunction.Visible = true;
                comboFocusStackingFunction.Visible = true;
                comboFocusStackingFunction.Enabled = false;
            }
            else
            {
                // 有効値のリストを設定
                foreach (var kvp in focusShiftSettingTable)
                {
                    if (tbl.Contains(kvp.Key) && !comboFocusStackingFunction.Items.Contains(kvp.Value))
                    {
                        comboFocusStackingFunction.Items.Add(new myComboBoxItem(kvp.Key, kvp.Value));
                        if (kvp.Key == focusStackingFunctionValue)
                        {
                            comboFocusStackingFunction.Text = kvp.Value;
                        }
                    }
                }

                // 有効値が複数の場合は表示、有効とする
                labelFocusStackingFunction.Visible = true;
                comboFocusStackingFunction.Visible = true;
                comboFocusStackingFunction.Enabled = true;
            }

            /////////////////////////////////////////////////////////////////////////////
            // 再描画
            this.Invalidate();
        }

        // フォーカス合成トリミング機能コンボボックスの表示評価を行う
        private void updateComboFocusStackingTrimming()
        {
            if (focusStackingTrimmingList == null)
            {
                return;
            }

            List<uint> tbl = focusStackingTrimmingList.AvailableList;
            int count = focusStackingTrimmingList.AvailableList.Count;
            string name = string.Empty;

            comboFocusStackingTrimming.Items.Clear();

            if (count < 1)
            {
                // 有効値が無い場合は非表示
                labelFocusStackingTrimming.Visible = false;
                comboFocusStackingTrimming.Visible = false;
            }
            else if (count < 2)
            {
                // 有効値が１つの場合はCurrent値表示、非有効とする
                if (tbl.Contains(focusStackingTrimmingValue))
                {
                    // Trimming uses focusShiftSettingTable too; the four table-based combos differ
                    // only in their list, value field and controls.
                    name = focusShiftSettingTable[focusStackingTrimmingValue];
                    comboFocusStackingTrimming.Items.Add(new myComboBoxItem(focusStackingTrimmingValue, name));
                    comboFocusStackingTrimming.Text = name;
                }
                labelFocusStackingTrimming.Visible = true;
                comboFocusStackingTrimming.Visible = true;
                comboFocusStackingTrimming.Enabled = false;
            }
            else
            {
                // 有効値のリストを設定
                foreach (var kvp in focusShiftSettingTable)
                {
                    if (tbl.Contains(kvp.Key) && !comboFocusStackingTrimming.Items.Contains(kvp.Value))
                    {
                        comboFocusStackingTrimming.Items.Add(new myComboBoxItem(kvp.Key, kvp.Value));
                        if (kvp.Key == focusStackingTrimmingValue)
                        {
                            comboFocusStackingTrimming.Text = kvp.Value;
                        }
                    }
                }

                // 有効値が複数の場合は表示、有効とする
                labelFocusStackingTrimming.Visible = true;
                comboFocusStackingTrimming.Visible = true;
                comboFocusStackingTrimming.Enabled = true;
            }

            /////////////////////////////////////////////////////////////////////////////
            // 再描画
            this.Invalidate();
        }

        // ストロボ調光時のAF時間コンボボックスの表示評価を行う
        private void updateComboStoroboWaitTime()
        {
            if (storoboWaitTimeList == null)
            {
                return;
            }

            List<uint> tbl = storoboWaitTimeList.AvailableList;
            int count = storoboWaitTimeList.AvailableList.Count;
            string name = string.Empty;

            comboStoroboWaitTime.Items.Clear();

            if (count < 1)
            {
                // 有効値が無い場合は非表示
                labelStoroboWaitTime.Visible = false;
                comboStoroboWaitTime.Visible = false;
            }
            else if (count < 2)
            {
                // 有効値が１つの場合はCurrent値表示、非有効とする
                if (tbl.Contains(storoboWaitTimeValue))
                {
                    // Strobe wait time has no text table: each value is shown as its number.
                    name = storoboWaitTimeValue.ToString();
                    comboStoroboWaitTime.Items.Add(new myComboBoxItem(storoboWaitTimeValue, name));
                    comboStoroboWaitTime.Text = name;
                }
                labelStoroboWaitTime.Visible = true;
                comboStoroboWaitTime.Visible = true;
                comboStoroboWaitTime.Enabled = false;
            }
            else
            {
                // ストロボ調光時のAF時間の候補のリストを構成
                foreach (var pref in storoboWaitTimeList.AvailableList)
                {
                    // Unlike step width, no suffixes are added. A candidate is selected when it
                    // equals storoboWaitTimeValue.
                    name =  pref.ToString();

                    if (!comboStoroboWaitTime.Items.Contains(name))
                    {
                        comboStoroboWaitTime.Items.Add(new myComboBoxItem(pref, name));
                        if (pref == storoboWaitTimeValue)
                        {
                            comboStoroboWaitTime.Text = name;
                        }
                    }
                }

                // 有効値が複数の場合は表示、有効とする
                labelStoroboWaitTime.Visible = true;
                comboStoroboWaitTime.Visible = true;
                comboStoroboWaitTime.Enabled = true;
            }

            /////////////////////////////////////////////////////////////////////////////
            // 再描画
            this.Invalidate();
        }

        // プロパティ変更通知ハンドラ
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Camera notifications may arrive on another thread. In that case the call is posted
            // to the UI thread with BeginInvoke and this invocation returns; the posted call then
            // runs the else branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
            }
            else
            {
                // フォーカスシフト機能コンボボックスの表示評価を行う
                if (e.PropertyID == (uint)SDK.PropertyID.FocusShiftFunction)
                {
                    // Each branch stores the value before refreshing, so the update method checks
                    // the candidates against the new value. The value is stored even while the
                    // list is null, and it is used once updateList supplies the candidates.
                    focusShiftFunctionValue = (uint)e.Data;
                    updateComboFocusShiftFunction();
                }

                // フォーカスブラケット撮影枚数エディットボックスの表示評価を行う
                if (e.PropertyID == (uint)SDK.PropertyID.UIShootingNumber)
                {
                    // The value is always stored, but the box is refreshed only while no mouse
                    // button is held on it. A value that arrives during a press shows up at the
                    // next refresh of this box.
                    uiShootingNumberValue = (uint)e.Data;
                    if (!isMouseDown)
                    {
                        updateNumericUpDownUiShootingNumber();
                    }
                }

                // フォーカスブラケット撮影フォーカス移動量コンボボックスの表示評価を行う
                if (e.PropertyID == (uint)SDK.PropertyID.UIStepWidth)
                {
                    uiStepWidthValue = (uint)e.Data;
                    updateComboUiStepWidth();
                }

                // 露出平滑機能コンボボックスの表示評価を行う
                if (e.PropertyID == (uint)SDK.PropertyID.ExposureSmoothing)
                {
                    exposureSmoothingValue = (uint)e.Data;
                    updateComboExposureSmoothing();
                }

                // フォーカス合成機能コンボボックスの表示評価を行う
                if (e.PropertyID == (uint)SDK.PropertyID.FocusStackingFunction)
                {
                    focusStackingFunctionValue = (uint)e.Data;
                    updateComboFocusStackingFunction();
                }

                // フォーカス合成トリミング機能コンボボックスの表示評価を行う
                if (e.PropertyID == (uint)SDK.PropertyID.FocusStackingTrimming)
                {
                    focusStackingTrimmingValue = (uint)e.Data;
                    updateComboFocusStackingTrimming();
                }

                // ストロボ調光時のAF時間コンボボックスの表示評価を行う
                if (e.PropertyID == (uint)SDK.PropertyID.StoroboWaitTime)
                {
                    storoboWaitTimeValue = (uint)e.Data;
                    updateComboStoroboWaitTime();
                }

                // プロパティ変化通知ハンドラ PropertyIDオールラウンド対応
                if (e.PropertyID == (uint)SDK.PropertyID.PropID_Unknown)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    }
                    else
                    {
                        // For PropID_Unknown, Data carries a status code. All closes the dialog,
                        // which raises FormClosing and detaches the handlers; other codes are
                        // ignored.
                        switch ((uint)e.Data)
                        {
                            // 全てのプロパティ
                            case (uint)SDK.PropertyStatusUpdate.All:
                                // 撮影設定タブの設定ダイアログを強制的に閉じる
                                this.Close();
                                break;
                        }
                    }
                }
            }
        }

        // プロパティ取得通知ハンドラ(PropertyDesc形式)
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // Same thread hand-off as updateValue: calls from other threads are posted and handled
            // on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
            }
            else
            {
                // フォーカスシフト機能:候補値を受信した場合は候補値と現在値を設定
                if (e.PropertyID == (uint)SDK.PropertyID.FocusShiftFunction)
                {
                    // Copies the first NumElements entries of PropDesc into a new list, which
                    // replaces the earlier candidates rather than adding to them.
                    var tbl = new List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        tbl.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    // The PropertyList is created when the first list arrives and reused
                    // afterwards. Once it is non-null, updateComboFocusShiftFunction no longer
                    // returns early.
                    if (focusShiftFunctionList == null)
                    {
                        focusShiftFunctionList = new PropertyList<uint>();
                    }
                    focusShiftFunctionList.AvailableList = tbl;
                    // CurrentValue takes the value stored at this moment. Later updateValue calls
                    // change only focusShiftFunctionValue, never this property.
                    focusShiftFunctionList.CurrentValue = focusShiftFunctionValue;

                    updateComboFocusShiftFunction();
                }

                // フォーカスブラケット撮影フォーカス移動量:候補値を受信した場合は候補値と現在値を設定
                if (e.PropertyID == (uint)SDK.PropertyID.UIStepWidth)
                {
                    // Step-width candidates follow the same copy, create-once and refresh steps as
                    // focus shift.
                    var tbl = new List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        tbl.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (uiStepWidthList == null)
                    {
                        uiStepWidthList = new PropertyList<uint>();
                    }
                    uiStepWidthList.AvailableList = tbl;
                    uiStepWidthList.CurrentValue = uiStepWidthValue;

                    updateComboUiStepWidth();
                }

                // 露出平滑機能:候補値を受信した場合は候補値と現在値を設定
                if (e.PropertyID == (uint)SDK.PropertyID.ExposureSmoothing)
                {
                    var tbl = new List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        tbl.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (exposureSmoothingList == null)
                    {
                        exposureSmoothingList = new PropertyList<uint>();
                    }
                    exposureSmoothingList.AvailableList = tbl;
                    exposureSmoothingList.CurrentValue = exposureSmoothingValue;

                    updateComboExposureSmoothing();
                }

                // フォーカス合成機能:候補値を受信した場合は候補値と現在値を設定
                if (e.PropertyID == (uint)SDK.PropertyID.FocusStackingFunction)
                {
                    var tbl = new List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        tbl.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (focusStackingFunctionList == null)
                    {
                        focusStackingFunctionList = new PropertyList<uint>();
                    }
                    focusStackingFunctionList.AvailableList = tbl;
                    focusStackingFunctionList.CurrentValue = focusStackingFunctionValue;

                    updateComboFocusStackingFunction();
                }

                // フォーカス合成トリミング機能:候補値を受信した場合は候補値と現在値を設定
                if (e.PropertyID == (uint)SDK.PropertyID.FocusStackingTrimming)
                {
                    var tbl = new List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        tbl.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (focusStackingTrimmingList == null)
                    {
                        focusStackingTrimmingList = new PropertyList<uint>();
                    }
                    focusStackingTrimmingList.AvailableList = tbl;
                    focusStackingTrimmingList.CurrentValue = focusStackingTrimmingValue;

                    updateComboFocusStackingTrimming();
                }

                // ストロボ調光時のAF時間:候補値を受信した場合は候補値と現在値を設定
                if (e.PropertyID == (uint)SDK.PropertyID.StoroboWaitTime)
                {
                    // Strobe wait time is the last of the six PropertyDesc properties; its
                    // candidates feed updateComboStoroboWaitTime.
                    var tbl = new List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        tbl.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (storoboWaitTimeList == null)
                    {
                        storoboWaitTimeList = new PropertyList<uint>();
                    }
                    storoboWaitTimeList.AvailableList = tbl;
                    storoboWaitTimeList.CurrentValue = storoboWaitTimeValue;

                    updateComboStoroboWaitTime();
                }
            }
        }

        // プロパティ取得通知ハンドラ(PropertyDescEx形式)
        private void updateListEx(object sender, PropertyDescExChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescExChangedEventHandler(updateListEx), sender, e);
            }
            else
            {
                // フォーカスブラケット撮影枚数:候補値を受信した場合は候補値と現在値を設定
                if (e.PropertyID == (uint)SDK.PropertyID.UIShootingNumber)
                {
                    // Only the shooting number arrives in this form. Its entries are converted to
                    // ulong to match uiShootingNumberList, whose Max and Min later set the box
                    // limits.
                    var tbl = new List<ulong>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        tbl.Add((ulong)e.PropertyDesc.PropDesc[i]);
                    }
                    if (uiShootingNumberList == null)
                    {
                        uiShootingNumberList = new PropertyList<ulong>();
                    }
                    uiShootingNumberList.AvailableList = tbl;
                    uiShootingNumberList.CurrentValue = uiShootingNumberValue;

                    updateNumericUpDownUiShootingNumber();
                }
            }
        }

        // ComboBoxイベントハンドラ
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // One handler serves all six combos, and sender selects which property is set.
            // SelectionChangeCommitted fires only for a user's choice, so rebuilding items or
            // setting Text never reaches it. A request goes out only when the chosen Id differs
            // from the last reported value, and the stored value is not changed here; only
            // updateValue changes it. For example, with step width stored as 3, choosing 3 sends
            // nothing and choosing 5 sends setproperty with 5.
            ComboBox cb = (ComboBox)sender;

            // 選択された値を取得する
            newComboValue = ((myComboBoxItem)cb.SelectedItem).Id;

            // フォーカスシフト機能の場合はプロパティに適用する
            if (sender == comboFocusShiftFunction && focusShiftFunctionValue != newComboValue)
            {
                // プロパティ変更要求
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.FocusShiftFunction, 0, sizeof(uint), newComboValue));
            }

            // フォーカスブラケット撮影フォーカス移動量の場合はプロパティに適用する
            if (sender == comboUiStepWidth && uiStepWidthValue != newComboValue)
            {
                // プロパティ変更要求
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.UIStepWidth, 0, sizeof(uint), newComboValue));
            }

            // 露出平滑機能の場合はプロパティに適用する
            if (sender == comboExposureSmoothing && exposureSmoothingValue != newComboValue)
            {
                // プロパティ変更要求
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.ExposureSmoothing, 0, sizeof(uint), newComboValue));
            }

            // フォーカス合成機能の場合はプロパティに適用する
            if (sender == comboFocusStackingFunction && focusStackingFunctionValue != newComboValue)
            {
                 // プロパティ変更要求
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.FocusStackingFunction, 0, sizeof(uint), newComboValue));
            }

            // フォーカス合成トリミング機能の場合はプロパティに適用する
            if (sender == comboFocusStackingTrimming && focusStackingTrimmingValue != newComboValue)
            {
                // プロパティ変更要求
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.FocusStackingTrimming, 0, sizeof(uint), newComboValue));
            }

            // ストロボ調光時のAF時間の場合はプロパティに適用する
            if (sender == comboStoroboWaitTime && storoboWaitTimeValue != newComboValue)
            {
                // プロパティ変更要求
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.StoroboWaitTime, 0, sizeof(uint), newComboValue));
            }
        }

        // NumericUpDownイベントハンドラ
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // ValueChanged fires for any change of Value, including ones made in code. The check
            // against uiShootingNumberValue compares uint with int, both widened to long, so a
            // refresh that writes the stored value does not send it back. For example, with 5
            // stored, a box value of 5 sends nothing and a value of 6 sends setproperty with 6.
            NumericUpDown nud = (NumericUpDown)sender;

            // 入力された値を取得する
            newNumericValue = (int)nud.Value;

            // フォーカスブラケット撮影枚数の場合はプロパティに適用する
            if (sender == numericUpDownUiShootingNumber && uiShootingNumberValue != newNumericValue)
            {
                // プロパティ変更要求
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)SDK.PropertyID.UIShootingNumber, 0, sizeof(uint), (int)newNumericValue));
            }
        }

        // フォーカスブラケット撮影枚数ボックスのマウスダウンイベントハンドラ
        private void numericUpDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Marks the start of a press on the box, so updateValue holds off refreshing it until
            // MouseUp clears the flag.
            isMouseDown = true;
        }

        // フォーカスブラケット撮影枚数ボックスのマウスアップイベントハンドラ
        private void numericUpDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clearing the flag does not refresh the box. A value stored during the press shows
            // only when the box is next updated.
            isMouseDown = false;
        }

        // ダイアログクローズイベントハンドラ
        private void FocusBracketSettingExDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // プロパティ変更通知ハンドラ解除
            if (cameraController != null)
            {
                // Removing a newly built delegate works because delegates compare equal when
                // target and method match. Without this, the camera model would keep references to
                // the closed dialog and keep calling its handlers.
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
                this.cameraController.CameraModel.PropertyDescExChanged -= new PropertyDescExChangedEventHandler(updateListEx);
            }
        }
    
        /// <summary>The camera properties this dialog sets, one per item of the focus bracketing setting.</summary>
        private static class SDK
        {
            /// <summary>
            /// Short local names for the EDSDK property IDs; the three camera handlers compare
            /// e.PropertyID against these.
            /// </summary>
            public static class PropertyID
            {
                /// <summary>
                /// Used as the ID of a notification whose Data is a status code such as
                /// PropertyStatusUpdate.All, which updateValue handles by closing the dialog.
                /// </summary>
                public const uint PropID_Unknown = EDSDK.PropID_Unknown;
                public const uint FocusShiftFunction = EDSDK.PropID_FocusShiftFunction;
                public const uint UIShootingNumber = EDSDK.PropID_UIShootingNumber;
                public const uint UIStepWidth = EDSDK.PropID_UIStepWidth;
                public const uint ExposureSmoothing = EDSDK.PropID_ExposureSmoothing;
                public const uint FocusStackingFunction = EDSDK.PropID_FocusStackingFunction;
                public const uint FocusStackingTrimming = EDSDK.PropID_FocusStackingTrimming;
                public const uint StoroboWaitTime = EDSDK.PropID_StoroboWaitTime;
            }
            /// <summary>Data of a PropID_Unknown change: every property changed.</summary>
            public static class PropertyStatusUpdate { public const uint All = 0xFFFFFFFF; }
        }
    }
}
