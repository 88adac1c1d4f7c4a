/*
 * Shows the camera battery level as one of several images in a 43×25 picture box.
 * setCameraController subscribes updateValue to the camera's property changes. updateValue moves
 * the call to the UI thread and maps the battery value to an image.
 */
using System;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// バッテリーレベル3段階表示コントロール
    /// </summary>
    class OLCBattery3Seg : PictureBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OLCBattery3Seg()
        {
            this.Size = new System.Drawing.Size(43, 25);
        }

        /// <summary>
        /// カメラコントローラの登録
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController)
        {
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
        }

        /// <summary>
        /// カメラコントローラのアップデート通知受信時の処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">値を更新したプロパティID</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Only the battery level property is handled; every other change is ignored.
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_BatteryLevel)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        sender, e);
                    return;
                }

                //--------- ｄｐｉ対応　画像差し替え ----------//
                UInt32	W_Battery;
                W_Battery = (UInt32)e.Data;
                // Only the exact values 1, 30, 50, 80 and 0xffffffff change the image. Any other
                // value, such as 40, leaves the previous image in place, or none if no match has
                // arrived yet.
                switch(W_Battery){
                	case 1   : Image = CaptureResource.EU_BTRY_1_N;    break;
                	case 30  : Image = CaptureResource.EU_BTRY_2_N;    break;
                	case 50  : Image = CaptureResource.EU_BTRY_4_N;    break;
                	case 80  : Image = CaptureResource.EU_BTRY_FULL3_N;    break;
                	// 0xffffffff is the largest UInt32 value, and it selects the EU_BTRY_AC_N
                	// image.
                	case 0xffffffff : Image = CaptureResource.EU_BTRY_AC_N;    break;
                }
                Invalidate();
                //---------------------------------------------//
            }
        }
    }
}
