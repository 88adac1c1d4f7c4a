/*
 * Shows and steps a camera's white balance setting as an owner-drawn OLCItem. An OLCWindow draws
 * an image for the current value in the current status, while a cyclic PropertyList holds the
 * values the camera allows and the position within them. After setCameraController, camera events
 * update the value and the allowed list on the UI thread. Each arrow, wheel or button move picks
 * the next value from the list, redraws it and sends it to the camera as a setproperty action.
 * Enter or a click opens a modal dialog for the same setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// ホワイトバランスの設定を変更するOLCコントロールです。
    /// </summary>
    [System.ComponentModel.DesignerCategory("")]
    class OLCWhiteBalance : OLCItem
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes this class's own container, then passes to OLCItem.Dispose, which handles the
        /// base class's separate container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// OLCWhiteBalanceのインスタンスを初期化します。
        /// </summary>
        public OLCWhiteBalance()
        {
            // Builds only the camera-independent parts; the event hooks and the model-specific
            // images come from setCameraController, which must be called before any move takes
            // effect.
            Initialize();
        }

        /// <summary>
        /// OLCWhiteBalanceの初期化を行います。
        /// </summary>
        private void Initialize()
        {
            // Set first because setOlcSize below is given this size.
            this.Size = new Size(40, 32);

            propertyList = new PropertyList<int>();
            // Cyclic mode governs how prev and next behave at the ends of the allowed list.
            propertyList.IsCyclic = true;

            // Inverts the base wheel rule: a positive Delta now steps prev and a negative one
            // steps next.
            mouseWheelReverse = true;

            // OLC //
            olc = new OLCWindow<int>();
            // Each Status set in OLCItem therefore also reaches olc, which holds a separate image
            // set per status.
            this.StatusChanged += new EventHandler(olc.StatusChanged);

            // Registers one drawing slot at the control's top-left; its returned name is the first
            // entry of every image key below, pairing the slot with a resource name.
            String childName = olc.addChildLocation(new Point(0, 0));
            olc.setOlcSize(this.Size);

            // Each white balance value gets four images, one per ItemStatus, with the suffixes _N,
            // _R, _C and _D; a value with no entry here or in setCameraController has no image
            // registered by this class.
            olc.addNormal(0, new string[] { childName, "EU_WB_AUTO_N" });
            olc.addMouseOver(0, new string[] { childName, "EU_WB_AUTO_R" });
            olc.addFocused(0, new string[] { childName, "EU_WB_AUTO_C" });
            olc.addDisable(0, new string[] { childName, "EU_WB_AUTO_D" });

            olc.addNormal(23, new string[] { childName, "EU_WB_AUTO_WHITE_N" });
            olc.addMouseOver(23, new string[] { childName, "EU_WB_AUTO_WHITE_R" });
            olc.addFocused(23, new string[] { childName, "EU_WB_AUTO_WHITE_C" });
            olc.addDisable(23, new string[] { childName, "EU_WB_AUTO_WHITE_D" });

            olc.addNormal(1, new string[] { childName, "EU_WB_SUN_N" });
            olc.addMouseOver(1, new string[] { childName, "EU_WB_SUN_R" });
            olc.addFocused(1, new string[] { childName, "EU_WB_SUN_C" });
            olc.addDisable(1, new string[] { childName, "EU_WB_SUN_D" });

            olc.addNormal(2, new string[] { childName, "EU_WB_CLOUDY_N" });
            olc.addMouseOver(2, new string[] { childName, "EU_WB_CLOUDY_R" });
            olc.addFocused(2, new string[] { childName, "EU_WB_CLOUDY_C" });
            olc.addDisable(2, new string[] { childName, "EU_WB_CLOUDY_D" });

            olc.addNormal(3, new string[] { childName, "EU_WB_TUNGSTEN_N" });
            olc.addMouseOver(3, new string[] { childName, "EU_WB_TUNGSTEN_R" });
            olc.addFocused(3, new string[] { childName, "EU_WB_TUNGSTEN_C" });
            olc.addDisable(3, new string[] { childName, "EU_WB_TUNGSTEN_D" });

            olc.addNormal(4, new string[] { childName, "EU_WB_LIGHT_N" });
            olc.addMouseOver(4, new string[] { childName, "EU_WB_LIGHT_R" });
            olc.addFocused(4, new string[] { childName, "EU_WB_LIGHT_C" });
            olc.addDisable(4, new string[] { childName, "EU_WB_LIGHT_D" });

            olc.addNormal(5, new string[] { childName, "EU_WB_STROBO_N" });
            olc.addMouseOver(5, new string[] { childName, "EU_WB_STROBO_R" });
            olc.addFocused(5, new string[] { childName, "EU_WB_STROBO_C" });
            olc.addDisable(5, new string[] { childName, "EU_WB_STROBO_D" });

            olc.addNormal(6, new string[] { childName, "EU_WB_MANUAL1_N" });
            olc.addMouseOver(6, new string[] { childName, "EU_WB_MANUAL1_R" });
            olc.addFocused(6, new string[] { childName, "EU_WB_MANUAL1_C" });
            olc.addDisable(6, new string[] { childName, "EU_WB_MANUAL1_D" });

            // The values are not contiguous, so the PropertyList, not arithmetic, decides which
            // value comes next.
            olc.addNormal(15, new string[] { childName, "EU_WB_MANUAL2_N" });
            olc.addMouseOver(15, new string[] { childName, "EU_WB_MANUAL2_R" });
            olc.addFocused(15, new string[] { childName, "EU_WB_MANUAL2_C" });
            olc.addDisable(15, new string[] { childName, "EU_WB_MANUAL2_D" });

            olc.addNormal(16, new string[] { childName, "EU_WB_MANUAL3_N" });
            olc.addMouseOver(16, new string[] { childName, "EU_WB_MANUAL3_R" });
            olc.addFocused(16, new string[] { childName, "EU_WB_MANUAL3_C" });
            olc.addDisable(16, new string[] { childName, "EU_WB_MANUAL3_D" });

            olc.addNormal(18, new string[] { childName, "EU_WB_MANUAL4_N" });
            olc.addMouseOver(18, new string[] { childName, "EU_WB_MANUAL4_R" });
            olc.addFocused(18, new string[] { childName, "EU_WB_MANUAL4_C" });
            olc.addDisable(18, new string[] { childName, "EU_WB_MANUAL4_D" });

            olc.addNormal(19, new string[] { childName, "EU_WB_MANUAL5_N" });
            olc.addMouseOver(19, new string[] { childName, "EU_WB_MANUAL5_R" });
            olc.addFocused(19, new string[] { childName, "EU_WB_MANUAL5_C" });
            olc.addDisable(19, new string[] { childName, "EU_WB_MANUAL5_D" });

            olc.addNormal(8, new string[] { childName, "EU_WB_SHADE_N" });
            olc.addMouseOver(8, new string[] { childName, "EU_WB_SHADE_R" });
            olc.addFocused(8, new string[] { childName, "EU_WB_SHADE_C" });
            olc.addDisable(8, new string[] { childName, "EU_WB_SHADE_D" });

            #region Kelvin
            // Three Kelvin images are fixed here; the image for value 9 depends on the camera and
            // is added in setCameraController.
            olc.addNormal(24, new string[] { childName, "EU_WB_KELVIN2_N" });
            olc.addMouseOver(24, new string[] { childName, "EU_WB_KELVIN2_R" });
            olc.addFocused(24, new string[] { childName, "EU_WB_KELVIN2_C" });
            olc.addDisable(24, new string[] { childName, "EU_WB_KELVIN2_D" });
            olc.addNormal(25, new string[] { childName, "EU_WB_KELVIN3_N" });
            olc.addMouseOver(25, new string[] { childName, "EU_WB_KELVIN3_R" });
            olc.addFocused(25, new string[] { childName, "EU_WB_KELVIN3_C" });
            olc.addDisable(25, new string[] { childName, "EU_WB_KELVIN3_D" });
            olc.addNormal(26, new string[] { childName, "EU_WB_KELVIN4_N" });
            olc.addMouseOver(26, new string[] { childName, "EU_WB_KELVIN4_R" });
            olc.addFocused(26, new string[] { childName, "EU_WB_KELVIN4_C" });
            olc.addDisable(26, new string[] { childName, "EU_WB_KELVIN4_D" });
            #endregion

            #region PCSet
            olc.addNormal(10, new string[] { childName, "EU_WB_PC1_N" });
            olc.addMouseOver(10, new string[] { childName, "EU_WB_PC1_R" });
            olc.addFocused(10, new string[] { childName, "EU_WB_PC1_C" });
            olc.addDisable(10, new string[] { childName, "EU_WB_PC1_D" });

            olc.addNormal(11, new string[] { childName, "EU_WB_PC2_N" });
            olc.addMouseOver(11, new string[] { childName, "EU_WB_PC2_R" });
            olc.addFocused(11, new string[] { childName, "EU_WB_PC2_C" });
            olc.addDisable(11, new string[] { childName, "EU_WB_PC2_D" });

            olc.addNormal(12, new string[] { childName, "EU_WB_PC3_N" });
            olc.addMouseOver(12, new string[] { childName, "EU_WB_PC3_R" });
            olc.addFocused(12, new string[] { childName, "EU_WB_PC3_C" });
            olc.addDisable(12, new string[] { childName, "EU_WB_PC3_D" });

            olc.addNormal(20, new string[] { childName, "EU_WB_PC4_N" });
            olc.addMouseOver(20, new string[] { childName, "EU_WB_PC4_R" });
            olc.addFocused(20, new string[] { childName, "EU_WB_PC4_C" });
            olc.addDisable(20, new string[] { childName, "EU_WB_PC4_D" });

            olc.addNormal(21, new string[] { childName, "EU_WB_PC5_N" });
            olc.addMouseOver(21, new string[] { childName, "EU_WB_PC5_R" });
            olc.addFocused(21, new string[] { childName, "EU_WB_PC5_C" });
            olc.addDisable(21, new string[] { childName, "EU_WB_PC5_D" });
            #endregion

            // Shows value 0 until the camera reports its actual setting through updateValue.
            olc.CurrentValue = 0;
        }

        /// <summary>
        /// Call once per control: each call adds another pair of event handlers, so repeated calls
        /// would run updateValue and updateList several times per event.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);

            // Value 6 gets the single manual image through olc.add only when the model lacks
            // multiple manual white balance; otherwise the MANUAL1 set from Initialize is the only
            // one added for 6.
            if (!cameraController.CameraModel.IsMultiManualWhiteBalance)
            {
                olc.add(this, ItemStatus.Normal, 6, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_MANUAL_N) });
                olc.add(this, ItemStatus.MouseOver, 6, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_MANUAL_R) });
                olc.add(this, ItemStatus.Focused, 6, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_MANUAL_C) });
                olc.add(this, ItemStatus.Disable, 6, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_MANUAL_D) });
            }

            // Value 9 takes the KELVIN1 images when the model's second color temperature
            // description lists at least one element, and the plain Kelvin images otherwise; both
            // branches register all four statuses.
            if (this.cameraController.CameraModel.ColorTemperatureDesc2.NumElements > 0)
            {
                olc.add(this, ItemStatus.Normal, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN1_N) });
                olc.add(this, ItemStatus.MouseOver, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN1_R) });
                olc.add(this, ItemStatus.Focused, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN1_C) });
                olc.add(this, ItemStatus.Disable, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN1_D) });
            }
            else
            {
                olc.add(this, ItemStatus.Normal, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN_N) });
                olc.add(this, ItemStatus.MouseOver, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN_R) });
                olc.add(this, ItemStatus.Focused, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN_C) });
                olc.add(this, ItemStatus.Disable, 9, new KeyValuePair<int, Image>[] { new KeyValuePair<int, Image>(0, CaptureResource.EU_WB_KELVIN_D) });
            }
        }

        /// <summary>
        /// カメラからのイベントを受け取り、コントロールの値を更新します。
        /// </summary>
        /// <param name="sender">イベントを送ったオブジェクト。</param>
        /// <param name="e">System.EventArgsを含む、イベントデータ。</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Both branches check InvokeRequired because camera events may arrive off the UI
            // thread; BeginInvoke queues this same handler with the same arguments, and the queued
            // call then takes the else branch.
            if (e.PropertyID == (uint)EDSDK.PropID.WhiteBalance)
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                else
                {
                    // The drawn value and the list position are both set from the camera, so the
                    // two stay in step and the next move starts from the camera's value.
                    olc.CurrentValue = (int)e.Data;
                    propertyList.CurrentValue = (int)e.Data;
                    this.updateButton();
                    this.Invalidate();
                }
            }
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                else
                {
                    // Only disables: when ImageMode is false nothing re-enables the control here,
                    // while updateList does so when the camera sends a list with more than one
                    // value.
                    if (cameraController.CameraModel.ImageMode)
                        Enabled = false;
                    this.updateButton();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// カメラからのイベントを受け取り、コントロールのリストを更新します。
        /// </summary>
        /// <param name="sender">イベントを送ったオブジェクト。</param>
        /// <param name="e">System.EventArgsを含む、イベントデータ。</param>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == (uint)EDSDK.PropID.WhiteBalance)
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                else
                {
                    // One or zero allowed values disables the control, which through
                    // OLCItem.Enabled also sets Status to Disable; two or more enables it and
                    // lifts Disable back to Normal.
                    Enabled = (e.PropertyDesc.NumElements > 1);

                    // Copies only the first NumElements entries of PropDesc. Example: NumElements
                    // 3 gives a three-item list even if the array is longer.
                    List<int> availableList = new List<int>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        availableList.Add(e.PropertyDesc.PropDesc[i]);
                    }
                    // Replacing the list changes what canPrev, canNext, canFirst and canLast
                    // report, so updateButton below runs after it.
                    propertyList.AvailableList = availableList;

                    this.updateButton();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Null until setCameraController; the move methods return early while it is null.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Created in Initialize and fed both the value and, through StatusChanged, the status to
        /// draw.
        /// </summary>
        private OLCWindow<int> olc;

        /// <summary>
        /// The allowed values from the camera and the position within them; the source for every
        /// move and can-check.
        /// </summary>
        private PropertyList<int> propertyList;

        /// <summary>
        /// コントロールの描画処理を実行します。
        /// </summary>
        /// <param name="e">イベントデータを含む System.Windows.Forms.PaintEventArgs。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint runs first, so Paint event handlers run before the value image is
            // drawn.
            base.OnPaint(e);

            if (olc != null)
                olc.OnPaint(this, e);
        }

        /// <summary>
        /// 左矢印のキー操作を行います。
        /// </summary>
        public override void prev()
        {
            // Without a camera the step is skipped entirely, so the list position does not move.
            if (cameraController == null) return;

            // The list moves first and returns the new value, which the display then shows before
            // the camera has answered; if the camera later reports a WhiteBalance change,
            // updateValue overwrites both.
            int value = this.propertyList.prev();

            this.olc.CurrentValue = value;
            this.Invalidate();

            // Sends the new value to the camera as a setproperty action carrying the WhiteBalance
            // ID and an Int32-sized payload.
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)EDSDK.PropID.WhiteBalance, 0, sizeof(Int32), value));
            this.updateButton();
        }

        /// <summary>
        /// 右矢印のキー操作を行います。
        /// </summary>
        public override void next()
        {
            if (cameraController == null) return;

            // Same sequence as prev: step the list, show the value, repaint, send it to the
            // camera, refresh the buttons.
            int value = this.propertyList.next();

            this.olc.CurrentValue = value;
            this.Invalidate();

            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)EDSDK.PropID.WhiteBalance, 0, sizeof(Int32), value));
            this.updateButton();
        }

        /// <summary>
        /// 下矢印のキー操作を行います。
        /// </summary>
        public override void first()
        {
            if (cameraController == null) return;

            // Reached from the Down key through OLCItem.ProcessDialogKey; last below is reached
            // from Up.
            int value = this.propertyList.first();
            this.olc.CurrentValue = value;
            this.Invalidate();

            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)EDSDK.PropID.WhiteBalance, 0, sizeof(Int32), value));
            this.updateButton();
        }

        /// <summary>
        /// 上矢印のキー操作を行います。
        /// </summary>
        public override void last()
        {
            if (cameraController == null) return;

            int value = propertyList.last();
            olc.CurrentValue = value;
            this.Invalidate();

            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)EDSDK.PropID.WhiteBalance, 0, sizeof(Int32), value));

            this.updateButton();
        }

        /// <summary>
        /// 左矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public override bool canPrev()
        {
            // All four checks come from the list alone and do not consult cameraController.
            return this.propertyList.canPrev();
        }

        /// <summary>
        /// 右矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public override bool canNext()
        {
            return this.propertyList.canNext();
        }

        /// <summary>
        /// 下矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public override bool canFirst()
        {
            return this.propertyList.canFirst();
        }

        /// <summary>
        /// 上矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public override bool canLast()
        {
            return this.propertyList.canLast();
        }

        public override void showSettingDialog()
        {
            // The using block disposes the dialog when ShowDialog returns.
            using (OLCSetWhiteBalance dlg = new OLCSetWhiteBalance())
            {
                dlg.SetCameraController(cameraController);

                // Left and Top are in the parent's client coordinates, so the parent converts them
                // to screen coordinates. Example: Left 10, Top 20 in a parent whose client origin
                // is at screen (300, 200) places the dialog at (310, 220).
                Point p = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                dlg.Left = p.X;
                dlg.Top = p.Y;

                // Modal: blocks until the dialog closes; its result is not read.
                dlg.ShowDialog();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only message number 0x100 is handled here; other messages and keys go to the base.
            if (msg.Msg == 0x100)
            {
                // keyData must equal Return exactly, so Enter with a modifier is not caught and
                // passes on; returning true stops further handling of the key.
                if (keyData == Keys.Return)
                {
                    showSettingDialog();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
