/*
 * Shows the camera's movie sound recording setting as a combo box, plus up to three buttons that
 * open the internal mic, external mic and accessory audio sub-dialogs. setCameraController must be
 * called before the form loads, since OnLoad and the refresh methods use the controller without a
 * null check. It subscribes to the model's value and description events and then asks the
 * controller for the current value and the descriptions. updateValue and updateList marshal
 * replies onto the UI thread and rebuild the combo or button states, which in turn resize the
 * window. The UI is locked on load (unless the model reports a virtual movie switch) and unlocked
 * on closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using EDSDKLib;
using CustomControl;


namespace BellaLin
{
    public class SoundRecSettingDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Camera property IDs: requested in initControls, matched against incoming event IDs in
        /// updateValue and updateList, and written back by the combo handler.
        /// </summary>
        private const uint PropID_MovieSoundRecord = 0x01000427;
        private const uint PropID_MovieSoundRecord_IntMic = 0x01000484;
        private const uint PropID_MovieSoundRecord_ExtMic = 0x01000485;
        private const uint PropID_MovieSoundRecord_Acc = 0x01000486;

        private CameraController cameraController = null;

        /// <summary>
        /// Created up front rather than on first click, so OnUpdateImage can forward live view
        /// frames to them even before they have been shown.
        /// </summary>
        private AudioSetting_IntMicDlg intMicDlg = new AudioSetting_IntMicDlg();
        private AudioSetting_ExtMicDlg extMicDlg = new AudioSetting_ExtMicDlg();
        private AudioSetting_AccDlg accDlg = new AudioSetting_AccDlg();
        /// <summary>
        /// Last sound recording value reported by the camera; the combo marks this item and the
        /// change handler compares against it.
        /// </summary>
        private uint movieSoundRecordValue;
        /// <summary>
        /// Stays null until the first description event for the sound record property, so combo
        /// refreshes before then do nothing.
        /// </summary>
        private PropertyList<uint> movieSoundRecordList;

        private uint newComboValue;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.ComboBox comboSoundRecording;
        private AntiAliasLabel labelSoundRecording;
        private AntiAliasLabel labelAudioSettings;
        private BitmapButton buttonIntMic;
        private BitmapButton buttonExtMic;
        private BitmapButton buttonAcc;

        public SoundRecSettingDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the UILock action does not return EDS_ERR_OK the dialog closes itself at once.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!cameraController.CameraModel.IsVirtualMovieSw)
            {
                UILockedEventArgs args = new UILockedEventArgs();
                if (cameraController.actionPerformedSync("UILock", args) != EDSDK.EDS_ERR_OK)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Unhooks both model events so the closed form stops receiving updates. If UIUnLock fails,
        /// the close is cancelled and the dialog stays open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }

            if (cameraController.CameraModel.UILockCount > 0)
            {
                UILockedEventArgs args = new UILockedEventArgs();
                if (cameraController.actionPerformedSync("UIUnLock", args) != EDSDK.EDS_ERR_OK)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Forwards a live view frame to all three sub-dialogs on the UI thread, using a
        /// synchronous Invoke. Any exception thrown by Invoke is swallowed and the call returns.
        /// </summary>
        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new EvfImageEventHandler(OnUpdateImage), new object[] { sender, e });
                }
                catch
                {
                }
                return;
            }

            intMicDlg.OnUpdateImage(sender, e);
            extMicDlg.OnUpdateImage(sender, e);
            accDlg.OnUpdateImage(sender, e);
        }

        /// <summary>
        /// Entry point after construction: hooks the model events first, so replies to the requests
        /// made in initControls reach updateValue and updateList.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            }
            this.initControls();
        }

        /// <summary>
        /// Issues the get requests, sets localized captions, then refreshes the controls from
        /// whatever the model already holds. The event handlers refresh again as replies arrive.
        /// </summary>
        private void initControls()
        {
            // Get properties and descriptions
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_MovieSoundRecord, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_MovieSoundRecord));
            // For sound recording settings
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_MovieSoundRecord_IntMic));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_MovieSoundRecord_ExtMic));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_MovieSoundRecord_Acc));

            this.Text = StringTable.STR_SOUND_REC_TITLE;
            labelSoundRecording.Text = StringTable.STR_SOUND_REC_TITLE;
            labelAudioSettings.Text = StringTable.STR_SOUND_REC_AUDIO_SETTINGS;
            buttonIntMic.Text = StringTable.STR_SOUND_REC_MIC_INT;
            buttonExtMic.Text = StringTable.STR_SOUND_REC_MIC_EXT;
            buttonAcc.Text = StringTable.STR_SOUND_REC_MIC_ACC;

            this.updateControl();
        }

        /// <summary>
        /// Rebuilds the combo, then sets each button from its description stored on the model, and
        /// repaints.
        /// </summary>
        private void updateControl()
        {
            this.updateSoundRecordingComboBox();
            this.updateButtonState(this.buttonIntMic, this.cameraController.CameraModel.MovieSoundRecord_IntMicDesc);
            this.updateButtonState(this.buttonExtMic, this.cameraController.CameraModel.MovieSoundRecord_ExtMicDesc);
            this.updateButtonState(this.buttonAcc, this.cameraController.CameraModel.MovieSoundRecord_AccDesc);
            this.Invalidate();
        }

        /// <summary>
        /// Maps a raw value to its label: 0 gives the On text and 1 the Off text. Any other value
        /// yields an empty label.
        /// </summary>
        private string getSoundRecordingString(uint param)
        {
            string result = "";
            switch (param)
            {
                case 0:
                    result = /*On*/StringTable.STR_AUDIO_RECORDING_ON;
                    break;
                case 1:
                    result = /*Off*/StringTable.STR_AUDIO_RECORDING_OFF;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Rebuilds the combo from the available list. Zero entries hides the label and combo. One
        /// entry shows only the current value, greyed out. Two or more, for example [0,1] with
        /// current value 1, adds On and Off, shows Off and enables the combo.
        /// </summary>
        private void updateSoundRecordingComboBox()
        {
            if (movieSoundRecordList != null)
            {
                List<uint> availableList = this.movieSoundRecordList.AvailableList;
                int numAvailableList = this.movieSoundRecordList.AvailableList.Count;
                comboSoundRecording.Items.Clear();
                if (numAvailableList < 1)
                {
                    labelSoundRecording.Visible = false;
                    comboSoundRecording.Visible = false;
                }
                else if (numAvailableList < 2)
                {
                    string itemName = getSoundRecordingString(movieSoundRecordValue);
                    comboSoundRecording.Items.Add(new myComboBoxItem(movieSoundRecordValue, itemName));
                    comboSoundRecording.Text = itemName;
                    comboSoundRecording.Enabled = false;
                }
                else
                {
                    foreach (uint availableItem in availableList)
                    {
                        String itemName = this.getSoundRecordingString(availableItem);
                        // Items are myComboBoxItem objects while the test uses the label string.
                        if (!comboSoundRecording.Items.Contains(itemName))
                        {
                            comboSoundRecording.Items.Add(new myComboBoxItem(availableItem, itemName));
                            if (availableItem == movieSoundRecordValue)
                            {
                                comboSoundRecording.Text = itemName;
                            }
                        }
                    }
                    comboSoundRecording.Enabled = true;
                }
            }

        }

        /// <summary>
        /// Element count of the description decides the state: 0 hides the button, 1 shows it
        /// disabled, 2 or more shows it enabled.
        /// </summary>
        private void updateButtonState(Button button, EDSDK.EdsPropertyDesc desc)
        {
            button.Visible = false;
            button.Enabled = false;

            if(desc.NumElements>0)
            {
                button.Visible = true;
                if (desc.NumElements>1)
                {
                    button.Enabled = true;
                }
            }

            // Runs after every button change, so the window height always reflects the current
            // visibility of all three buttons.
            updateWindowLayout();
        }

        /// <summary>
        /// Collapses the window to height 135 and hides the audio settings label when no mic button
        /// is visible. Otherwise it uses height 249.
        /// </summary>
        private void updateWindowLayout()
        {
            if (!buttonIntMic.Visible && !buttonExtMic.Visible && !buttonAcc.Visible)
            {
                labelAudioSettings.Visible = false;
                this.Size = new Size(this.Size.Width, 135);
            }
            else
            {
                labelAudioSettings.Visible = true;
                this.Size = new Size(this.Size.Width, 249);
            }
        }

        /// <summary>
        /// Model callback that may come from a non-UI thread. It reposts itself asynchronously with
        /// BeginInvoke, then caches the new sound record value and refreshes the combo. Other
        /// property IDs are ignored.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == PropID_MovieSoundRecord)
            {
                movieSoundRecordValue = (uint)e.Data;
                this.updateSoundRecordingComboBox();
            }
        }

        /// <summary>
        /// Model callback for descriptions, marshalled the same way as updateValue. The sound
        /// record ID rebuilds the available list. Each mic ID updates its own button.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == PropID_MovieSoundRecord)
            {
                List<uint> list = new List<uint>();
                // Copies only the first NumElements entries of PropDesc. With NumElements 2 and
                // PropDesc starting {0, 1}, the list becomes [0, 1].
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (this.movieSoundRecordList == null)
                {
                    // Created lazily on the first description event, which enables later combo
                    // refreshes.
                    this.movieSoundRecordList = new PropertyList<uint>();
                }
                this.movieSoundRecordList.AvailableList = list;
                this.movieSoundRecordList.CurrentValue = this.movieSoundRecordValue;
                this.updateSoundRecordingComboBox();
            }
            else if (e.PropertyID == PropID_MovieSoundRecord_IntMic)
            {
                this.updateButtonState(this.buttonIntMic, e.PropertyDesc);
            }
            else if (e.PropertyID == PropID_MovieSoundRecord_ExtMic)
            {
                this.updateButtonState(this.buttonExtMic, e.PropertyDesc);
            }
            else if (e.PropertyID == PropID_MovieSoundRecord_Acc)
            {
                this.updateButtonState(this.buttonAcc, e.PropertyDesc);
            }

        }

        /// <summary>
        /// Fires only on a user pick, not when the code sets the combo text. The camera is sent a
        /// setproperty only if the pick differs from the cached value. The combo then follows
        /// whatever value the camera reports back through updateValue.
        /// </summary>
        private void comboSoundRecording_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            this.newComboValue = ((myComboBoxItem)this.comboSoundRecording.SelectedItem).Id;
            if (this.movieSoundRecordValue != newComboValue)
            {
                this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_MovieSoundRecord, 0, 4, this.newComboValue), null);
            }
        }

        /// <summary>
        /// Records an analytics flag, then shows the internal mic dialog modally, owned by this
        /// form. The dialog is recreated if null and is always given the current controller before
        /// showing.
        /// </summary>
        private void buttonIntMic_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAudioSettingIntMic);
            
            if (null == intMicDlg)
            {
                intMicDlg = new AudioSetting_IntMicDlg();
            }
            intMicDlg.setCameraController(cameraController);
            intMicDlg.StartPosition = FormStartPosition.CenterScreen;
            intMicDlg.ShowDialog(this);
        }

        /// <summary>
        /// Same sequence as the internal mic button, for the external mic dialog and its analytics
        /// label.
        /// </summary>
        private void buttonExtMic_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAudioSettingExtMic);
            
            if (null == extMicDlg)
            {
                extMicDlg = new AudioSetting_ExtMicDlg();
            }
            extMicDlg.setCameraController(cameraController);
            extMicDlg.StartPosition = FormStartPosition.CenterScreen;
            extMicDlg.ShowDialog(this);
        }

        /// <summary>
        /// Same sequence for the accessory dialog and its analytics label.
        /// </summary>
        private void buttonAcc_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAudioSettingAccMic);
            
            if (null == accDlg)
            {
                accDlg = new AudioSetting_AccDlg();
            }
            accDlg.setCameraController(cameraController);
            accDlg.StartPosition = FormStartPosition.CenterScreen;
            accDlg.ShowDialog(this);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer component container, which owns timerClose, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the combo is a drop-down list, the three buttons share one image set,
        /// and the form is fixed-size with a dark grey background. Sizes and positions come from
        /// the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundRecSettingDlg));
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.comboSoundRecording = new System.Windows.Forms.ComboBox();
            this.labelSoundRecording = new CustomControl.AntiAliasLabel();
            this.labelAudioSettings = new CustomControl.AntiAliasLabel();
            this.buttonIntMic = new CustomControl.BitmapButton();
            this.buttonExtMic = new CustomControl.BitmapButton();
            this.buttonAcc = new CustomControl.BitmapButton();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Interval = 200;
            // 
            // comboSoundRecording
            // 
            this.comboSoundRecording.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboSoundRecording, "comboSoundRecording");
            this.comboSoundRecording.FormattingEnabled = true;
            this.comboSoundRecording.Name = "comboSoundRecording";
            this.comboSoundRecording.SelectionChangeCommitted += new System.EventHandler(this.comboSoundRecording_SelectionChangeCommitted);
            // 
            // labelSoundRecording
            // 
            resources.ApplyResources(this.labelSoundRecording, "labelSoundRecording");
            this.labelSoundRecording.ForeColor = System.Drawing.Color.White;
            this.labelSoundRecording.Name = "labelSoundRecording";
            this.labelSoundRecording.UseCompatibleTextRendering = true;
            // 
            // labelAudioSettings
            // 
            resources.ApplyResources(this.labelAudioSettings, "labelAudioSettings");
            this.labelAudioSettings.ForeColor = System.Drawing.Color.White;
            this.labelAudioSettings.Name = "labelAudioSettings";
            this.labelAudioSettings.UseCompatibleTextRendering = true;
            // 
            // buttonIntMic
            // 
            this.buttonIntMic.BackColor = System.Drawing.Color.Transparent;
            this.buttonIntMic.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonIntMic, "buttonIntMic");
            this.buttonIntMic.ForeColor = System.Drawing.Color.Black;
            this.buttonIntMic.ImageClicked = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_C;
            this.buttonIntMic.ImageDisabled = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_D;
            this.buttonIntMic.ImageFocused = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_R;
            this.buttonIntMic.ImageMask = null;
            this.buttonIntMic.ImageMouseOver = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_FO;
            this.buttonIntMic.ImageNormal = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_N;
            this.buttonIntMic.Name = "buttonIntMic";
            this.buttonIntMic.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.buttonIntMic.TransparentColor = System.Drawing.Color.Empty;
            this.buttonIntMic.UseVisualStyleBackColor = true;
            this.buttonIntMic.Click += new System.EventHandler(this.buttonIntMic_Click);
            // 
            // buttonExtMic
            // 
            this.buttonExtMic.BackColor = System.Drawing.Color.Transparent;
            this.buttonExtMic.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonExtMic, "buttonExtMic");
            this.buttonExtMic.ForeColor = System.Drawing.Color.Black;
            this.buttonExtMic.ImageClicked = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_C;
            this.buttonExtMic.ImageDisabled = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_D;
            this.buttonExtMic.ImageFocused = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_R;
            this.buttonExtMic.ImageMask = null;
            this.buttonExtMic.ImageMouseOver = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_FO;
            this.buttonExtMic.ImageNormal = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_N;
            this.buttonExtMic.Name = "buttonExtMic";
            this.buttonExtMic.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.buttonExtMic.TransparentColor = System.Drawing.Color.Empty;
            this.buttonExtMic.UseVisualStyleBackColor = true;
            this.buttonExtMic.Click += new System.EventHandler(this.buttonExtMic_Click);
            // 
            // buttonAcc
            // 
            this.buttonAcc.BackColor = System.Drawing.Color.Transparent;
            this.buttonAcc.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonAcc, "buttonAcc");
            this.buttonAcc.ForeColor = System.Drawing.Color.Black;
            this.buttonAcc.ImageClicked = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_C;
            this.buttonAcc.ImageDisabled = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_D;
            this.buttonAcc.ImageFocused = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_R;
            this.buttonAcc.ImageMask = null;
            this.buttonAcc.ImageMouseOver = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_FO;
            this.buttonAcc.ImageNormal = BellaLin.SelectedImageDownloadResource.EU_INVERT_SELECT_N;
            this.buttonAcc.Name = "buttonAcc";
            this.buttonAcc.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.buttonAcc.TransparentColor = System.Drawing.Color.Empty;
            this.buttonAcc.UseVisualStyleBackColor = true;
            this.buttonAcc.Click += new System.EventHandler(this.buttonAcc_Click);
            // 
            // SoundRecSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonAcc);
            this.Controls.Add(this.buttonExtMic);
            this.Controls.Add(this.buttonIntMic);
            this.Controls.Add(this.labelAudioSettings);
            this.Controls.Add(this.labelSoundRecording);
            this.Controls.Add(this.comboSoundRecording);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoundRecSettingDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
