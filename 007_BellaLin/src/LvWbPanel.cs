/*
 * Runs a live-view white-balance panel. It mirrors the camera model's white-balance properties
 * into the combo box, the Kelvin box and the click-WB button, and writes the user's choices back
 * through cameraController.actionPerformed using "setproperty" or "getproperty".
 * setCameraController subscribes to the model's events; nearly every method uses cameraController
 * without a null check, so they rely on that call having supplied one. Each event handler re-posts
 * itself to the UI thread with BeginInvoke, then calls updateList and settingEnabled to enable or
 * disable controls. The static selectDest picks the stored slot a click white balance goes to
 * (Manual or PC1–PC5), and LinkCheck decides whether setWB pushes live-view white-balance changes
 * to the shooting white balance. Busy errors from the asynchronous writes show a warning, which
 * timer1 later clears.
 */
using EDSDKLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class LvWbPanel : UserControl
    {
        /// <summary>
        /// Caption written when the caption box is empty. autoClickDest also searches for it to
        /// pick a PC slot whose stored caption equals this text.
        /// </summary>
        private const String defaultCaption = "LV_ClickWB";

        private CameraController cameraController;
        /// <summary>
        /// Checked state of btnClick saved while a camera job has it disabled, and restored once
        /// the job handler sees the button enabled again.
        /// </summary>
        private bool preBtnChecked;

        /// <summary>
        /// -1 means no click-WB destination is chosen. Other values are the menu Tag values (0x0006
        /// Manual, 0x000a–0x000c and 0x0014–0x0015 for PC1–PC5) or the dialog's WhiteBalance.
        /// Because the field is static, the choice is shared by every panel instance and kept for
        /// the life of the process.
        /// </summary>
        private static int selectDest = -1;
        /// <summary>
        /// Static link flag toggled by the checkbox. Because it is static, toggling it in one panel
        /// changes every panel.
        /// </summary>
        private static bool linkCheck = true;
        /// <summary>
        /// Set when EvfMode is 2, in setCameraController and on PropID_Evf_Mode changes.
        /// </summary>
        private static bool movie = false;
        /// <summary>
        /// Reads true whenever movie is true, whatever linkCheck holds. For example, linkCheck
        /// false and movie true gives true. The setter writes only linkCheck, so setting false in
        /// movie mode still reads back true.
        /// </summary>
        public static bool LinkCheck 
        {
            get { return linkCheck || movie; }
            set { linkCheck = value;  }
        }

        public LvWbPanel()
        {
            InitializeComponent();
            
        }
        /// <summary>
        /// Raised only through dispUserMessage. The warning event also receives an empty string
        /// from timer1_Tick, which clears the shown message.
        /// </summary>
        public event LVDispUserMessageHandler dispUserMessageForMessage;
        public event LVDispUserMessageHandler dispUserMessageForWarning;
        private enum UserMessageType
        {
            Message,
            Warning,
        };
        /// <summary>
        /// Proxies btnClick's toggle state. Setting it changes only the button's look and does not
        /// run btnClick_Click.
        /// </summary>
        public bool Checked
        {
            get { return btnClick.Checked; }
            set { btnClick.Checked = value; }
        }

        /// <summary>
        /// Exposes the Kelvin box under its TextBox type, so callers can read or edit its text
        /// without using LVColorTemp's own methods.
        /// </summary>
        public TextBox TextKelvin
        {
            get { return textKelvin; }
        }

        /// <summary>
        /// Writes back the live-view white balance and color temperatures recorded by SaveEvfWB,
        /// but only while unlinked and with ImageMode false. -1 and 0 mean "nothing saved". The
        /// saved color temperature is compared with each of the four live-view color temperatures
        /// and written only where they differ. For example, saved 5200 with EvfColorTemperature
        /// 5200 and EvfColorTemperature2 4000 sends only the 0x205u write.
        /// </summary>
        public void CheckEvfWB()
        {
            if (!LinkCheck && cameraController.CameraModel.ImageMode == false)
            {
                int prevWB = cameraController.CameraModel.PreviousEvfWhiteBalance;
                if (prevWB != -1)
                {
                    if (prevWB != cameraController.CameraModel.EvfWhiteBalance)
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(EDSDK.PropID_Evf_WhiteBalance, 0, 4, prevWB));
                    }
                }
                uint prevColorTemperature = cameraController.CameraModel.PreviousEvfColorTemperature;
                if (prevColorTemperature != 0)
                {
                    if (prevColorTemperature != cameraController.CameraModel.EvfColorTemperature)
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(EDSDK.PropID_Evf_ColorTemperature, 0, 4, prevColorTemperature));
                    }
                    if (prevColorTemperature != cameraController.CameraModel.EvfColorTemperature2)
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(0x205u, 0, 4, prevColorTemperature));
                    }
                    if (prevColorTemperature != cameraController.CameraModel.EvfColorTemperature3)
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(0x206u, 0, 4, prevColorTemperature));
                    }
                    if (prevColorTemperature != cameraController.CameraModel.EvfColorTemperature4)
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(0x207u, 0, 4, prevColorTemperature));
                    }
                }
            }
            // The reset sits outside the condition, so the saved values are dropped even when
            // linked. A saved value is therefore applied at most once.
            cameraController.CameraModel.PreviousEvfWhiteBalance = -1;
            cameraController.CameraModel.PreviousEvfColorTemperature = 0;
        }
        /// <summary>
        /// Called each time the live-view white balance changes. Each call overwrites the saved
        /// pair with the current values, so CheckEvfWB restores the latest ones and not the first.
        /// </summary>
        public void SaveEvfWB()
        {
            if (!LinkCheck && cameraController.CameraModel.ImageMode == false)
            {
                cameraController.CameraModel.PreviousEvfWhiteBalance = cameraController.CameraModel.EvfWhiteBalance;
                cameraController.CameraModel.PreviousEvfColorTemperature = cameraController.CameraModel.EvfColorTemperature;
            }
        }

        /// <summary>
        /// Subscribes the panel to the model's property, description, capture, job and AF events,
        /// then wires the combo and Kelvin box to the same controller. updateList runs immediately
        /// so the enabled state matches the current description before any event arrives.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(propertyDescChangedEventHandler);
                this.cameraController.CameraModel.TakePictureResult += new TakePictureResultEventHandler(takePictureResultEventHandler);
                this.cameraController.CameraModel.JobStatusChanged   += new StateEventHandler(cameraJobStatusChangedEventHandler);
                this.cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(afOnResult);
                
                comboWB.SetCameraController(cameraController);
                comboWB.LVWhiteBalanceChange += new LVWhiteBalanceChangeEventHandler(lvWhiteBalanceChanged);
                textKelvin.SetCameraController(cameraController);

                updateList(this.cameraController.CameraModel.WhiteBalanceDesc);
                // In movie mode, movie is set before checkBoxLinkReleaseAction runs. LinkCheck
                // therefore reads true inside that method, so it ticks the box and pushes the
                // live-view WB. The checkbox is then locked.
                if (this.cameraController.CameraModel.EvfMode == 2)
                {
                    movie = true;
                    if (!linkCheck)
                    {
                        this.checkBoxLinkReleaseAction();
                    }
                    this.checkBoxLinkRelease.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Applies a combo change to the shooting white balance only while LinkCheck is true. When
        /// unlinked, this handler does nothing.
        /// </summary>
        private void lvWhiteBalanceChanged(Object sender, LVWhiteBalanceChangeEventArgs e)
        {
            if (LinkCheck)
            {
                setWB(e.WhiteBalance);
            }
        }


        /// <summary>
        /// Each branch first tests the property ID, then re-posts the whole call to the UI thread
        /// and returns. On re-entry the same test passes again and the branch does its work on the
        /// UI thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Evf_WhiteBalance)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // The live-view value is saved before the icon refresh. updatePCWB(false) leaves
                // the caption text as it is.
                SaveEvfWB();
                updatePCWB(false);
            }
            if (e.PropertyID == EDSDK.PropID_WhiteBalance)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // Passes the model's own shooting WB to setWB. For a value without the 0x8000 bit,
                // setWB finds it equal to WB and skips the write, so this does not echo back to
                // the camera.
                setWB(cameraController.CameraModel.WB);
            }
            if (e.PropertyID == EDSDK.PropID_Evf_ClickWBCoeffs)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                if (LinkCheck)
                {
                   setWB(cameraController.CameraModel.EvfWhiteBalance);
                }
            }
            // These are the same two IDs setWB writes click-WB data to. When they change, the
            // caption is reloaded from the stored slot data.
            if ((e.PropertyID == 0x01000104u) ||
                (e.PropertyID == 0x01000101u)){
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                updatePCWB(true);
            }
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // Data equal to 2 means movie mode. Any other value clears movie, so LinkCheck
                // falls back to linkCheck.
                movie = ((uint)e.Data == 2);

                // The checkbox is synchronised here only for cameras without
                // IsSupportVirtualMovieCtrl. When entering movie mode while unlinked, the full
                // link action runs instead of only ticking the box.
                if (!cameraController.CameraModel.IsSupportVirtualMovieCtrl)
                {
                    if (movie && !linkCheck)
                    {
                        this.checkBoxLinkReleaseAction();
                    }
                    else
                    {
                        checkBoxLinkRelease.Checked = LinkCheck;
                    }
                }
                updateList(cameraController.CameraModel.WhiteBalanceDesc);
                
            }
            
            // Unchecks the click button and re-evaluates enablement. For non-zero data, the button
            // is then forced off. This must follow updateList, or updateList would turn it back
            // on.
            if (e.PropertyID == 0x0100030Fu)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                Checked = false;
                updateList(cameraController.CameraModel.WhiteBalanceDesc);
                if ((uint)e.Data != 0) btnClickWBEnabled(false);
            }

            if (e.PropertyID == EDSDK.PropID_LensStatus)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // Reacts only when Data is 1. If LensID still reads 0, the handler pauses 100 ms
                // on the UI thread before refreshing.
                if ((uint)e.Data == 1)
                {
                    if (cameraController.CameraModel.LensID == 0)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    updateList(cameraController.CameraModel.WhiteBalanceDesc);
                }
            }
        }

        /// <summary>
        /// Uses the description carried by the event rather than the model's WhiteBalanceDesc.
        /// </summary>
        private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_WhiteBalance)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
                    return;
                }
                updateList(e.PropertyDesc);
            }
        }
		
        /// <summary>
        /// JobStatus 1 disables the click button and the checkbox. Any other status re-runs
        /// updateList, which re-enables them as the description allows.
        /// </summary>
        private void cameraJobStatusChangedEventHandler(Object sender, StateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(cameraJobStatusChangedEventHandler), new object[] { sender, e });
                return;
            }
            if (cameraController.CameraModel.JobStatus == 1)
            {
                btnClick.Enabled = false;
                checkBoxLinkRelease.Enabled = false;
            }
            else
            {
                updateList(cameraController.CameraModel.WhiteBalanceDesc);

            }

            // Outside movie mode the checkbox is resynchronised with LinkCheck. In movie mode it
            // is left as setCameraController or updateValue set it.
            if (cameraController.CameraModel.EvfMode != 2)
            {
                checkBoxLinkRelease.Checked = LinkCheck;
            }

            // Saves and clears the button's state while it is disabled, then restores it once
            // enabled. For example, checked before a job gives preBtnChecked true and Checked
            // false; when the job ends and the button is enabled again, Checked becomes true.
            if(!btnClick.Enabled) {
                preBtnChecked = Checked;
                Checked = false;
            }
            else {
                Checked = preBtnChecked;
            }

            this.Invalidate();

        }

        private void afOnResult(object sender, VirtualCameraEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VirtualCameraEventHandler(afOnResult), new object[] { sender, e });
                return;
            }
            updateList(cameraController.CameraModel.WhiteBalanceDesc);
        }

     
        /// <summary>
        /// The controls are enabled only when the description lists at least 2 values and the
        /// camera is neither in bulb nor AF-on. For example, NumElements 1 disables them. When
        /// disabled, the click button is also unchecked.
        /// </summary>
        private void updateList(EDSDK.EdsPropertyDesc desc)
        {

            bool isHaveElement = ((desc.NumElements >= 2 && !cameraController.CameraModel.IsBulb && !cameraController.CameraModel.IsAFOn));

            if (!isHaveElement)
            {
                Checked = false;
            }
            settingEnabled(isHaveElement);

        }


        /// <summary>
        /// The checkbox's own Enabled depends only on EvfMode, not on enable. It sits in panel4,
        /// though, and a child of a disabled WinForms container is disabled as well.
        /// </summary>
        private void settingEnabled(Boolean enable)
        {
            panel1.Enabled = enable;
            panel2.Enabled = enable;
            panel3.Enabled = enable;
            
            btnClickWBEnabled(enable);

            if (cameraController.CameraModel.EvfMode != 2)
            {
                checkBoxLinkRelease.Enabled = true;
            }
            else
            {
                checkBoxLinkRelease.Enabled = false;
            }
            bitmapButtonPCWB.Enabled = enable;
            panel4.Enabled = enable;
            
        }

        /// <summary>
        /// Enables the click button only when CreativeFilter is 0 or 0x1000 and the lens is not a
        /// VR lens. In every other case it is forced off, whatever isEnable says.
        /// </summary>
        private void btnClickWBEnabled(Boolean isEnable)
        {
            if ((cameraController.CameraModel.CreativeFilter == 0) || (cameraController.CameraModel.CreativeFilter == 0x1000))
            {
                if (!VRLensUtilty.IsVRLens(cameraController.CameraModel))
                {
                    btnClick.Enabled = isEnable;
                }
                else {
                    btnClick.Enabled = false;
                }
            }
            else
            {
                btnClick.Enabled = false;
            }
        }
		
        /// <summary>
        /// After each capture result, enablement is re-evaluated from the model's current
        /// description.
        /// </summary>
        protected void takePictureResultEventHandler(object sender, TakePictureResultEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new TakePictureResultEventHandler(takePictureResultEventHandler), new object[] { sender, e });
                return;
            }
            updateList(cameraController.CameraModel.WhiteBalanceDesc);
        }

        /// <summary>
        /// Builds a fresh context menu on each click. Cameras that support manual white balance get
        /// one Manual item tagged 0x0006. The others get PC1–PC5 tagged 0x000a, 0x000b, 0x000c,
        /// 0x0014 and 0x0015. selectPCWB copies the Tag into selectDest.
        /// </summary>
        private void bitmapButtonPCWB_Click(object sender, EventArgs e)
        {
            ContextMenuStrip pcMenu = new ContextMenuStrip();
            if (cameraController.CameraModel.IsSupportManualWhiteBalance)
            {
                ToolStripMenuItem itemManual = new ToolStripMenuItem();
                itemManual.Name = "itemManual";
                itemManual.Tag = 0x0006;
                itemManual.Size = new Size(140, 22);
                itemManual.Text = StringTable.STR_WB_MANUAL;

                pcMenu.Items.AddRange(new ToolStripMenuItem[]{
                    itemManual});

                this.Name = "contextMalual";
            }
            else
            {
                ToolStripMenuItem itemPC1 = new ToolStripMenuItem();
                itemPC1.Name = "itemPC1";
                itemPC1.Tag = 0x000a;
                itemPC1.Size = new Size(140, 22);
                itemPC1.Text = "PC1";

                ToolStripMenuItem itemPC2 = new ToolStripMenuItem();
                itemPC2.Name = "itemPC2";
                itemPC2.Tag = 0x000b;
                itemPC2.Size = new Size(140, 22);
                itemPC2.Text = "PC2";

                ToolStripMenuItem itemPC3 = new ToolStripMenuItem();
                itemPC3.Name = "itemPC3";
                itemPC3.Tag = 0x000c;
                itemPC3.Size = new Size(140, 22);
                itemPC3.Text = "PC3";

                ToolStripMenuItem itemPC4 = new ToolStripMenuItem();
                itemPC4.Name = "itemPC4";
                itemPC4.Tag = 0x0014;
                itemPC4.Size = new Size(140, 22);
                itemPC4.Text = "PC4";

                ToolStripMenuItem itemPC5 = new ToolStripMenuItem();
                itemPC5.Name = "itemPC5";
                itemPC5.Tag = 0x0015;
                itemPC5.Size = new Size(140, 22);
                itemPC5.Text = "PC5";

                pcMenu.Items.AddRange(new ToolStripMenuItem[]{
                    itemPC1,
				    itemPC2,
				    itemPC3,
				    itemPC4,
				    itemPC5});

                this.Name = "contextMalual";
            }
            pcMenu.ItemClicked += new ToolStripItemClickedEventHandler(selectPCWB);
            // The button is a child of panel3, so its Left and Bottom are converted from panel3
            // coordinates. The menu opens just under the button.
            pcMenu.Show(panel3.PointToScreen(new Point(bitmapButtonPCWB.Left, bitmapButtonPCWB.Bottom)));

        }
		
        /// <summary>
        /// The cast needs Tag to hold a boxed int, which every menu item built above does.
        /// </summary>
        private void selectPCWB(object sender, ToolStripItemClickedEventArgs e)
        {
            selectDest = (int)e.ClickedItem.Tag;
            updatePCWB(true);
        }
		
        /// <summary>
        /// Swaps the PC button's five images to match selectDest and, when setCaption is true,
        /// loads that slot's stored caption into textBox1. For -1 and Manual the text box is
        /// disabled and no caption is written. A selectDest that matches no case keeps the current
        /// images and leaves the box enabled. For example, 0x000b with setCaption true and an empty
        /// PcWbData2 caption ends with "LV_ClickWB".
        /// </summary>
        private void updatePCWB(bool setCaption)
        {
            // Clearing first means a slot with no stored caption leaves the box empty, and the
            // fallback below then fills it.
            if (setCaption) textBox1.Text = string.Empty;
            textBox1.Enabled = true;
            switch (selectDest)
            {
                case -1:
                    bitmapButtonPCWB.ImageClicked = LiveViewResource.EU_LVWB_NON_C;
                    bitmapButtonPCWB.ImageDisabled = LiveViewResource.EU_LVWB_NON_D;
                    bitmapButtonPCWB.ImageFocused = LiveViewResource.EU_LVWB_NON_FO;
                    bitmapButtonPCWB.ImageMouseOver = LiveViewResource.EU_LVWB_NON_R;
                    bitmapButtonPCWB.ImageNormal = LiveViewResource.EU_LVWB_NON_N;
                    // Clearing setCaption here stops the default caption from being written when
                    // no destination is chosen.
                    setCaption = false;
                    textBox1.Enabled = false;
                    break;
                case 0x0006:        // Manual
                    bitmapButtonPCWB.ImageClicked = LiveViewResource.EU_LVWB_MWB_C;
                    bitmapButtonPCWB.ImageDisabled = LiveViewResource.EU_LVWB_MWB_D;
                    bitmapButtonPCWB.ImageFocused = LiveViewResource.EU_LVWB_MWB_FO;
                    bitmapButtonPCWB.ImageMouseOver = LiveViewResource.EU_LVWB_MWB_R;
                    bitmapButtonPCWB.ImageNormal = LiveViewResource.EU_LVWB_MWB_N;
                    textBox1.Enabled = false;
                    setCaption = false;
                    break;
                case 0x000a:        // PC1
                    bitmapButtonPCWB.ImageClicked = LiveViewResource.EU_LVWB_PC1_C;
                    bitmapButtonPCWB.ImageDisabled = LiveViewResource.EU_LVWB_PC1_D;
                    bitmapButtonPCWB.ImageFocused = LiveViewResource.EU_LVWB_PC1_FO;
                    bitmapButtonPCWB.ImageMouseOver = LiveViewResource.EU_LVWB_PC1_R;
                    bitmapButtonPCWB.ImageNormal = LiveViewResource.EU_LVWB_PC1_N;
                    if (setCaption) textBox1.Text = cameraController.CameraModel.PcWbData1.szCaption;
                    break;
                case 0x000b:        // PC2
                    bitmapButtonPCWB.ImageClicked = LiveViewResource.EU_LVWB_PC2_C;
                    bitmapButtonPCWB.ImageDisabled = LiveViewResource.EU_LVWB_PC2_D;
                    bitmapButtonPCWB.ImageFocused = LiveViewResource.EU_LVWB_PC2_FO;
                    bitmapButtonPCWB.ImageMouseOver = LiveViewResource.EU_LVWB_PC2_R;
                    bitmapButtonPCWB.ImageNormal = LiveViewResource.EU_LVWB_PC2_N;
                    if (setCaption) textBox1.Text = cameraController.CameraModel.PcWbData2.szCaption;
                    break;
                case 0x000c:        // PC3
                    bitmapButtonPCWB.ImageClicked = LiveViewResource.EU_LVWB_PC3_C;
                    bitmapButtonPCWB.ImageDisabled = LiveViewResource.EU_LVWB_PC3_D;
                    bitmapButtonPCWB.ImageFocused = LiveViewResource.EU_LVWB_PC3_FO;
                    bitmapButtonPCWB.ImageMouseOver = LiveViewResource.EU_LVWB_PC3_R;
                    bitmapButtonPCWB.ImageNormal = LiveViewResource.EU_LVWB_PC3_N;
                    if (setCaption) textBox1.Text = cameraController.CameraModel.PcWbData3.szCaption;
                    break;
                case 0x0014:        // PC4
                    bitmapButtonPCWB.ImageClicked = LiveViewResource.EU_LVWB_PC4_C;
                    bitmapButtonPCWB.ImageDisabled = LiveViewResource.EU_LVWB_PC4_D;
                    bitmapButtonPCWB.ImageFocused = LiveViewResource.EU_LVWB_PC4_FO;
                    bitmapButtonPCWB.ImageMouseOver = LiveViewResource.EU_LVWB_PC4_R;
                    bitmapButtonPCWB.ImageNormal = LiveViewResource.EU_LVWB_PC4_N;
                    if (setCaption) textBox1.Text = cameraController.CameraModel.PcWbData4.szCaption;
                    break;
                case 0x0015:        // PC5
                    bitmapButtonPCWB.ImageClicked = LiveViewResource.EU_LVWB_PC5_C;
                    bitmapButtonPCWB.ImageDisabled = LiveViewResource.EU_LVWB_PC5_D;
                    bitmapButtonPCWB.ImageFocused = LiveViewResource.EU_LVWB_PC5_FO;
                    bitmapButtonPCWB.ImageMouseOver = LiveViewResource.EU_LVWB_PC5_R;
                    bitmapButtonPCWB.ImageNormal = LiveViewResource.EU_LVWB_PC5_N;
                    if (setCaption) textBox1.Text = cameraController.CameraModel.PcWbData5.szCaption;
                    break;
            }

            if (setCaption && String.IsNullOrEmpty(textBox1.Text))
            {
                textBox1.Text = defaultCaption;
            }
            // Every refresh also resynchronises the checkbox and the Kelvin box's link state with
            // LinkCheck.
            checkBoxLinkRelease.Checked = LinkCheck;
            textKelvin.SetEvfLink(LinkCheck);

            bitmapButtonPCWB.Invalidate();

            this.Invalidate(); 

        }
		
        /// <summary>
        /// Opens the destination dialog only when none is chosen and the panel still exists.
        /// Cancelling unchecks the click button and leaves selectDest at -1. On OK,
        /// updatePCWB(true) fills the caption from the slot, and the dialog's own caption then
        /// replaces it.
        /// </summary>
        private void selectClickDestination()
        {
            if ((selectDest == -1) && (!this.IsDisposed))
            {
                SimpleCustomWhiteBalanceDlg dlg = new SimpleCustomWhiteBalanceDlg();
                dlg.SetCameraController(cameraController);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    btnClick.Checked = false;
                    return;
                }
                selectDest = dlg.WhiteBalance;
                updatePCWB(true);

                String str = dlg.Caption;
                // An empty dialog caption falls back to the default for every destination except 6
                // (Manual), where it stays empty.
                if (String.IsNullOrEmpty(str) && (selectDest != 6))
                {
                    str = defaultCaption;
                }
                textBox1.Text = str;
            }
        }
		
        /// <summary>
        /// Runs on Load. For cameras without manual white balance and with no destination chosen,
        /// the first slot whose caption equals defaultCaption wins; otherwise it takes the first
        /// slot whose Valid is 0, checking PC1 to PC5 in order. If every slot fails, selectDest
        /// stays -1. For example, PC1 with caption "X" and PC2 with "LV_ClickWB" picks 0x000b, even
        /// if PC3 is invalid.
        /// </summary>
        private void autoClickDest()
        {
            if (cameraController != null)
            {
                if (selectDest == -1 && !cameraController.CameraModel.IsSupportManualWhiteBalance)
                {
                    if (cameraController.CameraModel.PcWbData1.szCaption == defaultCaption)
                    {
                        selectDest = 0x000a;
                    }
                    else if (cameraController.CameraModel.PcWbData2.szCaption == defaultCaption)
                    {
                        selectDest = 0x000b;
                    }
                    else if (cameraController.CameraModel.PcWbData3.szCaption == defaultCaption)
                    {
                        selectDest = 0x000c;
                    }
                    else if (cameraController.CameraModel.PcWbData4.szCaption == defaultCaption)
                    {
                        selectDest = 0x0014;
                    }
                    else if (cameraController.CameraModel.PcWbData5.szCaption == defaultCaption)
                    {
                        selectDest = 0x0015;
                    }
                    else if (cameraController.CameraModel.PcWbData1.Valid == 0)
                    {
                        selectDest = 0x000a;
                    }
                    else if (cameraController.CameraModel.PcWbData2.Valid == 0)
                    {
                        selectDest = 0x000b;
                    }
                    else if (cameraController.CameraModel.PcWbData3.Valid == 0)
                    {
                        selectDest = 0x000c;
                    }
                    else if (cameraController.CameraModel.PcWbData4.Valid == 0)
                    {
                        selectDest = 0x0014;
                    }
                    else if (cameraController.CameraModel.PcWbData5.Valid == 0)
                    {
                        selectDest = 0x0015;
                    }
                }
            }
            // The icons and caption are refreshed even when no controller is set.
            updatePCWB(true);
        }
		
        /// <summary>
        /// Values with bit 0x8000 set take the click-WB path. It may open the destination dialog,
        /// then writes the live-view click coefficients into the chosen slot and switches the
        /// shooting white balance to that slot. Other values are copied to the shooting white
        /// balance and, when linked, the matching color temperature is mirrored too.
        /// </summary>
        private void setWB(int evfWB)
        {
            if ((evfWB & 0x8000) != 0)
            {
            // Click WB
                if (selectDest == -1)
                {
                    selectClickDestination();
                }

                // A destination that is still -1 means the dialog was cancelled or the panel is
                // disposed. In movie mode, with the live-view WB still in click mode, the shooting
                // WB is written back to the live-view WB.
                if (selectDest == -1)
                {
                    // Recovery Not Click
                    if ((cameraController.CameraModel.EvfMode == 2)
                            && ((cameraController.CameraModel.EvfWhiteBalance & 0x8000) != 0))
                    {
                        cameraController.actionPerformed("setproperty",
                            new PropertyChangedEventArgs(EDSDK.PropID_Evf_WhiteBalance, 0, 4, cameraController.CameraModel.WB));
                    }
                    return;
                }
                // Takes the model's current live-view click coefficients, stamps them with the
                // caption box text and marks them valid before they are sent.
                EDSDK.EdsUsersetData usersetData = cameraController.CameraModel.EvfClickWBCoeffs;
                // Do with the Client Caption if it is empty.
                if (string.IsNullOrEmpty(textBox1.Text) == true)
                {
                    textBox1.Text = defaultCaption;
                }
                usersetData.szCaption = textBox1.Text;
                usersetData.Valid = 1;

                // Turns selectDest into a slot index: 10 (0x000a) gives 1, 11 gives 2, 12 gives 3,
                // 20 (0x0014) gives 4 and 21 (0x0015) gives 5. Any other value, including Manual's
                // 6, leaves 0.
                int dest = 0;
                switch (selectDest)
                {
                    case 10: dest = 1; break;
                    case 11: dest = 2; break;
                    case 12: dest = 3; break;
                    case 20: dest = 4; break;
                    case 21: dest = 5; break;
                }

                // Manual cameras get the coefficients, with the caption cleared, converted by
                // ConvertMWB and sent with parameter 1, and white balance is then set to 6. The
                // data write is queued before the mode change, and both callbacks report a busy
                // camera.
                if (cameraController.CameraModel.IsSupportManualWhiteBalance)
                {
                    usersetData.szCaption = "";
                    byte[] data = EDSDK.ConvertMWB(usersetData);
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(0x01000104u, 1, data.Length, data),
                        new AsyncCallback(manualWhiteBalanceDataCallback));
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_WhiteBalance, 0, 4, 6),
                        new AsyncCallback(whiteBalanceModeCallback));
                }
                else {
                    // The whole struct is written to the slot index computed above, then white
                    // balance is set to selectDest, so the camera uses the slot just written.
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(0x01000101u, dest, Marshal.SizeOf(usersetData), usersetData),
                        new AsyncCallback(manualWhiteBalanceDataCallback));
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_WhiteBalance, 0, 4, selectDest),
                        new AsyncCallback(whiteBalanceModeCallback));
                }
            }
            else
            {
            // WB other than Click WB
                if (evfWB != cameraController.CameraModel.WB )
                {
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_WhiteBalance, 0, 4, evfWB));
                }
                // Mirrors color temperature only when the Kelvin box has text and the link
                // checkbox is ticked. Modes 9, 24, 25 and 26 each copy their live-view color
                // temperature into both the shooting property and the live-view property when the
                // two differ. For example, mode 24 with 5000 against 5600 writes 5600 to
                // PropID_ColorTemperature2 and to 0x205u.
                if (textKelvin.Text.Length != 0)
                {
                    UInt32 kelvin = UInt32.Parse(textKelvin.Text);
                    if (checkBoxLinkRelease.Checked)
                    {
                        switch (evfWB)
                        {
                            case 9: 
                                if (cameraController.CameraModel.ColorTemperature != cameraController.CameraModel.EvfColorTemperature)
                                {
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(EDSDK.PropID_ColorTemperature, 0, 4, cameraController.CameraModel.EvfColorTemperature));
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(EDSDK.PropID_Evf_ColorTemperature, 0, 4, cameraController.CameraModel.EvfColorTemperature));
                                }
                                break;
                            case 24: 
                                if (cameraController.CameraModel.ColorTemperature2 != cameraController.CameraModel.EvfColorTemperature2)
                                {
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(EDSDK.PropID_ColorTemperature2, 0, 4, cameraController.CameraModel.EvfColorTemperature2));
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(0x205u, 0, 4, cameraController.CameraModel.EvfColorTemperature2));
                                }
                                break;
                            case 25: 
                                if (cameraController.CameraModel.ColorTemperature3 != cameraController.CameraModel.EvfColorTemperature3) 
                                {
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(EDSDK.PropID_ColorTemperature3, 0, 4, cameraController.CameraModel.EvfColorTemperature3));
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(0x206u, 0, 4, cameraController.CameraModel.EvfColorTemperature3));
                                }
                                break;
                            case 26: 
                                if (cameraController.CameraModel.ColorTemperature4 != cameraController.CameraModel.EvfColorTemperature4)
                                {
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(EDSDK.PropID_ColorTemperature4, 0, 4, cameraController.CameraModel.EvfColorTemperature4));
                                    cameraController.actionPerformed("setproperty",
                                        new PropertyChangedEventArgs(0x207u, 0, 4, cameraController.CameraModel.EvfColorTemperature4));
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// AsyncState carries the result code of the data write. A busy result shows the click-WB
        /// failure warning and starts timer1, which clears it after its 2000 ms interval.
        /// </summary>
        private void manualWhiteBalanceDataCallback(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(manualWhiteBalanceDataCallback), new object[] { ar });
                return;
            }
            if (Convert.ToUInt32(ar.AsyncState) == EDSDK.EDS_ERR_DEVICE_BUSY)
            {
                dispUserMessage(UserMessageType.Warning ,StringTable.MSG_FAIL_WB_CLICK);
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Does the same for the white-balance mode write, so either failed write raises the same
        /// warning.
        /// </summary>
        private void whiteBalanceModeCallback(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(whiteBalanceModeCallback), new object[] { ar });
                return;
            }
            if (Convert.ToUInt32(ar.AsyncState) == EDSDK.EDS_ERR_DEVICE_BUSY)
            {
                dispUserMessage(UserMessageType.Warning, StringTable.MSG_FAIL_WB_CLICK);
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Flips the static linkCheck, which affects every panel, then applies the new link state
        /// to the controls and the camera.
        /// </summary>
        private void checkBoxLinkRelease_Checked()
        {
            LvWbPanel.linkCheck = !LvWbPanel.linkCheck;
            this.checkBoxLinkReleaseAction();
        }

        /// <summary>
        /// Ticks the box from LinkCheck, which stays true in movie mode even after linkCheck is
        /// turned off. It then asks for the live-view WB and, when linked, pushes the model's
        /// live-view value through setWB. The Kelvin box is told the result either way.
        /// </summary>
        private void checkBoxLinkReleaseAction()
        {
            this.checkBoxLinkRelease.Checked = LvWbPanel.LinkCheck;
            cameraController.actionPerformed("getproperty",
                new PropertyChangedEventArgs(EDSDK.PropID_Evf_WhiteBalance, 0));
            if (LvWbPanel.LinkCheck)
            {
                setWB(cameraController.CameraModel.EvfWhiteBalance);
            }
            textKelvin.SetEvfLink(LinkCheck);
        }
        /// <summary>
        /// The checkbox has AutoCheck off, so it never toggles itself. Its state comes only from
        /// the Checked assignments driven by LinkCheck.
        /// </summary>
        private void checkBoxLinkRelease_MouseDown(object sender, MouseEventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemotePCLVWBCheckBoxSetting);
            this.checkBoxLinkRelease_Checked();
        }

        /// <summary>
        /// btnClick toggles itself (AutoToggle), but the destination dialog opens only while
        /// linked.
        /// </summary>
        private void btnClick_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvClickWBFlag);
            if (LinkCheck) selectClickDestination();
        }

        private void LvWbPanel_Load(object sender, EventArgs e)
        {
            autoClickDest();
        }

        /// <summary>
        /// Drops typed characters that IsEffectiveOfCaption rejects, except while Control is held,
        /// so shortcuts such as paste still work. Pasted text is filtered by textBox1_TextChanged
        /// instead.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                e.Handled = !EDSDK.IsEffectiveOfCaption(e.KeyChar);
            }
        }

        /// <summary>
        /// Rebuilds the text from the characters IsEffectiveOfCaption accepts. For example, if the
        /// second of three characters were rejected, "AxB" would become "AB". This catches text
        /// that KeyPress never saw, such as pasted text or captions set from code.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            TextBox ctrl = (TextBox)sender;
            string text = ctrl.Text;
            string modifyText = string.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                if (EDSDK.IsEffectiveOfCaption(text[i]))
                {
                    modifyText += text[i];
                }
            }
            ctrl.Text = modifyText;
        }

        /// <summary>
        /// Raises the message or warning event for the given type, and only if it has subscribers.
        /// </summary>
        private void dispUserMessage(UserMessageType type, string str)
        {
            LVDispUserMessageArgs args = new LVDispUserMessageArgs(str);
            switch (type)
            {
                case UserMessageType.Message:
                    if (dispUserMessageForMessage != null)
                    {
                        dispUserMessageForMessage(this, args);
                    }
                    break;
                case UserMessageType.Warning:
                    if (dispUserMessageForWarning != null)
                    {
                        dispUserMessageForWarning(this, args);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends an empty warning to clear the message, then stops the timer, so each busy failure
        /// clears its warning once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            dispUserMessage(UserMessageType.Warning, String.Empty);
            timer1.Enabled = false;
        }

    }
}
