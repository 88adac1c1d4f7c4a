/*
 * A WinForms dialog that shows and changes the camera's HDR C-log view assist property through a
 * drop-down list. SetCameraController subscribes to the camera model's value and description
 * events, copies the current value, then asks the controller for both. The two event handlers run
 * on the UI thread, store the incoming value or allowed-value list, and rebuild the combo box from
 * them. A committed selection sends a setproperty request, and closing the form detaches both
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class HdrClogViewAssistSettingDlg : Form
    {
        CameraController cameraController;
        /// <summary>
        /// Last known property value; uint.MaxValue is shown as empty text when the combo falls
        /// back to a single raw entry.
        /// </summary>
        uint hdrClogViewAssistValue;
        /// <summary>
        /// Stays null until the first description event arrives, and until then the combo box is
        /// never filled.
        /// </summary>
        PropertyList<uint> hdrClogViewAssistList;

        /// <summary>
        /// Id of the last committed combo item, set only in the selection handler.
        /// </summary>
        uint newComboValue;

        public HdrClogViewAssistSettingDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before the dialog is used, since initControls and every handler
        /// dereference cameraController. The handlers are attached before initControls issues its
        /// get requests, so events those requests raise reach this dialog.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
            hdrClogViewAssistValue = cameraController.CameraModel.HdrClogViewAssist;
            initControls();
        }
        private void initControls()
        {
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EdsDef.EdsPropertyID.kEdsPropID_HDRCLOGViewAssist, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EdsDef.EdsPropertyID.kEdsPropID_HDRCLOGViewAssist));
            this.Text = StringTable.STR_HDRCLOG_VIEWASSIST_TITLE;
            labelHdrClogViewAssistSetting.Text = StringTable.STR_HDRCLOG_VIEWASSIST_SETTING;

            updateControl();
        }
        private void updateControl()
        {
            this.Invalidate();
        }
        /// <summary>
        /// Maps codes 0 to 3 to display text; any other code yields an empty string.
        /// </summary>
        private string getHdrClogViewAssistString(uint param)
        {
            string str = "";
            switch (param) {
                case 0:
                    str = StringTable.STR_HDRCLOG_VIEWASSIST_OFF;
                    break;
                case 1:
                    str = StringTable.STR_HDRCLOG_VIEWASSIST_ON;
                    break;
                case 2:
                    str = StringTable.STR_HDRCLOG_VIEWASSIST_ON_BT709;
                    break;
                case 3:
                    str = StringTable.STR_HDRCLOG_VIEWASSIST_ON_HDR;
                    break;
            }
            return str;
        }
        private void updateHdrClogViewAssistComboBox()
        {
            if (hdrClogViewAssistList != null)
            {
                List<uint> list = hdrClogViewAssistList.AvailableList;
                int listSize = hdrClogViewAssistList.AvailableList.Count;
                
                comboHdrClogViewAssistSetting.Items.Clear();
                // With fewer than two allowed values there is nothing to choose, so the combo
                // shows the current value as a plain number and is disabled. For example, a list
                // of {1} with value 1 gives one disabled item "1".
                if (listSize < 2)
                {
                    string str = hdrClogViewAssistValue == uint.MaxValue ? "" : hdrClogViewAssistValue.ToString();
                    comboHdrClogViewAssistSetting.Items.Add(new myComboBoxItem(hdrClogViewAssistValue, str));
                    comboHdrClogViewAssistSetting.Text = str;
                    comboHdrClogViewAssistSetting.Enabled = false;
                }
                else
                {
                    foreach (uint item in list)
                    {
                        string str = getHdrClogViewAssistString(item);
                        if (!comboHdrClogViewAssistSetting.Items.Contains(str))
                        {
                            comboHdrClogViewAssistSetting.Items.Add(new myComboBoxItem(item, str));
                            if (item == hdrClogViewAssistValue)
                            {
                                comboHdrClogViewAssistSetting.Text = str;
                            }
                        }
                    }
                    comboHdrClogViewAssistSetting.Enabled = true;
                }
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Camera events may arrive on another thread; BeginInvoke re-posts the same call to
            // the UI thread and this invocation returns without touching controls.
            if (this.InvokeRequired) {
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
            if (e.PropertyID == EdsDef.EdsPropertyID.kEdsPropID_HDRCLOGViewAssist) {
                hdrClogViewAssistValue = (uint)e.Data;
                updateHdrClogViewAssistComboBox();
            }
        }
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired) {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == EdsDef.EdsPropertyID.kEdsPropID_HDRCLOGViewAssist) {
                // Label and combo are enabled only when the description offers more than one
                // value; updateHdrClogViewAssistComboBox then sets the combo's Enabled state again
                // from the stored list.
                labelHdrClogViewAssistSetting.Enabled = comboHdrClogViewAssistSetting.Enabled = (e.PropertyDesc.NumElements > 1) ? true : false;
				
				List<uint> list = new List<uint>();
                // Copies the first NumElements entries of PropDesc as the allowed values.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
				
                if (hdrClogViewAssistList == null){
					hdrClogViewAssistList = new PropertyList<uint>();
				}
                hdrClogViewAssistList.AvailableList = list;
                hdrClogViewAssistList.CurrentValue = hdrClogViewAssistValue;
                updateHdrClogViewAssistComboBox(); 
            }
        }

        private void comboHdrClogViewAssistSetting_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The selected item's Id is compared with the stored value, so choosing the value
            // already in effect sends nothing. The stored value itself changes only when a
            // PropertyChanged event comes back.
            newComboValue = ((myComboBoxItem)comboHdrClogViewAssistSetting.SelectedItem).Id;
            if (hdrClogViewAssistValue != newComboValue) {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EdsDef.EdsPropertyID.kEdsPropID_HDRCLOGViewAssist, 0, sizeof(UInt32), newComboValue), null);
            }
        }

        private void PreRecSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removing both handlers stops the camera model from calling into this form after it
            // closes.
            if (cameraController != null) {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }

    
        private static class EdsDef { public static class EdsPropertyID { public const uint kEdsPropID_HDRCLOGViewAssist = 0x010004af; } }
    }
}
