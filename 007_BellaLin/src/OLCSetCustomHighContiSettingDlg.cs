/*
 * Edits two camera properties, a shooting speed and a number of shots, and shows the shooting time
 * derived from them. SetCameraController subscribes to the camera model's value and description
 * notifications and then requests both current values and both allowed-value lists. The handlers
 * store what arrives in fields and refresh the combo box, the spin control and the time label from
 * those fields. User edits send setproperty requests to the controller, and the camera's reply
 * comes back through the same value handler. Closing the form removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BellaLin
{
    public class OLCSetCustomHighContiSettingDlg : Form
    {
        /// <summary>
        /// Property IDs passed to the camera controller and matched against incoming notifications;
        /// both handlers ignore every other ID.
        /// </summary>
        private const uint ShootingSpeedPropertyID = 16778364u;
        private const uint NumOfShotsPropertyID = 16778365u;

        /// <summary>
        /// Last values reported by the camera. UInt32.MaxValue is read as no value: the field shows
        /// empty text and the time calculation is skipped.
        /// </summary>
        uint shootingSpeedValue;
        uint numOfShotsValue;
        /// <summary>
        /// Scratch value shared by both edit handlers; it holds only the most recent user request.
        /// </summary>
        uint newValue;
        float timeValue;
        /// <summary>
        /// Allowed values from the camera descriptions. They stay null until the first description
        /// arrives, and until then the refresh methods leave their controls untouched.
        /// </summary>
        PropertyList<uint> shootingSpeedList;
        PropertyList<uint> numOfShotsList;
        CameraController cameraController;
        /// <summary>
        /// True while a mouse button is held on the spin control; updateValue reads it.
        /// </summary>
        bool isMouseDown;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label numOfShotsLabel;
        private System.Windows.Forms.Label shootingSpeedLabel;
        private System.Windows.Forms.NumericUpDown numOfShotsNumericUpDown;
        private System.Windows.Forms.Label speedLabel;
        private System.Windows.Forms.Label numLabel;
        private System.Windows.Forms.Label shootingTimeLabel;
        private System.Windows.Forms.Label descLabel;
        private System.Windows.Forms.ComboBox shootingSpeedComboBox;

        /// <summary>
        ///  Constructor
        /// </summary>
        public OLCSetCustomHighContiSettingDlg()
        {
            InitializeComponent();
        }

        private void OLCSetCustomHighContiSettingDlg_Load(object sender, EventArgs e)
        {
            // Replaces the designer captions with StringTable strings when the form loads.
            this.Text = StringTable.STR_CUSTOM_HIGH_CONTI_TITLE;
            button1.Text = StringTable.STR_OK;
            shootingSpeedLabel.Text = StringTable.STR_CUSTOM_HIGH_CONTI_SHOOTING_SPEED;
            speedLabel.Text = StringTable.STR_CUSTOM_HIGH_CONTI_SPEED;
            numOfShotsLabel.Text = StringTable.STR_CUSTOM_HIGH_CONTI_NUM_OF_SHOTS;
            numLabel.Text = StringTable.STR_CUSTOM_HIGH_CONTI_NUM;
            shootingTimeLabel.Text = StringTable.STR_CUSTOM_HIGH_CONTI_SHOOTING_TIME;
            descLabel.Text = StringTable.STR_CUSTOM_HIGH_CONTI_DESC;
        }

        /// <summary>
        ///  Set camera controller
        /// </summary>
        /// <param name="cameraController"></param>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            // Subscribes before initControls sends its requests, so any notification those
            // requests trigger reaches the handlers.
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            initControls();
        }

        /// <summary>
        /// Asks for both current values first and then both descriptions. updateList copies the
        /// value already stored into the list's CurrentValue, so this order lets that value be in
        /// place when replies arrive in request order. The final refresh covers whatever has
        /// arrived by then, and later replies refresh through the handlers.
        /// </summary>
        private void initControls()
        {
            // Initialize list
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(ShootingSpeedPropertyID, 0));
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(NumOfShotsPropertyID, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(ShootingSpeedPropertyID));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(NumOfShotsPropertyID));
            // Update controls
            updateControls();
        }

        private void updateControls()
        {
            updateShootingSpeedComboBox();
            updateNumOfShotsNumericUpDown();
        }

        private void updateShootingSpeedComboBox()
        {
            if (shootingSpeedList != null)
            {
                List<uint> list = shootingSpeedList.AvailableList;
                int count = shootingSpeedList.AvailableList.Count;
                // Cleared on each refresh so repeated notifications don't append the same items
                // again.
                shootingSpeedComboBox.Items.Clear();
                // With fewer than two choices the box shows only the current value and is
                // disabled; otherwise it lists every choice.
                if (count < 2)
                {
                    string str = shootingSpeedValue == UInt32.MaxValue ? "" : shootingSpeedValue.ToString();
                    shootingSpeedComboBox.Items.Add(str);
                    shootingSpeedComboBox.Text = str;
                    shootingSpeedComboBox.Enabled = false;
                }
                else
                {
                    foreach (uint nextobj in list)
                    {
                        string str = nextobj.ToString();
                        // Contains skips repeated values in the list. Text is set only for the
                        // choice equal to the current value, so if none matches, Text is not set
                        // here.
                        if (!shootingSpeedComboBox.Items.Contains(str))
                        {
                            shootingSpeedComboBox.Items.Add(str);
                            if (nextobj == shootingSpeedValue)
                            {
                                shootingSpeedComboBox.Text = str;
                            }
                        }
                    }
                    shootingSpeedComboBox.Enabled = true;
                }
            }
            updateTimeLabel();
        }

        private void updateNumOfShotsNumericUpDown()
        {
            if (numOfShotsList != null)
            {
                List<uint> list = numOfShotsList.AvailableList;
                int count = numOfShotsList.AvailableList.Count;
                numOfShotsNumericUpDown.Enabled = false;
                if (count < 2)
                {
                    string str = numOfShotsValue == UInt32.MaxValue ? "" : numOfShotsValue.ToString();
                    numOfShotsNumericUpDown.Text = str;
                    numOfShotsNumericUpDown.Enabled = false;
                }
                else
                {
                    // Bounds come from the first and last list entries, which treats the camera's
                    // list as ascending; for example, a list 2, 3, …, 50 gives Minimum 2 and
                    // Maximum 50.
                    numOfShotsNumericUpDown.Maximum = (decimal)list[list.Count - 1];
                    numOfShotsNumericUpDown.Minimum = (decimal)list[0];
                    // Setting Value raises ValueChanged, but the handler finds it equal to
                    // numOfShotsValue and sends nothing, so a refresh does not send a request back
                    // to the camera.
                    numOfShotsNumericUpDown.Value = (decimal)numOfShotsValue;
                    numOfShotsNumericUpDown.Enabled = true;
                }
            }
            updateTimeLabel();
        }

        private void updateTimeLabel()
        {
            if (shootingSpeedValue != UInt32.MaxValue)
            {
                // Time is shots divided by speed. For example, 10 shots at speed 4 gives 2.5,
                // which the StringTable format string shows as "2.50". Invalidate then repaints
                // the form.
                timeValue = (float)numOfShotsValue / shootingSpeedValue;
                shootingTimeLabel.Text = string.Format(StringTable.STR_CUSTOM_HIGH_CONTI_SHOOTING_TIME, timeValue.ToString("F2"));
            }
            this.Invalidate();
        }

        /// <summary>
        ///  Occurs when received property value description notification from camera. Updates list. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == ShootingSpeedPropertyID)
            {
                // Notifications may arrive off the UI thread. The call is re-posted to the form's
                // thread with the same arguments and this invocation returns, so controls are
                // touched only on the UI thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                // The label and the control are enabled only when the camera offers more than one
                // choice.
                shootingSpeedComboBox.Enabled = shootingSpeedLabel.Enabled = (e.PropertyDesc.NumElements > 1);
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; ++i)
                {
                    // Only the first NumElements entries of PropDesc are used, each cast to uint.
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (shootingSpeedList == null)
                {
                    shootingSpeedList = new PropertyList<uint>();
                }
                // The list is replaced as a whole, and CurrentValue takes the last value received.
                shootingSpeedList.AvailableList = list;
                shootingSpeedList.CurrentValue = shootingSpeedValue;
                updateShootingSpeedComboBox();
            }
            if (e.PropertyID == NumOfShotsPropertyID)
            {
                if (this.InvokeRequired)
                {
                    // Same thread hand-off as for the shooting speed branch.
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                numOfShotsNumericUpDown.Enabled = numOfShotsLabel.Enabled = (e.PropertyDesc.NumElements > 1);
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; ++i)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (numOfShotsList == null)
                {
                    numOfShotsList = new PropertyList<uint>();
                }
                numOfShotsList.AvailableList = list;
                numOfShotsList.CurrentValue = numOfShotsValue;
                updateNumOfShotsNumericUpDown();
            }
        }

        /// <summary>
        ///  Occurs when received property value notification from camera. Updates value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == ShootingSpeedPropertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // The value is stored before the refresh because the refresh methods read it from
                // the field.
                shootingSpeedValue = (uint)e.Data;
                updateShootingSpeedComboBox();
            }
            if (e.PropertyID == NumOfShotsPropertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                numOfShotsValue = (uint)e.Data;
                // While the mouse is held on the spin control, the new value is stored but the
                // control is not refreshed. This keeps a reply to an earlier step from moving the
                // control during the press; a later refresh shows the stored value.
                if (!isMouseDown)
                {
                    updateNumOfShotsNumericUpDown();
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void shootingSpeedComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            // SelectionChangeCommitted fires on a user choice, not when
            // updateShootingSpeedComboBox sets Text. The item string is parsed back to uint, and a
            // request is sent only when it differs from the camera's value. The display changes
            // when the camera reports back.
            newValue = UInt32.Parse(comboBox.SelectedItem.ToString());
            if (shootingSpeedValue != newValue)
            {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(ShootingSpeedPropertyID, 0, sizeof(uint), newValue), null);
            }
        }

        private void numOfShotsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown numericUpDown = (NumericUpDown)sender;
            // This handler also runs when the refresh sets Value; the comparison with
            // numOfShotsValue filters those calls. The cast drops any fraction of the decimal.
            newValue = (uint)numericUpDown.Value;
            if (numOfShotsValue != newValue)
            {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(NumOfShotsPropertyID, 0, sizeof(uint), newValue), null);
            }
        }

        private void numOfShotsNumericUpDown_MouseDown(object sender, MouseEventArgs e)
        {
            // Paired with MouseUp to bracket a press on the control.
            isMouseDown = true;
        }

        private void numOfShotsNumericUpDown_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        /// <summary>
        /// Occurs when closing dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OLCSetCustomHighContiSettingDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The guard covers a form that closes before SetCameraController was called.
            if (cameraController != null)
            {
                // Removing a newly built delegate works because delegates compare equal by target
                // and method. This stops the camera model from calling into the closed dialog.
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The spin control starts at range 2 to 50 with value 2 until a
        /// description arrives. ControlBox is false, so the title bar has no close box and button1
        /// closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OLCSetCustomHighContiSettingDlg));
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numOfShotsLabel = new System.Windows.Forms.Label();
            this.shootingSpeedLabel = new System.Windows.Forms.Label();
            this.numOfShotsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.speedLabel = new System.Windows.Forms.Label();
            this.numLabel = new System.Windows.Forms.Label();
            this.shootingTimeLabel = new System.Windows.Forms.Label();
            this.descLabel = new System.Windows.Forms.Label();
            this.shootingSpeedComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numOfShotsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // numOfShotsLabel
            // 
            resources.ApplyResources(this.numOfShotsLabel, "numOfShotsLabel");
            this.numOfShotsLabel.Name = "numOfShotsLabel";
            // 
            // shootingSpeedLabel
            // 
            resources.ApplyResources(this.shootingSpeedLabel, "shootingSpeedLabel");
            this.shootingSpeedLabel.Name = "shootingSpeedLabel";
            // 
            // numOfShotsNumericUpDown
            // 
            resources.ApplyResources(this.numOfShotsNumericUpDown, "numOfShotsNumericUpDown");
            this.numOfShotsNumericUpDown.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numOfShotsNumericUpDown.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numOfShotsNumericUpDown.Name = "numOfShotsNumericUpDown";
            this.numOfShotsNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numOfShotsNumericUpDown.ValueChanged += new System.EventHandler(this.numOfShotsNumericUpDown_ValueChanged);
            this.numOfShotsNumericUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.numOfShotsNumericUpDown_MouseDown);
            this.numOfShotsNumericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numOfShotsNumericUpDown_MouseUp);
            // 
            // speedLabel
            // 
            resources.ApplyResources(this.speedLabel, "speedLabel");
            this.speedLabel.Name = "speedLabel";
            // 
            // numLabel
            // 
            resources.ApplyResources(this.numLabel, "numLabel");
            this.numLabel.Name = "numLabel";
            // 
            // shootingTimeLabel
            // 
            resources.ApplyResources(this.shootingTimeLabel, "shootingTimeLabel");
            this.shootingTimeLabel.Name = "shootingTimeLabel";
            // 
            // descLabel
            // 
            resources.ApplyResources(this.descLabel, "descLabel");
            this.descLabel.Name = "descLabel";
            // 
            // shootingSpeedComboBox
            // 
            resources.ApplyResources(this.shootingSpeedComboBox, "shootingSpeedComboBox");
            this.shootingSpeedComboBox.FormattingEnabled = true;
            this.shootingSpeedComboBox.Name = "shootingSpeedComboBox";
            this.shootingSpeedComboBox.SelectionChangeCommitted += new System.EventHandler(this.shootingSpeedComboBox_SelectionChangeCommitted);
            // 
            // OLCSetCustomHighContiSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.shootingSpeedComboBox);
            this.Controls.Add(this.descLabel);
            this.Controls.Add(this.shootingTimeLabel);
            this.Controls.Add(this.numLabel);
            this.Controls.Add(this.speedLabel);
            this.Controls.Add(this.numOfShotsNumericUpDown);
            this.Controls.Add(this.numOfShotsLabel);
            this.Controls.Add(this.shootingSpeedLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OLCSetCustomHighContiSettingDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OLCSetCustomHighContiSettingDlg_FormClosing);
            this.Load += new System.EventHandler(this.OLCSetCustomHighContiSettingDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numOfShotsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
