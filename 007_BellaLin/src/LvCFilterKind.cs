/*
 * Shows a 32×32 icon for the camera's current creative filter and hides itself when no filter is
 * active. setCameraController subscribes to model changes and draws the current state at once.
 * updateValue moves each change onto the UI thread and redraws only when the CreativeFilter
 * property changes. updateImage maps the filter value to an image resource, then decides
 * visibility separately, so the two steps can disagree for values the switch does not list.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BellaLin
{
    class LvCFilterKind : PictureBox
    {

        private CameraController cameraController;

        /// <summary>Default constructor</summary>
        public LvCFilterKind()
        {
            InitializeComponent();
        }

        public void setCameraController(CameraController cameraController)
        {
            // A null controller is ignored, so any earlier controller and its subscription stay in
            // place.
            if (cameraController == null)
            {
                return;
            }
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            updateImage();
        }

        private void updateImage()
        {
            // Values without a case leave the previous Image unchanged; visibility is still
            // decided below.
            switch (cameraController.CameraModel.CreativeFilter)
            {
                //Still
                case 0:
                    Image = LiveViewResource.EU_ART_FILTER_OFF_N;
                    break;
                case 1:
                    Image = LiveViewResource.EU_ART_FILTER_MONOCHROME;
                    break;
                case 2:
                    Image = LiveViewResource.EU_ART_FILTER_SOFT;
                    break;
                case 3:
                    Image = LiveViewResource.EU_ART_FILTER_TOY;
                    break;
                case 4:
                    Image = LiveViewResource.EU_ART_FILTER_MINI_N;
                    break;
                case 5:
                    Image = LiveViewResource.EU_ART_FILTER_FISHEYE;
                    break;
                case 6:
                    Image = LiveViewResource.EU_ART_FILTER_OIL_PAINT;
                    break;
                case 7:
                    Image = LiveViewResource.EU_ART_FILTER_WATERCOLOR_PAINT;
                    break;
                case 65572:
                    Image = LiveViewResource.EU_ART_FILTER_HDR_STANDARD;
                    break;
                case 65573:
                    Image = LiveViewResource.EU_ART_FILTER_HDR_VIVID;
                    break;
                case 65574:
                    Image = LiveViewResource.EU_ART_FILTER_HDR_BOLD;
                    break;
                case 65575:
                    Image = LiveViewResource.EU_ART_FILTER_HDR_EMBOSSED;
                    break;
                //Movie
                case 4096:
                    Image = LiveViewResource.EU_ART_FILTER_OFF;
                    break;
                case 4097:
                    Image = LiveViewResource.EU_ART_FILTER_FANTASY;
                    break;
                case 4098:
                    Image = LiveViewResource.EU_ART_FILTER_OLD;
                    break;
                case 4099:
                    Image = LiveViewResource.EU_ART_FILTER_MEMORY;
                    break;
                case 4100:
                    Image = LiveViewResource.EU_ART_FILTER_DIRECTMONO;
                    break;
                case 4101:
                    Image = LiveViewResource.EU_ART_FILTER_MINI_N;
                    break;
            }
            // Hidden for the Off enum value and for 4096; any other value is shown, including
            // unlisted ones still carrying the earlier image.
            if (cameraController.CameraModel.CreativeFilter == (uint)LiveViewController.DeviceCreativeFilter.CreativeFilter_Off || cameraController.CameraModel.CreativeFilter == 4096u)
            {
                Visible = false;
            }
            else
            {
                Visible = true;
            }
        }
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                // Queued asynchronously on the UI thread, so the redraw happens after this call
                // returns.
                BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
            }
            else
            {
                if (e.PropertyID == (uint)CameraModel.PROPID.CreativeFilter)
                {
                    updateImage();
                }
            }
        }

        /// <summary>
        /// Until a controller is set, the box shows the off icon at 32×32 on a transparent
        /// background.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.Transparent;
            this.Image = global::BellaLin.LiveViewResource.EU_ART_FILTER_OFF_N;
            this.Size = new System.Drawing.Size(32, 32);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
