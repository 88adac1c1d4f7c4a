/*
 * Shows a camera's aperture (Av) value in a panel control and lets the user change it. Raw Av ids
 * map to labels through one of two step tables, and each id is registered with the OLCWindow
 * renderer in four visual states. The table is swapped when the camera's fine movie Av mode
 * changes. Camera model events may arrive off the UI thread, so they are re-posted with
 * BeginInvoke before they update the CurrentValue shared by the renderer and the PropertyList.
 * User steps move the PropertyList cursor, show the new value at once and send an asynchronous
 * setproperty request, whose callback may overwrite the shown value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Derives from OLCItem, which supplies the prev/next/first/last and can* members overridden
    /// here, plus Blink, StatusChanged, the blink timer event, mouseWheelReverse and updateButton,
    /// none of which are declared in this class.
    /// </summary>
    class OLCAv: OLCItem
    {
        /// <summary>
        /// Renderer holding the displayed Av id and the resources registered per id; its
        /// CurrentValue is kept equal to propertyList.CurrentValue wherever either is set, except
        /// in setPropResult.
        /// </summary>
        private OLCWindow<uint> olc;
        /// <summary>
        /// Holds the ids the camera currently accepts (AvailableList) and the cursor that prev,
        /// next, first and last move.
        /// </summary>
        private PropertyList<uint> propertyList;
        /// <summary>
        /// Assigned only in setCameraController and null before that; most handlers, user steps and
        /// the setting dialog use it without a null check, so that call must come first.
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// Created only in InitializeComponent; Dispose checks it for null before disposing it.
        /// </summary>
        private IContainer components;
 
        /// <summary>
        /// Blink phase flag; each timer tick applies it to olc.Blink and then flips it, so
        /// successive ticks give false, true, false and so on.
        /// </summary>
        private bool blink_on = false;       

        /// <summary>
        /// Pairs a raw Av id with the text shown for it; used only to build the step tables.
        /// </summary>
        private class idtable
        {
            public uint id;
            public string label;
            public idtable(uint i, string l)
            {
                id = i;
                label = l;
            }

        }
       

        /// <summary>
        /// Disposes the components container only on an explicit dispose and only when it exists,
        /// then lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
     

        /// <summary>
        /// True when the last reported AE mode is one where Av can be set; on cameras with metering
        /// Tv/Av support it also limits Enabled.
        /// </summary>
        private bool visibleAeMode = true;

        public OLCAv()
        {
            Initialize();
        }

        /// <summary>
        /// The renderer must be created before StatusChanged is wired to it and before its size is
        /// copied from this.Size, which is set to 85x32 first.
        /// </summary>
        private void Initialize()
        {
            this.Size = new Size(85, 32);
            propertyList = new PropertyList<uint>();
            mouseWheelReverse = true;
            this.olc = new OLCWindow<uint>();
            this.StatusChanged += new EventHandler(this.olc.StatusChanged);
            olc.setOlcSize(this.Size);
            // 4095 equals 0xfff, the id whose label is empty in both step tables.
            olc.PanelOnlyDispValue = 4095;
            chengeStepNormal();

        }
        /// <summary>
        /// Registers the normal table. Whole stops lie 8 ids apart (8 is F1.0, 16 is F1.4, 24 is
        /// F2.0) with a few ids between them, and some neighbours share a label, for example 12 and
        /// 13 both show F1.2. 0xff shows AUTO and 0xfff shows no text.
        /// </summary>
        private void chengeStepNormal()
        {
            idtable[] idtabel = {
                                        new idtable(0, "F00"),
                                        new idtable(8, "F1.0"),
                                        new idtable(11, "F1.1"),
                                        new idtable(12, "F1.2"),
                                        new idtable(13, "F1.2"),
                                        new idtable(16, "F1.4"),
                                        new idtable(19, "F1.6"),
                                        new idtable(20, "F1.8"),
                                        new idtable(21, "F1.8"),
                                        new idtable(24, "F2.0"),
                                        new idtable(27, "F2.2"),
                                        new idtable(28, "F2.5"),
                                        new idtable(29, "F2.5"),
                                        new idtable(32, "F2.8"),
                                        new idtable(35, "F3.2"),
                                        new idtable(36, "F3.5"),
                                        new idtable(37, "F3.5"),
                                        new idtable(40, "F4.0"),
                                        new idtable(43, "F4.5"),
                                        new idtable(44, "F4.5"),
                                        new idtable(45, "F5.0"),
                                        new idtable(48, "F5.6"),
                                        new idtable(51, "F6.3"),
                                        new idtable(52, "F6.7"),
                                        new idtable(53, "F7.1"),
                                        new idtable(56, "F8.0"),
                                        new idtable(59, "F9.0"),
                                        new idtable(60, "F9.5"),
                                        new idtable(61, "F10"),
                                        new idtable(64, "F11"),
                                        new idtable(67, "F13"),
                                        new idtable(68, "F13"),
                                        new idtable(69, "F14"),
                                        new idtable(72, "F16"),
                                        new idtable(75, "F18"),
                                        new idtable(76, "F19"),
                                        new idtable(77, "F20"),
                                        new idtable(80, "F22"),
                                        new idtable(83, "F25"),
                                        new idtable(84, "F27"),
                                        new idtable(85, "F29"),
                                        new idtable(88, "F32"),
                                        new idtable(91, "F36"),
                                        new idtable(92, "F38"),
                                        new idtable(93, "F40"),
                                        new idtable(96, "F45"),
                                        new idtable(99, "F51"),
                                        new idtable(100, "F54"),
                                        new idtable(101, "F57"),
                                        new idtable(104, "F64"),
                                        new idtable(107, "F72"),
                                        new idtable(108, "F76"),
                                        new idtable(109, "F81"),
                                        new idtable(112, "F91"),
                                        new idtable(0xff, "AUTO"),
                                        new idtable(0xfff, ""),
                                      };

            // Starts from an emptied resource list so that switching between this table and the
            // eighth-step table rebuilds every entry.
            olc.ClearResList();
            // Two anchor points: the panel resource goes with the first at the origin, and the
            // label text with the second, 18 pixels to the right.
            string loc1 = olc.addChildLocation(new Point(0, 0));
            string loc2 = olc.addChildLocation(new Point(18, 0));
            // Each id gets normal, focused, mouse-over and disabled entries; only the panel
            // resource differs (N, C, R), and the disabled state reuses the N resource of the
            // normal state with the same text.
            foreach (idtable id in idtabel)
            {
                olc.addNormal(id.id, new string[] { loc1, "EU_AV_PANEL_N", loc2, "Text:" + id.label});
                olc.addFocused(id.id, new string[] { loc1, "EU_AV_PANEL_C", loc2, "Text:" + id.label });
                olc.addMouseOver(id.id, new string[] { loc1, "EU_AV_PANEL_R", loc2, "Text:" + id.label });
                olc.addDisable(id.id, new string[] { loc1, "EU_AV_PANEL_N", loc2, "Text:" + id.label });
            }
        }

        /// <summary>
        /// Registers the eighth-step table, in which every id from 8 to 111 has its own label
        /// counted in eighths from the last whole stop. For example, 19 is 16 (F1.4) plus 3, so it
        /// shows "F1.4 3/8", whereas the normal table shows F1.6 for 19. Whole-stop labels and AUTO
        /// carry leading spaces.
        /// </summary>
        private void chengeStepP8()
        {
            idtable[] idtabel ={
                                      new idtable(0, "   F00"),
                                      new idtable(8, "   F1.0"),
                                      new idtable(9, "F1.0 1/8"),
                                      new idtable(10, "F1.0 2/8"),
                                      new idtable(11, "F1.0 3/8"),
                                      new idtable(12, "F1.0 4/8"),
                                      new idtable(13, "F1.0 5/8"),
                                      new idtable(14, "F1.0 6/8"),
                                      new idtable(15, "F1.0 7/8"),
                                      new idtable(16, "   F1.4"),
                                      new idtable(17, "F1.4 1/8"),
                                      new idtable(18, "F1.4 2/8"),
                                      new idtable(19, "F1.4 3/8"),
                                      new idtable(20, "F1.4 4/8"),
                                      new idtable(21, "F1.4 5/8"),
                                      new idtable(22, "F1.4 6/8"),
                                      new idtable(23, "F1.4 7/8"),
                                      new idtable(24, "   F2.0"),
                                      new idtable(25, "F2.0 1/8"),
                                      new idtable(26, "F2.0 2/8"),
                                      new idtable(27, "F2.0 3/8"),
                                      new idtable(28, "F2.0 4/8"),
                                      new idtable(29, "F2.0 5/8"),
                                      new idtable(30, "F2.0 6/8"),
                                      new idtable(31, "F2.0 7/8"),
                                      new idtable(32, "   F2.8"),
                                      new idtable(33, "F2.8 1/8"),
                                      new idtable(34, "F2.8 2/8"),
                                      new idtable(35, "F2.8 3/8"),
                                      new idtable(36, "F2.8 4/8"),
                                      new idtable(37, "F2.8 5/8"),
                                      new idtable(38, "F2.8 6/8"),
                                      new idtable(39, "F2.8 7/8"),
                                      new idtable(40, "   F4.0"),
                                      new idtable(41, "F4.0 1/8"),
                                      new idtable(42, "F4.0 2/8"),
                                      new idtable(43, "F4.0 3/8"),
                                      new idtable(44, "F4.0 4/8"),
                                      new idtable(45, "F4.0 5/8"),
                                      new idtable(46, "F4.0 6/8"),
                                      new idtable(47, "F4.0 7/8"),
                                      new idtable(48, "   F5.6"),
                                      new idtable(49, "F5.6 1/8"),
                                      new idtable(50, "F5.6 2/8"),
                                      new idtable(51, "F5.6 3/8"),
                                      new idtable(52, "F5.6 4/8"),
                                      new idtable(53, "F5.6 5/8"),
                                      new idtable(54, "F5.6 6/8"),
                                      new idtable(55, "F5.6 7/8"),
                                      new idtable(56, "   F8.0"),
                                      new idtable(57, "F8.0 1/8"),
                                      new idtable(58, "F8.0 2/8"),
                                      new idtable(59, "F8.0 3/8"),
                                      new idtable(60, "F8.0 4/8"),
                                      new idtable(61, "F8.0 5/8"),
                                      new idtable(62, "F8.0 6/8"),
                                      new idtable(63, "F8.0 7/8"),
                                      new idtable(64, "   F11"),
                                      new idtable(65, "F11 1/8"),
                                      new idtable(66, "F11 2/8"),
                                      new idtable(67, "F11 3/8"),
                                      new idtable(68, "F11 4/8"),
                                      new idtable(69, "F11 5/8"),
                                      new idtable(70, "F11 6/8"),
                                      new idtable(71, "F11 7/8"),
                                      new idtable(72, "   F16"),
                                      new idtable(73, "F16 1/8"),
                                      new idtable(74, "F16 2/8"),
                                      new idtable(75, "F16 3/8"),
                                      new idtable(76, "F16 4/8"),
                                      new idtable(77, "F16 5/8"),
                                      new idtable(78, "F16 6/8"),
                                      new idtable(79, "F16 7/8"),
                                      new idtable(80, "   F22"),
                                      new idtable(81, "F22 1/8"),
                                      new idtable(82, "F22 2/8"),
                                      new idtable(83, "F22 3/8"),
                                      new idtable(84, "F22 4/8"),
                                      new idtable(85, "F22 5/8"),
                                      new idtable(86, "F22 6/8"),
                                      new idtable(87, "F22 7/8"),
                                      new idtable(88, "   F32"),
                                      new idtable(89, "F32 1/8"),
                                      new idtable(90, "F32 2/8"),
                                      new idtable(91, "F32 3/8"),
                                      new idtable(92, "F32 4/8"),
                                      new idtable(93, "F32 5/8"),
                                      new idtable(94, "F32 6/8"),
                                      new idtable(95, "F32 7/8"),
                                      new idtable(96, "   F45"),
                                      new idtable(97, "F45 1/8"),
                                      new idtable(98, "F45 2/8"),
                                      new idtable(99, "F45 3/8"),
                                      new idtable(100, "F45 4/8"),
                                      new idtable(101, "F45 5/8"),
                                      new idtable(102, "F45 6/8"),
                                      new idtable(103, "F45 7/8"),
                                      new idtable(104, "   F64"),
                                      new idtable(105, "F64 1/8"),
                                      new idtable(106, "F64 2/8"),
                                      new idtable(107, "F64 3/8"),
                                      new idtable(108, "F64 4/8"),
                                      new idtable(109, "F64 5/8"),
                                      new idtable(110, "F64 6/8"),
                                      new idtable(111, "F64 7/8"),
                                      new idtable(112, "   F91"),
                                      new idtable(0xff, "  AUTO"),
                                      new idtable(0xfff, ""),
                                  };

            olc.ClearResList();
            string loc1 = olc.addChildLocation(new Point(0, 0));
            // The text anchor sits 2 pixels left of the panel origin instead of 18 to the right,
            // so the longer eighth-step labels start further left.
            string loc2 = olc.addChildLocation(new Point(-2, 0));
            foreach (idtable id in idtabel)
            {
                olc.addNormal(id.id, new string[] { loc1, "EU_AV_PANEL_N", loc2, "Text:" + id.label});
                olc.addFocused(id.id, new string[] { loc1, "EU_AV_PANEL_C", loc2, "Text:" + id.label });
                olc.addMouseOver(id.id, new string[] { loc1, "EU_AV_PANEL_R", loc2, "Text:" + id.label });
                olc.addDisable(id.id, new string[] { loc1, "EU_AV_PANEL_N", loc2, "Text:" + id.label });
            }
        }
        /// <summary>
        /// Subscribes to the camera model's value, description and display-info changes and to the
        /// blink timer. It then switches to the eighth-step table when fine movie Av mode is
        /// already on; otherwise the normal table built in Initialize stays.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);
            this.cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(this.updateDispInfo);
            this.BlinkTimerEventHandler +=new EventHandler(this.blinkTimerEventHandler);
            if (this.cameraController.CameraModel.MovieAvModeFine != 0)
            {
                chengeStepP8();
            }
        }
        /// <summary>
        /// Each tick pushes the current phase to the renderer, flips it and repaints; this.Blink
        /// itself is set from the display-info kind in updateDispInfo.
        /// </summary>
        private void blinkTimerEventHandler(Object sender, EventArgs e)
        {
            olc.Blink = blink_on;
            this.blink_on = !this.blink_on;
            this.updateButton();
            this.Invalidate();
        }

        /// <summary>
        /// Handles display-info updates for Av only, re-posting itself to the UI thread first so
        /// that control state is touched only there.
        /// </summary>
        private void updateDispInfo(Object sender, DispInfoChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DispInfoChangedEventHandler(this.updateDispInfo),
                                 new Object[] {
                                     sender,
                                     e
                                 });
                return;
            }
            if(e.DispInfoID == EDSDK.EdsDispInfoID.AV){
                var stdVar = (EDSDK.EdsDispInfo_Standard)e.Data;
                if(stdVar.kind == 0x0){   //Unimplement
                    // Kind 0 is shown as the empty-label id 0xfff, in both the renderer and the
                    // list.
                    olc.CurrentValue = 0xfff;
                    propertyList.CurrentValue = 0xfff;
                }else{
                    // Any other kind shows the reported data, cast to uint, as the Av id.
                    olc.CurrentValue = (uint)stdVar.data;
                    propertyList.CurrentValue = (uint)stdVar.data;
                }
                // Blinking is on only for kind 2; every other kind turns it off.
                this.Blink =stdVar.kind == 0x2 ? true : false;
                this.updateButton();
                this.Invalidate();
            }
        }
        /// <summary>
        /// Dispatches on the changed property id. Each handled branch re-posts the same call to the
        /// UI thread with BeginInvoke before touching the control, and other ids are ignored
        /// without marshalling.
        /// </summary>
        private void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyID == EDSDK.PropID_Av){
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue),
                                     new Object[] {
                                             sender,
                                             e
                                        });
                    return;
                }
                // When the camera supports display info, the shown Av comes from updateDispInfo
                // instead, so this branch then only repaints.
                if (!cameraController.CameraModel.IsSupportDispInfo)
                {
                    this.olc.CurrentValue = (uint)e.Data;
                    this.propertyList.CurrentValue = (uint)e.Data;
                    updateF00();                                        
                }
                this.Invalidate();
            }
            else if (e.PropertyID == EDSDK.PropID_LensStatus)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue),
                                     new Object[] {
                                             sender,
                                             e
                                        });
                    return;
                }
                // A lens status change can swap the F00 and empty placeholders; see updateF00.
                updateF00();
            }
            else if (e.PropertyID == EDSDK.PropID_FineModeSetting_MovieAvMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue),
                                     new Object[] {
                                             sender,
                                             e
                                        });
                    return;
                }
                // Nonzero selects the eighth-step table and zero the normal one, the same test
                // setCameraController uses on MovieAvModeFine.
                if ((uint)e.Data != 0)
                {
                    chengeStepP8();
                }
                else
                {
                    chengeStepNormal();
                }
                // Assigning the value to itself runs the CurrentValue setter again after the
                // resource list was rebuilt, and the list cursor is set to the same id.
                olc.CurrentValue = olc.CurrentValue;
                propertyList.CurrentValue = olc.CurrentValue;
                this.Invalidate();

                 
            }
            else if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue),
                                     new Object[] {
                                             sender,
                                             e
                                        });
                    return;
                }
                // Av counts as settable in Av, Manual and Bulb modes and in modes 20 and 0x37.
                uint aemode = (uint)e.Data;
                visibleAeMode = (aemode == EDSDK.AEMode.Av ||
                                        aemode == EDSDK.AEMode.Manual ||
                                        aemode == EDSDK.AEMode.Bulb ||
                                        aemode == 20 ||
                                        aemode == 0x37);
                this.Visible = visibleAeMode;
                // With metering Tv/Av support, the panel stays visible in every mode but is
                // disabled outside those modes; ANDing with the current Enabled means this branch
                // never enables it. Without that support, the panel is simply hidden.
                if (cameraController.CameraModel.IsSupportMeteringTvAv)
                {
                    this.Enabled = Enabled && visibleAeMode;
                    this.Visible = true;
                    updateF00();
                }                     
            }

        }
        /// <summary>
        /// Switches between the two placeholder ids, 0 (F00) and 0xfff (empty), by lens status:
        /// status 0 gives 0 and any other status gives 0xfff. Other Av ids are left alone, and
        /// nothing changes when IsAfterEC412 is true. Example: a current id of 0 with lens status 1
        /// becomes 0xfff, so the label disappears.
        /// </summary>
        private void updateF00(){
            if (cameraController.CameraModel.IsAfterEC412)
            {
                return;
            }
            if (olc.CurrentValue == 0 || olc.CurrentValue == 0xfff){
                olc.CurrentValue = cameraController.CameraModel.LensStatus == 0x0 ? 0x0u : 0xfffu;
                propertyList.CurrentValue = olc.CurrentValue;
            }
            updateButton();
            this.Invalidate();            
        }
        /// <summary>
        /// Rebuilds the selectable Av ids from the camera's property description, on the UI thread.
        /// </summary>
        private void updateList(Object sender, PropertyDescChangedEventArgs e)
        {
            if(e.PropertyID == EDSDK.PropID_Av){
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList),
                                     new Object[] {
                                         sender,
                                         e
                                     });
                    return;
                }
                // With zero or one available value there is nothing to step to, so the control is
                // disabled; NumElements 1, for example, disables it.
                this.Enabled = (e.PropertyDesc.NumElements > 1);
                List<uint> list = new List<uint>();
                // Only the first NumElements entries of PropDesc are read, each cast to uint.
                for(int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = list;
                updateButton();
                this.Invalidate();
            }
        }
        

        
        protected override void OnPaint(PaintEventArgs e)
        {
            // The renderer paints first, so the optional line below is drawn over it.
            base.OnPaint(e);
            if(olc != null)
                olc.OnPaint(this,e);
            if (cameraController != null)
            {
                // When the AE mode is 0x37, the camera's Av property is 0xff (the AUTO id) and the
                // shown id is not 0, a 2-pixel dark grey line is drawn at y 28 from x 20 to 80,
                // inside the 85x32 panel.
                if (cameraController.CameraModel.AEMode == 0x37 
                    && cameraController.CameraModel.Av == 0xff 
                    && olc.CurrentValue !=  0)
                {
                    using (var pen = new System.
                            Drawing.Pen(Color.
                                FromArgb(34, 34, 34),
                            2.0F))
                    {
                        e.Graphics.DrawLine(pen, 20, 28, 80, 28);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the list cursor back and shows the new id before the camera confirms it. It then
        /// asks the controller to set PropID_Av to that id with a 4-byte (sizeof uint) value;
        /// setPropResult may later replace what is shown. next, first and last follow the same
        /// order.
        /// </summary>
        public override void prev(){
            uint av = propertyList.prev();
            this.olc.CurrentValue = av;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, sizeof(uint),  av), new AsyncCallback(this.setPropResult));
            this.updateButton();            
        }
        
        public override void next(){
            uint av = propertyList.next();
            this.olc.CurrentValue = av;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, sizeof(uint), av), new AsyncCallback(this.setPropResult));
            this.updateButton();
        }
        
        public override void first(){
            uint av = propertyList.first();
            this.olc.CurrentValue = av;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, sizeof(uint), av), new AsyncCallback(this.setPropResult));
            this.updateButton();
        }
        
        public override void last(){
            uint av = propertyList.last();
            this.olc.CurrentValue = av;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, sizeof(uint), av), new AsyncCallback(this.setPropResult));
            this.updateButton();
        }
       
        /// <summary>
        /// Re-posts itself to the UI thread. When the request's AsyncState converts to a nonzero
        /// number and the camera supports display info, the shown id is replaced by the camera's
        /// DispAv data; propertyList keeps the stepped id.
        /// </summary>
        private void setPropResult(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(this.setPropResult),
                                 new object[] { ar });
                return;
            }
            if ( Convert.ToUInt32(ar.AsyncState) != 0 &&
                this.cameraController.CameraModel.IsSupportDispInfo)
            {
                this.olc.CurrentValue = cameraController.CameraModel.DispAv.data;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Stepping back or forward depends only on the list cursor.
        /// </summary>
        public override bool canPrev(){
            return this.propertyList.canPrev();
        }
        public override bool canNext(){
            return this.propertyList.canNext();
        }
        /// <summary>
        /// Reported as unavailable no matter what the list holds, so callers that check canFirst or
        /// canLast never offer the jump.
        /// </summary>
        public override bool canFirst(){
            return false;
        }
        public override bool canLast(){
            return false;
        }

        /// <summary>
        /// Opens a modal dialog chosen by the fine movie Av mode and placed at the panel's top-left
        /// corner in screen coordinates; the using block disposes it after it closes. Needs a
        /// parent control and a camera controller.
        /// </summary>
        public override void showSettingDialog()
        {
            if (cameraController.CameraModel.MovieAvModeFine != 0)
            {
                using (OLCSetAvP8 setAv = new OLCSetAvP8())
                {
                    setAv.SetCameraController(cameraController);
                    Point prs = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                    setAv.Left = prs.X;
                    setAv.Top = prs.Y;
                    setAv.ShowDialog();
                }
            }
            else
            {
                using (OLCSetAv setAv = new OLCSetAv())
                {
                    setAv.SetCameraController(cameraController);
                    Point prs = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                    setAv.Left = prs.X;
                    setAv.Top = prs.Y;
                    setAv.ShowDialog();
                }
            }
        }

        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return with message 0x100 opens the setting dialog and returns true so the key goes
            // no further; every other key goes to the base handling.
            if (msg.Msg == 0x100 && keyData == Keys.Return)
            {
                showSettingDialog();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
