/*
 * Shows two icons for the custom picture gamma and color space the camera reports, and stays
 * hidden until custom picture is reported as enabled. setCameraController subscribes to the
 * model's PropertyChanged event, seeds three cached fields from the model and requests the same
 * three properties. updateValue moves onto the UI thread, caches the reported value and shows or
 * hides the control or picks an icon. Turning custom picture on requests gamma and color space
 * again, so their replies refresh both icons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// LVカスタムピクチャーで選択しているGamma/ColorSpaceの情報表示
    /// </summary>
    class LvCPGammaColorSpaceDisp : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Property IDs matched against PropertyID in updateValue and sent in getproperty requests.
        /// </summary>
        private const uint PropID_CustomPictureSetting = 16778402;
        private const uint PropID_CPGamma = 16778416;
        private const uint PropID_CPColorSpace = 16778417;

        /// <summary>
        /// The only setting value that shows the control and the icons.
        /// </summary>
        private const uint CustomPictureSetting_Enable = 1;

        /// <summary>
        /// Gamma values with an icon; any other value leaves the gamma box shown with no image.
        /// </summary>
        private const uint CPGamma_SelnevelLog2 = 0;
        private const uint CPGamma_SelnevelLog3 = 1;
        private const uint CPGamma_PQ = 3;
        private const uint CPGamma_HLG = 4;
        private const uint CPGamma_Standard = 8;
        private const uint CPGamma_Selnevel709 = 9;

        /// <summary>
        /// Color space values with an icon; any other value shows an empty box.
        /// </summary>
        private const uint CPColorSpace_CGamut = 0;
        private const uint CPColorSpace_BT2020 = 1;
        private const uint CPColorSpace_BT709 = 3;

        private CameraController cameraController;

        private System.Windows.Forms.PictureBox pictureBoxGamma;
        private System.Windows.Forms.PictureBox pictureBoxColorSpace;

        /// <summary>
        /// kCameraStatusPropID_CustomPictureSetting プロパティ値格納変数
        /// 有効時の値はCustomPictureSetting_Enable
        /// </summary>
        private uint customPictureSettingValue = uint.MaxValue;

        /// <summary>
        /// kCameraStatus_CP_Gamma プロパティ値格納変数
        /// 利用可能な候補値はCPGamma_SelnevelLog2など
        /// </summary>
        private uint cpGammaValue = uint.MaxValue;

        /// <summary>
        /// kCameraStatus_CP_ColorSpace プロパティ値格納変数
        /// 利用可能な候補値はCPColorSpace_CGamutなど
        /// </summary>
        private uint cpColorSpaceValue = uint.MaxValue;

        /// <summary>
        /// 各コントロールの初期化
        /// </summary>
        /// <returns>なし</returns>
        public LvCPGammaColorSpaceDisp()
        {
            // The designer images stay in the boxes until the first icon update replaces them.
            InitializeComponent();
        }

        /// <summary>
        /// CameraModelを設定してイベント登録, プロパティ反映
        /// </summary>
        /// <param name="cameraModel">CameraModel</param>
        /// <returns>なし</returns>
        public void setCameraController(CameraController cameraController)
        {
            // A null controller is ignored and leaves the control as it was.
            if (cameraController == null)
            {
                return;
            }

            // Hidden until updateValue sees the enable value.
            this.Hide();

            this.cameraController = cameraController;

            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);

            // Seeded from the model before the requests, so the icon methods have values even
            // before any reply arrives.
            customPictureSettingValue = this.cameraController.CameraModel.CustomPictureSetting;
            cpGammaValue = this.cameraController.CameraModel.CPGamma;
            cpColorSpaceValue = this.cameraController.CameraModel.CPColorSpace;

            // Replies are expected through PropertyChanged, already subscribed above.
            this.cameraController.actionPerformed("getproperty",
                new PropertyChangedEventArgs(PropID_CustomPictureSetting, 0));

            this.cameraController.actionPerformed("getproperty",
                new PropertyChangedEventArgs(PropID_CPGamma, 0));

            this.cameraController.actionPerformed("getproperty",
                new PropertyChangedEventArgs(PropID_CPColorSpace, 0));
        }

        /// <summary>
        /// プロパティの値を更新する（モデル変更通知用）
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">PropertyChangedEventArgs</param>
        /// <returns>なし</returns>
        private void updateValue(object sender,PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Queued onto the UI thread because Show, Hide and image changes must run there.
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);

                return;
            }
            
            if (e.PropertyID == PropID_CustomPictureSetting)
            {
                customPictureSettingValue = (uint)e.Data;

                // On enable, gamma and color space are requested again, and Show runs straight
                // after the requests are made.
                if (customPictureSettingValue == CustomPictureSetting_Enable)
                {
                    cameraController.actionPerformed("getproperty",
                        new PropertyChangedEventArgs(PropID_CPGamma, 0));

                    cameraController.actionPerformed("getproperty",
                        new PropertyChangedEventArgs(PropID_CPColorSpace, 0));

                    this.Show();
                }
                else
                {
                    // Hiding the whole control covers both icons; the boxes themselves are not
                    // touched here.
                    this.Hide();
                }
            }

            // CP_Gamma更新
            if (e.PropertyID == PropID_CPGamma)
            {
                cpGammaValue = (uint)e.Data;

                // Redraws only the gamma icon; color space keeps its current image.
                updateGammaIcon();
            }

            // CP_ColorSpace更新
            if (e.PropertyID == PropID_CPColorSpace)
            {
                cpColorSpaceValue = (uint)e.Data;

                updateColorSpaceIcon();
            }
        }

        /// <summary>
        /// GammaのIconを更新する
        /// </summary>
        /// <param name="args">EventArgs</param>
        /// <returns>なし</returns>
        private void updateGammaIcon()
        {
            // CustomPictureがEnable,かつ、モデルがSupportしている場合のみアイコンを表示する
            if (this.cameraController.CameraModel.IsSupportCustomPicture &&
                customPictureSettingValue == CustomPictureSetting_Enable)
            {
                // e.g. value 4 gives the HLG icon; value 2 has no case, so the box shows with no
                // image.
                switch (cpGammaValue)
                {
                    // Cinema EOS Gammaの場合
                    case CPGamma_SelnevelLog2:
                        pictureBoxGamma.Image = LiveViewResource.EU_LV_CP_GAMMA_CANONLOG2;
                        break;
                    case CPGamma_SelnevelLog3:
                        pictureBoxGamma.Image = LiveViewResource.EU_LV_CP_GAMMA_CANONLOG3;
                        break;
                    case CPGamma_PQ:
                        pictureBoxGamma.Image = LiveViewResource.EU_LV_CP_GAMMA_PQ;
                        break;
                    case CPGamma_HLG:
                        pictureBoxGamma.Image = LiveViewResource.EU_LV_CP_GAMMA_HLG;
                        break;

                    // Cinema EOS Gamma以外
                    case CPGamma_Standard:
                        pictureBoxGamma.Image = LiveViewResource.EU_LV_CP_GAMMA_STD;
                        break;
                    case CPGamma_Selnevel709:
                        pictureBoxGamma.Image = LiveViewResource.EU_LV_CP_GAMMA_SELNEVEL709;
                        break;

                    default:
                        pictureBoxGamma.Image = null;
                        break;
                }

                // Shown even when the image was cleared by the default case.
                pictureBoxGamma.Show();
            }
            else
            {
                // Hidden when the model does not support custom picture or the cached setting is
                // not the enable value.
                pictureBoxGamma.Hide();
            }
        }

        /// <summary>
        /// ColorSpaceのIconを更新する
        /// </summary>
        /// <param name="args">EventArgs</param>
        /// <returns>なし</returns>
        private void updateColorSpaceIcon()
        {
            // CustomPictureがEnable,かつ、モデルがSupportしている場合のみアイコンを表示する
            if (this.cameraController.CameraModel.IsSupportCustomPicture &&
                customPictureSettingValue == CustomPictureSetting_Enable)
            {
                // e.g. value 1 gives the BT2020 icon; value 2 falls to the default case.
                switch (cpColorSpaceValue)
                {
                    case CPColorSpace_CGamut:
                        pictureBoxColorSpace.Image = LiveViewResource.EU_LV_CP_COLORSPACE_CGAMUT;
                        break;
                    case CPColorSpace_BT2020:
                        pictureBoxColorSpace.Image = LiveViewResource.EU_LV_CP_COLORSPACE_BT2020;
                        break;
                    case CPColorSpace_BT709:
                        pictureBoxColorSpace.Image = LiveViewResource.EU_LV_CP_COLORSPACE_BT709;
                        break;

                    default:
                        pictureBoxColorSpace.Image = null;
                        break;
                }

                // Shown even when no image matched.
                pictureBoxColorSpace.Show();
            }
            else
            {
                pictureBoxColorSpace.Hide();
            }
        }

        /// <summary>
        /// デザイナサポートに必要なメソッドです。メソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        /// <returns>なし</returns>
        private void InitializeComponent()
        {
            this.pictureBoxColorSpace = new System.Windows.Forms.PictureBox();
            this.pictureBoxGamma = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColorSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGamma)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxColorSpace
            // 
            this.pictureBoxColorSpace.Image = BellaLin.LiveViewResource.EU_LV_CP_COLORSPACE_CGAMUT;
            this.pictureBoxColorSpace.Location = new System.Drawing.Point(42, 0);
            this.pictureBoxColorSpace.Name = "pictureBoxColorSpace";
            this.pictureBoxColorSpace.Size = new System.Drawing.Size(40, 24);
            this.pictureBoxColorSpace.TabIndex = 1;
            this.pictureBoxColorSpace.TabStop = false;
            // 
            // pictureBoxGamma
            // 
            this.pictureBoxGamma.Image = BellaLin.LiveViewResource.EU_LV_CP_GAMMA_CANONLOG3;
            this.pictureBoxGamma.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxGamma.Name = "pictureBoxGamma";
            this.pictureBoxGamma.Size = new System.Drawing.Size(40, 24);
            this.pictureBoxGamma.TabIndex = 0;
            this.pictureBoxGamma.TabStop = false;
            // 
            // LvCPGammaColorSpaceDisp
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.Controls.Add(this.pictureBoxColorSpace);
            this.Controls.Add(this.pictureBoxGamma);
            this.Name = "LvCPGammaColorSpaceDisp";
            this.Size = new System.Drawing.Size(82, 24);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColorSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGamma)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
