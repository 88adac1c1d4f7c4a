/*
 * Shows a 36×36 bitmap button that toggles a remote MF/AF choice, stores the choice in the
 * application settings and passes it to OLCAFMode.RemoteMF. After setCameraController subscribes
 * it to camera property changes, updateValue caches the AF mode, AE mode and EVF output device
 * values and calls enableControl. enableControl then picks the images, the enabled state and the
 * value written to RemoteMF. A click flips mf and asks the camera for the AF mode again, so the
 * refresh runs through the same updateValue path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;

namespace BellaLin
{
    /// <summary>
    /// AF/MFスイッチコントロール
    /// </summary>
    class AfMfSwitch : BitmapButton
    {
        #region メンバ変数の定義
        /// <summary>MF/AF状態 true:MF false:AF </summary>
        bool mf;

        /// <summary>AFモード</summary>
        UInt32 afMode;

        /// <summary>AEモード</summary>
        UInt32 aeMode;

        /// <summary>出力デバイス</summary>
        UInt32 outputDevice;

        /// <summary>カメラコントローラ</summary> 
        CameraController camera;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AfMfSwitch()
        {
            this.Size = new Size(36, 36);

            // The normal image starts as the AF picture even when the saved setting is MF;
            // enableControl sets the right image once the first property update arrives.
            this.ImageNormal = CaptureResource.AFMFSW_AF_N;
            this.ImageDisabled = CaptureResource.AFMFSW_MF_D;

            // レジストリ情報から遠隔MF/AFのスイッチ状態を取得する
            mf = AppSettings.Default.RemortMFSwitch;
        }

        /// <summary>
        /// カメラコントローラを登録する
        /// </summary>
        /// <param name="cameraController">カメラコントローラ</param>
        public void setCameraController(CameraController cameraController)
        {
            // The handler is attached before the two requests below so that the values they bring
            // back reach updateValue and enableControl.
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            camera = cameraController;
            // Asks for the AF mode and the EVF output device, because these feed enableControl's
            // enabled state and disabled image; the AE mode is only taken from later change
            // notifications.
            camera.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_AFMode, 0));
            camera.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_Evf_OutputDevice, 0));
        }
        
        /// <summary>
        /// マウス左クリックイベントを上書き(フォーカス状態へは遷移しない）
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // [Analytics] 遠隔AF/MF状態
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAFMFSelect);

            // Flips the state, shows the matching image and sets RemoteMF (0x80 for MF, 0 for AF)
            // straight away, without waiting for enableControl.
            mf = !mf;
            ImageNormal = (mf) ? (CaptureResource.AFMFSW_MF_N) : (CaptureResource.AFMFSW_AF_N);
            OLCAFMode.RemoteMF = (UInt32)((mf) ? 0x80 : 0);
            // Requesting the AF mode again makes the camera answer through updateValue, which
            // re-runs enableControl with the new mf value.
            camera.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_AFMode, 0));

            // 遠隔AF/MF状態情報をレジストリに保存する
            AppSettings.Default.RemortMFSwitch = mf;
            AppSettings.Default.Save();
        }

        /// <summary>
        /// マウスダウン時の処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// カメラコントローラのアップデート通知受信時の処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">値を更新したプロパティID</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // AFモードの代入
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_AFMode)
            {
                // Notifications can arrive on a non-UI thread; BeginInvoke queues this same method
                // on the control's thread, where InvokeRequired is false and the branch runs.
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        sender, e);
                    return;
                }
                afMode = (UInt32)e.Data;
                enableControl();
            }            

            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_OutputDevice)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        sender, e);
                    return;
                }
                outputDevice = (UInt32)e.Data;
                enableControl();
            }

            // A Tv change stores nothing and only re-runs enableControl with the cached values.
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Tv)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        sender, e);
                    return;
                }
                enableControl();
            }

            // AEモードの代入
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue),
                        sender, e);
                    return;
                }
                aeMode = (UInt32)e.Data;
                enableControl();
            }
        }

        /// <summary>
        /// コントロールの有効状態、画像の変更
        /// </summary>
        private void enableControl()
        {
            this.ImageNormal = (mf) ? (CaptureResource.AFMFSW_MF_N) : (CaptureResource.AFMFSW_AF_N);
            this.ImageFocused = (mf) ? (CaptureResource.AFMFSW_MF_R) : (CaptureResource.AFMFSW_AF_R);
            // Until a value arrives, afMode, aeMode and outputDevice are 0, which gives the AF
            // disabled image and an enabled button.
            this.ImageDisabled = (afMode == 0x00000003 || outputDevice != 0) ?
                (CaptureResource.AFMFSW_MF_D) : (CaptureResource.AFMFSW_AF_D);
            // Example: afMode 3 gives disabled, RemoteMF 0x80 and the MF disabled image; afMode 0,
            // aeMode 5 and outputDevice 0 give disabled, RemoteMF 0x80 and the AF disabled image.
            bool	b_enable =  (afMode != 0x00000003 && aeMode != 0x00000005);
			if (b_enable) {
				OLCAFMode.RemoteMF = (UInt32)((mf) ? 0x80 : 0);
			}else{
				// While the button is disabled, RemoteMF is forced to 0x80 whatever mf holds; the
				// saved mf value is kept and applies again once the button is enabled.
				OLCAFMode.RemoteMF = (UInt32)(0x80);
			}
            Enabled = b_enable;
            Invalidate();
        }
    }
    
}
