/*
 * A PictureBox whose painting goes straight to the base control; a private helper computes the
 * uniform scale that fits the image inside the client area and the centering offsets for that
 * scale.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
	/// <summary>
	/// PictureBox
	/// </summary>
	class FitPictureBox : PictureBox
	{
		/// <summary>
		/// Draw image.
		/// </summary>
		/// <param name="evArgs">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs evArgs)
		{
			base.OnPaint(evArgs);
		}

		/// <summary>
		/// Draw frame
		/// </summary>
		/// <param name="pevArgs">PaintEventArgs</param>
		private void OnDrawFocusRect(PaintEventArgs pevArgs)
		{
			if (this.Image != null)
			{
				int imageWidth = this.Image.Width;
				int imageHeight = this.Image.Height;

				int clientWidth = this.ClientRectangle.Width;
				int clientHeight = this.ClientRectangle.Height;
				// Ratio
				float fitPictureBoxZoomRate =
					Math.Min((float)clientWidth / (float)imageWidth, (float)clientHeight / (float)imageHeight);
				// For a 640x480 image in a 320x320 client the rate is min(0.5, 0.667) = 0.5,
				// giving xpos 0 and ypos (240 - 320) / 2 = -40.
				float xpos = ((imageWidth * fitPictureBoxZoomRate) - this.ClientRectangle.Width) / 2;
				float ypos = ((imageHeight * fitPictureBoxZoomRate) - this.ClientRectangle.Height) / 2;
			}
		}
	}
}
