/*
 * A control that shows the camera's flash count value and lets the user pick a new one from a
 * dialog. Initialize sets up an OLCWindow that does all the drawing, registers its child
 * positions, and seeds it with a single entry for value 0. Camera events arrive through the base
 * class's propertyChanged and propertyDescChanged, which call updateValue and updateList here.
 * updateValue moves the current value into olc and propertyList, while updateList rebuilds the
 * entries from the camera's allowed values. showSettingDialog sends the chosen value back through
 * the base setProperty.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using EDSDKLib;

namespace BellaLin
{
    class OlcStrbFlashCount : OlcStrbItem
    {
        /// <summary>
        /// Passed to the setting dialog as its title; it stays empty unless a caller sets Title.
        /// </summary>
        private string title = string.Empty;
        /// <summary>
        /// Receives the current value and every StatusChanged event, and paints this control in
        /// OnPaint.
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
        /// These hold the keys that addChildLocation returns for the positions registered in
        /// Initialize; of them, setOlc passes on only loc_1, for id 0.
        /// </summary>
        private string loc_base = string.Empty;
        private string loc_1 = string.Empty;
        private string loc_2 = string.Empty;
        private string loc_3 = string.Empty;
        private string loc_4 = string.Empty;
        public OlcStrbFlashCount()
        {
            Initialize();
        }

        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }


        private void Initialize()
        {
            Size = new Size(70, 32);
            propertyList = new PropertyList<int>();

            olc = new OLCWindow<int>();
            olc.Resource = new ResourceManager("BellaLin.StroboResource", GetType().Assembly);
            // Forwarding StatusChanged lets olc follow the Normal, MouseOver, Focused and Disable
            // states that the base class sets.
            StatusChanged += olc.StatusChanged;

            // The x offsets shrink from 24 to 6 in steps of 6 after the base at 0.
            loc_base = olc.addChildLocation(new Point(0, 0));
            loc_1 = olc.addChildLocation(new Point(24, 0));
            loc_2 = olc.addChildLocation(new Point(18, 0));
            loc_3 = olc.addChildLocation(new Point(12, 0));
            loc_4 = olc.addChildLocation(new Point(6, 0));
            olc.setOlcSize(Size);

            // Until the camera reports its allowed values, only id 0 is registered, and it is
            // drawn as "--".
            createOlc(new List<int>(new int[] { 0 }));
        }
        private void createOlc(List<int> list)
        {
            List<int> flashCountList = list;

            for (int i = 0; i < flashCountList.Count; ++i)
            {
                int count = flashCountList[i];

                // A count of 0 is shown as "--" instead of the digit.
                if (count == 0)
                {
                    setOlc(count, "--");
                }
                else
                {
                    setOlc(count, count.ToString());
                }
            }
        }


        /// <summary>
        /// Registers one drawing entry per state for the id, pairing the _N, _R, _C and _D
        /// resources with addNormal, addMouseOver, addFocused and addDisable. Each entry is the
        /// array {"0", resource name, third element, "Text:" plus the label}.
        /// </summary>
        private void setOlc(int id, string text)
        {
            string loc = "0";
            string txt = "Text:" + text;

            // For id 0 the third element is the stored loc_1 key, not a length.
            if (id == 0)
            {
                olc.addNormal(id, new string[] { loc, "EU_FLASH_COUNT_N", loc_1, txt });
                olc.addMouseOver(id, new string[] { loc, "EU_FLASH_COUNT_R", loc_1, txt });
                olc.addFocused(id, new string[] { loc, "EU_FLASH_COUNT_C", loc_1, txt });
                olc.addDisable(id, new string[] { loc, "EU_FLASH_COUNT_D", loc_1, txt });
                return;
            }

            // For any other id the third element is the label's character count as a string, so a
            // count of 12 gives "2" and a count of 5 gives "1".
            string loc_length = text.Length.ToString();

            olc.addNormal(id, new string[] { loc, "EU_FLASH_COUNT_N", loc_length, txt });
            olc.addMouseOver(id, new string[] { loc, "EU_FLASH_COUNT_R", loc_length, txt });
            olc.addFocused(id, new string[] { loc, "EU_FLASH_COUNT_C", loc_length, txt });
            olc.addDisable(id, new string[] { loc, "EU_FLASH_COUNT_D", loc_length, txt });

        }


        #region Event methods
        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == propertyID)
            {
                // Camera events can arrive off the UI thread, so the call is queued with the same
                // arguments and runs again on the control's thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // The data is unboxed as int, so it must carry an int for this property.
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
                // Only the first NumElements entries of PropDesc are copied; the rest of the array
                // is ignored.
                List<int> availableList = new List<int>();
                for (int i = 0; i < e.PropertyDesc.NumElements; ++i)
                {
                    availableList.Add(e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = availableList;
                // Every allowed value is registered again with setOlc, which keeps the labels in
                // step with what the camera accepts.
                createOlc(availableList);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (olc == null)
                return;

            olc.OnPaint(this, e);
        }

        public override void showSettingDialog()
        {
            // The using block disposes the dialog after ShowDialog returns and the result has been
            // read.
            using (SetOlcStrbCount setDialog = new SetOlcStrbCount())
            {
                setDialog.SetAvailableList(propertyList.AvailableList);
                setDialog.CurrentValue = CurrentValue;
                setDialog.Title = this.title;
                // Left and Top are relative to the parent, so converting through Parent puts the
                // dialog exactly over this control on screen.
                Point p = Parent.PointToScreen(new Point(Left, Top));
                setDialog.Left = p.X;
                setDialog.Top = p.Y;
                setDialog.ShowDialog(ParentForm);

                // ShowDialog blocks until the dialog closes. A value is sent only if it differs,
                // and setProperty drops it silently while IsBusy is true.
                if (setDialog.CurrentValue != currentValue)
                    setProperty(propertyID, setDialog.CurrentValue);
            }
        }
        #endregion
    }
}
