/*
 * Shows the camera's metering mode as an image button and lets the user step through the modes the
 * camera reports as available. The control hides itself depending on live-view state. Values are
 * the camera's uint metering-mode codes, used both as olc image keys and as propertyList entries.
 * Events from the handlers attached in setCameraController are marshalled to the UI thread:
 * MeteringMode values update the display and list position, MeteringMode descriptions rebuild the
 * available list and the enabled state, and EVF output-device or EVF-mode changes recompute
 * visibility. Navigation sends the new value back to the camera, and Enter opens a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
    /// <summary>
    /// 測光モードを変更するコントローラ
    /// </summary>
    internal class OLCMeteringMode : OLCItem {
        /// <summary>
        /// Maps each metering-mode code to one image per item status, all under the single location
        /// key created in Initialize.
        /// </summary>
        private OLCWindow<uint> olc;
        /// <summary>
        /// Has no values until the first MeteringMode description reaches updateList.
        /// </summary>
        private PropertyList<uint> propertyList;
        private CameraController cameraController;

        #region Functions

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the components container only on explicit disposal, then defers to the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OLCMeteringMode() {
            Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize() {
            // UI初期化
            this.Size = new Size(47, 32);
            // proeprtyList
            propertyList = new PropertyList<uint>();
            propertyList.IsCyclic = true;
            // Inherited flag, set to true here; the image-quality control leaves it unchanged.
            mouseWheelReverse = true;
            // OLC
            olc = new OLCWindow<uint>();
            StatusChanged += olc.StatusChanged;
            // The returned key ties every image registered below to this one position at the
            // control's origin.
            string key = olc.addChildLocation(new Point(0, 0));
            // Uses the size assigned above, so the Size assignment must come first.
            olc.setOlcSize(this.Size);
            // Registers four images per mode, one for each item status, named by resource strings.
            olc.addNormal(SelnevelSDK.MeteringMode.MeteringMode_Spot, key, "EU_METERING_SPOT_N");
            olc.addMouseOver(SelnevelSDK.MeteringMode.MeteringMode_Spot, key, "EU_METERING_SPOT_R");
            olc.addFocused(SelnevelSDK.MeteringMode.MeteringMode_Spot, key, "EU_METERING_SPOT_C");
            olc.addDisable(SelnevelSDK.MeteringMode.MeteringMode_Spot, key, "EU_METERING_SPOT_D");
            olc.addNormal(SelnevelSDK.MeteringMode.MeteringMode_Evaluative, key, "EU_METERING_EVALUTION_N");
            olc.addMouseOver(SelnevelSDK.MeteringMode.MeteringMode_Evaluative, key, "EU_METERING_EVALUTION_R");
            olc.addFocused(SelnevelSDK.MeteringMode.MeteringMode_Evaluative, key, "EU_METERING_EVALUTION_C");
            olc.addDisable(SelnevelSDK.MeteringMode.MeteringMode_Evaluative, key, "EU_METERING_EVALUTION_D");
            olc.addNormal(SelnevelSDK.MeteringMode.MeteringMode_Partial, key, "EU_METERING_POINT_N");
            olc.addMouseOver(SelnevelSDK.MeteringMode.MeteringMode_Partial, key, "EU_METERING_POINT_R");
            olc.addFocused(SelnevelSDK.MeteringMode.MeteringMode_Partial, key, "EU_METERING_POINT_C");
            olc.addDisable(SelnevelSDK.MeteringMode.MeteringMode_Partial, key, "EU_METERING_POINT_D");
            olc.addNormal(SelnevelSDK.MeteringMode.MeteringMode_CenterWeightedAverage, key, "EU_METERING_CENTER_N");
            olc.addMouseOver(SelnevelSDK.MeteringMode.MeteringMode_CenterWeightedAverage, key, "EU_METERING_CENTER_R");
            olc.addFocused(SelnevelSDK.MeteringMode.MeteringMode_CenterWeightedAverage, key, "EU_METERING_CENTER_C");
            olc.addDisable(SelnevelSDK.MeteringMode.MeteringMode_CenterWeightedAverage, key, "EU_METERING_CENTER_D");
            // Sets the display default before any camera data arrives; propertyList still has no
            // values at this point.
            olc.CurrentValue = SelnevelSDK.MeteringMode.MeteringMode_Spot;
        }

        /// <summary>
        /// CameraControllerをセットする
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController) {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);
        }
        /// <summary>
        /// When live-view metering setting is supported, the control is hidden only in movie EVF
        /// mode. Otherwise it shows only while the EVF output device is None. Invalidate then
        /// repaints with the new state.
        /// </summary>
        private void updateMeteringMode() {
            if (cameraController.CameraModel.IsSupportLvMeteringModeSetting) {
                this.Visible = !(cameraController.CameraModel.EvfMode == SelnevelSDK.EvfMode.EvfMode_Movie);
            } else {
                this.Visible = (cameraController.CameraModel.EvfOutputDevice == SelnevelSDK.EvfOutputDevice.EvfOutputDevice_None);
            }
            this.Invalidate();
        }

        /// <summary>
        /// 各コントロールの値が変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateValue(object sender, PropertyChangedEventArgs e) {
            // Three independent checks on the property ID follow, each marshalling to the UI
            // thread on its own. A single event can match at most one of them.
            if (e.PropertyID == SelnevelSDK.PropertyID.MeteringMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                // e.Data is unboxed as uint, so a MeteringMode event must carry a boxed uint or
                // the cast throws.
                olc.CurrentValue = (uint)e.Data;
                propertyList.CurrentValue = (uint)e.Data;
                updateButton();
                this.Invalidate();
            }
            // Output-device and EVF-mode changes leave the value untouched and only recompute
            // visibility.
            if (e.PropertyID == SelnevelSDK.PropertyID.EVF_OutputDevice) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                updateMeteringMode();
            }
            if (e.PropertyID == SelnevelSDK.PropertyID.EVF_Mode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                updateMeteringMode();
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e) {
            if (e.PropertyID == SelnevelSDK.PropertyID.MeteringMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new Object[] { sender, e });
                    return;
                }
                // With zero or one available mode there is nothing to choose, so the control is
                // disabled; two or more modes enable it.
                Enabled = (e.PropertyDesc.NumElements > 1);
                // Rebuilds the list from the first NumElements entries of PropDesc, in the
                // camera's order, replacing any earlier list.
                List<uint> availList = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
                    availList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = availList;
                updateButton();
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Base painting runs first, so olc's image is drawn on top.
            base.OnPaint(e);
            //UIの初期化が終わってなければ中断
            if (olc != null) {
                olc.OnPaint(this, e);
            }
        }

        public override void prev() {
            // Without a camera controller nothing happens, and the list position and display stay
            // unchanged. The same guard opens each navigation method.
            if (cameraController == null) {
                return;
            }
            // The steps run in the same order as in the other navigation methods: move the list,
            // show the value, repaint, send the uint to the camera as a setproperty action, then
            // call updateButton.
            uint value = propertyList.prev();
            olc.CurrentValue = value;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.MeteringMode, 0, 4, value));
            updateButton();
        }

        public override void next() {
            if (cameraController == null) {
                return;
            }
            uint value = propertyList.next();
            olc.CurrentValue = value;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.MeteringMode, 0, 4, value));
            updateButton();
        }

        public override void first() {
            if (cameraController == null) {
                return;
            }
            uint value = propertyList.first();
            olc.CurrentValue = value;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.MeteringMode, 0, 4, value));
            updateButton();
        }

        public override void last() {
            if (cameraController == null) {
                return;
            }
            uint value = propertyList.last();
            olc.CurrentValue = value;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.MeteringMode, 0, 4, value));
            updateButton();
        }

        /// <summary>
        /// The can* methods only delegate to propertyList, whose contents come from the latest
        /// MeteringMode description.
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

        /// <summary>
        /// Opens a modal dialog at this control's top-left corner in screen coordinates, so the
        /// control needs a Parent for the conversion. The using block disposes the dialog once
        /// ShowDialog returns.
        /// </summary>
        public override void showSettingDialog() {
            using (OLCSetMeteringMode dialog = new OLCSetMeteringMode()) {
                dialog.SetCameraController(cameraController);
                Point loc = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                dialog.Left = loc.X;
                dialog.Top = loc.Y;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// コントロールにキーが押されたとき呼び出される
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns>処理できた場合はtrue、できなかった場合はfalse</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Enter on key-down opens the dialog and is reported as handled; other keys go to the
            // base handling.
            if (msg.Msg == WM_KEYDOWN && keyData == Keys.Return) {
                showSettingDialog();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
    
        /// <summary>
        /// The Win32 WM_KEYDOWN message code checked in ProcessCmdKey.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
    }
}
