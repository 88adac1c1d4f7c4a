/*
 * Shows a camera's battery state as an image in a 43×25 picture box. setCameraController
 * subscribes one of three PropertyChanged handlers, chosen by the model's BatterySegment: 3, 4, or
 * anything else, which is treated as 2. Each handler re-posts itself to the UI thread, maps the
 * reported level to a stored bitmap in tmp_image, and calls updateBatteryImage to copy that bitmap
 * into Image. When the USB supply state is 1, a translucent overlay is painted on the copy. Level
 * and supply events can therefore arrive in either order, and the latest of both is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	internal class OLCBattery4Seg : PictureBox
	{
		/// <summary>
		/// Written only by the 4-segment handler, with the raw level before it is mapped to an
		/// image.
		/// </summary>
		private uint batteryLevel = 0x00;
		private uint batteryQuality = 0x00;
		private String batteryName = String.Empty;
		/// <summary>
		/// Last value received for property 0x01000026. A value of 1 makes updateBatteryImage shade
		/// the picture.
		/// </summary>
		private uint usbSupplyState = 0x00;

		public OLCBattery4Seg()
		{
			this.Size = new System.Drawing.Size(43, 25);
		}

		/// <summary>
		/// Subscribes exactly one handler. A segment count of 2 and any unlisted count both use the
		/// 2-segment mapping.
		/// </summary>
		public void setCameraController(CameraController cameraController)
		{
            switch (cameraController.CameraModel.BatterySegment)
            {
                case 3:
                    cameraController.CameraModel.PropertyChanged += updateBattery3Seg;
                    break;
                case 4:
                    cameraController.CameraModel.PropertyChanged += updateBattery4Seg;
                    break;
                case 2:
                default:
                    cameraController.CameraModel.PropertyChanged += updateBattery2Seg;
                    break;
            }
		}
		/// <summary>
		/// The unshaded source bitmap for the current level. It is kept apart from Image so that
		/// each overlay is painted on a fresh clone, instead of piling onto a picture that is
		/// already shaded.
		/// </summary>
		Image tmp_image;

		// ƒoƒbƒe[ƒŠ‰æ‘œXV
		private void updateBatteryImage()
		{
			// A null tmp_image leaves Image as it was. This happens before any level arrives, or
			// after level 0xFFFFFFFE in the 4-segment handler.
			if (tmp_image != null)
			{
				// Cloning keeps the shared resource bitmap untouched, because the overlay below
				// draws into this copy.
				this.Image = (Image)tmp_image.Clone();
				if (usbSupplyState == 1)
				{
					Graphics g = Graphics.FromImage(this.Image);
					using (Brush b = new SolidBrush(Color.FromArgb(150, 141, 149, 138)))
					{
						// At the default 43×25 size the rectangle starts at (6,3) and is 34×19, so
						// it covers x 6–39 and y 3–21. Alpha 150 of 255 lets the battery image
						// show through.
						g.FillRectangle(b, new Rectangle(6, 3, this.Size.Width - 9, this.Size.Height - 6));
					}
				}
			}
		}

		// PropertyChanged‚ÅŒÄ‚Î‚ê‚é®(ƒoƒbƒe[ƒŠ4–‡)
		private void updateBattery4Seg(object sender, PropertyChangedEventArgs e)
		{
			// ƒŒƒxƒ‹
			if (e.PropertyID == (uint)PropertyID.BatteryLevel)
			{
				// Events can be raised off the UI thread. The same event is queued to the
				// control's thread and this call returns, so the body runs once, on the UI thread.
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyChangedEventHandler(updateBattery4Seg), new object[] { sender, e });
					return;
				}
				uint level = (uint)e.Data;
				this.batteryLevel = level;
				// Checked top-down: 0xFFFFFFFE clears the image and uint.MaxValue picks the AC
				// image. For example, 55 fails the >=70 check and passes >=50, giving EU_BTRY_4_N.
				// A level of 9 falls through to EU_BTRY_1_N.
				if (level == 0xFFFFFFFE)
				{
					tmp_image = null;
				}
				else if (level == uint.MaxValue)
				{
					tmp_image = CaptureResource.EU_BTRY_AC_N;
				}
				else if (level >= 70)
				{
					tmp_image = CaptureResource.EU_BTRY_5_N;
				}
				else if (level >= 50)
				{
					tmp_image = CaptureResource.EU_BTRY_4_N;
				}
				else if (level >= 20)
				{
					tmp_image = CaptureResource.EU_BTRY_3_N;
				}
				else if (level >= 10)
				{
					tmp_image = CaptureResource.EU_BTRY_2_N;
				}
				else
				{
					tmp_image = CaptureResource.EU_BTRY_1_N;
				}
				updateBatteryImage();
				this.Invalidate();
			}
			// Either id re-reads name and quality from the sender, so the sender must be a
			// CameraModel or the cast throws. Only a repaint follows; the image is not changed.
			if (e.PropertyID == 0x01000013u || e.PropertyID == ((uint)PropertyID.BatteryQuality))
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyChangedEventHandler(updateBattery4Seg), new object[] { sender, e });
					return;
				}
				CameraModel model = (CameraModel)sender;
				batteryName = model.BatteryName;
				batteryQuality = model.BatteryQuality;
				this.Invalidate();
			}
			if (e.PropertyID == 0x01000026u)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyChangedEventHandler(updateBattery4Seg), new object[] { sender, e });
					return;
				}
				// Reapplying the image right away adds or removes the overlay on the current
				// level's bitmap without waiting for a new level.
				usbSupplyState = (uint)e.Data;
				updateBatteryImage();
				this.Invalidate();
			}
		}

		// PropertyChanged‚ÅŒÄ‚Î‚ê‚é®(ƒoƒbƒe[ƒŠ2–‡)
		private void updateBattery2Seg(object sender, PropertyChangedEventArgs e)
		{
			// ƒŒƒxƒ‹
			if (e.PropertyID == (uint)PropertyID.BatteryLevel)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyChangedEventHandler(updateBattery2Seg), new object[] { sender, e });
					return;
				}
				uint level = (uint)e.Data;
				// Only exact matches change the image: a level of 40 keeps the previous tmp_image,
				// which is then redrawn with the current overlay. Levels 30 and 50 share one
				// image.
				switch (level)
				{
				    case 1:
    						tmp_image = CaptureResource.EU_BTRY_EMP_N;
    						break;
				    case 30:
    						tmp_image = CaptureResource.EU_BTRY_LOW_N;
    						break;
				    case 50:
    						tmp_image = CaptureResource.EU_BTRY_LOW_N;
    						break;
				    case 80:
    						tmp_image = CaptureResource.EU_BTRY_FULL_N;
    						break;
				    case uint.MaxValue:
    						tmp_image = CaptureResource.EU_BTRY_AC_N;
    						break;
				    default:
    						break;
				}
				updateBatteryImage();
				this.Invalidate();
			}
			if (e.PropertyID == 0x01000026u)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyChangedEventHandler(updateBattery2Seg), new object[] { sender, e });
					return;
				}
				usbSupplyState = (uint)e.Data;
				updateBatteryImage();
				this.Invalidate();
			}
		}

		private void updateBattery3Seg(object sender, PropertyChangedEventArgs e)
    {
      // ƒŒƒxƒ‹
      if (e.PropertyID == (uint)PropertyID.BatteryLevel)
      {
        if (InvokeRequired)
        {
          BeginInvoke(new PropertyChangedEventHandler(updateBattery3Seg), new object[] { sender, e });
          return;
        }
        uint level = (uint)e.Data;
        // Same exact-match scheme as the 2-segment handler. Levels 1, 30 and 50 pick three
        // different segment images and 80 picks the full image; any other level keeps the previous
        // one.
        switch (level)
        {
          case 80:
            tmp_image = CaptureResource.EU_BTRY_FULL3_N;
            break;
          case 1:
            tmp_image = CaptureResource.EU_BTRY_1_N;
            break;
          case 30:
            tmp_image = CaptureResource.EU_BTRY_2_N;
            break;
          case 50:
            tmp_image = CaptureResource.EU_BTRY_3_N;
            break;
          case uint.MaxValue:
            tmp_image = CaptureResource.EU_BTRY_AC_N;
            break;
          default:
            break;
        }
        updateBatteryImage();
        this.Invalidate();
      }
      if (e.PropertyID == 0x01000026u)
      {
        if (InvokeRequired)
        {
          BeginInvoke(new PropertyChangedEventHandler(updateBattery3Seg), new object[] { sender, e });
          return;
        }
        usbSupplyState = (uint)e.Data;
        updateBatteryImage();
        this.Invalidate();
      }
    }
  }
}
