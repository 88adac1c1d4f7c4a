/*
 * A live-view toggle button whose enabled state follows the camera's live-view AF mode, its AF
 * mode and a zoom flag. setCameraController subscribes to the camera model's PropertyChanged and
 * AfOnResult events and seeds the cached modes. Until it is called, the button keeps its designer
 * state. Property events update the cached values, moving to the UI thread first where a control
 * is touched, and rerun buttonUpdate to recompute Enabled and the tab stops. Callers read the
 * toggle state through Clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using EDSDKLib;

namespace BellaLin
{
    class LvAfFrameButton : UserControl
    {
        private IContainer components;
        private CustomControl.BitmapToggleButton bitmapToggleBtnAfFrame;
        private ToolTip toolTip1;

        private CameraController cameraController;

        private uint lvAfMode;
        private uint afMode;

        private bool afon;

        bool zoomView;

        private EDSDK.EdsFocusInfo quickFocusInfo;

        private bool autoQuickFocus;

        public LvAfFrameButton()
        {
            this.InitializeComponent();
        }

        public bool ZoomView
        {
            get { return zoomView; }
            // Setting this does not refresh the button; the new value takes effect at the next
            // buttonUpdate, run by a property or AF-on event.
            set { zoomView = value; }
        }

        public void setCameraController(CameraController cameraController)
        {
            if (cameraController == null)
                return;

            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(afOnResult);

            this.toolTip1.SetToolTip(this.bitmapToggleBtnAfFrame, StringTable.STR_AF_FRAME_DISP);

            // Visibility is decided once here from the release type, and no event handler in this
            // class changes it again.
            this.Visible = (this.cameraController.CameraModel.TypeOfRelease != CameraModel.Type_of_Release.NOT_SELECTED) ? true : false;

            this.lvAfMode = this.cameraController.CameraModel.EvfAFMode;
            this.afMode = this.cameraController.CameraModel.AFMode;
            this.toolTip1.Active = true;
            this.buttonUpdate();
        }

        public bool Clicked
        {
            get { return this.bitmapToggleBtnAfFrame.Checked; }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Evf_AFMode)
            {
                // Events may arrive off the UI thread, so the handler reposts itself through
                // BeginInvoke with the same arguments and returns; control state then changes only
                // on the owning thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                this.lvAfMode = (uint)e.Data;
                this.buttonUpdate();
            }
            else if (e.PropertyID == EDSDK.PropID_AFMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                
                this.afMode = (uint)e.Data;
                this.buttonUpdate();
            }
            else if (e.PropertyID == EDSDK.PropID_FocusInfo)
            {
                // This branch writes only fields and touches no control, so it runs on the raising
                // thread. It counts focus points that are both selected and valid: exactly one
                // gives autoQuickFocus false, while 0 or 2 give true.
                this.quickFocusInfo = (EDSDK.EdsFocusInfo)e.Data;

                int selectCount = 0;

                for (int i = 0; i < this.quickFocusInfo.pointNumber; i++)
                {
                    if (this.quickFocusInfo.focusPoint[i].selected != 0x00
                        && this.quickFocusInfo.focusPoint[i].valid != 0x00)
                        selectCount++;
                }

                this.autoQuickFocus = (selectCount == 1) ? false : true;
            }
        }

        private void buttonUpdate()
        {
            // Disabled whenever afMode is 3; otherwise disabled only when zoomView is on and
            // lvAfMode is not 1. For example, zoomView true with lvAfMode 0 gives false, and
            // zoomView false with afMode 2 gives true.
            this.bitmapToggleBtnAfFrame.Enabled = (this.zoomView ? (lvAfMode == 1) : true)
                    && !(this.afMode == 3);

            this.bitmapToggleBtnAfFrame.TabStop = this.bitmapToggleBtnAfFrame.Enabled;
            this.TabStop = this.bitmapToggleBtnAfFrame.Enabled;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bitmapToggleBtnAfFrame = new CustomControl.BitmapToggleButton();
            this.SuspendLayout();
            // 
            // bitmapToggleBtnAfFrame
            // 
            this.bitmapToggleBtnAfFrame.AutoToggle = true;
            this.bitmapToggleBtnAfFrame.BackColor = System.Drawing.Color.Transparent;
            this.bitmapToggleBtnAfFrame.Checked = true;
            this.bitmapToggleBtnAfFrame.FlatAppearance.BorderSize = 0;
            this.bitmapToggleBtnAfFrame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bitmapToggleBtnAfFrame.ForeColor = System.Drawing.Color.Transparent;
            this.bitmapToggleBtnAfFrame.Image = null;
            this.bitmapToggleBtnAfFrame.ImageClicked = null;
            this.bitmapToggleBtnAfFrame.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_D;
            this.bitmapToggleBtnAfFrame.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SC;
            this.bitmapToggleBtnAfFrame.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SC;
            this.bitmapToggleBtnAfFrame.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_R;
            this.bitmapToggleBtnAfFrame.ImageMask = null;
            this.bitmapToggleBtnAfFrame.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SC;
            this.bitmapToggleBtnAfFrame.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SC;
            this.bitmapToggleBtnAfFrame.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_R;
            this.bitmapToggleBtnAfFrame.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_F;
            this.bitmapToggleBtnAfFrame.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_F;
            this.bitmapToggleBtnAfFrame.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_N;
            this.bitmapToggleBtnAfFrame.Location = new System.Drawing.Point(0, 0);
            this.bitmapToggleBtnAfFrame.Name = "bitmapToggleBtnAfFrame";
            this.bitmapToggleBtnAfFrame.Size = new System.Drawing.Size(34, 23);
            this.bitmapToggleBtnAfFrame.TabIndex = 0;
            this.bitmapToggleBtnAfFrame.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.bitmapToggleBtnAfFrame.TransparentColor = System.Drawing.Color.Empty;
            this.bitmapToggleBtnAfFrame.UseVisualStyleBackColor = true;
            this.bitmapToggleBtnAfFrame.Click += new System.EventHandler(this.bitmapToggleBtnAfFrame_Click);
            // 
            // LvAfFrameButton
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bitmapToggleBtnAfFrame);
            this.Name = "LvAfFrameButton";
            this.Size = new System.Drawing.Size(47, 23);
            this.ResumeLayout(false);

        }

        private void afOnResult(object sender, VirtualCameraEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VirtualCameraEventHandler(afOnResult), new object[] { sender, e });
                return;
            }

            this.afon = (e.Param != 0) ? true : false;

            this.buttonUpdate();
        }

        private void bitmapToggleBtnAfFrame_Click(object sender, EventArgs e)
        {
            // Turning Active off and back on drops a tooltip already showing, so it does not stay
            // up after the click; AutoToggle handles the toggle itself.
            this.toolTip1.Active = false;
            this.toolTip1.Active = true;
        }
    }
}
