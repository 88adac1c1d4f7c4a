/*
 * Extends the flash exposure-compensation scale with flash exposure bracketing: besides the
 * compensation point drawn by the base class, it paints two bracket markers a set number of scale
 * entries either side of the current point. The bracket code reaches febValue through
 * propertyChanged and updateValue, and its allowed codes reach FebAvailableList through
 * propertyDescChanged and updateList. Each handler runs the base version first, then handles
 * PROP_STROBO_FEB, moving to the UI thread with BeginInvoke. FEBOffset turns the bracket code into
 * a step count, and OnPaint places the markers around the index of the current compensation value
 * in codeTbl. showSettingDialog edits both values together and writes them back in one setProperty
 * call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace BellaLin
{
    class OlcStrbExpCompAndFEB : OlcStrbExpCompensation
    {
        /// <summary>
        /// Stays null until a PROP_STROBO_FEB description has been received; updateList
        /// re-evaluates the enabled state only once both this and the base list are non-null.
        /// </summary>
        protected List<Int32> FebAvailableList;

        /// <summary>
        /// Raw bracket code last reported by the camera. It starts at 0, which FEBOffset maps to 0,
        /// so OnPaint draws no markers.
        /// </summary>
        Int32 febValue = default(Int32);

        /// <summary>
        /// Draws the base scale first so the markers land on top. Example with the 1/3 table (19
        /// entries, 14 px per entry), index 9 and offset 6: markers at indexes 3 and 15, x = 11 +
        /// 42 = 53 and 11 + 210 = 221. With index 15 instead, 15 + 6 = 21 is not below maxIndex 19,
        /// so the fixed upper-end image at x 270 replaces the upper marker.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            /**************
             * FEB の表示
             **************/
            if (AvailableList == null) { return; }

            Int32 individualCount = FEBOffset;
            // A zero offset means there is no bracketing to show, so nothing is drawn beyond the
            // base scale.
            if (individualCount == 0) { return; }
            Int32 index = currentIndex;
            // -1 means the current compensation value is not in codeTbl, so there is no position
            // to bracket.
            if (index == -1) { return; }

            Image image = StroboResource.EU_FLASH_POINT_N;

            // When the lower marker would fall left of the first entry, a fixed end image is drawn
            // at the left edge (2, 19) instead.
            if (index - individualCount < 0)
            {
                Bitmap bItem = StroboResource.EU_FLASH_POINT_MIN_N;
                bItem.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(bItem, 2, 11 + 8);
            }
            else
            {
                e.Graphics.DrawImage(image, scaleOrgin.X + Scale(index - individualCount), scaleOrgin.Y);
            }

            // maxIndex is the entry count, not the last index, so this is true as soon as the
            // upper marker would pass the last entry.
            if (maxIndex <= index + individualCount)
            {
                Bitmap bItem = StroboResource.EU_FLASH_POINT_MAX_N;
                bItem.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(bItem, 270, 11 + 8);

            }
            else
            {
                e.Graphics.DrawImage(image, scaleOrgin.X + Scale(index + individualCount), scaleOrgin.Y);
            }
        }

        /// <summary>
        /// Lets the base handle the compensation value and step-size changes, then stores a new
        /// bracket code; the redraw from Invalidate moves the markers.
        /// </summary>
        protected override void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            base.updateValue(sender, e);

            if (e.PropertyID == PropertyCode.PROP_STROBO_FEB)
            {
                if (this.InvokeRequired)
                {
                    // The delegate targets the virtual method, so the re-posted call on the UI
                    // thread runs this override again, base part included.
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                    return;
                }

                this.febValue = (Int32)e.Data;
                this.Invalidate();
            }

        }

        /// <summary>
        /// It disables the control only when both lists are known and both are empty; if either
        /// list has entries it stays enabled. While either list is still null, the enabled state is
        /// left as the base handler set it, which is false when the compensation descriptor was
        /// empty.
        /// </summary>
        protected override void updateList(Object sender, PropertyDescChangedEventArgs e)
        {
            base.updateList(sender, e);

            if (e.PropertyID == PropertyCode.PROP_STROBO_FEB)
            {
                /// コールバック経由？
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
                    return;
                }

                List<Int32> list = new List<Int32>();
                // Copies the first NumElements codes from the descriptor into a fresh list that
                // replaces any earlier one.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add(e.PropertyDesc.PropDesc[i]);
                }
                this.FebAvailableList = list;
            }

            if (this.propertyList.AvailableList != null && this.FebAvailableList != null)
            {
                if (this.propertyList.AvailableList.Count < 1 && this.FebAvailableList.Count < 1)
                {
                    setEnabledState(false);
                }
                else
                {
                    setEnabledState(true);
                }
            }
        }

        /// <summary>
        /// Sets Enabled on the UI thread, re-posting itself with BeginInvoke when called from
        /// another thread.
        /// </summary>
        private void setEnabledState(bool value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(setEnabledState), new Object[] { value });
                return;
            }
            this.Enabled = value;
        }

        /// <summary>
        /// The FEB part is ignored while cameraController is null; otherwise the event is forwarded
        /// to updateValue on the UI thread.
        /// </summary>
        protected override void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.propertyChanged(sender, e);

            if (e.PropertyID == PropertyCode.PROP_STROBO_FEB && this.cameraController != null)
            {
                /// コールバック経由？
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(propertyChanged), new Object[] { sender, e });
                    return;
                }

                updateValue(sender, e);
            }
        }

        /// <summary>
        /// Same guard as propertyChanged. The event arguments are rebuilt with the FEB id and the
        /// same descriptor before they go to updateList.
        /// </summary>
        protected override void propertyDescChanged(object sender, PropertyDescChangedEventArgs e)
        {
            base.propertyDescChanged(sender, e);

            if (e.PropertyID == PropertyCode.PROP_STROBO_FEB && this.cameraController != null)
            {
                /// コールバック経由？
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChanged), new Object[] { sender, e });
                    return;
                }

                updateList(sender, new PropertyDescChangedEventArgs(PropertyCode.PROP_STROBO_FEB, e.PropertyDesc));
            }
        }

        /// <summary>
        /// Maps the bracket code to a marker distance in scale entries. Three codes depend on the
        /// step size: 16 gives 6 entries on the 1/3 scale (6 × 14 = 84 px) and 4 on the 1/2 scale
        /// (4 × 21 = 84 px), so both land at the same pixel distance. Codes not listed give 0,
        /// which hides the markers.
        /// </summary>
        private Int32 FEBOffset
        {
            get
            {
                switch (this.febValue)
                {
                    case 24: return stop1per3 ? 9 : 6;
                    case 21: return 8;
                    case 20: return 5;
                    case 19: return 7;
                    case 16: return stop1per3 ? 6 : 4;
                    case 13: return 5;
                    case 12: return 3;
                    case 11: return 4;
                    case 8: return stop1per3 ? 3 : 2;
                    case 5: return 2;
                    case 4: return 1;
                    case 3: return 1;
                    case 0: return 0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Linear search for olc's current value in codeTbl; it returns the position, or -1 when
        /// the value is absent.
        /// </summary>
        private Int32 currentIndex
        {
            get
            {
                Int32 flashComp = olc.CurrentValue;
                for (int i = 0; i < codeTbl.Length; i++)
                {
                    if (flashComp == codeTbl[i]) { return i; }
                }
                return -1;
            }
        }

        private Int32 maxIndex
        {
            get
            {
                return codeTbl.Length;

            }
        }

        /// <summary>
        /// Does nothing until the compensation list is known. The dialog opens modally at the
        /// control's screen position. If either value changed, both are sent together, with
        /// property ids and values paired by position in the two lists.
        /// </summary>
        public override void showSettingDialog()
        {
            if (this.propertyList.AvailableList == null) { return; }
            using (SetOlcStrbSetOlcExpCompAndFEB dialog = new SetOlcStrbSetOlcExpCompAndFEB())
            {
                dialog.SetAvailableList(this.propertyList.AvailableList);
                dialog.SetSettingStep(this.stop1per3);
                dialog.SetFebAvailableList(this.FebAvailableList);
                dialog.CurrentValue = CurrentValue;
                dialog.CurrentFebValue = this.febValue; 
                dialog.Title = this.Title;

                Point p = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                dialog.Left = p.X;
                dialog.Top = p.Y;

                dialog.ShowDialog(this.ParentForm);

                if (dialog.CurrentValue != currentValue || dialog.CurrentFebValue != this.febValue)
                {
                    List<UInt32> propList = new List<UInt32>();
                    List<Int32> gradeList = new List<Int32>();

                    propList.Add(this.propertyID);
                    gradeList.Add(dialog.CurrentValue);
                    propList.Add(PropertyCode.PROP_STROBO_FEB);
                    gradeList.Add(dialog.CurrentFebValue);

                    this.setProperty(propList, gradeList);
                }
            }
        }
    
        /// <summary>
        /// Local alias for the SDK's FEB property id, used by every FEB check in this class.
        /// </summary>
        private static class PropertyCode { public const uint PROP_STROBO_FEB = EDSDKLib.EdsCFParse.PROPID_FEB; }
    }
}
