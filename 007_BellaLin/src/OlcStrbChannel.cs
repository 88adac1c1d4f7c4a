/*
 * Draws a small channel selector that shows one of four numbered channel images, and its artwork
 * changes with the control's hover, focus and disabled states. Initialize builds an OLCWindow
 * image table keyed by status and channel number and hooks it to StatusChanged, so OnPaint just
 * hands painting to that window. Values arrive through updateValue and the choice list through
 * updateList. Both ignore other propertyIDs and run their work on the UI thread, updating the
 * drawn value and the PropertyList that the settings dialog reads. showSettingDialog sends a new
 * value through setProperty only when the user changed it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    internal partial class OlcStrbChannel : OlcStrbItem
    {
        public OlcStrbChannel()
        {
            // The tables must be built here because updateValue and updateList use olc and
            // propertyList without a null check.
            Initialize();
        }

        private void Initialize()
        {
            //디자인
            this.Size = new Size(32, 32);

            // propertyList holds the current value and the choice list for the settings dialog,
            // apart from olc, which holds what is drawn.
            propertyList = new PropertyList<int>();

            olc = new OLCWindow<int>();
            // Each StatusChanged of this control is passed on to olc, whose images below are
            // registered per status.
            this.StatusChanged += new System.EventHandler(olc.StatusChanged);
            //위치,크기정보 추가
            olc.addChildLocation(new Point(0, 0));
            // Positions are registered in order, and every add call below uses only image keys 0
            // and 1.
            olc.addChildLocation(new Point(8, 0));
            olc.addChildLocation(new Point(23, 0));
            olc.addChildLocation(new Point(38, 0));
            olc.addChildLocation(new Point(45, 0));
            // olc gets the 32 by 32 size set above, so the Size assignment has to come first.
            olc.setOlcSize(this.Size);
            //이미지 정보
            OLCItem.ItemStatus Normal = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus MouseOver = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus Focused = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus Disable = OLCItem.ItemStatus.Disable;
            // number is the channel value that each image set is registered under. Each block
            // below adds four status variants for one value, so channels 1 to 4 get 16
            // registrations in all.
            Int32 number = 1;

            // Key 0 carries the shared channel label for the status and key 1 the digit for the
            // current number. The N, R, C and D suffixes follow the Normal, MouseOver, Focused and
            // Disable order of the four calls.
            olc.add(this, Normal, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_N), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_1_N) });
            olc.add(this, MouseOver, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_R), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_1_R) });
            olc.add(this, Focused, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_C), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_1_C) });
            olc.add(this, Disable, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_D), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_1_D) });

            number = 2;
            olc.add(this, Normal, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_N), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_2_N) });
            olc.add(this, MouseOver, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_R), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_2_R) });
            olc.add(this, Focused, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_C), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_2_C) });
            olc.add(this, Disable, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_D), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_2_D) });

            number = 3;
            olc.add(this, Normal, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_N), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_3_N) });
            olc.add(this, MouseOver, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_R), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_3_R) });
            olc.add(this, Focused, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_C), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_3_C) });
            olc.add(this, Disable, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_D), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_3_D) });

            number = 4;
            olc.add(this, Normal, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_N), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_4_N) });
            olc.add(this, MouseOver, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_R), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_4_R) });
            olc.add(this, Focused, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_C), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_4_C) });
            olc.add(this, Disable, number, new System.Collections.Generic.KeyValuePair<int, System.Drawing.Image>[] { new KeyValuePair<Int32, Image>(0, StroboResource.EU_CHANNEL_D), new KeyValuePair<int, System.Drawing.Image>(1, StroboResource.EU_STROBO_NUMBER_4_D) });

            // Starting on channel 1 gives the control something to draw before the first
            // updateValue arrives. Values outside 1 to 4 have no images registered here.
            olc.CurrentValue = 1;
        }

        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Events for every property reach this handler, so anything with a different
            // PropertyID is ignored.
            if (e.PropertyID == propertyID)
            {
                if (this.InvokeRequired)
                {
                    // Off the UI thread, BeginInvoke re-posts the same call and returns at once.
                    // The posted call then passes the InvokeRequired test and takes the else
                    // branch.
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                }
                else
                {
                    // e.Data must be a boxed int or the cast throws. The drawn value and the
                    // dialog's value are set together so they stay in step.
                    olc.CurrentValue = (int)e.Data;
                    propertyList.CurrentValue = (int)e.Data;
                    Invalidate();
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
                    // Only the first NumElements entries of PropDesc are copied; when NumElements
                    // is zero the list stays empty.
                    for (Int32 i = 0; i < e.PropertyDesc.NumElements; i++)
                        list.Add(e.PropertyDesc.PropDesc[i]);
                    propertyList.AvailableList = list;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (olc != null)
                olc.OnPaint(this, e);
        }

        public override void showSettingDialog()
        {
            // using disposes the dialog after it closes and after its CurrentValue has been read
            // below.
            using (SetOlcStrbChannel setOlc = new SetOlcStrbChannel())
            {
                setOlc.SetAvailableList(propertyList.AvailableList);
                setOlc.CurrentValue = this.CurrentValue;

                // Left and Top are in parent coordinates, so they are converted through the parent
                // to screen coordinates. This opens the dialog over this control.
                Point p = this.Parent.PointToScreen(new Point(Left, Top));
                setOlc.Left = p.X;
                setOlc.Top = p.Y;
                // ShowDialog is modal, so the comparison below runs only after the user closes the
                // dialog.
                setOlc.ShowDialog(this.ParentForm);
                // setProperty is called only when the selection changed, so closing the dialog
                // without a change sends nothing.
                if (setOlc.CurrentValue != currentValue)
                {
                    setProperty(propertyID, setOlc.CurrentValue);
                }
            }
        }
    }
}
