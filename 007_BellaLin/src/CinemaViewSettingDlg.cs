/*
 * Lets the user switch the camera's cinema view setting between off (Id 0) and on (Id 1) in a
 * drop-down list. SetCameraController stores the controller, subscribes to the camera model's
 * events and builds the list with the current value selected. OK sends the selection through
 * "setproperty" only when it differs from the model's value, then closes the form. A descriptor
 * change for the property closes the form when Access equals 1, or rebuilds the list, and
 * OnFormClosed detaches the handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public partial class CinemaViewSettingDlg : Form
    {
        private const uint PropID_CinemaView = 0x010004C5;

        private CameraController cameraController;

        public CinemaViewSettingDlg()
        {
            InitializeComponent();
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            // Register event handler
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;

            // Initialize list
            initControls();
        }

        private void initControls()
        {
            updateListItem();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Unregister event handler
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -= updateValue;
                this.cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
            base.OnFormClosed(e);
        }
        /// <summary>
        /// Clearing the items drops any selection, so the camera's current value is selected again
        /// after the two items are added.
        /// </summary>
        private void updateListItem()
        {
            // Update list
            this.comboCameraViewSetting.Items.Clear();
            this.comboCameraViewSetting.Items.Add(new myComboBoxItem(0, StringTable.STR_CINEMA_VIEW_SETTING_OFF));
            this.comboCameraViewSetting.Items.Add(new myComboBoxItem(1, StringTable.STR_CINEMA_VIEW_SETTING_ON));
            // Set current value
            setComboText(this.comboCameraViewSetting, cameraController.CameraModel.CinemaViewSetting);
        }
        /// <summary>
        /// In a DropDownList combo, setting Text selects the item with that exact text. If no
        /// item's Id matches val, nothing is selected.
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
        private void updateControl()
        {
        }

        private void comboDigitalTelecon_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The payload size of 4 matches the uint Id passed as data.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set only when there are changes
            if (((myComboBoxItem)this.comboCameraViewSetting.SelectedItem).Id != cameraController.CameraModel.CinemaViewSetting)
            {
                cameraController.actionPerformed(
                    "setproperty",
                    new PropertyChangedEventArgs(
                        PropID_CinemaView,
                        0, 4, ((myComboBoxItem)this.comboCameraViewSetting.SelectedItem).Id),
                    null);
            }

            this.Close();
        }

        /// <summary>
        /// A call made off the UI thread is reposted through BeginInvoke with the same arguments,
        /// and this call returns.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropID_CinemaView)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });

                    return;
                }

                if (e.PropertyDesc.Access == 1)
                {
                    // Disable
                    this.Close();
                }

                // Update list
                updateListItem();
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropID_CinemaView)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue), new object[] { sender, e });

                    return;
                }
            }
        }

    }
}
