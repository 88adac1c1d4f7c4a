/*
 * Shows, read-only, the color filter currently set on the camera as a localized name.
 * SetCameraController subscribes to the camera model's change events, adds a FormClosed handler
 * that detaches them, and fills the label. After that, each color filter change event recomputes
 * the label on the UI thread. Load sets the title and the fixed label texts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public partial class ColorFilterSettingDlg : Form
    {
        /// <summary>
        /// Only change events carrying this ID refresh the label.
        /// </summary>
        private const uint PropID_ColorFilter = 0x0000047F;

        private CameraController cameraController;

        public ColorFilterSettingDlg()
        {
            InitializeComponent();
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            // Register event handler
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;

            // Unregister event handlers when the dialog closes
            this.FormClosed += (s, args) =>
            {
                // The lambda uses the controller passed in, so it detaches from the same model it
                // subscribed to.
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            };

            // Initialize list
            initControls();
        }

        private void initControls()
        {
            updateControl();
        }
        /// <summary>
        /// A name is shown only when the color mode type is custom picture and the custom picture
        /// setting is the unified color filter index. Otherwise, or for a filter value with no
        /// matching case, the label is set to an empty string. All values are read from CameraModel
        /// at call time.
        /// </summary>
        private void updateControl()
        {
            String cfString = "";

            if ((cameraController.CameraModel.TypeOfColorModeSetting == (int)CameraModel.ColorModeType.CMODE_TYPE_CUSTOM_PICTURE) && (cameraController.CameraModel.CustomPictureSetting == (int)EDSDK.CFAppIndex.CFAppIndex_unifiedCF))
            {
                // Each case maps one ColorFilter value to its StringTable text.
                switch(cameraController.CameraModel.ColorFilter)
                {
                    case (int)EDSDK.CFVal.CF_HighBeige:
                        cfString = StringTable.STR_CF_SETTING_PALE_TEAL_ORANGE;
                        break;
                    case (int)EDSDK.CFVal.CF_KularPortocaliu:
                        cfString = StringTable.STR_CF_SETTING_RETRO_GREEN;
                        break;
                    case (int)EDSDK.CFVal.CF_KularVerde:
                        cfString = StringTable.STR_CF_SETTING_SEPIATONE; 
                        break;
                    case (int)EDSDK.CFVal.CF_KularAlbastru:
                        cfString = StringTable.STR_CF_SETTING_STORY_BLUE; 
                        break;
                    case (int)EDSDK.CFVal.CF_KularViolet:
                        cfString = StringTable.STR_CF_SETTING_STORY_MAGENTA; 
                        break;
                    case (int)EDSDK.CFVal.CF_KularMagenta:
                        cfString = StringTable.STR_CF_SETTING_STORY_TEAL_ORANGE; 
                        break;
                    case (int)EDSDK.CFVal.CF_ClearBlue:
                        cfString = StringTable.STR_CF_SETTING_CLEAR_BLUE; 
                        break;
                    case (int)EDSDK.CFVal.CF_ClearViolet:
                        cfString = StringTable.STR_CF_SETTING_CLEAR_PURPLE; 
                        break;
                    case (int)EDSDK.CFVal.CF_ClearGreenYellow:
                        cfString = StringTable.STR_CF_SETTING_CLEAR_AMBER; 
                        break;
                    case (int)EDSDK.CFVal.CF_HighKey:
                        cfString = StringTable.STR_CF_SETTING_BRIGHT_WHITE; 
                        break;
                    case (int)EDSDK.CFVal.CF_WarmTone:
                        cfString = StringTable.STR_CF_SETTING_BRIGHT_AMBER; 
                        break;
                    case (int)EDSDK.CFVal.CF_KularAzur:
                        cfString = StringTable.STR_CF_SETTING_TASTY_COOL; 
                        break;
                    case (int)EDSDK.CFVal.CF_KularRedOrange:
                        cfString = StringTable.STR_CF_SETTING_TASTY_WARM; 
                        break;
                    case (int)EDSDK.CFVal.CF_KularCandyTone:
                        cfString = StringTable.STR_CF_SETTING_ACCENT_RED; 
                        break;
                    default:
                        break;
                }
            }
            
            label_colorFilterValue.Text = cfString;
        }

        private void ColorFilterSettingDlg_Load(object sender, EventArgs e)
        {
            this.Text = StringTable.STR_CF_SETTING_TITLE + " " + StringTable.STR_GENERAL_SETTINGS;
            label_colorFilter.Text = StringTable.STR_CF_SETTING_TITLE;
            label_settingOnCamera.Text = StringTable.STR_CF_SETTING_SET_ON_CAMERA;

            // With UseMnemonic off, an ampersand in a filter name is shown as written instead of
            // marking an access key.
            label_colorFilterValue.UseMnemonic = false;
        }

        private void comboDigitalTelecon_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
        }

        /// <summary>
        /// A call made off the UI thread is reposted with BeginInvoke and returns. Changes to the
        /// color mode type or custom picture setting do not refresh the label here, and the new
        /// value is read from CameraModel rather than e.Data.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropID_ColorFilter)
            {
                if (this.InvokeRequired)
                {
                    // Post when called from secondary thread
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue), new object[] { sender, e });

                    return;
                }

                // Get value
                updateControl();
            }
        }

    }
}
