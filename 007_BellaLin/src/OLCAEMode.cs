/*
 * Shows the camera's AE (shooting) mode as an owner-drawn icon, lets the user step through the
 * modes the camera allows, and sends the chosen mode back to the camera. Initialize registers
 * image names for every mode value with an OLCWindow. setCameraController then hooks the camera
 * model's events and seeds the cached values. Property events arrive in updateValue, usually on a
 * non-UI thread, where they are cached and posted back to the UI thread. There, updateIconList
 * re-registers the photo or movie image set and updateIconValue picks the value to draw. The
 * cached m-fields are the shared state: AEMode_Unknown and -1 mean "not received yet" and hold
 * back redraws until filled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using EDSDKLib;

namespace BellaLin
{

	/// <summary>
	/// This is a OwnerDraw Control to show AE Mode.
	/// </summary>
	internal partial class OLCAEMode : OLCItem {

		/// <summary>
		/// Holds the image names to draw for each AE mode value in each state and the value
		/// currently drawn. The photo and movie code paths issue new registrations for the same
		/// mode values whenever the image set changes.
		/// </summary>
		private OLCWindow<uint> olc;
		/// <summary>
		/// The AE modes the camera currently accepts, filled by updateList. Its current value is
		/// kept equal to the displayed one, so stepping starts from what is on screen.
		/// </summary>
		private PropertyList<uint> propertyList;
		/// <summary>
		/// Null until setCameraController runs; OnLoad and the four step methods return early while
		/// it is null.
		/// </summary>
		private CameraController cameraController = null;

		/// <summary>
		/// Only builds the drawing setup. No camera value is read until setCameraController
		/// supplies a controller.
		/// </summary>
		public OLCAEMode() {
			Initialize();
		}

		/// <summary>
		/// Mode dial position. It is only cached and written to the console; it plays no part in
		/// choosing the icon.
		/// </summary>
		private uint mAeModeDial = EDSDK.AEMode_Unknown;
		/// <summary>
		/// AE mode from the select property. The values C1 to C3 keep the custom slot icon on
		/// screen whatever the photo or movie mode is.
		/// </summary>
		private uint mAeModeSelect = EDSDK.AEMode_Unknown;
		/// <summary>
		/// Photo AE mode, shown when the movie switch is zero and the select value is not a custom
		/// slot.
		/// </summary>
		private uint mAeMode = EDSDK.AEMode_Unknown;
		/// <summary>
		/// Movie AE mode. It is reset to AEMode_Unknown whenever it must be read again, which makes
		/// updateIconValue return early until a fresh value is cached.
		/// </summary>
		private uint mAeModeMovie = EDSDK.AEMode_Unknown;
		/// <summary>
		/// Movie switch status. Zero selects the photo image set and the photo mode; any other
		/// known value selects the movie set and the movie mode.
		/// </summary>
		private uint mFixedMovie = EDSDK.AEMode_Unknown;
		/// <summary>
		/// AE mode stored in custom slots C1, C2 and C3 at indexes 0 to 2. -1 means not received,
		/// and updateIconList waits until index 0 is filled.
		/// </summary>
		private int[] mAeModeCustom = { -1, -1, -1 };


		/// <summary>
		/// Sets up the parts that never depend on the camera: size, the stepping list and the
		/// images for every mode value. Each registration is an array of location key and image
		/// name pairs. Modes such as Auto or the scene modes register only normal and disabled
		/// images.
		/// </summary>
		private void Initialize() {
			Size = new Size(40, 32);

			// The list is marked cyclic, and the inherited wheel flag is set, before any values
			// exist; updateList fills the list later.
			propertyList = new PropertyList<uint>();
			propertyList.IsCyclic = true;
			mouseWheelReverse = true;

			olc = new OLCWindow<uint>();
			// Forwards this control's status changes to olc so its drawing state follows the
			// control's.
			this.StatusChanged += new System.EventHandler(olc.StatusChanged);

			// Registers a drawing position at the control's top-left corner and returns the key
			// that every image registration below refers to.
			string dfLocation = olc.addChildLocation(new Point(0, 0));

			olc.setOlcSize(this.Size);

			// P
			olc.addNormal(EDSDK.AEMode_Program, new String[] { dfLocation, "EU_MODE_P_N" });
			// Each mode registers its images under one value, with the suffix matching the add
			// method: _N normal, _R mouse over, _C focused, _D disabled.
			olc.addMouseOver(EDSDK.AEMode_Program, new String[] { dfLocation, "EU_MODE_P_R" });
			olc.addFocused(EDSDK.AEMode_Program, new String[] { dfLocation, "EU_MODE_P_C" });
			olc.addDisable(EDSDK.AEMode_Program, new String[] { dfLocation, "EU_MODE_P_D" });

			// Tv
			olc.addNormal(EDSDK.AEMode_Tv, new String[] { dfLocation, "EU_MODE_TV_N" });
			olc.addMouseOver(EDSDK.AEMode_Tv, new String[] { dfLocation, "EU_MODE_TV_R" });
			olc.addFocused(EDSDK.AEMode_Tv, new String[] { dfLocation, "EU_MODE_TV_C" });
			olc.addDisable(EDSDK.AEMode_Tv, new String[] { dfLocation, "EU_MODE_TV_D" });

			// Av
			olc.addNormal(EDSDK.AEMode_Av, new String[] { dfLocation, "EU_MODE_AV_N" });
			olc.addMouseOver(EDSDK.AEMode_Av, new String[] { dfLocation, "EU_MODE_AV_R" });
			olc.addFocused(EDSDK.AEMode_Av, new String[] { dfLocation, "EU_MODE_AV_C" });
			olc.addDisable(EDSDK.AEMode_Av, new String[] { dfLocation, "EU_MODE_AV_D" });

			// M
			olc.addNormal(EDSDK.AEMode_Manual, new String[] { dfLocation, "EU_MODE_M_N" });
			olc.addMouseOver(EDSDK.AEMode_Manual, new String[] { dfLocation, "EU_MODE_M_R" });
			olc.addFocused(EDSDK.AEMode_Manual, new String[] { dfLocation, "EU_MODE_M_C" });
			olc.addDisable(EDSDK.AEMode_Manual, new String[] { dfLocation, "EU_MODE_M_D" });

			// Bulb
			olc.addNormal(EDSDK.AEMode_Bulb, new String[] { dfLocation, "EU_MODE_BULB_N" });
			olc.addMouseOver(EDSDK.AEMode_Bulb, new String[] { dfLocation, "EU_MODE_BULB_R" });
			olc.addFocused(EDSDK.AEMode_Bulb, new String[] { dfLocation, "EU_MODE_BULB_C" });
			olc.addDisable(EDSDK.AEMode_Bulb, new String[] { dfLocation, "EU_MODE_BULB_D" });

			// Only normal and disabled images are registered for this value.
			olc.addNormal(EDSDK.AEMode_CreativeAuto, new String[] { dfLocation, "EU_MODE_A_DEP_N" });
			olc.addDisable(EDSDK.AEMode_CreativeAuto, new String[] { dfLocation, "EU_MODE_A_DEP_D" });

			// DEP
			olc.addNormal(EDSDK.AEMode_Dep, new String[] { dfLocation, "EU_MODE_DEP_N" });
			olc.addMouseOver(EDSDK.AEMode_Dep, new String[] { dfLocation, "EU_MODE_DEP_R" });
			olc.addFocused(EDSDK.AEMode_Dep, new String[] { dfLocation, "EU_MODE_DEP_C" });
			olc.addDisable(EDSDK.AEMode_Dep, new String[] { dfLocation, "EU_MODE_DEP_D" });

			// CINEMA
			olc.addNormal(EDSDK.AEMode_Cine, new String[] { dfLocation, "EU_MODE_DEP_N" }); //not supported images are not provided yet.
			// The cinema value borrows the DEP image names for all four states.
			olc.addMouseOver(EDSDK.AEMode_Cine, new String[] { dfLocation, "EU_MODE_DEP_R" });
			olc.addFocused(EDSDK.AEMode_Cine, new String[] { dfLocation, "EU_MODE_DEP_C" });
			olc.addDisable(EDSDK.AEMode_Cine, new String[] { dfLocation, "EU_MODE_DEP_D" });

			// Auto
			olc.addNormal(EDSDK.AEMode_Auto, new String[] { dfLocation, "EU_MODE_AUTO_N" });
			olc.addDisable(EDSDK.AEMode_Auto, new String[] { dfLocation, "EU_MODE_AUTO_D" });

			// Night Porter
			olc.addNormal(EDSDK.AEMode_Night, new String[] { dfLocation, "EU_MODE_NIGHT_N" });
			olc.addDisable(EDSDK.AEMode_Night, new String[] { dfLocation, "EU_MODE_NIGHT_D" });

			// Sports
			olc.addNormal(EDSDK.AEMode_Sports, new String[] { dfLocation, "EU_MODE_SPORTS_N" });
			olc.addDisable(EDSDK.AEMode_Sports, new String[] { dfLocation, "EU_MODE_SPORTS_D" });

			// Portrait
			olc.addNormal(EDSDK.AEMode_Portrait, new String[] { dfLocation, "EU_MODE_PORT_N" });
			olc.addDisable(EDSDK.AEMode_Portrait, new String[] { dfLocation, "EU_MODE_PORT_D" });

			// Scenery
			olc.addNormal(EDSDK.AEMode_Landscape, new String[] { dfLocation, "EU_MODE_SCENERY_N" });
			olc.addDisable(EDSDK.AEMode_Landscape, new String[] { dfLocation, "EU_MODE_SCENERY_D" });

			// Close-Up
			olc.addNormal(EDSDK.AEMode_Closeup, new String[] { dfLocation, "EU_MODE_CLOSE_N" });
			olc.addDisable(EDSDK.AEMode_Closeup, new String[] { dfLocation, "EU_MODE_CLOSE_D" });

			// Strobo
			olc.addNormal(EDSDK.AEMode_FlashNoAuto, new String[] { dfLocation, "EU_MODE_STOROBO_N" });
			olc.addDisable(EDSDK.AEMode_FlashNoAuto, new String[] { dfLocation, "EU_MODE_STOROBO_D" });

			// C1
			olc.addNormal(EDSDK.AEMode_C1, new String[] { dfLocation, "EU_MODE_C1_N" });
			olc.addMouseOver(EDSDK.AEMode_C1, new String[] { dfLocation, "EU_MODE_C1_R" });
			olc.addFocused(EDSDK.AEMode_C1, new String[] { dfLocation, "EU_MODE_C1_C" });
			olc.addDisable(EDSDK.AEMode_C1, new String[] { dfLocation, "EU_MODE_C1_D" });

			// C2
			olc.addNormal(EDSDK.AEMode_C2, new String[] { dfLocation, "EU_MODE_C2_N" });
			olc.addMouseOver(EDSDK.AEMode_C2, new String[] { dfLocation, "EU_MODE_C2_R" });
			olc.addFocused(EDSDK.AEMode_C2, new String[] { dfLocation, "EU_MODE_C2_C" });
			olc.addDisable(EDSDK.AEMode_C2, new String[] { dfLocation, "EU_MODE_C2_D" });

			// C3
			olc.addNormal(EDSDK.AEMode_C3, new String[] { dfLocation, "EU_MODE_C3_N" });
			olc.addMouseOver(EDSDK.AEMode_C3, new String[] { dfLocation, "EU_MODE_C3_R" });
			olc.addFocused(EDSDK.AEMode_C3, new String[] { dfLocation, "EU_MODE_C3_C" });
			olc.addDisable(EDSDK.AEMode_C3, new String[] { dfLocation, "EU_MODE_C3_D" });

			olc.addDisable(EDSDK.AEMode_Cine, new String[] { dfLocation, "EU_MODE_DEP_D" });

			// CA
			olc.addNormal(EDSDK.AEMode_CA, new String[] { dfLocation, "EU_MODE_CREATIVE_AUTO_N" });
			olc.addDisable(EDSDK.AEMode_CA, new String[] { dfLocation, "EU_MODE_CREATIVE_AUTO_D" });

			// Movie
			olc.addNormal(EDSDK.AEMode_Movie, new String[] { dfLocation, "EU_MODE_MOVIE_N" });
			olc.addDisable(EDSDK.AEMode_Movie, new String[] { dfLocation, "EU_MODE_MOVIE_D" });

			// Auto+
			olc.addNormal(EDSDK.AEMode_AutoPlus, new String[] { dfLocation, "EU_MODE_AUTO_PLUS_N" });
			olc.addMouseOver(EDSDK.AEMode_AutoPlus, new String[] { dfLocation, "EU_MODE_AUTO_PLUS_R" });
			olc.addFocused(EDSDK.AEMode_AutoPlus, new String[] { dfLocation, "EU_MODE_AUTO_PLUS_C" });
			olc.addDisable(EDSDK.AEMode_AutoPlus, new String[] { dfLocation, "EU_MODE_AUTO_PLUS_D" });

			// Holding Night View
			olc.addNormal(EDSDK.AEMode_HoldingsNightView, new String[] { dfLocation, "EU_MODE_HOLDINGS_NIGHT_VIEW_N" });
			olc.addDisable(EDSDK.AEMode_HoldingsNightView, new String[] { dfLocation, "EU_MODE_HOLDINGS_NIGHT_VIEW_D" });

			// Auto HDR
			olc.addNormal(EDSDK.AEMode_AutoHDR, new String[] { dfLocation, "EU_MODE_AUTO_HDR_N" });
			olc.addDisable(EDSDK.AEMode_AutoHDR, new String[] { dfLocation, "EU_MODE_AUTO_HDR_D" });

			// Child
			olc.addNormal(EDSDK.AEMode_Child, new String[] { dfLocation, "EU_MODE_CHILD_N" });
			olc.addDisable(EDSDK.AEMode_Child, new String[] { dfLocation, "EU_MODE_CHILD_D" });

			// Cooking
			olc.addNormal(EDSDK.AEMode_Cooking, new String[] { dfLocation, "EU_MODE_COOKING_N" });
			olc.addDisable(EDSDK.AEMode_Cooking, new String[] { dfLocation, "EU_MODE_COOKING_D" });

			// Candlelight
			olc.addNormal(EDSDK.AEMode_Candlelight, new String[] { dfLocation, "EU_MODE_CANDLELIGHT_N" });
			olc.addDisable(EDSDK.AEMode_Candlelight, new String[] { dfLocation, "EU_MODE_CANDLELIGHT_D" });

			// Soft Focus
			olc.addNormal(EDSDK.AEMode_SoftFocus, new String[] { dfLocation, "EU_MODE_SOFT_N" });
			olc.addMouseOver(EDSDK.AEMode_SoftFocus, new String[] { dfLocation, "EU_MODE_SOFT_R" });
			olc.addFocused(EDSDK.AEMode_SoftFocus, new String[] { dfLocation, "EU_MODE_SOFT_C" });
			olc.addDisable(EDSDK.AEMode_SoftFocus, new String[] { dfLocation, "EU_MODE_SOFT_D" });

			// Monochrome
			olc.addNormal(EDSDK.AEMode_Monochrome, new String[] { dfLocation, "EU_MODE_MONOCHROME_N" });
			olc.addMouseOver(EDSDK.AEMode_Monochrome, new String[] { dfLocation, "EU_MODE_MONOCHROME_R" });
			olc.addFocused(EDSDK.AEMode_Monochrome, new String[] { dfLocation, "EU_MODE_MONOCHROME_C" });
			olc.addDisable(EDSDK.AEMode_Monochrome, new String[] { dfLocation, "EU_MODE_MONOCHROME_D" });

			// Toy camera
			olc.addNormal(EDSDK.AEMode_Toy, new String[] { dfLocation, "EU_MODE_TOY_N" });
			olc.addMouseOver(EDSDK.AEMode_Toy, new String[] { dfLocation, "EU_MODE_TOY_R" });
			olc.addFocused(EDSDK.AEMode_Toy, new String[] { dfLocation, "EU_MODE_TOY_C" });
			olc.addDisable(EDSDK.AEMode_Toy, new String[] { dfLocation, "EU_MODE_TOY_D" });

			// Fisheye effect
			olc.addNormal(EDSDK.AEMode_Fisheye, new String[] { dfLocation, "EU_MODE_FISHEYE_N" });
			olc.addMouseOver(EDSDK.AEMode_Fisheye, new String[] { dfLocation, "EU_MODE_FISHEYE_R" });
			olc.addFocused(EDSDK.AEMode_Fisheye, new String[] { dfLocation, "EU_MODE_FISHEYE_C" });
			olc.addDisable(EDSDK.AEMode_Fisheye, new String[] { dfLocation, "EU_MODE_FISHEYE_D" });

			// Watercolor painting effect
			olc.addNormal(EDSDK.AEMode_WatercolorPainting, new String[] { dfLocation, "EU_MODE_WATERCOLOR_PAINT_N" });
			olc.addMouseOver(EDSDK.AEMode_WatercolorPainting, new String[] { dfLocation, "EU_MODE_WATERCOLOR_PAINT_R" });
			olc.addFocused(EDSDK.AEMode_WatercolorPainting, new String[] { dfLocation, "EU_MODE_WATERCOLOR_PAINT_C" });
			olc.addDisable(EDSDK.AEMode_WatercolorPainting, new String[] { dfLocation, "EU_MODE_WATERCOLOR_PAINT_D" });

			// Miniature effect
			olc.addNormal(EDSDK.AEMode_MiniatureEffect, new String[] { dfLocation, "EU_MODE_MINI_N" });
			olc.addMouseOver(EDSDK.AEMode_MiniatureEffect, new String[] { dfLocation, "EU_MODE_MINI_R" });
			olc.addFocused(EDSDK.AEMode_MiniatureEffect, new String[] { dfLocation, "EU_MODE_MINI_C" });
			olc.addDisable(EDSDK.AEMode_MiniatureEffect, new String[] { dfLocation, "EU_MODE_MINI_D" });

			// HDR Standard
			olc.addNormal(EDSDK.AEMode_HDRStandard, new String[] { dfLocation, "EU_MODE_HDR_STANDARD_N" });
			olc.addMouseOver(EDSDK.AEMode_HDRStandard, new String[] { dfLocation, "EU_MODE_HDR_STANDARD_R" });
			olc.addFocused(EDSDK.AEMode_HDRStandard, new String[] { dfLocation, "EU_MODE_HDR_STANDARD_C" });
			olc.addDisable(EDSDK.AEMode_HDRStandard, new String[] { dfLocation, "EU_MODE_HDR_STANDARD_D" });

			// HDR Vivid
			olc.addNormal(EDSDK.AEMode_HDRVivid, new String[] { dfLocation, "EU_MODE_HDR_VIVID_N" });
			olc.addMouseOver(EDSDK.AEMode_HDRVivid, new String[] { dfLocation, "EU_MODE_HDR_VIVID_R" });
			olc.addFocused(EDSDK.AEMode_HDRVivid, new String[] { dfLocation, "EU_MODE_HDR_VIVID_C" });
			olc.addDisable(EDSDK.AEMode_HDRVivid, new String[] { dfLocation, "EU_MODE_HDR_VIVID_D" });

			// HDR bold
			olc.addNormal(EDSDK.AEMode_HDRBold, new String[] { dfLocation, "EU_MODE_HDR_BOLD_N" });
			olc.addMouseOver(EDSDK.AEMode_HDRBold, new String[] { dfLocation, "EU_MODE_HDR_BOLD_R" });
			olc.addFocused(EDSDK.AEMode_HDRBold, new String[] { dfLocation, "EU_MODE_HDR_BOLD_C" });
			olc.addDisable(EDSDK.AEMode_HDRBold, new String[] { dfLocation, "EU_MODE_HDR_BOLD_D" });

			// HDR embossed
			olc.addNormal(EDSDK.AEMode_HDREmbossed, new String[] { dfLocation, "EU_MODE_HDR_EMBOSSED_N" });
			olc.addMouseOver(EDSDK.AEMode_HDREmbossed, new String[] { dfLocation, "EU_MODE_HDR_EMBOSSED_R" });
			olc.addFocused(EDSDK.AEMode_HDREmbossed, new String[] { dfLocation, "EU_MODE_HDR_EMBOSSED_C" });
			olc.addDisable(EDSDK.AEMode_HDREmbossed, new String[] { dfLocation, "EU_MODE_HDR_EMBOSSED_D" });

			// Fantasy!
			olc.addNormal(EDSDK.AEMode_Fantasy, new String[] { dfLocation, "EU_MODE_MOVIE_FANTASY_N" });
			olc.addMouseOver(EDSDK.AEMode_Fantasy, new String[] { dfLocation, "EU_MODE_MOVIE_FANTASY_R" });
			olc.addFocused(EDSDK.AEMode_Fantasy, new String[] { dfLocation, "EU_MODE_MOVIE_FANTASY_C" });
			olc.addDisable(EDSDK.AEMode_Fantasy, new String[] { dfLocation, "EU_MODE_MOVIE_FANTASY_D" });

			// Old!
			olc.addNormal(EDSDK.AEMode_Old, new String[] { dfLocation, "EU_MODE_MOVIE_OLD_N" });
			olc.addMouseOver(EDSDK.AEMode_Old, new String[] { dfLocation, "EU_MODE_MOVIE_OLD_R" });
			olc.addFocused(EDSDK.AEMode_Old, new String[] { dfLocation, "EU_MODE_MOVIE_OLD_C" });
			olc.addDisable(EDSDK.AEMode_Old, new String[] { dfLocation, "EU_MODE_MOVIE_OLD_D" });

			// Memory
			olc.addNormal(EDSDK.AEMode_Memory, new String[] { dfLocation, "EU_MODE_MOVIE_MEMORY_N" });
			olc.addMouseOver(EDSDK.AEMode_Memory, new String[] { dfLocation, "EU_MODE_MOVIE_MEMORY_R" });
			olc.addFocused(EDSDK.AEMode_Memory, new String[] { dfLocation, "EU_MODE_MOVIE_MEMORY_C" });
			olc.addDisable(EDSDK.AEMode_Memory, new String[] { dfLocation, "EU_MODE_MOVIE_MEMORY_D" });

			// Direct monochrome
			olc.addNormal(EDSDK.AEMode_DirectMonochrome, new String[] { dfLocation, "EU_MODE_MOVIE_DIRECTMONO_N" });
			olc.addMouseOver(EDSDK.AEMode_DirectMonochrome, new String[] { dfLocation, "EU_MODE_MOVIE_DIRECTMONO_R" });
			olc.addFocused(EDSDK.AEMode_DirectMonochrome, new String[] { dfLocation, "EU_MODE_MOVIE_DIRECTMONO_C" });
			olc.addDisable(EDSDK.AEMode_DirectMonochrome, new String[] { dfLocation, "EU_MODE_MOVIE_DIRECTMONO_D" });

			// Miniature effect movie
			olc.addNormal(EDSDK.AEMode_MiniatureEffectMovie, new String[] { dfLocation, "EU_MODE_MOVIE_MINI_N" });
			olc.addMouseOver(EDSDK.AEMode_MiniatureEffectMovie, new String[] { dfLocation, "EU_MODE_MOVIE_MINI_R" });
			olc.addFocused(EDSDK.AEMode_MiniatureEffectMovie, new String[] { dfLocation, "EU_MODE_MOVIE_MINI_C" });
			olc.addDisable(EDSDK.AEMode_MiniatureEffectMovie, new String[] { dfLocation, "EU_MODE_MOVIE_MINI_D" });

			// Panning Assist
			olc.addNormal(EDSDK.AEMode_PanningMovie, new String[] { dfLocation, "EU_MODE_PANNING_ASSIST_N" });
			olc.addMouseOver(EDSDK.AEMode_PanningMovie, new String[] { dfLocation, "EU_MODE_PANNING_ASSIST_R" });
			olc.addFocused(EDSDK.AEMode_PanningMovie, new String[] { dfLocation, "EU_MODE_PANNING_ASSIST_C" });
			olc.addDisable(EDSDK.AEMode_PanningMovie, new String[] { dfLocation, "EU_MODE_PANNING_ASSIST_D" });

			// Group photo
			olc.addNormal(EDSDK.AEMode_GroupPhoto, new String[] { dfLocation, "EU_MODE_GROUP_PHOTO_N" });
			olc.addMouseOver(EDSDK.AEMode_GroupPhoto, new String[] { dfLocation, "EU_MODE_GROUP_PHOTO_R" });
			olc.addFocused(EDSDK.AEMode_GroupPhoto, new String[] { dfLocation, "EU_MODE_GROUP_PHOTO_C" });
			olc.addDisable(EDSDK.AEMode_GroupPhoto, new String[] { dfLocation, "EU_MODE_GROUP_PHOTO_D" });

			// HDR Movie
			olc.addNormal(EDSDK.AEMode_MovieHDR, new String[] { dfLocation, "EU_MODE_MOVIE_HDR_N" });
			olc.addMouseOver(EDSDK.AEMode_MovieHDR, new String[] { dfLocation, "EU_MODE_MOVIE_HDR_R" });
			olc.addFocused(EDSDK.AEMode_MovieHDR, new String[] { dfLocation, "EU_MODE_MOVIE_HDR_C" });
			olc.addDisable(EDSDK.AEMode_MovieHDR, new String[] { dfLocation, "EU_MODE_MOVIE_HDR_D" });

			// Self Portrait
			olc.addNormal(EDSDK.AEMode_SelfPortrait, new String[] { dfLocation, "EU_MODE_SELF_PORTRAIT_N" });
			olc.addMouseOver(EDSDK.AEMode_SelfPortrait, new String[] { dfLocation, "EU_MODE_SELF_PORTRAIT_R" });
			olc.addFocused(EDSDK.AEMode_SelfPortrait, new String[] { dfLocation, "EU_MODE_SELF_PORTRAIT_C" });
			olc.addDisable(EDSDK.AEMode_SelfPortrait, new String[] { dfLocation, "EU_MODE_SELF_PORTRAIT_D" });

			// Plus-movie Auto
			olc.addNormal(EDSDK.AEMode_PlusMovieAuto, new String[] { dfLocation, "EU_MODE_PLUS_MOVIE_AUTO_N" });
			olc.addMouseOver(EDSDK.AEMode_PlusMovieAuto, new String[] { dfLocation, "EU_MODE_PLUS_MOVIE_AUTO_R" });
			olc.addFocused(EDSDK.AEMode_PlusMovieAuto, new String[] { dfLocation, "EU_MODE_PLUS_MOVIE_AUTO_C" });
			olc.addDisable(EDSDK.AEMode_PlusMovieAuto, new String[] { dfLocation, "EU_MODE_PLUS_MOVIE_AUTO_D" });

			// Smoothskin
			olc.addNormal(EDSDK.AEMode_SmoothSkin, new String[] { dfLocation, "EU_MODE_SMOOTH_SKIN_N" });
			olc.addMouseOver(EDSDK.AEMode_SmoothSkin, new String[] { dfLocation, "EU_MODE_SMOOTH_SKIN_R" });
			olc.addFocused(EDSDK.AEMode_SmoothSkin, new String[] { dfLocation, "EU_MODE_SMOOTH_SKIN_C" });
			olc.addDisable(EDSDK.AEMode_SmoothSkin, new String[] { dfLocation, "EU_MODE_SMOOTH_SKIN_D" });

			// Panorama
#pragma warning disable CS0612 // Type or member is obsolete
			olc.addNormal(EDSDK.AEMode_Panorama, new String[] { dfLocation, "EU_MODE_PANORAMA_N" });
			olc.addMouseOver(EDSDK.AEMode_Panorama, new String[] { dfLocation, "EU_MODE_PANORAMA_R" });
			olc.addFocused(EDSDK.AEMode_Panorama, new String[] { dfLocation, "EU_MODE_PANORAMA_C" });
			olc.addDisable(EDSDK.AEMode_Panorama, new String[] { dfLocation, "EU_MODE_PANORAMA_D" });
#pragma warning restore CS0612 // Type or member is obsolete

			// Silent
			olc.addNormal(EDSDK.AEMode_SilentCreative, new String[] { dfLocation, "EU_MODE_SILENT_N" });
			olc.addMouseOver(EDSDK.AEMode_SilentCreative, new String[] { dfLocation, "EU_MODE_SILENT_R" });
			olc.addFocused(EDSDK.AEMode_SilentCreative, new String[] { dfLocation, "EU_MODE_SILENT_C" });
			olc.addDisable(EDSDK.AEMode_SilentCreative, new String[] { dfLocation, "EU_MODE_SILENT_D" });

			// Fv
			olc.addNormal(EDSDK.AEMode_FrameVariation, new String[] { dfLocation, "EU_MODE_FV_N" });
			olc.addMouseOver(EDSDK.AEMode_FrameVariation, new String[] { dfLocation, "EU_MODE_FV_R" });
			olc.addFocused(EDSDK.AEMode_FrameVariation, new String[] { dfLocation, "EU_MODE_FV_C" });
			olc.addDisable(EDSDK.AEMode_FrameVariation, new String[] { dfLocation, "EU_MODE_FV_D" });


            // Movie Shake
            olc.addNormal(EDSDK.AEMode_MovieShake, new String[] { dfLocation, "EU_MODE_MOVIE_SHAKE_N" });
            olc.addMouseOver(EDSDK.AEMode_MovieShake, new String[] { dfLocation, "EU_MODE_MOVIE_SHAKE_R" });
            olc.addFocused(EDSDK.AEMode_MovieShake, new String[] { dfLocation, "EU_MODE_MOVIE_SHAKE_C" });
            olc.addDisable(EDSDK.AEMode_MovieShake, new String[] { dfLocation, "EU_MODE_MOVIE_SHAKE_D" });

            // Movie Review
            olc.addNormal(EDSDK.AEMode_MovieReview, new String[] { dfLocation, "EU_MODE_MOVIE_REVIEW_N" });
            olc.addMouseOver(EDSDK.AEMode_MovieReview, new String[] { dfLocation, "EU_MODE_MOVIE_REVIEW_R" });
            olc.addFocused(EDSDK.AEMode_MovieReview, new String[] { dfLocation, "EU_MODE_MOVIE_REVIEW_C" });
            olc.addDisable(EDSDK.AEMode_MovieReview, new String[] { dfLocation, "EU_MODE_MOVIE_REVIEW_D" });

            // Movie Beautiful Skin
            olc.addNormal(EDSDK.AEMode_MovieBeautifulSkin, new String[] { dfLocation, "EU_MODE_MOVIE_BEAUTIFUL_SKIN_N" });
            olc.addMouseOver(EDSDK.AEMode_MovieBeautifulSkin, new String[] { dfLocation, "EU_MODE_MOVIE_BEAUTIFUL_SKIN_R" });
            olc.addFocused(EDSDK.AEMode_MovieBeautifulSkin, new String[] { dfLocation, "EU_MODE_MOVIE_BEAUTIFUL_SKIN_C" });
            olc.addDisable(EDSDK.AEMode_MovieBeautifulSkin, new String[] { dfLocation, "EU_MODE_MOVIE_BEAUTIFUL_SKIN_D" });

            // Program is drawn until camera values arrive; updateIconValue overwrites it once
            // every cache is known.
            olc.CurrentValue = EDSDK.AEMode_Program;
		}

		/// <summary>
		/// Connects the control to a camera and brings the caches up to date. The handlers are
		/// added with +=, so calling this twice would subscribe them twice.
		/// </summary>
		public void setCameraController(CameraController cameraController) {
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += this.updateValue;
			this.cameraController.CameraModel.PropertyDescChanged += this.updateList;
			// When the model reports icon type 1, further registrations are added for the Auto
			// value, using the Auto+ image names after the ones made in Initialize.
			if (this.cameraController.CameraModel.TypeOfAEModeIcon == 1) {
				String dfLocation = olc.addChildLocation(new Point(0, 0));
				olc.addNormal(EDSDK.AEMode_Auto, new String[] { dfLocation, "EU_MODE_AUTO_PLUS_N" });
				olc.addDisable(EDSDK.AEMode_Auto, new String[] { dfLocation, "EU_MODE_AUTO_PLUS_D" });
			}
			// Requests a fresh read of the mode dial position from the camera.
			this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_ModeDialPosition, 0));

			// Seeds the caches straight from the model, so the icon can be built without waiting
			// for events.
			mAeMode = this.cameraController.CameraModel.AEMode;
			mAeModeSelect = this.cameraController.CameraModel.AEModeSelect;
			mFixedMovie = this.cameraController.CameraModel.MovieSwStatus;
			mAeModeDial = this.cameraController.CameraModel.ModeDialPosition;
			// Copies as many elements as the model's array holds into the three-slot cache, so
			// that array must not be longer than three.
			Array.Copy(this.cameraController.CameraModel.AEModeCustom, mAeModeCustom, this.cameraController.CameraModel.AEModeCustom.Length);
			// updateIconList clears mAeModeMovie and requests it again. The next two lines must
			// therefore come after it, to restore the value and draw.
			updateIconList();

			mAeModeMovie = this.cameraController.CameraModel.AEModeMovie;
			// From the UI thread this goes straight to updateIconValue. From another thread the
			// value equals the cache just restored, so nothing is posted.
			updateValue(this, new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0, this.cameraController.CameraModel.AEModeMovie));
		}

		/// <summary>
		/// After loading, fills the selectable list from the camera's current AE mode description
		/// and requests the movie switch status. Without a controller nothing is loaded.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if (this.cameraController == null) return;
			var _propertyDesc = cameraController.CameraModel.AEModeSelectDesc;
			updateList(this, new PropertyDescChangedEventArgs(EDSDK.PropID_AEModeSelect, _propertyDesc));
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieSwStatus, 0));
		}


		/// <summary>
		/// Chooses the value to display from the caches and pushes it to both olc and propertyList,
		/// so drawing and stepping agree. Example: select Tv, movie switch 1 and movie mode M give
		/// M, drawn with whatever images changeMovieIcon registered for M.
		/// </summary>
		private void updateIconValue() {
			// Any unknown input returns early. This is how a pending movie-mode read delays the
			// redraw.
			if (mAeModeSelect == EDSDK.AEMode_Unknown
					|| mAeMode == EDSDK.AEMode_Unknown
					|| mAeModeMovie == EDSDK.AEMode_Unknown
					|| mFixedMovie == EDSDK.AEMode_Unknown) return;

			uint value;
			switch (mAeModeSelect) {
				case EDSDK.AEMode_C1:
				case EDSDK.AEMode_C2:
				case EDSDK.AEMode_C3:
					value = mAeModeSelect;
					// On cameras where IsAfterEC412 is false and movie mode is on, a custom slot
					// whose stored mode differs from the movie mode gets its image rebuilt from
					// the live movie mode.
					if (!cameraController.CameraModel.IsAfterEC412
							&& mFixedMovie != 0) {
						// Maps C1, C2 and C3 to indexes 0, 1 and 2 of mAeModeCustom.
						int id = (mAeModeSelect == EDSDK.AEMode_C1) ? 0 : ((mAeModeSelect == EDSDK.AEMode_C2) ? 1 : 2);
						if (mAeModeCustom[id] != mAeModeMovie) {
							pattern2MovieIcon();
						}
					}
					break;
				default:
					if (mFixedMovie != 0) {
						value = mAeModeMovie;
					}
					else {
						value = mAeMode;
					}
					break;
			}
			// Both are set so that the next prev or next starts from the value on screen.
			olc.CurrentValue = value;
			propertyList.CurrentValue = value;
			updateButton();

			Invalidate();
		}

		/// <summary>
		/// Gives the image-name prefix for the small sub-dial image drawn beside a photo custom
		/// slot icon. Only P, Tv, Av, M, Bulb and Fv have a prefix; any other mode gets none.
		/// </summary>
		private String aemodeSubIcon(uint ae) {
			String str = "";
			switch (ae) {
				case EDSDK.AEMode_Av:
					str = "EU_MODE_S_AV";
					break;
				case EDSDK.AEMode_Tv:
					str = "EU_MODE_S_TV";
					break;
				case EDSDK.AEMode_Bulb:
					str = "EU_MODE_S_BULB";
					break;
				case EDSDK.AEMode_Manual:
					str = "EU_MODE_S_M";
					break;
				case EDSDK.AEMode_Program:
					str = "EU_MODE_S_P";
					break;
				case EDSDK.AEMode_FrameVariation:
					str = "EU_MODE_S_FV";
					break;
			}
			return str;
		}
		/// <summary>
		/// Registers the photo image set: photo images for P, Tv, Av, M and Auto+, and two images
		/// per state for C1 to C3. Example: with mAeModeCustom[0] equal to AEMode_Av, C1 in the
		/// normal state draws EU_MODE_C1_N at x 0 and EU_MODE_S_AV_N at x 21.
		/// </summary>
		private void changePhotoIcon() {
			String icon = "";

			String locationDefault = olc.addChildLocation(new Point(0, 0));
			// A second drawing position 21 pixels to the right, used only for the custom slots'
			// sub-dial images.
			String locationSubDial = olc.addChildLocation(new Point(21, 0));

			//normal P
			olc.addNormal(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_P_N" });
			olc.addMouseOver(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_P_R" });
			olc.addFocused(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_P_C" });
			olc.addDisable(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_P_D" });

			//normal Tv
			olc.addNormal(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_TV_N" });
			olc.addMouseOver(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_TV_R" });
			olc.addFocused(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_TV_C" });
			olc.addDisable(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_TV_D" });

			//normal Av
			olc.addNormal(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_AV_N" });
			olc.addMouseOver(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_AV_R" });
			olc.addFocused(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_AV_C" });
			olc.addDisable(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_AV_D" });

			//normal M
			olc.addNormal(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_M_N" });
			olc.addMouseOver(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_M_R" });
			olc.addFocused(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_M_C" });
			olc.addDisable(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_M_D" });

			// Auto+
			olc.addNormal(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_AUTO_PLUS_N" });
			olc.addMouseOver(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_AUTO_PLUS_R" });
			olc.addFocused(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_AUTO_PLUS_C" });
			olc.addDisable(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_AUTO_PLUS_D" });

			//C1
			icon = aemodeSubIcon((uint)mAeModeCustom[0]);
			// The array holds two location and name pairs, so each state draws the slot image and
			// then the sub image.
			olc.addNormal(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_C1_N", locationSubDial, icon + "_N" });
			olc.addMouseOver(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_C1_R", locationSubDial, icon + "_R" });
			olc.addFocused(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_C1_C", locationSubDial, icon + "_C" });
			olc.addDisable(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_C1_D", locationSubDial, icon + "_D" });

			//C2
			icon = aemodeSubIcon((uint)mAeModeCustom[1]);
			olc.addNormal(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_C2_N", locationSubDial, icon + "_N" });
			olc.addMouseOver(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_C2_R", locationSubDial, icon + "_R" });
			olc.addFocused(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_C2_C", locationSubDial, icon + "_C" });
			olc.addDisable(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_C2_D", locationSubDial, icon + "_D" });

			//C3
			icon = aemodeSubIcon((uint)mAeModeCustom[2]);
			olc.addNormal(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_C3_N", locationSubDial, icon + "_N" });
			olc.addMouseOver(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_C3_R", locationSubDial, icon + "_R" });
			olc.addFocused(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_C3_C", locationSubDial, icon + "_C" });
			olc.addDisable(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_C3_D", locationSubDial, icon + "_D" });
		}
		/// <summary>
		/// Gives the short label used in movie custom slot image names. Every mode except M, Av and
		/// Tv falls back to P.
		/// </summary>
		private String aemodeLavel(uint ae) {
			String lavel = "";
			switch (ae) {
				case EDSDK.AEMode_Manual:
					lavel = "M";
					break;
				case EDSDK.AEMode_Av:
					lavel = "Av";
					break;
				case EDSDK.AEMode_Tv:
					lavel = "Tv";
					break;
				default:
					lavel = "P";
					break;
			}
			return lavel;
		}
		/// <summary>
		/// Registers the movie image set over the same mode values the photo set uses. Flipping the
		/// movie switch therefore changes only which images those values draw.
		/// </summary>
		private void changeMovieIcon() {
			String icon = "";

			String locationDefault = olc.addChildLocation(new Point(0, 0));

			// movie
			if (cameraController.CameraModel.SlowFastMode == 1u) {

				// SlowFastMode equal to 1 selects the slow/fast images for P, M, Av and Tv; any
				// other value selects the plain movie images.
				olc.addNormal(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_N" });
				olc.addMouseOver(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_R" });
				olc.addFocused(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_C" });
				olc.addDisable(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_D" });

				olc.addNormal(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_M_N" });
				olc.addMouseOver(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_M_R" });
				olc.addFocused(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_M_C" });
				olc.addDisable(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_M_D" });

				olc.addNormal(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_AV_N" });
				olc.addMouseOver(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_AV_R" });
				olc.addFocused(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_AV_C" });
				olc.addDisable(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_AV_D" });

				olc.addNormal(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_TV_N" });
				olc.addMouseOver(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_TV_R" });
				olc.addFocused(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_TV_C" });
				olc.addDisable(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_SLOWFAST_TV_D" });
			}
			else {
				olc.addNormal(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_N" });
				olc.addMouseOver(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_R" });
				olc.addFocused(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_C" });
				olc.addDisable(EDSDK.AEMode_Program, new String[] { locationDefault, "EU_MODE_MOVIE_D" });

				olc.addNormal(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_MANUAL_N" });
				olc.addMouseOver(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_MANUAL_R" });
				olc.addFocused(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_MANUAL_C" });
				olc.addDisable(EDSDK.AEMode_Manual, new String[] { locationDefault, "EU_MODE_MOVIE_MANUAL_D" });

				olc.addNormal(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_AV_N" });
				olc.addMouseOver(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_AV_R" });
				olc.addFocused(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_AV_C" });
				olc.addDisable(EDSDK.AEMode_Av, new String[] { locationDefault, "EU_MODE_MOVIE_AV_D" });

				olc.addNormal(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_TV_N" });
				olc.addMouseOver(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_TV_R" });
				olc.addFocused(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_TV_C" });
				olc.addDisable(EDSDK.AEMode_Tv, new String[] { locationDefault, "EU_MODE_MOVIE_TV_D" });
			}

			// Auto+ gets its own movie image only when IsAfterEC412 is true; otherwise it reuses
			// the plain movie images.
			if (cameraController.CameraModel.IsAfterEC412) {
				olc.addNormal(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_AUTO_PLUS_N" });
				olc.addMouseOver(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_AUTO_PLUS_R" });
				olc.addFocused(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_AUTO_PLUS_C" });
				olc.addDisable(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_AUTO_PLUS_D" });
			} else {
				olc.addNormal(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_N" });
				olc.addMouseOver(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_R" });
				olc.addFocused(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_C" });
				olc.addDisable(EDSDK.AEMode_AutoPlus, new String[] { locationDefault, "EU_MODE_MOVIE_D" });
			}

			// Movie custom slots draw a single image named by slot and label, with no sub-dial
			// image. Example: slot 2 holding Tv gives EU_MODE_MOVIE_C2Tv_N, and a slot holding
			// Bulb falls back to the P label.
			icon = aemodeLavel((uint)mAeModeCustom[0]);
			olc.addNormal(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_N" });
			olc.addMouseOver(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_R" });
			olc.addFocused(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_C" });
			olc.addDisable(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_D" });

			icon = aemodeLavel((uint)mAeModeCustom[1]);
			olc.addNormal(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_N" });
			olc.addMouseOver(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_R" });
			olc.addFocused(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_C" });
			olc.addDisable(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_D" });

			icon = aemodeLavel((uint)mAeModeCustom[2]);
			olc.addNormal(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_N" });
			olc.addMouseOver(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_R" });
			olc.addFocused(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_C" });
			olc.addDisable(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_D" });
		}

		/// <summary>
		/// Rebuilds the images of only the custom slot the camera currently selects, labelled by
		/// the camera's current movie mode rather than the slot's stored mode. It reads both values
		/// from the model, not the caches, and registers nothing when the select value is not C1,
		/// C2 or C3.
		/// </summary>
		private void pattern2MovieIcon() {
			String icon = "";
			switch (cameraController.CameraModel.AEModeMovie) {
				case EDSDK.AEMode_Manual:
					icon = "M";
					break;
				case EDSDK.AEMode_Av:
					icon = "Av";
					break;
				case EDSDK.AEMode_Tv:
					icon = "Tv";
					break;
				default:
					icon = "P";
					break;
			}
			String locationDefault = olc.addChildLocation(new Point(0, 0));
			switch (cameraController.CameraModel.AEModeSelect) {
				case EDSDK.AEMode_C1:
					olc.addNormal(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_N" });
					olc.addMouseOver(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_R" });
					olc.addFocused(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_C" });
					olc.addDisable(EDSDK.AEMode_C1, new String[] { locationDefault, "EU_MODE_MOVIE_C1" + icon + "_D" });
					break;
				case EDSDK.AEMode_C2:
					olc.addNormal(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_N" });
					olc.addMouseOver(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_R" });
					olc.addFocused(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_C" });
					olc.addDisable(EDSDK.AEMode_C2, new String[] { locationDefault, "EU_MODE_MOVIE_C2" + icon + "_D" });
					break;
				case EDSDK.AEMode_C3:
					olc.addNormal(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_N" });
					olc.addMouseOver(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_R" });
					olc.addFocused(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_C" });
					olc.addDisable(EDSDK.AEMode_C3, new String[] { locationDefault, "EU_MODE_MOVIE_C3" + icon + "_D" });
					break;
			}
		}


		/// <summary>
		/// Re-registers the photo or movie image set after the movie switch, custom slots or dial
		/// change. It waits until the movie switch is known and the first custom slot is filled.
		/// </summary>
		private void updateIconList() {
			if (mFixedMovie == EDSDK.AEMode_Unknown || mAeModeCustom[0] == -1) return;

			// Zero means photo; any other known value means movie.
			if (mFixedMovie == 0) {
				changePhotoIcon();
			}
			else {
				changeMovieIcon();
			}
			//recovery to ask since AEModeMovie may be chaned by other thread.
			mAeModeMovie = EDSDK.AEMode_Unknown;
			// Clearing the cached movie mode first makes updateIconValue wait for this new read,
			// so the new image set is not drawn with an old movie mode.
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0));
		}

		/// <summary>
		/// Handles every camera property change with one pattern. On a non-UI thread the value is
		/// cached and, if it changed, this handler is posted back to the UI thread with
		/// BeginInvoke. On the UI thread the else branch redraws from the caches.
		/// </summary>
		private void updateValue(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyID == EDSDK.PropID_AEModeSelect) {
				if (InvokeRequired) {
					// Here only the cache is updated and a new movie-mode read is requested.
					// Nothing is posted, so the redraw waits until the movie mode is cached again
					// through its own branch.
					if (mAeModeSelect != (uint)e.Data) {
						mAeModeSelect = (uint)e.Data;
						//recovery to ask since AEModeMovie may be chaned by other thread.
						mAeModeMovie = EDSDK.AEMode_Unknown;
						cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0));
					}
				}
				else {
					updateIconValue();
				}
			}

			if (e.PropertyID == EDSDK.PropID_AEMode) {
				if (InvokeRequired) {
					if (mAeMode != (uint)e.Data) {
						mAeMode = (uint)e.Data;
						//recovery to ask since AEModeMovie may be chaned by other thread.
						mAeModeMovie = EDSDK.AEMode_Unknown;
					}
					// Re-enters this handler on the same thread with the model's movie mode.
					// Example: mode goes Tv to Av, mAeModeMovie becomes unknown, the model's M
					// differs, so M is cached and updateIconValue is posted.
					updateValue(this, new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0, cameraController.CameraModel.AEModeMovie));
				}
				else {
					updateIconValue();
				}
			}

			if (e.PropertyID == EDSDK.PropID_AEModeMovie) {
				if (InvokeRequired) {
					if (mAeModeMovie != (uint)e.Data) {
						mAeModeMovie = (uint)e.Data;
						// The original sender and event are posted, so the UI-thread pass takes
						// the else branch below.
						this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					}
				}
				else {
					updateIconValue();
				}
			}

			if (e.PropertyID == EDSDK.PropID_MovieSwStatus) {
				if (InvokeRequired) {
					if (mFixedMovie != (uint)e.Data) {
						mFixedMovie = (uint)e.Data;
						this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					}
				}
				else {
					// On the UI thread a new movie switch status swaps the whole image set.
					updateIconList();
				}
			}

			if (e.PropertyID == EDSDK.PropID_AEModeCustom) {
				if (InvokeRequired) {
					var custom = (int[])e.Data;
					// Equals on arrays compares references, not contents, so any incoming array
					// that is a different object is copied and posted.
					if (!mAeModeCustom.Equals(custom)) {
						// Copies custom.Length elements into the three-slot cache, so the incoming
						// array may hold at most three.
						Array.Copy(custom, mAeModeCustom, custom.Length);
						this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
					}
				}
				else {
					updateIconList();
				}
			}

			if (e.PropertyID == EDSDK.PropID_ModeDialPosition) {
				if (InvokeRequired) {
					if (mAeModeDial != (uint)e.Data) {
						mAeModeDial = (uint)e.Data;
						this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
					}
				}
				else {
					// The dial position is logged and then the image set is rebuilt. The dial
					// value itself does not affect which icon is chosen.
					System.Console.WriteLine("#PropID_AEModeDialPosition:" + mAeModeDial.ToString());
					updateIconList();
				}
			}
		}

		/// <summary>
		/// Rebuilds the selectable AE modes when the camera's allowed list changes, running on the
		/// UI thread. The control is enabled only with more than one mode, since a single entry
		/// leaves nothing to step to.
		/// </summary>
		private void updateList(object sender, PropertyDescChangedEventArgs e) {
			if (e.PropertyID == EDSDK.PropID_AEModeSelect) {
				if (InvokeRequired) { this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new object[] { sender, e }); return; }

				Enabled = (e.PropertyDesc.NumElements > 1);

				System.Collections.Generic.List<UInt32> list = new System.Collections.Generic.List<UInt32>();
				for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
					// Copies the first NumElements entries of PropDesc; zero entries give an empty
					// list and a disabled control.
					list.Add((UInt32)e.PropertyDesc.PropDesc[i]);
				}

				propertyList.AvailableList = list;
				updateButton();
				Invalidate();
			}
		}

		/// <summary>
		/// Drawing is handed to olc, which uses the images registered for its current value.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (olc != null) olc.OnPaint(this, e);
		}

		/// <summary>
		/// Steps back through the allowed modes and shows the new value before the camera answers,
		/// then sends it as the new select value. A later select event reaches updateValue and can
		/// change the value drawn.
		/// </summary>
		public override void prev() {
			if (cameraController == null) return;
			uint nextValue = propertyList.prev();
			olc.CurrentValue = nextValue;

			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_AEModeSelect, 0, 4, nextValue));
			updateButton();
		}
		/// <summary>
		/// Same as prev but forward; what follows the last entry is decided by propertyList.
		/// </summary>
		public override void next() {
			if (cameraController == null) return;
			uint nextValue = propertyList.next();
			olc.CurrentValue = nextValue;

			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_AEModeSelect, 0, 4, nextValue));
			updateButton();
		}
		/// <summary>
		/// Jumps to the list's first entry, then displays and sends it the same way prev does.
		/// </summary>
		public override void first() {
			if (cameraController == null) return;
			uint nextValue = propertyList.first();
			olc.CurrentValue = nextValue;

			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_AEModeSelect, 0, 4, nextValue));
			updateButton();
		}
		/// <summary>
		/// Jumps to the list's last entry, then displays and sends it the same way prev does.
		/// </summary>
		public override void last() {
			if (cameraController == null) return;
			uint nextValue = propertyList.last();
			olc.CurrentValue = nextValue;

			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_AEModeSelect, 0, 4, nextValue));
			updateButton();
		}

		/// <summary>
		/// The can methods report only what propertyList allows; they do not check whether a
		/// controller is set.
		/// </summary>
		public override bool canPrev() {
			return propertyList.canPrev();
		}

		public override bool canNext() {
			return propertyList.canNext();
		}

		public override bool canFirst() {
			return propertyList.canFirst();
		}

		public override bool canLast() {
			return propertyList.canLast();
		}

		/// <summary>
		/// Opens the AE mode setting dialog modally at this control's top-left corner in screen
		/// coordinates, and the using block disposes it after it closes. Parent must be set, since
		/// its PointToScreen converts the position.
		/// </summary>
		public override void showSettingDialog() {
			using (var _setAEModeDialog = new OLCSetAEMode()) {
				_setAEModeDialog.SetCameraController(cameraController);
				var _setPoint = Parent.PointToScreen(new Point(Left, Top));
				_setAEModeDialog.Left = _setPoint.X;
				_setAEModeDialog.Top = _setPoint.Y;
				_setAEModeDialog.ShowDialog();
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// Return with message 256 opens the setting dialog and returns true, so the key goes
			// no further. Every other key goes to the base handling.
			if (msg.Msg == 256 && keyData == Keys.Return) {
				showSettingDialog();
				return true;
			}
			else {
				return base.ProcessCmdKey(ref msg, keyData);
			}
		}
	}
}
