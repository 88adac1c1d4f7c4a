/*
 * Hosts a panel of flash-setting item controls and keeps them tied to a CameraController.
 * setStroboController gives each item a property ID and the controller, then subscribes to the
 * camera model's flash property and description events; CloseControl undoes both and clears the
 * controller, so the two calls form a pair. propertyChanged caches the target flash and wireless
 * function values, which propertyDescChanged later reads to choose the label image beside the
 * compensation and output items. The refresh button asks the controller for a UI lock and, if
 * granted, re-sends the cached target flash value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BellaLin
{
	public class StroboSettingPanel : UserControl
	{
		// Current settings of flash
		private int targetFlash;
		/// <summary>
		/// Last WirelessFunc value received; it stays 0 until such an event arrives, and
		/// propertyDescChanged compares it with 2 when the built-in flash is targeted.
		/// </summary>
		private int wirelessFunc;

		// Main Objects
		protected CameraController cameraController;

		// Designer
		private System.ComponentModel.IContainer components;
		private OlcStrbFlashMode olcStrbFlashMode1;
		private OlcStrbShutterSync olcStrbShutterSync1;
		private OlcStrbFlashCount olcStrbFlashCount1;
		/// <summary>
		/// Same item type as the flash count control, but setStroboController binds it to the flash
		/// frequency property.
		/// </summary>
		private OlcStrbFlashCount olcStrbFrequency;
		private OlcStrbZoom olcStrbZoom1;
		private OlcStrbETTLII olcStrbETTLII;
		private OlcStrbExpCompAndFEB olcStrbExpCompensation;
		private OlcStrbFiring olcStrbFiring1;
		private CustomControl.AntiAliasLabel antiAliasLabel1;
		private OlcStrbOutput olcStrbOutput1;
		private CustomControl.AntiAliasLabel labelCountUnit;
		private CustomControl.AntiAliasLabel labelHz;
		private OlcStrbExpCompensation olcStrbExpComBuitIn;
		private System.Windows.Forms.PictureBox pictLabel1;
		private System.Windows.Forms.PictureBox pictLabelZoom;
		private System.Windows.Forms.PictureBox pictLabelZoomUnit;
		private CustomControl.BitmapButton btnRefresh;
		private ToolTip toolTip1;

		/// <summary>
		/// Constructor
		/// </summary>
		public StroboSettingPanel()
		{
			// InitializeComponent creates every child control, so it must run before any field
			// below is touched; the titles set next overwrite the ones the designer assigned.
			InitializeComponent();
			// -1 marks that no TargetFlash value has arrived yet; since it is not 0,
			// propertyDescChanged treats the target as not built-in until one does.
			this.targetFlash = -1;

			// Initialize layout
			olcStrbExpCompensation.Title = StringTable.STR_FLASH_EXP_COMP;
			olcStrbFlashCount1.Title = StringTable.STR_FLASH_COUNT;
			olcStrbFrequency.Title = StringTable.STR_FLASH_FREQUENCY;
			this.labelCountUnit.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12.0f, FontStyle.Bold);
			this.labelCountUnit.Text = StringTable.STR_FLASH_COUNT_UNIT;
			this.labelHz.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12.0f, FontStyle.Bold);
			this.labelHz.Text = StringTable.STR_FLASH_FREQ_UNIT;
			this.antiAliasLabel1.Text = StringTable.FLASH_FIRING;

			// ToolTip
			toolTip1.SetToolTip(btnRefresh, StringTable.FLASH_REFRESH);
		}

		/// <summary>
		/// Set strobe controller.
		/// </summary>
		/// <param name="controller">CameraController</param>
		public void setStroboController(CameraController controller)
		{
			// A null controller is still stored, but it skips all binding and event subscription
			// below.
			this.cameraController = controller;

			if (this.cameraController != null)
			{
				// OLC Item
				this.olcStrbFiring1.PropertyID = EDSDKLib.EdsCFParse.PROPID_StroboFiring;
				// Each item gets its property ID before the controller, pairing one control with
				// one camera property.
				this.olcStrbFiring1.setCameraController(this.cameraController);

				this.olcStrbFlashMode1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashMode;
				this.olcStrbFlashMode1.setCameraController(this.cameraController);

				this.olcStrbExpCompensation.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashComp;
				this.olcStrbExpCompensation.setCameraController(this.cameraController);

				this.olcStrbETTLII.PropertyID = EDSDKLib.EdsCFParse.PROPID_ETTL2;
				this.olcStrbETTLII.setCameraController(this.cameraController);

				this.olcStrbShutterSync1.PropertyID = EDSDKLib.EdsCFParse.PROPID_SyncroTiming;
				this.olcStrbShutterSync1.setCameraController(this.cameraController);

				this.olcStrbZoom1.PropertyID = EDSDKLib.EdsCFParse.PROPID_ZoomValue;
				this.olcStrbZoom1.setCameraController(this.cameraController);

				this.olcStrbFlashCount1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashCount;
				this.olcStrbFlashCount1.setCameraController(this.cameraController);

				this.olcStrbOutput1.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashOutput;
				this.olcStrbOutput1.setCameraController(this.cameraController);

				this.olcStrbFrequency.PropertyID = EDSDKLib.EdsCFParse.PROPID_FlashFrequency;
				this.olcStrbFrequency.setCameraController(this.cameraController);

				this.olcStrbExpComBuitIn.PropertyID = EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp;
				this.olcStrbExpComBuitIn.setCameraController(this.cameraController);

                // Firing event
                this.antiAliasLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(
                    this.olcStrbFiring1.OlcStrbFiring_MouseDown);

				// Add event
				this.cameraController.CameraModel.FlashPropertyChanged
					+= new PropertyChangedEventHandler(this.propertyChanged);
				// Both handlers may be raised on a non-UI thread; each one re-posts itself onto
				// the UI thread before touching fields or controls.
				this.cameraController.CameraModel.FlashPropertyDescChanged
					+= new PropertyDescChangedEventHandler(this.propertyDescChanged);
				

				// Once a controller is bound, the count and frequency unit labels and the zoom and
				// label pictures are hidden.
				this.labelCountUnit.Visible = false;
				this.labelHz.Visible = false;
				this.pictLabelZoom.Visible = false;
				this.pictLabelZoomUnit.Visible = false;
				this.pictLabel1.Visible = false;
			}
		}

		/// <summary>
		/// Close
		/// </summary>
		public void CloseControl()
		{
            // Firing event
            this.antiAliasLabel1.MouseDown -= new System.Windows.Forms.MouseEventHandler(
                this.olcStrbFiring1.OlcStrbFiring_MouseDown);

            // Unsubscribing with a new delegate works because delegates compare equal by target
            // and method; the reset and removal run only when a controller was set, mirroring
            // setStroboController.
            if (this.cameraController != null)
            {
                // Remove event
                this.olcStrbFiring1.resetCameraController();
                this.olcStrbFlashMode1.resetCameraController();
                this.olcStrbExpCompensation.resetCameraController();
                this.olcStrbETTLII.resetCameraController();
                this.olcStrbShutterSync1.resetCameraController();
                this.olcStrbZoom1.resetCameraController();
                this.olcStrbFlashCount1.resetCameraController();
                this.olcStrbOutput1.resetCameraController();
                this.olcStrbFrequency.resetCameraController();
                this.olcStrbExpComBuitIn.resetCameraController();

                // Remove event
                this.cameraController.CameraModel.FlashPropertyChanged
                    -= new PropertyChangedEventHandler(this.propertyChanged);
                this.cameraController.CameraModel.FlashPropertyDescChanged
                    -= new PropertyDescChangedEventHandler(this.propertyDescChanged);
            }

            // Clearing the field makes a second CloseControl skip the reset and unsubscribe block.
            this.cameraController = null;
		}

		/// <summary>
		/// Called when Property value of item is changed.
		/// </summary>
		/// <param name="sender">Origin of event.</param>
		/// <param name="e">Information about event</param>
		protected void propertyChanged(Object sender, PropertyChangedEventArgs e)
		{
			// When called off the UI thread, the same call is queued through BeginInvoke and this
			// invocation returns at once, so the cached fields are only written on the UI thread.
			if (InvokeRequired)
			{
				// Call asynchronously
				BeginInvoke(new PropertyChangedEventHandler(this.propertyChanged), new Object[] { sender, e });
				return;
			}

			// Save flash state
			if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_TargetFlash)
			{
				// Data is cast straight to int; the value is kept for propertyDescChanged and
				// btnRefresh_Click.
				this.targetFlash = (int)e.Data;
			}

			if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_WirelessFunc)
			{
				this.wirelessFunc = (int)e.Data;
			}
		}

		/// <summary>
		/// Called when Available Value of item is changed.
		/// </summary>
		/// <param name="sender">Origin of event.</param>
		/// <param name="e">Information about event</param>
		protected virtual void propertyDescChanged(Object sender, PropertyDescChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				// Call asynchronously
				BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChanged), new Object[] { sender, e });
				return;
			}


			// Only a target flash of exactly 0 counts as built-in; the initial -1 gives false.
			bool isBuiltin = (this.targetFlash == 0);

			if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashComp)
			{
				// Example: targetFlash 0 with wirelessFunc 2 gives EU_FLASH_EXP_COMP_N,
				// targetFlash 0 with any other wirelessFunc gives EU_BUILTIN_EXP_COMP_N, and any
				// nonzero targetFlash gives EU_EXT_EXP_COMP_N.
				pictLabel1.BackgroundImage = isBuiltin ?
					(this.wirelessFunc == 2
						? StroboResource.EU_FLASH_EXP_COMP_N : StroboResource.EU_BUILTIN_EXP_COMP_N)
					: StroboResource.EU_EXT_EXP_COMP_N;
			}

			if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_FlashOutput)
			{
				// pictLabel1 sits beside the three items placed at about (70,112), so whichever of
				// these descriptions changed last decides its image.
				pictLabel1.BackgroundImage = isBuiltin ? StroboResource.EU_GROUP_BUILTIN_OUTPUT_N : StroboResource.EU_EXTERNAL_OUTPUT_N;
			}

			if (e.PropertyID == EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp)
			{
				pictLabel1.BackgroundImage = StroboResource.EU_BUILTIN_EXP_COMP_N;
			}
		}

		#region Phase
		/// <summary>
		/// Called when the setting phase of the strobe controller changes.
		/// </summary>
		/// <param name="sender">Origin of event.</param>
		/// <param name="e">Information about event</param>
		protected virtual void settingPhase(Object sender, StroboController.StroboCtrlPhaseEventArgs e)
		{
			// Same UI-thread marshalling as the property handlers.
			if (InvokeRequired)
			{
				// Call asynchronously
				BeginInvoke(new StroboController.StroboCtrlPhaseEventHandler(this.settingPhase),
					new Object[] { sender, e });
				return;
			}

			switch (e.SettingPhase)
			{
				// NONE re-enables the refresh button after alignment, UILOCK disables it while the
				// lock holds, and UIUNLOCK leaves it unchanged.
				case StroboController.Phase.NONE:
					alignmentControl();
					this.btnRefresh.Enabled = true;
					break;
				case StroboController.Phase.UILOCK:
					this.btnRefresh.Enabled = false;
					break;
				case StroboController.Phase.UIUNLOCK:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Alignment of controls
		/// </summary>
		private void alignmentControl()
		{
			OlcStrbItem[] items = new OlcStrbItem[]
			{
				this.olcStrbExpCompensation,
				this.olcStrbOutput1,
				this.olcStrbExpComBuitIn
			};

			Control[] pictures = new Control[]
			{
				this.pictLabel1,
				this.pictLabel1
			};

			Point[] pictPos = new Point[]
			{
				new Point(70, 112),
				new Point(70, 142)
			};
		}
		#endregion

		/// <summary>
		/// Re-sends the cached target flash value through a "setproperty" action, but only when the
		/// synchronous "UILock" action returns 0; any other result skips the send. If no
		/// TargetFlash event has arrived yet, the value sent is -1.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			// Target flash ID change
			if (this.cameraController.actionPerformedSync("UILock", new UILockedEventArgs()) == 0)
			{
				this.cameraController.actionPerformed(
					"setproperty",
					new PropertyChangedEventArgs(
					EDSDKLib.EdsCFParse.PROPID_TargetFlash,
					0,
					4,
					this.targetFlash),
					null);
			}

			// Maintain tool tip
			toolTip1.Active = false;
			toolTip1.Active = true;
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// components is the container toolTip1 was created with, so disposing it also releases
			// the tooltip.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer
		/// <summary>
		/// Builds and places every child control; BeginInit/EndInit and SuspendLayout/ResumeLayout
		/// bracket the setup so layout is applied once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictLabel1 = new System.Windows.Forms.PictureBox();
			this.pictLabelZoom = new System.Windows.Forms.PictureBox();
			this.pictLabelZoomUnit = new System.Windows.Forms.PictureBox();
			this.olcStrbExpComBuitIn = new BellaLin.OlcStrbExpCompensation();
			this.labelHz = new CustomControl.AntiAliasLabel();
			this.labelCountUnit = new CustomControl.AntiAliasLabel();
			this.olcStrbOutput1 = new BellaLin.OlcStrbOutput();
			this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
			this.olcStrbFiring1 = new BellaLin.OlcStrbFiring();
			this.olcStrbExpCompensation = new BellaLin.OlcStrbExpCompAndFEB();
			this.olcStrbETTLII = new BellaLin.OlcStrbETTLII();
			this.olcStrbZoom1 = new BellaLin.OlcStrbZoom();
			this.olcStrbFrequency = new BellaLin.OlcStrbFlashCount();
			this.olcStrbFlashCount1 = new BellaLin.OlcStrbFlashCount();
			this.olcStrbShutterSync1 = new BellaLin.OlcStrbShutterSync();
			this.olcStrbFlashMode1 = new BellaLin.OlcStrbFlashMode();
			this.btnRefresh = new CustomControl.BitmapButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictLabelZoom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictLabelZoomUnit)).BeginInit();
			this.SuspendLayout();
			// 
			// pictLabel1
			// 
			this.pictLabel1.BackColor = System.Drawing.Color.Transparent;
			this.pictLabel1.BackgroundImage = StroboResource.EU_BUILTIN_EXP_COMP_N;
			this.pictLabel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictLabel1.Location = new System.Drawing.Point(14, 112);
			this.pictLabel1.Name = "pictLabel1";
			this.pictLabel1.Size = new System.Drawing.Size(50, 32);
			this.pictLabel1.TabIndex = 53;
			this.pictLabel1.TabStop = false;
			// 
			// pictLabelZoom
			// 
			this.pictLabelZoom.BackColor = System.Drawing.Color.Transparent;
			this.pictLabelZoom.Image = StroboResource.EU_ZOOM_TITLE_N;
			this.pictLabelZoom.Location = new System.Drawing.Point(197, 45);
			this.pictLabelZoom.Name = "pictLabelZoom";
			this.pictLabelZoom.Size = new System.Drawing.Size(42, 32);
			this.pictLabelZoom.TabIndex = 54;
			this.pictLabelZoom.TabStop = false;
			// 
			// pictLabelZoomUnit
			// 
			this.pictLabelZoomUnit.BackColor = System.Drawing.Color.Transparent;
			this.pictLabelZoomUnit.Image = StroboResource.EU_UNIT_OF_ZOOM_N;
			this.pictLabelZoomUnit.Location = new System.Drawing.Point(320, 45);
			this.pictLabelZoomUnit.Name = "pictLabelZoomUnit";
			this.pictLabelZoomUnit.Size = new System.Drawing.Size(29, 32);
			this.pictLabelZoomUnit.TabIndex = 54;
			this.pictLabelZoomUnit.TabStop = false;
			// 
			// olcStrbExpComBuitIn
			// 
			this.olcStrbExpComBuitIn.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbExpComBuitIn.CurrentValue = 0;
			this.olcStrbExpComBuitIn.Location = new System.Drawing.Point(70, 113);
			this.olcStrbExpComBuitIn.Name = "olcStrbExpComBuitIn";
			this.olcStrbExpComBuitIn.PropertyID = ((uint)(0u));
			this.olcStrbExpComBuitIn.Size = new System.Drawing.Size(282, 32);
			this.olcStrbExpComBuitIn.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbExpComBuitIn.TabIndex = 52;
			this.olcStrbExpComBuitIn.Title = StringTable.STR_FLASH_BUILTIN_EXP_COMP;
			// 
			// labelHz
			// 
			this.labelHz.AutoSize = true;
			this.labelHz.BackColor = System.Drawing.Color.Transparent;
			this.labelHz.Location = new System.Drawing.Point(321, 91);
			this.labelHz.Name = "labelHz";
			this.labelHz.Size = new System.Drawing.Size(18, 17);
			this.labelHz.TabIndex = 50;
			this.labelHz.Text = "Hz";
			this.labelHz.UseCompatibleTextRendering = true;
			// 
			// labelCountUnit
			// 
			this.labelCountUnit.AutoSize = true;
			this.labelCountUnit.BackColor = System.Drawing.Color.Transparent;
			this.labelCountUnit.Location = new System.Drawing.Point(199, 91);
			this.labelCountUnit.Name = "labelCountUnit";
			this.labelCountUnit.Size = new System.Drawing.Size(39, 17);
			this.labelCountUnit.TabIndex = 50;
			this.labelCountUnit.Text = "counts";
			this.labelCountUnit.UseCompatibleTextRendering = true;
			// 
			// olcStrbOutput1
			// 
			this.olcStrbOutput1.CurrentValue = 0;
			this.olcStrbOutput1.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbOutput1.Location = new System.Drawing.Point(70, 112);
			this.olcStrbOutput1.Name = "olcStrbOutput1";
			this.olcStrbOutput1.PropertyID = ((uint)(0u));
			this.olcStrbOutput1.Size = new System.Drawing.Size(281, 32);
			this.olcStrbOutput1.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbOutput1.TabIndex = 9;
			this.olcStrbOutput1.Title = StringTable.STR_DOWNLOAD_IMAGES;
			// 
			// antiAliasLabel1
			// 
			this.antiAliasLabel1.AutoSize = true;
			this.antiAliasLabel1.BackColor = System.Drawing.Color.Transparent;
			this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
			this.antiAliasLabel1.Location = new System.Drawing.Point(38, 16);
			this.antiAliasLabel1.Name = "antiAliasLabel1";
			this.antiAliasLabel1.Size = new System.Drawing.Size(61, 17);
			this.antiAliasLabel1.TabIndex = 47;
			this.antiAliasLabel1.Text = "Flash firing";
			this.antiAliasLabel1.UseCompatibleTextRendering = true;
			// 
			// olcStrbFiring1
			// 
			this.olcStrbFiring1.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbFiring1.CurrentValue = 0;
			this.olcStrbFiring1.Location = new System.Drawing.Point(9, 10);
			this.olcStrbFiring1.Name = "olcStrbFiring1";
			this.olcStrbFiring1.PropertyID = ((uint)(0u));
			this.olcStrbFiring1.Size = new System.Drawing.Size(164, 20);
			this.olcStrbFiring1.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbFiring1.TabIndex = 0;
			// 
			// olcStrbExpCompensation
			// 
			this.olcStrbExpCompensation.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbExpCompensation.CurrentValue = 0;
			this.olcStrbExpCompensation.Location = new System.Drawing.Point(70, 112);
			this.olcStrbExpCompensation.Name = "olcStrbExpCompensation";
			this.olcStrbExpCompensation.PropertyID = ((uint)(0u));
			this.olcStrbExpCompensation.Size = new System.Drawing.Size(281, 32);
			this.olcStrbExpCompensation.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbExpCompensation.TabIndex = 8;
			this.olcStrbExpCompensation.Title = StringTable.STR_DOWNLOAD_IMAGES;
			// 
			// olcStrbETTLII
			// 
			this.olcStrbETTLII.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbETTLII.CurrentValue = 0;
			this.olcStrbETTLII.Location = new System.Drawing.Point(15, 78);
			this.olcStrbETTLII.Name = "olcStrbETTLII";
			this.olcStrbETTLII.PropertyID = ((uint)(0u));
			this.olcStrbETTLII.Size = new System.Drawing.Size(110, 32);
			this.olcStrbETTLII.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbETTLII.TabIndex = 5;
			// 
			// olcStrbZoom1
			// 
			this.olcStrbZoom1.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbZoom1.CurrentValue = 0;
			this.olcStrbZoom1.Location = new System.Drawing.Point(240, 44);
			this.olcStrbZoom1.Name = "olcStrbZoom1";
			this.olcStrbZoom1.PropertyID = ((uint)(0u));
			this.olcStrbZoom1.Size = new System.Drawing.Size(80, 32);
			this.olcStrbZoom1.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbZoom1.TabIndex = 4;
			// 
			// olcStrbFrequency
			// 
			this.olcStrbFrequency.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbFrequency.CurrentValue = 0;
			this.olcStrbFrequency.Location = new System.Drawing.Point(250, 78);
			this.olcStrbFrequency.Name = "olcStrbFrequency";
			this.olcStrbFrequency.PropertyID = ((uint)(0u));
			this.olcStrbFrequency.Size = new System.Drawing.Size(70, 32);
			this.olcStrbFrequency.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbFrequency.TabIndex = 7;
			this.olcStrbFrequency.Title = StringTable.STR_DOWNLOAD_IMAGES;
			// 
			// olcStrbFlashCount1
			// 
			this.olcStrbFlashCount1.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbFlashCount1.CurrentValue = 0;
			this.olcStrbFlashCount1.Location = new System.Drawing.Point(127, 78);
			this.olcStrbFlashCount1.Name = "olcStrbFlashCount1";
			this.olcStrbFlashCount1.PropertyID = ((uint)(0u));
			this.olcStrbFlashCount1.Size = new System.Drawing.Size(70, 32);
			this.olcStrbFlashCount1.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbFlashCount1.TabIndex = 6;
			this.olcStrbFlashCount1.Title = StringTable.STR_DOWNLOAD_IMAGES;
			// 
			// olcStrbShutterSync1
			// 
			this.olcStrbShutterSync1.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbShutterSync1.CurrentValue = 0;
			this.olcStrbShutterSync1.Location = new System.Drawing.Point(127, 44);
			this.olcStrbShutterSync1.Name = "olcStrbShutterSync1";
			this.olcStrbShutterSync1.PropertyID = ((uint)(0u));
			this.olcStrbShutterSync1.Size = new System.Drawing.Size(70, 32);
			this.olcStrbShutterSync1.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbShutterSync1.TabIndex = 3;
			// 
			// olcStrbFlashMode1
			// 
			this.olcStrbFlashMode1.BackColor = System.Drawing.Color.Transparent;
			this.olcStrbFlashMode1.CurrentValue = 0;
			this.olcStrbFlashMode1.Location = new System.Drawing.Point(15, 44);
			this.olcStrbFlashMode1.Name = "olcStrbFlashMode1";
			this.olcStrbFlashMode1.PropertyID = ((uint)(0u));
			this.olcStrbFlashMode1.Size = new System.Drawing.Size(109, 32);
			this.olcStrbFlashMode1.Status = BellaLin.OLCItem.ItemStatus.Normal;
			this.olcStrbFlashMode1.TabIndex = 2;
			// 
			// btnRefresh
			// 
			this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
			this.btnRefresh.FlatAppearance.BorderSize = 0;
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRefresh.ForeColor = System.Drawing.Color.Transparent;
			this.btnRefresh.Image = null;
			this.btnRefresh.ImageClicked = StroboResource.EU_INQUIRE_C;
			this.btnRefresh.ImageDisabled = StroboResource.EU_INQUIRE_D;
			this.btnRefresh.ImageFocused = StroboResource.EU_INQUIRE_R;
			this.btnRefresh.ImageMask = null;
			this.btnRefresh.ImageMouseOver = StroboResource.EU_INQUIRE_R;
			this.btnRefresh.ImageNormal = StroboResource.EU_INQUIRE_N;
			this.btnRefresh.Location = new System.Drawing.Point(315, 8);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(40, 20);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnRefresh.TransparentColor = System.Drawing.Color.Empty;
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// StroboSettingPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = StroboResource.EU_FLASH_PANEL1;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.pictLabelZoomUnit);
			this.Controls.Add(this.pictLabelZoom);
			this.Controls.Add(this.pictLabel1);
			this.Controls.Add(this.olcStrbExpComBuitIn);
			this.Controls.Add(this.labelHz);
			this.Controls.Add(this.labelCountUnit);
			this.Controls.Add(this.olcStrbOutput1);
			this.Controls.Add(this.antiAliasLabel1);
			this.Controls.Add(this.olcStrbFiring1);
			this.Controls.Add(this.olcStrbExpCompensation);
			this.Controls.Add(this.olcStrbETTLII);
			this.Controls.Add(this.olcStrbZoom1);
			this.Controls.Add(this.olcStrbFrequency);
			this.Controls.Add(this.olcStrbFlashCount1);
			this.Controls.Add(this.olcStrbShutterSync1);
			this.Controls.Add(this.olcStrbFlashMode1);
			this.Name = "StroboSettingPanel";
			this.Size = new System.Drawing.Size(362, 156);
			((System.ComponentModel.ISupportInitialize)(this.pictLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictLabelZoom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictLabelZoomUnit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
