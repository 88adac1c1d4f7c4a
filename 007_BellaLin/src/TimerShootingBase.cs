/*
 * Runs a timed shooting schedule: an optional start delay, then ShootingCount shots spaced
 * IntervalTimeSecond apart, each either a "takepicture" action or a bulb start/end pair. run fires
 * the first shot at once when the delay is zero, then a background thread wakes each second and
 * compares Stopwatch time with the NextElapsed deadline to fire the next shot. It counts a failure
 * instead when the previous shot is still releasing or exposing. Camera model events for results,
 * bulb time, downloads, warnings, errors and shutdown update Succeed, Failure, Remain and the
 * exposing/releasing flags. OnUpdate follows each change so derived forms can redraw, and
 * SetCameraCotroller must be called before run.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BellaLin {
	/// <summary>
	/// TimerShootingBase の概要の説明です。
	/// </summary>
	public class TimerShootingBase : System.Windows.Forms.Form {

		protected CameraController cameraController;
		private int delayTimeSecond = 0;
		private int intervalTimeSecond;
		private int shootingCount;
		private int waitTimeSecond;
		private int bulbTimeSecond;
		private int bulbTotalTimeSecond;
		private int succeed = 0;
		private int failure = 0;
		private int remain = 0;

		private bool isBulb;
		private bool isExposuring;
		/// <summary>
		/// other communication receive notice, beginning "downloadStart".
		/// Between,panel is [stop] condition. 
		/// </summary>
		private bool isReleasing;
		/// <summary>
		/// Full View(RAP download value)
		/// Mode: RAP normally. 
		/// </summary>
		private int fullView;
		/// <summary>
		/// Last counted download group, paired with previous as the last file stem; -1 until a
		/// download is counted.
		/// </summary>
		private int group = -1;
		/// <summary>
		/// resolve other name on file equal next.
		/// </summary>
		private string previous;

		/// <summary>
		/// プレビュー中でないと撮影できないモデルでfalseにする
		/// </summary>
		private bool canTakePicture = true;
		/// <summary>
		/// タイムラインで撮影中にstopButtonを押下しておいた時に
		/// タイムラインの一番最後の撮影１秒前に鳴る「ピ、ピ、ピ、」の音でbulbを撮りっぱなしになるのを防ぐ。
		/// とりあえずシーライオンX等向けの対応
		/// </summary>
		private bool emergencyBulbEndFlag;

		private System.Diagnostics.Stopwatch watch;
		private System.Threading.Thread thread = null;
		private bool running = false;

		/// <summary>
		/// Stopwatch second at which the next shot is due; it accumulates, e.g. delay 5 and
		/// interval 10 give deadlines 5, 15, 25.
		/// </summary>
		private int NextElapsed;

		private readonly object syncObject = new object();

		#region プロパティ

		public int DelayTimeSecond { get { return delayTimeSecond; } set { delayTimeSecond = value; } }

		public int IntervalTimeSecond { get { return intervalTimeSecond; } set { intervalTimeSecond = value; } }

		public int BulbTimeSecond { get { return bulbTimeSecond; } set { bulbTimeSecond = value; } }

		public int BulbTotalTimeSecond { get { return bulbTotalTimeSecond; } set { bulbTotalTimeSecond = value; } }

		public int ShootingCount { get { return shootingCount; } set { shootingCount = value; } }

		public bool IsBulb { get { return isBulb; } set { isBulb = value; } }

		public bool IsExposuring { get { return isExposuring; } set { isExposuring = value; } }

		/// <summary>
		/// The lock makes each single read or write atomic across the UI and timer threads;
		/// compound updates such as Remain -= 1 still read and write in separate steps.
		/// </summary>
		public int WaitTimeSecond { get { lock (syncObject) { return waitTimeSecond; } } set { lock (syncObject) { waitTimeSecond = value; } } }

		public int Succeed { get { lock (syncObject) { return succeed; } } set { lock (syncObject) { succeed = value; } } }

		public int Failure { get { lock (syncObject) { return failure; } } set { lock (syncObject) { failure = value; } } }

		public int Remain { get { lock (syncObject) { return remain; } } set { lock (syncObject) { remain = value; } } }

		#endregion

		private System.ComponentModel.IContainer components = null;

		#region コンストラクタ
		public TimerShootingBase() {
			InitializeComponent();
		}

		~TimerShootingBase() {
			killTimer();
		}
		#endregion


		protected virtual void OnUpdate(object sender, EventArgs e) {
		}

		public void SetCameraCotroller(CameraController controller) {
			cameraController = controller;
			cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
			// The schedule follows the shots; these stay after the window closes, while it runs.
			cameraController.CameraModel.TakePictureResult += takePictureResultEventHandler;
			cameraController.CameraModel.BulbExposureTime += bulbExposureTimeEventHandler;
			cameraController.CameraModel.DownloadStart += downloadStart;
			cameraController.CameraModel.DownloadComplete += downloadComplete;
			cameraController.CameraModel.ShutDown += cameraShutDown;
			cameraController.CameraModel.Warning += cameraWarning;
			cameraController.CameraModel.Error += cameraError;
			// For this model, timer slots shoot only while Succeed + Failure + Remain equals
			// ShootingCount.
			if (cameraController.CameraModel is CameraModelRAPI) {
				// BtoRPpW-4 指摘を受け追加
				canTakePicture = false;
			}
		}


		#region メソッド

		private void startBulbRelease() {
			if (IsBulb) {
				cameraController.actionPerformed("BulbStart", null);
			}
		}

		private void stopBulbRelease() {
			if (IsBulb) {
				cameraController.actionPerformed("BulbEnd", null);
			}
		}


		private void upDateNextElapsed() {
			NextElapsed += WaitTimeSecond;
		}

		/// <summary>
		/// With delay 0, count 3 and interval 10, the first shot fires now, Remain becomes 2,
		/// WaitTimeSecond becomes 10 and the first deadline is 10; in bulb mode Remain drops later,
		/// when the bulb end is reported.
		/// </summary>
		public void run() {

			WaitTimeSecond = delayTimeSecond;
			Remain = ShootingCount;
			if (delayTimeSecond == 0) {
				if (IsBulb) {
					startBulbRelease();
				} else {
					cameraController.actionPerformed("takepicture", null);
					Remain -= 1;
				}
				isReleasing = true;
				OnUpdate(this, EventArgs.Empty);
				if (Remain > 0) {
					WaitTimeSecond = intervalTimeSecond;
				}
			}
			upDateNextElapsed();
			startIntervalTimerCountUp();
		}


		/// <summary>
		/// Stops the loop; in bulb mode it blocks the caller for 2 seconds before sending BulbEnd.
		/// </summary>
		public void terminate() {
			killTimer();
			if (IsBulb) {
				System.Threading.Thread.Sleep(2000);
				stopBulbRelease();
			}
		}

		private void startIntervalTimerCountUp() {
			// No thread starts when nothing is left or nothing is waited for, e.g. a single bulb
			// shot with zero delay keeps Remain 1 but WaitTimeSecond 0.
			if (remain <= 0) {
				return;
			}
			if (WaitTimeSecond == 0) {
				return;
			}

			OnUpdate(this, EventArgs.Empty);
			// Only one loop runs at a time; endRegist clears thread on the UI thread once the loop
			// ends.
			if (thread == null) {
				thread = new System.Threading.Thread(new System.Threading.ThreadStart(registThread));
				thread.IsBackground = true;

				watch = new Stopwatch();
				watch.Start();

				thread.Start();
			}
		}

		private void registThread() {
			running = true;
			int elapsed;
			// E.g. delay 5, interval 10, count 3 gives 25 seconds; the iteration that reaches it
			// still calls ExecutedInterval, so the last shot fires.
			int totalTime = delayTimeSecond + intervalTimeSecond * (shootingCount - 1);
			while (running == true) {
				System.Threading.Thread.Sleep(1000);
				elapsed = watch.Elapsed.Seconds + watch.Elapsed.Minutes * 60 + watch.Elapsed.Hours * 60 * 60 + watch.Elapsed.Days * 60 * 60 * 24;
				//delayTime+IntervalTime以上になったら
				if (totalTime <= elapsed) {
					//終了フラグを立てる
					killTimer();
				}
				ExecutedInterval();
			}
			endRegist(this, EventArgs.Empty);
		}

		private void endRegist(object sender, EventArgs e) {
			if (this.InvokeRequired) {
				this.BeginInvoke(new EventHandler(endRegist), new object[] { sender, e });
				return;
			}
			thread = null;
		}

		private void ExecutedInterval() {
			// Whole seconds left until the deadline; zero or less means a shot is due.
			waitTimeSecond = NextElapsed - (watch.Elapsed.Seconds + watch.Elapsed.Minutes * 60 + watch.Elapsed.Hours * 60 * 60 + watch.Elapsed.Days * 60 * 60 * 24);
			int beforeRemeinCount = Remain;
			if (waitTimeSecond <= 0) {
				if (canTakePicture || Succeed + Failure + Remain == shootingCount) {
					// A shot that has not reported its result or download yet uses up this slot as
					// a failure instead of triggering a new release.
					if (IsExposuring || isReleasing) {
						//　バルブ撮影中、露光中にカウントアップしたら撮影失敗とみなす
						Failure += 1;
						Remain -= 1;
						if (IsBulb) {
							stopBulbRelease();

							IsExposuring = false;
						}
						// BtoRPd-4 指摘を受け修正
						isReleasing = false;
					} else {
						if (IsBulb) {
							startBulbRelease();
						} else {
							cameraController.actionPerformed("takepicture", null);
							Remain -= 1;
						}
						isReleasing = true;
					}
					// After a slot is used, this drops to the count left after it; at zero or
					// below the loop is stopped.
					beforeRemeinCount--;
				} else {
					// 他動作のためプレビュー画面に戻っていない（失敗した）
					Failure += 1;
					Remain -= 1;
					isReleasing = false;
				}
				// Bulb mode reschedules only while more than one shot remains, because there
				// Remain is lowered later by the bulb-end result.
				if ((!IsBulb && Remain != 0) || (IsBulb && Remain > 1)) {
					waitTimeSecond = intervalTimeSecond;
					upDateNextElapsed();
				}
			}
			OnUpdate(this, EventArgs.Empty);
			if (beforeRemeinCount <= 0) {
				//終了フラグを立てる
				killTimer();
			}
		}

		/// <summary>
		/// Only clears the flag, so the loop exits after its current sleep and iteration.
		/// </summary>
		private void killTimer() {
			running = false;
			if (watch != null) {
				watch.Stop();
			}
		}
		#endregion

		#region イベントリスナ

		/// <summary>
		/// Moves every remaining shot into Failure and ends an open bulb exposure when the model's
		/// TypeOfRelease is nonzero.
		/// </summary>
		protected void fail() {
			Failure += Remain;
			Remain = 0;
			WaitTimeSecond = 0;
			if (IsExposuring) {
				if (IsBulb && cameraController.CameraModel.TypeOfRelease != 0) {
					stopBulbRelease();
					BulbTotalTimeSecond = 0;
					IsExposuring = false;
				}
			}
			OnUpdate(this, EventArgs.Empty);
			killTimer();
		}

		protected void cameraShutDown(object sender, EventArgs e) {
			if (this.InvokeRequired) {
				this.BeginInvoke(new EventHandler(cameraShutDown), new object[] { sender, e });
				return;
			}
			fail();
		}


		/// <summary>
		/// Not marshalled, so it runs on whatever thread raises the download event.
		/// </summary>
		protected void downloadStart(object sender, DownloadStartEventArgs e) {
			// Movie-2 ビデオモードのみ比較撮りが動かない。
			if (!IsBulb) {
				IsExposuring = false;
			}


			OnUpdate(this, EventArgs.Empty);
		}

		/// <summary>
		/// A successful bulb start marks exposing, a successful bulb end counts a success if any
		/// shots remain, and a normal success counts at once and stays exposing until downloadStart
		/// clears it; Result 42 ends the whole schedule.
		/// </summary>
		protected void takePictureResultEventHandler(object sender, TakePictureResultEventArgs e) {
			if (this.InvokeRequired) {
				this.BeginInvoke(new TakePictureResultEventHandler(takePictureResultEventHandler), new object[] { sender, e });
				return;
			}

			isReleasing = false;
			if (e.Result == 0) {
				if (e.IsBulb) {						
					if (e.BulbStart) {
						//bulb	
						IsExposuring = true;
					} else if (Remain > 0) {
						Succeed += 1;
						Remain -= 1;
					}
				} else {						
					IsExposuring = true;
					Succeed += 1;
				}
			} else {
				/* BulbStartの時点で失敗した場合、confirmの失敗とみなさない為除外する 
				 * BtoRPj-2
				****************/
				if (e.IsBulb && e.BulbStart) {
					// A failed bulb start gets no bulb end, so the shot is removed from Remain
					// here.
					Remain -= 1;
				}
				if (e.Result == 42u) { 
					fail();					
				}else {
					Failure += 1;
				}
			}


			OnUpdate(this, EventArgs.Empty);
		}

		protected void downloadComplete(object sender, DownloadEventArgs e) {
			if (!(cameraController.CameraModel is CameraModelRAPI)) {
				return;
			}

			string[] fullName = e.ItemInfo.DirectoryInfo.szFileName.Split('.');
			// A file counts once per new stem and group, so a second file sharing the previous
			// stem is not counted again.
			if (!fullName[0].Equals(previous) && group != (int)e.ItemInfo.DirectoryInfo.GroupID) {
				previous = fullName[0];
				group = (int)e.ItemInfo.DirectoryInfo.GroupID;
				fullView++; // after RAP_CloseFile result 0
				Succeed += 1;
				OnUpdate(this, EventArgs.Empty);
			}

		}

		protected void bulbExposureTimeEventHandler(object sender, BulbExposureTimeEventArgs e) {
			if (!IsBulb) {
				return;
			}

			// With BulbTimeSecond 30 while not exposing, a report of 29 sets the flag and a later
			// report of 30 or more sends BulbEnd.
			BulbTotalTimeSecond = (int)e.TotoalTime;

			// BtoRPh-3/BtoRPg-3 
			if (!IsExposuring) {
				// 残り1秒になったら終了フラグを立てておく
				if ((long)e.TotoalTime == BulbTimeSecond - 1) {
					emergencyBulbEndFlag = true;
				}
				// 残り1秒になっていたのにまだ露出が始まっていない時は強制的にバルブ撮影終了にする
				// →	バルブタイム経過 かつ フラグが立っている時
				//		強制終了フラグを戻す
				if (emergencyBulbEndFlag && (long)e.TotoalTime >= BulbTimeSecond) {
					emergencyBulbEndFlag = false;
					stopBulbRelease();
				}
			}

			// Normal bulb end once the exposure reaches BulbTimeSecond.
			if ((IsExposuring && ((long)e.TotoalTime >= BulbTimeSecond))) {
				stopBulbRelease();
				BulbTotalTimeSecond = 0;
				IsExposuring = false;
			}



			OnUpdate(this, EventArgs.Empty);
		}

		/* BtoRPj-3
		 * */
		protected void cameraWarning(object sender, WarningEventArgs e) {

			if (!(cameraController.CameraModel is CameraModelRAPI)) {
				return;
			}

			// Code 141 counts one failure, while 42 ends the whole schedule, both only for this
			// model.
			if (e.WarningCode == 141u) {
				Failure += 1;
				OnUpdate(this, EventArgs.Empty);
				return;
			}

			if (e.WarningCode == 42u) {
				fail();
				return;
			}
		}

		protected void cameraError(object sender, ErrorEventArgs e) {
			// Any camera error ends the whole schedule; this runs on the raising thread.
			fail();
		}

		#endregion

		protected virtual void updateValue(object sender, PropertyChangedEventArgs e) {
			// Only AE mode or shutter-speed changes can switch bulb mode, so other properties are
			// ignored.
			if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode || e.PropertyID == EDSDKLib.EDSDK.PropID_Tv) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				IsBulb = cameraController.CameraModel.IsBulbMode;
			}
		}

		/// <summary>
		/// Only PropertyChanged is removed; the other subscriptions keep the schedule running after
		/// the window closes.
		/// </summary>
		private void TimerShootingBase_FormClosing(object sender, FormClosingEventArgs e) {
			//Duplicate receipt disabling  
			cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent() {
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "TimerShootingBase";
			this.Text = "TimerShootingBase";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimerShootingBase_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
