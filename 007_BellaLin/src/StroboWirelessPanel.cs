/*
 * Builds a panel of flash wireless settings, with one item control per camera property, and shows
 * only the settings that have values. InitializeComponent creates every child control.
 * setStroboController then gives each item its property ID and the CameraController, and hides all
 * items and captions. When a StroboController phase event reports NONE, settingPhase runs
 * alignmentControl on the UI thread. alignmentControl stacks each listed item that has a non-empty
 * AvailableList into one of four rows and sets the caption image for that row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
  public class StroboWirelessPanel : UserControl {
    /// <summary>
    /// Shared with derived panels; set by setStroboController and cleared by CloseControl.
    /// </summary>
    protected CameraController cameraController;
    /// <summary>
    /// Designer container; the InitializeComponent shown never assigns it, so Dispose skips it
    /// while it stays null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private OlcStrbWirelessFun olcStrbWirelessFun1;
    private CustomControl.AntiAliasLabel antiAliasLabel1;
    private OlcStrbMasterFlash olcStrbMasterFlash1;
    private OlcStrbGroupRatio olcStrbGroupRatio1;
    private OlcStrbChannel olcStrbChannel1;
    private System.Windows.Forms.PictureBox pictLavelChannel;
    private System.Windows.Forms.PictureBox pictLavelRatio;
    private OlcStrbOutput olcStrbOutputA;
    private OlcStrbOutput olcStrbOutputB;
    private OlcStrbOutput olcStrbOutputC;
    private OlcStrbOutput olcStrbOutputExt;
    private OlcStrbRatio olcStrbRatioAB;
    private OlcStrbExpCompensation olcStrbExpCompensationAB;
    private OlcStrbExpCompensation olcStrbExpCompensationC;
    private System.Windows.Forms.PictureBox pictLavel_1;
    private System.Windows.Forms.PictureBox pictLavel_2;
    private System.Windows.Forms.PictureBox pictLavel_3;
    private System.Windows.Forms.PictureBox pictLavel_4;
    private OlcStrbExpCompensation olcStrbExpCompensationBuiltIn;
    private OlcStrbRatio olcStrbRatioExt_BuiltIn;
    private OlcStrbExpCompensation olcStrbExpCompExternal;

    public StroboWirelessPanel() {
      this.InitializeComponent();
      // Must run after InitializeComponent, which sets the label to the fixed text "Wireless
      // func." and would otherwise replace this localized string.
      this.antiAliasLabel1.Text = StringTable.STR_FLASH_WIRELESS_FUNC;
    }

    public void setStroboController(CameraController controller) {
      this.cameraController = controller;
      // For each item the property ID is assigned first, and only then is the controller handed
      // over.
      this.olcStrbMasterFlash1.PropertyID = EDSDKLib.EdsCFParse.PROPID_MasterFiring;
      this.olcStrbMasterFlash1.setCameraController(this.cameraController);
      this.olcStrbChannel1.PropertyID = EDSDKLib.EdsCFParse.PROPID_Channel;
      this.olcStrbChannel1.setCameraController(this.cameraController);
      this.olcStrbGroupRatio1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FiringGroup;
      this.olcStrbGroupRatio1.setCameraController(this.cameraController);
      this.olcStrbRatioAB.PropertyID = EDSDKLib.EdsCFParse.PROPID_ABRate;
      this.olcStrbRatioAB.setCameraController(this.cameraController);
      this.olcStrbExpCompensationC.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCompGroupC;
      this.olcStrbExpCompensationC.setCameraController(this.cameraController);
      this.olcStrbOutputA.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA;
      this.olcStrbOutputA.setCameraController(this.cameraController);
      this.olcStrbOutputB.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupB;
      this.olcStrbOutputB.setCameraController(this.cameraController);
      this.olcStrbOutputC.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupC;
      this.olcStrbOutputC.setCameraController(this.cameraController);
      this.olcStrbOutputExt.PropertyID = EDSDKLib.EdsCFParse.PROPID_ExternalOutput;
      this.olcStrbOutputExt.setCameraController(this.cameraController);
      this.olcStrbExpCompensationAB.PropertyID = EDSDKLib.EdsCFParse.PROPID_ABFlashComp;
      this.olcStrbExpCompensationAB.setCameraController(this.cameraController);
      this.olcStrbExpCompensationBuiltIn.PropertyID = EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp;
      this.olcStrbExpCompensationBuiltIn.setCameraController(this.cameraController);
      this.olcStrbWirelessFun1.PropertyID = EDSDKLib.EdsCFParse.PROPID_WirelessFunc;
      this.olcStrbWirelessFun1.setCameraController(this.cameraController);
      this.olcStrbRatioExt_BuiltIn.PropertyID = EDSDKLib.EdsCFParse.PROPID_BuiltInExternalOutputRatio;
      this.olcStrbRatioExt_BuiltIn.setCameraController(this.cameraController);
      this.olcStrbExpCompExternal.PropertyID = EDSDKLib.EdsCFParse.PROPID_ExternalFlashComp;
      this.olcStrbExpCompExternal.setCameraController(this.cameraController);



      // Everything starts hidden; alignmentControl later shows only the rows whose items have
      // values, and it never touches the master flash, channel or firing-group controls hidden
      // here.
      this.olcStrbOutputA.Visible = false;
      this.olcStrbOutputB.Visible = false;
      this.olcStrbOutputC.Visible = false;
      this.pictLavel_1.Visible = false;
      this.pictLavel_2.Visible = false;
      this.pictLavel_3.Visible = false;
      this.pictLavel_4.Visible = false;
      this.olcStrbExpCompensationC.Visible = false;
      this.olcStrbExpCompensationAB.Visible = false;
      this.olcStrbRatioAB.Visible = false;
      this.olcStrbRatioExt_BuiltIn.Visible = false;
      this.olcStrbExpCompExternal.Visible = false;
      this.olcStrbExpCompensationBuiltIn.Visible = false;
      this.olcStrbOutputExt.Visible = false;
      this.olcStrbMasterFlash1.Visible = false;
      this.pictLavelChannel.Visible = false;
      this.olcStrbChannel1.Visible = false;
      this.pictLavelRatio.Visible = false; 
      this.olcStrbGroupRatio1.Visible = false;
    }

    /// <summary>
    /// Clears only the panel's reference; the items are not given a new controller here.
    /// </summary>
    public void CloseControl() {
      this.cameraController = null;
    }

    /// <summary>
    /// Does nothing in this class; a derived panel can override it.
    /// </summary>
    protected virtual void propertyChanged(object sender, PropertyChangedEventArgs e) { 
    }

    /// <summary>
    /// Phase handler; UILOCK and UIUNLOCK are accepted but change nothing, and any phase not listed
    /// is also ignored.
    /// </summary>
    protected virtual void settingPhase(object sender, StroboController.StroboCtrlPhaseEventArgs e) {
      if (this.InvokeRequired) {
        // Posts the same sender and arguments back onto the UI thread without blocking the caller,
        // because the child controls may only be moved or shown from that thread.
        this.BeginInvoke(new StroboController.StroboCtrlPhaseEventHandler(this.settingPhase), new object[] { sender, e });
        return;
      }

      switch(e.SettingPhase) {
      case StroboController.Phase.NONE:
        this.alignmentControl();
        break;
      case StroboController.Phase.UILOCK:
      case StroboController.Phase.UIUNLOCK:
        break;
      }
    }

    /// <summary>
    /// Lays out the rows again from scratch. For example, if OutputA has an empty list but OutputB,
    /// OutputExt and RatioAB have values, then B goes to (70,65) with caption pictLavel_1, Ext to
    /// (70,99) with pictLavel_2, RatioAB to (70,133) with pictLavel_3, and A stays hidden.
    /// </summary>
    private void alignmentControl() {

      // The array order is the top-to-bottom row order; an item earlier in the list takes the
      // higher row.
      OlcStrbItem[] lctrlStrb = { olcStrbOutputA, olcStrbOutputB, olcStrbOutputC, olcStrbOutputExt,
                                    olcStrbRatioAB, olcStrbRatioExt_BuiltIn, 
                                    olcStrbExpCompensationAB, olcStrbExpCompensationC, olcStrbExpCompExternal
                                  };
      // Caption slots match locs by index.
      Control[] lctrlLavel = { pictLavel_1, pictLavel_2, pictLavel_3, pictLavel_4 };
      // Only four slots exist. Items with values beyond them stay hidden.
      Point[] locs = new Point[]{ new Point( 70,  65)
                                , new Point( 70,  99)
                                , new Point( 70, 133)
                                , new Point( 70, 170)};


      bool enable = true;
      int ctrlNo = 0;

      // Resets all captions first, so a row left empty by this pass does not keep the caption from
      // an earlier layout.
      foreach (Control ctrl in lctrlLavel) {
        ctrl.Visible = false;
      }

      foreach (OlcStrbItem ctrl in lctrlStrb) {
        // The null test comes before Count to avoid dereferencing a missing list; the ctrlNo bound
        // also keeps the index valid for lctrlLavel, which has the same four entries as locs.
        bool showLavelCtrl = (ctrl.AvailableList != null) && (0 < ctrl.AvailableList.Count) && enable && (ctrlNo < locs.Length);
        if (showLavelCtrl) {
          lctrlLavel[ctrlNo].Visible = true;

          if (ctrl == olcStrbOutputA) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_GROUP_A_OUTPUT_N;

          } else if (ctrl == olcStrbOutputB) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_GROUP_B_OUTPUT_N;

          } else if (ctrl == olcStrbOutputC) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_GROUP_C_OUTPUT_N;

          } else if (ctrl == olcStrbOutputExt) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_EXTERNAL_OUTPUT_N;

          } else if (ctrl == olcStrbRatioAB) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_AB_FIRE_RATIO_N;

          } else if (ctrl == olcStrbRatioExt_BuiltIn) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_EXT_BULTIN_N;

          } else if (ctrl == olcStrbExpCompensationAB) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_GRP_AB_EXP_COMP_N;

          } else if (ctrl == olcStrbExpCompensationC) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_GRP_C_EXP_COMP_N;

          } else if (ctrl == olcStrbExpCompensationBuiltIn) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_BUILTIN_EXP_COMP_N;

          } else if (ctrl == olcStrbExpCompExternal) {
            lctrlLavel[ctrlNo].BackgroundImage = StroboResource.EU_EXT_EXP_COMP_N;

          }

          // Post-increment places the item in the current row, then moves on to the next free row.
          ctrl.Location = locs[ctrlNo++];
        }
        // A hidden item keeps whatever Location it had before.
        ctrl.Visible = showLavelCtrl;
      }
    }

    /// <summary> 
    /// 使用されているリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose( bool disposing ) {
      // Child controls in Controls are disposed by base.Dispose, so only the designer container is
      // handled here.
      if( disposing && (components != null) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region コンポーネント デザイナで生成されたコード

    /// <summary> 
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() { 
      this.pictLavelChannel = new System.Windows.Forms.PictureBox();
      this.pictLavelRatio = new System.Windows.Forms.PictureBox();
      this.pictLavel_1 = new System.Windows.Forms.PictureBox();
      this.pictLavel_2 = new System.Windows.Forms.PictureBox();
      this.pictLavel_3 = new System.Windows.Forms.PictureBox();
      this.pictLavel_4 = new System.Windows.Forms.PictureBox();
      this.olcStrbExpCompExternal = new BellaLin.OlcStrbExpCompensation();
      this.olcStrbRatioExt_BuiltIn = new BellaLin.OlcStrbRatio();
      this.olcStrbExpCompensationBuiltIn = new BellaLin.OlcStrbExpCompensation();
      this.olcStrbExpCompensationC = new BellaLin.OlcStrbExpCompensation();
      this.olcStrbExpCompensationAB = new BellaLin.OlcStrbExpCompensation();
      this.olcStrbRatioAB = new BellaLin.OlcStrbRatio();
      this.olcStrbOutputExt = new BellaLin.OlcStrbOutput();
      this.olcStrbOutputC = new BellaLin.OlcStrbOutput();
      this.olcStrbOutputB = new BellaLin.OlcStrbOutput();
      this.olcStrbOutputA = new BellaLin.OlcStrbOutput();
      this.olcStrbChannel1 = new BellaLin.OlcStrbChannel();
      this.olcStrbGroupRatio1 = new BellaLin.OlcStrbGroupRatio();
      this.olcStrbMasterFlash1 = new BellaLin.OlcStrbMasterFlash();
      this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
      this.olcStrbWirelessFun1 = new BellaLin.OlcStrbWirelessFun();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavelChannel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavelRatio)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_4)).BeginInit();
      this.SuspendLayout();
      // 
      // pictLavelChannel
      // 
      this.pictLavelChannel.BackColor = System.Drawing.Color.Transparent;
      this.pictLavelChannel.BackgroundImage = global::BellaLin.StroboResource.EU_CHANNNEL_N;
      this.pictLavelChannel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictLavelChannel.Location = new System.Drawing.Point(85, 32);
      this.pictLavelChannel.Name = "pictLavelChannel";
      this.pictLavelChannel.Size = new System.Drawing.Size(53, 32);
      this.pictLavelChannel.TabIndex = 33;
      this.pictLavelChannel.TabStop = false;
      // 
      // pictLavelRatio
      // 
      this.pictLavelRatio.BackColor = System.Drawing.Color.Transparent;
      this.pictLavelRatio.BackgroundImage = global::BellaLin.StroboResource.EU_FIRING_GROUP_N;
      this.pictLavelRatio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictLavelRatio.Location = new System.Drawing.Point(173, 42);
      this.pictLavelRatio.Name = "pictLavelRatio";
      this.pictLavelRatio.Size = new System.Drawing.Size(59, 21);
      this.pictLavelRatio.TabIndex = 33;
      this.pictLavelRatio.TabStop = false;
      // 
      // pictLavel_1
      // 
      this.pictLavel_1.BackColor = System.Drawing.Color.Transparent;
      this.pictLavel_1.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_A_OUTPUT_N;
      this.pictLavel_1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictLavel_1.Location = new System.Drawing.Point(14, 65);
      this.pictLavel_1.Name = "pictLavel_1";
      this.pictLavel_1.Size = new System.Drawing.Size(55, 32);
      this.pictLavel_1.TabIndex = 40;
      this.pictLavel_1.TabStop = false;
      // 
      // pictLavel_2
      // 
      this.pictLavel_2.BackColor = System.Drawing.Color.Transparent;
      this.pictLavel_2.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_B_OUTPUT_N;
      this.pictLavel_2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictLavel_2.Location = new System.Drawing.Point(14, 99);
      this.pictLavel_2.Name = "pictLavel_2";
      this.pictLavel_2.Size = new System.Drawing.Size(55, 32);
      this.pictLavel_2.TabIndex = 40;
      this.pictLavel_2.TabStop = false;
      // 
      // pictLavel_3
      // 
      this.pictLavel_3.BackColor = System.Drawing.Color.Transparent;
      this.pictLavel_3.BackgroundImage = global::BellaLin.StroboResource.EU_GROUP_C_OUTPUT_N;
      this.pictLavel_3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictLavel_3.Location = new System.Drawing.Point(14, 133);
      this.pictLavel_3.Name = "pictLavel_3";
      this.pictLavel_3.Size = new System.Drawing.Size(55, 32);
      this.pictLavel_3.TabIndex = 40;
      this.pictLavel_3.TabStop = false;
      // 
      // pictLavel_4
      // 
      this.pictLavel_4.BackColor = System.Drawing.Color.Transparent;
      this.pictLavel_4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pictLavel_4.Location = new System.Drawing.Point(14, 170);
      this.pictLavel_4.Name = "pictLavel_4";
      this.pictLavel_4.Size = new System.Drawing.Size(55, 32);
      this.pictLavel_4.TabIndex = 40;
      this.pictLavel_4.TabStop = false;
      // 
      // olcStrbExpCompExternal
      // 
      this.olcStrbExpCompExternal.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbExpCompExternal.CurrentValue = 0;
      this.olcStrbExpCompExternal.Location = new System.Drawing.Point(66, 130);
      this.olcStrbExpCompExternal.Name = "olcStrbExpCompExternal";
      this.olcStrbExpCompExternal.PropertyID = ((uint)(0u));
      this.olcStrbExpCompExternal.Size = new System.Drawing.Size(281, 32);
      this.olcStrbExpCompExternal.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbExpCompExternal.TabIndex = 134;
      this.olcStrbExpCompExternal.Title = BellaLin.StringTable.STR_FLASH_EXT_EXP_COMP;
      // 
      // olcStrbRatioExt_BuiltIn
      // 
      this.olcStrbRatioExt_BuiltIn.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbRatioExt_BuiltIn.CurrentValue = 0;
      this.olcStrbRatioExt_BuiltIn.Location = new System.Drawing.Point(66, 99);
      this.olcStrbRatioExt_BuiltIn.Name = "olcStrbRatioExt_BuiltIn";
      this.olcStrbRatioExt_BuiltIn.PropertyID = ((uint)(0u));
      this.olcStrbRatioExt_BuiltIn.Size = new System.Drawing.Size(281, 32);
      this.olcStrbRatioExt_BuiltIn.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbRatioExt_BuiltIn.TabIndex = 131;
      this.olcStrbRatioExt_BuiltIn.Title = BellaLin.StringTable.STR_FLASH_BUILTIN_EXT_RATIO;
      // 
      // olcStrbExpCompensationBuiltIn
      // 
      this.olcStrbExpCompensationBuiltIn.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbExpCompensationBuiltIn.CurrentValue = 0;
      this.olcStrbExpCompensationBuiltIn.Location = new System.Drawing.Point(66, 132);
      this.olcStrbExpCompensationBuiltIn.Name = "olcStrbExpCompensationBuiltIn";
      this.olcStrbExpCompensationBuiltIn.PropertyID = ((uint)(0u));
      this.olcStrbExpCompensationBuiltIn.Size = new System.Drawing.Size(281, 32);
      this.olcStrbExpCompensationBuiltIn.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbExpCompensationBuiltIn.TabIndex = 128;
      this.olcStrbExpCompensationBuiltIn.Title = BellaLin.StringTable.STR_FLASH_BUILTIN_EXP_COMP;
      // 
      // olcStrbExpCompensationC
      // 
      this.olcStrbExpCompensationC.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbExpCompensationC.CurrentValue = 0;
      this.olcStrbExpCompensationC.Location = new System.Drawing.Point(66, 133);
      this.olcStrbExpCompensationC.Name = "olcStrbExpCompensationC";
      this.olcStrbExpCompensationC.PropertyID = ((uint)(0u));
      this.olcStrbExpCompensationC.Size = new System.Drawing.Size(281, 32);
      this.olcStrbExpCompensationC.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbExpCompensationC.TabIndex = 30;
      this.olcStrbExpCompensationC.Title = BellaLin.StringTable.STR_FLASH_C_EXP_COMP;
      // 
      // olcStrbExpCompensationAB
      // 
      this.olcStrbExpCompensationAB.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbExpCompensationAB.CurrentValue = 0;
      this.olcStrbExpCompensationAB.Location = new System.Drawing.Point(66, 99);
      this.olcStrbExpCompensationAB.Name = "olcStrbExpCompensationAB";
      this.olcStrbExpCompensationAB.PropertyID = ((uint)(0u));
      this.olcStrbExpCompensationAB.Size = new System.Drawing.Size(281, 32);
      this.olcStrbExpCompensationAB.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbExpCompensationAB.TabIndex = 20;
      this.olcStrbExpCompensationAB.Title = BellaLin.StringTable.STR_FLASH_AB_EXP_COMP;
      // 
      // olcStrbRatioAB
      // 
      this.olcStrbRatioAB.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbRatioAB.CurrentValue = 0;
      this.olcStrbRatioAB.Location = new System.Drawing.Point(66, 65);
      this.olcStrbRatioAB.Name = "olcStrbRatioAB";
      this.olcStrbRatioAB.PropertyID = ((uint)(0u));
      this.olcStrbRatioAB.Size = new System.Drawing.Size(281, 32);
      this.olcStrbRatioAB.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbRatioAB.TabIndex = 10;
      this.olcStrbRatioAB.Title = BellaLin.StringTable.STR_FLASH_AB_RATIO;
      // 
      // olcStrbOutputExt
      // 
      this.olcStrbOutputExt.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbOutputExt.CurrentValue = 0;
      this.olcStrbOutputExt.Location = new System.Drawing.Point(66, 130);
      this.olcStrbOutputExt.Name = "olcStrbOutputExt";
      this.olcStrbOutputExt.PropertyID = ((uint)(0u));
      this.olcStrbOutputExt.Size = new System.Drawing.Size(281, 32);
      this.olcStrbOutputExt.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbOutputExt.TabIndex = 31;
      this.olcStrbOutputExt.Title = BellaLin.StringTable.STR_FLASH_EXT_OUTPUT;
      // 
      // olcStrbOutputC
      // 
      this.olcStrbOutputC.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbOutputC.CurrentValue = 0;
      this.olcStrbOutputC.Location = new System.Drawing.Point(66, 133);
      this.olcStrbOutputC.Name = "olcStrbOutputC";
      this.olcStrbOutputC.PropertyID = ((uint)(0u));
      this.olcStrbOutputC.Size = new System.Drawing.Size(281, 32);
      this.olcStrbOutputC.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbOutputC.TabIndex = 31;
      this.olcStrbOutputC.Title = BellaLin.StringTable.STR_FLASH_C_OUTPUT;
      // 
      // olcStrbOutputB
      // 
      this.olcStrbOutputB.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbOutputB.CurrentValue = 0;
      this.olcStrbOutputB.Location = new System.Drawing.Point(66, 99);
      this.olcStrbOutputB.Name = "olcStrbOutputB";
      this.olcStrbOutputB.PropertyID = ((uint)(0u));
      this.olcStrbOutputB.Size = new System.Drawing.Size(281, 32);
      this.olcStrbOutputB.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbOutputB.TabIndex = 21;
      this.olcStrbOutputB.Title = BellaLin.StringTable.STR_FLASH_B_OUTPUT;
      // 
      // olcStrbOutputA
      // 
      this.olcStrbOutputA.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbOutputA.CurrentValue = 0;
      this.olcStrbOutputA.Location = new System.Drawing.Point(66, 65);
      this.olcStrbOutputA.Name = "olcStrbOutputA";
      this.olcStrbOutputA.PropertyID = ((uint)(0u));
      this.olcStrbOutputA.Size = new System.Drawing.Size(281, 32);
      this.olcStrbOutputA.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbOutputA.TabIndex = 11;
      this.olcStrbOutputA.Title = BellaLin.StringTable.STR_FLASH_A_OUTPUT;
      // 
      // olcStrbChannel1
      // 
      this.olcStrbChannel1.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbChannel1.CurrentValue = 0;
      this.olcStrbChannel1.Location = new System.Drawing.Point(139, 31);
      this.olcStrbChannel1.Name = "olcStrbChannel1";
      this.olcStrbChannel1.PropertyID = ((uint)(0u));
      this.olcStrbChannel1.Size = new System.Drawing.Size(32, 32);
      this.olcStrbChannel1.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbChannel1.TabIndex = 3;
      // 
      // olcStrbGroupRatio1
      // 
      this.olcStrbGroupRatio1.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbGroupRatio1.CurrentValue = 0;
      this.olcStrbGroupRatio1.Location = new System.Drawing.Point(236, 31);
      this.olcStrbGroupRatio1.Name = "olcStrbGroupRatio1";
      this.olcStrbGroupRatio1.PropertyID = ((uint)(0u));
      this.olcStrbGroupRatio1.Size = new System.Drawing.Size(115, 32);
      this.olcStrbGroupRatio1.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbGroupRatio1.TabIndex = 4;
      // 
      // olcStrbMasterFlash1
      // 
      this.olcStrbMasterFlash1.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbMasterFlash1.CurrentValue = 0;
      this.olcStrbMasterFlash1.Location = new System.Drawing.Point(14, 31);
      this.olcStrbMasterFlash1.Name = "olcStrbMasterFlash1";
      this.olcStrbMasterFlash1.PropertyID = ((uint)(0u));
      this.olcStrbMasterFlash1.Size = new System.Drawing.Size(70, 32);
      this.olcStrbMasterFlash1.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbMasterFlash1.TabIndex = 2;
      // 
      // antiAliasLabel1
      // 
      this.antiAliasLabel1.AutoSize = true;
      this.antiAliasLabel1.BackColor = System.Drawing.Color.Transparent;
      this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
      this.antiAliasLabel1.Location = new System.Drawing.Point(15, 6);
      this.antiAliasLabel1.Name = "antiAliasLabel1";
      this.antiAliasLabel1.Size = new System.Drawing.Size(76, 17);
      this.antiAliasLabel1.TabIndex = 29;
      this.antiAliasLabel1.Text = "Wireless func.";
      this.antiAliasLabel1.UseCompatibleTextRendering = true;
      // 
      // olcStrbWirelessFun1
      // 
      this.olcStrbWirelessFun1.BackColor = System.Drawing.Color.Transparent;
      this.olcStrbWirelessFun1.CurrentValue = 0;
      this.olcStrbWirelessFun1.Location = new System.Drawing.Point(135, 2);
      this.olcStrbWirelessFun1.Name = "olcStrbWirelessFun1";
      this.olcStrbWirelessFun1.PropertyID = ((uint)(0u));
      this.olcStrbWirelessFun1.Size = new System.Drawing.Size(107, 21);
      this.olcStrbWirelessFun1.Status = BellaLin.OLCItem.ItemStatus.Normal;
      this.olcStrbWirelessFun1.TabIndex = 1;
      // 
      // StroboWirelessPanel
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Black;
      this.BackgroundImage = global::BellaLin.StroboResource.EU_FLASH_PANEL2;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.Controls.Add(this.olcStrbExpCompExternal);
      this.Controls.Add(this.olcStrbRatioExt_BuiltIn);
      this.Controls.Add(this.olcStrbExpCompensationBuiltIn);
      this.Controls.Add(this.pictLavel_4);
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
      this.Controls.Add(this.olcStrbChannel1);
      this.Controls.Add(this.olcStrbGroupRatio1);
      this.Controls.Add(this.olcStrbMasterFlash1);
      this.Controls.Add(this.antiAliasLabel1);
      this.Controls.Add(this.olcStrbWirelessFun1);
      this.Name = "StroboWirelessPanel";
      this.Size = new System.Drawing.Size(362, 239);
      ((System.ComponentModel.ISupportInitialize)(this.pictLavelChannel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavelRatio)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictLavel_4)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
