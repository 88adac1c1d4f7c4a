/*
 * A control that shows the camera's flash zoom value as a text label over a state image, and lets
 * the user pick a new value from a dialog. Initialize builds an OLCWindow from the StroboResource
 * resources and registers a label for each of the ids 0 to 22 through setOlc. updateValue and
 * updateList, called by the base class's camera handlers, keep the current value and allowed list
 * in olc and propertyList. OnPaint lets olc draw and then adds a fitted text when the value is 0.
 * showSettingDialog refuses to open for ids 21 and 22 and otherwise writes the chosen value
 * through setProperty.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using EDSDKLib;

namespace BellaLin
{
    class OlcStrbZoom : OlcStrbItem
    {
        /// <summary>
        /// Paints the label for the current value in OnPaint, and its CurrentValue also decides the
        /// extra text and whether the dialog may open.
        /// </summary>
        private OLCWindow<int> olc;
        private PropertyList<int> propertyList;

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// These hold the keys that addChildLocation returns; setOlc here uses none of them,
        /// passing label lengths instead.
        /// </summary>
        private string loc_base = string.Empty;
        private string loc_1 = string.Empty;
        private string loc_2 = string.Empty;
        private string loc_3 = string.Empty;
        private string loc_4 = string.Empty;
        public OlcStrbZoom()
        {
            Initialize();
        }

        private void Initialize()
        {
            // This control is 10 pixels wider than the other items, and the child positions reach
            // x 32.
            Size = new Size(80, 32);

            propertyList = new PropertyList<int>();

            olc = new OLCWindow<int>();
            olc.Resource = new ResourceManager("BellaLin.StroboResource", GetType().Assembly);
            StatusChanged += olc.StatusChanged;

            loc_base = olc.addChildLocation(new Point(0, 0));
            loc_1 = olc.addChildLocation(new Point(32, 0));
            loc_2 = olc.addChildLocation(new Point(24, 0));
            loc_3 = olc.addChildLocation(new Point(18, 0));
            loc_4 = olc.addChildLocation(new Point(8, 0));
            olc.setOlcSize(Size);

            // The ids are not in label order: 9 to 14 cover 14 to 20, 1 to 7 cover 24 to 105, and
            // 15 to 20 cover 135 to 300.
            setOlc(9, "14");
            setOlc(10, "15");
            setOlc(11, "16");
            setOlc(12, "17");
            setOlc(13, "18");
            setOlc(14, "20");
            setOlc(1, "24");
            setOlc(2, "28");
            setOlc(3, "35");
            setOlc(4, "50");
            setOlc(5, "70");
            setOlc(6, "80");
            setOlc(7, "105");
            setOlc(15, "135");
            setOlc(16, "150");
            setOlc(17, "180");
            setOlc(18, "200");
            setOlc(19, "250");
            setOlc(20, "300");

            // Ids 0 and 21 get an empty label. For 0, OnPaint draws a StringTable text in its
            // place.
            setOlc(8, "AUTO");
            setOlc(0, "");
            setOlc(21, "");
            setOlc(22, "--");
        }

        /// <summary>
        /// Registers four entries per id, each the array {"0", resource name, label length, "Text:"
        /// plus the label}. For "135" the length element is "3", and for "" it is "0".
        /// </summary>
        private void setOlc(int id, string text)
        {
            string loc = "0";
            string txt = "Text:" + text;
            string locLength = text.Length.ToString();
            // Id 21 uses EU_STROBE_ZOOM_AT_BOUNCE_D and id 22 uses EU_FLASH_ZOOM_D in every state,
            // so these two look the same whether hovered, focused or disabled.
            if (id == 21)
            {
                olc.addNormal(id, new string[] { loc, "EU_STROBE_ZOOM_AT_BOUNCE_D", locLength, txt });
                olc.addMouseOver(id, new string[] { loc, "EU_STROBE_ZOOM_AT_BOUNCE_D" , locLength, txt });
                olc.addFocused(id, new string[] { loc, "EU_STROBE_ZOOM_AT_BOUNCE_D" , locLength, txt });
                olc.addDisable(id, new string[] { loc, "EU_STROBE_ZOOM_AT_BOUNCE_D"  , locLength, txt });
            }
            else if (id == 22)
            {
                olc.addNormal(id, new string[] { loc, "EU_FLASH_ZOOM_D", locLength, txt });
                olc.addMouseOver(id, new string[] { loc, "EU_FLASH_ZOOM_D",  locLength, txt });
                olc.addFocused(id, new string[] { loc, "EU_FLASH_ZOOM_D" ,  locLength, txt });
                olc.addDisable(id, new string[] { loc, "EU_FLASH_ZOOM_D" , locLength, txt });
            }
            else
            {
                // All other ids pair _N, _R, _C and _D with normal, mouse over, focused and
                // disabled.
                olc.addNormal(id, new string[] { loc, "EU_FLASH_ZOOM_N", locLength, txt });
                olc.addMouseOver(id, new string[] { loc, "EU_FLASH_ZOOM_R" , locLength, txt  });
                olc.addFocused(id, new string[] { loc, "EU_FLASH_ZOOM_C",locLength, txt   });
                olc.addDisable(id, new string[] { loc, "EU_FLASH_ZOOM_D"  , locLength, txt });
            }
        }

        #region Event methods
        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyID == propertyID)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // The value is unboxed as int and sent to both olc and propertyList before the
                // repaint.
                olc.CurrentValue = (int)e.Data;
                propertyList.CurrentValue = (int)e.Data;

                Invalidate();
            }
        }

        protected override void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == propertyID)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }
                List<int> availableList = new List<int>();
                // Only the first NumElements entries of PropDesc are copied; the labels registered
                // in Initialize stay as they are.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableList.Add(e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = availableList;


                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (olc == null) return;

            olc.OnPaint(this, e);
            // Value 0 has an empty label, so its text is drawn here on top of olc's output.
            if (olc.CurrentValue == 0)
            {
                SizeF sizeF = new SizeF();
                string msg = StringTable.STR_FLASH_ZOOM_WIDE;
                // The text must fit inside 6 pixels less than the width and 12 less than the
                // height: 74 by 20 at the default 80 by 32.
                SizeF size = new SizeF(this.Width - 6, this.Height - 12);

                // Tries point sizes 12 down to 6 and draws with the first one that fits both ways.
                // If even 6 is too large, nothing is drawn.
                for (int i = 12; i > 5; i--)
                {
                    Font f = new Font(Control.DefaultFont.FontFamily, (float)i);
                    sizeF = e.Graphics.MeasureString(msg, f);
                    if (sizeF.Height < size.Height && sizeF.Width < size.Width)
                    {
                        // Centres the measured text, using integer division for the offsets.
                        Point loc = new Point((Width - (int)sizeF.Width) / 2, (Height - (int)sizeF.Height) / 2);
                        // Uses the system default rendering when CurrentCulture.isNotAntiAlias()
                        // returns true, and anti-aliasing otherwise.
                        e.Graphics.TextRenderingHint = (CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias);
                        e.Graphics.DrawString(msg, f, new SolidBrush(Color.FromArgb(98, 103, 96)), loc);
                        break;
                    }

                }
            }

        }

        public override void showSettingDialog()
        {
            // Ids 21 and 22 are drawn with fixed images in every state, and clicking or pressing
            // Enter on them opens no dialog.
            if (olc.CurrentValue == 21 || olc.CurrentValue == 22)
                return;

            using (SetOlcStrbZoom setDialog = new SetOlcStrbZoom())
            {
                setDialog.SetAvailableList(propertyList.AvailableList);
                setDialog.CurrentValue = CurrentValue;
                // Converting through Parent gives this control's screen position, so the dialog
                // opens over it.
                Point p = Parent.PointToScreen(new Point(Left, Top));
                setDialog.Left = p.X;
                setDialog.Top = p.Y;
                setDialog.ShowDialog(ParentForm);

                // After the modal dialog closes, only a changed value is written, and nothing is
                // sent while IsBusy is true.
                if (setDialog.CurrentValue != currentValue)
                    setProperty(propertyID, setDialog.CurrentValue);
            }
        }
        #endregion
    }
}
