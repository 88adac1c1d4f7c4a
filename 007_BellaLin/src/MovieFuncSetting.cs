/*
 * Shows and edits a camera's movie recording settings in a WinForms dialog, working through a
 * CameraController and its CameraModel. SetCameraController subscribes three handlers to the
 * model's change events, asks the controller for property values and descriptions, and copies the
 * current model values into groups of fields, one group per setting. updateValue, updateList and
 * updateListEx then move themselves onto the UI thread, store new values or lists of available
 * choices, and call updateControl to rebuild the labels, panels and combo boxes. Packed
 * movie-parameter words are split by decodeMovieParam and decodeMovieParamEx into the fields that
 * the display strings are built from. Combo box commits send setproperty actions when the choice
 * differs from the camera's value, and the movie size button opens a separate MovieSizeSetting
 * dialog that is handed both frame-rate dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using EDSDKLib;
using System.Reflection;
namespace BellaLin
{
    /// <summary>
    /// Settings dialog for one camera. It needs SetCameraController to be called before any
    /// refresh, because nearly every update method reads cameraController.CameraModel without a
    /// null check. The layout methods move controls by fixed pixel offsets, so the positions the
    /// designer sets are where they start from.
    /// </summary>
    public class MovieFuncSetting : Form
    {
        #region  List<uint> private member variable

        // file frame rate value (fps * 100) by file frame rate index
        private Dictionary<uint, uint> SlowFastDict = new Dictionary<uint, uint>();

        // slow and fast rate by (frame rate, recording frame rate)
        private Dictionary<Tuple<uint, uint>, double> SlowFastRateDict = new Dictionary<Tuple<uint, uint>, double>();
        #endregion

        /// <summary>
        /// Holds the seven fields unpacked from a 32-bit movie parameter word by decodeMovieParam.
        /// Each field keeps the raw bit-field value and is never mapped to a name here.
        /// </summary>
        public struct MovieParamType
        {
            public uint mode;
            public uint size;
            public uint framerate;
            public uint structure;
            public uint zoom;
            public uint container;
            public uint quality;
        };

        /// <summary>
        /// Splits a 32-bit word by mask and shift: mode takes bits 31-24 (8 bits), and zoom, size,
        /// container, framerate, structure and quality take 4 bits each, from bits 23-20 down to
        /// bits 3-0. For example, 0x10123456 gives mode 0x10, zoom 1, size 2, container 3,
        /// framerate 4, structure 5 and quality 6. Every field is assigned, so the struct comes
        /// back fully initialised.
        /// </summary>
        public static MovieParamType decodeMovieParam(uint value)
        {
            MovieParamType param;
            param.mode = (value & 0xFF000000) >> 24;  //mode
            param.zoom = (value & 0x00F00000) >> 20;  //zoom
            param.size = (value & 0x000F0000) >> 16;  //size
            param.container = (value & 0x0000F000) >> 12; //container
            param.framerate = (value & 0x00000F00) >> 8; //framerate
            param.structure = (value & 0x000000F0) >> 4; //structure
            param.quality = (value & 0x0000000F);
            return param;
        }




        /// <summary>
        /// Holds the fields unpacked from a 64-bit extended movie parameter by decodeMovieParamEx.
        /// Unlike MovieParamType it has no zoom field and adds fileframerate, which is the index
        /// used by getFrameRateString and SlowFastDict.
        /// </summary>
        public struct MovieParamExType
        {
            public uint mode;
            public uint size;
            public uint framerate;
            public uint structure;
            public uint container;
            public uint quality;
            public uint fileframerate;
        };

        /// <summary>
        /// Extracts fileframerate from bits 47-40, mode from bits 39-32, size from bits 27-20 (8
        /// bits), container from bits 19-16, framerate from bits 15-8, structure from bits 7-4 and
        /// quality from bits 3-0. Bits 63-48 and 31-28 are ignored. For example, 0x0000071001213C31
        /// gives fileframerate 7, mode 16, size 0x12, container 1, framerate 60, structure 3 and
        /// quality 1. Every result fits in a uint, so the casts lose nothing.
        /// </summary>
        public static MovieParamExType decodeMovieParamEx(ulong value)
        {

            MovieParamExType param;
            param.fileframerate = (uint)((value & 0x0000FF0000000000) >> 40);  //file frame rate
            param.mode = (uint)((value & 0x000000FF00000000) >> 32);  //mode
            param.size = (uint)((value & 0x000000000ff00000) >> 20);  //size
            param.container = (uint)((value & 0x00000000000F0000) >> 16); //container
            param.framerate = (uint)((value & 0x000000000000FF00) >> 8); //framerate
            param.structure = (uint)((value & 0x00000000000000F0) >> 4); //structure
            param.quality = (uint)(value & 0x000000000000000F);
            return param;
        }

        /// <summary>
        /// Known values of the decoded mode field. updateListEx compares only CROP and MOVIE4KHQ,
        /// to set isCrop and isFine.
        /// </summary>
        public enum RecordMode : int
        {
            NORMAL = 0,
            CROP = 8,
            VIDEO_SNAP = 11,
            ZOOM = 12,
            SCROP35 = 13,
            MOVIE4KHQ = 16,
        }
        #region  var variable
        private Dictionary<int, ulong> MovieSettingListDict = new Dictionary<int, ulong>();

        private Dictionary<int, ulong> Movie2ndSettingListDict = new Dictionary<int, ulong>();

        /// <summary>
        /// Set once in SetCameraController. Its CameraModel is read directly by the refresh
        /// methods, and its actionPerformed carries every get, set, lock and warning request.
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// Latest live-view output device, stored from the camera model and from
        /// PropID_Evf_OutputDevice events.
        /// </summary>
        private uint outputDevice;

        /// <summary>
        /// Each setting uses up to three fields: the plain name holds the value the camera last
        /// reported, Value holds the value selected in this dialog, and LoadValue holds the value
        /// read when SetCameraController ran. In the code shown, each LoadValue field is written
        /// only there.
        /// </summary>
        private uint evfMode;
        private uint evfModeValue;
        private uint evfModeLoadValue;

        private uint evfViewType;
        private uint evfViewTypeValue;
        private uint evfViewTypeLoadValue;

        /// <summary>
        /// The standard parameter is a 32-bit word decoded by decodeMovieParam; the Ex variants are
        /// 64-bit words decoded by decodeMovieParamEx, and 2nd is the second stream's counterpart.
        /// </summary>
        private uint MovieParam;
        private ulong MovieParamEx;
        private ulong MovieParamEx2nd;
        private uint MovieParamValue;
        private ulong MovieParamExValue;
        private ulong MovieParamEx2ndValue;
        private uint MovieParamLoadValue;
        private ulong MovieParamExLoadValue;
        private ulong MovieParamEx2ndLoadValue;

        /// <summary>
        /// Second-stream counterpart of MovieParam, updated from PropID_MovieParam2nd events.
        /// </summary>
        private uint MovieParam2nd;
        private uint MovieParam2ndValue;
        private uint MovieParam2ndLoadValue;


        /// <summary>
        /// AE movie mode value. setChangeProperty sends aeModeMovieValue to the camera when it
        /// differs from aeModeMovie.
        /// </summary>
        private uint aeModeMovie;
        private uint aeModeMovieValue;
        private uint aeModeMovieLoadValue;

        /// <summary>
        /// Continuous AF value, refreshed from PropID_ContinuousAfValue events before updateControl
        /// runs.
        /// </summary>
        private uint continuousAFMode;
        private uint continuousAFModeValue;

        /// <summary>
        /// movieCropModeValue decides which combo entry shows as selected, and a commit sends it
        /// when it differs from movieCropMode.
        /// </summary>
        private uint movieCropMode;
        private uint movieCropModeValue;
        private uint movieCropModeLoadValue;

        /// <summary>
        /// Main recording format code, turned into text by getMainRecFormatString. Values 1 to 5
        /// have names.
        /// </summary>
        private uint mainRecFormat;
        private uint mainRecFormatValue;
        private uint mainRecFormatLoadValue;


        /// <summary>
        /// Sub recording format code. Its text also comes from getMainRecFormatString.
        /// </summary>
        private uint subRecFormat;
        private uint subRecFormatValue;

        /// <summary>
        /// Open-gate (full pixel) setting. getOpenGateString shows 0 as OFF and 1 as ON.
        /// </summary>
        private uint openGate;
        private uint openGateValue;

        /// <summary>
        /// Lists of the choices the camera accepts. Each is null until the matching description
        /// event arrives, and the combo and panel refreshers check for null before using one.
        /// </summary>
        private PropertyList<uint> MovieParamList;
        private PropertyList<uint> MovieParam2ndList;
        private PropertyList<ulong> MovieParamExList;
        private PropertyList<ulong> MovieParamEx2ndList;
        private PropertyList<uint> aeModeMovieList;
        private PropertyList<uint> movieCropModeList;
        private PropertyList<uint> mainRecFormatList;
        private PropertyList<uint> subRecFormatList;
        private PropertyList<uint> openGateList;



        /// <summary>
        /// Choices grouped by container field: the Mov lists hold container 0 and the MP4 lists
        /// hold containers 1, 3, 5 and 6. They are created together with their parent list on the
        /// first description event.
        /// </summary>
        private PropertyList<uint> MovParamList;
        private PropertyList<uint> MP4ParamList;
        private PropertyList<ulong> MovParamMovieParamExList;
        private PropertyList<ulong> MP4ParamMovieParamExList;
        private PropertyList<uint> MovParam2ndList;
        private PropertyList<uint> MP4Param2ndList;
        private PropertyList<ulong> MovParamMovieParamEx2ndList;
        private PropertyList<ulong> MP4ParamMovieParamEx2ndList;

        /// <summary>
        /// Filter state for the primary stream. SetCameraController creates empty lists and sets
        /// the numeric filters to all ones and the structure filter to an empty string.
        /// </summary>
        private List<ulong> currentMovieSizeFilterList;
        private List<uint> size_filter_list;
        private List<uint> imageframerate_filter_list;
        private List<uint> playframerate_filter_list;
        private List<string> structure_filter_list;

        /// <summary>
        /// 0xFFFFFFFF is the starting value of each numeric filter, as set in SetCameraController.
        /// </summary>
        private uint filter_size_value;
        private uint filter_imageframerate_value;
        private uint filter_playframerate_value;
        private string filter_structure_string;
        private ulong setting_MovieParamValue;


        /// <summary>
        /// Second-stream copies of the filter state above, set up in SetCameraController the same
        /// way.
        /// </summary>
        private List<ulong> currentMovie2ndSizeFilterList;
        private List<uint> size2nd_filter_list;
        private List<uint> imageframerate2nd_filter_list;
        private List<uint> playframerate2nd_filter_list;
        private List<string> structure2nd_filter_list;

        private uint filter_size2nd_value;
        private uint filter_imageframerate2nd_value;
        private uint filter_playframerate2nd_value;
        private string filter_structure2nd_string;
        private ulong setting_MovieParam2ndValue;



        /// <summary>
        /// MovieCardExtension from the previous updateSubRecFormatUI call. It is compared with the
        /// current value to decide whether the lower controls move by 40 pixels.
        /// </summary>
        private uint beforeMovieCardExtension;
        /// <summary>
        /// Set in updateListEx when any available extended parameter decodes to CROP (isCrop) or
        /// MOVIE4KHQ (isFine). Both are passed to MovieParamFunc.getStirngMovieMode when labels are
        /// built.
        /// </summary>
        private bool isCrop;
        private bool isFine;

        /// <summary>
        /// Non-null while the MovieSizeSetting dialog is showing, so a second button press cannot
        /// open another one.
        /// </summary>
        private Form openForm;
        /// <summary>
        /// Makes updateControl calls take turns, so only one refresh of the controls runs at a
        /// time.
        /// </summary>
        private readonly object _lockUpdateControl = new object();
        #endregion

        #region Basic
        /// <summary>
        /// Builds the controls, then fills both frame-rate dictionaries once; a second fill would
        /// make Dictionary.Add throw on duplicate keys. openGateList is still null at this point,
        /// so updateOpengateComboBox hides the open-gate panel until a FullPixelSetting description
        /// arrives.
        /// </summary>
        public MovieFuncSetting()
        {
            InitializeComponent();
            // create dictionary of file frame rate value and name
            createFileFramerateValueList();

            // create dictionary of Slow and Fast rate
            createSlowAndFastRateList();

            // update open gate combo box
            updateOpengateComboBox();
        }

        /// <summary>
        /// Must run before the dialog is used. It subscribes updateValue, updateList and
        /// updateListEx to the model's events and pushes the current AE movie value and description
        /// through those handlers by calling them directly. It then asks the controller for
        /// descriptions and values of each movie property, copies the model's current values into
        /// the three-field groups, resets the filter state, sets the localized texts and runs the
        /// first layout pass.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
            this.cameraController.CameraModel.PropertyDescExChanged += updateListEx;
            // Calls the handlers directly with the model's current AE movie value and description,
            // so that setting is filled in even if no event follows.
            updateValue(this, new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0, cameraController.CameraModel.AEModeMovie));
            updateList(this, new PropertyDescChangedEventArgs(EDSDK.PropID_AEModeMovie, cameraController.CameraModel.AEModeMovieDesc));
            // Each request goes through actionPerformed. Any property or description change the
            // model reports arrives in the handlers subscribed above, which store it and refresh
            // the controls.
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Evf_Mode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Evf_ViewType));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieParam));
            this.cameraController.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs(EDSDK.PropID_MovieParamEx));
            this.cameraController.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs(EDSDK.PropID_MovieParamEx2nd));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_AEModeMovie));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieCropMode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Movie4KHQMode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MainRecFormat));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieParamEx, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieParamEx2nd, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_SubRecFormat, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_SubRecFormat));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieParam2nd));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieCardExtension, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieCardExtension));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_Movie_FullPixelSetting, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Movie_FullPixelSetting));

            // Copying from the model after the requests means each group starts from whatever the
            // model holds at this moment. Later events overwrite the plain and Value fields but
            // not LoadValue.
            outputDevice = cameraController.CameraModel.EvfOutputDevice;
            evfMode = evfModeValue = evfModeLoadValue = cameraController.CameraModel.EvfMode;
            evfViewType = evfViewTypeValue = evfViewTypeLoadValue = cameraController.CameraModel.EvfViewType;
            MovieParam = MovieParamValue = MovieParamLoadValue = cameraController.CameraModel.MovieParam;
            MovieParamEx = MovieParamExValue = MovieParamExLoadValue = cameraController.CameraModel.MovieParamEx;
            MovieParam2nd = MovieParam2ndValue = MovieParam2ndLoadValue = cameraController.CameraModel.MovieParam2nd;
            MovieParamEx2nd = MovieParamEx2ndValue = MovieParamEx2ndLoadValue = cameraController.CameraModel.MovieParamEx2nd;

            size_filter_list = new List<uint>();
            imageframerate_filter_list = new List<uint>();
            playframerate_filter_list = new List<uint>();
            structure_filter_list = new List<string>();

            size2nd_filter_list = new List<uint>();
            imageframerate2nd_filter_list = new List<uint>();
            playframerate2nd_filter_list = new List<uint>();
            structure2nd_filter_list = new List<string>();

            // All-ones is the starting value of each numeric filter, and an empty string is the
            // starting structure filter.
            filter_size_value = 0xFFFFFFFF;
            filter_imageframerate_value = 0xFFFFFFFF;
            filter_playframerate_value = 0xFFFFFFFF;
            filter_structure_string = "";


            filter_size2nd_value = 0xFFFFFFFF;
            filter_imageframerate2nd_value = 0xFFFFFFFF;
            filter_playframerate2nd_value = 0xFFFFFFFF;
            filter_structure2nd_string = "";
            isCrop = false;
            isFine = false;

            // Both settings start at all ones, the same pattern that ResizeMovieSizeGroupBox and
            // the label updaters test for on the camera's MovieParamEx values.
            setting_MovieParamValue = 0xFFFFFFFFFFFFFFFF;
            setting_MovieParam2ndValue = 0xFFFFFFFFFFFFFFFF;
            aeModeMovie = aeModeMovieValue = aeModeMovieLoadValue = cameraController.CameraModel.AEModeMovie;
            movieCropMode = movieCropModeValue = movieCropModeLoadValue = cameraController.CameraModel.MovieCropMode;
            mainRecFormat = mainRecFormatValue = mainRecFormatLoadValue = cameraController.CameraModel.MainRecFormat;
            subRecFormat = subRecFormatValue = cameraController.CameraModel.SubRecFormat;
            openGate = openGateValue = cameraController.CameraModel.MovieFullPixelSetting;
            Text = StringTable.STR_MOV_FUNC_SETTING;
            labelMovieCropMode.Text = StringTable.STR_MOVIE_CROP;

            // The crop mode label and combo show only when the model's TypeOfMovieCropMode equals
            // the MODE_DIAL type that CString.ModelType maps to ModelB_Type.
            labelMovieCropMode.Visible = cameraController.CameraModel.TypeOfMovieCropMode == (uint)CString.ModelType.ModelB_Type;
            comboMovieCropMode.Visible = cameraController.CameraModel.TypeOfMovieCropMode == (uint)CString.ModelType.ModelB_Type;

            // SubRecFormat List
            labelMainRecFormat.Text = StringTable.STR_MOVIE_MAIN_REC_FORMAT;

            SubRecFormatLabel.Text = StringTable.STR_MOVIE_SUB_REC_FORMAT;

            openGateLabel.Text = StringTable.STR_MOVIE_OPEN_GATE;


            MovieSizeGroupBox.Text = StringTable.STR_MOV_REC_SIZE;
            MovieParamSettingButton.Text = StringTable.STR_MOV_REC_SIZE_CHANGE;

            // Puts the crop panel at a fixed position near the top left of the form.
            panelMovieCropSetting.Location = new Point(16, 13);
            // Starting from 7 means the first updateSubRecFormatUI call moves the open-gate panel
            // and size group up 40 pixels if the camera reports any other extension. If the camera
            // reports 7, nothing moves.
            beforeMovieCardExtension = 7;
            ResizeMovieSizeGroupBox();
            updateSubRecFormatUI();
        }

        /// <summary>
        /// Refresh entry point called by every handler. Holding the lock, it runs updateControlProc
        /// on the UI thread through a synchronous Invoke, so the caller waits until the controls
        /// are rebuilt.
        /// </summary>
        private void updateControl()
        {
            lock (_lockUpdateControl)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => this.updateControlProc()));
                    return;
                }
                this.updateControlProc();
            }
        }
        /// <summary>
        /// Rebuilds the slow/fast text, the crop and main-format combos and the current-parameter
        /// label. It then enables the main and sub format panels only when movie size setting is
        /// available and the camera offers more than one choice for that panel.
        /// </summary>
        private void updateControlProc()
        {
            updateSlowFastText();
            updateMovieCropModeComboBox();
            updateMainRecFormatComboBox();
            updateCurrentCameraMovieParamLabel();
            panelMainRecFormat.Enabled = IsAvailableMovieSizeSetting() && IsAvailablePanelMainRecFormat();
            panelSubRecFormat.Enabled = IsAvailableMovieSizeSetting() && IsAvailablePanelSubRecFormat();
        }

        /// <summary>
        /// Picks its test from the model's TypeOfMovieControl: the MENU_SELECT type needs
        /// evfModeValue to be 2, the MODE_DIAL type needs AEMode to equal AEMode_Movie, and the
        /// LV_MOVIE_SW type needs the movie switch to be on. Any other control type returns false.
        /// </summary>
        private bool IsAvailableMovieSizeSetting()
        {
            bool ret = false;
            if (cameraController.CameraModel.TypeOfMovieControl == (uint)CString.ModelType.ModelA_Type)
            {
                ret = evfModeValue == 2;
            }
            else if (cameraController.CameraModel.TypeOfMovieControl == (uint)CString.ModelType.ModelB_Type)
            {
                ret = (cameraController.CameraModel.AEMode == EDSDK.AEMode_Movie);
            }
            else if (cameraController.CameraModel.TypeOfMovieControl == (uint)CString.ModelType.ModelC_Type)
            {
                ret = cameraController.CameraModel.MovieSwStatus == EDSDK.MovieSw_ON;
            }
            return ret;
        }

        /// <summary>
        /// True only when the main-format list exists and has at least two entries. With a single
        /// entry there is nothing to choose, so the panel stays disabled.
        /// </summary>
        private bool IsAvailablePanelMainRecFormat()
        {
            bool ret = false;
            if (mainRecFormatList != null)
            {
                ret = mainRecFormatList.AvailableList.Count > 1;
            }

            return ret;
        }

        /// <summary>
        /// Same rule as the main-format check, applied to the sub-format list: a null list or fewer
        /// than two entries gives false.
        /// </summary>
        private bool IsAvailablePanelSubRecFormat()
        {
            bool ret = false;
            if (subRecFormatList != null)
            {
                ret = subRecFormatList.AvailableList.Count > 1;
            }

            return ret;
        }


        /// <summary>
        /// Same more-than-one rule for open gate, so a single offered value leaves openGatePanel
        /// disabled even when movie size setting is available.
        /// </summary>
        private bool IsAvailablePanelOpenGate()
        {
            bool ret = false;
            if (openGateList != null)
            {
                ret = openGateList.AvailableList.Count > 1;
            }

            return ret;
        }

        /// <summary>
        /// Shows the sub-format panel only while MovieCardExtension is 7. On a change into or out
        /// of 7 it moves openGatePanel and MovieSizeGroupBox by 40 pixels: up when leaving 7 and
        /// down when entering it. Recording the current extension at the end makes repeat calls
        /// with the same value leave the layout unchanged.
        /// </summary>
        private void updateSubRecFormatUI()
        {
            panelSubRecFormat.Visible = cameraController.CameraModel.MovieCardExtension == 7;
            // The condition is true only on a change across 7. For example, going from 2 to 3
            // moves nothing, while going from 7 to 2 moves both controls up 40 pixels.
            if (((beforeMovieCardExtension == 7) && (cameraController.CameraModel.MovieCardExtension != 7)) ||
                 ((beforeMovieCardExtension != 7) && (cameraController.CameraModel.MovieCardExtension == 7)))
            {
                if (cameraController.CameraModel.MovieCardExtension != 7)
                {
                    Point openGatePanelPoint = new Point(openGatePanel.Location.X, openGatePanel.Location.Y - 40);
                    openGatePanel.Location = openGatePanelPoint;
                    Point MovieSizeGroupBoxPoint = new Point(MovieSizeGroupBox.Location.X, MovieSizeGroupBox.Location.Y - 40);
                    MovieSizeGroupBox.Location = MovieSizeGroupBoxPoint;
                }
                else
                {
                    Point openGatePanelPoint = new Point(openGatePanel.Location.X, openGatePanel.Location.Y + 40);
                    openGatePanel.Location = openGatePanelPoint;
                    Point MovieSizeGroupBoxPoint = new Point(MovieSizeGroupBox.Location.X, MovieSizeGroupBox.Location.Y + 40);
                    MovieSizeGroupBox.Location = MovieSizeGroupBoxPoint;
                }
            }
            beforeMovieCardExtension = cameraController.CameraModel.MovieCardExtension;
        }
        /// <summary>
        /// Stacks the size group's contents and resizes the group and the form to fit them. When
        /// the dial is not at 201 and MovieParamEx is not all ones, the button goes 10 pixels below
        /// the main label, or below the second label if the card extension is 2 or 7. Otherwise it
        /// goes below SlowFastLabel. For example, a button at Y=100 that is 25 high makes the group
        /// 135 high, and a group at Y=200 makes the form 200+135+55=390 high.
        /// </summary>
        private void ResizeMovieSizeGroupBox()
        {
            if ((cameraController.CameraModel.ModeDialPosition != 201) && (cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF))
            {
                if ((cameraController.CameraModel.MovieCardExtension == 2) || (cameraController.CameraModel.MovieCardExtension == 7))
                {
                    // The second label is placed first because the button's position is worked out
                    // from the second label's new Y.
                    currentCameraMovieParam2ndLabel.Location = new Point(currentCameraMovieParam2ndLabel.Location.X, currentCameraMovieParamLabel.Location.Y + currentCameraMovieParamLabel.Height + 10);
                    MovieParamSettingButton.Location = new Point(MovieParamSettingButton.Location.X, currentCameraMovieParam2ndLabel.Location.Y + currentCameraMovieParam2ndLabel.Height + 10);
                }
                else
                {
                    MovieParamSettingButton.Location = new Point(MovieParamSettingButton.Location.X, currentCameraMovieParamLabel.Location.Y + currentCameraMovieParamLabel.Height + 10);
                }
            }
            else
            {
                MovieParamSettingButton.Location = new Point(MovieParamSettingButton.Location.X, SlowFastLabel.Location.Y + SlowFastLabel.Height + 10);
            }
            MovieSizeGroupBox.Size = new Size(MovieSizeGroupBox.Width, MovieParamSettingButton.Location.Y + MovieParamSettingButton.Height + 10);
            this.Size = new Size(this.Size.Width, MovieSizeGroupBox.Location.Y + MovieSizeGroupBox.Height + 55);

        }

        /// <summary>
        /// Shows the camera's current extended parameter as text, with any run of three or more
        /// spaces cut to two, so "1920x1080   59.94" becomes "1920x1080  59.94". When the value is
        /// all ones the label is only disabled, and its previous text stays.
        /// </summary>
        private void updateCurrentCameraMovieParamLabel()
        {
            if (cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF)
            {
                this.currentCameraMovieParamLabel.Enabled = true;
                this.currentCameraMovieParamLabel.Text = StringTable.STR_CURRENT_CAM_MOV_VALUE + " : " +
                                                         Regex.Replace(getMove6SizeString(cameraController.CameraModel.MovieParamEx), " {3,}", "  ");
            }
            else
            {
                this.currentCameraMovieParamLabel.Enabled = false;
            }
        }
        /// <summary>
        /// Moves itself onto the UI thread, then shows the second-stream label only for card
        /// extension 2 or 7, with a proxy prefix for 2 and a sub prefix for 7. If MovieParamEx2nd
        /// is all ones the label is disabled and keeps its old text.
        /// </summary>
        private void updateCurrentCameraMovieParam2ndLabel()
        {
            if (this.currentCameraMovieParam2ndLabel.InvokeRequired)
            {
                this.currentCameraMovieParam2ndLabel.Invoke(new MethodInvoker(() => this.updateCurrentCameraMovieParam2ndLabel()));
                return;
            }

            if ((cameraController.CameraModel.MovieCardExtension == 2) || (cameraController.CameraModel.MovieCardExtension == 7))
            {

                this.currentCameraMovieParam2ndLabel.Visible = true;
                if (cameraController.CameraModel.MovieParamEx2nd != 0xFFFFFFFFFFFFFFFF)
                {
                    if (cameraController.CameraModel.MovieCardExtension == 2)
                    {
                        this.currentCameraMovieParam2ndLabel.Text = StringTable.STR_CURRENT_CAM_PROXY_MOV_VALUE + " : " +
                                                             Regex.Replace(getMove6SizeString(cameraController.CameraModel.MovieParamEx2nd), " {3,}", "  ");
                    }
                    else if (cameraController.CameraModel.MovieCardExtension == 7)
                    {
                        this.currentCameraMovieParam2ndLabel.Text = StringTable.STR_CURRENT_CAM_SUB_MOV_VALUE + " : " +
                                                             Regex.Replace(getMove6SizeString(cameraController.CameraModel.MovieParamEx2nd), " {3,}", "  ");
                    }


                }
                else
                {
                    this.currentCameraMovieParam2ndLabel.Enabled = false;
                }
            }
            else
            {
                this.currentCameraMovieParam2ndLabel.Visible = false;
            }
        }

        /// <summary>
        /// Turns a file frame rate index into fixed two-decimal text, for example 7 gives "59.94"
        /// and 9 gives "119.88". Indexes above 13 give an empty string. The entries match the
        /// SlowFastDict keys, so the two tables must be changed together.
        /// </summary>
        private string getFrameRateString(uint framerate)
        {
            string str = "";
            switch (framerate)
            {
                case 0x00000000:
                    str = "20.00";
                    break;
                case 0x00000001:
                    str = "22.00";
                    break;
                case 0x00000002:
                    str = "23.98";
                    break;
                case 0x00000003:
                    str = "24.00";
                    break;
                case 0x00000004:
                    str = "25.00";
                    break;
                case 0x00000005:
                    str = "29.97";
                    break;
                case 0x00000006:
                    str = "50.00";
                    break;
                case 0x00000007:
                    str = "59.94";
                    break;
                case 0x00000008:
                    str = "100.00";
                    break;
                case 0x00000009:
                    str = "119.88";
                    break;
                case 0x0000000A:
                    str = "150.00";
                    break;
                case 0x0000000B:
                    str = "179.82";
                    break;
                case 0x0000000C:
                    str = "200.00";
                    break;
                case 0x0000000D:
                    str = "239.76";
                    break;

            }
            return str;
        }

        /// <summary>
        /// Builds the display text for a 64-bit parameter from the size and mode strings plus the
        /// file frame rate, and then adds a structure and quality suffix. When the mode dial
        /// reports 201, the raw framerate field and " S&amp;F " go before the file rate. For
        /// example, framerate 60 and file rate index 7 give "...  60 S&amp;F  59.94" followed by
        /// the unit.
        /// </summary>
        private string getMove6SizeString(ulong param)
        {
            MovieParamExType movparam = decodeMovieParamEx(param);
            string str = null;
            if (cameraController.CameraModel.ModeDialPosition == 201)
            {
                str = MovieParamFunc.getStirngMovieSize(movparam.size) + MovieParamFunc.getStirngMovieMode(movparam.mode, isCrop, isFine) + "  " +
                        movparam.framerate.ToString() + " S&F  " + getFrameRateString(movparam.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
            }
            else
            {
                str = MovieParamFunc.getStirngMovieSize(movparam.size) + MovieParamFunc.getStirngMovieMode(movparam.mode, isCrop, isFine) + "  " +
                    getFrameRateString(movparam.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
            }

            // Structure 0 adds nothing. Quality values without a case, and structures 5 and 6,
            // also leave the text unchanged. Structure 2 adds a single space, and RAW adds " RAW"
            // before its quality name.
            if (movparam.structure != 0x0)
            {
                switch (movparam.structure)
                {
                    case 1: // ALL-I
                        // With IsSupportCustomPicture, ALL-I quality picks standard, light or
                        // high-resolution intra-frame wording. Without it, a single ALL-I string
                        // is used whatever the quality.
                        if (cameraController.CameraModel.IsSupportCustomPicture)
                        {
                            switch (movparam.quality)
                            {
                                case 0: // standard
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME;
                                    break;
                                case 1: // light
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_LIGHT;
                                    break;
                                case 2: // high resolution
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_HIGH_RESO;
                                    break;
                            }
                        }
                        else
                        {
                            str = str + " " + StringTable.STR_MOVIE_EDITING_ALL_I;
                        }

                        break;
                    case 2: // I-only
                        str += " ";
                        break;

                    case 3: // Long GOP
                        if (cameraController.CameraModel.IsSupportCustomPicture)
                        {
                            switch (movparam.quality)
                            {
                                case 0:
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP;
                                    break;
                                case 1:
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP_LIGHT;
                                    break;
                            }
                        }
                        else
                        {
                            switch (movparam.quality)
                            {
                                case 0:
                                    str = str + " " + StringTable.STR_MOVIE_STANDARD_IPB;
                                    break;
                                case 1:
                                    str = str + " " + StringTable.STR_MOVIE_LIGHT_IPB;
                                    break;


                            }
                        }
                        break;
                    case 4: // Motion JPEG
                        str += " Motion JPEG";
                        break;

                    case 7: // RAW
                        str += " RAW";
                        switch (movparam.quality)
                        {
                            case 0:
                                str = str + " " + StringTable.STR_MOVIE_STANDARD_RAW;
                                break;
                            case 1:
                                str = str + " " + StringTable.STR_MOVIE_LIGHT_RAW;
                                break;
                        }
                        break;

                }

            }
            return str;
        }

        /// <summary>
        /// Maps each file frame rate index to frames per second times 100, so index 5 gives 2997,
        /// which is 29.97 fps. The keys are the same 0-13 indexes as in getFrameRateString. The
        /// dictionary is handed to the MovieSizeSetting dialog.
        /// </summary>
        private void createFileFramerateValueList()
        {
            // add key value = 0 -> file frame rate is 20.00 fps with inputValue/100 string format 
            SlowFastDict.Add(0, 2000);
            SlowFastDict.Add(1, 2200);
            SlowFastDict.Add(2, 2398);
            SlowFastDict.Add(3, 2400);
            SlowFastDict.Add(4, 2500);
            SlowFastDict.Add(5, 2997);
            SlowFastDict.Add(6, 5000);
            SlowFastDict.Add(7, 5994);
            SlowFastDict.Add(8, 10000);
            SlowFastDict.Add(9, 11988);
            SlowFastDict.Add(10, 15000);
            SlowFastDict.Add(11, 17982);
            SlowFastDict.Add(12, 20000);
            SlowFastDict.Add(13, 23976);
        }

        /// <summary>
        /// Fills the slow/fast rate table, keyed by (file frame rate index, recording frame rate),
        /// for indexes 7, 5, 2, 6 and 4. For example, (7, 60) gives 1 and (5, 12) gives 2.5. Each
        /// key may be added only once, because Dictionary.Add throws on a repeated key. The table
        /// is handed to the MovieSizeSetting dialog.
        /// </summary>
        private void createSlowAndFastRateList()
        {
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 1), 60);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 2), 30);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 3), 20);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 6), 10);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 12), 5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 30), 2);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 60), 1);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 120), 2);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 1), 30);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 2), 15);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 3), 10);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 6), 5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 12), 2.5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 30), 1);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 60), 2);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 120), 4);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 1), 24);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 2), 12);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 3), 8);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 6), 4);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 12), 2);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 30), 1.25);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 60), 2.5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 120), 5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 1), 50);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 2), 25);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 3), 16.66);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 6), 8.33);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 12), 4.16);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 25), 2);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 50), 1);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 100), 2);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 1), 25);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 2), 12.5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 3), 8.33);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 6), 4.16);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 12), 2.08);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 25), 1);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 50), 2);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 100), 4);
        }

        /// <summary>
        /// Runs only on the UI thread, moving itself there through Invoke. The label is shown only
        /// when the dial reports 201 and MovieParamEx is not all ones. The speed text comes from
        /// EdsGetMovieSpeedInfo, given the decoded framerate and file frame rate index.
        /// </summary>
        private void updateSlowFastText()
        {
            if (SlowFastLabel.InvokeRequired)
            {
                SlowFastLabel.Invoke(new MethodInvoker(() => this.updateSlowFastText()));
                return;
            }

            if ((cameraController.CameraModel.ModeDialPosition == 201) && (cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF))
            {
                SlowFastLabel.Visible = true;
                MovieParamExType param = decodeMovieParamEx(cameraController.CameraModel.MovieParamEx);
                EDSDK.EdsMovieSpeedInfo MovieSpeedInfo = new EDSDK.EdsMovieSpeedInfo();
                uint err = EDSDK.EdsGetMovieSpeedInfo(param.framerate, param.fileframerate, ref MovieSpeedInfo);
                // Default text, shown in the fast-rate format if the SDK call returns anything
                // other than EDS_ERR_OK.
                string str = "999.00";
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Joins the integer and decimal parts returned as ANSI string pointers with
                    // the localized decimal point, so "2" and "50" make "2" + point + "50".
                    str = Marshal.PtrToStringAnsi(MovieSpeedInfo.movie_speed_integer) + StringTable.STR_SLAWFAST_DECIMAL_POINT + Marshal.PtrToStringAnsi(MovieSpeedInfo.movie_speed_decimal);

                    // speed_type 2 shows the same-rate text with no number, 0 shows the slow
                    // format, and 1 or any unknown type shows the fast format.
                    switch (MovieSpeedInfo.speed_type)
                    {
                        case 2: // same speed
                            SlowFastLabel.Text = StringTable.STR_SLAWFAST_SAME_RATE;
                            break;
                        case 1: // fast
                            SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_FAST_RATE, str.ToString());
                            break;

                        case 0: // slow
                            SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_SLOW_RATE, str.ToString());
                            break;
                        default:
                            SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_FAST_RATE, str.ToString());
                            break;

                    }
                }
                else
                {
                    SlowFastLabel.Text = string.Format(StringTable.STR_SLAWFAST_FAST_RATE, str.ToString());
                }

            }
            else
            {
                SlowFastLabel.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the crop combo from movieCropModeList and does nothing while the list is null.
        /// With fewer than two choices it shows a single disabled entry named from the
        /// camera-reported movieCropMode. Otherwise it adds one entry per distinct name in list
        /// order, selects the one matching movieCropModeValue, and enables the combo.
        /// </summary>
        private void updateMovieCropModeComboBox()
        {
            if (movieCropModeList != null)
            {
                List<uint> availableMovieCropModeList = movieCropModeList.AvailableList;
                int availableMovieCropModeListCount = movieCropModeList.AvailableList.Count;
                comboMovieCropMode.Items.Clear();
                if (availableMovieCropModeListCount < 2)
                {
                    string name = getMovieCropModeString(movieCropMode);
                    comboMovieCropMode.Items.Add(name);
                    comboMovieCropMode.Text = name;
                    comboMovieCropMode.Enabled = false;
                }
                else
                {
                    foreach (uint value in availableMovieCropModeList)
                    {
                        string name = getMovieCropModeString(value);
                        // Entries are kept apart by display name. The commit handler reads
                        // AvailableList at the combo's SelectedIndex, so it relies on the entries
                        // being added in AvailableList order.
                        if (!comboMovieCropMode.Items.Contains(name))
                        {
                            comboMovieCropMode.Items.Add(name);
                            if (value == movieCropModeValue)
                            {
                                comboMovieCropMode.Text = name;
                            }
                        }
                    }
                    comboMovieCropMode.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Gives the enable/disable strings for 0 and 1 and an empty string for any other value.
        /// </summary>
        private string getMovieCropModeString(uint param)
        {
            string str = "";
            switch (param)
            {
                case 0:
                    {
                        str = StringTable.STR_HDR_ALIGN_DISABLE;
                    }
                    break;
                case 1:
                    {
                        str = StringTable.STR_HDR_ALIGN_ENABLE;
                    }
                    break;
            }
            return str;
        }
        /// <summary>
        /// Gives "OFF" for 0, "ON" for 1 and an empty string for any other value.
        /// </summary>
        private string getOpenGateString(uint param)
        {
            string str = "";
            switch (param)
            {
                case 0:
                    {
                        str = "OFF";
                    }
                    break;
                case 1:
                    {
                        str = "ON";
                    }
                    break;
            }
            return str;
        }

        /// <summary>
        /// Same rebuild as the crop combo, applied to the main recording format: a single disabled
        /// entry for fewer than two choices, otherwise one entry per distinct name with
        /// mainRecFormatValue selected.
        /// </summary>
        private void updateMainRecFormatComboBox()
        {
            if (mainRecFormatList != null)
            {
                List<uint> availableMainRecFormatList = mainRecFormatList.AvailableList;
                int availableMainRecFormatListCount = mainRecFormatList.AvailableList.Count;
                comboMainRecFormat.Items.Clear();
                if (availableMainRecFormatListCount < 2)
                {
                    string name = getMainRecFormatString(mainRecFormat);
                    comboMainRecFormat.Items.Add(name);
                    comboMainRecFormat.Text = name;
                    comboMainRecFormat.Enabled = false;
                }
                else
                {
                    foreach (uint value in availableMainRecFormatList)
                    {
                        string name = getMainRecFormatString(value);
                        if (!comboMainRecFormat.Items.Contains(name))
                        {
                            comboMainRecFormat.Items.Add(name);
                            if (value == mainRecFormatValue)
                            {
                                comboMainRecFormat.Text = name;
                            }
                        }
                    }
                    comboMainRecFormat.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same rebuild for the sub format, using getMainRecFormatString for names. It is called
        /// from updateList when a SubRecFormat description arrives rather than from
        /// updateControlProc, so value changes alone do not refresh it.
        /// </summary>
        private void updateSubRecFormatComboBox()
        {
            if (subRecFormatList != null)
            {
                List<uint> availableSubRecFormatList = subRecFormatList.AvailableList;
                int availableSubRecFormatListCount = subRecFormatList.AvailableList.Count;
                SubRecFormatcomboBox.Items.Clear();
                if (availableSubRecFormatListCount < 2)
                {
                    string name = getMainRecFormatString(subRecFormat);
                    SubRecFormatcomboBox.Items.Add(name);
                    SubRecFormatcomboBox.Text = name;
                    SubRecFormatcomboBox.Enabled = false;
                }
                else
                {
                    foreach (uint value in availableSubRecFormatList)
                    {
                        string name = getMainRecFormatString(value);
                        if (!SubRecFormatcomboBox.Items.Contains(name))
                        {
                            SubRecFormatcomboBox.Items.Add(name);
                            if (value == subRecFormatValue)
                            {
                                SubRecFormatcomboBox.Text = name;
                            }
                        }
                    }
                    SubRecFormatcomboBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Shows the open-gate controls according to how many choices the camera offers: a null
        /// list or zero choices hides them, one choice shows a single disabled entry for the
        /// current openGate, and more than one lists every distinct name and selects openGateValue.
        /// With one choice the panel itself is also disabled, because IsAvailablePanelOpenGate
        /// needs more than one choice.
        /// </summary>
        private void updateOpengateComboBox()
        {
            if (openGateList != null)
            {
                List<uint> availableSubRecFormatList = openGateList.AvailableList;
                int count = openGateList.AvailableList.Count;
                openGateComboBox.Items.Clear();
                if (count == 1)
                {
                    openGatePanel.Enabled = IsAvailableMovieSizeSetting() && IsAvailablePanelOpenGate();
                    openGatePanel.Visible = true;
                    openGateComboBox.Visible = true;
                    openGateLabel.Visible = true;
                    string name = getOpenGateString(openGate);
                    openGateComboBox.Items.Add(name);
                    openGateComboBox.Text = name;
                    openGateComboBox.Enabled = false;
                }
                else if (count == 0)
                {
                    openGatePanel.Visible = false;
                    openGateComboBox.Visible = false;
                    openGateLabel.Visible = false;
                }
                else
                {
                    openGatePanel.Enabled = IsAvailableMovieSizeSetting() && IsAvailablePanelOpenGate();
                    openGatePanel.Visible = true;
                    openGateComboBox.Visible = true;
                    openGateLabel.Visible = true;
                    foreach (uint value in availableSubRecFormatList)
                    {
                        string name = getOpenGateString(value);
                        if (!openGateComboBox.Items.Contains(name))
                        {
                            openGateComboBox.Items.Add(name);
                            if (value == openGateValue)
                            {
                                openGateComboBox.Text = name;
                            }
                        }
                    }
                    openGateComboBox.Enabled = true;
                }
            }
            else
            {
                openGatePanel.Visible = false;
                openGateComboBox.Visible = false;
                openGateLabel.Visible = false;
            }
        }

        /// <summary>
        /// Names main and sub recording format codes 1 to 5. Any other code, including 0, gives an
        /// empty string, which then shows as a blank combo entry.
        /// </summary>
        private string getMainRecFormatString(uint param)
        {
            string str = "";
            switch (param)
            {
                case 1:
                    {
                        str = StringTable.STR_MAIN_REC_FORMAT_XF_HEVC_S_YCC422_10BIT;
                    }
                    break;
                case 2:
                    {
                        str = StringTable.STR_MAIN_REC_FORMAT_XF_HEVC_S_YCC420_10BIT;
                    }
                    break;
                case 3:
                    {
                        str = StringTable.STR_MAIN_REC_FORMAT_XF_AVC_S_YCC420_8BIT;
                    }
                    break;
                case 4:
                    {
                        str = StringTable.STR_MAIN_REC_FORMAT_XF_AVC_S_YCC422_10BIT;
                    }
                    break;
                case 5:
                    {
                        str = StringTable.STR_MAIN_REC_FORMAT_RAW;
                    }
                    break;
            }
            return str;
        }

        /// <summary>
        /// Builds only the structure and quality suffix that getMove6SizeString adds, following the
        /// same rules. It returns an empty string for structure 0 or for unhandled structure or
        /// quality values, and each piece it adds starts with a space.
        /// </summary>
        private string getStringMovieStructure(MovieParamExType mv_param)
        {
            String str = "";

            if (mv_param.structure != 0x0)
            {
                switch (mv_param.structure)
                {
                    case 1: // ALL-I
                        if (cameraController.CameraModel.IsSupportCustomPicture)
                        {
                            switch (mv_param.quality)
                            {
                                case 0: // standard
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME;
                                    break;
                                case 1: // light
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_LIGHT;
                                    break;
                                case 2: // high resolution
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_HIGH_RESO;
                                    break;
                            }
                        }
                        else
                        {
                            str = str + " " + StringTable.STR_MOVIE_EDITING_ALL_I;
                        }

                        break;
                    case 2: // I-only
                        str += " ";
                        break;

                    case 3: // Long GOP
                        if (cameraController.CameraModel.IsSupportCustomPicture)
                        {
                            switch (mv_param.quality)
                            {
                                case 0:
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP;
                                    break;
                                case 1:
                                    str = str + " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP_LIGHT;
                                    break;
                            }
                        }
                        else
                        {
                            switch (mv_param.quality)
                            {
                                case 0:
                                    str = str + " " + StringTable.STR_MOVIE_STANDARD_IPB;
                                    break;
                                case 1:
                                    str = str + " " + StringTable.STR_MOVIE_LIGHT_IPB;
                                    break;
                            }
                        }
                        break;
                    case 4: // Motion JPEG
                        str += " Motion JPEG";
                        break;

                    case 7: // RAW
                        str += " RAW";
                        switch (mv_param.quality)
                        {
                            case 0:
                                str = str + " " + StringTable.STR_MOVIE_STANDARD_RAW;
                                break;
                            case 1:
                                str = str + " " + StringTable.STR_MOVIE_LIGHT_RAW;
                                break;
                        }
                        break;

                }

            }
            return str;
        }
        #endregion

        #region ChageValue eventHandler
        /// <summary>
        /// Takes the value at the combo's SelectedIndex in AvailableList as the new selection, and
        /// sends setproperty only when it differs from the camera-reported movieCropMode.
        /// movieCropMode itself changes only when a PropID_MovieCropMode event reaches updateValue.
        /// </summary>
        private void comboMovieCropMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (movieCropModeList.AvailableList.Count > 0)
            {
                ComboBox cb = (ComboBox)sender;
                movieCropModeValue = movieCropModeList.AvailableList[cb.SelectedIndex];
                if (movieCropMode != movieCropModeValue)
                {
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_MovieCropMode, 0, 4, movieCropModeValue), null);
                }
            }
        }

        /// <summary>
        /// Same commit rule for the main format: mainRecFormatValue is updated at once, and the
        /// camera is asked to change only if the value differs from mainRecFormat.
        /// </summary>
        private void comboMainRecFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (mainRecFormatList.AvailableList.Count > 0)
            {
                ComboBox cb = (ComboBox)sender;
                mainRecFormatValue = mainRecFormatList.AvailableList[cb.SelectedIndex];
                if (mainRecFormat != mainRecFormatValue)
                {
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_MainRecFormat, 0, 4, mainRecFormatValue), null);
                }
            }
        }

        /// <summary>
        /// Handles each property-change event in its own branch. Most branches first re-post the
        /// whole call to the UI thread with BeginInvoke and return, then store the event data as
        /// both the camera value and the selected value and call updateControl. Some branches close
        /// the dialog instead: an AEMode change while the model is in image mode, a Record value of
        /// 4, or the movie switch turning off.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                if (InvokeRequired)
                {
                    // BeginInvoke queues the call without waiting, and the return skips the
                    // remaining checks on the calling thread. The queued call runs every check
                    // again on the UI thread.
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                evfMode = (uint)e.Data;
                evfModeValue = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                outputDevice = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_Evf_ViewType)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                evfViewType = (uint)e.Data;
                evfViewTypeValue = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                if (cameraController.CameraModel.ImageMode)
                {
                    Close();
                }
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_Record)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // Closes at the same Record value, 4, for which setChangeProperty shows the
                // WARN_CAPTURE_DOING warning.
                if ((uint)e.Data == 4)
                {
                    Close();
                }
            }
            if (e.PropertyID == EDSDK.PropID_MovieParam)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                MovieParam = (uint)e.Data;
                MovieParam = (uint)e.Data;
                MovieParamValue = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_MovieParamEx)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                MovieParamEx = (ulong)e.Data;
                MovieParamExValue = (ulong)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_MovieParam2nd)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                MovieParam2nd = (uint)e.Data;
                MovieParam2nd = (uint)e.Data;
                MovieParam2ndValue = (uint)e.Data;
                updateControl();
            }
            // This branch does not move to the UI thread because
            // updateCurrentCameraMovieParam2ndLabel does that itself.
            if (e.PropertyID == EDSDK.PropID_MovieCardExtension)
            {
                updateCurrentCameraMovieParam2ndLabel();
            }
            if (e.PropertyID == EDSDK.PropID_MovieParamEx2nd)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                MovieParamEx2nd = (ulong)e.Data;
                MovieParamEx2nd = (ulong)e.Data;
                MovieParamEx2ndValue = (ulong)e.Data;
                updateControl();
                updateCurrentCameraMovieParam2ndLabel();
            }
            if (e.PropertyID == EDSDK.PropID_AEModeMovie)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                aeModeMovie = (uint)e.Data;
                aeModeMovie = (uint)e.Data;
                aeModeMovieValue = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_MovieCropMode)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                movieCropMode = (uint)e.Data;
                movieCropMode = (uint)e.Data;
                movieCropModeValue = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_MainRecFormat)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                mainRecFormat = (uint)e.Data;
                mainRecFormat = (uint)e.Data;
                mainRecFormatValue = (uint)e.Data;
                // A format change can alter the label heights and the panels that show, so layout
                // runs again before the controls are refreshed.
                ResizeMovieSizeGroupBox();
                updateSubRecFormatUI();
                updateControl();

            }
            if (e.PropertyID == EDSDK.PropID_SubRecFormat)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                subRecFormat = (uint)e.Data;
                subRecFormat = (uint)e.Data;
                subRecFormatValue = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_Movie_FullPixelSetting)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                openGate = (uint)e.Data;
                openGate = (uint)e.Data;
                openGateValue = (uint)e.Data;
                ResizeMovieSizeGroupBox();
                updateSubRecFormatUI();
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_ContinuousAfValue)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                continuousAFMode = (uint)e.Data;
                continuousAFMode = (uint)e.Data;
                continuousAFModeValue = (uint)e.Data;
                updateControl();

            }
            if (e.PropertyID == EDSDK.PropID_MovieSw)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                if (cameraController.CameraModel.MovieSwStatus == EDSDK.MovieSw_OFF)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Handles descriptions of the 64-bit parameters on the UI thread. It copies the offered
        /// values, creates the PropertyList objects on the first event, and records the current
        /// value. It then splits the values into MOV (container 0) and MP4-group (containers 1, 3,
        /// 5, 6) lists; values with any other container go into neither list. For the primary
        /// stream it also sets isCrop and isFine again from the offered modes.
        /// </summary>
        private void updateListEx(object sender, PropertyDescExChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescExChangedEventHandler(updateListEx), new object[] { sender, e });
                return;
            }
            if (e.PropertyID == EDSDK.PropID_MovieParamEx)
            {
                List<ulong> availableMovieParamExList = new List<ulong>();
                // These local lists have the same names as the fields, which is why the fields are
                // written through this. further down.
                List<ulong> MovParamMovieParamExList = new List<ulong>();
                List<ulong> MP4ParamMovieParamExList = new List<ulong>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableMovieParamExList.Add((ulong)e.PropertyDesc.PropDesc[i]);
                }
                if (MovieParamExList == null)
                {
                    MovieParamExList = new PropertyList<ulong>();
                    this.MovParamMovieParamExList = new PropertyList<ulong>();
                    this.MP4ParamMovieParamExList = new PropertyList<ulong>();
                }

                MovieParamExList.AvailableList = availableMovieParamExList;
                MovieParamExList.CurrentValue = MovieParamEx;
                // Both flags are cleared before the loop, so they reflect only the latest list of
                // offered values.
                isCrop = false;
                isFine = false;

                foreach (ulong value in availableMovieParamExList)
                {
                    MovieParamExType param = decodeMovieParamEx(value);
                    switch (param.mode)
                    {
                        case (uint)RecordMode.CROP:
                            isCrop = true;
                            break;
                        case (uint)RecordMode.MOVIE4KHQ:
                            isFine = true;
                            break;
                    }
                    switch (param.container)
                    {
                        case 0:   //MOV
                            MovParamMovieParamExList.Add(value);
                            break;
                        case 1:  //MP4
                        case 3:
                        case 5:
                        case 6:
                            // Repeated values are dropped only in the MP4 group; a repeated MOV
                            // value is added again.
                            if (!MP4ParamMovieParamExList.Contains(value))
                            {
                                MP4ParamMovieParamExList.Add(value);
                            }
                            break;
                    }
                }
                this.MovParamMovieParamExList.AvailableList = MovParamMovieParamExList;
                this.MP4ParamMovieParamExList.AvailableList = MP4ParamMovieParamExList;

                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_MovieParamEx2nd)
            {
                List<ulong> availableMovieParam2ndExList = new List<ulong>();
                List<ulong> MovParamMovieParamEx2ndList = new List<ulong>();
                List<ulong> MP4ParamMovieParamEx2ndList = new List<ulong>();

                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableMovieParam2ndExList.Add((ulong)e.PropertyDesc.PropDesc[i]);
                }
                if (MovieParamEx2ndList == null)
                {
                    MovieParamEx2ndList = new PropertyList<ulong>();
                    this.MovParamMovieParamEx2ndList = new PropertyList<ulong>();
                    this.MP4ParamMovieParamEx2ndList = new PropertyList<ulong>();
                }
                MovieParamEx2ndList.AvailableList = availableMovieParam2ndExList;
                MovieParamEx2ndList.CurrentValue = MovieParamEx2nd;
                foreach (ulong value in availableMovieParam2ndExList)
                {
                    MovieParamExType param = decodeMovieParamEx(value);
                    switch (param.container)
                    {
                        case 0:   //MOV
                            MovParamMovieParamEx2ndList.Add(value);
                            break;
                        case 1:  //MP4
                        case 3:
                        case 5:
                        case 6:
                            if (!MP4ParamMovieParamEx2ndList.Contains(value))
                            {
                                MP4ParamMovieParamEx2ndList.Add(value);
                            }

                            break;
                    }
                }

                this.MovParamMovieParamEx2ndList.AvailableList = MovParamMovieParamEx2ndList;
                this.MP4ParamMovieParamEx2ndList.AvailableList = MP4ParamMovieParamEx2ndList;
                updateControl();
            }
        }

        /// <summary>
        /// Handles descriptions of the 32-bit properties on the UI thread. For each property it
        /// rebuilds the list of offered values from PropDesc, creates the PropertyList on first
        /// use, and records the current camera value. The movie-parameter lists are also split by
        /// container in the same way as updateListEx. Sub format and open gate refresh only their
        /// own combos, and every other property refreshes through updateControl.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            if (e.PropertyID == EDSDK.PropID_MovieParam)
            {

                List<uint> availableMovieParamList = new List<uint>();
                List<uint> MovParamList = new List<uint>();
                List<uint> MP4ParamList = new List<uint>();

                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableMovieParamList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (MovieParamList == null)
                {
                    MovieParamList = new PropertyList<uint>();
                    this.MovParamList = new PropertyList<uint>();
                    this.MP4ParamList = new PropertyList<uint>();
                }

                MovieParamList.AvailableList = availableMovieParamList;
                MovieParamList.CurrentValue = MovieParam;

                foreach (uint value in availableMovieParamList)
                {
                    MovieParamType param = decodeMovieParam(value);
                    switch (param.container)
                    {
                        case 0:   //MOV
                            MovParamList.Add(value);
                            break;
                        case 1:  //MP4
                        case 3:
                        case 5:
                        case 6:
                            if (!MP4ParamList.Contains(value))
                            {
                                MP4ParamList.Add(value);
                            }
                            break;
                    }
                }

                this.MovParamList.AvailableList = MovParamList;
                this.MP4ParamList.AvailableList = MP4ParamList;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_MovieParam2nd)
            {

                List<uint> availableMovieParm2ndList = new List<uint>();
                // Locals named like the primary-stream fields; they are assigned to the 2nd fields
                // at the end, so MovParamList and MP4ParamList are not changed here.
                List<uint> MovParamList = new List<uint>();
                List<uint> MP4ParamList = new List<uint>();

                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableMovieParm2ndList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (MovieParam2ndList == null)
                {
                    MovieParam2ndList = new PropertyList<uint>();
                    this.MovParam2ndList = new PropertyList<uint>();
                    this.MP4Param2ndList = new PropertyList<uint>();
                }

                MovieParam2ndList.AvailableList = availableMovieParm2ndList;
                MovieParam2ndList.CurrentValue = MovieParam2nd;

                foreach (uint value in availableMovieParm2ndList)
                {
                    MovieParamType param = decodeMovieParam(value);
                    switch (param.container)
                    {
                        case 0:   //MOV
                            MovParamList.Add(value);
                            break;
                        case 1:  //MP4
                        case 3:
                        case 5:
                        case 6:
                            if (!MP4ParamList.Contains(value))
                            {
                                MP4ParamList.Add(value);
                            }
                            break;
                    }
                }

                this.MovParam2ndList.AvailableList = MovParamList;
                this.MP4Param2ndList.AvailableList = MP4ParamList;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_AEModeMovie)
            {
                List<uint> availableAEModeMovieList = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableAEModeMovieList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (aeModeMovieList == null)
                {
                    aeModeMovieList = new PropertyList<uint>();
                }

                aeModeMovieList.AvailableList = availableAEModeMovieList;
                aeModeMovieList.CurrentValue = aeModeMovie;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_MovieCropMode)
            {
                List<uint> availablemovieCropModeList = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availablemovieCropModeList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (movieCropModeList == null)
                {
                    movieCropModeList = new PropertyList<uint>();
                }

                movieCropModeList.AvailableList = availablemovieCropModeList;
                movieCropModeList.CurrentValue = movieCropMode;
                updateControl();
            }

            if (e.PropertyID == EDSDK.PropID_MainRecFormat)
            {
                List<uint> availableMainRecFormatList = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableMainRecFormatList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (mainRecFormatList == null)
                {
                    mainRecFormatList = new PropertyList<uint>();
                }

                mainRecFormatList.AvailableList = availableMainRecFormatList;
                mainRecFormatList.CurrentValue = mainRecFormat;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_SubRecFormat)
            {
                List<uint> availableSubRecFormatList = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableSubRecFormatList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (subRecFormatList == null)
                {
                    subRecFormatList = new PropertyList<uint>();
                }

                subRecFormatList.AvailableList = availableSubRecFormatList;
                subRecFormatList.CurrentValue = subRecFormat;
                updateSubRecFormatComboBox();
            }
            if (e.PropertyID == EDSDK.PropID_Movie_FullPixelSetting)
            {
                List<uint> availableOpenGarteeList = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableOpenGarteeList.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (openGateList == null)
                {
                    openGateList = new PropertyList<uint>();
                }
                openGateList.AvailableList = availableOpenGarteeList;
                openGateList.CurrentValue = openGate;
                updateOpengateComboBox();
            }

        }
        /// <summary>
        /// Sends the EVF mode, EVF view type and AE movie mode to the camera when the selected
        /// value differs from the last reported one, but only when Record is not 4; at 4 it raises
        /// a warning instead. Only the EVF mode is also written straight into the model.
        /// </summary>
        private void setChangeProperty()
        {
            if (cameraController != null)
            {
                // show warning message if video capture is doing
                if (cameraController.CameraModel.Record == 4)
                {
                    cameraController.actionPerformed("Warning", new WarningEventArgs((uint)WarningEventArgs.Action.WARN_CAPTURE_DOING));
                }
                else
                {

                    if (evfMode != evfModeValue)
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(EDSDK.PropID_Evf_Mode, 0, 4, evfModeValue), null);
                        cameraController.CameraModel.EvfMode = evfModeValue;
                    }
                    if (evfViewType != evfViewTypeValue)
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(EDSDK.PropID_Evf_ViewType, 0, 4, evfViewTypeValue), null);
                    }
                    if (aeModeMovie != aeModeMovieValue)
                    {
                        cameraController.actionPerformed("setproperty",
                           new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0, 4, aeModeMovieValue), null);
                    }
                }
            }
        }
        #endregion

        #region comboBoxのアイテムをホイールで変更不可にする。
        /// <summary>
        /// Marks the wheel event as handled, so scrolling over the combo does not change the
        /// selection and so cannot trigger a commit. The cast expects the runtime to pass
        /// HandledMouseEventArgs.
        /// </summary>
        private void comboMovieCropMode_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Same wheel blocking for the main format combo.
        /// </summary>
        private void comboMainRecFormat_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        #endregion

        #region SubRecFormat / MovieSizeSetting dialog
        /// <summary>
        /// Same commit rule for the sub format: the new value is taken from AvailableList at
        /// SelectedIndex and sent only if it differs from subRecFormat.
        /// </summary>
        private void comboSubRecFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (subRecFormatList.AvailableList.Count > 0)
            {
                ComboBox cb = (ComboBox)sender;
                subRecFormatValue = subRecFormatList.AvailableList[cb.SelectedIndex];
                if (subRecFormat != subRecFormatValue)
                {
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_SubRecFormat, 0, 4, subRecFormatValue), null);
                }
            }
        }

        /// <summary>
        /// Callback for the UI lock request, moved onto the UI thread. It opens the size dialog
        /// only when the result's AsyncState converts to 0 and no dialog is already open. The
        /// dialog gets both frame-rate dictionaries and the controller, and ShowDialog blocks until
        /// it closes. When AsyncState converts to 0, UIUnLock is sent even if no dialog was opened.
        /// </summary>
        private void showMovieSizeSettingDlg(IAsyncResult result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.AsyncCallback(showMovieSizeSettingDlg), new object[] { result });
                return;
            }
            if (Convert.ToUInt32(result.AsyncState) == 0)
            {
                if (this.openForm == null)
                {
                    MovieSizeSetting dialog = new MovieSizeSetting();
                    dialog.SlowFastRateDict = SlowFastRateDict;
                    dialog.SlowFastDict = SlowFastDict;
                    this.openForm = dialog;
                    dialog.SetCameraController(cameraController);

                    dialog.ShowDialog();
                    dialog.Dispose();
                    // Clearing openForm after Dispose lets the next button press open a new
                    // dialog.
                    this.openForm = null;
                }
                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
            }
        }
        #endregion

        #region UI Operations
        /// <summary>
        /// Uses MouseDown rather than Click. Unless the camera uses a virtual movie switch, it asks
        /// the controller for a UI lock and passes showMovieSizeSettingDlg as the callback. With a
        /// virtual switch it calls that method at once with a CommandResult built from 0 and true.
        /// </summary>
        private void MovieParamSettingButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (cameraController != null)
            {
                if (!cameraController.CameraModel.IsVirtualMovieSw)
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new System.AsyncCallback(showMovieSizeSettingDlg));
                }
                else
                {
                    showMovieSizeSettingDlg(new CommandResult(0, true));
                }
            }
        }

        /// <summary>
        /// Wired to SelectedIndexChanged in InitializeComponent, so it runs whenever the selected
        /// index changes, including changes made from code, not only on a user's pick. It sends the
        /// setting only when the chosen value differs from openGate.
        /// </summary>
        private void comboOpenGate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (openGateList.AvailableList.Count > 0)
            {
                ComboBox cb = (ComboBox)sender;
                openGateValue = openGateList.AvailableList[cb.SelectedIndex];
                if (openGate != openGateValue)
                {
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_Movie_FullPixelSetting, 0, 4, openGateValue), null);
                }
            }
        }
        #endregion


        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelMovieCropSetting;
        private System.Windows.Forms.ComboBox comboMovieCropMode;
        private System.Windows.Forms.Label labelMovieCropMode;
        private System.Windows.Forms.Panel panelMainRecFormat;
        private System.Windows.Forms.ComboBox comboMainRecFormat;
        private System.Windows.Forms.Label labelMainRecFormat;
        private System.Windows.Forms.Label SlowFastLabel;
        private System.Windows.Forms.Panel panelSubRecFormat;
        private System.Windows.Forms.ComboBox SubRecFormatcomboBox;
        private System.Windows.Forms.Label SubRecFormatLabel;
        private System.Windows.Forms.Label currentCameraMovieParamLabel;
        private System.Windows.Forms.Label currentCameraMovieParam2ndLabel;
        private System.Windows.Forms.Button MovieParamSettingButton;
        private System.Windows.Forms.GroupBox MovieSizeGroupBox;
        private System.Windows.Forms.Panel openGatePanel;
        private System.Windows.Forms.ComboBox openGateComboBox;
        private System.Windows.Forms.Label openGateLabel;

        /// <summary>
        /// Standard form disposal: designer components are released only on an explicit dispose,
        /// and base disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the controls, applies their layout and text from the form's resources, and wires
        /// the event handlers. Crop mode, main format and sub format commit on
        /// SelectionChangeCommitted, open gate on SelectedIndexChanged, and the size button on
        /// MouseDown. Only the crop and main format combos get mouse-wheel blocking.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovieFuncSetting));
            this.SlowFastLabel = new System.Windows.Forms.Label();
            this.panelMovieCropSetting = new System.Windows.Forms.Panel();
            this.comboMovieCropMode = new System.Windows.Forms.ComboBox();
            this.labelMovieCropMode = new System.Windows.Forms.Label();
            this.panelMainRecFormat = new System.Windows.Forms.Panel();
            this.comboMainRecFormat = new System.Windows.Forms.ComboBox();
            this.labelMainRecFormat = new System.Windows.Forms.Label();
            this.panelSubRecFormat = new System.Windows.Forms.Panel();
            this.SubRecFormatcomboBox = new System.Windows.Forms.ComboBox();
            this.SubRecFormatLabel = new System.Windows.Forms.Label();
            this.currentCameraMovieParamLabel = new System.Windows.Forms.Label();
            this.currentCameraMovieParam2ndLabel = new System.Windows.Forms.Label();
            this.MovieParamSettingButton = new System.Windows.Forms.Button();
            this.MovieSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.openGatePanel = new System.Windows.Forms.Panel();
            this.openGateComboBox = new System.Windows.Forms.ComboBox();
            this.openGateLabel = new System.Windows.Forms.Label();
            this.panelMovieCropSetting.SuspendLayout();
            this.panelMainRecFormat.SuspendLayout();
            this.panelSubRecFormat.SuspendLayout();
            this.MovieSizeGroupBox.SuspendLayout();
            this.openGatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SlowFastLabel
            // 
            resources.ApplyResources(this.SlowFastLabel, "SlowFastLabel");
            this.SlowFastLabel.Name = "SlowFastLabel";
            // 
            // panelMovieCropSetting
            // 
            resources.ApplyResources(this.panelMovieCropSetting, "panelMovieCropSetting");
            this.panelMovieCropSetting.Controls.Add(this.comboMovieCropMode);
            this.panelMovieCropSetting.Controls.Add(this.labelMovieCropMode);
            this.panelMovieCropSetting.Name = "panelMovieCropSetting";
            // 
            // comboMovieCropMode
            // 
            resources.ApplyResources(this.comboMovieCropMode, "comboMovieCropMode");
            this.comboMovieCropMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMovieCropMode.FormattingEnabled = true;
            this.comboMovieCropMode.Name = "comboMovieCropMode";
            this.comboMovieCropMode.SelectionChangeCommitted += new System.EventHandler(this.comboMovieCropMode_SelectionChangeCommitted);
            this.comboMovieCropMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.comboMovieCropMode_MouseWheel);
            // 
            // labelMovieCropMode
            // 
            resources.ApplyResources(this.labelMovieCropMode, "labelMovieCropMode");
            this.labelMovieCropMode.Name = "labelMovieCropMode";
            // 
            // panelMainRecFormat
            // 
            resources.ApplyResources(this.panelMainRecFormat, "panelMainRecFormat");
            this.panelMainRecFormat.Controls.Add(this.comboMainRecFormat);
            this.panelMainRecFormat.Controls.Add(this.labelMainRecFormat);
            this.panelMainRecFormat.Name = "panelMainRecFormat";
            // 
            // comboMainRecFormat
            // 
            resources.ApplyResources(this.comboMainRecFormat, "comboMainRecFormat");
            this.comboMainRecFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMainRecFormat.FormattingEnabled = true;
            this.comboMainRecFormat.Name = "comboMainRecFormat";
            this.comboMainRecFormat.SelectionChangeCommitted += new System.EventHandler(this.comboMainRecFormat_SelectionChangeCommitted);
            this.comboMainRecFormat.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.comboMainRecFormat_MouseWheel);
            // 
            // labelMainRecFormat
            // 
            resources.ApplyResources(this.labelMainRecFormat, "labelMainRecFormat");
            this.labelMainRecFormat.Name = "labelMainRecFormat";
            // 
            // panelSubRecFormat
            // 
            resources.ApplyResources(this.panelSubRecFormat, "panelSubRecFormat");
            this.panelSubRecFormat.Controls.Add(this.SubRecFormatcomboBox);
            this.panelSubRecFormat.Controls.Add(this.SubRecFormatLabel);
            this.panelSubRecFormat.Name = "panelSubRecFormat";
            // 
            // SubRecFormatcomboBox
            // 
            resources.ApplyResources(this.SubRecFormatcomboBox, "SubRecFormatcomboBox");
            this.SubRecFormatcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SubRecFormatcomboBox.FormattingEnabled = true;
            this.SubRecFormatcomboBox.Name = "SubRecFormatcomboBox";
            this.SubRecFormatcomboBox.SelectionChangeCommitted += new System.EventHandler(this.comboSubRecFormat_SelectionChangeCommitted);
            // 
            // SubRecFormatLabel
            // 
            resources.ApplyResources(this.SubRecFormatLabel, "SubRecFormatLabel");
            this.SubRecFormatLabel.Name = "SubRecFormatLabel";
            // 
            // currentCameraMovieParamLabel
            // 
            resources.ApplyResources(this.currentCameraMovieParamLabel, "currentCameraMovieParamLabel");
            this.currentCameraMovieParamLabel.Name = "currentCameraMovieParamLabel";
            // 
            // currentCameraMovieParam2ndLabel
            // 
            resources.ApplyResources(this.currentCameraMovieParam2ndLabel, "currentCameraMovieParam2ndLabel");
            this.currentCameraMovieParam2ndLabel.Name = "currentCameraMovieParam2ndLabel";
            // 
            // MovieParamSettingButton
            // 
            resources.ApplyResources(this.MovieParamSettingButton, "MovieParamSettingButton");
            this.MovieParamSettingButton.Name = "MovieParamSettingButton";
            this.MovieParamSettingButton.UseVisualStyleBackColor = true;
            this.MovieParamSettingButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MovieParamSettingButton_MouseDown);
            // 
            // MovieSizeGroupBox
            // 
            resources.ApplyResources(this.MovieSizeGroupBox, "MovieSizeGroupBox");
            this.MovieSizeGroupBox.Controls.Add(this.MovieParamSettingButton);
            this.MovieSizeGroupBox.Controls.Add(this.currentCameraMovieParamLabel);
            this.MovieSizeGroupBox.Controls.Add(this.SlowFastLabel);
            this.MovieSizeGroupBox.Controls.Add(this.currentCameraMovieParam2ndLabel);
            this.MovieSizeGroupBox.Name = "MovieSizeGroupBox";
            this.MovieSizeGroupBox.TabStop = false;
            // 
            // openGatePanel
            // 
            resources.ApplyResources(this.openGatePanel, "openGatePanel");
            this.openGatePanel.Controls.Add(this.openGateComboBox);
            this.openGatePanel.Controls.Add(this.openGateLabel);
            this.openGatePanel.Name = "openGatePanel";
            // 
            // openGateComboBox
            // 
            resources.ApplyResources(this.openGateComboBox, "openGateComboBox");
            this.openGateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.openGateComboBox.FormattingEnabled = true;
            this.openGateComboBox.Name = "openGateComboBox";
            this.openGateComboBox.SelectedIndexChanged += new System.EventHandler(this.comboOpenGate_SelectionChangeCommitted);
            // 
            // openGateLabel
            // 
            resources.ApplyResources(this.openGateLabel, "openGateLabel");
            this.openGateLabel.Name = "openGateLabel";
            // 
            // MovieFuncSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.openGatePanel);
            this.Controls.Add(this.MovieSizeGroupBox);
            this.Controls.Add(this.panelSubRecFormat);
            this.Controls.Add(this.panelMovieCropSetting);
            this.Controls.Add(this.panelMainRecFormat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MovieFuncSetting";
            this.ShowIcon = false;
            this.panelMovieCropSetting.ResumeLayout(false);
            this.panelMovieCropSetting.PerformLayout();
            this.panelMainRecFormat.ResumeLayout(false);
            this.panelMainRecFormat.PerformLayout();
            this.panelSubRecFormat.ResumeLayout(false);
            this.panelSubRecFormat.PerformLayout();
            this.MovieSizeGroupBox.ResumeLayout(false);
            this.MovieSizeGroupBox.PerformLayout();
            this.openGatePanel.ResumeLayout(false);
            this.openGatePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    
        /// <summary>
        /// Maps the camera model's movie-control types to the three names this dialog compares
        /// against TypeOfMovieControl and TypeOfMovieCropMode.
        /// </summary>
        private static class CString
        {
            /// <summary>TypeOfMovieControl values: movie by live view mode, by the mode dial, by the movie switch.</summary>
            public enum ModelType : uint
            {
                /// <summary>
                /// Each member takes its value from CameraModel.MovieControlType, so casting to
                /// uint compares directly with the model's uint type fields.
                /// </summary>
                ModelA_Type = (uint)CameraModel.MovieControlType.MENU_SELECT, ModelB_Type = (uint)CameraModel.MovieControlType.MODE_DIAL,
                ModelC_Type = (uint)CameraModel.MovieControlType.LV_MOVIE_SW
            }
        }
    }
}
