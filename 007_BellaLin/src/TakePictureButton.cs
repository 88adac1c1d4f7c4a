/*
 * A 48x48 release button that drives a camera through CameraController. A left-button press either
 * sends a single "takepicture", toggles bulb exposure with "BulbStart" and "BulbEnd", or, when the
 * camera's TypeOfRelease is non-zero, sends "ReleaseSwitch" states 0 (off), 1 (half press, raised
 * while hovering) and 3 (full press). switchControl is the one place that stores switchStatus,
 * swaps the images, disables timer1 and sends that command. Camera model events are re-posted onto
 * the UI thread and either recompute Enabled in updateButton or end a running bulb. timer1 ends a
 * half press or a mirror-up bulb after a delay, while bulb_check_timer ends a bulb if no exposure
 * time arrives within 4 seconds. setCameraController must run before any mouse or Perform call,
 * because those read cameraController without a null check.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EDSDKLib;
using System.Drawing.Text;

namespace BellaLin
{
    internal class TakePictureButton : CustomControl.BitmapControl
    {

        private CameraController cameraController;

        /// <summary>
        /// Recomputed by updateButton: false when the drive mode is 16, 17 or 7. It stays true
        /// until the first update.
        /// </summary>
        private bool notSelfTimer = true;

        /// <summary>
        /// Read once in setCameraController from TypeOfRelease != 0; later changes of that property
        /// are not picked up.
        /// </summary>
        private bool isSw1Sw2Cntl;
        /// <summary>
        /// Last value sent by switchControl: 0, 1 or 3 in the low bits, possibly with 0x00010000
        /// added, so tests mask with 0xff or 0xf or list both forms.
        /// </summary>
        private int switchStatus = 0;
        /// <summary>
        /// Each tick ends a bulb and switches off; the interval is 6000 ms for hover, 1000 ms after
        /// the mouse is released and 500 ms for a mirror-up bulb.
        /// </summary>
        private Timer timer1;
        private Timer bulb_check_timer;
        /// <summary>
        /// Cleared when a switch-controlled bulb starts and set by bulbExposureTimeEventHandler;
        /// bulb_check_timer_Tick reads it.
        /// </summary>
        bool isReceiveBulbTimes;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This control's own belief that a bulb exposure is running. It selects the pressed image
        /// and suspends the hover and leave handling.
        /// </summary>
        private bool isBulb = false;

        public TakePictureButton()
        {
            this.Size = new Size(48, 48);
            timer1 = new Timer();
            timer1.Interval = 6000;
            timer1.Tick += new EventHandler(timer1_Tick);

            isReceiveBulbTimes = false;
            bulb_check_timer = new Timer();
            bulb_check_timer.Interval = 4000;
            bulb_check_timer.Tick += new EventHandler(bulb_check_timer_Tick);

            this.Image = CaptureResource.EU_RELEASE_N;
            this.ImageDisabled = CaptureResource.EU_RELEASE_D;
            this.ImageFocused = CaptureResource.EU_RELEASE_C;
            this.ImageNormal = CaptureResource.EU_RELEASE_N;
            this.ImageMask = CaptureResource.EU_RELEASE_M;
        }

        /// <summary>
        /// Each call adds another set of handlers, since += appends delegates; every handler
        /// re-posts itself onto the UI thread.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
            this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(specialPropertyChangedEventHandler);
            this.cameraController.CameraModel.TakePictureResult += new TakePictureResultEventHandler(takePictureResultEventHandler);
            this.cameraController.CameraModel.JobStatusChanged += new StateEventHandler(cameraJobStatusChangedEventHandler);
            this.cameraController.CameraModel.BulbExposureTime += new BulbExposureTimeEventHandler(bulbExposureTimeEventHandler);
            this.cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(updateDispInfo);

            isSw1Sw2Cntl = (this.cameraController.CameraModel.TypeOfRelease != 0);
        }

        /// <summary>
        /// Acts only while a full press is held, as 3 or as 65539 (= 0x00010003, i.e. 3 with the
        /// flag that switchControl adds). isBulb is cleared only if the model itself reports a
        /// running bulb.
        /// </summary>
        private void bulbSelfReleseOff()
        {
            if (this.switchStatus == 65539 || this.switchStatus == 3)
            {
                if (cameraController.CameraModel.IsBulb)
                {
                    this.isBulb = false;
                }
                switchControl(0);
                this.Refresh();
            }
        }

        /// <summary>
        /// Previous ExposureStatus value, kept so that the next value can be compared with it as a
        /// transition.
        /// </summary>
        private uint dispState = 0;

        EDSDK.EdsDispInfo_Standard countdown;

        private void updateDispInfo(Object sender, DispInfoChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DispInfoChangedEventHandler(updateDispInfo), new object[] { sender, e });
                return;
            }

            if (e.DispInfoID == EDSDK.EdsDispInfoID.ExposureStatus)
            {
                uint dispStatus = (uint)e.Data;

                // Leaving 7 releases the switch unless the new value is 6, and leaving 6 always
                // releases. E.g. 7 to 6 keeps the press, then 6 to 0 releases it.
                if (this.dispState == 7)
                {
                    if (dispStatus != 7)
                    {
                        CameraModel model = (CameraModel)sender;
                        if (dispStatus != 6)
                        {
                            this.bulbSelfReleseOff();
                        }
                    }
                }
                else if (this.dispState == 6 && dispStatus != 6)
                {
                    CameraModel model = (CameraModel)sender;
                    this.bulbSelfReleseOff();
                }

                this.dispState = dispStatus;
            }

            if (e.DispInfoID == EDSDK.EdsDispInfoID.COWNTDOWN)
            {
                this.countdown = (EDSDK.EdsDispInfo_Standard)e.Data;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Always passes true; whether switch control actually applies is decided in
            // takePicture together with isSw1Sw2Cntl.
            if (e.Button == MouseButtons.Left)
            {
                this.takePicture(true);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                // Masking with 0xff ignores the 0x00010000 flag. With the mirror up the switch
                // goes straight off; otherwise it drops to half press, and switchControl(1) starts
                // timer1 at 1000 ms, after which timer1_Tick switches off.
                if (this.isSw1Sw2Cntl && ((this.switchStatus & 0xff) == 3) && !isBulb)
                {
                    if (this.cameraController.CameraModel.IsMirrorUp)
                    {
                        switchControl(0);
                    }
                    else
                    {
                        this.timer1.Interval = 1000;
                        switchControl(1);
                    }
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// The checks run in order, capture ready and then card present when SaveTo is 1; the first
        /// failure raises a warning and returns without sending anything.
        /// </summary>
        private void takePicture(bool s1s2)
        {
            bool sw1sw2Cntol = isSw1Sw2Cntl && s1s2;                    // sw1sw2で制御しているか

            if (cameraController != null)
            {
                if (!this.cameraController.CameraModel.IsCaptureReady)
                {
                    this.cameraController.actionPerformed("Warning", new WarningEventArgs(WarningCode.W129_BUSY));
                    return;
                }


                if (cameraController.CameraModel.SaveTo == 1 && !cameraController.CameraModel.IsMediaInCamera)
                {
                    this.cameraController.actionPerformed("Warning", new WarningEventArgs(65729u));
                    return;
                }


                if (this.cameraController.CameraModel.IsBulbMode && this.cameraController.CameraModel.IsSupportBulb)
                {
                    if (sw1sw2Cntol)
                    {
                        // A press while the camera reports a bulb: with a bulb timer set, the full
                        // press is sent again; otherwise the switch goes off and the bulb ends.
                        if (cameraController.CameraModel.IsBulb)
                        {
                            if (cameraController.CameraModel.BulbTimer.setting != 0)
                            {
                                this.switchControl(3);
                            }
                            else
                            {


                                this.switchControl(0);
                                this.isBulb = false;
                            }
                        }
                        else
                        {
                            // Stop then Start restarts the 4 s count, so each new bulb gets a full
                            // check window; isBulb is set before the full press is sent.
                            isReceiveBulbTimes = false;
                            bulb_check_timer.Stop();
                            bulb_check_timer.Start();

                            this.isBulb = true;
                            this.switchControl(3);
                        }
                    }
                    else
                    {
                        // Without switch control, isBulb is set before BulbStart so the pressed
                        // image appears at once; bulbStartCallcack reverts it on error.
                        if (cameraController.CameraModel.IsBulb)
                        {
                            cameraController.actionPerformed("BulbEnd", EventArgs.Empty, bulbEndCallcack);
                            this.isBulb = false;
                            this.updateBulbImage();
                        }
                        else
                        {
                            this.isBulb = true;
                            this.updateBulbImage();
                            cameraController.actionPerformed("BulbStart", EventArgs.Empty, bulbStartCallcack);
                        }
                    }
                }
                else
                {
                    if (sw1sw2Cntol)
                    {
                        // Non-bulb capture in switch mode is a full press, which OnMouseUp or
                        // PerformReleaseOFF later releases.
                        switchControl(3);
                    }
                    else
                    {
                        cameraController.actionPerformed("takepicture", EventArgs.Empty);
                    }
                }
            }
        }

        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {

            // The property IDs are grouped by handling. Available shots/drive mode and EVF output
            // device/16777241 only re-evaluate Enabled, while AE mode/Tv can end a running bulb.
            if (e.PropertyID == EDSDK.PropID_AvailableShots || e.PropertyID == EDSDK.PropID_DriveMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
                    return;
                }
                updateButton((CameraModel)sender);
            }

            if (e.PropertyID == EDSDK.PropID_AEMode || e.PropertyID == EDSDK.PropID_Tv)
            {

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
                    return;
                }

                CameraModel model = (CameraModel)sender;

                if (this.isBulb)
                {
                    // Ending a bulb here also sends "UIUnLock" to unlock the UI.
                    if (!model.IsBulbMode)
                    {
                        cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                        this.isBulb = false;
                        this.updateBulbImage();
                    }

                    // For AE mode with full press held, any value other than Bulb releases the
                    // switch.
                    if (e.PropertyID == EDSDK.PropID_AEMode && ((switchStatus & 0xf) == 3) && ((uint)e.Data != EDSDK.AEMode_Bulb))
                    {
                        this.switchControl(0);
                    }
                }
            }

            // Same handling as the first group; re-posting repeats the whole handler, but only the
            // block matching e.PropertyID acts.
            if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice || e.PropertyID == 16777241)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
                    return;
                }
                updateButton((CameraModel)sender);
            }
        }

        private void cameraJobStatusChangedEventHandler(object sender, StateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(cameraJobStatusChangedEventHandler), new object[] { sender, e });
                return;
            }

            updateButton((CameraModel)sender);
        }

        /// <summary>
        /// Computes notSelfTimer as a side effect that the bulb logic uses. The movie and mirror
        /// checks count only when TypeOfRelease is 0, e.g. TypeOfRelease 0 with DriveMode 6
        /// disables the button whatever else holds.
        /// </summary>
        private void updateButton(CameraModel model)
        {
            uint availableShot = model.AvailableShots;
            uint driveMode = model.DriveMode;
            bool inMirrorProcess = (model.TypeOfRelease == 0) ? model.IsMirrorUp : false;

            bool isMovieState = (model.TypeOfRelease == 0) ? (driveMode == 6) : false;

            notSelfTimer = (driveMode != 16) && (driveMode != 17) && (driveMode != 7);

            bool isSupportRemoteSelfTimerShooting = model.IsSupportRemoteSelfTimerShooting || notSelfTimer;

            bool isLogDisplay = cameraController.CameraModel.IsSelnevelLogDipslay;

            //呼び出し側で、リモートMFのON/OFFで変わる仕様になっていたけど、ここで判別する必要はない

            Enabled = (isSupportRemoteSelfTimerShooting) && (!isMovieState) && (!inMirrorProcess) && !isLogDisplay;

            Invalidate();
        }

        private void specialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(specialPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }
            updateButton((CameraModel)sender);
        }

        private void takePictureResultEventHandler(object sender, TakePictureResultEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TakePictureResultEventHandler(takePictureResultEventHandler), new object[] { sender, e });
                return;

            }

            if (e.IsBulb)
            {
                if (e.BulbStart && this.isBulb)
                {
                    // isBulb stays true only if the camera confirmed the start with EDS_ERR_OK.
                    this.isBulb = (e.Result == EDSDKLib.EDSDK.EDS_ERR_OK);

                    // bulb開始が実際に成功したときにタイマー開始
                    // ミラーアップ撮影かどうか
                    if (this.isBulb && isSw1Sw2Cntl)
                    {
                        // For a mirror-up bulb with no bulb timer and no self-timer, timer1 is
                        // restarted at 500 ms, so the exposure ends then unless
                        // bulbExposureTimeEventHandler stops the timer first.
                        if (cameraController.CameraModel.IsMirrorUp && notSelfTimer && cameraController.CameraModel.BulbTimer.setting == 0)
                        {
                            // 一旦停止して再開
                            this.timer1.Stop();
                            this.timer1.Interval = 500;
                            if (cameraController.CameraModel.TypeOfMirrorUpSetting == 0)
                            {
                                this.timer1.Start();
                            }
                            else
                            {
                                // 機能設定であることが確定してから時間をセットする
                                if ((cameraController.CameraModel.MirrorUpSetting == 1) ||
                                    (cameraController.CameraModel.MirrorUpSetting == 2))
                                {
                                    this.timer1.Start();
                                }
                            }
                        }
                    }

                }
                updateBulbImage();
            }

            // In switch mode, any failed result clears isBulb and switches off, except a failed
            // bulb result while a bulb timer is set.
            if (isSw1Sw2Cntl && (e.Result != EDSDKLib.EDSDK.EDS_ERR_OK))
            {
                if (e.IsBulb)
                {
                    if (cameraController.CameraModel.BulbTimer.setting != 0)
                    {
                        return;
                    }
                }

                this.isBulb = false;
                this.switchControl(0);
            }
        }

        private void bulbStartCallcack(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(bulbStartCallcack), new object[] { ar });
                return;
            }

            // The error code is read from AsyncState. Success needs no action here, because
            // takePictureResultEventHandler handles the result.
            uint errId = Convert.ToUInt32(ar.AsyncState);
            if (errId != EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                this.isBulb = false;
                this.updateBulbImage();
                return;
            }
        }

        void bulbEndCallcack(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(bulbEndCallcack), new object[] { ar });
                return;
            }

            // The exposure time is requested with uint.MaxValue as its argument, whatever errId
            // holds.
            uint errId = Convert.ToUInt32(ar.AsyncState);

            // カメラから値を取得. ただし，値がとれない場合もありえます
            cameraController.actionPerformed("BulbExposureTime", new BulbExposureTimeEventArgs(uint.MaxValue));
        }

        private void updateBulbImage()
        {
            // While a bulb runs, the normal image is the pressed one, so the button looks held
            // down without the mouse.
            if (this.isBulb)
            {
                this.ImageDisabled = CaptureResource.EU_RELEASE_D;
                this.ImageFocused = CaptureResource.EU_RELEASE_C;
                this.ImageNormal = CaptureResource.EU_RELEASE_C;
            }
            else
            {
                this.ImageDisabled = CaptureResource.EU_RELEASE_D;
                this.ImageFocused = CaptureResource.EU_RELEASE_C;
                this.ImageNormal = CaptureResource.EU_RELEASE_N;
            }
            Refresh();
        }

        /**
		 * S2がONになったとき
		 */
        public void PerformReleaseON()
        {
            // Mirrors the switch path of takePicture, but first requires Enabled, always uses
            // switchControl whatever isSw1Sw2Cntl holds, and does not start bulb_check_timer.
            if (this.Enabled)
            {
                if (!this.cameraController.CameraModel.IsCaptureReady)
                {
                    this.cameraController.actionPerformed("Warning", new WarningEventArgs(WarningCode.W129_BUSY));
                    return;
                }

                if (cameraController.CameraModel.SaveTo == 1 && !cameraController.CameraModel.IsMediaInCamera)
                {
                    this.cameraController.actionPerformed("Warning", new WarningEventArgs(65729u));
                    return;
                }


                if (this.cameraController.CameraModel.IsBulbMode && this.cameraController.CameraModel.IsSupportBulb)
                {
                    // A bulb reported by the camera is ended; otherwise isBulb is set and a full
                    // press starts one.
                    if (cameraController.CameraModel.IsBulb)
                    {
                        this.switchControl(0);
                        this.isBulb = false;
                    }
                    else
                    {
                        this.isBulb = true;
                        this.switchControl(3);
                    }
                }
                else
                {
                    this.switchControl(3);
                }
            }
        }

        /**
		 * S2がOFFになったとき
		 */
        public void PerformReleaseOFF()
        {
            // Runs in switch mode or while a full press is held. A running bulb with a bulb timer
            // keeps its full press, re-sent, and returns early.
            if (this.isSw1Sw2Cntl || ((this.switchStatus & 0xff) == 3))
            {
                if (this.cameraController.CameraModel.IsBulbMode && this.cameraController.CameraModel.IsSupportBulb)
                {
                    if (this.cameraController.CameraModel.IsBulb && cameraController.CameraModel.BulbTimer.setting != 0)
                    {
                        this.switchControl(3);
                        return;
                    }
                }
                this.switchControl(0);
                this.isBulb = false;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the button in switch mode without a bulb cancels any half or full press and
            // restores the normal image.
            if (this.isSw1Sw2Cntl && !isBulb)
            {
                this.timer1.Enabled = false;
                this.ImageFocused = this.ImageNormal = CaptureResource.EU_RELEASE_N;
                this.switchControl(0);
                this.Refresh();
            }
        }

        /// <summary>
        /// Location that last restarted the hover timer; further moves reported at the same point
        /// do not restart it.
        /// </summary>
        Point movePoint = Point.Empty;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.isSw1Sw2Cntl && !isBulb)
            {
                // Ignored while a full press is held, in either form. The first move with timer1
                // stopped sends a half press at 6000 ms, and every move to a new point restarts
                // timer1, so the half press ends 6 s after the mouse stops.
                if (this.switchStatus != 0x03 && this.switchStatus != 0x00010003)
                {
                    if (this.switchStatus == -1)
                    {
                        this.switchStatus = 0;
                    }
                    else if (movePoint != e.Location)
                    {
                        if (this.timer1.Enabled == false)
                        {
                            this.timer1.Interval = 6000;
                            switchControl(1);
                            this.Refresh();
                        }
                        this.timer1.Stop();
                        timer1.Start();
                        movePoint = e.Location;
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        protected void bulbExposureTimeEventHandler(Object sender, BulbExposureTimeEventArgs e)
        {
            // Recorded before the isBulb check, so bulb_check_timer sees that a time arrived even
            // if isBulb was already cleared.
            isReceiveBulbTimes = true;

            if (!this.isBulb)
            {
                return;
            }

            // Stops a pending 500 ms or hover auto-off, so the bulb keeps running.
            if (this.timer1.Enabled)
            {
                this.timer1.Stop();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // switchControl disables timer1, so each start yields one tick.
            this.isBulb = false;
            switchControl(0);
            this.Refresh();
        }

        private void bulb_check_timer_Tick(object sender, EventArgs e)
        {

            // Ends a bulb only if no exposure time arrived in the 4 s window; bulbs under
            // self-timer drive modes are left running.
            if (isReceiveBulbTimes == false && this.isBulb && notSelfTimer)
            {
                this.isBulb = false;
                switchControl(0);
                this.Refresh();
            }

            // Stopping here makes the check fire once per bulb start.
            bulb_check_timer.Stop();
        }

        private void switchControl(int sw)
        {
            this.switchStatus = sw;

            // Example: AEMode 2, sw 3 and RemoteMF non-zero give 3 | 0x00010000 = 65539. With
            // AEMode 5 or sw 0, the plain value is sent.
            if ((cameraController.CameraModel.AEMode != 5) && (sw != 0) &&
                (OLCAFMode.RemoteMF != 0))
            {
                this.switchStatus |= 0x00010000;
            }
            // Disabling first means only state 1 leaves timer1 running; values other than 0, 1 and
            // 3 change no images.
            this.timer1.Enabled = false;
            switch (sw)
            {
                case 0: //off
                    this.ImageFocused = this.ImageNormal = CaptureResource.EU_RELEASE_N;
                    break;
                case 1: //MouseOver
                    this.timer1.Enabled = true;
                    this.ImageFocused = this.ImageNormal = CaptureResource.EU_RELEASE_R;
                    break;
                case 3: //on
                    this.ImageFocused = this.ImageNormal = CaptureResource.EU_RELEASE_C;
                    break;
            }

            // switchStatus and the images are updated even when the UI is locked; only sending the
            // command is skipped.
            if (cameraController.CameraModel.UILockCount == 0)
            {
                cameraController.actionPerformed("ReleaseSwitch", new SendCommandEventArgs(this.switchStatus));
            }
        }

    
        /// <summary>
        /// 0x81 is 129, the number in the constant's name.
        /// </summary>
        private static class WarningCode { public const uint W129_BUSY = 0x81; }
    }
}
