/*
 * Presents a small popup of two buttons for turning a wireless function off (0) or on (1) and
 * reports the choice through CurrentValue. The caller fills the buttons with SetAvailableList,
 * which also sizes the form. On load, the form is moved so the button for the current value sits
 * at the popup's original location and receives focus. Pressing any button closes the form, and
 * OnClosed copies the focused button's Tag into currentValue. The mouse wheel moves focus between
 * the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{

    public class SetOlcStrbRatioFunc : OLCSetBase
    {
        /// <summary>
        /// Selected value: read on load to place focus, and overwritten on close from the focused
        /// button.
        /// </summary>
        private int currentValue = 0;
        private CustomControl.BitmapButton[] buttons;
        /// <summary>
        /// Button images for each value, ordered normal, mouse-over, focused.
        /// </summary>
        private Dictionary<uint, Image[]> images;
        private Dictionary<int, string> labels = null;
        private System.ComponentModel.IContainer components;
        private BitmapOlcSetButton btnMode0;
        private BitmapOlcSetButton btnMode1;

        public int CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        #region constructor
        public SetOlcStrbRatioFunc()
        {
            //UI
            InitializeComponent();

            //属性
            buttons = new CustomControl.BitmapButton[] { btnMode0, btnMode1 };
            
            //label
            labels = new Dictionary<int, string>();
            // Button text for each value; SetAvailableList looks this up with each available
            // value.
            labels.Add(0, StringTable.STR_WIRELESS_FUNCTION_DISABLE);
            labels.Add(1, StringTable.STR_WIRELESS_FUNCTION_ENABLE);

            //画像定義
            images = new Dictionary<uint, Image[]>(); 

            uint mode0 = (uint)0;
            images.Add(mode0, new Image[]{
                StroboResource.EU_SET_WIRELESS_BTM_N,
                StroboResource.EU_SET_WIRELESS_BTM_R,
                StroboResource.EU_SET_WIRELESS_BTM_C
            });

            uint mode1 = (uint)1;
            images.Add(mode1, new Image[]{
                StroboResource.EU_SET_WIRELESS_BTM_N,
                StroboResource.EU_SET_WIRELESS_BTM_R,
                StroboResource.EU_SET_WIRELESS_BTM_C
            });
        }
        #endregion

        private void OlcStrbRatioFunc_Load(object sender, EventArgs e)
        {
            //現在値を実際のコントロールに反映する
            foreach (CustomControl.BitmapButton b in buttons)
            {
                // Only buttons given a Tag by SetAvailableList can match here.
                if (b.Tag != null && currentValue == (int)b.Tag)
                {
                    //現在値があるコントロールが選択されるようにWindowsの位置を引数シフトする
                    this.Location = new Point(this.Location.X - b.Location.X, this.Location.Y - b.Location.Y);
                    this.ActiveControl = b;
                }
            }
            if (IsContainsMousePoint == true)
                timer.Enabled = true;
        }

        /// <summary>
        /// Assigns desc[i] to button i. A value with no image entry leaves its button unchanged,
        /// and buttons beyond desc.Count are hidden with their Tag cleared. The height becomes the
        /// count times the button height plus 14; for example, 2 x 24 + 14 = 62.
        /// </summary>
        public void SetAvailableList(List<int> desc)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                if (i < desc.Count)
                {
                    uint value = (uint)desc[i];
                    if (images.ContainsKey(value))
                    {
                        Image[] img = images[value];

                        buttons[i].ImageNormal = img[0];
                        buttons[i].ImageMouseOver = img[1];
                        buttons[i].ImageFocused = img[2];
                        buttons[i].Tag = (int)value;
                        buttons[i].Visible = true;
                        buttons[i].Text = labels[(int)value];
                    }
                }
                else
                {
                    //利用可能件数以上のボタンは使われないように隠してTagを外す
                    buttons[i].ImageNormal = null;
                    buttons[i].ImageMouseOver = null;
                    buttons[i].ImageFocused = null;
                    buttons[i].Tag = null;
                    buttons[i].Visible = false;
                }
            }
            this.Size = new Size(this.Size.Width
                , desc.Count * buttons[0].Height + 14); //この補正値はData.tgaとBitmapButton.Sizeの差
        }
		protected void mouseDown(object sender, MouseEventArgs e)
		{
			// Any button press closes the popup, and OnClosed then records the focused button's
			// value.
			this.Close();
		}

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (AppSettings.Default.MouseWheelInhibit) return;
            // Wheel down moves focus forward and wheel up moves it backward, wrapping at the ends;
            // nothing happens when the wheel is inhibited in settings.
            this.SelectNextControl(this.ActiveControl, e.Delta < 0, true, true, true);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // ActiveControl's Tag is cast to int, so the focused control must be one of the
            // configured buttons.
            if (this.ActiveControl != null)
                currentValue = (int)this.ActiveControl.Tag;
        }

        /// <summary>
        /// The empty override keeps the base class's deactivate handling from running.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnMode1 = new BitmapOlcSetButton();
            this.btnMode0 = new BitmapOlcSetButton();
            this.SuspendLayout();
            // 
            // btnMode1
            // 
            this.btnMode1.BackColor = System.Drawing.Color.Gray;
            this.btnMode1.FlatAppearance.BorderSize = 0;
            this.btnMode1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode1.ForeColor = System.Drawing.Color.White;
            this.btnMode1.Image = null;
            this.btnMode1.ImageClicked = null;
            this.btnMode1.ImageDisabled = null;
            this.btnMode1.ImageFocused = null;
            this.btnMode1.ImageMask = null;
            this.btnMode1.ImageMouseOver = null;
            this.btnMode1.ImageNormal = null;
            this.btnMode1.Location = new System.Drawing.Point(6, 31);
            this.btnMode1.Name = "btnMode1";
            this.btnMode1.Size = new System.Drawing.Size(176, 24);
            this.btnMode1.TabIndex = 1;
            this.btnMode1.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode1.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnMode1.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode1.UseVisualStyleBackColor = false;
            this.btnMode1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode0
            // 
            this.btnMode0.BackColor = System.Drawing.Color.Gray;
            this.btnMode0.FlatAppearance.BorderSize = 0;
            this.btnMode0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode0.ForeColor = System.Drawing.Color.White;
            this.btnMode0.Image = null;
            this.btnMode0.ImageClicked = null;
            this.btnMode0.ImageDisabled = null;
            this.btnMode0.ImageFocused = null;
            this.btnMode0.ImageMask = null;
            this.btnMode0.ImageMouseOver = null;
            this.btnMode0.ImageNormal = null;
            this.btnMode0.Location = new System.Drawing.Point(6, 7);
            this.btnMode0.Name = "btnMode0";
            this.btnMode0.Size = new System.Drawing.Size(176, 24);
            this.btnMode0.TabIndex = 0;
            this.btnMode0.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode0.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnMode0.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode0.UseVisualStyleBackColor = false;
            this.btnMode0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // SetOlcStrbRatioFunc
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(188, 62);
            this.Controls.Add(this.btnMode1);
            this.Controls.Add(this.btnMode0);
            this.DoubleBuffered = true;
            this.Name = "SetOlcStrbRatioFunc";
            this.Load += new System.EventHandler(this.OlcStrbRatioFunc_Load);
            this.ResumeLayout(false);

        }
    }
}
