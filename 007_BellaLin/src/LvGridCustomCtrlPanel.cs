/*
 * Edits the live-view grid settings held in AppSettings.Default: horizontal and vertical division
 * counts (2 to 90), a line value (1 to 10), a color and a triangle flag. Each count has a number
 * box and a slider that mirror each other. Any change is written to the settings, saved at once,
 * and announced through customGridValueChanged. The constructor attaches the handlers before
 * loading the saved values, so loading a value that differs from the control's current one runs
 * the same handlers, which write it back and save.
 */
using System;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class LvGridCustomCtrlPanel : UserControl
    {
        /// <summary>
        /// Raised with this control as sender after every saved change. Callers check it for null
        /// before invoking, so having no subscriber is allowed. It is still unassigned while the
        /// constructor loads values.
        /// </summary>
        public EventHandler customGridValueChanged;

        public LvGridCustomCtrlPanel()
        {
            InitializeComponent();

            numericVertical.Minimum = 2;
            numericVertical.Maximum = 90;
            numericVertical.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
            numericVertical.ValueChanged += new EventHandler(numericValueChanged);
            numericVertical.Leave += new EventHandler(numericLeave);
            verticalSlider.ValueChanged += new EventHandler(sliderValueChanged);

            numericHorizon.Minimum = 2;
            numericHorizon.Maximum = 90;
            numericHorizon.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
            numericHorizon.ValueChanged += new EventHandler(numericValueChanged);
            numericHorizon.Leave += new EventHandler(numericLeave);
            horizonalSlider.ValueChanged += new EventHandler(sliderValueChanged);

            numericLineNum.Minimum = 1;
            numericLineNum.Maximum = 10;
            numericLineNum.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
            numericLineNum.ValueChanged += new EventHandler(numericValueChanged);
            numericLineNum.Leave += new EventHandler(numericLeave);

            // Setting the number box first also moves its slider through numericValueChanged. The
            // explicit slider assignment that follows then sets an unchanged value and raises no
            // further event.
            numericHorizon.Value = AppSettings.Default.LvGridNumHrizon;
            horizonalSlider.Value = (int)AppSettings.Default.LvGridNumHrizon;

            numericVertical.Value = AppSettings.Default.LvGridNumVertical;
            verticalSlider.Value = (int)AppSettings.Default.LvGridNumVertical;

            colorPicBox.BackColor = AppSettings.Default.LvGridColor;
            numericLineNum.Value = AppSettings.Default.LvGridLineNum;

            checkTriangle.Checked = AppSettings.Default.LvGridDispTriangle;
        }

        /// <summary>
        /// Turns every child control on or off together, so the panel can be locked as a whole.
        /// </summary>
        public void updateControlEnable(bool enable)
        {
            verticalSlider.Enabled = enable;
            horizonalSlider.Enabled = enable;

            label2.Enabled = enable;
            label6.Enabled = enable;
            label3.Enabled = enable;
            label1.Enabled = enable;

            numericLineNum.Enabled = enable;
            btnColor.Enabled = enable;
            colorPicBox.Enabled = enable;
            checkTriangle.Enabled = enable;
            numericVertical.Enabled = enable;
            numericHorizon.Enabled = enable;
        }

        /// <summary>
        /// A user can clear a number box, leaving its Text empty. On leaving the box, the text is
        /// restored from the settings, which hold the last saved value because every value change
        /// is written there.
        /// </summary>
        private void numericLeave(object sender, EventArgs e)
        {
            if (((NumericUpDown)sender).Text == "")
            {
                if (numericHorizon == sender)
                {
                    numericHorizon.Text = AppSettings.Default.LvGridNumHrizon.ToString();
                }
                else if (numericVertical == sender)
                {
                    numericVertical.Text = AppSettings.Default.LvGridNumVertical.ToString();
                }
                else if (numericLineNum == sender)
                {
                    numericLineNum.Text = AppSettings.Default.LvGridLineNum.ToString();
                }
            }
        }
            
        /// <summary>
        /// The ranges set in the constructor keep each value positive, so the casts to uint cannot
        /// wrap. The line value has no slider to mirror.
        /// </summary>
        private void numericValueChanged(object sender, EventArgs e)
        {
            if (numericHorizon == sender)
            {
                AppSettings.Default.LvGridNumHrizon = (uint)numericHorizon.Value;
                horizonalSlider.Value = (int)numericHorizon.Value;
            }
            else if (numericVertical == sender)
            {
                AppSettings.Default.LvGridNumVertical = (uint)numericVertical.Value;
                verticalSlider.Value = (int)numericVertical.Value;
            }
            else if(numericLineNum == sender)
            {
                AppSettings.Default.LvGridLineNum = (uint)numericLineNum.Value;
            }
            AppSettings.Default.Save();
            if (customGridValueChanged != null)
            {
                customGridValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Example: dragging the horizontal slider to 30 stores 30 and sets numericHorizon to 30.
        /// That runs numericValueChanged, which stores 30, sets the slider to its current value (no
        /// further event), saves and notifies. Control then returns here to save and notify again,
        /// so one drag step saves twice and raises the event twice.
        /// </summary>
        private void sliderValueChanged(object sender, EventArgs e)
        {
            TrackBar slider = (TrackBar)sender;
            if (horizonalSlider == sender)
            {
                AppSettings.Default.LvGridNumHrizon = (uint)slider.Value;
                numericHorizon.Value = AppSettings.Default.LvGridNumHrizon;
            }
            else if (verticalSlider == sender)
            {
                AppSettings.Default.LvGridNumVertical = (uint)slider.Value;
                numericVertical.Value = AppSettings.Default.LvGridNumVertical;
            }
            AppSettings.Default.Save();
            if (customGridValueChanged != null)
            {
                customGridValueChanged(this, EventArgs.Empty);
            }

        }


        /// <summary>
        /// Any key other than 0 to 9 or backspace is marked handled and never reaches the box.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The dialog opens on the saved color. Only OK updates the preview box, saves and
        /// notifies; cancelling leaves everything unchanged.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ColorDialog clrdlg = new System.Windows.Forms.ColorDialog();
            clrdlg.Color = AppSettings.Default.LvGridColor;
            if (clrdlg.ShowDialog(this) == DialogResult.OK)
            {
                colorPicBox.BackColor = clrdlg.Color;

                AppSettings.Default.LvGridColor = colorPicBox.BackColor;
                AppSettings.Default.Save();

                if (customGridValueChanged != null)
                {
                    customGridValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Also runs from the constructor when the saved flag is true, since the box starts
        /// unchecked.
        /// </summary>
        private void checkTriangle_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.Default.LvGridDispTriangle = checkTriangle.Checked;
            AppSettings.Default.Save();
            if (customGridValueChanged != null)
            {
                customGridValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
