/*
 * Shows a flash charging icon in a 22×16 picture box. The icon is hidden, shown steadily or
 * blinking, depending on one camera property. setCameraController sets the first visibility from
 * the camera model and subscribes to later changes. updateValue then sets visibility and turns the
 * blink timer on or off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// フラッシュ充電状態表示コントロール
    /// </summary>
    class OLCFlashCharging : PictureBox
    {
        /// <summary>
        /// 点滅用タイマ
        /// </summary>
        protected Timer timer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OLCFlashCharging()
        {
            this.Size = new Size(22, 16);
            this.Image = CaptureResource.EU_FLASH_CHARGING_N;

            this.timer = new Timer();
            // Each 250 ms tick inverts Visible, so one on-off blink cycle takes 500 ms.
            this.timer.Interval = 250;
            this.timer.Tick += new EventHandler(this.timer_Tick);
        }

        /// <summary>
        /// カメラコントローラの登録
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController)
        {
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);

            // Only visibility is set here; the timer stays off until a change notification carries
            // the value 2.
            this.Visible = cameraController.CameraModel.StroboChargingStatus != 0;
            this.Invalidate();
        }
        
        /// <summary>
        /// カメラコントローラのアップデート通知受信時の処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">値を更新したプロパティID</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the property whose numeric ID is 16778272u.
            if (e.PropertyID == 16778272u)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        sender, e);
                    return;
                }
				
				try {
	                UInt32 data = ((UInt32)e.Data);
	                this.Visible = data != 0;
	                // Value 0 hides the icon and stops the timer, 2 shows it and starts blinking,
	                // and any other non-zero value shows it steadily. If a tick fires afterwards
	                // it can leave the icon hidden. Any exception from the cast or these
	                // assignments is discarded.
	                this.timer.Enabled = data == 2;
	                this.Invalidate();
				}catch{
				}
            }
        }

        /// <summary>
        /// タイマ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.Visible = !this.Visible;
        }
    }
}
