/*
 * Shows a small overlay for stepping the camera's program-shift property through the values the
 * camera reports as allowed. The camera model's PropertyChanged and PropertyDescChanged events
 * feed updateValue and updateList. These move onto the UI thread, store the current value and the
 * allowed list in a PropertyList, and repaint through an OLCWindow. The buttons, mouse wheel and
 * arrow keys move through that list and send each chosen value back through the controller's
 * setproperty action. SetCameraController has to run before Load, because Load does nothing
 * without a controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;

namespace BellaLin
{
    public class OLCSetBlurredSharp : OLCSetBase
    {
        /// <summary>
        /// Draws the indicator from child positions registered in the constructor and an image set
        /// picked by CurrentValue.
        /// </summary>
        private OLCWindow<uint> olc;

        /// <summary>
        /// Holds the allowed values and the current one. Its navigation methods give the value to
        /// send, and its can-checks decide which buttons are enabled.
        /// </summary>
        private PropertyList<uint> propertyList;

        private CameraController cameraController;

        /// <summary>
        /// Added to every drawn position and subtracted from Location on load, so the indicator
        /// content lands where the window was placed.
        /// </summary>
        private readonly Point offset = new Point(42, 6);

        public OLCSetBlurredSharp()
        {
            InitializeComponent();

            this.propertyList = new PropertyList<uint>();

            this.olc = new OLCWindow<uint>();
            // This label slot is index 0. The five step positions added next become slots 1 to 5,
            // which the item tables below refer to by index.
            this.olc.addChildLocation(new Point(offset.X, offset.Y)); // 項目名ラベル←

            const int top = 26; // 一段目(上段)
            this.olc.addChildLocation(new Point(5 + offset.X, top + offset.Y)); // -3
            this.olc.addChildLocation(new Point(28 + offset.X, top + offset.Y)); // -2
            this.olc.addChildLocation(new Point(51 + offset.X, top + offset.Y)); // -1
            this.olc.addChildLocation(new Point(75 + offset.X, top + offset.Y)); // 0
            this.olc.addChildLocation(new Point(97 + offset.X, top + offset.Y)); // +1

            // One step image is shared by every item; only its slot index changes, so the marker
            // appears at a different one of the five positions.
            var step = CaptureResource.EU_POINT_SET_STEP_C;

            // Each add pairs one property value with slot images: the background in slot 0 and the
            // step marker in one slot from 1 to 5. The slot rises by one per item, from slot 1
            // here to slot 5 in the last item.
            this.olc.add(this, OLCItem.ItemStatus.Normal, 0x00000004, new KeyValuePair<int, Image>[] { // +1/2段
                new KeyValuePair<int, Image>(0,  CaptureResource.EU_2OLC_SET_BKGROUND_BLURRED_SHARP_C),
                new KeyValuePair<int, Image>(1,  step),
            });

            this.olc.add(this, OLCItem.ItemStatus.Normal, 0x00000002, new KeyValuePair<int, Image>[] { // +2/3段
                new KeyValuePair<int, Image>(0,  CaptureResource.EU_2OLC_SET_BKGROUND_BLURRED_SHARP_C),
                new KeyValuePair<int, Image>(2,  step),
            });

            this.olc.add(this, OLCItem.ItemStatus.Normal, 0x00000000, new KeyValuePair<int, Image>[] { // +3段
                new KeyValuePair<int, Image>(0,  CaptureResource.EU_2OLC_SET_BKGROUND_BLURRED_SHARP_C),
                new KeyValuePair<int, Image>(3,  step),
            });

            this.olc.add(this, OLCItem.ItemStatus.Normal, 0x000000FE, new KeyValuePair<int, Image>[] { // +2/3段
                new KeyValuePair<int, Image>(0,  CaptureResource.EU_2OLC_SET_BKGROUND_BLURRED_SHARP_C),
                new KeyValuePair<int, Image>(4,  step),
            });

            this.olc.add(this, OLCItem.ItemStatus.Normal, 0x000000FC, new KeyValuePair<int, Image>[] { // +1/2段
                new KeyValuePair<int, Image>(0,  CaptureResource.EU_2OLC_SET_BKGROUND_BLURRED_SHARP_C),
                new KeyValuePair<int, Image>(5,  step),
            });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first, so the indicator images are drawn over the form
            // background.
            base.OnPaint(e);

            if (this.olc != null) {
                this.olc.OnPaint(this, e);
            }
        }

        /// <summary>
        /// Calling this twice subscribes both handlers twice. Dispose detaches them only when a
        /// controller was set.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
        }

        /// <summary>
        /// Moves the window up and left by offset. It then seeds the display by calling both
        /// handlers directly with the model's current program shift and its description, so the
        /// window is correct before any camera event arrives.
        /// </summary>
        private void OLCSetBlurredSharp_Load(object sender, EventArgs e)
        {
            if (this.cameraController == null) {
                return;
            }

            var ae = this.cameraController.CameraModel.ExposureCompensation;

            Location = new Point(Location.X - offset.X, Location.Y - offset.Y);

            this.updateValue(this.cameraController.CameraModel, new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ProgramShift, 0, this.cameraController.CameraModel.ProgramShift));
            this.updateList(this.cameraController.CameraModel, new PropertyDescChangedEventArgs(EDSDKLib.EDSDK.PropID_ProgramShift, this.cameraController.CameraModel.ProgramShiftDesc));

            this.timer.Enabled = true;
        }

        /// <summary>
        /// Acts on only two property IDs: program shift updates the display, and shooting mode
        /// closes the window. A call from another thread is re-posted with BeginInvoke and returns,
        /// so the work runs on the UI thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_ProgramShift) { // シフト量
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // The drawing and the list get the same value, so the next button press steps from
                // what the camera last reported.
                this.olc.CurrentValue = (uint)e.Data;
                this.propertyList.CurrentValue = (uint)e.Data;

                Invalidate();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode) { // 撮影モード
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // 撮影設定を切り替えたということなので閉じる
                Close();
            }
        }

        /// <summary>
        /// An empty descriptor closes the window instead of showing nothing. Otherwise the first
        /// NumElements entries of PropDesc are copied as uint; for example, a count of 3 copies
        /// PropDesc[0] to [2] and ignores the rest.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_ProgramShift) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                if (e.PropertyDesc.NumElements == 0) {
                    Close();
                    return;
                }

                this.Enabled = (e.PropertyDesc.NumElements == 0) ? false : true;

                var list = new List<uint>();

                for (var i = 0; i < e.PropertyDesc.NumElements; i++) {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                this.propertyList.AvailableList = list;

                updateButton();
                Invalidate();
            }
        }

        /// <summary>
        /// Steps back, shows the new value immediately without waiting for the camera's
        /// PropertyChanged, then asks the controller to write it. Buttons are refreshed last so
        /// they match the new position.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (this.cameraController == null) {
                return;
            }

            var value = this.propertyList.prev();
            this.olc.CurrentValue = value;
            Invalidate();

            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ProgramShift, 0, 4, value));

            updateButton();
        }

        /// <summary>
        /// Same sequence as btnPrev_Click, one step forward.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.cameraController == null) {
                return;
            }

            var value = this.propertyList.next();
            this.olc.CurrentValue = value;
            Invalidate();

            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ProgramShift, 0, 4, value));

            updateButton();
        }

        /// <summary>
        /// Same sequence, jumping to the list's last entry.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            if (this.cameraController == null) {
                return;
            }

            var value = this.propertyList.last();
            this.olc.CurrentValue = value;
            Invalidate();

            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ProgramShift, 0, 4, value));

            updateButton();
        }

        /// <summary>
        /// Same sequence, jumping to the list's first entry.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (this.cameraController == null) {
                return;
            }

            var value = this.propertyList.first();
            this.olc.CurrentValue = value;
            Invalidate();

            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ProgramShift, 0, 4, value));

            updateButton();
        }

        /// <summary>
        /// Each button's Enabled mirrors the matching PropertyList check, so the buttons pointing
        /// past an end of the list turn off.
        /// </summary>
        public void updateButton()
        {
            this.btnPrev.Enabled = this.propertyList.canPrev();
            this.btnNext.Enabled = this.propertyList.canNext();

            this.btnFirst.Enabled = this.propertyList.canFirst();
            this.btnLast.Enabled = this.propertyList.canLast();

            Focus(); // 比率プロパティとフォーカスが競合するのでフォーカスをリセットしておく
        }

        #region Keyborad Handlling.
        /// <summary>
        /// A positive Delta steps forward, and zero or negative steps back. The can-checks skip the
        /// click handler at an end of the list, so no setproperty is sent there.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (0 < e.Delta) {
                if (this.propertyList.canNext()) {
                    this.btnNext_Click(this, EventArgs.Empty);
                }
            } else {
                if (this.propertyList.canPrev()) {
                    this.btnPrev_Click(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Masking with Keys.KeyCode lets modified presses such as Shift+Left match too. Left and
        /// Right return true, which consumes them before focus navigation. Down and Up jump to the
        /// first or last value and then still go to the base handler.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Left) {
                if (this.propertyList.canPrev()) {
                    this.btnPrev_Click(this, EventArgs.Empty);
                }
                return true;
            } else if ((keyData & Keys.KeyCode) == Keys.Right) {
                if (this.propertyList.canNext()) {
                    this.btnNext_Click(this, EventArgs.Empty);
                }
                return true;
            } else if ((keyData & Keys.KeyCode) == Keys.Down) { // -
                if (this.propertyList.canFirst()) { // 一番少ない値へ移動
                    this.btnFirst_Click(this, EventArgs.Empty);
                }
            } else if ((keyData & Keys.KeyCode) == Keys.Up) { // +
                if (this.propertyList.canLast()) { // 一番大きい値へ移動
                    this.btnLast_Click(this, EventArgs.Empty);
                }
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion Keyborad Handlling.

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Detaches both handlers from the camera model, so the model no longer references this
        /// form and no further event reaches it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing && (this.cameraController != null)) {
                this.cameraController.CameraModel.PropertyChanged -= updateValue;
                this.cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private BitmapButton btnFirst;
        private BitmapButton btnPrev;
        private BitmapButton btnNext;
        private BitmapButton btnLast;

        /// <summary>
        /// Builds the four navigation buttons with their normal, hover, clicked and disabled
        /// images. First and Prev sit at the left and Next and Last at the right of a 195 by 43
        /// client area. It also hooks the Click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFirst = new CustomControl.BitmapButton();
            this.btnPrev = new CustomControl.BitmapButton();
            this.btnNext = new CustomControl.BitmapButton();
            this.btnLast = new CustomControl.BitmapButton();
            this.SuspendLayout();
            //
            // btnFirst
            //
            this.btnFirst.BackColor = Color.Transparent;
            this.btnFirst.FlatAppearance.BorderSize = 0;
            this.btnFirst.FlatStyle = FlatStyle.Flat;
            this.btnFirst.ForeColor = Color.Transparent;
            this.btnFirst.Image = null;
            this.btnFirst.ImageClicked = CaptureResource.EU_SET_TOP_C;
            this.btnFirst.ImageDisabled = CaptureResource.EU_SET_TOP_D;
            this.btnFirst.ImageFocused = CaptureResource.EU_SET_Top_N;
            this.btnFirst.ImageMask = null;
            this.btnFirst.ImageMouseOver = CaptureResource.EU_SET_TOP_R;
            this.btnFirst.ImageNormal = CaptureResource.EU_SET_Top_N;
            this.btnFirst.Location = new Point(3, 5);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new Size(16, 32);
            this.btnFirst.TabIndex = 7;
            this.btnFirst.TabStop = false;
            this.btnFirst.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnFirst.TransparentColor = Color.Empty;
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new EventHandler(btnFirst_Click);
            //
            // btnPrev
            //
            this.btnPrev.BackColor = Color.Transparent;
            this.btnPrev.FlatAppearance.BorderSize = 0;
            this.btnPrev.FlatStyle = FlatStyle.Flat;
            this.btnPrev.ForeColor = Color.Transparent;
            this.btnPrev.Image = null;
            this.btnPrev.ImageClicked = CaptureResource.EU_SET_PREV_C;
            this.btnPrev.ImageDisabled = CaptureResource.EU_SET_PREV_D;
            this.btnPrev.ImageFocused = CaptureResource.EU_SET_PREV_N;
            this.btnPrev.ImageMask = null;
            this.btnPrev.ImageMouseOver = CaptureResource.EU_SET_PREV_R;
            this.btnPrev.ImageNormal = CaptureResource.EU_SET_PREV_N;
            this.btnPrev.Location = new Point(23, 5);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new Size(16, 32);
            this.btnPrev.TabIndex = 8;
            this.btnPrev.TabStop = false;
            this.btnPrev.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPrev.TransparentColor = Color.Empty;
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new EventHandler(btnPrev_Click);
            //
            // btnNext
            //
            this.btnNext.BackColor = Color.Transparent;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.ForeColor = Color.Transparent;
            this.btnNext.Image = null;
            this.btnNext.ImageClicked = CaptureResource.EU_SET_NEXT_C;
            this.btnNext.ImageDisabled = CaptureResource.EU_SET_NEXT_D;
            this.btnNext.ImageFocused = CaptureResource.EU_SET_NEXT_N;
            this.btnNext.ImageMask = null;
            this.btnNext.ImageMouseOver = CaptureResource.EU_SET_NEXT_R;
            this.btnNext.ImageNormal = CaptureResource.EU_SET_NEXT_N;
            this.btnNext.Location = new Point(154, 5);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(16, 32);
            this.btnNext.TabIndex = 5;
            this.btnNext.TabStop = false;
            this.btnNext.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnNext.TransparentColor = Color.Empty;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(btnNext_Click);
            //
            // btnLast
            //
            this.btnLast.BackColor = Color.Transparent;
            this.btnLast.FlatAppearance.BorderSize = 0;
            this.btnLast.FlatStyle = FlatStyle.Flat;
            this.btnLast.ForeColor = Color.Transparent;
            this.btnLast.Image = null;
            this.btnLast.ImageClicked = CaptureResource.EU_SET_END_C;
            this.btnLast.ImageDisabled = CaptureResource.EU_SET_END_D;
            this.btnLast.ImageFocused = CaptureResource.EU_SET_END_N;
            this.btnLast.ImageMask = null;
            this.btnLast.ImageMouseOver = CaptureResource.EU_SET_END_R;
            this.btnLast.ImageNormal = CaptureResource.EU_SET_END_N;
            this.btnLast.Location = new Point(174, 5);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new Size(16, 32);
            this.btnLast.TabIndex = 6;
            this.btnLast.TabStop = false;
            this.btnLast.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnLast.TransparentColor = Color.Empty;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new EventHandler(btnLast_Click);
            //
            // OLCSetBlurredSharp
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(195, 43);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnLast);
            this.DoubleBuffered = true;
            this.Name = "OLCSetBlurredSharp";
            this.Load += new EventHandler(this.OLCSetBlurredSharp_Load);
            this.ResumeLayout(false);
        }
        #endregion Component Deisgned generated code

        #endregion
    }
}
