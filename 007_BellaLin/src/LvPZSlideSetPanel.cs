/*
 * Turns a horizontal drag on a knob into a zoom direction and a zoom speed. The knob's distance
 * from the track's centre picks one of the speeds the camera reports for property 0x444, sorted so
 * that bands nearer the centre give slower speeds. setCameraController must be called before
 * initializeCtrlState, which subscribes to descriptor changes. finalizeCtrlState stops any drag
 * and unsubscribes. Each drag step recomputes direction and speed, and setCommand raises
 * drivingChanged and speedChanged only when a value differs from the last one reported. Releasing
 * or disabling the control recentres the knob and reports direction 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CustomControl;
using EDSDKLib;
using BellaLin;

namespace BellaLin
{
    public partial class LvPZSlideSetPanel : UserControl
    {
        /// <summary>
        /// Raised with 0 (centred), 1 (knob left of centre) or 2 (knob right of centre), always
        /// with a null sender.
        /// </summary>
        public event PZActionEventHandler drivingChanged;
        public event PZActionEventHandler speedChanged;
        public event StateEventHandler limitStateChanged;

        /// <summary>
        /// Descriptor notifications with any other ID are ignored.
        /// </summary>
        private const uint PZ_SPEED_PROP_ID = 0x444;

        private CameraController cameraController = null;
        /// <summary>
        /// Sorted ascending, so index i is the i-th band outward from the centre.
        /// </summary>
        private List<int> speedAvailList = null;
        /// <summary>
        /// Fixed at construction; with the designer's 218-pixel track this is 109.
        /// </summary>
        private int centerX = 0;
        /// <summary>
        /// Width of one speed band on each side of the centre.
        /// </summary>
        private float rangeWidth = 0f;
        private bool isSliding = false;
        private int startPoint = 0;
        /// <summary>
        /// directionOld and setSpeedOld hold the last reported values, so events fire only on
        /// change.
        /// </summary>
        private int direction = 0;
        private int directionOld = 0;
        private int setSpeed = 0;
        private int setSpeedOld = 0;

        public LvPZSlideSetPanel()
        {
            this.InitializeComponent();

            lvPZlimitSwBtn.swChanged += new StateEventHandler(swChanged);

            this.speedAvailList = new List<int>();
            this.centerX = this.slideBack.Width / 2;
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
        }

        public void initializeCtrlState()
        {
            // PZ Speed
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(pzSpeedDescChanged);
            // Runs the handler once on the current descriptor, so the list is filled before any
            // change notification arrives.
            this.pzSpeedDescChanged(this, new PropertyDescChangedEventArgs(PZ_SPEED_PROP_ID, this.cameraController.CameraModel.PowerZoomSpeedDesc));
        }

        /// <summary>
        /// 後始末。
        /// </summary>
        public void finalizeCtrlState()
        {
            // PZ動作が行われている場合はPZ動作を停止する。
            this.stopSlide();

            // 電動ズームの速さは、更新のイベントをRemoveする。
            this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(this.pzSpeedDescChanged);
        }

        private void updateSpeedDescList(EDSDK.EdsPropertyDesc desc)
        {
            this.speedAvailList.Clear();

            // A null descriptor leaves the list empty and rangeWidth unchanged, and getSpeed then
            // returns 0.
            if (desc.PropDesc == null)
            {
                return;
            }

            for (int i = 0; i < desc.NumElements; i++)
            {
                this.speedAvailList.Add(desc.PropDesc[i]);
            }
            this.speedAvailList.Sort();

            if (this.speedAvailList.Count > 0)
            {
                // Splits the knob's travel into one band per speed on each side. Example: (218 -
                // 56) / (3 * 2) = 27, so a knob centre 5–27 px from the middle picks the slowest
                // speed, 27–54 px the next, and beyond that the fastest.
                this.rangeWidth = (this.slideBack.Width - this.slider.Width) / (float)(this.speedAvailList.Count * 2);
            }
            else
            {
                this.rangeWidth = this.slideBack.Width;
            }

            // Replays a move at the cursor position, so a drag in progress is checked against the
            // new bands.
            if (this.isSliding)
            {
                MouseEventArgs mouseEventArgs = new MouseEventArgs(MouseButtons.Left, 1, this.PointToClient(System.Windows.Forms.Cursor.Position).X, this.PointToClient(System.Windows.Forms.Cursor.Position).Y, 0);

                this.slider_MouseMove(null, mouseEventArgs);
            }
        }

        private void pzSpeedDescChanged(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PZ_SPEED_PROP_ID)
            {
                if (this.InvokeRequired)
                {
                    // Notifications can arrive off the UI thread, so the list and the knob are
                    // only touched after marshalling.
                    this.BeginInvoke(new PropertyDescChangedEventHandler(this.pzSpeedDescChanged), new object[] { sender, e });
                    return;
                }

                this.updateSpeedDescList(e.PropertyDesc);
            }
        }

        private void slider_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Kept in knob coordinates; MouseMove shifts the knob by the difference between
                // the current X and this value.
                this.startPoint = e.X;
                this.isSliding = true;
            }
        }

        private void slider_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.isSliding == false)
            {
                return;
            }
            this.isSliding = false;

            this.direction = 0;
            // 109 - 28 = 81, the knob's starting Left. MouseUp never reads e, so stopSlide can
            // pass null.
            this.slider.Left = (int)(this.centerX - (this.slider.Width / 2f));

            this.setSpeed = 0;

            // Direction is 0 here, so only drivingChanged can fire, reporting the stop.
            this.setCommand();
        }

        private void slider_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isSliding)
            {
                return;
            }

            int destLeft = this.slider.Left + e.X - this.startPoint;
            // Keeps the knob inside the track: with the designer sizes, Left stays within 0..162.
            if (destLeft < 0)
            {
                destLeft = 0;
            }
            else if (destLeft > this.slideBack.Width - this.slider.Width)
            {
                destLeft = this.slideBack.Width - this.slider.Width;
            }
            this.slider.Left = destLeft;

            this.setDesireDriveData();

            this.setCommand();
        }

        private void setDesireDriveData()
        {
            // Midpoint of the knob in track coordinates.
            float move = (this.slider.Right + this.slider.Left) / 2f;

            // 中央から左右5pxの場合はPZ動作停止
            if ((move < (this.centerX + 5)) && (move > (this.centerX - 5)))
            {
                this.direction = 0;
                this.setSpeed = 0;
                return;
            }

            // 左半分rangeで移動速さ算出
            if (move < this.centerX)
            {
                // Left of centre is direction 1, and the distance to the centre picks the band.
                this.direction = 1;
                this.setSpeed = this.getSpeed(this.centerX - move);
                return;
            }

            // 右半分rangeで移動速さ算出
            this.direction = 2;
            this.setSpeed = this.getSpeed(move - this.centerX);
        }

        private int getSpeed(float moveDistance)
        {
            // 指定速さが取れない場合は、最速を設定する
            int speed = (this.speedAvailList.Count > 0) ? this.speedAvailList[this.speedAvailList.Count - 1] : 0;

            // Takes the first band whose outer edge lies beyond the distance. At full travel the
            // distance is 81 = 3 * 27, which matches no band, so the fastest speed is kept.
            for (int i = 1; i <= this.speedAvailList.Count; i++)
            {
                if (moveDistance < (this.rangeWidth * i))
                {
                    speed = this.speedAvailList[(i - 1)];
                    break;
                }
            }

            return speed;
        }

        private void setCommand()
        {
            // 有効な速度がある、速度を変更してある、ハンドラがnull以外場合はハンドラを実行する。
            if ((this.direction != 0) && (this.setSpeed != this.setSpeedOld) && (speedChanged != null))
            {
                this.speedChanged(null, new PZActionEventArgs(this.setSpeed));
            }
            // Also saved while centred, where the speed is 0, so leaving the dead zone always
            // raises speedChanged again.
            this.setSpeedOld = this.setSpeed;

            // 移動する方向が有効、方向を変更してある、ハンドラがnull以外場合はハンドラを実行する。
            if (this.direction != this.directionOld && drivingChanged != null)
            {
                // Fires on every direction change, including to 0 on release or in the dead zone.
                this.drivingChanged(null, new PZActionEventArgs(this.direction));
            }
            this.directionOld = this.direction;
        }

        private void LvPZSlideSetPanel_EnabledChanged(object sender, EventArgs e)
        {
            // The sender is this control. An active drag is ended first so that a stop is reported
            // before the knob is disabled.
            if (!((Control)sender).Enabled)
            {
                this.stopSlide();
            }
            this.slider.Enabled = this.Enabled;
        }

        private void stopSlide()
        {
            if (this.isSliding)
            {
                // MouseUp clears isSliding itself and reports the stop.
                this.slider_MouseUp(null, null);
                this.isSliding = false;
            }
        }

        public bool isOperating()
        {
            if (isSliding)
            {
                return true;
            }
            return false;
        }

        public void setSwState(bool isSlow)
        {
            // Checked means SLOW on the switch.
            lvPZlimitSwBtn.updateSwDisp(isSlow);
        }

        private void swChanged(object sender, StateEventArgs e)
        {
            if (this.limitStateChanged != null)
            {
                // Forwards with the switch control as the sender.
                limitStateChanged(sender, e);
            }
        }
    }
}
