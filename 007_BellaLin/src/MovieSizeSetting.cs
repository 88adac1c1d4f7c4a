/*
 * Lets the user pick movie recording formats for the camera: a main packed 64-bit movie parameter,
 * and a second one (the "2nd" group) that is shown only for some card-extension values.
 * SetCameraController subscribes to the camera model's events, asks the camera for current values
 * and option lists, and caches the model's values. updateValue, updateList and updateListEx
 * receive the replies, move onto the UI thread and store them. The option lists are split by
 * container code into MOV and MP4 groups, turned into display text by getMove6SizeString, and
 * narrowed by the size, frame rate and structure combo boxes before they fill the list boxes.
 * Picking a row stores its packed value, and the set button sends that value as a setproperty
 * action. All-ones values mark "nothing chosen" or "no filter" throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using EDSDKLib;
using System.Drawing;

namespace BellaLin {
    /// <summary>
    /// SetCameraController must be called before the dialog is used. Until then cameraController is
    /// null, none of the property handlers are subscribed, and every method that reads
    /// cameraController.CameraModel would fail.
    /// </summary>
    public class MovieSizeSetting : Form {
		#region // MovieParam
		/// <summary>
		/// Holds the unpacked fields of a 64-bit movie parameter as filled by decodeMovieParamEx.
		/// mode, size and both frame rates hold up to 8 bits each, while container, structure and
		/// quality hold up to 4 bits, whatever widths the notes beside them suggest.
		/// </summary>
		public struct MovieParamExType {
			//SHM	4bit		epmm
			public uint mode;						/* e:0 通常 8 クロップ 積 16 Movie4KHQ p:0 車 1 0.5倍クロップ m:0 16:9 1 3:2 */
			//Size	8bit		ggs
			public uint size;						/* g:0 L 1 M 2 S1 3 S2 4 Full4K 8K 16K s:0 6K 1 5K 2 UHD 3 FHD */
			//Frame	8bit		fff
			public uint framerate;					/* 記録フレームレート: 0~13 */
			//Struct	4bit		cccc
			public uint structure;					/* c:0 IPB 1 I 2 Light 3 RAW 4 MJPEG */
			//Container		cc
			public uint container;					/* c:0 mov 1 mp4 2 mxf */
			//Quality		cc
			public uint quality;					/* c:0 Standard 1 Lt */
			//playFrameRate		ff
			public uint fileframerate;				/* 再生フレームレート: 0~13 */
		}
		/// <summary>
		/// Splits the packed value by shifting and masking. Bits 40-47 hold fileframerate, 32-39
		/// mode, 20-27 size, 16-19 container, 8-15 framerate, 4-7 structure and 0-3 quality.
		/// Example: 0x0000071000310231 gives fileframerate 7, mode 0x10, size 3, container 1,
		/// framerate 2, structure 3 and quality 1.
		/// </summary>
		public static MovieParamExType decodeMovieParamEx(ulong value) {
			// The struct is a plain local. Every field is assigned below before the return, which
			// C# requires for an unassigned struct local.
			MovieParamExType param;
			param.fileframerate = (uint)((value >> 40) & 0xFF);
			param.mode          = (uint)((value >> 32) & 0xFF);
			param.size          = (uint)((value >> 20) & 0xFF);
			// container, structure and quality use 4-bit masks and the rest use 8-bit masks. Bits
			// 28-31 and 48-63 are never read, so values that differ only there decode identically.
			param.container     = (uint)((value >> 16) &  0xF);
			param.framerate     = (uint)((value >>  8) & 0xFF);
			param.structure     = (uint)((value >>  4) &  0xF);
			param.quality       = (uint)((value >>  0) &  0xF);
			
			return param;
		}
		/// <summary>
		/// Values of the decoded mode field. updateListEx tests the literals 0x8 and 0x10, which
		/// equal CROP and MOVIE4KHQ here, to set isCrop and isFine.
		/// </summary>
		public enum RecordMode : int {
			NORMAL = 0,
			CROP = 0x8,
			VIDEO_SNAP = 0xB,
			ZOOM = 0xC,
			SCROP35 = 0xD,
			MOVIE4KHQ = 0x10
		}
		public struct MovieParamType {
			//SHM	4bit		epmm
			public uint mode;				/* e:0 通常 1 積 p:0 車 1 0.5倍クロップ m:0 16:9 1 3:2 */
			//Size	8bit		ggs
			public uint size;				/* g:0 L 1 M 2 S1 3 S2 s:0 6K 1 5K 2 UHD 3 FHD */
			//Frame	8bit		fff
			public uint framerate;			/* 記録フレームレート: 0~13 */
			//Struct	4bit		cccc
			public uint structure;			/* c:0 IPB 1 I 2 Light 3 RAW 4 MJPEG */
			//Zoom	4bit		eccc
			public uint zoom;				/* e:0 none p:0 Full m:0 16:9 1 3:2 */
			//Container		cc
			public uint container;			/* c:0 mov 1 mp4 2 mxf */
			//Quality		cc
			public uint quality;			/* c:0 Standard 1 Lt */
		}
		#endregion

		#region // Field
		/// <summary>
		/// Property id for the movie AE mode. It is used both to request the mode and its desc and
		/// to match incoming events in updateValue and updateList.
		/// </summary>
		private const uint PropID_AEModeMovie = 0x01000425;

		private CameraController cameraController;
		private uint outputDevice;
		private uint evfMode;
		private uint evfModeValue;
		private uint evfViewType;
		private uint evfViewTypeValue;
		private uint MovieParam;
		/// <summary>
		/// The plain and "Value" copies of each property are assigned together on load and on every
		/// property event. MovieParamExValue and MovieParamEx2ndValue alone can later be replaced
		/// by the list builders with a container-adjusted value.
		/// </summary>
		private ulong MovieParamEx;
		private ulong MovieParamEx2nd;
		private uint MovieParamValue;
		private ulong MovieParamExValue;
		private ulong MovieParamEx2ndValue;
		private uint MovieParam2nd;
		private uint MovieParam2ndValue;
		private uint aeModeMovie;
		private uint aeModeMovieValue;
		private uint continuousAFMode;
		private uint continuousAFModeValue;
		/// <summary>
		/// Container code that decides which group feeds the main list box and filter boxes: 0
		/// selects the MOV group, 1 or 6 the MP4 group. It is decoded from the current parameter,
		/// and updateControlProc turns 3, 5 and 6 into 1.
		/// </summary>
		private uint MovieContainerSelect;
		private uint MovieContainerSelect2nd;
		private uint movieHFRSetting;
		private uint movieHFRSettingValue;
		private uint movieCropMode;
		private uint movieCropModeValue;
		private uint movie4KHQMode;
		private uint movie4KHQModeValue;
		private uint movieContainer;
		private uint movieContainerValue;

		private PropertyList<uint> MovieParamList;		//AvailableListは不使用
		private PropertyList<uint> MovieParam2ndList;	//AvailableListは不使用

		/// <summary>
		/// Non-null once the main desc has arrived. The update methods test it before touching
		/// MovParamMovieParamExList and MP4ParamMovieParamExList, which updateListEx creates in the
		/// same step.
		/// </summary>
		private PropertyList<ulong> MovieParamExList;
		private PropertyList<ulong> MovieParamEx2ndList;
		private PropertyList<uint> aeModeMovieList;
		private PropertyList<uint> movieHFRSettingList;
		private PropertyList<uint> movieCropModeList;
		private PropertyList<uint> movie4KHQModeList;
		private PropertyList<uint> movieContainerList;

		private PropertyList<uint> MovParamList;
		private PropertyList<uint> MP4ParamList;
		/// <summary>
		/// Filled by updateListEx: the MOV lists get values whose container is 0, and the MP4 lists
		/// get containers 1, 3, 5 and 6. Other container codes land in neither list.
		/// </summary>
		private PropertyList<ulong> MovParamMovieParamExList;
		private PropertyList<ulong> MP4ParamMovieParamExList;
		private PropertyList<uint> MovParam2ndList;
		private PropertyList<uint> MP4Param2ndList;
		private PropertyList<ulong> MovParamMovieParamEx2ndList;
		private PropertyList<ulong> MP4ParamMovieParamEx2ndList;

		private List<ulong> currentMovieSizeFilterList = null;
		/// <summary>
		/// Each of these lists is kept parallel to the items of its combo box. The entry at a box's
		/// SelectedIndex is the filter value that the SelectionChangeCommitted handlers store, so
		/// items and list entries must be added in the same order.
		/// </summary>
		private List<string> size_filter_list = null;
		private List<uint> imageframerate_filter_list = null;
		private List<uint> playframerate_filter_list = null;
		private List<string> structure_filter_list = null;

		/// <summary>
		/// "-" for strings and 0xFFFFFFFF for frame rate codes mean "no filter". IsAddMovieListBox
		/// and IsAddMovie2ndListBox skip any test whose filter holds that marker.
		/// </summary>
		private string				filter_size_value;
		private uint				filter_imageframerate_value;
		private uint				filter_playframerate_value;
		private string				filter_structure_string;

		/// <summary>
		/// Pairs a display string with a numeric code, so frame rate entries can be deduplicated by
		/// text and then sorted by code.
		/// </summary>
		public class ListItem {
			public string ItemStr { get; set; } // 表示するデータ
			public uint ItemVal { get; set; } // データ側のバリュー値
		}

		/// <summary>
		/// Packed value picked in the main list box and waiting to be sent. All-ones means nothing
		/// is picked, which keeps the set button disabled.
		/// </summary>
		private ulong				setting_MovieParamValue;

		private List<ulong> currentMovie2ndSizeFilterList = null;
		private List<string> size2nd_filter_list = null;
		private List<uint> imageframerate2nd_filter_list = null;
		private List<uint> playframerate2nd_filter_list = null;
		private List<string> structure2nd_filter_list = null;

		private string filter_size2nd_value;
		private uint filter_imageframerate2nd_value;
		private uint filter_playframerate2nd_value;
		private string filter_structure2nd_string;

		private ulong setting_MovieParam2ndValue;

		/// <summary>
		/// Set by the main branch of updateListEx when any main option has mode 0x8 (isCrop) or
		/// 0x10 (isFine). They are passed to getStirngMovieMode for both groups, so size labels
		/// depend on what the whole main list contains.
		/// </summary>
		private bool isCrop;
		private bool isFine;

        //同時に処理させないようにロックオブジェクトを作る
        private readonly object _lockUpdateControl = new object();

		//MovieParam1st to StringTable
		public Dictionary<uint, uint> SlowFastDict = new Dictionary<uint, uint>();
		//MovieParam1st to float
		public Dictionary<Tuple<uint, uint>, double> SlowFastRateDict = new Dictionary<Tuple<uint, uint>, double>();

		/// <summary>
		/// Maps a list box row index to the packed value behind that row. A row is added with the
		/// current item count as its key, so key n is row n; the box and its map are always cleared
		/// together.
		/// </summary>
		Dictionary<int, ulong> MovieSettingListDict = new Dictionary<int, ulong>();
		Dictionary<int, ulong> Movie2ndSettingListDict = new Dictionary<int, ulong>();
        #endregion

        #region // コンストラクタ

        /// <summary>
        /// Only builds the controls. No camera data is loaded until SetCameraController runs.
        /// </summary>
        public MovieSizeSetting() {
            InitializeComponent();
        }

        #endregion

        #region // 初期化

        /// <summary>
        /// CameraControllerをセットする。
        /// ダイアログに情報を表示するために必要な情報をキャッシュしておく。
        /// </summary>
        /// <param name="cameraController">CameraController</param>
        public void SetCameraController(CameraController cameraController) {
            // The handlers below keep this dialog referenced from CameraModel until it is
            // disposed.
            this.cameraController = cameraController;

            //Adapterへの登録（プロパティ監視用のハンドラの登録）
            this.cameraController.CameraModel.PropertyChanged += updateValue;                    //プロパティ値監視
            this.cameraController.CameraModel.PropertyDescChanged += updateList;                 //プロパティList監視
            this.cameraController.CameraModel.PropertyDescExChanged += updateListEx;             //プロパティListEx監視

			// 初期化
			updateValue(this, new PropertyChangedEventArgs(PropID_AEModeMovie, 0, cameraController.CameraModel.AEModeMovie));
            updateList(this, new PropertyDescChangedEventArgs(PropID_AEModeMovie, cameraController.CameraModel.AEModeMovieDesc));

            //プロパティの最新情報取得
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Evf_Mode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Evf_ViewType));

			// The two ParamEx desc requests feed updateListEx, which builds the option lists
			// behind both list boxes and all filter boxes.
			this.cameraController.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs(EDSDK.PropID_Movie_ParamEx));
			this.cameraController.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs(EDSDK.PropID_Movie_2nd_ParamEx));

            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_AEModeMovie));
			this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieHFRSetting));
			this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieCropMode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Movie4KHQMode));
			this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieContainer));
			// The desc request for MainRecFormat has no matching handler branch here.
			this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MainRecFormat));

			// Current values come back through updateValue, which overwrites the cached copies
			// taken below and rebuilds the controls.
			this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_Movie_ParamEx, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_Movie_2nd_ParamEx, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_ContinousAFMode, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_ContinousAFMode));

			// When the card extension value arrives, updateValue shows or hides the second group
			// and resizes the dialog.
			this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieCardExtension, 0));
			this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieCardExtension));

            // These caches are read from the model at this moment, not from the replies to the
            // requests above. Later events replace them.
            outputDevice = cameraController.CameraModel.EvfOutputDevice;
            evfMode = evfModeValue = cameraController.CameraModel.EvfMode;
            evfViewType = evfViewTypeValue = cameraController.CameraModel.EvfViewType;

			MovieParam = MovieParamValue = cameraController.CameraModel.MovieParam;
			MovieParamEx = MovieParamExValue = cameraController.CameraModel.MovieParamEx;
			MovieParam2nd = MovieParam2ndValue = cameraController.CameraModel.MovieParam2nd;
			MovieParamEx2nd = MovieParamEx2ndValue = cameraController.CameraModel.MovieParamEx2nd;
			// The filter lists start empty. The filter-box builders fill them, and the
			// SelectionChangeCommitted handlers index into them.
			size_filter_list = new List<string>();
			imageframerate_filter_list = new List<uint>();
			playframerate_filter_list = new List<uint>();
			structure_filter_list = new List<string>();
			size2nd_filter_list = new List<string>();
			imageframerate2nd_filter_list = new List<uint>();
			playframerate2nd_filter_list = new List<uint>();
			structure2nd_filter_list = new List<string>();

			// All filters start cleared, so IsAddMovieListBox and IsAddMovie2ndListBox let every
			// option through until the user picks a filter.
			filter_size_value = "-";
			filter_imageframerate_value = 0xFFFFFFFF;
			filter_playframerate_value = 0xFFFFFFFF;
			filter_structure_string = "-";
			filter_size2nd_value = "-";
			filter_imageframerate2nd_value = 0xFFFFFFFF;
			filter_playframerate2nd_value = 0xFFFFFFFF;
			filter_structure2nd_string = "-";
			isCrop = false;
			isFine = false;
			// Both pending selections start as all-ones, so updateSetMovieButtonEnable and
			// updateSetMovie2ndButtonEnable below disable both set buttons.
			setting_MovieParamValue = 0xFFFFFFFFFFFFFFFF;
			setting_MovieParam2ndValue = 0xFFFFFFFFFFFFFFFF;
			// Picks the starting group from each current parameter. For example, a value whose
			// bits 16-19 hold 1 starts on the MP4 group, and one holding 0 starts on the MOV
			// group.
			MovieContainerSelect = decodeMovieParamEx(MovieParamEx).container;
			MovieContainerSelect2nd = decodeMovieParamEx(MovieParamEx2nd).container;
			aeModeMovie = aeModeMovieValue = cameraController.CameraModel.AEModeMovie;
			movieHFRSetting = movieHFRSettingValue = cameraController.CameraModel.MovieHFRSetting;
			movieCropMode = movieCropModeValue = cameraController.CameraModel.MovieCropMode;
			movie4KHQMode = movie4KHQModeValue = cameraController.CameraModel.Movie4KHQMode;
			movieContainer = movieContainerValue = cameraController.CameraModel.MovieContainer;

			// Window and main-group captions come from StringTable; the main group is labelled as
			// the camera's current movie value.
			this.Text = StringTable.STR_MOV_REC_SIZE;
			MovieParamGroupBox.Text = StringTable.STR_MOV_REC_SIZE + "(" + StringTable.STR_CURRENT_CAM_MOV_VALUE + ")";
			MovieParamFilterClearButton.Text = StringTable.STR_MOV_FILTER_CLEAR;
			CameraSetMovieParamButton.Text= StringTable.STR_CAM_MOV_SET_VALUE;
			size_filter_label.Text = StringTable.STR_MOV_SIZE_FILTER;
			imagefr_filter_label.Text = StringTable.STR_MOV_REC_FRAMERATE_FILTER;
			playfr_filter_label.Text = StringTable.STR_MOV_PLAY_FRAMERATE_FILTER;
			structure_filter_label.Text = StringTable.STR_MOV_STRUCTURE_FILTER;

			//Cardによって名称を切り替え
			if (cameraController.CameraModel.MovieCardExtension == 2) {
				// Extension 2 uses the proxy caption, 7 the sub caption, and any other value the
				// same caption as the main group.
				MovieParam2ndGroupBox.Text = StringTable.STR_MOV_REC_SIZE + "(" + StringTable.STR_CURRENT_CAM_PROXY_MOV_VALUE + ")";
			} else if (cameraController.CameraModel.MovieCardExtension == 7) {
				MovieParam2ndGroupBox.Text = StringTable.STR_MOV_REC_SIZE + "(" + StringTable.STR_CURRENT_CAM_SUB_MOV_VALUE + ")";
			} else {
				MovieParam2ndGroupBox.Text = StringTable.STR_MOV_REC_SIZE + "(" + StringTable.STR_CURRENT_CAM_MOV_VALUE + ")";
			}

			information_2nd_label.Text = StringTable.STR_MOV_2ND_SETTING_INFORMATION;
			MovieParam2ndFilterClearButton.Text = StringTable.STR_MOV_FILTER_CLEAR;
			CameraSetMovieParam2ndButton.Text = StringTable.STR_CAM_MOV_SET_VALUE;
			size2nd_filter_label.Text = StringTable.STR_MOV_SIZE_FILTER;
			playfr2nd_filter_label.Text = StringTable.STR_MOV_PLAY_FRAMERATE_FILTER;
			structure2nd_filter_label.Text = StringTable.STR_MOV_STRUCTURE_FILTER;

            // update2ndMovControl runs before ResizeDlgSize, because the height chosen there
            // depends on whether the second group is visible.
            update2ndMovControl();
			// Both button states are applied once here from the all-ones settings above. After
			// that, list selections and the set handlers keep them current.
			updateSetMovieButtonEnable();
			updateSetMovie2ndButtonEnable();
			//初期化時にスロー値などを表示
			updateSlowFastText();
			//dialog生成後にPlayMode合わせてResize
			ResizeMovieParamGroupBox();
			//コントロールのサイズを変更した際にResizeDlgSizeを呼んでください
			ResizeDlgSize();
		}
		#endregion



		#region // ダイアログコントロール更新
		/// <summary>
		/// Serializes rebuilds of the main controls. A caller on another thread holds the lock
		/// while Invoke waits for the UI thread to finish updateControlProc; a UI-thread caller
		/// runs it directly under the lock.
		/// </summary>
		private void updateControl() {
			lock (_lockUpdateControl) {
				if (this.InvokeRequired) {
					Invoke((MethodInvoker)delegate () {
						updateControlProc();
					});
				} else {
					updateControlProc();
				}
			}
		}

		/// <summary>
		/// Rebuilds the main list box, the current-value label and the slow/fast text, in that
		/// order. The second list box is not rebuilt here.
		/// </summary>
		private void updateControlProc() {
			//セーブ無しの切り替えの場合は4Kに切り替える
			if (MovieContainerSelect == 3 || MovieContainerSelect == 5 || MovieContainerSelect == 6) {
				// Codes 3, 5 and 6 are folded into 1 so the list builders use the MP4 group, which
				// updateListEx fills with containers 1, 3, 5 and 6 alike. For example, a current
				// value with container 5 shows the MP4 group.
				MovieContainerSelect = 1;
			}
			updateMovieSizeListBox();
			updateCurrentCameraMovieParamLabel();
			updateSlowFastText();
		}

        /// <summary>
        /// Re-enters itself on the UI thread when needed. The second group is visible only when the
        /// card extension is 2 or 7.
        /// </summary>
        private void update2ndMovControl()
        {
            if (MovieParam2ndGroupBox.InvokeRequired)
            {
                MovieParam2ndGroupBox.Invoke((MethodInvoker)delegate ()
                {
                    update2ndMovControl();
                });
                return;
            }
            if (cameraController.CameraModel.MovieCardExtension == 2 || cameraController.CameraModel.MovieCardExtension == 7)
            {
                MovieParam2ndGroupBox.Visible = true;
            }
            else
            {
                MovieParam2ndGroupBox.Visible = false;
            }
        }

		/// <summary>
		/// Sets the window height to the bottom of the lowest visible group plus 55 pixels; the
		/// width is kept. Example: a visible second group at Y 200 with height 150 gives a height
		/// of 405.
		/// </summary>
		private void ResizeDlgSize() {
			if (this.InvokeRequired) {
				Invoke((MethodInvoker)delegate () {
					ResizeDlgSize();
				});
				return;
			} else {
				if (MovieParam2ndGroupBox.Visible) {
					this.Size = new Size(this.Size.Width, MovieParam2ndGroupBox.Location.Y + MovieParam2ndGroupBox.Height + 55);
				} else {
					this.Size = new Size(this.Size.Width, MovieParamGroupBox.Location.Y + MovieParamGroupBox.Height + 55);
				}
			}
		}

		/// <summary>
		/// Lines up every filter box in both groups at one column. Each label's text is measured
		/// with its own font, its horizontal padding is added, and the widest result is used as the
		/// offset from each label's left edge. Example: widths 62, 90 and 75 put every box at its
		/// label's X plus 90. Each clear button then sits 7 pixels right of its group's size filter
		/// box.
		/// </summary>
		private void AdjustFilterBoxPosition() {
			int l_size = 0;
			int l_imageframerate = 0;
			int l_playframerate = 0;
			int l_structure = 0;
			int l_size2nd = 0;
			int l_playframerate2nd = 0;
			int l_structure2nd = 0;

			using (Graphics g = size_filter_label.CreateGraphics()) {
				SizeF size = g.MeasureString(size_filter_label.Text, size_filter_label.Font);
				// Ceiling rounds the measured width up, so a label measuring 61.2 pixels counts as
				// 62 and the box cannot overlap its text.
				l_size = (int)Math.Ceiling(size.Width) + size_filter_label.Padding.Horizontal;
			}
			using (Graphics g = imagefr_filter_label.CreateGraphics()) {
				SizeF size = g.MeasureString(imagefr_filter_label.Text, imagefr_filter_label.Font);
				l_imageframerate = (int)Math.Ceiling(size.Width) + imagefr_filter_label.Padding.Horizontal;
			}
			using (Graphics g = playfr_filter_label.CreateGraphics()) {
				SizeF size = g.MeasureString(playfr_filter_label.Text, playfr_filter_label.Font);
				l_playframerate = (int)Math.Ceiling(size.Width) + playfr_filter_label.Padding.Horizontal;
			}
			using (Graphics g = structure_filter_label.CreateGraphics()) {
				SizeF size = g.MeasureString(structure_filter_label.Text, structure_filter_label.Font);
				l_structure = (int)Math.Ceiling(size.Width) + structure_filter_label.Padding.Horizontal;
			}
			using (Graphics g = size2nd_filter_label.CreateGraphics()) {
				SizeF size = g.MeasureString(size2nd_filter_label.Text, size2nd_filter_label.Font);
				l_size2nd = (int)Math.Ceiling(size.Width) + size2nd_filter_label.Padding.Horizontal;
			}
			using (Graphics g = playfr2nd_filter_label.CreateGraphics()) {
				SizeF size = g.MeasureString(playfr2nd_filter_label.Text, playfr2nd_filter_label.Font);
				l_playframerate2nd = (int)Math.Ceiling(size.Width) + playfr2nd_filter_label.Padding.Horizontal;
			}
			using (Graphics g = structure2nd_filter_label.CreateGraphics()) {
				SizeF size = g.MeasureString(structure2nd_filter_label.Text, structure2nd_filter_label.Font);
				l_structure2nd = (int)Math.Ceiling(size.Width) + structure2nd_filter_label.Padding.Horizontal;
			}

			int[] numbers = { l_size, l_imageframerate, l_playframerate, l_structure, l_size2nd, l_playframerate2nd, l_structure2nd };
			int maxValue = Max_Width(numbers);

			movieSizeFilterBox.Location = new Point(size_filter_label.Location.X + maxValue, movieSizeFilterBox.Location.Y);
			movieImageFramerateFilterBox.Location = new Point(imagefr_filter_label.Location.X + maxValue, movieImageFramerateFilterBox.Location.Y);
			moviePlayFramerateFilterBox.Location = new Point(playfr_filter_label.Location.X + maxValue, moviePlayFramerateFilterBox.Location.Y);
			movieStructureFilterBox.Location = new Point(structure_filter_label.Location.X + maxValue, movieStructureFilterBox.Location.Y);
			MovieParamFilterClearButton.Location = new Point(movieSizeFilterBox.Location.X + movieSizeFilterBox.Width + 7, MovieParamFilterClearButton.Location.Y);

			movie2ndSizeFilterBox.Location = new Point(size2nd_filter_label.Location.X + maxValue, movie2ndSizeFilterBox.Location.Y);
			movie2ndPlayFramerateFilterBox.Location = new Point(playfr2nd_filter_label.Location.X + maxValue, movie2ndPlayFramerateFilterBox.Location.Y);
			movie2ndStructureFilterBox.Location = new Point(structure2nd_filter_label.Location.X + maxValue, movie2ndStructureFilterBox.Location.Y);
			MovieParam2ndFilterClearButton.Location = new Point(movie2ndSizeFilterBox.Location.X + movie2ndSizeFilterBox.Width + 7, MovieParam2ndFilterClearButton.Location.Y);
		}

		/// <summary>
		/// Returns the largest value, or 0 for an empty array. Example: {40, 55, 48} returns 55.
		/// </summary>
		private int Max_Width(params int[] nums) {
			//例外処理
			if (nums.Length == 0) {
				return 0;
			}
			//第1引数の値を最大値として最初に設定
			int max = nums[0];
			//配列の要素を1つずつ順番にチェック
			for (int i = 1; i < nums.Length; i++) {
				//要素の値が最大値より大きければ
				if (max <  nums[i]) {
					//最大値を更新
					max = nums[i];
				}
			}
			//最大値を返却
			return max;
		}

		/// <summary>
		/// ムービー記録設定ダイアログのサイズに合わせてlayout調整
		/// </summary>
		private void ResizeMovieParamGroupBox() {
			// Stays 0, so nothing moves, when the dial is at 0xC9 or the main parameter is
			// all-ones.
			int designblank = 0;
			//movie1stがあるか
			if (cameraController.CameraModel.ModeDialPosition != 0xC9 && cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF) {
				// In this case the recording frame rate filter row is hidden by
				// updatemovieImageFramerateFilterBox. Every row below it is moved up by the gap
				// between the two frame rate rows. Example: labels at Y 80 and 110 give a shift of
				// 30. The shift is applied to the current positions, so each call moves the rows
				// again.
				designblank = playfr_filter_label.Location.Y - imagefr_filter_label.Location.Y;
				playfr_filter_label.Location = new Point(playfr_filter_label.Location.X, playfr_filter_label.Location.Y - designblank);
				moviePlayFramerateFilterBox.Location = new Point(moviePlayFramerateFilterBox.Location.X, moviePlayFramerateFilterBox.Location.Y - designblank);
				structure_filter_label.Location = new Point(structure_filter_label.Location.X, structure_filter_label.Location.Y - designblank);
				movieStructureFilterBox.Location = new Point(movieStructureFilterBox.Location.X, movieStructureFilterBox.Location.Y - designblank);
				MovieSizeListBox.Location = new Point(MovieSizeListBox.Location.X, MovieSizeListBox.Location.Y - designblank);
				currentCameraMovieParamLabel.Location = new Point(currentCameraMovieParamLabel.Location.X, currentCameraMovieParamLabel.Location.Y - designblank);
				CameraSetMovieParamButton.Location = new Point(CameraSetMovieParamButton.Location.X, CameraSetMovieParamButton.Location.Y - designblank);

				// Shrinks the main group to end 10 pixels below its set button, after the button
				// itself has moved up.
				MovieParamGroupBox.Size = new Size(MovieParamGroupBox.Size.Width, CameraSetMovieParamButton.Location.Y + CameraSetMovieParamButton.Size.Height + 10);
                if (cameraController.CameraModel.MovieCardExtension == 2 || cameraController.CameraModel.MovieCardExtension == 7)
                {
                    // Puts the second group 5 pixels below the shrunken main group, but only when
                    // it is shown (extension 2 or 7).
                    MovieParam2ndGroupBox.Location = new Point(MovieParamGroupBox.Location.X, MovieParamGroupBox.Location.Y + MovieParamGroupBox.Height + 5);
                }
            }
		}

		private void updateCurrentCameraMovieParamLabel()
		{
			// All-ones means the camera has reported no main parameter.
			if (cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF) {
				// The regular expression turns every run of three or more spaces into two, while
				// runs of one or two spaces are left alone. Example: a run of five spaces becomes
				// two.
				currentCameraMovieParamLabel.Text = StringTable.STR_CAM_MOV_CURRENT_VALUE + " : " + Regex.Replace(getMove6SizeString(cameraController.CameraModel.MovieParamEx), " {3,}", "  ");
			} else {
				// Only disables the label; its text keeps whatever it held before.
				currentCameraMovieParamLabel.Enabled = false;
			}
		}

        /// <summary>
        /// Runs the label update on the UI thread with a blocking Invoke, or directly when already
        /// there.
        /// </summary>
        private void updateCurrentCameraMovieParam2ndLabel()
        {
            if (this.InvokeRequired)
            {
                Invoke((MethodInvoker)delegate ()
                {
                    updateCurrentCameraMovieParam2ndLabelProc();
                });
                return;
            }
            updateCurrentCameraMovieParam2ndLabelProc();
        }

        private void updateCurrentCameraMovieParam2ndLabelProc()
        {
            if (cameraController.CameraModel.MovieParamEx2nd != 0xFFFFFFFFFFFFFFFF)
            {
                // Same formatting and space collapsing as the main label, applied to the second
                // parameter.
                currentCameraMovieParam2ndLabel.Text = StringTable.STR_CAM_MOV_CURRENT_VALUE + " : " + Regex.Replace(getMove6SizeString(cameraController.CameraModel.MovieParamEx2nd), " {3,}", "  ");
            }
            else
            {
                currentCameraMovieParam2ndLabel.Enabled = false;
            }
        }

		/// <summary>
		/// Rebuilds the main list box from the group picked by MovieContainerSelect. Options are
		/// filtered by IsAddMovieListBox and deduplicated by display text, then the current setting
		/// is appended. It does nothing until the main desc has arrived.
		/// </summary>
		private void updateMovieSizeListBox() {
			if (MovieParamExList != null) {
				//ここで格納されているのは実際につかえるMovieSize
				List<ulong> moveSizeList = null;
				//表示順はフィルターから参照
				switch (MovieContainerSelect) {
					// Only containers 0, 1 and 6 pick a list. Any other container gets an
					// empty list.
					case 0:
						// The MOV group for 0, the MP4 group for 1 and 6.
						moveSizeList = MovParamMovieParamExList.AvailableList;
						break;
					case 1:
					case 6:
						moveSizeList = MP4ParamMovieParamExList.AvailableList;
						break;
					default:
						moveSizeList = new List<ulong>();
						break;
				}
                            
				// The items and the index map are cleared together, so the map's keys keep
				// matching row numbers.
				MovieSizeListBox.Items.Clear();
				MovieSettingListDict.Clear();

				//適切な動画サイズへ調整
				ulong containerCng = MovieParamExValue;
				// When the picked group and the current value's container disagree (MOV picked
				// while the value has container 1, or MP4 picked while it has container 0), a
				// replacement value is taken from the picked group.
				var ExDecord = decodeMovieParamEx(MovieParamExValue);
				//3を1に合わす
				if (((MovieContainerSelect == 0) && (ExDecord.container == 1)) || ((MovieContainerSelect == 1) && (ExDecord.container == 0))) {
					//フレームレートがあればそれで、なければ60pベース
					containerCng = moveSizeList[0];
					// The first element is the fallback. Each option matching the current size and
					// structure, with quality not 1, becomes the candidate, and the loop stops at
					// the first one that also matches the recording frame rate. So the result is
					// the first full match, otherwise the last size-and-structure match, otherwise
					// element 0.
					foreach(ulong val in moveSizeList){
						MovieSizeSetting.MovieParamExType changeParam = decodeMovieParamEx(val);
						if((ExDecord.size == changeParam.size) && (ExDecord.structure == changeParam.structure)&& (changeParam.quality != 1)){
							containerCng = val;
							if (ExDecord.framerate == changeParam.framerate) {
								containerCng = val;
								break;
							}
						}											
					}
					// The replacement is only written back when TypeOfMovieRecFormatSetting is 0.
					// Otherwise the current value and the row appended below keep the original
					// parameter.
					if(cameraController.CameraModel.TypeOfMovieRecFormatSetting == 0){
						MovieParamExValue = containerCng;
					}
				}

				//受信したList
				foreach (ulong moveSize in moveSizeList) {
					// If two options share the same display text, only the first is added, and its
					// packed value is the one a selection will send.
					if (IsAddMovieListBox(moveSize)) {
						string movieSizeStr = getMove6SizeString(moveSize);
						if (!MovieSizeListBox.Items.Contains(movieSizeStr)) {
							MovieSettingListDict.Add(MovieSizeListBox.Items.Count, moveSize);
							MovieSizeListBox.Items.Add(movieSizeStr);
						}
					}
				}

				//設定中のパラメータ
				if (IsAddMovieListBox(MovieParamExValue)) {
					string movieSizeStr = getMove6SizeString(MovieParamExValue);
					if (!MovieSizeListBox.Items.Contains(movieSizeStr)) {
						MovieSettingListDict.Add(MovieSizeListBox.Items.Count, MovieParamExValue);
						MovieSizeListBox.Items.Add(movieSizeStr);
					}
				}
			}
		}

		/// <summary>
		/// Same procedure as updateMovieSizeListBox, using the second group's fields and filters.
		/// This switch has no default, so an unmatched container leaves the list null; the
		/// adjustment block only runs for 0 or 1, where a list was picked.
		/// </summary>
		private void updateMovie2ndSizeListBox()
		{
			if(Movie2ndSizeListBox.InvokeRequired){
				Movie2ndSizeListBox.Invoke((MethodInvoker)delegate () {
					updateMovie2ndSizeListBox();
				});
				return;
			}else{
				if (MovieParamEx2ndList != null) {
                //ここで格納されているのは実際につかえるMovieSize
                List<ulong> movie2ndsizeList = null;
					//表示順はフィルターから参照
					switch (MovieContainerSelect2nd) {
					case 0:
							movie2ndsizeList = MovParamMovieParamEx2ndList.AvailableList;
						break;
					case 1:
					case 6:
							movie2ndsizeList = MP4ParamMovieParamEx2ndList.AvailableList;
						break;
					}

                    Movie2ndSizeListBox.Items.Clear();
					Movie2ndSettingListDict.Clear();

					//適切な動画サイズへ調整
					ulong containerCng = MovieParamEx2ndValue;
					var ExDecord = decodeMovieParamEx(MovieParamEx2ndValue);
					//3を1に合わす
					if (((MovieContainerSelect2nd == 0) && (ExDecord.container == 1)) || ((MovieContainerSelect2nd == 1) && (ExDecord.container == 0))) {
						//フレームレートがあればそれで、なければ60pベース
						containerCng = movie2ndsizeList[0];
						foreach(ulong val in movie2ndsizeList){
							MovieSizeSetting.MovieParamExType changeParam = decodeMovieParamEx(val);
							if((ExDecord.size == changeParam.size) && (ExDecord.structure == changeParam.structure)&& (changeParam.quality != 1)){
								containerCng = val;
								if (ExDecord.framerate == changeParam.framerate) {
									containerCng = val;
									break;
								}
							}											
						}

						if(cameraController.CameraModel.TypeOfMovieRecFormatSetting == 0){
							MovieParamEx2ndValue = containerCng;
						}
					}

					// Skips the option loop when no group matched the container, leaving only the
					// current value as a possible row.
					if(movie2ndsizeList != null){
						//受信したList
						foreach (ulong moveSize in movie2ndsizeList) {
							if (IsAddMovie2ndListBox(moveSize)) {
								string movieSizeStr = getMove6SizeString(moveSize);
								if (!Movie2ndSizeListBox.Items.Contains(movieSizeStr)) {
									Movie2ndSettingListDict.Add(Movie2ndSizeListBox.Items.Count, moveSize);
									Movie2ndSizeListBox.Items.Add(movieSizeStr);
								}
							}
						}
					}

					//設定中のパラメータ
					if (IsAddMovie2ndListBox(MovieParamEx2ndValue)) {
						string movieSizeStr = getMove6SizeString(MovieParamEx2ndValue);
						if (!Movie2ndSizeListBox.Items.Contains(movieSizeStr)) {
							Movie2ndSettingListDict.Add(Movie2ndSizeListBox.Items.Count, MovieParamEx2ndValue);
							Movie2ndSizeListBox.Items.Add(movieSizeStr);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when the value passes every active main filter; inactive filters are
		/// skipped. Example: with only a structure filter set, a value passes if
		/// getStringMovieStructure gives the same text.
		/// </summary>
		private bool IsAddMovieListBox(ulong mv_param)
		{
			bool isadd = true;

			// The size text is built exactly as in updatemovieSizeFilterBox, including isCrop and
			// isFine, so equal options produce equal strings.
			string param_size_mode = MovieParamFunc.getStirngMovieSize(decodeMovieParamEx(mv_param).size) + MovieParamFunc.getStirngMovieMode(decodeMovieParamEx(mv_param).mode, isCrop, isFine);
			uint param_image_framerate = decodeMovieParamEx(mv_param).framerate;
			uint param_play_framerate = decodeMovieParamEx(mv_param).fileframerate;
			string param_structure_string = getStringMovieStructure(decodeMovieParamEx(mv_param));

			if (filter_size_value != "-") {
				if (param_size_mode == filter_size_value) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			// Each later test runs only while isadd is still true, so one failed filter settles
			// the result as false.
			if (isadd && filter_imageframerate_value != 0xFFFFFFFF) {
				if (param_image_framerate == filter_imageframerate_value) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			if (isadd && filter_playframerate_value != 0xFFFFFFFF) {
				if (param_play_framerate == filter_playframerate_value) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			if (isadd && filter_structure_string != "-") {
				if (param_structure_string == filter_structure_string) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			return isadd;
		}

		/// <summary>
		/// Same checks as IsAddMovieListBox against the second group's filters. This class only
		/// ever sets filter_imageframerate2nd_value to 0xFFFFFFFF, so the recording frame rate test
		/// here passes every value.
		/// </summary>
		private bool IsAddMovie2ndListBox(ulong mv_param)
		{
			bool isadd = true;

			string param_size_mode = MovieParamFunc.getStirngMovieSize(decodeMovieParamEx(mv_param).size) + MovieParamFunc.getStirngMovieMode(decodeMovieParamEx(mv_param).mode, isCrop, isFine);
			uint param_image_framerate = decodeMovieParamEx(mv_param).framerate;
			uint param_play_framerate = decodeMovieParamEx(mv_param).fileframerate;
			string param_structure_string = getStringMovieStructure(decodeMovieParamEx(mv_param));

			if (filter_size2nd_value != "-") {
				if (param_size_mode == filter_size2nd_value) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			if (isadd && filter_imageframerate2nd_value != 0xFFFFFFFF) {
				if (param_image_framerate == filter_imageframerate2nd_value) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			if (isadd && filter_playframerate2nd_value != 0xFFFFFFFF) {
				if (param_play_framerate == filter_playframerate2nd_value) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			if (isadd && filter_structure2nd_string != "-") {
				if (param_structure_string == filter_structure2nd_string) {
					isadd = true;
				} else {
					isadd = false;
				}
			}

			return isadd;

		}

		/// <summary>
		/// Refills the main size filter box and size_filter_list from the current group. Entries
		/// are distinct size-plus-mode strings, followed by "-".
		/// </summary>
		private void updatemovieSizeFilterBox() {
			if (movieSizeFilterBox.InvokeRequired) {
				movieSizeFilterBox.Invoke((MethodInvoker)delegate () {
					updatemovieSizeFilterBox();
				});
				return;
			}


            if (MovieParamExList != null) {
				//ここで格納されているのは実際につかえるMovieSize
				List<ulong> moveSizeList = null;
				//表示順はフィルターから参照
				switch (MovieContainerSelect) {
				case 0:
					moveSizeList = MovParamMovieParamExList.AvailableList;
					break;
				case 1:
				case 6:
					moveSizeList = MP4ParamMovieParamExList.AvailableList;
					break;
				}
				string size_mode_string = null;

				movieSizeFilterBox.Items.Clear();

				if (size_filter_list != null) {
					size_filter_list.Clear();

					List<ListItem> list = new List<ListItem>();

					if (moveSizeList != null) {
						foreach (ulong val in moveSizeList) {
							MovieSizeSetting.MovieParamExType param = decodeMovieParamEx(val);
							size_mode_string = MovieParamFunc.getStirngMovieSize(param.size) + MovieParamFunc.getStirngMovieMode(param.mode, isCrop, isFine);
							// Deduplicates by text, so options that differ only in frame rate or
							// structure share one size entry.
							if (!list.Any(f => f.ItemStr == size_mode_string)) {
								ListItem item = new ListItem(); //--- インスタンスも作成 ---
								item.ItemStr = size_mode_string; //--- アイテムに名前 ---
								list.Add(item);
							}
						}
					}

					//２点目（値で比較）
					list.Sort((a, b) => b.ItemStr.CompareTo(a.ItemStr));

					// The list is sorted in descending string order before "-" is added, so "-"
					// always ends up as the last item.
					ListItem noneItem = new ListItem();
					noneItem.ItemStr = "-";
					list.Add(noneItem);

					foreach (ListItem item in list) {
						movieSizeFilterBox.Items.Add(item.ItemStr);
						size_filter_list.Add(item.ItemStr);
					}
				}
			}

			//初期化もしくは動作外れた時初期化
			if (filter_size_value == "-") {
				// The text is reset only when no size filter is set. An active filter keeps its
				// shown text even though the items were rebuilt.
				movieSizeFilterBox.Text = "-";
			}
		}

		/// <summary>
		/// Same as updatemovieSizeFilterBox for the second group, reading MovieContainerSelect2nd
		/// and the second group's lists.
		/// </summary>
		private void updatemovie2ndSizeFilterBox()
		{
			if (movie2ndSizeFilterBox.InvokeRequired) {
				movie2ndSizeFilterBox.Invoke((MethodInvoker)delegate () {
					updatemovie2ndSizeFilterBox();
				});
				return;
			}

			if (MovieParamEx2ndList != null) {
				//ここで格納されているのは実際につかえるMovieSize
				List<ulong> moveSizeList = null;
				//表示順はフィルターから参照
				switch (MovieContainerSelect2nd) {
					case 0:
						moveSizeList = MovParamMovieParamEx2ndList.AvailableList;
						break;
					case 1:
					case 6:
						moveSizeList = MP4ParamMovieParamEx2ndList.AvailableList;
						break;
				}
				string size_mode_string = null;

				movie2ndSizeFilterBox.Items.Clear();

				if (size2nd_filter_list != null) {
					size2nd_filter_list.Clear();

					List<ListItem> list = new List<ListItem>();

					if (moveSizeList != null) {
						foreach (ulong val in moveSizeList) {
							MovieSizeSetting.MovieParamExType param = decodeMovieParamEx(val);
							size_mode_string = MovieParamFunc.getStirngMovieSize(param.size) + MovieParamFunc.getStirngMovieMode(param.mode, isCrop, isFine);
							if (!list.Any(f => f.ItemStr == size_mode_string)) {
								ListItem item = new ListItem(); //--- インスタンスも作成 ---
								item.ItemStr = size_mode_string; //--- アイテムに名前 ---
								list.Add(item);
							}
						}
					}

					//２点目（値で比較）
					list.Sort((a, b) => b.ItemStr.CompareTo(a.ItemStr));

					ListItem noneItem = new ListItem();
					noneItem.ItemStr = "-";
					list.Add(noneItem);

					foreach (ListItem item in list) {
						movie2ndSizeFilterBox.Items.Add(item.ItemStr);
						size2nd_filter_list.Add(item.ItemStr);
					}

				}
			}

			//初期化もしくは動作外れた時初期化
			if (filter_size2nd_value == "-") {
				movie2ndSizeFilterBox.Text = "-";
			}
		}

		/// <summary>
		/// The recording frame rate filter is shown and filled only when the dial is at 0xC9 and a
		/// main parameter exists; otherwise the box and its label are hidden and disabled.
		/// </summary>
		private void updatemovieImageFramerateFilterBox() {
			if (imagefr_filter_label.InvokeRequired) {
				imagefr_filter_label.Invoke((MethodInvoker)delegate () {
					updatemovieImageFramerateFilterBox();
				});
				return;
			}

            //スロー撮影表示
            if (cameraController.CameraModel.ModeDialPosition == 0xC9 && cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF) {

				movieImageFramerateFilterBox.Visible = true;
				movieImageFramerateFilterBox.Enabled = true;
				imagefr_filter_label.Visible = true;
				imagefr_filter_label.Enabled = true;

				if (MovieParamExList != null) {

					//ここで格納されているのは実際につかえるMovieSize
					List<ulong> moveSizeList = null;
					//表示順はフィルターから参照
					switch (MovieContainerSelect) {
					case 0:
						moveSizeList = MovParamMovieParamExList.AvailableList;
						break;
					case 1:
					case 6:
						moveSizeList = MP4ParamMovieParamExList.AvailableList;
						break;
					}
					string imageframerate_string = null;

					movieImageFramerateFilterBox.Items.Clear();
					imageframerate_filter_list.Clear();

						List<ListItem> list = new List<ListItem>();

						if (moveSizeList != null) {
							foreach (ulong val in moveSizeList) {

								MovieSizeSetting.MovieParamExType param = decodeMovieParamEx(val);
								// Entry text is the raw recording frame rate code followed by
								// "S&F", with the code kept for sorting. Example: codes 7 and 5
								// become "7S&F" and "5S&F", listed 7 first.
								imageframerate_string = param.framerate.ToString() + "S&F";
								if (!list.Any(f => f.ItemStr == imageframerate_string)) {
									ListItem item = new ListItem(); //--- インスタンスも作成 ---
									item.ItemStr = imageframerate_string; //--- アイテムに名前 ---
									item.ItemVal = param.framerate;
									list.Add(item);
								}
							}
						}

						//２点目（値で比較）
						list.Sort((a, b) => b.ItemVal.CompareTo(a.ItemVal));

						ListItem noneItem = new ListItem();
						noneItem.ItemStr = "-";
						noneItem.ItemVal = 0xFFFFFFFF;
						list.Add(noneItem);

						foreach (ListItem item in list) {
							movieImageFramerateFilterBox.Items.Add(item.ItemStr);
							imageframerate_filter_list.Add(item.ItemVal);
						}
				}
			} else {

				movieImageFramerateFilterBox.Visible = false;
				movieImageFramerateFilterBox.Enabled = false;
				imagefr_filter_label.Visible = false;
				imagefr_filter_label.Enabled = false;
			}

			// With no recording frame rate filter set, the box shows "-", even when it is hidden.
			if (filter_imageframerate_value == 0xFFFFFFFF) {
				movieImageFramerateFilterBox.Text = "-";
			}
		}

		/// <summary>
		/// Refills the main playback frame rate filter box from the current group. Entries are
		/// deduplicated by text and sorted by code in descending order. Because MOVIE_FRAMERATE
		/// codes rise with the rate, code 7 ("59.94") is listed before code 5 ("29.97").
		/// </summary>
		private void updatemoviePlayFramerateFilterBox() {
			if (moviePlayFramerateFilterBox.InvokeRequired) {
				moviePlayFramerateFilterBox.Invoke((MethodInvoker)delegate () {
					updatemoviePlayFramerateFilterBox();
				});
				return;
			}
            
			if (MovieParamExList != null) {
				//ここで格納されているのは実際につかえるMovieSize
				List<ulong> moveSizeList = null;
				//表示順はフィルターから参照
				switch (MovieContainerSelect) {
				case 0:
					moveSizeList = MovParamMovieParamExList.AvailableList;
					break;
				case 1:
				case 6:
					moveSizeList = MP4ParamMovieParamExList.AvailableList;
					break;
				}
				string playframerate_string = null;

				moviePlayFramerateFilterBox.Items.Clear();

                if (playframerate_filter_list != null)
                {
                    playframerate_filter_list.Clear();

					List<ListItem> list = new List<ListItem>();

					if (moveSizeList != null) {
						foreach (ulong val in moveSizeList) {

							MovieSizeSetting.MovieParamExType param = decodeMovieParamEx(val);
							// An unknown code gives an empty rate string, so every such option
							// shares one entry made of just the unit text.
							playframerate_string = getFrameRateString(param.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
							if (!list.Any(f => f.ItemStr == playframerate_string)) {
								ListItem item = new ListItem(); //--- インスタンスも作成 ---
								item.ItemStr = playframerate_string; //--- アイテムに名前 ---
								item.ItemVal = param.fileframerate;
								list.Add(item);
							}
						}
					}

					//２点目（値で比較）
					list.Sort((a, b) => b.ItemVal.CompareTo(a.ItemVal));

					ListItem noneItem = new ListItem();
					noneItem.ItemStr = "-";
					noneItem.ItemVal = 0xFFFFFFFF;
					list.Add(noneItem);

					foreach (ListItem item in list) {
						moviePlayFramerateFilterBox.Items.Add(item.ItemStr);
						playframerate_filter_list.Add(item.ItemVal);
					}
				}
			}

			if (filter_playframerate_value == 0xFFFFFFFF) {
				moviePlayFramerateFilterBox.Text = "-";
			}
		}

		/// <summary>
		/// Same as updatemoviePlayFramerateFilterBox for the second group, filling
		/// playframerate2nd_filter_list in item order.
		/// </summary>
		private void updatemovie2ndPlayFramerateFilterBox()
		{
			if (movie2ndPlayFramerateFilterBox.InvokeRequired) {
				movie2ndPlayFramerateFilterBox.Invoke((MethodInvoker)delegate () {
					updatemovie2ndPlayFramerateFilterBox();
				});
				return;
			}

			if (MovieParamEx2ndList != null) {
				//ここで格納されているのは実際につかえるMovieSize
				List<ulong> movie2ndsizeList = null;
				//表示順はフィルターから参照
				switch (MovieContainerSelect2nd) {
				case 0:
						movie2ndsizeList = MovParamMovieParamEx2ndList.AvailableList;
					break;
				case 1:
				case 6:
						movie2ndsizeList = MP4ParamMovieParamEx2ndList.AvailableList;
					break;
				}
				string playframerate_string = null;

				movie2ndPlayFramerateFilterBox.Items.Clear();

				if (playframerate2nd_filter_list != null) {
					playframerate2nd_filter_list.Clear();

					List<ListItem> list = new List<ListItem>();

					if (movie2ndsizeList != null) {
						foreach (ulong val in movie2ndsizeList) {

							MovieSizeSetting.MovieParamExType param = decodeMovieParamEx(val);
							playframerate_string = getFrameRateString(param.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
							if (!list.Any(f => f.ItemStr == playframerate_string)) {
								ListItem item = new ListItem(); //--- インスタンスも作成 ---
								item.ItemStr = playframerate_string; //--- アイテムに名前 ---
								item.ItemVal = param.fileframerate;
								list.Add(item);
							}
						}
					}

					//２点目（値で比較）
					list.Sort((a, b) => b.ItemVal.CompareTo(a.ItemVal));

					ListItem noneItem = new ListItem();
					noneItem.ItemStr = "-";
					noneItem.ItemVal = 0xFFFFFFFF;
					list.Add(noneItem);

					foreach (ListItem item in list) {
						movie2ndPlayFramerateFilterBox.Items.Add(item.ItemStr);
						playframerate2nd_filter_list.Add(item.ItemVal);
					}
				}
			}

			if (filter_playframerate2nd_value == 0xFFFFFFFF) {
				movie2ndPlayFramerateFilterBox.Text = "-";
			}
		}

		/// <summary>
		/// Refills the main structure filter box in the order options appear in the group, without
		/// sorting. Duplicates are skipped by checking the box's items, and "-" is added last. Any
		/// other container yields an empty group, leaving only "-".
		/// </summary>
		private void updatemovieStructureFilterBox() {
			if (movieStructureFilterBox.InvokeRequired) {
				movieStructureFilterBox.Invoke((MethodInvoker)delegate () {
					updatemovieStructureFilterBox();
				});
				return;
			}

			if (MovieParamExList != null) {
				//ここで格納されているのは実際につかえるMovieSize
				List<ulong> moveSizeList = null;
                            //表示順はフィルターから参照
                            switch (MovieContainerSelect) {
					case 0:
						moveSizeList = MovParamMovieParamExList.AvailableList;
						break;
					case 1:
					case 6:
						moveSizeList = MP4ParamMovieParamExList.AvailableList;
						break;
					default:
						moveSizeList = new List<ulong>();
						break;
				}
				string structure_string = null;

				movieStructureFilterBox.Items.Clear();

				if (structure_filter_list != null) {
					structure_filter_list.Clear();

					foreach (ulong val in moveSizeList) {
						MovieSizeSetting.MovieParamExType param = decodeMovieParamEx(val);

						structure_string = getStringMovieStructure(param);
						if (!movieStructureFilterBox.Items.Contains(structure_string)) {
							movieStructureFilterBox.Items.Add(structure_string);
							structure_filter_list.Add(structure_string);
						}
					}

					movieStructureFilterBox.Items.Add("-");
					structure_filter_list.Add("-");
				}
			}

			if (filter_structure_string == "-") {
				movieStructureFilterBox.Text = "-";
			}
		}

		/// <summary>
		/// Same as updatemovieStructureFilterBox for the second group. A null group here also
		/// leaves only "-".
		/// </summary>
		private void updatemovie2ndStructureFilterBox()
		{
			if (movie2ndStructureFilterBox.InvokeRequired) {
				movie2ndStructureFilterBox.Invoke((MethodInvoker)delegate () {
					updatemovie2ndStructureFilterBox();
				});
				return;
			}


			if (MovieParamEx2ndList != null) {
				//ここで格納されているのは実際につかえるMovieSize
				List<ulong> movie2ndsizeList = null;
				//表示順はフィルターから参照
				switch (MovieContainerSelect2nd) {
				case 0:
						movie2ndsizeList = MovParamMovieParamEx2ndList.AvailableList;
					break;
				case 1:
				case 6:
						movie2ndsizeList = MP4ParamMovieParamEx2ndList.AvailableList;
					break;
				}
				string structure_string = null;

				movie2ndStructureFilterBox.Items.Clear();

				if (structure2nd_filter_list != null) {
					structure2nd_filter_list.Clear();

					if(movie2ndsizeList != null){
						foreach (ulong val in movie2ndsizeList) {
							MovieSizeSetting.MovieParamExType param = decodeMovieParamEx(val);

							structure_string = getStringMovieStructure(param);
							if (!movie2ndStructureFilterBox.Items.Contains(structure_string)) {
								movie2ndStructureFilterBox.Items.Add(structure_string);
								structure2nd_filter_list.Add(structure_string);
							}
						}
					}

					movie2ndStructureFilterBox.Items.Add("-");
					structure2nd_filter_list.Add("-");
				}
			}

			if (filter_structure2nd_string == "-") {
				movie2ndStructureFilterBox.Text = "-";
			}
		}

		/// <summary>
		/// The set button is enabled exactly when a pending main selection exists. When disabling
		/// it, ActiveControl is cleared so focus does not stay on the disabled button.
		/// </summary>
		private void updateSetMovieButtonEnable() {
			if (CameraSetMovieParamButton.InvokeRequired) {
				CameraSetMovieParamButton.Invoke((MethodInvoker)delegate () {
					updateSetMovieButtonEnable();
				});
				return;
			}

			if (setting_MovieParamValue == 0xFFFFFFFFFFFFFFFF) {
				CameraSetMovieParamButton.Enabled = false;
				ActiveControl = null;
			} else {
				CameraSetMovieParamButton.Enabled = true;
			}
		}
		/// <summary>
		/// The second set button follows setting_MovieParam2ndValue the same way, without touching
		/// focus.
		/// </summary>
		private void updateSetMovie2ndButtonEnable()
		{
			if (CameraSetMovieParam2ndButton.InvokeRequired) {
				CameraSetMovieParam2ndButton.Invoke((MethodInvoker)delegate () {
					updateSetMovie2ndButtonEnable();
				});
				return;
			}

			if (setting_MovieParam2ndValue == 0xFFFFFFFFFFFFFFFF) {
				CameraSetMovieParam2ndButton.Enabled = false;
			} else {
				CameraSetMovieParam2ndButton.Enabled = true;
			}
		}

		#endregion

		/// <summary>
		/// Maps a MOVIE_FRAMERATE code to its rate text and returns an empty string for any other
		/// code. Example: code 7 gives "59.94" and code 13 gives "239.76".
		/// </summary>
		private string getFrameRateString(uint framerate) {
			string ret = "";
			switch (framerate) {
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_2000:
					ret = "20.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_2200:
					ret = "22.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_2398:
					ret = "23.98";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_2400:
					ret = "24.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_2500:
					ret = "25.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_2997:
					ret = "29.97";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_5000:
					ret = "50.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_5994:
					ret = "59.94";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_10000:
					ret = "100.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_11988:
					ret = "119.88";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_15000:
					ret = "150.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_17982:
					ret = "179.82";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_20000:
					ret = "200.00";
					break;
				case (uint)MOVIE_FRAMERATE.MVQT_FRAMERATE_23976:
					ret = "239.76";
					break;
				default:
					break;
			}

			return ret;
		}

		/// <summary>
		/// Builds a list row from a packed value: size text plus mode text, then (when the dial is
		/// at 0xC9) two spaces, the recording frame rate code and " S&amp;F", then two spaces, the
		/// playback rate text, a space and the unit, and finally a structure suffix. The same text
		/// is used for the list box, its deduplication and the current-value labels.
		/// </summary>
		private string getMove6SizeString(ulong param) {

			MovieParamExType mv_param = decodeMovieParamEx(param);
			string param_size_mode_str = null;

			if (cameraController.CameraModel.ModeDialPosition == 0xC9) {
				param_size_mode_str = MovieParamFunc.getStirngMovieSize(mv_param.size) + MovieParamFunc.getStirngMovieMode(mv_param.mode, isCrop, isFine) + "  " + mv_param.framerate.ToString() + " S&F" + "  " + getFrameRateString(mv_param.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
			} else {
				param_size_mode_str = MovieParamFunc.getStirngMovieSize(mv_param.size) + MovieParamFunc.getStirngMovieMode(mv_param.mode, isCrop, isFine) + "  " + getFrameRateString(mv_param.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
			}

			// Structure 0 and unlisted structure or quality codes add nothing. The suffix logic
			// repeats getStringMovieStructure, and the two must change together for structure
			// filtering to keep matching the rows.
			if (mv_param.structure != 0) {
				switch (mv_param.structure) {
				case 1: //i-frame
						// IsSupportCustomPicture picks between two naming sets for intra-frame and
						// long-GOP structures.
						if(cameraController.CameraModel.IsSupportCustomPicture){
							switch(mv_param.quality){
								case 0:
									param_size_mode_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME;
								break;
								case 1:
									param_size_mode_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_LIGHT;
								break;
								case 2:
									param_size_mode_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_HIGH_RESO;
								break;
							}
						}else{
							param_size_mode_str += " " + StringTable.STR_MOVIE_EDITING_ALL_I;
						}
					break;
				case 2: //light
						param_size_mode_str += " ";
					break;
				case 3: //long gop
						if(cameraController.CameraModel.IsSupportCustomPicture){
							switch(mv_param.quality){
								case 0:
									param_size_mode_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP;
								break;
								case 1:
									param_size_mode_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP_LIGHT;
								break;
							}
						}else{
							switch(mv_param.quality){
								case 0:
									param_size_mode_str += " " + StringTable.STR_MOVIE_STANDARD_IPB;
								break;
								case 1:
									param_size_mode_str += " " + StringTable.STR_MOVIE_LIGHT_IPB;
								break;
							}
						}
					break;
				case 4: //motion jpeg
						param_size_mode_str += " Motion JPEG";
					break;
				case 7: //raw
						param_size_mode_str += " RAW";
						switch(mv_param.quality){
							case 0:
								param_size_mode_str += " " + StringTable.STR_MOVIE_STANDARD_RAW;
							break;
							case 1:
								param_size_mode_str += " " + StringTable.STR_MOVIE_LIGHT_RAW;
							break;
						}
					break;
				}
			}

			return param_size_mode_str;
		}

		/// <summary>
		/// Shows the slow/fast rate only when the dial is at 0xC9 and a main parameter exists;
		/// otherwise the label is hidden. The rate comes from the SDK for the current recording and
		/// playback frame rate codes.
		/// </summary>
		private void updateSlowFastText() {
			if (SlowFastLabel.InvokeRequired) {
				SlowFastLabel.Invoke((MethodInvoker)delegate () {
					updateSlowFastText();
				});
				return;
			} else {
				if (cameraController.CameraModel.ModeDialPosition == 0xC9 && cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF) {
					SlowFastLabel.Visible = true;
					MovieParamExType mv_param = decodeMovieParamEx(cameraController.CameraModel.MovieParamEx);

					//スロー○/Nのところがスロー表現で
					EDSDK.EdsMovieSpeedInfo info = new EDSDK.EdsMovieSpeedInfo();
					// The SDK fills info with the speed type and the integer and decimal parts as
					// ANSI string pointers, which are read below.
					uint err = EDSDK.EdsGetMovieSpeedInfo(mv_param.framerate, mv_param.fileframerate, ref info);
					// Stays "999.00" when the SDK call fails, and is then shown with the fast-rate
					// format.
					string slow_value = "999.00";
					if (err == EDSDK.SDK_ERROR_CODE.EDS_ERR_OK) {
						slow_value = Marshal.PtrToStringAnsi(info.movie_speed_integer) + StringTable.STR_SLAWFAST_DECIMAL_POINT + Marshal.PtrToStringAnsi(info.movie_speed_decimal);
						switch(info.speed_type){
							case (UInt32)ENUM_MOVIE_SPEED_TYPE.MSPT_SAMERATE:
								SlowFastLabel.Text = StringTable.STR_SLAWFAST_SAME_RATE;
								break;
							case (UInt32)ENUM_MOVIE_SPEED_TYPE.MSPT_FASTRATE:
								SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_FAST_RATE, slow_value.ToString());
								break;
							case (UInt32)ENUM_MOVIE_SPEED_TYPE.MSPT_SLOWRATE:
								SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_SLOW_RATE, slow_value.ToString());
								break;
							default:
								SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_FAST_RATE, slow_value.ToString());
								break;
						}
						// Returning here skips the hiding at the end, and so does the return after
						// the failure text below.
						return;
					}

					SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_FAST_RATE, slow_value.ToString());
                    return;
				}

				SlowFastLabel.Visible = false;
			}
		}

		/// <summary>
		/// Returns the structure suffix text used for the structure filter. The text starts with a
		/// space, is empty for structure 0 or unknown codes, and is a single space for structure 2.
		/// </summary>
		private string getStringMovieStructure(MovieParamExType mv_param){
			string param_struct_str = "";
			if (mv_param.structure != 0) {
				switch (mv_param.structure) {
				case 1: //i-frame
						if(cameraController.CameraModel.IsSupportCustomPicture){
							switch(mv_param.quality){
								case 0:
									param_struct_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME;
								break;
								case 1:
									param_struct_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_LIGHT;
								break;
								case 2:
									param_struct_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_HIGH_RESO;
								break;
							}
						}else{
							param_struct_str += " " + StringTable.STR_MOVIE_EDITING_ALL_I;
						}
					break;
				case 2: //light
						param_struct_str += " ";
					break;
				case 3: //long gop
						if(cameraController.CameraModel.IsSupportCustomPicture){
							switch(mv_param.quality){
								case 0:
									param_struct_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP;
								break;
								case 1:
									param_struct_str += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP_LIGHT;
								break;
							}
						}else{
							switch(mv_param.quality){
								case 0:
									param_struct_str += " " + StringTable.STR_MOVIE_STANDARD_IPB;
								break;
								case 1:
									param_struct_str += " " + StringTable.STR_MOVIE_LIGHT_IPB;
								break;
							}
						}
					break;
				case 4: //motion jpeg
						param_struct_str += " Motion JPEG";
					break;
				case 7: //raw
						param_struct_str += " RAW";
						switch(mv_param.quality){
							case 0:
								param_struct_str += " " + StringTable.STR_MOVIE_STANDARD_RAW;
							break;
							case 1:
								param_struct_str += " " + StringTable.STR_MOVIE_LIGHT_RAW;
							break;
						}
					break;
				}
			}

			return param_struct_str;
		}

		#region // channel受信
		/// <summary>
		/// Dispatches a property-value event by id. Each branch re-posts itself to the UI thread
		/// and then updates the cached fields and controls; ids not listed are ignored.
		/// </summary>
		private void updateValue(Object sender, PropertyChangedEventArgs e) {
			if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice) {
				if (InvokeRequired) {
					// BeginInvoke queues the same handler with the same arguments on the UI thread
					// and returns at once, so the update runs later, in posting order.
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				} else {
					outputDevice = (uint)e.Data;
					updateControl();
				}
			} else if (e.PropertyID == EDSDK.PropID_Evf_Mode) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				} else {
					evfMode = evfModeValue = (uint)e.Data;
					updateControl();
				}
			} else if (e.PropertyID == EDSDK.PropID_Evf_ViewType) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				} else {
					evfViewType = evfViewTypeValue = (uint)e.Data;
					updateControl();
				}
			} else if (e.PropertyID == EDSDK.PropID_AEMode) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				} else {
					// Closes the dialog when the model reports image mode, but updateControl still
					// runs afterwards in the same call.
					if (cameraController.CameraModel.ImageMode) {
						Close();
					}
                    updateControl();
                }
            }else if (e.PropertyID == EDSDK.PropID_Record) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				} else {
					// A record state of 4 closes the dialog; other states change nothing.
					if ((uint)e.Data == 4){
						Close();
					}
				}
            }else if (e.PropertyID == EDSDK.PropID_Movie_ParamEx) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				}else{
						// A new main value also resets MovieContainerSelect from its container, so
						// the list switches back to the camera's own group.
						MovieParamEx = (ulong)e.Data;
						MovieParamEx = MovieParamExValue = (ulong)e.Data;
						MovieContainerSelect = decodeMovieParamEx(MovieParamEx).container;
						updateControl();
				}
			} else if (e.PropertyID == EDSDK.PropID_Movie_2nd_ParamEx) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				}else{
						MovieParamEx2nd = (ulong)e.Data;
						MovieParamEx2nd = MovieParamEx2ndValue = (ulong)e.Data;
						MovieContainerSelect2nd = decodeMovieParamEx(MovieParamEx2nd).container;
						// Only the main list is rebuilt by updateControl. For the second
						// parameter, just its current-value label is refreshed here; its list box
						// is rebuilt by updateListEx, the second filters and the second clear
						// button.
						updateControl();
						updateCurrentCameraMovieParam2ndLabel();
				}
			} else if (e.PropertyID == PropID_AEModeMovie) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				} else {
					aeModeMovie = (uint)e.Data;
					aeModeMovie = aeModeMovieValue = (uint)e.Data;
					updateControl();
				}
            }else if (e.PropertyID == EDSDK.PropID_MovieHFRSetting) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                } else {
					movieHFRSetting = (uint)e.Data;
					movieHFRSetting = movieHFRSettingValue = (uint)e.Data;
                    updateControl();
                }
            } else if (e.PropertyID == EDSDK.PropID_MovieCropMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                } else {
                    movieCropMode = (uint)e.Data;
                    movieCropMode = movieCropModeValue = (uint)e.Data;
                    updateControl();
                }
            }else if (e.PropertyID == EDSDK.PropID_Movie4KHQMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                } else {
                    movie4KHQMode = (uint)e.Data;
                    movie4KHQMode = movie4KHQModeValue = (uint)e.Data;
                    updateControl();
                }
            }else if (e.PropertyID == EDSDK.PropID_MovieContainer) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                } else {
                    movieContainer = movieContainerValue = (uint)e.Data;
                    updateControl();
                }
            } else if (e.PropertyID == EDSDK.PropID_ContinousAFMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                } else {
                    continuousAFMode = (uint)e.Data;
                    continuousAFMode = continuousAFModeValue = (uint)e.Data;
                    updateControl();
                }
			} else if (e.PropertyID == EDSDK.PropID_MovieSwStatus) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
				} else {
					// A movie switch status of 0 closes the dialog.
					if (cameraController.CameraModel.MovieSwStatus == 0) {
						Close();
					}
				}
            }else if (e.PropertyID == EDSDK.PropID_MovieCardExtension) {
							// This branch does not re-post itself, but both callees move
							// themselves onto the UI thread when needed.
							update2ndMovControl();
							ResizeDlgSize();
						}
        }

        /// <summary>
        /// Handles option-list events for the two packed parameters. It splits each list into MOV
        /// and MP4 groups, then rebuilds the list and filter boxes of that group.
        /// </summary>
        private void updateListEx(Object sender, PropertyDescExChangedEventArgs e) {
			if (e.PropertyID == EDSDK.PropID_Movie_ParamEx) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyDescExChangedEventHandler(updateListEx), new Object[] { sender, e });
				} else {
					List<ulong> param = new List<ulong>();
					List<ulong> MovMovieParamEx = new List<ulong>();
					List<ulong> MP4MovieParamEx = new List<ulong>();

					// Copies the first NumElements entries of the desc into a new list, so later
					// changes to the event data do not affect it.
					for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
						param.Add((ulong)e.PropertyDesc.PropDesc[i]);
					}
					// The three lists are created on the first desc and reused afterwards; each
					// later desc replaces only their AvailableList.
					if (MovieParamExList == null) {
						MovieParamExList = new PropertyList<ulong>();
						MovParamMovieParamExList = new PropertyList<ulong>();
						MP4ParamMovieParamExList = new PropertyList<ulong>();
					}

					MovieParamExList.AvailableList = param;
					MovieParamExList.CurrentValue = MovieParamEx;
					// The flags are cleared before the scan, so they reflect only the list just
					// received.
					isCrop = false;
					isFine = false;

					foreach (ulong val in param) {
						MovieParamExType param_data = decodeMovieParamEx(val);
						switch (param_data.mode) {
							case 0x8:
								isCrop = true;
								break;
							case 0x10:
								isFine = true;
								break;
						}
						// Only the MP4 group skips repeated values; the MOV group keeps duplicates
						// as received.
						switch (param_data.container) {
							case 0:
								MovMovieParamEx.Add(val);
								break;
							case 1:
							case 3:
							case 5:
							case 6:
								if (!MP4MovieParamEx.Contains(val)) {
									MP4MovieParamEx.Add(val);
								}
								break;
						}
					}

					MovParamMovieParamExList.AvailableList = MovMovieParamEx;
					MP4ParamMovieParamExList.AvailableList = MP4MovieParamEx;

					// updateControl rebuilds the list box with the new groups first, then the four
					// filter boxes are refilled from the same groups.
					updateControl();

					updatemovieSizeFilterBox();
					updatemovieImageFramerateFilterBox();
					updatemoviePlayFramerateFilterBox();
					updatemovieStructureFilterBox();
				}
			} else if (e.PropertyID == EDSDK.PropID_Movie_2nd_ParamEx) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyDescExChangedEventHandler(updateListEx), new Object[] { sender, e });
				} else {
					List<ulong> param = new List<ulong>();
					List<ulong> MovMovieParamEx = new List<ulong>();
					List<ulong> MP4MovieParamEx = new List<ulong>();

					for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
						param.Add((ulong)e.PropertyDesc.PropDesc[i]);
					}
					// Same split for the second parameter. isCrop and isFine are left as the main
					// list set them.
					if (MovieParamEx2ndList == null) {
						MovieParamEx2ndList = new PropertyList<ulong>();
						MovParamMovieParamEx2ndList = new PropertyList<ulong>();
						MP4ParamMovieParamEx2ndList = new PropertyList<ulong>();
					}
					MovieParamEx2ndList.AvailableList = param;
					MovieParamEx2ndList.CurrentValue = MovieParamEx2nd;

					foreach (ulong val in param) {
						MovieParamExType param_data = decodeMovieParamEx(val);
						switch (param_data.container) {
							case 0:
								MovMovieParamEx.Add(val);
								break;
							case 1:
							case 3:
							case 5:
							case 6:
								if (!MP4MovieParamEx.Contains(val)) {
									MP4MovieParamEx.Add(val);
								}
								break;
						}
					}

					MovParamMovieParamEx2ndList.AvailableList = MovMovieParamEx;
					MP4ParamMovieParamEx2ndList.AvailableList = MP4MovieParamEx;

					updateControl();

					// The second list box is rebuilt explicitly here because updateControl does
					// not touch it.
					updateMovie2ndSizeListBox();

					updatemovie2ndSizeFilterBox();
					updatemovie2ndPlayFramerateFilterBox();
					updatemovie2ndStructureFilterBox();
				}
			}
        }

		/// <summary>
		/// Stores the option list for the AE movie mode, HFR, crop, 4K HQ and container properties
		/// and triggers a main rebuild. The stored lists are not read elsewhere in this class.
		/// </summary>
		private void updateList(Object sender, PropertyDescChangedEventArgs e) {
			if (e.PropertyID == PropID_AEModeMovie) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
				} else {
					List<uint> param = new List<uint>();
					for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
						param.Add((uint)e.PropertyDesc.PropDesc[i]);
					}
					if (aeModeMovieList == null) {
						aeModeMovieList = new PropertyList<uint>();
					}
					aeModeMovieList.AvailableList = param;
					aeModeMovieList.CurrentValue = aeModeMovie;
					updateControl();
				}
			} else if (e.PropertyID == EDSDK.PropID_MovieHFRSetting) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
				} else {
					List<uint> param = new List<uint>();

					for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
						param.Add((uint)e.PropertyDesc.PropDesc[i]);
					}
					if (movieHFRSettingList == null) {
						movieHFRSettingList = new PropertyList<uint>();
					}
					movieHFRSettingList.AvailableList = param;
					movieHFRSettingList.CurrentValue = movieHFRSetting;
					updateControl();
				}
			} else if (e.PropertyID == EDSDK.PropID_MovieCropMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
                } else {
                    List<uint> param = new List<uint>();

                    for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
                        param.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (movieCropModeList == null) {
                        movieCropModeList = new PropertyList<uint>();
                    }
                    movieCropModeList.AvailableList = param;
                    movieCropModeList.CurrentValue = movieCropMode;
                    updateControl();
                }
            } else if (e.PropertyID == EDSDK.PropID_Movie4KHQMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
                } else {
                    List<uint> param = new List<uint>();

                    for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
                        param.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (movie4KHQModeList == null) {
                        movie4KHQModeList = new PropertyList<uint>();
                    }
                    movie4KHQModeList.AvailableList = param;
                    movie4KHQModeList.CurrentValue = movie4KHQMode;
                    updateControl();
                }
            }else if (e.PropertyID == EDSDK.PropID_MovieContainer) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
                } else {
                    List<uint> param = new List<uint>();

                    for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
                        param.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (movieContainerList == null) {
                        movieContainerList = new PropertyList<uint>();
                    }
                    movieContainerList.AvailableList = param;
                    movieContainerList.CurrentValue = movieContainer;
                    updateControl();
                }
            }
        }
		#endregion

		#region // event
		/// <summary>
		/// SelectedIndex indexes size_filter_list, which was filled in the same order as the box's
		/// items. updateControl then rebuilds the main list with the new filter, while the filter
		/// boxes keep their items.
		/// </summary>
		private void movieSizeFilterBoxSelectionChangeCommitted(object sender, System.EventArgs e) {

			ComboBox box = (ComboBox)sender;
			if (size_filter_list != null) {
				string value = size_filter_list[box.SelectedIndex];
				filter_size_value = value;

                updateControl();
			}
		}

		/// <summary>
		/// Stores the code behind the chosen recording frame rate entry. Picking "-" stores
		/// 0xFFFFFFFF, which turns this filter off.
		/// </summary>
		private void movieImageFramerateFilterBoxSelectionChangeCommitted(object sender, System.EventArgs e) {
			ComboBox box = (ComboBox)sender;
			if (imageframerate_filter_list != null) {
				uint value = imageframerate_filter_list[box.SelectedIndex];
				filter_imageframerate_value = value;
                    updateControl();
            }
		}

		/// <summary>
		/// Same as the recording frame rate handler, for the playback frame rate filter.
		/// </summary>
		private void moviePlayFramerateFilterBoxSelectionChangeCommitted(object sender, System.EventArgs e) {
			ComboBox box = (ComboBox)sender;
			if (playframerate_filter_list != null) {
				uint value = playframerate_filter_list[box.SelectedIndex];
				filter_playframerate_value = value;
					updateControl();
            }
		}

		private void movieStructureFilterBoxSelectionChangeCommitted(object sender, System.EventArgs e) {
			ComboBox box = (ComboBox)sender;
			if (structure_filter_list != null) {
				string value = structure_filter_list[box.SelectedIndex];
				filter_structure_string = structure_filter_list[box.SelectedIndex];
					updateControl();
            }
		}

		/// <summary>
		/// Second-group filter handlers rebuild only the second list box, because updateControl
		/// would rebuild just the main one.
		/// </summary>
		private void movie2ndSizeFilterBoxSelectionChangeCommitted(object sender, System.EventArgs e)
		{
			ComboBox box = (ComboBox)sender;
			if (size2nd_filter_list != null) {
				string value = size2nd_filter_list[box.SelectedIndex];
				filter_size2nd_value = value;

				updateMovie2ndSizeListBox();
			}
		}

		private void movie2ndPlayFramerateFilterBoxSelectionChangeCommitted(object sender, System.EventArgs e)
		{
			ComboBox box = (ComboBox)sender;
			if (playframerate2nd_filter_list != null) {
				uint value = playframerate2nd_filter_list[box.SelectedIndex];
				filter_playframerate2nd_value = value;

                updateMovie2ndSizeListBox();
            }
		}

		private void movie2ndStructureFilterBoxSelectionChangeCommitted(object sender, System.EventArgs e) {
			ComboBox box = (ComboBox)sender;
			if (structure2nd_filter_list != null) {
				string value = structure2nd_filter_list[box.SelectedIndex];
				filter_structure2nd_string = structure2nd_filter_list[box.SelectedIndex];

                updateMovie2ndSizeListBox();
            }
		}

		/// <summary>
		/// A row index not in the map, such as -1 after the box is cleared, leaves the previous
		/// pending value in place. The button state is refreshed either way.
		/// </summary>
		private void MovieSizeListBox_SelectIndexChanged(object sender, EventArgs e) {
			ListBox box = (ListBox)sender;
			ulong selectValue = 0;
			if (MovieSettingListDict.ContainsKey(box.SelectedIndex)) {
				selectValue = MovieSettingListDict[box.SelectedIndex];
				setting_MovieParamValue = selectValue;
            }
			updateSetMovieButtonEnable();
        }

		private void Movie2ndSizeListBox_SelectIndexChanged(object sender, EventArgs e)
		{
			ListBox box = (ListBox)sender;
			ulong selectValue = 0;
			if (Movie2ndSettingListDict.ContainsKey(box.SelectedIndex)) {
				selectValue = Movie2ndSettingListDict[box.SelectedIndex];
				setting_MovieParam2ndValue = selectValue;
            }
			updateSetMovie2ndButtonEnable();
		}

		//1stフレーム数を変更
		private void MovieParamSetButton_MouseDown(object sender, MouseEventArgs e) {
			// Sends the pending main value once. The pending value is reset to all-ones before
			// sending, so a second press sends nothing until a row is picked again.
			ulong movieParamEx = 0xFFFFFFFFFFFFFFFF;

			//MovieSizeListBox, size_fil, size_mode の選択があった時
			if (setting_MovieParamValue != 0xFFFFFFFFFFFFFFFF) {
				movieParamEx = setting_MovieParamValue;
				setting_MovieParamValue = 0xFFFFFFFFFFFFFFFF;

				// The list box and labels are not refreshed here; they change when the camera
				// reports the new value through updateValue.
				cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Movie_ParamEx, 0, 8, movieParamEx));
				//解像度＝解析タグなのでここで送る
				AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteMovieRecSettingNew);
				// Disables the set button now that nothing is pending.
				updateSetMovieButtonEnable();
			}
        }

		//2ndフレーム数を変更
		private void MovieParam2ndSetButton_MouseDown(object sender, MouseEventArgs e) {
			// Same as the main set button, for the second parameter.
			ulong movieParamRaw2nd = 0xFFFFFFFFFFFFFFFF;

			if (setting_MovieParam2ndValue != 0xFFFFFFFFFFFFFFFF) {
				movieParamRaw2nd = setting_MovieParam2ndValue;
				setting_MovieParam2ndValue = 0xFFFFFFFFFFFFFFFF;

				cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Movie_2nd_ParamEx, 0, 8, movieParamRaw2nd));
				//解像度＝解析タグなのでここで送る
				if (cameraController.CameraModel.MovieCardExtension == 2) {
					// The analytics flag depends on the card extension: 2 and 7 each have their
					// own label, and any other value flags nothing.
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteMovieRecSettingNewProxy);
				} else if (cameraController.CameraModel.MovieCardExtension == 7) {
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteMovieRecSettingNewSub);
				}
            }
			// Runs even when nothing was pending, keeping the button in step with
			// setting_MovieParam2ndValue.
			updateSetMovie2ndButtonEnable();
        }
			
		//クリア
		private void MovieParamFilterClearButton_MouseDown(object sender, MouseEventArgs e) {

			// Resets every main filter to its "no filter" marker.
			filter_size_value = "-";
			filter_imageframerate_value = 0xFFFFFFFF;
			filter_playframerate_value = 0xFFFFFFFF;
			filter_structure_string = "-";

			// The list is rebuilt with the cleared filters first. The filter boxes are then
			// refilled, which also sets their text back to "-", and finally the pending selection
			// is dropped and the set button disabled.
			updateControl();

			updatemovieSizeFilterBox();
			updatemovieImageFramerateFilterBox();
			updatemoviePlayFramerateFilterBox();
			updatemovieStructureFilterBox();
			setting_MovieParamValue = 0xFFFFFFFFFFFFFFFF;
			updateSetMovieButtonEnable();
		}

		private void MovieParam2ndFilterClearButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Same reset for the second group; the unused recording frame rate marker is included.
			filter_size2nd_value = "-";
			filter_imageframerate2nd_value = 0xFFFFFFFF;
			filter_playframerate2nd_value = 0xFFFFFFFF;
			filter_structure2nd_string = "-";

			updateMovie2ndSizeListBox();

			updatemovie2ndSizeFilterBox();
			updatemovie2ndPlayFramerateFilterBox();
			updatemovie2ndStructureFilterBox();
			setting_MovieParam2ndValue = 0xFFFFFFFFFFFFFFFF;
			updateSetMovie2ndButtonEnable();
		}

		/// <summary>
		/// Marks Up and Down key presses as handled so the main list box does not treat them
		/// further.
		/// </summary>
		private void MovieSizeListBox_KeyDown(object sender, KeyEventArgs e)
		{
			// 矢印上下キーが押された時
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) {
				e.Handled = true;
			}
		}
		#endregion

		#region // Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing) {
			// Removes the three handlers that SetCameraController added. Without this, the camera
			// model would keep calling a closed form. The null check covers a dialog disposed
			// before a camera was set.
			if (disposing && cameraController != null) {
				cameraController.CameraModel.PropertyChanged -= updateValue;
				cameraController.CameraModel.PropertyDescChanged -= updateList;
				cameraController.CameraModel.PropertyDescExChanged -= updateListEx;
			}
			// Designer-created components are released only on an explicit dispose.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BellaLin.MovieSizeSetting));
			this.SlowFastLabel = new System.Windows.Forms.Label();
			this.MovieSizeListBox = new System.Windows.Forms.ListBox();
			this.movieSizeFilterBox = new System.Windows.Forms.ComboBox();
			this.movieImageFramerateFilterBox = new System.Windows.Forms.ComboBox();
			this.currentCameraMovieParam2ndLabel = new System.Windows.Forms.Label();
			this.CameraSetMovieParam2ndButton = new System.Windows.Forms.Button();
			this.movie2ndSizeFilterBox = new System.Windows.Forms.ComboBox();
			this.Movie2ndSizeListBox = new System.Windows.Forms.ListBox();
			this.moviePlayFramerateFilterBox = new System.Windows.Forms.ComboBox();
			this.movie2ndPlayFramerateFilterBox = new System.Windows.Forms.ComboBox();
			this.movieStructureFilterBox = new System.Windows.Forms.ComboBox();
			this.movie2ndStructureFilterBox = new System.Windows.Forms.ComboBox();
			this.MovieParamFilterClearButton = new System.Windows.Forms.Button();
			this.MovieParam2ndFilterClearButton = new System.Windows.Forms.Button();
			this.CameraSetMovieParamButton = new System.Windows.Forms.Button();
			this.currentCameraMovieParamLabel = new System.Windows.Forms.Label();
			this.MovieParamGroupBox = new System.Windows.Forms.GroupBox();
			this.structure_filter_label = new System.Windows.Forms.Label();
			this.imagefr_filter_label = new System.Windows.Forms.Label();
			this.playfr_filter_label = new System.Windows.Forms.Label();
			this.size_filter_label = new System.Windows.Forms.Label();
			this.MovieParam2ndGroupBox = new System.Windows.Forms.GroupBox();
			this.information_2nd_label = new System.Windows.Forms.Label();
			this.structure2nd_filter_label = new System.Windows.Forms.Label();
			this.playfr2nd_filter_label = new System.Windows.Forms.Label();
			this.size2nd_filter_label = new System.Windows.Forms.Label();
			this.MovieParamGroupBox.SuspendLayout();
			this.MovieParam2ndGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// SlowFastLabel
			// 
			resources.ApplyResources(this.SlowFastLabel, "SlowFastLabel");
			this.SlowFastLabel.Name = "SlowFastLabel";
			// 
			// MovieSizeListBox
			// 
			this.MovieSizeListBox.FormattingEnabled = true;
			resources.ApplyResources(this.MovieSizeListBox, "MovieSizeListBox");
			this.MovieSizeListBox.Name = "MovieSizeListBox";
			this.MovieSizeListBox.SelectedIndexChanged += new System.EventHandler(this.MovieSizeListBox_SelectIndexChanged);
			this.MovieSizeListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MovieSizeListBox_KeyDown);
			// 
			// movieSizeFilterBox
			// 
			this.movieSizeFilterBox.DropDownWidth = 120;
			this.movieSizeFilterBox.FormattingEnabled = true;
			resources.ApplyResources(this.movieSizeFilterBox, "movieSizeFilterBox");
			this.movieSizeFilterBox.Name = "movieSizeFilterBox";
			this.movieSizeFilterBox.SelectionChangeCommitted += new System.EventHandler(this.movieSizeFilterBoxSelectionChangeCommitted);
			// 
			// movieImageFramerateFilterBox
			// 
			this.movieImageFramerateFilterBox.DropDownWidth = 120;
			this.movieImageFramerateFilterBox.FormattingEnabled = true;
			resources.ApplyResources(this.movieImageFramerateFilterBox, "movieImageFramerateFilterBox");
			this.movieImageFramerateFilterBox.Name = "movieImageFramerateFilterBox";
			this.movieImageFramerateFilterBox.SelectionChangeCommitted += new System.EventHandler(this.movieImageFramerateFilterBoxSelectionChangeCommitted);
			// 
			// currentCameraMovieParam2ndLabel
			// 
			resources.ApplyResources(this.currentCameraMovieParam2ndLabel, "currentCameraMovieParam2ndLabel");
			this.currentCameraMovieParam2ndLabel.Name = "currentCameraMovieParam2ndLabel";
			// 
			// CameraSetMovieParam2ndButton
			// 
			resources.ApplyResources(this.CameraSetMovieParam2ndButton, "CameraSetMovieParam2ndButton");
			this.CameraSetMovieParam2ndButton.Name = "CameraSetMovieParam2ndButton";
			this.CameraSetMovieParam2ndButton.UseVisualStyleBackColor = true;
			this.CameraSetMovieParam2ndButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MovieParam2ndSetButton_MouseDown);
			// 
			// movie2ndSizeFilterBox
			// 
			this.movie2ndSizeFilterBox.DropDownWidth = 120;
			this.movie2ndSizeFilterBox.FormattingEnabled = true;
			resources.ApplyResources(this.movie2ndSizeFilterBox, "movie2ndSizeFilterBox");
			this.movie2ndSizeFilterBox.Name = "movie2ndSizeFilterBox";
			this.movie2ndSizeFilterBox.SelectionChangeCommitted += new System.EventHandler(this.movie2ndSizeFilterBoxSelectionChangeCommitted);
			// 
			// Movie2ndSizeListBox
			// 
			this.Movie2ndSizeListBox.FormattingEnabled = true;
			resources.ApplyResources(this.Movie2ndSizeListBox, "Movie2ndSizeListBox");
			this.Movie2ndSizeListBox.Name = "Movie2ndSizeListBox";
			this.Movie2ndSizeListBox.SelectedIndexChanged += new System.EventHandler(this.Movie2ndSizeListBox_SelectIndexChanged);
			// 
			// moviePlayFramerateFilterBox
			// 
			this.moviePlayFramerateFilterBox.DropDownWidth = 120;
			this.moviePlayFramerateFilterBox.FormattingEnabled = true;
			resources.ApplyResources(this.moviePlayFramerateFilterBox, "moviePlayFramerateFilterBox");
			this.moviePlayFramerateFilterBox.Name = "moviePlayFramerateFilterBox";
			this.moviePlayFramerateFilterBox.SelectionChangeCommitted += new System.EventHandler(this.moviePlayFramerateFilterBoxSelectionChangeCommitted);
			// 
			// movie2ndPlayFramerateFilterBox
			// 
			this.movie2ndPlayFramerateFilterBox.DropDownWidth = 120;
			this.movie2ndPlayFramerateFilterBox.FormattingEnabled = true;
			resources.ApplyResources(this.movie2ndPlayFramerateFilterBox, "movie2ndPlayFramerateFilterBox");
			this.movie2ndPlayFramerateFilterBox.Name = "movie2ndPlayFramerateFilterBox";
			this.movie2ndPlayFramerateFilterBox.SelectionChangeCommitted += new System.EventHandler(this.movie2ndPlayFramerateFilterBoxSelectionChangeCommitted);
			// 
			// movieStructureFilterBox
			// 
			this.movieStructureFilterBox.DropDownWidth = 120;
			this.movieStructureFilterBox.FormattingEnabled = true;
			resources.ApplyResources(this.movieStructureFilterBox, "movieStructureFilterBox");
			this.movieStructureFilterBox.Name = "movieStructureFilterBox";
			this.movieStructureFilterBox.SelectionChangeCommitted += new System.EventHandler(this.movieStructureFilterBoxSelectionChangeCommitted);
			// 
			// movie2ndStructureFilterBox
			// 
			this.movie2ndStructureFilterBox.DropDownWidth = 120;
			this.movie2ndStructureFilterBox.FormattingEnabled = true;
			resources.ApplyResources(this.movie2ndStructureFilterBox, "movie2ndStructureFilterBox");
			this.movie2ndStructureFilterBox.Name = "movie2ndStructureFilterBox";
			this.movie2ndStructureFilterBox.SelectionChangeCommitted += new System.EventHandler(this.movie2ndStructureFilterBoxSelectionChangeCommitted);
			// 
			// MovieParamFilterClearButton
			// 
			resources.ApplyResources(this.MovieParamFilterClearButton, "MovieParamFilterClearButton");
			this.MovieParamFilterClearButton.Name = "MovieParamFilterClearButton";
			this.MovieParamFilterClearButton.UseVisualStyleBackColor = true;
			this.MovieParamFilterClearButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MovieParamFilterClearButton_MouseDown);
			// 
			// MovieParam2ndFilterClearButton
			// 
			resources.ApplyResources(this.MovieParam2ndFilterClearButton, "MovieParam2ndFilterClearButton");
			this.MovieParam2ndFilterClearButton.Name = "MovieParam2ndFilterClearButton";
			this.MovieParam2ndFilterClearButton.UseVisualStyleBackColor = true;
			this.MovieParam2ndFilterClearButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MovieParam2ndFilterClearButton_MouseDown);
			// 
			// CameraSetMovieParamButton
			// 
			resources.ApplyResources(this.CameraSetMovieParamButton, "CameraSetMovieParamButton");
			this.CameraSetMovieParamButton.Name = "CameraSetMovieParamButton";
			this.CameraSetMovieParamButton.UseVisualStyleBackColor = true;
			this.CameraSetMovieParamButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MovieParamSetButton_MouseDown);
			// 
			// currentCameraMovieParamLabel
			// 
			resources.ApplyResources(this.currentCameraMovieParamLabel, "currentCameraMovieParamLabel");
			this.currentCameraMovieParamLabel.Name = "currentCameraMovieParamLabel";
			// 
			// MovieParamGroupBox
			// 
			resources.ApplyResources(this.MovieParamGroupBox, "MovieParamGroupBox");
			this.MovieParamGroupBox.Controls.Add(this.structure_filter_label);
			this.MovieParamGroupBox.Controls.Add(this.imagefr_filter_label);
			this.MovieParamGroupBox.Controls.Add(this.playfr_filter_label);
			this.MovieParamGroupBox.Controls.Add(this.size_filter_label);
			this.MovieParamGroupBox.Controls.Add(this.currentCameraMovieParamLabel);
			this.MovieParamGroupBox.Controls.Add(this.MovieSizeListBox);
			this.MovieParamGroupBox.Controls.Add(this.MovieParamFilterClearButton);
			this.MovieParamGroupBox.Controls.Add(this.movieSizeFilterBox);
			this.MovieParamGroupBox.Controls.Add(this.SlowFastLabel);
			this.MovieParamGroupBox.Controls.Add(this.movieImageFramerateFilterBox);
			this.MovieParamGroupBox.Controls.Add(this.CameraSetMovieParamButton);
			this.MovieParamGroupBox.Controls.Add(this.movieStructureFilterBox);
			this.MovieParamGroupBox.Controls.Add(this.moviePlayFramerateFilterBox);
			this.MovieParamGroupBox.Name = "MovieParamGroupBox";
			this.MovieParamGroupBox.TabStop = false;
			// 
			// structure_filter_label
			// 
			resources.ApplyResources(this.structure_filter_label, "structure_filter_label");
			this.structure_filter_label.Name = "structure_filter_label";
			// 
			// imagefr_filter_label
			// 
			resources.ApplyResources(this.imagefr_filter_label, "imagefr_filter_label");
			this.imagefr_filter_label.Name = "imagefr_filter_label";
			// 
			// playfr_filter_label
			// 
			resources.ApplyResources(this.playfr_filter_label, "playfr_filter_label");
			this.playfr_filter_label.Name = "playfr_filter_label";
			// 
			// size_filter_label
			// 
			resources.ApplyResources(this.size_filter_label, "size_filter_label");
			this.size_filter_label.Name = "size_filter_label";
			// 
			// MovieParam2ndGroupBox
			// 
			resources.ApplyResources(this.MovieParam2ndGroupBox, "MovieParam2ndGroupBox");
			this.MovieParam2ndGroupBox.Controls.Add(this.information_2nd_label);
			this.MovieParam2ndGroupBox.Controls.Add(this.structure2nd_filter_label);
			this.MovieParam2ndGroupBox.Controls.Add(this.CameraSetMovieParam2ndButton);
			this.MovieParam2ndGroupBox.Controls.Add(this.Movie2ndSizeListBox);
			this.MovieParam2ndGroupBox.Controls.Add(this.playfr2nd_filter_label);
			this.MovieParam2ndGroupBox.Controls.Add(this.MovieParam2ndFilterClearButton);
			this.MovieParam2ndGroupBox.Controls.Add(this.size2nd_filter_label);
			this.MovieParam2ndGroupBox.Controls.Add(this.movie2ndSizeFilterBox);
			this.MovieParam2ndGroupBox.Controls.Add(this.movie2ndStructureFilterBox);
			this.MovieParam2ndGroupBox.Controls.Add(this.movie2ndPlayFramerateFilterBox);
			this.MovieParam2ndGroupBox.Controls.Add(this.currentCameraMovieParam2ndLabel);
			this.MovieParam2ndGroupBox.Name = "MovieParam2ndGroupBox";
			this.MovieParam2ndGroupBox.TabStop = false;
			// 
			// information_2nd_label
			// 
			resources.ApplyResources(this.information_2nd_label, "information_2nd_label");
			this.information_2nd_label.Name = "information_2nd_label";
			// 
			// structure2nd_filter_label
			// 
			resources.ApplyResources(this.structure2nd_filter_label, "structure2nd_filter_label");
			this.structure2nd_filter_label.Name = "structure2nd_filter_label";
			// 
			// playfr2nd_filter_label
			// 
			resources.ApplyResources(this.playfr2nd_filter_label, "playfr2nd_filter_label");
			this.playfr2nd_filter_label.Name = "playfr2nd_filter_label";
			// 
			// size2nd_filter_label
			// 
			resources.ApplyResources(this.size2nd_filter_label, "size2nd_filter_label");
			this.size2nd_filter_label.Name = "size2nd_filter_label";
			// 
			// MovieSizeSetting
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MovieParam2ndGroupBox);
			this.Controls.Add(this.MovieParamGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MovieSizeSetting";
			this.ShowIcon = false;
			this.MovieParamGroupBox.ResumeLayout(false);
			this.MovieParamGroupBox.PerformLayout();
			this.MovieParam2ndGroupBox.ResumeLayout(false);
			this.MovieParam2ndGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		#region // Component

		#region // UIコンポーネント

		//スロ表現
		private System.Windows.Forms.Label SlowFastLabel;
		//サイズリスト
		private System.Windows.Forms.ListBox MovieSizeListBox;
		//サイズフィルタ
		private System.Windows.Forms.ComboBox movieSizeFilterBox;
		//記録FPSフィルタ
		private System.Windows.Forms.ComboBox movieImageFramerateFilterBox;
		//現在設定中値
		private System.Windows.Forms.Label currentCameraMovieParam2ndLabel;
		//カメラにセット(2nd)
		private System.Windows.Forms.Button CameraSetMovieParam2ndButton;
		//2nd
		private System.Windows.Forms.ComboBox movie2ndSizeFilterBox;
		/// <summary>
		/// Rows map to packed values through Movie2ndSettingListDict, the same way as in the main
		/// list box.
		/// </summary>
		private System.Windows.Forms.ListBox Movie2ndSizeListBox;
		//再生FPSフィルタ
		private System.Windows.Forms.ComboBox moviePlayFramerateFilterBox;
		/// <summary>
		/// Items stay parallel to playframerate2nd_filter_list.
		/// </summary>
		private System.Windows.Forms.ComboBox movie2ndPlayFramerateFilterBox;
		//コーデックフィルタ
		private System.Windows.Forms.ComboBox movieStructureFilterBox;
		/// <summary>
		/// Items stay parallel to structure2nd_filter_list.
		/// </summary>
		private System.Windows.Forms.ComboBox movie2ndStructureFilterBox;
		//フィルタクリアボタン
		private System.Windows.Forms.Button MovieParamFilterClearButton;
		/// <summary>
		/// Resets the second group's filters and pending selection.
		/// </summary>
		private System.Windows.Forms.Button MovieParam2ndFilterClearButton;
		//カメラにセット(1st)
		private System.Windows.Forms.Button CameraSetMovieParamButton;
		//現在設定中値
		private System.Windows.Forms.Label currentCameraMovieParamLabel;
		//1stGroup
		private System.Windows.Forms.GroupBox MovieParamGroupBox;
		//2ndGroup
		private System.Windows.Forms.GroupBox MovieParam2ndGroupBox;
		//filter label
		private System.Windows.Forms.Label size_filter_label;
		/// <summary>
		/// The filter labels are measured by AdjustFilterBoxPosition, and several are moved by
		/// ResizeMovieParamGroupBox.
		/// </summary>
		private System.Windows.Forms.Label structure_filter_label;
		/// <summary>
		/// Hidden together with its box outside dial position 0xC9.
		/// </summary>
		private System.Windows.Forms.Label imagefr_filter_label;
		private System.Windows.Forms.Label playfr_filter_label;

		private System.Windows.Forms.Label structure2nd_filter_label;
		private System.Windows.Forms.Label playfr2nd_filter_label;
		private System.Windows.Forms.Label size2nd_filter_label;
		/// <summary>
		/// Its caption is set from StringTable in SetCameraController.
		/// </summary>
		private System.Windows.Forms.Label information_2nd_label;




		#endregion
		/// <summary>
		/// Component
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
	
		/// <summary>Frame rate codes of the movie parameter, in the order of the rates.</summary>
		private enum MOVIE_FRAMERATE : uint
		{
			/// <summary>
			/// The members take implicit values 0 to 13 in rising rate order. These are the codes
			/// held in the frame rate bytes of a packed parameter, which getFrameRateString maps to
			/// text and the filter boxes sort by.
			/// </summary>
			MVQT_FRAMERATE_2000, MVQT_FRAMERATE_2200, MVQT_FRAMERATE_2398, MVQT_FRAMERATE_2400, MVQT_FRAMERATE_2500, MVQT_FRAMERATE_2997,
			MVQT_FRAMERATE_5000, MVQT_FRAMERATE_5994, MVQT_FRAMERATE_10000, MVQT_FRAMERATE_11988, MVQT_FRAMERATE_15000, MVQT_FRAMERATE_17982,
			MVQT_FRAMERATE_20000, MVQT_FRAMERATE_23976
		}

		/// <summary>speed_type of the slow and fast motion information (as MovieFuncSetting reads it).</summary>
		private enum ENUM_MOVIE_SPEED_TYPE : uint { MSPT_SLOWRATE = 0, MSPT_FASTRATE = 1, MSPT_SAMERATE = 2 }
	}
}
