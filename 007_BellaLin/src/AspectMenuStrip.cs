/*
 * Shows a context menu of seven aspect choices, with a check mark on the value the camera reports
 * for its "aspect" special property. Picking an item does not change the checks directly. It sends
 * a SetSpecialProperty action carrying the item's Tag value to the camera controller. The checks
 * move only when the camera model raises SpecialPropertyChanged for "aspect". SetCameraController
 * hooks that event and seeds the first check, and Dispose unhooks it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;


namespace BellaLin
{
    /// <summary>
    /// A ContextMenuStrip whose items are built in code by InitInstance rather than by the
    /// designer.
    /// </summary>
    class AspectMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// These are the values of the "aspect" special property handled by update. Each one equals
        /// the Tag given to the matching item in InitInstance, so a clicked item's Tag and a
        /// reported value share one numbering.
        /// </summary>
        private const int Aspect_Not_Displayed = 0;
        private const int Aspect_6_6 = 1;
        private const int Aspect_3_4 = 2;
        private const int Aspect_4_5 = 3;
        private const int Aspect_6_7 = 4;
        private const int Aspect_5_6 = 5;
        private const int Aspect_5_7 = 6;

        /// <summary>
        /// This stays null until SetCameraController gets a non-null controller. Until then clicks
        /// send nothing and no item is checked.
        /// </summary>
        private CameraController cameraController = null;

        private ToolStripMenuItem itemNone;
        private ToolStripMenuItem item66;
        private ToolStripMenuItem item34;
        private ToolStripMenuItem item45;
        private ToolStripMenuItem item67;
        private ToolStripMenuItem item56;
        private ToolStripMenuItem item57;

        public AspectMenuStrip(System.ComponentModel.IContainer container)
            : base(container)
        {
            // The items must exist before any handler can run, because setAspect reads their Tag
            // values and update touches every item field.
            InitInstance();
            ItemClicked += new ToolStripItemClickedEventHandler(setAspect);
        }
        
        public void SetCameraController(CameraController cameraController)
        {
            // A null argument is ignored and leaves any earlier controller in place.
            if (cameraController == null)
                return;

            this.cameraController = cameraController;
            // The handler is subscribed before the current value is read, so later camera changes
            // keep the checks in step. The read below seeds the initial check.
            this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(specialPropertyChangedEventHandler);
            update((int)cameraController.CameraModel.SpecialProperty("aspect"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (cameraController != null))
            {
                // Removing a new delegate built from the same method and instance detaches the one
                // added in SetCameraController, because delegate equality compares target and
                // method.
                cameraController.CameraModel.SpecialPropertyChanged -= new SpecialPropertyChangedEventHandler(specialPropertyChangedEventHandler);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This leaves the check marks alone. The new state shows only when the camera model
        /// reports the "aspect" change back through specialPropertyChangedEventHandler.
        /// </summary>
        private void setAspect(object sender, ToolStripItemClickedEventArgs e)
        {
            // Tag holds a boxed int from 0 to 6, set in InitInstance, so this unboxing cast
            // matches.
            int ctrl = (int)e.ClickedItem.Tag;
            if (cameraController != null)
            {
                cameraController.actionPerformed("SetSpecialProperty", new SpecialPropertyChangedEventArgs("aspect", 4, ctrl));
            }
        }
        private void specialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            // Change events may arrive off the UI thread. In that case the call is re-posted to
            // the thread that owns the menu, and the rest of the method runs there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(specialPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            // The match ignores case, so "Aspect" also passes. Other special properties are
            // ignored.
            if (String.Compare(e.SpecialProperty, "aspect", true) == 0)
            {
                int aspect = (int)e.Data;
                update(aspect);
            }
        }

        /// <summary>
        /// All seven checks are cleared first, so at most one stays set. A value outside 0 to 6
        /// leaves every item unchecked. For example, 2 checks item34 only.
        /// </summary>
        private void update(int aspect)
        {
            itemNone.Checked = false;
            item66.Checked = false;
            item34.Checked = false;
            item45.Checked = false;
            item67.Checked = false;
            item56.Checked = false;
            item57.Checked = false;

            switch (aspect)
            {
                case Aspect_Not_Displayed:
                    itemNone.Checked = true;
                    break;

                case Aspect_6_6:
                    item66.Checked = true;
                    break;

                case Aspect_3_4:
                    item34.Checked = true;
                    break;

                case Aspect_4_5:
                    item45.Checked = true;
                    break;

                case Aspect_6_7:
                    item67.Checked = true;
                    break;

                case Aspect_5_6:
                    item56.Checked = true;
                    break;

                case Aspect_5_7:
                    item57.Checked = true;
                    break;
            }

            // Repaints the strip so the new check marks show at once.
            Invalidate();
        }

        private void InitInstance()
        {
            itemNone = new ToolStripMenuItem();
            item66 = new ToolStripMenuItem();
            item34 = new ToolStripMenuItem();
            item45 = new ToolStripMenuItem();
            item67 = new ToolStripMenuItem();
            item56 = new ToolStripMenuItem();
            item57 = new ToolStripMenuItem();

            // itemNone
            // 
            itemNone.Name = "itemNone";
            itemNone.Size = new System.Drawing.Size(140, 22);
            itemNone.Text = StringTable.STR_ASPECT_NONE;
            // The Tag is the value sent to the camera when this item is clicked, and it matches
            // the constants above.
            itemNone.Tag = 0;
            // 
            // item66
            // 
            item66.Name = "item66";
            item66.Size = new System.Drawing.Size(140, 22);
            item66.Text = StringTable.STR_ASPECT_6x6;
            item66.Tag = 1;
            // 
            // item34
            // 
            item34.Name = "item34";
            item34.Size = new System.Drawing.Size(140, 22);
            item34.Text = StringTable.STR_ASPECT_3x4;
            item34.Tag = 2;
            // 
            // item45
            // 
            item45.Name = "item45";
            item45.Size = new System.Drawing.Size(140, 22);
            item45.Text = StringTable.STR_ASPECT_4x5;
            item45.Tag = 3;
            // 
            // item67
            // 
            item67.Name = "item67";
            item67.Size = new System.Drawing.Size(140, 22);
            item67.Text = StringTable.STR_ASPECT_6x7;
            item67.Tag = 4;
            // 
            // item56
            // 
            item56.Name = "item56";
            item56.Size = new System.Drawing.Size(140, 22);
            item56.Text = StringTable.STR_ASPECT_5x6;
            item56.Tag = 5;
            // 
            // item57
            // 
            item57.Name = "item57";
            item57.Size = new System.Drawing.Size(140, 22);
            item57.Text = StringTable.STR_ASPECT_5x7;
            item57.Tag = 6;

            // 
            // contextAspect
            // 
            Items.AddRange(new ToolStripItem[] {itemNone, item66, item34, item45, item67, item56, item57});
            Name = "contextAspect";
        }
    }
}
