/*
 * A base UserControl for the camera flash setting items, holding the state and camera wiring that
 * the derived controls share. setCameraController subscribes propertyChanged and
 * propertyDescChanged to the camera model's flash events. Those handlers track the target flash
 * and flash setting status, update CurrentValue, Enabled and Visible, then call the virtual
 * updateValue and updateList that subclasses override. Mouse, focus and Enter key handling move
 * Status between Normal, MouseOver, Focused and Disable, raising StatusChanged each time. A click
 * or Enter opens the subclass's showSettingDialog, and setProperty writes values back behind a
 * UILock call and the flashStatus busy flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Globalization;
using EDSDKLib;

namespace BellaLin
{
    public class OlcStrbItem : UserControl
    {
        /// <summary>
        /// Raised on every Status assignment, even when the value has not changed; subclasses hook
        /// their OLCWindow to it.
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// Backing field for Status; always set through the Status property so that StatusChanged
        /// fires and the control repaints.
        /// </summary>
        private OLCItem.ItemStatus status;

        /// <summary>
        /// When true, the control never moves to MouseOver or Focused on hover or click; the code
        /// shown never sets it, so it stays false.
        /// </summary>
        protected bool isReadOnly;


        protected CameraController cameraController;
        /// <summary>
        /// Set from camera events through CurrentValue; derived classes compare a dialog's result
        /// against it before writing.
        /// </summary>
        protected int currentValue;
        protected EDSDK.EdsPropertyDesc propertyDesc;
        protected Dictionary<int, String> propertyDictionary;
        /// <summary>
        /// CurrentValue's setter sets this to true each time.
        /// </summary>
        protected bool bUpdateIndexOnly = true;
        /// <summary>
        /// The camera property this item edits; event handlers ignore any other property id except
        /// the special cases in propertyChanged and propertyDescChanged.
        /// </summary>
        protected uint propertyID;

        #region Resource
        protected ComponentResourceManager resources;
        protected static System.Globalization.CultureInfo resourceCulture;
        #endregion

        /// <summary>
        /// Updated from PROPID_TargetFlash events in propertyChanged.
        /// </summary>
        protected int targetFlash;
        /// <summary>
        /// Starts at the enum's default value and is replaced from PROPID_StoboSettingStatus
        /// events; setProperty also sets it to LOCK.
        /// </summary>
        protected EDSDK.FlashSettingStatus flashStatus;
        /// <summary>
        /// The control that had focus when the status became ENTER, focused again when the status
        /// returns to NON.
        /// </summary>
        protected Control bkfocus;

        public OlcStrbItem()
        {
            InitializeComponent();
        }

        #region Properties
        public virtual uint PropertyID
        {
            get { return propertyID; }
            set { propertyID = value; }
        }

        public virtual EDSDK.EdsPropertyDesc PropertyDesc
        {
            get { return propertyDesc; }
        }

        public virtual int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
                // Every assignment sets the flag, including the one propertyChanged makes for this
                // item's own property.
                bUpdateIndexOnly = true;
            }
        }

        /// <summary>
        /// Any flash status other than NON counts as busy. setProperty sets LOCK itself and clears it
        /// if UILock fails; otherwise only a later change of property 8193 reports a new status that
        /// can clear it.
        /// </summary>
        public bool IsBusy { get { return (flashStatus != EDSDK.FlashSettingStatus.NON); } }

        /// <summary>
        /// This base version returns a new empty list on every read.
        /// </summary>
        public virtual List<int> AvailableList
        {
            get
            {
                return new List<int>();
            }
        }
        #endregion

        #region Controller methods
        /// <summary>
        /// Subscribes this item to the model's flash events. Calling it again without
        /// resetCameraController subscribes the handlers a second time.
        /// </summary>
        public virtual void setCameraController(CameraController controller)
        {
            this.cameraController = controller;
            if (cameraController != null)
            {
                cameraController.CameraModel.FlashPropertyChanged += propertyChanged;
                cameraController.CameraModel.FlashPropertyDescChanged += propertyDescChanged;
            }
        }

        /// <summary>
        /// Removes the handlers but keeps the controller reference, so the null checks in the mouse
        /// and key handlers still pass afterwards.
        /// </summary>
        public virtual void resetCameraController()
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.FlashPropertyChanged -= propertyChanged;
                cameraController.CameraModel.FlashPropertyDescChanged -= propertyDescChanged;
            }
        }
        #endregion

        #region CameraInterface methods
        /// <summary>
        /// Writes one value through the controller, and does nothing while IsBusy is true.
        /// </summary>
        protected virtual void setProperty(uint propID, int val)
        {
            if (IsBusy)
                return;

            // LOCK is set before the synchronous UILock call, so a second write that arrives
            // meanwhile sees IsBusy and is dropped.
            flashStatus = EDSDK.FlashSettingStatus.LOCK;
            if (cameraController.actionPerformedSync("UILock", new UILockedEventArgs()) == EDSDK.EDS_ERR_OK)
            {
                // After a successful lock, flashStatus stays LOCK when this returns.
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(propID, 0, 4, val));
            }
            else
            {
                flashStatus = EDSDK.FlashSettingStatus.NON;
            }
        }

        /// <summary>
        /// Writes several values in one locked sequence. It returns without doing anything when
        /// busy, when the two lists differ in length, or when they are empty.
        /// </summary>
        protected virtual void setProperty(List<uint> propID, List<int> val)
        {
            if (IsBusy || propID.Count != val.Count || propID.Count <= 0)
                return;

            flashStatus = EDSDK.FlashSettingStatus.LOCK;
            if (cameraController.actionPerformedSync("UILock", new UILockedEventArgs()) == EDSDK.EDS_ERR_OK)
            {
                for (int i = 0; i < propID.Count; i++)
                {
                    // Every entry except the last passes 0x8000 as the second argument and the
                    // last passes 0. With three ids the values are 0x8000, 0x8000 and 0.
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(propID[i], (i == propID.Count - 1 ? 0 : 0x8000), 4, val[i]));
                }
            }
            else
            {
                flashStatus = EDSDK.FlashSettingStatus.NON;
            }
        }
        #endregion

        #region Event methods
        protected virtual void updateValue(object sender, PropertyChangedEventArgs e)
        {
        }

        protected virtual void updateList(object sender, PropertyDescChangedEventArgs e)
        {
        }

        /// <summary>
        /// One handler receives every flash property change, and the checks below are independent
        /// ifs. Any that match the id run in order, with updateValue called last.
        /// </summary>
        protected virtual void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Marshalling happens before any field is touched, so all the state below is changed
            // only on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(propertyChanged), new object[] { sender, e });
                return;
            }
            if (e.PropertyID == EdsCFParse.PROPID_TargetFlash)
            {
                targetFlash = (int)e.Data;
            }
            if (e.PropertyID == EdsCFParse.PROPID_StoboSettingStatus)
            {
                // Data is unboxed as int and then cast to the status enum.
                flashStatus = (EDSDK.FlashSettingStatus)(int)e.Data;

                switch (flashStatus)
                {
                    case EDSDK.FlashSettingStatus.NON:
                        {
                            if (bkfocus != null)
                            {
                                bkfocus.Focus();
                            }
                            break;
                        }
                    case EDSDK.FlashSettingStatus.ENTER:
                        {
                            // ActiveControl is null when no child has focus, so the control itself
                            // is saved when it holds focus directly.
                            bkfocus = ActiveControl;
                            if ((bkfocus == null) && (Focused))
                            {
                                bkfocus = this;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
                
            if (e.PropertyID == PropertyID)
            {
                // Goes through the property so that bUpdateIndexOnly is set as well.
                CurrentValue = (int)e.Data;
            }

            if (cameraController != null)
            {
                updateValue(sender, e);
            }
        }

        /// <summary>
        /// Handles changes to the list of allowed values. For this item's own property it stores
        /// the description, sets Enabled and Visible, and passes the list to updateList.
        /// </summary>
        protected virtual void propertyDescChanged(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == PropertyID && cameraController != null)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChanged), new object[] { sender, e });
                    return;
                }
                propertyDesc = e.PropertyDesc;
                // With only one allowed value there is nothing to choose, so the item is disabled.
                // With none it is also hidden: 1 element gives visible and disabled, 0 gives
                // hidden.
                Enabled = e.PropertyDesc.NumElements > 1;
                Visible = e.PropertyDesc.NumElements > 0;
                // Because Enabled is set from inside this class, the new Enabled below runs, so
                // Status drops to Disable or comes back from it.
                updateList(sender, new PropertyDescChangedEventArgs(PropertyID, e.PropertyDesc));
            }
            // The item bound to PROPID_FlashComp also forwards PROPID_FEB lists to updateList,
            // under the PROPID_FEB id.
            if (EdsCFParse.PROPID_FlashComp == PropertyID)
            {
                if (e.PropertyID == EdsCFParse.PROPID_FEB && cameraController != null)
                {
                    if (InvokeRequired)
                    {
                        BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChanged), new object[] { sender, e });
                        return;
                    }
                    updateList(sender, new PropertyDescChangedEventArgs(EdsCFParse.PROPID_FEB, e.PropertyDesc));
                }
            }
        }
        #endregion

        #region definition of virtual methods

        /// <summary>
        /// Hides Control.Enabled, so only calls made through an OlcStrbItem reference keep Status
        /// in step; a call through a Control reference sets base.Enabled alone.
        /// </summary>
        new public bool Enabled
        {
            get
            {
                return base.Enabled;
            }

            set 
            {
                base.Enabled = value;

                if (!value)
                {
                    Status = OLCItem.ItemStatus.Disable;
                }
                else
                {
                    // Re-enabling restores Normal only from Disable, so any other state is left as
                    // it is.
                    if (Status == OLCItem.ItemStatus.Disable)
                    {
                        Status = OLCItem.ItemStatus.Normal;
                    }
                }
            }
        }

        public OLCItem.ItemStatus Status
        {
            get 
            {
                return status;
            }

            set 
            {
                status = value;

                if (StatusChanged != null)
                    StatusChanged(this, new EventArgs());

                // Repaints so the subclass's OLCWindow draws the new state.
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A click focuses the item only from Normal or MouseOver, but the dialog below opens
            // whenever a controller is set, whatever the status.
            if (Status == OLCItem.ItemStatus.Normal || Status == OLCItem.ItemStatus.MouseOver)
            {
                if (!isReadOnly)
                {
                    Status = OLCItem.ItemStatus.Focused;
                }
            }

            if (cameraController != null)
                showSettingDialog();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (Status == OLCItem.ItemStatus.Normal && !isReadOnly)
            {
                Status = OLCItem.ItemStatus.MouseOver;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving resets only the hover state, so Focused stays as it is.
            if (Status == OLCItem.ItemStatus.MouseOver)
            {
                Status = OLCItem.ItemStatus.Normal;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if(Enabled)
                Status = OLCItem.ItemStatus.Focused;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            // Losing focus sets Normal from any enabled state, MouseOver included.
            if (Enabled)
                Status = OLCItem.ItemStatus.Normal;
        }

        public virtual void showSettingDialog()
        {
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with KeyCode drops the modifier bits, so Shift+Enter or Ctrl+Enter is
            // treated like Enter.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Return:
                    if (cameraController != null)
                        showSettingDialog();
                    // Enter is reported as handled even without a controller, so the form never
                    // receives it as a dialog key.
                    return true;
                default:
                    break;
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OlcStrbItem
            // 
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
