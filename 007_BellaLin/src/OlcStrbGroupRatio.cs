/*
 * Shows one flash firing-group setting as a Windows Forms control that draws a picture for the
 * current value, with a text label over some pictures. Initialize gives each of nine image slots a
 * picture for the normal, hover, focused and disabled states, and picks a bold font from size 12
 * down that fits the label. Camera notifications reach updateValue and updateList, which move onto
 * the UI thread, record flash mode, type and target, swap slot pictures to match, and store the
 * current and allowed values. OnPaint draws the pictures first and the label on top.
 * showSettingDialog opens a modal dialog seeded with this state and sends back a changed value.
 */
namespace BellaLin
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using static EDSDKLib.EdsCFParse;

    /// <summary>
    /// Keeps two copies of the value: olc holds the value and the pictures that OnPaint draws, and
    /// propertyList holds the value and the allowed values handed to the dialog.
    /// </summary>
    internal class OlcStrbGroupRatio : OlcStrbItem
    {
        private OLCWindow<int> olc;

        private PropertyList<int> propertyList;

        /// <summary>
        /// Left margin in pixels: it shrinks the width used for the font fit (115 - 60 = 55) and is
        /// the X where OnPaint draws the label for value 3.
        /// </summary>
        private int offsetX = 60;

        /// <summary>
        /// Vertical margin, taken twice off the height in the font fit; it is never set, so it
        /// stays 0 and the full 32-pixel height is used.
        /// </summary>
        private int offsetY;

        private Font textFont;

        private OLCItem.ItemStatus normal = OLCItem.ItemStatus.Normal;

        private OLCItem.ItemStatus mouseOver = OLCItem.ItemStatus.MouseOver;

        private OLCItem.ItemStatus focused = OLCItem.ItemStatus.Focused;

        private OLCItem.ItemStatus disable = OLCItem.ItemStatus.Disable;

        /// <summary>
        /// Last flash type and flash mode from updateValue; both stay 0 until their first
        /// notification, so earlier paints and dialogs treat them as 0.
        /// </summary>
        private int flashType;

        private int flashMode;

        private IContainer components;

        public OlcStrbGroupRatio()
        {
            this.Initialize();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        private void Initialize()
        {
            // The size is set before setOlcSize and the font fit below, since both read it.
            this.Size = new Size(115, 32);
            this.propertyList = new PropertyList<int>();
            this.olc = new OLCWindow<int>();
            this.StatusChanged += new System.EventHandler(this.olc.StatusChanged);
            // Five child positions along the top edge, all at Y 0 and spaced by the given X
            // offsets.
            this.olc.addChildLocation(new Point(0, 0));
            this.olc.addChildLocation(new Point(8, 0));
            this.olc.addChildLocation(new Point(23, 0));
            this.olc.addChildLocation(new Point(38, 0));
            this.olc.addChildLocation(new Point(45, 0));
            this.olc.setOlcSize(this.Size);
            // Each index block below registers four pictures, one per status, for one slot;
            // updateValue later swaps the pictures in slots 0, 2, 3 and 5.
            int index = 0;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL_D));
            index = 1;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_AB_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_AB_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_AB_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_AB_D));
            index = 2;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_D));
            index = 3;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL_D));
            index = 4;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_AB_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_AB_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_AB_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_AB_D));
            index = 5;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_D));
            index = 6;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_A_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_A_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_A_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_A_D));
            index = 7;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_B_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_B_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_B_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ONLY_B_D));
            index = 8;
            this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_RATIO_OFF_N));
            this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_RATIO_OFF_R));
            this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_RATIO_OFF_C));
            this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_RATIO_OFF_D));
            // The font is sized against the group-all label alone, since OnPaint draws no other
            // text.
            var textSize = SizeF.Empty;
            var text = StringTable.STR_FLASH_GROUP_ALL;
            var rectSize = new SizeF(
                this.Width - this.offsetX,
                this.Height - this.offsetY * 2);
            var g = this.CreateGraphics();
            // Tries sizes 12 down to 6 and keeps the first font whose label is under 55 by 32
            // pixels. If none fits, the loop ends with textFont at size 6, so a font is always
            // set.
            for (int size = 12; size > 5; size--)
            {
                this.textFont = new Font(
                    Control.DefaultFont.FontFamily,
                    size,
                    FontStyle.Bold);
                textSize = g.MeasureString(text, this.textFont);
                if (textSize.Height < rectSize.Height &&
                    textSize.Width < rectSize.Width)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns 0, 1 or 2, and the checks run in this order: 0 for the four listed model IDs,
        /// even when the model lacks the second strobe-setting support; otherwise 1 when that
        /// support is missing; otherwise 2. Each call reads the camera model again, and
        /// cameraController must be non-null.
        /// </summary>
        public int GroupDisplayAllType
        {
            get
            {
                var modelId = this.cameraController.CameraModel.ModelID;
                if (modelId == 0x80000218 ||
                    modelId == 0x80000250 ||
                    modelId == 0x80000281 ||
                    modelId == 0x80000270)
                {
                    return 0;
                }

                if (!this.cameraController.CameraModel.IsSupportStroboSetting2)
                {
                    return 1;
                }

                return 2;
            }
        }

        /// <summary>
        /// Must run on the thread that created the control, because it changes olc pictures and
        /// calls Invalidate; calls from other threads are posted back to it with BeginInvoke.
        /// </summary>
        protected override void updateValue(
            object sender, PropertyChangedEventArgs e)
        {
            // 自分が生成したスレッドでなければInvoke
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                    new PropertyChangedEventHandler(this.updateValue),
                    new object[] { sender, e });
                return;
            }

            // The target flash is only stored here; showSettingDialog passes it to the dialog.
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_TargetFlash)
            {
                this.targetFlash = (int)e.Data;
            }

            // After a flash mode change, a fresh notification for this control's own property is
            // queued with the present olc value. The slot pictures then get rebuilt for the new
            // mode even though the setting itself has not changed. It runs later through
            // BeginInvoke, after this call returns.
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashMode)
            {
                this.flashMode = (int)e.Data;
                this.BeginInvoke(
                    new PropertyChangedEventHandler(this.updateValue),
                    new object[]
                    {
                        sender,
                        new PropertyChangedEventArgs(
                            this.propertyID,
                            0,
                            this.olc.CurrentValue)
                    });
            }

            // The stored type chooses the slot 2 pictures in the next rebuild, which comes with
            // the next value notification for this property.
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_StroboType)
            {
                this.flashType = (int)e.Data;
            }

            if (e.PropertyID == this.propertyID)
            {
                // Type 0 keeps the slot 0 and 3 pictures from Initialize; types 1 and 2 replace
                // them with the ALL2 or ALL3 sets.
                var isGroupDisplayAllType = this.GroupDisplayAllType;

                if (isGroupDisplayAllType == 1)
                {
                    int index = 0;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL2_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL2_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL2_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL2_D));

                    index = 3;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL2_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL2_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL2_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL2_D));
                }

                if (isGroupDisplayAllType == 2)
                {
                    int index = 0;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL3_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL3_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL3_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ALL3_D));

                    index = 3;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL3_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL3_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL3_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ALL3_D));
                }

                // With flash type 2, only slot 2 changes, to the macro pictures, with the M set
                // when flashMode is non-zero; slot 5 keeps whatever it last had. With another
                // type, slots 2 and 5 get the M pictures when flashMode is non-zero. Otherwise
                // they get the same plain pictures Initialize set.
                if (this.flashType == 2)
                {
                    int index = 2;
                    if (this.flashMode != 0)
                    {
                        this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_MACRO_ABC_N));
                        this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_MACRO_ABC_R));
                        this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_MACRO_ABC_C));
                        this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_MACRO_ABC_D));
                    }
                    else
                    {
                        this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_MACRO_ABC_N));
                        this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_MACRO_ABC_R));
                        this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_MACRO_ABC_C));
                        this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_MACRO_ABC_D));
                    }
                }
                else if (this.flashMode != 0)
                {
                    int index = 2;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_ABC_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_ABC_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_ABC_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_ABC_D));

                    index = 5;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_BUILTIN_ABC_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_BUILTIN_ABC_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_BUILTIN_ABC_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_M_BUILTIN_ABC_D));
                }
                else
                {
                    int index = 2;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_ABC_D));

                    index = 5;
                    this.olc.add(this, this.normal, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_N));
                    this.olc.add(this, this.mouseOver, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_R));
                    this.olc.add(this, this.focused, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_C));
                    this.olc.add(this, this.disable, index, new KeyValuePair<int, Image>(0, StroboResource.EU_FIRING_GROUP_BUILTIN_ABC_D));
                }

                // The value is stored only after the pictures are swapped, and the repaint is
                // requested last, so it shows the new value with the new pictures.
                this.olc.CurrentValue = (int)e.Data;
                this.propertyList.CurrentValue = (int)e.Data;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The property check comes before the thread check, so notifications for other properties
        /// are dropped without being posted to the UI thread.
        /// </summary>
        protected override void updateList(
            object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                // 自分が生成したスレッドでなければInvoke
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                        new PropertyDescChangedEventHandler(this.updateList),
                        new object[] { sender, e });
                    return;
                }

                // Copies the first NumElements entries of PropDesc into a new list, so the allowed
                // values become an empty list when NumElements is 0.
                var stepValues = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    stepValues.Add(e.PropertyDesc.PropDesc[i]);
                }

                // The new list is read only by showSettingDialog; the picture shown stays the
                // same.
                this.propertyList.AvailableList = stepValues;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var point = new Point(0, 0);
            // The olc pictures are drawn first so the label below sits on top of them.
            if (this.olc != null)
            {
                this.olc.OnPaint(this, e);
            }

            var size = SizeF.Empty;
            var textColor = Color.Black;
            var text = string.Empty;
            if (this.cameraController != null)
            {
                // Text is drawn only for display type 1 with value 0 or 3, the same numbers as the
                // slots that got the ALL2 pictures. In every other case text stays empty and size
                // stays zero.
                if (this.GroupDisplayAllType == 1)
                {
                    switch (this.olc.CurrentValue)
                    {
                        // Centred across the whole control: a label 41 pixels wide gives X = (115
                        // - 41) / 2 = 37.
                        case 0:
                            text = StringTable.STR_FLASH_GROUP_ALL;
                            size = e.Graphics.MeasureString(
                                text, this.textFont);
                            point.X = (this.Width - (int)size.Width) / 2;
                            break;
                        // Value 3 puts the label at X 60, right of the picture area, and it is not
                        // centred.
                        case 3:
                            text = StringTable.STR_FLASH_GROUP_ALL;
                            size = e.Graphics.MeasureString(
                                text, this.textFont);
                            point.X = this.offsetX;
                            break;
                    }
                }
            }

            // Centred top to bottom: a 14-pixel-high label gives Y = (32 - 14) / 2 = 9. With no
            // label the height is 0, so Y is 16 and DrawString still runs with an empty string.
            point.Y = (this.Height - (int)size.Height) / 2;
            // Anti-aliasing depends on CurrentCulture.isNotAntiAlias, and the dialog gets the same
            // choice below so its text matches.
            e.Graphics.TextRenderingHint =
                CurrentCulture.isNotAntiAlias() ?
                TextRenderingHint.SystemDefault : TextRenderingHint.AntiAlias;
            e.Graphics.DrawString(
                text, this.textFont, new SolidBrush(textColor), point);
        }

        /// <summary>
        /// Runs on the UI thread and blocks until the dialog closes. Parent, ParentForm and
        /// cameraController must be set before it is called, since it reads all three.
        /// </summary>
        public override void showSettingDialog()
        {
            using (var dialog = new SetOlcStrbGroupRatio())
            {
                // ETTL2 is true only when the last flash mode was 0, so it is also true before any
                // flash mode notification has arrived.
                dialog.ETTL2 = (this.flashMode == 0);
                dialog.DisplayAllType = this.GroupDisplayAllType;
                dialog.TargetFlash = (EdsStroboTragetFlash)this.targetFlash;
                dialog.StroboType = (EdsStroboType)this.flashType;
                dialog.SetAvailableList(this.propertyList.AvailableList);
                // The dialog gets the same font and rendering as this control, so its labels look
                // the same.
                dialog.CurrentValue = this.CurrentValue;
                dialog.TextFont = this.textFont;
                dialog.TextRendering =
                    CurrentCulture.isNotAntiAlias() ?
                    TextRenderingHint.SystemDefault : TextRenderingHint.AntiAlias;
                // Left and Top are in the parent's coordinates, so the parent converts them to
                // screen coordinates. This puts the dialog's top-left corner over the control.
                var location = this.Parent.PointToScreen(
                    new Point(this.Left, this.Top));
                dialog.Left = location.X;
                dialog.Top = location.Y;
                dialog.ShowDialog(this.ParentForm);
                // The camera property is set only when the chosen value differs from the stored
                // one. The control itself is not changed here; it updates when the resulting
                // notification reaches updateValue.
                if (dialog.CurrentValue != this.currentValue)
                {
                    this.setProperty(this.propertyID, dialog.CurrentValue);
                }
            }
        }
    }
}
