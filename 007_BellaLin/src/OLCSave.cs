/*
 * A Windows Forms control that shows and changes where the connected camera saves images, using
 * values 1, 2 and 3, each drawn with its own set of images held by an OLCWindow. After
 * setCameraController, camera property and volume events come back to the UI thread and pick the
 * shown value, the enabled state and the card or no-card images. setValueSync sends the chosen
 * value to the camera synchronously. Pressing Return asks the camera controller for a UI lock and,
 * once that succeeds, opens a modal dialog.
 */
namespace BellaLin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using static EDSDKLib.EDSDK;

    public class OLCSave : OLCItem
    {
        /// <summary>
        /// Windows key-down message ID, so that in ProcessCmdKey only the key-down of Return opens
        /// the dialog.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;

        /// <summary>
        /// Starts true until checkMediaStatus reads the camera. It picks the images for values 1
        /// and 3, makes setValueSync send 2 in place of 3, and feeds the enabled test for SaveTo
        /// events.
        /// </summary>
        private bool noCard = true;

        /// <summary>
        /// Holds the shown value and the images for each value; SaveCF and getCurrentValue read
        /// their result from it.
        /// </summary>
        private OLCWindow<uint> olc;

        /// <summary>
        /// Kept in step with olc by update and the SaveTo handler; its available values are 1 to 3.
        /// </summary>
        private PropertyList<uint> propertyList;

        private CameraController cameraController;

        /// <summary>
        /// Location key returned by addChildLocation at (0,0); it is the first element of every
        /// image registration.
        /// </summary>
        private string loc_base = "";

        private IContainer components = null;

        private bool preIsSendJpegOnly;

        /// <summary>
        /// Set while a UI lock request or the dialog is pending, so repeated Return presses do not
        /// start another one.
        /// </summary>
        private bool showDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// setCameraController must be called before any camera event arrives or before
        /// setValueSync or showSettingDialog, because those dereference cameraController.
        /// </summary>
        public OLCSave()
        {
            Initialize();
            Load += load;
        }

        /// <summary>
        /// True for values 1 and 3. It reads olc, so it reflects the shown value, which
        /// setValueSync sets before the camera has accepted it.
        /// </summary>
        public bool SaveCF
        {
            get
            {
                return olc.CurrentValue != 2;
            }
        }

        /// <summary>
        /// Registers normal, mouse-over, focused and disabled images for each of values 1 to 3
        /// under the single location, sized to this control.
        /// </summary>
        private void Initialize()
        {
            Size = new System.Drawing.Size(85, 32);
            propertyList = new PropertyList<uint>();
            propertyList.IsCyclic = true;
            mouseWheelReverse = true;
            olc = new OLCWindow<uint>();
            // Forwards this control's status changes to olc.
            StatusChanged += olc.StatusChanged;
            loc_base = olc.addChildLocation(new System.Drawing.Point(0, 0));
            olc.setOlcSize(Size);
            olc.addNormal(1, new string[] { loc_base, "EU_SAVE_CARD_N" });
            olc.addMouseOver(1, new string[] { loc_base, "EU_SAVE_CARD_R" });
            olc.addFocused(1, new string[] { loc_base, "EU_SAVE_CARD_C" });
            olc.addDisable(1, new string[] { loc_base, "EU_SAVE_CARD_D" });
            olc.addNormal(2, new string[] { loc_base, "EU_SAVE_PC_N" });
            olc.addMouseOver(2, new string[] { loc_base, "EU_SAVE_PC_R" });
            olc.addFocused(2, new string[] { loc_base, "EU_SAVE_PC_C" });
            olc.addDisable(2, new string[] { loc_base, "EU_SAVE_PC_D" });
            olc.addNormal(3, new string[] { loc_base, "EU_SAVE_PC_CARD_N" });
            olc.addMouseOver(3, new string[] { loc_base, "EU_SAVE_PC_CARD_R" });
            olc.addFocused(3, new string[] { loc_base, "EU_SAVE_PC_CARD_C" });
            olc.addDisable(3, new string[] { loc_base, "EU_SAVE_PC_CARD_D" });
            List<uint> availableList = new List<uint>();
            availableList.Add(1);
            availableList.Add(2);
            availableList.Add(3);
            propertyList.AvailableList = availableList;
            // Value 2 is shown until the camera reports its save target.
            olc.CurrentValue = 2;
        }

        /// <summary>
        /// Each call adds the two handlers again. The immediate media check draws the card state
        /// without waiting for the first event.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += propertyChangedEventHandler;
            this.cameraController.CameraModel.VolumeInfoChanged += volumeInfoChangedEventHandler;
            checkMediaStatus(this.cameraController.CameraModel);
        }

        /// <summary>
        /// Registers the icon images again for values 1 and 3 to match card presence and the
        /// JPEG-only setting, then refreshes the list.
        /// </summary>
        private void checkMediaStatus(CameraModel model)
        {
            noCard = !model.IsMediaInCamera;
            bool jpegPlusRaw = EDSDKLib.EDSDK.checkJpegPlusRaw(model.ImageQuality);
            // Value 1 switches between the NOCARD and CARD image sets depending on card presence.
            if (noCard)
            {
                olc.addNormal(1, new string[] { loc_base, "EU_SAVE_NOCARD_N" });
                olc.addMouseOver(1, new string[] { loc_base, "EU_SAVE_NOCARD_R" });
                olc.addFocused(1, new string[] { loc_base, "EU_SAVE_NOCARD_C" });
                olc.addDisable(1, new string[] { loc_base, "EU_SAVE_NOCARD_D" });
            }
            else
            {
                olc.addNormal(1, new string[] { loc_base, "EU_SAVE_CARD_N" });
                olc.addMouseOver(1, new string[] { loc_base, "EU_SAVE_CARD_R" });
                olc.addFocused(1, new string[] { loc_base, "EU_SAVE_CARD_C" });
                olc.addDisable(1, new string[] { loc_base, "EU_SAVE_CARD_D" });
            }
            // Value 3 has three image sets: no card gives PC_NOCARD; a card with OnlyTransferJpeg
            // and a JPEG+RAW quality gives PC_JPEG_CARD; anything else gives PC_CARD. For example,
            // with a card, OnlyTransferJpeg on and a quality that is not JPEG+RAW, the result is
            // PC_CARD.
            if (noCard)
            {
                olc.addNormal(3, new string[] { loc_base, "EU_SAVE_PC_NOCARD_N" });
                olc.addMouseOver(3, new string[] { loc_base, "EU_SAVE_PC_NOCARD_R" });
                olc.addFocused(3, new string[] { loc_base, "EU_SAVE_PC_NOCARD_C" });
                olc.addDisable(3, new string[] { loc_base, "EU_SAVE_PC_NOCARD_D" });
            }
            else if ((AppSettings.Default.OnlyTransferJpeg && !noCard) && jpegPlusRaw)
            {
                olc.addNormal(3, new string[] { loc_base, "EU_SAVE_PC_JPEG_CARD_N" });
                olc.addMouseOver(3, new string[] { loc_base, "EU_SAVE_PC_JPEG_CARD_R" });
                olc.addFocused(3, new string[] { loc_base, "EU_SAVE_PC_JPEG_CARD_C" });
                olc.addDisable(3, new string[] { loc_base, "EU_SAVE_PC_JPEG_CARD_D" });
            }
            else
            {
                olc.addNormal(3, new string[] { loc_base, "EU_SAVE_PC_CARD_N" });
                olc.addMouseOver(3, new string[] { loc_base, "EU_SAVE_PC_CARD_R" });
                olc.addFocused(3, new string[] { loc_base, "EU_SAVE_PC_CARD_C" });
                olc.addDisable(3, new string[] { loc_base, "EU_SAVE_PC_CARD_D" });
            }
            olc.UpdateList();
        }

        private void notifyDppOnlyJpegOnlySending()
        {
            bool isCameraSend = false;

            EDSDKLib.EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.ImageQualityDesc;
            for (int i = 0; i < cameraController.CameraModel.ImageQualityDesc.NumElements; i++)
            {
                isCameraSend |= EDSDKLib.EDSDK.checkJpegPlusRaw((uint)desc.PropDesc[i]);
            }

            bool jpegPlusRaw = EDSDKLib.EDSDK.checkJpegPlusRaw(cameraController.CameraModel.ImageQuality);
            bool isSendJpegOnly = (cameraController.CameraModel.IsMediaInCamera && olc.CurrentValue == 3 && AppSettings.Default.OnlyTransferJpeg) && jpegPlusRaw;

            bool value = !isCameraSend;
            bool sendEnable = isSendJpegOnly || value;
            if (preIsSendJpegOnly != sendEnable)
            {
                DppInterface.setJpegOnlySendingState(sendEnable);
            }
            preIsSendJpegOnly = sendEnable;
        }

        /// <summary>
        /// Events raised off the UI thread are re-posted with BeginInvoke and the handler returns,
        /// so the work runs later on the control's thread.
        /// </summary>
        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == PropID.SaveTo)
            {
                uint saveValue = (uint)e.Data;
                // The control is disabled only when movie recording is ready, the camera reports 1
                // and a card is present. In that case saveValue is already 1, so both branches
                // that force 1 keep it at 1.
                bool value = !cameraController.CameraModel.IsReadyMovieRecoad || saveValue != 1 || noCard;
                Enabled = value;
                // When TypeOfSaveTo is 1 and a card is present, the camera's own value is shown.
                // Otherwise an enabled control shows the stored AppSettings.SaveTo. For example, a
                // camera reporting 2 with no card and a stored 3 shows 3.
                if (cameraController.CameraModel.TypeOfSaveTo == 1 && !noCard)
                {
                    if (!value)
                    {
                        saveValue = 1;
                    }
                }
                else
                {
                    if (value)
                    {
                        saveValue = AppSettings.Default.SaveTo;
                    }
                    else
                    {
                        saveValue = 1;
                    }
                }
                olc.CurrentValue = saveValue;
                propertyList.CurrentValue = saveValue;
                // Media is rechecked after the value is set, so the value 1 and 3 images match the
                // card state before update repaints.
                checkMediaStatus(cameraController.CameraModel);
                update(saveValue);
            }
            // An ImageQuality change can switch the value 3 images, because the JPEG+RAW check
            // depends on the quality.
            if (e.PropertyID == PropID_ImageQuality)
            {
                checkMediaStatus(cameraController.CameraModel);
                updateButton();
                Invalidate();
            }
        }

        /// <summary>
        /// Keeps olc and propertyList on the same value, then refreshes the button and repaints.
        /// </summary>
        private void update(uint value)
        {
            olc.CurrentValue = value;
            propertyList.CurrentValue = value;
            updateButton();
            Invalidate();
        }

        private void volumeInfoChangedEventHandler(object sender, VolumeInfoChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new VolumeInfoChangedEventHandler(volumeInfoChangedEventHandler), new object[] { sender, e });
                return;
            }

            // Runs only when e.Changed is false; Invalidate is called in that case even when the
            // control is hidden.
            if (cameraController != null && !e.Changed)
            {
                checkMediaStatus(cameraController.CameraModel);
                // A stored setting of 2 sends nothing. A stored 3 with no card only shows 3 and
                // sends nothing.
                if (Visible && AppSettings.Default.SaveTo != 2 && cameraController != null)
                {
                    if (AppSettings.Default.SaveTo == 3 && noCard)
                    {
                        update(3u);
                    }
                    else
                    {
                        // The target is the stored setting, or 1 when movie recording is ready,
                        // which is also shown at once. The command is sent asynchronously only
                        // when the target differs from the camera's SaveTo. For example, a stored
                        // 1 with the camera at 2 sends 1.
                        uint value2 = AppSettings.Default.SaveTo;
                        if (cameraController.CameraModel.IsReadyMovieRecoad)
                        {
                            value2 = 1u;
                            update(1u);
                        }
                        if (value2 != cameraController.CameraModel.SaveTo)
                        {
                            cameraController.actionPerformed(new SetSaveModeCommand(cameraController.CameraModel, value2), null);
                        }
                    }
                }
                Invalidate();
            }
        }

        private bool IsReadyMovieRecoad()
        {
            if (cameraController == null)
            {
                return false;
            }
            if (!cameraController.CameraModel.IsSupportMovie)
            {
                return false;
            }
            if (cameraController.CameraModel.EvfOutputDevice != 0)
            {
                if (cameraController.CameraModel.EvfViewType == 2 || cameraController.CameraModel.EvfMode == 2)
                {
                    if (cameraController.CameraModel is CameraModelK218)
                    {
                        if (cameraController.CameraModel.EvfViewType == 2 && cameraController.CameraModel.EvfMode == 2)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Drawing is left to olc, after the base paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (olc != null)
            {
                olc.OnPaint(this, e);
            }
        }

        public uint setValueSync(uint value)
        {
            uint errorCode = 0;
            olc.CurrentValue = value;
            // The shown value stays as requested, but with no card a 3 is sent as 2. For example,
            // asking for 3 with no card shows 3 and sends 2.
            if (value == 3 && noCard)
            {
                value = 2;
            }
            // Retries every 500 ms while the camera is busy, and once more after the no-card
            // change to 2 below; any other error ends the loop and is returned. 0xC1, 0x61 and
            // 0x2 return at once.
            bool retry;
            do
            {
                // This blocks the calling thread, including every 500 ms wait and the message box.
                errorCode = cameraController.actionPerformedSync(new SetSaveModeCommand(cameraController.CameraModel, value));
                retry = errorCode == EDS_ERR_DEVICE_BUSY;
                if (errorCode != 0)
                {
                    // Runs on each failed attempt while the stored setting is 1 and there is no
                    // card. It stores and shows 2, sends 2 on the next pass and shows the message.
                    // Once the setting is saved as 2, later failures skip this branch.
                    if (AppSettings.Default.SaveTo == 1 && noCard)
                    {
                        AppSettings.Default.SaveTo = 2;
                        AppSettings.Default.Save();
                        value = 2;
                        retry = true;
                        MessageBox.Show(this, StringTable.MSG_FAIL_SAVETO, "EOS Utility");
                        olc.CurrentValue = value;
                    }
                    System.Threading.Thread.Sleep(500);
                }

                if (errorCode == 0xC1 || errorCode == 0x61 || errorCode == 0x2)
                {
                    return errorCode;
                }

            } while (retry);

            // Marks the camera ready to capture only when the camera's SaveTo now matches the
            // value that was sent.
            if (cameraController.CameraModel.IsAfterSTRIDE && cameraController.CameraModel.SaveTo == value)
            {
                cameraController.CameraModel.IsCaptureReady = true;
            }

            Invalidate();
            updateButton();

            // Returns 0 on success, or otherwise the last error code.
            return errorCode;
        }

        /// <summary>
        /// The shown value, which can differ from what was sent: 3 shown while 2 was sent with no
        /// card.
        /// </summary>
        public uint getCurrentValue()
        {
            return olc.CurrentValue;
        }

        /// <summary>
        /// Stepping through values is not supported here: prev, next, first and last do nothing,
        /// and each can* method returns false.
        /// </summary>
        public override void prev()
        {
        }

        public override void next()
        {
        }

        public override void first()
        {
        }

        public override void last()
        {
        }

        public override bool canPrev()
        {
            return false;
        }

        public override bool canNext()
        {
            return false;
        }

        public override bool canFirst()
        {
            return false;
        }

        public override bool canLast()
        {
            return false;
        }

        private void setSaveMode(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(setSaveMode), new object[] { ar });
                return;
            }

            uint errorCode = Convert.ToUInt32(ar.AsyncState);
            if ((errorCode == 0))
            {
                bool saveCF = olc.CurrentValue != 2;
                if (saveCF != AppSettings.Default.SaveCF)
                {
                    AppSettings.Default.SaveCF = saveCF;
                    AppSettings.Default.Save();
                }
                Invalidate();
            }
        }

        private void load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The flag is set before the asynchronous lock request and cleared in UILockCallback,
        /// whether or not the lock succeeded.
        /// </summary>
        public override void showSettingDialog()
        {
            if (!showDialog)
            {
                showDialog = true;
                cameraController.actionPerformed("UILock", new UILockedEventArgs(), UILockCallback);
            }
        }

        /// <summary>
        /// Re-posted to the UI thread. The dialog opens only when the lock returned 0, and the
        /// unlock is sent only in that case, after the modal dialog closes.
        /// </summary>
        private void UILockCallback(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(UILockCallback), new object[] { ar });
                return;
            }

            uint err = System.Convert.ToUInt32(ar.AsyncState);
            if (err == 0)
            {
                using (OLCSetSaveModeDlg dlg = new OLCSetSaveModeDlg())
                {
                    dlg.SetOlcSave(this);
                    dlg.SetCameraController(cameraController);
                    // Puts the dialog at this control's top-left corner in screen coordinates,
                    // which needs a non-null Parent.
                    Point p = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                    dlg.Left = p.X;
                    dlg.Top = p.Y;
                    this.Focus();
                    dlg.ShowDialog();
                }
                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
            }
            showDialog = false;
        }

        /// <summary>
        /// Return on key-down opens the setting dialog and consumes the key; all other keys go to
        /// the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (msg.Msg == WM_KEYDOWN) {
                if (keyData == Keys.Return) {
                    showSettingDialog();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
