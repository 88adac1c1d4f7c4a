/*
 * Picture box showing the live-view pre-record icon. It tracks three camera properties, status,
 * setting and time, and each change recomputes the image and visibility. The icon shows steadily
 * while recording and blinks through a 250 ms timer while filling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
	class LvPreRecDisp : PictureBox
	{
		private CameraController cameraController;
		private uint preRecStatus = StateEvent.Invalid;
		private uint preRecTime = StateEvent.Invalid;
		private Timer timer1 = new Timer();
		private bool blinking = false;
		private bool preRecSetting = false;

		public LvPreRecDisp()
		{
			// Reading Handle creates the window handle on the constructing thread, so
			// InvokeRequired can detect calls from other threads before the control is shown.
			IntPtr hndl = this.Handle; //for BeginInvoke
		}
		public void setCameraController(CameraController cameraController)
		{
			if (cameraController == null)
			{
				return;
			}
			this.Visible = false; //hide at first

			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);

			timer1.Interval = 250;
			timer1.Tick += new EventHandler(timer1_Tick);
			timer1.Start();
		}

		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
				return;
			}

			else if (e.PropertyID == EDSDK.PropID_LvPreRecStatus) {
				preRecStatus = (uint)e.Data;
				updatePreRecIcon();
			}
			else if (e.PropertyID == EDSDK.PropID_LvPreRecSetting) {
				preRecSetting = Convert.ToBoolean((uint)e.Data);
				updatePreRecIcon();
			}
			else if (e.PropertyID == EDSDK.PropID_LvPreRecTime) {
				preRecTime = (uint)e.Data;
				updatePreRecIcon();
			}
		}

		/// <summary>
		/// Time picks the 3- or 5-second image, and any other time hides the icon; the status
		/// switch below runs afterwards and has the final say on visibility whenever the setting is
		/// on.
		/// </summary>
		private void updatePreRecIcon()
		{
			switch (preRecTime)
			{
				case 3:
					this.Image = LiveViewResource.EU_LV_MOVIE_PRE_REC_3SEC;
					break;
				case 5:
					this.Image = LiveViewResource.EU_LV_MOVIE_PRE_REC_5SEC;
					break;
				default:
					timer1.Stop();
					this.Visible = false;
					blinking = false;
					break;
			}

			if (preRecSetting)
			{
				switch (preRecStatus)
				{
					case EDSDK.LvPreRecStatus_Recording:
						this.Visible = true;
						timer1.Stop();
						blinking = false;
						break;
					case EDSDK.LvPreRecStatus_Filling:
						this.Visible = true;
						timer1.Start();
						blinking = true;
						break;
					default:
						timer1.Stop();
						this.Visible = false;
						blinking = false;
						break;
				}
			}
			else
			{
				timer1.Stop();
				this.Visible = false;
				blinking = false;
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (blinking)
			{
				// Each 250 ms tick flips visibility, so the icon blinks on and off twice a second.
				this.Visible = !this.Visible;
			}
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// LvPreRecDisp
			this.BackColor = Color.Transparent;
			this.Size = new System.Drawing.Size(49, 28);
			this.Location = new System.Drawing.Point(12, 3);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
