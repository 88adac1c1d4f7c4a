/*
 * Shows a temperature warning icon driven by two camera properties. updateValue, marshalled to the
 * UI thread, stores each value and calls updateTempIcon, which chooses the image and whether the
 * icon is steady, blinking or hidden. A 250 ms timer flips visibility while blinking is set.
 * setCameraController must be called to subscribe and start the timer.
 */
using System;
using System.ComponentModel;

namespace BellaLin
{
    internal class LvTempWarningMovie : System.Windows.Forms.PictureBox
    {
        private CameraController cameraController;
        /// <summary>
        /// All-ones start values keep the icon hidden until notifications arrive: 0xFFFFFFFF masked
        /// gives 0xFFFF0000, not 0x00020000.
        /// </summary>
        private uint tempStatusValue = 0xFFFFFFFF;
        private uint tempAutoPowerOffValue = 0xFFFFFFFF;
        private Boolean blinking = false;
        private System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();

        public LvTempWarningMovie()
        {
        }

        /// <summary>
        /// CameraControllerの設定
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController)
        {
            if (cameraController == null)
            {
                return;
            }
            this.Visible = false;

            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);

            // Each tick toggles Visible while blinking, giving 250 ms shown and 250 ms hidden.
            timer1.Interval = 250;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Enabled = true;
        }

        public void updateTempIcon()
        {
            // Only the upper 16 bits of the status are compared; 0x00020005 masks to 0x00020000
            // and passes, provided TypeOfTempWarning is nonzero.
            if (((tempStatusValue & 0xFFFF0000) == 0x00020000)
                && (cameraController.CameraModel.TypeOfTempWarning != 0))
            {
                switch (cameraController.CameraModel.TypeOfTempWarning)
                {
                    case 1:
                        // Type 1 shows the steady _W image when tempAutoPowerOffValue is 1, and
                        // otherwise blinks the plain image.
                        if (tempAutoPowerOffValue == 1)
                        {
                            Image = LiveViewResource.EU_LV_TEMP_WARN_MOVIE_W;
                            blinking = false;
                        }
                        else
                        {
                            Image = LiveViewResource.EU_LV_TEMP_WARN_MOVIE;
                            timer1.Start();
                            blinking = true;
                        }
                        break;
                    case 2:
                        Image = LiveViewResource.EU_LV_TEMP_WARN_MOVIE_W;
                        break;
                }
                Visible = true;
            }
            else
            {
                // Clearing blinking keeps timer ticks from making the hidden icon reappear.
                Visible = false;
                blinking = false;
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // InvalidOperationExceptionエラー回避のための処置
            if (this.InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
            // Both recognised properties store their value and recompute the icon from the latest
            // pair.
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_TempStatus)
            {
                tempStatusValue = (uint)e.Data;
                updateTempIcon();
            }
            if (e.PropertyID == 0x0100047E)
            {
                tempAutoPowerOffValue = (uint)e.Data;
                updateTempIcon();
            }
        }

        /// <summary>
        /// Timer 処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (blinking == false)
            {
                return;
            }
            Visible = !Visible;
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // LvTempWarningMovie
            //
            this.BackColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(55, 32);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
