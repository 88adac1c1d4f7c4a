/*
 * Implements a camera live view settings dialog: the user picks the live view shooting mode
 * (EvfMode) and the exposure or display simulation view type (EvfViewType), and the choices are
 * sent through a CameraController. SetCameraController subscribes to the camera model's events,
 * requests property descriptors, takes a snapshot of the current values and adapts labels,
 * visibility and layout to the camera's capabilities. Each setting is held twice: once as the
 * value last known from the camera and once as the pending selection. Radio clicks change only the
 * selection and refresh the controls, and setChangeProperty sends whichever selections differ.
 * Model events arrive on other threads and are re-posted to the UI thread; they update the
 * snapshot or close the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin {
	public class DisplaySimulationSetting: Form {
		/// <summary>
		/// Set only by SetCameraController; the refresh and handler methods dereference it without
		/// a null check, so that call must come before the dialog is used.
		/// </summary>
		private CameraController cameraController;

		/// <summary>
		/// Snapshot of EvfOutputDevice; zero enables the Disable radio and is required for live
		/// view settings when TypeOfMovieControl is 1.
		/// </summary>
		private uint   outputDevice;
		/// <summary>
		/// Pairs: the plain field is the value last known from the camera, the Value field is the
		/// user's pending selection, and setChangeProperty sends only when the two differ.
		/// </summary>
		private uint   evfMode;
		private uint   evfModeValue;
		private uint   evfViewType;
		private uint   evfViewTypeValue;
		/// <summary>
		/// Same camera-value and selection pairing for continuous AF and the movie settings, filled
		/// from the model snapshot or from updateValue.
		/// </summary>
		private uint   continuousAFMode;
		private uint   continuousAFModeValue;
		private uint   movieHFRSetting;
		private uint   movieHFRSettingValue;
		private uint   movieCropMode;
		private uint   movieCropModeValue;
		private uint   movie4KHQMode;
		private uint   movie4KHQModeValue;
		private uint   movieContainer;
		private uint   movieContainerValue;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.RadioButton radioDisable;
		private System.Windows.Forms.RadioButton radioStillsOnly;
		private System.Windows.Forms.Button buttonOK;

		private System.Windows.Forms.Panel panelLV;
		private System.Windows.Forms.Label labelLVFunc;
		private System.Windows.Forms.RadioButton radioStillMovie;
		private System.Windows.Forms.Panel panelExpSim;
		private System.Windows.Forms.Label labelSimulation;
		private System.Windows.Forms.RadioButton radioExpSimDisable;
		private System.Windows.Forms.RadioButton radioExpSimEnable;
		private System.Windows.Forms.RadioButton radioExpSimSuperDisable;
		private System.Windows.Forms.Label ExpSimMessageLabel;
		private System.Windows.Forms.RadioButton radioDispSimEnable;
	
		public DisplaySimulationSetting() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	
		public void SetCameraController( CameraController cameraController ) {
			this.cameraController = cameraController;

			// Subscribing before the requests below lets any value or descriptor events they raise
			// reach updateValue and updateList.
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler( updateValue );
			this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler( updateList );
			// Each descriptor reply arrives through PropertyDescChanged; updateList then enables
			// only the radios whose values the camera lists.
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( EDSDK.PropID_Evf_Mode ) );
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( EDSDK.PropID_Evf_ViewType ) );
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( 16778333u ) );
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( 16778338u ) );
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( 16778339u ) );
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( 16778343u ) );
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( 16778393u ) );
			// This property's value is fetched first, then its descriptor.
			this.cameraController.actionPerformed( "getproperty",     new PropertyChangedEventArgs( 16778442u, 0 ) );
			this.cameraController.actionPerformed( "getpropertydesc", new PropertyDescChangedEventArgs( 16778442u ) );

			// Both halves of each pair start equal, so setChangeProperty sends nothing until the
			// user picks a different radio.
			this.outputDevice = this.cameraController.CameraModel.EvfOutputDevice;
			this.evfMode = this.evfModeValue = this.cameraController.CameraModel.EvfMode;
			this.evfViewType = this.evfViewTypeValue = this.cameraController.CameraModel.EvfViewType;
			this.movieHFRSetting = this.movieHFRSettingValue = this.cameraController.CameraModel.MovieHFRSetting;
			this.movieCropMode = this.movieCropModeValue = this.cameraController.CameraModel.MovieCropMode;
			this.movie4KHQMode = this.movie4KHQModeValue = this.cameraController.CameraModel.Movie4KHQMode;
			this.movieContainer = this.movieContainerValue = this.cameraController.CameraModel.MovieContainer;

			// Stills-and-movie is offered only for movie control type 0.
			if ( this.cameraController.CameraModel.TypeOfMovieControl != 0 ) {
				this.radioStillMovie.Visible = false;
			}

			if( this.cameraController.CameraModel.TypeOfMovieControl == 0 ) {
				this.radioStillsOnly.Text = StringTable.STR_STILLS_ONLY_MENU_SELECT;
			}
			else {
				this.radioStillsOnly.Text = StringTable.STR_STILLS_ONLY_HARD_SELCT;
			}

			// View type select 4 shows the fourth radio and stacks all four from y 27, one radio
			// height apart: with a height of 17 they land at 27, 44, 61 and 78. Tab order follows
			// the same sequence.
			if (this.cameraController.CameraModel.TypeOfViewTypeSelect == 4) {
				this.labelSimulation.Text = StringTable.STR_DISPLAY_SIMULATION;
				this.radioExpSimEnable.Text = StringTable.STR_EXPSIM_EXP;
				this.radioDispSimEnable.Text = StringTable.STR_EXPSIM_EXP_DOF;
				this.radioDispSimEnable.Visible = true;
				this.radioDispSimEnable.Location = new System.Drawing.Point(19, 27 + 0 );
				this.radioExpSimEnable.Location = new System.Drawing.Point(19, 27 + this.radioDispSimEnable.Size.Height);
				this.radioExpSimDisable.Location = new System.Drawing.Point(19, 27 + 2 * this.radioDispSimEnable.Size.Height);
				this.radioExpSimSuperDisable.Location = new System.Drawing.Point(19, 27 + 3 * this.radioDispSimEnable.Size.Height);
				this.radioDispSimEnable.TabIndex = 1;
				this.radioExpSimEnable.TabIndex = 2;
				this.radioExpSimDisable.TabIndex = 3;
				this.radioExpSimSuperDisable.TabIndex = 4;
			} else {
				this.labelSimulation.Text = StringTable.STR_EXPOSURE_SIMULATION;
				this.radioDispSimEnable.Visible = false;
			}

			// The all-off option appears only when the camera supports it; its label and the
			// warning text differ between the two view type select modes.
			if (this.cameraController.CameraModel.IsSupportAllExpSimOFF ) {
				this.radioExpSimSuperDisable.Visible = true;
				if (this.cameraController.CameraModel.TypeOfViewTypeSelect == 4) {
					this.radioExpSimDisable.Text = StringTable.STR_EXPSIM_EXP_DURING_DOF;
					this.ExpSimMessageLabel.Text = StringTable.MSG_DISPSIM_OFF_USE_STUDIO_STOROBO;
				} else {
					this.radioExpSimDisable.Text = StringTable.STR_EXPSIM_ENABLE_SPDN;
					this.ExpSimMessageLabel.Text = StringTable.MSG_EXPSIM_OFF_USE_STUDIO_STOROBO;
				}
			} else {
				this.radioExpSimSuperDisable.Visible = false;
			}

			if (this.cameraController.CameraModel.IsSupportSelectExpSim) {
				this.panelExpSim.Visible = true;
			} else {
				this.panelExpSim.Visible = false;
			}

			// Sets the checked and enabled states from the snapshot just taken.
			this.updateControl();
		}
	
		/// <summary>
		/// Rebuilds checked states from the pending selections: a radio is checked only if the
		/// selection equals its enum value, so an unknown camera value leaves its group unchecked.
		/// Enabled states depend on the output device and the live view availability rules, and
		/// then on setExpSimSettingEnable.
		/// </summary>
		private void updateControl() {
			this.radioDisable.Checked = this.evfModeValue == (uint)EvfMode.Disable;
			this.radioStillsOnly.Checked = this.evfModeValue == (uint)EvfMode.StillsOnly;
			this.radioStillMovie.Checked = this.evfModeValue == (uint)EvfMode.StillAndMovie;

			this.radioExpSimDisable.Checked = (this.evfViewTypeValue == (uint)EvfViewSimType.ExpSimDisable);
			this.radioExpSimEnable.Checked = (this.evfViewTypeValue == (uint)EvfViewSimType.ExpSimEnable);
			this.radioExpSimSuperDisable.Checked = (this.evfViewTypeValue == (uint)EvfViewSimType.ExpSimSuperDisable);
			this.radioDispSimEnable.Checked = (this.evfViewTypeValue == (uint)EvfViewSimType.ExpSimDispSimEnable);

			this.radioDisable.Enabled = this.outputDevice == 0;
			this.panelLV.Enabled = this.IsAvailableLvSetting();
			this.panelExpSim.Enabled = this.IsAvailableLvSetting();
			this.ExpSimMessageLabel.Enabled = this.IsAvailableLvSetting();

			setExpSimSettingEnable();
		}

		/// <summary>
		/// Only movie control type 0 is handled: all four simulation radios are disabled in image
		/// mode or while stills-and-movie is selected, and are enabled otherwise. Other types keep
		/// whatever enabled state they already have.
		/// </summary>
		private void setExpSimSettingEnable() {
			if( this.cameraController.CameraModel.TypeOfMovieControl == 0 ){
				if (this.cameraController.CameraModel.ImageMode || IsAvailableMovieSizeSetting()) {
					this.radioExpSimDisable.Enabled = false;
					this.radioExpSimEnable.Enabled = false;
					this.radioExpSimSuperDisable.Enabled = false;
					this.radioDispSimEnable.Enabled = false;

				}else{
					this.radioExpSimDisable.Enabled = true;
					this.radioExpSimEnable.Enabled = true;
					this.radioExpSimSuperDisable.Enabled = true;
					this.radioDispSimEnable.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Reports whether the camera is in movie mode under its movie control type. Type 0 uses
		/// the pending EvfMode selection, type 1 uses AEMode, type 2 uses a movie switch status of
		/// 1, and any other type gives false.
		/// </summary>
		private bool IsAvailableMovieSizeSetting() {
			bool result = false;

			if (this.cameraController.CameraModel.TypeOfMovieControl == 0) {
				result = (this.evfModeValue == (uint)EvfMode.StillAndMovie);
			}
			else if (this.cameraController.CameraModel.TypeOfMovieControl == 1) {
				result = (this.cameraController.CameraModel.AEMode == EDSDK.AEMode_Movie) ;
			}
			else if (this.cameraController.CameraModel.TypeOfMovieControl == 2) {
				result = (this.cameraController.CameraModel.MovieSwStatus == 1) ;
			}

			return result;
		}

		/// <summary>
		/// Decides whether the live view and simulation panels are usable. Type 0 is always true
		/// and type 2 needs a movie switch status of 0. Type 1 needs output device 0 and no movie
		/// mode, and also gives false in image mode when the camera lacks image mode live view
		/// support. For example, with type 1, output device 0, AEMode not movie and ImageMode true
		/// without that support, the result is false. Unknown types give false.
		/// </summary>
		private bool IsAvailableLvSetting() {
			bool result = false;

			if (this.cameraController.CameraModel.TypeOfMovieControl == 0) {
				result = true;
			}
			else if (this.cameraController.CameraModel.TypeOfMovieControl == 1) {
				result = (outputDevice == 0) && (!IsAvailableMovieSizeSetting());

				if (!(this.cameraController.CameraModel.IsSupportImageModeLvSetting) && (this.cameraController.CameraModel.ImageMode )){
					result = false;
				}
			}
			else if (this.cameraController.CameraModel.TypeOfMovieControl == 2) {
				result = (this.cameraController.CameraModel.MovieSwStatus == 0);
			}

			return result;
		}

		/// <summary>
		/// Each matching block re-posts the whole call to the UI thread with BeginInvoke and
		/// returns, so control updates run only on the thread that owns the form.
		/// </summary>
		private void updateValue( object sender, PropertyChangedEventArgs e ){
			if( e.PropertyID == EDSDK.PropID_Evf_Mode ){
				if( this.InvokeRequired ){
					this.BeginInvoke( new PropertyChangedEventHandler( updateValue ), new object[]{sender, e});
					return;
				}

				// A change reported by the camera overwrites both the known value and the pending
				// selection, discarding any unsent choice.
				this.evfMode = this.evfModeValue = (uint)e.Data;
	
				this.updateControl();
			}

			// The output device governs the Disable radio and, for type 1, the availability of the
			// panels.
			if( e.PropertyID == EDSDK.PropID_Evf_OutputDevice ){
				if( this.InvokeRequired ){
					this.BeginInvoke( new PropertyChangedEventHandler( updateValue ), new object[]{sender, e});
					return;
				}

				this.outputDevice = (uint)e.Data;
	
				this.updateControl();
			}

			if( e.PropertyID == EDSDK.PropID_Evf_ViewType ){
				if( this.InvokeRequired ){
					this.BeginInvoke( new PropertyChangedEventHandler( updateValue ), new object[]{sender, e});
					return;
				}

				this.evfViewType = this.evfViewTypeValue = (uint)e.Data;
	
				this.updateControl();
			}

			// On an AE mode change the dialog closes if the camera is in image mode. Otherwise the
			// controls are refreshed.
			if( e.PropertyID == EDSDK.PropID_AEMode ){
				if( this.InvokeRequired ){
					this.BeginInvoke( new PropertyChangedEventHandler( updateValue ), new object[]{sender, e});
					return;
				}

				if( this.cameraController.CameraModel.ImageMode ) {
					this.Close();
				}

				this.updateControl();
			}

			if( e.PropertyID == EDSDK.PropID_Record ){
				if( this.InvokeRequired ){
					this.BeginInvoke( new PropertyChangedEventHandler( updateValue ), new object[]{sender, e});
					return;
				}

				// A movie recording start closes the dialog, because setChangeProperty refuses
				// changes while recording.
				if( (uint)e.Data == (uint)PBRecord.MovieRecord )
				{
					this.Close();
				}
			}

			if( e.PropertyID == EDSDK.PropID_ContinuousAF ){
				if( this.InvokeRequired ){
					this.BeginInvoke( new PropertyChangedEventHandler( updateValue ), new object[]{sender, e});
					return;
				}

				this.continuousAFMode = (uint)e.Data;
				this.continuousAFMode = this.continuousAFModeValue = (uint)e.Data;
	
				this.updateControl();
			}

			if( e.PropertyID == EDSDK.PropID_MovieSwStatus )
			{
				if( this.InvokeRequired )
				{
					this.BeginInvoke( new PropertyChangedEventHandler( updateValue ), new object[]{sender, e});
					return;
				}

				// Reads the switch state from the model rather than from e.Data.
				if( this.cameraController.CameraModel.MovieSwStatus == (uint)MovieSwitch.Off )
				{
					this.Close();
				}
			}
		}

		/// <summary>
		/// Marshals once for both cases. Each case first disables its radios, then enables only the
		/// values listed in the descriptor. Values not handled by the switch enable nothing.
		/// </summary>
		private void updateList(object sender, PropertyDescChangedEventArgs e) {
			if( this.InvokeRequired ){
				this.BeginInvoke( new PropertyDescChangedEventHandler( updateList ), new object[]{sender, e});
				return;
			}

			// The stills-and-movie radio is not touched by the descriptor.
			if( e.PropertyID == EDSDK.PropID_Evf_Mode ){
				this.radioDisable.Enabled = false;
				this.radioStillsOnly.Enabled = false;
				for( int i = 0 ; i < e.PropertyDesc.NumElements ; i ++ ){
					switch( (uint)e.PropertyDesc.PropDesc[i] ){
						case (uint)EvfMode.Disable:
							this.radioDisable.Enabled = true;
							break;
						case (uint)EvfMode.StillsOnly:
							this.radioStillsOnly.Enabled = true;
							break;
						default:
							break;
					}
				}

				this.Invalidate();
			}

			if( e.PropertyID == EDSDK.PropID_Evf_ViewType ){
				this.radioExpSimDisable.Enabled = false;
				this.radioExpSimEnable.Enabled = false;
				this.radioExpSimSuperDisable.Enabled = false;
				this.radioDispSimEnable.Enabled = false;

				// In image mode or in movie mode, all four radios stay disabled whatever the
				// descriptor lists.
				if( (this.cameraController.CameraModel.ImageMode == false) && (IsAvailableMovieSizeSetting() == false)) {
					for( int i = 0 ; i < e.PropertyDesc.NumElements ; i ++ ){
						switch( (uint)e.PropertyDesc.PropDesc[i] ){
							case (uint)EvfViewSimType.ExpSimDisable:
								this.radioExpSimDisable.Enabled = true;
								break;
							case (uint)EvfViewSimType.ExpSimEnable:
								this.radioExpSimEnable.Enabled = true;
								break;
							case (uint)EvfViewSimType.ExpSimSuperDisable:
								this.radioExpSimSuperDisable.Enabled = true;
								break;
							case (uint)EvfViewSimType.ExpSimDispSimEnable:
								this.radioDispSimEnable.Enabled = true;
								break;
							default:
								break;
						}
					}
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Only stills-only is sent at once through setChangeProperty; the other choices wait for
		/// OK.
		/// </summary>
		private void btnLvSetting_Click(object sender, System.EventArgs e) {
			if( sender == radioDisable ){
				this.evfModeValue = (uint)EvfMode.Disable;
			}
			if( sender == radioStillsOnly ){
				this.evfModeValue = (uint)EvfMode.StillsOnly;
				this.setChangeProperty();
			}
			if( sender == radioStillMovie ){
				this.evfModeValue = (uint)EvfMode.StillAndMovie;
			}

			this.updateControl();
		}

		/// <summary>
		/// Changes only the pending selection; nothing reaches the camera until OK.
		/// </summary>
		private void btnExpSim_Click(object sender, System.EventArgs e) {
			if (sender == radioExpSimDisable){
				this.evfViewTypeValue = (uint)EvfViewSimType.ExpSimDisable;
			}
			if (sender == radioExpSimEnable){
				this.evfViewTypeValue = (uint)EvfViewSimType.ExpSimEnable;
			}
			if (sender == radioExpSimSuperDisable){
				this.evfViewTypeValue = (uint)EvfViewSimType.ExpSimSuperDisable;
			}
			if (sender == radioDispSimEnable) {
				this.evfViewTypeValue = (uint)EvfViewSimType.ExpSimDispSimEnable;
			}
			this.updateControl();
		}

		private void buttonOK_Click(object sender, System.EventArgs e) {
			this.setChangeProperty();
		}

		/// <summary>
		/// Sends only the settings whose selection differs from the camera value. EvfMode is also
		/// written into the model at once, but the evfMode field is left as it is and catches up
		/// when the camera reports PropID_Evf_Mode through updateValue.
		/// </summary>
		private void setChangeProperty() {
			if( cameraController != null ){
				// Get the now state of Record. 
				if( this.cameraController.CameraModel.Record == (uint)PBRecord.MovieRecord )
				{
					// Notify error and break setChangeProperty().
					cameraController.actionPerformed( "Warning", new WarningEventArgs( 129u ) );
					return;
				}

				if( this.evfMode != this.evfModeValue ){
					cameraController.actionPerformed( "setproperty", new PropertyChangedEventArgs( EDSDK.PropID_Evf_Mode, 0, 4, this.evfModeValue ), null );
					this.cameraController.CameraModel.EvfMode = evfModeValue;
				}
				if( this.evfViewType != this.evfViewTypeValue ){
					cameraController.actionPerformed( "setproperty", new PropertyChangedEventArgs( EDSDK.PropID_Evf_ViewType, 0, 4, this.evfViewTypeValue ), null );
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Removing the handlers stops the model from calling into a disposed form. New
			// delegate instances still match, because delegate removal compares target and method.
			if( disposing ){
				if( this.cameraController != null ){
					this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler( updateValue );
					this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler( updateList );
				}
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplaySimulationSetting));
			this.radioDisable = new System.Windows.Forms.RadioButton();
			this.radioStillsOnly = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panelLV = new System.Windows.Forms.Panel();
			this.labelLVFunc = new System.Windows.Forms.Label();
			this.radioStillMovie = new System.Windows.Forms.RadioButton();
			this.panelExpSim = new System.Windows.Forms.Panel();
			this.radioDispSimEnable = new System.Windows.Forms.RadioButton();
			this.labelSimulation = new System.Windows.Forms.Label();
			this.radioExpSimSuperDisable = new System.Windows.Forms.RadioButton();
			this.radioExpSimDisable = new System.Windows.Forms.RadioButton();
			this.radioExpSimEnable = new System.Windows.Forms.RadioButton();
			this.ExpSimMessageLabel = new System.Windows.Forms.Label();
			this.panelLV.SuspendLayout();
			this.panelExpSim.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioDisable
			// 
			resources.ApplyResources(this.radioDisable, "radioDisable");
			this.radioDisable.Name = "radioDisable";
			this.radioDisable.UseVisualStyleBackColor = true;
			this.radioDisable.Click += new System.EventHandler(this.btnLvSetting_Click);
			// 
			// radioStillsOnly
			// 
			resources.ApplyResources(this.radioStillsOnly, "radioStillsOnly");
			this.radioStillsOnly.Name = "radioStillsOnly";
			this.radioStillsOnly.TabStop = true;
			this.radioStillsOnly.UseVisualStyleBackColor = true;
			this.radioStillsOnly.Click += new System.EventHandler(this.btnLvSetting_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// panelLV
			// 
			this.panelLV.Controls.Add(this.labelLVFunc);
			this.panelLV.Controls.Add(this.radioDisable);
			this.panelLV.Controls.Add(this.radioStillMovie);
			this.panelLV.Controls.Add(this.radioStillsOnly);
			resources.ApplyResources(this.panelLV, "panelLV");
			this.panelLV.Name = "panelLV";
			// 
			// labelLVFunc
			// 
			resources.ApplyResources(this.labelLVFunc, "labelLVFunc");
			this.labelLVFunc.Name = "labelLVFunc";
			// 
			// radioStillMovie
			// 
			resources.ApplyResources(this.radioStillMovie, "radioStillMovie");
			this.radioStillMovie.Name = "radioStillMovie";
			this.radioStillMovie.TabStop = true;
			this.radioStillMovie.UseVisualStyleBackColor = true;
			this.radioStillMovie.Click += new System.EventHandler(this.btnLvSetting_Click);
			// 
			// panelExpSim
			// 
			this.panelExpSim.Controls.Add(this.radioDispSimEnable);
			this.panelExpSim.Controls.Add(this.labelSimulation);
			this.panelExpSim.Controls.Add(this.radioExpSimSuperDisable);
			this.panelExpSim.Controls.Add(this.radioExpSimDisable);
			this.panelExpSim.Controls.Add(this.radioExpSimEnable);
			resources.ApplyResources(this.panelExpSim, "panelExpSim");
			this.panelExpSim.Name = "panelExpSim";
			// 
			// radioDispSimEnable
			// 
			resources.ApplyResources(this.radioDispSimEnable, "radioDispSimEnable");
			this.radioDispSimEnable.Name = "radioDispSimEnable";
			this.radioDispSimEnable.UseVisualStyleBackColor = true;
			this.radioDispSimEnable.Click += new System.EventHandler(this.btnExpSim_Click);
			// 
			// labelSimulation
			// 
			resources.ApplyResources(this.labelSimulation, "labelSimulation");
			this.labelSimulation.Name = "labelSimulation";
			// 
			// radioExpSimSuperDisable
			// 
			resources.ApplyResources(this.radioExpSimSuperDisable, "radioExpSimSuperDisable");
			this.radioExpSimSuperDisable.Name = "radioExpSimSuperDisable";
			this.radioExpSimSuperDisable.UseVisualStyleBackColor = true;
			this.radioExpSimSuperDisable.Click += new System.EventHandler(this.btnExpSim_Click);
			// 
			// radioExpSimDisable
			// 
			resources.ApplyResources(this.radioExpSimDisable, "radioExpSimDisable");
			this.radioExpSimDisable.Name = "radioExpSimDisable";
			this.radioExpSimDisable.UseVisualStyleBackColor = true;
			this.radioExpSimDisable.Click += new System.EventHandler(this.btnExpSim_Click);
			// 
			// radioExpSimEnable
			// 
			resources.ApplyResources(this.radioExpSimEnable, "radioExpSimEnable");
			this.radioExpSimEnable.Name = "radioExpSimEnable";
			this.radioExpSimEnable.TabStop = true;
			this.radioExpSimEnable.UseVisualStyleBackColor = true;
			this.radioExpSimEnable.Click += new System.EventHandler(this.btnExpSim_Click);
			// 
			// ExpSimMessageLabel
			// 
			resources.ApplyResources(this.ExpSimMessageLabel, "ExpSimMessageLabel");
			this.ExpSimMessageLabel.Name = "ExpSimMessageLabel";
			// 
			// DisplaySimulationSetting
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ExpSimMessageLabel);
			this.Controls.Add(this.panelExpSim);
			this.Controls.Add(this.panelLV);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LiveViewSettingEx";
			this.ShowIcon = false;
			this.panelLV.ResumeLayout(false);
			this.panelLV.PerformLayout();
			this.panelExpSim.ResumeLayout(false);
			this.panelExpSim.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>Values of the live view exposure simulation property (EvfViewType).</summary>
		public enum EvfViewSimType : uint { ExpSimDisable = 0, ExpSimEnable = 1, ExpSimSuperDisable = 2, ExpSimDispSimEnable = 3 }

		/// <summary>Values of the live view shooting property (EvfMode): off, stills only, stills and movie.</summary>
		public enum EvfMode : uint { Disable = 0, StillsOnly = 1, StillAndMovie = 2 }
	
		/// <summary>Record value while a movie records.</summary>
		private enum PBRecord : uint { MovieRecord = 4 }

		/// <summary>
		/// Mirrors the model's constant so the comparison in updateValue uses the same value as
		/// CameraModel.
		/// </summary>
		private enum MovieSwitch : uint { Off = CameraModel.kMovieSwStatus_Off }
	}
}
