/*
 * Shows a small popup with up to four image buttons for choosing the camera's movie self-timer
 * value. SetCameraController must run before the form loads: it hooks the camera model's
 * value-change and description-change events, and the Closed handler unhooks them. On load, the
 * buttons are built from the property's allowed values and the current value's button is focused.
 * When a button gains focus, a "setproperty" request is posted to the controller; clicking the
 * active button also passes a callback named closeWindow. Camera-side changes move the focus
 * without sending the value back, and a description change closes the popup.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using EDSDKLib;

namespace BellaLin
{
    /// <summary>OLCセットID セットオーバーレイウインドウ(動画用セルフタイマー)</summary>
    public class OLCSetMovieSelfTimer : OLCSetBase
    {
        /// <summary>
        /// CameraController
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// 現在の値
        /// </summary>
        private uint currentValue;

        /// <summary>
        /// ImageButtonの配列
        /// </summary>
        private CustomControl.BitmapButton[] buttons;

        /// <summary>
        /// それぞれのイメージ
        /// </summary>
        private Dictionary<uint, Image[]> images;

        /// <summary>
        /// Drvモードの文字列
        /// </summary>
        private Dictionary<uint, String> strDrvMode;

        /// <summary>
        /// イベントが有効なオブジェクト
        /// </summary>
        private object active;

        /// <summary>
        /// 値設定後のコールバック
        /// </summary>
        private AsyncCallback callback;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        private CustomControl.BitmapButton btnDM0;
        private CustomControl.BitmapButton btnDM1;
        private CustomControl.BitmapButton btnDM2;
        private CustomControl.BitmapButton btnDM3;
        private CustomControl.AntiAliasLabel antiAliasLabel1;

        /// <summary>
        /// Initializes a new instance of the OLCSetMovieSelfTimer class
        /// </summary>
        public OLCSetMovieSelfTimer()
        {
            this.InitializeComponent();
            // Button order here sets which allowed-value index each button shows in updateButton.
            this.buttons = new CustomControl.BitmapButton[] { this.btnDM0, this.btnDM1,
                this.btnDM2, this.btnDM3};
            // Keyed by property value; each array holds the normal, mouse-over and focused images
            // in that order, matching the indexes read in updateButton.
            this.images = new Dictionary<uint, Image[]>();
            this.images.Add(0u, new Image[]{
                CaptureResource.EU_DRV_SET_MOVIE_INTERVAL_N,
                CaptureResource.EU_DRV_SET_MOVIE_INTERVAL_R,
                CaptureResource.EU_DRV_SET_MOVIE_INTERVAL_C
            });
            this.images.Add(2u, new Image[]{
                CaptureResource.EU_DRV_SET_TIMER2_N,
                CaptureResource.EU_DRV_SET_TIMER2_R,
                CaptureResource.EU_DRV_SET_TIMER2_C
            });
            this.images.Add(10u, new Image[]{
                CaptureResource.EU_DRV_SET_TIMER10_N,
                CaptureResource.EU_DRV_SET_TIMER10_R,
                CaptureResource.EU_DRV_SET_TIMER10_C
            });

            this.antiAliasLabel1.Text = StringTable.STR_MOVIE_SELF_TIMER_MODE;
        }

        /// <summary>
        /// CameraControllerをセットします。
        /// </summary>
        /// <param name="cameraController">CameraController</param>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged
                += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged
                += new PropertyDescChangedEventHandler(this.updateList);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void OLCSetDriveMode_Load(object sender, EventArgs e)
        {
            // Without a controller there is no allowed-value list, so the buttons stay as the
            // designer left them.
            if (this.cameraController == null)
            {
                return;
            }

            // Runs first so the buttons carry their value Tags before the current value is matched
            // against them; it may close the form if the list is empty.
            this.updateButton();

            UInt32 value = this.cameraController.CameraModel.MovieSelfTimer;
            this.currentValue = value;

            foreach (CustomControl.BitmapButton bt in this.buttons)
            {
                if (bt.Tag != null && (uint)bt.Tag == value)
                {
                    // Shifts the window up and left by the button's offset, so the current value's
                    // button sits near where the window's corner was placed; e.g. form at
                    // (300,200) and button at (56,27) gives (244,173).
                    this.Location = new Point(
                        this.Location.X - bt.Location.X, this.Location.Y - bt.Location.Y);
                    this.ActiveControl = bt;
                }
            }
            // Replays the current value through updateValue to focus its button; onEnter is not
            // attached yet, so this focus sends nothing back to the camera.
            this.updateValue(this, new PropertyChangedEventArgs(
                EDSDK.PropID_MovieSelfTimer, 0, value));
            timer.Enabled = true;

            foreach (CustomControl.BitmapButton bt in this.buttons)
            {
                // Removing before adding keeps exactly one onEnter subscription per button even if
                // this runs more than once.
                bt.Enter -= new EventHandler(this.onEnter);
                bt.Enter += new EventHandler(this.onEnter);
            }
        }

        /// <summary>
        /// 以前の値が検索されるか
        /// </summary>
        /// <returns>確認</returns>
        private bool isAvailSetCurrentVal()
        {
            // Linear scan over the button Tags; returns false if currentValue matches no visible
            // value, including when no buttons are set up.
            foreach (CustomControl.BitmapButton bt in this.buttons)
            {
                if (bt.Tag != null && this.currentValue == (uint)bt.Tag)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        private void OLCSetDriveMode_Closed(object sender, FormClosedEventArgs e)
        {
            // Unhooking with new delegate instances works because delegate equality compares
            // target and method.
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged
                    -= new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.PropertyDescChanged
                    -= new PropertyDescChangedEventHandler(this.updateList);
            }
        }

        /// <summary>
        /// 値を更新
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">タグ付きのイベント状態</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_MovieSelfTimer)
            {
                if (this.InvokeRequired)
                {
                    // Reposts the same call onto the UI thread and returns; the reposted call then
                    // passes the InvokeRequired check.
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue),
                        new object[] { sender, e });
                    return;
                }

                bool isSelected = false;
                foreach (CustomControl.BitmapButton bt in this.buttons)
                {
                    // Matches only buttons that carry a value Tag; hidden or cleared buttons with
                    // a null Tag are skipped.
                    if (bt.Tag != null && (uint)bt.Tag == (uint)e.Data)
                    {
                        // Detaching onEnter around Focus keeps a camera-reported value from being
                        // uploaded back to the camera.
                        bt.Enter -= new EventHandler(this.onEnter);
                        bt.Focus();
                        this.currentValue = (uint)e.Data;
                        bt.Enter += new EventHandler(this.onEnter);
                        isSelected = true;
                        break;
                    }
                }

                if (!isSelected)
                {
                    // If the new value has no button, focus is dropped so no stale button looks
                    // selected.
                    this.ActiveControl = null;
                }
            }
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue),
                        new object[] { sender, e });
                    return;
                }

                // After an AE mode change the popup closes once the model reports ImageMode.
                if (this.cameraController.CameraModel.ImageMode)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// プロパティの記述を更新します。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">タグ付きのイベント状態</param>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_MovieSelfTimer)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList),
                        new object[] { sender, e });
                    return;
                }

                // Any change to the allowed list closes the popup instead of rebuilding the
                // buttons.
                this.Close();
            }
        }

        /// <summary>
        /// ボタンを更新
        /// </summary>
        private void updateButton()
        {
            EDSDK.EdsPropertyDesc desc = this.cameraController.CameraModel.MovieSelfTimerDesc;
            // An empty allowed list closes the form immediately, even when this is called from
            // Load.
            if (desc.NumElements == 0)
            {
                this.Close();
                return;
            }

            for (int i = 0 ; i < this.buttons.Length ; i++)
            {
                // Button i shows allowed value i; e.g. a list {0, 2, 10} fills buttons 0 to 2 and
                // clears button 3.
                if (i < desc.NumElements)
                {
                    uint drvmode = (uint)desc.PropDesc[i];
                    // Values with no image set are hidden; only Visible is changed here, so the
                    // button's other properties stay as they were.
                    if (this.images.ContainsKey(drvmode))
                    {
                        Image[] images = this.images[drvmode];
                        this.buttons[i].ImageNormal = images[0];
                        this.buttons[i].ImageMouseOver = images[1];
                        this.buttons[i].ImageFocused = images[2];
                        this.buttons[i].Tag = drvmode;
                        this.buttons[i].Visible = true;
                    }
                    else
                    {
                        this.buttons[i].Visible = false;
                    }
                }
                else
                {
                    // Buttons past the list length are fully cleared, so a null Tag excludes them
                    // from matching and uploading.
                    this.buttons[i].ImageNormal = null;
                    this.buttons[i].ImageMouseOver = null;
                    this.buttons[i].ImageFocused = null;
                    this.buttons[i].Tag = null;
                    this.buttons[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// マウスボタンが押されたときに発生するイベントを処理します。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">タグ付きのイベント状態</param>
        protected void mouseDown(object sender, MouseEventArgs e)
        {
            // Right clicks are ignored entirely, neither setting a value nor closing.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            // Arms the callback so that a click-driven upload passes closeWindow to the
            // controller; upload clears it after sending.
            this.callback = new AsyncCallback(this.closeWindow);
            // A click on the button that last gained focus sends its value; a click on any other
            // button closes without sending.
            if (this.active == sender)
            {
                this.upload(sender, EventArgs.Empty);
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// OnMouseWheelイベントを生成します。
        /// </summary>
        /// <param name="e">タグ付きのイベント状態</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Negative delta (wheel down) moves forward, positive moves back, wrapping at the
            // ends; the Enter that follows uploads the new selection.
            this.SelectNextControl(
                this.ActiveControl, e.Delta < 0, true, true, true);
        }

        /// <summary>
        /// onEnterイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">タグ付きのイベント状態</param>
        private void onEnter(object sender, EventArgs e)
        {
            // Recorded so mouseDown can tell whether a click landed on the focused button.
            this.active = sender;
            // Posted rather than called directly so the upload runs after the focus change has
            // finished.
            this.BeginInvoke(new EventHandler(this.upload), new object[] { sender, e });
        }

        /// <summary>
        /// 値を設定する
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">タグ付きのイベント状態</param>
        private void upload(object sender, EventArgs e)
        {
            if (this.cameraController == null)
            {
                return;
            }

            // Senders here are always the form's BitmapButtons, via onEnter or mouseDown.
            CustomControl.BitmapButton ibt = (CustomControl.BitmapButton)sender;
            if (ibt.Tag == null)
            {
                return;
            }

            UInt32 value = (uint)ibt.Tag;

            EDSDK.EdsPropertyDesc desc = this.cameraController.CameraModel.MovieSelfTimerDesc;
            // The value is sent only if it is still in the camera's current allowed list;
            // otherwise nothing is sent and the callback stays armed.
            for (int i = 0 ; i < desc.NumElements ; i++)
            {
                if (value == desc.PropDesc[i])
                {
                    this.cameraController.actionPerformed(
                        "setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_MovieSelfTimer,
                        0, 4, value), this.callback);
                    // Cleared after one use so later focus-driven uploads, from wheel or keyboard,
                    // pass no callback.
                    this.callback = null;
                    return;
                }
            }
        }

        /// <summary>
        /// 使用中のリソースを破棄します。
        /// </summary>
        /// <param name="disposing">管理されたリソースを破棄する場合はtrue</param>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing managed resources and when it was
            // created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer用
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDM0 = new CustomControl.BitmapButton();
            this.btnDM1 = new CustomControl.BitmapButton();
            this.btnDM2 = new CustomControl.BitmapButton();
            this.btnDM3 = new CustomControl.BitmapButton();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.SuspendLayout();
            // 
            // btnDM0
            // 
            this.btnDM0.BackColor = Color.Gray;
            this.btnDM0.FlatAppearance.BorderSize = 0;
            this.btnDM0.FlatStyle = FlatStyle.Flat;
            this.btnDM0.ForeColor = Color.Transparent;
            this.btnDM0.Image = null;
            this.btnDM0.ImageClicked = null;
            this.btnDM0.ImageDisabled = null;
            this.btnDM0.ImageFocused = null;
            this.btnDM0.ImageMask = null;
            this.btnDM0.ImageMouseOver = null;
            this.btnDM0.ImageNormal = null;
            this.btnDM0.Location = new Point(7, 27);
            this.btnDM0.Name = "btnDM0";
            this.btnDM0.Size = new Size(47, 32);
            this.btnDM0.TabIndex = 0;
            this.btnDM0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDM0.TransparentColor = Color.Empty;
            this.btnDM0.UseVisualStyleBackColor = false;
            this.btnDM0.MouseDown += new MouseEventHandler(this.mouseDown);
            // 
            // btnDM1
            // 
            this.btnDM1.BackColor = Color.Gray;
            this.btnDM1.FlatAppearance.BorderSize = 0;
            this.btnDM1.FlatStyle = FlatStyle.Flat;
            this.btnDM1.ForeColor = Color.Transparent;
            this.btnDM1.Image = null;
            this.btnDM1.ImageClicked = null;
            this.btnDM1.ImageDisabled = null;
            this.btnDM1.ImageFocused = null;
            this.btnDM1.ImageMask = null;
            this.btnDM1.ImageMouseOver = null;
            this.btnDM1.ImageNormal = null;
            this.btnDM1.Location = new Point(56, 27);
            this.btnDM1.Name = "btnDM1";
            this.btnDM1.Size = new Size(47, 32);
            this.btnDM1.TabIndex = 1;
            this.btnDM1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDM1.TransparentColor = Color.Empty;
            this.btnDM1.UseVisualStyleBackColor = false;
            this.btnDM1.MouseDown += new MouseEventHandler(this.mouseDown);
            // 
            // btnDM2
            // 
            this.btnDM2.BackColor = Color.Gray;
            this.btnDM2.FlatAppearance.BorderSize = 0;
            this.btnDM2.FlatStyle = FlatStyle.Flat;
            this.btnDM2.ForeColor = Color.Transparent;
            this.btnDM2.Image = null;
            this.btnDM2.ImageClicked = null;
            this.btnDM2.ImageDisabled = null;
            this.btnDM2.ImageFocused = null;
            this.btnDM2.ImageMask = null;
            this.btnDM2.ImageMouseOver = null;
            this.btnDM2.ImageNormal = null;
            this.btnDM2.Location = new Point(105, 27);
            this.btnDM2.Name = "btnDM2";
            this.btnDM2.Size = new Size(47, 32);
            this.btnDM2.TabIndex = 2;
            this.btnDM2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDM2.TransparentColor = Color.Empty;
            this.btnDM2.UseVisualStyleBackColor = false;
            this.btnDM2.MouseDown += new MouseEventHandler(this.mouseDown);
            // 
            // btnDM3
            // 
            this.btnDM3.BackColor = Color.Gray;
            this.btnDM3.FlatAppearance.BorderSize = 0;
            this.btnDM3.FlatStyle = FlatStyle.Flat;
            this.btnDM3.ForeColor = Color.Transparent;
            this.btnDM3.Image = null;
            this.btnDM3.ImageClicked = null;
            this.btnDM3.ImageDisabled = null;
            this.btnDM3.ImageFocused = null;
            this.btnDM3.ImageMask = null;
            this.btnDM3.ImageMouseOver = null;
            this.btnDM3.ImageNormal = null;
            this.btnDM3.Location = new Point(154, 27);
            this.btnDM3.Name = "btnDM3";
            this.btnDM3.Size = new Size(47, 32);
            this.btnDM3.TabIndex = 3;
            this.btnDM3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDM3.TransparentColor = Color.Empty;
            this.btnDM3.UseVisualStyleBackColor = false;
            this.btnDM3.MouseDown += new MouseEventHandler(this.mouseDown);
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.ForeColor = Color.White;
            this.antiAliasLabel1.Location = new Point(8, 9);
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.Size = new Size(194, 16);
            this.antiAliasLabel1.TabIndex = 34;
            this.antiAliasLabel1.Text = "antiAliasLabel1";
            this.antiAliasLabel1.TextAlign = ContentAlignment.MiddleCenter;
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // OLCSetMovieSelfTimer
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(15, 15, 15);
            this.ClientSize = new Size(210, 72);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.btnDM3);
            this.Controls.Add(this.btnDM2);
            this.Controls.Add(this.btnDM1);
            this.Controls.Add(this.btnDM0);
            this.DoubleBuffered = true;
            this.Name = "OLCSetMovieSelfTimer";
            this.FormClosed += new FormClosedEventHandler(this.OLCSetDriveMode_Closed);
            this.Load += new EventHandler(this.OLCSetDriveMode_Load);
            this.ResumeLayout(false);
        }
    }
}
