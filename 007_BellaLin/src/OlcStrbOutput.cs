/*
 * Shows a slider over the allowed values of one property, with the matching fraction label drawn
 * to its left. updateList fills availableList and sets the slider range to its indices.
 * updateValue moves the slider to the received value's index and refreshes the label, and both
 * handlers do this work on the UI thread through BeginInvoke. Dragging with a mouse button held
 * only previews the label in a smaller font; the value is sent through setProperty on mouse-up or
 * on a keyboard change. OnPaint picks the background art and slider colour from Status, which
 * focus changes set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BellaLin;

namespace BellaLin
{
	internal partial class OlcStrbOutput : OlcStrbItem
	{
		/// <summary>
		/// updateList gives availableList and propertyList.AvailableList the same list, and the
		/// slider's Value is used as an index into it.
		/// </summary>
		private List<int> availableList;
		private PropertyList<int> propertyList;
		/// <summary>
		/// strValue is the label text that OnPaint draws, and only updateText sets it.
		/// </summary>
		private string strValue;

		public OlcStrbOutput()
		{
			InitializeComponent();

			Initialize();
		}

		private void Initialize()
		{
			propertyList = new PropertyList<Int32>();
			// An empty list keeps AvailableList non-null before updateList runs.
			propertyList.AvailableList = new List<int>();
			// With steps of 1, each notch of the slider moves exactly one entry in the list.
			trackBar1.SmallChange = 1;
			trackBar1.LargeChange = 1;
		}

		public override List<Int32> AvailableList
		{
			get { return propertyList.AvailableList; }
		}

		private string title = String.Empty;

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// Only the listed codes map to labels; for example, 16 gives "1/4". Any other value, such
		/// as 1, gives an empty string and so draws no label.
		/// </summary>
		public static string ValString(int val)
		{
			switch (val)
			{
				case 0: return "1/1";
				case 2: return "1/1.3";
				case 5: return "1/1.6";
				case 8: return "1/2";
				case 10: return "1/2.5";
				case 13: return "1/3.2";
				case 16: return "1/4";
				case 18: return "1/5";
				case 21: return "1/6";
				case 24: return "1/8";
				case 26: return "1/10";
				case 29: return "1/13";
				case 32: return "1/16";
				case 34: return "1/20";
				case 37: return "1/25";
				case 40: return "1/32";
				case 42: return "1/40";
				case 45: return "1/50";
				case 48: return "1/64";
				case 50: return "1/80";
				case 53: return "1/100";
				case 56: return "1/128";
				case 58: return "1/160";
				case 61: return "1/200";
				case 64: return "1/256";
				case 66: return "1/320";
				case 69: return "1/400";
				case 72: return "1/512";
				case 74: return "1/640";
				case 77: return "1/800";
				case 80: return "1/1024";
				case 82: return "1/1250";
				case 85: return "1/1600";
				case 88: return "1/2048";
				case 90: return "1/2500";
				case 93: return "1/3200";
				case 96: return "1/4096";
				case 98: return "1/5000";
				case 101: return "1/6400";
				case 104: return "1/8192";
			}
			return "";
		}

		protected override void updateValue(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyID == propertyID)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
				}
				else
				{
					propertyList.CurrentValue = (int)e.Data;
					// When Maximum is 0, because the list is empty or has one entry, the slider is
					// not moved.
					if (trackBar1.Maximum > 0)
					{
						// The slider holds an index, so propertyList.find turns the received value
						// into a position.
						trackBar1.Value = propertyList.find((int)e.Data);
					}
					// false selects conpaneFont rather than the smaller font used for the drag
					// preview.
					updateText((int)e.Data, false);
					Invalidate();
					trackBar1.Enabled = true; //wait mode 대응
				}
			}
		}

		protected override void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			if (e.PropertyID == propertyID)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new object[] { sender, e });
				}
				else
				{
					List<int> list = new List<int>();
					for (Int32 i = 0; i < e.PropertyDesc.NumElements; i++)
						list.Add(e.PropertyDesc.PropDesc[i]);

					availableList = list;
					propertyList.AvailableList = list;
					// Maximum is reset first so an empty list leaves a range of 0 to 0; for
					// example, 5 elements give indices 0 to 4.
					trackBar1.Maximum = 0;
					if (e.PropertyDesc.NumElements > 0)
						trackBar1.Maximum = e.PropertyDesc.NumElements - 1;
					Invalidate();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			System.Drawing.Image image = null;

			switch (this.Status)
			{
				case OLCItem.ItemStatus.Normal:
					image = StroboResource.EU_FLASH_OUTPUT_BASE_N;
					trackBar1.BackColor = Color.FromArgb(141, 149, 138);
					break;
				case OLCItem.ItemStatus.MouseOver:
					image = StroboResource.EU_FLASH_OUTPUT_BASE_R;
					trackBar1.BackColor = Color.FromArgb(141, 149, 138);
					break;
				case OLCItem.ItemStatus.Focused:
					image = StroboResource.EU_FLASH_OUTPUT_BASE_C;
					trackBar1.BackColor = Color.FromArgb(170, 182, 165);
					break;
				case OLCItem.ItemStatus.Disable:
					image = StroboResource.EU_FLASH_OUTPUT_BASE_D;
					trackBar1.BackColor = Color.FromArgb(141, 149, 138);
					break;
			}
			if (image != null)
			{
				e.Graphics.DrawImage(image, 0, 0);
			}

			// The disabled state uses lighter colours for both text layers.
			System.Drawing.Color penColor = this.Status == OLCItem.ItemStatus.Disable ? Color.FromArgb(88, 93, 86) : Color.FromArgb(34, 34, 34);
			System.Drawing.Color brushColor = this.Status == OLCItem.ItemStatus.Disable ? Color.FromArgb(114, 121, 110) : Color.FromArgb(85, 85, 85);

			using (System.Drawing.Brush pen = new System.Drawing.SolidBrush(penColor))
			{
				string text = strValue;

				using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(brushColor))
				{
					System.Drawing.Font font = this.Font;
					System.Drawing.SizeF size = e.Graphics.MeasureString(text, font);
					e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
					// Right-aligns the label 3 pixels left of the slider and centres it
					// vertically. With the slider at X 75, a 40 by 13 text in a control 37 high is
					// drawn at (32, 12).
					System.Drawing.Point p = new System.Drawing.Point(trackBar1.Location.X - (int)size.Width - 3, (this.Size.Height - (int)size.Height) / 2);
					// A copy offset by one pixel is drawn first in brushColor as a shadow, and the
					// main text in penColor is drawn over it.
					e.Graphics.DrawString(text, font, brush, new System.Drawing.Point(p.X + 1, p.Y + 1));
					e.Graphics.DrawString(text, font, pen, p);
				}
			}
			base.OnPaint(e);
		}

		private void trackBar1_ValueChanged(object sender, EventArgs e)
		{
			// While the left or right button is held, the slider is being dragged, so only the
			// label previews the value and nothing is sent. trackBar1_MouseUp sends the value
			// afterwards.
			if ((Control.MouseButtons & (MouseButtons.Left | MouseButtons.Right)) != 0)
			{
				if (availableList != null && trackBar1.Value < availableList.Count)
					updateText(availableList[trackBar1.Value], true);
				return;
			}
			valueChanged();
		}

		private void valueChanged()
		{
			// availableList is filled by updateList; until then there is nothing to send.
			if (availableList == null || trackBar1.Value >= availableList.Count)
				return;
			// ValueChanged also fires when updateValue moves the slider from code, so an unchanged
			// value is not sent.
			if (availableList[trackBar1.Value] != currentValue)
			{
				setProperty(propertyID, availableList[trackBar1.Value]);
			}
		}

		private void trackBar1_MouseUp(object sender, MouseEventArgs e)
		{
			// Mouse-up ends a drag and sends the value that trackBar1_ValueChanged held back.
			valueChanged();
		}

		private void updateText(int value, bool small)
		{
			this.Font = small ? MainMenu.iso6Font : MainMenu.conpaneFont;
			strValue = ValString(value);
			Invalidate();
		}

		private void trackBar1_Enter(object sender, EventArgs e)
		{
			// OnPaint chooses its art and slider colour from Status, so focus in the slider
			// highlights the whole control.
			this.Status = OLCItem.ItemStatus.Focused;
		}

		private void trackBar1_Leave(object sender, EventArgs e)
		{
			this.Status = OLCItem.ItemStatus.Normal;
		}
	}
}
