/*
 * A small composite control pairing a grid toggle button, whose checked state is exposed as
 * Clicked, with a narrow handle button that pops up a grid-pattern menu. The toggle state and the
 * pattern start from AppSettings when the control is built. Clicking the toggle raises ToggleClick
 * for the owner, while choosing a menu item stores that item's pattern in selectGridPattern, read
 * back through SelectPattern. setCameraController subscribes to the camera model so that AF-mode
 * property changes refresh the tab-stop and menu state.
 */
#region using directives
using System;
using System.Windows.Forms;
using System.Drawing;
#endregion

namespace BellaLin
{
    /// <summary>
    /// Display frame button
    /// </summary>
    class LvGridButton : UserControl
    {
        #region Constant
        /// <summary>
        /// type of user defined pattern
        /// </summary>
        public enum PatternType : uint
        {
            /// <summary>
            /// 3:3 segment
            /// </summary>
            Separate3 = 0,
            /// <summary>
            /// Values are implicit and consecutive: Separate4 is 1, Separate6 2, Triangle 3, Golden
            /// 4 and SetGridNum 5. Reordering these changes what a pattern number loaded from
            /// AppSettings refers to.
            /// </summary>
            Separate4,
            /// <summary>
            /// 6:4 segment
            /// </summary>
            Separate6,
            Triangle,
            Golden,
            /// <summary>
            /// Set Easy Select Right Grid
            /// </summary>
            SetGridNum,
        };
        #endregion

        /// <summary>
        /// Button Event
        /// </summary>
        public event EventHandler ToggleClick;
        /// <summary>
        /// Constructer
        /// </summary>
        public LvGridButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// set camera controller
        /// </summary>
        /// <param name="cameraController">camera controller</param>
        public void setCameraController(CameraController cameraController)
        {
            // A null argument is ignored and keeps any earlier controller. Each non-null call adds
            // another PropertyChanged subscription, so passing the same controller twice makes
            // updateValue run twice per change.
            if (cameraController == null)
                return;
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            // Refreshes once right away so the tab stops match the current enabled state before
            // any camera event arrives.
            buttonUpdate();
        }

        /// <summary>
        /// Button clicked state
        /// </summary>
        public bool Clicked { get { return bitmapToggleBtn.Checked; } }
        /// <summary>
        /// Get selected pattern
        /// </summary>
        public uint SelectPattern { get { return selectGridPattern; } }
        /// <summary>
        /// Get selected horizon
        /// </summary>
        public uint Hrizon { get { return horizon; } set { horizon = value; } }
        /// <summary>
        /// Get selected vertical
        /// </summary>
        public uint Vertical { get { return vertical; } set { vertical = value; } }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Property changes can be raised off the UI thread, so the call is re-posted
            // asynchronously with the same arguments and this pass returns, leaving the work to
            // run once on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                return;
            }
            // Only the AF-mode property refreshes the button; every other property change is
            // ignored.
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_AFMode)
            {
                buttonUpdate();
            }
        }

        private void buttonUpdate()
        {
            // A disabled handle disposes any pattern menu, but the field keeps the disposed
            // instance until the next handle click replaces it.
            if (!bitmapBtnHandle.Enabled && contextMenuStrip != null)
            {
                contextMenuStrip.Dispose();
            }

            // Tab stops follow the toggle's Enabled state, so keyboard navigation skips the whole
            // control while the toggle is disabled.
            this.bitmapToggleBtn.TabStop = bitmapToggleBtn.Enabled;
            this.TabStop = bitmapToggleBtn.Enabled;
        }

        #region WindowsFormsDesigner

        private System.ComponentModel.IContainer components;
        private CustomControl.BitmapToggleButton bitmapToggleBtn;
        private CustomControl.BitmapButton bitmapBtnHandle;
        private CameraController cameraController;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Holds a PatternType value stored as its uint number.
        /// </summary>
        private uint selectGridPattern;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bitmapBtnHandle = new CustomControl.BitmapButton();
            this.bitmapToggleBtn = new CustomControl.BitmapToggleButton();
            this.SuspendLayout();
            //
            // bitmapBtnHandle
            //
            this.bitmapBtnHandle.BackColor = System.Drawing.Color.Transparent;
            this.bitmapBtnHandle.FlatAppearance.BorderSize = 0;
            this.bitmapBtnHandle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bitmapBtnHandle.ForeColor = System.Drawing.Color.Transparent;
            this.bitmapBtnHandle.Image = null;
            this.bitmapBtnHandle.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_HDL_C;
            this.bitmapBtnHandle.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_HDL_D;
            this.bitmapBtnHandle.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_HDL_R;
            this.bitmapBtnHandle.ImageMask = null;
            this.bitmapBtnHandle.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_HDL_R;
            this.bitmapBtnHandle.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_HDL_N;
            this.bitmapBtnHandle.Location = new System.Drawing.Point(34, 0);
            this.bitmapBtnHandle.Name = "bitmapBtnHandle";
            this.bitmapBtnHandle.Size = new System.Drawing.Size(13, 23);
            this.bitmapBtnHandle.TabIndex = 1;
            this.bitmapBtnHandle.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.bitmapBtnHandle.TransparentColor = System.Drawing.Color.Empty;
            this.bitmapBtnHandle.UseVisualStyleBackColor = true;
            this.bitmapBtnHandle.Click += bitmapBtnHandle_Click;
            //
            // bitmapToggleBtn
            //
            this.bitmapToggleBtn.AutoToggle = true;
            this.bitmapToggleBtn.BackColor = System.Drawing.Color.Transparent;
            this.bitmapToggleBtn.Checked = false;
            this.bitmapToggleBtn.FlatAppearance.BorderSize = 0;
            this.bitmapToggleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bitmapToggleBtn.ForeColor = System.Drawing.Color.Transparent;
            this.bitmapToggleBtn.Image = null;
            this.bitmapToggleBtn.ImageClicked = null;
            this.bitmapToggleBtn.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_GRID_D;
            this.bitmapToggleBtn.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_GRID_SC;
            this.bitmapToggleBtn.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_GRID_SC;
            this.bitmapToggleBtn.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_GRID_R;
            this.bitmapToggleBtn.ImageMask = null;
            this.bitmapToggleBtn.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_GRID_SC;
            this.bitmapToggleBtn.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_GRID_SC;
            this.bitmapToggleBtn.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_GRID_R;
            this.bitmapToggleBtn.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_GRID_F;
            this.bitmapToggleBtn.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_GRID_F;
            this.bitmapToggleBtn.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_GRID_N;
            this.bitmapToggleBtn.Location = new System.Drawing.Point(0, 0);
            this.bitmapToggleBtn.Name = "bitmapToggleBtn";
            this.bitmapToggleBtn.Size = new System.Drawing.Size(34, 23);
            this.bitmapToggleBtn.TabIndex = 0;
            this.bitmapToggleBtn.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.bitmapToggleBtn.TransparentColor = System.Drawing.Color.Empty;
            this.bitmapToggleBtn.UseVisualStyleBackColor = true;
            this.bitmapToggleBtn.Click += bitmapToggleBtn_Click;
            //
            // User Control
            //
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bitmapBtnHandle);
            this.Controls.Add(this.bitmapToggleBtn);
            this.Name = "LvGridButton";
            this.Size = new System.Drawing.Size(47, 23);
            this.ResumeLayout(false);

            //
            // Original Init
            //
            selectGridPattern = AppSettings.Default.LvSelcetGridPattern;
            this.bitmapToggleBtn.Checked = AppSettings.Default.LvGridDisp;
            toolTip1 = new ToolTip(this.components);
            toolTip1.SetToolTip(this.bitmapToggleBtn, StringTable.STR_GRID);
            toolTip1.Active = true;
        }

        #endregion

        /// <summary>
        /// Both default to 2 and are read or changed here only through the Hrizon and Vertical
        /// properties.
        /// </summary>
        private uint horizon = 2;
        private uint vertical = 2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;

        /// <summary>
        /// Event Display Handle Button event handler
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event information</param>
        private void bitmapBtnHandle_Click(object sender, EventArgs e)
        {
            createGridSelectMenu();
        }

        /// <summary>
        /// Display Grid Pattern Menu 
        /// </summary>
        private void createGridSelectMenu()
        {
            // The menu is rebuilt on every handle click, so its check marks always reflect the
            // current selectGridPattern.
            contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            // creat menu item
            System.Windows.Forms.ToolStripMenuItem itemPattern1 =
            new System.Windows.Forms.ToolStripMenuItem();
            itemPattern1.Name = "itemPattern1";
            itemPattern1.Size = new System.Drawing.Size(140, 22);
            itemPattern1.Text = StringTable.STR_GRID_PATTERN_3_3;
            itemPattern1.Tag = PatternType.Separate3;
            // Tag holds a boxed PatternType, and unboxing it as uint works because uint is the
            // enum's underlying type; with selectGridPattern 2, only itemPattern2 (Separate6) is
            // checked.
            itemPattern1.Checked = (selectGridPattern == (uint)itemPattern1.Tag ? true : false);

            System.Windows.Forms.ToolStripMenuItem itemPattern2 =
            new System.Windows.Forms.ToolStripMenuItem();
            itemPattern2.Name = "itemPattern2";
            itemPattern2.Size = new System.Drawing.Size(140, 22);
            itemPattern2.Text = StringTable.STR_GRID_PATTERN_6_4;
            itemPattern2.Tag = PatternType.Separate6;
            itemPattern2.Checked = (selectGridPattern == (uint)itemPattern2.Tag ? true : false);

            System.Windows.Forms.ToolStripMenuItem itemCustumGrid =
            new System.Windows.Forms.ToolStripMenuItem();
            itemCustumGrid.Name = "itemCustumGrid";
            itemCustumGrid.Size = new System.Drawing.Size(140, 22);
            itemCustumGrid.Text = StringTable.STR_GRID_PATTERN_CUSTOMGRID;
            itemCustumGrid.Tag = PatternType.SetGridNum;
            itemCustumGrid.Checked = (selectGridPattern == (uint)itemCustumGrid.Tag ? true : false);
            // add came menu
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { itemPattern1, itemPattern2, itemCustumGrid});
            // add came menu event
            contextMenuStrip.ItemClicked += selectGridPatternHandler;
            // show contextmenu
            contextMenuStrip.Show(this.PointToScreen(new Point(bitmapBtnHandle.Left, bitmapBtnHandle.Bottom)));
        }

        /// <summary>
        /// Grid Pattern Menu item clit event handler
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event information</param>
        private void selectGridPatternHandler(object sender, ToolStripItemClickedEventArgs e)
        {
            // selected item
            ToolStripItem item = e.ClickedItem;
            // Only the in-memory selection changes here; nothing in this handler writes the new
            // pattern back to AppSettings.
            selectGridPattern = (uint)item.Tag;
            CheckUserSelctGridNum((uint)item.Tag);
        }

        private void CheckUserSelctGridNum(uint type)
        {
        }

        /// <summary>
        /// Event Data Isridsplay button event handler
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event information</param>
        private void bitmapToggleBtn_Click(object sender, EventArgs e)
        {
            // Turning the tooltip off and on closes any tip showing at the moment of the click
            // while keeping it active for later hovers.
            toolTip1.Active = false;
            toolTip1.Active = true;
            // Raised only when a handler is attached, with this control as the sender rather than
            // the inner toggle button.
            if (ToggleClick != null)
            {
                ToggleClick.Invoke(this, e);
            }
        }
    }
}
