using BellaLin.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Class for Picture Style option picker (only for Mono capable models).
    /// </summary>
    public class PSMonoDescPicker : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Set while the inner combo box has focus or after a mouse-down; OnGotFocus skips its work
        /// while this is already true.
        /// </summary>
        private bool drawFocus;
        private Bitmap titleImage;
        private Bitmap pointF;
        private Bitmap pointR;
        private uint valueN;
        private uint valueF;
        private uint valueR;
        /// <summary>
        /// Backs the overridden Text property, so the caption is kept apart from the text of the
        /// base control.
        /// </summary>
        private string text;
        private bool drawMouseOver;
        /// <summary>
        /// Set when Tab is pressed, so the next MouseLeave from the combo box keeps the hover
        /// state.
        /// </summary>
        private bool IsTabOnEvent;
        /// <summary>
        /// Color.Empty means no back color is saved; OnLostFocus restores only a saved color.
        /// </summary>
        private Color oldColor = Color.Empty;
        /// <summary>
        /// Starts true, so the first index change, which is treated as programmatic, raises no
        /// ValueChanged.
        /// </summary>
        private bool IsUpdateIndexOnly = true;
        private IContainer components;
        private ComboBox comboBox1;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PSMonoDescPicker"/> class.
        /// </summary>
        public PSMonoDescPicker()
        {
            InitializeComponent();
            comboBoxSetting();
        }

        /// <summary>
        /// Retrieves a string that represents this instance.
        /// </summary>
        /// <returns>
        /// A string that represents the current <see cref="PSMonoDescPicker"/>.
        /// </returns>
        public override string ToString()
        {
            // Joins the caption and the selected item text with a comma.
            return Text + "," + comboBox1.Text;
        }

        /// <summary>
        /// Adds the items to the combo box.
        /// </summary>
        /// <param name="items">The items.</param>
        public void AddRange(object[] items)
        {
            comboBox1.Items.AddRange(items);
        }

        #region Public Proeprty

        /// <summary>
        /// Gets or sets the title image.
        /// </summary>
        /// <value>
        /// The image of title.
        /// </value>
        [Browsable(true), Category("Appearance"), Description("タイトルの画像を設定します"), RefreshProperties(RefreshProperties.Repaint)]
        public Bitmap TitleImage
        {
            get { return titleImage; }
            set { titleImage = value; }
        }

        /// <summary>
        /// Gets or sets the mouse over image.
        /// </summary>
        /// <value>
        /// The mouse over image.
        /// </value>
        [Browsable(true), Category("Appearance"), Description("マウスオーバーのポイントの画像を設定します"), RefreshProperties(RefreshProperties.Repaint)]
        public Bitmap PointMouseOver
        {
            get { return pointR; }
            set { pointR = value; }
        }

        /// <summary>
        /// Gets or sets the click image.
        /// </summary>
        /// <value>
        /// The click image.
        /// </value>
        [Browsable(true), Category("Appearance"), Description("クリックされたときのポイントの画像を設定します"), RefreshProperties(RefreshProperties.Repaint)]
        public Bitmap PointClick
        {
            get { return pointF; }
            set { pointF = value; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [Browsable(true), Category("Appearance"), Description("値を設定します"), RefreshProperties(RefreshProperties.Repaint)]
        public uint Value
        {
            get { return valueN; }
            set
            {
                try
                {
                    // With no items the index is left alone, but the value is still stored.
                    if (comboBox1.Items.Count != 0)
                    {
                        // A selection of -1 is always replaced, even when the value cast to int
                        // matches nothing.
                        if (comboBox1.SelectedIndex != (int)value || comboBox1.SelectedIndex == -1)
                        {
                            // Marks the coming SelectedIndexChanged as programmatic, so it raises
                            // no ValueChanged.
                            IsUpdateIndexOnly = true;
                            comboBox1.SelectedIndex = (int)value;
                        }
                    }
                    // Runs only after the index assignment succeeds. If that assignment throws,
                    // the catch below keeps the old value.
                    valueN = value;
                }
                catch
                {
                }

            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public uint DefaultValue
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        [Browsable(true), Category("Appearance"), Description("テキスト"), RefreshProperties(RefreshProperties.Repaint)]
        public override string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets the clicked value.
        /// </summary>
        /// <value>
        /// The clicked value.
        /// </value>
        [Browsable(false)]
        public uint ClickedValue
        {
            get
            {
                // int.MaxValue is set after each arrow-key step and means "no pending click", so
                // the current value is returned.
                if (valueF == int.MaxValue)
                {
                    return valueN;
                }
                else
                {
                    // Holds the index picked in the combo box. Mouse-up and mouse-leave reset it
                    // to 0.
                    return valueF;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is mouse over.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is mouse over; otherwise, <c>false</c>.
        /// </value>
        public bool IsMouseOver
        {
            get { return drawMouseOver; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Combo box Setting
        /// </summary>
        private void comboBoxSetting()
        {
            // DrawItem is raised only in an owner-draw mode, so the mode must be set before the
            // handler can run.
            this.comboBox1.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBox1.ItemHeight = 15;
            this.comboBox1.DrawItem += new DrawItemEventHandler(comboBox1_DrawItem);
        }

        /// <summary>
        /// comboBox1 Draw Item.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DrawItemEventArgs"/> instance containing the event data.</param>
        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            ComboBox comboBox = (ComboBox)sender;
            // Index is -1 when the edit area is drawn with nothing selected, so the combo box text
            // is used.
            string itemText = e.Index > -1 ? comboBox.Items[e.Index].ToString() : comboBox.Text;
            Brush brush = new SolidBrush(e.ForeColor);
            // Centers the text vertically. For example, a 15 px row and 12 px text give (15 - 12)
            // / 2 = 1.5 px of top offset.
            float itemTextHeight = e.Bounds.Height - e.Graphics.MeasureString(itemText, comboBox.Font).Height;
            itemTextHeight = itemTextHeight / 2;
            e.Graphics.DrawString(itemText, comboBox.Font, brush, e.Bounds.X, e.Bounds.Y + itemTextHeight);
            brush.Dispose();
            e.DrawFocusRectangle();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint" /> event.
        /// </summary>
        /// <param name="pe">A <see cref="T:System.Windows.Forms.PaintEventArgs" /> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (drawMouseOver || drawFocus)
            {
                Rectangle eEntireRectangle = this.ClientRectangle;
                // Pulls the frame in 3 px on the left and right, so a 230 px wide control gets a
                // 224 px frame starting at x = 3.
                eEntireRectangle.Inflate(-3, 0);

                using (Pen pOutSidePen = new Pen(Color.FromArgb(218, 38, 39), 2))
                {
                    pe.Graphics.DrawRectangle(pOutSidePen, eEntireRectangle);
                }
            }

            if (titleImage != null)
            {
                // Changes the bitmap in place on every paint, so magenta pixels in the shared
                // image become transparent.
                titleImage.MakeTransparent(Color.Magenta);
                // Drawn left of the combo box, which starts at x = 44.
                pe.Graphics.DrawImage(titleImage, new Point(7, 2));
            }
        }

        /// <summary>
        /// Raise the <c>MouseEnter</c> event.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/>e</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            drawMouseOver = true;
        }

        /// <summary>
        /// Raise the <c>MouseLeave</c> event.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/>e</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            drawMouseOver = false;
            // Clears the hover and click values before ValuePreview is raised, so listeners see
            // the reset state.
            valueR = 0;
            valueF = 0;
            if (ValuePreview != null)
            {
                ValuePreview(this, EventArgs.Empty);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Raise the <c>MouseDown</c> event.
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/>e</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (valueR != 0)
            {
                valueF = valueR;
            }
            // Called directly so a click shows the focus highlight even when the combo box does
            // not report Enter.
            this.OnGotFocus(EventArgs.Empty);
        }

        /// <summary>
        /// Raise the <c>MouseUp</c> event.
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/>e</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            valueF = 0;
        }

        /// <summary>
        /// Raise the <c>MouseMove</c> event.
        /// </summary>
        /// <param name="e"><see cref="MouseEventArgs"/>e</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ValuePreview != null)
            {
                ValuePreview(this, EventArgs.Empty);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Raise the <c>GotFocus</c> event.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/>e</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The guard keeps the saved back color from being overwritten with black when focus is
            // reported twice.
            if (!drawFocus)
            {
                drawFocus = true;
                // The back color is saved before it is set to black, so OnLostFocus can restore
                // it.
                oldColor = this.BackColor;
                this.BackColor = Color.Black;
                if (FocusChanged != null)
                {
                    FocusChanged(this, EventArgs.Empty);
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Raise the <c>LostFocus</c> event.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/>e</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            drawFocus = false;
            // Restores the color only once. Clearing it back to Empty makes repeated lost-focus
            // calls do nothing.
            if (oldColor != Color.Empty)
            {
                this.BackColor = oldColor;
                oldColor = Color.Empty;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Raise the <c>KeyDown</c> event.
        /// </summary>
        /// <param name="e"><see cref="KeyEventArgs"/>e</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// The base KeyDown is not called, so KeyDown subscribers of this control are not notified.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Left and Right are handled here and return true, so they do not move focus.
            if ((keyData & Keys.KeyCode) == Keys.Left)
            {
                // The >= 1 check keeps the uint from wrapping below 0. Steps happen only while
                // ValueChanged has a subscriber.
                if (ValueChanged != null && valueN >= 1)
                {
                    valueN = valueF = valueN - 1;
                    ValueChanged(this, EventArgs.Empty);
                }
                valueF = int.MaxValue;
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Right)
            {
                // Steps are limited to the range 0 to 4.
                if (ValueChanged != null && valueN + 1 <= 4)
                {
                    valueN = valueF = valueN + 1;
                    ValueChanged(this, EventArgs.Empty);
                }
                valueF = int.MaxValue;
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Tab)
            {
                // A Tab can make the combo box report MouseLeave while the pointer is still over
                // the control, so this flag makes the next one keep the hover state.
                IsTabOnEvent = true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Occurs when value is changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Occurs when value is previewed.
        /// </summary>
        public event EventHandler ValuePreview;

        /// <summary>
        /// Occurs when focus changed.
        /// </summary>
        public event EventHandler FocusChanged;

        #endregion

        #region Override combobox event

        #region Mouse Event

        /// <summary>
        /// Handles the MouseEnter event of the comboBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void comboBox1_MouseEnter(object sender, EventArgs e)
        {
            // Mouse events from the child combo box are forwarded so the hover frame also covers
            // the combo box area.
            this.OnMouseEnter(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the MouseLeave event of the comboBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void comboBox1_MouseLeave(object sender, EventArgs e)
        {
            if (!IsTabOnEvent)
            {
                this.OnMouseLeave(EventArgs.Empty);
            }

            // The flag covers only one MouseLeave and is then cleared.
            IsTabOnEvent = false;
        }

        /// <summary>
        /// Handles the MouseMove event of the comboBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void comboBox1_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }
        #endregion

        /// <summary>
        /// Handles the Enter event of the comboBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void comboBox1_Enter(object sender, EventArgs e)
        {
            this.OnGotFocus(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Leave event of the comboBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void comboBox1_Leave(object sender, EventArgs e)
        {
            this.OnLostFocus(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the comboBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // valueN is not changed here. Listeners read the new index through ClickedValue, which
            // returns valueF.
            if (ValueChanged != null && comboBox1.SelectedIndex != valueN)
            {
                valueF = (uint)comboBox1.SelectedIndex;
                // The flag is used up by one change, so the next change raises ValueChanged.
                if (IsUpdateIndexOnly)
                {
                    IsUpdateIndexOnly = false;
                }
                else
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }
        private void comboBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // A key release in the list means the next index change came from the user.
            IsUpdateIndexOnly = false;
        }

        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            // Opening the list means the next index change came from the user.
            IsUpdateIndexOnly = false;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.IntegralHeight = false;
            this.comboBox1.Location = new System.Drawing.Point(44, 0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(163, 20);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.Enter += new System.EventHandler(this.comboBox1_Enter);
            this.comboBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyUp);
            this.comboBox1.Leave += new System.EventHandler(this.comboBox1_Leave);
            this.comboBox1.MouseEnter += new System.EventHandler(this.comboBox1_MouseEnter);
            this.comboBox1.MouseLeave += new System.EventHandler(this.comboBox1_MouseLeave);
            this.comboBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboBox1_MouseMove);
            // 
            // PSMonoDescPicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.comboBox1);
            this.DoubleBuffered = true;
            this.Name = "PSMonoDescPicker";
            this.Size = new System.Drawing.Size(230, 21);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
