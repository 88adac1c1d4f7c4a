/*
 * Dialog that edits the camera's in-camera interval timer (hours, minutes, seconds and shot count)
 * and starts or stops it. setCameraCotroller must run first: it subscribes to the camera model's
 * events and seeds setData. The text box handlers keep setData updated, and the start and stop
 * buttons send it as a setproperty request with setting 1 or 0. While a request is pending, every
 * control is disabled. Completion callbacks, camera property events and picture results then
 * restore the controls, blink the shooting label or close the dialog. Every camera callback is
 * reposted to the UI thread before it touches controls.
 */
using CustomControl;
using EDSDKLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin
{
  public class TimerShootingInCameraDlg : System.Windows.Forms.Form
  {
    //***********************************************************
    private CameraController cameraController;
    /// <summary>
    /// Working copy of the timer settings: seeded from the model, rewritten by every text change,
    /// and sent whole on start and stop.
    /// </summary>
    private EDSDK.EdsIntervalTimerSetting setData;
    private Timer shootBlinkTimer;
    //***********************************************************

    private const uint PropID_IntervalTimer = 0x01000445;
    /// <summary>
    /// Property IDs compared with PropertyChangedEventArgs.PropertyID in handleCameraEvent;
    /// PropID_IntervalTimer is also the ID that start and stop send.
    /// </summary>
    private const uint PropID_IsIntervalShooting = 0x01000446;
    private const uint PropID_AEMode = 0x00000400;
    private const uint PropID_Tv = 0x00000406;
    private const uint PropID_Mirror_Up = 0x01000438;
    private const uint PropID_Evf_OutputDevice = 0x00000500;

    private System.ComponentModel.IContainer components = null;
    private NumericTextBox intervalTimeHour;
    private System.Windows.Forms.Label label1;
    private NumericTextBox intervalTimeMinute;
    private System.Windows.Forms.Label label2;
    private NumericTextBox intervalTimeSecond;
    private NumericTextBox intervalNum;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button button_start;
    private System.Windows.Forms.Button button_close;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label noLimitLabel;
    private System.Windows.Forms.Label shootingLabel;
    private System.Windows.Forms.Button button_stop;
    private System.Windows.Forms.Label NoteLabel;

    public TimerShootingInCameraDlg()
    {
      InitializeComponent();

      if (shootBlinkTimer == null)
      {
        shootBlinkTimer = new Timer();
        shootBlinkTimer.Tick += new EventHandler(shootBlinkTimer_Tick);
        // The label toggles every 250 ms, from (100 * 2) + 50.
        shootBlinkTimer.Interval = (100 * 2) + 50; //Blink interval
      }
    }

    /// <summary>
    /// The closing handler removes these two subscriptions, and isIntervalShootOn reads
    /// cameraController without a null check, so this call is needed before the dialog is shown or
    /// closed.
    /// </summary>
    public void setCameraCotroller(CameraController controller)
    {
      this.cameraController = controller;
      cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(handleCameraEvent);
      cameraController.CameraModel.TakePictureResult += this.TakePictureResultEventHandler;
      this.setData = cameraController.CameraModel.IntervalTimerSetting;
    }

    #region コントローラの更新
    //各種コントローラの更新(撮影中 撮影終了)
    private void updateControl(bool isShooting)
    {
      // While shooting, only the stop button stays usable; otherwise stop is the one disabled
      // control.
      if (isShooting)
      {
        if (this.intervalTimeHour.Enabled)      this.intervalTimeHour.Enabled = false;
        if (this.intervalTimeMinute.Enabled)    this.intervalTimeMinute.Enabled = false;
        if (this.intervalTimeSecond.Enabled)    this.intervalTimeSecond.Enabled = false;
        if (this.intervalNum.Enabled)           this.intervalNum.Enabled = false;

        //Disable
        if (this.button_start.Enabled)          this.button_start.Enabled = false;
        if (this.button_close.Enabled)          this.button_close.Enabled = false;
        if (!this.button_stop.Enabled)          this.button_stop.Enabled = true;//非同期処理がのこっているかもしれないから強制的にtrueに。
      }
      else
      {
        //Enable
        if (!this.intervalTimeHour.Enabled)     this.intervalTimeHour.Enabled = true;
        if (!this.intervalTimeMinute.Enabled)   this.intervalTimeMinute.Enabled = true;
        if (!this.intervalTimeSecond.Enabled)   this.intervalTimeSecond.Enabled = true;
        if (!this.intervalNum.Enabled)          this.intervalNum.Enabled = true;

        if (!this.button_start.Enabled)         this.button_start.Enabled = true;
        if (!this.button_close.Enabled)         this.button_close.Enabled = true;
        if (this.button_stop.Enabled)           this.button_stop.Enabled = false;
      }
    }
    /// <summary>
    /// Disables everything, stop included, while a start or stop request is in flight; the controls
    /// come back through updateControl from a callback or a camera event.
    /// </summary>
    private void disableControl()
    {
      if (this.intervalTimeHour.Enabled) this.intervalTimeHour.Enabled = false;
      if (this.intervalTimeMinute.Enabled) this.intervalTimeMinute.Enabled = false;
      if (this.intervalTimeSecond.Enabled) this.intervalTimeSecond.Enabled = false;
      if (this.intervalNum.Enabled) this.intervalNum.Enabled = false;

      //Disable
      if (this.button_start.Enabled) this.button_start.Enabled = false;
      if (this.button_close.Enabled) this.button_close.Enabled = false;
      if (this.button_stop.Enabled) this.button_stop.Enabled = false;
    }

    private void updateShootingLabel(bool isShooting)
    {
      shootingLabel.Visible = isShooting;

      // The blink timer runs only while shooting; when shooting stops, the label has already been
      // hidden above.
      if (isShooting && !shootBlinkTimer.Enabled)
      {
        shootBlinkTimer.Start();
      }
      else if (!isShooting && shootBlinkTimer.Enabled)
      {
        shootBlinkTimer.Stop();
      }
    }

    private void updateTextbox(EDSDK.EdsIntervalTimerSetting inData)
    {
      // Setting Text fires the TextChanged handlers, which clamp the values and copy them into
      // setData.
      intervalTimeHour.Text = inData.timeHour.ToString();
      intervalTimeMinute.Text = inData.timeMin.ToString();
      intervalTimeSecond.Text = inData.timeSec.ToString();
      intervalNum.Text = inData.shootNum.ToString();
    }
    #endregion

    #region Event
    private void TimerShootingInCameraDlg_Load(object sender, EventArgs e)
    {
      //Alt-F4での終了防止
      ControlBox = false;

      //Updateも兼ねてstop状態で起動しておく
      updateControl(false);

      // Filling the boxes here also loads the camera's current values into setData through those
      // handlers.
      if (cameraController != null) updateTextbox(cameraController.CameraModel.IntervalTimerSetting);      
    }

    //時間の入力
    private void intervalTime_TextChanged(object sender, EventArgs e)
    {
      NumericTextBox target = (NumericTextBox)sender;

      int val = 0;
      int limit = 59; //Min, Sec

      // An empty box counts as 0.
      if (target.Text != string.Empty) val = int.Parse(target.Text);
      if (target == intervalTimeHour) limit = 99;

      // Hours are capped at 99, and minutes and seconds at 59; for example, typing 75 into the
      // minute box stores 59 and shows "59".
      val = (val > limit) ? limit : val;
      
      //data update
      if (target == intervalTimeHour)
        this.setData.timeHour = (uint)val;
      else if (target == intervalTimeMinute)
        this.setData.timeMin = (uint)val;
      else
        this.setData.timeSec = (uint)val;


      //do force time inertia
      target.Text = string.Format("{0:00}",val);
      // The two-digit format turns 7 into "07". Rewriting the text re-enters this handler, and the
      // caret is moved to the end so typing continues after the digits.
      target.Select(target.Text.Length, 0);
    }

    //撮影枚数
    private void intervalNum_TextChanged(object sender, EventArgs e)
    {
      // An emptied count box is refilled with 10, which re-enters this handler with that value.
      if (intervalNum.Text == string.Empty) intervalNum.Text = "10";
      int val = int.Parse(intervalNum.Text);
      Console.WriteLine("={0}", val);

      //0以上、99以下
      int limit = 99;
      // Counts above 99 become 99; a count of 0 is kept and shows the no-limit label.
      val = (val > limit) ? limit : val;
      
      intervalNum.Text = string.Format("{0:00}",val);
      intervalNum.Select(intervalNum.Text.Length, 0);


      //data update
      this.setData.shootNum = (uint)val;

      if (val == 0)
        noLimitLabel.Visible = true;
      else
        noLimitLabel.Visible = false;
    }
    
    private void TimerShootingInCameraDlg_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A user close is refused while the camera reports the interval timer as running; any close
      // that goes ahead unsubscribes from the model.
      if (e.CloseReason == CloseReason.UserClosing && this.isIntervalShootOn())
      {
        e.Cancel = true;
      }
      else
      {
        //event remove
        this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(handleCameraEvent);
        this.cameraController.CameraModel.TakePictureResult -= this.TakePictureResultEventHandler;
      }
    }

    //リモート撮影開始
    private void button_start_Click(object sender, EventArgs e)
    {
      if (cameraController != null)
      {
        // An all-zero interval is rejected before anything is disabled or sent.
        if (this.setData.timeSec == 0 && this.setData.timeMin == 0 && this.setData.timeHour == 0)
        {
          //all zero.
          MessageBox.Show(this, StringTable.STR_INTERVAL_INVALID, "EOS Utility");
          return;
        }

        //計測タグ付け
        AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteCameraIntervalTimer);
        
        //disable
        this.disableControl();

        //On
        this.setData.setting = 0x01;


        // setData is sent with its marshalled size as the data length; the controls stay disabled
        // until startCallback or a camera event re-enables them.
        cameraController.actionPerformed("setproperty",
          new PropertyChangedEventArgs(PropID_IntervalTimer,
            0, Marshal.SizeOf(this.setData), this.setData),
          new AsyncCallback(startCallback));
      }
    }

    //撮影停止
    private void button_stop_Click(object sender, EventArgs e)
    {
      if (cameraController != null)
      {
        //disable
        this.disableControl();

        this.setData.setting = 0x00; //settingは2種類だけ. ON OFF. どちらも上位1byteがカウンタ値

        //コールバック抜けてきたらイベントで制御するので、手押しで制御不要

        cameraController.actionPerformed("setproperty",
          new PropertyChangedEventArgs(PropID_IntervalTimer,
            0, Marshal.SizeOf(this.setData), this.setData),
          new AsyncCallback(stopCallback));
      }
    }

    //撮影中表示のBlink
    private void shootBlinkTimer_Tick(object sender, EventArgs e)
    {
      // Blinking flips visibility only while the camera reports the timer running; otherwise the
      // label is left as updateShootingLabel set it.
      if (isIntervalShootOn())
      {
        shootingLabel.Visible = !shootingLabel.Visible;
      }

    }

    //周期撮影中かどうか
    private bool isIntervalShootOn()
    {
      // Any nonzero IntervalTimerState from the model counts as shooting.
      return cameraController.CameraModel.IntervalTimerState != 0;
    }
    #endregion

    #region callback
    //周期撮影開始のコールバック
    protected void startCallback(IAsyncResult ar)
    {
      // Callbacks may arrive on another thread, so they are reposted to the UI thread with the
      // same result before touching controls.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new AsyncCallback(startCallback), new object[] { ar });
        return;
      }

      // AsyncState carries the error code. On success a takepicture action follows and the
      // controls are left for the interval-shooting event to update; on failure they are restored
      // from the current timer state.
      uint err = Convert.ToUInt32(ar.AsyncState);

      if (err == EDSDK.EDS_ERR_OK)
      {
        cameraController.actionPerformed("takepicture", null);
      }
      else
      {
        //UpdateControl only.
        this.updateControl(this.isIntervalShootOn());
      }
    }

    //周期撮影停止のコールバック
    protected void stopCallback(IAsyncResult ar)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new AsyncCallback(stopCallback), new object[] { ar });
        return;
      }

      // UpdateControl only.
      this.updateControl(this.isIntervalShootOn());
    }
    #endregion

    #region event handle from camera

    // イベント処理
    protected void handleCameraEvent(object sender, PropertyChangedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new PropertyChangedEventHandler(handleCameraEvent), new object[] { sender, e });
        return;
      }
      
      // The events come from the camera model, so sender is cast to CameraModel to read its
      // current state.
      CameraModel model = (CameraModel)sender;

      switch (e.PropertyID)
      {
        ////撮影時間、枚数の設定変更通知がきたらcontrolを更新する
        case PropID_IntervalTimer:
          // Refreshing the boxes from the camera's setting also rewrites setData through the
          // TextChanged handlers.
          updateTextbox((EDSDK.EdsIntervalTimerSetting)e.Data);
          break;

        ////制御通知がきたらcontrolを切り替える
        case PropID_IsIntervalShooting:
          // Data is a uint flag where any nonzero value means interval shooting is on; focus then
          // moves to the button that can be used next.
          bool isShooting = ((uint)e.Data != 0);
          updateControl(isShooting);  // 撮影中はボタンを押せなくする

          //撮影中だったら撮影Onテキストを表示する
          updateShootingLabel(isShooting);

          if (isShooting)
            this.button_stop.Focus();
          else
            this.button_start.Focus();

          break;

        ////ライブビュー中、HDDへ撮影したとき、途中でモードが変わったら終了させる
        case PropID_AEMode:
        case PropID_Tv:
          // A change to movie mode or bulb ends the dialog, which closes even while shooting since
          // the close is not a user close.
          if (model.AEMode == EDSDK.AEMode_Movie || model.IsBulbMode)
            Close();
          break;
        case PropID_Mirror_Up:
          if (model.IsMirrorUp) // ミラーアップ中は、ライブビューができない。（イベントが発生しない）
            Close();
          break;
        case PropID_Evf_OutputDevice:
          // A nonzero EVF output device also closes the dialog.
          if (model.EvfOutputDevice != 0)
            Close();
          break;
      }
    }


    // ライブビューでHDDに撮影したとき、オーバーフローのためにストップする。
    protected void TakePictureResultEventHandler(object sender, TakePictureResultEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new TakePictureResultEventHandler(this.TakePictureResultEventHandler), new object[] { sender, e });
        return;
      }

      // A failed picture result sends the stop request exactly as the stop button does;
      // button_stop_Click ignores its sender and arguments, so nulls are passed.
      if (e.Result != EDSDK.EDS_ERR_OK)
      {
        button_stop_Click(null, null);
      }
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// The three time boxes share intervalTime_TextChanged, which tells them apart by sender; the
    /// close button has no click handler and only sets DialogResult.Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimerShootingInCameraDlg));
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.button_start = new System.Windows.Forms.Button();
      this.button_close = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.noLimitLabel = new System.Windows.Forms.Label();
      this.shootingLabel = new System.Windows.Forms.Label();
      this.button_stop = new System.Windows.Forms.Button();
      this.NoteLabel = new System.Windows.Forms.Label();
      this.intervalNum = new NumericTextBox();
      this.intervalTimeSecond = new NumericTextBox();
      this.intervalTimeMinute = new NumericTextBox();
      this.intervalTimeHour = new NumericTextBox();
      this.SuspendLayout();

      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";

      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";

      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;

      resources.ApplyResources(this.button_start, "button_start");
      this.button_start.Name = "button_start";
      this.button_start.UseVisualStyleBackColor = true;
      this.button_start.Click += new System.EventHandler(this.button_start_Click);

      this.button_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.button_close, "button_close");
      this.button_close.Name = "button_close";
      this.button_close.UseVisualStyleBackColor = true;

      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";

      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";

      resources.ApplyResources(this.noLimitLabel, "noLimitLabel");
      this.noLimitLabel.Name = "noLimitLabel";

      this.shootingLabel.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.shootingLabel, "shootingLabel");
      this.shootingLabel.Name = "shootingLabel";

      resources.ApplyResources(this.button_stop, "button_stop");
      this.button_stop.Name = "button_stop";
      this.button_stop.UseVisualStyleBackColor = true;
      this.button_stop.Click += new System.EventHandler(this.button_stop_Click);

      resources.ApplyResources(this.NoteLabel, "NoteLabel");
      this.NoteLabel.Name = "NoteLabel";

      resources.ApplyResources(this.intervalNum, "intervalNum");
      this.intervalNum.Name = "intervalNum";
      this.intervalNum.Pastable = false;
      this.intervalNum.TextChanged += new System.EventHandler(this.intervalNum_TextChanged);

      resources.ApplyResources(this.intervalTimeSecond, "intervalTimeSecond");
      this.intervalTimeSecond.Name = "intervalTimeSecond";
      this.intervalTimeSecond.Pastable = false;
      this.intervalTimeSecond.TextChanged += new System.EventHandler(this.intervalTime_TextChanged);

      resources.ApplyResources(this.intervalTimeMinute, "intervalTimeMinute");
      this.intervalTimeMinute.Name = "intervalTimeMinute";
      this.intervalTimeMinute.Pastable = false;
      this.intervalTimeMinute.TextChanged += new System.EventHandler(this.intervalTime_TextChanged);

      resources.ApplyResources(this.intervalTimeHour, "intervalTimeHour");
      this.intervalTimeHour.Name = "intervalTimeHour";
      this.intervalTimeHour.Pastable = false;
      this.intervalTimeHour.TextChanged += new System.EventHandler(this.intervalTime_TextChanged);

      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.NoteLabel);
      this.Controls.Add(this.button_stop);
      this.Controls.Add(this.shootingLabel);
      this.Controls.Add(this.noLimitLabel);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.button_close);
      this.Controls.Add(this.button_start);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.intervalNum);
      this.Controls.Add(this.intervalTimeSecond);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.intervalTimeMinute);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.intervalTimeHour);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TimerShootingInCameraDlg";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimerShootingInCameraDlg_FormClosing);
      this.Load += new System.EventHandler(this.TimerShootingInCameraDlg_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
