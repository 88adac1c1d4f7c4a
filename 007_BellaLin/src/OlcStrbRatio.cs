/*
 * Draws a ratio scale of 13 points and marks the current one, with art that follows the control's
 * hover, focus and disabled states. For each value 0 to 12, createRatio registers the scale image
 * plus a point image at that value's position, and OnPaint hands painting to that OLCWindow.
 * Incoming values and choice lists for other propertyIDs are ignored, and the rest are applied on
 * the UI thread. showSettingDialog opens a titled dialog and sends a changed value through
 * setProperty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BellaLin
{
	/// <summary>
	/// Ratio Olc UI Part
	/// </summary>
	internal partial class OlcStrbRatio : OlcStrbItem
	{
		public OlcStrbRatio()
		{
			Initialize();
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public override List<Int32> AvailableList
		{
			get { return propertyList.AvailableList; }
		}
		
		private void Initialize()
		{
			this.Size = new Size(281,32);

			propertyList = new PropertyList<int>();
			olc = new OLCWindow<int>();
			// Images are loaded through a ResourceManager for the BellaLin.StroboResource
			// resources in this control's assembly.
			olc.Resource = new ResourceManager("BellaLin.StroboResource", this.GetType().Assembly);
			this.StatusChanged += new System.EventHandler(olc.StatusChanged);

			createRatio();
		}

		private void createRatio()
		{
			olc.clearChildLocation(); // 자식 항목의 위치, 크기 정보를 새로 추가하므로, 이전 정보를 초기화 해줍니다.
			olc.addChildLocation(new Point(0, 0));
			System.Drawing.Image ratioN = StroboResource.EU_FLASH_POINT_N;
			System.Drawing.Image ratioR = StroboResource.EU_FLASH_POINT_R;
			System.Drawing.Image ratioC = StroboResource.EU_FLASH_POINT_C;
			System.Drawing.Image ratioD = StroboResource.EU_FLASH_POINT_D;
			System.Drawing.Image ratioScaleN = StroboResource.EU_AB_FIRE_RATIO_SCALE_N;
			System.Drawing.Image ratioScaleR = StroboResource.EU_AB_FIRE_RATIO_SCALE_R;
			System.Drawing.Image ratioScaleC = StroboResource.EU_AB_FIRE_RATIO_SCALE_C;
			System.Drawing.Image ratioScaleD = StroboResource.EU_AB_FIRE_RATIO_SCALE_D;
			int[] target = new int[13] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
			for (int i = 0; i < target.Length; i++)
			{
				// Point i sits at X 17 + 20i on row 23, so value 0 is at 17 and value 12 at 257.
				// Location 0, at the origin, is added before the loop.
				olc.addChildLocation(new Point(17 + (i * 20), 23));
				// The scale always takes key 0, so the point image for value i uses key 1 + i.
				olc.add(this, normal, target[i], new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, ratioScaleN), new KeyValuePair<int, Image>(1 + i, ratioN) });
				olc.add(this, mouseOver, target[i], new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, ratioScaleR), new KeyValuePair<int, Image>(1 + i, ratioR) });
				olc.add(this, focused, target[i], new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, ratioScaleC), new KeyValuePair<int, Image>(1 + i, ratioC) });
				olc.add(this, disable, target[i], new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, ratioScaleD), new KeyValuePair<int, Image>(1 + i, ratioD) });
			}
		}

		protected override void updateValue(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyID == propertyID)
			{
				if (this.InvokeRequired)
				{
					// Off the UI thread, the same call is re-posted with BeginInvoke and runs
					// again in the else branch.
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
				}
				else
				{
					olc.CurrentValue = (int)e.Data;
					// The drawn point and the dialog's value are set together so they stay in
					// step.
					propertyList.CurrentValue = (int)e.Data;

					this.Invalidate();
				}
			}
		}

		protected override void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			if (e.PropertyID == propertyID)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
				}
				else
				{
					List<int> list = new List<int>();
					for (Int32 i = 0; i < e.PropertyDesc.NumElements; i++)
						list.Add(e.PropertyDesc.PropDesc[i]);
					propertyList.AvailableList = list;
					this.Invalidate();
				}
			}
		}

		private void update(uint aeMode)
		{
			try
			{
				// The control is enabled only once a non-empty choice list has been received.
				Enabled = this.propertyList.AvailableList != null && this.propertyList.AvailableList.Count != 0;
				// The control is hidden for the listed aeMode codes and shown for every other
				// code.
				this.Visible = aeMode != 3u && aeMode != 4u && aeMode != 9u && aeMode != 10u && aeMode != 11u && aeMode != 12u && aeMode != 13u && aeMode != 14u && aeMode != 15u && aeMode != 19u && aeMode != 22u && aeMode != 23u && aeMode != 24u;
			}
			catch { }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (olc != null)
				olc.OnPaint(this, e);
		}

		public override void showSettingDialog()
		{
			using (SetOlcStrbRatio setOlc = new SetOlcStrbRatio())
			{
				setOlc.SetAvailableList(propertyList.AvailableList);
				setOlc.CurrentValue = this.CurrentValue;
				// The dialog also receives Title, which stays empty unless it was set.
				setOlc.Title = title;
				Point p = this.Parent.PointToScreen(new Point(this.Left, this.Top));
				setOlc.Left = p.X;
				setOlc.Top = p.Y;
				setOlc.ShowDialog(this.ParentForm);
				// The new value is sent only when the dialog's value differs from the current one.
				if (setOlc.CurrentValue != currentValue)
				{
					setProperty(propertyID, setOlc.CurrentValue);
				}
			}
		}
	}
}
