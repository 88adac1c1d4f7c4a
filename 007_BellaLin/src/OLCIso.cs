/*
 * Shows the camera's ISO setting as an on-screen control and lets the user step through or pick
 * ISO values that are sent to the camera. After setCameraController runs, camera events for ISO,
 * AE mode, highlight tone priority, display info and the ISO choice list arrive on any thread, are
 * re-posted to the UI thread, and update two pieces of shared state: olc, which draws the current
 * value, and propertyList, which holds the selectable values and the cursor. The
 * prev/next/first/last methods move that cursor, show the new value at once, and send it to the
 * camera. A failed send rolls the display back.
 */
namespace BellaLin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Management;
    using System.Threading;
    using EDSDKLib;

    class OLCIso : OLCItem
    {
        /// <summary>
        /// Property ID compared against incoming PropertyChanged events to detect highlight tone
        /// priority changes.
        /// </summary>
        private const uint PropID_HighlightTonePriority = 16778297;
        /// <summary>
        /// Draws the control. For every ISO code it holds the image and text entries that numberOLC
        /// builds, and CurrentValue selects which one is shown.
        /// </summary>
        private OLCWindow<uint> olc = null;
        private string loc_base = "";
        private string loc_1 = "";
        private string loc_2 = "";
        private string loc_3 = "";
        private string loc_4 = "";
        private string loc_5 = "";
        private string loc_6 = "";
        /// <summary>
        /// Holds the ISO codes the camera currently accepts, plus the cursor used by prev/next. It
        /// is kept equal to olc.CurrentValue so that stepping starts from the value on screen.
        /// </summary>
        private PropertyList<uint> propertyList = null;
        private CameraController cameraController = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Flipped on each blink tick. Because olc.Blink is assigned before the flip, the first
        /// tick sets Blink to false.
        /// </summary>
        private bool blink_on = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OLCIso
            // 
            this.Name = "OLCIso";
            this.Size = new System.Drawing.Size(100, 31);
            this.ResumeLayout(false);

        }

        public OLCIso()
        {
            Initialize();
        }

        /// <summary>
        /// Builds the control before any camera is attached. setOlc checks cameraController for
        /// null, so this AUTO entry always uses the default prefixes, and CurrentValue 0 selects
        /// it.
        /// </summary>
        private void Initialize()
        {
            Size = new Size(85, 32);
            propertyList = new PropertyList<uint>();
            mouseWheelReverse = true;
            olc = new OLCWindow<uint>();
            // olc subscribes first, so it sees each status change before StatusChangedHandler
            // reads the model.
            StatusChanged += new EventHandler(olc.StatusChanged);
            StatusChanged += new EventHandler(StatusChangedHandler);
            // Each call registers a child position with olc and returns a key, which is kept in
            // these fields.
            loc_base = olc.addChildLocation(new Point(0, 0));
            loc_1 = olc.addChildLocation(new Point(38, 0));
            loc_2 = olc.addChildLocation(new Point(30, 0));
            loc_3 = olc.addChildLocation(new Point(25, 0));
            loc_4 = olc.addChildLocation(new Point(19, 0));
            loc_5 = olc.addChildLocation(new Point(16, 0));
            loc_6 = olc.addChildLocation(new Point(3, 0));
            olc.setOlcSize(Size);
            // 4095 is also the code numberOLC gives an empty-text entry.
            olc.PanelOnlyDispValue = 4095;
            olc.FontAutoSizeMode = OLCWindow<uint>.AutoSizeMode.AutoSizeWidth;
            setOlc(0, 0, "AUTO");
            olc.CurrentValue = 0;
        }

        /// <summary>
        /// Must be called before numberOLC can run, because numberOLC reads the model without a
        /// null check. The prev/next/first/last methods do nothing until it has been called.
        /// </summary>
        public void setCameraController(CameraController controller)
        {
            cameraController = controller;
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(updateDispInfo);
            BlinkTimerEventHandler += new EventHandler(blinkTimerEventHandler);
            int iso = 0;
            // The highlight tone priority level picks the image prefix set in setOlc. It comes
            // from the string-keyed special property when TypeOfHighLightTonePriority is 0, and
            // from the typed property otherwise. A missing special property leaves the level at 0,
            // the default prefixes.
            if (cameraController.CameraModel.TypeOfHighLightTonePriority == 0)
            {
                object hilightTonePriority = cameraController.CameraModel.SpecialProperty("highlight tone priority");
                if (hilightTonePriority != null)
                {
                    // Unboxing demands that the boxed value is exactly an int; any other boxed
                    // type throws InvalidCastException.
                    iso = (int)hilightTonePriority;
                }
            }
            else
            {
                iso = (int)cameraController.CameraModel.HilightTonePriority;
            }
            numberOLC(iso);
            // Subscribed only after the first numberOLC call, so a change event cannot rebuild the
            // entries before they exist.
            cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
        }

        private void blinkTimerEventHandler(object sender, EventArgs e)
        {
            olc.Blink = blink_on;
            blink_on = !blink_on;
            updateButton();
            Invalidate();
        }

        /// <summary>
        /// Copies the model's ISO into both olc and propertyList only when display info is
        /// supported, IsAfterEC412 is false, and the display state is Normal. In any other case it
        /// leaves the shown value alone.
        /// </summary>
        private void StatusChangedHandler(object sender, EventArgs e)
        {
            if (cameraController != null && cameraController.CameraModel.IsSupportDispInfo && !cameraController.CameraModel.IsAfterEC412
                && cameraController.CameraModel.DispState == (uint)EDSDK.EdsDispInfoStatus.Normal)
            {
                olc.CurrentValue = cameraController.CameraModel.Iso;
                propertyList.CurrentValue = cameraController.CameraModel.Iso;
                updateButton();
                Invalidate();
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread, then applies ISO display info. A Hide kind hides the
        /// whole control, and a Waiting kind with nonzero data shows the value blinking.
        /// </summary>
        private void updateDispInfo(object sender, DispInfoChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DispInfoChangedEventHandler(updateDispInfo), sender, e);
                return;
            }
            if (e.DispInfoID == EDSDK.EdsDispInfoID.ISO)
            {
                EDSDK.EdsDispInfo_Standard disp = (EDSDK.EdsDispInfo_Standard)e.Data;
                if (disp.data == 0 && disp.kind == EDSDK.EdsDispInfoKind.Waiting)
                {
                    // 戻し情報拾わない
                    return;
                }
                olc.CurrentValue = disp.data;
                propertyList.CurrentValue = disp.data;
                Visible = (disp.kind != EDSDK.EdsDispInfoKind.Hide);
                Blink = (disp.kind == EDSDK.EdsDispInfoKind.Waiting);
                updateButton();
                Invalidate();
            }
        }

        /// <summary>
        /// Handles three property IDs, each in its own block. Off the UI thread, a matching block
        /// re-posts the whole call and returns, so the re-posted call runs the checks again on the
        /// UI thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_ISOSpeed)
            {
                if (InvokeRequired)
                {
                    // For IsAfterEC412 models an off-thread ISO change only asks for a repaint.
                    // The value is not copied here; display info supplies it instead.
                    if (cameraController.CameraModel.IsAfterEC412)
                    {
                        Invalidate();
                        return;
                    }
                    else
                    {
                        BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                        return;
                    }
                }
                uint AEMode = ((CameraModel)sender).AEMode;
                // The ISO value is taken when the model supports metering Tv/Av, or when the AE
                // mode is not one of the listed scene modes. Otherwise the event is ignored, and
                // the AE mode block below keeps the display on AUTO.
                if (
                    cameraController.CameraModel.IsSupportMeteringTvAv ||
                    !(
                        AEMode == EDSDK.AEMode.Lock ||
                        AEMode == EDSDK.AEMode.Green ||
                        AEMode == EDSDK.AEMode.NightPortrait ||
                        AEMode == EDSDK.AEMode.Sports ||
                        AEMode == EDSDK.AEMode.Portrait ||
                        AEMode == EDSDK.AEMode.Landscape ||
                        AEMode == EDSDK.AEMode.Closeup ||
                        AEMode == EDSDK.AEMode.CreativeAuto ||
                        AEMode == EDSDK.AEMode.FlashOff ||
                        AEMode == EDSDK.AEMode.SceneIntelligentAuto ||
                        AEMode == EDSDK.AEMode.HandheldNightScenes ||
                        AEMode == EDSDK.AEMode.Hdr_BacklightControl
                    )
                )
                {
                    olc.CurrentValue = (uint)e.Data;
                    propertyList.CurrentValue = (uint)e.Data;
                    updateButton();
                    Invalidate();
                }
            }
            // A switch into a listed scene mode shows code 0, which is the AUTO entry. Any other
            // mode restores the model's ISO. propertyList is not touched here, so its cursor keeps
            // its last value.
            if (!cameraController.CameraModel.IsAfterEC412 && e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                uint AEM = (uint)e.Data;
                if (
                    AEM == EDSDK.AEMode.Lock ||
                    AEM == EDSDK.AEMode.Green ||
                    AEM == EDSDK.AEMode.NightPortrait ||
                    AEM == EDSDK.AEMode.Sports ||
                    AEM == EDSDK.AEMode.Portrait ||
                    AEM == EDSDK.AEMode.Landscape ||
                    AEM == EDSDK.AEMode.Closeup ||
                    AEM == EDSDK.AEMode.CreativeAuto ||
                    AEM == EDSDK.AEMode.FlashOff ||
                    AEM == EDSDK.AEMode.SceneIntelligentAuto ||
                    AEM == EDSDK.AEMode.HandheldNightScenes ||
                    AEM == EDSDK.AEMode.Hdr_BacklightControl)
                {
                    olc.CurrentValue = 0;
                }
                else
                {
                    CameraModel m = (CameraModel)sender;
                    olc.CurrentValue = m.Iso;
                }
                Invalidate();
            }
            if (e.PropertyID == PropID_HighlightTonePriority)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // A new tone priority level rebuilds every entry with the matching prefix set, and
                // UpdateList then refreshes olc from those entries.
                uint ht = (uint)e.Data;
                numberOLC((int)ht);
                olc.UpdateList();
                Invalidate();
            }
        }

        /// <summary>
        /// Rebuilds the selectable ISO codes from the first NumElements entries of PropDesc. The
        /// control is enabled only when there is more than one choice; for example, NumElements 1
        /// leaves a single fixed value and a disabled control.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_ISOSpeed)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                    return;
                }
                Enabled = (e.PropertyDesc.NumElements > 1);
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                propertyList.AvailableList = list;
                updateButton();
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (olc != null)
            {
                olc.OnPaint(this, e);
            }
            if (cameraController != null)
            {
                // In Fv mode with ISO code 0 (AUTO), a 2-pixel dark line is drawn from x 20 to x
                // 80 at y 28 under the text.
                if (cameraController.CameraModel.AEMode == EDSDK.AEMode.Fv && cameraController.CameraModel.Iso == 0)
                {
                    using (Pen pen = new Pen(Color.FromArgb(34, 34, 34), 2.0f))
                    {
                        e.Graphics.DrawLine(pen, 20, 28, 80, 28);
                    }
                }
            }
        }

        /// <summary>
        /// The same pattern serves all four navigation methods: move the cursor, show the value
        /// before the camera confirms it, then send a 4-byte ISO set request with setPropResult as
        /// the completion callback.
        /// </summary>
        public override void prev()
        {
            if (cameraController == null)
            {
                return;
            }
            uint i = propertyList.prev();
            olc.CurrentValue = i;
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_ISOSpeed, 0, 4, i), setPropResult);
            updateButton();
        }

        public override void next()
        {
            if (cameraController == null)
            {
                return;
            }
            uint i = propertyList.next();
            olc.CurrentValue = i;
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_ISOSpeed, 0, 4, i), setPropResult);
            updateButton();
        }

        public override void first()
        {
            if (cameraController == null)
            {
                return;
            }
            uint i = propertyList.first();
            olc.CurrentValue = i;
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_ISOSpeed, 0, 4, i), setPropResult);
            updateButton();
        }

        public override void last()
        {
            if (cameraController == null)
            {
                return;
            }
            uint i = propertyList.last();
            olc.CurrentValue = i;
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_ISOSpeed, 0, 4, i), setPropResult);
            updateButton();
        }

        /// <summary>
        /// AsyncState carries the camera's result code. On any result other than EDS_ERR_OK, and
        /// only when display info is supported, olc returns to the ISO the camera reports.
        /// propertyList is not rolled back.
        /// </summary>
        private void setPropResult(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(setPropResult), ar);
                return;
            }
            if (Convert.ToUInt32(ar.AsyncState) != EDSDK.EDS_ERR_OK && cameraController.CameraModel.IsSupportDispInfo)
            {
                olc.CurrentValue = cameraController.CameraModel.DispIso.data;
                Invalidate();
            }
        }

        public override bool canPrev()
        {
            return propertyList.canPrev();
        }

        public override bool canNext()
        {
            return propertyList.canNext();
        }

        /// <summary>
        /// These always return false, so a caller that checks them first never offers a jump to
        /// either end of the list.
        /// </summary>
        public override bool canFirst()
        {
            return false;
        }

        public override bool canLast()
        {
            return false;
        }

        /// <summary>
        /// Opens a modal ISO dialog at the control's top-left corner in screen coordinates, using
        /// Parent to convert. The dialog is disposed when it closes.
        /// </summary>
        public override void showSettingDialog()
        {
            using (OLCSetIso dialog = new OLCSetIso())
            {
                dialog.SetCameraController(cameraController);
                Point location = Parent.PointToScreen(new Point(Left, Top));
                dialog.Left = location.X;
                dialog.Top = location.Y;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The name compare ignores case. A null property value leaves the entries unchanged.
        /// </summary>
        private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }
            if (0 == String.Compare(e.SpecialProperty, "highlight tone priority", true))
            {
                object o = cameraController.CameraModel.SpecialProperty("highlight tone priority");
                if (o != null)
                {
                    numberOLC((int)o);
                    olc.UpdateList();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Registers one ISO code in four visual states: normal, mouse-over, focused and disabled.
        /// Each state gets the array {"0", prefix, text length, "Text:" + text}. For example,
        /// setOlc(2, 104, "1600") on an IsDPlus model gives {"0", "EU_ISO_DPLS2_PANEL_N", "4",
        /// "Text:1600"} for the normal state. A level other than 1 or 2, or a model that is not
        /// IsDPlus, keeps the EU_2OLC_PANEL_ISO_* prefixes.
        /// </summary>
        private void setOlc(int ht, uint id, string text)
        {
            const string normal = "0";
            string option = "Text:" + text;
            string nPrefix = "EU_2OLC_PANEL_ISO_N";
            string mPrefix = "EU_2OLC_PANEL_ISO_R";
            string fPrefix = "EU_2OLC_PANEL_ISO_C";
            string dPrefix = "EU_2OLC_PANEL_ISO_D";
            if (cameraController != null && cameraController.CameraModel.IsDPlus)
            {
                if (ht == 1)
                {
                    nPrefix = "EU_ISO_DPLS_PANEL_N";
                    mPrefix = "EU_ISO_DPLS_PANEL_R";
                    fPrefix = "EU_ISO_DPLS_PANEL_C";
                    dPrefix = "EU_ISO_DPLS_PANEL_D";
                }
                if (ht == 2)
                {
                    nPrefix = "EU_ISO_DPLS2_PANEL_N";
                    mPrefix = "EU_ISO_DPLS2_PANEL_R";
                    fPrefix = "EU_ISO_DPLS2_PANEL_C";
                    dPrefix = "EU_ISO_DPLS2_PANEL_D";
                }
            }
            string length = text.Length.ToString();
            olc.addNormal(id, new string[] { normal, nPrefix, length, option });
            olc.addMouseOver(id, new string[] { normal, mPrefix, length, option });
            olc.addFocused(id, new string[] { normal, fPrefix, length, option });
            olc.addDisable(id, new string[] { normal, dPrefix, length, option });
        }

        /// <summary>
        /// Maps camera ISO codes to display text for the given tone priority level. For example,
        /// code 72 shows "100" and code 0 shows "AUTO". Codes for LO, HI and H1–H3 come from the
        /// model, where 0 means the model has none, and they are registered after the fixed table.
        /// </summary>
        private void numberOLC(int ht)
        {
            setOlc(ht, 0, "AUTO");
            setOlc(ht, 64, "50");
            setOlc(ht, 72, "100");
            setOlc(ht, 75, "125");
            setOlc(ht, 77, "160");
            setOlc(ht, 80, "200");
            setOlc(ht, 83, "250");
            setOlc(ht, 85, "320");
            setOlc(ht, 88, "400");
            setOlc(ht, 91, "500");
            setOlc(ht, 93, "640");
            setOlc(ht, 96, "800");
            setOlc(ht, 99, "1000");
            setOlc(ht, 101, "1250");
            setOlc(ht, 104, "1600");
            setOlc(ht, 107, "2000");
            setOlc(ht, 109, "2500");
            setOlc(ht, 112, "3200");
            setOlc(ht, 115, "4000");
            setOlc(ht, 117, "5000");
            setOlc(ht, 120, "6400");
            setOlc(ht, 123, "8000");
            setOlc(ht, 125, "10000");
            setOlc(ht, 128, "12800");
            setOlc(ht, 131, "16000");
            setOlc(ht, 133, "20000");
            setOlc(ht, 136, "25600");
            setOlc(ht, 139, "32000");
            setOlc(ht, 141, "40000");
            setOlc(ht, 144, "51200");
            setOlc(ht, 147, "64000");
            setOlc(ht, 149, "80000");
            setOlc(ht, 152, "102400");
            setOlc(ht, 160, "204800");
            setOlc(ht, 168, "409600");
            setOlc(ht, 176, "819200");
            setOlc(ht, 4095, "");

            uint lo = cameraController.CameraModel.IsoValueL;
            if (lo != 0)
            {
                setOlc(ht, lo, "LO");
            }
            uint hi = cameraController.CameraModel.IsoValueH;
            if (hi != 0)
            {
                setOlc(ht, hi, "HI");
            }
            uint h1 = cameraController.CameraModel.IsoValueH1;
            if (h1 != 0)
            {
                setOlc(ht, h1, "H1");
            }
            uint h2 = cameraController.CameraModel.IsoValueH2;
            if (h2 != 0)
            {
                setOlc(ht, h2, "H2");
            }
            uint h3 = cameraController.CameraModel.IsoValueH3;
            if (h3 != 0)
            {
                setOlc(ht, h3, "H3");
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return in message 256 opens the setting dialog and is consumed by returning true.
            // Every other key goes to the base handling.
            if (msg.Msg == 256 && keyData == Keys.Return)
            {
                showSettingDialog();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
