/*
 * Draws the flash exposure-compensation scale through an OLCWindow as a row of points over a scale
 * bitmap and keeps it in step with the camera. Construction builds the 1/3-step layout. A
 * SettingStep or SettingStepGroupC change rebuilds it from the 1/2 or 1/3 code table; codeTbl,
 * stop1per3 and Scale together decide where each point sits. updateValue and updateList take the
 * current value and the allowed values for propertyID after moving to the UI thread, and
 * showSettingDialog opens a modal dialog and writes back a changed value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace BellaLin
{
    class OlcStrbExpCompensation : OlcStrbItem
    {
        /// <summary>
        /// Holds the images for each status along with the current value, and does the drawing in
        /// OnPaint.
        /// </summary>
        protected OLCWindow<Int32> olc;
        /// <summary>
        /// Current value and allowed codes for propertyID; AvailableList stays null until the first
        /// description arrives.
        /// </summary>
        protected PropertyList<Int32> propertyList;
        private OLCItem.ItemStatus normal = OLCItem.ItemStatus.Normal;
        private OLCItem.ItemStatus mouseOver = OLCItem.ItemStatus.MouseOver;
        private OLCItem.ItemStatus focused = OLCItem.ItemStatus.Focused;
        private OLCItem.ItemStatus disable = OLCItem.ItemStatus.Disable;
        private string title = string.Empty;
        /// <summary>
        /// True selects the 1/3 table, 14 px spacing and 1/3 scale bitmaps; false selects the 1/2
        /// equivalents. The flag is set before createExposureComp runs so that Scale and the bitmap
        /// choice see the new step.
        /// </summary>
        protected Boolean stop1per3 = false;
        /// <summary>
        /// Pixel position of the first point, (11, 23); every point and the FEB markers are offset
        /// from it.
        /// </summary>
        protected Point scaleOrgin = new Point(4 + 3 + 4, 11 + 12);

        /// <summary>
        /// The table in use, one of the two static arrays below; a code's index in it is its
        /// position on the scale.
        /// </summary>
        protected Int32[] codeTbl;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 19 codes for the 1/3 layout. 18 gaps × 14 px = 252 px, the same total width as the
        /// 13-code 1/2 table's 12 × 21 px, so both scales span x 11 to 263.
        /// </summary>
        public static readonly Int32[] CompTablePer3 =
            { 0xE8, 0xEB, 0xED, 0xF0, 0xF3, 0xF5, 0xF8, 0xFB, 0xFD, 0x00, 0x03, 0x05, 0x08, 0x0B, 0x0D, 0x10, 0x13, 0x15, 0x18 };

        public static Int32[] CompTablePer2 =
            { 0xE8, 0xEC, 0xF0, 0xF4, 0xF8, 0xFC, 0x00, 0x04, 0x08, 0x0C, 0x10, 0x14, 0x18 };

        /// <summary>
        /// Converts a count of scale entries to pixels: 14 per entry for 1/3 steps, 21 for 1/2.
        /// Example: 5 entries are 70 px or 105 px.
        /// </summary>
        protected Int32 Scale(Int32 n)
        {
            if (this.stop1per3)
            {
                return (Int32)((Single)n * 14f);
            }
            else
            {
                return (Int32)((Single)n * 21f);
            }
        }

        /// <summary>タイトルです。</summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        public override List<Int32> AvailableList
        {
            get { return propertyList.AvailableList; }
        }

        public OlcStrbExpCompensation()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Control size 281 × 32 px.
            this.Size = new Size(270 + 9 + 1 + 1, 20 + 9 + 1 + 2);
            this.propertyList = new PropertyList<Int32>();
            this.olc = new OLCWindow<int>();
            this.olc.Resource = new ResourceManager("BellaLin.StroboResource", GetType().Assembly);

            // olc must already exist here, because the handler is bound to that instance.
            this.StatusChanged += new EventHandler(this.olc.StatusChanged);

            // Starts with the 1/3 layout until a setting-step value says otherwise.
            createExposureComp1per3();
        }

        /// <summary>
        /// Rebuilds the child locations: (0, 0) first for the scale bitmap, then one location per
        /// code at scaleOrgin plus Scale(i). Each code is registered for all four statuses, with
        /// key 0 for the scale image and key i + 1 for its point, matching the order in which the
        /// locations were added.
        /// </summary>
        private void createExposureComp(Int32[] table)
        {
            this.codeTbl = table;

            this.olc.clearChildLocation();
            this.olc.addChildLocation(new Point(0, 0));

            Image point1 = StroboResource.EU_FLASH_POINT_N;
            Image point2 = StroboResource.EU_FLASH_POINT_R;
            Image point3 = StroboResource.EU_FLASH_POINT_C;
            Image point4 = StroboResource.EU_FLASH_POINT_D;

            // The scale bitmaps follow stop1per3, so the flag must already hold the new step.
            Bitmap scale = stop1per3 ? StroboResource.EU_FLASH_EXP_STEP3_1_3_N : StroboResource.EU_FLASH_EXP_STEP3_1_2_N;
            Bitmap scale2 = stop1per3 ? StroboResource.EU_FLASH_EXP_STEP3_1_3_R : StroboResource.EU_FLASH_EXP_STEP3_1_2_R;
            Bitmap scale3 = stop1per3 ? StroboResource.EU_FLASH_EXP_STEP3_1_3_C : StroboResource.EU_FLASH_EXP_STEP3_1_2_C;
            Bitmap scale4 = stop1per3 ? StroboResource.EU_FLASH_EXP_STEP3_1_3_D : StroboResource.EU_FLASH_EXP_STEP3_1_2_D;

            for (Int32 i = 0; i < this.codeTbl.Length; i++)
            {
                this.olc.addChildLocation(new Point(scaleOrgin.X + Scale(i), scaleOrgin.Y));
                this.olc.add(this, this.normal, this.codeTbl[i], new KeyValuePair<Int32, Image>(0, scale), new KeyValuePair<Int32, Image>(i + 1, point1));
                this.olc.add(this, this.mouseOver, this.codeTbl[i], new KeyValuePair<Int32, Image>(0, scale2), new KeyValuePair<Int32, Image>(i + 1, point2));
                this.olc.add(this, this.focused, this.codeTbl[i], new KeyValuePair<Int32, Image>(0, scale3), new KeyValuePair<Int32, Image>(i + 1, point3));
                this.olc.add(this, this.disable, this.codeTbl[i], new KeyValuePair<Int32, Image>(0, scale4), new KeyValuePair<Int32, Image>(i + 1, point4));
            }
        }

        private void createExposureComp1per3()
        {
            this.stop1per3 = true;
            createExposureComp(CompTablePer3);
        }

        private void createExposureComp1per2()
        {
            this.stop1per3 = false;
            createExposureComp(CompTablePer2);
        }

        /// <summary>
        /// Moves to the UI thread before looking at the event at all. The control's own property
        /// sets the current value in both olc and propertyList, and a setting-step property may
        /// rebuild the layout.
        /// </summary>
        protected override void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            /// コールバック経由？
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                return;
            }

            if (e.PropertyID == this.propertyID)
            {
                olc.CurrentValue = (Int32)e.Data;
                this.propertyList.CurrentValue = (Int32)e.Data;

                this.Invalidate();
            }

            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_SettingStep || e.PropertyID == EDSDKLib.EdsCFParse.PROPID_SettingStepGroupC)
            {
                // Data 1 selects 1/3 steps and any other value selects 1/2. The layout is rebuilt
                // only when the step actually changes, but the control is redrawn either way.
                Boolean use1per3 = (Int32)e.Data == 1;
                if (stop1per3 != use1per3)
                {
                    if (use1per3)
                        createExposureComp1per3();
                    else
                        createExposureComp1per2();
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Ignores descriptors for other properties, even before switching threads. An empty
        /// descriptor disables the control, and the list is still replaced, by an empty one.
        /// </summary>
        protected override void updateList(Object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                /// コールバック経由？
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
                    return;
                }

                if (e.PropertyDesc.NumElements == 0)
                {
                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                }

                // The copy replaces propertyList's earlier list rather than adding to it.
                List<Int32> list = new List<Int32>();
                for (Int32 i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add(e.PropertyDesc.PropDesc[i]);
                }
                this.propertyList.AvailableList = list;

                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.olc != null)
            {
                this.olc.OnPaint(this, e);
            }
        }

        /// <summary>
        /// Returns without showing anything until the allowed values are known. The dialog gets the
        /// list, the step size, the current value and the title, and opens at the control's screen
        /// position. setProperty is called only when the chosen value differs.
        /// </summary>
        public override void showSettingDialog()
        {
            if (propertyList.AvailableList == null)
                return;
            using (SetOlcStrbSetOlcExpCompensation dialog = new SetOlcStrbSetOlcExpCompensation())
            {
                dialog.SetAvailableList(this.propertyList.AvailableList);
                dialog.SetSettingStep(this.stop1per3);
                dialog.CurrentValue = this.CurrentValue;
                dialog.Title = this.title;

                Point p = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                dialog.Left = p.X;
                dialog.Top = p.Y;

                dialog.ShowDialog(this.ParentForm);

                if (dialog.CurrentValue != this.currentValue)
                {
                    this.setProperty(this.propertyID, dialog.CurrentValue);
                }
            }
        }

        /// <summary>
        /// Releases the component container when there is one, then lets the base class dispose the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
