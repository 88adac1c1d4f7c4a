/*
 * Shows the camera's extended HDR setting in a set of drop-down lists and writes the user's
 * choices back to the camera. SetCameraController must be called before the dialog is used. It
 * subscribes to the camera model's property events, takes the current HDR setting, fills the lists
 * in initControls and shows the values through updateControl. Each committed selection and the OK
 * button call setChangeProperty, which sends a setproperty action only when the edited copy
 * differs from the last received setting. Camera events are re-posted to the UI thread, and
 * FormClosing unsubscribes from both events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BellaLin;
using EDSDKLib;

namespace BellaLin
{
    public partial class HdrSettingDlg : Form
    {
        /// <summary>
        /// Property ids matched against incoming events. PropID_HDRModeEx is also the id used when
        /// the edited setting is written back.
        /// </summary>
        private const uint PropID_AEMode = 0x00000400;
        private const uint PropID_Evf_OutputDevice = 0x00000500;
        private const uint PropID_Record = 0x00000510;
        private const uint PropID_HDRModeEx = 0x0100043B;
        /// <summary>
        /// A recording-status value equal to this closes the dialog in updateValue.
        /// </summary>
        private const uint Record_Begin = 4;
        /// <summary>
        /// HDR function ids held in comboHDRMode for HDRVersion 2 and above. HdrFunc_DrangeExp also
        /// decides which range field comboHDRFunc shows and edits.
        /// </summary>
        private const uint HdrFunc_Off = 0x1000;
        private const uint HdrFunc_DrangeExp = 0x1001;
        private const uint HdrFunc_MoveSub = 0x1002;
        /// <summary>
        /// Values of CameraModel.TypeOfHdrSetting. Any other value takes the third layout, which
        /// has the type list but no save-each-image list.
        /// </summary>
        private const int HDR_TYPE_MODE = 0;
        private const int HDR_TYPE_PERSON = 1;
        /// <summary>
        /// Marker values a setting field may hold. NotSupported disables the matching label and
        /// list, and Nothing hides them. The Byte forms are only tested for Align.
        /// </summary>
        private const uint kEdsHDRNotSupported = 0xFFFFFFFF;
        private const uint kEdsHDRNothing = 0xFFFFFFFE;
        private const uint kEdsHDRNotSupportedByte = 0xFF;
        private const uint kEdsHDRNothingByte = 0xFE;

        /// <summary>
        /// Set once by SetCameraController. Every handler and setChangeProperty read the camera
        /// model through it.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Working copy that the lists write into and that is sent to the camera.
        /// </summary>
        private EDSDK.EdsHDRSettingEx setHdrSetting;
        /// <summary>
        /// Last setting received from the camera. It drives what updateControl shows and is the
        /// baseline setChangeProperty compares against.
        /// </summary>
        private EDSDK.EdsHDRSettingEx hdrSetting;
        /// <summary>
        /// Taken from CameraModel.EvfOutputDevice and refreshed by updateValue.
        /// </summary>
        private uint outputDevice;

        public HdrSettingDlg()
        {
            // The lists stay empty until SetCameraController fills them.
            InitializeComponent();
        }

        /// <summary>
        /// Call once per dialog instance: each call subscribes both handlers again and initControls
        /// appends list items again.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            // Both handlers are removed in HdrSettingDlg_FormClosing.
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            outputDevice = this.cameraController.CameraModel.EvfOutputDevice;
            // Both copies start equal, so nothing is sent until a list holds a value different
            // from the camera's.
            hdrSetting = setHdrSetting = this.cameraController.CameraModel.HDRSetting;
            initControls();
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // Only description changes of the HDR property matter. When its Access becomes 1 the
            // dialog closes, and any other Access value leaves it open.
            if (e.PropertyID == PropID_HDRModeEx)
            {
                if (this.InvokeRequired)
                {
                    // Events may arrive on a non-UI thread, so the same call is re-posted to the
                    // UI thread and this pass returns.
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
                switch (e.PropertyDesc.Access)
                {
                    case 1:
                        this.Close();
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the lists according to the setting type and HDRVersion, then shows the current
        /// values. Item ids are the raw values stored in the HDR setting, and setComboText finds
        /// the shown item by id. The ghost, max luminance and mode controls start hidden and become
        /// visible only for the mode type.
        /// </summary>
        private void initControls()
        {
            // DROP DOWN メニューの追加
            comboHDRFunc.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_MODE_OFF));
            comboHDRFunc.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_MODE_AUTO));
            comboHDRFunc.Items.Add(new myComboBoxItem(2, StringTable.STR_HDR_MODE_1EV));
            comboHDRFunc.Items.Add(new myComboBoxItem(3, StringTable.STR_HDR_MODE_2EV));
            comboHDRFunc.Items.Add(new myComboBoxItem(4, StringTable.STR_HDR_MODE_3EV));
            // Align and EachImage list 1 before 0, so list order is not id order.
            comboHDRAlign.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));
            comboHDRAlign.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));
            comboHDRRepeat.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_1SHOT_ONLY));
            comboHDRRepeat.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_EVERY_SHOT));
            labelHDRGhost.Visible = false;
            comboHDRGhost.Visible = false;
            labelHDRMaxLuminance.Visible = false;
            comboHDRMaxLuminance.Visible = false;
            labelHDRMode.Visible = false;
            comboHDRMode.Visible = false;
            if (cameraController.CameraModel.TypeOfHdrSetting == HDR_TYPE_MODE)
            {   // HDRモードの場合
                comboHDRType.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ART_NATURAL));
                comboHDRType.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ART_STANDARD));
                comboHDRType.Items.Add(new myComboBoxItem(2, StringTable.STR_HDR_ART_VIVID));
                comboHDRType.Items.Add(new myComboBoxItem(3, StringTable.STR_HDR_ART_BOLD));
                comboHDRType.Items.Add(new myComboBoxItem(4, StringTable.STR_HDR_ART_EMBOSSED));
                comboEachImage.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_SAVE_SOURCE_ALL_IMAGE));
                comboEachImage.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_SAVE_HDR_IMAGE_ONLY));
                // Version 1 and above swaps the effect list for the ghost and max luminance lists.
                // The ghost list reuses the align enable/disable texts.
                if (hdrSetting.HDRVersion >= 1)
                {
                    effectLabel.Visible = false;
                    comboHDRType.Visible = false;
                    labelHDRGhost.Visible = true;
                    comboHDRGhost.Visible = true;
                    labelHDRMaxLuminance.Visible = true;
                    comboHDRMaxLuminance.Visible = true;
                    comboHDRGhost.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ALIGN_ENABLE));
                    comboHDRGhost.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));
                    comboHDRMaxLuminance.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ALIGN_DISABLE));
                    comboHDRMaxLuminance.Items.Add(new myComboBoxItem(4, StringTable.STR_HDR_LIMIT_MAX_BRIGHTNESS_1000NIT));
                }
                // Version 2 and above adds the mode list, which holds HdrFunc ids. It also
                // rebuilds comboHDRFunc without Off and with every id one lower, e.g. AUTO becomes
                // 0 instead of 1, because the list then edits a range field rather than HDRFunc.
                // Version 3 leaves out the MoveSub mode.
                if (hdrSetting.HDRVersion >= 2)
                {
                    labelHDRMode.Visible = true;
                    comboHDRMode.Visible = true;
                    comboHDRMode.Items.Add(new myComboBoxItem(HdrFunc_Off, StringTable.STR_HDR_MODE_OFF));
                    comboHDRMode.Items.Add(new myComboBoxItem(HdrFunc_DrangeExp, StringTable.STR_HDR_MODE_DRANGE));
                    if (hdrSetting.HDRVersion != 3) comboHDRMode.Items.Add(new myComboBoxItem(HdrFunc_MoveSub, StringTable.STR_HDR_MODE_MOVE_SUB));
                    comboHDRFunc.Items.Clear();
                    comboHDRFunc.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_MODE_AUTO));
                    comboHDRFunc.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_MODE_1EV));
                    comboHDRFunc.Items.Add(new myComboBoxItem(2, StringTable.STR_HDR_MODE_2EV));
                    comboHDRFunc.Items.Add(new myComboBoxItem(3, StringTable.STR_HDR_MODE_3EV));
                }
            }
            else if (cameraController.CameraModel.TypeOfHdrSetting == HDR_TYPE_PERSON)
            {    // HDR逆光の場合
                effectLabel.Visible = false;
                comboHDRType.Visible = false;
                hdrSavelabel.Visible = false;
                comboEachImage.Visible = false;
            }
            else
            {   // HDR補正の場合
                comboHDRType.Items.Add(new myComboBoxItem(0, StringTable.STR_HDR_ART_NATURAL));
                comboHDRType.Items.Add(new myComboBoxItem(1, StringTable.STR_HDR_ART_STANDARD));
                comboHDRType.Items.Add(new myComboBoxItem(2, StringTable.STR_HDR_ART_VIVID));
                comboHDRType.Items.Add(new myComboBoxItem(3, StringTable.STR_HDR_ART_BOLD));
                comboHDRType.Items.Add(new myComboBoxItem(4, StringTable.STR_HDR_ART_EMBOSSED));
                hdrSavelabel.Visible = false;
                comboEachImage.Visible = false;
            }
            updateControl();
        }

        /// <summary>
        /// Sets the text of the first item whose Id equals val; with the DropDownList style that
        /// selects the item. If no item matches, as for the marker values, the current selection
        /// stays as it was.
        /// </summary>
        private void setComboText(ComboBox combo, uint val)
        {
            foreach (myComboBoxItem item in combo.Items)
            {
                if (item.Id == val)
                {
                    combo.Text = item.Name;
                    return;
                }
            }
        }
        /// <summary>
        /// Recomputes the selection, enabled state and visibility of every list from hdrSetting.
        /// Each control is first reset to enabled and visible and then turned off by a marker
        /// value, so a field that leaves the NotSupported or Nothing state shows again on the next
        /// update. Runs after initControls and on each relevant property event.
        /// </summary>
        private void updateControl()
        {
            alignLabel.Enabled = true;
            comboHDRAlign.Enabled = true;
            alignLabel.Visible = true;
            comboHDRAlign.Visible = true;
            hdrContiLabel.Enabled = true;
            comboHDRRepeat.Enabled = true;
            hdrContiLabel.Visible = true;
            comboHDRRepeat.Visible = true;
            // Before version 2 comboHDRFunc shows HDRFunc. From version 2 the mode block below
            // overwrites it with a range value.
            setComboText(comboHDRFunc, hdrSetting.HDRFunc);
            setComboText(comboHDRAlign, hdrSetting.Align);
            // Align accepts both widths of marker, e.g. kEdsHDRNothingByte hides it just as
            // kEdsHDRNothing does.
            if (hdrSetting.Align == kEdsHDRNotSupportedByte || hdrSetting.Align == kEdsHDRNotSupported)
            {
                alignLabel.Enabled = false;
                comboHDRAlign.Enabled = false;
            }
            if (hdrSetting.Align == kEdsHDRNothingByte || hdrSetting.Align == kEdsHDRNothing)
            {
                alignLabel.Visible = false;
                comboHDRAlign.Visible = false;
            }
            
            setComboText(comboHDRRepeat, hdrSetting.Repeat);
            if (hdrSetting.Repeat == kEdsHDRNotSupported)
            {
                hdrContiLabel.Enabled = false;
                comboHDRRepeat.Enabled = false;
            }
            if (hdrSetting.Repeat == kEdsHDRNothing)
            {
                hdrContiLabel.Visible = false;
                comboHDRRepeat.Visible = false;
            }

            // For the mode type, the effect and save lists are reset and then checked against
            // their markers, like Align and Repeat.
            if (cameraController.CameraModel.TypeOfHdrSetting == HDR_TYPE_MODE)
            {   // HDRモードの場合
                effectLabel.Enabled = true;
                comboHDRType.Enabled = true;
                effectLabel.Visible = true;
                comboHDRType.Visible = true;
                hdrSavelabel.Enabled = true;
                comboEachImage.Enabled = true;
                hdrSavelabel.Visible = true;
                comboEachImage.Visible = true;

                setComboText(comboHDRType, hdrSetting.HDRType);
                if (hdrSetting.HDRType == kEdsHDRNotSupported)
                {
                    effectLabel.Enabled = false;
                    comboHDRType.Enabled = false;
                }
                if (hdrSetting.HDRType == kEdsHDRNothing)
                {
                    effectLabel.Visible = false;
                    comboHDRType.Visible = false;
                }

                setComboText(comboEachImage, hdrSetting.SaveEachImage);
                if (hdrSetting.SaveEachImage == kEdsHDRNotSupported)
                {
                    hdrSavelabel.Enabled = false;
                    comboEachImage.Enabled = false;
                }
                if (hdrSetting.SaveEachImage == kEdsHDRNothing)
                {
                    hdrSavelabel.Visible = false;
                    comboEachImage.Visible = false;
                }

                // The version-dependent controls are hidden first, so a lower HDRVersion in a
                // later event removes them again.
                labelHDRGhost.Visible = false;
                comboHDRGhost.Visible = false;
                labelHDRMaxLuminance.Visible = false;
                comboHDRMaxLuminance.Visible = false;
                labelHDRMode.Visible = false;
                comboHDRMode.Visible = false;
                // Version 1 and above hides the effect list whatever HDRType holds, and checks
                // Ghost and OutputDrangeConv against the markers.
                if (hdrSetting.HDRVersion >= 1)
                {
                    effectLabel.Visible = false;
                    comboHDRType.Visible = false;
                    labelHDRGhost.Enabled = true;
                    comboHDRGhost.Enabled = true;
                    labelHDRGhost.Visible = true;
                    comboHDRGhost.Visible = true;
                    labelHDRMaxLuminance.Enabled = true;
                    comboHDRMaxLuminance.Enabled = true;
                    labelHDRMaxLuminance.Visible = true;
                    comboHDRMaxLuminance.Visible = true;

                    setComboText(comboHDRGhost, hdrSetting.Ghost);
                    if (hdrSetting.Ghost == kEdsHDRNotSupported)
                    {
                        labelHDRGhost.Enabled = false;
                        comboHDRGhost.Enabled = false;
                    }
                    if (hdrSetting.Ghost == kEdsHDRNothing)
                    {
                        labelHDRGhost.Visible = false;
                        comboHDRGhost.Visible = false;
                    }

                    setComboText(comboHDRMaxLuminance, hdrSetting.OutputDrangeConv);
                    if (hdrSetting.OutputDrangeConv == kEdsHDRNotSupported)
                    {
                        labelHDRMaxLuminance.Enabled = false;
                        comboHDRMaxLuminance.Enabled = false;
                    }
                    if (hdrSetting.OutputDrangeConv == kEdsHDRNothing)
                    {
                        labelHDRMaxLuminance.Visible = false;
                        comboHDRMaxLuminance.Visible = false;
                    }
                }
                // HDRFunc selects the mode. comboHDRFunc shows DrangeRange when the mode is
                // HdrFunc_DrangeExp and DgoRange otherwise. The range list is disabled or hidden
                // only when both range fields hold the same marker.
                if (hdrSetting.HDRVersion >= 2)
                {
                    labelHDRMode.Visible = true;
                    labelHDRMode.Enabled = true;
                    comboHDRMode.Visible = true;
                    comboHDRMode.Enabled = true;
                    drengeLabel.Visible = true;
                    drengeLabel.Enabled = true;
                    comboHDRFunc.Visible = true;
                    comboHDRFunc.Enabled = true;
                    setComboText(comboHDRMode, hdrSetting.HDRFunc);
                    if (hdrSetting.HDRFunc == HdrFunc_DrangeExp)
                    {
                        setComboText(comboHDRFunc, hdrSetting.DrangeRange);
                    }
                    else
                    {
                        setComboText(comboHDRFunc, hdrSetting.DgoRange);
                    }
                    if (hdrSetting.DrangeRange == kEdsHDRNotSupported &&
                        hdrSetting.DgoRange == kEdsHDRNotSupported)
                    {
                        drengeLabel.Enabled = false;
                        comboHDRFunc.Enabled = false;
                    }
                    if (hdrSetting.DrangeRange == kEdsHDRNothing &&
                        hdrSetting.DgoRange == kEdsHDRNothing)
                    {
                        drengeLabel.Visible = false;
                        comboHDRFunc.Visible = false;
                    }
                }
            }
            else if (cameraController.CameraModel.TypeOfHdrSetting == HDR_TYPE_PERSON)
            {   // HDR逆光の場合
                // For this type only the function, align and repeat lists stay on screen.
                effectLabel.Visible = false;
                comboHDRType.Visible = false;
                hdrSavelabel.Visible = false;
                comboEachImage.Visible = false;
            }
            else
            {   // HDR補正の場合
                // The third type shows HDRType without any marker check.
                setComboText(comboHDRType, hdrSetting.HDRType);
                hdrSavelabel.Visible = false;
                comboEachImage.Visible = false;
            }
            // Requests a repaint after the batch of visibility changes.
            this.Invalidate();
        }

        // プロパティイベントハンドラ(オブジェクトイベント)	
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Handles four property ids, and each first re-posts itself to the UI thread. A new
            // HDR setting replaces both copies, dropping unsent edits, and refreshes the lists. An
            // AE mode change closes the dialog when CameraModel.ImageMode is true. A recording
            // status equal to Record_Begin closes it.
            if (e.PropertyID == PropID_Evf_OutputDevice)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // e.Data is unboxed as uint; a boxed value of another type throws
                // InvalidCastException.
                outputDevice = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == PropID_HDRModeEx)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Resetting setHdrSetting too means later comparisons start from the camera's new
                // value.
                hdrSetting = setHdrSetting = (EDSDK.EdsHDRSettingEx)e.Data;
                updateControl();
            }
            if (e.PropertyID == PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                if (cameraController.CameraModel.ImageMode)
                {
                    this.Close();
                }
                updateControl();
            }
            if (e.PropertyID == PropID_Record)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                uint recordStatus = (uint)e.Data;
                if (recordStatus == Record_Begin)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Each committed selection is sent at once. OK resends what the lists show, and when
        /// nothing differs nothing is sent.
        /// </summary>
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            setChangeProperty();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            setChangeProperty();
        }

        /// <summary>
        /// Copies the selected ids from lists that are both enabled and visible into setHdrSetting.
        /// Hidden or disabled lists leave their field unchanged. It then compares the fields with
        /// hdrSetting and sends a single setproperty action when any of them differs. Nothing
        /// happens while no controller is set.
        /// </summary>
        private void setChangeProperty()
        {
            if (cameraController != null)
            {
                if (cameraController.CameraModel.TypeOfHdrSetting == HDR_TYPE_MODE)
                {   // HDRモードの場合
                    // From version 2 the function list edits a range field chosen by the mode in
                    // hdrSetting: DrangeRange when HDRFunc is 0x1001, DgoRange otherwise.
                    if (comboHDRFunc.Enabled && comboHDRFunc.Visible)
                    {
                        if (hdrSetting.HDRVersion >= 2)
                        {
                            if (hdrSetting.HDRFunc == 0x1001)
                            {
                                setHdrSetting.DrangeRange = ((myComboBoxItem)comboHDRFunc.SelectedItem).Id;
                            }
                            else
                            {
                                setHdrSetting.DgoRange = ((myComboBoxItem)comboHDRFunc.SelectedItem).Id;
                            }
                        }
                        else
                        {
                            setHdrSetting.HDRFunc = ((myComboBoxItem)comboHDRFunc.SelectedItem).Id;
                        }
                    }
                    if (comboHDRFunc.Enabled && comboHDRFunc.Visible)
                    {
                        setHdrSetting.HDRFunc = ((myComboBoxItem)comboHDRFunc.SelectedItem).Id;
                    }
                    if (comboHDRType.Enabled && comboHDRType.Visible)
                    {
                        setHdrSetting.HDRType = ((myComboBoxItem)comboHDRType.SelectedItem).Id;
                    }
                    if (comboHDRRepeat.Enabled && comboHDRRepeat.Visible)
                    {
                        setHdrSetting.Repeat = ((myComboBoxItem)comboHDRRepeat.SelectedItem).Id;
                    }
                    if (comboHDRAlign.Enabled && comboHDRAlign.Visible)
                    {
                        setHdrSetting.Align = ((myComboBoxItem)comboHDRAlign.SelectedItem).Id;
                    }
                    if (comboEachImage.Enabled && comboEachImage.Visible)
                    {
                        setHdrSetting.SaveEachImage = ((myComboBoxItem)comboEachImage.SelectedItem).Id;
                    }
                    if (comboHDRGhost.Enabled && comboHDRGhost.Visible)
                    {
                        setHdrSetting.Ghost = ((myComboBoxItem)comboHDRGhost.SelectedItem).Id;
                    }
                    if (comboHDRMaxLuminance.Enabled && comboHDRMaxLuminance.Visible)
                    {
                        setHdrSetting.OutputDrangeConv = ((myComboBoxItem)comboHDRMaxLuminance.SelectedItem).Id;
                    }
                    // Mode list ids are HdrFunc values and are stored as HDRFunc. The list is only
                    // shown from version 2.
                    if (comboHDRMode.Enabled && comboHDRMode.Visible)
                    {
                        if (hdrSetting.HDRVersion >= 2)
                        {
                            setHdrSetting.HDRFunc = ((myComboBoxItem)comboHDRMode.SelectedItem).Id;
                        }
                    }

                    // Choosing the item that is already active leaves every compared field equal,
                    // so no action is sent.
                    if (hdrSetting.HDRFunc != setHdrSetting.HDRFunc || hdrSetting.HDRType != setHdrSetting.HDRType ||
                    hdrSetting.Repeat != setHdrSetting.Repeat || hdrSetting.Align != setHdrSetting.Align ||
                    hdrSetting.SaveEachImage != setHdrSetting.SaveEachImage || hdrSetting.Ghost != setHdrSetting.Ghost ||
                    hdrSetting.OutputDrangeConv != setHdrSetting.OutputDrangeConv ||
                    hdrSetting.DrangeRange != setHdrSetting.DrangeRange || hdrSetting.DgoRange != setHdrSetting.DgoRange)
                    {
                        // The event args carry the property id, a zero parameter, the unmanaged
                        // byte size from Marshal.SizeOf and the structure itself.
                        int size = System.Runtime.InteropServices.Marshal.SizeOf(setHdrSetting);
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(PropID_HDRModeEx, 0, size, setHdrSetting), null);
                    }
                }
                else if (cameraController.CameraModel.TypeOfHdrSetting == HDR_TYPE_PERSON)
                {   // HDR逆光の場合
                    // This type compares and sends only the function, repeat and align fields.
                    if (comboHDRFunc.Enabled && comboHDRFunc.Visible) setHdrSetting.HDRFunc = ((myComboBoxItem)comboHDRFunc.SelectedItem).Id;
                    if (comboHDRRepeat.Enabled && comboHDRRepeat.Visible) setHdrSetting.Repeat = ((myComboBoxItem)comboHDRRepeat.SelectedItem).Id;
                    if (comboHDRAlign.Enabled && comboHDRAlign.Visible) setHdrSetting.Align = ((myComboBoxItem)comboHDRAlign.SelectedItem).Id;

                    if (hdrSetting.HDRFunc != setHdrSetting.HDRFunc || hdrSetting.Repeat != setHdrSetting.Repeat ||
                        hdrSetting.Align != setHdrSetting.Align)
                    {
                        int size = System.Runtime.InteropServices.Marshal.SizeOf(setHdrSetting);
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(PropID_HDRModeEx, 0, size, setHdrSetting), null);
                    }
                }
                else
                {
                    // The third type also writes and compares HDRType.
                    if (comboHDRFunc.Enabled && comboHDRFunc.Visible) setHdrSetting.HDRFunc = ((myComboBoxItem)comboHDRFunc.SelectedItem).Id;
                    if (comboHDRType.Enabled && comboHDRType.Visible) setHdrSetting.HDRType = ((myComboBoxItem)comboHDRType.SelectedItem).Id;
                    if (comboHDRRepeat.Enabled && comboHDRRepeat.Visible) setHdrSetting.Repeat = ((myComboBoxItem)comboHDRRepeat.SelectedItem).Id;
                    if (comboHDRAlign.Enabled && comboHDRAlign.Visible) setHdrSetting.Align = ((myComboBoxItem)comboHDRAlign.SelectedItem).Id;

                    if (hdrSetting.HDRFunc != setHdrSetting.HDRFunc || hdrSetting.HDRType != setHdrSetting.HDRType ||
                        hdrSetting.Repeat != setHdrSetting.Repeat || hdrSetting.Align != setHdrSetting.Align)
                    {
                        int size = System.Runtime.InteropServices.Marshal.SizeOf(setHdrSetting);
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(PropID_HDRModeEx, 0, size, setHdrSetting), null);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the two handlers added in SetCameraController, so the camera model no longer
        /// calls into a closing form. Removing by a new delegate works because delegates for the
        /// same method and instance compare equal.
        /// </summary>
        private void HdrSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }
        }
    }
}
