/*
 * A control that shows the camera's shutter sync setting as one of three images and lets the user
 * pick a new value from a dialog. Initialize creates an OLCWindow, registers five child positions
 * and adds four state images at each of the first three. The base class's camera handlers call
 * updateValue, which passes the current value to olc and propertyList, and updateList, which
 * stores the allowed values for the dialog. OnPaint hands drawing to olc. showSettingDialog writes
 * the chosen value through setProperty.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using EDSDKLib;

namespace BellaLin
{
    class OlcStrbShutterSync : OlcStrbItem
    {
        /// <summary>
        /// Does all painting in OnPaint and follows the base Status through StatusChanged.
        /// </summary>
        private OLCWindow<int> olc;
        /// <summary>
        /// Holds the current and allowed values; only AvailableList is read back, for the dialog.
        /// </summary>
        private PropertyList<int> propertyList;

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public OlcStrbShutterSync()
        {
            Initialize();
        }

        private void Initialize()
        {
            Size = new Size(70, 32);

            propertyList = new PropertyList<int>();

            // No Resource manager is set here; the images are passed directly from StroboResource
            // instead.
            olc = new OLCWindow<int>();
            StatusChanged += olc.StatusChanged;
            
            // The returned keys are discarded; the add calls below refer to positions by index
            // instead, 0 being the first one registered.
            olc.addChildLocation(new Point(0, 0));
            olc.addChildLocation(new Point(8, 0));
            olc.addChildLocation(new Point(23, 0));
            olc.addChildLocation(new Point(38, 0));
            olc.addChildLocation(new Point(45, 0));
            olc.setOlcSize(Size);

            // These locals only shorten the add calls that follow.
            OLCItem.ItemStatus normal = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus mouseover = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus focused = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus disable = OLCItem.ItemStatus.Disable;

            int parentLocIndex;

            // Each position gets one image per state, all under key 0: the 1stCURTAIN images at
            // index 0, 2ndCURTAIN at 1, and HISPEED at 2.
            parentLocIndex = 0;
            olc.add(this, normal, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_1stCURTAIN_N));
            olc.add(this, mouseover, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_1stCURTAIN_R));
            olc.add(this, focused, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_1stCURTAIN_C));
            olc.add(this, disable, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_1stCURTAIN_D));

            parentLocIndex = 1;
            olc.add(this, normal, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_2ndCURTAIN_N));
            olc.add(this, mouseover, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_2ndCURTAIN_R));
            olc.add(this, focused, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_2ndCURTAIN_C));
            olc.add(this, disable, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_2ndCURTAIN_D));

            parentLocIndex = 2;
            olc.add(this, normal, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_HISPEED_N));
            olc.add(this, mouseover, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_HISPEED_R));
            olc.add(this, focused, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_HISPEED_C));
            olc.add(this, disable, parentLocIndex, new KeyValuePair<int, Image>(0, StroboResource.EU_SHUTTER_SYNC_HISPEED_D));
        }

        #region Event methods
        protected override void updateValue(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyID == propertyID) {
                // Camera events can arrive on another thread, so the call is queued to the UI
                // thread with the same arguments and runs again there.
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // Data is unboxed as int, so the event for this property must carry an int.
                olc.CurrentValue = (int)e.Data;
                propertyList.CurrentValue = (int)e.Data;
                Invalidate();
            }
        }

        protected override void updateList(object sender, PropertyDescChangedEventArgs e) {
            if (e.PropertyID == propertyID)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }
                List<int> availableList = new List<int>();
                // Only the first NumElements entries of PropDesc are taken.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableList.Add(e.PropertyDesc.PropDesc[i]);
                }
                // The list is kept only for the dialog; the registered images are not rebuilt from
                // it.
                propertyList.AvailableList = availableList;


                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // olc is created in the constructor, so this check matters only for a paint that runs
            // before construction finishes.
            if (olc == null) return;

            olc.OnPaint(this, e);

        }

        public override void showSettingDialog()
        {
            using (SetOlcStrbShutterSync setDialog = new SetOlcStrbShutterSync())
            {
                // The dialog is offered only the values the camera last reported; before any
                // report this is whatever propertyList holds at start.
                setDialog.SetAvailableList(propertyList.AvailableList);
                setDialog.CurrentValue = CurrentValue;
                // Converting Left and Top through Parent gives this control's screen position, so
                // the dialog opens over it.
                Point p = Parent.PointToScreen(new Point(Left, Top));
                setDialog.Left = p.X;
                setDialog.Top = p.Y;
                setDialog.ShowDialog(ParentForm);

                // After the modal dialog closes, only a changed value is sent, and setProperty
                // ignores it while IsBusy is true.
                if (setDialog.CurrentValue != currentValue)
                    setProperty(propertyID, setDialog.CurrentValue);
            }
        }
        #endregion
    }
}
