/*
 * A Windows Forms user control that draws one thumbnail tile: a picture, a check box with a
 * file-number caption, a name label, duration and info labels, badge icons picked from a flag set,
 * and a rating icon. SetImageSize lays out the child controls for one of three sizes and sets the
 * frame rectangle. OnPaint uses that frame for the background, shadow, icons and focus border.
 * OnPaint also copies every child control onto the tile through an off-screen bitmap in
 * ChildControlPaint. Selected, ItemFocused, IconFlag and Rating only store values that OnPaint
 * reads, so the caller has to invalidate the control after changing them. A click raises
 * ThumbnailItemUpdate with a Select update, and OnClicked lets a host toggle the check box from a
 * mouse position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// ThumbnailItem の概要の説明です。
	/// </summary>
	public class ThumbnailItem : System.Windows.Forms.UserControl, IThumbnailItem
	{
		/// <summary>
		/// Badge icons; the position of each image must match the IconIndex value used to fetch it,
		/// following the key order set in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelDuration;
		private System.Windows.Forms.Label labelInfo;
		/// <summary>
		/// Filled in the constructor with keys Rating0 to Rating5, so the image position equals the
		/// rating value.
		/// </summary>
		private ImageList imageListRating;

		/// <summary>
		/// Positions in imageList1; OnPaint casts these to int, so reordering either this enum or
		/// the image keys shows the wrong badge.
		/// </summary>
		private enum IconIndex : int {
			RAW = 0,
			RAW_JPEG = 1,
			sRAW = 2,
			sRAW_JPEG = 3,
			PROTECTED = 4,
			MOVE = 5,
			AEB = 6,
			DOWNLOAD = 7,
			WAV = 8,
			VIDEOSNAP = 9,
			DIGEST = 10,
			TIMELAPSE = 11,
			DPRAW = 12,
			FOCUSBRACKET = 13,
			RAW_BURST = 14,
			HDR = 15,
			HIEF = 16,
			RAW_HIEF = 17,
			CRM = 18, // CRM->CR3
			};
		[Flags]
		public enum IconType : int {
			NON = 0x00000000,
			RAW = 0x00000001,
			RAW_JPEG = 0x00000002,
			PROTECTED = 0x00000004,
			MOVE = 0x00000008,
			AEB = 0x00000010,
			DOWNLOAD = 0x00000020,
			NON_DOWNLOAD = DOWNLOAD,
			WAV = 0x00000040,
			sRAW = 0x00000080,
			mRAW = 0x00000100,
			VIDEOSNAP = 0x00000200,
			DIGEST = 0x00000400,
			TIMELAPSE = 0x00000800,
			DPRAW = 0x00001000,
			FOCUSBRACKET = 0x00002000,
			RAW_BURST = 0x00004000,
			HDR = 0x00008000,
			HIEF = 0x00010000,
			RAW_HIEF = 0x00020000,
			CRM = 0x00040000,// CRM->CR3
			};

		private bool selected = false;
		private bool itemFocused = false;
		private IconType iconType = IconType.NON;
		private Rectangle frame;
		/// <summary>
		/// The range check in OnPaint means -1, 0 and any value at or above the rating image count
		/// draw no rating icon.
		/// </summary>
		private int rating = -1;// 0..5:Valid, 6:Reject -1:Invalid

		public event ThumbnailItemUpdateEventHandler ThumbnailItemUpdate;

		public ThumbnailItem()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			// 描画方法変更のためのスタイル設定
			this.iconType = IconType.NON;
			// With UserPaint and AllPaintingInWmPaint the control does all its drawing in OnPaint,
			// and the double buffer composes the background, children and icons off screen before
			// showing them.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			imageListRating.Images.Add("Rating0", BellaLin.SelectedImageDownloadResource.EU_RATING0_ICON_N);
			imageListRating.Images.Add("Rating1", BellaLin.SelectedImageDownloadResource.EU_RATING1_ICON_N);
			imageListRating.Images.Add("Rating2", BellaLin.SelectedImageDownloadResource.EU_RATING2_ICON_N);
			imageListRating.Images.Add("Rating3", BellaLin.SelectedImageDownloadResource.EU_RATING3_ICON_N);
			imageListRating.Images.Add("Rating4", BellaLin.SelectedImageDownloadResource.EU_RATING4_ICON_N);
			imageListRating.Images.Add("Rating5", BellaLin.SelectedImageDownloadResource.EU_RATING5_ICON_N);
			imageListRating.TransparentColor = Color.Magenta;

			this.labelDuration.Text = string.Empty;
			this.labelInfo.Text = string.Empty;
		}

		#region "IThumbnailItem"
		public System.Drawing.Image Image
		{
			get {
				return pictureBox1.Image;
			}
			set {
				pictureBox1.Image = value;
			}
		}

		public Control ToolTipArea
		{
			get {
				return pictureBox1;
			}
		}

		public string FileIndex
		{
			get {
				return this.checkBox1.Text;
			}
			set {
				this.checkBox1.Text = value;
			}
		}

		public string LabelName
		{
			get {
				return this.label1.Text;
			}
			set {
				this.label1.Text = value;
			}
		}

		public string LabelDuration
		{
			get {
				return this.labelDuration.Text;
			}
			set {
				this.labelDuration.Text = value;
			}
		}

		public bool Check
		{
			get {
				return this.checkBox1.Checked;
			}
			set {
				checkBox1.Checked = value;
			}
		}

		public IconType IconFlag
		{
			get {
				return this.iconType;
			}
			set {
				this.iconType = value;
			}
		}

		public int Rating
		{
			get {
				return this.rating;
			}
			set {
				this.rating = value;
			}
		}

		public string Info
		{
			get
			{
				return this.labelInfo.Text;
			}
			set
			{
				this.labelInfo.Text = value;
				// Trimming applies only once SetImageSize(64) has run, and it cuts once at the
				// last space. For example, "1/250 F5.6 ISO 100" (18 chars) has its last space at
				// index 14 and becomes "1/250 F5.6 ISO". The result can still be longer than 16,
				// and text with no space past index 0 stays whole.
				if (pictureBox1.Size.Width == 64 && labelInfo.Text.Length > 16) {
					int index = labelInfo.Text.LastIndexOf(' ');
					if (index > 0) {
						labelInfo.Text = labelInfo.Text.Substring(0, index);
					}
				}
			}
		}

		public bool Selected
		{
			get { return selected; }
			set { selected = value; }
		}

		public bool ItemFocused
		{
			get { return itemFocused; }
			set { itemFocused = value; }
		}

		/// <summary>
		/// The item index is kept in the check box's TabIndex rather than in a field.
		/// </summary>
		public int Index
		{
			get {
				return this.checkBox1.TabIndex;
			}
			set {
				this.checkBox1.TabIndex = value;
			}
		}

		/// <summary>
		/// The host passes mouse coordinates in this control's client space, because they are
		/// compared with the child Bounds, which use that same space. Only a left button does
		/// anything. Clicking the check box area or the name label flips the check state.
		/// </summary>
		public void OnClicked( MouseEventArgs e )
		{
			if ( e.Button != MouseButtons.Left ) {
				return;
			}

			foreach ( Control ctl in this.Controls ) {
				// An exact type match, so a CheckBox subclass would not be toggled.
				if ( ctl.GetType() == typeof(CheckBox) ) {
					// チェックボックスのLocationと比較
					if ( ctl.Bounds.Contains( e.Location ) ) {
						((CheckBox) ctl).Checked = !((CheckBox)ctl).Checked;
					}
				}
			}

			// ラベル領域のクリック
			if ( label1.Bounds.Contains( e.Location ) ) {
				checkBox1.Checked = !checkBox1.Checked;
			}
		}
		/// <summary>
		/// Searches direct children only, and returns null when no child has that Name.
		/// </summary>
		public Control GetControl( string name )
		{
			foreach ( Control ctl in this.Controls ) {
				if ( ctl.Name == name ) {
					return ctl;
				}
			}
			return null;
		}
		#endregion

		private void label1_Click( object sender, System.EventArgs e )
		{
		}

		/// <summary>
		/// Only 64, 100 and 160 have layouts; any other size keeps the designer positions and the
		/// default 204x219 item size. Child positions are first set relative to the frame, then
		/// shifted by the frame origin (3,3). The control is 7 px larger than the item so the
		/// shadow fits. For 64: frame is (3,3,112,139), the control is 119x146 and pictureBox1
		/// lands at (27,23).
		/// </summary>
		public void SetImageSize( int size )
		{
			pictureBox1.Size = new Size( size, size );
			Size itemSize = new Size( 204, 219 );
			switch ( size ) {
				case 64:
				itemSize = new Size( 112, 139 );
				pictureBox1.Location = new Point( 24, 20 );
				labelDuration.Location = new Point(63, 83);
				checkBox1.Location = new Point( 6, 113 );
				label1.Location = new Point( 30, 113 );
				label1.Size = new Size( 58, 20 );
				break;

				case 100:
				itemSize = new Size( 140, 166 );
				pictureBox1.Location = new Point( 20, 14 );
				labelDuration.Location = new Point(91, 111);
				checkBox1.Location = new Point( 6, 140 );
				label1.Location = new Point( 30, 140 );
				label1.Size = new Size( 79, 20 );
				break;

				case 160:
				itemSize = new Size( 200, 215 );
				pictureBox1.Location = new Point( 20, 7 );
				labelDuration.Location = new Point(151, 158);
				checkBox1.Location = new Point( 6, 189 );
				label1.Location = new Point( 30, 189 );
				label1.Size = new Size( 139, 20 );
				break;
			}
			// OnPaint reads this rectangle for the background fill, shadow, icon placement and
			// focus border.
			frame = new Rectangle( 3, 3, itemSize.Width, itemSize.Height );
			this.Size = new Size( itemSize.Width + 7, itemSize.Height + 7 );
		
			// For the three known sizes the switch sets absolute positions again first, so calling
			// SetImageSize repeatedly does not shift the children further.
			this.pictureBox1.Location = new Point( this.pictureBox1.Location.X + this.frame.Location.X, this.pictureBox1.Location.Y + this.frame.Location.Y );
			this.labelDuration.Location = new Point( this.labelDuration.Location.X + this.frame.Location.X, this.labelDuration.Location.Y + this.frame.Location.Y );

			this.checkBox1.Location = new Point( this.checkBox1.Location.X + this.frame.Location.X, this.checkBox1.Location.Y + this.frame.Location.Y );
			this.label1.Location = new Point( this.label1.Location.X + this.frame.Location.X, this.label1.Location.Y + this.frame.Location.Y );

			// The info line sits 15 px above the check box and spans to the item's width. For 64:
			// the check box is at (9,116), so labelInfo is at (9,101) with width 112-9=103.
			this.labelInfo.Location = new Point( checkBox1.Location.X, checkBox1.Location.Y - 15 );
			this.labelInfo.Size = new Size( itemSize.Width - labelInfo.Location.X, labelInfo.Size.Height );

			labelDuration.AutoSize = true;
		}

		/// <summary>
		/// Nothing happens unless a handler is subscribed. When the sender is the picture box, this
		/// control takes focus before the Select update is raised. The parent and its children are
		/// then invalidated, and this needs a non-null Parent.
		/// </summary>
		private void ThumbnailItem_Click( object sender, System.EventArgs e )
		{
			if ( ThumbnailItemUpdate != null ) {
				if ( sender == pictureBox1 ) {
					this.Select();
				}
				ThumbnailItemUpdateArgs eventArgs = new ThumbnailItemUpdateArgs( 0, ThumbnailItemUpdateArgs.UpdateType.Select, sender );
				ThumbnailItemUpdate( this, eventArgs );
				// Label分を再描画で来ないので再描画要求
				this.Parent.Invalidate(true);
			}
		}

		private void ThumbnailItem_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			// オーナードローしたい場合はここに。
		}


		/// <summary>
		/// Paint イベントのオーバーロード
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// A tan colour when selected and grey otherwise; both labels copy it so their painted
			// background matches the tile.
			labelDuration.BackColor = Selected ? Color.FromArgb( 239, 220, 175 ) : Color.FromArgb( 221, 221, 221 );
			labelInfo.BackColor = labelDuration.BackColor;
			// 背景色
			using ( Brush brush = new SolidBrush( Selected ? Color.FromArgb( 239, 220, 175 ) : Color.FromArgb( 221, 221, 221 ) ) ) {
				pe.Graphics.FillRectangle(brush, this.frame);
				ThumbnailItemHelper.DrawShadow(pe, frame);
			}
			// ChildControl処理
			foreach ( Control ctrl in this.Controls ) {
				this.ChildControlPaint( ctrl, pe );
			}
			// 追加アイコン描画
			int iconSize = 22;
			// No badges or rating appear until an image is set.
			if ( pictureBox1.Image != null ) {
				// A landscape image lays the later badges out in a row, and a portrait or square
				// image lays them out in a column.
				bool xdir = pictureBox1.Image.Width > pictureBox1.Image.Height;

				// ダウンロード完了アイコン
				if ( ( iconType & IconType.DOWNLOAD ) != 0 ) {
					// The download badge is pinned to the top-right corner and does not use the
					// i/j slot.
					pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.DOWNLOAD], new Point( frame.Right - 26, frame.Top + 4 ) );
				}
				// The format, HEIF and movie badges are all drawn at this same first slot, so a
				// later one covers an earlier one.
				int i = frame.X + 6;
				int j = frame.Y + 4;
				// 通常アイコン
				if ( ( iconType & IconType.sRAW ) != 0 ) {
					if ( ( iconType & IconType.RAW ) != 0) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.sRAW], new Point( i, j ) );
					}
					if ( ( iconType & IconType.RAW_JPEG ) != 0 ) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.sRAW_JPEG], new Point( i, j ) );
					}
				}
				else {
					// Raw/jpgはirawを上書き
					if ( ( iconType & IconType.RAW ) != 0) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.RAW], new Point( i, j ) );
					}
					if ( ( iconType & IconType.RAW_JPEG ) != 0 ) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.RAW_JPEG], new Point( i, j ) );
					}
				}
				//  HEIF
				if ((iconType & IconType.HIEF) != 0) {
					pe.Graphics.DrawImage(imageList1.Images[(int)IconIndex.HIEF], new Point(i, j));
				}
				if ((iconType & IconType.RAW_HIEF) != 0) {
					pe.Graphics.DrawImage(imageList1.Images[(int)IconIndex.RAW_HIEF], new Point(i, j));
				}
				// 動画アイコン
				if ( ( iconType & IconType.MOVE ) != 0 ) {
					// Movie badge priority: VIDEOSNAP, then DIGEST, then TIMELAPSE, then CRM,
					// otherwise the plain movie icon.
					if ( ( iconType & IconType.VIDEOSNAP ) != 0) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.VIDEOSNAP], new Point( i, j ) );
					}
					else if ( ( iconType & IconType.DIGEST ) != 0 ) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.DIGEST], new Point( i, j ) );
					}
					else if ((iconType & IconType.TIMELAPSE) != 0) {
						pe.Graphics.DrawImage(imageList1.Images[(int)IconIndex.TIMELAPSE], new Point(i, j));
					}
					else if ((iconType & IconType.CRM) != 0) {
						pe.Graphics.DrawImage(imageList1.Images[(int)IconIndex.CRM], new Point(i, j));
					}
					else {
						pe.Graphics.DrawImage(imageList1.Images[(int)IconIndex.MOVE], new Point(i, j));
					}
				}

				// The slot advances past the first cell even when nothing was drawn there.
				if(xdir) {
					i += iconSize;
				}
				else {
					j += iconSize;
				}

				// From here on a badge takes the next 22 px slot only when it is drawn. For
				// example, a landscape item with PROTECTED and WAV draws PROTECTED at (31,7) and
				// WAV at (53,7).
				if ( ( iconType & IconType.PROTECTED ) != 0 ) {
					pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.PROTECTED], new Point( i, j ) );
					if(xdir) {
						i += iconSize;
					}
					else {
						j += iconSize;
					}
				}

				if ( ( iconType & IconType.AEB ) != 0 ) {
					pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.AEB], new Point( i, j ) );
					if(xdir) {
						i += iconSize;
					}
					else {
						j += iconSize;
					}
				}
				//  フォーカスブラケット撮影
				if ((iconType & IconType.FOCUSBRACKET) != 0) {
					pe.Graphics.DrawImage(imageList1.Images[(int)IconIndex.FOCUSBRACKET], new Point(i, j));
					if (xdir) {
						i += iconSize;
					}
					else {
						j += iconSize;
					}
				}

				// 超連写
				if ((iconType & IconType.RAW_BURST) != 0) {
					pe.Graphics.DrawImage(imageList1.Images[(int)IconIndex.RAW_BURST], new Point(i, j));
					if (xdir) {
						i += iconSize;
					}
					else {
						j += iconSize;
					}
				}

				if ( ( iconType & IconType.WAV ) != 0 ) {
					pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.WAV], new Point( i, j ) );
					if(xdir) {
						i += iconSize;
					}
					else {
						j += iconSize;
					}
				}

				// DPRAW and HDR are drawn only if another slot fits, which means Width-22 >
				// off+22. For a 64-size tile (Width 119), off must be below 75. The same test uses
				// Width even when the badges run vertically.
				int off = xdir ? i : j;
				if ( Width - iconSize > off + iconSize ) {
					if ( ( iconType & IconType.DPRAW ) != 0 ) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.DPRAW], new Point( i, j ) );
						if(xdir) {
							i += iconSize;
						}
						else {
							j += iconSize;
						}
					}
				}

				off = xdir ? i : j;
				if ( Width - iconSize > off + iconSize ) {
					if ( ( iconType & IconType.HDR ) != 0 ) {
						pe.Graphics.DrawImage( imageList1.Images[(int)IconIndex.HDR], new Point( i, j ) );
					}
				}
				// The rating icon sits 28 px from the right edge, level with the top of the name
				// label.
				if (0 < rating && rating < imageListRating.Images.Count) {
					pe.Graphics.DrawImage(imageListRating.Images[rating], new Point(this.Size.Width - 28, label1.Location.Y));
				}
			}


			// フォーカス判定
			if ( this.Parent.Focused && ItemFocused ) {
				using ( Pen pen = new Pen( System.Drawing.Color.FromArgb( 220, 175, 70 ), 2 ) ) {
					pe.Graphics.DrawRectangle( pen, this.frame );
				}
			}
		}

		/// <summary>
		/// Renders the child into a bitmap of its own size and copies the bitmap onto the tile at
		/// the child's location. A zero width or height returns early because a Bitmap cannot have
		/// a zero dimension. A non-transparent BackColor is filled and its background painted
		/// first. Labels are drawn with DrawString at an aligned point, and other controls are
		/// drawn through their own paint logic.
		/// </summary>
		protected void ChildControlPaint( Control ctrl, PaintEventArgs pe )
		{
			if ( ctrl.Size.Width == 0 || ctrl.Size.Height == 0 ) {
				return;
			}

			Bitmap bitmap = new Bitmap(ctrl.Size.Width, ctrl.Size.Height);
			Graphics g = Graphics.FromImage(bitmap);
			using ( PaintEventArgs e = new PaintEventArgs( g, ctrl.ClientRectangle ) ) {
				if ( ctrl.BackColor != System.Drawing.Color.Transparent ) {
					using ( SolidBrush br = new SolidBrush( ctrl.BackColor ) ) {
						g.FillRectangle( br, ctrl.ClientRectangle );
						this.InvokePaintBackground( ctrl, e );
					}
				}
				if ( ctrl is Label ) {
					// TextAlignの読み取りが出来ないのでここで処理する
					SizeF mSizeF = g.MeasureString( ctrl.Text, ctrl.Font );
					Point location = this.CalcTextTopLeft(  ((Label)ctrl).TextAlign, ctrl.ClientRectangle, new Size( (int)mSizeF.Width, (int)mSizeF.Height ) );
					g.DrawString( ctrl.Text, ctrl.Font, new SolidBrush( ctrl.ForeColor ), location );
				}
				else {
					this.InvokePaint( ctrl, e );
				}
				pe.Graphics.DrawImage( bitmap, ctrl.Location );
			}
			g.Dispose();
			bitmap.Dispose();
		}

		/// <summary>
		/// Returns the top-left point for text of the given size. For example, a 79x20 rect with
		/// 50x13 text and MiddleCenter gives (14,3) after integer division. Text larger than the
		/// rect gives negative values. An unlisted alignment leaves (0,0).
		/// </summary>
		Point CalcTextTopLeft( System.Drawing.ContentAlignment align, Rectangle rect, Size size )
		{
			Point location = new Point( 0, 0 );
			switch ( align ) {
			case ContentAlignment.BottomCenter:
				location.X = ( rect.Width - size.Width ) / 2;
				location.Y = rect.Height - size.Height;
				break;
			case ContentAlignment.BottomLeft:
				location.X = 0;
				location.Y = rect.Height - size.Height;
				break;
			case ContentAlignment.BottomRight:
				location.X = rect.Width - size.Width;
				location.Y = rect.Height - size.Height;
				break;
			case ContentAlignment.MiddleCenter:
				location.X = ( rect.Width - size.Width ) / 2;
				location.Y = ( rect.Height - size.Height ) / 2;
				break;
			case ContentAlignment.MiddleLeft:
				location.X = 0;
				location.Y = ( rect.Height - size.Height ) / 2;
				break;
			case ContentAlignment.MiddleRight:
				location.X = rect.Width - size.Width;
				location.Y = ( rect.Height - size.Height ) / 2;
				break;
			case ContentAlignment.TopCenter:
				location.X = ( rect.Width - size.Width ) / 2;
				location.Y = 0;
				break;
			case ContentAlignment.TopLeft:
				location.X = 0;
				location.Y = 0;
				break;
			case ContentAlignment.TopRight:
				location.X = rect.Width - size.Width;
				location.Y = 0;
				break;
			}
			// For a ClientRectangle, Left and Top are zero, so this offset only matters for other
			// rectangles.
			location.X += rect.Left;
			location.Y += rect.Top;
			return location;
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns both image lists, so disposing it releases their
			// images; the child controls are released by the base class.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThumbnailItem));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageListRating = new System.Windows.Forms.ImageList(this.components);
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.labelDuration = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "EU_RAW_ICON.bmp");
			this.imageList1.Images.SetKeyName(1, "EU_RAW_JPG_ICON.bmp");
			this.imageList1.Images.SetKeyName(2, "EU_SRAW_ICON.bmp");
			this.imageList1.Images.SetKeyName(3, "EU_SRAW_JPG_ICON.bmp");
			this.imageList1.Images.SetKeyName(4, "EU_PROTECT_ICON.bmp");
			this.imageList1.Images.SetKeyName(5, "EU_MOVIE_ICON.bmp");
			this.imageList1.Images.SetKeyName(6, "EU_BRACKET_ICON.bmp");
			this.imageList1.Images.SetKeyName(7, "EU_DOWNLOADED.bmp");
			this.imageList1.Images.SetKeyName(8, "EU_SOUND_ICO.bmp");
			this.imageList1.Images.SetKeyName(9, "EU_VIDEOSNAP_ICON_N.bmp");
			this.imageList1.Images.SetKeyName(10, "EU_DIGEST_ICON.bmp");
			this.imageList1.Images.SetKeyName(11, "EU_MOVIE_TIMELAPSE.bmp");
			this.imageList1.Images.SetKeyName(12, "EU_DPRAW_ICON_N.png");
			this.imageList1.Images.SetKeyName(13, "EU_FOCUS_BRACKET_ICON.png");
			this.imageList1.Images.SetKeyName(14, "EU_RAW_BURST_ICON.png");
			this.imageList1.Images.SetKeyName(15, "EU_HDR_PQ_ICON.png");
			this.imageList1.Images.SetKeyName(16, "EU_HEIF_ICON.png");
			this.imageList1.Images.SetKeyName(17, "EU_RAW_HEIF_ICON.png");
			this.imageList1.Images.SetKeyName(18, "EU_RAW_MOVIE_ICON.png");
			// 
			// imageListRating
			// 
			this.imageListRating.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageListRating, "imageListRating");
			this.imageListRating.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.BackColor = System.Drawing.SystemColors.Control;
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.TabStop = false;
			this.checkBox1.UseVisualStyleBackColor = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.UseMnemonic = false;
			// 
			// labelDuration
			// 
			this.labelDuration.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelDuration, "labelDuration");
			this.labelDuration.Name = "labelDuration";
			// 
			// labelInfo
			// 
			resources.ApplyResources(this.labelInfo, "labelInfo");
			this.labelInfo.Name = "labelInfo";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// ThumbnailItem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.labelDuration);
			this.DoubleBuffered = true;
			resources.ApplyResources(this, "$this");
			this.Name = "ThumbnailItem";
			this.Click += new System.EventHandler(this.ThumbnailItem_Click);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ThumbnailItem_Paint);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region IThumbnailItem メンバ

		/// <summary>
		/// Explicit interface members that forward to the Control's own Location and Size, so the
		/// tile can be positioned through IThumbnailItem.
		/// </summary>
		System.Drawing.Point IThumbnailItem.Location {
			get {
				return this.Location;
			}
			set {
				this.Location = value;
			}
		}

		System.Drawing.Size IThumbnailItem.Size {
			get {
				return this.Size;
			}
			set {
				this.Size = value;
			}
		}

		#endregion
	}
}
