/*
 * A small live-view badge that shows a picture or movie view-type image or an exposure-simulation
 * indicator, which may blink. setCameraController subscribes to the model's PropertyChanged event,
 * caches viewType and simMode, and calls update. Events for exposure simulation, view type,
 * depth-of-field preview and EVF mode are each moved to the UI thread and lead to update. update
 * chooses between the view-type image and dispxExpSimMode, which reads the cached simMode. While
 * blinking is on, timerBlink_Tick flips visibility.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EDSDKLib;

namespace BellaLin
{
  class LvViewModeDisp : UserControl
    {
        private const uint PropID_Evf_ExposureSimMode = 0x0100050D;

        private const uint PropID_ViewType = 0x01000513;

        private const uint PropID_Evf_DepthOfFieldPreview = 0x00000504;

        private Timer timerBlink;

        private IContainer components;

        private CameraController cameraController;

        private uint viewType = 1;

        private uint simMode;

        public LvViewModeDisp()
        {
            InitializeComponent();
        }

        public void setCameraController(CameraController cameraController)
        {
            if (cameraController == null)
                return;

            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);

            this.viewType = cameraController.CameraModel.EvfViewType;

            simMode = this.cameraController.CameraModel.EvfExposureSimMode;

            this.update();
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropID_Evf_ExposureSimMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                simMode = (uint)e.Data;
                this.update();
            }
            else if (e.PropertyID == PropID_ViewType)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                this.viewType = (uint)e.Data;
                this.update();
                return;
            }
            else if (e.PropertyID == PropID_Evf_DepthOfFieldPreview)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                this.update();
                return;
            }
            else if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                this.update();
                return;
            }
        }

        private void update()
        {
            // Stopped first so a blink started by an earlier simMode of 2 does not keep flipping
            // visibility after the state changes; case 2 restarts it when still needed.
            this.timerBlink.Enabled = false;

            if (cameraController.CameraModel.IsSupportMovie)
            {
                // When a view type has been selected and EvfMode is 2, the movie image wins
                // outright and the exposure-simulation check is skipped.
                if (cameraController.CameraModel.TypeOfViewTypeSelect != CameraModel.Type_of_ViewTypeSelect.NOT_SELECTED
                    && cameraController.CameraModel.EvfMode == 2)
                {
                    this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_MOV_DISP;
                    this.Show();
                    return;
                }

                // Types 0 and 3 show the picture image and type 2 the movie image; 1, 4 and any
                // other value leave the image and visibility unchanged here.
                switch (this.viewType)
                {
                    case 0:
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_PICT_DISP;
                        this.Show();
                        break;
                    case 2:
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_MOV_DISP;
                        this.Show();
                        break;
                    case 3:
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_PICT_DISP;
                        this.Show();
                        break;
                    case 4:
                        break;
                    default:
                        break;
                }

                // && binds tighter than ||, so this reads as viewType 1 or 4, or depth-of-field
                // preview at 1 with AEMode not 4 and viewType not 3. For example, viewType 0 with
                // preview 1 and AEMode 2 replaces the picture image with the simulation display,
                // while viewType 3 with preview 1 keeps the picture image.
                if (this.viewType == 1
                    || this.viewType == 4
                    || this.cameraController.CameraModel.EvfDepthOfFieldPreview == 1
                    && cameraController.CameraModel.AEMode != 4
                    && this.viewType != 3)
                {
                    this.dispxExpSimMode();
                }
            }
            else
            {
                // Models without movie support always show the exposure-simulation state.
                this.dispxExpSimMode();
            }
        }

        private void dispxExpSimMode()
        {
            // viewType 4 selects the AP variant of each image. Values outside 0 to 3 change
            // nothing and leave the image and visibility set earlier.
            switch (this.simMode)
            {
                case 0:
                    this.Hide();
                    break;

                case 1:
                    if (this.viewType == 4)
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_EXP_AP_SIM_W;
                    else
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_EXP_SIM_W;
                    this.Show();
                    break;

                case 2:
                    // Starts hidden with the image already in place, and the first tick 250 ms
                    // later shows it. It then alternates 250 ms shown and 250 ms hidden until
                    // update stops the timer.
                    this.Hide();

                    if (this.viewType == 4)
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_EXP_AP_SIM_W;
                    else
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_EXP_SIM_W;

                    //ブリンクを250msで表示/非表示を切り替える
                    this.timerBlink.Interval = 250;
                    this.timerBlink.Enabled = true;
                    break;

                case 3:
                    if (this.viewType == 4)
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_EXP_AP_SIM_G;
                    else
                        this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_EXP_SIM_G;
                    this.Show();
                    break;

                default:
                    break;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerBlink
            // 
            this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
            // 
            // LvViewModeDisp
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.BackgroundImage = global::BellaLin.LiveViewResource.EU_LV_EXP_SIM_W;
            this.Name = "LvViewModeDisp";
            this.Size = new System.Drawing.Size(40, 24);
            this.Load += new System.EventHandler(this.LvViewModeDisp_Load);
            this.ResumeLayout(false);

        }

        private void timerBlink_Tick(object sender, EventArgs e)
        {
            // Each tick inverts the current visibility, so the phase depends on the state when the
            // timer was started.
            if (this.Visible == true)
                this.Hide();
            else
                this.Show();
        }

        /// <summary>
        /// When a controller is already set, it reapplies the current state at load.
        /// </summary>
        private void LvViewModeDisp_Load(object sender, EventArgs e)
        {
            // Skipping when no controller is set avoids update's use of cameraController;
            // setCameraController calls update itself when the controller arrives.
            if (cameraController != null)
                this.update();
        }
    }
}
