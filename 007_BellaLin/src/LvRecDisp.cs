/*
 * Shows the elapsed time of a movie recording as HH:MM:SS over a REC image. When the Record
 * property switches to movie, a one-second timer counts locally, and the model's
 * RecordingElapsedTime event can also supply the elapsed time directly. The shared stopping flag
 * lets those events stop and resume the local count. Both handlers run on the UI thread.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CustomControl;

namespace BellaLin
{
    /// <summary>
    /// LiveViewでRecDispを表示するコンポーネント
    /// </summary>
    class LvRecDisp : AntiAliasLabel
    {
        private System.ComponentModel.IContainer components;
        private Timer timer1;
        private CameraController cameraController;
        /// <summary>
        /// Seconds counted by the timer; it restarts at 1 when recording begins.
        /// </summary>
        int tickCount = 0;
        /// <summary>
        /// While true, ticks keep counting but the text is not updated.
        /// </summary>
        private bool stopping = false;

        /// <summary>
        /// LiveViewでRecDispを表示するコンポーネントを初期化する
        /// </summary>
        public LvRecDisp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CameraControllerを設定する
        /// </summary>
        /// <param name="cameraController">カメラコントローラー</param>
        public void setCameraController(CameraController cameraController)
        {
            if (cameraController == null) return;
            this.Visible = false;
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.RecordingElapsedTime += new BulbExposureTimeEventHandler(recordingElapsedTime);
        }

        /// <summary>
        /// CameraModelの変更を反映する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">パラメーター</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Record)
            {
                if (this.InvokeRequired) { this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e }); return; }
                // The earlier visibility shows whether this event starts a recording or repeats
                // one already running.
                bool RecordOld = this.Visible;
                this.Visible = (uint)e.Data == (uint)EdsRecord.Movie;

                // The timer is stopped on every Record change and restarted only for Movie, so any
                // other value leaves it stopped.
                timer1.Stop();
                // A repeated Movie event while the control is visible keeps the current count
                // instead of resetting it.
                if (RecordOld == false && ((uint)e.Data == (uint)EdsRecord.Movie))
                {
                    stopping = false;
                    this.Text = "00:00:01";
                    tickCount = 1;
                    timer1.Interval = 1000;
                }
                if ((uint)e.Data == (uint)EdsRecord.Movie)
                {
                    timer1.Start();
                }
            }
        }


        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LvRecDisp
            // 
            this.Size = new System.Drawing.Size(90, 23);
            this.Text = "00:00:00";
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Image = LiveViewResource.EU_LV_MOVIE_REC_N;
            this.ResumeLayout(false);
        }
        #endregion

        protected void recordingElapsedTime(Object sender, BulbExposureTimeEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new BulbExposureTimeEventHandler(recordingElapsedTime), new object[] { sender, e });
                return;
            }
            uint totalTime = e.TotoalTime;
            CameraModel cameraModel = (CameraModel)sender;
            // This value clears stopping, so timer ticks update the text again.
            if (totalTime == 0xfffffffe)
            {
                stopping = false;
            }
            else
            {
                // Leaving movie live view or getting 0xffffffff freezes the display; otherwise the
                // time is shown.
                if ((cameraModel.EvfMode != (uint)EdsEvfMode.Record) | (totalTime == 0xffffffff))
                {
                    if (cameraModel.EvfMode != (uint)EdsEvfMode.Record) //シャッターを切ってすぐLiveViewが終了するとEvfMode側のタイマが10sec残って消えない現象が回避できなかったため条件追加 by3.19.0.0
                    {
                        this.Visible = false;
                    }
                    stopping = true;
                }
                else
                {
                    uint secondValue = totalTime;
                    // For example, 3725 seconds gives hour 1, min (3725−3600)/60 = 2 and sec 5,
                    // shown as "01:02:05".
                    int hour = (int)secondValue / 60 / 60;
                    int min = (((int)secondValue - (hour * 60 * 60)) / 60);
                    int sec = ((int)secondValue % 60);

                    this.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, sec);
                    this.Visible = true;
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The count grows even while stopping is set, so when stopping clears, the text jumps
            // to the full time since recording began.
            int ct = ++tickCount;
            if (stopping == false)
            {
                int hour = ct / 60 / 60;
                int min = ((ct - (hour * 60 * 60)) / 60);
                int sec = (ct % 60);

                this.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, sec);
            }
        }
    
        /// <summary>
        /// Local copies of the values compared against e.Data and cameraModel.EvfMode.
        /// </summary>
        private enum EdsRecord : uint { Off = 0, Movie = 4 }
        private enum EdsEvfMode : uint { Record = (uint)LiveViewController.DeviceEvfMode.LvMode_Movie }
    }
}
