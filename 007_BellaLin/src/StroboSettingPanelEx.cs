/*
 * Binds a set of flash-setting items to camera property IDs and keeps the panel in step with the
 * camera model's flash events. setCameraController gives each item its property ID and the
 * controller, hides everything, then subscribes to FlashPropertyChanged and
 * FlashPropertyDescChanged; CloseControl undoes this. Value events record the target flash,
 * wireless function, built-in flash mode and setting status, and a return to NORMAL_STATE re-lays
 * out the output and compensation items. Desc events rebuild the built-in mode combo, show or hide
 * unit labels and choose the image behind pictLabel1. Picking a combo entry locks the UI and
 * writes the mode back, while bRenew keeps the panel's own combo updates from being sent.
 */
using System.Windows.Forms;

namespace BellaLin
{
    using CustomControl;
    using System;
    using System.Drawing;

    public partial class StroboSettingPanelEx : UserControl
    {
        /// <summary>
        /// Designer positions of olcStrbOutput1 and pictLabel1, read in the constructor after
        /// InitializeComponent has placed them.
        /// </summary>
        private Point output1Loc;
        private Point pictLabel1Loc;
        /// <summary>
        /// Last PROPID_TargetFlash value. Starts at -1, and because only 0 counts as built-in, the
        /// panel treats the flash as external until the first event arrives.
        /// </summary>
        private int targetFlash;
        /// <summary>
        /// Last PROPID_WirelessFunc value; 2 picks the EU_FLASH_EXP_COMP_N label for built-in
        /// compensation in propertyDescChanged.
        /// </summary>
        private int wirelessFunc;
        /// <summary>
        /// Last PROPID_StoboSettingStatus value, also set to LOCK by the combo handler; IsBusy is
        /// derived from it.
        /// </summary>
        private EDSDKLib.EDSDK.FlashSettingStatus flashStatus;
        protected CameraController cameraController;
        /// <summary>
        /// True while the panel itself changes the combo's items or selection, so
        /// comboBoxBuiltInFlashMode_SelectedIndexChanged does not send that change back to the
        /// camera.
        /// </summary>
        private bool bRenew;

        /// <summary>
        /// Must call InitializeComponent first, since every control used below is created there;
        /// the titles and texts set here replace the designer placeholders.
        /// </summary>
        public StroboSettingPanelEx()
        {
            InitializeComponent();
            targetFlash = -1;
            olcStrbExpCompensation.Title = StringTable.STR_FLASH_EXP_COMP;
            olcStrbFlashCount1.Title = StringTable.STR_FLASH_COUNT;
            olcStrbFrequency.Title = StringTable.STR_FLASH_FREQUENCY;
            labelCountUnit.Font = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Bold);
            labelCountUnit.Text = StringTable.STR_FLASH_COUNT_UNIT;
            labelHz.Font = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Bold);
            labelHz.Text = StringTable.STR_FLASH_FREQ_UNIT;
            antiAliasLabel1.Text = StringTable.FLASH_FIRING;
            toolTip1.SetToolTip(btnRefresh, StringTable.FLASH_REFRESH);
            output1Loc = olcStrbOutput1.Location;
            pictLabel1Loc = pictLabel1.Location;
            labelBuiltInFlashMode.Text = StringTable.STR_STROBO_BUILTIN_STROBO_MODE;
        }

        /// <summary>
        /// A null controller is stored but nothing is bound or subscribed. Each item gets its
        /// property ID before its own setCameraController call.
        /// </summary>
        public void setCameraController(CameraController controller)
        {
            cameraController = controller;
            if (cameraController != null)
            {
                // フラッシュの発光設定
                olcStrbFiring1.PropertyID = EDSDKLib.EdsCFParse.PROPID_StroboFiring;
                olcStrbFiring1.setCameraController(controller);
                // フラッシュの発光モード
                olcStrbFlashMode1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashMode;
                olcStrbFlashMode1.setCameraController(controller);
                // 露出補正
                olcStrbExpCompensation.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashComp;
                olcStrbExpCompensation.setCameraController(controller);
                // オート調光（E-TTL II）
                olcStrbETTLII.PropertyID = EDSDKLib.EdsCFParse.PROPID_ETTL2;
                olcStrbETTLII.setCameraController(controller);
                // シャッター同期
                olcStrbShutterSync1.PropertyID = EDSDKLib.EdsCFParse.PROPID_SyncroTiming;
                olcStrbShutterSync1.setCameraController(controller);
                //  ズーム
                olcStrbZoom1.PropertyID = EDSDKLib.EdsCFParse.PROPID_ZoomValue;
                olcStrbZoom1.setCameraController(controller);
                // 発光回数
                olcStrbFlashCount1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCount;
                olcStrbFlashCount1.setCameraController(controller);
                // 出力
                olcStrbOutput1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutput;
                olcStrbOutput1.setCameraController(controller);
                // 発光周波数
                olcStrbFrequency.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashFrequencyEx;
                olcStrbFrequency.setCameraController(controller);
                // 内蔵フラッシュの露出補正
                olcStrbExpComBuitIn.PropertyID = EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp;
                olcStrbExpComBuitIn.setCameraController(controller);
                // ラベル
                this.antiAliasLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.olcStrbFiring1.OlcStrbFiring_MouseDown);
                olcStrbOutputLevel1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputLevel;
                olcStrbOutputLevel1.setCameraController(controller);

                // Everything starts hidden; propertyDescChanged later shows the zoom pictures and
                // unit labels once their properties report at least one element.
                olcStrbFlashMode1.Visible = false;
                olcStrbShutterSync1.Visible = false;
                olcStrbFlashCount1.Visible = false;
                olcStrbFrequency.Visible = false;
                labelCountUnit.Visible = false;
                labelHz.Visible = false;
                pictLabelZoom.Visible = false;
                pictLabelZoomUnit.Visible = false;
                olcStrbZoom1.Visible = false;
                olcStrbETTLII.Visible = false;
                olcStrbExpCompensation.Visible = false;
                olcStrbOutput1.Visible = false;
                pictLabel1.Visible = false;
                olcStrbExpComBuitIn.Visible = false;
                olcStrbOutputLevel1.Visible = false;

                // ここで最後に引数付きでプロパティチェンジイベント登録
                cameraController.CameraModel.FlashPropertyChanged +=
                   new PropertyChangedEventHandler(propertyChanged);

                cameraController.CameraModel.FlashPropertyDescChanged +=
                   new PropertyDescChangedEventHandler(propertyDescChanged);
            }
        }

        /// <summary>
        /// Reverses setCameraController. The label's MouseDown handler is detached even when no
        /// controller was set.
        /// </summary>
        public void CloseControl()
        {
            // イベントハンドラの登録解除
            this.antiAliasLabel1.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.olcStrbFiring1.OlcStrbFiring_MouseDown);

            if (cameraController != null)
            {
                // フラッシュの発光設定
                olcStrbFiring1.resetCameraController();
                // フラッシュの発光モード
                olcStrbFlashMode1.resetCameraController();
                // 露出補正
                olcStrbExpCompensation.resetCameraController();
                // オート調光（E-TTL II）
                olcStrbETTLII.resetCameraController();
                // シャッター同期
                olcStrbShutterSync1.resetCameraController();
                //  ズーム
                olcStrbZoom1.resetCameraController();
                // 発光回数
                olcStrbFlashCount1.resetCameraController();
                // 出力
                olcStrbOutput1.resetCameraController();
                // 発光周波数
                olcStrbFrequency.resetCameraController();
                // 内蔵フラッシュの露出補正
                olcStrbExpComBuitIn.resetCameraController();
                // 内蔵ストロボ/外部ストロボの出力
                olcStrbOutputLevel1.resetCameraController();
                // A new delegate instance still removes the earlier subscription, because delegate
                // equality compares the target object and method.
                cameraController.CameraModel.FlashPropertyChanged -=
                   new PropertyChangedEventHandler(propertyChanged);

                cameraController.CameraModel.FlashPropertyDescChanged -=
                   new PropertyDescChangedEventHandler(propertyDescChanged);
            }
        }

        /// <summary>
        /// Moves each visible item of controlList, in list order, into the next slot of validLoc.
        /// For example, if only olcStrbExpCompensation and olcStrbOutputLevel1 are visible, the
        /// first goes to (250, 77) and the second to (70, 142). pictLabel1 is shown only when at
        /// least one item is visible.
        /// </summary>
        private void alignmentControl()
        {
            if (cameraController == null)
                return;

            OlcStrbItem[] controlList = new OlcStrbItem[]{
                                        olcStrbExpCompensation,
                                        olcStrbOutput1,
                                        olcStrbExpComBuitIn,
                                        olcStrbOutputLevel1};

            Point[] validLoc = new Point[]{ new Point(250, 77),
                                            new Point(70, 142)};

            int i = 0;
            pictLabel1.Visible = false;
            // Any targetFlash other than 0, including the initial -1, selects the external output
            // title.
            bool bExternalFlash = targetFlash == 0 ? false : true;
            olcStrbOutput1.Title = bExternalFlash ? StringTable.STR_FLASH_EXT_OUTPUT : StringTable.STR_FLASH_OUTPUT;
            foreach (OlcStrbItem item in controlList)
            {
                if (item.Visible)
                {
                    pictLabel1.Visible = true;
                    item.Location = validLoc[i++];
                }
            }

            if (pictLabel1.Visible)
            {
                // Sizes the picture to whichever background image propertyDescChanged last
                // assigned.
                pictLabel1.Size = pictLabel1.BackgroundImage.Size;
            }
        }

        /// <summary>
        /// Only a StroboSettingK269 parent is asked to refresh; under any other parent the click
        /// just resets the tooltip.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (this.Parent is StroboSettingK269)
            {
                ((StroboSettingK269)this.Parent).RefreshFlashData();
            }

            // Switching Active off and on dismisses a tooltip shown over the button at click time.
            toolTip1.Active = false;
            toolTip1.Active = true;
        }

        /// <summary>
        /// Events from other threads are re-posted to the UI thread with BeginInvoke and handled
        /// there by the same method. Each recognised ID stores e.Data cast to int.
        /// </summary>
        protected virtual void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(propertyChanged), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_TargetFlash)
            {
                targetFlash = (int)e.Data;
            }
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_WirelessFunc)
            {
                wirelessFunc = (int)e.Data;
            }
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_BuiltInFlashMode)
            {
                // e.Data is used directly as the combo index, so value 1 selects the second entry
                // added by propertyDescChanged. The selection is skipped while the combo has no
                // entries yet.
                bRenew = true;
                if (comboBoxBuiltInFlashMode.Items.Count > 0)
                {
                    comboBoxBuiltInFlashMode.SelectedIndex = (int)e.Data;
                }
                bRenew = false;
            }

            // Only NORMAL_STATE triggers a re-layout; other states just update flashStatus, which
            // makes IsBusy true.
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_StoboSettingStatus)
            {
                flashStatus = (EDSDKLib.EDSDK.FlashSettingStatus)((int)e.Data);
                if (flashStatus == EDSDKLib.EDSDK.FlashSettingStatus.NORMAL_STATE)
                {
                    alignmentControl();
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread like propertyChanged. Desc IDs control which labels and
        /// pictures are visible and which image pictLabel1 carries.
        /// </summary>
        protected virtual void propertyDescChanged(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChanged), new object[] { sender, e });
                return;
            }
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_BuiltInFlashMode)
            {
                bRenew = true;
                // With zero elements both the combo and its label are hidden and the list is
                // emptied.
                comboBoxBuiltInFlashMode.Visible = e.PropertyDesc.NumElements > 0 ? true : false;
                labelBuiltInFlashMode.Visible = e.PropertyDesc.NumElements > 0 ? true : false;
                comboBoxBuiltInFlashMode.Items.Clear();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    // Desc values 0, 1 and 2 add entries in the order they arrive; any other value
                    // adds nothing, so entry positions follow only the recognised values.
                    switch (e.PropertyDesc.PropDesc[i])
                    {
                        case 0:
                            comboBoxBuiltInFlashMode.Items.Add(StringTable.STR_STROBO_BUILTIN_STROBO_NORMAL_FIRING);
                            break;
                        case 1:
                            comboBoxBuiltInFlashMode.Items.Add(StringTable.STR_STROBO_BUILTIN_STROBO_EASY_WIRELESS);
                            break;
                        case 2:
                            comboBoxBuiltInFlashMode.Items.Add(StringTable.STR_STROBO_BUILTIN_STROBO_CUSTOM_WIRELESS);
                            break;
                        default:
                            break;
                    }
                }
                bRenew = false;
            }
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_ZoomValue)
            {
                pictLabelZoom.Visible = e.PropertyDesc.NumElements > 0 ? true : false;
                pictLabelZoomUnit.Visible = e.PropertyDesc.NumElements > 0 ? true : false;
            }

            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashFrequencyEx)
            {
                labelHz.Visible = e.PropertyDesc.NumElements > 0 ? true : false;
            }

            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashCount)
            {
                labelCountUnit.Visible = e.PropertyDesc.NumElements > 0 ? true : false;
            }
            // Uses targetFlash and wirelessFunc from the latest value events, so the images chosen
            // below depend on those events having arrived first.
            bool bExternalFlash = targetFlash == 0 ? false : true;   // 内蔵が0、外部が1、0xFFが設定なし

            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashComp &&
                e.PropertyDesc.NumElements > 0)
            {
                // Example: targetFlash 0 with wirelessFunc 2 gives EU_FLASH_EXP_COMP_N,
                // targetFlash 0 with any other wirelessFunc gives EU_BUILTIN_EXP_COMP_N, and any
                // nonzero targetFlash gives EU_EXT_EXP_COMP_N. Each of these blocks overwrites the
                // image, so the last qualifying desc event wins.
                pictLabel1.BackgroundImage =
                    !bExternalFlash ?
                    (wirelessFunc == 2 ? StroboResource.EU_FLASH_EXP_COMP_N : StroboResource.EU_BUILTIN_EXP_COMP_N) :
                    StroboResource.EU_EXT_EXP_COMP_N;
            }

            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashOutput &&
                e.PropertyDesc.NumElements > 0)
            {
                pictLabel1.BackgroundImage =
                    !bExternalFlash ?
                    StroboResource.EU_GROUP_BUILTIN_OUTPUT_N :
                    StroboResource.EU_EXTERNAL_OUTPUT_N;
            }
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp &&
                e.PropertyDesc.NumElements > 0)
            {
                pictLabel1.BackgroundImage =
                    StroboResource.EU_BUILTIN_EXP_COMP_N;
            }
            if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashOutputLevel &&
                e.PropertyDesc.NumElements > 0)
            {
                pictLabel1.BackgroundImage =
                    StroboResource.EU_GROUP_BUILTIN_OUTPUT_N;
            }
        }

        // ビジー状態か
        public bool IsBusy
        {
            // True for every status except NORMAL_STATE, including the LOCK set by the combo
            // handler while a write is pending.
            get
            {
                return flashStatus != EDSDKLib.EDSDK.FlashSettingStatus.NORMAL_STATE;
            }
        }

        /// <summary>
        /// Ignores selections made by the panel itself (bRenew) and any made while a setting is in
        /// progress. flashStatus is set to LOCK before the UI-lock call so further selections are
        /// ignored meanwhile.
        /// </summary>
        private void comboBoxBuiltInFlashMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRenew && !IsBusy)
            {
                flashStatus = EDSDKLib.EDSDK.FlashSettingStatus.LOCK;
                // The property is written only if the UI lock succeeded. When the lock fails,
                // nothing is sent, so no status event will clear LOCK and it is cleared here.
                if (cameraController.actionPerformedSync("UILock", new UILockedEventArgs()) == EDSDKLib.EDSDK.EDS_ERR_OK)
                {
                    // Sends the selected position as the new PROPID_BuiltInFlashMode value, the
                    // reverse of the mapping used in propertyChanged.
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                            EDSDKLib.EdsCFParse.PROPID_BuiltInFlashMode,
                            0,
                            4,
                            comboBoxBuiltInFlashMode.SelectedIndex)
                    , null);
                }
                else
                {
                    flashStatus = EDSDKLib.EDSDK.FlashSettingStatus.NORMAL_STATE;
                }
            }
        }
    }
}
