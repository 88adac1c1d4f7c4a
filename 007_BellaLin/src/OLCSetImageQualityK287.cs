/*
 * Builds a fixed 406 by 378 pixel panel holding 35 bitmap buttons, a header label and a picture
 * box, and hands their behaviour to OLCSetImageQualityBase. The constructor runs the designer
 * setup first, then fills the inherited buttons array and stores a uint Tag on every button. Each
 * button event, the picture box paint and the form Load go through one-line handlers into base
 * methods, which receive the original sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public class OLCSetImageQualityK287 : OLCSetImageQualityBase
    {
        /// <summary>
        /// Designer container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private CustomControl.BitmapButton btnImageQualityLF;
        private CustomControl.BitmapButton btnImageQualityMF;
        private CustomControl.BitmapButton btnImageQualityS1F;
        private CustomControl.BitmapButton btnImageQualityLN;
        private CustomControl.BitmapButton btnImageQualityRAW;
        private CustomControl.BitmapButton btnImageQualityRLF;
        private CustomControl.BitmapButton btnImageQualityRMF;
        private CustomControl.BitmapButton btnImageQualityRMN;
        private CustomControl.BitmapButton btnImageQualityRLN;
        private CustomControl.BitmapButton btnImageQualityRS1N;
        private CustomControl.BitmapButton btnImageQualityMN;
        private CustomControl.BitmapButton btnImageQualityS1N;
        private CustomControl.BitmapButton btnImageQualityRS1F;
        /// <summary>
        /// Header strip drawn above the button grid, with its painting done by the base sizePaint.
        /// </summary>
        private PictureBox pictSize;
        private CustomControl.BitmapButton btnImageQualityMRLF;
        private CustomControl.BitmapButton btnImageQualityMRMF;
        private CustomControl.BitmapButton btnImageQualityMRMN;
        private CustomControl.BitmapButton btnImageQualityMRLN;
        private CustomControl.BitmapButton btnImageQualityMRS1N;
        private CustomControl.BitmapButton btnImageQualityMRS1F;
        private CustomControl.BitmapButton btnImageQualityMRAW;
        private CustomControl.BitmapButton btnImageQualitySRLF;
        private CustomControl.BitmapButton btnImageQualitySRLN;
        private CustomControl.BitmapButton btnImageQualitySRMF;
        private CustomControl.BitmapButton btnImageQualitySRMN;
        private CustomControl.BitmapButton btnImageQualitySRS1F;
        private CustomControl.BitmapButton btnImageQualitySRS1N;
        private CustomControl.BitmapButton btnImageQualitySRAW;
        private CustomControl.BitmapButton btnImageQualitySRS3;
        private CustomControl.BitmapButton btnImageQualityMRS3;
        private CustomControl.BitmapButton btnImageQualitySRS2;
        private CustomControl.BitmapButton btnImageQualityMRS2;
        private CustomControl.BitmapButton btnImageQualityRS2;
        private CustomControl.BitmapButton btnImageQualityS3;
        private CustomControl.BitmapButton btnImageQualityRS3;
        private CustomControl.BitmapButton btnImageQualityS2;
        /// <summary>
        /// Its designer text is only a placeholder until Load replaces it with the string-table
        /// entry.
        /// </summary>
        private CustomControl.AntiAliasLabel qualityLabel;

        public OLCSetImageQualityK287()
        {
            InitializeComponent();

            // Must come after InitializeComponent, because before that call every button field is
            // still null and the array would hold nulls. The order here is separate from tab
            // order: LN has TabIndex 1 but sits fourth in this array.
            buttons = new CustomControl.BitmapButton[] 
            { 
                btnImageQualityLF, btnImageQualityMF, btnImageQualityS1F, btnImageQualityLN, btnImageQualityMN, btnImageQualityS1N, btnImageQualityS2, btnImageQualityS3, btnImageQualityRAW, btnImageQualityRLF,
                btnImageQualityRMF, btnImageQualityRS1F, btnImageQualityRS2, btnImageQualityRS3, btnImageQualityRLN, btnImageQualityRMN, btnImageQualityRS1N, btnImageQualityMRAW, btnImageQualityMRLF, btnImageQualityMRMF,
                btnImageQualityMRS1F, btnImageQualityMRS2, btnImageQualityMRS3, btnImageQualityMRLN, btnImageQualityMRMN, btnImageQualityMRS1N, btnImageQualitySRAW, btnImageQualitySRLF, btnImageQualitySRMF, btnImageQualitySRS1F, 
                btnImageQualitySRS2, btnImageQualitySRS3, btnImageQualitySRLN, btnImageQualitySRMN, btnImageQualitySRS1N
            };

            // Each Tag is a boxed uint, so code reading it must unbox to uint; casting the object
            // straight to int would throw InvalidCastException.
            btnImageQualityLF.Tag   = 1310479u;
            btnImageQualityMF.Tag   = 18087695u;
            btnImageQualityS1F.Tag  = 236191503u;
            btnImageQualityLN.Tag   = 1244943u;
            btnImageQualityMN.Tag   = 18022159u;
            btnImageQualityS1N.Tag  = 236125967u;
            btnImageQualityS2.Tag   = 252968719u;
            btnImageQualityS3.Tag   = 269745935u;
            btnImageQualityRAW.Tag  = 6618895u;
            btnImageQualityRLF.Tag  = 6553619u;
            btnImageQualityRMF.Tag  = 6553875u;
            btnImageQualityRS1F.Tag = 6557203u;
            btnImageQualityRS2.Tag  = 6557459u;
            btnImageQualityRS3.Tag  = 6557715u;
            btnImageQualityRLN.Tag  = 6553618u;
            btnImageQualityRMN.Tag  = 6553874u;
            btnImageQualityRS1N.Tag = 6557202u;
            btnImageQualityMRAW.Tag = 23396111u;
            btnImageQualityMRLF.Tag = 23330835u;
            btnImageQualityMRMF.Tag = 23331091u;
            btnImageQualityMRS1F.Tag = 23334419u;
            btnImageQualityMRS2.Tag = 23334675u;
            btnImageQualityMRS3.Tag = 23334931u;
            btnImageQualityMRLN.Tag = 23330834u;
            btnImageQualityMRMN.Tag = 23331090u;
            btnImageQualityMRS1N.Tag = 23334418u;
            btnImageQualitySRAW.Tag = 40173327u;
            btnImageQualitySRLF.Tag = 40108051u;
            btnImageQualitySRMF.Tag = 40108307u;
            btnImageQualitySRS1F.Tag = 40111635u;
            btnImageQualitySRS2.Tag = 40111891u;
            btnImageQualitySRS3.Tag = 40112147u;
            btnImageQualitySRLN.Tag = 40108050u;
            btnImageQualitySRMN.Tag = 40108306u;
            btnImageQualitySRS1N.Tag = 40111634u;
        }

        /// <summary>
        /// The timer is enabled only after load returns, so no tick can come before that call.
        /// </summary>
        private void OLCSetImageQuality_Load(object sender, EventArgs e)
        {
            load(sender, e);

            timer.Enabled = true;
            qualityLabel.Text = StringTable.STR_IMAGE_QUALITY_SETTING;
        }

        /// <summary>
        /// Forwards the picture box's Paint event and its graphics context unchanged to the base.
        /// </summary>
        private void pictSize_Paint(object sender, PaintEventArgs e)
        {
            sizePaint(sender, e);
        }

        /// <summary>
        /// These handlers are shared by all 35 buttons, so the base tells them apart only by
        /// sender.
        /// </summary>
        private void btnImageQuality_MouseLeave(object sender, EventArgs e)
        {
            mouseLeave(sender, e);
        }

        private void btnImageQuality_MouseEnter(object sender, EventArgs e)
        {
            mouseEnter(sender, e);
        }

        private void btnImageQuality_Enter(object sender, EventArgs e)
        {
            gotFocus(sender, e);
        }

        private void btnImageQuality_Leave(object sender, EventArgs e)
        {
            lostFocus(sender, e);
        }

        /// <summary>
        /// Keeps the MouseEventArgs type, so the base can read the button and position of the
        /// press.
        /// </summary>
        private void btnImageQuality_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown(sender, e);
        }

        /// <summary>
        /// The container is released only when disposing is true, meaning Dispose was called from
        /// code, and base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // 使用していないリソースをクリーンアップします。
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays buttons of 96 by 32 on a grid whose columns start at x 8, 106, 204 and 302 (96 plus
        /// 2 gap) and whose rows start at y 67 and step by 34. The last row ends at 339 + 32 = 371,
        /// and with a 7 pixel margin this gives the client height of 378. Only LF gets a gray back
        /// colour with visual-style colour turned off. AutoScaleMode None keeps these pixel
        /// positions unscaled, and layout is suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictSize = new System.Windows.Forms.PictureBox();
            this.btnImageQualitySRS1N = new CustomControl.BitmapButton();
            this.btnImageQualityMRS1N = new CustomControl.BitmapButton();
            this.btnImageQualitySRS1F = new CustomControl.BitmapButton();
            this.btnImageQualityMRS1F = new CustomControl.BitmapButton();
            this.btnImageQualitySRMN = new CustomControl.BitmapButton();
            this.btnImageQualitySRMF = new CustomControl.BitmapButton();
            this.btnImageQualityMRMN = new CustomControl.BitmapButton();
            this.btnImageQualitySRLN = new CustomControl.BitmapButton();
            this.btnImageQualityMRMF = new CustomControl.BitmapButton();
            this.btnImageQualityMRLN = new CustomControl.BitmapButton();
            this.btnImageQualitySRAW = new CustomControl.BitmapButton();
            this.btnImageQualityMRAW = new CustomControl.BitmapButton();
            this.btnImageQualityRS1F = new CustomControl.BitmapButton();
            this.btnImageQualityS1N = new CustomControl.BitmapButton();
            this.btnImageQualityMN = new CustomControl.BitmapButton();
            this.btnImageQualityRS1N = new CustomControl.BitmapButton();
            this.btnImageQualityRLN = new CustomControl.BitmapButton();
            this.btnImageQualitySRLF = new CustomControl.BitmapButton();
            this.btnImageQualityRMN = new CustomControl.BitmapButton();
            this.btnImageQualityMRLF = new CustomControl.BitmapButton();
            this.btnImageQualityRMF = new CustomControl.BitmapButton();
            this.btnImageQualityRLF = new CustomControl.BitmapButton();
            this.btnImageQualityRAW = new CustomControl.BitmapButton();
            this.btnImageQualityLN = new CustomControl.BitmapButton();
            this.btnImageQualityS1F = new CustomControl.BitmapButton();
            this.btnImageQualityMF = new CustomControl.BitmapButton();
            this.btnImageQualityLF = new CustomControl.BitmapButton();
            this.btnImageQualitySRS3 = new CustomControl.BitmapButton();
            this.btnImageQualityMRS3 = new CustomControl.BitmapButton();
            this.btnImageQualitySRS2 = new CustomControl.BitmapButton();
            this.btnImageQualityMRS2 = new CustomControl.BitmapButton();
            this.btnImageQualityRS2 = new CustomControl.BitmapButton();
            this.btnImageQualityS3 = new CustomControl.BitmapButton();
            this.btnImageQualityRS3 = new CustomControl.BitmapButton();
            this.btnImageQualityS2 = new CustomControl.BitmapButton();
            this.qualityLabel = new CustomControl.AntiAliasLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictSize)).BeginInit();
            this.SuspendLayout();
            // 
            // pictSize
            // 
            this.pictSize.BackgroundImage = CaptureResource.EU_IMG_SET_SIZE_LONG;
            this.pictSize.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictSize.Location = new System.Drawing.Point(7, 27);
            this.pictSize.Name = "pictSize";
            this.pictSize.Size = new System.Drawing.Size(392, 34);
            this.pictSize.TabIndex = 28;
            this.pictSize.TabStop = false;
            this.pictSize.Paint += new PaintEventHandler(this.pictSize_Paint);
            // 
            // btnImageQualitySRS1N
            // 
            this.btnImageQualitySRS1N.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS1N.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRS1N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRS1N.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS1N.Image = null;
            this.btnImageQualitySRS1N.ImageClicked = null;
            this.btnImageQualitySRS1N.ImageDisabled = null;
            this.btnImageQualitySRS1N.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_S1N_C;
            this.btnImageQualitySRS1N.ImageMask = null;
            this.btnImageQualitySRS1N.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_S1N_R;
            this.btnImageQualitySRS1N.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_S1N_N;
            this.btnImageQualitySRS1N.Location = new System.Drawing.Point(302, 271);
            this.btnImageQualitySRS1N.Name = "btnImageQualitySRS1N";
            this.btnImageQualitySRS1N.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRS1N.TabIndex = 32;
            this.btnImageQualitySRS1N.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRS1N.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRS1N.UseVisualStyleBackColor = true;
            this.btnImageQualitySRS1N.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRS1N.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRS1N.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRS1N.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRS1N.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRS1N
            // 
            this.btnImageQualityMRS1N.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS1N.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRS1N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRS1N.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS1N.Image = null;
            this.btnImageQualityMRS1N.ImageClicked = null;
            this.btnImageQualityMRS1N.ImageDisabled = null;
            this.btnImageQualityMRS1N.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_S1N_C;
            this.btnImageQualityMRS1N.ImageMask = null;
            this.btnImageQualityMRS1N.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_S1N_R;
            this.btnImageQualityMRS1N.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_S1N_N;
            this.btnImageQualityMRS1N.Location = new System.Drawing.Point(204, 271);
            this.btnImageQualityMRS1N.Name = "btnImageQualityMRS1N";
            this.btnImageQualityMRS1N.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRS1N.TabIndex = 23;
            this.btnImageQualityMRS1N.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRS1N.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRS1N.UseVisualStyleBackColor = true;
            this.btnImageQualityMRS1N.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRS1N.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRS1N.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRS1N.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRS1N.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRS1F
            // 
            this.btnImageQualitySRS1F.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS1F.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRS1F.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRS1F.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS1F.Image = null;
            this.btnImageQualitySRS1F.ImageClicked = null;
            this.btnImageQualitySRS1F.ImageDisabled = null;
            this.btnImageQualitySRS1F.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_S1F_C;
            this.btnImageQualitySRS1F.ImageMask = null;
            this.btnImageQualitySRS1F.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_S1F_R;
            this.btnImageQualitySRS1F.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_S1F_N;
            this.btnImageQualitySRS1F.Location = new System.Drawing.Point(302, 237);
            this.btnImageQualitySRS1F.Name = "btnImageQualitySRS1F";
            this.btnImageQualitySRS1F.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRS1F.TabIndex = 31;
            this.btnImageQualitySRS1F.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRS1F.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRS1F.UseVisualStyleBackColor = true;
            this.btnImageQualitySRS1F.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRS1F.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRS1F.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRS1F.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRS1F.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRS1F
            // 
            this.btnImageQualityMRS1F.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS1F.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRS1F.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRS1F.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS1F.Image = null;
            this.btnImageQualityMRS1F.ImageClicked = null;
            this.btnImageQualityMRS1F.ImageDisabled = null;
            this.btnImageQualityMRS1F.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_S1F_C;
            this.btnImageQualityMRS1F.ImageMask = null;
            this.btnImageQualityMRS1F.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_S1F_R;
            this.btnImageQualityMRS1F.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_S1F_N;
            this.btnImageQualityMRS1F.Location = new System.Drawing.Point(204, 237);
            this.btnImageQualityMRS1F.Name = "btnImageQualityMRS1F";
            this.btnImageQualityMRS1F.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRS1F.TabIndex = 22;
            this.btnImageQualityMRS1F.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRS1F.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRS1F.UseVisualStyleBackColor = true;
            this.btnImageQualityMRS1F.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRS1F.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRS1F.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRS1F.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRS1F.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRMN
            // 
            this.btnImageQualitySRMN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRMN.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRMN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRMN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRMN.Image = null;
            this.btnImageQualitySRMN.ImageClicked = null;
            this.btnImageQualitySRMN.ImageDisabled = null;
            this.btnImageQualitySRMN.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_MN_C;
            this.btnImageQualitySRMN.ImageMask = null;
            this.btnImageQualitySRMN.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_MN_R;
            this.btnImageQualitySRMN.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_MN_N;
            this.btnImageQualitySRMN.Location = new System.Drawing.Point(302, 203);
            this.btnImageQualitySRMN.Name = "btnImageQualitySRMN";
            this.btnImageQualitySRMN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRMN.TabIndex = 30;
            this.btnImageQualitySRMN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRMN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRMN.UseVisualStyleBackColor = true;
            this.btnImageQualitySRMN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRMN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRMN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRMN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRMN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRMF
            // 
            this.btnImageQualitySRMF.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRMF.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRMF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRMF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRMF.Image = null;
            this.btnImageQualitySRMF.ImageClicked = null;
            this.btnImageQualitySRMF.ImageDisabled = null;
            this.btnImageQualitySRMF.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_MF_C;
            this.btnImageQualitySRMF.ImageMask = null;
            this.btnImageQualitySRMF.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_MF_R;
            this.btnImageQualitySRMF.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_MF_N;
            this.btnImageQualitySRMF.Location = new System.Drawing.Point(302, 169);
            this.btnImageQualitySRMF.Name = "btnImageQualitySRMF";
            this.btnImageQualitySRMF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRMF.TabIndex = 29;
            this.btnImageQualitySRMF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRMF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRMF.UseVisualStyleBackColor = true;
            this.btnImageQualitySRMF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRMF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRMF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRMF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRMF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRMN
            // 
            this.btnImageQualityMRMN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRMN.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRMN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRMN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRMN.Image = null;
            this.btnImageQualityMRMN.ImageClicked = null;
            this.btnImageQualityMRMN.ImageDisabled = null;
            this.btnImageQualityMRMN.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_MN_C;
            this.btnImageQualityMRMN.ImageMask = null;
            this.btnImageQualityMRMN.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_MN_R;
            this.btnImageQualityMRMN.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_MN_N;
            this.btnImageQualityMRMN.Location = new System.Drawing.Point(204, 203);
            this.btnImageQualityMRMN.Name = "btnImageQualityMRMN";
            this.btnImageQualityMRMN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRMN.TabIndex = 21;
            this.btnImageQualityMRMN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRMN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRMN.UseVisualStyleBackColor = true;
            this.btnImageQualityMRMN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRMN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRMN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRMN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRMN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRLN
            // 
            this.btnImageQualitySRLN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRLN.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRLN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRLN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRLN.Image = null;
            this.btnImageQualitySRLN.ImageClicked = null;
            this.btnImageQualitySRLN.ImageDisabled = null;
            this.btnImageQualitySRLN.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_LN_C;
            this.btnImageQualitySRLN.ImageMask = null;
            this.btnImageQualitySRLN.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_LN_R;
            this.btnImageQualitySRLN.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_LN_N;
            this.btnImageQualitySRLN.Location = new System.Drawing.Point(302, 135);
            this.btnImageQualitySRLN.Name = "btnImageQualitySRLN";
            this.btnImageQualitySRLN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRLN.TabIndex = 28;
            this.btnImageQualitySRLN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRLN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRLN.UseVisualStyleBackColor = true;
            this.btnImageQualitySRLN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRLN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRLN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRLN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRLN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRMF
            // 
            this.btnImageQualityMRMF.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRMF.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRMF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRMF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRMF.Image = null;
            this.btnImageQualityMRMF.ImageClicked = null;
            this.btnImageQualityMRMF.ImageDisabled = null;
            this.btnImageQualityMRMF.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_MF_C;
            this.btnImageQualityMRMF.ImageMask = null;
            this.btnImageQualityMRMF.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_MF_R;
            this.btnImageQualityMRMF.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_MF_N;
            this.btnImageQualityMRMF.Location = new System.Drawing.Point(204, 169);
            this.btnImageQualityMRMF.Name = "btnImageQualityMRMF";
            this.btnImageQualityMRMF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRMF.TabIndex = 20;
            this.btnImageQualityMRMF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRMF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRMF.UseVisualStyleBackColor = true;
            this.btnImageQualityMRMF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRMF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRMF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRMF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRMF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRLN
            // 
            this.btnImageQualityMRLN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRLN.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRLN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRLN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRLN.Image = null;
            this.btnImageQualityMRLN.ImageClicked = null;
            this.btnImageQualityMRLN.ImageDisabled = null;
            this.btnImageQualityMRLN.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_LN_C;
            this.btnImageQualityMRLN.ImageMask = null;
            this.btnImageQualityMRLN.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_LN_R;
            this.btnImageQualityMRLN.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_LN_N;
            this.btnImageQualityMRLN.Location = new System.Drawing.Point(204, 135);
            this.btnImageQualityMRLN.Name = "btnImageQualityMRLN";
            this.btnImageQualityMRLN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRLN.TabIndex = 19;
            this.btnImageQualityMRLN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRLN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRLN.UseVisualStyleBackColor = true;
            this.btnImageQualityMRLN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRLN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRLN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRLN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRLN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRAW
            // 
            this.btnImageQualitySRAW.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRAW.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRAW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRAW.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRAW.Image = null;
            this.btnImageQualitySRAW.ImageClicked = null;
            this.btnImageQualitySRAW.ImageDisabled = null;
            this.btnImageQualitySRAW.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_C;
            this.btnImageQualitySRAW.ImageMask = null;
            this.btnImageQualitySRAW.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_R;
            this.btnImageQualitySRAW.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_N;
            this.btnImageQualitySRAW.Location = new System.Drawing.Point(302, 67);
            this.btnImageQualitySRAW.Name = "btnImageQualitySRAW";
            this.btnImageQualitySRAW.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRAW.TabIndex = 26;
            this.btnImageQualitySRAW.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRAW.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRAW.UseVisualStyleBackColor = true;
            this.btnImageQualitySRAW.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRAW.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRAW.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRAW.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRAW.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRAW
            // 
            this.btnImageQualityMRAW.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRAW.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRAW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRAW.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRAW.Image = null;
            this.btnImageQualityMRAW.ImageClicked = null;
            this.btnImageQualityMRAW.ImageDisabled = null;
            this.btnImageQualityMRAW.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_C;
            this.btnImageQualityMRAW.ImageMask = null;
            this.btnImageQualityMRAW.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_R;
            this.btnImageQualityMRAW.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_N;
            this.btnImageQualityMRAW.Location = new System.Drawing.Point(204, 67);
            this.btnImageQualityMRAW.Name = "btnImageQualityMRAW";
            this.btnImageQualityMRAW.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRAW.TabIndex = 17;
            this.btnImageQualityMRAW.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRAW.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRAW.UseVisualStyleBackColor = true;
            this.btnImageQualityMRAW.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRAW.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRAW.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRAW.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRAW.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRS1F
            // 
            this.btnImageQualityRS1F.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS1F.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRS1F.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRS1F.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS1F.Image = null;
            this.btnImageQualityRS1F.ImageClicked = null;
            this.btnImageQualityRS1F.ImageDisabled = null;
            this.btnImageQualityRS1F.ImageFocused = CaptureResource.EU_IMG_SET_RAW_S1F_C;
            this.btnImageQualityRS1F.ImageMask = null;
            this.btnImageQualityRS1F.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_S1F_R;
            this.btnImageQualityRS1F.ImageNormal = CaptureResource.EU_IMG_SET_RAW_S1F_N;
            this.btnImageQualityRS1F.Location = new System.Drawing.Point(106, 237);
            this.btnImageQualityRS1F.Name = "btnImageQualityRS1F";
            this.btnImageQualityRS1F.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRS1F.TabIndex = 13;
            this.btnImageQualityRS1F.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRS1F.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRS1F.UseVisualStyleBackColor = true;
            this.btnImageQualityRS1F.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRS1F.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRS1F.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRS1F.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRS1F.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityS1N
            // 
            this.btnImageQualityS1N.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS1N.FlatAppearance.BorderSize = 0;
            this.btnImageQualityS1N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityS1N.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS1N.Image = null;
            this.btnImageQualityS1N.ImageClicked = null;
            this.btnImageQualityS1N.ImageDisabled = null;
            this.btnImageQualityS1N.ImageFocused = CaptureResource.EU_IMG_SET_S1N_C;
            this.btnImageQualityS1N.ImageMask = null;
            this.btnImageQualityS1N.ImageMouseOver = CaptureResource.EU_IMG_SET_S1N_R;
            this.btnImageQualityS1N.ImageNormal = CaptureResource.EU_IMG_SET_S1N_N;
            this.btnImageQualityS1N.Location = new System.Drawing.Point(8, 271);
            this.btnImageQualityS1N.Name = "btnImageQualityS1N";
            this.btnImageQualityS1N.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityS1N.TabIndex = 5;
            this.btnImageQualityS1N.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityS1N.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityS1N.UseVisualStyleBackColor = true;
            this.btnImageQualityS1N.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityS1N.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityS1N.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityS1N.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityS1N.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMN
            // 
            this.btnImageQualityMN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMN.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMN.Image = null;
            this.btnImageQualityMN.ImageClicked = null;
            this.btnImageQualityMN.ImageDisabled = null;
            this.btnImageQualityMN.ImageFocused = CaptureResource.EU_IMG_SET_MN_C;
            this.btnImageQualityMN.ImageMask = null;
            this.btnImageQualityMN.ImageMouseOver = CaptureResource.EU_IMG_SET_MN_R;
            this.btnImageQualityMN.ImageNormal = CaptureResource.EU_IMG_SET_MN_N;
            this.btnImageQualityMN.Location = new System.Drawing.Point(8, 203);
            this.btnImageQualityMN.Name = "btnImageQualityMN";
            this.btnImageQualityMN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMN.TabIndex = 3;
            this.btnImageQualityMN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMN.UseVisualStyleBackColor = true;
            this.btnImageQualityMN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRS1N
            // 
            this.btnImageQualityRS1N.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS1N.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRS1N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRS1N.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS1N.Image = null;
            this.btnImageQualityRS1N.ImageClicked = null;
            this.btnImageQualityRS1N.ImageDisabled = null;
            this.btnImageQualityRS1N.ImageFocused = CaptureResource.EU_IMG_SET_RAW_S1N_C;
            this.btnImageQualityRS1N.ImageMask = null;
            this.btnImageQualityRS1N.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_S1N_R;
            this.btnImageQualityRS1N.ImageNormal = CaptureResource.EU_IMG_SET_RAW_S1N_N;
            this.btnImageQualityRS1N.Location = new System.Drawing.Point(106, 271);
            this.btnImageQualityRS1N.Name = "btnImageQualityRS1N";
            this.btnImageQualityRS1N.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRS1N.TabIndex = 14;
            this.btnImageQualityRS1N.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRS1N.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRS1N.UseVisualStyleBackColor = true;
            this.btnImageQualityRS1N.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRS1N.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRS1N.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRS1N.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRS1N.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRLN
            // 
            this.btnImageQualityRLN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRLN.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRLN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRLN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRLN.Image = null;
            this.btnImageQualityRLN.ImageClicked = null;
            this.btnImageQualityRLN.ImageDisabled = null;
            this.btnImageQualityRLN.ImageFocused = CaptureResource.EU_IMG_SET_RAW_LN_C;
            this.btnImageQualityRLN.ImageMask = null;
            this.btnImageQualityRLN.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_LN_R;
            this.btnImageQualityRLN.ImageNormal = CaptureResource.EU_IMG_SET_RAW_LN_N;
            this.btnImageQualityRLN.Location = new System.Drawing.Point(106, 135);
            this.btnImageQualityRLN.Name = "btnImageQualityRLN";
            this.btnImageQualityRLN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRLN.TabIndex = 10;
            this.btnImageQualityRLN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRLN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRLN.UseVisualStyleBackColor = true;
            this.btnImageQualityRLN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRLN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRLN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRLN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRLN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRLF
            // 
            this.btnImageQualitySRLF.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRLF.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRLF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRLF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRLF.Image = null;
            this.btnImageQualitySRLF.ImageClicked = null;
            this.btnImageQualitySRLF.ImageDisabled = null;
            this.btnImageQualitySRLF.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_LF_C;
            this.btnImageQualitySRLF.ImageMask = null;
            this.btnImageQualitySRLF.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_LF_R;
            this.btnImageQualitySRLF.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_LF_N;
            this.btnImageQualitySRLF.Location = new System.Drawing.Point(302, 101);
            this.btnImageQualitySRLF.Name = "btnImageQualitySRLF";
            this.btnImageQualitySRLF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRLF.TabIndex = 27;
            this.btnImageQualitySRLF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRLF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRLF.UseVisualStyleBackColor = true;
            this.btnImageQualitySRLF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRLF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRLF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRLF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRLF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRMN
            // 
            this.btnImageQualityRMN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRMN.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRMN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRMN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRMN.Image = null;
            this.btnImageQualityRMN.ImageClicked = null;
            this.btnImageQualityRMN.ImageDisabled = null;
            this.btnImageQualityRMN.ImageFocused = CaptureResource.EU_IMG_SET_RAW_MN_C;
            this.btnImageQualityRMN.ImageMask = null;
            this.btnImageQualityRMN.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_MN_R;
            this.btnImageQualityRMN.ImageNormal = CaptureResource.EU_IMG_SET_RAW_MN_N;
            this.btnImageQualityRMN.Location = new System.Drawing.Point(106, 203);
            this.btnImageQualityRMN.Name = "btnImageQualityRMN";
            this.btnImageQualityRMN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRMN.TabIndex = 12;
            this.btnImageQualityRMN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRMN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRMN.UseVisualStyleBackColor = true;
            this.btnImageQualityRMN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRMN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRMN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRMN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRMN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRLF
            // 
            this.btnImageQualityMRLF.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRLF.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRLF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRLF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRLF.Image = null;
            this.btnImageQualityMRLF.ImageClicked = null;
            this.btnImageQualityMRLF.ImageDisabled = null;
            this.btnImageQualityMRLF.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_LF_C;
            this.btnImageQualityMRLF.ImageMask = null;
            this.btnImageQualityMRLF.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_LF_R;
            this.btnImageQualityMRLF.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_LF_N;
            this.btnImageQualityMRLF.Location = new System.Drawing.Point(204, 101);
            this.btnImageQualityMRLF.Name = "btnImageQualityMRLF";
            this.btnImageQualityMRLF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRLF.TabIndex = 18;
            this.btnImageQualityMRLF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRLF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRLF.UseVisualStyleBackColor = true;
            this.btnImageQualityMRLF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRLF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRLF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRLF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRLF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRMF
            // 
            this.btnImageQualityRMF.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRMF.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRMF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRMF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRMF.Image = null;
            this.btnImageQualityRMF.ImageClicked = null;
            this.btnImageQualityRMF.ImageDisabled = null;
            this.btnImageQualityRMF.ImageFocused = CaptureResource.EU_IMG_SET_RAW_MF_C;
            this.btnImageQualityRMF.ImageMask = null;
            this.btnImageQualityRMF.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_MF_R;
            this.btnImageQualityRMF.ImageNormal = CaptureResource.EU_IMG_SET_RAW_MF_N;
            this.btnImageQualityRMF.Location = new System.Drawing.Point(106, 169);
            this.btnImageQualityRMF.Name = "btnImageQualityRMF";
            this.btnImageQualityRMF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRMF.TabIndex = 11;
            this.btnImageQualityRMF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRMF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRMF.UseVisualStyleBackColor = true;
            this.btnImageQualityRMF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRMF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRMF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRMF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRMF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRLF
            // 
            this.btnImageQualityRLF.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRLF.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRLF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRLF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRLF.Image = null;
            this.btnImageQualityRLF.ImageClicked = null;
            this.btnImageQualityRLF.ImageDisabled = null;
            this.btnImageQualityRLF.ImageFocused = CaptureResource.EU_IMG_SET_RAW_LF_C;
            this.btnImageQualityRLF.ImageMask = null;
            this.btnImageQualityRLF.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_LF_R;
            this.btnImageQualityRLF.ImageNormal = CaptureResource.EU_IMG_SET_RAW_LF_N;
            this.btnImageQualityRLF.Location = new System.Drawing.Point(106, 101);
            this.btnImageQualityRLF.Name = "btnImageQualityRLF";
            this.btnImageQualityRLF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRLF.TabIndex = 9;
            this.btnImageQualityRLF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRLF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRLF.UseVisualStyleBackColor = true;
            this.btnImageQualityRLF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRLF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRLF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRLF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRLF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRAW
            // 
            this.btnImageQualityRAW.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRAW.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRAW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRAW.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRAW.Image = null;
            this.btnImageQualityRAW.ImageClicked = null;
            this.btnImageQualityRAW.ImageDisabled = null;
            this.btnImageQualityRAW.ImageFocused = CaptureResource.EU_IMG_SET_RAW_C;
            this.btnImageQualityRAW.ImageMask = null;
            this.btnImageQualityRAW.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_R;
            this.btnImageQualityRAW.ImageNormal = CaptureResource.EU_IMG_SET_RAW_N;
            this.btnImageQualityRAW.Location = new System.Drawing.Point(106, 67);
            this.btnImageQualityRAW.Name = "btnImageQualityRAW";
            this.btnImageQualityRAW.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRAW.TabIndex = 8;
            this.btnImageQualityRAW.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRAW.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRAW.UseVisualStyleBackColor = true;
            this.btnImageQualityRAW.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRAW.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRAW.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRAW.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRAW.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityLN
            // 
            this.btnImageQualityLN.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityLN.FlatAppearance.BorderSize = 0;
            this.btnImageQualityLN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityLN.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityLN.Image = null;
            this.btnImageQualityLN.ImageClicked = null;
            this.btnImageQualityLN.ImageDisabled = null;
            this.btnImageQualityLN.ImageFocused = CaptureResource.EU_IMG_SET_LN_C;
            this.btnImageQualityLN.ImageMask = null;
            this.btnImageQualityLN.ImageMouseOver = CaptureResource.EU_IMG_SET_LN_R;
            this.btnImageQualityLN.ImageNormal = CaptureResource.EU_IMG_SET_LN_N;
            this.btnImageQualityLN.Location = new System.Drawing.Point(8, 135);
            this.btnImageQualityLN.Name = "btnImageQualityLN";
            this.btnImageQualityLN.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityLN.TabIndex = 1;
            this.btnImageQualityLN.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityLN.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityLN.UseVisualStyleBackColor = true;
            this.btnImageQualityLN.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityLN.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityLN.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityLN.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityLN.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityS1F
            // 
            this.btnImageQualityS1F.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS1F.FlatAppearance.BorderSize = 0;
            this.btnImageQualityS1F.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityS1F.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS1F.Image = null;
            this.btnImageQualityS1F.ImageClicked = null;
            this.btnImageQualityS1F.ImageDisabled = null;
            this.btnImageQualityS1F.ImageFocused = CaptureResource.EU_IMG_SET_S1F_C;
            this.btnImageQualityS1F.ImageMask = null;
            this.btnImageQualityS1F.ImageMouseOver = CaptureResource.EU_IMG_SET_S1F_R;
            this.btnImageQualityS1F.ImageNormal = CaptureResource.EU_IMG_SET_S1F_N;
            this.btnImageQualityS1F.Location = new System.Drawing.Point(8, 237);
            this.btnImageQualityS1F.Name = "btnImageQualityS1F";
            this.btnImageQualityS1F.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityS1F.TabIndex = 4;
            this.btnImageQualityS1F.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityS1F.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityS1F.UseVisualStyleBackColor = true;
            this.btnImageQualityS1F.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityS1F.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityS1F.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityS1F.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityS1F.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMF
            // 
            this.btnImageQualityMF.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMF.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMF.Image = null;
            this.btnImageQualityMF.ImageClicked = null;
            this.btnImageQualityMF.ImageDisabled = null;
            this.btnImageQualityMF.ImageFocused = CaptureResource.EU_IMG_SET_MF_C;
            this.btnImageQualityMF.ImageMask = null;
            this.btnImageQualityMF.ImageMouseOver = CaptureResource.EU_IMG_SET_MF_R;
            this.btnImageQualityMF.ImageNormal = CaptureResource.EU_IMG_SET_MF_N;
            this.btnImageQualityMF.Location = new System.Drawing.Point(8, 169);
            this.btnImageQualityMF.Name = "btnImageQualityMF";
            this.btnImageQualityMF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMF.TabIndex = 2;
            this.btnImageQualityMF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMF.UseVisualStyleBackColor = true;
            this.btnImageQualityMF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityLF
            // 
            this.btnImageQualityLF.BackColor = System.Drawing.Color.Gray;
            this.btnImageQualityLF.FlatAppearance.BorderSize = 0;
            this.btnImageQualityLF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityLF.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityLF.Image = null;
            this.btnImageQualityLF.ImageClicked = null;
            this.btnImageQualityLF.ImageDisabled = null;
            this.btnImageQualityLF.ImageFocused = CaptureResource.EU_IMG_SET_LF_C;
            this.btnImageQualityLF.ImageMask = null;
            this.btnImageQualityLF.ImageMouseOver = CaptureResource.EU_IMG_SET_LF_R;
            this.btnImageQualityLF.ImageNormal = CaptureResource.EU_IMG_SET_LF_N;
            this.btnImageQualityLF.Location = new System.Drawing.Point(8, 101);
            this.btnImageQualityLF.Name = "btnImageQualityLF";
            this.btnImageQualityLF.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityLF.TabIndex = 0;
            this.btnImageQualityLF.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityLF.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityLF.UseVisualStyleBackColor = false;
            this.btnImageQualityLF.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityLF.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityLF.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityLF.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityLF.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRS3
            // 
            this.btnImageQualitySRS3.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS3.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRS3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRS3.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS3.Image = null;
            this.btnImageQualitySRS3.ImageClicked = null;
            this.btnImageQualitySRS3.ImageDisabled = null;
            this.btnImageQualitySRS3.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_S3_C;
            this.btnImageQualitySRS3.ImageMask = null;
            this.btnImageQualitySRS3.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_S3_R;
            this.btnImageQualitySRS3.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_S3_N;
            this.btnImageQualitySRS3.Location = new System.Drawing.Point(302, 339);
            this.btnImageQualitySRS3.Name = "btnImageQualitySRS3";
            this.btnImageQualitySRS3.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRS3.TabIndex = 34;
            this.btnImageQualitySRS3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRS3.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRS3.UseVisualStyleBackColor = true;
            this.btnImageQualitySRS3.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRS3.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRS3.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRS3.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRS3.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRS3
            // 
            this.btnImageQualityMRS3.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS3.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRS3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRS3.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS3.Image = null;
            this.btnImageQualityMRS3.ImageClicked = null;
            this.btnImageQualityMRS3.ImageDisabled = null;
            this.btnImageQualityMRS3.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_S3_C;
            this.btnImageQualityMRS3.ImageMask = null;
            this.btnImageQualityMRS3.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_S3_R;
            this.btnImageQualityMRS3.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_S3_N;
            this.btnImageQualityMRS3.Location = new System.Drawing.Point(204, 339);
            this.btnImageQualityMRS3.Name = "btnImageQualityMRS3";
            this.btnImageQualityMRS3.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRS3.TabIndex = 25;
            this.btnImageQualityMRS3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRS3.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRS3.UseVisualStyleBackColor = true;
            this.btnImageQualityMRS3.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRS3.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRS3.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRS3.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRS3.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualitySRS2
            // 
            this.btnImageQualitySRS2.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS2.FlatAppearance.BorderSize = 0;
            this.btnImageQualitySRS2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualitySRS2.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualitySRS2.Image = null;
            this.btnImageQualitySRS2.ImageClicked = null;
            this.btnImageQualitySRS2.ImageDisabled = null;
            this.btnImageQualitySRS2.ImageFocused = CaptureResource.EU_IMG_SET_SRAW_S2_C;
            this.btnImageQualitySRS2.ImageMask = null;
            this.btnImageQualitySRS2.ImageMouseOver = CaptureResource.EU_IMG_SET_SRAW_S2_R;
            this.btnImageQualitySRS2.ImageNormal = CaptureResource.EU_IMG_SET_SRAW_S2_N;
            this.btnImageQualitySRS2.Location = new System.Drawing.Point(302, 305);
            this.btnImageQualitySRS2.Name = "btnImageQualitySRS2";
            this.btnImageQualitySRS2.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualitySRS2.TabIndex = 33;
            this.btnImageQualitySRS2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualitySRS2.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualitySRS2.UseVisualStyleBackColor = true;
            this.btnImageQualitySRS2.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualitySRS2.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualitySRS2.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualitySRS2.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualitySRS2.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityMRS2
            // 
            this.btnImageQualityMRS2.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS2.FlatAppearance.BorderSize = 0;
            this.btnImageQualityMRS2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityMRS2.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityMRS2.Image = null;
            this.btnImageQualityMRS2.ImageClicked = null;
            this.btnImageQualityMRS2.ImageDisabled = null;
            this.btnImageQualityMRS2.ImageFocused = CaptureResource.EU_IMG_SET_MRAW_S2_C;
            this.btnImageQualityMRS2.ImageMask = null;
            this.btnImageQualityMRS2.ImageMouseOver = CaptureResource.EU_IMG_SET_MRAW_S2_R;
            this.btnImageQualityMRS2.ImageNormal = CaptureResource.EU_IMG_SET_MRAW_S2_N;
            this.btnImageQualityMRS2.Location = new System.Drawing.Point(204, 305);
            this.btnImageQualityMRS2.Name = "btnImageQualityMRS2";
            this.btnImageQualityMRS2.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityMRS2.TabIndex = 24;
            this.btnImageQualityMRS2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityMRS2.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityMRS2.UseVisualStyleBackColor = true;
            this.btnImageQualityMRS2.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityMRS2.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityMRS2.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityMRS2.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityMRS2.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRS2
            // 
            this.btnImageQualityRS2.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS2.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRS2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRS2.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS2.Image = null;
            this.btnImageQualityRS2.ImageClicked = null;
            this.btnImageQualityRS2.ImageDisabled = null;
            this.btnImageQualityRS2.ImageFocused = CaptureResource.EU_IMG_SET_RAW_S2_C;
            this.btnImageQualityRS2.ImageMask = null;
            this.btnImageQualityRS2.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_S2_R;
            this.btnImageQualityRS2.ImageNormal = CaptureResource.EU_IMG_SET_RAW_S2_N;
            this.btnImageQualityRS2.Location = new System.Drawing.Point(106, 305);
            this.btnImageQualityRS2.Name = "btnImageQualityRS2";
            this.btnImageQualityRS2.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRS2.TabIndex = 15;
            this.btnImageQualityRS2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRS2.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRS2.UseVisualStyleBackColor = true;
            this.btnImageQualityRS2.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRS2.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRS2.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRS2.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRS2.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityS3
            // 
            this.btnImageQualityS3.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS3.FlatAppearance.BorderSize = 0;
            this.btnImageQualityS3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityS3.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS3.Image = null;
            this.btnImageQualityS3.ImageClicked = null;
            this.btnImageQualityS3.ImageDisabled = null;
            this.btnImageQualityS3.ImageFocused = CaptureResource.EU_IMG_SET_S3_C;
            this.btnImageQualityS3.ImageMask = null;
            this.btnImageQualityS3.ImageMouseOver = CaptureResource.EU_IMG_SET_S3_R;
            this.btnImageQualityS3.ImageNormal = CaptureResource.EU_IMG_SET_S3_N;
            this.btnImageQualityS3.Location = new System.Drawing.Point(8, 339);
            this.btnImageQualityS3.Name = "btnImageQualityS3";
            this.btnImageQualityS3.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityS3.TabIndex = 7;
            this.btnImageQualityS3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityS3.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityS3.UseVisualStyleBackColor = true;
            this.btnImageQualityS3.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityS3.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityS3.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityS3.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityS3.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityRS3
            // 
            this.btnImageQualityRS3.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS3.FlatAppearance.BorderSize = 0;
            this.btnImageQualityRS3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityRS3.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityRS3.Image = null;
            this.btnImageQualityRS3.ImageClicked = null;
            this.btnImageQualityRS3.ImageDisabled = null;
            this.btnImageQualityRS3.ImageFocused = CaptureResource.EU_IMG_SET_RAW_S3_C;
            this.btnImageQualityRS3.ImageMask = null;
            this.btnImageQualityRS3.ImageMouseOver = CaptureResource.EU_IMG_SET_RAW_S3_R;
            this.btnImageQualityRS3.ImageNormal = CaptureResource.EU_IMG_SET_RAW_S3_N;
            this.btnImageQualityRS3.Location = new System.Drawing.Point(106, 339);
            this.btnImageQualityRS3.Name = "btnImageQualityRS3";
            this.btnImageQualityRS3.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityRS3.TabIndex = 16;
            this.btnImageQualityRS3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityRS3.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityRS3.UseVisualStyleBackColor = true;
            this.btnImageQualityRS3.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityRS3.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityRS3.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityRS3.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityRS3.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // btnImageQualityS2
            // 
            this.btnImageQualityS2.BackColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS2.FlatAppearance.BorderSize = 0;
            this.btnImageQualityS2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImageQualityS2.ForeColor = System.Drawing.Color.Transparent;
            this.btnImageQualityS2.Image = null;
            this.btnImageQualityS2.ImageClicked = null;
            this.btnImageQualityS2.ImageDisabled = null;
            this.btnImageQualityS2.ImageFocused = CaptureResource.EU_IMG_SET_S2_C;
            this.btnImageQualityS2.ImageMask = null;
            this.btnImageQualityS2.ImageMouseOver = CaptureResource.EU_IMG_SET_S2_R;
            this.btnImageQualityS2.ImageNormal = CaptureResource.EU_IMG_SET_S2_N;
            this.btnImageQualityS2.Location = new System.Drawing.Point(8, 305);
            this.btnImageQualityS2.Name = "btnImageQualityS2";
            this.btnImageQualityS2.Size = new System.Drawing.Size(96, 32);
            this.btnImageQualityS2.TabIndex = 6;
            this.btnImageQualityS2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnImageQualityS2.TransparentColor = System.Drawing.Color.Empty;
            this.btnImageQualityS2.UseVisualStyleBackColor = true;
            this.btnImageQualityS2.Enter += new EventHandler(this.btnImageQuality_Enter);
            this.btnImageQualityS2.Leave += new EventHandler(this.btnImageQuality_Leave);
            this.btnImageQualityS2.MouseDown += new MouseEventHandler(this.btnImageQuality_MouseDown);
            this.btnImageQualityS2.MouseEnter += new EventHandler(this.btnImageQuality_MouseEnter);
            this.btnImageQualityS2.MouseLeave += new EventHandler(this.btnImageQuality_MouseLeave);
            // 
            // qualityLabel
            // 
            this.qualityLabel.ForeColor = System.Drawing.Color.White;
            this.qualityLabel.Location = new System.Drawing.Point(7, 7);
            this.qualityLabel.Name = "qualityLabel";
            this.qualityLabel.Size = new System.Drawing.Size(392, 16);
            this.qualityLabel.TabIndex = 35;
            this.qualityLabel.Text = "antiAliasLabel1";
            this.qualityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.qualityLabel.UseCompatibleTextRendering = true;
            // 
            // OLCSetImageQualityK287
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(406, 378);
            this.Controls.Add(this.qualityLabel);
            this.Controls.Add(this.btnImageQualitySRS3);
            this.Controls.Add(this.btnImageQualityMRS3);
            this.Controls.Add(this.btnImageQualitySRS2);
            this.Controls.Add(this.btnImageQualityMRS2);
            this.Controls.Add(this.btnImageQualityRS2);
            this.Controls.Add(this.btnImageQualityS3);
            this.Controls.Add(this.btnImageQualityRS3);
            this.Controls.Add(this.btnImageQualityS2);
            this.Controls.Add(this.pictSize);
            this.Controls.Add(this.btnImageQualitySRS1N);
            this.Controls.Add(this.btnImageQualityMRS1N);
            this.Controls.Add(this.btnImageQualitySRS1F);
            this.Controls.Add(this.btnImageQualityMRS1F);
            this.Controls.Add(this.btnImageQualitySRMN);
            this.Controls.Add(this.btnImageQualitySRMF);
            this.Controls.Add(this.btnImageQualityMRMN);
            this.Controls.Add(this.btnImageQualitySRLN);
            this.Controls.Add(this.btnImageQualityMRMF);
            this.Controls.Add(this.btnImageQualityMRLN);
            this.Controls.Add(this.btnImageQualitySRAW);
            this.Controls.Add(this.btnImageQualityMRAW);
            this.Controls.Add(this.btnImageQualityRS1F);
            this.Controls.Add(this.btnImageQualityS1N);
            this.Controls.Add(this.btnImageQualityMN);
            this.Controls.Add(this.btnImageQualityRS1N);
            this.Controls.Add(this.btnImageQualityRLN);
            this.Controls.Add(this.btnImageQualitySRLF);
            this.Controls.Add(this.btnImageQualityRMN);
            this.Controls.Add(this.btnImageQualityMRLF);
            this.Controls.Add(this.btnImageQualityRMF);
            this.Controls.Add(this.btnImageQualityRLF);
            this.Controls.Add(this.btnImageQualityRAW);
            this.Controls.Add(this.btnImageQualityLN);
            this.Controls.Add(this.btnImageQualityS1F);
            this.Controls.Add(this.btnImageQualityMF);
            this.Controls.Add(this.btnImageQualityLF);
            this.DoubleBuffered = true;
            this.Name = "OLCSetImageQualityK287";
            this.Load += new EventHandler(this.OLCSetImageQuality_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictSize)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
