/*
 * Draws a 70x32 strobe master-flash control from per-state images and keeps its shown value in
 * step with a property feed. The constructor fills an OLCWindow with image sets for the values 0
 * and 1, each under four item statuses. Property events arrive through updateValue and updateList,
 * which move to the UI thread before they touch the control. They then update both the OLCWindow
 * and the PropertyList and repaint. showSettingDialog lets the user pick a value from the
 * available list and writes it back only when it differs.
 */
namespace BellaLin {
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    class OlcStrbMasterFlash : OlcStrbItem {
        OLCWindow<int> olc;
        PropertyList<int> propertyList;

        IContainer components;
        void InitializeComponent() {
            components = new Container();
        }

        public OlcStrbMasterFlash() {
            Initialize();
        }

        void Initialize() {
            // Size is set first because setOlcSize below copies it into the OLCWindow.
            Size = new Size(70, 32);
            propertyList = new PropertyList<int>();
            olc = new OLCWindow<int>();
            // Status changes on this control (such as mouse over or focus) are forwarded so the
            // OLCWindow can pick the matching image.
            StatusChanged += olc.StatusChanged;
            olc.addChildLocation(new Point(  0, 0));
            olc.addChildLocation(new Point(  8, 0));
            olc.addChildLocation(new Point( 23, 0));
            olc.addChildLocation(new Point( 38, 0));
            olc.addChildLocation(new Point( 45, 0));
            olc.setOlcSize(Size);
            OLCItem.ItemStatus itemStatus_N = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus itemStatus_R = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus itemStatus_C = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus itemStatus_D = OLCItem.ItemStatus.Disable;
            // Each olc.add registers one image for a status and a parts value: parts 0 gets the
            // OFF images and parts 1 the ON images, four statuses each.
            int parts = 0;
            olc.add(this, itemStatus_N, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_OFF_N)});
            olc.add(this, itemStatus_R, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_OFF_R)});
            olc.add(this, itemStatus_C, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_OFF_C)});
            olc.add(this, itemStatus_D, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_OFF_D)});
            parts = 1;
            olc.add(this, itemStatus_N, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_ON_N)});
            olc.add(this, itemStatus_R, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_ON_R)});
            olc.add(this, itemStatus_C, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_ON_C)});
            olc.add(this, itemStatus_D, parts, new KeyValuePair<int, Image>[]
                  {new KeyValuePair<int, Image>(0, StroboResource.EU_MASTER_FLASH_ON_D)});
        }

        protected override void updateValue(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyID == propertyID) {
                // Property events may come from another thread, so the handler re-queues itself on
                // the UI thread with the same arguments and returns.
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // The OLCWindow value picks the image set to draw, and the PropertyList value is
                // kept equal to it.
                olc.CurrentValue = (int)e.Data;
                propertyList.CurrentValue = (int)e.Data;
                Invalidate();
            }
        }

        protected override void updateList(object sender, PropertyDescChangedEventArgs e) {
            if (e.PropertyID == propertyID) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
                List<int> list = new List<int>();
                // Only the first NumElements entries of PropDesc are copied; for example,
                // NumElements 2 copies PropDesc[0] and PropDesc[1].
                for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
                    list.Add(e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = list;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (olc != null) {
                olc.OnPaint(this, e);
            }
        }

        public override void showSettingDialog() {
            using (SetOlcStrbMasterFlash olcSetting = new SetOlcStrbMasterFlash()) {
                olcSetting.SetAvailableList(propertyList.AvailableList);
                olcSetting.CurrentValue = CurrentValue;
                // Left and Top are relative to Parent, so they are converted to screen coordinates
                // for placing the dialog over this control.
                Point pt = Parent.PointToScreen(new Point(Left, Top));
                olcSetting.Left = pt.X;
                olcSetting.Top = pt.Y;
                olcSetting.ShowDialog(ParentForm);
                // setProperty is called only when the value has changed, so closing the dialog
                // without a change sends nothing.
                if (olcSetting.CurrentValue != currentValue) {
                    setProperty(propertyID, olcSetting.CurrentValue);
                }
            }
        }
    }
}
