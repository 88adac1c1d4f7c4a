/*
 * Shows a short text right-aligned in a fixed-size box: the available shot count capped at 9999,
 * the elapsed bulb time in minutes and seconds, or a countdown figure. setCameraController
 * subscribes four camera events. Each handler moves itself onto the UI thread with BeginInvoke,
 * then calls updateNumber, which stores the text and repaints. In tether mode the box is hidden
 * except while the camera is in bulb or a kind-1 countdown is held.
 */
using EDSDKLib;
using System;
using System.Windows.Forms;

namespace BellaLin
{
    class OLCAvailableShots : System.Windows.Forms.PictureBox
    {
        /// <summary>
        /// Last countdown info received; until one arrives its kind is 0, so updateNumber treats no
        /// countdown as active.
        /// </summary>
        private EDSDK.EdsDispInfo_Standard countdown;

        private CameraController cameraController;
        /// <summary>
        /// Set only through Tether; when true, shot counts are hidden and the box appears only for
        /// bulb time or a countdown.
        /// </summary>
        private bool tether = false;

        /// <summary>
        /// Previous value of display info ID 0, kept to detect the change away from state 7.
        /// </summary>
        private uint dispState;

        private string dispNumber;

        public bool Tether
        {
            set
            {
                this.tether = value;
                // Turning tether on hides the box at once; turning it off shows it.
                this.Visible = !value;
            }
        }

        public OLCAvailableShots()
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.Size = new System.Drawing.Size(90, 25);
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.BulbExposureTime += new BulbExposureTimeEventHandler(this.updateExposureTimeValue);
            this.cameraController.CameraModel.TakePictureResult += new TakePictureResultEventHandler(this.takePictureResultEventHandler);
            this.cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(this.updateDispInfo);
        }

        /// <summary>
        /// Handles two info IDs. ID 0 reports a display state, and leaving state 7 restores the
        /// shot count when not in bulb: state 7 followed by 0 restores it, and 7 followed by 7 does
        /// nothing. The countdown ID stores its data, and shows the number only while its kind is 1
        /// and the camera's DispState is 7.
        /// </summary>
        private void updateDispInfo(object sender, DispInfoChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DispInfoChangedEventHandler(this.updateDispInfo), new object[] { sender, e });
                return;
            }
            if ((uint)e.DispInfoID == 0)
            {
                if (this.dispState == 7u && (uint)e.Data != 7u)
                {
                    CameraModel cameraModel = (CameraModel)sender;
                    if (!cameraModel.IsBulb)
                    {
                        uint number = cameraModel.AvailableShots;
                        if (number > 9999) number = 9999;
                        this.updateNumber(number.ToString());
                        if (this.tether) this.Visible = false;
                    }
                }
                // Stored after the comparison so the next event compares against this value.
                this.dispState = (uint)e.Data;
            }
            if (e.DispInfoID == EDSDK.EdsDispInfoID.COWNTDOWN)
            {
                this.countdown = (EDSDK.EdsDispInfo_Standard)e.Data;
                if (this.countdown.kind == 1u && this.cameraController.CameraModel.DispState == 7u)
                {
                    this.updateNumber(this.countdown.data.ToString());
                }
            }

        }

        /// <summary>
        /// A shot-count change shows the new capped count unless in bulb, where the timer owns the
        /// display; an AE mode change rereads the count because IsBulb may differ afterwards.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropertyID.AvailableShots)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                uint number = (uint)e.Data;
                // Capped at four digits, so 12500 becomes 9999.
                if (number > 9999) number = 9999;
                if (!((CameraModel)sender).IsBulb)
                {
                    this.updateNumber(number.ToString());
                    if (this.tether) this.Visible = false;
                }
            }
            if (e.PropertyID == PropertyID.AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                CameraModel camera = (CameraModel)sender;
                if (!camera.IsBulb)
                {
                    uint number = camera.AvailableShots;
                    if (number > 9999) number = 9999;
                    this.updateNumber(number.ToString());
                }
            }
        }

        /// <summary>
        /// During bulb the event gives elapsed seconds, shown as MM:SS with minutes kept below 100:
        /// 3725 gives 62:05 and 6065 gives 01:05. Outside bulb, or with total time 0xffffffff, the
        /// shot count returns.
        /// </summary>
        private void updateExposureTimeValue(object sender, BulbExposureTimeEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BulbExposureTimeEventHandler(this.updateExposureTimeValue), new object[] { sender, e });
                return;
            }
            uint totalTime = e.TotoalTime;
            CameraModel camera = (CameraModel)sender;
            if (!camera.IsBulb || totalTime == 0xffffffff)
            {
                uint number = camera.AvailableShots;
                if (number > 9999) number = 9999;
                this.updateNumber(number.ToString());
                if (this.tether) this.Visible = false;
            }
            else
            {
                int sec = (int)totalTime;
                int min = sec / 60;
                sec -= min * 60;
                min = min % 100;
                this.updateNumber(String.Format("{0:D2}:{1:D2}", min, sec));
            }
        }

        /// <summary>
        /// Only the end of a bulb exposure restores the shot count; other results leave the display
        /// alone.
        /// </summary>
        private void takePictureResultEventHandler(object sender, TakePictureResultEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TakePictureResultEventHandler(this.takePictureResultEventHandler), new object[] { sender, e });
                return;
            }
            if (e.IsBulb && !e.BulbStart)
            {
                uint number = ((CameraModel)sender).AvailableShots;
                if (number > 9999) number = 9999;
                this.updateNumber(number.ToString());
                if (this.tether) this.Visible = false;
            }
        }

        /// <summary>
        /// In tether mode, visibility is recomputed from bulb state and countdown kind on each
        /// update; callers that then show a shot count hide the box again.
        /// </summary>
        private void updateNumber(string number)
        {
            this.dispNumber = number;
            if (this.tether) this.Visible = this.cameraController.CameraModel.IsBulb || this.countdown.kind == 1u;
            this.Invalidate();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // OLCAvailableShots
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The text is right-aligned by measuring it, then drawn twice. The lighter colour goes one
        /// pixel down and right, and the dark colour goes on top at the base point, leaving a light
        /// edge. The y offset of -3 lifts it within the 25-pixel height.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Drawing.Color backColor = System.Drawing.Color.FromArgb(34, 34, 34);
            System.Drawing.Color foreColor = System.Drawing.Color.FromArgb(85, 85, 85);
            using (System.Drawing.Brush backB = new System.Drawing.SolidBrush(backColor))
            using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(foreColor))
            {
                System.Drawing.Font font = MainMenu.conpaneFont;
                System.Drawing.SizeF number = e.Graphics.MeasureString(this.dispNumber, font);
                System.Drawing.Point p = new System.Drawing.Point(this.Width - (int)number.Width, -3);

                e.Graphics.TextRenderingHint = (CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias);

                e.Graphics.DrawString(this.dispNumber, font, brush, p.X+1, p.Y+1);
                e.Graphics.DrawString(this.dispNumber, font, backB, p);

            }
        }
    }
}
