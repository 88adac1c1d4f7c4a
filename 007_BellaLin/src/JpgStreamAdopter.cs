/*
 * Runs the camera's live view download loop and decodes each frame on a worker thread into a
 * System.Drawing image for the UI. LiveViewAdopter asks the controller to download into one of two
 * pinned 1 MB SDK memory streams lent by DecodeEvfImageThread. When the model raises
 * EvfImageCreated, the adopter puts the frame in the decoder's one-slot buffer, starts a decode
 * and at once requests the next download. The decoder chooses a GDI+ path, a 16-bit HEVC path or a
 * fisheye transform path, raises EvfImageUpdate, which the adopter passes on, and returns the
 * stream to the pool. Failed downloads are retried by a Windows Forms timer, or at once after a
 * black placeholder frame for two specific SDK codes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.ComponentModel;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// The rotation and the two transform flags are static, so every instance and every decoder
    /// reads the same values.
    /// </summary>
    public class LiveViewAdopter : IDisposable
    {
        private CameraController cameraController;
        /// <summary>
        /// zoomFactor, focusPoint and focusAssist are overwritten from each incoming frame in
        /// updateImage, so they describe the latest frame rather than a requested setting.
        /// </summary>
        private int zoomFactor = 1;
        private Point focusPoint;
        private int focusAssist;
        private Size baseSize;
        private readonly object syncObject = new object();
        // 表示画面の回転方向を示します
        private static System.Drawing.RotateFlipType rotateFlipType = System.Drawing.RotateFlipType.RotateNoneFlipNone;
        /// <summary>
        /// A Forms timer raises Tick on the UI thread's message loop, which is why downloadCallback
        /// moves to ActiveView's thread before it starts the timer.
        /// </summary>
        private System.Windows.Forms.Timer retryEvfDownLoadTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Used only to move downloadCallback onto the UI thread; when it is null, the callback
        /// carries on on whatever thread called it.
        /// </summary>
        private Form activeView;
        private LiveViewAdopter fitWindow;
        private LiveViewAdopter zoomWindow;

        /// <summary>
        /// Set only by endLiveView; once it is true, download() stops requesting frames.
        /// </summary>
        private bool closing;

        private static bool mIsDoVRTrans = false;
        private static bool mIsLRTrans = false;

        /// <summary>
        /// Created in Initialize, so SetCameraController must run before any frame event or
        /// download request.
        /// </summary>
        private  DecodeEvfImageThread decodeThread = null;
        /// <summary>
        /// The stream most recently lent out by GetStream; downloadCallback hands it back to the
        /// pool when a download fails.
        /// </summary>
        private IntPtr downloadStrm = IntPtr.Zero;

        /// <summary>
        /// Unhooks the model events under the lock, then waits for a running decode to finish
        /// before the decoder releases its streams and pinned buffers; run decodes one frame per
        /// thread, so Join waits at most for that frame.
        /// </summary>
        public void Dispose()
        {
            System.Threading.Monitor.Enter(syncObject);
            if( cameraController != null )
            {
                cameraController.CameraModel.EvfImageCreated -= new EvfImageEventHandler(updateImage);
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(propertyChangedEventHandler);
            }
            if (decodeThread != null)
            {
                decodeThread.EvfImageUpdate -= new EvfImageEventHandler(decodeThread_EvfImageUpdate);
                decodeThread.join();
                decodeThread.Dispose();
            }
            System.Threading.Monitor.Exit(syncObject);
        }

        public LiveViewAdopter FitWindow
        {
            get { return fitWindow; }
            set { fitWindow = value; }
        }

        public LiveViewAdopter ZoomWindow
        {
            get { return zoomWindow; }
            set { zoomWindow = value; }
        }

        public Form ActiveView
        {
            get { return activeView; }
            set { activeView = value; }
        }

        public Point FocusPoint
        {
            get { return focusPoint; }
            set { focusPoint = value; }
        }

        public int FocusAssist
        {
            get { return focusAssist; }
            set { focusAssist = value; }
        }

        public int ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; }
        }

        /// <summary>
        /// Read at the end of getImage and getHdrImage, so a change applies from the next decoded
        /// frame.
        /// </summary>
        public static System.Drawing.RotateFlipType RotateType
        {
            get { return rotateFlipType; }
            set { rotateFlipType = value; }
        }

        /// <summary>
        /// Copied onto each frame in updateImage; when either flag is set, a non-HEVC frame at zoom
        /// 1 goes through GetPopeyeTransImage.
        /// </summary>
        public static bool isTransEq
        {
            get { return mIsDoVRTrans; }
            set { mIsDoVRTrans = value; }
        }

        public static bool isTransLR
        {
            get { return mIsLRTrans; }
            set { mIsLRTrans = value; }
        }

        // クロージング
        public bool Closing
        {
            get { return this.closing; }
        }

        /// <summary>
        /// Subscribes to the model events and the retry timer, then builds the decoder that
        /// supplies the download streams.
        /// </summary>
        public void SetCameraController(CameraController controller)
        {
            cameraController = controller;

            // EVFイメージの更新通知ハンドラの設定
            cameraController.CameraModel.EvfImageCreated += new EvfImageEventHandler(updateImage);
            // プロパティ変更通知ハンドラの設定
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
            // EVF イメージリトライ
            retryEvfDownLoadTimer.Tick += new EventHandler(RetryEvfDownload_Tick);

            // Initialize must follow the assignment above, because the decoder reads
            // TypeOfZoomRect from this controller's model.
            baseSize = cameraController.CameraModel.LargeJpegSize;         
            Initialize();
        }

        // ライブビューの開始します
        public void startLiveView(AsyncCallback callback)
        {
            // With no controller set, this does nothing and the callback is never invoked.
            if( cameraController != null )
            {
                cameraController.actionPerformed("StartLiveView", EventArgs.Empty, callback);
            }
        }

        // ライブビューを終了します
        public void endLiveView(AsyncCallback callback)
        {
            if( cameraController != null )
            {
                // Set before EndLiveView is sent, so a frame that arrives meanwhile does not queue
                // another download.
                closing = true;
                cameraController.actionPerformed("EndLiveView", EventArgs.Empty, callback);
                
                // Unhooking the decoder stops decoded frames from reaching EvfImageUpdate; a
                // decode already under way still finishes and returns its stream.
                if (decodeThread != null)
                {
                    decodeThread.EvfImageUpdate -= new EvfImageEventHandler(decodeThread_EvfImageUpdate);
                }
            }
        }

        // ダウンロード
        private void download()
        {
            if (cameraController != null && !closing)
            {
                // On 32-bit systems each request waits 30 ms on the calling thread before it is
                // issued.
                if (! Environment.Is64BitOperatingSystem)
                {
                    System.Threading.Thread.Sleep(30);
                }
                // Reading GetStream takes a free buffer stream, A before B, and records it in
                // downloadStrm; if both are lent out it yields IntPtr.Zero.
                cameraController.actionPerformed("DownloadEvfImage", new EvfImageEventArgs(GetStream), new AsyncCallback(downloadCallback));
            }
        }

        // ダウンロードのコールバック処理を行います
        private void downloadCallback(IAsyncResult ar)
        {
            // The SDK result code arrives as the async state.
            uint retCode = Convert.ToUInt32(ar.AsyncState);
            switch (retCode)
            {
                // Success needs no action in the callback; the next download is requested from
                // updateImage.
                case EDSDK.EDS_ERR_OK:
                    break;
                // These two codes are retried at once, without the timer, after subscribers get a
                // black 300x200 frame that carries the code and zoom 1. The whole step, retry
                // included, runs only when EvfImageUpdate has a subscriber.
                case 0xA104:
                case 0xA109:
                    // 黒画像とエラーコードを通知し、再度ダウンロードします。
                    if (EvfImageUpdate != null)
                    {
                        EvfImageEventArgs errorArgs = new EvfImageEventArgs(IntPtr.Zero);
                        errorArgs.Bitmap = new Bitmap(300, 200);
                        Graphics g = Graphics.FromImage(errorArgs.Bitmap);
                        g.FillRectangle(Brushes.Black, g.VisibleClipBounds);
                        g.Dispose();
                        errorArgs.EdsError = retCode;
                        errorArgs.ZoomFactor = 1;
                        EvfImageUpdate.Invoke(this, errorArgs);
                        // The failed download's stream goes back to the pool before GetStream
                        // lends one again for the retry.
                        if (downloadStrm != IntPtr.Zero)
                        {
                            decodeThread.pushFreeStream(downloadStrm);
                        }
                        cameraController.actionPerformed("DownloadEvfImage", new EvfImageEventArgs(GetStream), new AsyncCallback(downloadCallback));
                    }

                    break;
                default:
                    // BeginInvokeで呼ぶとエラーダイアログを挟んだときに残りのCallBackが走るのでBeginInvokeを呼ぶ前に排除する。
                    if (ActiveView != null && ActiveView.InvokeRequired)
                    {
                        // Re-enters this method on the UI thread with the same result; the return
                        // keeps the calling thread from also starting the timer.
                        ActiveView.BeginInvoke(new AsyncCallback(downloadCallback), new object[] { ar });
                        return;
                    }

                    // The retry waits 615 ms while the camera reports a nonzero JobStatus,
                    // otherwise 100 ms.
                    if (cameraController.CameraModel.JobStatus != 0)
                    {
                        retryEvfDownLoadTimer.Interval = 615;
                    }
                    else
                    {
                        retryEvfDownLoadTimer.Interval = 100;
                    }
                    if (downloadStrm != IntPtr.Zero)
                    {
                        decodeThread.pushFreeStream(downloadStrm);
                    }
                    // The timer fires once, because RetryEvfDownload_Tick stops it before it
                    // requests again.
                    retryEvfDownLoadTimer.Start();

                    break;
            }
        }

        private void RetryEvfDownload_Tick(object sender, EventArgs e)
        {
            // Stopping first means one failure gives one retry; a new failure restarts the timer
            // through downloadCallback.
            retryEvfDownLoadTimer.Stop();
            cameraController.actionPerformed("DownloadEvfImage", new EvfImageEventArgs(GetStream), new AsyncCallback(downloadCallback));
        }

        private void Initialize()
        {
            // デコードスレッドの生成・設定
            decodeThread = new DecodeEvfImageThread();
            if (decodeThread != null)
            {
                decodeThread.SetCameraController(this.cameraController);
                decodeThread.TypeOfZoomRect = this.cameraController.CameraModel.TypeOfZoomRect;
                // Allocates both pinned buffers and their SDK streams; before this runs, GetStream
                // lends IntPtr.Zero.
                decodeThread.Initialize();
                decodeThread.EvfImageUpdate += new EvfImageEventHandler(decodeThread_EvfImageUpdate);
            }
        }

        /// <summary>
        /// デコードスレッドからデコード完了通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void decodeThread_EvfImageUpdate( object sender, EvfImageEventArgs e )
        {
            // Runs on the decode worker thread, so subscribers get frames off the UI thread and
            // must marshal before they touch controls.
            if (EvfImageUpdate != null)
            {
                EvfImageUpdate.Invoke( this, e );
            }
        }

        /// <summary>
        /// ライブビュー最新画像データを受信したときにイベントを投げる処理
        /// </summary>
        public event EvfImageEventHandler EvfImageUpdate;

        /// <summary>
        /// Called for each downloaded frame: records its focus and zoom data, stamps the current
        /// static transform flags on it, queues it for decoding, then asks for the next frame.
        /// </summary>
        private void updateImage(object sender, EvfImageEventArgs e)
        {
            FocusAssist = e.FocusAssist;
            FocusPoint = e.FocusPoint;
            ZoomFactor = e.ZoomFactor;
            e.IsNeedTransEq = isTransEq;
            e.IsNeedTransLR = isTransLR;

            // pushDecodeEvent keeps only the newest frame; a frame still waiting is dropped and
            // its stream goes back to the pool.
            decodeThread.pushDecodeEvent(e);
            // start creates a thread only when none is alive; if a decode is still running, this
            // frame waits in the slot until a later start call.
            decodeThread.start();
            // Drops the reference to the stream the queued frame now owns, so a later failing
            // callback does not return it to the pool; download() replaces it unless live view is
            // closing.
            GetStream = IntPtr.Zero;
            
            download();
        }

        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyID)
            {
                case EDSDK.PropID_Evf_OutputDevice:
                    uint outputDevice = (uint)e.Data;
                    // The loop starts when the output device value has bit 2 or bit 8 set; for
                    // example 2 or 10 start it, while 1 or 4 do not.
                    if ((outputDevice & 2) != 0 || (outputDevice & 8) != 0)
                    {
                        // ダウンロードを開始。一回目の取得が空振りする場合があるので、でコールバックのタイミングもリトライする
                        cameraController.actionPerformed("DownloadEvfImage", new EvfImageEventArgs(GetStream), new AsyncCallback(downloadCallback));
                    }
                    break;
            }
        }
               
        /// <summary>
        /// Reading the getter has a side effect: it takes a stream from the pool and overwrites
        /// downloadStrm, so it is read once per download request. The setter changes only the
        /// remembered pointer, not the pool.
        /// </summary>
        private IntPtr GetStream
        {
            get
            {
                decodeThread.popFreeStream(out downloadStrm);
                return downloadStrm;
            }
            set { downloadStrm = value; }
        }

    }





    /// <summary>
    /// Lends two pinned buffer streams for downloads and decodes one queued frame per worker
    /// thread. A stream stays lent until run or pushDecodeEvent returns it, and syncObject guards
    /// the lending flags and the pending-frame slot.
    /// </summary>
    public class DecodeEvfImageThread : IDisposable
    {
        /// <summary>
        /// run writes this without the lock; volatile lets the Active getter see the latest value.
        /// </summary>
        private volatile bool running;  // デコード有効
        private readonly object syncObject = new object(); // 排他処理用
        private Thread thread;          // デコード実処理スレッド

        // デコードイベントバッファ
        public EvfImageEventArgs EvfEventArgs = null; // Evfを受け取ってからデコードする間での古い画像を捨てるため、バッファは2つではなく1つで運用する

        // カメラとのやりとり用
        private CameraController cameraController = null;

        // デコード振り分け用
        private IntPtr streamA = IntPtr.Zero;
        private IntPtr streamB = IntPtr.Zero;
        private IntPtr streamC = IntPtr.Zero;
        private byte[] bufferA = null;
        private GCHandle gcHandleA;
        /// <summary>
        /// bUsedA and bUsedB are true while the matching stream is lent out; popFreeStream sets
        /// them and pushFreeStream clears them.
        /// </summary>
        private bool bUsedA;
        private byte[] bufferB = null;
        private GCHandle gcHandleB;
        private bool bUsedB;
        // 魚眼WEB配信用
        float[] mVRTransMap = null;
        /// <summary>
        /// Cache for GetPopeyeTransImage; the map is reused until the frame size or either flag
        /// value differs from what is stored here.
        /// </summary>
        int mMapSize = 0;
        int mMapWidth = 0;
        int mMapHeight = 0;
        /// <summary>
        /// 0xffff matches neither flag value 1 nor 2, so the first transform call always builds the
        /// map.
        /// </summary>
        uint mTransLRStatus = 0xffff;
        uint mTransEqStatus = 0xffff;

        private int typeOfZoomRect;

        /// <summary>
        /// デコード完了時にイベントを投げる処理
        /// </summary>
        public event EvfImageEventHandler EvfImageUpdate;

        /// <summary>
        /// Set from the model in LiveViewAdopter.Initialize; when it is 0, getImage drops the
        /// centring offset at zoom 10, 15 and 16.
        /// </summary>
        public int TypeOfZoomRect
        {
            set { this.typeOfZoomRect = value; }
        }

        /// <summary>
        /// カメラコントローラを設定
        /// </summary>
        /// <param name="controller"></param>
        public void SetCameraController(CameraController controller)
        {
            cameraController = controller;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize()
        {
            // Each buffer is 0x100000 = 1,048,576 bytes and stays pinned so the SDK stream can
            // write to a fixed address; the zero checks make repeated calls reuse the existing
            // streams.
            if (streamA == IntPtr.Zero)
            {
                bufferA = new byte[0x100000];
                gcHandleA = GCHandle.Alloc(this.bufferA, GCHandleType.Pinned);
                EDSDK.EdsCreateMemoryStreamFromPointer(gcHandleA.AddrOfPinnedObject(), 0x100000, out streamA);
            }
            if (streamB == IntPtr.Zero)
            {
                bufferB = new byte[0x100000];
                gcHandleB = GCHandle.Alloc(this.bufferB, GCHandleType.Pinned);
                EDSDK.EdsCreateMemoryStreamFromPointer(gcHandleB.AddrOfPinnedObject(), 0x100000, out streamB);
            }
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        public void Dispose()
        {
            // The SDK stream is released before the pin is freed, so the SDK no longer points at
            // the buffer when the GC may move it.
            System.Threading.Monitor.Enter(syncObject);
            if (streamA != IntPtr.Zero)
            {
                EDSDK.EdsRelease(streamA);
                streamA = IntPtr.Zero;
                gcHandleA.Free();
                bufferA = null;
            }
            if (streamB != IntPtr.Zero)
            {
                EDSDK.EdsRelease(streamB);
                streamB = IntPtr.Zero;
                gcHandleB.Free();
                bufferB = null; 
            }
            System.Threading.Monitor.Exit(syncObject);
        }

        /// <summary>
        /// 解放通知処理
        /// </summary>
        /// <param name="stream"></param>
        public void pushFreeStream(IntPtr stream)
        {
            System.Threading.Monitor.Enter(syncObject);
            // Only A and B are pooled; any other pointer passed in is released through EdsRelease.
            if (stream == streamA)
            {
                bUsedA = false;
            }
            else if (stream == streamB)
            {
                bUsedB = false;
            }
            else
            {
                EDSDK.EdsRelease(stream);
            }
            System.Threading.Monitor.Exit(syncObject);
        }

        /// <summary>
        /// ダウンロード用ストリームの取得処理
        /// </summary>
        /// <returns></returns>
        public void popFreeStream(out IntPtr stream)
        {
            System.Threading.Monitor.Enter(syncObject);

            // A is preferred over B; when both are lent out the caller receives IntPtr.Zero.
            stream = IntPtr.Zero;
            if (!bUsedA)
            {
                stream = streamA;
                bUsedA = true;
            }
            else if (!bUsedB)
            {
                stream = streamB;
                bUsedB = true;
            }
            System.Threading.Monitor.Exit(syncObject);
        }

        /// <summary>
        /// デコードイベント通知
        /// </summary>
        /// <param name="inEvent"></param>
        public void pushDecodeEvent(EvfImageEventArgs inEvent)
        {
            System.Threading.Monitor.Enter(syncObject);

            // A frame still waiting is replaced and its stream is reclaimed. Monitor locks are
            // reentrant, so calling pushFreeStream while holding syncObject does not deadlock.
            if (EvfEventArgs != null)
            {
                pushFreeStream(EvfEventArgs.EvfImage);
            }
            EvfEventArgs = inEvent;
            System.Threading.Monitor.Exit(syncObject);

        }

        /// <summary>
        /// デコードスレッドからデコードイベントを取得
        /// </summary>
        /// <param name="outEvent"></param>
        public void popDecodeEvent(out EvfImageEventArgs outEvent)
        {
            System.Threading.Monitor.Enter(syncObject);
            // Taking the frame empties the slot, so each frame is decoded at most once.
            outEvent = EvfEventArgs;
            EvfEventArgs = null;
            System.Threading.Monitor.Exit(syncObject);
        }

        /// <summary>
        /// デコード有効を解除する（スレッド終了を待たない為、注意）
        /// </summary>
        public bool Terminate
        {
            // Any assigned value, true or false, clears Active.
            set { Active = false; }
        }

        /// <summary>
        /// デコード有効
        /// </summary>
        public bool Active
        {
            get
            {
                System.Threading.Monitor.Enter(syncObject);
                bool retVal = running;
                System.Threading.Monitor.Exit(syncObject);
                return retVal;
            }
            set
            {
                // PulseAll wakes any thread waiting on syncObject; run itself never waits on it.
                System.Threading.Monitor.Enter(syncObject);
                try
                {
                    running = value;
                    System.Threading.Monitor.PulseAll(syncObject);
                }
                catch
                {
                }
                finally
                {
                    System.Threading.Monitor.Exit(syncObject);
                }
            }
        }

        /// <summary>
        /// スレッド終了待ち
        /// </summary>
        public void join()
        {
            // スレッド終了待ち
            if (thread != null)
            {
                thread.Join();
            }
        }

        /// <summary>
        /// スレッド開始
        /// </summary>
        /// <returns></returns>
        public bool start()
        {
            // スレッド生成
            if (thread == null)
            {
                // IsBackground lets the process exit without waiting for a decode in progress.
                thread = new Thread(run);
                thread.IsBackground = true;
                thread.Start();
            }
            return thread != null;
        }

        /// <summary>
        /// デコードスレッド
        /// </summary>
        private void run()
        {
            // Decodes at most one frame and then ends; updateImage calls start again for each new
            // frame.
            running = true;
                       
            // スレッド起動中
            EvfImageEventArgs localArgs = null;
            EvfImageEventArgs outArgs = null;
            // decode device event
            popDecodeEvent(out localArgs);
            if (localArgs != null)
            {
                outArgs = localArgs;

                // ImageType 1 goes to the 16-bit HEVC decoder. Other types are decoded by GDI+ and
                // transformed only at zoom 1 with a flag set, so zoom 5 with a flag set still uses
                // getImage.
                if (localArgs.ImageType != 1)
                {
                    if ( (localArgs.ZoomFactor == 1) && (localArgs.IsNeedTransEq || localArgs.IsNeedTransLR) )
                    {
                        outArgs.Bitmap = GetPopeyeTransImage(localArgs);
                    }
                    else
                    {
                        outArgs.Bitmap = getImage(localArgs);
                    }
                }
                else
                {
                    outArgs.Bitmap = getHdrImage(localArgs);
                }

                // A failed decode yields null and raises no event, but the stream is still
                // returned below.
                if (EvfImageUpdate != null && outArgs.Bitmap != null)
                {
                    EvfImageUpdate.Invoke(this, outArgs);
                }
                pushFreeStream(localArgs.EvfImage);
            }

            running = false;

            // Clearing thread lets the next start call create a new worker.
            thread = null;
        }

        /// <summary>
        /// 画像取得処理
        /// </summary>
        /// <param name="decodeEvent"></param>
        /// <returns></returns>
        public System.Drawing.Image getImage(EvfImageEventArgs decodeEvent)
        {
            MemoryStream strm = null;

            IntPtr refData;
            // The bytes are copied into a managed array, so GDI+ decodes from its own MemoryStream
            // and not from the pooled buffer, which run returns to the pool after this method.
            EDSDK.EdsGetPointer(decodeEvent.EvfImage, out refData);

            ulong length;
            EDSDK.EdsGetLength(decodeEvent.EvfImage, out length);
            
            byte[] buffer = new byte[length];
            // Without an SDK pointer, strm stays null and the method returns null.
            if (buffer != null && refData != IntPtr.Zero)
            {
                Marshal.Copy(refData, buffer, 0, (int)length);
                strm = new System.IO.MemoryStream(buffer);
            }

            if (strm != null)
            {
                try
                {
                    System.Drawing.Image bitmap = System.Drawing.Image.FromStream(strm);
                    // In FULL resolution, zoom 5 and 6 frames are resized to exactly the ZoomRect
                    // size, whatever size was decoded.
                    if ((AppSettings.Default.LvResolution == (uint)CameraModel.LV_RESOLUTION.FULL) && (decodeEvent.ZoomFactor == 5 || decodeEvent.ZoomFactor == 6 ) )
                    {
                        Bitmap scaled = new Bitmap(decodeEvent.ZoomRect.Width, decodeEvent.ZoomRect.Height);
                        Graphics g = Graphics.FromImage(scaled);
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                        g.DrawImage(bitmap, 0, 0, scaled.Width, scaled.Height);
                        bitmap = scaled;
                    }
                    // Zoom 10, 15 and 16 are resized to ZoomRect times the zoom ratio: X5_X10
                    // gives 10/5 = 2, so 600x400 becomes 1200x800; X6_X16 gives 16/6, so 600x400
                    // becomes 1600x1066 once the int cast truncates 1066.67. Unknown zoom types
                    // use 10/5.
                    if ( (AppSettings.Default.LvResolution == (uint)CameraModel.LV_RESOLUTION.FULL) &&
                        (decodeEvent.ZoomFactor == 10 || decodeEvent.ZoomFactor == 15 || decodeEvent.ZoomFactor == 16))
                    {
                        float multiply = 1;
                        float divide = 1;

                        switch (cameraController.CameraModel.CameraTypeOfLvZoom)
                        {
                            case CameraModel.LV_ZOOM_TYPE.X6_X16:
                                multiply = 16.0f;
                                divide = 6.0f;
                                break;

                            case CameraModel.LV_ZOOM_TYPE.X6_X15:
                                multiply = 15.0f;
                                divide = 6.0f;
                                break;

                            case CameraModel.LV_ZOOM_TYPE.X5_X10:
                            default:
                                multiply = 10.0f;
                                divide = 5.0f;
                                break;
                        }
                        Bitmap scaled = new Bitmap((int)(decodeEvent.ZoomRect.Width * (multiply / divide)), (int)(decodeEvent.ZoomRect.Height * (multiply / divide)));
                        Graphics g = Graphics.FromImage(scaled);
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;
                        g.DrawImage(bitmap, 0, 0, scaled.Width, scaled.Height);
                        bitmap = scaled;
                    }


                    // The offset is the ZoomRect centre minus the centre of the image placed at
                    // ImagePoint. For example, ZoomRect (100,50,600,400) has centre (400,250), and
                    // ImagePoint (0,0) with a 600x400 bitmap gives (300,200), so the offset is
                    // (100,50).
                    Point pointZoomOriginal = new Point(decodeEvent.ZoomRect.X + (decodeEvent.ZoomRect.Width / 2),
                        decodeEvent.ZoomRect.Y + (decodeEvent.ZoomRect.Height / 2));

                    Point pointLiveView = new Point(decodeEvent.ImagePoint.X + (bitmap.Width / 2),
                        decodeEvent.ImagePoint.Y + (bitmap.Height / 2));

                    // Stays empty when both centres match; at zoom 1 the event's ImageSize
                    // replaces the bitmap size in the centre calculation.
                    Point point = Point.Empty;
                    if (decodeEvent.ZoomFactor == 1)
                    {
                        pointLiveView = new Point(decodeEvent.ImagePoint.X + (decodeEvent.ImageSize.Width / 2),
                            decodeEvent.ImagePoint.Y + (decodeEvent.ImageSize.Height / 2));
                    }
                    // The log conversion runs before the zoom padding below, so the padded canvas
                    // is drawn from the converted image.
                    if (cameraController.CameraModel.IsSelnevelLogDipslay)
                    {
                        bitmap = convertSelnevelLogImg(bitmap);
                    }
                    if (pointZoomOriginal != pointLiveView)
                    {
                        point = new Point(pointZoomOriginal.X - pointLiveView.X, pointZoomOriginal.Y - pointLiveView.Y);
                    }
                    // At high zoom the image is scaled by the integer ratio and drawn at the top
                    // left of a canvas that is wider and taller by twice the scaled offset,
                    // leaving that margin undrawn. For example, X6_X16 on 960x640 gives 2560x1706,
                    // and an offset of (30,0) becomes 80, giving a 2720x1706 canvas.
                    if ((decodeEvent.ZoomFactor == 10 || decodeEvent.ZoomFactor == 15 || decodeEvent.ZoomFactor == 16) )
                    {
                        Image tmpImg = bitmap;
                        Size size = tmpImg.Size;

                        if (typeOfZoomRect == 0)
                        {
                            // 位置補正が違うため、0に クランプさせる。
                            point = Point.Empty;
                        }
                        int divMul;
                        int divDivide;

                        switch (cameraController.CameraModel.CameraTypeOfLvZoom)
                        {
                            case CameraModel.LV_ZOOM_TYPE.X6_X16:
                                divMul = 16;
                                divDivide = 6;
                                break;

                            case CameraModel.LV_ZOOM_TYPE.X6_X15:
                                divMul = 15;
                                divDivide = 6;
                                break;

                            case CameraModel.LV_ZOOM_TYPE.X5_X10:
                            default:
                                divMul = 10;
                                divDivide = 5;
                                break;
                        }
                        // Multiplying before dividing keeps integer precision: 640*16/6 = 1706,
                        // whereas 640*(16/6) in integers would be 640*2 = 1280.
                        size.Width = size.Width * divMul / divDivide;
                        size.Height = size.Height * divMul / divDivide;
                        point.X = point.X * divMul / divDivide;
                        point.Y = point.Y * divMul / divDivide;
                        bitmap = new Bitmap(size.Width + (point.X * 2), size.Height + (point.Y * 2));
                        Graphics g = Graphics.FromImage(bitmap);
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                        g.DrawImage(tmpImg, 0, 0, size.Width, size.Height);
                        // tmpImg is the previous bitmap; it is disposed once drawn, because only
                        // the new canvas is returned.
                        tmpImg.Dispose();
                    }
                    
                    strm.Dispose();
                    // 回転処理
                    RotateFlipType rotateFlipType = LiveViewAdopter.RotateType;
                    // The rotation is applied last and recorded on the event, so receivers know
                    // how the frame was turned.
                    bitmap.RotateFlip(rotateFlipType);
                    decodeEvent.RotateType = rotateFlipType;
                    return bitmap;
                }
                catch
                {
                }
            }
            // Reached when no pointer was available or when decoding or scaling threw; the
            // exception is swallowed and run raises no event for the frame.
            return null;
        }
       
        /// <summary>
        /// SelnevelLog表示用の画像変換処理
        /// </summary>
        /// <param name="inImg"></param>
        /// <returns></returns>
        public System.Drawing.Image convertSelnevelLogImg(System.Drawing.Image inImg)
        {
            // Returns the input unchanged when the model's flag is off; otherwise it returns a new
            // bitmap, because the input is first redrawn into 32bpp ARGB for convert601To709.
            Image bitmap = inImg;
            if (cameraController.CameraModel.IsSelnevelLogDipslay)
            {
                Bitmap outBmp = new Bitmap(inImg.Width, inImg.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(outBmp))
                {
                    g.DrawImage(inImg, 0, 0, inImg.Width, inImg.Height);
                }
                outBmp = SelnevelLog.convert601To709(outBmp);
                // With ViewAsssit on, SelnevelLogGanmma 3 selects convertClog3To709 and any other
                // value selects convertClogTo709; with it off, only the 601-to-709 step applies.
                if (AppSettings.Default.ViewAsssit)
                {
                    if (cameraController.CameraModel.SelnevelLogGanmma == 3)
                    {
                        bitmap = (Bitmap)SelnevelLog.convertClog3To709(outBmp).Clone();
                    }
                    else
                    {
                        bitmap = (Bitmap)SelnevelLog.convertClogTo709(outBmp).Clone();
                    }
                }
                else
                {
                    bitmap = (Bitmap)outBmp.Clone();
                }
            }
            return bitmap;

        }

        public System.Drawing.Image getHdrImage(EvfImageEventArgs e)
        {
            IntPtr stream;
            Bitmap bitmap = null;
            IntPtr refData;

            ulong length = 0;
            // The size passed on is the stream's current position, not EdsGetLength as in
            // getImage, so only the data up to that position is wrapped.
            EDSDK.EdsGetPosition(e.EvfImage, out length);
            EDSDK.EdsGetPointer(e.EvfImage, out refData);
            
            if (EDSDK.EdsCreateMemoryStreamFromPointer(refData, length, out stream) == EDSDK.EDS_ERR_OK)
            {
                IntPtr imgRef;
                if (EDSDK.EdsCreateImageRef(stream, out imgRef) == EDSDK.EDS_ERR_OK)
                {
                    // HEVCパラメータ設定
                    byte[] hevcParam = e.HevcParam;

                    EDSDK.EdsSize sz = new EDSDK.EdsSize();
                    // Width and height are 16-bit little-endian values at bytes 0-1 and 4-5 of
                    // HevcParam; for example, bytes 0x80 and 0x07 give 7*256+128 = 1920.
                    sz.width    = (hevcParam[1] * 256) + hevcParam[0];
                    sz.height   = (hevcParam[5] * 256) + hevcParam[4];
                    
                    // The size and the three parameter-set arrays must be attached to the image
                    // ref before GetImage decodes it.
                    EDSDK.EdsSetPropertyData(imgRef, 0x01000219, 0, Marshal.SizeOf(sz), sz);
                    EDSDK.EdsSetPropertyData(imgRef, 0x01000216, 0, e.SpsMaterial.Length, e.SpsMaterial);
                    EDSDK.EdsSetPropertyData(imgRef, 0x01000218, 0, e.PpsMaterial.Length, e.PpsMaterial);
                    EDSDK.EdsSetPropertyData(imgRef, 0x01000217, 0, e.VpsMaterial.Length, e.VpsMaterial);

                    // クロップ位置通知用
                    float multiply;
                    float divide;
                    switch (cameraController.CameraModel.CameraTypeOfLvZoom)
                    {
                        case CameraModel.LV_ZOOM_TYPE.X6_X16:
                            multiply = 16.0f;
                            divide = 6.0f;
                            break;

                        case CameraModel.LV_ZOOM_TYPE.X6_X15:
                            multiply = 15.0f;
                            divide = 6.0f;
                            break;

                        case CameraModel.LV_ZOOM_TYPE.X5_X10:
                        default:
                            multiply = 10.0f;
                            divide = 5.0f;
                            break;
                    }

                    // getHdrImage is reached only for ImageType 1, so support16 is true here and
                    // GetImage takes its 16-bit path when the depth exceeds 8.
                    bool support16 = (e.ImageType == 1) ? true : false;
                    GetImage(imgRef, EDSDK.EdsImageSource.FullView, e.ZoomFactor, e.ZoomRect, (multiply / divide), support16, out bitmap);

                    EDSDK.EdsRelease(imgRef);
                }
                EDSDK.EdsRelease(stream);
            }

            // 回転処理
            RotateFlipType rotateFlipType = LiveViewAdopter.RotateType;
            if (bitmap != null)
            {
                bitmap.RotateFlip(rotateFlipType);
            }
            // The rotation is recorded on the event even when decoding failed and bitmap is null.
            e.RotateType = rotateFlipType;
            return bitmap;
        }


        /// <summary>
        /// 画像取得処理
        /// </summary>
        /// <param name="imgRef"></param>
        /// <param name="source"></param>
        /// <param name="zoom"></param>
        /// <param name="zoomRect"></param>
        /// <param name="zoomRate"></param>
        /// <param name="support16"></param>
        /// <param name="outBmp"></param>
        /// <returns></returns>
        public static uint GetImage(IntPtr imgRef, EDSDK.EdsImageSource source, int zoom, Rectangle zoomRect, float zoomRate, bool support16, out Bitmap outBmp)
        {
            uint err;
            Bitmap bitmap = null;

            EDSDK.EdsImageInfo imageInfo;
            // Every later step depends on this call; if it fails, outBmp is null and the SDK error
            // is returned.
            err = EDSDK.EdsGetImageInfo(imgRef, source, out imageInfo);

            if (err == EDSDK.EDS_ERR_OK)
            {
                // The whole effective area is always decoded; only the output size may differ from
                // it.
                EDSDK.EdsRect sourceRect = new EDSDK.EdsRect();
                sourceRect.x = imageInfo.EffectiveRect.x;
                sourceRect.y = imageInfo.EffectiveRect.y;
                sourceRect.width = imageInfo.EffectiveRect.width;
                sourceRect.height = imageInfo.EffectiveRect.height;

                EDSDK.EdsSize outsize = new EDSDK.EdsSize();
                outsize.width = imageInfo.EffectiveRect.width;
                outsize.height = imageInfo.EffectiveRect.height;

                // On this path the SDK stream wraps Scan0, so EdsGetImage writes BGR bytes
                // straight into the locked pixels. The bitmap is 32bpp ARGB but is locked as 24bpp
                // RGB, so GDI+ converts the bytes back on UnlockBits.
                if (imageInfo.ComponentDepth == 8 || support16 == false)
                {
                    bitmap = new Bitmap(outsize.width, outsize.height);
                    System.Drawing.Imaging.BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, outsize.width, outsize.height),
                        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    // Stride includes row padding, so the stream covers every row the lock
                    // exposes.
                    int length = bmpData.Stride * bmpData.Height;
                    IntPtr stream;
                    err = EDSDK.EdsCreateMemoryStreamFromPointer(bmpData.Scan0, (uint)length, out stream);
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDK.EdsGetImage(imgRef, source, EDSDK.EdsTargetImageType.BGR, sourceRect, outsize, stream);
                    }
                    bitmap.UnlockBits(bmpData);
                    EDSDK.EdsRelease(stream);
                }
                else if (imageInfo.ComponentDepth > 8)
                {
                    // 画質優先の時はサイズも大きくなるのでZoom画像サイズ隙間埋める。
                    // X5の時はそのまま、X10の時は倍に拡大、X6の時は×(16/6)に拡大する
                    if ((AppSettings.Default.LvResolution == (uint)CameraModel.LV_RESOLUTION.FULL))
                    {
                        // An empty ZoomRect, with zero width or height, keeps the effective size.
                        if (zoomRect.Width * zoomRect.Height != 0)
                        {
                            // Zoom 5 takes the ZoomRect size, and zoom 10 scales the effective
                            // size by zoomRate, so 960x640 at 10/5 = 2 gives 1920x1280. Other
                            // zooms keep the effective size.
                            switch (zoom)
                            {
                                case 5:
                                    outsize.width = zoomRect.Width;
                                    outsize.height = zoomRect.Height;
                                    break;

                                case 10:
                                    outsize.width = (int)((float)outsize.width * zoomRate);
                                    outsize.height = (int)((float)outsize.height * zoomRate);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // Other resolutions scale zoom 10 here; the FULL-resolution branch above has
                    // sized the output already.
                    else if (zoom == 10)
                    {
                        outsize.width = (int)((float)outsize.width * zoomRate);
                        outsize.height = (int)((float)outsize.height * zoomRate);
                    }
                    bitmap = new Bitmap(outsize.width, outsize.height, System.Drawing.Imaging.PixelFormat.Format48bppRgb);

                    System.Drawing.Imaging.BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, outsize.width, outsize.height),
                        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format48bppRgb);

                    IntPtr stream;
                    // Unlike the 8-bit path, the SDK writes into its own stream of the locked
                    // size, and the pixels are copied afterwards because the component order must
                    // be swapped.
                    err = EDSDK.EdsCreateMemoryStream((uint)(bmpData.Stride * bmpData.Height), out stream);
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDK.EdsGetImage(imgRef, source, EDSDK.EdsTargetImageType.RGB16, sourceRect, outsize, stream);
                    }
                    unsafe
                    {
                        IntPtr ptr;
                        EDSDK.EdsGetPointer(stream, out ptr);
                        // The source pointer advances without row padding, three 16-bit values per
                        // pixel, while each destination row starts at Scan0 plus y times Stride.
                        Int16* pSrc = (Int16*)((System.UInt64)ptr);
                        for (int y = 0; y < bmpData.Height; y++)
                        {
                            Int16* pDest = (Int16*)((byte*)((System.UInt64)bmpData.Scan0) + (y * bmpData.Stride));
                            // Components 0 and 2 are swapped because GDI+ stores 48bpp pixels blue
                            // first, while the SDK wrote RGB16 red first.
                            for (int x = 0; x < bmpData.Width; x++)
                            {
                                *(pDest + 0) = *(pSrc + 2);
                                *(pDest + 1) = *(pSrc + 1);
                                *(pDest + 2) = *(pSrc + 0);
                                pDest += 3;
                                pSrc += 3;
                            }
                        }
                    }
                    bitmap.UnlockBits(bmpData);
                    EDSDK.EdsRelease(stream);
                }
            }
            // err is the last SDK result; a bitmap is returned even when EdsGetImage into it
            // failed.
            outBmp = bitmap;
            return err;
        }

        /// <summary>
        /// ﾎﾟﾊﾟｲ変形変換
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public System.Drawing.Image GetPopeyeTransImage(EvfImageEventArgs e)
        {
            // The flags stamped on the frame are used, not the current statics, so a frame keeps
            // the settings it was queued with.
            bool isTransEq = e.IsNeedTransEq;
            bool isTransLR = e.IsNeedTransLR;

            IntPtr stream;
            IntPtr imgData;
            IntPtr refData;
            System.Drawing.Image bitmap = null;

            ulong length = 0;
            // Unlike getHdrImage, the stream's length is used as the data size.
            EDSDK.EdsGetLength(e.EvfImage, out length);
            EDSDK.EdsGetPointer(e.EvfImage, out refData);
            if (EDSDK.EdsCreateMemoryStreamFromPointer(refData, length, out stream) == EDSDK.EDS_ERR_OK)
            {
                if (EDSDK.EdsCreateImageRef(stream, out imgData) == EDSDK.EDS_ERR_OK)
                {
                    EDSDK.EdsImageSource imgSrc = EDSDK.EdsImageSource.FullView;
                    EDSDK.EdsImageInfo imageInfo;

                    if (EDSDK.EdsGetImageInfo(imgData, imgSrc, out imageInfo) == EDSDK.EDS_ERR_OK)
                    {
                        EDSDK.EdsRect sourceRect = new EDSDK.EdsRect();
                        sourceRect.x = imageInfo.EffectiveRect.x;
                        sourceRect.y = imageInfo.EffectiveRect.y;
                        sourceRect.width = imageInfo.EffectiveRect.width;
                        sourceRect.height = imageInfo.EffectiveRect.height;

                        EDSDK.EdsSize outBmpSize = new EDSDK.EdsSize();
                        outBmpSize.width = imageInfo.EffectiveRect.width;
                        outBmpSize.height = imageInfo.EffectiveRect.height;

                        EDSDK.EdsSize size = new EDSDK.EdsSize();
                        size.width = imageInfo.EffectiveRect.width;
                        size.height = imageInfo.EffectiveRect.height;

                        // Only 8-bit images are transformed; any other depth returns null at once,
                        // so run raises no event for that frame.
                        if (imageInfo.ComponentDepth != 8)
                        {
                            return null;
                        }

                        IntPtr baseBufferdata;
                        // This SDK memory stream receives the decoded BGR pixels of the whole
                        // effective area.
                        EDSDK.EdsCreateMemoryStream(0, out baseBufferdata);

                        EDSDK.EdsGetImage(imgData, imgSrc, EDSDK.EdsTargetImageType.BGR, sourceRect, size, baseBufferdata);

                        // 画像タイプをBGRとして扱う
                        EDSDK.EdsTargetImageType imageType = EDSDK.EdsTargetImageType.BGR;
                        IntPtr transImgData;
                        // The BGR buffer is wrapped as an image ref so that the transform settings
                        // can be attached to it.
                        EDSDK.EdsCreateImageTypeRef(baseBufferdata, (uint)imageType, out transImgData);
                        // Each flag is sent as 1 when on and 2 when off.
                        uint trans_lr_bool = 1;
                        if (isTransLR == false) { trans_lr_bool = 2; }
                        uint trans_equ_bool = 1;
                        if (isTransEq == false) { trans_equ_bool = 2; }
                        EDSDK.EdsSetPropertyData(transImgData, 0x01000235, 0, sizeof(uint), trans_lr_bool);
                        EDSDK.EdsSetPropertyData(transImgData, 0x01000236, 0, sizeof(uint), trans_equ_bool);
                        bool makeMapFlg = false;
                        // The cached map is rebuilt when none exists or when the width, height or
                        // either flag value differs from the last build; for example, turning
                        // isTransLR off changes 1 to 2 and forces a rebuild.
                        if (this.mVRTransMap == null || mMapHeight != size.height || mMapWidth != size.width || mTransLRStatus != trans_lr_bool || mTransEqStatus != trans_equ_bool)
                        {
                            makeMapFlg = true;
                        }
                        if (makeMapFlg)
                        {
                            #region //マップデータ生成と共通設定
                            mMapWidth = size.width;
                            mMapHeight = size.height;
                            mTransLRStatus = trans_lr_bool;
                            mTransEqStatus = trans_equ_bool;
                            EDSDK.EdsSetPropertyData(transImgData, 0x01000231, 0, Marshal.SizeOf(size), size);
                            var lensdata = VRLensUtilty.TransLensParamCorrdinate(e.VRLensData, e.ImageClipRect, new Size(size.width, size.height));
                            EDSDK.EdsSetPropertyData(transImgData, 0x01000238, 0, System.Runtime.InteropServices.Marshal.SizeOf(typeof(EDSDK.EdsVRLensData)), lensdata);
                            // Two floats per pixel: a 1920x1080 frame gives 4,147,200 floats, or
                            // 16,588,800 bytes of unmanaged memory, which is copied into a managed
                            // array and freed straight away.
                            int mapSize = size.width * size.height * 2;
                            IntPtr refMap = System.Runtime.InteropServices.Marshal.AllocHGlobal(mapSize * sizeof(float));
                            EDSDK.EdsGetPropertyData(transImgData, 0x01000237, 0, mapSize * sizeof(float), refMap);
                            float[] latData = new float[mapSize];
                            Marshal.Copy(refMap, latData, 0, mapSize);
                            Marshal.FreeHGlobal(refMap);
                            mVRTransMap = latData;
                            mMapSize = mapSize;
                            #endregion //マップデータ生成と共通設定
                        }

                        // The cached map is set on every call, because transImgData is a new ref
                        // for each frame.
                        EDSDK.EdsSetPropertyData(transImgData, 0x01000237, 0, mMapSize * sizeof(float), mVRTransMap);

                        // The output has the effective size and, as in GetImage's 8-bit path, is
                        // filled in place through a stream over Scan0.
                        Bitmap tmpBmp = new Bitmap(outBmpSize.width, outBmpSize.height);
                        System.Drawing.Imaging.BitmapData bmpData = tmpBmp.LockBits(new Rectangle(0, 0, outBmpSize.width, outBmpSize.height),
                            System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        int dataLength = bmpData.Stride * bmpData.Height;
                        IntPtr imageStrm;

                        // 出力画像はBGR型とする
                        if (EDSDK.EdsCreateMemoryStreamFromPointer(bmpData.Scan0, (uint)dataLength, out imageStrm) == EDSDK.EDS_ERR_OK)
                        {
                            EDSDK.EdsRect rect = new EDSDK.EdsRect();
                            rect.x = rect.y = 0;
                            rect.width = size.width;
                            rect.height = size.height;
                            EDSDK.EdsGetImage(transImgData, imgSrc, EDSDK.EdsTargetImageType.BGR, rect, outBmpSize, imageStrm);
                        }
                        tmpBmp.UnlockBits(bmpData);

                        bitmap = tmpBmp;

                        EDSDK.EdsRelease(imgData);
                        EDSDK.EdsRelease(baseBufferdata);

                        EDSDK.EdsRelease(transImgData);
                        EDSDK.EdsRelease(imageStrm);
                    }
                }
            }
            // The log conversion runs only when a bitmap was produced, since
            // convertSelnevelLogImg reads Width and Height from it.
            if (cameraController.CameraModel.IsSelnevelLogDipslay && bitmap != null)
            {
                bitmap = convertSelnevelLogImg(bitmap);
            }

            return bitmap;
        }
    }
}
