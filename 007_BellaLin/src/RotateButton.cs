/*
 * Bitmap button that steps a rotation angle through 0, 90, 180 and 270 on each click, swaps in the
 * image set for the new angle and saves the angle to AppSettings. Its enabled state is recomputed
 * from the Rotate setting, the job status and, once a controller is attached, the camera's SaveTo
 * value. The recheck runs on JobStatus, on the save-media property event and on every settings
 * save.
 */
using System;

namespace BellaLin
{
    class RotateButton : CustomControl.BitmapButton
    {
        /// <summary>
        /// 回転角度
        /// </summary>
        public enum RotateAngle
        {
            Angle_0 = 0,
            Angle_90 = 90,
            Angle_180 = 180,
            Angle_270 = 270
        };

        /// <summary>
        /// 保存先メディアのプロパティID
        /// </summary>
        private const uint PropertyIdSaveMedia = 11;

        /// <summary>
        /// コントローラ
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// アングル
        /// </summary>
        private int angle;

        /// <summary>
        /// ジョブ状態
        /// </summary>
        private bool jobstatus;

        /// <summary>
        /// ジョブ状態を設定する
        /// </summary>
        public bool JobStatus
        {
            set
            {
                // Write-only; each assignment recomputes Enabled at once.
                this.jobstatus = value;
                this.updateButtonEnable();
            }
        }

        /// <summary>
        /// アングルを取得する
        /// </summary>
        public int Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                // The field keeps any value, but rotate and OnClick only recognise the four
                // multiples of 90. Any other value shows the 0-degree images and is left unchanged
                // by a click.
                this.angle = value;
                this.rotate(value);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RotateButton()
        {
            this.Size = new System.Drawing.Size( 36, 36 );
            // The button starts with the 0-degree images. rotate later replaces every state image
            // except Image and ImageMask, so one mask serves all four angles.
            this.Image              = CaptureResource.EU_ROTATE_BTN_0_N;
            this.ImageDisabled      = CaptureResource.EU_ROTATE_BTN_0_D;
            this.ImageFocused       = CaptureResource.EU_ROTATE_BTN_0_R;
            this.ImageNormal        = CaptureResource.EU_ROTATE_BTN_0_N;
            this.ImageMouseOver     = CaptureResource.EU_ROTATE_BTN_0_R;
            this.ImageClicked       = CaptureResource.EU_ROTATE_BTN_0_C;
            this.ImageMask          = CaptureResource.EU_ROTATE_BTN_M;

            // 設定ファイルのイベント登録
            AppSettings.Default.SettingsSaving += new System.Configuration.SettingsSavingEventHandler(this.appSettingSavingEventHandler);
        }


        /// <summary>
        /// コントローラを設定する
        /// </summary>
        /// <param name="controller">コントローラ</param>
        public void setCameraController(CameraController controller)
        {
            // Order matters here: the handler is hooked and Enabled is recomputed with the SaveTo
            // check before the saved angle is applied, and applying it sets the images through the
            // Angle setter.
            this.cameraController = controller;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.cameraPropertyChangedEventHandler);
            this.updateButtonEnable();
            this.Angle = AppSettings.Default.RotateAngle;
        }
       
        /// <summary>
        /// プロパティ変更通知のコールバック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">プロパティ情報</param>
        private void cameraPropertyChangedEventHandler( object sender, PropertyChangedEventArgs e )
        {
            ///////////////////////////////////////////////
            // スレット切り替え処理
            if (true == this.InvokeRequired)
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new PropertyChangedEventHandler(this.cameraPropertyChangedEventHandler), new object[] { sender, e });
                // The handler re-posts itself so that Enabled and Invalidate run on the UI thread.
                return;
            }

            // 保存先のプロパティ変更通知
            switch (e.PropertyID)
            {
                // Only the save-media property triggers a recheck; other property IDs fall through
                // the switch unhandled.
                case PropertyIdSaveMedia:
				{
                    this.updateButtonEnable();
				}
				break;
            }
        }

        /// <summary>
        /// 設定が保存されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e"></param>
        private void appSettingSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if (true == this.InvokeRequired)
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new System.Configuration.SettingsSavingEventHandler(this.appSettingSavingEventHandler), new object[] { sender, e });
                return;
            }

            // ボタンの状態を更新する
            this.updateButtonEnable();
        }

        /// <summary>
        /// ボタンを有効か無効を更新する
        /// </summary>
        private void updateButtonEnable()
        {
            // コントローラが初期化されているか。。。。。。。
            if( null != this.cameraController )
            {
                // クライアントが初期化されている
                if( true == AppSettings.Default.Rotate && false == this.jobstatus && 1 != this.cameraController.CameraModel.SaveTo)
                {
                    // With a controller attached, a SaveTo of 1 disables the button even when
                    // rotation is on and no job runs. Example: Rotate true, jobstatus false and
                    // SaveTo 2 enable it, while SaveTo 1 disables it.
                    this.Enabled = true;
                }
                else
                {
                    this.Enabled = false;
                }
            }
            // 初期化されていない
            else
            {
                // オプションの状態
                if( true == AppSettings.Default.Rotate && false == this.jobstatus )
                {
                    // Before setCameraController runs, only the setting and the job status count,
                    // so SaveTo has no say until a controller exists.
                    this.Enabled = true;
                }
                else
                {
                    this.Enabled = false;
                }
            }            

            // 更新
            this.Invalidate();
        }

        /// <summary>
        /// ボタンが利用された時の処理
        /// </summary>
        /// <param name="e">引数</param>
        protected override void OnClick(EventArgs e)
        {
            // 親に利用を通知
            base.OnClick(e);

            // 角度制御
            switch( this.Angle )
            {
                // base.OnClick runs first, so Click subscribers still read the old Angle. Each
                // case steps 90 degrees, wrapping 270 back to 0, and a value outside the four
                // cases is left as it is.
                case 0:
                    this.Angle = 90;
                    break;

                case 90:
                    this.Angle = 180;
                    break;

                case 180:
                    this.Angle = 270;
                    break;

                case 270:
                    this.Angle = 0;
                    break;
            }

            // 角度を設定ファイルに保存する
            AppSettings.Default.RotateAngle = this.Angle;
            // Save raises SettingsSaving, which reaches this button's own handler and recomputes
            // Enabled after the click.
            AppSettings.Default.Save();
        }

        /// <summary>
        /// ボタンを回転する
        /// </summary>
        /// <param name="angle">角度</param>
        private void rotate( int angle )
        {
            // Each known angle selects its own set of five state images; default falls back to the
            // 0-degree set without changing the angle field.
            switch( angle )
            {
                case 0:
                    this.ImageDisabled      = CaptureResource.EU_ROTATE_BTN_0_D;
                    this.ImageClicked       = CaptureResource.EU_ROTATE_BTN_0_C;
                    this.ImageFocused       = CaptureResource.EU_ROTATE_BTN_0_R;
                    this.ImageNormal        = CaptureResource.EU_ROTATE_BTN_0_N;
                    this.ImageMouseOver     = CaptureResource.EU_ROTATE_BTN_0_R;
                    break;
                case 90:
                    this.ImageDisabled      = CaptureResource.EU_ROTATE_BTN_90_D;
                    this.ImageClicked       = CaptureResource.EU_ROTATE_BTN_90_C;
                    this.ImageFocused       = CaptureResource.EU_ROTATE_BTN_90_R;
                    this.ImageNormal        = CaptureResource.EU_ROTATE_BTN_90_N;
                    this.ImageMouseOver     = CaptureResource.EU_ROTATE_BTN_90_R;
                    break;
                case 180:
                    this.ImageDisabled      = CaptureResource.EU_ROTATE_BTN_180_D;
                    this.ImageClicked       = CaptureResource.EU_ROTATE_BTN_180_C;
                    this.ImageFocused       = CaptureResource.EU_ROTATE_BTN_180_R;
                    this.ImageNormal        = CaptureResource.EU_ROTATE_BTN_180_N;
                    this.ImageMouseOver     = CaptureResource.EU_ROTATE_BTN_180_R;
                    break;
                case 270:
                    this.ImageDisabled      = CaptureResource.EU_ROTATE_BTN_270_D;
                    this.ImageClicked       = CaptureResource.EU_ROTATE_BTN_270_C;
                    this.ImageFocused       = CaptureResource.EU_ROTATE_BTN_270_R;
                    this.ImageNormal        = CaptureResource.EU_ROTATE_BTN_270_N;
                    this.ImageMouseOver     = CaptureResource.EU_ROTATE_BTN_270_R;
                    break;

                default:
                    this.ImageDisabled      = CaptureResource.EU_ROTATE_BTN_0_D;
                    this.ImageClicked       = CaptureResource.EU_ROTATE_BTN_0_C;
                    this.ImageFocused       = CaptureResource.EU_ROTATE_BTN_0_R;
                    this.ImageNormal        = CaptureResource.EU_ROTATE_BTN_0_N;
                    this.ImageMouseOver     = CaptureResource.EU_ROTATE_BTN_0_R;
                    break;
            }

            // Repaints with the new image set at once instead of waiting for the next state
            // change.
            this.Invalidate();

        }
    }
}
