namespace BellaLin
{
	partial class CameraTabGroup
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private CustomControl.BitmapTabContorl SettingTabContorol;
		private CameraTab1 CameraTab1;
		private System.Windows.Forms.TabPage tabPageCameraTab1;
		private CustomControl.Panels panelCameraTab1;
		private System.Windows.Forms.Panel panelCameraTab1List;
		private System.Windows.Forms.Panel panelPictureStyle;
		private PictureStyle pictureStyle;
		private System.Windows.Forms.Panel panelClarity;
		private Clarity clarity;
		private System.Windows.Forms.Panel panelJpegQuality;
		private JpegQuality jpegQuality;
		private System.Windows.Forms.Panel panelWhiteBalanceShift;
		private WhiteBalanceShift whiteBalanceShift;
		private System.Windows.Forms.Panel panelPictureStyleDesc;
		private PictureStyleDesc pictureStyleDesc1;
		private System.Windows.Forms.Panel panelPictureStyleForAutoModel;
		private PictureStyleForAutoModel pictureStyleForAutoModel;
		private CustomControl.Panels panelCameraTab3;
		private System.Windows.Forms.Panel panelCameraTab2List;
		private System.Windows.Forms.ImageList imageListTabNormal2;
		private System.Windows.Forms.ImageList imageListTabSelected2;
		private System.Windows.Forms.ImageList imageListTabFocused2;
		private System.Windows.Forms.TabPage tabPageCameraTab3;
		private System.Windows.Forms.Panel panelCameraTab3List;
		private System.Windows.Forms.TabPage tabPageCameraTab2;
		private CustomControl.Panels panelCameraTab2;
		private System.Windows.Forms.Panel panelStroboBuiltinStroboMode;
		private StroboBuiltinStroboMode stroboBuiltinStroboMode;
		private CameraTab2 CameraTab2;
		private CameraTab3 CameraTab3;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraTabGroup));
			this.imageListTabNormal2 = new System.Windows.Forms.ImageList(this.components);
			this.imageListTabSelected2 = new System.Windows.Forms.ImageList(this.components);
			this.imageListTabFocused2 = new System.Windows.Forms.ImageList(this.components);
			this.SettingTabContorol = new CustomControl.BitmapTabContorl();
			this.tabPageCameraTab1 = new System.Windows.Forms.TabPage();
			this.panelCameraTab1 = new CustomControl.Panels();
			this.panelCameraTab1List = new System.Windows.Forms.Panel();
			this.CameraTab1 = new CameraTab1();
			this.panelPictureStyle = new System.Windows.Forms.Panel();
			this.pictureStyle = new PictureStyle();
			this.panelClarity = new System.Windows.Forms.Panel();
			this.clarity = new Clarity();
			this.panelJpegQuality = new System.Windows.Forms.Panel();
			this.jpegQuality = new JpegQuality();
			this.panelWhiteBalanceShift = new System.Windows.Forms.Panel();
			this.whiteBalanceShift = new WhiteBalanceShift();
			this.panelPictureStyleDesc = new System.Windows.Forms.Panel();
			this.pictureStyleDesc1 = new PictureStyleDesc();
			this.panelPictureStyleForAutoModel = new System.Windows.Forms.Panel();
			this.pictureStyleForAutoModel = new PictureStyleForAutoModel();
			this.tabPageCameraTab2 = new System.Windows.Forms.TabPage();
			this.panelCameraTab2 = new CustomControl.Panels();
			this.panelCameraTab2List = new System.Windows.Forms.Panel();
			this.CameraTab2 = new CameraTab2();
			this.panelStroboBuiltinStroboMode = new System.Windows.Forms.Panel();
			this.stroboBuiltinStroboMode = new StroboBuiltinStroboMode();
			this.tabPageCameraTab3 = new System.Windows.Forms.TabPage();
			this.panelCameraTab3 = new CustomControl.Panels();
			this.panelCameraTab3List = new System.Windows.Forms.Panel();
			this.CameraTab3 = new CameraTab3();
			this.SettingTabContorol.SuspendLayout();
			this.tabPageCameraTab1.SuspendLayout();
			this.panelCameraTab1.SuspendLayout();
			this.panelCameraTab1List.SuspendLayout();
			this.panelPictureStyle.SuspendLayout();
			this.panelClarity.SuspendLayout();
			this.panelJpegQuality.SuspendLayout();
			this.panelWhiteBalanceShift.SuspendLayout();
			this.panelPictureStyleDesc.SuspendLayout();
			this.panelPictureStyleForAutoModel.SuspendLayout();
			this.tabPageCameraTab2.SuspendLayout();
			this.panelCameraTab2.SuspendLayout();
			this.panelCameraTab2List.SuspendLayout();
			this.panelStroboBuiltinStroboMode.SuspendLayout();
			this.tabPageCameraTab3.SuspendLayout();
			this.panelCameraTab3.SuspendLayout();
			this.panelCameraTab3List.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListTabNormal2
			// 
			this.imageListTabNormal2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabNormal2.ImageStream")));
			this.imageListTabNormal2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTabNormal2.Images.SetKeyName(0, "EU_CAMERA_TAB_1_N.bmp");
			this.imageListTabNormal2.Images.SetKeyName(1, "EU_CAMERA_TAB_2_N.bmp");
			this.imageListTabNormal2.Images.SetKeyName(2, "EU_CAMERA_TAB_3_N.bmp");
			this.imageListTabNormal2.Images.SetKeyName(3, "EU_CAMERA_TAB_4_N.bmp");
			// 
			// imageListTabSelected2
			// 
			this.imageListTabSelected2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabSelected2.ImageStream")));
			this.imageListTabSelected2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTabSelected2.Images.SetKeyName(0, "EU_CAMERA_TAB_1_C.bmp");
			this.imageListTabSelected2.Images.SetKeyName(1, "EU_CAMERA_TAB_2_C.bmp");
			this.imageListTabSelected2.Images.SetKeyName(2, "EU_CAMERA_TAB_3_C.bmp");
			this.imageListTabSelected2.Images.SetKeyName(3, "EU_CAMERA_TAB_4_C.bmp");
			// 
			// imageListTabFocused2
			// 
			this.imageListTabFocused2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabFocused2.ImageStream")));
			this.imageListTabFocused2.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListTabFocused2.Images.SetKeyName(0, "EU_CAMERA_TAB_1_C.bmp");
			this.imageListTabFocused2.Images.SetKeyName(1, "EU_CAMERA_TAB_2_C.bmp");
			this.imageListTabFocused2.Images.SetKeyName(2, "EU_CAMERA_TAB_3_C.bmp");
			this.imageListTabFocused2.Images.SetKeyName(3, "EU_CAMERA_TAB_4_C.bmp");
			// 
			// SettingTabContorol
			// 
			this.SettingTabContorol.Controls.Add(this.tabPageCameraTab1);
			this.SettingTabContorol.Controls.Add(this.tabPageCameraTab2);
			this.SettingTabContorol.Controls.Add(this.tabPageCameraTab3);
			this.SettingTabContorol.DisabledImageList = null;
			this.SettingTabContorol.FocusedImageList = this.imageListTabFocused2;
			this.SettingTabContorol.ImageList = this.imageListTabNormal2;
			this.SettingTabContorol.ItemSize = new System.Drawing.Size(34, 20);
			this.SettingTabContorol.Location = new System.Drawing.Point(0, 0);
			this.SettingTabContorol.Margin = new System.Windows.Forms.Padding(0);
			this.SettingTabContorol.Name = "SettingTabContorol";
			this.SettingTabContorol.NormalImageList = this.imageListTabNormal2;
			this.SettingTabContorol.Padding = new System.Drawing.Point(0, 0);
			this.SettingTabContorol.SelectedImageList = this.imageListTabSelected2;
			this.SettingTabContorol.SelectedIndex = 0;
			this.SettingTabContorol.Size = new System.Drawing.Size(365, 234);
			this.SettingTabContorol.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.SettingTabContorol.TabIndex = 0;
			this.SettingTabContorol.SelectedIndexChanged += new System.EventHandler(this.CameraTab1_SelectedIndexChanged);
			// 
			// tabPageCameraTab1
			// 
			this.tabPageCameraTab1.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
			this.tabPageCameraTab1.Controls.Add(this.panelCameraTab1);
			this.tabPageCameraTab1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabPageCameraTab1.ImageIndex = 0;
			this.tabPageCameraTab1.Location = new System.Drawing.Point(4, 24);
			this.tabPageCameraTab1.Margin = new System.Windows.Forms.Padding(0);
			this.tabPageCameraTab1.Name = "tabPageCameraTab1";
			this.tabPageCameraTab1.Size = new System.Drawing.Size(357, 206);
			this.tabPageCameraTab1.TabIndex = 0;
			// 
			// panelCameraTab1
			// 
			this.panelCameraTab1.BackColor = System.Drawing.Color.Transparent;
			this.panelCameraTab1.Controls.Add(this.panelCameraTab1List);
			this.panelCameraTab1.ForeColor = System.Drawing.Color.Black;
			this.panelCameraTab1.Location = new System.Drawing.Point(0, 0);
			this.panelCameraTab1.Margin = new System.Windows.Forms.Padding(0);
			this.panelCameraTab1.Name = "panelCameraTab1";
			this.panelCameraTab1.Pages.AddRange(new System.Windows.Forms.Panel[] {
				this.panelCameraTab1List,
				this.panelPictureStyle,
				this.panelClarity,
				this.panelJpegQuality,
				this.panelWhiteBalanceShift,
				this.panelPictureStyleDesc,
				this.panelPictureStyleForAutoModel});
			this.panelCameraTab1.SelectedIndex = 0;
			this.panelCameraTab1.Size = new System.Drawing.Size(800, 600);
			this.panelCameraTab1.TabIndex = 0;
			// 
			// panelCameraTab1List
			// 
			this.panelCameraTab1List.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.panelCameraTab1List.Controls.Add(this.CameraTab1);
			this.panelCameraTab1List.Location = new System.Drawing.Point(0, 0);
			this.panelCameraTab1List.Margin = new System.Windows.Forms.Padding(0);
			this.panelCameraTab1List.Name = "panelCameraTab1List";
			this.panelCameraTab1List.Size = new System.Drawing.Size(800, 600);
			this.panelCameraTab1List.TabIndex = 0;
			// 
			// CameraTab1
			// 
			this.CameraTab1.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.CameraTab1.Font = new System.Drawing.Font("Arial", 9F);
			this.CameraTab1.Location = new System.Drawing.Point(0, 0);
			this.CameraTab1.Margin = new System.Windows.Forms.Padding(0);
			this.CameraTab1.Name = "CameraTab1";
			this.CameraTab1.Size = new System.Drawing.Size(234, 217);
			this.CameraTab1.TabIndex = 0;
			// 
			// panelPictureStyle
			// 
			this.panelPictureStyle.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.panelPictureStyle.Controls.Add(this.pictureStyle);
			this.panelPictureStyle.Location = new System.Drawing.Point(0, 0);
			this.panelPictureStyle.Name = "panelPictureStyle";
			this.panelPictureStyle.Size = new System.Drawing.Size(800, 600);
			this.panelPictureStyle.TabIndex = 1;
			// 
			// pictureStyle
			// 
			this.pictureStyle.BackColor = System.Drawing.Color.Transparent;
			this.pictureStyle.Font = new System.Drawing.Font("Arial", 9F);
			this.pictureStyle.ForeColor = System.Drawing.Color.Black;
			this.pictureStyle.Location = new System.Drawing.Point(0, 0);
			this.pictureStyle.Name = "pictureStyle";
			this.pictureStyle.Size = new System.Drawing.Size(234, 171);
			this.pictureStyle.TabIndex = 0;
			// 
			// panelClarity
			// 
			this.panelClarity.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.panelClarity.Controls.Add(this.clarity);
			this.panelClarity.Location = new System.Drawing.Point(0, 0);
			this.panelClarity.Name = "panelClarity";
			this.panelClarity.Size = new System.Drawing.Size(800, 600);
			this.panelClarity.TabIndex = 2;
			// 
			// clarity
			// 
			this.clarity.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.clarity.Font = new System.Drawing.Font("Arial", 9F);
			this.clarity.ForeColor = System.Drawing.Color.Black;
			this.clarity.Location = new System.Drawing.Point(0, 0);
			this.clarity.Name = "clarity";
			this.clarity.Size = new System.Drawing.Size(234, 171);
			this.clarity.TabIndex = 0;
			// 
			// panelJpegQuality
			// 
			this.panelJpegQuality.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.panelJpegQuality.Controls.Add(this.jpegQuality);
			this.panelJpegQuality.Location = new System.Drawing.Point(0, 0);
			this.panelJpegQuality.Name = "panelJpegQuality";
			this.panelJpegQuality.Size = new System.Drawing.Size(800, 600);
			this.panelJpegQuality.TabIndex = 3;
			// 
			// jpegQuality
			// 
			this.jpegQuality.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.jpegQuality.Font = new System.Drawing.Font("Arial", 9F);
			this.jpegQuality.ForeColor = System.Drawing.Color.Black;
			this.jpegQuality.Location = new System.Drawing.Point(0, 0);
			this.jpegQuality.Name = "jpegQuality";
			this.jpegQuality.Size = new System.Drawing.Size(234, 171);
			this.jpegQuality.TabIndex = 0;
			// 
			// panelWhiteBalanceShift
			// 
			this.panelWhiteBalanceShift.Controls.Add(this.whiteBalanceShift);
			this.panelWhiteBalanceShift.Location = new System.Drawing.Point(0, 0);
			this.panelWhiteBalanceShift.Name = "panelWhiteBalanceShift";
			this.panelWhiteBalanceShift.Size = new System.Drawing.Size(800, 600);
			this.panelWhiteBalanceShift.TabIndex = 4;
			// 
			// whiteBalanceShift
			// 
			this.whiteBalanceShift.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
			this.whiteBalanceShift.Font = new System.Drawing.Font("Arial", 9F);
			this.whiteBalanceShift.ForeColor = System.Drawing.Color.Black;
			this.whiteBalanceShift.Location = new System.Drawing.Point(0, 0);
			this.whiteBalanceShift.Name = "whiteBalanceShift";
			this.whiteBalanceShift.Size = new System.Drawing.Size(234, 171);
			this.whiteBalanceShift.TabIndex = 0;
			// 
			// panelPictureStyleDesc
			// 
			this.panelPictureStyleDesc.BackColor = System.Drawing.Color.Black;
			this.panelPictureStyleDesc.Controls.Add(this.pictureStyleDesc1);
			this.panelPictureStyleDesc.Location = new System.Drawing.Point(0, 0);
			this.panelPictureStyleDesc.Name = "panelPictureStyleDesc";
			this.panelPictureStyleDesc.Size = new System.Drawing.Size(800, 600);
			this.panelPictureStyleDesc.TabIndex = 5;
			// 
			// pictureStyleDesc1
			// 
			this.pictureStyleDesc1.BackColor = System.Drawing.Color.Transparent;
			this.pictureStyleDesc1.Font = new System.Drawing.Font("Arial", 9F);
			this.pictureStyleDesc1.Location = new System.Drawing.Point(0, 0);
			this.pictureStyleDesc1.Name = "pictureStyleDesc1";
			this.pictureStyleDesc1.Size = new System.Drawing.Size(233, 174);
			this.pictureStyleDesc1.TabIndex = 0;
			// 
			// panelPictureStyleForAutoModel
			// 
			this.panelPictureStyleForAutoModel.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.panelPictureStyleForAutoModel.Controls.Add(this.pictureStyleForAutoModel);
			this.panelPictureStyleForAutoModel.Location = new System.Drawing.Point(0, 0);
			this.panelPictureStyleForAutoModel.Name = "panelPictureStyleForAutoModel";
			this.panelPictureStyleForAutoModel.Size = new System.Drawing.Size(800, 600);
			this.panelPictureStyleForAutoModel.TabIndex = 6;
			// 
			// pictureStyleForAutoModel
			// 
			this.pictureStyleForAutoModel.BackColor = System.Drawing.Color.Transparent;
			this.pictureStyleForAutoModel.Location = new System.Drawing.Point(0, 0);
			this.pictureStyleForAutoModel.Name = "pictureStyleForAutoModel";
			this.pictureStyleForAutoModel.Size = new System.Drawing.Size(234, 161);
			this.pictureStyleForAutoModel.TabIndex = 0;
			// 
			// tabPageCameraTab2
			// 
			this.tabPageCameraTab2.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
			this.tabPageCameraTab2.Controls.Add(this.panelCameraTab2);
			this.tabPageCameraTab2.ImageIndex = 1;
			this.tabPageCameraTab2.Location = new System.Drawing.Point(4, 24);
			this.tabPageCameraTab2.Name = "tabPageCameraTab2";
			this.tabPageCameraTab2.Size = new System.Drawing.Size(357, 206);
			this.tabPageCameraTab2.TabIndex = 2;
			// 
			// panelCameraTab2
			// 
			this.panelCameraTab2.BackColor = System.Drawing.Color.Transparent;
			this.panelCameraTab2.Controls.Add(this.panelCameraTab2List);
			this.panelCameraTab2.Controls.Add(this.panelStroboBuiltinStroboMode);
			this.panelCameraTab2.Location = new System.Drawing.Point(0, 0);
			this.panelCameraTab2.Name = "panelCameraTab2";
			this.panelCameraTab2.Pages.AddRange(new System.Windows.Forms.Panel[] {
				this.panelCameraTab2List,
				this.panelStroboBuiltinStroboMode});
			this.panelCameraTab2.SelectedIndex = 0;
			this.panelCameraTab2.Size = new System.Drawing.Size(800, 600);
			this.panelCameraTab2.TabIndex = 0;
			// 
			// panelCameraTab2List
			// 
			this.panelCameraTab2List.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.panelCameraTab2List.Controls.Add(this.CameraTab2);
			this.panelCameraTab2List.Location = new System.Drawing.Point(0, 0);
			this.panelCameraTab2List.Name = "panelCameraTab2List";
			this.panelCameraTab2List.Size = new System.Drawing.Size(800, 600);
			this.panelCameraTab2List.TabIndex = 0;
			// 
			// CameraTab2
			// 
			this.CameraTab2.Font = new System.Drawing.Font("Arial", 9F);
			this.CameraTab2.Location = new System.Drawing.Point(0, 0);
			this.CameraTab2.Name = "CameraTab2";
			this.CameraTab2.Size = new System.Drawing.Size(234, 171);
			this.CameraTab2.TabIndex = 0;
			// 
			// panelStroboBuiltinStroboMode
			// 
			this.panelStroboBuiltinStroboMode.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
			this.panelStroboBuiltinStroboMode.Controls.Add(this.stroboBuiltinStroboMode);
			this.panelStroboBuiltinStroboMode.Location = new System.Drawing.Point(0, 0);
			this.panelStroboBuiltinStroboMode.Name = "panelStroboBuiltinStroboMode";
			this.panelStroboBuiltinStroboMode.Size = new System.Drawing.Size(800, 600);
			this.panelStroboBuiltinStroboMode.TabIndex = 1;
			// 
			// stroboBuiltinStroboMode
			// 
			this.stroboBuiltinStroboMode.BackColor = System.Drawing.Color.Transparent;
			this.stroboBuiltinStroboMode.ForeColor = System.Drawing.Color.Black;
			this.stroboBuiltinStroboMode.Location = new System.Drawing.Point(0, 0);
			this.stroboBuiltinStroboMode.Name = "stroboBuiltinStroboMode";
			this.stroboBuiltinStroboMode.Size = new System.Drawing.Size(234, 171);
			this.stroboBuiltinStroboMode.TabIndex = 0;
			// 
			// tabPageCameraTab3
			// 
			this.tabPageCameraTab3.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
			this.tabPageCameraTab3.Controls.Add(this.panelCameraTab3);
			this.tabPageCameraTab3.ImageIndex = 2;
			this.tabPageCameraTab3.Location = new System.Drawing.Point(4, 24);
			this.tabPageCameraTab3.Name = "tabPageCameraTab3";
			this.tabPageCameraTab3.Size = new System.Drawing.Size(357, 206);
			this.tabPageCameraTab3.TabIndex = 1;
			this.tabPageCameraTab3.UseVisualStyleBackColor = true;
			// 
			// panelCameraTab3
			// 
			this.panelCameraTab3.BackColor = System.Drawing.Color.Transparent;
			this.panelCameraTab3.Controls.Add(this.panelCameraTab3List);
			this.panelCameraTab3.Controls.Add(this.panelPictureStyleForAutoModel);
			this.panelCameraTab3.Controls.Add(this.panelPictureStyleDesc);
			this.panelCameraTab3.Controls.Add(this.panelWhiteBalanceShift);
			this.panelCameraTab3.Controls.Add(this.panelJpegQuality);
			this.panelCameraTab3.Controls.Add(this.panelClarity);
			this.panelCameraTab3.Controls.Add(this.panelPictureStyle);
			this.panelCameraTab3.ForeColor = System.Drawing.Color.Black;
			this.panelCameraTab3.Location = new System.Drawing.Point(0, 0);
			this.panelCameraTab3.Name = "panelCameraTab3";
			this.panelCameraTab3.Pages.AddRange(new System.Windows.Forms.Panel[] {
				this.panelCameraTab3List,
				this.panelPictureStyle,
				this.panelClarity,
				this.panelJpegQuality,
				this.panelWhiteBalanceShift,
				this.panelPictureStyleDesc,
				this.panelPictureStyleForAutoModel});
			this.panelCameraTab3.SelectedIndex = 0;
			this.panelCameraTab3.Size = new System.Drawing.Size(800, 600);
			this.panelCameraTab3.TabIndex = 0;
			// 
			// panelCameraTab3List
			// 
			this.panelCameraTab3List.BackColor = System.Drawing.Color.Black;
			this.panelCameraTab3List.Controls.Add(this.CameraTab3);
			this.panelCameraTab3List.Location = new System.Drawing.Point(0, 0);
			this.panelCameraTab3List.Name = "panelCameraTab3List";
			this.panelCameraTab3List.Size = new System.Drawing.Size(800, 600);
			this.panelCameraTab3List.TabIndex = 0;
			// 
			// CameraTab3
			// 
			this.CameraTab3.BackColor = System.Drawing.Color.Black;
			this.CameraTab3.Font = new System.Drawing.Font("Arial", 9F);
			this.CameraTab3.Location = new System.Drawing.Point(0, 0);
			this.CameraTab3.Name = "CameraTab3";
			this.CameraTab3.Size = new System.Drawing.Size(234, 171);
			this.CameraTab3.TabIndex = 0;
			// 
			// CameraTabGroup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.SettingTabContorol);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CameraTabGroup";
			this.Size = new System.Drawing.Size(256, 222);
			this.SettingTabContorol.ResumeLayout(false);
			this.tabPageCameraTab1.ResumeLayout(false);
			this.panelCameraTab1.ResumeLayout(false);
			this.panelCameraTab1List.ResumeLayout(false);
			this.panelPictureStyle.ResumeLayout(false);
			this.panelClarity.ResumeLayout(false);
			this.panelJpegQuality.ResumeLayout(false);
			this.panelWhiteBalanceShift.ResumeLayout(false);
			this.panelPictureStyleDesc.ResumeLayout(false);
			this.panelPictureStyleForAutoModel.ResumeLayout(false);
			this.tabPageCameraTab2.ResumeLayout(false);
			this.panelCameraTab2.ResumeLayout(false);
			this.panelCameraTab2List.ResumeLayout(false);
			this.panelStroboBuiltinStroboMode.ResumeLayout(false);
			this.tabPageCameraTab3.ResumeLayout(false);
			this.panelCameraTab3.ResumeLayout(false);
			this.panelCameraTab3List.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
