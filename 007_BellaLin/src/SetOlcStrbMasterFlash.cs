/*
 * Shows a two-button popup that chooses whether the master flash fires, and returns the choice
 * through CurrentValue. The constructor maps the OnOffSelect OFF and ON values to their image
 * triples. SetAvailableList assigns those triples and Tags to the buttons in list order. On Load,
 * the matching button is moved under the form's original position and focused. The focusControl
 * field is set by hover or focus and cleared when the mouse leaves, and titlePaint reads it to add
 * the matching sub-text under the title. A click closes the form, and OnClosed stores the focused
 * button's Tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using CustomControl;
using EDSDKLib;
using System.Drawing.Imaging;
using static CustomControl.BitmapButton;
using static BellaLin.StroboOlcPickupResource;

namespace BellaLin
{
    /// <summary>
	/// マスターフラッシュ設定画面
	/// </summary>
	public class SetOlcStrbMasterFlash : OLCSetBase //System.Windows.Forms.Form
	{
		private int currentValue;
		private BitmapButton[] buttons;
		private Dictionary<uint, Image[]> images;
		/// <summary>
		/// The button whose state text titlePaint shows under the title; null means the title is
		/// drawn without a sub-text.
		/// </summary>
		private Control focusControl;

		private System.ComponentModel.IContainer components = null;
		private BitmapButton btnMode0;
		private BitmapButton btnMode1;
		private System.Windows.Forms.PictureBox pictureBox1;

		public int CurrentValue
		{
			get{ return this.currentValue; }
			set{ this.currentValue = value; }
		}
		/// <summary>
		/// このコンストラクタはデザイナサポート専用です。コードから変更しないでください。
		/// </summary>
		public SetOlcStrbMasterFlash()
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();

			this.buttons = new BitmapButton[]
			{
				this.btnMode0,
				this.btnMode1
			};

			this.images = new Dictionary<uint, Image[]>();

			this.images.Add((uint)BitmapMode.OnOffSelect.OFF,
				new Image[]
				{
					StroboResource.EU_SET_MASTER_FLASH_OFF_N,
					StroboResource.EU_SET_MASTER_FLASH_OFF_R,
					StroboResource.EU_SET_MASTER_FLASH_OFF_C
				});
			this.images.Add((uint)BitmapMode.OnOffSelect.ON,
				new Image[]
				{
					StroboResource.EU_SET_MASTER_FLASH_ON_N,
					StroboResource.EU_SET_MASTER_FLASH_ON_R,
					StroboResource.EU_SET_MASTER_FLASH_ON_C
				});
		}
        /// <summary>
		/// フォームが表示された時に値を反映
		/// </summary>
		private void SetOlcStrbMasterFlash_Load(object sender, System.EventArgs e)
		{
			foreach (BitmapButton btn in this.buttons)
			{
				if (btn.Tag != null && this.currentValue == (int)btn.Tag)
				{
					// Moves the form by the button's client offset, so the current choice appears
					// near the point where the form was placed.
					this.Location = new Point(this.Location.X - btn.Location.X, this.Location.Y - btn.Location.Y);
					this.ActiveControl = btn;
				}
			}

            if (IsContainsMousePoint)
            {
                // マウスカーソルがForm上にない場合は実行しない
                timer.Enabled = true;
            }

            // Enter handlers are attached only after the initial focus is set in this Load
            // handler, so keyboard moves between buttons from then on refresh the sub-text.
            foreach (BitmapButton btn0 in this.buttons) { btn0.Enter += onEnter; }
		}

		/// <summary>
		/// 指定内容に合わせて表示を切り替える
		/// </summary>
		public void SetAvailableList(List<int> desc)
		{
			for (int i = 0; i < this.buttons.Length; i++)
			{
				if (i < desc.Count)
				{
					uint key = (uint)desc[i];
					// An unknown value leaves that button unchanged; entries past the second are
					// ignored.
					if (this.images.ContainsKey(key))
					{
						Image[] image;
						image = this.images[key];
						this.buttons[i].ImageNormal			= image[0];
						this.buttons[i].ImageMouseOver		= image[1];
						this.buttons[i].ImageFocused		= image[2];
						this.buttons[i].Tag					= (int)key;
						this.buttons[i].Visible = true;
					}
				}
				else
				{
					this.buttons[i].ImageNormal		= null;
					this.buttons[i].ImageMouseOver	= null;
					this.buttons[i].ImageFocused	= null;
					this.buttons[i].Tag				= null;
					this.buttons[i].Visible = false;
				}
			}
		}

		protected void mouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Close();
		}

		private void mouseEnter(object sender, System.EventArgs e)
		{
			this.focusControl = (Control)sender;
			// Invalidate makes the title box repaint, so titlePaint picks up the new focusControl.
			this.pictureBox1.Invalidate();
		}

		private void mouseLeave(object sender, System.EventArgs e)
		{
			// Leaving a button clears the sub-text, even if a button still holds keyboard focus.
			this.focusControl = null;
			this.pictureBox1.Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			this.SelectNextControl(this.ActiveControl, e.Delta < 0 ? true : false, true, true, true);
		}
		private void onEnter(object sender, System.EventArgs e)
		{
			this.focusControl = (Control)sender;
			this.pictureBox1.Invalidate();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			if (this.ActiveControl != null)
			{
				this.CurrentValue = (int)this.ActiveControl.Tag;
			}
		}

        private void titlePaint(object sender, PaintEventArgs e)
        {
            SizeF size = SizeF.Empty;
            SizeF subSize = SizeF.Empty;    // サブテキストの長さ
            int offset = 3;
            string txt = StringTable.STR_FLASH_MASTER_FLASH;
            string subtxt = string.Empty;
            // Tag 0 and Tag 1 pick the two firing texts after a leading space; any other Tag
            // leaves just the space.
            if (focusControl != null && focusControl.Tag != null)
            {
                subtxt = subtxt + " ";
                switch ((int)focusControl.Tag)
                {
                    case 0:
                        subtxt = subtxt + StringTable.STR_FLASH_FIRING_DISABLE;
                        break;
                    case 1:
                        subtxt = subtxt + StringTable.STR_FLASH_FIRING_ENABLE;
                        break;
                    default:
                        break;
                }
            }

            using (Font font = new Font(Control.DefaultFont.FontFamily, 11))
            {
                // 「マスター光量」表示
                size = e.Graphics.MeasureString(txt, font);
                Point loc = new Point(offset, 6);
                e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit : System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(txt, font, new SolidBrush(Color.FromArgb(34, 34, 34)), loc);

                // 「する」「しない」表示
                loc = new Point(offset, (int)(6 + size.Height));
                // The sub-text is drawn one measured line-height below the title, using the same
                // 11-point font.
                e.Graphics.DrawString(subtxt, font, new SolidBrush(Color.FromArgb(34, 34, 34)), loc);

            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMode1 = new BitmapButton();
            this.btnMode0 = new BitmapButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMode1
            // 
            this.btnMode1.BackColor = System.Drawing.Color.Gray;
            this.btnMode1.FlatAppearance.BorderSize = 0;
            this.btnMode1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode1.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode1.Image = null;
            this.btnMode1.ImageClicked = null;
            this.btnMode1.ImageDisabled = null;
            this.btnMode1.ImageFocused = null;
            this.btnMode1.ImageMask = null;
            this.btnMode1.ImageMouseOver = null;
            this.btnMode1.ImageNormal = null;
            this.btnMode1.Location = new System.Drawing.Point(81, 65);
            this.btnMode1.Name = "btnMode1";
            this.btnMode1.Size = new System.Drawing.Size(70, 32);
            this.btnMode1.TabIndex = 1;
            this.btnMode1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode1.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode1.UseVisualStyleBackColor = false;
            this.btnMode1.MouseLeave += new System.EventHandler(this.mouseLeave);
            this.btnMode1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode1.MouseEnter += new System.EventHandler(this.mouseEnter);
            // 
            // btnMode0
            // 
            this.btnMode0.BackColor = System.Drawing.Color.Gray;
            this.btnMode0.FlatAppearance.BorderSize = 0;
            this.btnMode0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode0.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode0.Image = null;
            this.btnMode0.ImageClicked = null;
            this.btnMode0.ImageDisabled = null;
            this.btnMode0.ImageFocused = null;
            this.btnMode0.ImageMask = null;
            this.btnMode0.ImageMouseOver = null;
            this.btnMode0.ImageNormal = null;
            this.btnMode0.Location = new System.Drawing.Point(9, 65);
            this.btnMode0.Name = "btnMode0";
            this.btnMode0.Size = new System.Drawing.Size(70, 32);
            this.btnMode0.TabIndex = 0;
            this.btnMode0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode0.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode0.UseVisualStyleBackColor = false;
            this.btnMode0.MouseLeave += new System.EventHandler(this.mouseLeave);
            this.btnMode0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode0.MouseEnter += new System.EventHandler(this.mouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = StroboResource.EU_FLASH_SET_TITLE_SHORT;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(138, 48);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.titlePaint);
            // 
            // SetOlcStrbMasterFlash
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(158, 107);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnMode1);
            this.Controls.Add(this.btnMode0);
            this.DoubleBuffered = true;
            this.Name = "SetOlcStrbMasterFlash";
            this.Load += new System.EventHandler(this.SetOlcStrbMasterFlash_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
