/*
 * Shows a temperature warning icon in live view, driven by the camera model's TempStatus property.
 * setCameraController hides the icon, subscribes to PropertyChanged and starts a 250 ms timer.
 * Each status change picks an image and either a steady or a blinking display, and while blinking
 * each timer tick flips visibility. Status events are ignored while the model's TypeOfTempWarning
 * is OFF.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
    class LvTempWarning : PictureBox
    {
        // コントローラ
        private CameraController cameraController;
        /// <summary>
        /// True while the icon should blink; the tick handler toggles visibility only while this is
        /// set.
        /// </summary>
        private bool blinking = false;
        private System.Windows.Forms.Timer timer1 = new Timer();

        public LvTempWarning() : base()
        {
        }

        public void setCameraController(CameraController cameraController)
        {
            if (cameraController == null)
            {
                return;
            }

            this.Visible = false;

            // イベント登録
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += this.updateValue;
            // Visibility flips every 250 ms, so one on-off blink takes 500 ms.
            this.timer1.Interval = 250;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.timer1.Enabled = true;

        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Re-posts this handler to the UI thread, since the image, visibility and timer
                // are changed there.
                this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), sender, e);
                return;
            }

            // Other properties, and every status value while the warning type is OFF, leave the
            // icon as it is.
            if (EDSDKLib.EDSDK.PropID_TempStatus == e.PropertyID && this.cameraController.CameraModel.TypeOfTempWarning != LiveViewUpdater.TempWarningType.OFF)
            {
                uint data = (uint)e.Data;

                switch (data)
                {
                    case 0u:
                        // Status 0 hides the icon and ends blinking.
                        this.timer1.Stop();
                        this.Visible = false;
                        this.blinking = false;
                        break;
                    case 1u:
                        this.Image = LiveViewResource.EU_LV_TEMPERATURE;
                        this.Visible = true;
                        this.timer1.Start();
                        this.blinking = true;
                        break;
                    case 6u:
                        this.Image = LiveViewResource.EU_LV_TEMPERATURE_Y;
                        this.Visible = true;
                        this.timer1.Start();
                        this.blinking = true;
                        break;
                    case 5u:
                        // Status 5 shows a steady icon: the timer is stopped before the icon is
                        // made visible, so nothing toggles it afterwards.
                        this.timer1.Stop();
                        this.Image = LiveViewResource.EU_LV_IMAGE_DEGRADATION_N;
                        this.Visible = true;
                        this.blinking = false;
                        break;

                    default:
                        // Any other value is tested on its upper 16 bits, and only for the MOVIE
                        // warning type. For example, 0x00020003 masks to 0x00020000 and matches,
                        // while 0x00010000 does not. Non-matching values change nothing.
                        if ((0xFFFF0000u & data) == 0x00020000u && this.cameraController.CameraModel.TypeOfTempWarning == LiveViewUpdater.TempWarningType.MOVIE)
                        {
                            this.Image = LiveViewResource.EU_LV_TEMPERATURE_MOVIE_N;
                            this.Visible = true;
                            this.timer1.Start();
                            this.blinking = true;
                        }
                        break;

                }
            }
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Does nothing when not blinking, so a steady icon stays as it was set.
            if (this.blinking)
                this.Visible = !this.Visible;
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // LvTempWarning
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(34, 32);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
