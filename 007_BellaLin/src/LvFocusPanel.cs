/*
 * Keeps a live-view focus panel in step with a camera: it mirrors the camera model's focus
 * properties into buttons, combo boxes and check boxes, and turns user input into property writes
 * and commands sent through a CameraController. setCameraController must run before anything else,
 * since it subscribes to the model's events, fills the mode lists from the model's descriptors and
 * caches afMode, lensStatus and aparture. updateValue and updateList move events onto the UI
 * thread and then recompute control state, mostly through updateButtonStatus. User choices go out
 * as "setproperty", "AFOn"/"AFOff" or EVF commands, and the panel updates when the camera echoes
 * the change.
 */
using CustomControl;
using EDSDKLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin
{
    public class LvFocusPanel : UserControl
    {
        /// <summary>
        /// Action name handed to cameraController.actionPerformed together with a
        /// SendCommandEventArgs; driveLens, driveLRFocusDiffAdjust, setLRFocusDiffModeUIVisible and
        /// the LR focus combo all send through it, while btnCatchSubject_Click uses "SendCommand"
        /// instead.
        /// </summary>
        private const string CMD_SendEvfCommand = "SendEvfCommand";
        /// <summary>
        /// Key for CameraModel.SpecialProperty and for the special-property change event, where the
        /// handler matches it ignoring case. addQuickAFSeclectItem casts the returned value to
        /// int[] and reads element 0 as the mode and element 1 as a focus-area bit mask.
        /// </summary>
        private const string SPECIAL_PROPERTY_ID_AFSELECTMODE = "select af area selec mode";
        /// <summary>
        /// Property IDs that updateValue and updateList switch on and that getproperty/setproperty
        /// requests carry. An ID that differs from what the camera model raises lands in the
        /// default branch of updateValue and is ignored without error.
        /// </summary>
        private const uint PROPID_EVFAFMODE = 1294;
        private const uint PROPID_AFSELECTFOCUSAREA = 1024;
        private const uint PROPID_AFMODE = 1028;
        private const uint PropID_AFResult = 260;
        private const uint PROPID_EVFDEPTHOFFIELDPREVIEW = 1284;
        private const uint PROPID_EvfImageStatus = 1034;
        private const uint PROPID_CONTINUOUSAF = 16778275;
        private const uint PROPID_QuickAFModeSelect = 16778298;
        private const uint PROPID_CONTINUOUSAF1 = 16778291;
        private const uint PROPID_MOVIESERVOAF = 16778302;
        private const uint PROPID_EvfMode = 1281;
        private const uint PROPID_MOVIEPARAMEX = 16777241;
        private const uint PROPID_EYE_AF_DETECT = 16778325;
        private const uint PROPID_AFTRACKINGSETTING = 16778341;
        private const uint PROPID_AFTRACKINGOBJECT = 16778344;
        private const uint PROPID_LRFOCUSDIFFMODE = 16778418;
        private const uint PROPID_LRFOCUSDIFFSTATUS = 16778420;
        /// <summary>
        /// Compared with afMode: when equal, updateButtonStatus treats AF as unavailable and
        /// updateValue stops the drive repeat timer. It holds the same value as AFMode_MF, so both
        /// names test one afMode state.
        /// </summary>
        private const uint DRV_LENS_STOP = 3;
        private const uint AFMode_MF = 3;
        /// <summary>
        /// lensStatus equal to this disables AF on/off and, except for Olive or Jeep lenses, the
        /// six drive buttons.
        /// </summary>
        private const uint LENS_UNATTACHED = 0;
        /// <summary>
        /// While recordStatus equals this, the AF mode combo is disabled and setLvAfPaneleEnabel
        /// drops its isSet condition.
        /// </summary>
        private const uint RECORD_STARTED = 4;
        /// <summary>
        /// OR'd into the drive step to pick the far direction: btnFar2 sends 0x8000 | 2 = 0x8002
        /// (32770), while btnNear2 sends plain 2.
        /// </summary>
        private const uint DRV_LENS_FAR_BIT = 0x8000;
        /// <summary>
        /// Matches both CameraModel.LRFocusDiffMode and the combo index, because LRFocusDiffDict
        /// puts the adjust entry at index 1; when the mode equals it, lens drives go out as
        /// CMD_adjust_lrfocusdiff instead of CMD_DRIVE_LENS.
        /// </summary>
        private const uint LRFOCUSDIFFMODE_ON_ADJUSTED = 1;
        /// <summary>
        /// Command codes carried by SendCommandEventArgs: lens drive, LR focus difference step, LR
        /// focus difference mode, and the tracking button.
        /// </summary>
        private const uint CMD_DRIVE_LENS = 259;
        private const uint CMD_adjust_lrfocusdiff = 285;
        private const uint CMD_adjust_lrfocusdiff_mode = 284;
        private const uint CMD_MISC_BTNS_TRACKER = 279;
        /// <summary>
        /// AsyncState value that sendEvfCommandCallBack treats as a rejected command, undoing the
        /// LR focus mode combo selection.
        /// </summary>
        private const uint EVF_COMMAND_RESULT_NG = 0x000100C4;

        /// <summary>
        /// Set by setCameraController. The selection handlers test it for null; the status helpers
        /// read it directly, so they assume setup has run.
        /// </summary>
        CameraController cameraController;

        /// <summary>
        /// Last drive value chosen by btnDriveLens: 1 to 3 for near steps, with DRV_LENS_FAR_BIT
        /// added for far. timerDriveRepeat_Tick resends it, which is why btnDriveLensMouseDown sets
        /// it before starting the timer.
        /// </summary>
        private uint DrivLensParam;
        // Dictionary for focus mode
        private Dictionary<int, String> afDictionary;
        // camera settings
        private uint afMode; // AF mode
        /// <summary>
        /// Cached from the model at setup and on PropID_LensStatus events; updateButtonStatus reads
        /// this copy, not the model.
        /// </summary>
        private uint lensStatus; // AF mode only function available when lens is attached on camera
        /// <summary>
        /// Starts at zero and changes only on PropID_Record events, so a recording already running
        /// at setup is not seen until the next such event.
        /// </summary>
        private uint recordStatus;
        /// <summary>
        /// Nonzero while depth-of-field preview is on: the AF mode combo and the isSet term of
        /// setLvAfPaneleEnabel are then off. Cached at setup and on PROPID_EVFDEPTHOFFIELDPREVIEW
        /// events.
        /// </summary>
        private uint aparture;   //Depth of Field Preview/Focus Check
        /// <summary>
        /// Supplied by the owner through FocusInfo; btnAfON_Click takes the centre of focusPoint[0]
        /// as the AF target for Olive and Jeep lenses.
        /// </summary>
        private EDSDKLib.EDSDK.EdsFocusInfo focusInfo;  // for check transAF
        /// <summary>
        /// Supplied through VRLensData; its afGuaranteeArea is the rectangle isInAfGuaranteeArea
        /// tests, and it also feeds the left/right point transform.
        /// </summary>
        private EDSDKLib.EDSDK.EdsVRLensData vrLensData;// for check transAF
        private EDSDKLib.EDSDK.EdsRect clipRect; // Area of imange actul dispaled for transAF
        /// <summary>
        /// Map camera values to display text. Combos are filled from model descriptors through
        /// these maps, and the selection handlers map text back to values by comparing against the
        /// same strings.
        /// </summary>
        private Dictionary<UInt32, String> afTrackingObjectDict;
        private Dictionary<UInt32, String> afEyeDetectionDict;
        private Dictionary<UInt32, String> LRFocusDiffDict;
        /// <summary>
        /// When true, updateContiAFCheckBox hides checkContiAF, but only on cameras that support
        /// continuous or movie servo AF; otherwise the check box keeps whatever visibility it has.
        /// </summary>
        private bool isforceContiCheckBoxVisibleOff = false;
        /// <summary>
        /// Created on the first Quick AF start in btnAfON_Click and reused; it ticks into
        /// timerAfOff_Tick after 10 seconds and keeps ticking until afOnResult reports AF off.
        /// </summary>
        private Timer SafetyAfOffTimer;
        public bool forceContiCheckVisibleOFF
        {
            get { return isforceContiCheckBoxVisibleOff; }
            set { isforceContiCheckBoxVisibleOff = value; }
        }

        /// <summary>
        /// Write-only input from the owner; the panel reads focusInfo and vrLensData only inside
        /// btnAfON_Click.
        /// </summary>
        public EDSDKLib.EDSDK.EdsFocusInfo FocusInfo
        {
            set { focusInfo = value; }
        }
        public EDSDKLib.EDSDK.EdsVRLensData VRLensData
        {
            set { vrLensData = value; }
        }
        public EDSDKLib.EDSDK.EdsRect ClipRect
        {
            set { clipRect = value; }
        }
        private System.ComponentModel.IContainer components;
        // private labels
        private CustomControl.AntiAliasLabel antiAliasLabel1;

        private Panel panel4;

        private CustomControl.AntiAliasLabel antiAliasLabel2;

        private Panel panel15;
        private Panel panel5;

        private PictureBox pictureBox1;

        private BitmapButton btnFar1;
        private BitmapButton btnFar3;
        private BitmapButton btnNear2;
        private BitmapButton btnNear3;
        private BitmapButton btnNear1;
        private BitmapButton btnFar2;
        private ComboBox comboBoxLvAFMode;
        private BitmapToggleButton btnAfOFF;
        private BitmapToggleButton btnAfON;
        private System.Windows.Forms.Timer timerDriveRepeat;
        private System.Windows.Forms.Timer timerAfOff;
        private ComboBox comboAfFrameSelect;
        private AntiAliasCheckBox checkContiAF;
        private FocusGroupPanel DepthOfFieldPreviewPanel;
        /// <summary>
        /// Extra gate on comboAfFrameSelect: even in Quick AF mode the combo stays hidden when the
        /// owner sets FpSelectComboVisible to false.
        /// </summary>
        private bool fp_select_combo_visible = true;
        public Boolean FpSelectComboVisible
        {
            get { return fp_select_combo_visible; }
            set { fp_select_combo_visible = value; }
        }
        /// <summary>
        /// Display texts of the AF modes. They also act as keys:
        /// comboBoxLvAFMode_SelectionChangeCommitted finds the mode by string equality in a fixed
        /// order, so if two of these texts are equal, the first in that order wins.
        /// setCameraController may replace several of them per camera type before the dictionary is
        /// built.
        /// </summary>
        private String strQuickAF = StringTable.STR_EVF_AFMODE_QUICK;
        private String strTVAFSingle = StringTable.STR_EVF_AFMODE_LIVE;
        private String strTVAFMulti = StringTable.STR_FLEXIZONE_MULTI;
        private String strTVAFFace = StringTable.STR_EVF_AFMODE_LIVE_FACE;
        private String strTVAFZone = StringTable.STR_EVF_AFMODE_LIVE_ZONE;
        private String strLiveSingleExpandCross = StringTable.STR_EVF_AFMODE_LIVE_SINGLE_EXPAND_CROSS;
        private String strLiveSingleExpandSurround = StringTable.STR_EVF_AFMODE_LIVE_SINGLE_EXPAND_SURROUND;
        private String strLiveZoneLargeH = StringTable.STR_EVF_AFMODE_LIVE_ZONE_LARGE_H;
        private String strLiveZoneLargeV = StringTable.STR_EVF_AFMODE_LIVE_ZONE_LARGE_V;
        private String strLiveSpot = StringTable.STR_EVF_AFMODE_LIVE_SPOT;
        private String strLiveZoneFlexible_1 = StringTable.STR_EVF_AFMODE_FLEXIBLE_ZONE_AF_1;
        private String strLiveZoneFlexible_2 = StringTable.STR_EVF_AFMODE_FLEXIBLE_ZONE_AF_2;
        private String strLiveZoneFlexible_3 = StringTable.STR_EVF_AFMODE_FLEXIBLE_ZONE_AF_3;
        private String strLiveWholeArea = StringTable.STR_EVF_AFMODE_WHOLE_AREA_AF;
        /// <summary>
        /// Empty until setCameraController appends STR_LV_ITR_AF to the matching base text.
        /// </summary>
        private String strLiveSpot_iTROFF = "";
        private String strTVAFSingle_iTROFF = "";
        private String strLiveSingleExpandCross_iTROFF = "";
        private String strLiveSingleExpandSurround_iTROFF = "";
        /// <summary>
        /// Texts for AF tracking object and eye detection values; setAfTrackingObjectComboStatus
        /// and setEyeDetectionComboStatus show them by value, and the SelectionChangeCommitted
        /// handlers map them back.
        /// </summary>
        private String strAfTrackingObject_None = StringTable.STR_AF_TRACKING_OBJECT_NONE;
        private String strAfTrackingObject_People = StringTable.STR_AF_TRACKING_OBJECT_PEOPLE;
        private String strAfTrackingObject_Animal = StringTable.STR_AF_TRACKING_OBJECT_ANIMAL;
        private String strAfTrackingObject_Vehicle = StringTable.STR_AF_TRACKING_OBJECT_VEHICLE;
        private String strAfTrackingObject_Auto = StringTable.STR_AF_TRACKING_OBJECT_AUTO;
        private String strEyeDetection_Disable = StringTable.STR_EYE_DETECTION_DISABLE;
        private String strEyeDetection_AutoOn = StringTable.STR_EYE_DETECTION_AUTO;
        private String strEyeDetection_RightEye = StringTable.STR_EYE_DETECTION_RIGHT;
        private String strEyeDetection_LeftEye = StringTable.STR_EYE_DETECTION_LEFT;
        private Panel panel1;
        private Panel panel2;
        private AntiAliasLabel antiAliasLabelEyeDetection;
        private ComboBox comboBoxEyeDetection;
        private Panel panel6;
        private ComboBox comboBoxAFTrackingObject;
        private AntiAliasLabel antiAliasLabelSubjectDetection;
        private Panel panel3;
        private ComboBox comboBoxLRFocusDiffAdjustMode;
        private Panel panel7;
        private BitmapButton btnCatchSubject;
        private AntiAliasCheckBox cbTracking;
        /// <summary>
        /// Builds the child controls only; nothing reacts to a camera until setCameraController is
        /// called.
        /// </summary>
        public LvFocusPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Binds the panel to a controller: subscribes to the model's events, builds the AF mode,
        /// frame select, tracking object, eye detection and LR focus lists, caches lens, AF and
        /// preview state, sets initial visibility and asks the camera for current values so
        /// updateValue can select them. Passing null stores null and does nothing else.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;


            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
                this.cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(this.afOnResult);
                this.cameraController.CameraModel.releaseSwEvent += releaseSwEventHandler;
                this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(this.cameraSpecialPropertyChangedEventHandler);
                // for #35417 AFキャンセルボタンをリモート操作にも追加
                btnAfOFF.Enabled = this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None;
                btnAfON.Enabled = this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None;
                comboBoxLvAFMode.Enabled = this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None;
                // The off button starts checked, showing AF as off until afOnResult reports
                // otherwise; setEyeDetectionComboStatus uses this checked state.
                if (btnAfOFF.Enabled)
                {
                    btnAfOFF.Checked = true;
                }

                // Shared by the two drop-down width calculations below.
                int maxWidth;
                if (this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None)
                {
                    // Retreive the property values
                    afDictionary = new Dictionary<int, String>();
                    // Camera-type overrides of the mode texts. They must come before the
                    // dictionary is filled and before the iTROFF texts are built, because both
                    // copy the current strings.
                    if (this.cameraController.CameraModel.TypeOfEvfAFString == TYPE_OF_AF_STRING.TYPE_5D3)
                    {
                        strQuickAF = StringTable.STR_QUICK_MODE;
                        strTVAFSingle = StringTable.STR_FLEXIZONE_SINGLE;
                        strTVAFMulti = StringTable.STR_FLEXIZONE_MULTI;
                        strTVAFFace = StringTable.STR_FACE_TRACKING;
                    }
                    else if (this.cameraController.CameraModel.TypeOfEvfAFString == TYPE_OF_AF_STRING.TYPE_5D4)
                    {
                        strQuickAF = StringTable.STR_QUICK_MODE;
                        strTVAFSingle = StringTable.STR_FLEXIZONE_SINGLE;
                        strTVAFMulti = StringTable.STR_FLEXIZONE_MULTI;
                        strTVAFFace = StringTable.STR_FACE_LIVEAF;

                    }
                    // A second override set applied after the first, so TYPE_1 or TYPE_2 replaces
                    // the single-point text even on the 5D3 or 5D4 string types.
                    switch (this.cameraController.CameraModel.TypeOfEvfAFLive_String)
                    {
                        case TYPE_OF_AFLIVE_STRING.TYPE_1:
                            strTVAFSingle = StringTable.STR_LIVE_1POINT_AF;
                            break;
                        case TYPE_OF_AFLIVE_STRING.TYPE_2:
                            strTVAFSingle = StringTable.STR_1POINT_AF;
                            strTVAFZone = StringTable.STR_AFPOINT_ZONE;
                            break;
                    }
                    // Derived texts follow the overrides: with TYPE_1, strTVAFSingle_iTROFF
                    // becomes STR_LIVE_1POINT_AF followed by STR_LV_ITR_AF.
                    strLiveSpot_iTROFF = strLiveSpot + StringTable.STR_LV_ITR_AF;
                    strTVAFSingle_iTROFF = strTVAFSingle + StringTable.STR_LV_ITR_AF;
                    strLiveSingleExpandCross_iTROFF = strLiveSingleExpandCross + StringTable.STR_LV_ITR_AF;
                    strLiveSingleExpandSurround_iTROFF = strLiveSingleExpandSurround + StringTable.STR_LV_ITR_AF;
                    // Keyed by AF_MODE as int, which matches the EvfAFMode values the camera
                    // reports. Dictionary.Add throws on a repeated key, so each AF_MODE member
                    // appears once.
                    afDictionary.Add((Int32)AF_MODE.QUICK_MODE, strQuickAF);
                    afDictionary.Add((Int32)AF_MODE.LIVE_MODE, strTVAFSingle);
                    afDictionary.Add((Int32)AF_MODE.LIVE_FACE, strTVAFFace);
                    afDictionary.Add((Int32)AF_MODE.LIVE_MULTI, strTVAFMulti);
                    afDictionary.Add((Int32)AF_MODE.LIVE_ZONE, strTVAFZone);

                    afDictionary.Add((Int32)AF_MODE.LIVE_SINGLE_EXPAND_CROSS, strLiveSingleExpandCross);
                    afDictionary.Add((Int32)AF_MODE.LIVE_SINGLE_EXPAND_SURROUND, strLiveSingleExpandSurround);
                    afDictionary.Add((Int32)AF_MODE.LIVE_ZONE_LARGE_H, strLiveZoneLargeH);
                    afDictionary.Add((Int32)AF_MODE.LIVE_ZONE_LARGE_V, strLiveZoneLargeV);
                    afDictionary.Add((Int32)AF_MODE.LIVE_SPOT, strLiveSpot);
                    afDictionary.Add((Int32)AF_MODE.LIVE_ZONE_FLEXIBLE_12, strLiveZoneFlexible_1);
                    afDictionary.Add((Int32)AF_MODE.LIVE_ZONE_FLEXIBLE_L, strLiveZoneFlexible_2);
                    afDictionary.Add((Int32)AF_MODE.LIVE_ZONE_FLEXIBLE_S, strLiveZoneFlexible_3);
                    afDictionary.Add((Int32)AF_MODE.LIVE_WHOLE_AREA, strLiveWholeArea);
                    afDictionary.Add((Int32)AF_MODE.LIVE_SPOT_iTROFF, strLiveSpot_iTROFF);
                    afDictionary.Add((Int32)AF_MODE.LIVE_MODE_iTROFF, strTVAFSingle_iTROFF);
                    afDictionary.Add((Int32)AF_MODE.LIVE_SINGLE_EXPAND_CROSS_iTROFF, strLiveSingleExpandCross_iTROFF);
                    afDictionary.Add((Int32)AF_MODE.LIVE_SINGLE_EXPAND_SURROUND_iTROFF, strLiveSingleExpandSurround_iTROFF);
                    // With more than one mode on offer, the combo lists them in the descriptor's
                    // order, and values without a text in afDictionary are left out.
                    if (this.cameraController.CameraModel.evfAfModeDesc.NumElements > 1)
                    {
                        for (int i = 0; i < (long)this.cameraController.CameraModel.evfAfModeDesc.NumElements; i++)
                        {
                            int prop = (int)this.cameraController.CameraModel.evfAfModeDesc.PropDesc[i];
                            if (afDictionary.ContainsKey(prop))
                            {
                                comboBoxLvAFMode.Items.Add(afDictionary[prop]);
                            }
                        }
                    }
                    else
                    {
                        // With one mode or none on offer, the items come from the current
                        // EvfAFMode text alone, provided afDictionary knows it.
                        for (int i = 0; i < afDictionary.Count; i++)
                        {
                            int prop = (int)this.cameraController.CameraModel.EvfAFMode;
                            if (afDictionary.ContainsKey(prop))
                            {
                                comboBoxLvAFMode.Items.Add(afDictionary[prop]);
                            }
                        }
                    }
                    // Widens the drop-down to the widest item text plus 10 pixels, never narrowing
                    // it: a widest text of 180 pixels gives 190 if the current width is below
                    // that.
                    maxWidth = 0;
                    for (int i = 0; i < comboBoxLvAFMode.Items.Count; i++)
                    {
                        maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(comboBoxLvAFMode.Items[i].ToString(), comboBoxLvAFMode.Font).Width);
                    }
                    maxWidth = maxWidth + 10;
                    if (comboBoxLvAFMode.DropDownWidth < maxWidth)
                    {
                        comboBoxLvAFMode.DropDownWidth = maxWidth;
                    }
                    // Asks for the current EVF AF mode; the reply reaches updateValue, which
                    // selects it in the combo.
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROPID_EVFAFMODE, 0));
                }
                // for Quick AF for 5DK
                
                if (this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None)
                {
                    // The frame select list is only built when a release type is set; 210 pixels
                    // is a fixed drop-down width.
                    addQuickAFSeclectItem();
                    comboAfFrameSelect.DropDownWidth = 210;
                }

                // Seed the cached state that updateButtonStatus reads; later changes come from
                // updateValue.
                this.afMode = this.cameraController.CameraModel.AFMode;
                this.lensStatus = this.cameraController.CameraModel.LensStatus;
                this.aparture = this.cameraController.CameraModel.EvfDepthOfFieldPreview;

                // Hidden here so that updateContiAFCheckBox alone decides whether the check box
                // appears.
                checkContiAF.Visible = false;
                this.updateButtonStatus();
                this.updateJEEPButtonStatus();
                this.updateContiAFCheckBox();
                cbTracking.Visible = false;
                comboAfFrameSelect.Visible = false;
                btnCatchSubject.Visible = false;
                // uint.MaxValue means the camera reports no tracking setting, so the tracking
                // controls stay hidden. A value of 0 shows as checked; cbTracking_Click writes the
                // inverse back.
                if (this.cameraController.CameraModel.TrackingSetting != uint.MaxValue)
                {
                    cbTracking.Checked = this.cameraController.CameraModel.TrackingSetting == 0;
                    cbTracking.Visible = true;
                    comboAfFrameSelect.Visible = true;
                    btnCatchSubject.Visible = true;
                    // Jeep lenses keep the catch-subject button visible but disabled;
                    // updateButtonStatus repeats this rule.
                    if (VRLensUtilty.IsJeepLens(cameraController.CameraModel))
                    {
                        btnCatchSubject.Enabled = false;
                    }
                }

                comboBoxAFTrackingObject.Visible = false;
                // Values 0 to 4 map to none, people, animal, vehicle and auto. Add order does not
                // matter: combo order follows the descriptor, and values missing from the map are
                // skipped.
                afTrackingObjectDict = new Dictionary<uint, string>();
                afTrackingObjectDict.Add(0, strAfTrackingObject_None);
                afTrackingObjectDict.Add(1, strAfTrackingObject_People);
                afTrackingObjectDict.Add(3, strAfTrackingObject_Vehicle);
                afTrackingObjectDict.Add(2, strAfTrackingObject_Animal);
                afTrackingObjectDict.Add(4, strAfTrackingObject_Auto);
                for (uint i = 0; i < cameraController.CameraModel.AfTrackingObjectDesc.NumElements; ++i)
                {
                    uint prop = (uint)cameraController.CameraModel.AfTrackingObjectDesc.PropDesc[i];
                    if (afTrackingObjectDict.ContainsKey(prop))
                    {
                        comboBoxAFTrackingObject.Items.Add(afTrackingObjectDict[prop]);
                    }
                }
                // The reply reaches updateValue, which calls updateButtonStatus and so
                // setAfTrackingObjectComboStatus to show the current choice.
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROPID_AFTRACKINGOBJECT, 0));

                comboBoxEyeDetection.Visible = false;
                afEyeDetectionDict = new Dictionary<uint, string>();
                // For TypeOfEyeDetection 0, values 1 and 0 are labelled with the enable and
                // disable wording instead of the auto wording.
                if (this.cameraController.CameraModel.TypeOfEyeDetection == 0)
                {
                    strEyeDetection_AutoOn = StringTable.STR_EYE_DETECTION_ENABLE;
                    strEyeDetection_Disable = StringTable.STR_EYE_DETECTION_DISABLE;
                }
                // Value 3 is the right eye and 2 the left;
                // comboBoxEyeDetection_SelectionChangeCommitted and setEyeDetectionComboStatus use
                // the same pairing.
                afEyeDetectionDict.Add(1, strEyeDetection_AutoOn);
                afEyeDetectionDict.Add(0, strEyeDetection_Disable);
                afEyeDetectionDict.Add(3, strEyeDetection_RightEye);
                afEyeDetectionDict.Add(2, strEyeDetection_LeftEye);

                for (uint i = 0; i < cameraController.CameraModel.AfEyeDetectDesc.NumElements; ++i)
                {
                    uint prop = (uint)cameraController.CameraModel.AfEyeDetectDesc.PropDesc[i];
                    if (afEyeDetectionDict.ContainsKey(prop))
                    {
                        comboBoxEyeDetection.Items.Add(afEyeDetectionDict[prop]);
                    }
                }

                // Two fixed entries whose index equals the LR focus difference mode: index 0 is
                // AF/MF and index 1 the adjust mode.
                LRFocusDiffDict = new Dictionary<uint, string>();
                LRFocusDiffDict.Add(0, "AF/MF");
                LRFocusDiffDict.Add(1, StringTable.STR_VR_LR_FOCUS_DIFF_ADJUST_MODE);
                comboBoxLRFocusDiffAdjustMode.Items.Add(LRFocusDiffDict[0]);
                comboBoxLRFocusDiffAdjustMode.Items.Add(LRFocusDiffDict[1]);
                // Setting SelectedIndex raises SelectedIndexChanged; the handler sends a command
                // only when the index differs from LRFocusDiffMode, so this initial sync sends
                // nothing. A mode outside 0 to 1 makes the setter throw
                // ArgumentOutOfRangeException.
                comboBoxLRFocusDiffAdjustMode.SelectedIndex = (int)cameraController.CameraModel.LRFocusDiffMode;
                // Hides the combo when the attached lens is neither Olive nor Jeep, switching
                // adjust mode off first if the combo shows it as on.
                setLRFocusDiffModeUIVisible();

                // Same width rule as for the AF mode combo: widest item plus 10 pixels.
                maxWidth = 0;
                for (int i = 0; i < comboBoxLRFocusDiffAdjustMode.Items.Count; i++)
                {
                    maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(comboBoxLRFocusDiffAdjustMode.Items[i].ToString(), comboBoxLRFocusDiffAdjustMode.Font).Width);
                }
                maxWidth = maxWidth + 10;
                if (comboBoxLRFocusDiffAdjustMode.DropDownWidth < maxWidth)
                {
                    comboBoxLRFocusDiffAdjustMode.DropDownWidth = maxWidth;
                }

                // Asks for the current eye detection value; updateValue then calls
                // setEyeDetectionComboStatus.
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROPID_EYE_AF_DETECT, 0));
            }
        }
        // add quick af select combobox for 5DK
        private void addQuickAFSeclectItem()
        {
            // Rebuilds the frame-select list from what the camera says it can do; clearing first
            // keeps repeated calls from property-change events from adding duplicates. For camera
            // types other than the special and 5DM4 types the list is left empty.
            comboAfFrameSelect.Items.Clear();

            if (cameraController.CameraModel.TypeOfAFSelectFocusArea == TYPE_OF_AF_SELECT_FOCUS_AREA.TYPE_SPECIAL)
            {
                // The special property comes back as an int array, or null when the camera does
                // not support it; null gives a fixed auto/manual pair and ends the method.
                int[] QuickAFselectMode = (int[])cameraController.CameraModel.SpecialProperty(SPECIAL_PROPERTY_ID_AFSELECTMODE);
                if (QuickAFselectMode == null) // for not support
                {
                    comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_AUTO);
                    comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_MANUAL);
                    return;
                }
                // Element 0 chooses the branch below and element 1 is a FocusAreaEnable bit mask.
                int mode = QuickAFselectMode[0];
                int enableArea = QuickAFselectMode[1];
                // Mode 1 lists only enabled areas, in the order spot, manual, expanded, zone,
                // auto. Example: a mask of 19 (16 + 2 + 1) yields spot, manual, auto.
                if (mode == 1) // FNON
                {
                    if ((enableArea & (int)FocusAreaEnable.FOCUS_AREA_SPOT_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_SPOT);
                    }
                    if ((enableArea & (int)FocusAreaEnable.FOCUS_AREA_STANDARD_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_MANUAL);
                    }
                    if ((enableArea & (int)FocusAreaEnable.FOCUS_AREA_EXP_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_EXP);
                    }
                    if ((enableArea & (int)FocusAreaEnable.FOCUS_AREA_WIDE_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_ZONE);
                    }
                    if ((enableArea & (int)FocusAreaEnable.FOCUS_AREA_AUTO_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_AUTO);
                    }

                }
                else // FNOFF
                {
                    // Any mode other than 1 shows manual, zone and auto regardless of the mask.
                    comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_MANUAL);
                    comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_ZONE);
                    comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_AUTO);

                }

            }
            else
            {
                // The 5DM4 type reads the mask from AfSelectFocusArea and, unlike the special
                // type, also honours the around bit (32), listed last.
                if (cameraController.CameraModel.TypeOfAFSelectFocusArea == TYPE_OF_AF_SELECT_FOCUS_AREA.TYPE_5DM4)
                {
                    uint enableArea = cameraController.CameraModel.AfSelectFocusArea;
                    if ((enableArea & (uint)FocusAreaEnable.FOCUS_AREA_SPOT_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_SPOT);
                    }
                    if ((enableArea & (uint)FocusAreaEnable.FOCUS_AREA_STANDARD_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_MANUAL);
                    }
                    if ((enableArea & (uint)FocusAreaEnable.FOCUS_AREA_EXP_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_EXP);
                    }
                    if ((enableArea & (uint)FocusAreaEnable.FOCUS_AREA_WIDE_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_ZONE);
                    }
                    if ((enableArea & (uint)FocusAreaEnable.FOCUS_AREA_AUTO_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_AUTO);
                    }
                    if ((enableArea & (uint)FocusAreaEnable.FOCUS_AREA_EXP_AROUND_ENABLE) != 0)
                    {
                        comboAfFrameSelect.Items.Add(StringTable.STR_AFPOINT_AROUND);
                    }
                }

            }
        }

        private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            // Camera events may arrive on another thread; the handler reposts itself to the UI
            // thread before touching controls.
            if (InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }
            // Only the frame-select mode property matters here; the list is rebuilt before the
            // selection is refreshed so the refreshed text can match an item.
            if (String.Compare(e.SpecialProperty, SPECIAL_PROPERTY_ID_AFSELECTMODE, true) == 0)
            {
                addQuickAFSeclectItem();
                setLvAfFrameSelectComboStatus();
            }
        }
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Each known property does its work only on the UI thread; off that thread it skips
            // the work and the event is reposted after the switch. The default branch clears
            // invoke so unknown IDs are neither handled nor reposted.
            bool invoke = this.InvokeRequired;
            switch (e.PropertyID)
            {
                case PROPID_EVFAFMODE:
                    if (!invoke)
                    {
                        // The new mode is looked up in afDictionary, so a value missing from it
                        // throws KeyNotFoundException. FindString matches the first item whose
                        // text begins with the given string and returns -1, clearing the
                        // selection, when none does; base mode texts are prefixes of their iTROFF
                        // texts.
                        UInt32 value = (UInt32)e.Data;
                        comboBoxLvAFMode.SelectedIndex = comboBoxLvAFMode.FindString(afDictionary[(int)value]);
                        // Frame-select visibility depends on the mode, so it is refreshed along
                        // with the buttons and the continuous AF check box.
                        setLvAfFrameSelectComboStatus();
                        this.updateButtonStatus();
                        this.updateContiAFCheckBox();
                    }
                    break;
                case PROPID_AFSELECTFOCUSAREA:
                    if (!invoke)
                    {
                        setLvAfFrameSelectComboStatus();
                    }
                    break;

                case EDSDK.PropID_LensStatus:
                    if (!invoke)
                    {
                        this.lensStatus = (UInt32)e.Data;
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_AFMODE:
                    if (!invoke)
                    {
                        // Caches the lens AF mode; when it equals DRV_LENS_STOP the held-button
                        // repeat timer is stopped so no further drives are sent.
                        this.afMode = (UInt32)e.Data;
                        //Unlock OSW when AF mode is MF mode during remote, liveview is terminateded
                        if (this.afMode == DRV_LENS_STOP)
                        {
                            timerDriverLensOff();
                        }
                        this.updateButtonStatus();
                    }
                    break;
                case EDSDK.PropID_Record:
                    if (!invoke)
                    {
                        this.recordStatus = (UInt32)e.Data;
                        this.updateButtonStatus();
                    }
                    break;

                case PropID_AFResult:
                    if (!invoke)
                    {
                        // The AF result carries the Quick AF frame state, so the frame-select text
                        // is refreshed on every result.
                        setLvAfFrameSelectComboStatus();

                        //only if codition is LV-AF mode is Quick-AF,event "AfResult" call back 
                        if (cameraController.CameraModel.IsAFOn && cameraController.CameraModel.EvfAFMode == (uint)AF_MODE.QUICK_MODE)
                        {
                            // In Quick AF with AF running, a result schedules AF off after 3
                            // seconds through AutoAfOff.
                            AutoAfOff();
                            this.updateButtonStatus();
                        }
                    }
                    break;
                case PROPID_EVFDEPTHOFFIELDPREVIEW:
                    if (!invoke)
                    {
                        this.aparture = (UInt32)e.Data;
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_EvfImageStatus:
                    if (!invoke)
                    {
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_CONTINUOUSAF:
                    if (!invoke)
                    {
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_QuickAFModeSelect:
                    if (!invoke)
                    {
                        addQuickAFSeclectItem();
                        setLvAfFrameSelectComboStatus();
                    }
                    break;
                case PROPID_CONTINUOUSAF1:
                    if (!invoke)
                    {
                        this.updateContiAFCheckBox();
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_MOVIESERVOAF:
                    if (!invoke)
                    {
                        this.updateContiAFCheckBox();
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_EvfMode:
                    if (!invoke)
                    {
                        this.updateContiAFCheckBox();
                    }
                    break;
                case PROPID_MOVIEPARAMEX:
                    if (!invoke)
                    {
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_EYE_AF_DETECT:
                    if (!invoke)
                    {
                        setEyeDetectionComboStatus();
                    }
                    break;

                case PROPID_AFTRACKINGSETTING:
                    if (!invoke)
                    {
                        // Tracking setting 0 is shown as checked, matching the inverse mapping in
                        // cbTracking_Click.
                        cbTracking.Checked = (UInt32)e.Data == 0;
                    }
                    break;
                case PROPID_AFTRACKINGOBJECT:
                    if (!invoke)
                    {
                        this.updateButtonStatus();
                    }
                    break;
                case PROPID_LRFOCUSDIFFMODE:
                    if (!invoke)
                    {
                        setLRFocusDiffModeUIVisible();
                        this.updateButtonStatus();
                        this.updateJEEPButtonStatus();
                    }
                    break;
                case PROPID_LRFOCUSDIFFSTATUS:
                    if (!invoke)
                    {
                        // The status value becomes the combo index, which raises
                        // SelectedIndexChanged; the handler compares against LRFocusDiffMode, so
                        // no command is sent back when they agree.
                        comboBoxLRFocusDiffAdjustMode.SelectedIndex = (int)(UInt32)e.Data;
                        this.updateButtonStatus();
                    }
                    break;
                default:
                    invoke = false;
                    break;
            }
            // Reposts the same sender and event to the UI thread; the next run finds
            // InvokeRequired false and does the work.
            if (invoke)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // Descriptor changes, that is, changes to the set of allowed values; the handler
            // reposts itself to the UI thread first.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                return;
            }
            switch (e.PropertyID)
            {
                case PROPID_EVFAFMODE:
                    // Rebuilds the AF mode list only when a release type is set and the descriptor
                    // has entries. Unlike setCameraController, values are looked up without a
                    // ContainsKey test, so an unknown value throws KeyNotFoundException.
                    if (this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None && this.cameraController.CameraModel.evfAfModeDesc.NumElements > 0)
                    {
                        comboBoxLvAFMode.Items.Clear();
                        for (int i = 0; i < (long)this.cameraController.CameraModel.evfAfModeDesc.NumElements; i++)
                        {
                            int prop = this.cameraController.CameraModel.evfAfModeDesc.PropDesc[i];
                            comboBoxLvAFMode.Items.Add(afDictionary[prop]);
                        }
                    }
                    // The selection is refreshed even when the list was kept, using the model's
                    // current EvfAFMode.
                    comboBoxLvAFMode.SelectedIndex = comboBoxLvAFMode.FindString(afDictionary[(int)this.cameraController.CameraModel.EvfAFMode]);
                    this.updateButtonStatus();
                    break;

                case PROPID_CONTINUOUSAF1:
                    this.updateButtonStatus();
                    break;

                case PROPID_MOVIESERVOAF:
                    this.updateButtonStatus();
                    break;
                case PROPID_EYE_AF_DETECT:
                    // The eye detection list is rebuilt only when there is a choice, more than one
                    // value, and the combo is enabled only then; the value is requested again so
                    // the text can be reselected.
                    if (this.cameraController.CameraModel.AfEyeDetectDesc.NumElements > 1)
                    {
                        comboBoxEyeDetection.Items.Clear();
                        for (uint i = 0; i < cameraController.CameraModel.AfEyeDetectDesc.NumElements; ++i)
                        {
                            uint prop = (uint)this.cameraController.CameraModel.AfEyeDetectDesc.PropDesc[i];
                            comboBoxEyeDetection.Items.Add(afEyeDetectionDict[prop]);
                        }
                    }
                    comboBoxEyeDetection.Enabled = this.cameraController.CameraModel.AfEyeDetectDesc.NumElements > 1;
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROPID_EYE_AF_DETECT, 0));
                    break;

                case PROPID_AFTRACKINGOBJECT:
                    // Same rule as eye detection: rebuild and enable only with more than one
                    // value, then request the current value.
                    if (this.cameraController.CameraModel.AfTrackingObjectDesc.NumElements > 1)
                    {
                        comboBoxAFTrackingObject.Items.Clear();
                        for (uint i = 0; i < cameraController.CameraModel.AfTrackingObjectDesc.NumElements; ++i)
                        {
                            uint prop = (uint)this.cameraController.CameraModel.AfTrackingObjectDesc.PropDesc[i];
                            comboBoxAFTrackingObject.Items.Add(afTrackingObjectDict[prop]);
                        }
                    }
                    comboBoxAFTrackingObject.Enabled = this.cameraController.CameraModel.AfTrackingObjectDesc.NumElements > 1;
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROPID_AFTRACKINGOBJECT, 0));
                    break;

            }
        }
        
        private void updateContiAFCheckBox()
        {
            // Does nothing unless the camera supports continuous AF or movie servo AF, so the
            // check box keeps the hidden state set in setCameraController.
            if (this.cameraController.CameraModel.IsSupportCotinusAF || this.cameraController.CameraModel.IsSupportMovieServoAF)
            {
                if (isforceContiCheckBoxVisibleOff == true)
                {
                    checkContiAF.Visible = false;
                    return;
                }

                // In movie output the check box stands for movie servo AF; otherwise for
                // continuous AF, hidden in Quick AF mode. The checked state is updated even while
                // hidden.
                if (this.cameraController.CameraModel.EvfMode == (uint)OUTPUT_DEVICE.OUTPUTDEVICE_MOVIE)
                {
                    if (!this.cameraController.CameraModel.IsSupportMovieServoAF)
                    {
                        checkContiAF.Visible = false;
                    }
                    else
                    {
                        checkContiAF.Visible = true;
                        this.checkContiAF.Checked = (this.cameraController.CameraModel.MovieServoAf != 0);
                        this.checkContiAF.Text = StringTable.STR_MOVIE_SERVO_AF;
                    }
                }
                else
                {
                    if (!this.cameraController.CameraModel.IsSupportCotinusAF)
                    {
                        checkContiAF.Visible = false;
                    }
                    else
                    {
                        if (this.cameraController.CameraModel.EvfAFMode == (uint)AF_MODE.QUICK_MODE)
                        {
                            checkContiAF.Visible = false;
                        }
                        else
                        {
                            checkContiAF.Visible = true;
                        }
                        this.checkContiAF.Checked = (this.cameraController.CameraModel.ContinuousAF != 0);
                        // The same check box is labelled preview AF or continuous AF depending on
                        // IsPreviewAF.
                        this.checkContiAF.Text = this.cameraController.CameraModel.IsPreviewAF ? StringTable.STR_PREVIEW_AF : StringTable.STR_CONTINUOUSE_AF;
                    }
                }
            }
        }

        private bool isEnableManualAfSetByContiAf()
        {
            // Manual drives stay allowed unless the continuous feature for the current output is
            // on: movie servo AF in movie output, continuous AF in stills outside Quick AF mode.
            // In stills Quick AF mode, or with neither feature supported, the result stays true.
            bool enable = true;
            if (this.cameraController.CameraModel.IsSupportCotinusAF || this.cameraController.CameraModel.IsSupportMovieServoAF)
            {
                if (this.cameraController.CameraModel.EvfMode == (uint)OUTPUT_DEVICE.OUTPUTDEVICE_MOVIE)
                {
                    enable = (this.cameraController.CameraModel.MovieServoAf == 0) ? true : false;
                }
                else
                {
                    if (this.cameraController.CameraModel.EvfAFMode != (uint)AF_MODE.QUICK_MODE)
                    {
                        enable = (this.cameraController.CameraModel.ContinuousAF == 0) ? true : false;
                    }
                }
            }

            return enable;
        }

        //to disable checkbox of cotinas AF control when event "PropDescChageed" called on LV-AF >> Quick AF
        private bool isDisableMovieServoAndContiAf() 
        {
            // True when the active feature's descriptor offers one value or none, so the user has
            // nothing to change. False when neither feature is supported, and in stills Quick AF
            // mode, where no descriptor is checked.
            bool enable = false;
            if (this.cameraController.CameraModel.IsSupportCotinusAF || this.cameraController.CameraModel.IsSupportMovieServoAF)
            {
                if (this.cameraController.CameraModel.EvfMode == (uint)OUTPUT_DEVICE.OUTPUTDEVICE_MOVIE)
                {
                    enable = this.cameraController.CameraModel.MovieServoAfDesc.NumElements > 1 ? false : true;
                }
                else
                {
                    if (this.cameraController.CameraModel.EvfAFMode != (uint)AF_MODE.QUICK_MODE)
                    {
                        enable = this.cameraController.CameraModel.ContinuousAfDesc.NumElements > 1 ? false : true;
                    }
                }
            }

            return enable;
        }

        private void updateJEEPButtonStatus()
        {
            // Places panel15 at x 0; for Olive or Jeep lenses at y 168, otherwise 24 pixels higher
            // at y 144.
            var x = 0;
            var y = 168;

            if (VRLensUtilty.IsJeepLens(cameraController.CameraModel) || VRLensUtilty.IsOliveLens(cameraController.CameraModel))
            {
                panel15.Location = new System.Drawing.Point(x, y);
            }
            else
            {
                panel15.Location = new System.Drawing.Point(x, y - 24);
            }
        }

        private void updateButtonStatus()
        {
            // Central refresh, called after nearly every property change. The lens and AF-mode
            // terms come from the cached fields, the rest straight from the model.
            bool lens = this.lensStatus != LENS_UNATTACHED;
            bool enAF = this.afMode != DRV_LENS_STOP;

            // DigitalZoom
            bool bIsDigitalZoom = false;
            // MovieParamEx equal to ulong.MaxValue means the extended movie parameter is absent,
            // so digital zoom is judged from MovieParam instead.
            if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
            {
                bIsDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(cameraController.CameraModel.EvfMode, cameraController.CameraModel.MovieParamEx);
            }
            else
            {
                bIsDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom(cameraController.CameraModel.EvfMode, cameraController.CameraModel.MovieParam);
            }

            bool isSelnevelLogDipslay = cameraController.CameraModel.IsSelnevelLogDipslay;

            // AF on/off needs all of: release type set, lens attached, afMode not DRV_LENS_STOP,
            // at least one shot available, no digital zoom and no log display. Example: with zero
            // available shots both buttons are disabled even with a lens attached.
            bool AFOnOFFBtnEnable = (this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None) && lens && enAF && (cameraController.CameraModel.AvailableShots > 0) && !bIsDigitalZoom && !isSelnevelLogDipslay;
            // Remembered so the AF-cancel step below can detect a change from enabled to disabled.
            bool beforeBtnAFOnEnable = btnAfON.Enabled;
            btnAfON.Enabled = AFOnOFFBtnEnable;
            btnAfOFF.Enabled = AFOnOFFBtnEnable;

            // While AF runs, enAF is forced false, which disables manual drives for ordinary
            // lenses.
            if (this.cameraController.CameraModel.IsAFOn)
            {
                enAF = false;
            }

            bool isEnableManualAfSetContiAf = isEnableManualAfSetByContiAf();
            // Each drive button is on when a lens is attached, AF is available and idle and no
            // continuous feature blocks it, or always for Olive and Jeep lenses.
            btnFar1.Enabled = (lens && enAF && isEnableManualAfSetContiAf) || (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel));
            btnFar2.Enabled = (lens && enAF && isEnableManualAfSetContiAf) || (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel));
            btnFar3.Enabled = (lens && enAF && isEnableManualAfSetContiAf) || (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel));
            btnNear1.Enabled = (lens && enAF && isEnableManualAfSetContiAf) || (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel));
            btnNear2.Enabled = (lens && enAF && isEnableManualAfSetContiAf) || (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel));
            btnNear3.Enabled = (lens && enAF && isEnableManualAfSetContiAf) || (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel));

            // The AF mode combo needs more than one mode on offer, a release type, AF off, no
            // recording, no depth-of-field preview and available shots other than zero.
            comboBoxLvAFMode.Enabled = (cameraController.CameraModel.evfAfModeDesc.NumElements > 1) && this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None
                && !this.cameraController.CameraModel.IsAFOn && this.recordStatus != RECORD_STARTED & this.aparture == 0 && (cameraController.CameraModel.AvailableShots != 0);
            // In movie output the check box follows the servo AF descriptor; in stills it follows
            // the AF mode combo, so it is off whenever that combo is.
            if (cameraController.CameraModel.EvfMode == (uint)OUTPUT_DEVICE.OUTPUTDEVICE_MOVIE)
            {
                checkContiAF.Enabled = cameraController.CameraModel.MovieServoAfDesc.NumElements > 1 && !isDisableMovieServoAndContiAf();
                checkContiAF.Invalidate();
            }
            else
            {
                checkContiAF.Enabled = comboBoxLvAFMode.Enabled && !isDisableMovieServoAndContiAf();
                checkContiAF.Invalidate();
            }

            // Decides whether the whole panel stays enabled.
            setLvAfPaneleEnabel(AFOnOFFBtnEnable, lens, enAF);

            // to cancel AF when AFON availiable changes to disable,AF not off call back issue     
            if (beforeBtnAFOnEnable != AFOnOFFBtnEnable && !AFOnOFFBtnEnable && this.cameraController.CameraModel.IsAFOn)
            {
                // Sends AF off when the AF buttons have just become disabled while AF is on.
                // btnAfOFF_Click calls this method again, but the buttons are then already
                // disabled, so before and after match and the call does not repeat.
                btnAfOFF_Click(this, EventArgs.Empty);
            }
            // Run after comboBoxLvAFMode.Enabled is set, because setLvAfFrameSelectComboStatus
            // copies that state into the frame-select combo.
            setLvAfFrameSelectComboStatus();
            setEyeDetectionComboStatus();
            setAfTrackingObjectComboStatus();
            // Tracking controls need a choice in the tracking descriptor and available shots other
            // than zero; Jeep lenses keep the catch-subject button disabled.
            cbTracking.Enabled = (cameraController.CameraModel.TrackingSettingDesc.NumElements > 1) && (cameraController.CameraModel.AvailableShots != 0);
            if (cameraController.CameraModel.TrackingSetting != uint.MaxValue)
            {
                cbTracking.Visible = true;
                btnCatchSubject.Visible = true;
                if (VRLensUtilty.IsJeepLens(cameraController.CameraModel))
                {
                    btnCatchSubject.Enabled = false;
                }
                else
                {
                    btnCatchSubject.Enabled = (cameraController.CameraModel.TrackingSettingDesc.NumElements > 1) && (cameraController.CameraModel.AvailableShots != 0);
                }
            }
        }

        private void setLvAfPaneleEnabel(bool enable, bool status, bool af)
        {
            // Enables the whole control if any of three holds: the AF buttons are enabled, the
            // lens is attached with AF available, or isSet (release type set, AF off, not
            // recording, no depth-of-field preview). Example: enable false and afMode at
            // DRV_LENS_STOP still leave the panel enabled when isSet holds. Disabling the control
            // disables every child.
            bool isSet = false;

            isSet = this.cameraController.CameraModel.TypeOfRelease != RELEASE_TYPE.None;
            isSet = !this.cameraController.CameraModel.IsAFOn && isSet;
            isSet = !(this.recordStatus == RECORD_STARTED) && isSet;
            isSet = (this.aparture == 0) && isSet;

            this.Enabled = enable | (status && af) | isSet;
        }
        private void setAfTrackingObjectComboStatus()
        {
            // uint.MaxValue means the camera reports no tracking object; the combo and its label
            // are then hidden.
            var afTrackingObject = cameraController.CameraModel.AfTrackingObject;
            if (afTrackingObject == uint.MaxValue)
            {
                comboBoxAFTrackingObject.Visible = false;
                antiAliasLabelSubjectDetection.Visible = false;
            }
            else
            {
                comboBoxAFTrackingObject.Visible = true;
                antiAliasLabelSubjectDetection.Visible = true;
                // Setting Text on a drop-down list combo selects the item with that text; values
                // outside 0 to 4 leave the previous text.
                switch (afTrackingObject)
                {
                    case 0:
                        comboBoxAFTrackingObject.Text = strAfTrackingObject_None;
                        break;

                    case 1:
                        comboBoxAFTrackingObject.Text = strAfTrackingObject_People;
                        break;

                    case 2:
                        comboBoxAFTrackingObject.Text = strAfTrackingObject_Animal;
                        break;

                    case 3:
                        comboBoxAFTrackingObject.Text = strAfTrackingObject_Vehicle;
                        break;

                    case 4:
                        comboBoxAFTrackingObject.Text = strAfTrackingObject_Auto;
                        break;
                }
            }
            // Enabled only when there is a choice and shots other than zero; being visible alone
            // does not enable it.
            comboBoxAFTrackingObject.Enabled = (cameraController.CameraModel.AfTrackingObjectDesc.NumElements > 1) && (cameraController.CameraModel.AvailableShots != 0);
            comboBoxAFTrackingObject.Invalidate();
        }

        private void comboBoxAfTrackingObject_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Maps the chosen text back to the tracking object value; text that matches none
            // leaves uint.MaxValue and nothing is sent. setAfTrackingObjectComboStatus resets the
            // text from the model when the property change comes back.
            if (cameraController != null)
            {
                var value = uint.MaxValue;
                var sValue = comboBoxAFTrackingObject.SelectedItem.ToString();

                if (sValue == strAfTrackingObject_None)
                {
                    value = 0;
                }
                else if (sValue == strAfTrackingObject_People)
                {
                    value = 1;
                }
                else if (sValue == strAfTrackingObject_Animal)
                {
                    value = 2;
                }
                else if (sValue == strAfTrackingObject_Vehicle)
                {
                    value = 3;
                }
                else if (sValue == strAfTrackingObject_Auto)
                {
                    value = 4;
                };

                if (value != uint.MaxValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_AFTRACKINGOBJECT, 0, 4, value));
                }
            }
        }
        
        private void setEyeDetectionComboStatus()
        {
            // uint.MaxValue hides the combo and its label; values 0 to 3 select the matching text.
            var eyeDetection = cameraController.CameraModel.AfEyeDetect;
            if (eyeDetection == uint.MaxValue)
            {
                comboBoxEyeDetection.Visible = false;
                antiAliasLabelEyeDetection.Visible = false;
            }
            else
            {
                comboBoxEyeDetection.Visible = true;
                antiAliasLabelEyeDetection.Visible = true;
                switch (eyeDetection)
                {
                    case 0:
                        comboBoxEyeDetection.Text = strEyeDetection_Disable;
                        break;

                    case 1:
                        comboBoxEyeDetection.Text = strEyeDetection_AutoOn;
                        break;

                    case 3:
                        comboBoxEyeDetection.Text = strEyeDetection_RightEye;
                        break;

                    case 2:
                        comboBoxEyeDetection.Text = strEyeDetection_LeftEye;
                        break;
                }
            }
            // Also requires btnAfOFF.Checked, so the combo is disabled while afOnResult reports AF
            // on.
            comboBoxEyeDetection.Enabled = (cameraController.CameraModel.AfEyeDetectDesc.NumElements > 1) && btnAfOFF.Checked && (cameraController.CameraModel.AvailableShots != 0);
            comboBoxEyeDetection.Invalidate();
        }
        private void setLRFocusDiffModeUIVisible()
        {
            // Olive and Jeep lenses show the LR focus difference combo. For other lenses, if it
            // shows adjust mode, a mode command with 0 is sent before hiding, so adjust mode is
            // not left on while its control is hidden.
            if (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel))
            {
                comboBoxLRFocusDiffAdjustMode.Visible = true;
            }
            else
            {
                if (comboBoxLRFocusDiffAdjustMode.SelectedIndex == LRFOCUSDIFFMODE_ON_ADJUSTED)
                {
                    cameraController.actionPerformed(CMD_SendEvfCommand, new SendCommandEventArgs(CMD_adjust_lrfocusdiff_mode, 0));
                }
                comboBoxLRFocusDiffAdjustMode.Visible = false;
            }
            comboBoxLRFocusDiffAdjustMode.Invalidate();
        }

        private void comboBoxEyeDetection_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Maps text back to the eye detection value: disable 0, auto or enable 1, left 2,
            // right 3. Unmatched text sends nothing.
            if (cameraController != null)
            {
                var value = uint.MaxValue;
                var sValue = comboBoxEyeDetection.SelectedItem.ToString();

                if (sValue == strEyeDetection_Disable)
                {
                    value = 0;
                }
                else if (sValue == strEyeDetection_AutoOn)
                {
                    value = 1;
                }
                else if (sValue == strEyeDetection_RightEye)
                {
                    value = 3;
                }
                else if (sValue == strEyeDetection_LeftEye)
                {
                    value = 2;
                };

                if (value != uint.MaxValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_EYE_AF_DETECT, 0, 4, value));
                }
            }
        }

        private void setLvAfFrameSelectComboStatus()
        {
            // get AF area Select mode(AF frame select)

            bool comboVisible = false;

            // The frame-select combo is shown only in Quick AF mode, outside image mode, and when
            // FpSelectComboVisible allows it.
            comboVisible = this.cameraController.CameraModel.EvfAFMode == (uint)AF_MODE.QUICK_MODE;

            if (comboVisible)
            {
                comboVisible = !this.cameraController.CameraModel.ImageMode;
            }

            if (comboVisible)
            {
                comboAfFrameSelect.Visible = FpSelectComboVisible;

                // MF/AF時
                if (this.cameraController.CameraModel.AFMode == AFMode_MF)
                {
                    // In MF the combo shows no selection.
                    this.comboAfFrameSelect.Text = null;
                }
                else
                {
                    // Otherwise the text follows the execute mode from getLvAfFrameSelectType; a
                    // mode outside the enum leaves the text unchanged.
                    switch (getLvAfFrameSelectType())
                    {
                        case AfFrameExecMode.AUTO:
                            this.comboAfFrameSelect.Text = StringTable.STR_AFPOINT_AUTO;
                            break;
                        case AfFrameExecMode.MANUAL:
                            this.comboAfFrameSelect.Text = StringTable.STR_AFPOINT_MANUAL;
                            break;
                        case AfFrameExecMode.EXP:
                            this.comboAfFrameSelect.Text = StringTable.STR_AFPOINT_EXP;
                            break;
                        case AfFrameExecMode.SPOT:
                            this.comboAfFrameSelect.Text = StringTable.STR_AFPOINT_SPOT;
                            break;
                        case AfFrameExecMode.ZONE:
                            this.comboAfFrameSelect.Text = StringTable.STR_AFPOINT_ZONE;
                            break;
                        case AfFrameExecMode.AROUND:
                            this.comboAfFrameSelect.Text = StringTable.STR_AFPOINT_AROUND;
                            break;

                        default:
                            break;
                    }

                }
            }
            else
            {
                this.comboAfFrameSelect.Text = null;
                this.comboAfFrameSelect.Visible = false;
            }

            bool comboEnable = false;
            // Enabled follows the AF mode combo and is off in MF, so this method must run after
            // comboBoxLvAFMode.Enabled is set.
            comboEnable = this.comboBoxLvAFMode.Enabled && !(this.cameraController.CameraModel.AFMode == AFMode_MF);
            this.comboAfFrameSelect.Enabled = comboEnable;

            comboAfFrameSelect.Invalidate();
        }
        /// <summary>
        /// Values of EdsFocusInfo.executeMode. getLvAfFrameSelectType reads them and
        /// comboAfFrameSelect_SelectionChangeCommitted writes them back, so they must keep the
        /// camera's numbering.
        /// </summary>
        public enum AfFrameExecMode : uint
        {
            MANUAL = 2, // manual select 
            AUTO = 4, // AUTO
            ZONE = 7, // Zone
            EXP = 8, // Exp
            SPOT = 9, // Spot
            AROUND = 10
        }
        private enum FocusAreaEnable : int
        {
            /// <summary>
            /// Bit flags in the focus-area mask: 1 standard (listed as manual), 2 auto, 4 wide
            /// (listed as zone), 8 expanded, 16 spot, 32 around.
            /// </summary>
            FOCUS_AREA_STANDARD_ENABLE = (1 << 0),
            FOCUS_AREA_AUTO_ENABLE = (1 << 1),
            FOCUS_AREA_WIDE_ENABLE = (1 << 2),
            FOCUS_AREA_EXP_ENABLE = (1 << 3),
            FOCUS_AREA_SPOT_ENABLE = (1 << 4),
            FOCUS_AREA_EXP_AROUND_ENABLE = (1 << 5)
        }

        private AfFrameExecMode getLvAfFrameSelectType()
        {
            EDSDK.EdsFocusInfo info = cameraController.CameraModel.QuickAfFocusInfo;
            // With execute-mode support the camera's value is cast directly. Without it, the mode
            // is inferred from the points: exactly one point both selected and valid means MANUAL;
            // none or several mean AUTO. Example: three such points give AUTO.
            if (this.cameraController.CameraModel.IsSupportAfExecuteMode)
            {
                return (AfFrameExecMode)info.executeMode;
            }
            else
            {
                int count = 0;

                for (int i = 0; i < info.pointNumber; i++)
                {
                    if ((info.focusPoint[i].selected != 0) && (info.focusPoint[i].valid != 0))
                    {
                        count++;
                    }
                }

                if (count == 1) // manual
                {
                    return AfFrameExecMode.MANUAL;
                }
                return AfFrameExecMode.AUTO;
            }
        }
        //NumPad接続時のイベント処理
        public void ExternKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Number pad keys and the add and divide keys return at once and trigger nothing here.
            switch (e.KeyCode)
            {
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                case Keys.Add:
                case Keys.Divide:
                    return;
            }
            // Each pair of KeyValue numbers triggers one drive button. PerformClick raises Click
            // only, not MouseDown, so a key press sends a single drive and starts no repeat timer.
            switch ((int)e.KeyValue)
            {
                case 73:
                case 105:
                    // Focus is set before the click; the click drives the lens through
                    // btnDriveLens_Click.
                    btnNear3.Focus();
                    btnNear3.PerformClick();
                    break;
                case 75:
                case 107:
                    btnNear2.Focus();
                    btnNear2.PerformClick();
                    break;
                case 60:
                case 188:
                    btnNear1.Focus();
                    btnNear1.PerformClick();
                    break;
                case 79:
                case 111:
                    btnFar3.Focus();
                    btnFar3.PerformClick();
                    break;
                case 76:
                case 108:
                    btnFar2.Focus();
                    btnFar2.PerformClick();
                    break;
                case 62:
                case 190:
                    btnFar1.Focus();
                    btnFar1.PerformClick();
                    break;
                default:
                    break;
            }
        }
        private void timerDriveRepeat_Tick(object sender, EventArgs e)
        {
            // The LR focus mode is checked on every tick, so a mode change while a button is held
            // switches the command sent.
            if (cameraController.CameraModel.LRFocusDiffMode == LRFOCUSDIFFMODE_ON_ADJUSTED)
            {
                driveLRFocusDiffAdjust((int)DrivLensParam);
            }
            else
            {
                driveLens((int)DrivLensParam);
            }
            // Disabling and re-enabling restarts the countdown with the new interval: the first
            // repeat comes 500 ms after the press, later repeats every 300 ms.
            timerDriveRepeat.Enabled = false;
            timerDriveRepeat.Interval = 300;
            timerDriveRepeat.Enabled = true;
        }

        /*
          When driving during Live View, as of the message "PropID_AFMode" / "Drv_Lens_Stop" will not come, AF operation will remain lock state. At the time of not finish this processing, this program will be crashed.*/

        private void timerDriverLensOff()
        {
            // Stops repeating only; no stop command is sent to the lens.
            this.timerDriveRepeat.Enabled = false;
        }

        private void btnDriveLensRepeatOff(object sender, MouseEventArgs e)
        {
            // Mouse up on any drive button ends the repeat.
            timerDriverLensOff();
        }

        private void btnDriveLensMouseDown(object sender, MouseEventArgs e)
        {
            // Drives once on press, then arms the repeat timer with a 500 ms first delay.
            btnDriveLens(sender, e);

            timerDriveRepeat.Enabled = false;
            timerDriveRepeat.Interval = 500;
            timerDriveRepeat.Enabled = true;
        }

        private void btnDriveLens(Object sender, EventArgs e)
        {
            // The LR focus mode decides both the analytics label and which command carries the
            // step.
            bool enableBackFocus = (cameraController.CameraModel.LRFocusDiffMode == LRFOCUSDIFFMODE_ON_ADJUSTED);
            if (enableBackFocus)
            {
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteLRDiffAdjustDrive);
            }
            else
            {
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvMFControl);
            }

            // The sender picks the step: near 1 to 3 as is, far 1 to 3 with DRV_LENS_FAR_BIT, so
            // btnFar3 gives 0x8003. Any other sender keeps the previous DrivLensParam.
            if (sender == btnNear3)
            {
                DrivLensParam = 3;
            }
            if (sender == btnNear2)
            {
                DrivLensParam = 2;
            }
            if (sender == btnNear1)
            {
                DrivLensParam = 1;
            }
            if (sender == btnFar3)
            {
                DrivLensParam = DRV_LENS_FAR_BIT | 3;
            }
            if (sender == btnFar2)
            {
                DrivLensParam = DRV_LENS_FAR_BIT | 2;
            }
            if (sender == btnFar1)
            {
                DrivLensParam = DRV_LENS_FAR_BIT | 1;
            }

            if (enableBackFocus)
            {
                driveLRFocusDiffAdjust((int)DrivLensParam);
            }
            else
            {
                driveLens((int)DrivLensParam);
            }
        }

        /// <summary>
        /// Click path used by mouse clicks and by the PerformClick calls in ExternKeyDown.
        /// </summary>
        private void btnDriveLens_Click(object sender, EventArgs e)
        {
            //getfocus() will call the events of btnDriveLens_GotFocus and btnDriveLens_LostFocus
            //getfocus changes the Image of btn, and do not call click() in button ,
            //so we call click() event  to drive lens when the button captures focus successfully.

            btnDriveLens(sender, e);
        }

        public void driveLens(int param)
        {
            // Sends a lens drive with the given step; public so the owner can drive without the
            // buttons.
            cameraController.actionPerformed(CMD_SendEvfCommand, new SendCommandEventArgs(CMD_DRIVE_LENS, param));
        }

        public void driveLRFocusDiffAdjust(int param)
        {
            // Sends an LR focus difference step in place of a lens drive, with the same step
            // encoding.
            cameraController.actionPerformed(CMD_SendEvfCommand, new SendCommandEventArgs(CMD_adjust_lrfocusdiff, param));
        }
        private void comboBoxLvAFMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cameraController != null)
            {
                // uint.MaxValue marks no match; only a matched mode is sent.
                var value = uint.MaxValue;
                var sValue = comboBoxLvAFMode.SelectedItem.ToString();

                // Texts are compared in a fixed order and the first equal one wins. The combo is
                // not changed here; updateValue reselects when the camera reports the new mode.
                if (sValue == strQuickAF)
                {
                    value = (int)AF_MODE.QUICK_MODE;
                }
                else if (sValue == strTVAFSingle)
                {
                    value = (int)AF_MODE.LIVE_MODE;
                }
                else if (sValue == strTVAFFace)
                {
                    value = (int)AF_MODE.LIVE_FACE;
                }
                else if (sValue == strTVAFMulti)
                {
                    value = (int)AF_MODE.LIVE_MULTI;
                }
                else if (sValue == strTVAFZone)
                {
                    value = (int)AF_MODE.LIVE_ZONE;
                }
                else if (sValue == strLiveSingleExpandCross)
                {
                    value = (int)AF_MODE.LIVE_SINGLE_EXPAND_CROSS;
                }
                else if (sValue == strLiveSingleExpandSurround)
                {
                    value = (int)AF_MODE.LIVE_SINGLE_EXPAND_SURROUND;
                }
                else if (sValue == strLiveZoneLargeH)
                {
                    value = (int)AF_MODE.LIVE_ZONE_LARGE_H;
                }
                else if (sValue == strLiveZoneLargeV)
                {
                    value = (int)AF_MODE.LIVE_ZONE_LARGE_V;
                }
                else if (sValue == strLiveSpot)
                {
                    value = (int)AF_MODE.LIVE_SPOT;
                }
                else if (sValue == strLiveZoneFlexible_1)
                {
                    value = (int)AF_MODE.LIVE_ZONE_FLEXIBLE_12;
                }
                else if (sValue == strLiveZoneFlexible_2)
                {
                    value = (int)AF_MODE.LIVE_ZONE_FLEXIBLE_L;
                }
                else if (sValue == strLiveZoneFlexible_3)
                {
                    value = (int)AF_MODE.LIVE_ZONE_FLEXIBLE_S;
                }
                else if (sValue == strLiveWholeArea)
                {
                    value = (int)AF_MODE.LIVE_WHOLE_AREA;
                }
                else if (sValue == strLiveSpot_iTROFF)
                {
                    value = (int)AF_MODE.LIVE_SPOT_iTROFF;
                }
                else if (sValue == strTVAFSingle_iTROFF)
                {
                    value = (int)AF_MODE.LIVE_MODE_iTROFF;
                }
                else if (sValue == strLiveSingleExpandCross_iTROFF)
                {
                    value = (int)AF_MODE.LIVE_SINGLE_EXPAND_CROSS_iTROFF;
                }
                else if (sValue == strLiveSingleExpandSurround_iTROFF)
                {
                    value = (int)AF_MODE.LIVE_SINGLE_EXPAND_SURROUND_iTROFF;
                };

                if (value != uint.MaxValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_EVFAFMODE, 0, 4, value));
                }
            }
        }

        // comboAfFrameSelect select event
        private void comboAfFrameSelect_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (cameraController != null)
            {
                // The chosen text sets executeMode on the model's Quick AF focus info before it is
                // written back; unmatched text leaves executeMode as it was.
                String sValue = comboAfFrameSelect.SelectedItem.ToString();
                EDSDK.EdsFocusInfo info = cameraController.CameraModel.QuickAfFocusInfo;
                if (sValue == StringTable.STR_AFPOINT_MANUAL)
                {
                    info.executeMode = (UInt32)AfFrameExecMode.MANUAL;
                }
                else if (sValue == StringTable.STR_AFPOINT_AUTO)
                {
                    info.executeMode = (UInt32)AfFrameExecMode.AUTO;
                }
                else if (sValue == StringTable.STR_AFPOINT_SPOT)
                {
                    info.executeMode = (UInt32)AfFrameExecMode.SPOT;
                }
                else if (sValue == StringTable.STR_AFPOINT_ZONE)
                {
                    info.executeMode = (UInt32)AfFrameExecMode.ZONE;
                }
                else if (sValue == StringTable.STR_AFPOINT_EXP)
                {
                    info.executeMode = (UInt32)AfFrameExecMode.EXP;
                }
                else if (sValue == StringTable.STR_AFPOINT_AROUND)
                {
                    info.executeMode = (UInt32)AfFrameExecMode.AROUND;
                }

                // For auto, every point's selected flag takes its valid flag; for any other choice
                // all selected flags are cleared.
                bool isAutoEnable = sValue == StringTable.STR_AFPOINT_AUTO;

                for ( int i = 0; i < info.pointNumber; i++)
                {
                    info.focusPoint[i].selected = isAutoEnable ? info.focusPoint[i].valid : (byte)0;
                }

                // Sent as the AFResult property, with Marshal.SizeOf(info), the unmanaged size of
                // the structure, as its size.
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_AFResult, 0, Marshal.SizeOf(info), info), null);
            }
        }


        /// <summary>
        /// AFon dofocus
        /// </summary>
        private void btnAfON_Click(Object sender, EventArgs e)
        {
            // Ignores the click while AF is already on.
            if (this.cameraController.CameraModel.IsAFOn)
            {
                return;
            }
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvFocusStart);
            if (cameraController != null)
            {
                // For Olive and Jeep lenses, AF may run only at a point inside the AF guarantee
                // area.
                if (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel))
                {
                    // add check for transportational AF 
                    Point screenPoints = default(Point);
                    // The target is the centre of the first focus point, using integer division: x
                    // 100 and width 51 give 125.
                    screenPoints.X = focusInfo.focusPoint[0].rect.x + (focusInfo.focusPoint[0].rect.width / 2);
                    screenPoints.Y = focusInfo.focusPoint[0].rect.y + (focusInfo.focusPoint[0].rect.height / 2);
                    // #30313		「工場出荷値は並行法、AF補償エリア外はAFが実行出来ない」OPを追加し、並行法へスイッチ出来るようにする
                    if (isInAfGuaranteeArea(screenPoints, vrLensData))
                    {
                        // same as camear for check if AF guarantee area is in image area;
                    }
                    else if (AppSettings.Default.VRSettingAFTransOP == TRANS_AF_OP.ENABLE_TRANS_AF)
                    {
                        // Outside the area with the trans-AF option enabled, the point is mapped
                        // to the other image with TransImagePointLR; if that point is inside, it
                        // becomes the frame point. If it is outside too, AF still starts without
                        // moving the point.
                        Point transPoint = VRLensUtilty.TransImagePointLR(screenPoints, vrLensData);
                        if (isInAfGuaranteeArea(transPoint, vrLensData))
                        {
                            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteVRLensSettingTransAF);
                            EDSDKLib.EDSDK.EdsFramePoint point = default(EDSDKLib.EDSDK.EdsFramePoint);
                            point.x = transPoint.X;
                            point.y = transPoint.Y;
                            cameraController.actionPerformed("setFramePoint", new FramePointEventArgs(point));
                        }
                    }
                    else
                    {
                        // Outside the area with the option off, AF is not started.
                        return;
                    }
                }

                // AF OnのCommand処理
                if (cameraController.CameraModel.UILockCount > 0)
                {
                    // A positive UILockCount aborts AF on; for Olive or Jeep lenses a frame point
                    // may already have been sent.
                    return;
                }

                if (this.cameraController.CameraModel.EvfDepthOfFieldPreview != 0)
                {
                    // Depth-of-field preview is switched off before AF starts.
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_EVFDEPTHOFFIELDPREVIEW, 0, 4, 0));
                }

                cameraController.actionPerformed("AFOn", EventArgs.Empty, null);
                // only if codition is LV-AF mode is Quick-AF, start safety timer for AF off after call AFOn
                timerAfOff.Stop();
                // Quick AF gets a 10 second safety timer that calls timerAfOff_Tick, sending AF
                // off unless afOnResult has stopped it.
                if (cameraController.CameraModel.EvfAFMode == (uint)AF_MODE.QUICK_MODE)
                {
                    if (SafetyAfOffTimer == null)
                    {
                        // Created once and kept; later starts reuse it.
                        SafetyAfOffTimer = new Timer();
                        SafetyAfOffTimer.Tick += timerAfOff_Tick;
                    }
                    SafetyAfOffTimer.Stop();
                    SafetyAfOffTimer.Interval = 10000;
                    SafetyAfOffTimer.Start();
                }
            }
        }
        // add check for transportational AF 
        private bool isInAfGuaranteeArea(Point taegetPoint, EDSDKLib.EDSDK.EdsVRLensData vrLensData)
        {

            // Strict comparisons, so edges count as outside. With x 100 and width 200, X from 101
            // to 299 passes while 100 and 300 do not; the same holds for y and height.
            if ((vrLensData.afGuaranteeArea.x < taegetPoint.X) && (taegetPoint.X < (vrLensData.afGuaranteeArea.x + vrLensData.afGuaranteeArea.width))
                && (vrLensData.afGuaranteeArea.y < taegetPoint.Y) && (taegetPoint.Y < (vrLensData.afGuaranteeArea.y + vrLensData.afGuaranteeArea.height)))
            {
                // in AF guarantee region
                return true;
            }

            return false;
        }

        private void AFOnCallback(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(AFOnCallback), new object[] { ar });
                return;
            }
            UInt32 err = Convert.ToUInt32(ar.AsyncState);
            updateButtonStatus();
        }
        // safty AF off callback
        private void forceAfOff(object sender, EventArgs e)
        {
            // Posted by releaseSwEventHandler; AfOff acts only while AF is on.
            AfOff();
        }

        // The models for which releaseSwEventHandler forces AF off when the release switch goes back to 0.
        private bool isKaikaiBugModel()
        {
            // True only for the three model classes CameraModelK347, CameraModelK393 and
            // CameraModelK328.
            if (cameraController.CameraModel is CameraModelK347
                || cameraController.CameraModel is CameraModelK393
                || cameraController.CameraModel is CameraModelK328
                )
            {
                return true;
            }

            return false;
        }

        // release process by HalfRelease, not SW2
        private void releaseSwEventHandler(int sw)
        {
            // Acts only when raised off the UI thread: with sw 0 on a model matched by
            // isKaikaiBugModel, it posts forceAfOff to the UI thread. Calls on the UI thread do
            // nothing.
            if (this.InvokeRequired)
            {
                if (sw == 0 && isKaikaiBugModel())
                {
                    this.BeginInvoke(new EventHandler(forceAfOff));
                }
            }
        }

        private void btnAfOFF_Click(Object sender, EventArgs e)
        {
           // Sends AF off only when AF is on, then calls AutoAfOff; if the model still reports AF
           // on, that starts the 3 second timer, whose tick calls this method again until
           // afOnResult reports off and stops it.
           if (cameraController != null && this.cameraController.CameraModel.IsAFOn)
            {
                cameraController.actionPerformed("AFOff", EventArgs.Empty, null);
                AutoAfOff();
            }
            // Buttons are refreshed even when nothing was sent.
            updateButtonStatus();

        }
        public void AfOn()
        {
            // Public entry for AF on; Olive and Jeep lenses bypass the enabled state of btnAfON.
            if (btnAfON.Enabled || VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel))
            {
                btnAfON_Click(this, EventArgs.Empty);
            }
        }

        public void AfOff()
        {
            // Public entry for AF off; does nothing when AF is not on.
            if (this.cameraController.CameraModel.IsAFOn)
            {
                btnAfOFF_Click(this, EventArgs.Empty);
            }
        }

        public void AutoAfOff()
        {
            // Starts only if not already running, so repeated calls do not push the deadline back.
            // The 3000 ms interval replaces the 500 ms set in InitializeComponent.
            if (this.cameraController.CameraModel.IsAFOn && !timerAfOff.Enabled)
            {
                // Closed and then executed.
                timerAfOff.Interval = 3000;
                timerAfOff.Start();
            }
        }

        /// <summary>
        /// behavior in case of release finish
        /// </summary>
        private void timerAfOff_Tick(object sender, EventArgs e)
        {
            // Shared by timerAfOff and SafetyAfOffTimer. WinForms timers repeat and neither stops
            // itself here, so AF off is retried each interval until afOnResult stops them.
            btnAfOFF_Click(this, EventArgs.Empty);
        }
        private void afOnResult(object sender, VirtualCameraEventArgs e)
        {
            //1. get a result
            //2. processing during communication of AF on/off
            //1 is OK, 0 is NG
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VirtualCameraEventHandler(this.afOnResult), new object[] { sender, e });
                return;
            }
            // Param nonzero means AF on. The two toggles are set from the result, not from the
            // clicks, since AutoToggle is off on both.
            bool afOn = (e.Param != 0);
            //network communication 
            btnAfOFF.Checked = !afOn;
            btnAfON.Checked = afOn;

            // AF off stops both the 3 second retry timer and the 10 second safety timer.
            if (!afOn)
            {
                timerAfOff.Stop();
                if (SafetyAfOffTimer != null)
                {
                    SafetyAfOffTimer.Stop();
                }
            }

            updateButtonStatus();
        }

        /// <summary>
        /// AF target of continuous 
        /// </summary>
        private void setContinusAF()
        {
            // Check box state as 1 or 0.
            uint val = (uint)(checkContiAF.Checked ? 1 : 0);
            // Written to movie servo AF in movie output, or to continuous AF in stills outside
            // Quick AF mode; otherwise nothing is sent.
            if (this.cameraController.CameraModel.IsSupportCotinusAF || this.cameraController.CameraModel.IsSupportMovieServoAF)
            {
                if (this.cameraController.CameraModel.EvfMode == (uint)OUTPUT_DEVICE.OUTPUTDEVICE_MOVIE)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_MOVIESERVOAF, 0, 4, val));
                }
                else
                {
                    if (this.cameraController.CameraModel.EvfAFMode != (uint)AF_MODE.QUICK_MODE)
                    {
                        cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_CONTINUOUSAF1, 0, 4, val));
                    }
                }
            }
        }

        private void checkContiAF_Click(object sender, EventArgs e)
        {
            setContinusAF();
        }
        private void cbTracking_Click(object sender, EventArgs e)
        {
            // Inverse mapping: checked sends 0, unchecked sends 1, matching the display rule in
            // setCameraController and updateValue.
            uint val = (uint)(!cbTracking.Checked ? 1 : 0);
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_AFTRACKINGSETTING, 0, 4, val));
        }
        private void btnCatchSubject_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvTrackingStartStop);
            // Sends CMD_MISC_BTNS_TRACKER through "SendCommand" rather than CMD_SendEvfCommand.
            cameraController.actionPerformed("SendCommand", new SendCommandEventArgs(CMD_MISC_BTNS_TRACKER, 0), null);
        }
        private void comboBoxLRFocusDiffAdjustMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires for changes made in code (setup, status events, the
            // rejection undo); comparing with LRFocusDiffMode keeps those from sending a command.
            // The index itself is the mode value sent.
            if (cameraController.CameraModel.LRFocusDiffMode != comboBoxLRFocusDiffAdjustMode.SelectedIndex)
            {
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteLRDiffAdjustMode);
                cameraController.actionPerformed(CMD_SendEvfCommand, new SendCommandEventArgs(CMD_adjust_lrfocusdiff_mode, comboBoxLRFocusDiffAdjustMode.SelectedIndex), new AsyncCallback(sendEvfCommandCallBack));
            }
        }
        private void sendEvfCommandCallBack(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                // The callback may come from another thread; it reposts itself to the UI thread.
                this.BeginInvoke(new AsyncCallback(sendEvfCommandCallBack), new object[] { result });
                return;
            }
            // restore the current mode when the camera rejected the change
            if (Convert.ToUInt32(result.AsyncState) == EVF_COMMAND_RESULT_NG)
            {
                // Restores the model's mode; the SelectedIndexChanged this raises finds equal
                // values and sends nothing.
                comboBoxLRFocusDiffAdjustMode.SelectedIndex = (int)cameraController.CameraModel.LRFocusDiffMode;
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the two timers created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvFocusPanel));
            this.timerDriveRepeat = new System.Windows.Forms.Timer(this.components);
            this.timerAfOff = new System.Windows.Forms.Timer(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.antiAliasLabelSubjectDetection = new CustomControl.AntiAliasLabel();
            this.comboBoxAFTrackingObject = new System.Windows.Forms.ComboBox();
            this.comboBoxLRFocusDiffAdjustMode = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.antiAliasLabelEyeDetection = new CustomControl.AntiAliasLabel();
            this.comboBoxEyeDetection = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkContiAF = new CustomControl.AntiAliasCheckBox();
            this.comboAfFrameSelect = new System.Windows.Forms.ComboBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnFar1 = new CustomControl.BitmapButton();
            this.btnFar3 = new CustomControl.BitmapButton();
            this.btnNear2 = new CustomControl.BitmapButton();
            this.btnNear3 = new CustomControl.BitmapButton();
            this.btnNear1 = new CustomControl.BitmapButton();
            this.btnFar2 = new CustomControl.BitmapButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.comboBoxLvAFMode = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.antiAliasLabel2 = new CustomControl.AntiAliasLabel();
            this.DepthOfFieldPreviewPanel = new CustomControl.FocusGroupPanel(this.components);
            this.btnAfON = new CustomControl.BitmapToggleButton();
            this.btnAfOFF = new CustomControl.BitmapToggleButton();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnCatchSubject = new CustomControl.BitmapButton();
            this.cbTracking = new CustomControl.AntiAliasCheckBox();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.DepthOfFieldPreviewPanel.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerDriveRepeat
            // 
            this.timerDriveRepeat.Tick += new System.EventHandler(this.timerDriveRepeat_Tick);
            // 
            // timerAfOff
            // 
            this.timerAfOff.Interval = 500;
            this.timerAfOff.Tick += new System.EventHandler(this.timerAfOff_Tick);
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = LiveViewResource.EU_LIST_DG_TOP;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.antiAliasLabelSubjectDetection);
            this.panel6.Controls.Add(this.comboBoxAFTrackingObject);
            this.panel6.Name = "panel6";
            // 
            // antiAliasLabelSubjectDetection
            // 
            resources.ApplyResources(this.antiAliasLabelSubjectDetection, "antiAliasLabelSubjectDetection");
            this.antiAliasLabelSubjectDetection.BackColor = System.Drawing.Color.Transparent;
            this.antiAliasLabelSubjectDetection.ForeColor = System.Drawing.Color.Black;
            this.antiAliasLabelSubjectDetection.Name = "antiAliasLabelSubjectDetection";
            this.antiAliasLabelSubjectDetection.UseCompatibleTextRendering = true;
            // 
            // comboBoxAFTrackingObject
            // 
            this.comboBoxAFTrackingObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAFTrackingObject.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAFTrackingObject, "comboBoxAFTrackingObject");
            this.comboBoxAFTrackingObject.Name = "comboBoxAFTrackingObject";
            this.comboBoxAFTrackingObject.SelectionChangeCommitted += new System.EventHandler(this.comboBoxAfTrackingObject_SelectionChangeCommitted);
            // 
            // comboBoxLRFocusDiffAdjustMode
            // 
            this.comboBoxLRFocusDiffAdjustMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLRFocusDiffAdjustMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLRFocusDiffAdjustMode, "comboBoxLRFocusDiffAdjustMode");
            this.comboBoxLRFocusDiffAdjustMode.Name = "comboBoxLRFocusDiffAdjustMode";
            this.comboBoxLRFocusDiffAdjustMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxLRFocusDiffAdjustMode_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = LiveViewResource.EU_LIST_DG_TOP;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.comboBoxLRFocusDiffAdjustMode);
            this.panel3.Name = "panel3";
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = LiveViewResource.EU_LIST_DG_TOP;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.antiAliasLabelEyeDetection);
            this.panel2.Controls.Add(this.comboBoxEyeDetection);
            this.panel2.Name = "panel2";
            // 
            // antiAliasLabelEyeDetection
            // 
            resources.ApplyResources(this.antiAliasLabelEyeDetection, "antiAliasLabelEyeDetection");
            this.antiAliasLabelEyeDetection.BackColor = System.Drawing.Color.Transparent;
            this.antiAliasLabelEyeDetection.ForeColor = System.Drawing.Color.Black;
            this.antiAliasLabelEyeDetection.Name = "antiAliasLabelEyeDetection";
            this.antiAliasLabelEyeDetection.UseCompatibleTextRendering = true;
            // 
            // comboBoxEyeDetection
            // 
            this.comboBoxEyeDetection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxEyeDetection, "comboBoxEyeDetection");
            this.comboBoxEyeDetection.Name = "comboBoxEyeDetection";
            this.comboBoxEyeDetection.SelectionChangeCommitted += new System.EventHandler(this.comboBoxEyeDetection_SelectionChangeCommitted);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = LiveViewResource.EU_LIST_DG;
            this.panel1.Controls.Add(this.checkContiAF);
            this.panel1.Controls.Add(this.comboAfFrameSelect);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkContiAF
            // 
            resources.ApplyResources(this.checkContiAF, "checkContiAF");
            this.checkContiAF.BackColor = System.Drawing.Color.Transparent;
            this.checkContiAF.ForeColor = System.Drawing.Color.Black;
            this.checkContiAF.Name = "checkContiAF";
            this.checkContiAF.TabStop = false;
            this.checkContiAF.UseCompatibleTextRendering = true;
            this.checkContiAF.UseVisualStyleBackColor = false;
            this.checkContiAF.Click += new System.EventHandler(this.checkContiAF_Click);
            // 
            // comboAfFrameSelect
            // 
            this.comboAfFrameSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboAfFrameSelect, "comboAfFrameSelect");
            this.comboAfFrameSelect.Name = "comboAfFrameSelect";
            this.comboAfFrameSelect.SelectionChangeCommitted += new System.EventHandler(this.comboAfFrameSelect_SelectionChangeCommitted);
            // 
            // panel15
            // 
            this.panel15.BackgroundImage = LiveViewResource.EU_LIST_DG;
            this.panel15.Controls.Add(this.pictureBox1);
            this.panel15.Controls.Add(this.btnFar1);
            this.panel15.Controls.Add(this.btnFar3);
            this.panel15.Controls.Add(this.btnNear2);
            this.panel15.Controls.Add(this.btnNear3);
            this.panel15.Controls.Add(this.btnNear1);
            this.panel15.Controls.Add(this.btnFar2);
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // btnFar1
            // 
            this.btnFar1.BackColor = System.Drawing.Color.Transparent;
            this.btnFar1.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnFar1, "btnFar1");
            this.btnFar1.ForeColor = System.Drawing.Color.Transparent;
            this.btnFar1.ImageClicked = LiveViewResource.EU_LV_LENS_FAR1_C;
            this.btnFar1.ImageDisabled = LiveViewResource.EU_LV_LENS_FAR1_D;
            this.btnFar1.ImageFocused = LiveViewResource.EU_LV_LENS_FAR1_FO;
            this.btnFar1.ImageMask = null;
            this.btnFar1.ImageMouseOver = LiveViewResource.EU_LV_LENS_FAR1_R;
            this.btnFar1.ImageNormal = LiveViewResource.EU_LV_LENS_FAR1_N;
            this.btnFar1.Name = "btnFar1";
            this.btnFar1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnFar1.TransparentColor = System.Drawing.Color.Empty;
            this.btnFar1.UseVisualStyleBackColor = true;
            this.btnFar1.Click += new System.EventHandler(this.btnDriveLens_Click);
            this.btnFar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensMouseDown);
            this.btnFar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensRepeatOff);
            // 
            // btnFar3
            // 
            this.btnFar3.BackColor = System.Drawing.Color.Transparent;
            this.btnFar3.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnFar3, "btnFar3");
            this.btnFar3.ForeColor = System.Drawing.Color.Transparent;
            this.btnFar3.ImageClicked = LiveViewResource.EU_LV_LENS_FAR3_C;
            this.btnFar3.ImageDisabled = LiveViewResource.EU_LV_LENS_FAR3_D;
            this.btnFar3.ImageFocused = LiveViewResource.EU_LV_LENS_FAR3_FO;
            this.btnFar3.ImageMask = null;
            this.btnFar3.ImageMouseOver = LiveViewResource.EU_LV_LENS_FAR3_R;
            this.btnFar3.ImageNormal = LiveViewResource.EU_LV_LENS_FAR3_N;
            this.btnFar3.Name = "btnFar3";
            this.btnFar3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnFar3.TransparentColor = System.Drawing.Color.Empty;
            this.btnFar3.UseVisualStyleBackColor = true;
            this.btnFar3.Click += new System.EventHandler(this.btnDriveLens_Click);
            this.btnFar3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensMouseDown);
            this.btnFar3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensRepeatOff);
            // 
            // btnNear2
            // 
            this.btnNear2.BackColor = System.Drawing.Color.Transparent;
            this.btnNear2.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnNear2, "btnNear2");
            this.btnNear2.ForeColor = System.Drawing.Color.Transparent;
            this.btnNear2.ImageClicked = LiveViewResource.EU_LV_LENS_NEAR2_C;
            this.btnNear2.ImageDisabled = LiveViewResource.EU_LV_LENS_NEAR2_D;
            this.btnNear2.ImageFocused = LiveViewResource.EU_LV_LENS_NEAR2_FO;
            this.btnNear2.ImageMask = null;
            this.btnNear2.ImageMouseOver = LiveViewResource.EU_LV_LENS_NEAR2_R;
            this.btnNear2.ImageNormal = LiveViewResource.EU_LV_LENS_NEAR2_N;
            this.btnNear2.Name = "btnNear2";
            this.btnNear2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnNear2.TransparentColor = System.Drawing.Color.Empty;
            this.btnNear2.UseVisualStyleBackColor = true;
            this.btnNear2.Click += new System.EventHandler(this.btnDriveLens_Click);
            this.btnNear2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensMouseDown);
            this.btnNear2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensRepeatOff);
            // 
            // btnNear3
            // 
            this.btnNear3.BackColor = System.Drawing.Color.Transparent;
            this.btnNear3.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnNear3, "btnNear3");
            this.btnNear3.ForeColor = System.Drawing.Color.Transparent;
            this.btnNear3.ImageClicked = LiveViewResource.EU_LV_LENS_NEAR3_C;
            this.btnNear3.ImageDisabled = LiveViewResource.EU_LV_LENS_NEAR3_D;
            this.btnNear3.ImageFocused = LiveViewResource.EU_LV_LENS_NEAR3_FO;
            this.btnNear3.ImageMask = null;
            this.btnNear3.ImageMouseOver = LiveViewResource.EU_LV_LENS_NEAR3_R;
            this.btnNear3.ImageNormal = LiveViewResource.EU_LV_LENS_NEAR3_N;
            this.btnNear3.Name = "btnNear3";
            this.btnNear3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnNear3.TransparentColor = System.Drawing.Color.Empty;
            this.btnNear3.UseVisualStyleBackColor = true;
            this.btnNear3.Click += new System.EventHandler(this.btnDriveLens_Click);
            this.btnNear3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensMouseDown);
            this.btnNear3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensRepeatOff);
            // 
            // btnNear1
            // 
            this.btnNear1.BackColor = System.Drawing.Color.Transparent;
            this.btnNear1.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnNear1, "btnNear1");
            this.btnNear1.ForeColor = System.Drawing.Color.Transparent;
            this.btnNear1.ImageClicked = LiveViewResource.EU_LV_LENS_NEAR1_C;
            this.btnNear1.ImageDisabled = LiveViewResource.EU_LV_LENS_NEAR1_D;
            this.btnNear1.ImageFocused = LiveViewResource.EU_LV_LENS_NEAR1_FO;
            this.btnNear1.ImageMask = null;
            this.btnNear1.ImageMouseOver = LiveViewResource.EU_LV_LENS_NEAR1_R;
            this.btnNear1.ImageNormal = LiveViewResource.EU_LV_LENS_NEAR1_N;
            this.btnNear1.Name = "btnNear1";
            this.btnNear1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnNear1.TransparentColor = System.Drawing.Color.Empty;
            this.btnNear1.UseVisualStyleBackColor = true;
            this.btnNear1.Click += new System.EventHandler(this.btnDriveLens_Click);
            this.btnNear1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensMouseDown);
            this.btnNear1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensRepeatOff);
            // 
            // btnFar2
            // 
            this.btnFar2.BackColor = System.Drawing.Color.Transparent;
            this.btnFar2.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnFar2, "btnFar2");
            this.btnFar2.ForeColor = System.Drawing.Color.Transparent;
            this.btnFar2.ImageClicked = LiveViewResource.EU_LV_LENS_Far2_C;
            this.btnFar2.ImageDisabled = LiveViewResource.EU_LV_LENS_Far2_D;
            this.btnFar2.ImageFocused = LiveViewResource.EU_LV_LENS_FAR2_FO;
            this.btnFar2.ImageMask = null;
            this.btnFar2.ImageMouseOver = LiveViewResource.EU_LV_LENS_Far2_R;
            this.btnFar2.ImageNormal = LiveViewResource.EU_LV_LENS_Far2_N;
            this.btnFar2.Name = "btnFar2";
            this.btnFar2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnFar2.TransparentColor = System.Drawing.Color.Empty;
            this.btnFar2.UseVisualStyleBackColor = true;
            this.btnFar2.Click += new System.EventHandler(this.btnDriveLens_Click);
            this.btnFar2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensMouseDown);
            this.btnFar2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDriveLensRepeatOff);
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = LiveViewResource.EU_LIST_DG_TOP;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.comboBoxLvAFMode);
            this.panel5.Name = "panel5";
            // 
            // comboBoxLvAFMode
            // 
            this.comboBoxLvAFMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLvAFMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLvAFMode, "comboBoxLvAFMode");
            this.comboBoxLvAFMode.Name = "comboBoxLvAFMode";
            this.comboBoxLvAFMode.SelectionChangeCommitted += new System.EventHandler(this.comboBoxLvAFMode_SelectionChangeCommitted);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.panel4.BackgroundImage = LiveViewResource.EU_LIST_TITLE_TOP;
            this.panel4.Controls.Add(this.antiAliasLabel2);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // antiAliasLabel2
            // 
            resources.ApplyResources(this.antiAliasLabel2, "antiAliasLabel2");
            this.antiAliasLabel2.BackColor = System.Drawing.Color.Transparent;
            this.antiAliasLabel2.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel2.Name = "antiAliasLabel2";
            this.antiAliasLabel2.UseCompatibleTextRendering = true;
            // 
            // DepthOfFieldPreviewPanel
            // 
            this.DepthOfFieldPreviewPanel.BackgroundImage = LiveViewResource.EU_LIST_DG;
            this.DepthOfFieldPreviewPanel.Controls.Add(this.btnAfON);
            this.DepthOfFieldPreviewPanel.Controls.Add(this.btnAfOFF);
            resources.ApplyResources(this.DepthOfFieldPreviewPanel, "DepthOfFieldPreviewPanel");
            this.DepthOfFieldPreviewPanel.Name = "DepthOfFieldPreviewPanel";
            // 
            // btnAfON
            // 
            this.btnAfON.AutoToggle = false;
            this.btnAfON.BackColor = System.Drawing.Color.Transparent;
            this.btnAfON.Checked = false;
            this.btnAfON.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnAfON, "btnAfON");
            this.btnAfON.ForeColor = System.Drawing.Color.Black;
            this.btnAfON.ImageClicked = null;
            this.btnAfON.ImageDisabled = LiveViewResource.EU_LV_PREVIEW_ON_D;
            this.btnAfON.ImageFocused = LiveViewResource.EU_LV_PREVIEW_ON_FO;
            this.btnAfON.ImageFocusedChecked = LiveViewResource.EU_LV_PREVIEW_ON_C;
            this.btnAfON.ImageFocusedUnChecked = LiveViewResource.EU_LV_PREVIEW_ON_FO;
            this.btnAfON.ImageMask = null;
            this.btnAfON.ImageMouseOver = LiveViewResource.EU_LV_PREVIEW_ON_R;
            this.btnAfON.ImageMouseOverChecked = LiveViewResource.EU_LV_PREVIEW_ON_F;
            this.btnAfON.ImageMouseOverUnChecked = LiveViewResource.EU_LV_PREVIEW_ON_R;
            this.btnAfON.ImageNormal = LiveViewResource.EU_LV_PREVIEW_ON_N;
            this.btnAfON.ImageNormalChecked = LiveViewResource.EU_LV_PREVIEW_ON_F;
            this.btnAfON.ImageNormalUnChecked = LiveViewResource.EU_LV_PREVIEW_ON_N;
            this.btnAfON.Name = "btnAfON";
            this.btnAfON.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnAfON.TransparentColor = System.Drawing.Color.Empty;
            this.btnAfON.UseVisualStyleBackColor = true;
            this.btnAfON.Click += new System.EventHandler(this.btnAfON_Click);
            // 
            // btnAfOFF
            // 
            this.btnAfOFF.AutoToggle = false;
            this.btnAfOFF.BackColor = System.Drawing.Color.Transparent;
            this.btnAfOFF.Checked = false;
            this.btnAfOFF.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnAfOFF, "btnAfOFF");
            this.btnAfOFF.ForeColor = System.Drawing.Color.Black;
            this.btnAfOFF.ImageClicked = null;
            this.btnAfOFF.ImageDisabled = LiveViewResource.EU_LV_PREVIEW_OFF_D;
            this.btnAfOFF.ImageFocused = LiveViewResource.EU_LV_PREVIEW_OFF_FO;
            this.btnAfOFF.ImageFocusedChecked = LiveViewResource.EU_LV_PREVIEW_OFF_C;
            this.btnAfOFF.ImageFocusedUnChecked = LiveViewResource.EU_LV_PREVIEW_OFF_FO;
            this.btnAfOFF.ImageMask = null;
            this.btnAfOFF.ImageMouseOver = LiveViewResource.EU_LV_PREVIEW_OFF_R;
            this.btnAfOFF.ImageMouseOverChecked = LiveViewResource.EU_LV_PREVIEW_OFF_F;
            this.btnAfOFF.ImageMouseOverUnChecked = LiveViewResource.EU_LV_PREVIEW_OFF_R;
            this.btnAfOFF.ImageNormal = LiveViewResource.EU_LV_PREVIEW_OFF_N;
            this.btnAfOFF.ImageNormalChecked = LiveViewResource.EU_LV_PREVIEW_OFF_F;
            this.btnAfOFF.ImageNormalUnChecked = LiveViewResource.EU_LV_PREVIEW_OFF_N;
            this.btnAfOFF.Name = "btnAfOFF";
            this.btnAfOFF.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnAfOFF.TransparentColor = System.Drawing.Color.Empty;
            this.btnAfOFF.UseVisualStyleBackColor = true;
            this.btnAfOFF.Click += new System.EventHandler(this.btnAfOFF_Click);
            // 
            // antiAliasLabel1
            // 
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // panel7
            // 
            this.panel7.BackgroundImage = LiveViewResource.EU_LIST_DG_TOP;
            this.panel7.Controls.Add(this.btnCatchSubject);
            this.panel7.Controls.Add(this.cbTracking);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // btnCatchSubject
            // 
            this.btnCatchSubject.BackColor = System.Drawing.Color.Transparent;
            this.btnCatchSubject.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnCatchSubject, "btnCatchSubject");
            this.btnCatchSubject.ForeColor = System.Drawing.Color.Transparent;
            this.btnCatchSubject.ImageClicked = LiveViewResource.EU_LV_CATCH_SUBJECT_C;
            this.btnCatchSubject.ImageDisabled = LiveViewResource.EU_LV_CATCH_SUBJECT_D;
            this.btnCatchSubject.ImageFocused = LiveViewResource.EU_LV_CATCH_SUBJECT_FO;
            this.btnCatchSubject.ImageMask = null;
            this.btnCatchSubject.ImageMouseOver = LiveViewResource.EU_LV_CATCH_SUBJECT_R;
            this.btnCatchSubject.ImageNormal = LiveViewResource.EU_LV_CATCH_SUBJECT_N;
            this.btnCatchSubject.Name = "btnCatchSubject";
            this.btnCatchSubject.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnCatchSubject.TransparentColor = System.Drawing.Color.Empty;
            this.btnCatchSubject.UseVisualStyleBackColor = true;
            this.btnCatchSubject.Click += new System.EventHandler(this.btnCatchSubject_Click);
            // 
            // cbTracking
            // 
            resources.ApplyResources(this.cbTracking, "cbTracking");
            this.cbTracking.BackColor = System.Drawing.Color.Transparent;
            this.cbTracking.ForeColor = System.Drawing.Color.Black;
            this.cbTracking.Name = "cbTracking";
            this.cbTracking.TabStop = false;
            this.cbTracking.UseCompatibleTextRendering = true;
            this.cbTracking.UseVisualStyleBackColor = false;
            this.cbTracking.Click += new System.EventHandler(this.cbTracking_Click);
            // 
            // LvFocusPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.DepthOfFieldPreviewPanel);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.panel3);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "LvFocusPanel";
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.DepthOfFieldPreviewPanel.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    
        /// <summary>Live view AF modes (EvfAFMode values), in the order the mode list offers them.</summary>
        private enum AF_MODE : int
        {
            /// <summary>
            /// Members take implicit values from 0: QUICK_MODE 0, LIVE_MODE 1, up to
            /// LIVE_SINGLE_EXPAND_SURROUND_iTROFF 17. These numbers are the EvfAFMode values sent
            /// and compared, so inserting or reordering members changes what the camera receives.
            /// </summary>
            QUICK_MODE, LIVE_MODE, LIVE_FACE, LIVE_MULTI, LIVE_ZONE, LIVE_SINGLE_EXPAND_CROSS, LIVE_SINGLE_EXPAND_SURROUND,
            LIVE_ZONE_LARGE_H, LIVE_ZONE_LARGE_V, LIVE_SPOT, LIVE_ZONE_FLEXIBLE_12, LIVE_ZONE_FLEXIBLE_L, LIVE_ZONE_FLEXIBLE_S,
            LIVE_WHOLE_AREA, LIVE_SPOT_iTROFF, LIVE_MODE_iTROFF, LIVE_SINGLE_EXPAND_CROSS_iTROFF, LIVE_SINGLE_EXPAND_SURROUND_iTROFF
        }
        /// <summary>
        /// TypeOfRelease equal to this disables AF on/off and the AF mode combo and skips building
        /// the AF mode and frame-select lists.
        /// </summary>
        private static class RELEASE_TYPE { public const int None = CameraModel.Type_of_Release.NOT_SELECTED; }
        /// <summary>
        /// Values of TypeOfEvfAFString that pick the 5D3 or 5D4 text overrides in
        /// setCameraController.
        /// </summary>
        private static class TYPE_OF_AF_STRING { public const int TYPE_5D3 = 1, TYPE_5D4 = 2; }
        /// <summary>
        /// Values of TypeOfEvfAFLive_String; TYPE_2 also renames the zone mode.
        /// </summary>
        private static class TYPE_OF_AFLIVE_STRING { public const int TYPE_1 = 1, TYPE_2 = 2; }
        /// <summary>
        /// Values of TypeOfAFSelectFocusArea that choose the mask source in addQuickAFSeclectItem.
        /// </summary>
        private static class TYPE_OF_AF_SELECT_FOCUS_AREA { public const int TYPE_SPECIAL = 1, TYPE_5DM4 = 2; }
        /// <summary>
        /// EvfMode equal to this is treated as movie output by the continuous AF, servo AF and
        /// manual-drive checks.
        /// </summary>
        private enum OUTPUT_DEVICE : uint { OUTPUTDEVICE_MOVIE = (uint)DisplaySimulationSetting.EvfMode.StillAndMovie }
        /// <summary>VRSettingAFTransOP: the index of the VR setting's AF transfer choice.</summary>
        private static class TRANS_AF_OP { public const int ENABLE_TRANS_AF = 1; }
    }
}
