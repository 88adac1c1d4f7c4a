/*
 * Shows a live-view audio panel with a recording-level meter and a button that opens an audio
 * settings dialog, and hides itself whenever the camera's current state rules audio monitoring
 * out. After setCameraController subscribes to the camera model, updateValue and updateList re-run
 * updateVisible and updateButtonStatus on the UI thread as properties change. Live-view frames
 * reach OnUpdateImage and are forwarded to whichever dialog is open, or otherwise to the level
 * meter. The visibleState flag set through setVisble combines with the camera checks, so the
 * control appears only when every check passes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BellaLin
{
    public class LvAudio : UserControl
    {

        /// <summary>
        /// Both dialogs are created up front, so the null checks in btnAudioSetting_Click only
        /// matter if a field is later cleared.
        /// </summary>
        private AudioSetting audioDlg = new AudioSetting();
        private SoundRecSettingDlg soundRecSettingDlg = new SoundRecSettingDlg();
        private CameraController cameraController;
        /// <summary>
        /// Starts at 0 and is replaced by the last Record property value seen in updateValue;
        /// updateButtonStatus reads it.
        /// </summary>
        private uint recordStatus = new uint();
        /// <summary>
        /// On/off choice from setVisble; updateVisible hides the control whenever it is false,
        /// whatever the camera reports.
        /// </summary>
        private bool visibleState = true;

        public LvAudio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Painting the Form.
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // set color of line
            Pen p = new Pen(Color.FromArgb(140, 140, 140), 1);
            // Five points give four segments that close back on (1, 24), outlining the rectangle
            // from (1, 24) to (255, 82).
            Point[] point = new Point[]
            {
				new Point( 1,  24),
				new Point(255, 24),
				new Point(255, 82),
				new Point( 1,  82),
				new Point( 1,  24)
			};
            e.Graphics.DrawLines(p, point);
        }

        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            // Frames can arrive on a non-UI thread, so the call is re-issued synchronously on the
            // UI thread and this pass returns.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new EvfImageEventHandler(OnUpdateImage), sender, e);
                }
                catch { }
                return;
            }

            // Each frame goes to exactly one target: an open dialog takes priority, and the level
            // meter gets frames only while neither dialog is visible.
            if (audioDlg.Visible)
            {
                audioDlg.OnUpdateImage(sender, e);
            }
            else if (soundRecSettingDlg.Visible)
            {
                soundRecSettingDlg.OnUpdateImage(sender, e);
            }
            else
            {
                audioLevelPanel1.OnUpdateImage(sender, e);
            }
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            // The level meter gets the controller even when it is null, before the null check
            // below.
            audioLevelPanel1.setCameraController(cameraController);
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
                // Asks the camera for the five audio-related properties so the model and the
                // handlers subscribed above can pick up current values.
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)CameraModel.PROPID.MovieAudioRecord, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)CameraModel.PROPID.MovieSoundRecord, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)CameraModel.PROPID.MovieSoundRecordChannel, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)CameraModel.PROPID.RecLevel, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs((uint)CameraModel.PROPID.RecLevelDualSys, 0));


                // Both refreshes run immediately from the model's present values rather than
                // waiting for the first change event.
                updateVisible();
                updateButtonStatus();
            }
        }
        private void btnAudioSetting_Click(object sender, EventArgs e)
        {
            // Value 0 opens AudioSetting and 1 opens SoundRecSettingDlg; any other value makes the
            // click do nothing.
            if (cameraController.CameraModel.TypeOfAudioSetting == 0)
            {
                if (audioDlg == null)
                {
                    audioDlg = new AudioSetting();
                }

                // Hiding the meter while the modal dialog is open pairs with OnUpdateImage, which
                // then feeds frames to the visible dialog; ShowDialog blocks until the dialog
                // closes, then the meter is shown again.
                audioLevelPanel1.Visible = false;
                audioDlg.setCameraController(cameraController);
                audioDlg.StartPosition = FormStartPosition.CenterScreen;
                audioDlg.ShowDialog(this);
                audioLevelPanel1.Visible = true;
            }
            else if (cameraController.CameraModel.TypeOfAudioSetting == 1)
            {
                if (soundRecSettingDlg == null)
                {
                    soundRecSettingDlg = new SoundRecSettingDlg();
                }

                audioLevelPanel1.Visible = false;
                soundRecSettingDlg.setCameraController(cameraController);
                soundRecSettingDlg.StartPosition = FormStartPosition.CenterScreen;
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAudioSetting);
                soundRecSettingDlg.ShowDialog(this);
                audioLevelPanel1.Visible = true;
            }
        }

        private void updateVisible()
        {
            // Starts hidden so that every early return below leaves the control hidden; only
            // passing all checks reaches the final line that shows it.
            Visible = false;

            // AudioMonitor
            if (!cameraController.CameraModel.IsSupportAudioLevel)
            {
                return;
            }
            // LvMode
            if (cameraController.CameraModel.EvfMode != (uint)LiveViewController.DeviceEvfMode.LvMode_Movie)
            {
                return;
            }
            // ImageMode
            if (cameraController.CameraModel.ImageMode)
            {
                return;
            }
            // On/OffButton
            if (!visibleState)
            {
                return;
            }

            // CreativeFilter
            if (cameraController.CameraModel.CreativeFilter == 4u)
            {
                return;
            }
            if (cameraController.CameraModel.CreativeFilter == 4101u)
            {
                return;
            }

            // DigitalZoom
            {
                // When MovieParamEx holds ulong.MaxValue the check falls back to the older
                // MovieParam encoding; for example, a camera reporting MaxValue is tested with
                // isDigitalZoom on MovieParam.
                if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
                {
                    if (LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(cameraController.CameraModel.EvfMode, cameraController.CameraModel.MovieParamEx))
                    {
                        return;
                    }
                }
                else
                {
                    if (LiveViewMovieFuncSettingEx.isDigitalZoom(cameraController.CameraModel.EvfMode, cameraController.CameraModel.MovieParam))
                    {
                        return;
                    }
                }
            }
            // Framerate & Stride
            {
                // Cameras reporting IsAfterSTRIDE are judged by the HFR setting alone; others
                // decode the frame rate from MovieParam and hide for any of the six listed high
                // frame rates.
                if (cameraController.CameraModel.IsAfterSTRIDE)
                {
                    if (cameraController.CameraModel.MovieHFRSetting == (uint)LiveViewController.DeviceMovieHFRSetting.MovieHFR_Mode2)
                    {
                        return;
                    }
                }
                else
                {
                    if ((LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).framerate == (uint)LiveViewController.DeviceFramerate.FrameRate_120p) ||
                        (LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).framerate == (uint)LiveViewController.DeviceFramerate.FrameRate_100p) ||
                        (LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).framerate == (uint)LiveViewController.DeviceFramerate.FrameRate_240p) ||
                        (LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).framerate == (uint)LiveViewController.DeviceFramerate.FrameRate_200p) ||
                        (LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).framerate == (uint)LiveViewController.DeviceFramerate.FrameRate_480p) ||
                        (LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).framerate == (uint)LiveViewController.DeviceFramerate.FrameRate_400p))
                    {
                        return;
                    }
                }
            }

            Visible = true;
        }

        /// <summary>
        /// Stores the requested state and re-evaluates at once; like updateVisible, this expects a
        /// camera controller to have been set.
        /// </summary>
        public void setVisble(bool state)
        {
            visibleState = state;
            updateVisible();
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns without waiting, unlike
                // the synchronous Invoke used for frames.
                BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
            }
            else
            {
                // A Record change only affects the button, while the five IDs below only affect
                // visibility.
                if (e.PropertyID == (uint)CameraModel.PROPID.Record)
                {
                    recordStatus = (uint)e.Data;
                    updateButtonStatus();
                }
                if (e.PropertyID == (uint)CameraModel.PROPID.EvfMode
                    || e.PropertyID == (uint)CameraModel.PROPID.ImageMode
                    || e.PropertyID == (uint)CameraModel.PROPID.CreativeFilter
                    || e.PropertyID == (uint)CameraModel.PROPID.MovieParam
                    || e.PropertyID == (uint)CameraModel.PROPID.MovieParamEx)
                {
                    updateVisible();
                }
            }
        }
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
            }
            else
            {
                // Only a change in the list of allowed MovieSoundRecord values matters here,
                // because the button depends on how many choices exist.
                if (e.PropertyID == (uint)CameraModel.PROPID.MovieSoundRecord)
                {
                    updateButtonStatus();
                }
            }
        }

        private void updateButtonStatus()
        {
            // The button is disabled while the last Record value is 4, or when fewer than two
            // sound-record choices exist; for example, a list with one element leaves nothing to
            // choose, so the button is disabled.
            if (recordStatus == 4 || cameraController.CameraModel.MovieSoundRecordDesc.NumElements < 2)
            {
                btnAudioSetting.Enabled = false;
            }
            else
            {
                btnAudioSetting.Enabled = true;
            }
        }

        public void ExternKeyDown(Object sender, KeyEventArgs e)
        {
            switch (e.KeyCode) {
                case Keys.NumPad1:
                    break;
                case Keys.NumPad2:
                    break;
                case Keys.NumPad3:
                    break;
                case Keys.NumPad4:
                    break;
                case Keys.NumPad5:
                    break;
                case Keys.NumPad6:
                    break;
                case Keys.NumPad7:
                    break;
                case Keys.NumPad8:
                    break;
                case Keys.NumPad9:
                    break;
                case Keys.Multiply:
                    break;
                case Keys.Add:
                    break;
                case Keys.Separator:
                    break;
                case Keys.Subtract:
                    break;
                case Keys.Decimal:
                    break;
                case Keys.Divide:
                    break;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvAudio));
            this.panel4 = new System.Windows.Forms.Panel();
            this.audioLevelPanel1 = new BellaLin.AudioLevelPanel();
            this.btnAudioSetting = new CustomControl.BitmapButton();
            this.soundRecLabel = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.panel4.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_TITLE_TOP;
            this.panel4.Controls.Add(this.soundRecLabel);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.audioLevelPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            resources.ApplyResources(this.audioLevelPanel1, "audioLevelPanel1");
            this.audioLevelPanel1.ForeColor = System.Drawing.Color.Black;
            this.audioLevelPanel1.Name = "audioLevelPanel1";
            this.audioLevelPanel1.TabStop = false;
            this.btnAudioSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnAudioSetting.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnAudioSetting, "btnAudioSetting");
            this.btnAudioSetting.ForeColor = System.Drawing.Color.Black;
            this.btnAudioSetting.ImageClicked = global::BellaLin.LiveViewResource.REC_LEVEL_SET_BUTTON_C;
            this.btnAudioSetting.ImageDisabled = global::BellaLin.LiveViewResource.REC_LEVEL_SET_BUTTON_D;
            this.btnAudioSetting.ImageFocused = global::BellaLin.LiveViewResource.REC_LEVEL_SET_BUTTON_FO;
            this.btnAudioSetting.ImageMask = null;
            this.btnAudioSetting.ImageMouseOver = global::BellaLin.LiveViewResource.REC_LEVEL_SET_BUTTON_R;
            this.btnAudioSetting.ImageNormal = global::BellaLin.LiveViewResource.REC_LEVEL_SET_BUTTON_N;
            this.btnAudioSetting.Name = "btnAudioSetting";
            this.btnAudioSetting.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnAudioSetting.TransparentColor = System.Drawing.Color.Empty;
            this.btnAudioSetting.UseVisualStyleBackColor = true;
            this.btnAudioSetting.Click += new System.EventHandler(this.btnAudioSetting_Click);
            resources.ApplyResources(this.soundRecLabel, "soundRecLabel");
            this.soundRecLabel.BackColor = System.Drawing.Color.Transparent;
            this.soundRecLabel.ForeColor = System.Drawing.Color.White;
            this.soundRecLabel.Name = "soundRecLabel";
            this.soundRecLabel.UseCompatibleTextRendering = true;
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.Controls.Add(this.audioLevelPanel1);
            this.Controls.Add(this.btnAudioSetting);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.antiAliasLabel1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "LvAudio";
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private System.Windows.Forms.Panel panel4;
        private System.ComponentModel.IContainer components;

        #endregion
        private CustomControl.AntiAliasLabel soundRecLabel;
        /// <summary>
        /// Receives live-view frames from OnUpdateImage only while neither settings dialog is
        /// visible.
        /// </summary>
        private AudioLevelPanel audioLevelPanel1;
        private CustomControl.BitmapButton btnAudioSetting;


    }
}
