/*
 * Shows the most recent captured image in a resizable preview window and decodes it on a
 * background thread. SetView copies or wraps the incoming image data and queues it under
 * syncObject. When no worker exists it calls decode, which keeps only the newest queued entry,
 * releases the rest and starts one GetImageThread. The worker produces either a 48-bit bitmap for
 * the HDR picture box or a colour-managed standard bitmap, then posts it to ImageSet on the UI
 * thread. ImageSet shows the image and calls decode again for anything queued in the meantime.
 * Window size and location are saved only while the window lies fully inside the combined screen
 * area.
 */
using EDSDKLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using System.Threading;


namespace BellaLin
{
	public class QuickPreview : Form
	{
		/// <summary>
		/// Raw preference only; AutoShow also reports false in tether mode or when the auto-launch
		/// setting is off.
		/// </summary>
		private static bool autoShow = true;               // autolaunch
		private static bool tetherMode = false;                   // tether transfer mode flag

		/// <summary>
		/// Passed to EdsImageTools.GetImage on the standard (non-HDR) decode path and shared by
		/// every instance.
		/// </summary>
		private static uint viewAssistType = 0;				
		private static bool isShow = false;


		/// <summary>
		/// Current decode worker, or null when none is active. SetView calls decode only when this
		/// is null, and ImageSet clears it before chaining the next decode.
		/// </summary>
		private GetImageThread getImageThread;
		/// <summary>
		/// Pending images, guarded by syncObject. Each entry owns an EdsImage and possibly a
		/// retained source reference, and both must be released when the entry is dropped.
		/// </summary>
		private List<QuickPreviewObjectEventArgs> queue = new List<QuickPreviewObjectEventArgs>();
		private readonly object syncObject = new object();
		/// <summary>
		/// lapCounter counts SetView calls inside the current five-second lap. requestCounter holds
		/// the previous lap's count and chooses the worker thread priority in decode.
		/// </summary>
		private int lapCounter = 0;
		private int requestCounter = 0;
		private EDSDKLib.HDRPictureBox hdrPictureBoxQP;
		public bool hdrMode = false;
		/// <summary>
		/// Start of the current lap, taken from Environment.TickCount.
		/// </summary>
		private int tickCount = Environment.TickCount;
		/// <summary>
		/// Path of the image being decoded; ImageSet applies it to the title and tooltip once the
		/// bitmap arrives.
		/// </summary>
		private string tempName = null;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Control that receives the path tooltip; the worker sets it to whichever picture box will
		/// show the image.
		/// </summary>
		private Control pathToolTipItem = null;
		private ToolTip toolTip1;
		private Rectangle rectAllWindow;

		/// <summary>
		/// Returns true only when tether mode is off, the auto-launch setting is on and autoShow is
		/// set; the setter stores autoShow alone.
		/// </summary>
		public static bool AutoShow
		{
			get
			{
				if (tetherMode) return false;
				if (!BellaLin.AppSettings.Default.AutoLaunchQuickPreview) return false;
				return autoShow;
			}
			set
			{
				autoShow = value;
			}
		}

		public static bool IsShow
		{
			get{ return isShow; }
			set{ isShow = value; }
		}

		public bool HdrMode
		{
			get
			{
				// Until QuickPreview_Load has tagged the HDR box, this is recomputed from the
				// saved window location on every call. After that it returns the cached hdrMode,
				// which Load and sizeSave refresh.
				if (hdrPictureBoxQP == null || hdrPictureBoxQP.Tag == null)
				{
					hdrMode = EDSDKLib.EdsHDRView.IsHdrSupport(BellaLin.Properties.Settings.Default.QuickPreviewLocation);
				}
				return hdrMode;
			}
		}

		public bool IsRunning
		{
			get { return getImageThread != null && getImageThread.IsRunning; }
		}

		public static bool TetherMode
		{
			get
			{
				return tetherMode;
			}
			set
			{
				tetherMode = value;
			}
		}

		public static uint ViewAssistType
		{
			get { return viewAssistType; }
			set { viewAssistType = value; }
		}


		/// <summary>
		/// Decodes one queued image on a background thread and hands the result back to the form.
		/// </summary>
		private class GetImageThread
		{
			private const uint PROP_ID_HDR_IMAGE_SUPPORT = 16777760;
			private const uint PROP_ID_TRANSFER_OPTION = 16777217;
			private const uint PROP_ID_ROTATION = 258;
			private const uint ROTATION_SETTINGS_UNKNOWN = 65535;
			private const uint ROTATION_SETTINGS_0 = 1;
			private const uint ROTATION_SETTINGS_90 = 8;
			private const uint ROTATION_SETTINGS_180 = 3;
			private const uint ROTATION_SETTINGS_270 = 6;

			QuickPreviewObjectEventArgs eventArgs;
			QuickPreview form;
			Thread thread;
			private readonly object syncObject = new object();
			private bool isRunning;

			/// <summary>
			/// isRunning is read and written under its own lock, and the setter also pulses any
			/// waiters on that lock.
			/// </summary>
			public bool IsRunning
			{
				get
				{
					Monitor.Enter(syncObject);
					bool q = isRunning;
					Monitor.Exit(syncObject);
					return q;
				}
				set
				{
					Monitor.Enter(syncObject);
					try
					{
						isRunning = value;
						Monitor.PulseAll(syncObject);
					}
					catch
					{
					}
					finally
					{
						Monitor.Exit(syncObject);
					}
				}
			}

			public GetImageThread(QuickPreview view, QuickPreviewObjectEventArgs e)
			{
				form = view;
				eventArgs = e;
			}

			/// <summary>
			/// Creates and starts the thread only on the first call; later calls do nothing and
			/// return true because the thread already exists.
			/// </summary>
			public bool start(ThreadPriority priority)
			{
				if (thread == null)
				{
					thread = new Thread(run);
					thread.IsBackground = true;
					thread.Priority = priority;
					thread.Start();
				}
				return thread != null;
			}

			/// <summary>
			/// The result is posted to ImageSet even when decoding fails; bmp is then null and
			/// ImageSet simply moves on to the next queued image.
			/// </summary>
			private void run()
			{
				IsRunning = true;
				EDSDKLib.EdsImage eimg = eventArgs.EdsImageObj;
				Bitmap bmp = null;
				try
				{
					uint errorCode;
					Bitmap bmpTemp;
					EDSDK.EdsImageInfo imgInfo;
					eimg.Get(EDSDK.EdsImageSource.Preview, out imgInfo); 
					// The HDR branch is considered only when full-view image info can be read.
					if (eimg.Get(EDSDK.EdsImageSource.FullView, out imgInfo) == EDSDK.EDS_ERR_OK)
					{
						uint supportHDRImage = 0;
						uint currentTransferOption;
						// An HDR-capable image whose transfer option EdsCh does not support is
						// rejected by throwing, and the empty catch turns that into a null result.
						if (eimg.GetProperty(PROP_ID_HDR_IMAGE_SUPPORT, 0, out supportHDRImage) == EDSDK.EDS_ERR_OK && supportHDRImage == 1)
						{
							if (eimg.GetProperty(PROP_ID_TRANSFER_OPTION, 0, out currentTransferOption) == EDSDK.EDS_ERR_OK && !EdsCh.EdsChIsSupport(currentTransferOption))
							{
								throw new Exception("NoDisp HDRImage");
							}
						}
						// More than 8 bits per component plus HDR display support take the 48-bit
						// path, trying the preview source first and then the full view.
						if (imgInfo.ComponentDepth > 8 && form.HdrMode)
						{
							form.pathToolTipItem = form.hdrPictureBoxQP;
							errorCode = GetImage(eimg.ImageRef, EDSDK.EdsImageSource.Preview, true, eventArgs.RotateFlip, out bmp);
							if (errorCode != EDSDK.EDS_ERR_OK)
							{
								errorCode = GetImage(eimg.ImageRef, EDSDK.EdsImageSource.FullView, true, eventArgs.RotateFlip, out bmp);
							}
						}
					}
					// Reached when the HDR path was skipped or failed. Decodes to a standard
					// bitmap, again trying the preview first and then the full view.
					if (bmp == null)
					{
						form.pathToolTipItem = form.pictureBox1;
						errorCode = EdsImageTools.GetImage(eimg, EDSDK.EdsImageSource.Preview, eventArgs.RotateFlip, true, viewAssistType, out bmpTemp);
						if (errorCode != EDSDK.EDS_ERR_OK)
						{
							errorCode = EdsImageTools.GetImage(eimg, EDSDK.EdsImageSource.FullView, eventArgs.RotateFlip, true, viewAssistType, out bmpTemp);
						}
						if (errorCode == EDSDK.EDS_ERR_OK)
						{
							uint colorSpace;
							// Colour management runs only when the colour space property can be
							// read. If it yields no bitmap the uncorrected one is kept; otherwise
							// the uncorrected one is disposed.
							if (eimg.GetProperty(EDSDK.PropID_ColorSpace, 0, out colorSpace) == EDSDK.EDS_ERR_OK)
							{
								ColorManagement cm = new ColorManagement(colorSpace);
								bmp = cm.ApplyColorManagement(bmpTemp);
							}
							if (bmp == null)
							{
								bmp = bmpTemp;
							}
							else
							{
								bmpTemp.Dispose();
							}
						}
					}
				}
				catch
				{
				}
				finally
				{
					// Releases the source reference retained by SetView and disposes the decoded
					// image, whether decoding succeeded or threw.
					if (eventArgs.SrcStreamRef != IntPtr.Zero)
					{
						EDSDK.EdsRelease(eventArgs.SrcStreamRef);
					}
					eimg.Dispose();
					// Without a window handle BeginInvoke cannot be used, so no result is
					// delivered.
					if (form.IsHandleCreated)
					{
						form.BeginInvoke(new EventHandler(form.ImageSet), new Object[] { bmp, EventArgs.Empty });
					}
					IsRunning = false;
				}
			}

			/// <summary>
			/// Decodes the image's effective rectangle at full size into a bitmap. It is 24-bit BGR
			/// when the depth is 8 or 16-bit is not requested, and 48-bit otherwise. outBmp is set
			/// only on success, and the return value is the last EDSDK error code.
			/// </summary>
			public static unsafe uint GetImage(IntPtr imgRef, EDSDK.EdsImageSource source, bool support16, RotateFlipType rotateFlipType, out Bitmap outBmp)
			{
				Bitmap bmp = null;
				outBmp = null;
				EDSDK.EdsImageInfo imgInfo;
				uint err = EDSDK.EdsGetImageInfo(imgRef, source, out imgInfo);
				if (err == EDSDK.EDS_ERR_OK)
				{
					EDSDK.EdsRect rect = new EDSDK.EdsRect();
					rect.x = imgInfo.EffectiveRect.x;
					rect.y = imgInfo.EffectiveRect.y;
					rect.width = imgInfo.EffectiveRect.width;
					rect.height = imgInfo.EffectiveRect.height;

					EDSDK.EdsSize size = new EDSDK.EdsSize();
					size.width = imgInfo.EffectiveRect.width;
					size.height = imgInfo.EffectiveRect.height;

					if (imgInfo.ComponentDepth == 8 || (!support16))
					{
						bmp = new Bitmap(size.width, size.height);
						BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, size.width, size.height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
						int length = bmpData.Stride * bmpData.Height;
						IntPtr octreamRef;
						// The SDK writes BGR pixels straight into the locked bitmap memory through
						// a stream wrapped around Scan0, so no extra copy is made.
						err = EDSDK.EdsCreateMemoryStreamFromPointer(bmpData.Scan0, (ulong)length, out octreamRef);
						if (err == EDSDK.EDS_ERR_OK)
						{
							err = EDSDK.EdsGetImage(imgRef, source, EDSDK.EdsTargetImageType.BGR, rect, size, octreamRef);
						}
						bmp.UnlockBits(bmpData);
						EDSDK.EdsRelease(octreamRef);
					}
					else if (imgInfo.ComponentDepth > 8)
					{
						bmp = new Bitmap(size.width, size.height, PixelFormat.Format48bppRgb);
						BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, size.width, size.height), ImageLockMode.ReadWrite, PixelFormat.Format48bppRgb);
						IntPtr octreamRef;
						// 16-bit data goes to a separate SDK memory stream because its RGB order
						// must be reversed to match the BGR layout of Format48bppRgb.
						err = EDSDK.EdsCreateMemoryStream((ulong)(bmpData.Stride * bmpData.Height), out octreamRef);
						if (err == EDSDK.EDS_ERR_OK)
						{
							err = EDSDK.EdsGetImage(imgRef, source, EDSDK.EdsTargetImageType.RGB16, rect, size, octreamRef);
							if (err != EDSDK.EDS_ERR_OK)
							{
								EDSDK.EdsRelease(octreamRef);
								bmp.Dispose();
								return err;
							}
						}
						IntPtr pRGB;
						EDSDK.EdsGetPointer(octreamRef, out pRGB);
						short* pRGB16 = (short*)(void*)pRGB;
						// The destination advances row by row using Stride, while the source
						// pointer advances continuously at three 16-bit values per pixel. Source
						// R,G,B become destination B,G,R.
						for (int y = 0; y < bmpData.Height; y++)
						{
							short* p = (short*)(void*)(bmpData.Scan0 + y * bmpData.Stride);
							for (int x = 0; x < bmpData.Width; x++)
							{
								p[0] = pRGB16[2];
								p[1] = pRGB16[1];
								p[2] = pRGB16[0];
								p += 3;
								pRGB16 += 3;
							}
						}
						bmp.UnlockBits(bmpData);
						EDSDK.EdsRelease(octreamRef);
					}
				}
				if (err == EDSDK.EDS_ERR_OK)
				{
					uint rotation;
					EDSDK.EdsGetPropertyData(imgRef, PROP_ID_ROTATION, 0, out rotation);
					// Any caller-supplied rotation other than -1 overrides the camera's
					// orientation property by forcing the ROTATION_SETTINGS_UNKNOWN case.
					if (rotateFlipType != (RotateFlipType)(-1))
					{
						rotation = ROTATION_SETTINGS_UNKNOWN;
					}
					// Camera orientation maps to a corrective rotation: 6 turns 90 degrees, 8
					// turns 270 and 3 turns 180. A value of 1, or any unlisted value, leaves the
					// bitmap as it is.
					switch (rotation)
					{
						case ROTATION_SETTINGS_UNKNOWN:
							bmp.RotateFlip(rotateFlipType);
							break;
						case ROTATION_SETTINGS_270:
							bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
							break;
						case ROTATION_SETTINGS_90:
							bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
							break;
						case ROTATION_SETTINGS_180:
							bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
							break;
						case ROTATION_SETTINGS_0:
							break;
					}
					outBmp = bmp;
				}
				return err;
			}
		}

		/// <summary>
		/// One queued request; SrcStreamRef is IntPtr.Zero when the data was copied rather than
		/// wrapped.
		/// </summary>
		private class QuickPreviewObjectEventArgs : EventArgs
		{
			private EdsImage edsImageObj;
			private IntPtr srcStreamRef;
			private RotateFlipType rotateFlip;
			private string srcName;

			public IntPtr SrcStreamRef
			{ get { return srcStreamRef; } }

			public EdsImage EdsImageObj
			{ get { return edsImageObj; } }

			public RotateFlipType RotateFlip
			{ get { return rotateFlip; } }

			public string Name
			{ get { return srcName; } }

			public QuickPreviewObjectEventArgs(EdsImage obj, IntPtr streamRef, RotateFlipType rotate, string name)
			{
				this.edsImageObj = obj;
				this.srcStreamRef = streamRef;
				this.rotateFlip = rotate;
				this.srcName = name;
			}
		}

		public QuickPreview()
		{
			InitializeComponent();
			this.Text = BellaLin.StringTable.STR_QUICKREVIEW;
		}

		/// <summary>
		/// If the source exposes a memory pointer, the data is wrapped in place and the source
		/// object is retained so that memory outlives this call. Otherwise the whole stream is
		/// copied from its start into a new memory stream.
		/// </summary>
		public void SetView(ObjectEventArgs e, RotateFlipType rotateFlip)
		{
			IntPtr image = e.Object;
			EDSDK.EdsGetLength(image, out ulong fileSize);
			EdsStream strm; IntPtr windowRef = IntPtr.Zero;
			if (EDSDK.EdsGetPointer(image, out IntPtr imageRef) == EDSDK.EDS_ERR_OK)
			{
				windowRef = image;
				EDSDK.EdsRetain(windowRef);
				EDSDK.EdsCreateMemoryStreamFromPointer(imageRef, fileSize, out IntPtr streamRef);
				strm = new EdsStream(streamRef);
			}
			else
			{
				strm = new EdsStream();
				strm.CreateMemoryStream(fileSize);
				EDSDK.EdsSeek(image, 0, EDSDK.EdsSeekOrigin.Begin);
				EDSDK.EdsCopyData(image, fileSize, strm.StreamRef);
			}
			EdsImage eimg = new EdsImage();
			eimg.Create(strm);
			// The stream wrapper is disposed once the EdsImage has been created from it.
			strm.Dispose();
			Monitor.Enter(syncObject);
			queue.Add(new QuickPreviewObjectEventArgs(eimg, windowRef, rotateFlip, e.PathName));
			// With more than five entries, all but the newest are released and removed. For six
			// entries the loop runs five times, each time dropping queue[0]. The thread then
			// sleeps 500 ms while still holding the lock.
			if (queue.Count > 5)
			{
				for (int i = queue.Count - 1; i > 0; i--)
				{
					QuickPreviewObjectEventArgs temp = queue[0];
					if (temp.SrcStreamRef != IntPtr.Zero)
					{
						EDSDK.EdsRelease(temp.SrcStreamRef);
					}
					temp.EdsImageObj.Dispose();
					queue.Remove(queue[0]);
				}
				Thread.Sleep(500);
			}
			Monitor.Exit(syncObject);
			// Decoding starts only when no worker is active; otherwise ImageSet picks up the queue
			// when the current worker finishes.
			if (getImageThread == null)
			{
				decode(this, EventArgs.Empty);
			}

			int newTickCount = Environment.TickCount;
			long diffTick = 0;
			// Environment.TickCount wraps from int.MaxValue to int.MinValue. For example,
			// tickCount = int.MaxValue - 1000 and newTickCount = int.MinValue + 2000 give 1000 +
			// 2000 = 3000.
			if (newTickCount < 0 && tickCount >= 0)
			{
				diffTick = int.MaxValue - tickCount;
				diffTick += (newTickCount - int.MinValue);
			}
			else
			{
				diffTick = (long)newTickCount - tickCount;
			}
			// After more than 5 s, the finished lap's call count becomes requestCounter and a new
			// lap starts. A gap of more than 10 s resets requestCounter to 0.
			if (diffTick > 5000)
			{
				requestCounter = lapCounter;
				lapCounter = 0;
				if (diffTick > 10000)
				{
					requestCounter = 0;
				}
				tickCount = Environment.TickCount;
			}
			else
			{
				lapCounter++;
			}
		}

		/// <summary>
		/// Runs on the UI thread with the decoded bitmap as sender, or with null when decoding
		/// failed.
		/// </summary>
		private void ImageSet(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(ImageSet), new Object[] { sender, e });
				return;
			}
			if (sender == null)
			{
				tempName = null;
				getImageThread = null;
				this.BeginInvoke(new EventHandler(decode), new Object[] { this, EventArgs.Empty });
				return;
			}
			// 48-bit bitmaps go to the HDR picture box and anything else goes to pictureBox1,
			// whose previous image is disposed before it is replaced.
			if (((Bitmap)sender).PixelFormat == PixelFormat.Format48bppRgb)
			{
				pictureBox1.Visible = false;
				hdrPictureBoxQP.Visible = true;
				hdrPictureBoxQP.Image = (Bitmap)sender;
			}
			else
			{
				pictureBox1.Visible = true;
				hdrPictureBoxQP.Visible = false;
				if (pictureBox1.Image != null)
				{
					pictureBox1.Image.Dispose();
				}
				pictureBox1.Image = (Image)sender;
				this.Refresh();
			}
			if (!String.IsNullOrEmpty(tempName))
			{
				SetFileName(tempName);
			}
			tempName = null;
			getImageThread = null;
			// Clearing getImageThread and posting decode processes the images that were queued
			// while this one was decoding.
			this.BeginInvoke(new EventHandler(decode), new Object[] { this, EventArgs.Empty });
		}
		/// <summary>
		/// Decodes only the newest queued image; older entries are released and the queue is
		/// emptied.
		/// </summary>
		private void decode(object sender, EventArgs e)
		{
			if (queue.Count == 0)
			{
				return;
			}
			Monitor.Enter(syncObject);
			try
			{
				// Priority is Normal by default and BelowNormal when several images are waiting or
				// the last lap had two or more requests. It is AboveNormal whenever requestCounter
				// is 0, which overrides the other rules; for example, three queued images with
				// requestCounter 0 give AboveNormal.
				ThreadPriority threadPriority = ThreadPriority.Normal;
				if (queue.Count != 1 || requestCounter >= 2)
				{
					threadPriority = ThreadPriority.BelowNormal;
				}
				if (requestCounter == 0)
				{
					threadPriority = ThreadPriority.AboveNormal;
				}

				for (int i = 0; i < queue.Count; i++)
				{
					QuickPreviewObjectEventArgs queued = queue[i];
					EdsImage eimg = queued.EdsImageObj;
					if (i == queue.Count - 1)
					{
						getImageThread = new GetImageThread(this, queued);
						getImageThread.start(threadPriority);
						tempName = queued.Name;
					}
					else
					{
						if (queued.SrcStreamRef != IntPtr.Zero)
						{
							EDSDK.EdsRelease(queued.SrcStreamRef);
						}
						eimg.Dispose();
					}
				}
				queue.RemoveRange(0, queue.Count);
			}
			catch // for non blocking
			{
			}
			Monitor.Exit(syncObject);
		}

		/// <summary>
		/// Saves geometry only for a normal window lying fully inside the screens, and turns a user
		/// close into a hide so the form can be shown again.
		/// </summary>
		private void QuickPreview_FormClosing(object sender, FormClosingEventArgs e)

		{
			if (WindowState == FormWindowState.Normal)
			{
				rectAllWindow = GetRectAllWindow();
				if (rectAllWindow.Contains(new Rectangle(Location, Size)))
				{
					Properties.Settings.Default.QuickPreviewSize = Size;
					Properties.Settings.Default.QuickPreviewLocation = Location;
					Properties.Settings.Default.Save();
				}
			}
			if (e.CloseReason == CloseReason.UserClosing)
			{
				this.Hide();
				e.Cancel = true;
			}
		}

		public void SetFileName(string path)
		{
			this.Text = StringTable.STR_QUICKREVIEW + " : " + System.IO.Path.GetFileName(path);
			if (pathToolTipItem != null)
			{
				toolTip1.SetToolTip(pathToolTipItem, path);
			}
		}


		/// <summary>
		/// Returns the union of all screen bounds, used to test whether the window is on screen.
		/// </summary>
		private Rectangle GetRectAllWindow()
		{
			Rectangle r = Rectangle.Empty;
			Screen[] sc = Screen.AllScreens;
			for (int i = 0; i < sc.Length; i++)
			{
				r = Rectangle.Union(r, sc[i].Bounds);
			}
			return r;
		}

		/// <summary>
		/// Creates the HDR box with pictureBox1's layout, then re-adds pictureBox1 after it so both
		/// share the client area while ImageSet toggles their visibility. Setting Tag to 1 marks
		/// the box as ready for HdrMode.
		/// </summary>
		private void QuickPreview_Load(object sender, EventArgs e)
		{
			ModifyWindowParam();
			hdrPictureBoxQP = new EDSDKLib.HDRPictureBox();
			hdrMode = hdrPictureBoxQP.IsHDRSupported;
			hdrPictureBoxQP.Anchor = this.pictureBox1.Anchor;
			hdrPictureBoxQP.Dock = this.pictureBox1.Dock;
			hdrPictureBoxQP.Location = this.pictureBox1.Location;
			hdrPictureBoxQP.Size = this.pictureBox1.Size;
			hdrPictureBoxQP.SizeMode = this.pictureBox1.SizeMode;
			this.Controls.Remove(this.pictureBox1);
			this.Controls.Add(this.hdrPictureBoxQP);
			this.Controls.Add(this.pictureBox1);
			hdrPictureBoxQP.Initialize();
			hdrPictureBoxQP.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			hdrPictureBoxQP.Tag = 1;
			hdrPictureBoxQP.Visible = false;
		}

		/// <summary>
		/// Restores the saved size and location. If the window does not overlap the screens at all,
		/// it falls back to 487 x 413 at the primary screen's origin. Any exception is ignored.
		/// </summary>
		public void ModifyWindowParam()
		{
			try
			{
				if (this.WindowState == FormWindowState.Minimized || this.WindowState == FormWindowState.Maximized)
				{
					this.WindowState = FormWindowState.Normal;
				}
				this.Size = BellaLin.Properties.Settings.Default.QuickPreviewSize;
				this.Location = BellaLin.Properties.Settings.Default.QuickPreviewLocation;

				rectAllWindow = GetRectAllWindow();
				if (this.Location.X + this.Size.Width < rectAllWindow.X
					|| this.Location.X > rectAllWindow.X + rectAllWindow.Width
					|| this.Location.Y + this.Size.Height < rectAllWindow.Y
					|| this.Location.Y > rectAllWindow.Y + rectAllWindow.Height)
				{
					this.Size = new Size(487, 413);
					this.Location = Screen.PrimaryScreen.Bounds.Location;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Refreshes hdrMode, since the window may have moved to another display, and saves
		/// geometry when the visible normal window lies fully on screen.
		/// </summary>
		private void sizeSave()
		{
			if (this.Visible)
			{
				if (hdrPictureBoxQP != null)
				{
					hdrMode = hdrPictureBoxQP.IsHDRSupported;
				}
				if (this.WindowState == FormWindowState.Normal)
				{
					rectAllWindow = GetRectAllWindow();
					if (rectAllWindow.Contains(new Rectangle(Location, Size)))
					{
						BellaLin.Properties.Settings.Default.QuickPreviewSize = Size;
						BellaLin.Properties.Settings.Default.QuickPreviewLocation = Location;
						BellaLin.Properties.Settings.Default.Save();
					}
				}
			}
		}
		private void QuickPreview_ResizeEnd(object sender, EventArgs e)
		{
			sizeSave();
		}

		private void QuickPreview_Move(object sender, EventArgs e)
		{
			sizeSave();
		}


		/// <summary>
		/// On show, a window not fully on screen first gets the saved geometry; if that is also off
		/// screen, it gets the default 487 x 413 at the primary screen's origin. On hide, the
		/// geometry is saved.
		/// </summary>
		private void QuickPreview_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				if (this.WindowState == FormWindowState.Minimized || this.WindowState == FormWindowState.Maximized)
				{
					this.WindowState = FormWindowState.Normal;
				}
				rectAllWindow = GetRectAllWindow();
				if (!rectAllWindow.Contains(new Rectangle(Location, Size)))
				{
					this.Size = BellaLin.Properties.Settings.Default.QuickPreviewSize;
					this.Location = BellaLin.Properties.Settings.Default.QuickPreviewLocation;
					if (!rectAllWindow.Contains(new Rectangle(Location, Size)))
					{
						this.Size = new Size(487, 413);
						this.Location = Screen.PrimaryScreen.Bounds.Location;
					}
				}
			}
			else
			{
				if (this.WindowState == FormWindowState.Normal)
				{
					rectAllWindow = GetRectAllWindow();
					if (rectAllWindow.Contains(new Rectangle(Location, Size)))
					{
						BellaLin.Properties.Settings.Default.QuickPreviewSize = Size;
						BellaLin.Properties.Settings.Default.QuickPreviewLocation = Location;
						BellaLin.Properties.Settings.Default.Save();
					}
				}
			}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickPreview));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(479, 379);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// QuickPreview
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(479, 379);
			this.Controls.Add(this.pictureBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(123, 80);
			this.Name = "QuickPreview";
			this.Text = "QuickPreview";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickPreview_FormClosing);
			this.Load += new System.EventHandler(this.QuickPreview_Load);
			this.ResizeEnd += new System.EventHandler(this.QuickPreview_ResizeEnd);
			this.VisibleChanged += new System.EventHandler(this.QuickPreview_VisibleChanged);
			this.Move += new System.EventHandler(this.QuickPreview_Move);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
