/*
 * Lets the user choose the auto-download mode, the ratings that mode uses and, on cameras with two
 * media slots, which card slot to read, and stores each choice in AppSettings.Default.
 * SetCameraController must be called before the form loads, because updateVisible reads the
 * controller's CameraModel and the load handler runs it. On load the captions are replaced from
 * StringTable, load() copies stored settings into the controls, and radio changes keep the rating
 * list and slot panel in step through updateVisible. OK runs save() and then closes, while Cancel
 * closes without writing. A camera shutdown or a disconnect error only changes the window title to
 * a disconnected message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public partial class DownloadSettingDlg: Form
    {
        /// <summary>
        /// Stored in AppSettings.Default.DownloadSource as its int value, so the order fixes the
        /// saved numbers: AUTO_DOWNLOAD_NOT_DL is 0 and AUTO_DOWNLOAD_RATING is 4; reordering the
        /// members would remap settings that are already stored.
        /// </summary>
        public enum autoDownloadSetting
        {
            AUTO_DOWNLOAD_NOT_DL,
            AUTO_DOWNLOAD_ALL_DL,
            AUTO_DOWNLOAD_PRINT,
            AUTO_DOWNLOAD_PROTECT,
            AUTO_DOWNLOAD_RATING
        }

        /// <summary>
        /// Stored in AppSettings.Default.CardSlotOption as an int: CARD_SLOT_ALL is 0,
        /// CARD_SLOT_ONLY1 is 1 and CARD_SLOT_ONLY2 is 2.
        /// </summary>
        public enum cardSlotDownloadSetting
        {
            CARD_SLOT_ALL,
            CARD_SLOT_ONLY1,
            CARD_SLOT_ONLY2,
        }

        /// <summary>
        /// Assigned only through SetCameraController; updateVisible dereferences its CameraModel,
        /// so it must be set before the form loads.
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// When true, OnFormClosing cancels the next close and then clears the flag, so the close
        /// after that goes through.
        /// </summary>
        private bool IsCloseCancel;

        public DownloadSettingDlg()
        {
            InitializeComponent();

            // Writes the current AppSettings values out when the dialog is constructed, before any
            // of them are changed here.
            AppSettings.Default.Save();
        }

        /// <param name="cameraController"></param>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            // With a null controller no camera events are subscribed, and the dialog then has no
            // way to learn of a disconnect.
            if (cameraController != null)
            {
                this.cameraController.CameraModel.ShutDown += new System.EventHandler(shutDownEventHandler);
                this.cameraController.CameraModel.Error += new ErrorEventHandler(errorEventHandler);

            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadSettingDlg_Load(object sender, System.EventArgs e)
        {
            // Paired with the reset in DownloadSettingDlg_FormClosed, so the flag stays set for
            // exactly as long as the dialog is open.
            App.Instance.ShutDownDelay = true;

            Text = StringTable.STR_PREFERENCES;
            label1.Text = StringTable.STR_AUTO_DOWNLOAD_SETTINGS;
            btnOK.Text = StringTable.STR_OK;
            btnCancel.Text = StringTable.STR_CANCEL;
            radioNotDL.Text = StringTable.STR_AUTO_DOWNLOAD_NOT_DL;
            radioAllDL.Text = StringTable.STR_AUTO_DOWNLOAD_ALL_DL;
            radioPrint.Text = StringTable.STR_AUTO_DOWNLOAD_PRINT;
            radioProtect.Text = StringTable.STR_AUTO_DOWNLOAD_PROTECT;
            radioRating.Text = StringTable.STR_AUTO_DOWNLOAD_RATING;

            label_cardSlotOptionTitile.Text = StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_SETTING;
            radioCardOnly1.Text = StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_CARD1;
            radioCardOnly2.Text = StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_CARD2;
            radioCardBoth.Text = StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_CARD_BOTH;

            ratingCheckList.CheckOnClick = true;

            // load() runs after the captions are set; its radio assignments fire CheckedChanged
            // handlers, which call updateVisible.
            load();
            update();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadSettingDlg_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            App.Instance.ShutDownDelay = false;
        }

        private void load() {
            // A stored value outside the enum falls to default and leaves every mode radio
            // unchecked; save() then keeps the stored DownloadSource, because none of its branches
            // match.
            switch ((autoDownloadSetting)AppSettings.Default.DownloadSource) {
                case autoDownloadSetting.AUTO_DOWNLOAD_NOT_DL:
                    radioNotDL.Checked = true;
                    break;
                case autoDownloadSetting.AUTO_DOWNLOAD_ALL_DL:
                    radioAllDL.Checked = true;
                    break;
                case autoDownloadSetting.AUTO_DOWNLOAD_PRINT:
                    radioPrint.Checked = true;
                    break;
                case autoDownloadSetting.AUTO_DOWNLOAD_PROTECT:
                    radioProtect.Checked = true;
                    break;
                case autoDownloadSetting.AUTO_DOWNLOAD_RATING:
                    radioRating.Checked = true;
                    break;
                default:
                    break;
            }

            // Indices 0 to 4 match the five items the designer adds to ratingCheckList, in order
            // AutoDownloadRating1 to AutoDownloadRating5.
            ratingCheckList.SetItemChecked(0, AppSettings.Default.AutoDownloadRating1);
            ratingCheckList.SetItemChecked(1, AppSettings.Default.AutoDownloadRating2);
            ratingCheckList.SetItemChecked(2, AppSettings.Default.AutoDownloadRating3);
            ratingCheckList.SetItemChecked(3, AppSettings.Default.AutoDownloadRating4);
            ratingCheckList.SetItemChecked(4, AppSettings.Default.AutoDownloadRating5);

            switch ((cardSlotDownloadSetting)AppSettings.Default.CardSlotOption) {
                case cardSlotDownloadSetting.CARD_SLOT_ONLY1:
                    radioCardOnly1.Checked = true;
                    break;
                case cardSlotDownloadSetting.CARD_SLOT_ONLY2:
                    radioCardOnly2.Checked = true;
                    break;
                case cardSlotDownloadSetting.CARD_SLOT_ALL:
                    radioCardBoth.Checked = true;
                    break;
                default:
                    break;
            }
            // Needed even though radio changes call updateVisible: radioRating has no
            // CheckedChanged handler, so checking it from an all-unchecked state fires nothing,
            // and the card slot panel also depends on this call.
            updateVisible();
        }

        /// <summary>
        /// Writes the dialog state back. Rating checks are saved whatever mode is chosen, so they
        /// are kept when the user switches away from rating mode and back.
        /// </summary>
        private void save() {
            //ダウンロード場所
            if(radioNotDL.Checked) {
                AppSettings.Default.DownloadSource = (int)autoDownloadSetting.AUTO_DOWNLOAD_NOT_DL;
            }
            else if(radioAllDL.Checked) {
                AppSettings.Default.DownloadSource = (int)autoDownloadSetting.AUTO_DOWNLOAD_ALL_DL;
            }
            else if(radioPrint.Checked) {
                AppSettings.Default.DownloadSource = (int)autoDownloadSetting.AUTO_DOWNLOAD_PRINT;
            }
            else if(radioProtect.Checked) {
                AppSettings.Default.DownloadSource = (int)autoDownloadSetting.AUTO_DOWNLOAD_PROTECT;
            }
            else if(radioRating.Checked) {
                AppSettings.Default.DownloadSource = (int)autoDownloadSetting.AUTO_DOWNLOAD_RATING;
            }
            //チェックボックスオプション
            AppSettings.Default.AutoDownloadRating1 = ratingCheckList.GetItemChecked(0);
            AppSettings.Default.AutoDownloadRating2 = ratingCheckList.GetItemChecked(1);
            AppSettings.Default.AutoDownloadRating3 = ratingCheckList.GetItemChecked(2);
            AppSettings.Default.AutoDownloadRating4 = ratingCheckList.GetItemChecked(3);
            AppSettings.Default.AutoDownloadRating5 = ratingCheckList.GetItemChecked(4);

            // If no slot radio is checked, CardSlotOption keeps its stored value.
            if (radioCardOnly1.Checked) {
                AppSettings.Default.CardSlotOption = (int)cardSlotDownloadSetting.CARD_SLOT_ONLY1;
            }
            else if (radioCardOnly2.Checked) {
                AppSettings.Default.CardSlotOption = (int)cardSlotDownloadSetting.CARD_SLOT_ONLY2;
            }
            else if (radioCardBoth.Checked) {
                AppSettings.Default.CardSlotOption = (int)cardSlotDownloadSetting.CARD_SLOT_ALL;
            }

            AppSettings.Default.Save();
        }

        private void update() {
        }

        /// <param name="e"></param>

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // base.OnFormClosing runs first, so FormClosing subscribers get the event before the
            // cancel flag is applied.
            base.OnFormClosing(e);
            if( IsCloseCancel )
            {
                e.Cancel = true;
                IsCloseCancel = false;
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // save() comes before Close, so the settings are stored before OnFormClosing and
            // FormClosed run.
            save();
            Close();
        }

        private void updateVisible()
        {
            // The rating list is shown and enabled only in rating mode. Selecting radioRating
            // unchecks another radio in panel1, and that radio's handler calls this method.
            ratingCheckList.Visible = radioRating.Checked;
            ratingCheckList.Enabled = radioRating.Checked;

            // Both branches keep a width of 476; the two-media layout is 60 pixels taller (400
            // against 340) to make room for the card slot label and panel.
            if (cameraController.CameraModel.IsDoubleMediaInCamera) {
                this.label_cardSlotOptionTitile.Visible = true;
                this.panel_cardSlotOption.Visible = true;
                this.Size = new Size(476, 400);
            }
            else {
                this.label_cardSlotOptionTitile.Visible = false;
                this.panel_cardSlotOption.Visible = false;
                this.Size = new Size(476, 340);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shutDownEventHandler(object sender, System.EventArgs e)
        {
            // Camera events can arrive off the UI thread; BeginInvoke queues this same handler on
            // the form's thread and returns without waiting for it.
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new System.EventHandler(shutDownEventHandler), sender, e);
                return;
            }

            this.Text = StringTable.STR_DEVICE_DISCONNECTED;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void errorEventHandler(object sender, ErrorEventArgs e)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new ErrorEventHandler(errorEventHandler), sender, e);
                return;
            }

            // Only a communication-disconnected error is acted on, and it is handled as a
            // shutdown; the direct call needs no marshalling because this code already runs on the
            // UI thread.
            if (e.ErrorCode == (uint)EDSDK.EdsErrorID.EDS_ERR_COMM_DISCONNECTED)
            {
                shutDownEventHandler(sender, e);
            }
        }

        /// <summary>
        /// The four mode radios that have handlers all do the same thing: any change in which one
        /// is checked runs the visibility check again.
        /// </summary>
        private void radioNotDL_CheckedChanged(object sender, EventArgs e)
        {
            updateVisible();
        }

        private void radioAllDL_CheckedChanged(object sender, EventArgs e)
        {
            updateVisible();
        }

        private void radioPrint_CheckedChanged(object sender, EventArgs e)
        {
            updateVisible();
        }

        private void radioProtect_CheckedChanged(object sender, EventArgs e)
        {
            updateVisible();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling save(), so changes made in the controls are discarded and
            // AppSettings keeps the values load() read.
            Close();
        }
    }
}
