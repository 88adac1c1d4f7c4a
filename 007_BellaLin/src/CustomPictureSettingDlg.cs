/*
 * Mirrors a camera's custom picture properties into a fixed dialog of combos, one check box and
 * numeric spinners, and writes user edits back to the camera. SetCameraController subscribes to
 * the camera model's value and description events, then asks the controller to fetch each
 * property's value and its list of allowed values. updateValue and updateList move each event onto
 * the UI thread, store the result in a per-property field or PropertyList, and refresh the
 * matching control. A control is disabled when fewer than two allowed values are known; otherwise
 * it is filled or given a range from that list. User edits go out as "setproperty" actions only
 * when they differ from the stored value, and the stored value changes only when the camera
 * reports back. The top combo row is kept only when TypeOfColorModeSetting is 0; otherwise it is
 * hidden and the rest of the form shifts up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class CustomPictureSettingDlg : Form
    {
        /// <summary>
        /// Consecutive property IDs. They are passed to cameraController.actionPerformed and
        /// matched against e.PropertyID in the event handlers. Each ID pairs with one value field
        /// below and, for most, one PropertyList.
        /// </summary>
        private const uint CPPropID_CustomPicture = 16778402;
        private const uint CPPropID_SelectFile = 16778403;
        private const uint CPPropID_BlackMasterPedestal = 16778404;
        private const uint CPPropID_BlackMasterBlackRed = 16778405;
        private const uint CPPropID_BlackMasterBlackBlue = 16778406;
        private const uint CPPropID_BlackGammaLevel = 16778407;
        private const uint CPPropID_BlackGammaPoint = 16778408;
        private const uint CPPropID_KneeSlope = 16778409;
        private const uint CPPropID_KneePoint = 16778410;
        private const uint CPPropID_SharpnessLevel = 16778411;
        private const uint CPPropID_NoiseReductionAutomatic = 16778412;
        private const uint CPPropID_SelectFileNum = 16778413;
        private const uint CPPropID_FileProtect = 16778414;
        /// <summary>
        /// Passed as the third constructor argument of every "setproperty" request this dialog
        /// sends.
        /// </summary>
        private const int CPPropertyEventAll = 4;

        /// <summary>
        /// Set only by SetCameraController. initControls, the update helpers and the edit handlers
        /// all dereference it, so a controller must be supplied before any of them run.
        /// </summary>
        CameraController cameraController;
        /// <summary>
        /// Last value reported by the camera for each property, written only by updateValue, apart
        /// from the two seeded in SetCameraController. The update helpers show a combo value of
        /// uint.MaxValue, or a numeric value of int.MaxValue, as empty text.
        /// </summary>
        uint customPictureSettingValue;
        /// <summary>
        /// Per-file name table read by getCPSelectFileName. It is seeded from the model in
        /// SetCameraController and replaced whenever a CPPropID_SelectFile value arrives.
        /// </summary>
        EDSDKLib.EDSDK.EdsCPSelectInfo cpSelectFileValue = new EDSDKLib.EDSDK.EdsCPSelectInfo();
        int cpBlackMasterPedestalValue;
        int cpBlackMasterBlackRedValue;
        int cpBlackMasterBlackBlueValue;
        int cpBlackGammaLevelValue;
        int cpBlackGammaPointValue;
        int cpKneeSlopeValue;
        int cpKneePointValue;
        int cpSharpnessLevelValue;
        uint cpNoiseReductionAutomaticValue;
        uint cpSelectFileNumValue;
        uint cpFileProtectValue;

        /// <summary>
        /// Allowed values from the camera's property descriptions, built in updateList. Each stays
        /// null until its first description arrives, and while it is null the matching update
        /// helper leaves its control exactly as the designer built it.
        /// </summary>
        PropertyList<uint> customPictureSettingList;
        PropertyList<int> cpBlackMasterPedestalList;
        PropertyList<int> cpBlackMasterBlackRedList;
        PropertyList<int> cpBlackMasterBlackBlueList;
        PropertyList<int> cpBlackGammaLevelList;
        PropertyList<int> cpBlackGammaPointList;
        PropertyList<int> cpKneeSlopeList;
        PropertyList<int> cpKneePointList;
        PropertyList<int> cpSharpnessLevelList;
        PropertyList<uint> cpNoiseReductionAutomaticList;
        PropertyList<uint> cpSelectFileNumList;
        PropertyList<uint> cpFileProtectList;

        /// <summary>
        /// Hold the value read from the control whose event is being handled. They are overwritten
        /// on every event, so nothing else should rely on them.
        /// </summary>
        uint newComboValue;
        int newNumericValue;
        /// <summary>
        /// One flag shared by all seven numeric controls. It is true between MouseDown and MouseUp
        /// on any of them, and while it is true updateValue stores incoming numeric values without
        /// redrawing those controls.
        /// </summary>
        bool isMouseDown;

        public CustomPictureSettingDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribing before initControls runs means the replies to the fetch requests it issues
        /// reach updateValue and updateList.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
            // The file table and file number are copied from the model first, so the select-file
            // combo can build labels before any fresh value arrives.
            cpSelectFileValue = this.cameraController.CameraModel.CPSelectFile;
            cpSelectFileNumValue = this.cameraController.CameraModel.CPSelectFileNum;

            initControls();
        }

        /// <summary>
        /// Only fills in localized texts from StringTable. Layout changes and values come from
        /// SetCameraController, not from here.
        /// </summary>
        private void CustomPictureSettingDlg_Load(object sender, EventArgs e)
        {
            this.Text = StringTable.STR_CP_SETTING_TITLE + " " + StringTable.STR_GENERAL_SETTINGS;
            this.customPictureSettingLabel.Text = StringTable.STR_CP_FUNCTION;
            this.cpSelectFileLabel.Text = StringTable.STR_CP_SELECT_FILE;
            this.cpFileProtectCheckBox.Text = StringTable.STR_CP_FILE_PROTECT;
            this.cpBlackMasterPedestalLabel.Text = StringTable.STR_CP_BLACK_MASTER_PEDESTAL;
            this.cpBlackGammaLevelLabel.Text = StringTable.STR_CP_BLACK_GAMMA_LEVEL;
            this.cpBlackMasterBlackRedLabel.Text = StringTable.STR_CP_BLACK_MASTER_BLACK_RED;
            this.cpBlackMasterBlackBlueLabel.Text = StringTable.STR_CP_BLACK_MASTER_BLACK_BLUE;
            this.cpKneeSlopeLabel.Text = StringTable.STR_CP_KNEE_SLOPE;
            this.cpKneePointLabel.Text = StringTable.STR_CP_KNEE_POINT;
            this.cpSharpnessLevelLabel.Text = StringTable.STR_CP_SHARPNESS_LEVEL;
            this.cpNoiseReductionAutomaticLabel.Text = StringTable.STR_CP_NOISE_REDUCTION_AUTOMATIC;
        }

        private void initControls()
        {
            // Only when TypeOfColorModeSetting is 0 is the custom picture property fetched and its
            // row kept. updateControl, updateValue and updateList apply the same test, so the
            // hidden combo never receives values.
            if (cameraController.CameraModel.TypeOfColorModeSetting == 0)
            {
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_CustomPicture, 0));
                cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_CustomPicture));
            }
            else
            {
                customPictureSettingLabel.Visible = false;
                customPictureSettingComboBox.Visible = false;
                // height is the bottom edge of the hidden combo, its Y plus its height. For
                // example, a combo at Y 12 with height 21 gives 33: the form shrinks by 33 pixels
                // and every remaining control moves up by 33.
                int height = customPictureSettingComboBox.Size.Height + customPictureSettingComboBox.Location.Y;

                //change the size of the form
                this.Size = new Size(this.Size.Width, this.Size.Height - height);

                //move the controls below
                cpSelectFileLabel.Location = new System.Drawing.Point( cpSelectFileLabel.Location.X,  cpSelectFileLabel.Location.Y - height);
                // Every control below the hidden row gets the same shift. A control later added to
                // this form must also be added to this list, or it keeps its designer position
                // when the row is hidden.
                cpSelectFileComboBox.Location = new System.Drawing.Point( cpSelectFileComboBox.Location.X,  cpSelectFileComboBox.Location.Y - height);
                cpFileProtectCheckBox.Location = new System.Drawing.Point( cpFileProtectCheckBox.Location.X,  cpFileProtectCheckBox.Location.Y - height);
                groupBox2.Location = new System.Drawing.Point( groupBox2.Location.X,  groupBox2.Location.Y - height);
                cpBlackMasterPedestalLabel.Location = new System.Drawing.Point( cpBlackMasterPedestalLabel.Location.X,  cpBlackMasterPedestalLabel.Location.Y - height);
                cpBlackMasterPedestalNumericUpDown.Location = new System.Drawing.Point( cpBlackMasterPedestalNumericUpDown.Location.X,  cpBlackMasterPedestalNumericUpDown.Location.Y - height);
                cpBlackMasterBlackRedLabel.Location = new System.Drawing.Point( cpBlackMasterBlackRedLabel.Location.X,  cpBlackMasterBlackRedLabel.Location.Y - height);
                cpBlackMasterBlackRedNumericUpDown.Location = new System.Drawing.Point( cpBlackMasterBlackRedNumericUpDown.Location.X,  cpBlackMasterBlackRedNumericUpDown.Location.Y - height);
                cpBlackMasterBlackBlueLabel.Location = new System.Drawing.Point( cpBlackMasterBlackBlueLabel.Location.X,  cpBlackMasterBlackBlueLabel.Location.Y - height);
                cpBlackMasterBlackBlueNumericUpDown.Location = new System.Drawing.Point( cpBlackMasterBlackBlueNumericUpDown.Location.X,  cpBlackMasterBlackBlueNumericUpDown.Location.Y - height);
                cpBlackGammaLevelLabel.Location = new System.Drawing.Point( cpBlackGammaLevelLabel.Location.X,  cpBlackGammaLevelLabel.Location.Y - height);
                cpBlackGammaLevelNumericUpDown.Location = new System.Drawing.Point( cpBlackGammaLevelNumericUpDown.Location.X,  cpBlackGammaLevelNumericUpDown.Location.Y - height);
                cpKneeSlopeLabel.Location = new System.Drawing.Point( cpKneeSlopeLabel.Location.X,  cpKneeSlopeLabel.Location.Y - height);
                cpKneeSlopeNumericUpDown.Location = new System.Drawing.Point( cpKneeSlopeNumericUpDown.Location.X,  cpKneeSlopeNumericUpDown.Location.Y - height);
                cpKneePointLabel.Location = new System.Drawing.Point( cpKneePointLabel.Location.X,  cpKneePointLabel.Location.Y - height);
                cpKneePointNumericUpDown.Location = new System.Drawing.Point( cpKneePointNumericUpDown.Location.X,  cpKneePointNumericUpDown.Location.Y - height);
                cpSharpnessLevelLabel.Location = new System.Drawing.Point( cpSharpnessLevelLabel.Location.X,  cpSharpnessLevelLabel.Location.Y - height);
                cpSharpnessLevelNumericUpDown.Location = new System.Drawing.Point( cpSharpnessLevelNumericUpDown.Location.X,  cpSharpnessLevelNumericUpDown.Location.Y - height);
                cpNoiseReductionAutomaticLabel.Location = new System.Drawing.Point( cpNoiseReductionAutomaticLabel.Location.X,  cpNoiseReductionAutomaticLabel.Location.Y - height);
                cpNoiseReductionAutomaticComboBox.Location = new System.Drawing.Point( cpNoiseReductionAutomaticComboBox.Location.X,  cpNoiseReductionAutomaticComboBox.Location.Y - height);
            }
            // Values are requested first, then descriptions. CPPropID_SelectFile gets no
            // description request, because the select-file combo takes its choices from the
            // CPPropID_SelectFileNum list.
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_SelectFile, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_BlackMasterPedestal, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_BlackMasterBlackRed, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_BlackMasterBlackBlue, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_BlackGammaLevel, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_BlackGammaPoint, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_KneeSlope, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_KneePoint, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_SharpnessLevel, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_NoiseReductionAutomatic, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_SelectFileNum, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CPPropID_FileProtect, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_BlackMasterPedestal));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_BlackMasterBlackRed));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_BlackMasterBlackBlue));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_BlackGammaLevel));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_BlackGammaPoint));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_KneeSlope));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_KneePoint));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_SharpnessLevel));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_NoiseReductionAutomatic));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_SelectFileNum));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(CPPropID_FileProtect));
            // Shows whatever has arrived so far. Controls whose list is still null stay as
            // designed until updateList fills them.
            updateControl();
        }

        /// <summary>
        /// Refreshes every shown control from the stored fields and lists in one pass. The event
        /// handlers also call each helper on its own, so every helper reads only its own field and
        /// list.
        /// </summary>
        private void updateControl()
        {
            //CustomPictureSetting
            if(cameraController.CameraModel.TypeOfColorModeSetting == 0)
            {
                updateCustomPictureSettingComboBox();
            }

            //CPSelectFile
            updateCPSelectFileComboBox();

            //CPNoiseReductionAutomatic
            updateCPNoiseReductionAutomaticComboBox();

            //CPFileProtect
            updateCPFileProtectCheckBox();

            //CPBlackMasterPedestal
            updateCPBlackMasterPedestalNumericUpDown();

            //CPBlackMasterBlackRed
            updateCPBlackMasterBlackRedNumericUpDown();

            //CPBlackMasterBlackBlue
            updateCPBlackMasterBlackBlueNumericUpDown();

            //CPBlackGammaLevel
            updateCPBlackGammaLevelNumericUpDown();

            //CPKneeSlope
            updateCPKneeSlopeNumericUpDown();

            //CPKneePoint
            updateCPKneePointNumericUpDown();

            //CPSharpnessLevel
            updateCPSharpnessLevelNumericUpDown();

            // Queues a repaint of the form after the batch of control changes.
            this.Invalidate();
        }

        /// <summary>
        /// Maps 0 to the disable string and 1 to the enable string; any other value gives an empty
        /// label. Both the custom picture combo and the noise reduction combo label their items
        /// with it.
        /// </summary>
        private string getCustomPictureSettingString(uint param)
        {
            string ret = "";
            switch (param)
            {
                case 0:
                    ret = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
                    break;
                case 1:
                    ret = StringTable.STR_WIRELESS_FUNCTION_ENABLE;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// With fewer than two allowed values, the combo gets one item holding the stored value and
        /// is disabled. Otherwise it is rebuilt with one myComboBoxItem per allowed value, in list
        /// order. Text is set to the stored value's label so that it appears selected; if the
        /// stored value is not in the list, the loop leaves Text unset.
        /// </summary>
        private void updateCustomPictureSettingComboBox()
        {
            if (customPictureSettingList != null)
            {
                List<uint> avin = customPictureSettingList.AvailableList;
                int sts = customPictureSettingList.AvailableList.Count;
                // Items are cleared on every refresh, so a changed description leaves no stale
                // choices.
                customPictureSettingComboBox.Items.Clear();
                if (sts < 2)
                {
                    // uint.MaxValue is shown as empty text rather than passed to the label lookup.
                    string s = (customPictureSettingValue == uint.MaxValue) ? "" : getCustomPictureSettingString(customPictureSettingValue);
                    customPictureSettingComboBox.Items.Add(new myComboBoxItem(customPictureSettingValue, s));
                    customPictureSettingComboBox.Text = s;
                    customPictureSettingComboBox.Enabled = false;
                }
                else
                {
                    // Changing Items and Text in code does not raise SelectionChangeCommitted, so
                    // rebuilding here never sends a "setproperty" back to the camera.
                    foreach (uint a in avin)
                    {
                        string s = getCustomPictureSettingString(a);
                        if (!customPictureSettingComboBox.Items.Contains(s))
                        {
                            customPictureSettingComboBox.Items.Add(new myComboBoxItem(a, s));
                            if (a == customPictureSettingValue)
                            {
                                customPictureSettingComboBox.Text = s;
                            }
                        }
                    }
                    customPictureSettingComboBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Builds the label from the one-based file number and the name stored at that index of
        /// cpSelectFileValue.file. For example, num 0 gives "C1: " followed by file[0].name. num
        /// must be a valid index into that array; the callers avoid passing uint.MaxValue in the
        /// single-value case.
        /// </summary>
        private string getCPSelectFileName(uint num)
        {
            return "C" + (num + 1) + ": " + cpSelectFileValue.file[num].name;
        }

        /// <summary>
        /// Same pattern as the custom picture combo, but items come from the allowed file numbers
        /// and labels from getCPSelectFileName. It must therefore rerun when either the file number
        /// or the file table changes, and updateValue calls it for both IDs.
        /// </summary>
        private void updateCPSelectFileComboBox()
        {
            if (cpSelectFileNumList != null)
            {
                List<uint> avin = cpSelectFileNumList.AvailableList;
                int sts = cpSelectFileNumList.AvailableList.Count;
                cpSelectFileComboBox.Items.Clear();
                if (sts < 2)
                {
                    // uint.MaxValue is shown as empty text so that getCPSelectFileName is not
                    // asked for that index.
                    string s = (cpSelectFileNumValue == uint.MaxValue) ? "" : getCPSelectFileName(cpSelectFileNumValue);
                    cpSelectFileComboBox.Items.Add(new myComboBoxItem(cpSelectFileNumValue, s));
                    cpSelectFileComboBox.Text = s;
                    cpSelectFileComboBox.Enabled = false;
                }
                else
                {
                    foreach (uint a in avin)
                    {
                        string s = getCPSelectFileName(a);
                        if (!cpSelectFileComboBox.Items.Contains(s))
                        {
                            cpSelectFileComboBox.Items.Add(new myComboBoxItem(a, s));
                            if (a == cpSelectFileNumValue)
                            {
                                cpSelectFileComboBox.Text = s;
                            }
                        }
                    }
                    cpSelectFileComboBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same single-value and list cases as the custom picture combo. Noise reduction values are
        /// labelled with getCustomPictureSettingString, so only 0 and 1 get visible text.
        /// </summary>
        private void updateCPNoiseReductionAutomaticComboBox()
        {
            if (cpNoiseReductionAutomaticList != null)
            {
                List<uint> avin = cpNoiseReductionAutomaticList.AvailableList;
                int sts = cpNoiseReductionAutomaticList.AvailableList.Count;
                cpNoiseReductionAutomaticComboBox.Items.Clear();
                if (sts < 2)
                {
                    string s = (cpNoiseReductionAutomaticValue == uint.MaxValue) ? "" : getCustomPictureSettingString(cpNoiseReductionAutomaticValue);
                    cpNoiseReductionAutomaticComboBox.Items.Add(new myComboBoxItem(cpNoiseReductionAutomaticValue, s));
                    cpNoiseReductionAutomaticComboBox.Text = s;
                    cpNoiseReductionAutomaticComboBox.Enabled = false;
                }
                else
                {
                    foreach (uint a in avin)
                    {
                        string s = getCustomPictureSettingString(a);
                        if (!cpNoiseReductionAutomaticComboBox.Items.Contains(s))
                        {
                            cpNoiseReductionAutomaticComboBox.Items.Add(new myComboBoxItem(a, s));
                            if (a == cpNoiseReductionAutomaticValue)
                            {
                                cpNoiseReductionAutomaticComboBox.Text = s;
                            }
                        }
                    }
                    cpNoiseReductionAutomaticComboBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The box is checked only when the stored value is exactly 1, and enabled only when the
        /// description lists at least two values.
        /// </summary>
        private void updateCPFileProtectCheckBox()
        {
            if (cpFileProtectList != null)
            {
                List<uint> avin = cpFileProtectList.AvailableList;
                int sts = cpFileProtectList.AvailableList.Count;
                // Setting Checked raises CheckedChanged. CheckBox_CheckedChanged then finds the
                // box already matching cpFileProtectValue and sends nothing.
                cpFileProtectCheckBox.Checked = cpFileProtectValue == 1;
                if (sts < 2)
                {
                    cpFileProtectCheckBox.Enabled = false;
                }
                else
                {
                    cpFileProtectCheckBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// With fewer than two allowed values, the control is disabled and its Text shows the
        /// stored value, or nothing for int.MaxValue. That branch also covers an empty list, where
        /// Max and Min would throw. Otherwise the designer range is replaced by the list's
        /// extremes; for example, allowed values -4 through 4 give Minimum -4 and Maximum 4, and
        /// Value takes the stored value.
        /// </summary>
        private void updateCPBlackMasterPedestalNumericUpDown()
        {
            if (cpBlackMasterPedestalList != null)
            {
                List<int> avin = cpBlackMasterPedestalList.AvailableList;
                if (cpBlackMasterPedestalList.AvailableList.Count < 2)
                {
                    string s = cpBlackMasterPedestalValue == int.MaxValue ? "" : cpBlackMasterPedestalValue.ToString();
                    cpBlackMasterPedestalNumericUpDown.Text = s;
                    cpBlackMasterPedestalNumericUpDown.Enabled = false;
                }
                else
                {
                    // Maximum is set before Minimum, then Value. NumericUpDown throws when Value
                    // falls outside Minimum..Maximum, so the stored value must lie within the
                    // allowed list's range.
                    cpBlackMasterPedestalNumericUpDown.Maximum = avin.Max();
                    cpBlackMasterPedestalNumericUpDown.Minimum = avin.Min();
                    // Assigning Value raises ValueChanged. numericUpDown_ValueChanged compares
                    // against this same field and sends nothing when they match.
                    cpBlackMasterPedestalNumericUpDown.Value = cpBlackMasterPedestalValue;
                    cpBlackMasterPedestalNumericUpDown.Enabled = true;
                }
            }
        }
        
        /// <summary>
        /// Same steps as updateCPBlackMasterPedestalNumericUpDown, applied to the black red
        /// control, its value and its list.
        /// </summary>
        private void updateCPBlackMasterBlackRedNumericUpDown()
        {
            if (cpBlackMasterBlackRedList != null)
            {
                List<int> avin = cpBlackMasterBlackRedList.AvailableList;
                if (cpBlackMasterBlackRedList.AvailableList.Count < 2)
                {
                    string s = cpBlackMasterBlackRedValue == int.MaxValue ? "" : cpBlackMasterBlackRedValue.ToString();
                    cpBlackMasterBlackRedNumericUpDown.Text = s;
                    cpBlackMasterBlackRedNumericUpDown.Enabled = false;
                }
                else
                {
                    cpBlackMasterBlackRedNumericUpDown.Maximum = avin.Max();
                    cpBlackMasterBlackRedNumericUpDown.Minimum = avin.Min();
                    cpBlackMasterBlackRedNumericUpDown.Value = cpBlackMasterBlackRedValue;
                    cpBlackMasterBlackRedNumericUpDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as the pedestal helper, applied to the black blue control, its value and its
        /// list.
        /// </summary>
        private void updateCPBlackMasterBlackBlueNumericUpDown()
        {
            if (cpBlackMasterBlackBlueList != null)
            {
                List<int> avin = cpBlackMasterBlackBlueList.AvailableList;
                if (cpBlackMasterBlackBlueList.AvailableList.Count < 2)
                {
                    string s = cpBlackMasterBlackBlueValue == int.MaxValue ? "" : cpBlackMasterBlackBlueValue.ToString();
                    cpBlackMasterBlackBlueNumericUpDown.Text = s;
                    cpBlackMasterBlackBlueNumericUpDown.Enabled = false;
                }
                else
                {
                    cpBlackMasterBlackBlueNumericUpDown.Maximum = avin.Max();
                    cpBlackMasterBlackBlueNumericUpDown.Minimum = avin.Min();
                    cpBlackMasterBlackBlueNumericUpDown.Value = cpBlackMasterBlackBlueValue;
                    cpBlackMasterBlackBlueNumericUpDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as the pedestal helper, applied to the black gamma level control, its value
        /// and its list.
        /// </summary>
        private void updateCPBlackGammaLevelNumericUpDown()
        {
            if (cpBlackGammaLevelList != null)
            {
                List<int> avin = cpBlackGammaLevelList.AvailableList;
                if (cpBlackGammaLevelList.AvailableList.Count < 2)
                {
                    string s = cpBlackGammaLevelValue == int.MaxValue ? "" : cpBlackGammaLevelValue.ToString();
                    cpBlackGammaLevelNumericUpDown.Text = s;
                    cpBlackGammaLevelNumericUpDown.Enabled = false;
                }
                else
                {
                    cpBlackGammaLevelNumericUpDown.Maximum = avin.Max();
                    cpBlackGammaLevelNumericUpDown.Minimum = avin.Min();
                    cpBlackGammaLevelNumericUpDown.Value = cpBlackGammaLevelValue;
                    cpBlackGammaLevelNumericUpDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as the pedestal helper. The list's range replaces the designer range of -35
        /// to 50.
        /// </summary>
        private void updateCPKneeSlopeNumericUpDown()
        {
            if (cpKneeSlopeList != null)
            {
                List<int> avin = cpKneeSlopeList.AvailableList;
                if (cpKneeSlopeList.AvailableList.Count < 2)
                {
                    string s = cpKneeSlopeValue == int.MaxValue ? "" : cpKneeSlopeValue.ToString();
                    cpKneeSlopeNumericUpDown.Text = s;
                    cpKneeSlopeNumericUpDown.Enabled = false;
                }
                else
                {
                    cpKneeSlopeNumericUpDown.Maximum = avin.Max();
                    cpKneeSlopeNumericUpDown.Minimum = avin.Min();
                    cpKneeSlopeNumericUpDown.Value = cpKneeSlopeValue;
                    cpKneeSlopeNumericUpDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as the pedestal helper. The list's range replaces the designer range of 50 to
        /// 109 and the designer value of 95.
        /// </summary>
        private void updateCPKneePointNumericUpDown()
        {
            if (cpKneePointList != null)
            {
                List<int> avin = cpKneePointList.AvailableList;
                if (cpKneePointList.AvailableList.Count < 2)
                {
                    string s = cpKneePointValue == int.MaxValue ? "" : cpKneePointValue.ToString();
                    cpKneePointNumericUpDown.Text = s;
                    cpKneePointNumericUpDown.Enabled = false;
                }
                else
                {
                    cpKneePointNumericUpDown.Maximum = avin.Max();
                    cpKneePointNumericUpDown.Minimum = avin.Min();
                    cpKneePointNumericUpDown.Value = cpKneePointValue;
                    cpKneePointNumericUpDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same steps as the pedestal helper. The list's range replaces the designer range of -10
        /// to 50.
        /// </summary>
        private void updateCPSharpnessLevelNumericUpDown()
        {
            if (cpSharpnessLevelList != null)
            {
                List<int> avin = cpSharpnessLevelList.AvailableList;
                if (cpSharpnessLevelList.AvailableList.Count < 2)
                {
                    string s = cpSharpnessLevelValue == int.MaxValue ? "" : cpSharpnessLevelValue.ToString();
                    cpSharpnessLevelNumericUpDown.Text = s;
                    cpSharpnessLevelNumericUpDown.Enabled = false;
                }
                else
                {
                    cpSharpnessLevelNumericUpDown.Maximum = avin.Max();
                    cpSharpnessLevelNumericUpDown.Minimum = avin.Min();
                    cpSharpnessLevelNumericUpDown.Value = cpSharpnessLevelValue;
                    cpSharpnessLevelNumericUpDown.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Camera events may arrive on another thread, so the handler re-posts itself to the UI
        /// thread with BeginInvoke and returns; the dispatch below runs in the re-posted call. Each
        /// matching ID unboxes Data into its field and refreshes one control. Unboxing requires
        /// Data to hold exactly the cast type (uint, int or EdsCPSelectInfo), otherwise an
        /// InvalidCastException is thrown.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }

            // Ignored unless TypeOfColorModeSetting is 0, matching the hidden row in initControls.
            if (e.PropertyID == CPPropID_CustomPicture && cameraController.CameraModel.TypeOfColorModeSetting == 0)
            {
                customPictureSettingValue = (uint)e.Data;
                updateCustomPictureSettingComboBox();
            }

            if (e.PropertyID == CPPropID_SelectFile)
            {
                // A new file table changes the labels, so the whole select-file combo is rebuilt.
                cpSelectFileValue = (EDSDKLib.EDSDK.EdsCPSelectInfo)e.Data;
                updateCPSelectFileComboBox();
            }

            if (e.PropertyID == CPPropID_NoiseReductionAutomatic)
            {
                cpNoiseReductionAutomaticValue = (uint)e.Data;
                updateCPNoiseReductionAutomaticComboBox();
            }

            // A new file number only changes which label is shown, but the combo is still rebuilt
            // in full.
            if (e.PropertyID == CPPropID_SelectFileNum)
            {
                cpSelectFileNumValue = (uint)e.Data;
                updateCPSelectFileComboBox();
            }    
            
            if(e.PropertyID == CPPropID_FileProtect)
            {
                cpFileProtectValue = (uint)e.Data;
                updateCPFileProtectCheckBox();
            }

            // While a mouse button is held on a numeric control, the value is still stored, so the
            // next ValueChanged comparison uses the camera's latest value. Only redrawing the
            // control is skipped, until a later update for this ID arrives after release.
            if (e.PropertyID == CPPropID_BlackMasterPedestal)
            {
                cpBlackMasterPedestalValue = (int)e.Data;
                if (!isMouseDown)
                {
                    updateCPBlackMasterPedestalNumericUpDown();
                }
            }

            if (e.PropertyID == CPPropID_BlackMasterBlackRed)
            {
                cpBlackMasterBlackRedValue = (int)e.Data;
                if (!isMouseDown)
                {
                    updateCPBlackMasterBlackRedNumericUpDown();
                }
            }

            if (e.PropertyID == CPPropID_BlackMasterBlackBlue)
            {
                cpBlackMasterBlackBlueValue = (int)e.Data;
                if (!isMouseDown)
                {
                    updateCPBlackMasterBlackBlueNumericUpDown();
                }
            }

            if (e.PropertyID == CPPropID_BlackGammaLevel)
            {
                cpBlackGammaLevelValue = (int)e.Data;
                if (!isMouseDown)
                {
                    updateCPBlackGammaLevelNumericUpDown();
                }
            }

            if (e.PropertyID == CPPropID_BlackGammaPoint)
            {
                cpBlackGammaPointValue = (int)e.Data;
            }

            if (e.PropertyID == CPPropID_KneeSlope)
            {
                cpKneeSlopeValue = (int)e.Data;
                if (!isMouseDown)
                {
                    updateCPKneeSlopeNumericUpDown();
                }
            }

            if (e.PropertyID == CPPropID_KneePoint)
            {
                cpKneePointValue = (int)e.Data;
                if (!isMouseDown)
                {
                    updateCPKneePointNumericUpDown();
                }
            }

            if (e.PropertyID == CPPropID_SharpnessLevel)
            {
                cpSharpnessLevelValue = (int)e.Data;
                if (!isMouseDown)
                {
                    updateCPSharpnessLevelNumericUpDown();
                }
            }
        }
       
        /// <summary>
        /// Moves to the UI thread the same way as updateValue. For each matching ID it copies the
        /// first NumElements entries of PropDesc into a new list, creates the PropertyList on first
        /// use, replaces its AvailableList and CurrentValue, and refreshes the control, so each
        /// description fully replaces the previous one.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == CPPropID_CustomPicture && cameraController.CameraModel.TypeOfColorModeSetting == 0)
            {
                // Enabled is set from NumElements > 1 here, and set again by the update helper
                // under the same fewer-than-two rule.
                customPictureSettingComboBox.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<uint> desc = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    // Entries are cast to uint for the combo and check box properties and kept as
                    // int for the numeric ones.
                    desc.Add((uint)(e.PropertyDesc.PropDesc[i]));
                }
                if (customPictureSettingList == null)
                {
                    customPictureSettingList = new PropertyList<uint>();
                }
                customPictureSettingList.AvailableList = desc;
                customPictureSettingList.CurrentValue = customPictureSettingValue;
                updateCustomPictureSettingComboBox();
            }

            if (e.PropertyID == CPPropID_NoiseReductionAutomatic)
            {
                cpNoiseReductionAutomaticComboBox.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<uint> desc = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add((uint)(e.PropertyDesc.PropDesc[i]));
                }
                if (cpNoiseReductionAutomaticList == null)
                {
                    cpNoiseReductionAutomaticList = new PropertyList<uint>();
                }
                cpNoiseReductionAutomaticList.AvailableList = desc;
                cpNoiseReductionAutomaticList.CurrentValue = cpNoiseReductionAutomaticValue;
                updateCPNoiseReductionAutomaticComboBox();
            }

            if (e.PropertyID == CPPropID_SelectFileNum)
            {
                cpSelectFileComboBox.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<uint> desc = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add((uint)(e.PropertyDesc.PropDesc[i]));
                }
                if (cpSelectFileNumList == null)
                {
                    cpSelectFileNumList = new PropertyList<uint>();
                }
                cpSelectFileNumList.AvailableList = desc;
                cpSelectFileNumList.CurrentValue = cpSelectFileNumValue;
                updateCPSelectFileComboBox();
            }

            // No Enabled assignment here: updateCPFileProtectCheckBox sets the enabled state from
            // the list count.
            if (e.PropertyID == CPPropID_FileProtect)
            {
                List<uint> desc = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add((uint)(e.PropertyDesc.PropDesc[i]));
                }
                if (cpFileProtectList == null)
                {
                    cpFileProtectList = new PropertyList<uint>();
                }
                cpFileProtectList.AvailableList = desc;
                cpFileProtectList.CurrentValue = cpFileProtectValue;
                updateCPFileProtectCheckBox();
            }

            // A NumElements of 0 yields an empty list, and the update helper then takes its
            // disabled, text-only branch.
            if (e.PropertyID == CPPropID_BlackMasterPedestal)
            {
                cpBlackMasterPedestalNumericUpDown.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add((int)(e.PropertyDesc.PropDesc[i]));
                }
                if (cpBlackMasterPedestalList == null)
                {
                    cpBlackMasterPedestalList = new PropertyList<int>();
                }
                cpBlackMasterPedestalList.AvailableList = desc;
                cpBlackMasterPedestalList.CurrentValue = cpBlackMasterPedestalValue;
                updateCPBlackMasterPedestalNumericUpDown();
            }

            if (e.PropertyID == CPPropID_BlackMasterBlackRed)
            {
                cpBlackMasterBlackRedNumericUpDown.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add((int)(e.PropertyDesc.PropDesc[i]));
                }
                if (cpBlackMasterBlackRedList == null)
                {
                    cpBlackMasterBlackRedList = new PropertyList<int>();
                }
                cpBlackMasterBlackRedList.AvailableList = desc;
                cpBlackMasterBlackRedList.CurrentValue = cpBlackMasterBlackRedValue;
                updateCPBlackMasterBlackRedNumericUpDown();
            }

            if (e.PropertyID == CPPropID_BlackMasterBlackBlue)
            {
                cpBlackMasterBlackBlueNumericUpDown.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add((int)(e.PropertyDesc.PropDesc[i]));
                }
                if (cpBlackMasterBlackBlueList == null)
                {
                    cpBlackMasterBlackBlueList = new PropertyList<int>();
                }
                cpBlackMasterBlackBlueList.AvailableList = desc;
                cpBlackMasterBlackBlueList.CurrentValue = cpBlackMasterBlackBlueValue;
                updateCPBlackMasterBlackBlueNumericUpDown();
            }

            if (e.PropertyID == CPPropID_BlackGammaLevel)
            {
                cpBlackGammaLevelNumericUpDown.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add(e.PropertyDesc.PropDesc[i]);
                }
                if (cpBlackGammaLevelList == null)
                {
                    cpBlackGammaLevelList = new PropertyList<int>();
                }
                cpBlackGammaLevelList.AvailableList = desc;
                cpBlackGammaLevelList.CurrentValue = cpBlackGammaLevelValue;
                updateCPBlackGammaLevelNumericUpDown();
            }

            // The black gamma point list is stored together with its current value, and no control
            // is refreshed for this ID.
            if (e.PropertyID == CPPropID_BlackGammaPoint)
            {
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add(e.PropertyDesc.PropDesc[i]);
                }
                if (cpBlackGammaPointList == null)
                {
                    cpBlackGammaPointList = new PropertyList<int>();
                }
                cpBlackGammaPointList.AvailableList = desc;
                cpBlackGammaPointList.CurrentValue = cpBlackGammaPointValue;
            }

            if (e.PropertyID == CPPropID_KneeSlope)
            {
                cpKneeSlopeNumericUpDown.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add(e.PropertyDesc.PropDesc[i]);
                }
                if (cpKneeSlopeList == null)
                {
                    cpKneeSlopeList = new PropertyList<int>();
                }
                cpKneeSlopeList.AvailableList = desc;
                cpKneeSlopeList.CurrentValue = cpKneeSlopeValue;
                updateCPKneeSlopeNumericUpDown();
            }

            if (e.PropertyID == CPPropID_KneePoint)
            {
                cpKneePointNumericUpDown.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add(e.PropertyDesc.PropDesc[i]);
                }
                if (cpKneePointList == null)
                {
                    cpKneePointList = new PropertyList<int>();
                }
                cpKneePointList.AvailableList = desc;
                cpKneePointList.CurrentValue = cpKneePointValue;
                updateCPKneePointNumericUpDown();
            }

            if (e.PropertyID == CPPropID_SharpnessLevel)
            {
                cpSharpnessLevelNumericUpDown.Enabled = e.PropertyDesc.NumElements > 1 ? true : false;
                List<int> desc = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    desc.Add(e.PropertyDesc.PropDesc[i]);
                }
                if (cpSharpnessLevelList == null)
                {
                    cpSharpnessLevelList = new PropertyList<int>();
                }
                cpSharpnessLevelList.AvailableList = desc;
                cpSharpnessLevelList.CurrentValue = cpSharpnessLevelValue;
                updateCPSharpnessLevelNumericUpDown();
            }
        }

        /// <summary>
        /// Shared by the three combos. SelectionChangeCommitted fires only for user selections, so
        /// the rebuilds in the update helpers never reach this handler. The chosen Id is sent only
        /// when it differs from the stored value; the stored value and the display change only when
        /// updateValue later reports the camera's value.
        /// </summary>
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // SelectedItem is always a myComboBoxItem, because the update helpers add only that
            // type to these combos.
            newComboValue = ((myComboBoxItem)cb.SelectedItem).Id;
            if (sender == this.customPictureSettingComboBox)
            {
                if (customPictureSettingValue != newComboValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_CustomPicture, 0, CPPropertyEventAll, newComboValue));
                }
            }

            if (sender == this.cpNoiseReductionAutomaticComboBox)
            {
                if (cpNoiseReductionAutomaticValue != newComboValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_NoiseReductionAutomatic, 0, CPPropertyEventAll, newComboValue));
                }
            }

            // The file combo writes CPPropID_SelectFileNum. This dialog never writes the file
            // table itself.
            if (sender == this.cpSelectFileComboBox)
            {
                if (cpSelectFileNumValue != newComboValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_SelectFileNum, 0, CPPropertyEventAll, newComboValue));
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires for changes made in code as well as for clicks. The comparison with
        /// cpFileProtectValue is what stops a refresh from echoing back as a write; a click sends 1
        /// for checked and 0 for unchecked.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            int newCheckBoxValue = 0;

            if (sender == this.cpFileProtectCheckBox)
            {
                newCheckBoxValue = cpFileProtectCheckBox.Checked ? 1 : 0;
                if (cpFileProtectValue != newCheckBoxValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_FileProtect, 0, CPPropertyEventAll, newCheckBoxValue));
                }
            }
        }

        /// <summary>
        /// Shared by all seven numeric controls. Value is truncated to int and sent only when it
        /// differs from that control's stored field. Holding a spin button fires this handler for
        /// each step, and each differing step sends its own "setproperty".
        /// </summary>
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            newNumericValue = (int)(nud.Value);
            if (sender == this.cpBlackMasterPedestalNumericUpDown)
            {
                if (cpBlackMasterPedestalValue != newNumericValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_BlackMasterPedestal, 0, CPPropertyEventAll, newNumericValue));
                }
            }
            if (sender == this.cpBlackMasterBlackRedNumericUpDown)
            {
                if (cpBlackMasterBlackRedValue != newNumericValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_BlackMasterBlackRed, 0, CPPropertyEventAll, newNumericValue));
                }
            }
            if (sender == this.cpBlackMasterBlackBlueNumericUpDown)
            {
                if (cpBlackMasterBlackBlueValue != newNumericValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_BlackMasterBlackBlue, 0, CPPropertyEventAll, newNumericValue));
                }
            }
            if (sender == this.cpBlackGammaLevelNumericUpDown)
            {
                if (cpBlackGammaLevelValue != newNumericValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_BlackGammaLevel, 0, CPPropertyEventAll, newNumericValue));
                }
            }
            if (sender == this.cpKneeSlopeNumericUpDown)
            {
                if (cpKneeSlopeValue != newNumericValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_KneeSlope, 0, CPPropertyEventAll, newNumericValue));
                }
            }
            if (sender == this.cpKneePointNumericUpDown)
            {
                if (cpKneePointValue != newNumericValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_KneePoint, 0, CPPropertyEventAll, newNumericValue));
                }
            }
            if (sender == this.cpSharpnessLevelNumericUpDown)
            {
                if (cpSharpnessLevelValue != newNumericValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(CPPropID_SharpnessLevel, 0, CPPropertyEventAll, newNumericValue));
                }
            }
        }

        /// <summary>
        /// Sets the flag read by updateValue. One flag covers every numeric control, so pressing on
        /// any of them defers redraws for all of them.
        /// </summary>
        private void numericUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
        }

        /// <summary>
        /// Clearing the flag does not redraw the controls; they catch up on the next value event
        /// for each ID.
        /// </summary>
        private void numericUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        /// <summary>
        /// Removes both handlers from the model so its events stop reaching this form after it
        /// closes. The null check covers a dialog closed before SetCameraController ran.
        /// </summary>
        private void CustomPictureSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }
    }
}
