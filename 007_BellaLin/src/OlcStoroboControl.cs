/*
 * Two owner-drawn strobe setting controls derived from OlcStrbItem, each pairing an OLCWindow<int>
 * that paints status-dependent images with a PropertyList<int> that keeps the current and allowed
 * values. Camera callbacks arrive through updateValue and updateList, which ignore other property
 * IDs and re-post themselves onto the UI thread with BeginInvoke. They then update both objects
 * and call Invalidate, so OnPaint redraws from olc. showSettingDialog opens a modal picker at the
 * control's screen position and sends a new value through setProperty only when the picked value
 * differs. The output-level control draws its own centred label in a font sized once at
 * construction; the flash-frequency control instead rebuilds its olc entries from the allowed
 * list, and olc draws the number text.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace BellaLin
{
    #region Strb Output Level
    internal class OlcStrbOutputLevel : OlcStrbItem
    {
        /// <summary>
        /// Holds the drawn images and the current value that OnPaint switches on.
        /// </summary>
        private OLCWindow<int> olc;
        /// <summary>
        /// Keeps the allowed values, which showSettingDialog hands to the picker dialog.
        /// </summary>
        private PropertyList<int> propertyList;

        /// <summary>
        /// Chosen once by the sizing loop in Initialize, then reused by OnPaint and passed to the
        /// dialog so both draw text at the same size.
        /// </summary>
        private Font textFont;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;

        public OlcStrbOutputLevel()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Set before setOlcSize and before measuring, because maxSize below is derived from
            // Width and Height: 110x32 gives a text limit of 104x20.
            this.Size = new Size(110, 32);


            propertyList = new PropertyList<int>();

            olc = new OLCWindow<int>();
            // Forwards the control's status changes to olc so that it can pick the matching
            // Normal, MouseOver, Focused or Disable image.
            this.StatusChanged += new System.EventHandler(olc.StatusChanged);

            olc.addChildLocation(new Point(0, 0));
            olc.addChildLocation(new Point(8, 0));
            olc.addChildLocation(new Point(23, 0));
            olc.addChildLocation(new Point(38, 0));
            olc.addChildLocation(new Point(45, 0));

            olc.setOlcSize(this.Size);

            //Local
            var normal = OLCItem.ItemStatus.Normal;
            var mouserover = OLCItem.ItemStatus.MouseOver;
            var focus = OLCItem.ItemStatus.Focused;
            var disable = OLCItem.ItemStatus.Disable;

            int id;
            id = 0;
            // Ids 0, 1 and 2 get identical image sets, so the background never changes with the
            // value; only the label drawn in OnPaint tells them apart.
            olc.add(this, normal, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_N) });
            olc.add(this, mouserover, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_R) });
            olc.add(this, focus, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_C) });
            olc.add(this, disable, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_D) });
            id = 1;
            olc.add(this, normal, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_N) });
            olc.add(this, mouserover, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_R) });
            olc.add(this, focus, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_C) });
            olc.add(this, disable, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_D) });
            id = 2;
            olc.add(this, normal, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_N) });
            olc.add(this, mouserover, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_R) });
            olc.add(this, focus, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_C) });
            olc.add(this, disable, id, new[] { new KeyValuePair<int, Image>(0, StroboResource.EU_ETTLII_D) });



            SizeF size = SizeF.Empty;
            // The longer of the two strings, by character count rather than pixel width, is
            // measured, so the chosen font is meant to fit either one.
            string message = StringTable.STR_FLASH_ETTLII_EVALUATIVE.Length > StringTable.STR_FLASH_ETTLII_AVERAGE.Length ? StringTable.STR_FLASH_ETTLII_EVALUATIVE : StringTable.STR_FLASH_ETTLII_AVERAGE;
            SizeF maxSize = new SizeF(this.Width - 6, this.Height - 12);
            Graphics g = this.CreateGraphics();

            // Tries bold sizes 12 down to 6 and keeps the first that fits strictly inside maxSize.
            // If none fits, the loop ends on i = 6, so textFont is left at size 6.
            for (int i = 12; i > 5; i--)
            {
                textFont = new System.Drawing.Font(Control.DefaultFont.FontFamily, (float)i, System.Drawing.FontStyle.Bold);
                size = g.MeasureString(message, textFont);
                if (size.Height < maxSize.Height && size.Width < maxSize.Width)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 is applied to e.Data for both olc and propertyList, so the painted value
        /// and the value offered to the dialog stay equal.
        /// </summary>
        protected override void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                olc.CurrentValue = Convert.ToInt32(e.Data);
                this.propertyList.CurrentValue = Convert.ToInt32(e.Data);
                this.Invalidate();
            }

        }

        /// <summary>
        /// Copies the first NumElements entries of PropDesc; NumElements 0 yields an empty list.
        /// Only the allowed list changes here, because the image entries are fixed at ids 0 to 2.
        /// </summary>
        protected override void updateList(Object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                List<int> list = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add(e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = list;

                this.Invalidate();
            }

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (olc != null)
            {
                olc.OnPaint(this, e);

                SizeF stringSize = SizeF.Empty;
                Color stringColor = Color.Black;
                string message = string.Empty;

                // A value outside 0 to 2 leaves message empty, so only the background image shows.
                switch (olc.CurrentValue)
                {
                    case 0:
                        message = StringTable.STR_FLASH_OUTPUTLEVEL_MIN;
                        break;
                    case 1:
                        message = StringTable.STR_FLASH_OUTPUTLEVEL_MED;
                        break;
                    case 2:
                        message = StringTable.STR_FLASH_OUTPUTLEVEL_MAX;
                        break;
                    default:
                        break;
                }
                SizeF maxSize = new SizeF(this.Width - 6, this.Height - 12);

                stringSize = e.Graphics.MeasureString(message, textFont);
                // Centres the text, e.g. width 110 and text width 60 give x = (110 - 60) / 2 = 25.
                var pos = new Point((this.Width - (int)stringSize.Width) / 2, (this.Height - (int)stringSize.Height) / 2);
                // Anti-aliasing is turned off when the culture reports isNotAntiAlias, and the
                // dialog receives the same setting below.
                e.Graphics.TextRenderingHint = ((CurrentCulture.isNotAntiAlias() == true) ?
                         TextRenderingHint.SystemDefault : TextRenderingHint.AntiAlias);


                e.Graphics.DrawString(message, textFont, new SolidBrush(stringColor), pos);
            }
        }

        /// <summary>
        /// Does not touch olc or propertyList; they change only when updateValue later receives the
        /// property.
        /// </summary>
        public override void showSettingDialog()
        {
            using (SetOlcStrbOutputLevel sub = new SetOlcStrbOutputLevel())
            {
                sub.SetAvailableList(propertyList.AvailableList);
                sub.CurrentValue = this.CurrentValue;

                // Left and Top are relative to Parent, so the point goes through
                // Parent.PointToScreen to put the dialog's top-left over this control; this needs
                // a non-null Parent.
                Point cPoint = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                sub.Left = cPoint.X;
                sub.Top = cPoint.Y;
                sub.TextFont = textFont;
                sub.TextRendering = ((CurrentCulture.isNotAntiAlias() == true) ?
                         TextRenderingHint.SystemDefault : TextRenderingHint.AntiAlias);

                sub.ShowDialog(this.ParentForm);

                if (sub.CurrentValue != this.currentValue)
                {
                    this.setProperty(this.propertyID, sub.CurrentValue);
                }
            }
        }
    }
    #endregion

    #region Strb Flash Frequency
    /// <summary>
    /// Unlike the output-level control, the value text is stored inside the olc entries and drawn
    /// by olc itself.
    /// </summary>
    public class OlcStrbFlashFrequencyEx : OlcStrbItem
    {
        private OLCWindow<int> olc;
        private PropertyList<int> propertyList;

        private string title = string.Empty;
        public string Title { get { return this.title; } set { this.title = value; } }

        /// <summary>
        /// These hold the keys returned by addChildLocation; setOlc uses loc_1 for the placeholder
        /// entry.
        /// </summary>
        string loc_base = string.Empty;
        string loc_1 = string.Empty;
        string loc_2 = string.Empty;
        string loc_3 = string.Empty;
        string loc_4 = string.Empty;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;

        public OlcStrbFlashFrequencyEx()
        {
            Initialize();
        }

        private void Initialize()
        {
            this.Size = new Size(70, 32);

            propertyList = new PropertyList<int>();

            olc = new OLCWindow<int>();

            // setOlc passes image names as strings, and olc resolves them through this
            // ResourceManager over StroboResource.
            olc.Resource = new System.Resources.ResourceManager("BellaLin.StroboResource", this.GetType().Assembly);
            this.StatusChanged += new System.EventHandler(olc.StatusChanged);
            // Offsets step 6 pixels leftward from 24 to 0.
            loc_base = olc.addChildLocation(new Point(0, 0));
            loc_1 = olc.addChildLocation(new Point(24, 0));
            loc_2 = olc.addChildLocation(new Point(18, 0));
            loc_3 = olc.addChildLocation(new Point(12, 0));
            loc_4 = olc.addChildLocation(new Point(6, 0));

            olc.setOlcSize(this.Size);

            // Only id 0 exists at first, so "--" is shown until updateList supplies the real
            // values.
            List<int> list = new List<int>();
            list.Add(0); //--- Unknown
            createOlc(list);
        }

        /// <summary>
        /// Id 0 becomes "--" and any other id its decimal text, e.g. the list {0, 1, 10} yields
        /// "--", "1" and "10".
        /// </summary>
        private void createOlc(List<int> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int id = list[i];
                if (id == 0)
                {
                    setOlc(id, "--");
                }
                else
                {
                    setOlc(id, id.ToString());
                }
            }
        }

        /// <summary>
        /// Each entry is an array holding "0", an image name whose suffix N, R, C or D follows the
        /// status, a location key and the "Text:"-prefixed label.
        /// </summary>
        private void setOlc(int id, string text)
        {
            string location = "0";
            string data = "Text:" + text;
            if (id == 0)
            {
                olc.addNormal(id, new string[] { location, "EU_FLASH_COUNT_N", loc_1, data });
                olc.addMouseOver(id, new string[] { location, "EU_FLASH_COUNT_R", loc_1, data });
                olc.addFocused(id, new string[] { location, "EU_FLASH_COUNT_C", loc_1, data });
                olc.addDisable(id, new string[] { location, "EU_FLASH_COUNT_D", loc_1, data });
            }
            else
            {
                // Non-zero ids use the label's length as the location key, e.g. id 12 gives text
                // "12" and key "2".
                string strLocId = (text.Length).ToString();
                olc.addNormal(id, new string[] { location, "EU_FLASH_COUNT_N", strLocId, data });
                olc.addMouseOver(id, new string[] { location, "EU_FLASH_COUNT_R", strLocId, data });
                olc.addFocused(id, new string[] { location, "EU_FLASH_COUNT_C", strLocId, data });
                olc.addDisable(id, new string[] { location, "EU_FLASH_COUNT_D", strLocId, data });
            }
        }


        protected override void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                olc.CurrentValue = Convert.ToInt32(e.Data);
                this.propertyList.CurrentValue = Convert.ToInt32(e.Data);
                this.Invalidate();
            }

        }

        protected override void updateList(Object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                List<int> list = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add(e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = list;
                // The entries are rebuilt before Invalidate so that newly allowed values have
                // something to draw.
                createOlc(list);

                this.Invalidate();
            }

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (olc != null)
            {
                // All drawing, including the number text, is left to olc.
                olc.OnPaint(this, e);
            }
        }

        public override void showSettingDialog()
        {
            using (setOlcStrbFlashFrequencyEx sub = new setOlcStrbFlashFrequencyEx())
            {
                sub.SetAvailableList(propertyList.AvailableList);
                sub.CurrentValue = this.CurrentValue;

                // Same placement as the output-level dialog, so Parent must be set.
                Point cPoint = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                sub.Left = cPoint.X;
                sub.Top = cPoint.Y;

                sub.ShowDialog(this.ParentForm);

                if (sub.CurrentValue != this.currentValue)
                {
                    this.setProperty(this.propertyID, sub.CurrentValue);
                }
            }
        }

    }
    #endregion
}
