/*
 * Shows a camera's wireless flash settings as a panel of child setting items and keeps their
 * layout in step with the camera. setCameraController gives each child item an EDSDK property ID
 * and the controller, hides most items, and subscribes to the camera model's flash property and
 * description events. CloseControl undoes each of these steps. propertyChanged caches mode values
 * in fields on the UI thread; when the setting-status property arrives as 0, it calls
 * alignmentControl, which hides the output and compensation items and shows a chosen few at fixed
 * slot positions beside five group labels. propertyDescChanged shows or hides three heading
 * pictures by whether the property has any allowed values, and setCameraController must run before
 * any event can arrive.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Owns the child items created in InitializeComponent. It binds them to the controller, tracks
    /// a few camera values, and moves and shows the items, while each item's own value handling
    /// lives in its own class.
    /// </summary>
    public class StroboWirelessPanelEx : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Cached camera values, written only by propertyChanged. They start at 0 and keep the last
        /// value received. All but targetFlash are read by alignmentControl, so a relayout uses
        /// whatever arrived before the status event.
        /// </summary>
        private int targetFlash = 0;
        private int wirelessFunc = 0;
        private int flashMode = 0;
        private int flashType = 0;
        /// <summary>
        /// Per-group mode values for groups A to E, indexed 0 to 4 in alignmentControl's flashModes
        /// array. There, 1 picks the group's output item, 9 picks none, and any other value picks
        /// its compensation item.
        /// </summary>
        private int flashModeGroupA = 0;
        private int flashModeGroupB = 0;
        private int flashModeGroupC = 0;
        private int flashModeGroupD = 0;
        private int flashModeGroupE = 0;

        // Camera Controller
        // カメラコントローラー
        protected CameraController cameraController = null;

        /// <summary>
        /// Released by Dispose when non-null; InitializeComponent here does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OlcStrbWirelessFun olcStrbWirelessFun1;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private OlcStrbMasterFlash olcStrbMasterFlash1;
        private OlcStrbGroupRatio olcStrbGroupRatio1;
        /// <summary>
        /// pictLavelChannel, pictLavelRatio and pictLable_id are headings whose visibility
        /// propertyDescChanged sets from the matching property's element count.
        /// </summary>
        private System.Windows.Forms.PictureBox pictLavelChannel;
        private System.Windows.Forms.PictureBox pictLavelRatio;
        private OlcStrbOutput olcStrbOutputA;
        private OlcStrbOutput olcStrbOutputB;
        private OlcStrbOutput olcStrbOutputC;
        private OlcStrbOutput olcStrbOutputExt;
        /// <summary>
        /// pictLavel_1 to pictLavel_5 form the labels array in alignmentControl, one per slot, in
        /// this order, and their images are reassigned at each relayout.
        /// </summary>
        private System.Windows.Forms.PictureBox pictLavel_1;
        private System.Windows.Forms.PictureBox pictLavel_2;
        private System.Windows.Forms.PictureBox pictLavel_3;
        private OlcStrbFlashMode olcStrbFlashModeE;
        private OlcStrbFlashMode olcStrbFlashModeD;
        private OlcStrbFlashMode olcStrbFlashModeC;
        private OlcStrbFlashMode olcStrbFlashModeA;
        private OlcStrbFlashMode olcStrbFlashModeB;
        private System.Windows.Forms.PictureBox pictLavel_5;
        private System.Windows.Forms.PictureBox pictLavel_4;
        private OlcStrbOutput olcStrbOutputE;
        private OlcStrbOutput olcStrbOutputD;
        private OlcStrbChannelID OlcStrbChannelID1;
        private System.Windows.Forms.PictureBox pictLable_id;
        private OlcStrbChannelEx olcStrbChannel1;
        private OlcStrbRatio olcStrbRatioExt_BuiltIn;
        private OlcStrbExpCompensation olcStrbExpCompensationE;
        private OlcStrbExpCompensation olcStrbExpCompensationD;
        private OlcStrbExpCompensation olcStrbExpCompensationAB;
        private OlcStrbRatio olcStrbRatioAB;
        private OlcStrbExpCompensation olcStrbExpCompensationC;
        private OlcStrbExpCompensation olcStrbExpCompensationA;
        private OlcStrbExpCompensation olcStrbExpCompensationB;
        private OlcStrbExpCompensation olcStrbExpCompExternal;
        private OlcStrbRatioFunc olcStrbRatioFunc1;

        /// <summary>
        /// StroboWirelessPanelExクラスのインスタンスを初期化します。
        /// </summary>
        public StroboWirelessPanelEx()
        {
            // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
            InitializeComponent();
            // Default heading; alignmentControl replaces it with the ratio function text whenever
            // flashType is 2 and restores this text otherwise.
            antiAliasLabel1.Text = StringTable.STR_FLASH_WIRELESS_FUNC;
        }

        /// <summary>
        /// Binds every child item to one property and to controller, then hides items until the
        /// first relayout. controller must be non-null, since its CameraModel is dereferenced for
        /// the event subscriptions. Each item added here also needs a matching
        /// resetCameraController call in CloseControl. Calling this twice without CloseControl in
        /// between subscribes the handlers twice, so each event would be handled twice.
        /// </summary>
        public void setCameraController(CameraController controller)
        {
            cameraController = controller;

            // In each pair the property ID is assigned before setCameraController; new items
            // follow the same order.
            olcStrbWirelessFun1.PropertyID = EDSDKLib.EdsCFParse.PROPID_WirelessFunc;
            olcStrbWirelessFun1.setCameraController(cameraController);
            olcStrbWirelessFun1.StroboSetting2 = true;
            olcStrbMasterFlash1.PropertyID = EDSDKLib.EdsCFParse.PROPID_MasterFiring;

            olcStrbMasterFlash1.setCameraController(cameraController);
            olcStrbChannel1.PropertyID = EDSDKLib.EdsCFParse.PROPID_Channel;
            olcStrbChannel1.setCameraController(cameraController);

            olcStrbGroupRatio1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FiringGroup;
            olcStrbGroupRatio1.setCameraController(cameraController);

            olcStrbRatioAB.PropertyID = EDSDKLib.EdsCFParse.PROPID_ABRate;
            olcStrbRatioAB.setCameraController(cameraController);

            olcStrbExpCompensationAB.PropertyID = EDSDKLib.EdsCFParse.PROPID_ABFlashComp;
            olcStrbExpCompensationAB.setCameraController(cameraController);

            olcStrbOutputExt.PropertyID = EDSDKLib.EdsCFParse.PROPID_ExternalOutput;
            olcStrbOutputExt.setCameraController(cameraController);

            olcStrbExpCompExternal.PropertyID = EDSDKLib.EdsCFParse.PROPID_ExternalFlashComp;
            olcStrbExpCompExternal.setCameraController(cameraController);

            olcStrbRatioExt_BuiltIn.PropertyID = EDSDKLib.EdsCFParse.PROPID_BuiltInExternalOutputRatio;
            olcStrbRatioExt_BuiltIn.setCameraController(cameraController);

            OlcStrbChannelID1.PropertyID = EDSDKLib.EdsCFParse.PROPID_RadioID;
            OlcStrbChannelID1.setCameraController(cameraController);

            olcStrbFlashModeA.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashModeGroupA;
            olcStrbFlashModeA.setCameraController(cameraController);

            olcStrbExpCompensationA.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCompGroupA;
            olcStrbExpCompensationA.setCameraController(cameraController);

            olcStrbOutputA.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA;
            olcStrbOutputA.setCameraController(cameraController);

            olcStrbFlashModeB.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashModeGroupB;
            olcStrbFlashModeB.setCameraController(cameraController);

            olcStrbExpCompensationB.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCompGroupB;
            olcStrbExpCompensationB.setCameraController(cameraController);

            olcStrbOutputB.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupB;
            olcStrbOutputB.setCameraController(cameraController);

            olcStrbFlashModeC.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashModeGroupC;
            olcStrbFlashModeC.setCameraController(cameraController);

            olcStrbExpCompensationC.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCompGroupC;
            olcStrbExpCompensationC.setCameraController(cameraController);

            olcStrbOutputC.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupC;
            olcStrbOutputC.setCameraController(cameraController);

            olcStrbFlashModeD.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashModeGroupD;
            olcStrbFlashModeD.setCameraController(cameraController);

            olcStrbExpCompensationD.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCompGroupD;
            olcStrbExpCompensationD.setCameraController(cameraController);

            olcStrbOutputD.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupD;
            olcStrbOutputD.setCameraController(cameraController);

            olcStrbFlashModeE.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashModeGroupE;
            olcStrbFlashModeE.setCameraController(cameraController);

            olcStrbExpCompensationE.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCompGroupE;
            olcStrbExpCompensationE.setCameraController(cameraController);

            olcStrbOutputE.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupE;
            olcStrbOutputE.setCameraController(cameraController);

            olcStrbRatioFunc1.PropertyID = EDSDKLib.EdsCFParse.PROPID_RatioFunc;
            olcStrbRatioFunc1.setCameraController(cameraController);

            // Add callback function.
            // デリゲートの追加。
            cameraController.CameraModel.FlashPropertyChanged += new PropertyChangedEventHandler(propertyChanged);
            // Both events may be raised off the UI thread; the handlers marshal themselves with
            // BeginInvoke, so no locking is done here.
            cameraController.CameraModel.FlashPropertyDescChanged += new PropertyDescChangedEventHandler(propertyDescChanged);

            // Start with everything hidden but the wireless function item and the heading label.
            // alignmentControl later shows only items from its outputs list, and
            // propertyDescChanged only the three heading pictures. No method in this class shows
            // the flash mode, master flash, channel, group ratio, channel ID or ratio function
            // items again.
            olcStrbMasterFlash1.Visible = false;
            pictLavelChannel.Visible = false;
            olcStrbChannel1.Visible = false;

            pictLavelRatio.Visible = false;
            olcStrbGroupRatio1.Visible = false;

            olcStrbOutputA.Visible = false;
            olcStrbOutputB.Visible = false;
            olcStrbOutputC.Visible = false;
            pictLavel_1.Visible = false;
            pictLavel_2.Visible = false;
            pictLavel_3.Visible = false;

            olcStrbExpCompensationC.Visible = false;
            olcStrbExpCompensationAB.Visible = false;
            olcStrbRatioAB.Visible = false;
            olcStrbRatioExt_BuiltIn.Visible = false;

            olcStrbExpCompExternal.Visible = false;
            olcStrbOutputExt.Visible = false;
            olcStrbOutputD.Visible = false;
            olcStrbOutputE.Visible = false;
            pictLavel_4.Visible = false;
            pictLavel_5.Visible = false;

            olcStrbExpCompensationD.Visible = false;
            olcStrbExpCompensationE.Visible = false;
            olcStrbFlashModeA.Visible = false;
            olcStrbFlashModeB.Visible = false;
            olcStrbFlashModeC.Visible = false;
            olcStrbFlashModeD.Visible = false;
            olcStrbFlashModeE.Visible = false;

            olcStrbExpCompensationA.Visible = false;
            olcStrbExpCompensationB.Visible = false;
            olcStrbExpCompensationC.Visible = false;
            olcStrbExpCompensationD.Visible = false;
            olcStrbExpCompensationE.Visible = false;

            olcStrbOutputA.Visible = false;
            olcStrbOutputB.Visible = false;
            olcStrbOutputC.Visible = false;
            olcStrbOutputD.Visible = false;
            olcStrbOutputE.Visible = false;

            OlcStrbChannelID1.Visible = false;
            pictLable_id.Visible = false;

            olcStrbRatioFunc1.Visible = false;
        }

        /// <summary>
        /// Reverses setCameraController: it releases every child item from the controller and
        /// detaches both handlers. When no controller is set, it only clears the field, so a second
        /// call does nothing more.
        /// </summary>
        public void CloseControl()
        {
            if (cameraController != null)
            {
                olcStrbWirelessFun1.resetCameraController();
                olcStrbMasterFlash1.resetCameraController();
                olcStrbChannel1.resetCameraController();
                olcStrbGroupRatio1.resetCameraController();
                olcStrbRatioAB.resetCameraController();
                olcStrbExpCompensationAB.resetCameraController();
                olcStrbOutputExt.resetCameraController();
                olcStrbExpCompExternal.resetCameraController();
                olcStrbRatioExt_BuiltIn.resetCameraController();
                OlcStrbChannelID1.resetCameraController();
                olcStrbFlashModeA.resetCameraController();
                olcStrbExpCompensationA.resetCameraController();
                olcStrbOutputA.resetCameraController();
                olcStrbFlashModeB.resetCameraController();
                olcStrbExpCompensationB.resetCameraController();
                olcStrbOutputB.resetCameraController();
                olcStrbFlashModeC.resetCameraController();
                olcStrbExpCompensationC.resetCameraController();
                olcStrbOutputC.resetCameraController();
                olcStrbFlashModeD.resetCameraController();
                olcStrbExpCompensationD.resetCameraController();
                olcStrbOutputD.resetCameraController();
                olcStrbFlashModeE.resetCameraController();
                olcStrbExpCompensationE.resetCameraController();
                olcStrbOutputE.resetCameraController();
                olcStrbRatioFunc1.resetCameraController();

                // Remove callback function.
                // デリゲートの切り離し。
                cameraController.CameraModel.FlashPropertyChanged -= new PropertyChangedEventHandler(propertyChanged);
                // Removing with a new delegate instance works because delegates compare equal when
                // they share the same target and method.
                cameraController.CameraModel.FlashPropertyDescChanged -= new PropertyDescChangedEventHandler(propertyDescChanged);
            }
            // Cleared after unhooking, so the null check above skips the work on later calls.
            cameraController = null;
        }

        /// <summary>
        /// プロパティイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベントデータ。</param>
        protected virtual void propertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Events raised on another thread are re-posted to the UI thread with the same
            // arguments and handled there later. BeginInvoke does not wait, so the raising thread
            // returns before the fields change.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(propertyChanged),new object[]{sender,e});
            }
            else
            {
                // The checks are independent ifs, each matching one ID. (int)e.Data is an unboxing
                // cast, so Data must hold a boxed int or an InvalidCastException is thrown.
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_TargetFlash)
                {
                    targetFlash = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_WirelessFunc)
                {
                    wirelessFunc = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashMode)
                {
                    flashMode = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashModeGroupA)
                {
                    flashModeGroupA = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashModeGroupB)
                {
                    flashModeGroupB = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashModeGroupC)
                {
                    flashModeGroupC = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashModeGroupD)
                {
                    flashModeGroupD = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashModeGroupE)
                {
                    flashModeGroupE = (int)e.Data;
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_StroboType)
                {
                    flashType = (int)e.Data;
                }
                // Only the setting-status property drives layout, and only when its value is 0.
                // Mode values that arrive after it are cached but not reflected until the next 0
                // status.
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_StoboSettingStatus)
                {
                    if ((int) e.Data == 0)
                    {
                        alignmentControl();
                    }
                }
            }
        }
        /// <summary>
        /// プロパティディスクリプションイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元。</param>
        /// <param name="e">イベントデータ。</param>
        protected virtual void propertyDescChanged(Object sender, PropertyDescChangedEventArgs e)
        {
            // Uses the same thread hand-off as propertyChanged. Only the heading pictures change
            // here: NumElements 0 hides the heading and any positive count shows it. The items
            // under those headings are not touched.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler( propertyDescChanged ),new object[]{sender,e});
            }
            else
            {
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_Channel)
                {
                    pictLavelChannel.Visible = (e.PropertyDesc.NumElements > 0);
                }
                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FiringGroup)
                {
                    pictLavelRatio.Visible = (e.PropertyDesc.NumElements > 0);
                }

                if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_RadioID)
                {
                    pictLable_id.Visible = (e.PropertyDesc.NumElements > 0);
                }
            }
        }

        /// <summary>
        /// Rebuilds the layout of the output, ratio and compensation items from the cached fields.
        /// Every item in outputs and every slot label is hidden first. One of two branches then
        /// shows items at the positions in lavelPoints, and finally the heading text is chosen from
        /// flashType. The per-group branch is taken when flashMode and wirelessFunc are both 8;
        /// otherwise items are shown by availability.
        /// </summary>
        private void alignmentControl()
        {
            // 表示的によろしくないのでアライメントを行う
            OlcStrbItem[] outputs = { olcStrbOutputExt,
                                        olcStrbRatioAB,
                                        olcStrbRatioExt_BuiltIn,
                                        olcStrbExpCompensationAB,
                                        olcStrbExpCompExternal,
                                        olcStrbOutputA,
                                        olcStrbExpCompensationA,
                                        olcStrbOutputB,
                                        olcStrbExpCompensationB,
                                        olcStrbOutputC,
                                        olcStrbExpCompensationC,
                                        olcStrbOutputD,
                                        olcStrbExpCompensationD,
                                        olcStrbOutputE,
                                        olcStrbExpCompensationE};

            // Shifts every slot 111 pixels right, from x 140 to 251, which only affects the
            // per-group branch; the availability branch always runs with x 140.
            int plusOffsetX = 0;
            if (flashMode == 8 &&
                wirelessFunc == 8)
            {
                plusOffsetX = 111;
            }

            Control[] labels = { pictLavel_1, pictLavel_2, pictLavel_3, pictLavel_4, pictLavel_5 };

            // Index i here and in labels describe the same slot. Slots are 34 pixels apart, at y
            // 65, 99, 133, 167 and 201.
            Point[] lavelPoints = { new Point(140 + plusOffsetX, 65),   // Group label
                                        new Point(140 + plusOffsetX, 99),   // Group label
                                        new Point(140 + plusOffsetX, 133),  // Group label
                                        new Point(140 + plusOffsetX, 167),  // Group label
                                        new Point(140 + plusOffsetX, 201)}; // Group label

            // Clear control
            for (int i = 0; i < outputs.Length; ++i)
            {
                // Hiding first means any item not picked below stays hidden, whatever the previous
                // layout showed.
                outputs[i].Visible = false;
            }
            for (int i = 0; i < labels.Length; ++i)
            {
                labels[i].Visible = false;
            }

            if (wirelessFunc == 8 &&
                flashMode == 8)
            {
                // Pairs per group: output at 2 * i and compensation at 2 * i + 1, matching
                // flashModes and images at index i.
                OlcStrbItem[] target = { olcStrbOutputA,
                                        olcStrbExpCompensationA,
                                        olcStrbOutputB,
                                        olcStrbExpCompensationB,
                                        olcStrbOutputC,
                                        olcStrbExpCompensationC,
                                        olcStrbOutputD,
                                        olcStrbExpCompensationD,
                                        olcStrbOutputE,
                                        olcStrbExpCompensationE};

                int[] flashModes = { flashModeGroupA,
                                            flashModeGroupB,
                                            flashModeGroupC,
                                            flashModeGroupD,
                                            flashModeGroupE };

                Image[] images = { StroboResource.EU_GROUP_A_OUTPUT_N,
                                            StroboResource.EU_GROUP_B_OUTPUT_N,
                                            StroboResource.EU_GROUP_C_OUTPUT_N,
                                            StroboResource.EU_GROUP_D_OUTPUT_N,
                                            StroboResource.EU_GROUP_E_OUTPUT_N};

                // Each group label is always shown with its group image, even when the group shows
                // no item. Example: flashModeGroupC 1 gives i 2 and target[4], olcStrbOutputC, at
                // (251, 133). flashModeGroupC 9 leaves only the C label, and flashModeGroupC 0
                // shows olcStrbExpCompensationC there instead.
                for (int i = 0; i < labels.Length; ++i )
                {
                    OlcStrbItem visibleItem = null;

                    if (flashModes[i] == 1)
                    {
                        visibleItem = target[2 * i];
                    }
                    else if (flashModes[i] != 9)
                    {
                        visibleItem = target[2 * i + 1];
                    }

                    if (visibleItem != null)
                    {
                        visibleItem.Visible = true;
                        // Only the item moves; the labels keep their designer positions.
                        visibleItem.Location = lavelPoints[i];
                    }

                    labels[i].Visible = true;
                    labels[i].BackgroundImage = images[i];
                }
            }
            else
            {
                // Set visible
                int labelIndex = 0;

                // Clear control
                foreach (Control label in labels)
                {
                    label.Visible = false;
                }

                foreach (OlcStrbItem item in outputs)
                {
                    // An item counts as available when its AvailableList is non-null and
                    // non-empty; null and empty both hide it.
                    bool isVisible = (item.AvailableList != null && item.AvailableList.Count != 0);
                    if (isVisible == true)
                    {
                        // Visible Label.
                        labels[labelIndex].Visible = true;
                        // The slot label image follows the item. The A and B compensation items
                        // reuse the group A and B output images, while C compensation and the AB
                        // and external items have images of their own.
                        if (item == olcStrbOutputA)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GROUP_A_OUTPUT_N;
                        }
                        else if (item == olcStrbOutputB)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GROUP_B_OUTPUT_N;
                        }
                        else if (item == olcStrbOutputC)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GROUP_C_OUTPUT_N;
                        }
                        else if (item == olcStrbOutputExt)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_EXTERNAL_OUTPUT_N;
                        }
                        else if (item == olcStrbRatioAB)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_AB_FIRE_RATIO_N;
                        }
                        else if (item == olcStrbRatioExt_BuiltIn)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_EXT_BULTIN_N;
                        }
                        else if (item == olcStrbExpCompensationAB)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GRP_AB_EXP_COMP_N;
                        }
                        else if (item == olcStrbExpCompensationC)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GRP_C_EXP_COMP_N;
                        }
                        else if (item == olcStrbExpCompExternal)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_EXT_EXP_COMP_N;
                        }
                        else if (item == olcStrbExpCompensationA)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GROUP_A_OUTPUT_N;
                        }
                        else if (item == olcStrbExpCompensationB)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GROUP_B_OUTPUT_N;
                        }
                        else if (item == olcStrbOutputD || item == olcStrbExpCompensationD)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GROUP_D_OUTPUT_N;
                        }
                        else if (item == olcStrbOutputE || item == olcStrbExpCompensationE)
                        {
                            labels[labelIndex].BackgroundImage = StroboResource.EU_GROUP_E_OUTPUT_N;
                        }
                        // The post-increment places the item at the current slot and moves on.
                        // Example: if only olcStrbOutputExt and olcStrbExpCompExternal are
                        // available, the first lands at (140, 65) with the external output image
                        // and the second at (140, 99) with the external compensation image.
                        item.Location = lavelPoints[labelIndex++];
                    }
                    // Set for every item, so an unavailable one is hidden here even though the
                    // loop above already hid it.
                    item.Visible = isVisible;
                }
            }
            // Runs after either branch, so each relayout re-chooses the heading text.
            if (flashType == 2)
            {
                antiAliasLabel1.Text = StringTable.STR_FLASH_RATIO_FUNC;
            }
            else
            {
                antiAliasLabel1.Text = StringTable.STR_FLASH_WIRELESS_FUNC;
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Standard Dispose pattern: components is released only on explicit disposal, not from
            // a finalizer. Dispose does not call CloseControl, so the handlers stay attached to
            // the camera model unless CloseControl ran first.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StroboWirelessPanelEx));
            this.pictLavelChannel = new System.Windows.Forms.PictureBox();
            this.pictLavelRatio = new System.Windows.Forms.PictureBox();
            this.pictLavel_1 = new System.Windows.Forms.PictureBox();
            this.pictLavel_2 = new System.Windows.Forms.PictureBox();
            this.pictLavel_3 = new System.Windows.Forms.PictureBox();
            this.pictLavel_5 = new System.Windows.Forms.PictureBox();
            this.pictLavel_4 = new System.Windows.Forms.PictureBox();
            this.pictLable_id = new System.Windows.Forms.PictureBox();
            this.olcStrbRatioFunc1 = new BellaLin.OlcStrbRatioFunc();
            this.olcStrbChannel1 = new BellaLin.OlcStrbChannelEx();
            this.OlcStrbChannelID1 = new BellaLin.OlcStrbChannelID();
            this.olcStrbExpCompensationB = new BellaLin.OlcStrbExpCompensation();
            this.olcStrbExpCompensationA = new BellaLin.OlcStrbExpCompensation();
            this.olcStrbExpCompensationE = new BellaLin.OlcStrbExpCompensation();
            this.olcStrbExpCompensationD = new BellaLin.OlcStrbExpCompensation();
            this.olcStrbOutputE = new BellaLin.OlcStrbOutput();
            this.olcStrbOutputD = new BellaLin.OlcStrbOutput();
            this.olcStrbFlashModeE = new BellaLin.OlcStrbFlashMode();
            this.olcStrbFlashModeD = new BellaLin.OlcStrbFlashMode();
            this.olcStrbFlashModeC = new BellaLin.OlcStrbFlashMode();
            this.olcStrbFlashModeA = new BellaLin.OlcStrbFlashMode();
            this.olcStrbFlashModeB = new BellaLin.OlcStrbFlashMode();
            this.olcStrbExpCompExternal = new BellaLin.OlcStrbExpCompensation();
            this.olcStrbRatioExt_BuiltIn = new BellaLin.OlcStrbRatio();
            this.olcStrbExpCompensationC = new BellaLin.OlcStrbExpCompensation();
            this.olcStrbExpCompensationAB = new BellaLin.OlcStrbExpCompensation();
            this.olcStrbRatioAB = new BellaLin.OlcStrbRatio();
            this.olcStrbOutputExt = new BellaLin.OlcStrbOutput();
            this.olcStrbOutputC = new BellaLin.OlcStrbOutput();
            this.olcStrbOutputB = new BellaLin.OlcStrbOutput();
            this.olcStrbOutputA = new BellaLin.OlcStrbOutput();
            this.olcStrbGroupRatio1 = new BellaLin.OlcStrbGroupRatio();
            this.olcStrbMasterFlash1 = new BellaLin.OlcStrbMasterFlash();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.olcStrbWirelessFun1 = new BellaLin.OlcStrbWirelessFun();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavelChannel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavelRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLable_id)).BeginInit();
            this.SuspendLayout();
            // 
            // pictLavelChannel
            // 
            this.pictLavelChannel.AccessibleDescription = null;
            this.pictLavelChannel.AccessibleName = null;
            resources.ApplyResources(this.pictLavelChannel, "pictLavelChannel");
            this.pictLavelChannel.BackColor = System.Drawing.Color.Transparent;
            this.pictLavelChannel.BackgroundImage = global::BellaLin.StroboResource.EU_CHANNNEL_N;
            this.pictLavelChannel.Font = null;
            this.pictLavelChannel.ImageLocation = null;
            this.pictLavelChannel.Name = "pictLavelChannel";
            this.pictLavelChannel.TabStop = false;
            // 
            // pictLavelRatio
            // 
            this.pictLavelRatio.AccessibleDescription = null;
            this.pictLavelRatio.AccessibleName = null;
            resources.ApplyResources(this.pictLavelRatio, "pictLavelRatio");
            this.pictLavelRatio.BackColor = System.Drawing.Color.Transparent;
            this.pictLavelRatio.BackgroundImage = global::BellaLin.StroboResource.EU_FIRING_GROUP_N;
            this.pictLavelRatio.Font = null;
            this.pictLavelRatio.ImageLocation = null;
            this.pictLavelRatio.Name = "pictLavelRatio";
            this.pictLavelRatio.TabStop = false;
            // 
            // pictLavel_1
            // 
            this.pictLavel_1.AccessibleDescription = null;
            this.pictLavel_1.AccessibleName = null;
            resources.ApplyResources(this.pictLavel_1, "pictLavel_1");
            this.pictLavel_1.BackColor = System.Drawing.Color.Transparent;
            this.pictLavel_1.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_A_OUTPUT_N;
            this.pictLavel_1.Font = null;
            this.pictLavel_1.ImageLocation = null;
            this.pictLavel_1.Name = "pictLavel_1";
            this.pictLavel_1.TabStop = false;
            // 
            // pictLavel_2
            // 
            this.pictLavel_2.AccessibleDescription = null;
            this.pictLavel_2.AccessibleName = null;
            resources.ApplyResources(this.pictLavel_2, "pictLavel_2");
            this.pictLavel_2.BackColor = System.Drawing.Color.Transparent;
            this.pictLavel_2.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_B_OUTPUT_N;
            this.pictLavel_2.Font = null;
            this.pictLavel_2.ImageLocation = null;
            this.pictLavel_2.Name = "pictLavel_2";
            this.pictLavel_2.TabStop = false;
            // 
            // pictLavel_3
            // 
            this.pictLavel_3.AccessibleDescription = null;
            this.pictLavel_3.AccessibleName = null;
            resources.ApplyResources(this.pictLavel_3, "pictLavel_3");
            this.pictLavel_3.BackColor = System.Drawing.Color.Transparent;
            this.pictLavel_3.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_C_OUTPUT_N;
            this.pictLavel_3.Font = null;
            this.pictLavel_3.ImageLocation = null;
            this.pictLavel_3.Name = "pictLavel_3";
            this.pictLavel_3.TabStop = false;
            // 
            // pictLavel_5
            // 
            this.pictLavel_5.AccessibleDescription = null;
            this.pictLavel_5.AccessibleName = null;
            resources.ApplyResources(this.pictLavel_5, "pictLavel_5");
            this.pictLavel_5.BackColor = System.Drawing.Color.Transparent;
            this.pictLavel_5.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_E_OUTPUT_N;
            this.pictLavel_5.Font = null;
            this.pictLavel_5.ImageLocation = null;
            this.pictLavel_5.Name = "pictLavel_5";
            this.pictLavel_5.TabStop = false;
            // 
            // pictLavel_4
            // 
            this.pictLavel_4.AccessibleDescription = null;
            this.pictLavel_4.AccessibleName = null;
            resources.ApplyResources(this.pictLavel_4, "pictLavel_4");
            this.pictLavel_4.BackColor = System.Drawing.Color.Transparent;
            this.pictLavel_4.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_D_OUTPUT_N;
            this.pictLavel_4.Font = null;
            this.pictLavel_4.ImageLocation = null;
            this.pictLavel_4.Name = "pictLavel_4";
            this.pictLavel_4.TabStop = false;
            // 
            // pictLable_id
            // 
            this.pictLable_id.AccessibleDescription = null;
            this.pictLable_id.AccessibleName = null;
            resources.ApplyResources(this.pictLable_id, "pictLable_id");
            this.pictLable_id.BackColor = System.Drawing.Color.Transparent;
            this.pictLable_id.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_ID_N;
            this.pictLable_id.Font = null;
            this.pictLable_id.ImageLocation = null;
            this.pictLable_id.Name = "pictLable_id";
            this.pictLable_id.TabStop = false;
            // 
            // olcStrbRatioFunc1
            // 
            this.olcStrbRatioFunc1.AccessibleDescription = null;
            this.olcStrbRatioFunc1.AccessibleName = null;
            resources.ApplyResources(this.olcStrbRatioFunc1, "olcStrbRatioFunc1");
            this.olcStrbRatioFunc1.BackgroundImage = null;
            this.olcStrbRatioFunc1.CurrentValue = 0;
            this.olcStrbRatioFunc1.Font = null;
            this.olcStrbRatioFunc1.Name = "olcStrbRatioFunc1";
            this.olcStrbRatioFunc1.PropertyID = ((uint)(0u));
            this.olcStrbRatioFunc1.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbChannel1
            // 
            this.olcStrbChannel1.AccessibleDescription = null;
            this.olcStrbChannel1.AccessibleName = null;
            resources.ApplyResources(this.olcStrbChannel1, "olcStrbChannel1");
            this.olcStrbChannel1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbChannel1.BackgroundImage = null;
            this.olcStrbChannel1.CurrentValue = 0;
            this.olcStrbChannel1.Font = null;
            this.olcStrbChannel1.Name = "olcStrbChannel1";
            this.olcStrbChannel1.PropertyID = ((uint)(0u));
            this.olcStrbChannel1.Status = OLCItem.ItemStatus.Normal;
            // 
            // OlcStrbChannelID1
            // 
            this.OlcStrbChannelID1.AccessibleDescription = null;
            this.OlcStrbChannelID1.AccessibleName = null;
            resources.ApplyResources(this.OlcStrbChannelID1, "OlcStrbChannelID1");
            this.OlcStrbChannelID1.BackColor = System.Drawing.Color.Transparent;
            this.OlcStrbChannelID1.BackgroundImage = null;
            this.OlcStrbChannelID1.CurrentValue = 0;
            this.OlcStrbChannelID1.Font = null;
            this.OlcStrbChannelID1.Name = "OlcStrbChannelID1";
            this.OlcStrbChannelID1.PropertyID = ((uint)(0u));
            this.OlcStrbChannelID1.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbExpCompensationB
            // 
            this.olcStrbExpCompensationB.AccessibleDescription = null;
            this.olcStrbExpCompensationB.AccessibleName = null;
            resources.ApplyResources(this.olcStrbExpCompensationB, "olcStrbExpCompensationB");
            this.olcStrbExpCompensationB.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompensationB.BackgroundImage = null;
            this.olcStrbExpCompensationB.CurrentValue = 0;
            this.olcStrbExpCompensationB.Font = null;
            this.olcStrbExpCompensationB.Name = "olcStrbExpCompensationB";
            this.olcStrbExpCompensationB.PropertyID = ((uint)(0u));
            this.olcStrbExpCompensationB.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompensationB.Title = BellaLin.StringTable.STR_FLASH_B_EXP_COMP;
            // 
            // olcStrbExpCompensationA
            // 
            this.olcStrbExpCompensationA.AccessibleDescription = null;
            this.olcStrbExpCompensationA.AccessibleName = null;
            resources.ApplyResources(this.olcStrbExpCompensationA, "olcStrbExpCompensationA");
            this.olcStrbExpCompensationA.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompensationA.BackgroundImage = null;
            this.olcStrbExpCompensationA.CurrentValue = 0;
            this.olcStrbExpCompensationA.Font = null;
            this.olcStrbExpCompensationA.Name = "olcStrbExpCompensationA";
            this.olcStrbExpCompensationA.PropertyID = ((uint)(0u));
            this.olcStrbExpCompensationA.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompensationA.Title = BellaLin.StringTable.STR_FLASH_A_EXP_COMP;
            // 
            // olcStrbExpCompensationE
            // 
            this.olcStrbExpCompensationE.AccessibleDescription = null;
            this.olcStrbExpCompensationE.AccessibleName = null;
            resources.ApplyResources(this.olcStrbExpCompensationE, "olcStrbExpCompensationE");
            this.olcStrbExpCompensationE.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompensationE.BackgroundImage = null;
            this.olcStrbExpCompensationE.CurrentValue = 0;
            this.olcStrbExpCompensationE.Font = null;
            this.olcStrbExpCompensationE.Name = "olcStrbExpCompensationE";
            this.olcStrbExpCompensationE.PropertyID = ((uint)(0u));
            this.olcStrbExpCompensationE.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompensationE.Title = BellaLin.StringTable.STR_FLASH_E_EXP_COMP;
            // 
            // olcStrbExpCompensationD
            // 
            this.olcStrbExpCompensationD.AccessibleDescription = null;
            this.olcStrbExpCompensationD.AccessibleName = null;
            resources.ApplyResources(this.olcStrbExpCompensationD, "olcStrbExpCompensationD");
            this.olcStrbExpCompensationD.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompensationD.BackgroundImage = null;
            this.olcStrbExpCompensationD.CurrentValue = 0;
            this.olcStrbExpCompensationD.Font = null;
            this.olcStrbExpCompensationD.Name = "olcStrbExpCompensationD";
            this.olcStrbExpCompensationD.PropertyID = ((uint)(0u));
            this.olcStrbExpCompensationD.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompensationD.Title = BellaLin.StringTable.STR_FLASH_D_EXP_COMP;
            // 
            // olcStrbOutputE
            // 
            this.olcStrbOutputE.AccessibleDescription = null;
            this.olcStrbOutputE.AccessibleName = null;
            resources.ApplyResources(this.olcStrbOutputE, "olcStrbOutputE");
            this.olcStrbOutputE.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbOutputE.BackgroundImage = null;
            this.olcStrbOutputE.CurrentValue = 0;
            this.olcStrbOutputE.Font = null;
            this.olcStrbOutputE.Name = "olcStrbOutputE";
            this.olcStrbOutputE.PropertyID = ((uint)(0u));
            this.olcStrbOutputE.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbOutputE.Title = BellaLin.StringTable.STR_FLASH_E_OUTPUT;
            // 
            // olcStrbOutputD
            // 
            this.olcStrbOutputD.AccessibleDescription = null;
            this.olcStrbOutputD.AccessibleName = null;
            resources.ApplyResources(this.olcStrbOutputD, "olcStrbOutputD");
            this.olcStrbOutputD.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbOutputD.BackgroundImage = null;
            this.olcStrbOutputD.CurrentValue = 0;
            this.olcStrbOutputD.Font = null;
            this.olcStrbOutputD.Name = "olcStrbOutputD";
            this.olcStrbOutputD.PropertyID = ((uint)(0u));
            this.olcStrbOutputD.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbOutputD.Title = BellaLin.StringTable.STR_FLASH_D_OUTPUT;
            // 
            // olcStrbFlashModeE
            // 
            this.olcStrbFlashModeE.AccessibleDescription = null;
            this.olcStrbFlashModeE.AccessibleName = null;
            resources.ApplyResources(this.olcStrbFlashModeE, "olcStrbFlashModeE");
            this.olcStrbFlashModeE.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFlashModeE.BackgroundImage = null;
            this.olcStrbFlashModeE.CurrentValue = 0;
            this.olcStrbFlashModeE.Font = null;
            this.olcStrbFlashModeE.Name = "olcStrbFlashModeE";
            this.olcStrbFlashModeE.PropertyID = ((uint)(0u));
            this.olcStrbFlashModeE.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbFlashModeD
            // 
            this.olcStrbFlashModeD.AccessibleDescription = null;
            this.olcStrbFlashModeD.AccessibleName = null;
            resources.ApplyResources(this.olcStrbFlashModeD, "olcStrbFlashModeD");
            this.olcStrbFlashModeD.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFlashModeD.BackgroundImage = null;
            this.olcStrbFlashModeD.CurrentValue = 0;
            this.olcStrbFlashModeD.Font = null;
            this.olcStrbFlashModeD.Name = "olcStrbFlashModeD";
            this.olcStrbFlashModeD.PropertyID = ((uint)(0u));
            this.olcStrbFlashModeD.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbFlashModeC
            // 
            this.olcStrbFlashModeC.AccessibleDescription = null;
            this.olcStrbFlashModeC.AccessibleName = null;
            resources.ApplyResources(this.olcStrbFlashModeC, "olcStrbFlashModeC");
            this.olcStrbFlashModeC.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFlashModeC.BackgroundImage = null;
            this.olcStrbFlashModeC.CurrentValue = 0;
            this.olcStrbFlashModeC.Font = null;
            this.olcStrbFlashModeC.Name = "olcStrbFlashModeC";
            this.olcStrbFlashModeC.PropertyID = ((uint)(0u));
            this.olcStrbFlashModeC.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbFlashModeA
            // 
            this.olcStrbFlashModeA.AccessibleDescription = null;
            this.olcStrbFlashModeA.AccessibleName = null;
            resources.ApplyResources(this.olcStrbFlashModeA, "olcStrbFlashModeA");
            this.olcStrbFlashModeA.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFlashModeA.BackgroundImage = null;
            this.olcStrbFlashModeA.CurrentValue = 0;
            this.olcStrbFlashModeA.Font = null;
            this.olcStrbFlashModeA.Name = "olcStrbFlashModeA";
            this.olcStrbFlashModeA.PropertyID = ((uint)(0u));
            this.olcStrbFlashModeA.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbFlashModeB
            // 
            this.olcStrbFlashModeB.AccessibleDescription = null;
            this.olcStrbFlashModeB.AccessibleName = null;
            resources.ApplyResources(this.olcStrbFlashModeB, "olcStrbFlashModeB");
            this.olcStrbFlashModeB.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbFlashModeB.BackgroundImage = null;
            this.olcStrbFlashModeB.CurrentValue = 0;
            this.olcStrbFlashModeB.Font = null;
            this.olcStrbFlashModeB.Name = "olcStrbFlashModeB";
            this.olcStrbFlashModeB.PropertyID = ((uint)(0u));
            this.olcStrbFlashModeB.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbExpCompExternal
            // 
            this.olcStrbExpCompExternal.AccessibleDescription = null;
            this.olcStrbExpCompExternal.AccessibleName = null;
            resources.ApplyResources(this.olcStrbExpCompExternal, "olcStrbExpCompExternal");
            this.olcStrbExpCompExternal.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompExternal.BackgroundImage = null;
            this.olcStrbExpCompExternal.CurrentValue = 0;
            this.olcStrbExpCompExternal.Font = null;
            this.olcStrbExpCompExternal.Name = "olcStrbExpCompExternal";
            this.olcStrbExpCompExternal.PropertyID = ((uint)(0u));
            this.olcStrbExpCompExternal.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompExternal.Title = BellaLin.StringTable.STR_FLASH_EXT_EXP_COMP;
            // 
            // olcStrbRatioExt_BuiltIn
            // 
            this.olcStrbRatioExt_BuiltIn.AccessibleDescription = null;
            this.olcStrbRatioExt_BuiltIn.AccessibleName = null;
            resources.ApplyResources(this.olcStrbRatioExt_BuiltIn, "olcStrbRatioExt_BuiltIn");
            this.olcStrbRatioExt_BuiltIn.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbRatioExt_BuiltIn.BackgroundImage = null;
            this.olcStrbRatioExt_BuiltIn.CurrentValue = 0;
            this.olcStrbRatioExt_BuiltIn.Font = null;
            this.olcStrbRatioExt_BuiltIn.Name = "olcStrbRatioExt_BuiltIn";
            this.olcStrbRatioExt_BuiltIn.PropertyID = ((uint)(0u));
            this.olcStrbRatioExt_BuiltIn.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbRatioExt_BuiltIn.Title = BellaLin.StringTable.STR_FLASH_BUILTIN_EXT_RATIO;
            // 
            // olcStrbExpCompensationC
            // 
            this.olcStrbExpCompensationC.AccessibleDescription = null;
            this.olcStrbExpCompensationC.AccessibleName = null;
            resources.ApplyResources(this.olcStrbExpCompensationC, "olcStrbExpCompensationC");
            this.olcStrbExpCompensationC.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompensationC.BackgroundImage = null;
            this.olcStrbExpCompensationC.CurrentValue = 0;
            this.olcStrbExpCompensationC.Font = null;
            this.olcStrbExpCompensationC.Name = "olcStrbExpCompensationC";
            this.olcStrbExpCompensationC.PropertyID = ((uint)(0u));
            this.olcStrbExpCompensationC.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompensationC.Title = BellaLin.StringTable.STR_FLASH_C_EXP_COMP;
            // 
            // olcStrbExpCompensationAB
            // 
            this.olcStrbExpCompensationAB.AccessibleDescription = null;
            this.olcStrbExpCompensationAB.AccessibleName = null;
            resources.ApplyResources(this.olcStrbExpCompensationAB, "olcStrbExpCompensationAB");
            this.olcStrbExpCompensationAB.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbExpCompensationAB.BackgroundImage = null;
            this.olcStrbExpCompensationAB.CurrentValue = 0;
            this.olcStrbExpCompensationAB.Font = null;
            this.olcStrbExpCompensationAB.Name = "olcStrbExpCompensationAB";
            this.olcStrbExpCompensationAB.PropertyID = ((uint)(0u));
            this.olcStrbExpCompensationAB.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbExpCompensationAB.Title = BellaLin.StringTable.STR_FLASH_AB_EXP_COMP;
            // 
            // olcStrbRatioAB
            // 
            this.olcStrbRatioAB.AccessibleDescription = null;
            this.olcStrbRatioAB.AccessibleName = null;
            resources.ApplyResources(this.olcStrbRatioAB, "olcStrbRatioAB");
            this.olcStrbRatioAB.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbRatioAB.BackgroundImage = null;
            this.olcStrbRatioAB.CurrentValue = 0;
            this.olcStrbRatioAB.Font = null;
            this.olcStrbRatioAB.Name = "olcStrbRatioAB";
            this.olcStrbRatioAB.PropertyID = ((uint)(0u));
            this.olcStrbRatioAB.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbRatioAB.Title = BellaLin.StringTable.STR_FLASH_AB_RATIO;
            // 
            // olcStrbOutputExt
            // 
            this.olcStrbOutputExt.AccessibleDescription = null;
            this.olcStrbOutputExt.AccessibleName = null;
            resources.ApplyResources(this.olcStrbOutputExt, "olcStrbOutputExt");
            this.olcStrbOutputExt.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbOutputExt.BackgroundImage = null;
            this.olcStrbOutputExt.CurrentValue = 0;
            this.olcStrbOutputExt.Font = null;
            this.olcStrbOutputExt.Name = "olcStrbOutputExt";
            this.olcStrbOutputExt.PropertyID = ((uint)(0u));
            this.olcStrbOutputExt.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbOutputExt.Title = BellaLin.StringTable.STR_FLASH_EXT_OUTPUT;
            // 
            // olcStrbOutputC
            // 
            this.olcStrbOutputC.AccessibleDescription = null;
            this.olcStrbOutputC.AccessibleName = null;
            resources.ApplyResources(this.olcStrbOutputC, "olcStrbOutputC");
            this.olcStrbOutputC.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbOutputC.BackgroundImage = null;
            this.olcStrbOutputC.CurrentValue = 0;
            this.olcStrbOutputC.Font = null;
            this.olcStrbOutputC.Name = "olcStrbOutputC";
            this.olcStrbOutputC.PropertyID = ((uint)(0u));
            this.olcStrbOutputC.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbOutputC.Title = BellaLin.StringTable.STR_FLASH_C_OUTPUT;
            // 
            // olcStrbOutputB
            // 
            this.olcStrbOutputB.AccessibleDescription = null;
            this.olcStrbOutputB.AccessibleName = null;
            resources.ApplyResources(this.olcStrbOutputB, "olcStrbOutputB");
            this.olcStrbOutputB.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbOutputB.BackgroundImage = null;
            this.olcStrbOutputB.CurrentValue = 0;
            this.olcStrbOutputB.Font = null;
            this.olcStrbOutputB.Name = "olcStrbOutputB";
            this.olcStrbOutputB.PropertyID = ((uint)(0u));
            this.olcStrbOutputB.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbOutputB.Title = BellaLin.StringTable.STR_FLASH_B_OUTPUT;
            // 
            // olcStrbOutputA
            // 
            this.olcStrbOutputA.AccessibleDescription = null;
            this.olcStrbOutputA.AccessibleName = null;
            resources.ApplyResources(this.olcStrbOutputA, "olcStrbOutputA");
            this.olcStrbOutputA.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbOutputA.BackgroundImage = null;
            this.olcStrbOutputA.CurrentValue = 0;
            this.olcStrbOutputA.Font = null;
            this.olcStrbOutputA.Name = "olcStrbOutputA";
            this.olcStrbOutputA.PropertyID = ((uint)(0u));
            this.olcStrbOutputA.Status = OLCItem.ItemStatus.Normal;
            this.olcStrbOutputA.Title = BellaLin.StringTable.STR_FLASH_A_OUTPUT;
            // 
            // olcStrbGroupRatio1
            // 
            this.olcStrbGroupRatio1.AccessibleDescription = null;
            this.olcStrbGroupRatio1.AccessibleName = null;
            resources.ApplyResources(this.olcStrbGroupRatio1, "olcStrbGroupRatio1");
            this.olcStrbGroupRatio1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbGroupRatio1.BackgroundImage = null;
            this.olcStrbGroupRatio1.CurrentValue = 0;
            this.olcStrbGroupRatio1.Font = null;
            this.olcStrbGroupRatio1.Name = "olcStrbGroupRatio1";
            this.olcStrbGroupRatio1.PropertyID = ((uint)(0u));
            this.olcStrbGroupRatio1.Status = OLCItem.ItemStatus.Normal;
            // 
            // olcStrbMasterFlash1
            // 
            this.olcStrbMasterFlash1.AccessibleDescription = null;
            this.olcStrbMasterFlash1.AccessibleName = null;
            resources.ApplyResources(this.olcStrbMasterFlash1, "olcStrbMasterFlash1");
            this.olcStrbMasterFlash1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbMasterFlash1.BackgroundImage = null;
            this.olcStrbMasterFlash1.CurrentValue = 0;
            this.olcStrbMasterFlash1.Font = null;
            this.olcStrbMasterFlash1.Name = "olcStrbMasterFlash1";
            this.olcStrbMasterFlash1.PropertyID = ((uint)(0u));
            this.olcStrbMasterFlash1.Status = OLCItem.ItemStatus.Normal;
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.AccessibleDescription = null;
            this.antiAliasLabel1.AccessibleName = null;
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.BackColor = System.Drawing.Color.Transparent;
            this.antiAliasLabel1.Font = null;
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // olcStrbWirelessFun1
            // 
            this.olcStrbWirelessFun1.AccessibleDescription = null;
            this.olcStrbWirelessFun1.AccessibleName = null;
            resources.ApplyResources(this.olcStrbWirelessFun1, "olcStrbWirelessFun1");
            this.olcStrbWirelessFun1.BackColor = System.Drawing.Color.Transparent;
            this.olcStrbWirelessFun1.BackgroundImage = null;
            this.olcStrbWirelessFun1.CurrentValue = 0;
            this.olcStrbWirelessFun1.Font = null;
            this.olcStrbWirelessFun1.Name = "olcStrbWirelessFun1";
            this.olcStrbWirelessFun1.PropertyID = ((uint)(0u));
            this.olcStrbWirelessFun1.Status = OLCItem.ItemStatus.Normal;
            // 
            // StroboWirelessPanelEx
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.BackgroundImage = global::BellaLin.StroboResource.EU_FLASH_PANEL_WIRELESS;
            this.Controls.Add(this.olcStrbRatioFunc1);
            this.Controls.Add(this.olcStrbChannel1);
            this.Controls.Add(this.OlcStrbChannelID1);
            this.Controls.Add(this.pictLable_id);
            this.Controls.Add(this.olcStrbExpCompensationB);
            this.Controls.Add(this.olcStrbExpCompensationA);
            this.Controls.Add(this.olcStrbExpCompensationE);
            this.Controls.Add(this.olcStrbExpCompensationD);
            this.Controls.Add(this.olcStrbOutputE);
            this.Controls.Add(this.olcStrbOutputD);
            this.Controls.Add(this.pictLavel_5);
            this.Controls.Add(this.pictLavel_4);
            this.Controls.Add(this.olcStrbFlashModeE);
            this.Controls.Add(this.olcStrbFlashModeD);
            this.Controls.Add(this.olcStrbFlashModeC);
            this.Controls.Add(this.olcStrbFlashModeA);
            this.Controls.Add(this.olcStrbFlashModeB);
            this.Controls.Add(this.olcStrbExpCompExternal);
            this.Controls.Add(this.olcStrbRatioExt_BuiltIn);
            this.Controls.Add(this.pictLavel_3);
            this.Controls.Add(this.pictLavel_2);
            this.Controls.Add(this.pictLavel_1);
            this.Controls.Add(this.olcStrbExpCompensationC);
            this.Controls.Add(this.olcStrbExpCompensationAB);
            this.Controls.Add(this.olcStrbRatioAB);
            this.Controls.Add(this.olcStrbOutputExt);
            this.Controls.Add(this.olcStrbOutputC);
            this.Controls.Add(this.olcStrbOutputB);
            this.Controls.Add(this.olcStrbOutputA);
            this.Controls.Add(this.pictLavelRatio);
            this.Controls.Add(this.pictLavelChannel);
            this.Controls.Add(this.olcStrbGroupRatio1);
            this.Controls.Add(this.olcStrbMasterFlash1);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.olcStrbWirelessFun1);
            this.Font = null;
            this.Name = "StroboWirelessPanelEx";
            ((System.ComponentModel.ISupportInitialize)(this.pictLavelChannel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavelRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLavel_4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictLable_id)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
