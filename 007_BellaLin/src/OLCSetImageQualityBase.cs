/*
 * Runs a popup form for choosing the camera's image quality from a grid of bitmap buttons, each
 * tagged with a quality value. SetCameraController subscribes to the camera model's value and
 * description events, and load then hides buttons whose value the camera does not list, moves the
 * form so the current value's button is under the pointer origin, and wires each button's Enter
 * event. Hovering or focusing a button runs updateTitle, which picks icons and pixel sizes that
 * sizePaint draws. Entering a button queues upload, which sends the tag as a setproperty action if
 * the camera allows it. Camera-side changes return through updateValue and updateList on the UI
 * thread, and a changed list size or AE mode closes the form.
 */
using CustomControl;
using EDSDKLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
    public class OLCSetImageQualityBase : OLCSetBase {
        /// <summary>
        /// Number of allowed values seen in the first description update; -1 means no update has
        /// been seen yet. Any later update with a different count closes the form instead of
        /// re-laying out the buttons.
        /// </summary>
        private int descCount = -1;

        /// <summary>
        /// Null until SetCameraController runs; load, updateTitle and upload return early while it
        /// is null.
        /// </summary>
        protected CameraController cameraController;

        /// <summary>
        /// Quality value last taken as current: set in load from the camera model and in
        /// updateValue when the camera reports a change to a value that has a matching button.
        /// </summary>
        protected uint currentValue;

        /// <summary>
        /// Each button's Tag holds a boxed uint quality value or null. The handlers here unbox it
        /// with a uint cast, so a Tag of any other type would throw InvalidCastException. Buttons
        /// with a null Tag are hidden by updateList and ignored by the other handlers. load and
        /// updateList read this array, so it has to be filled before they run.
        /// </summary>
        protected BitmapButton[] buttons;

        /// <summary>
        /// Icon for the primary format, drawn first by sizePaint; null draws nothing in that slot.
        /// </summary>
        private Image mainImage;

        private Image subImage;

        /// <summary>
        /// Pixel size printed after mainImage as "WxH"; Size.Empty suppresses the text.
        /// </summary>
        private Size mainImageSize;

        private Size subImageSize;

        /// <summary>
        /// Completion callback for the next setproperty action. mouseDown sets it to closeWindow,
        /// and upload clears it right after passing it on, so it goes with at most one action.
        /// </summary>
        private AsyncCallback callback;

        /// <summary>
        /// Button that last raised Enter. mouseDown compares the clicked button with it to tell a
        /// click on the already-entered button from a click elsewhere.
        /// </summary>
        private object active;

        /// <summary>
        /// Designer component container; released in Dispose.
        /// </summary>
        private IContainer components;

        public OLCSetImageQualityBase() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Subscribes this form to the model's PropertyChanged and PropertyDescChanged events. It
        /// must run before load for the form to show anything, and Dispose unsubscribes only when a
        /// controller has been set.
        /// </summary>
        public void SetCameraController(CameraController cameraController) {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);
        }

        /// <summary>
        /// Prepares the form when it loads: filters the buttons, selects and aligns the current
        /// value's button, draws its title, then hooks Enter on every button.
        /// </summary>
        protected virtual void load(object sender, EventArgs e) {
            if (this.cameraController == null) {
                return;
            }
            // The current description is passed through updateList so button visibility matches
            // the camera before any change event arrives. This first call also records descCount.
            EDSDK.EdsPropertyDesc imageQualityDesc = this.cameraController.CameraModel.ImageQualityDesc;
            this.updateList(this, new PropertyDescChangedEventArgs(EDSDK.PropID_ImageQuality, imageQualityDesc));
            uint imageQuality = this.cameraController.CameraModel.ImageQuality;
            // For the button whose tag equals the current quality, the form is shifted left and up
            // by that button's offset inside the form, so the button lands where the form's corner
            // was. For example, a form at (400, 300) with the button at (110, 40) moves to (290,
            // 260). If several buttons share the tag, the last match wins both the move and the
            // focus.
            foreach (BitmapButton bitmapButton in this.buttons) {
                if (bitmapButton.Tag != null && (uint)bitmapButton.Tag == imageQuality) {
                    this.Location = new Point(this.Location.X - bitmapButton.Location.X, this.Location.Y - bitmapButton.Location.Y);
                    base.ActiveControl = bitmapButton;
                }
            }
            // The title area starts out showing the current quality, not a hovered one.
            this.currentValue = imageQuality;
            this.updateTitle(this.currentValue);
            // The Enter handlers are attached only after the initial ActiveControl has been
            // chosen, so that choice is made with no onEnter handler in place.
            foreach (BitmapButton bitmapButton in this.buttons) {
                bitmapButton.Enter += new EventHandler(this.onEnter);
            }
        }

        /// <summary>
        /// Shows only the buttons whose tag appears among the camera's allowed values; events for
        /// other property IDs are ignored. A call from a non-UI thread re-posts itself with
        /// BeginInvoke and returns, and the re-posted call finds InvokeRequired false and does the
        /// work.
        /// </summary>
        protected virtual void updateList(object sender, PropertyDescChangedEventArgs e) {
            if (e.PropertyID == EDSDK.PropID_ImageQuality) {
                if (base.InvokeRequired) {
                    object[] args = new object[] {
                        sender,
                        e
                    };
                    base.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), args);
                    return;
                }
                // A change in the number of allowed values after the first update closes the form.
                // An update with the same count but different values still goes on to re-layout
                // the buttons.
                if (this.descCount != -1 && this.descCount != e.PropertyDesc.NumElements) {
                    base.Close();
                    return;
                }
                // The count is recorded, so later updates are compared against this one.
                this.descCount = e.PropertyDesc.NumElements;
                EDSDK.EdsPropertyDesc propertyDesc = e.PropertyDesc;
                bool[] visible = new bool[this.buttons.Length];
                for (int i = 0; i < visible.Length; i++) {
                    visible[i] = false;
                }
                // Each of the first NumElements entries of the list is checked, however many
                // buttons there are. For example, with 3 elements, only buttons
                // tagged with one of those 3 values end up visible.
                for (int j = 0; j < propertyDesc.NumElements; j++) {
                    if (j < propertyDesc.NumElements) {
                        // Each allowed entry is cast to uint so it compares directly with the uint
                        // tags.
                        uint allowedValue = (uint)propertyDesc.PropDesc[j];
                        for (int k = 0; k < this.buttons.Length; k++) {
                            if (this.buttons[k].Tag != null && allowedValue == (uint)this.buttons[k].Tag) {
                                visible[k] = true;
                            }
                        }
                    }
                }
                // Every button is assigned here, so a button shown earlier is hidden when its
                // value drops out of the list.
                for (int l = 0; l < visible.Length; l++) {
                    this.buttons[l].Visible = visible[l];
                }
            }
        }

        /// <summary>
        /// Handles two property IDs. For ImageQuality it moves focus to the button matching the camera's new
        /// value. For AEMode it closes the panel.
        /// </summary>
        protected virtual void updateValue(object sender, PropertyChangedEventArgs e) {
            // A call from a non-UI thread is re-posted with BeginInvoke the same way as in
            // updateList.
            if (e.PropertyID == EDSDK.PropID_ImageQuality) {
                if (base.InvokeRequired) {
                    object[] args = new object[] {
                        sender,
                        e
                    };
                    base.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), args);
                    return;
                }
                // Finds the first button tagged with the camera's new value. If none matches,
                // focus and currentValue stay as they were.
                BitmapButton[] allButtons = this.buttons;
                for (int i = 0; i < allButtons.Length; i++) {
                    BitmapButton bitmapButton = allButtons[i];
                    if (bitmapButton.Tag != null && (uint)bitmapButton.Tag == (uint)e.Data) {
                        // Enter is detached around Focus so that moving focus to reflect a
                        // camera-side change does not go through onEnter and send the same value
                        // back to the camera. The handler is re-attached right after.
                        bitmapButton.Enter -= new EventHandler(this.onEnter);
                        bitmapButton.Focus();
                        this.currentValue = (uint)e.Data;
                        bitmapButton.Enter += new EventHandler(this.onEnter);
                        break;
                    }
                }
            }
            // Any AE mode change closes the form, after moving onto the UI thread if needed.
            if (e.PropertyID == EDSDK.PropID_AEMode) {
                if (base.InvokeRequired) {
                    object[] args = new object[] {
                        sender,
                        e
                    };
                    base.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), args);
                    return;
                }
                base.Close();
            }
        }

        /// <summary>
        /// Sets the two icon and size pairs for a quality value. All four fields are cleared first,
        /// so a value with no case, such as the 0 passed by mouseLeave and lostFocus, leaves the
        /// title empty. Sizes are read from the camera model on each call. The previous icons are
        /// disposed only after the new ones have been chosen.
        /// </summary>
        protected void updateTitle(uint imageQuality) {
            if (this.cameraController == null) {
                return;
            }
            // The old icons are held here so they can be disposed after the switch has replaced
            // the fields.
            Image oldMainImage = this.mainImage;
            Image oldSubImage = this.subImage;
            this.mainImageSize = Size.Empty;
            this.mainImage = null;
            this.subImageSize = Size.Empty;
            this.subImage = null;
            // Every icon is fetched from CaptureResource on each call, before the case is known.
            Image rawIcon = CaptureResource.EU_IMG_SET_SIZE_RAW;
            Image sRawIcon = CaptureResource.EU_IMG_SET_SIZE_SRAW;
            Image mRawIcon = CaptureResource.EU_IMG_SET_SIZE_MRAW;
            Image cRawIcon = CaptureResource.EU_IMG_SET_SIZE_CRAW;
            Image largeIcon = CaptureResource.EU_IMG_SET_SIZE_L;
            Image middleIcon = CaptureResource.EU_IMG_SET_SIZE_M;
            Image middle1Icon = CaptureResource.EU_IMG_SET_SIZE_M1;
            Image middle2Icon = CaptureResource.EU_IMG_SET_SIZE_M2;
            Image smallIcon = CaptureResource.EU_IMG_SET_SIZE_S;
            Image small1Icon = CaptureResource.EU_IMG_SET_SIZE_S1;
            Image small2Icon = CaptureResource.EU_IMG_SET_SIZE_S2;
            Image small3Icon = CaptureResource.EU_IMG_SET_SIZE_S3;
            // For this model the middle and small raw icons are swapped for their numbered forms.
            // Every case below that uses sRawIcon or mRawIcon picks up the change.
            if (this.cameraController.CameraModel is CameraModelK261) {
                mRawIcon = CaptureResource.EU_IMG_SET_SIZE_SRAW1;
                sRawIcon = CaptureResource.EU_IMG_SET_SIZE_SRAW2;
            }
            // Each case sets the primary format's icon and size. A case either adds a second icon
            // and size for a paired format, or sets them to null and Size.Empty when there is only
            // one format.
            switch (imageQuality) {
                case 1113871u:
                case 1244943u:
                case 1310479u:
                case 8453903u:
                case 8584975u:
                case 8650511u:
                    this.mainImageSize = this.cameraController.CameraModel.LargeJpegSize;
                    this.mainImage = largeIcon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 17891087u:
                case 18022159u:
                case 18087695u:
                case 25231119u:
                case 25362191u:
                case 25427727u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleJpegSize;
                    this.mainImage = middleIcon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 84999951u:
                    this.mainImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.mainImage = middle1Icon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 101777167u:
                    this.mainImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.mainImage = middle2Icon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 34668303u:
                case 34799375u:
                case 34864911u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.mainImage = smallIcon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 235994895u:
                case 236125967u:
                case 236191503u:
                case 243334927u:
                case 243465999u:
                case 243531535u:
                    // small1Icon is paired with SmallJpegSize; no separate size property is read
                    // for it, either here or where it appears as the second format.
                    this.mainImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.mainImage = small1Icon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 252772111u:
                case 252968719u:
                case 260112143u:
                case 260308751u:
                    this.mainImageSize = this.cameraController.CameraModel.Small2JpegSize;
                    this.mainImage = small2Icon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 269745935u:
                    this.mainImageSize = this.cameraController.CameraModel.Small3JpegSize;
                    this.mainImage = small3Icon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 6618895u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 6553616u:
                case 6553618u:
                case 6553619u:
                case 6553728u:
                case 6553730u:
                case 6553731u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.LargeJpegSize;
                    this.subImage = largeIcon;
                    break;
                case 6554896u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.subImage = middle1Icon;
                    break;
                case 6555152u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.subImage = middle2Icon;
                    break;
                case 6553872u:
                case 6553874u:
                case 6553875u:
                case 6553984u:
                case 6553986u:
                case 6553987u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.MiddleJpegSize;
                    this.subImage = middleIcon;
                    break;
                case 6554128u:
                case 6554130u:
                case 6554131u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = smallIcon;
                    break;
                case 6557200u:
                case 6557202u:
                case 6557203u:
                case 6557312u:
                case 6557314u:
                case 6557315u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = small1Icon;
                    break;
                case 40173327u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 40108048u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.LargeJpegSize;
                    this.subImage = largeIcon;
                    break;
                case 40109328u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.subImage = middle1Icon;
                    break;
                case 40109584u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.subImage = middle2Icon;
                    break;
                case 40108560u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = smallIcon;
                    break;
                case 40108050u:
                case 40108051u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.LargeJpegSize;
                    this.subImage = largeIcon;
                    break;
                case 40108306u:
                case 40108307u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.MiddleJpegSize;
                    this.subImage = middleIcon;
                    break;
                case 40108562u:
                case 40108563u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = smallIcon;
                    break;
                case 40111634u:
                case 40111635u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = small1Icon;
                    break;
                case 23330834u:
                case 23330835u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.LargeJpegSize;
                    this.subImage = largeIcon;
                    break;
                case 23331090u:
                case 23331091u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.MiddleJpegSize;
                    this.subImage = middleIcon;
                    break;
                case 23331346u:
                case 23331347u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = smallIcon;
                    break;
                case 23334418u:
                case 23334419u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = small1Icon;
                    break;
                case 23396111u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 23330832u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.LargeJpegSize;
                    this.subImage = largeIcon;
                    break;
                case 23332112u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.subImage = middle1Icon;
                    break;
                case 23332368u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.subImage = middle2Icon;
                    break;
                case 23331344u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = smallIcon;
                    break;
                case 6557456u:
                case 6557459u:
                case 6557568u:
                case 6557571u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Small2JpegSize;
                    this.subImage = small2Icon;
                    break;
                case 23334675u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Small2JpegSize;
                    this.subImage = small2Icon;
                    break;
                case 40111891u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Small2JpegSize;
                    this.subImage = small2Icon;
                    break;
                case 6557715u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Small3JpegSize;
                    this.subImage = small3Icon;
                    break;
                case 23334931u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Small3JpegSize;
                    this.subImage = small3Icon;
                    break;
                case 40112147u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Small3JpegSize;
                    this.subImage = small3Icon;
                    break;
                case 85131023u:
                case 85196559u:
                    this.mainImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.mainImage = middle1Icon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 101908239u:
                case 101973775u:
                    this.mainImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.mainImage = middle2Icon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 6554898u:
                case 6554899u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.subImage = middle1Icon;
                    break;
                case 6555154u:
                case 6555155u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = rawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.subImage = middle2Icon;
                    break;
                case 23332114u:
                case 23332115u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.subImage = middle1Icon;
                    break;
                case 23332370u:
                case 23332371u:
                    this.mainImageSize = this.cameraController.CameraModel.MiddleRawSize;
                    this.mainImage = mRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.subImage = middle2Icon;
                    break;
                case 40109330u:
                case 40109331u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.subImage = middle1Icon;
                    break;
                case 40109586u:
                case 40109587u:
                    this.mainImageSize = this.cameraController.CameraModel.SmallRawSize;
                    this.mainImage = sRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.subImage = middle2Icon;
                    break;
                // The cRaw cases draw cRawIcon but read RawSize, the same size the plain raw cases
                // use.
                case 6553359u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = Size.Empty;
                    this.subImage = null;
                    break;
                case 6488080u:
                case 6488082u:
                case 6488083u:
                case 6488192u:
                case 6488194u:
                case 6488195u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.LargeJpegSize;
                    this.subImage = largeIcon;
                    break;
                case 6488336u:
                case 6488338u:
                case 6488339u:
                case 6488448u:
                case 6488450u:
                case 6488451u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.MiddleJpegSize;
                    this.subImage = middleIcon;
                    break;
                case 6491664u:
                case 6491666u:
                case 6491667u:
                case 6491776u:
                case 6491778u:
                case 6491779u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = small1Icon;
                    break;
                case 6491920u:
                case 6491923u:
                case 6492032u:
                case 6492035u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Small2JpegSize;
                    this.subImage = small2Icon;
                    break;
                case 6489360u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle1JpegSize;
                    this.subImage = largeIcon;
                    break;
                case 6489616u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.Middle2JpegSize;
                    this.subImage = largeIcon;
                    break;
                case 6488592u:
                    this.mainImageSize = this.cameraController.CameraModel.RawSize;
                    this.mainImage = cRawIcon;
                    this.subImageSize = this.cameraController.CameraModel.SmallJpegSize;
                    this.subImage = smallIcon;
                    break;
            }
            // Disposal happens last, so the fields never point at a disposed image while the
            // switch runs.
            if (oldMainImage != null) {
                oldMainImage.Dispose();
            }
            if (oldSubImage != null) {
                oldSubImage.Dispose();
            }
        }

        /// <summary>
        /// Previews the hovered button's value in the title area. Refresh repaints at once, so
        /// sizePaint draws the new icons. A button with a null Tag leaves the title unchanged.
        /// </summary>
        protected void mouseEnter(object sender, EventArgs e) {
            BitmapButton bitmapButton = (BitmapButton)sender;
            if (bitmapButton.Tag == null) {
                return;
            }
            uint imageQuality = (uint)bitmapButton.Tag;
            this.updateTitle(imageQuality);
            base.Refresh();
        }

        /// <summary>
        /// Passing 0 matches no case in updateTitle, so leaving a button clears the title rather
        /// than restoring currentValue.
        /// </summary>
        protected void mouseLeave(object sender, EventArgs e) {
            this.updateTitle(0u);
            base.Refresh();
        }

        /// <summary>
        /// Same preview as mouseEnter, triggered by keyboard or wheel focus instead of the pointer.
        /// </summary>
        protected void gotFocus(object sender, EventArgs e) {
            BitmapButton bitmapButton = (BitmapButton)sender;
            if (bitmapButton.Tag == null) {
                return;
            }
            uint imageQuality = (uint)bitmapButton.Tag;
            this.updateTitle(imageQuality);
            base.Refresh();
        }

        /// <summary>
        /// Clears the title the same way mouseLeave does.
        /// </summary>
        protected void lostFocus(object sender, EventArgs e) {
            this.updateTitle(0u);
            base.Refresh();
        }

        /// <summary>
        /// Lays items out left to right, starting at x = 5. Icons are drawn at y = 6, and drawX moves
        /// right past each item drawn. Each text is centred in a 22-pixel band starting at y = 6.
        /// For example, a text 18 pixels high is drawn at y = 6 + (22 - 18) / 2 = 8.
        /// </summary>
        protected void sizePaint(object sender, PaintEventArgs e) {
            SizeF mainTextSize = SizeF.Empty;
            SizeF subTextSize = SizeF.Empty;
            int drawX = 5;
            if (this.mainImage != null) {
                e.Graphics.DrawImage(this.mainImage, drawX, 6);
                drawX += this.mainImage.Width;
            }
            // The size text is "WxH" from the chosen Size; a 6000 by 4000 size prints "6000x4000".
            // Its measured width advances drawX, so the plus sign and second icon follow it.
            if (this.mainImageSize != Size.Empty) {
                string mainSizeText = this.mainImageSize.Width + "x" + this.mainImageSize.Height;
                using (Font font = new Font(DefaultFont.FontFamily, 12f)) {
                    mainTextSize = e.Graphics.MeasureString(mainSizeText, font);
                    Point point = new Point(drawX, (int)(6f + (22f - mainTextSize.Height) / 2f));
                    // The hint is chosen on each paint from CurrentCulture.isNotAntiAlias:
                    // single-bit-per-pixel text when it returns true, ClearType grid-fit
                    // otherwise.
                    e.Graphics.TextRenderingHint = (CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SingleBitPerPixel : System.Drawing.Text.TextRenderingHint.ClearTypeGridFit);
                    e.Graphics.DrawString(mainSizeText, font, new SolidBrush(Color.FromArgb(34, 34, 34)), point);
                    drawX += (int)mainTextSize.Width;
                }
            }
            // The plus sign and second icon appear only when a second format was chosen. The
            // second size text is checked separately below and follows wherever drawX ends.
            if (this.subImage != null) {
                e.Graphics.DrawImage(CaptureResource.EU_IMG_SET_SIZE_PLUS, drawX, 6);
                drawX += CaptureResource.EU_IMG_SET_SIZE_PLUS.Width;
                e.Graphics.DrawImage(this.subImage, drawX, 6);
                drawX += this.subImage.Width;
            }
            // Nothing is drawn after this text, so drawX is not advanced past it.
            if (this.subImageSize != Size.Empty) {
                string subSizeText = this.subImageSize.Width + "x" + this.subImageSize.Height;
                using (Font font = new Font(DefaultFont.FontFamily, 12f)) {
                    subTextSize = e.Graphics.MeasureString(subSizeText, font);
                    Point point = new Point(drawX, (int)(6f + (22f - subTextSize.Height) / 2f));
                    e.Graphics.TextRenderingHint = (CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SingleBitPerPixel : System.Drawing.Text.TextRenderingHint.ClearTypeGridFit);
                    e.Graphics.DrawString(subSizeText, font, new SolidBrush(Color.FromArgb(34, 34, 34)), point);
                }
            }
        }

        /// <summary>
        /// Right clicks are ignored. Any other click arms closeWindow as the callback for the next
        /// upload. A click on the button that last raised Enter sends its value at once with that
        /// callback; a click anywhere else closes the form without sending.
        /// </summary>
        protected void mouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                return;
            }
            this.callback = new AsyncCallback(this.closeWindow);
            if (this.active == sender) {
                this.upload(sender, EventArgs.Empty);
                return;
            }
            base.Close();
        }

        /// <summary>
        /// A negative delta (wheel down) selects the next control and a positive one the previous.
        /// The last argument lets selection wrap from the end of the tab order back to the start.
        /// Selecting a button raises Enter, so scrolling also goes through onEnter and sends the
        /// newly selected value.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e) {
            base.OnMouseWheel(e);
            base.SelectNextControl(base.ActiveControl, e.Delta < 0, true, true, true);
        }

        /// <summary>
        /// Records the entered button for mouseDown, then posts upload to the message loop instead
        /// of calling it inside the Enter event. Focus handling therefore finishes before the
        /// camera action is queued.
        /// </summary>
        private void onEnter(object sender, EventArgs e) {
            this.active = sender;
            base.BeginInvoke(new EventHandler(this.upload), new object[] {
                sender,
                e
            });
        }

        /// <summary>
        /// Sends the button's tag to the camera only if it appears in the camera's current allowed
        /// list. When it is absent, nothing is sent and any armed callback stays in place for the
        /// next upload.
        /// </summary>
        private void upload(object sender, EventArgs e) {
            if (this.cameraController == null) {
                return;
            }
            BitmapButton bitmapButton = (BitmapButton)sender;
            if (bitmapButton.Tag == null) {
                return;
            }
            uint value = (uint)bitmapButton.Tag;
            EDSDK.EdsPropertyDesc imageQualityDesc = this.cameraController.CameraModel.ImageQualityDesc;
            for (int i = 0; i < imageQualityDesc.NumElements; i++) {
                // The tag is widened through ulong to long, so it is compared with the description
                // entries as a non-negative number.
                if ((long)((ulong)value) == imageQualityDesc.PropDesc[i]) {
                    // The action carries the image quality property ID and the tag value, together
                    // with whatever callback is armed; on the Enter path that callback is null.
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_ImageQuality, 0, 4, value), this.callback);
                    // Cleared at once so later uploads triggered by Enter do not reuse
                    // closeWindow.
                    this.callback = null;
                    return;
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the camera model so events stop reaching a disposed form. Removing a
        /// new delegate works because delegates compare equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.cameraController != null) {
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(this.updateList);
            }
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based scaling from a 6x12 base, a near-black background and a 310x226 client
        /// area, with layout suspended while these are applied.
        /// </summary>
        private void InitializeComponent() {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(15, 15, 15);
            base.ClientSize = new Size(310, 226);
            base.Name = "OLCSetImageQualityBase";
            this.Text = "OLCSetImageQuality";
            base.ResumeLayout(false);
        }
    }
}
