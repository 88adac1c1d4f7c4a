/*
 * Lets the user manage the camera's PC custom white balance slots. The list shows five slot rows,
 * or one manual row when the model supports manual white balance, and the selected row is the
 * target for upload, delete and save. On Load the form subscribes updateProperty to the model's
 * PropertyChanged and asks the controller for each slot; the answers rewrite the rows, and a white
 * balance change in image mode closes the form. The userData field holds the setting being edited,
 * taken from a file or from the selected slot, and its Valid flag gates the upload button through
 * SetButtonEnableCtrl. Uploads and deletions are sent as setproperty actions whose results arrive
 * in setUserWhiteBalanceCallback, and FormClosed unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using EDSDKLib;

namespace BellaLin
{
    public partial class CustomWhiteBalanceDlg : Form
    {
        #region Private member variables
        /// <summary>
        /// Property identifiers shared by the file parser and by the controller's getproperty and
        /// setproperty actions. updateProperty switches on the same values.
        /// </summary>
        private const uint PropID_ModelID = 0x01000001;
        private const uint PropID_WB_CustomData = 0x01000201;
        private const uint PropID_WB_ManualData = 0x01000204;
        private const uint PropID_WhiteBalance = 0x00000400;

        /// <summary>
        /// The working setting for the selected slot. Its Valid field also acts as the
        /// pending-change flag: non-zero enables upload, and both a selection change and a
        /// successful upload set it back to 0.
        /// </summary>
        private EDSDK.EdsUsersetData userData;
        private CameraController cameraController = null;
        #endregion

        #region Constructor and Destructor
        public CustomWhiteBalanceDlg(CameraController controller)
        {
            InitializeComponent();
            openFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            // These rows are placeholders whose text updateProperty fills in. Their count must
            // cover the slots requested in OpenController, because updateProperty writes
            // Items[slot - 1] and an index past the end would throw.
            if (controller.CameraModel.IsSupportManualWhiteBalance) {
                listPCSet.Items.Add(string.Empty);
            }
            else {
                listPCSet.Items.Add(string.Empty);
                listPCSet.Items.Add(string.Empty);
                listPCSet.Items.Add(string.Empty);
                listPCSet.Items.Add(string.Empty);
                listPCSet.Items.Add(string.Empty);
            }

            cameraController = controller;

            // The save button starts disabled and is enabled when a selected slot holds a valid
            // setting.
            if (controller.CameraModel.IsSupportSaveWBDFile) {
                btnSave.Enabled = false;
                btnSave.Show();
            }

            Text = StringTable.STR_CUSTOM_WB_REGIST_SETTING;              
        }
        #endregion

        #region User private method
        private void btnOpen_Click(object sender, EventArgs e)
        {
            //オープンダイアログの初期フォルダを直近のものに変更する
            string prevInitDir = Properties.Settings.Default.WhiteBalanceFileInitialDirectory;
            // OpenFileDialog.Reset clears Filter, so the filter is saved and put back afterwards.
            string prevfilter = openFileDialog.Filter;

            this.openFileDialog.Reset();
            this.openFileDialog.Filter = prevfilter;
            // Falls back to the user's documents folder when no directory has been remembered or
            // the remembered one no longer exists.
            if(prevInitDir == String.Empty || !System.IO.Directory.Exists(prevInitDir))
                openFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            else
                openFileDialog.InitialDirectory = prevInitDir;

            if (DialogResult.OK == openFileDialog.ShowDialog(this)) {
                if (System.IO.File.Exists(openFileDialog.FileName) == false)
                    return;

                // The directory is remembered for later open dialogs and for btnSave_Click.
                Properties.Settings.Default.WhiteBalanceFileInitialDirectory = System.IO.Path.GetDirectoryName(openFileDialog.FileName);

                // Starts with Valid 0, so a file rejected for its model leaves upload disabled.
                userData = new EDSDK.EdsUsersetData();
                userData.Valid = 0;

                using (CustomFileParser parser = new CustomFileParser()) {
                    UInt32 err = parser.Create(openFileDialog.FileName);
                    UInt32 modelId = 0;

                    if (err == EDSDK.EDS_ERR_OK) {
                        err = parser.GetProperty(PropID_ModelID, 0, out modelId);
                    }

                    // The file must come from the same camera model. If Create fails, modelId
                    // stays 0 and the file is rejected here unless the model's ID is also 0.
                    if (modelId != cameraController.CameraModel.ModelID) {
                        MessageBox.Show(this, StringTable.MSG_INVALID_FILE_VERSION, "EOS Utility");
                        SetButtonEnableCtrl();
                        return;
                    }

                    if (err == EDSDK.EDS_ERR_OK) {
                        err = parser.GetProperty(PropID_WB_CustomData, 0, ref userData);
                    }

                    if (err == EDSDK.EDS_ERR_OK) {
                        textFileName.Text = System.IO.Path.GetFileName(openFileDialog.FileName);
                        textTitle.Text = userData.szCaption;
                        // A setting with no caption takes the file name without its extension as
                        // its title. The name is passed one character at a time through
                        // textTitle_KeyPress, so only characters it would accept from the keyboard
                        // are appended. This step is skipped when the title box is disabled, which
                        // updateProperty does for manual data.
                        if (textTitle.Text == String.Empty && textTitle.Enabled) {
                            string newText = System.IO.Path.GetFileNameWithoutExtension(openFileDialog.FileName);

                            for (int i = 0; i < newText.Length; i++) {
                                KeyPressEventArgs x = new KeyPressEventArgs(newText[i]);

                                textTitle_KeyPress(this, x);

                                if (x.Handled == false)
                                    textTitle.AppendText(newText[i].ToString());
                            }
                            userData.szCaption = textTitle.Text;
                        }
                    }
                }
            }
            SetButtonEnableCtrl();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            textFileName.Text = String.Empty;
            textTitle.Text = String.Empty;

            // Row n maps to slot n + 1, and the slot data comes from the CameraModel's PcWbData
            // fields.
            this.userData = getUserData(listPCSet.SelectedIndex + 1);

            if (userData.Valid == 1)
                textTitle.Text = userData.szCaption;
            else
                textTitle.Text = string.Empty;

            btnSave.Enabled = (userData.Valid == 1);

            // Reset after the title is set, because setting the title raises
            // textTitle_TextChanged, which marks userData valid when the slot holds a setting.
            // Without this reset, just selecting a row would enable the upload button.
            userData.Valid = 0;

            SetButtonEnableCtrl();
        }

        /// <summary>
        /// Maps 1 to 5 onto PcWbData1 to PcWbData5. Any other index, or a missing controller,
        /// yields a newly constructed EdsUsersetData. Callers pass SelectedIndex + 1, so no
        /// selection gives 0.
        /// </summary>
        private EDSDK.EdsUsersetData getUserData(int index)
        {
            EDSDK.EdsUsersetData userset = new EDSDK.EdsUsersetData();

            if (this.cameraController != null && index > 0) {
                CameraModel model = this.cameraController.CameraModel;

                switch (index) {
                    case 1: userset = model.PcWbData1; break;
                    case 2: userset = model.PcWbData2; break;
                    case 3: userset = model.PcWbData3; break;
                    case 4: userset = model.PcWbData4; break;
                    case 5: userset = model.PcWbData5; break;
                }
            }
            return userset;
        }

        private void SetButtonEnableCtrl()
        {
            // Upload needs a pending setting in userData and a selected row. Delete depends only
            // on whether the slot already holds a valid setting in the model.
            this.btnUpload.Enabled = (this.cameraController != null && this.userData.Valid != 0 && this.listPCSet.SelectedIndex >= 0);

            EDSDK.EdsUsersetData userset = getUserData(this.listPCSet.SelectedIndex + 1);

            this.btnDelete.Enabled = (userset.Valid == 1);
        }

        private void textTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only plain typing is filtered here; with Ctrl held the key passes. Text that reaches
            // the box any other way is cleaned by textTitle_TextChanged.
            if ((ModifierKeys & Keys.Control) != Keys.Control)
                e.Handled = (EDSDK.IsEffectiveOfCaption(e.KeyChar) == false);
        }

        public void updateProperty(object sender, PropertyChangedEventArgs e)
        {
            // Re-posts the call to the form's thread when it arrives on another thread, before any
            // control is touched.
            if (this.InvokeRequired) {
                BeginInvoke((PropertyChangedEventHandler)updateProperty, new object[] { sender, e });
                return;
            }

            uint propID = e.PropertyID;
            CameraModel model = this.cameraController.CameraModel;

            switch (propID) {
                case PropID_WB_CustomData:
                    {
                        string rowText;
                        // Param carries the slot number 1 to 5, and any other value is ignored.
                        // For slot 2 the row reads STR_CUSTOM_WHITE_BALANCE followed by "2(PC2):",
                        // then the set or unset text, with the caption in parentheses when set.
                        int slot = e.Param;
                        EDSDK.EdsUsersetData userset;

                        rowText = StringTable.STR_CUSTOM_WHITE_BALANCE + slot.ToString() + "(PC" + slot.ToString() + "):";

                        switch (slot) {
                            case 1: userset = model.PcWbData1; break;
                            case 2: userset = model.PcWbData2; break;
                            case 3: userset = model.PcWbData3; break;
                            case 4: userset = model.PcWbData4; break;
                            case 5: userset = model.PcWbData5; break;
                            default: return;
                        }

                        if (userset.Valid == 1) {
                            rowText += StringTable.STR_HAS_SETTING;
                            rowText += "(";
                            rowText += userset.szCaption;
                            rowText += ")";
                        }
                        else
                            rowText += StringTable.STR_UNSETTING;

                        this.listPCSet.Items[slot - 1] = rowText;

                        // The title box follows the model only for the selected row.
                        if (slot == (this.listPCSet.SelectedIndex + 1)) {
                            if (userset.Valid == 1)
                                this.textTitle.Text = userset.szCaption;
                            else
                                this.textTitle.Text = string.Empty;
                        }
                    }
                    break;

                case PropID_WB_ManualData:
                    {
                        string rowText;
                        int slot = e.Param;
                        EDSDK.EdsUsersetData userset;

                        rowText = StringTable.STR_WB_MANUAL + ":";

                        // Manual data arrives with Param 0, which becomes row 1; other values are
                        // ignored.
                        slot++;
                        if (slot == 1) {
                            userset = model.ManualWbData1;
                        }
                        else {
                            return;
                        }

                        this.listPCSet.Items[slot - 1] = rowText;
                        this.textTitle.Text = "";
                        // With the title box disabled, btnOpen_Click skips filling in the title
                        // from the file name.
                        this.textTitle.Enabled = false;

                    }
                    break;

                case PropID_WhiteBalance:
                    // A white balance change closes the dialog when the model reports ImageMode.
                    if (this.cameraController.CameraModel.ImageMode)
                        this.Close();
                    break;
            }
        }

        private void OpenController()
        {
            // Subscribed before the requests below so that their answers reach updateProperty.
            cameraController.CameraModel.PropertyChanged += updateProperty;

            if (cameraController.CameraModel.IsSupportManualWhiteBalance) {
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_WB_ManualData, 0));
                btnDelete.Enabled = false;
            }
            else {
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_WB_CustomData, 1));
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_WB_CustomData, 2));
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_WB_CustomData, 3));
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_WB_CustomData, 4));
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_WB_CustomData, 5));
                // SetButtonEnableCtrl, which runs when Load selects the first row, then recomputes
                // this from the slot's data.
                btnDelete.Enabled = true;
            }
        }

        private void CloseController()
        {
            if (cameraController != null)
                cameraController.CameraModel.PropertyChanged -= updateProperty;
        }

        private bool SetUserWhiteBalance(int index, EDSDK.EdsUsersetData userset)
        {
            if (cameraController != null) {

                // Models with manual white balance have a single data slot, so the index is forced
                // to 0 whatever row is selected.
                uint pId = (uint)(cameraController.CameraModel.IsSupportManualWhiteBalance ? PropID_WB_ManualData : PropID_WB_CustomData);
                if (pId == PropID_WB_ManualData)
                    index = 0;
                // The payload size passed along is the marshalled size of EdsUsersetData, and the
                // result arrives later in setUserWhiteBalanceCallback.
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(pId, index, System.Runtime.InteropServices.Marshal.SizeOf(userset), userset),
                                                setUserWhiteBalanceCallback);

                return true;
            }

            return true;
        }

        private void setUserWhiteBalanceCallback(IAsyncResult ar)
        {
            if (this.InvokeRequired) {
                BeginInvoke((AsyncCallback)setUserWhiteBalanceCallback, new object[] { ar });
                return;
            }

            // AsyncState carries the controller's error code. Only on success is the pending state
            // cleared, which disables upload; on failure userData stays valid and upload stays
            // enabled.
            UInt32 err = Convert.ToUInt32(ar.AsyncState);
            if (err == EDSDK.EDS_ERR_OK) {
                textFileName.Text = String.Empty;
                userData.Valid = 0;
            }

            SetButtonEnableCtrl();
        }

        private void CustomWhiteBalanceDlg_Load(object sender, EventArgs e)
        {
            OpenController();
            // Selecting the first row after subscribing raises listBox1_SelectedIndexChanged,
            // which loads that slot's data and sets the button states.
            listPCSet.SelectedIndex = 0;
        }

        private void CustomWhiteBalanceDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseController();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            //History
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetCustomWBSetting);

            int index = listPCSet.SelectedIndex + 1;

            // The title box supplies the caption and Valid is forced to 1, so an upload always
            // writes a set slot.
            userData.szCaption = textTitle.Text;
            userData.Valid = 1;

            SetUserWhiteBalance(index, userData);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string sTarget = "PC" + (listPCSet.SelectedIndex + 1).ToString();
            // The message resource stores line breaks as a backslash followed by n, and these
            // become real newlines before String.Format inserts the slot name, such as "PC1" for
            // the first row.
            string sMsg = StringTable.MSG_DELETE_CUSTOM_WB.Replace("\\n", "\n");

            if (DialogResult.Yes == MessageBox.Show(this, String.Format(sMsg, sTarget), "EOS Utility", MessageBoxButtons.YesNo)) {
                //History
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetCustomWBSetting);

                int index = listPCSet.SelectedIndex + 1;
                // Deleting means uploading an empty setting with Valid 0 to the same slot.
                EDSDK.EdsUsersetData userset = new EDSDK.EdsUsersetData();
                userset.Valid = 0;

                SetUserWhiteBalance(index, userset);
            }
        }

        private void textTitle_TextChanged(object sender, EventArgs e)
        {
            TextBox t = sender as TextBox;
            string str = t.Text;
            string strNew = String.Empty;

            // Rebuilds the text, keeping only the characters that EDSDK.IsEffectiveOfCaption
            // accepts. This also covers text set by code or pasted in.
            for (int i = 0; i < str.Length; i++) {
                if (EDSDK.IsEffectiveOfCaption(str[i]))
                    strNew += str[i].ToString();
            }

            t.Text = strNew;

            // Editing the title of a slot that already holds a setting marks userData as pending,
            // so the retitled setting can be uploaded without loading a file.
            if (getUserData(this.listPCSet.SelectedIndex + 1).Valid == 1) {
                userData.Valid = 1;
            }

            SetButtonEnableCtrl();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            //Save Dialogの初期ディレクトリを直近のものに変更する
            string prevInitDir = Properties.Settings.Default.WhiteBalanceFileInitialDirectory;
            string prevfilter = saveFileDialog.Filter;

            this.saveFileDialog.Reset();
            this.saveFileDialog.Filter = prevfilter;
            if (prevInitDir == String.Empty || !System.IO.Directory.Exists(prevInitDir))
                saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            else
                saveFileDialog.InitialDirectory = prevInitDir;

            if (DialogResult.OK == saveFileDialog.ShowDialog(this)) {
                using (CustomFileParser parser = new CustomFileParser()) {

                    UInt32 err = parser.Create(saveFileDialog.FileName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.Write);
                    // If the file cannot be created, nothing is written and no message is shown.
                    if (err == EDSDK.EDS_ERR_OK) {
                        // The file gets the model ID for the check in btnOpen_Click, then the
                        // current setting with the title as its caption and Valid set to 1.
                        // ReflectProperty follows these writes.
                        parser.SetProperty(PropID_ModelID, 0, cameraController.CameraModel.ModelID);
                        userData.szCaption = textTitle.Text;
                        EDSDK.EdsUsersetData saveData = userData;
                        saveData.Valid = 1;
                        parser.SetProperty(PropID_WB_CustomData, 0, saveData);

                        parser.ReflectProperty();
                    }
                }
            }
        }
        #endregion
    }
}
