/*
 * Lets the user view and step through the camera's movie self-timer property. The constructor
 * builds an OLCWindow with images in four states for the values 0, 10 and 2, plus a PropertyList
 * of allowed values. setCameraController subscribes to the camera model and requests the current
 * value and the allowed list. The handlers move to the UI thread and update both the window and
 * the list. prev, next, first and last step the list, show the new value and send it to the
 * camera, and Enter opens a modal settings dialog.
 */
using CustomControl;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
    internal class OLCMovieSelfTimer : OLCItem {
        /// <summary>
        /// Every get and set request uses this ID, and both model event handlers ignore events for
        /// any other property.
        /// </summary>
        private const uint PROP_MOVIE_SELFTIMER = 0x01000458;
        private const int WM_KEYDOWN = 0x0100;

        private PropertyList<uint> propertyList;
        private string loc_base;
        private OLCWindow<uint> olc;
        private CameraController cameraController;
#region Designer
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // OLCMovieSelfTimer
            // 
            this.ResumeLayout(false);

        }
#endregion

        public OLCMovieSelfTimer() {
            Initialize();
        }
        private void Initialize() {
            this.Size = new Size(47, 32);
            propertyList = new PropertyList<uint>();
            propertyList.IsCyclic = true;
            // The step methods are run from the mouse wheel in reverse direction.
            this.mouseWheelReverse = true;

            olc = new OLCWindow<uint>();
            StatusChanged += olc.StatusChanged;
            loc_base = olc.addChildLocation(new Point(0, 0));
            olc.setOlcSize(this.Size);
            // Each value has its own normal, mouse-over, focused and disabled images at the same
            // child location; no images are registered here for any other value.
            olc.addNormal(0, new string[] { loc_base, "EU_DRV_MOVIE_INTERVAL_N" });
            olc.addMouseOver(0, new string[] { loc_base, "EU_DRV_MOVIE_INTERVAL_R" });
            olc.addFocused(0, new string[] { loc_base, "EU_DRV_MOVIE_INTERVAL_C" });
            olc.addDisable(0, new string[] { loc_base, "EU_DRV_MOVIE_INTERVAL_D" });
            olc.addNormal(10, new string[] { loc_base, "EU_DRV_TIME10_N" });
            olc.addMouseOver(10, new string[] { loc_base, "EU_DRV_TIME10_R" });
            olc.addFocused(10, new string[] { loc_base, "EU_DRV_TIME10_C" });
            olc.addDisable(10, new string[] { loc_base, "EU_DRV_TIME10_D" });
            olc.addNormal(2, new string[] { loc_base, "EU_DRV_TIME2_N" });
            olc.addMouseOver(2, new string[] { loc_base, "EU_DRV_TIME2_R" });
            olc.addFocused(2, new string[] { loc_base, "EU_DRV_TIME2_C" });
            olc.addDisable(2, new string[] { loc_base, "EU_DRV_TIME2_D" });
        }
        public void setCameraController(CameraController cameraController) {
            this.cameraController = cameraController;
            // The handlers are attached before the requests below, so events raised for this
            // property during those requests are not missed.
            this.cameraController.CameraModel.PropertyChanged += this.updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += this.updateList;
            //　初期値を設定する
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROP_MOVIE_SELFTIMER, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PROP_MOVIE_SELFTIMER));
        }
        private void updateValue(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyID == PROP_MOVIE_SELFTIMER) {
                if (this.InvokeRequired) {
                    // BeginInvoke queues the same call on the UI thread without blocking the
                    // caller, where InvokeRequired is false.
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // The window and the list both keep the current value, so the display and later
                // steps start from the camera's reported value.
                olc.CurrentValue = (uint)e.Data;
                propertyList.CurrentValue = (uint)e.Data;
                updateButton();
                this.Invalidate();
            }
        }
        //カメラモデルのPropertyDescChangeイベントをハンドル
        private void updateList(object sender, PropertyDescChangedEventArgs e) {
            if (e.PropertyID == PROP_MOVIE_SELFTIMER) {
                if (this.InvokeRequired) {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }
                //modelからPropertyDescの値変更をhandle
                EDSDKLib.EDSDK.EdsPropertyDesc desc = e.PropertyDesc;
                // The control is enabled only when the camera offers at least two choices; zero or
                // one disables it.
                Enabled = desc.NumElements >= 2;
                List<uint> list = new List<uint>();
                for (int i = 0; i < desc.NumElements; i++) {
                    // Only the first NumElements entries of PropDesc are valid, and just those are
                    // copied into the list.
                    list.Add((uint)desc.PropDesc[i]);
                }
                propertyList.AvailableList = list;
                updateButton();
                this.Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (olc != null) {
                olc.OnPaint(this, e);
            }
        }
        //以下はメソッドは，OLCItemにしたがい実装
        public override void prev() {
            // With no controller set, stepping does nothing and the list does not move.
            if (cameraController == null)
                return;
            // The list moves first, the new value is drawn at once, and then it is sent to the
            // camera. The camera's reply later returns through updateValue.
            uint val = propertyList.prev();
            olc.CurrentValue = val;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROP_MOVIE_SELFTIMER, 0, 4, val));
            updateButton();
        }
        public override void next() {
            if (cameraController == null)
                return;
            uint val = propertyList.next();
            olc.CurrentValue = val;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROP_MOVIE_SELFTIMER, 0, 4, val));
            updateButton();
        }
        public override void first() {
            if (cameraController == null)
                return;
            uint val = propertyList.first();
            olc.CurrentValue = val;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROP_MOVIE_SELFTIMER, 0, 4, val));
            updateButton();
        }
        public override void last() {
            if (cameraController == null)
                return;
            uint val = propertyList.last();
            olc.CurrentValue = val;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROP_MOVIE_SELFTIMER, 0, 4, val));
            updateButton();
        }
        /// <summary>
        /// These checks ask the list directly and work even before a controller is set.
        /// </summary>
        public override bool canPrev() {
            return propertyList.canPrev();
        }
        public override bool canNext() {
            return propertyList.canNext();
        }
        public override bool canFirst() {
            return propertyList.canFirst();
        }
        public override bool canLast() {
            return propertyList.canLast();
        }
        public override void showSettingDialog() {
            // The using block disposes the dialog once the modal ShowDialog returns.
            using (OLCSetMovieSelfTimer dialog = new OLCSetMovieSelfTimer()) {
                dialog.SetCameraController(cameraController);
                // Puts the dialog's top-left at this control's top-left in screen coordinates, so
                // Parent must be set.
                Point location = Parent.PointToScreen(new Point(this.Left, this.Top));
                dialog.Left = location.X;
                dialog.Top = location.Y;
                dialog.ShowDialog();
            }
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Enter on a key-down opens the dialog and returns true, so the base class does not
            // also handle it; all other keys go to the base class.
            if (msg.Msg == WM_KEYDOWN && keyData == Keys.Enter) {
                showSettingDialog();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
