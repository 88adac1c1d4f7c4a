/*
 * Shows a small popup that lists up to six firing-group or ratio choices as bitmap buttons and
 * hands back the one the user picks. The constructor fills a table from each GroupRatio value to
 * its normal, mouse-over and focused images. The caller sets ETTL2, DisplayAllType and StroboType,
 * then calls SetAvailableList, which resizes the form, swaps some image sets to match those
 * settings, and gives buttons images and a Tag in list order. On Load, the button whose Tag equals
 * CurrentValue is moved under the form's original position and focused. Pressing any button closes
 * the form, and OnClosed copies the focused button's Tag back into CurrentValue.
 */
using CustomControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using static CustomControl.BitmapButton;
using static BellaLin.StroboOlcPickupResource;

namespace BellaLin
{
    /// <summary>
    /// フラッシュ光量比（Aグループ、Bグループ）設定画面
    /// </summary>
	public class SetOlcStrbGroupRatio : OLCSetBase //System.Windows.Forms.Form
	{
        /// <summary>
        /// Selected choice as a GroupRatio value: Load compares it with button Tags, and OnClosed
        /// overwrites it with the focused button's Tag.
        /// </summary>
        private int currentValue;
        /// <summary>
        /// Buttons in display order; button i receives desc[i] in SetAvailableList.
        /// </summary>
        private BitmapOlcSetButton[] buttons;
        /// <summary>
        /// Each entry holds three images, in the order normal, mouse-over, focused.
        /// SetAvailableList may replace entries, and those replacements stay for any later call.
        /// </summary>
        private Dictionary<uint, Image[]> images;
        /// <summary>
        /// Compared against the AllDisp values TO_SUBJECT and TO_GROUP; any other value keeps the
        /// constructor's ALL images.
        /// </summary>
        private int displayAll = 0;
        private EDSDKLib.EdsCFParse.EdsStroboTragetFlash targetFlash;
        /// <summary>
        /// Decides which ABC images SetAvailableList uses, and which title text titlePaint draws.
        /// </summary>
        private EDSDKLib.EdsCFParse.EdsStroboType stroboType;

        int offsetY;
        /// <summary>
        /// Horizontal text offset, in pixels, for a BUILTIN_ALL button in TO_SUBJECT mode.
        /// </summary>
        int offsetX = 60;

        /// <summary>
        /// Starts true; when false, SetAvailableList switches the ABC image sets to their M_
        /// variants.
        /// </summary>
        private bool ettl2 = true;

        private System.ComponentModel.IContainer components = null;
        private BitmapOlcSetButton btnMode0;
        private BitmapOlcSetButton btnMode1;
        private BitmapOlcSetButton btnMode2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private BitmapOlcSetButton btnMode3;
        private BitmapOlcSetButton btnMode4;
        private BitmapOlcSetButton btnMode5;

        /// <summary>
        /// Write-only; SetAvailableList reads it, so set it before that call.
        /// </summary>
        public bool ETTL2
        {
            set
            {
                ettl2 = value;
            }
        }

        /// <summary>
        /// 0:非表示  1:全光量比を被写体」  2:全光量比を「全グループ」表示
        /// </summary>
        public int DisplayAllType
        {
            // Like the other write-only settings, this takes effect only at the next
            // SetAvailableList call.
            set
            {
                displayAll = value;
            }
        }

        public EDSDKLib.EdsCFParse.EdsStroboTragetFlash TargetFlash
        {
            set { targetFlash = value; }
        }

        public EDSDKLib.EdsCFParse.EdsStroboType StroboType
        {
            set { stroboType = value; }
        }

        public int CurrentValue
		{
			get{ return this.currentValue; }
			set{ this.currentValue = value; }
		}

        /// <summary>
        /// Applies the font to all six buttons, hidden ones included.
        /// </summary>
        public System.Drawing.Font TextFont
        {
            set
            {
                foreach (BitmapOlcSetButton ctrl in this.buttons)
                {
                    ctrl.Font = value;
                }
            }
        }

        public System.Drawing.Text.TextRenderingHint TextRendering
        {
            set
            {
                foreach (BitmapOlcSetButton ctrl in this.buttons)
                {
                    ctrl.TextRendering = value;
                }
            }
        }

        /// <summary>
        /// このコンストラクタはデザイナサポート専用です。コードから変更しないでください。
        /// </summary>
        public SetOlcStrbGroupRatio()
		{
			//
			// Windows フォーム デザイナ サポートに必須です。
			//
			InitializeComponent();

            // Index order here is the order in which SetAvailableList hands out desc entries.
            buttons = new BitmapOlcSetButton[] {
                this.btnMode0,
                this.btnMode1,
                this.btnMode2,
                this.btnMode3,
                this.btnMode4,
                this.btnMode5
            };

            // Every key is added exactly once here, because Dictionary.Add throws on a duplicate
            // key.
            this.images = new Dictionary<uint, Image[]>();

            this.images.Add((uint)BitmapMode.GroupRatio.ALL,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_ALL_N,
                    StroboResource.EU_SET_FIRING_GROUP_ALL_R,
                    StroboResource.EU_SET_FIRING_GROUP_ALL_C
                });
            this.images.Add((uint)BitmapMode.GroupRatio.AB,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_AB_N,
                    StroboResource.EU_SET_FIRING_GROUP_AB_R,
                    StroboResource.EU_SET_FIRING_GROUP_AB_C
                });
            this.images.Add((uint)BitmapMode.GroupRatio.ABC,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_ABC_N,
                    StroboResource.EU_SET_FIRING_GROUP_ABC_R,
                    StroboResource.EU_SET_FIRING_GROUP_ABC_C
                });

            this.images.Add((uint)BitmapMode.GroupRatio.BUILTIN_ALL,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL_N,
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL_R,
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL_C
                });
            this.images.Add((uint)BitmapMode.GroupRatio.BUILTIN_AB,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_AB_N,
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_AB_R,
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_AB_C
                });
            this.images.Add((uint)BitmapMode.GroupRatio.BUILTIN_ABC,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ABC_N,
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ABC_R,
                    StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ABC_C
                });

            this.images.Add((uint)BitmapMode.GroupRatio.ONLY_A,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_ONLY_A_N,
                    StroboResource.EU_SET_FIRING_GROUP_ONLY_A_R,
                    StroboResource.EU_SET_FIRING_GROUP_ONLY_A_C
                });
            this.images.Add((uint)BitmapMode.GroupRatio.ONLY_B,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_ONLY_B_N,
                    StroboResource.EU_SET_FIRING_GROUP_ONLY_B_R,
                    StroboResource.EU_SET_FIRING_GROUP_ONLY_B_C
                });

            this.images.Add((uint)BitmapMode.GroupRatio.RATIO,
                new Image[]
                {
                    StroboResource.EU_SET_FIRING_GROUP_RATIO_OFF_N,
                    StroboResource.EU_SET_FIRING_GROUP_RATIO_OFF_R,
                    StroboResource.EU_SET_FIRING_GROUP_RATIO_OFF_C
                });

            this.btnMode3.Visible = false;        // 最大本数より多いボタンを非表示にしておく
            this.btnMode4.Visible = false;        // 最大本数より多いボタンを非表示にしておく
            this.btnMode5.Visible = false;        // 最大本数より多いボタンを非表示にしておく

        }

		/// <summary>
		/// フォームが表示された時に値を反映
		/// </summary>
		private void SetOlcStrbGroupRatio_Load(object sender, System.EventArgs e)
		{
			foreach (BitmapButton btn in this.buttons)
			{
				// Buttons left without a Tag by SetAvailableList never match. If two buttons carry
				// the same value, the later one wins.
				if (btn.Tag != null && this.currentValue == (int)btn.Tag)
				{
					// Button locations are relative to the client area, so the form shifts by
					// them. For example, btnMode1 at (126, 49) moves the form 126 left and 49 up,
					// which places that button near where the form was first put.
					this.Location = new Point(this.Location.X - btn.Location.X, this.Location.Y - btn.Location.Y);
					this.ActiveControl = btn;
				}
			}

            if (IsContainsMousePoint)
            {
                // マウスカーソルがForm上にない場合は実行しない
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// 指定内容に合わせて表示を切り替える
        /// </summary>
        public void SetAvailableList(List<int> desc)
		{
            // ボタン数に合わせて幅を調整
            if (desc.Count > 0)
            {
                int space = 3;
                int frame = 19;
                // With btnMode0 at 115 wide and a 3-pixel gap, three entries give 115*3 + 3*2 =
                // 351 for the title, and 351 + 19 = 370 for the form. An empty list leaves both
                // widths unchanged.
                this.pictureBox1.Width = this.btnMode0.Width * desc.Count + space * (desc.Count - 1);
                this.Width = this.pictureBox1.Width + frame;
            }

            // 合計列で大きく表示
            if (displayAll == (int)EDSDKLib.EdsCFParse.EdsCFBase.AllDisp.TO_SUBJECT)
			{
				uint key = (uint)BitmapMode.GroupRatio.ALL;
				this.images.Remove(key);

				this.images.Add(key,
					new Image[]
					{
					    StroboResource.EU_SET_FIRING_GROUP_ALL2_N,
					    StroboResource.EU_SET_FIRING_GROUP_ALL2_R,
					    StroboResource.EU_SET_FIRING_GROUP_ALL2_C
					});

				key = (uint)BitmapMode.GroupRatio.BUILTIN_ALL;
				this.images.Remove(key);

				this.images.Add(key,
					new Image[]
					{
						StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL2_N,
						StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL2_R,
						StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL2_C
					});
			}
			if (displayAll == (int)EDSDKLib.EdsCFParse.EdsCFBase.AllDisp.TO_GROUP)
			{
				uint key = (uint)BitmapMode.GroupRatio.ALL;
				this.images.Remove(key);

				this.images.Add(key,
					new Image[]
					{
						StroboResource.EU_SET_FIRING_GROUP_ALL3_N,
						StroboResource.EU_SET_FIRING_GROUP_ALL3_R,
						StroboResource.EU_SET_FIRING_GROUP_ALL3_C
					});

				key = (uint)BitmapMode.GroupRatio.BUILTIN_ALL;
				this.images.Remove(key);

				this.images.Add(key,
					new Image[]
					{
						StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL3_N,
						StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL3_R,
						StroboResource.EU_SET_FIRING_GROUP_BUILTIN_ALL3_C});
			}

            // For this strobe type, ABC always gets a macro image set, using the M_ variant when
            // ettl2 is false. BUILTIN_ABC is left as it is.
            if (stroboType == EDSDKLib.EdsCFParse.EdsStroboType.STROBO_TYPE_NEW_MACRO)
            {
                uint key = (uint)BitmapMode.GroupRatio.ABC;
                this.images.Remove(key);

                if (!ettl2)
                {
                    this.images.Add(key,
                        new Image[]
                        {
                        StroboResource.EU_SET_FIRING_GROUP_M_MACRO_ABC_N,
                        StroboResource.EU_SET_FIRING_GROUP_M_MACRO_ABC_R,
                        StroboResource.EU_SET_FIRING_GROUP_M_MACRO_ABC_C,
                        });
                }
                else
                {
                    this.images.Add(key,
                       new Image[]
                       {
                        StroboResource.EU_SET_FIRING_GROUP_MACRO_ABC_N,
                        StroboResource.EU_SET_FIRING_GROUP_MACRO_ABC_R,
                        StroboResource.EU_SET_FIRING_GROUP_MACRO_ABC_C,
                       });
                }

            }
            else
            {
                // For other strobe types, images change only when ettl2 is false; both ABC and
                // BUILTIN_ABC then switch to their M_ sets.
                if (!ettl2)
                {
                    uint key = (uint)BitmapMode.GroupRatio.ABC;
                    this.images.Remove(key);

                    this.images.Add(key,
                        new Image[]
                        {
                    StroboResource.EU_SET_FIRING_GROUP_M_ABC_N,
                    StroboResource.EU_SET_FIRING_GROUP_M_ABC_R,
                    StroboResource.EU_SET_FIRING_GROUP_M_ABC_C,
                        });

                    key = (uint)BitmapMode.GroupRatio.BUILTIN_ABC;
                    this.images.Remove(key);

                    this.images.Add(key,
                        new Image[]
                        {
                    StroboResource.EU_SET_FIRING_GROUP_M_BUILTIN_ABC_N,
                    StroboResource.EU_SET_FIRING_GROUP_M_BUILTIN_ABC_R,
                    StroboResource.EU_SET_FIRING_GROUP_M_BUILTIN_ABC_C,
                        });

                }
            }



			// The loop runs over all six buttons, so desc entries past the sixth are ignored.
			// Buttons past desc.Count are cleared and hidden.
			for (int i = 0; i < this.buttons.Length; i++)
			{
				if (i < desc.Count)
				{
					uint key = (uint)desc[i];
					Image[] image;
					// A value with no image set leaves its button as it was, keeping the earlier
					// images, Tag and visibility.
					if (this.images.ContainsKey(key))
					{
						image = this.images[key];
						this.buttons[i].ImageNormal		= image[0];
						this.buttons[i].ImageMouseOver	= image[1];
						this.buttons[i].ImageFocused	= image[2];
						this.buttons[i].Tag				= (int)key;
						this.buttons[i].Visible = true;
					}

                    // Only in TO_SUBJECT mode do the ALL-type buttons get the label text. For
                    // BUILTIN_ALL, the text is left-aligned and pushed right by offsetX, so it
                    // sits clear of the image's left part.
                    if (displayAll == (int)EDSDKLib.EdsCFParse.EdsCFBase.AllDisp.TO_SUBJECT && this.buttons[i].Tag != null)
					{
						switch ((int)this.buttons[i].Tag)
						{
							case (int)BitmapMode.GroupRatio.ALL:
								this.buttons[i].Text = StringTable.STR_FLASH_GROUP_ALL;
								this.buttons[i].TextOffset = new Point(0, 0);
								break;
							case (int)BitmapMode.GroupRatio.BUILTIN_ALL:
								this.buttons[i].Text = StringTable.STR_FLASH_GROUP_ALL;
								this.buttons[i].TextOffset = new Point(this.offsetX, this.offsetY);
								this.buttons[i].TextAlign = ContentAlignment.MiddleLeft;
								break;
							default:
								break;
						}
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

		/// <summary>
		/// ボタンを押した時の処理 (ボタンを押すと設定ダイアログが消える)
		/// </summary>
		protected void mouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Each button's MouseDown is wired here, so a click closes the form at once, and
			// OnClosed reads the choice from the focused button.
			this.Close();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			// Wheel down (negative delta) moves focus forward through the buttons, and wheel up
			// moves it back. The last argument makes the selection wrap around from end to start.
			this.SelectNextControl(this.ActiveControl, e.Delta < 0 ? true : false, true, true, true);
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			if (this.ActiveControl != null)
			{
				// The Tag is unboxed from the boxed int that SetAvailableList stored.
				this.CurrentValue = (int)this.ActiveControl.Tag;
			}
		}

        private void titlePaint(object sender, PaintEventArgs e)
        {
            SizeF size = SizeF.Empty;
            SizeF subSize = SizeF.Empty;    // サブテキストの長さ
            int offset = 3;
            string text = StringTable.STR_FLASH_FIRING_GROUP;
            // The twin macro type shows a ratio-function title in place of the firing-group title.
            if (stroboType == EDSDKLib.EdsCFParse.EdsStroboType.STROBO_TYPE_NEW_MACRO_TWIN)
            {
                text = StringTable.STR_FLASH_RATIO_FUNC;
            }

            using (Font font = new Font(Control.DefaultFont.FontFamily, 12))
            {
                // グループ表示
                size = e.Graphics.MeasureString(text, font);
                // The text is centred vertically in a 22-pixel band starting at y=6. For example,
                // a measured height of 18 gives 6 + (22 - 18) / 2 = 8.
                Point loc = new Point(offset, (int)(6 + (22 - size.Height) / 2));
                // Uses single-bit grid fitting when CurrentCulture.isNotAntiAlias() returns true,
                // and ClearType grid fitting otherwise.
                e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit : System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(34, 34, 34)), loc);
                offset = offset + (int)size.Width;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose; the base
            // class then does its own cleanup.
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
            this.btnMode2 = new BitmapOlcSetButton();
            this.btnMode1 = new BitmapOlcSetButton();
            this.btnMode0 = new BitmapOlcSetButton();
            this.btnMode3 = new BitmapOlcSetButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnMode4 = new BitmapOlcSetButton();
            this.btnMode5 = new BitmapOlcSetButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMode2
            // 
            this.btnMode2.BackColor = System.Drawing.Color.Gray;
            this.btnMode2.FlatAppearance.BorderSize = 0;
            this.btnMode2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode2.ForeColor = System.Drawing.Color.White;
            this.btnMode2.Image = null;
            this.btnMode2.ImageClicked = null;
            this.btnMode2.ImageDisabled = null;
            this.btnMode2.ImageFocused = null;
            this.btnMode2.ImageMask = null;
            this.btnMode2.ImageMouseOver = null;
            this.btnMode2.ImageNormal = null;
            this.btnMode2.Location = new System.Drawing.Point(243, 49);
            this.btnMode2.Name = "btnMode2";
            this.btnMode2.Size = new System.Drawing.Size(115, 32);
            this.btnMode2.TabIndex = 2;
            this.btnMode2.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode2.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode2.UseVisualStyleBackColor = false;
            this.btnMode2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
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
            this.btnMode1.Location = new System.Drawing.Point(126, 49);
            this.btnMode1.Name = "btnMode1";
            this.btnMode1.Size = new System.Drawing.Size(115, 32);
            this.btnMode1.TabIndex = 1;
            this.btnMode1.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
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
            this.btnMode0.Location = new System.Drawing.Point(9, 49);
            this.btnMode0.Name = "btnMode0";
            this.btnMode0.Size = new System.Drawing.Size(115, 32);
            this.btnMode0.TabIndex = 0;
            this.btnMode0.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode0.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode0.UseVisualStyleBackColor = false;
            this.btnMode0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode3
            // 
            this.btnMode3.BackColor = System.Drawing.Color.Gray;
            this.btnMode3.FlatAppearance.BorderSize = 0;
            this.btnMode3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode3.ForeColor = System.Drawing.Color.White;
            this.btnMode3.Image = null;
            this.btnMode3.ImageClicked = null;
            this.btnMode3.ImageDisabled = null;
            this.btnMode3.ImageFocused = null;
            this.btnMode3.ImageMask = null;
            this.btnMode3.ImageMouseOver = null;
            this.btnMode3.ImageNormal = null;
            this.btnMode3.Location = new System.Drawing.Point(360, 49);
            this.btnMode3.Name = "btnMode3";
            this.btnMode3.Size = new System.Drawing.Size(115, 32);
            this.btnMode3.TabIndex = 3;
            this.btnMode3.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode3.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode3.UseVisualStyleBackColor = false;
            this.btnMode3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = StroboResource.EU_FLASH_SET_TITLE_SHORT;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(698, 34);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.titlePaint);
            // 
            // btnMode4
            // 
            this.btnMode4.BackColor = System.Drawing.Color.Gray;
            this.btnMode4.FlatAppearance.BorderSize = 0;
            this.btnMode4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode4.ForeColor = System.Drawing.Color.White;
            this.btnMode4.Image = null;
            this.btnMode4.ImageClicked = null;
            this.btnMode4.ImageDisabled = null;
            this.btnMode4.ImageFocused = null;
            this.btnMode4.ImageMask = null;
            this.btnMode4.ImageMouseOver = null;
            this.btnMode4.ImageNormal = null;
            this.btnMode4.Location = new System.Drawing.Point(477, 49);
            this.btnMode4.Name = "btnMode4";
            this.btnMode4.Size = new System.Drawing.Size(115, 32);
            this.btnMode4.TabIndex = 3;
            this.btnMode4.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode4.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode4.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode4.UseVisualStyleBackColor = false;
            this.btnMode4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode5
            // 
            this.btnMode5.BackColor = System.Drawing.Color.Gray;
            this.btnMode5.FlatAppearance.BorderSize = 0;
            this.btnMode5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode5.ForeColor = System.Drawing.Color.White;
            this.btnMode5.Image = null;
            this.btnMode5.ImageClicked = null;
            this.btnMode5.ImageDisabled = null;
            this.btnMode5.ImageFocused = null;
            this.btnMode5.ImageMask = null;
            this.btnMode5.ImageMouseOver = null;
            this.btnMode5.ImageNormal = null;
            this.btnMode5.Location = new System.Drawing.Point(594, 49);
            this.btnMode5.Name = "btnMode5";
            this.btnMode5.Size = new System.Drawing.Size(115, 32);
            this.btnMode5.TabIndex = 3;
            this.btnMode5.TextOffset = new System.Drawing.Point(0, 0);
            this.btnMode5.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode5.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode5.UseVisualStyleBackColor = false;
            this.btnMode5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // SetOlcStrbGroupRatio
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(718, 87);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnMode5);
            this.Controls.Add(this.btnMode4);
            this.Controls.Add(this.btnMode3);
            this.Controls.Add(this.btnMode2);
            this.Controls.Add(this.btnMode1);
            this.Controls.Add(this.btnMode0);
            this.DoubleBuffered = true;
            this.Name = "SetOlcStrbGroupRatio";
            this.Load += new System.EventHandler(this.SetOlcStrbGroupRatio_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
