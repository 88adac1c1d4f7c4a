/*
 * Displays the camera's autofocus mode as an image and lets the user step through the allowed
 * values, sending each choice back to the camera. An OLCWindow holds the images registered for
 * each value, and a cyclic PropertyList holds the allowed values; both are kept on the same
 * current value. setCameraController must run first, because it subscribes updateValue and
 * updateList to camera events. Those handlers move onto the UI thread and end in updateDisp.
 * updateDisp sets visibility and the enabled state, and decides whether the manual (0x83) or
 * remote-manual (0x84) image overrides the camera's value.
 */
using EDSDKLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    class OLCAFMode : OLCItem
    {
        private OLCWindow<uint> olc;
        private PropertyList<uint> propertyList;
        private CameraController cameraController;
        /// <summary>
        /// Static, so every instance shares it, and it is never written in this class; updateDisp
        /// treats any nonzero value as a remote-manual override unless aeMode is 5.
        /// </summary>
        public static uint RemoteMF = 0;
        /// <summary>
        /// Last AF mode reported by the camera, kept apart from the list's current value so
        /// updateDisp can restore it once a manual or remote override ends.
        /// </summary>
        private uint afMode;
        /// <summary>
        /// Last AE mode reported; only its comparison with 5 is used, to suppress the RemoteMF
        /// override.
        /// </summary>
        private uint aeMode;
        /// <summary>
        /// Copied once in setCameraController; an output-device change refreshes the display only
        /// when this is 1 or more.
        /// </summary>
        private int typeOfRelease;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Key returned by addChildLocation for the single image position at (0, 0); every image in
        /// this control is registered under it.
        /// </summary>
        private string loc_base;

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
            // OLCAFMode
            this.ResumeLayout(false);
        }

        public OLCAFMode()
        {
            Initialize();
        }

        private void Initialize()
        {
            this.Size = new System.Drawing.Size(61, 22);
            this.propertyList = new PropertyList<uint>();
            this.propertyList.IsCyclic = true;
            this.mouseWheelReverse = true;

            olc = new OLCWindow<uint>();
            // Forwards this control's status changes to the image window so its normal,
            // mouse-over, focused or disabled image choice follows the control.
            this.StatusChanged += this.olc.StatusChanged;

            this.loc_base = this.olc.addChildLocation(new Point(0, 0));
            this.olc.setOlcSize(this.Size);

            // Each AF value gets four images, one per control state; 0x83 and 0x84 are values that
            // updateDisp forces for manual and remote-manual focus, so they reuse one image for
            // every state.
            olc.addNormal(0x0, loc_base, "EU_IMG_AF_ONE_N");
            olc.addMouseOver(0x0, loc_base, "EU_IMG_AF_ONE_R");
            olc.addFocused(0x0, loc_base, "EU_IMG_AF_ONE_C");
            olc.addDisable(0x0, loc_base, "EU_IMG_AF_ONE_D");

            olc.addNormal(0x1, loc_base, "EU_IMG_AF_AI_N");
            olc.addMouseOver(0x1, loc_base, "EU_IMG_AF_AI_R");
            olc.addFocused(0x1, loc_base, "EU_IMG_AF_AI_C");
            olc.addDisable(0x1, loc_base, "EU_IMG_AF_AI_D");

            olc.addNormal(0x2, loc_base, "EU_IMG_AF_AIFOCUS_N");
            olc.addMouseOver(0x2, loc_base, "EU_IMG_AF_AIFOCUS_R");
            olc.addFocused(0x2, loc_base, "EU_IMG_AF_AIFOCUS_C");
            olc.addDisable(0x2, loc_base, "EU_IMG_AF_AIFOCUS_D");

            olc.addNormal(0x83, loc_base, "EU_AF_MANUAL_N");
            olc.addMouseOver(0x83, loc_base, "EU_AF_MANUAL_N");
            olc.addFocused(0x83, loc_base, "EU_AF_MANUAL_N");
            olc.addDisable(0x83, loc_base, "EU_AF_MANUAL_N");

            olc.addNormal(0x84, loc_base, "EU_AF_REMOTE_MANUAL_N");
            olc.addMouseOver(0x84, loc_base, "EU_AF_REMOTE_MANUAL_N");
            olc.addFocused(0x84, loc_base, "EU_AF_REMOTE_MANUAL_N");
            olc.addDisable(0x84, loc_base, "EU_AF_REMOTE_MANUAL_N");
        }

        /// <summary>
        /// Must be called before the control is used: it stores the controller that updateDisp and
        /// the navigation methods rely on and subscribes to value and description changes.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);
            this.typeOfRelease = cameraController.CameraModel.TypeOfRelease;

            // Without AF operation setting support, values 0x0 to 0x2 are registered again with
            // one image for all four states, matching the disabled state updateDisp forces in that
            // case.
            if (!this.cameraController.CameraModel.IsSupportAFOperationSetting)
            {
                this.olc.addNormal(0x0, loc_base, "EU_AF_ONE_N");
                this.olc.addMouseOver(0x0, loc_base, "EU_AF_ONE_N");
                this.olc.addFocused(0x0, loc_base, "EU_AF_ONE_N");
                this.olc.addDisable(0x0, loc_base, "EU_AF_ONE_N");

                this.olc.addNormal(0x1, loc_base, "EU_AF_AI_N");
                this.olc.addMouseOver(0x1, loc_base, "EU_AF_AI_N");
                this.olc.addFocused(0x1, loc_base, "EU_AF_AI_N");
                this.olc.addDisable(0x1, loc_base, "EU_AF_AI_N");

                this.olc.addNormal(0x2, loc_base, "EU_AF_AI_FOCUS_N");
                this.olc.addMouseOver(0x2, loc_base, "EU_AF_AI_FOCUS_N");
                this.olc.addFocused(0x2, loc_base, "EU_AF_AI_FOCUS_N");
                this.olc.addDisable(0x2, loc_base, "EU_AF_AI_FOCUS_N");
            }
        }

        /// <summary>
        /// Each branch re-posts the whole call to the UI thread with BeginInvoke when raised off
        /// it, so field writes and control updates happen only on the UI thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropertyID.AFMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }

                // The image window and the list take the camera value first; updateDisp may then
                // replace it with 0x83 or 0x84.
                this.afMode = (uint)e.Data;
                this.olc.CurrentValue = (uint)e.Data;
                this.propertyList.CurrentValue = (uint)e.Data;
                this.updateDisp();

                this.Invalidate();
            }
            if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                uint val = (uint)e.Data;
                // Output-device changes matter because updateDisp hides the control when
                // EvfOutputDevice is above zero on a camera without AF operation setting support.
                if (this.typeOfRelease >= 1)
                {
                    this.updateDisp();
                    this.Invalidate();
                }
            }
            if (e.PropertyID == PropertyID.AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }

                this.aeMode = (uint)e.Data;
                this.updateDisp();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Recomputes the shown value, Visible and Enabled from afMode, aeMode, RemoteMF, camera
        /// capabilities and the available list; it reads cameraController without a null check, so
        /// setCameraController must have run.
        /// </summary>
        private void updateDisp()
        {
            // With aeMode 5 the RemoteMF value is ignored: for example, RemoteMF 0x84 with aeMode
            // 5 gives remote 0, so the normal AF value stays on display.
            uint remote = ((this.aeMode == 5) ? 0 : OLCAFMode.RemoteMF);
            bool visible = true;
            bool enable = true;

            // This sets the defaults. An unsupported camera is disabled, and also hidden on
            // mirrorless bodies or when an EVF output device is in use. A supported camera is
            // disabled with one choice or none, and hidden with none. A null list leaves both
            // flags true.
            if (!this.cameraController.CameraModel.IsSupportAFOperationSetting)
            {
                enable = false;
                if (this.cameraController.CameraModel.IsMirrorLess || (this.cameraController.CameraModel.EvfOutputDevice > 0)) visible = false;
            }
            else if (this.propertyList.AvailableList != null && this.propertyList.AvailableList.Count <= 1)
            {
                enable = false;
                if (this.propertyList.AvailableList.Count == 0) visible = false;
            }
            // The OR lets one test cover afMode 0x83 with remote 0, and any remote value whose
            // bits combine with afMode to give 0x83. Either way the manual image is forced, and
            // the control is shown but disabled, overriding the checks above.
            if ((remote | this.afMode) == 0x83)
            {
                this.olc.CurrentValue = 0x83;
                this.propertyList.CurrentValue = 0x83;
                enable = false;
                visible = true;
            }
            else if (remote != 0)
            {
                // Any other nonzero remote value shows the remote-manual image, disabled; when
                // IsAfterEC412 holds, it is hidden while EvfMode is 2.
                this.olc.CurrentValue = 0x84;
                this.propertyList.CurrentValue = 0x84;
                enable = false;
                visible = this.cameraController.CameraModel.IsAfterEC412 ? (this.cameraController.CameraModel.EvfMode != 2) : true;
            }
            else if (this.propertyList.CurrentValue == 0x83 || this.propertyList.CurrentValue == 0x84)
            {
                // Once neither override applies, a list still holding 0x83 or 0x84 is reset to the
                // last camera AF mode so navigation resumes from a real camera value.
                this.olc.CurrentValue = this.afMode;
                this.propertyList.CurrentValue = this.afMode;
            }

            this.updateButton();

            this.Visible = visible;
            this.Enabled = enable;

            this.Invalidate();
        }

        /// <summary>
        /// Rebuilds the selectable values from the camera's property description; updateDisp
        /// recomputes the Enabled set here straight afterwards. For example, NumElements 3 gives a
        /// three-entry list, while 0 gives an empty list, which updateDisp hides unless another of
        /// its branches decides visibility.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropertyID.AFMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new object[] { sender, e });
                    return;
                }

                this.Enabled = (e.PropertyDesc.NumElements > 1);
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                this.propertyList.AvailableList = list;
                this.updateDisp();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Painting of the current image is handed to the image window set up in Initialize.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.olc != null)
            {
                this.olc.OnPaint(this, e);
            }
        }

        /// <summary>
        /// Each navigation method moves the list, shows the new value, sends it to the camera as an
        /// AFMode setproperty action, then runs updateDisp, which can put 0x83 or 0x84 back on
        /// display while an override is active. All four do nothing until a controller is set.
        /// </summary>
        public override void prev()
        {
            if (this.cameraController == null) return;

            uint afMethod = this.propertyList.prev();
            this.olc.CurrentValue = afMethod;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.AFMode, 0, 4, (object)(afMethod)));
            this.updateDisp();
        }

        public override void next()
        {
            if (this.cameraController == null) return;

            uint afMethod = this.propertyList.next();
            this.olc.CurrentValue = afMethod;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.AFMode, 0, 4, (object)(afMethod)));
            this.updateDisp();
        }

        public override void first()
        {
            if (this.cameraController == null) return;

            uint afMethod = this.propertyList.first();
            this.olc.CurrentValue = afMethod;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.AFMode, 0, 4, (object)(afMethod)));
            this.updateDisp();
        }

        public override void last()
        {
            if (this.cameraController == null) return;

            uint afMethod = this.propertyList.last();
            this.olc.CurrentValue = afMethod;
            this.Invalidate();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.AFMode, 0, 4, (object)(afMethod)));
            this.updateDisp();
        }

        /// <summary>
        /// The can* queries ask the list directly and do not check for a controller.
        /// </summary>
        public override bool canPrev()
        {
            return this.propertyList.canPrev();
        }

        public override bool canNext()
        {
            return this.propertyList.canNext();
        }

        public override bool canFirst()
        {
            return this.propertyList.canFirst();
        }

        public override bool canLast()
        {
            return this.propertyList.canLast();
        }

        /// <summary>
        /// Opens the modal AF mode dialog with its top-left corner at this control's screen
        /// position, so Parent must be set; the using block disposes the dialog once it closes.
        /// </summary>
        public override void showSettingDialog()
        {
            using (OLCSetAFMode afmode = new OLCSetAFMode())
            {
                afmode.SetCameraController(this.cameraController);
                Point p = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                afmode.Left = p.X;
                afmode.Top = p.Y;
                afmode.ShowDialog();
            }
        }

        /// <summary>
        /// 0x100 is the Windows key-down message; Return opens the dialog and returning true stops
        /// further handling of that key, while other keys go to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((msg.Msg == 0x100 && keyData == Keys.Return))
            {
                this.showSettingDialog();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
