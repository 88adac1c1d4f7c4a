/*
 * A fixed dialog with two drop-down lists, one for the camera's aspect-ratio property and one for
 * the "aspect" special property, kept in step with the camera model through three events. Each
 * event moves onto the UI thread, updates the stored value and rebuilds both lists from the
 * model's description and the stored values. Choosing an entry sends a setproperty or
 * SetSpecialProperty action. The two settings exclude each other, so picking a new value in one
 * first resets the other to 0 if it is not already 0. The stored values change only when the
 * camera reports back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public class LvAspectSettingDlg : Form
    {
        /// <summary>
        /// Aspect-ratio property id, used both to filter model events and to send new values;
        /// PropertyDataType tags each outgoing value.
        /// </summary>
        private const uint PropID_AspectRatio = 0x01000431;
        private const int PropertyDataType = 4;

        private CameraController cameraController;
        private int preTrimingInfo;
        /// <summary>
        /// Values last reported by the camera; the selection handlers compare against them to skip
        /// unchanged picks and to decide whether the other setting must be reset.
        /// </summary>
        private int trimingInfo;
        private uint preAspectRatio;
        private uint aspectRatio;

        private IContainer components;
        private Button btnClose;
        private GroupBox groupBox1;
        private Label Aspectlabel;
        private GroupBox groupBox2;
        private Label Triminglabel;
        private ComboBox comboAspect;
        private ComboBox comboTriming;
        private Label AspectWorninglabel;


        /// <summary>
        /// Setting these changes only the stored value, not the lists or the camera.
        /// </summary>
        public int TrimingInfo
        {
            get => trimingInfo;
            set => trimingInfo = value;
        }

        public uint AspectRatio
        {
            get => aspectRatio;
            set => aspectRatio = value;
        }

        public LvAspectSettingDlg()
        {
            InitializeComponent();
            btnClose.DialogResult = DialogResult.Cancel;
            comboAspect.SelectionChangeCommitted += comboAspect_SelectionChangeCommitted;
            comboTriming.SelectionChangeCommitted += comboTriming_SelectionChangeCommitted;
        }

        /// <summary>
        /// Subscribes to the model, reads the current special and aspect values and builds both
        /// lists; with a null controller the lists stay empty and nothing is sent.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += updateValue;
                this.cameraController.CameraModel.PropertyDescChanged += updateList;
                this.cameraController.CameraModel.SpecialPropertyChanged += specialPropertyChangedEventHandler;
                // The special property value is later used directly as the trimming list index, so
                // it is expected to be 0 to 6.
                preTrimingInfo = trimingInfo = (int) cameraController.CameraModel.SpecialProperty("aspect");
                preAspectRatio = aspectRatio = this.cameraController.CameraModel.Aspect;
                updateStatus();
            }
        }

        /// <summary>
        /// Only the special property named "aspect", compared ignoring case, updates the trimming
        /// value and rebuilds the lists.
        /// </summary>
        private void specialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SpecialPropertyChangedEventHandler(specialPropertyChangedEventHandler),
                    new[] {sender, e});
                return;
            }

            if (string.Compare(e.SpecialProperty, "aspect", true) == 0)
            {
                trimingInfo = (int) e.Data;
                updateStatus();
            }
        }

        /// <summary>
        /// Marshals every property event to the UI thread before checking the id, unlike
        /// updateList, which filters first; only the aspect-ratio property is stored.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new[] {sender, e});
                return;
            }

            if (PropID_AspectRatio == e.PropertyID)
            {
                aspectRatio = (uint) e.Data;
                updateStatus();
            }
        }

        /// <summary>
        /// A changed aspect-ratio description rebuilds both lists so newly allowed or removed
        /// values appear.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropID_AspectRatio)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new[] {sender, e});
                    return;
                }

                updateStatus();
            }
        }

        /// <summary>
        /// Items are added in id order 0 to 6, so an item's position equals its id and
        /// SelectedIndex can be set straight from trimingInfo; a value outside 0 to 6 makes that
        /// assignment throw ArgumentOutOfRangeException.
        /// </summary>
        private void updateTrimingCombo()
        {
            comboTriming.Items.Clear();
            comboTriming.Items.Add(new myComboBoxItem(0, StringTable.STR_ASPECT_NONE + " (" +
                                                         StringTable.STR_DEFALT_SETTING + ")"));
            comboTriming.Items.Add(new myComboBoxItem(1, StringTable.STR_ASPECT_6x6));
            comboTriming.Items.Add(new myComboBoxItem(2, StringTable.STR_ASPECT_3x4));
            comboTriming.Items.Add(new myComboBoxItem(3, StringTable.STR_ASPECT_4x5));
            comboTriming.Items.Add(new myComboBoxItem(4, StringTable.STR_ASPECT_6x7));
            comboTriming.Items.Add(new myComboBoxItem(5, StringTable.STR_ASPECT_5x6));
            comboTriming.Items.Add(new myComboBoxItem(6, StringTable.STR_ASPECT_5x7));
            comboTriming.SelectedIndex = trimingInfo;
        }

        /// <summary>
        /// Lists only the description values that have a label in the switch, in the order the
        /// camera reports them; unknown values are skipped, and the list is disabled when the
        /// description is empty. For example, a description of 0, 2 and 7 with aspectRatio 7 yields
        /// three entries with the STR_ASPECT_16x9 one selected.
        /// </summary>
        private void updateAspectCombo()
        {
            if (cameraController != null)
            {
                var desc = cameraController.CameraModel.AspectDesc;
                comboAspect.Items.Clear();
                comboAspect.Enabled = desc.NumElements != 0;
                for (var i = 0; i < desc.NumElements; i++)
                    switch (desc.PropDesc[i])
                    {
                        case 0:
                            comboAspect.Items.Add(new myComboBoxItem(0,
                                StringTable.STR_ASPECT_3x2 + " (" + StringTable.STR_DEFALT_SETTING + ")"));
                            break;
                        case 2:
                            comboAspect.Items.Add(new myComboBoxItem(2, StringTable.STR_ASPECT_4x3));
                            break;
                        case 7:
                            comboAspect.Items.Add(new myComboBoxItem(7, StringTable.STR_ASPECT_16x9));
                            break;
                        case 1:
                            comboAspect.Items.Add(new myComboBoxItem(1, StringTable.STR_ASPECT_1x1));
                            break;
                        case 12:
                            comboAspect.Items.Add(new myComboBoxItem(12, StringTable.STR_ASPECT_CROP_APSH_x1_3));
                            break;
                        case 13:
                            comboAspect.Items.Add(new myComboBoxItem(13, StringTable.STR_ASPECT_CROP_APSC_x1_6));
                            break;
                    }

                // Setting Text on a drop-down list selects the item with that text; if no item
                // carries aspectRatio, nothing is selected after the Clear above.
                foreach (myComboBoxItem item in comboAspect.Items)
                    if (item.Id == aspectRatio)
                        comboAspect.Text = item.Name;
            }
        }

        /// <summary>
        /// Both lists are rebuilt on every update, whichever value changed.
        /// </summary>
        private void updateStatus()
        {
            updateAspectCombo();
            updateTrimingCombo();
        }

        private void setAspectRatio(int aspect)
        {
            if (cameraController != null)
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                    PropID_AspectRatio, 0, PropertyDataType, aspect));
        }

        private void setTrimingInfo(int triming)
        {
            if (cameraController != null)
                cameraController.actionPerformed("SetSpecialProperty",
                    new SpecialPropertyChangedEventArgs("aspect", PropertyDataType, triming));
        }

        /// <summary>
        /// Re-picking the current value sends nothing. Otherwise the aspect ratio is first reset to
        /// 0 if needed, then the new trimming value is sent; trimingInfo itself changes only when
        /// the camera reports the special property back.
        /// </summary>
        void comboTriming_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var i = (int) ((myComboBoxItem) comboTriming.SelectedItem).Id;
            if (i != trimingInfo)
            {
                if (aspectRatio != 0)
                    setAspectRatio(0);
                setTrimingInfo(i);
            }
        }

        /// <summary>
        /// Mirrors the trimming handler: a different aspect ratio first resets trimming to 0 when
        /// it is set, then sends the new ratio; aspectRatio updates only through updateValue.
        /// </summary>
        void comboAspect_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var i = (int) ((myComboBoxItem) comboAspect.SelectedItem).Id;
            if (i != aspectRatio)
            {
                if (trimingInfo != 0)
                    setTrimingInfo(0);
                setAspectRatio(i);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Removes the three model subscriptions made in setCameraController before disposing the
        /// designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
                cameraController.CameraModel.SpecialPropertyChanged -= specialPropertyChangedEventHandler;
            }
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and texts come from the resources; btnClose is both the Cancel result and the
        /// form's CancelButton, so Escape closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LvAspectSettingDlg));
            btnClose = new Button();
            groupBox1 = new GroupBox();
            Aspectlabel = new Label();
            groupBox2 = new GroupBox();
            Triminglabel = new Label();
            comboAspect = new ComboBox();
            comboTriming = new ComboBox();
            AspectWorninglabel = new Label();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += buttonCancel_Click;
            // 
            // groupBox1
            // 
            groupBox1.ForeColor = Color.FromArgb(0, 192, 192);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // Aspectlabel
            // 
            resources.ApplyResources(Aspectlabel, "Aspectlabel");
            Aspectlabel.ForeColor = Color.Black;
            Aspectlabel.Name = "Aspectlabel";
            // 
            // groupBox2
            // 
            groupBox2.ForeColor = SystemColors.HotTrack;
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // Triminglabel
            // 
            resources.ApplyResources(Triminglabel, "Triminglabel");
            Triminglabel.ForeColor = Color.Black;
            Triminglabel.Name = "Triminglabel";
            // 
            // comboAspect
            // 
            comboAspect.DropDownStyle = ComboBoxStyle.DropDownList;
            comboAspect.FormattingEnabled = true;
            resources.ApplyResources(comboAspect, "comboAspect");
            comboAspect.Name = "comboAspect";
            // 
            // comboTriming
            // 
            comboTriming.DropDownStyle = ComboBoxStyle.DropDownList;
            comboTriming.FormattingEnabled = true;
            resources.ApplyResources(comboTriming, "comboTriming");
            comboTriming.Name = "comboTriming";
            // 
            // AspectWorninglabel
            // 
            resources.ApplyResources(AspectWorninglabel, "AspectWorninglabel");
            AspectWorninglabel.Name = "AspectWorninglabel";
            // 
            // LvAspectSettingDlg
            // 
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnClose;
            resources.ApplyResources(this, "$this");
            Controls.Add(AspectWorninglabel);
            Controls.Add(comboTriming);
            Controls.Add(comboAspect);
            Controls.Add(Triminglabel);
            Controls.Add(Aspectlabel);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LvAspectSettingDlg";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
