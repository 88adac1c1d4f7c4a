/*
 * Shows a camera's image-quality setting as a picture inside a Windows Forms control, and lets the
 * user step through or pick the values the camera allows. Initialize runs once and builds a table
 * in an OLCWindow that maps each uint quality value to four image names, one per drawing state.
 * setCameraController links the control to the camera model's events and adds model-specific
 * names. Camera events come in through updateList, which loads the allowed values into a
 * PropertyList, and updateValue, which sets the current value; both move onto the UI thread first.
 * User actions go out through prev, next, first and last, which move through the PropertyList and
 * send a "setproperty" action to the controller, while Enter or showSettingDialog opens a
 * model-specific dialog; until setCameraController is called, all of these do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
	/// <summary>
	/// Overrides OLCItem's navigation members (prev, next, first, last and the matching can*
	/// checks) and showSettingDialog. A host that drives items through OLCItem can therefore step
	/// this control, or open its dialog, without knowing it deals with image quality. The control
	/// keeps two views of the setting in step: olc for drawing and propertyList for navigation.
	/// </summary>
	class OLCImageQuality : OLCItem {
		/// <summary>
		/// The display side. It holds the value-to-image table and the value being drawn, and
		/// OnPaint hands all painting to it. It is created in Initialize, which the constructor
		/// calls, so it is set for the whole life of a constructed control.
		/// </summary>
		private OLCWindow<uint> olc;
		/// <summary>
		/// The navigation side. It holds the values the camera reports as allowed, plus a current
		/// position. prev/next/first/last read new values from it and the can* methods ask it.
		/// Every path that changes the shown value also writes its CurrentValue, except the
		/// starting value set at the end of Initialize.
		/// </summary>
		private PropertyList<uint> propertyList;
		/// <summary>
		/// Null until setCameraController runs. The navigation methods and showSettingDialog check
		/// it first and return without doing anything while it is null.
		/// </summary>
		private CameraController cameraController;
		/// <summary>
		/// The key returned by olc.addChildLocation. It is the first element of every image-name
		/// array passed to the add* calls, both in Initialize and in setCameraController, so every
		/// image is placed at that one child location.
		/// </summary>
		private string loc_base;
		/// <summary>
		/// Container for child components. Dispose releases it, but only when disposing is true and
		/// it has been created.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Standard Windows Forms dispose pattern. Components are released only on an explicit
		/// Dispose (disposing true), not on a finalizer call, and the base class always gets its
		/// turn afterwards.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Creates the container that Dispose later releases. The constructor calls Initialize, not
		/// this method, so components stays null unless something else calls it.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		
		/// <summary>
		/// All setup lives in Initialize, so a new control is complete except for the camera link.
		/// That link comes later through setCameraController, and until then the control only draws
		/// its starting value.
		/// </summary>
		public OLCImageQuality() {
			this.Initialize();
		}
		
		private void Initialize() {
			// Set before setOlcSize reads this.Size below, so the drawing area and the control
			// share the same 96 by 32 pixel bounds.
			this.Size = new System.Drawing.Size(96, 32);
			
			// olc
			this.propertyList = new PropertyList<uint>();
			// Set while the available list is still empty. The allowed values arrive later through
			// updateList, and propertyList decides how stepping past either end behaves.
			this.propertyList.IsCyclic = true;

			this.mouseWheelReverse = true;
			this.olc = new OLCWindow<uint>();
			// The handler belongs to olc, so olc has to be created on the line above before this
			// subscription; building the delegate with a null target would throw. From here on,
			// every StatusChanged raised by this control reaches the OLCWindow.
			this.StatusChanged += new System.EventHandler(this.olc.StatusChanged);
			// Registers a single child location at the control's top-left corner. Its returned key
			// is kept in loc_base and used by every registration below.
			loc_base = this.olc.addChildLocation(new Point(0, 0));
			// Must come after the Size assignment above, otherwise the OLCWindow would be sized
			// from the control's earlier size instead of 96 by 32.
			this.olc.setOlcSize(this.Size);

			// Each quality value gets one image name per drawing state: addNormal, addMouseOver,
			// addFocused and addDisable, with names ending in _N, _R, _C and _D. Every block below
			// repeats this four-call pattern for one uint key. The keys are the values that
			// updateValue and the navigation methods later pass unchanged to olc.CurrentValue, so
			// a value with no block here has no image registered for it.
			this.olc.addNormal(6618895u, new string[] {loc_base, "EU_IMG_RAW_N"});
			this.olc.addMouseOver(6618895u, new string[] {loc_base, "EU_IMG_RAW_R"});
			this.olc.addFocused(6618895u, new string[] {loc_base, "EU_IMG_RAW_C"});
			this.olc.addDisable(6618895u, new string[] {loc_base, "EU_IMG_RAW_D"});

			this.olc.addNormal(6553616u, new string[] {loc_base, "EU_IMG_RAW_L_N"});
			this.olc.addMouseOver(6553616u, new string[] {loc_base, "EU_IMG_RAW_L_R"});
			this.olc.addFocused(6553616u, new string[] {loc_base, "EU_IMG_RAW_L_C"});
			this.olc.addDisable(6553616u, new string[] {loc_base, "EU_IMG_RAW_L_D"});

			this.olc.addNormal(6553872u, new string[] {loc_base, "EU_IMG_RAW_M_N"});
			this.olc.addMouseOver(6553872u, new string[] {loc_base, "EU_IMG_RAW_M_R"});
			this.olc.addFocused(6553872u, new string[] {loc_base, "EU_IMG_RAW_M_C"});
			this.olc.addDisable(6553872u, new string[] {loc_base, "EU_IMG_RAW_M_D"});

			this.olc.addNormal(6554896u, new string[] {loc_base, "EU_IMG_RAW_M1_N"});
			this.olc.addMouseOver(6554896u, new string[] {loc_base, "EU_IMG_RAW_M1_R"});
			this.olc.addFocused(6554896u, new string[] {loc_base, "EU_IMG_RAW_M1_C"});
			this.olc.addDisable(6554896u, new string[] {loc_base, "EU_IMG_RAW_M1_D"});

			this.olc.addNormal(6555152u, new string[] {loc_base, "EU_IMG_RAW_M2_N"});
			this.olc.addMouseOver(6555152u, new string[] {loc_base, "EU_IMG_RAW_M2_R"});
			this.olc.addFocused(6555152u, new string[] {loc_base, "EU_IMG_RAW_M2_C"});
			this.olc.addDisable(6555152u, new string[] {loc_base, "EU_IMG_RAW_M2_D"});

			this.olc.addNormal(6554128u, new string[] {loc_base, "EU_IMG_RAW_S_N"});
			this.olc.addMouseOver(6554128u, new string[] {loc_base, "EU_IMG_RAW_S_R"});
			this.olc.addFocused(6554128u, new string[] {loc_base, "EU_IMG_RAW_S_C"});
			this.olc.addDisable(6554128u, new string[] {loc_base, "EU_IMG_RAW_S_D"});

			this.olc.addNormal(6557200u, new string[] {loc_base, "EU_IMG_RAW_S1_N"});
			this.olc.addMouseOver(6557200u, new string[] {loc_base, "EU_IMG_RAW_S1_R"});
			this.olc.addFocused(6557200u, new string[] {loc_base, "EU_IMG_RAW_S1_C"});
			this.olc.addDisable(6557200u, new string[] {loc_base, "EU_IMG_RAW_S1_D"});

			this.olc.addNormal(6557456u, new string[] {loc_base, "EU_IMG_RAW_S2_N"});
			this.olc.addMouseOver(6557456u, new string[] {loc_base, "EU_IMG_RAW_S2_R"});
			this.olc.addFocused(6557456u, new string[] {loc_base, "EU_IMG_RAW_S2_C"});
			this.olc.addDisable(6557456u, new string[] {loc_base, "EU_IMG_RAW_S2_D"});

			// Key 6557459u gets the same EU_IMG_RAW_S2 image names as key 6557456u just above, so
			// both values are shown with one image set.
			this.olc.addNormal(6557459u, new string[] {loc_base, "EU_IMG_RAW_S2_N"});
			this.olc.addMouseOver(6557459u, new string[] {loc_base, "EU_IMG_RAW_S2_R"});
			this.olc.addFocused(6557459u, new string[] {loc_base, "EU_IMG_RAW_S2_C"});
			this.olc.addDisable(6557459u, new string[] {loc_base, "EU_IMG_RAW_S2_D"});

			this.olc.addNormal(6557715u, new string[] {loc_base, "EU_IMG_RAW_S3_N"});
			this.olc.addMouseOver(6557715u, new string[] {loc_base, "EU_IMG_RAW_S3_R"});
			this.olc.addFocused(6557715u, new string[] {loc_base, "EU_IMG_RAW_S3_C"});
			this.olc.addDisable(6557715u, new string[] {loc_base, "EU_IMG_RAW_S3_D"});


			// From here the names have no RAW part (EU_IMG_L, EU_IMG_M and so on), and the same
			// four-state pattern applies.
			this.olc.addNormal(1113871u, new string[] {loc_base, "EU_IMG_L_N"});
			this.olc.addMouseOver(1113871u, new string[] {loc_base, "EU_IMG_L_R"});
			this.olc.addFocused(1113871u, new string[] {loc_base, "EU_IMG_L_C"});
			this.olc.addDisable(1113871u, new string[] {loc_base, "EU_IMG_L_D"});

			this.olc.addNormal(17891087u, new string[] {loc_base, "EU_IMG_M_N"});
			this.olc.addMouseOver(17891087u, new string[] {loc_base, "EU_IMG_M_R"});
			this.olc.addFocused(17891087u, new string[] {loc_base, "EU_IMG_M_C"});
			this.olc.addDisable(17891087u, new string[] {loc_base, "EU_IMG_M_D"});

			this.olc.addNormal(84999951u, new string[] {loc_base, "EU_IMG_M1_N"});
			this.olc.addMouseOver(84999951u, new string[] {loc_base, "EU_IMG_M1_R"});
			this.olc.addFocused(84999951u, new string[] {loc_base, "EU_IMG_M1_C"});
			this.olc.addDisable(84999951u, new string[] {loc_base, "EU_IMG_M1_D"});

			this.olc.addNormal(101777167u, new string[] {loc_base, "EU_IMG_M2_N"});
			this.olc.addMouseOver(101777167u, new string[] {loc_base, "EU_IMG_M2_R"});
			this.olc.addFocused(101777167u, new string[] {loc_base, "EU_IMG_M2_C"});
			this.olc.addDisable(101777167u, new string[] {loc_base, "EU_IMG_M2_D"});

			this.olc.addNormal(34668303u, new string[] {loc_base, "EU_IMG_S_N"});
			this.olc.addMouseOver(34668303u, new string[] {loc_base, "EU_IMG_S_R"});
			this.olc.addFocused(34668303u, new string[] {loc_base, "EU_IMG_S_C"});
			this.olc.addDisable(34668303u, new string[] {loc_base, "EU_IMG_S_D"});

			this.olc.addNormal(235994895u, new string[] {loc_base, "EU_IMG_S1_N"});
			this.olc.addMouseOver(235994895u, new string[] {loc_base, "EU_IMG_S1_R"});
			this.olc.addFocused(235994895u, new string[] {loc_base, "EU_IMG_S1_C"});
			this.olc.addDisable(235994895u, new string[] {loc_base, "EU_IMG_S1_D"});

			this.olc.addNormal(252772111u, new string[] {loc_base, "EU_IMG_S2_N"});
			this.olc.addMouseOver(252772111u, new string[] {loc_base, "EU_IMG_S2_R"});
			this.olc.addFocused(252772111u, new string[] {loc_base, "EU_IMG_S2_C"});
			this.olc.addDisable(252772111u, new string[] {loc_base, "EU_IMG_S2_D"});

			// Key 252968719u reuses the EU_IMG_S2 names already registered for 252772111u just
			// above.
			this.olc.addNormal(252968719u, new string[] {loc_base, "EU_IMG_S2_N"});
			this.olc.addMouseOver(252968719u, new string[] {loc_base, "EU_IMG_S2_R"});
			this.olc.addFocused(252968719u, new string[] {loc_base, "EU_IMG_S2_C"});
			this.olc.addDisable(252968719u, new string[] {loc_base, "EU_IMG_S2_D"});

			this.olc.addNormal(269745935u, new string[] {loc_base, "EU_IMG_S3_N"});
			this.olc.addMouseOver(269745935u, new string[] {loc_base, "EU_IMG_S3_R"});
			this.olc.addFocused(269745935u, new string[] {loc_base, "EU_IMG_S3_C"});
			this.olc.addDisable(269745935u, new string[] {loc_base, "EU_IMG_S3_D"});


			// Start of the EU_IMG_SRAW names. Key 40173327u in this block is registered again in
			// setCameraController with EU_IMG_SRAW2 names, but only when the model is
			// CameraModelK261.
			this.olc.addNormal(40173327u, new string[] {loc_base, "EU_IMG_SRAW_N"});
			this.olc.addMouseOver(40173327u, new string[] {loc_base, "EU_IMG_SRAW_R"});
			this.olc.addFocused(40173327u, new string[] {loc_base, "EU_IMG_SRAW_C"});
			this.olc.addDisable(40173327u, new string[] {loc_base, "EU_IMG_SRAW_D"});

			this.olc.addNormal(40108048u, new string[] {loc_base, "EU_IMG_SRAW_L_N"});
			this.olc.addMouseOver(40108048u, new string[] {loc_base, "EU_IMG_SRAW_L_R"});
			this.olc.addFocused(40108048u, new string[] {loc_base, "EU_IMG_SRAW_L_C"});
			this.olc.addDisable(40108048u, new string[] {loc_base, "EU_IMG_SRAW_L_D"});

			this.olc.addNormal(40109328u, new string[] {loc_base, "EU_IMG_SRAW_M1_N"});
			this.olc.addMouseOver(40109328u, new string[] {loc_base, "EU_IMG_SRAW_M1_R"});
			this.olc.addFocused(40109328u, new string[] {loc_base, "EU_IMG_SRAW_M1_C"});
			this.olc.addDisable(40109328u, new string[] {loc_base, "EU_IMG_SRAW_M1_D"});

			this.olc.addNormal(40109584u, new string[] {loc_base, "EU_IMG_SRAW_M2_N"});
			this.olc.addMouseOver(40109584u, new string[] {loc_base, "EU_IMG_SRAW_M2_R"});
			this.olc.addFocused(40109584u, new string[] {loc_base, "EU_IMG_SRAW_M2_C"});
			this.olc.addDisable(40109584u, new string[] {loc_base, "EU_IMG_SRAW_M2_D"});

			this.olc.addNormal(40108560u, new string[] {loc_base, "EU_IMG_SRAW_S_N"});
			this.olc.addMouseOver(40108560u, new string[] {loc_base, "EU_IMG_SRAW_S_R"});
			this.olc.addFocused(40108560u, new string[] {loc_base, "EU_IMG_SRAW_S_C"});
			this.olc.addDisable(40108560u, new string[] {loc_base, "EU_IMG_SRAW_S_D"});

			this.olc.addNormal(40111891u, new string[] {loc_base, "EU_IMG_SRAW_S2_N"});
			this.olc.addMouseOver(40111891u, new string[] {loc_base, "EU_IMG_SRAW_S2_R"});
			this.olc.addFocused(40111891u, new string[] {loc_base, "EU_IMG_SRAW_S2_C"});
			this.olc.addDisable(40111891u, new string[] {loc_base, "EU_IMG_SRAW_S2_D"});

			this.olc.addNormal(40112147u, new string[] {loc_base, "EU_IMG_SRAW_S3_N"});
			this.olc.addMouseOver(40112147u, new string[] {loc_base, "EU_IMG_SRAW_S3_R"});
			this.olc.addFocused(40112147u, new string[] {loc_base, "EU_IMG_SRAW_S3_C"});
			this.olc.addDisable(40112147u, new string[] {loc_base, "EU_IMG_SRAW_S3_D"});

			// RAW names with an F or N added to the middle part (EU_IMG_RAW_LF, EU_IMG_RAW_LN and
			// so on), each under its own key.
			this.olc.addNormal(6553619u, new string[] {loc_base, "EU_IMG_RAW_LF_N"});
			this.olc.addMouseOver(6553619u, new string[] {loc_base, "EU_IMG_RAW_LF_R"});
			this.olc.addFocused(6553619u, new string[] {loc_base, "EU_IMG_RAW_LF_C"});
			this.olc.addDisable(6553619u, new string[] {loc_base, "EU_IMG_RAW_LF_D"});

			this.olc.addNormal(6553875u, new string[] {loc_base, "EU_IMG_RAW_MF_N"});
			this.olc.addMouseOver(6553875u, new string[] {loc_base, "EU_IMG_RAW_MF_R"});
			this.olc.addFocused(6553875u, new string[] {loc_base, "EU_IMG_RAW_MF_C"});
			this.olc.addDisable(6553875u, new string[] {loc_base, "EU_IMG_RAW_MF_D"});

			this.olc.addNormal(6554899u, new string[] {loc_base, "EU_IMG_RAW_M1F_N"});
			this.olc.addMouseOver(6554899u, new string[] {loc_base, "EU_IMG_RAW_M1F_R"});
			this.olc.addFocused(6554899u, new string[] {loc_base, "EU_IMG_RAW_M1F_C"});
			this.olc.addDisable(6554899u, new string[] {loc_base, "EU_IMG_RAW_M1F_D"});

			this.olc.addNormal(6555155u, new string[] {loc_base, "EU_IMG_RAW_M2F_N"});
			this.olc.addMouseOver(6555155u, new string[] {loc_base, "EU_IMG_RAW_M2F_R"});
			this.olc.addFocused(6555155u, new string[] {loc_base, "EU_IMG_RAW_M2F_C"});
			this.olc.addDisable(6555155u, new string[] {loc_base, "EU_IMG_RAW_M2F_D"});

			this.olc.addNormal(6554131u, new string[] {loc_base, "EU_IMG_RAW_SF_N"});
			this.olc.addMouseOver(6554131u, new string[] {loc_base, "EU_IMG_RAW_SF_R"});
			this.olc.addFocused(6554131u, new string[] {loc_base, "EU_IMG_RAW_SF_C"});
			this.olc.addDisable(6554131u, new string[] {loc_base, "EU_IMG_RAW_SF_D"});

			this.olc.addNormal(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_N"});
			this.olc.addMouseOver(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_R"});
			this.olc.addFocused(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_C"});
			this.olc.addDisable(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_D"});

			this.olc.addNormal(6557203u, new string[] {loc_base, "EU_IMG_RAW_S1F_N"});
			this.olc.addMouseOver(6557203u, new string[] {loc_base, "EU_IMG_RAW_S1F_R"});
			this.olc.addFocused(6557203u, new string[] {loc_base, "EU_IMG_RAW_S1F_C"});
			this.olc.addDisable(6557203u, new string[] {loc_base, "EU_IMG_RAW_S1F_D"});

			this.olc.addNormal(6553618u, new string[] {loc_base, "EU_IMG_RAW_LN_N"});
			this.olc.addMouseOver(6553618u, new string[] {loc_base, "EU_IMG_RAW_LN_R"});
			this.olc.addFocused(6553618u, new string[] {loc_base, "EU_IMG_RAW_LN_C"});
			this.olc.addDisable(6553618u, new string[] {loc_base, "EU_IMG_RAW_LN_D"});

			this.olc.addNormal(6553874u, new string[] {loc_base, "EU_IMG_RAW_MN_N"});
			this.olc.addMouseOver(6553874u, new string[] {loc_base, "EU_IMG_RAW_MN_R"});
			this.olc.addFocused(6553874u, new string[] {loc_base, "EU_IMG_RAW_MN_C"});
			this.olc.addDisable(6553874u, new string[] {loc_base, "EU_IMG_RAW_MN_D"});

			this.olc.addNormal(6554898u, new string[] {loc_base, "EU_IMG_RAW_M1N_N"});
			this.olc.addMouseOver(6554898u, new string[] {loc_base, "EU_IMG_RAW_M1N_R"});
			this.olc.addFocused(6554898u, new string[] {loc_base, "EU_IMG_RAW_M1N_C"});
			this.olc.addDisable(6554898u, new string[] {loc_base, "EU_IMG_RAW_M1N_D"});

			this.olc.addNormal(6555154u, new string[] {loc_base, "EU_IMG_RAW_M2N_N"});
			this.olc.addMouseOver(6555154u, new string[] {loc_base, "EU_IMG_RAW_M2N_R"});
			this.olc.addFocused(6555154u, new string[] {loc_base, "EU_IMG_RAW_M2N_C"});
			this.olc.addDisable(6555154u, new string[] {loc_base, "EU_IMG_RAW_M2N_D"});

			this.olc.addNormal(6554130u, new string[] {loc_base, "EU_IMG_RAW_SN_N"});
			this.olc.addMouseOver(6554130u, new string[] {loc_base, "EU_IMG_RAW_SN_R"});
			this.olc.addFocused(6554130u, new string[] {loc_base, "EU_IMG_RAW_SN_C"});
			this.olc.addDisable(6554130u, new string[] {loc_base, "EU_IMG_RAW_SN_D"});

			this.olc.addNormal(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_N"});
			this.olc.addMouseOver(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_R"});
			this.olc.addFocused(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_C"});
			this.olc.addDisable(6557202u, new string[] {loc_base, "EU_IMG_RAW_S1N_D"});

			// The same F and N variants for the names without RAW.
			this.olc.addNormal(1310479u, new string[] {loc_base, "EU_IMG_LF_N"});
			this.olc.addMouseOver(1310479u, new string[] {loc_base, "EU_IMG_LF_R"});
			this.olc.addFocused(1310479u, new string[] {loc_base, "EU_IMG_LF_C"});
			this.olc.addDisable(1310479u, new string[] {loc_base, "EU_IMG_LF_D"});

			this.olc.addNormal(18087695u, new string[] {loc_base, "EU_IMG_MF_N"});
			this.olc.addMouseOver(18087695u, new string[] {loc_base, "EU_IMG_MF_R"});
			this.olc.addFocused(18087695u, new string[] {loc_base, "EU_IMG_MF_C"});
			this.olc.addDisable(18087695u, new string[] {loc_base, "EU_IMG_MF_D"});

			this.olc.addNormal(85196559u, new string[] {loc_base, "EU_IMG_M1F_N"});
			this.olc.addMouseOver(85196559u, new string[] {loc_base, "EU_IMG_M1F_R"});
			this.olc.addFocused(85196559u, new string[] {loc_base, "EU_IMG_M1F_C"});
			this.olc.addDisable(85196559u, new string[] {loc_base, "EU_IMG_M1F_D"});

			this.olc.addNormal(101973775u, new string[] {loc_base, "EU_IMG_M2F_N"});
			this.olc.addMouseOver(101973775u, new string[] {loc_base, "EU_IMG_M2F_R"});
			this.olc.addFocused(101973775u, new string[] {loc_base, "EU_IMG_M2F_C"});
			this.olc.addDisable(101973775u, new string[] {loc_base, "EU_IMG_M2F_D"});

			this.olc.addNormal(34864911u, new string[] {loc_base, "EU_IMG_SF_N"});
			this.olc.addMouseOver(34864911u, new string[] {loc_base, "EU_IMG_SF_R"});
			this.olc.addFocused(34864911u, new string[] {loc_base, "EU_IMG_SF_C"});
			this.olc.addDisable(34864911u, new string[] {loc_base, "EU_IMG_SF_D"});

			this.olc.addNormal(236191503u, new string[] {loc_base, "EU_IMG_S1F_N"});
			this.olc.addMouseOver(236191503u, new string[] {loc_base, "EU_IMG_S1F_R"});
			this.olc.addFocused(236191503u, new string[] {loc_base, "EU_IMG_S1F_C"});
			this.olc.addDisable(236191503u, new string[] {loc_base, "EU_IMG_S1F_D"});

			this.olc.addNormal(1244943u, new string[] {loc_base, "EU_IMG_LN_N"});
			this.olc.addMouseOver(1244943u, new string[] {loc_base, "EU_IMG_LN_R"});
			this.olc.addFocused(1244943u, new string[] {loc_base, "EU_IMG_LN_C"});
			this.olc.addDisable(1244943u, new string[] {loc_base, "EU_IMG_LN_D"});

			this.olc.addNormal(18022159u, new string[] {loc_base, "EU_IMG_MN_N"});
			this.olc.addMouseOver(18022159u, new string[] {loc_base, "EU_IMG_MN_R"});
			this.olc.addFocused(18022159u, new string[] {loc_base, "EU_IMG_MN_C"});
			this.olc.addDisable(18022159u, new string[] {loc_base, "EU_IMG_MN_D"});

			this.olc.addNormal(85131023u, new string[] {loc_base, "EU_IMG_M1N_N"});
			this.olc.addMouseOver(85131023u, new string[] {loc_base, "EU_IMG_M1N_R"});
			this.olc.addFocused(85131023u, new string[] {loc_base, "EU_IMG_M1N_C"});
			this.olc.addDisable(85131023u, new string[] {loc_base, "EU_IMG_M1N_D"});

			this.olc.addNormal(101908239u, new string[] {loc_base, "EU_IMG_M2N_N"});
			this.olc.addMouseOver(101908239u, new string[] {loc_base, "EU_IMG_M2N_R"});
			this.olc.addFocused(101908239u, new string[] {loc_base, "EU_IMG_M2N_C"});
			this.olc.addDisable(101908239u, new string[] {loc_base, "EU_IMG_M2N_D"});

			this.olc.addNormal(34799375u, new string[] {loc_base, "EU_IMG_SN_N"});
			this.olc.addMouseOver(34799375u, new string[] {loc_base, "EU_IMG_SN_R"});
			this.olc.addFocused(34799375u, new string[] {loc_base, "EU_IMG_SN_C"});
			this.olc.addDisable(34799375u, new string[] {loc_base, "EU_IMG_SN_D"});

			this.olc.addNormal(236125967u, new string[] {loc_base, "EU_IMG_S1N_N"});
			this.olc.addMouseOver(236125967u, new string[] {loc_base, "EU_IMG_S1N_R"});
			this.olc.addFocused(236125967u, new string[] {loc_base, "EU_IMG_S1N_C"});
			this.olc.addDisable(236125967u, new string[] {loc_base, "EU_IMG_S1N_D"});

			// For CameraModelK261, setCameraController later registers several keys of this group
			// again with EU_IMG_SRAW2 names: 40108051u, 40108307u, 40108563u, 40108050u, 40108306u
			// and 40108562u. Those calls always run after this method, because the constructor
			// runs first.
			this.olc.addNormal(40108051u, new string[] {loc_base, "EU_IMG_SRAW_LF_N"});
			this.olc.addMouseOver(40108051u, new string[] {loc_base, "EU_IMG_SRAW_LF_R"});
			this.olc.addFocused(40108051u, new string[] {loc_base, "EU_IMG_SRAW_LF_C"});
			this.olc.addDisable(40108051u, new string[] {loc_base, "EU_IMG_SRAW_LF_D"});

			this.olc.addNormal(40108307u, new string[] {loc_base, "EU_IMG_SRAW_MF_N"});
			this.olc.addMouseOver(40108307u, new string[] {loc_base, "EU_IMG_SRAW_MF_R"});
			this.olc.addFocused(40108307u, new string[] {loc_base, "EU_IMG_SRAW_MF_C"});
			this.olc.addDisable(40108307u, new string[] {loc_base, "EU_IMG_SRAW_MF_D"});

			this.olc.addNormal(40109331u, new string[] {loc_base, "EU_IMG_SRAW_M1F_N"});
			this.olc.addMouseOver(40109331u, new string[] {loc_base, "EU_IMG_SRAW_M1F_R"});
			this.olc.addFocused(40109331u, new string[] {loc_base, "EU_IMG_SRAW_M1F_C"});
			this.olc.addDisable(40109331u, new string[] {loc_base, "EU_IMG_SRAW_M1F_D"});

			this.olc.addNormal(40109587u, new string[] {loc_base, "EU_IMG_SRAW_M2F_N"});
			this.olc.addMouseOver(40109587u, new string[] {loc_base, "EU_IMG_SRAW_M2F_R"});
			this.olc.addFocused(40109587u, new string[] {loc_base, "EU_IMG_SRAW_M2F_C"});
			this.olc.addDisable(40109587u, new string[] {loc_base, "EU_IMG_SRAW_M2F_D"});

			this.olc.addNormal(40108563u, new string[] {loc_base, "EU_IMG_SRAW_SF_N"});
			this.olc.addMouseOver(40108563u, new string[] {loc_base, "EU_IMG_SRAW_SF_R"});
			this.olc.addFocused(40108563u, new string[] {loc_base, "EU_IMG_SRAW_SF_C"});
			this.olc.addDisable(40108563u, new string[] {loc_base, "EU_IMG_SRAW_SF_D"});

			this.olc.addNormal(40108050u, new string[] {loc_base, "EU_IMG_SRAW_LN_N"});
			this.olc.addMouseOver(40108050u, new string[] {loc_base, "EU_IMG_SRAW_LN_R"});
			this.olc.addFocused(40108050u, new string[] {loc_base, "EU_IMG_SRAW_LN_C"});
			this.olc.addDisable(40108050u, new string[] {loc_base, "EU_IMG_SRAW_LN_D"});

			this.olc.addNormal(40108306u, new string[] {loc_base, "EU_IMG_SRAW_MN_N"});
			this.olc.addMouseOver(40108306u, new string[] {loc_base, "EU_IMG_SRAW_MN_R"});
			this.olc.addFocused(40108306u, new string[] {loc_base, "EU_IMG_SRAW_MN_C"});
			this.olc.addDisable(40108306u, new string[] {loc_base, "EU_IMG_SRAW_MN_D"});

			this.olc.addNormal(40109330u, new string[] {loc_base, "EU_IMG_SRAW_M1N_N"});
			this.olc.addMouseOver(40109330u, new string[] {loc_base, "EU_IMG_SRAW_M1N_R"});
			this.olc.addFocused(40109330u, new string[] {loc_base, "EU_IMG_SRAW_M1N_C"});
			this.olc.addDisable(40109330u, new string[] {loc_base, "EU_IMG_SRAW_M1N_D"});

			this.olc.addNormal(40109586u, new string[] {loc_base, "EU_IMG_SRAW_M2N_N"});
			this.olc.addMouseOver(40109586u, new string[] {loc_base, "EU_IMG_SRAW_M2N_R"});
			this.olc.addFocused(40109586u, new string[] {loc_base, "EU_IMG_SRAW_M2N_C"});
			this.olc.addDisable(40109586u, new string[] {loc_base, "EU_IMG_SRAW_M2N_D"});

			this.olc.addNormal(40108562u, new string[] {loc_base, "EU_IMG_SRAW_SN_N"});
			this.olc.addMouseOver(40108562u, new string[] {loc_base, "EU_IMG_SRAW_SN_R"});
			this.olc.addFocused(40108562u, new string[] {loc_base, "EU_IMG_SRAW_SN_C"});
			this.olc.addDisable(40108562u, new string[] {loc_base, "EU_IMG_SRAW_SN_D"});

			this.olc.addNormal(40111634u, new string[] {loc_base, "EU_IMG_SRAW_S1N_N"});
			this.olc.addMouseOver(40111634u, new string[] {loc_base, "EU_IMG_SRAW_S1N_R"});
			this.olc.addFocused(40111634u, new string[] {loc_base, "EU_IMG_SRAW_S1N_C"});
			this.olc.addDisable(40111634u, new string[] {loc_base, "EU_IMG_SRAW_S1N_D"});

			this.olc.addNormal(40111635u, new string[] {loc_base, "EU_IMG_SRAW_S1F_N"});
			this.olc.addMouseOver(40111635u, new string[] {loc_base, "EU_IMG_SRAW_S1F_R"});
			this.olc.addFocused(40111635u, new string[] {loc_base, "EU_IMG_SRAW_S1F_C"});
			this.olc.addDisable(40111635u, new string[] {loc_base, "EU_IMG_SRAW_S1F_D"});

			// Start of the EU_IMG_MRAW names. For CameraModelK261, setCameraController registers
			// 23330835u, 23331091u, 23331347u, 23330834u, 23331090u, 23331346u and 23396111u again
			// with EU_IMG_SRAW1 names.
			this.olc.addNormal(23330835u, new string[] {loc_base, "EU_IMG_MRAW_LF_N"});
			this.olc.addMouseOver(23330835u, new string[] {loc_base, "EU_IMG_MRAW_LF_R"});
			this.olc.addFocused(23330835u, new string[] {loc_base, "EU_IMG_MRAW_LF_C"});
			this.olc.addDisable(23330835u, new string[] {loc_base, "EU_IMG_MRAW_LF_D"});

			this.olc.addNormal(23331091u, new string[] {loc_base, "EU_IMG_MRAW_MF_N"});
			this.olc.addMouseOver(23331091u, new string[] {loc_base, "EU_IMG_MRAW_MF_R"});
			this.olc.addFocused(23331091u, new string[] {loc_base, "EU_IMG_MRAW_MF_C"});
			this.olc.addDisable(23331091u, new string[] {loc_base, "EU_IMG_MRAW_MF_D"});

			this.olc.addNormal(23332115u, new string[] {loc_base, "EU_IMG_MRAW_M1F_N"});
			this.olc.addMouseOver(23332115u, new string[] {loc_base, "EU_IMG_MRAW_M1F_R"});
			this.olc.addFocused(23332115u, new string[] {loc_base, "EU_IMG_MRAW_M1F_C"});
			this.olc.addDisable(23332115u, new string[] {loc_base, "EU_IMG_MRAW_M1F_D"});

			this.olc.addNormal(23332371u, new string[] {loc_base, "EU_IMG_MRAW_M2F_N"});
			this.olc.addMouseOver(23332371u, new string[] {loc_base, "EU_IMG_MRAW_M2F_R"});
			this.olc.addFocused(23332371u, new string[] {loc_base, "EU_IMG_MRAW_M2F_C"});
			this.olc.addDisable(23332371u, new string[] {loc_base, "EU_IMG_MRAW_M2F_D"});

			this.olc.addNormal(23331347u, new string[] {loc_base, "EU_IMG_MRAW_SF_N"});
			this.olc.addMouseOver(23331347u, new string[] {loc_base, "EU_IMG_MRAW_SF_R"});
			this.olc.addFocused(23331347u, new string[] {loc_base, "EU_IMG_MRAW_SF_C"});
			this.olc.addDisable(23331347u, new string[] {loc_base, "EU_IMG_MRAW_SF_D"});

			this.olc.addNormal(23334418u, new string[] {loc_base, "EU_IMG_MRAW_S1N_N"});
			this.olc.addMouseOver(23334418u, new string[] {loc_base, "EU_IMG_MRAW_S1N_R"});
			this.olc.addFocused(23334418u, new string[] {loc_base, "EU_IMG_MRAW_S1N_C"});
			this.olc.addDisable(23334418u, new string[] {loc_base, "EU_IMG_MRAW_S1N_D"});

			this.olc.addNormal(23334419u, new string[] {loc_base, "EU_IMG_MRAW_S1F_N"});
			this.olc.addMouseOver(23334419u, new string[] {loc_base, "EU_IMG_MRAW_S1F_R"});
			this.olc.addFocused(23334419u, new string[] {loc_base, "EU_IMG_MRAW_S1F_C"});
			this.olc.addDisable(23334419u, new string[] {loc_base, "EU_IMG_MRAW_S1F_D"});

			this.olc.addNormal(23330834u, new string[] {loc_base, "EU_IMG_MRAW_LN_N"});
			this.olc.addMouseOver(23330834u, new string[] {loc_base, "EU_IMG_MRAW_LN_R"});
			this.olc.addFocused(23330834u, new string[] {loc_base, "EU_IMG_MRAW_LN_C"});
			this.olc.addDisable(23330834u, new string[] {loc_base, "EU_IMG_MRAW_LN_D"});

			this.olc.addNormal(23331090u, new string[] {loc_base, "EU_IMG_MRAW_MN_N"});
			this.olc.addMouseOver(23331090u, new string[] {loc_base, "EU_IMG_MRAW_MN_R"});
			this.olc.addFocused(23331090u, new string[] {loc_base, "EU_IMG_MRAW_MN_C"});
			this.olc.addDisable(23331090u, new string[] {loc_base, "EU_IMG_MRAW_MN_D"});

			this.olc.addNormal(23332114u, new string[] {loc_base, "EU_IMG_MRAW_M1N_N"});
			this.olc.addMouseOver(23332114u, new string[] {loc_base, "EU_IMG_MRAW_M1N_R"});
			this.olc.addFocused(23332114u, new string[] {loc_base, "EU_IMG_MRAW_M1N_C"});
			this.olc.addDisable(23332114u, new string[] {loc_base, "EU_IMG_MRAW_M1N_D"});

			this.olc.addNormal(23332370u, new string[] {loc_base, "EU_IMG_MRAW_M2N_N"});
			this.olc.addMouseOver(23332370u, new string[] {loc_base, "EU_IMG_MRAW_M2N_R"});
			this.olc.addFocused(23332370u, new string[] {loc_base, "EU_IMG_MRAW_M2N_C"});
			this.olc.addDisable(23332370u, new string[] {loc_base, "EU_IMG_MRAW_M2N_D"});

			this.olc.addNormal(23331346u, new string[] {loc_base, "EU_IMG_MRAW_SN_N"});
			this.olc.addMouseOver(23331346u, new string[] {loc_base, "EU_IMG_MRAW_SN_R"});
			this.olc.addFocused(23331346u, new string[] {loc_base, "EU_IMG_MRAW_SN_C"});
			this.olc.addDisable(23331346u, new string[] {loc_base, "EU_IMG_MRAW_SN_D"});

			this.olc.addNormal(23396111u, new string[] {loc_base, "EU_IMG_MRAW_N"});
			this.olc.addMouseOver(23396111u, new string[] {loc_base, "EU_IMG_MRAW_R"});
			this.olc.addFocused(23396111u, new string[] {loc_base, "EU_IMG_MRAW_C"});
			this.olc.addDisable(23396111u, new string[] {loc_base, "EU_IMG_MRAW_D"});

			this.olc.addNormal(23330832u, new string[] {loc_base, "EU_IMG_MRAW_L_N"});
			this.olc.addMouseOver(23330832u, new string[] {loc_base, "EU_IMG_MRAW_L_R"});
			this.olc.addFocused(23330832u, new string[] {loc_base, "EU_IMG_MRAW_L_C"});
			this.olc.addDisable(23330832u, new string[] {loc_base, "EU_IMG_MRAW_L_D"});

			this.olc.addNormal(23332112u, new string[] {loc_base, "EU_IMG_MRAW_M1_N"});
			this.olc.addMouseOver(23332112u, new string[] {loc_base, "EU_IMG_MRAW_M1_R"});
			this.olc.addFocused(23332112u, new string[] {loc_base, "EU_IMG_MRAW_M1_C"});
			this.olc.addDisable(23332112u, new string[] {loc_base, "EU_IMG_MRAW_M1_D"});

			this.olc.addNormal(23332368u, new string[] {loc_base, "EU_IMG_MRAW_M2_N"});
			this.olc.addMouseOver(23332368u, new string[] {loc_base, "EU_IMG_MRAW_M2_R"});
			this.olc.addFocused(23332368u, new string[] {loc_base, "EU_IMG_MRAW_M2_C"});
			this.olc.addDisable(23332368u, new string[] {loc_base, "EU_IMG_MRAW_M2_D"});

			this.olc.addNormal(23331344u, new string[] {loc_base, "EU_IMG_MRAW_S_N"});
			this.olc.addMouseOver(23331344u, new string[] {loc_base, "EU_IMG_MRAW_S_R"});
			this.olc.addFocused(23331344u, new string[] {loc_base, "EU_IMG_MRAW_S_C"});
			this.olc.addDisable(23331344u, new string[] {loc_base, "EU_IMG_MRAW_S_D"});

			this.olc.addNormal(23334675u, new string[] {loc_base, "EU_IMG_MRAW_S2_N"});
			this.olc.addMouseOver(23334675u, new string[] {loc_base, "EU_IMG_MRAW_S2_R"});
			this.olc.addFocused(23334675u, new string[] {loc_base, "EU_IMG_MRAW_S2_C"});
			this.olc.addDisable(23334675u, new string[] {loc_base, "EU_IMG_MRAW_S2_D"});

			this.olc.addNormal(23334931u, new string[] {loc_base, "EU_IMG_MRAW_S3_N"});
			this.olc.addMouseOver(23334931u, new string[] {loc_base, "EU_IMG_MRAW_S3_R"});
			this.olc.addFocused(23334931u, new string[] {loc_base, "EU_IMG_MRAW_S3_C"});
			this.olc.addDisable(23334931u, new string[] {loc_base, "EU_IMG_MRAW_S3_D"});

			// Start of the EU_IMG_CRAW names, using the same four-state pattern.
			this.olc.addNormal(6488083u, new string[] {loc_base, "EU_IMG_CRAW_LF_N"});
			this.olc.addMouseOver(6488083u, new string[] {loc_base, "EU_IMG_CRAW_LF_R"});
			this.olc.addFocused(6488083u, new string[] {loc_base, "EU_IMG_CRAW_LF_C"});
			this.olc.addDisable(6488083u, new string[] {loc_base, "EU_IMG_CRAW_LF_D"});

			this.olc.addNormal(6488339u, new string[] {loc_base, "EU_IMG_CRAW_MF_N"});
			this.olc.addMouseOver(6488339u, new string[] {loc_base, "EU_IMG_CRAW_MF_R"});
			this.olc.addFocused(6488339u, new string[] {loc_base, "EU_IMG_CRAW_MF_C"});
			this.olc.addDisable(6488339u, new string[] {loc_base, "EU_IMG_CRAW_MF_D"});

			this.olc.addNormal(6491666u, new string[] {loc_base, "EU_IMG_CRAW_S1N_N"});
			this.olc.addMouseOver(6491666u, new string[] {loc_base, "EU_IMG_CRAW_S1N_R"});
			this.olc.addFocused(6491666u, new string[] {loc_base, "EU_IMG_CRAW_S1N_C"});
			this.olc.addDisable(6491666u, new string[] {loc_base, "EU_IMG_CRAW_S1N_D"});

			this.olc.addNormal(6491667u, new string[] {loc_base, "EU_IMG_CRAW_S1F_N"});
			this.olc.addMouseOver(6491667u, new string[] {loc_base, "EU_IMG_CRAW_S1F_R"});
			this.olc.addFocused(6491667u, new string[] {loc_base, "EU_IMG_CRAW_S1F_C"});
			this.olc.addDisable(6491667u, new string[] {loc_base, "EU_IMG_CRAW_S1F_D"});

			this.olc.addNormal(6488082u, new string[] {loc_base, "EU_IMG_CRAW_LN_N"});
			this.olc.addMouseOver(6488082u, new string[] {loc_base, "EU_IMG_CRAW_LN_R"});
			this.olc.addFocused(6488082u, new string[] {loc_base, "EU_IMG_CRAW_LN_C"});
			this.olc.addDisable(6488082u, new string[] {loc_base, "EU_IMG_CRAW_LN_D"});

			this.olc.addNormal(6488338u, new string[] {loc_base, "EU_IMG_CRAW_MN_N"});
			this.olc.addMouseOver(6488338u, new string[] {loc_base, "EU_IMG_CRAW_MN_R"});
			this.olc.addFocused(6488338u, new string[] {loc_base, "EU_IMG_CRAW_MN_C"});
			this.olc.addDisable(6488338u, new string[] {loc_base, "EU_IMG_CRAW_MN_D"});

			this.olc.addNormal(6553359u, new string[] {loc_base, "EU_IMG_CRAW_N"});
			this.olc.addMouseOver(6553359u, new string[] {loc_base, "EU_IMG_CRAW_R"});
			this.olc.addFocused(6553359u, new string[] {loc_base, "EU_IMG_CRAW_C"});
			this.olc.addDisable(6553359u, new string[] {loc_base, "EU_IMG_CRAW_D"});

			this.olc.addNormal(6488080u, new string[] {loc_base, "EU_IMG_CRAW_L_N"});
			this.olc.addMouseOver(6488080u, new string[] {loc_base, "EU_IMG_CRAW_L_R"});
			this.olc.addFocused(6488080u, new string[] {loc_base, "EU_IMG_CRAW_L_C"});
			this.olc.addDisable(6488080u, new string[] {loc_base, "EU_IMG_CRAW_L_D"});

			this.olc.addNormal(6488336u, new string[] {loc_base, "EU_IMG_CRAW_M_N"});
			this.olc.addMouseOver(6488336u, new string[] {loc_base, "EU_IMG_CRAW_M_R"});
			this.olc.addFocused(6488336u, new string[] {loc_base, "EU_IMG_CRAW_M_C"});
			this.olc.addDisable(6488336u, new string[] {loc_base, "EU_IMG_CRAW_M_D"});

			this.olc.addNormal(6489360u, new string[] {loc_base, "EU_IMG_CRAW_M1_N"});
			this.olc.addMouseOver(6489360u, new string[] {loc_base, "EU_IMG_CRAW_M1_R"});
			this.olc.addFocused(6489360u, new string[] {loc_base, "EU_IMG_CRAW_M1_C"});
			this.olc.addDisable(6489360u, new string[] {loc_base, "EU_IMG_CRAW_M1_D"});

			this.olc.addNormal(6489616u, new string[] {loc_base, "EU_IMG_CRAW_M2_N"});
			this.olc.addMouseOver(6489616u, new string[] {loc_base, "EU_IMG_CRAW_M2_R"});
			this.olc.addFocused(6489616u, new string[] {loc_base, "EU_IMG_CRAW_M2_C"});
			this.olc.addDisable(6489616u, new string[] {loc_base, "EU_IMG_CRAW_M2_D"});

			this.olc.addNormal(6488592u, new string[] {loc_base, "EU_IMG_CRAW_S_N"});
			this.olc.addMouseOver(6488592u, new string[] {loc_base, "EU_IMG_CRAW_S_R"});
			this.olc.addFocused(6488592u, new string[] {loc_base, "EU_IMG_CRAW_S_C"});
			this.olc.addDisable(6488592u, new string[] {loc_base, "EU_IMG_CRAW_S_D"});

			this.olc.addNormal(6491664u, new string[] {loc_base, "EU_IMG_CRAW_S1_N"});
			this.olc.addMouseOver(6491664u, new string[] {loc_base, "EU_IMG_CRAW_S1_R"});
			this.olc.addFocused(6491664u, new string[] {loc_base, "EU_IMG_CRAW_S1_C"});
			this.olc.addDisable(6491664u, new string[] {loc_base, "EU_IMG_CRAW_S1_D"});

			this.olc.addNormal(6491920u, new string[] {loc_base, "EU_IMG_CRAW_S2_N"});
			this.olc.addMouseOver(6491920u, new string[] {loc_base, "EU_IMG_CRAW_S2_R"});
			this.olc.addFocused(6491920u, new string[] {loc_base, "EU_IMG_CRAW_S2_C"});
			this.olc.addDisable(6491920u, new string[] {loc_base, "EU_IMG_CRAW_S2_D"});

			// Key 6491923u reuses the EU_IMG_CRAW_S2 names of 6491920u just above.
			this.olc.addNormal(6491923u, new string[] {loc_base, "EU_IMG_CRAW_S2_N"});
			this.olc.addMouseOver(6491923u, new string[] {loc_base, "EU_IMG_CRAW_S2_R"});
			this.olc.addFocused(6491923u, new string[] {loc_base, "EU_IMG_CRAW_S2_C"});
			this.olc.addDisable(6491923u, new string[] {loc_base, "EU_IMG_CRAW_S2_D"});

			// From here to the end, each block gives a new key image names that an earlier block
			// already uses, so several camera values share one picture. Here 6553731u shares the
			// EU_IMG_RAW_LF set with 6553619u.
			this.olc.addNormal(6553731u, new string[] {loc_base, "EU_IMG_RAW_LF_N"});
			this.olc.addMouseOver(6553731u, new string[] {loc_base, "EU_IMG_RAW_LF_R"});
			this.olc.addFocused(6553731u, new string[] {loc_base, "EU_IMG_RAW_LF_C"});
			this.olc.addDisable(6553731u, new string[] {loc_base, "EU_IMG_RAW_LF_D"});

			// 6553730u shares the EU_IMG_RAW_LN set with 6553618u.
			this.olc.addNormal(6553730u, new string[] {loc_base, "EU_IMG_RAW_LN_N"});
			this.olc.addMouseOver(6553730u, new string[] {loc_base, "EU_IMG_RAW_LN_R"});
			this.olc.addFocused(6553730u, new string[] {loc_base, "EU_IMG_RAW_LN_C"});
			this.olc.addDisable(6553730u, new string[] {loc_base, "EU_IMG_RAW_LN_D"});

			// 6553987u shares the EU_IMG_RAW_MF set with 6553875u.
			this.olc.addNormal(6553987u, new string[] {loc_base, "EU_IMG_RAW_MF_N"});
			this.olc.addMouseOver(6553987u, new string[] {loc_base, "EU_IMG_RAW_MF_R"});
			this.olc.addFocused(6553987u, new string[] {loc_base, "EU_IMG_RAW_MF_C"});
			this.olc.addDisable(6553987u, new string[] {loc_base, "EU_IMG_RAW_MF_D"});

			// 6553986u shares the EU_IMG_RAW_MN set with 6553874u.
			this.olc.addNormal(6553986u, new string[] {loc_base, "EU_IMG_RAW_MN_N"});
			this.olc.addMouseOver(6553986u, new string[] {loc_base, "EU_IMG_RAW_MN_R"});
			this.olc.addFocused(6553986u, new string[] {loc_base, "EU_IMG_RAW_MN_C"});
			this.olc.addDisable(6553986u, new string[] {loc_base, "EU_IMG_RAW_MN_D"});

			// 6557315u shares the EU_IMG_RAW_S1F set with 6557203u.
			this.olc.addNormal(6557315u, new string[] {loc_base, "EU_IMG_RAW_S1F_N"});
			this.olc.addMouseOver(6557315u, new string[] {loc_base, "EU_IMG_RAW_S1F_R"});
			this.olc.addFocused(6557315u, new string[] {loc_base, "EU_IMG_RAW_S1F_C"});
			this.olc.addDisable(6557315u, new string[] {loc_base, "EU_IMG_RAW_S1F_D"});

			// 6557314u shares the EU_IMG_RAW_S1N set with 6557202u.
			this.olc.addNormal(6557314u, new string[] {loc_base, "EU_IMG_RAW_S1N_N"});
			this.olc.addMouseOver(6557314u, new string[] {loc_base, "EU_IMG_RAW_S1N_R"});
			this.olc.addFocused(6557314u, new string[] {loc_base, "EU_IMG_RAW_S1N_C"});
			this.olc.addDisable(6557314u, new string[] {loc_base, "EU_IMG_RAW_S1N_D"});

			// 6557571u shares the EU_IMG_RAW_S2 set with 6557456u and 6557459u.
			this.olc.addNormal(6557571u, new string[] {loc_base, "EU_IMG_RAW_S2_N"});
			this.olc.addMouseOver(6557571u, new string[] {loc_base, "EU_IMG_RAW_S2_R"});
			this.olc.addFocused(6557571u, new string[] {loc_base, "EU_IMG_RAW_S2_C"});
			this.olc.addDisable(6557571u, new string[] {loc_base, "EU_IMG_RAW_S2_D"});

			// 6488195u shares the EU_IMG_CRAW_LF set with 6488083u.
			this.olc.addNormal(6488195u, new string[] {loc_base, "EU_IMG_CRAW_LF_N"});
			this.olc.addMouseOver(6488195u, new string[] {loc_base, "EU_IMG_CRAW_LF_R"});
			this.olc.addFocused(6488195u, new string[] {loc_base, "EU_IMG_CRAW_LF_C"});
			this.olc.addDisable(6488195u, new string[] {loc_base, "EU_IMG_CRAW_LF_D"});

			// 6488194u shares the EU_IMG_CRAW_LN set with 6488082u.
			this.olc.addNormal(6488194u, new string[] {loc_base, "EU_IMG_CRAW_LN_N"});
			this.olc.addMouseOver(6488194u, new string[] {loc_base, "EU_IMG_CRAW_LN_R"});
			this.olc.addFocused(6488194u, new string[] {loc_base, "EU_IMG_CRAW_LN_C"});
			this.olc.addDisable(6488194u, new string[] {loc_base, "EU_IMG_CRAW_LN_D"});

			// 6488451u shares the EU_IMG_CRAW_MF set with 6488339u.
			this.olc.addNormal(6488451u, new string[] {loc_base, "EU_IMG_CRAW_MF_N"});
			this.olc.addMouseOver(6488451u, new string[] {loc_base, "EU_IMG_CRAW_MF_R"});
			this.olc.addFocused(6488451u, new string[] {loc_base, "EU_IMG_CRAW_MF_C"});
			this.olc.addDisable(6488451u, new string[] {loc_base, "EU_IMG_CRAW_MF_D"});

			// 6488450u shares the EU_IMG_CRAW_MN set with 6488338u.
			this.olc.addNormal(6488450u, new string[] {loc_base, "EU_IMG_CRAW_MN_N"});
			this.olc.addMouseOver(6488450u, new string[] {loc_base, "EU_IMG_CRAW_MN_R"});
			this.olc.addFocused(6488450u, new string[] {loc_base, "EU_IMG_CRAW_MN_C"});
			this.olc.addDisable(6488450u, new string[] {loc_base, "EU_IMG_CRAW_MN_D"});

			// 6491779u shares the EU_IMG_CRAW_S1F set with 6491667u.
			this.olc.addNormal(6491779u, new string[] {loc_base, "EU_IMG_CRAW_S1F_N"});
			this.olc.addMouseOver(6491779u, new string[] {loc_base, "EU_IMG_CRAW_S1F_R"});
			this.olc.addFocused(6491779u, new string[] {loc_base, "EU_IMG_CRAW_S1F_C"});
			this.olc.addDisable(6491779u, new string[] {loc_base, "EU_IMG_CRAW_S1F_D"});

			// 6491778u shares the EU_IMG_CRAW_S1N set with 6491666u.
			this.olc.addNormal(6491778u, new string[] {loc_base, "EU_IMG_CRAW_S1N_N"});
			this.olc.addMouseOver(6491778u, new string[] {loc_base, "EU_IMG_CRAW_S1N_R"});
			this.olc.addFocused(6491778u, new string[] {loc_base, "EU_IMG_CRAW_S1N_C"});
			this.olc.addDisable(6491778u, new string[] {loc_base, "EU_IMG_CRAW_S1N_D"});

			// 6492035u shares the EU_IMG_CRAW_S2 set with 6491920u and 6491923u.
			this.olc.addNormal(6492035u, new string[] {loc_base, "EU_IMG_CRAW_S2_N"});
			this.olc.addMouseOver(6492035u, new string[] {loc_base, "EU_IMG_CRAW_S2_R"});
			this.olc.addFocused(6492035u, new string[] {loc_base, "EU_IMG_CRAW_S2_C"});
			this.olc.addDisable(6492035u, new string[] {loc_base, "EU_IMG_CRAW_S2_D"});

			// 8650511u shares the EU_IMG_LF set with 1310479u.
			this.olc.addNormal(8650511u, new string[] {loc_base, "EU_IMG_LF_N"});
			this.olc.addMouseOver(8650511u, new string[] {loc_base, "EU_IMG_LF_R"});
			this.olc.addFocused(8650511u, new string[] {loc_base, "EU_IMG_LF_C"});
			this.olc.addDisable(8650511u, new string[] {loc_base, "EU_IMG_LF_D"});

			// 8584975u shares the EU_IMG_LN set with 1244943u.
			this.olc.addNormal(8584975u, new string[] {loc_base, "EU_IMG_LN_N"});
			this.olc.addMouseOver(8584975u, new string[] {loc_base, "EU_IMG_LN_R"});
			this.olc.addFocused(8584975u, new string[] {loc_base, "EU_IMG_LN_C"});
			this.olc.addDisable(8584975u, new string[] {loc_base, "EU_IMG_LN_D"});

			// 25427727u shares the EU_IMG_MF set with 18087695u.
			this.olc.addNormal(25427727u, new string[] {loc_base, "EU_IMG_MF_N"});
			this.olc.addMouseOver(25427727u, new string[] {loc_base, "EU_IMG_MF_R"});
			this.olc.addFocused(25427727u, new string[] {loc_base, "EU_IMG_MF_C"});
			this.olc.addDisable(25427727u, new string[] {loc_base, "EU_IMG_MF_D"});

			// 25362191u shares the EU_IMG_MN set with 18022159u.
			this.olc.addNormal(25362191u, new string[] {loc_base, "EU_IMG_MN_N"});
			this.olc.addMouseOver(25362191u, new string[] {loc_base, "EU_IMG_MN_R"});
			this.olc.addFocused(25362191u, new string[] {loc_base, "EU_IMG_MN_C"});
			this.olc.addDisable(25362191u, new string[] {loc_base, "EU_IMG_MN_D"});

			// 243531535u shares the EU_IMG_S1F set with 236191503u.
			this.olc.addNormal(243531535u, new string[] {loc_base, "EU_IMG_S1F_N"});
			this.olc.addMouseOver(243531535u, new string[] {loc_base, "EU_IMG_S1F_R"});
			this.olc.addFocused(243531535u, new string[] {loc_base, "EU_IMG_S1F_C"});
			this.olc.addDisable(243531535u, new string[] {loc_base, "EU_IMG_S1F_D"});

			// 243465999u shares the EU_IMG_S1N set with 236125967u.
			this.olc.addNormal(243465999u, new string[] {loc_base, "EU_IMG_S1N_N"});
			this.olc.addMouseOver(243465999u, new string[] {loc_base, "EU_IMG_S1N_R"});
			this.olc.addFocused(243465999u, new string[] {loc_base, "EU_IMG_S1N_C"});
			this.olc.addDisable(243465999u, new string[] {loc_base, "EU_IMG_S1N_D"});

			// 260308751u shares the EU_IMG_S2 set with 252772111u and 252968719u.
			this.olc.addNormal(260308751u, new string[] {loc_base, "EU_IMG_S2_N"});
			this.olc.addMouseOver(260308751u, new string[] {loc_base, "EU_IMG_S2_R"});
			this.olc.addFocused(260308751u, new string[] {loc_base, "EU_IMG_S2_C"});
			this.olc.addDisable(260308751u, new string[] {loc_base, "EU_IMG_S2_D"});

			// 8453903u shares the EU_IMG_L set with 1113871u.
			this.olc.addNormal(8453903u, new string[] {loc_base, "EU_IMG_L_N"});
			this.olc.addMouseOver(8453903u, new string[] {loc_base, "EU_IMG_L_R"});
			this.olc.addFocused(8453903u, new string[] {loc_base, "EU_IMG_L_C"});
			this.olc.addDisable(8453903u, new string[] {loc_base, "EU_IMG_L_D"});

			// 6553728u shares the EU_IMG_RAW_L set with 6553616u.
			this.olc.addNormal(6553728u, new string[] {loc_base, "EU_IMG_RAW_L_N"});
			this.olc.addMouseOver(6553728u, new string[] {loc_base, "EU_IMG_RAW_L_R"});
			this.olc.addFocused(6553728u, new string[] {loc_base, "EU_IMG_RAW_L_C"});
			this.olc.addDisable(6553728u, new string[] {loc_base, "EU_IMG_RAW_L_D"});

			// 6488192u shares the EU_IMG_CRAW_L set with 6488080u.
			this.olc.addNormal(6488192u, new string[] {loc_base, "EU_IMG_CRAW_L_N"});
			this.olc.addMouseOver(6488192u, new string[] {loc_base, "EU_IMG_CRAW_L_R"});
			this.olc.addFocused(6488192u, new string[] {loc_base, "EU_IMG_CRAW_L_C"});
			this.olc.addDisable(6488192u, new string[] {loc_base, "EU_IMG_CRAW_L_D"});

			// 25231119u shares the EU_IMG_M set with 17891087u.
			this.olc.addNormal(25231119u, new string[] {loc_base, "EU_IMG_M_N"});
			this.olc.addMouseOver(25231119u, new string[] {loc_base, "EU_IMG_M_R"});
			this.olc.addFocused(25231119u, new string[] {loc_base, "EU_IMG_M_C"});
			this.olc.addDisable(25231119u, new string[] {loc_base, "EU_IMG_M_D"});

			// 6553984u shares the EU_IMG_RAW_M set with 6553872u.
			this.olc.addNormal(6553984u, new string[] {loc_base, "EU_IMG_RAW_M_N"});
			this.olc.addMouseOver(6553984u, new string[] {loc_base, "EU_IMG_RAW_M_R"});
			this.olc.addFocused(6553984u, new string[] {loc_base, "EU_IMG_RAW_M_C"});
			this.olc.addDisable(6553984u, new string[] {loc_base, "EU_IMG_RAW_M_D"});

			// 6488448u shares the EU_IMG_CRAW_M set with 6488336u.
			this.olc.addNormal(6488448u, new string[] {loc_base, "EU_IMG_CRAW_M_N"});
			this.olc.addMouseOver(6488448u, new string[] {loc_base, "EU_IMG_CRAW_M_R"});
			this.olc.addFocused(6488448u, new string[] {loc_base, "EU_IMG_CRAW_M_C"});
			this.olc.addDisable(6488448u, new string[] {loc_base, "EU_IMG_CRAW_M_D"});

			// 243334927u shares the EU_IMG_S1 set with 235994895u.
			this.olc.addNormal(243334927u, new string[] {loc_base, "EU_IMG_S1_N"});
			this.olc.addMouseOver(243334927u, new string[] {loc_base, "EU_IMG_S1_R"});
			this.olc.addFocused(243334927u, new string[] {loc_base, "EU_IMG_S1_C"});
			this.olc.addDisable(243334927u, new string[] {loc_base, "EU_IMG_S1_D"});

			// 6557312u shares the EU_IMG_RAW_S1 set with 6557200u.
			this.olc.addNormal(6557312u, new string[] {loc_base, "EU_IMG_RAW_S1_N"});
			this.olc.addMouseOver(6557312u, new string[] {loc_base, "EU_IMG_RAW_S1_R"});
			this.olc.addFocused(6557312u, new string[] {loc_base, "EU_IMG_RAW_S1_C"});
			this.olc.addDisable(6557312u, new string[] {loc_base, "EU_IMG_RAW_S1_D"});

			// 6491776u shares the EU_IMG_CRAW_S1 set with 6491664u.
			this.olc.addNormal(6491776u, new string[] {loc_base, "EU_IMG_CRAW_S1_N"});
			this.olc.addMouseOver(6491776u, new string[] {loc_base, "EU_IMG_CRAW_S1_R"});
			this.olc.addFocused(6491776u, new string[] {loc_base, "EU_IMG_CRAW_S1_C"});
			this.olc.addDisable(6491776u, new string[] {loc_base, "EU_IMG_CRAW_S1_D"});

			// 260112143u shares the EU_IMG_S2 set with 252772111u, 252968719u and 260308751u.
			this.olc.addNormal(260112143u, new string[] {loc_base, "EU_IMG_S2_N"});
			this.olc.addMouseOver(260112143u, new string[] {loc_base, "EU_IMG_S2_R"});
			this.olc.addFocused(260112143u, new string[] {loc_base, "EU_IMG_S2_C"});
			this.olc.addDisable(260112143u, new string[] {loc_base, "EU_IMG_S2_D"});

			// 6557568u shares the EU_IMG_RAW_S2 set with 6557456u, 6557459u and 6557571u.
			this.olc.addNormal(6557568u, new string[] {loc_base, "EU_IMG_RAW_S2_N"});
			this.olc.addMouseOver(6557568u, new string[] {loc_base, "EU_IMG_RAW_S2_R"});
			this.olc.addFocused(6557568u, new string[] {loc_base, "EU_IMG_RAW_S2_C"});
			this.olc.addDisable(6557568u, new string[] {loc_base, "EU_IMG_RAW_S2_D"});

			// 6492032u shares the EU_IMG_CRAW_S2 set with 6491920u, 6491923u and 6492035u.
			this.olc.addNormal(6492032u, new string[] {loc_base, "EU_IMG_CRAW_S2_N"});
			this.olc.addMouseOver(6492032u, new string[] {loc_base, "EU_IMG_CRAW_S2_R"});
			this.olc.addFocused(6492032u, new string[] {loc_base, "EU_IMG_CRAW_S2_C"});
			this.olc.addDisable(6492032u, new string[] {loc_base, "EU_IMG_CRAW_S2_D"});

			// The value drawn before the camera reports anything is key 34799375u, registered
			// above with the EU_IMG_SN images. Only olc gets a starting value here; propertyList
			// gets its current value from the first updateValue.
			this.olc.CurrentValue = 34799375u;
		}
		
		/// <summary>
		/// Links the control to a camera. It stores the controller, subscribes to the model's
		/// change events so that updates come in, and then, for CameraModelK261 only, registers
		/// extra image names. It relies on olc and loc_base from Initialize, and the constructor
		/// has always run by then. Until this method is called, the navigation methods and
		/// showSettingDialog return at once.
		/// </summary>
		public void setCameraController(CameraController cameraController) {
			this.cameraController = cameraController;
			
			// updateValue receives every PropertyChanged event of the model and filters for
			// PropID_ImageQuality itself.
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
			// The same for descriptor changes, which carry the list of allowed values that
			// updateList loads into propertyList.
			this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);

			// Only for this model. Every key below was already registered in Initialize with
			// EU_IMG_MRAW or EU_IMG_SRAW names. These calls come later and pass EU_IMG_SRAW1 and
			// EU_IMG_SRAW2 names for the same keys.
			if (this.cameraController.CameraModel is CameraModelK261) {
				this.olc.addNormal(23330835u, new string[] {loc_base, "EU_IMG_SRAW1_LF_N"});
				this.olc.addMouseOver(23330835u, new string[] {loc_base, "EU_IMG_SRAW1_LF_R"});
				this.olc.addFocused(23330835u, new string[] {loc_base, "EU_IMG_SRAW1_LF_C"});
				this.olc.addDisable(23330835u, new string[] {loc_base, "EU_IMG_SRAW1_LF_D"});

				this.olc.addNormal(23331091u, new string[] {loc_base, "EU_IMG_SRAW1_MF_N"});
				this.olc.addMouseOver(23331091u, new string[] {loc_base, "EU_IMG_SRAW1_MF_R"});
				this.olc.addFocused(23331091u, new string[] {loc_base, "EU_IMG_SRAW1_MF_C"});
				this.olc.addDisable(23331091u, new string[] {loc_base, "EU_IMG_SRAW1_MF_D"});

				this.olc.addNormal(23331347u, new string[] {loc_base, "EU_IMG_SRAW1_SF_N"});
				this.olc.addMouseOver(23331347u, new string[] {loc_base, "EU_IMG_SRAW1_SF_R"});
				this.olc.addFocused(23331347u, new string[] {loc_base, "EU_IMG_SRAW1_SF_C"});
				this.olc.addDisable(23331347u, new string[] {loc_base, "EU_IMG_SRAW1_SF_D"});

				this.olc.addNormal(23330834u, new string[] {loc_base, "EU_IMG_SRAW1_LN_N"});
				this.olc.addMouseOver(23330834u, new string[] {loc_base, "EU_IMG_SRAW1_LN_R"});
				this.olc.addFocused(23330834u, new string[] {loc_base, "EU_IMG_SRAW1_LN_C"});
				this.olc.addDisable(23330834u, new string[] {loc_base, "EU_IMG_SRAW1_LN_D"});

				this.olc.addNormal(23331090u, new string[] {loc_base, "EU_IMG_SRAW1_MN_N"});
				this.olc.addMouseOver(23331090u, new string[] {loc_base, "EU_IMG_SRAW1_MN_R"});
				this.olc.addFocused(23331090u, new string[] {loc_base, "EU_IMG_SRAW1_MN_C"});
				this.olc.addDisable(23331090u, new string[] {loc_base, "EU_IMG_SRAW1_MN_D"});

				this.olc.addNormal(23331346u, new string[] {loc_base, "EU_IMG_SRAW1_SN_N"});
				this.olc.addMouseOver(23331346u, new string[] {loc_base, "EU_IMG_SRAW1_SN_R"});
				this.olc.addFocused(23331346u, new string[] {loc_base, "EU_IMG_SRAW1_SN_C"});
				this.olc.addDisable(23331346u, new string[] {loc_base, "EU_IMG_SRAW1_SN_D"});

				this.olc.addNormal(23396111u, new string[] {loc_base, "EU_IMG_SRAW1_N"});
				this.olc.addMouseOver(23396111u, new string[] {loc_base, "EU_IMG_SRAW1_R"});
				this.olc.addFocused(23396111u, new string[] {loc_base, "EU_IMG_SRAW1_C"});
				this.olc.addDisable(23396111u, new string[] {loc_base, "EU_IMG_SRAW1_D"});

				this.olc.addNormal(40108051u, new string[] {loc_base, "EU_IMG_SRAW2_LF_N"});
				this.olc.addMouseOver(40108051u, new string[] {loc_base, "EU_IMG_SRAW2_LF_R"});
				this.olc.addFocused(40108051u, new string[] {loc_base, "EU_IMG_SRAW2_LF_C"});
				this.olc.addDisable(40108051u, new string[] {loc_base, "EU_IMG_SRAW2_LF_D"});

				this.olc.addNormal(40108307u, new string[] {loc_base, "EU_IMG_SRAW2_MF_N"});
				this.olc.addMouseOver(40108307u, new string[] {loc_base, "EU_IMG_SRAW2_MF_R"});
				this.olc.addFocused(40108307u, new string[] {loc_base, "EU_IMG_SRAW2_MF_C"});
				this.olc.addDisable(40108307u, new string[] {loc_base, "EU_IMG_SRAW2_MF_D"});

				this.olc.addNormal(40108563u, new string[] {loc_base, "EU_IMG_SRAW2_SF_N"});
				this.olc.addMouseOver(40108563u, new string[] {loc_base, "EU_IMG_SRAW2_SF_R"});
				this.olc.addFocused(40108563u, new string[] {loc_base, "EU_IMG_SRAW2_SF_C"});
				this.olc.addDisable(40108563u, new string[] {loc_base, "EU_IMG_SRAW2_SF_D"});

				this.olc.addNormal(40108050u, new string[] {loc_base, "EU_IMG_SRAW2_LN_N"});
				this.olc.addMouseOver(40108050u, new string[] {loc_base, "EU_IMG_SRAW2_LN_R"});
				this.olc.addFocused(40108050u, new string[] {loc_base, "EU_IMG_SRAW2_LN_C"});
				this.olc.addDisable(40108050u, new string[] {loc_base, "EU_IMG_SRAW2_LN_D"});

				this.olc.addNormal(40108306u, new string[] {loc_base, "EU_IMG_SRAW2_MN_N"});
				this.olc.addMouseOver(40108306u, new string[] {loc_base, "EU_IMG_SRAW2_MN_R"});
				this.olc.addFocused(40108306u, new string[] {loc_base, "EU_IMG_SRAW2_MN_C"});
				this.olc.addDisable(40108306u, new string[] {loc_base, "EU_IMG_SRAW2_MN_D"});

				this.olc.addNormal(40108562u, new string[] {loc_base, "EU_IMG_SRAW2_SN_N"});
				this.olc.addMouseOver(40108562u, new string[] {loc_base, "EU_IMG_SRAW2_SN_R"});
				this.olc.addFocused(40108562u, new string[] {loc_base, "EU_IMG_SRAW2_SN_C"});
				this.olc.addDisable(40108562u, new string[] {loc_base, "EU_IMG_SRAW2_SN_D"});

				this.olc.addNormal(40173327u, new string[] {loc_base, "EU_IMG_SRAW2_N"});
				this.olc.addMouseOver(40173327u, new string[] {loc_base, "EU_IMG_SRAW2_R"});
				this.olc.addFocused(40173327u, new string[] {loc_base, "EU_IMG_SRAW2_C"});
				this.olc.addDisable(40173327u, new string[] {loc_base, "EU_IMG_SRAW2_D"});
			}
		}
		
		/// <summary>
		/// Handler for the model's PropertyChanged, and it ignores every property except image
		/// quality. The event can be raised on another thread, so when InvokeRequired is true the
		/// same call is posted to the control's thread with BeginInvoke, and this call returns at
		/// once. The posted call then finds InvokeRequired false and falls through to the update.
		/// BeginInvoke does not wait, so the raiser moves on before the control changes.
		/// </summary>
		private void updateValue(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyID == EDSDKLib.EDSDK.PropID_ImageQuality) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] {sender, e});
					return;
				}
				
				// Both the picture and the navigation position are set from the reported value. A
				// later next() or prev() then steps from the camera's value rather than from the
				// last value this control sent.
				this.olc.CurrentValue = (uint)e.Data;
				this.propertyList.CurrentValue = (uint)e.Data;
				this.updateButton();
				// Invalidate only queues a repaint; the drawing itself happens later in OnPaint
				// through olc.OnPaint.
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Handler for descriptor changes, which carry the allowed values. It uses the same
		/// image-quality filter and the same BeginInvoke hop to the UI thread as updateValue.
		/// </summary>
		private void updateList(object sender, PropertyDescChangedEventArgs e) {
			if (e.PropertyID == EDSDKLib.EDSDK.PropID_ImageQuality) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new object[] {sender, e});
					return;
				}
				
				// With zero or one allowed value there is nothing to step to, so the control is
				// disabled; two or more enable it. For example, NumElements 1 gives Enabled false,
				// and NumElements 4 gives true.
				this.Enabled = e.PropertyDesc.NumElements > 1;
				
				// Copies the first NumElements entries of PropDesc, each cast to uint, and reads
				// no entry past that count. For example, NumElements 3 takes PropDesc[0],
				// PropDesc[1] and PropDesc[2]. NumElements 0 leaves the list empty.
				List<uint> availableList = new List<uint>();
				for (int i=0; i < e.PropertyDesc.NumElements; i++) {
					availableList.Add((uint)e.PropertyDesc.PropDesc[i]);
				}
				// A new list built only from this event's values is assigned each time, so the
				// allowed values always come from the latest descriptor event.
				this.propertyList.AvailableList = availableList;
				this.updateButton();
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// base.OnPaint runs first, so anything the base class paints comes before olc draws on
		/// top. The null check covers a paint that arrives while olc is still unset.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (this.olc != null) {
				this.olc.OnPaint(this, e);
			}
		}

		/// <summary>
		/// Steps back one allowed value, or does nothing without a controller. The order is: take
		/// the new value from propertyList, show it in olc, queue a repaint, send "setproperty" for
		/// PropID_ImageQuality to the controller, then call updateButton. The screen changes before
		/// the camera answers. If the model then raises PropertyChanged for image quality,
		/// updateValue replaces both current values with the reported one.
		/// </summary>
		public override void prev() {
			if (this.cameraController == null)
				return;

			uint value = this.propertyList.prev();
			this.olc.CurrentValue = value;
			this.Invalidate();
			// The event args carry PropID_ImageQuality and the chosen value, and the controller
			// receives them under the action name "setproperty".
			this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ImageQuality, 0, 4, value));
			this.updateButton();
		}
		
		/// <summary>
		/// Same sequence as prev, but the value comes from propertyList.next(). What happens past
		/// the last value is decided by propertyList, whose IsCyclic was set in Initialize.
		/// </summary>
		public override void next() {
			if (this.cameraController == null)
				return;

			uint value = this.propertyList.next();
			this.olc.CurrentValue = value;
			this.Invalidate();
			this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ImageQuality, 0, 4, value));
			this.updateButton();
		}
		
		/// <summary>
		/// Same sequence as prev, but it jumps to the value propertyList.first() returns and sends
		/// that value to the camera.
		/// </summary>
		public override void first() {
			if (this.cameraController == null)
				return;

			uint value = this.propertyList.first();
			this.olc.CurrentValue = value;
			this.Invalidate();
			this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ImageQuality, 0, 4, value));
			this.updateButton();
		}
		
		/// <summary>
		/// Same sequence as prev, but it jumps to the value propertyList.last() returns and sends
		/// that value to the camera.
		/// </summary>
		public override void last() {
			if (this.cameraController == null)
				return;

			uint value = this.propertyList.last();
			this.olc.CurrentValue = value;
			this.Invalidate();
			this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_ImageQuality, 0, 4, value));
			this.updateButton();
		}
		
		/// <summary>
		/// These four checks go straight to propertyList and do not look at cameraController. They
		/// can therefore return true while prev, next, first and last still return without acting.
		/// </summary>
		public override bool canPrev() {
			return this.propertyList.canPrev();
		}
		
		public override bool canNext() {
			return this.propertyList.canNext();
		}
		
		public override bool canFirst() {
			return this.propertyList.canFirst();
		}
		
		public override bool canLast() {
			return this.propertyList.canLast();
		}
		
		/// <summary>
		/// Opens a settings dialog chosen by the camera model's type, placed over this control, and
		/// blocks until it closes. It does nothing without a controller, or when the model matches
		/// none of the listed types.
		/// </summary>
		public override void showSettingDialog() {
			if (this.cameraController == null)
				return;
			
			CameraModel cameraModel = this.cameraController.CameraModel;
			
			OLCSetImageQualityBase dialog = null;
			// Each branch tests with is, which also matches subclasses, so the first matching
			// branch wins; the order matters wherever one listed model type derives from another.
			// Several models share a dialog class: for example, CameraModelK350, K287, K285 and
			// K302 all get OLCSetImageQualityK287, and CameraModelD218 gets
			// OLCSetImageQualityK421. A model matching no branch leaves dialog null, and nothing
			// opens.
			if (cameraModel is CameraModelK281) {
				dialog = new OLCSetImageQualityK281();
			} else if (cameraModel is CameraModelK350) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK270) {
				dialog = new OLCSetImageQualityK176();
			} else if (cameraModel is CameraModelK286) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK288) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK287) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK250) {
				dialog = new OLCSetImageQualityK250();
			} else if (cameraModel is CameraModelK169) {
				dialog = new OLCSetImageQualityK169();
			} else if (cameraModel is CameraModelK234) {
				dialog = new OLCSetImageQualityK234();
			} else if (cameraModel is CameraModelK236) {
				dialog = new OLCSetImageQualityK236();
			} else if (cameraModel is CameraModelK254) {
				dialog = new OLCSetImageQualityK176();
			} else if (cameraModel is CameraModelK176) {
				dialog = new OLCSetImageQualityK176();
			} else if (cameraModel is CameraModelK190) {
				dialog = new OLCSetImageQualityK190();
			} else if (cameraModel is CameraModelK215) {
				dialog = new OLCSetImageQualityK169();
			} else if (cameraModel is CameraModelK261) {
				dialog = new OLCSetImageQualityK261();
			} else if (cameraModel is CameraModelK269) {
				dialog = new OLCSetImageQualityK281();
			} else if (cameraModel is CameraModelK285) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK301) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK302) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK325) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK324) {
				dialog = new OLCSetImageQualityK281();
			} else if (cameraModel is CameraModelK331) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK346) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK326) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK404) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK432) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK327) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK289) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK347) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK393) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelK382) {
				dialog = new OLCSetImageQualityK382();
			} else if (cameraModel is CameraModelK328) {
				dialog = new OLCSetImageQualityK281();
			} else if (cameraModel is CameraModelK349) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK405) {
				dialog = new OLCSetImageQualityK408();
			} else if (cameraModel is CameraModelK406) {
				dialog = new OLCSetImageQualityK287();
			} else if (cameraModel is CameraModelK408) {
				dialog = new OLCSetImageQualityK408();
			} else if (cameraModel is CameraModelK417) {
				dialog = new OLCSetImageQualityK408();
			} else if (cameraModel is CameraModelK422) {
				dialog = new OLCSetImageQualityK286();
			} else if (cameraModel is CameraModelEC412) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK424) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK433) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK436) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK468) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK465) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelK464) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelK450) {
				dialog = new OLCSetImageQualityK450();
			} else if (cameraModel is CameraModelK481) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelD218) {
				dialog = new OLCSetImageQualityK421();
			} else if (cameraModel is CameraModelK480) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelK487) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelK498) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK495) {
				dialog = new OLCSetImageQualityK495();
			} else if (cameraModel is CameraModelK496) {
				dialog = new OLCSetImageQualityK496();
			} else if (cameraModel is CameraModelK516) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelD227) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelK518) {
				dialog = new OLCSetImageQualityK464();
			} else if (cameraModel is CameraModelK421) {
				dialog = new OLCSetImageQualityK421();
			} else if (cameraModel is CameraModelK453) {
				dialog = new OLCSetImageQualityK421();
			} else if (cameraModel is CameraModelK428) {
				dialog = new OLCSetImageQualityK428();
			} else if (cameraModel is CameraModelEC811) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelEC812) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK437) {
				dialog = new OLCSetImageQualityEC412();
			} else if (cameraModel is CameraModelK435) {
				dialog = new OLCSetImageQualityEC412();
			}

			if (dialog != null) {
				// The dialog receives the same controller this control uses, before it is shown.
				dialog.SetCameraController(this.cameraController);
				// Left and Top are in the parent's coordinates, so the point is converted through
				// Parent to screen coordinates, which places the dialog's top-left corner over
				// this control. Parent is used without a null check, so the control must be placed
				// in a container before this runs.
				Point pt = this.Parent.PointToScreen(new Point(this.Left, this.Top));
				dialog.Left = pt.X;
				dialog.Top = pt.Y;
				// ShowDialog blocks until the dialog closes. A form shown modally is not disposed
				// when it closes, hence the explicit Dispose after it returns.
				dialog.ShowDialog();
				dialog.Dispose();
			}
		}
		
		/// <summary>
		/// Enter on a key-down message opens the dialog and returns true, so the key counts as
		/// handled and is not processed further.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			if ((msg.Msg == 0x0100) && (keyData == Keys.Return)) { // WM_KEYDOWN
				this.showSettingDialog();
				return true;
			} else {
				// Every other key or message goes to the base implementation unchanged.
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}
	}
}
