/*
 * User control showing a temperature warning: an icon chosen from the camera's temp-bar info, and
 * a bar of ten segments driven by the available-shots property. Camera events are marshalled to
 * the UI thread in updateValue, which stores the state and redraws through updateTempBar. A 250 ms
 * timer blinks the icon while overheating.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
	public class LvTempWarningBar : UserControl
    {
		private CameraController cameraController;

		private System.ComponentModel.IContainer components;
		private PictureBox tempBarArea;
		private PictureBox tempIcon;

		public LvTempWarningBar()
		{
			InitializeComponent();

			segList.Clear();

		}

		public void setCameraController(CameraController cameraController)
		{
			// The control stays hidden until an available-shots value of 11 or less arrives on a
			// camera whose warning type is the icon.
			this.Visible = false; //hide at first

			this.cameraController = cameraController;
			if (this.cameraController != null)
			{
				this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
			}

			timer1.Interval = 250;
			timer1.Tick += new EventHandler(timer1_Tick);
			timer1.Enabled = true;
		}

		private Timer timer1 = new Timer();
		private uint tempBarValue = StateEvent.Invalid;
		private bool isWarning = false;

		private const int segNum = 10;
		private const int segWidth = 4;
		private const int segHeight = 20;
		private const int segMargin = 4;
		private List<(Point location, Color color)> segList = new List<(Point location, Color color)>();

        private void timer1_Tick(object sender, EventArgs e)
		{
			if (isWarning)
			{
				tempIcon.Visible = !tempIcon.Visible;
			}
		}

		public void updateTempBar()
		{
			// NOTE: Update part
			Graphics g;
			segList.Clear();
			for(int i = 0; i < segNum; i++)
			{
				// Segments are 4 px wide with 4 px gaps, so segment i starts at x = 8i; y centres
				// the 20 px segment within the control's height.
				Point location = new Point(i * (segWidth + segMargin), (Height - segHeight) / 2);

				Color foreColor = Color.FromArgb(80, 80, 80); // default

				// The long cast keeps the subtraction signed. Segment i is lit while i is at most
				// 10 minus the value: 3 lights segments 0 to 7 with 7 orange, 1 lights all ten
				// with 8 and 9 red while warning, and 11 gives -1 and lights none.
				if (i <= segNum - (long)tempBarValue)
				{
					foreColor = Color.FromArgb(255, 255, 255);
					if (i >= 7)
					{
						foreColor = Color.FromArgb(255, 150, 0);
					}
					if ((i >= 8) && (isWarning))
					{
						foreColor = Color.FromArgb(222, 80, 16);
					}
				}
				// add segment information
				segList.Add((location, foreColor));
			}

			// NOTE: Draw part
			if (tempBarArea.Image == null)
			{
				// The bitmap is created once at the area's size and painted over on each update;
				// only the segment rectangles are filled.
				tempBarArea.Image = new Bitmap(tempBarArea.Width, tempBarArea.Height);
			}
			g = Graphics.FromImage(tempBarArea.Image);

			foreach (var segment in segList)
			{
				Point location = segment.location;
				using (Brush foreBrush = new SolidBrush(segment.color))
				{
					g.FillRectangle(foreBrush, location.X, location.Y, segWidth, segHeight);
				}
			}

			g.Dispose();
			tempBarArea.Invalidate();

		}

		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
				return;
			}

			//NOTE: Temp icon update
			else if (e.PropertyID == EDSDK.PropID_TempBarInfo)
			{
				// Overheating blinks the icon and turns on the red upper segments; the other
				// states show a steady icon and stop the blinking.
				switch ((uint)e.Data)
				{
					case EDSDK.TempBarInfo_OverHeating:
						// overheating
						tempIcon.Image = LiveViewResource.EU_LV_TEMPERATURE;
						tempIcon.Visible = true;
						timer1.Start();
						isWarning = true;
						break;
					case EDSDK.TempBarInfo_ImageDeterioration:
						tempIcon.Image = LiveViewResource.EU_LV_IMAGE_DEGRADATION_N;
						tempIcon.Visible = true;
						timer1.Stop();
						isWarning = false;
						break;
					default:
						tempIcon.Image = LiveViewResource.EU_LV_TEMPERATURE_W;
						tempIcon.Visible = true;
						timer1.Stop();
						isWarning = false;
						break;
				}
				updateTempBar();
			}

			//NOTE: Temp bar area update
			else if (e.PropertyID == EDSDK.PropID_AvailableShots)
			{
				uint availableShots = (uint)e.Data;
				// A value above 11, or a warning type other than the icon, hides the whole
				// control.
				if ((availableShots > segNum + 1) || (cameraController.CameraModel.TypeOfTempWarning != CameraModel.TYPE_OF_TEMP_WARNIN_ICON)) //NG
				{
					this.Visible = false;
				}
				else
				{
					this.Visible = true;
					this.tempBarValue = availableShots;
					updateTempBar();
				}
			}

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvTempWarningBar));
			this.tempBarArea = new System.Windows.Forms.PictureBox();
			this.tempIcon = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.tempBarArea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tempIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// tempBarArea
			// 
			resources.ApplyResources(this.tempBarArea, "tempBarArea");
			this.tempBarArea.Name = "tempBarArea";
			this.tempBarArea.TabStop = false;
			// 
			// tempIcon
			// 
			resources.ApplyResources(this.tempIcon, "tempIcon");
			this.tempIcon.Name = "tempIcon";
			this.tempIcon.TabStop = false;
			// 
			// LvTempWarningBar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.Controls.Add(this.tempIcon);
			this.Controls.Add(this.tempBarArea);
			resources.ApplyResources(this, "$this");
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "LvTempWarningBar";
			((System.ComponentModel.ISupportInitialize)(this.tempBarArea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tempIcon)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
