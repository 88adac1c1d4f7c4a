/*
 * Shows a borderless popup list of aperture values for the camera and sends the value the user
 * moves to. The constructor builds one hidden button per entry in a table of aperture codes.
 * SetCameraController subscribes to camera model events. Load fills the list from the camera's
 * AvDesc, focuses the current value and scrolls it into view. Focusing a button posts upload,
 * which recolours the buttons and sends the property through actionPerformed. While setTimer runs
 * after a send, Av changes from the camera are ignored; its tick re-focuses the reported value,
 * and any change of the descriptor closes the popup.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EDSDKLib;
using System.ComponentModel;

#endregion

namespace BellaLin
{
    /// <summary>
    /// Av設定画面のコントロールのクラスです。
    /// </summary>
    public class OLCSetAv : OLCSetBase
    {
        #region メンバー変数

        /// <summary>
        /// Equals panel2's designer location, so subtracting it in Load puts the list's top-left
        /// corner where the caller placed the form.
        /// </summary>
        private readonly Point offset = new Point(15, 27);
        CameraController cameraController = null;
        /// <summary>
        /// Maps each aperture property code to its button text; updateButton looks up every code
        /// from AvDesc here.
        /// </summary>
        Dictionary<uint, string> labels = null;
        /// <summary>
        /// One per labels entry, created in the constructor; updateButton reuses the first
        /// NumElements of them, so the descriptor may list no more codes than labels holds.
        /// </summary>
        List<CustomControl.BitmapButton> buttons;
        /// <summary>
        /// Last visible button and its index, set by updateButton; the key and wheel handlers stop
        /// at it, and Load uses the index to size the scroll.
        /// </summary>
        CustomControl.BitmapButton lastButton = null;
        int lastIndex;
        /// <summary>
        /// Button that last received focus; mouseDown compares it with the clicked button.
        /// </summary>
        private object active = null;
        /// <summary>
        /// Set to closeWindow by mouseDown and handed to the next actionPerformed call, then
        /// cleared, so only that one send carries it.
        /// </summary>
        private AsyncCallback callback;
        private System.ComponentModel.IContainer components = null;
        private NonWheelPanel panel2;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        /// <summary>
        /// Runs for 500 ms after each send; while it is enabled, updateValue ignores Av changes.
        /// </summary>
        private System.Windows.Forms.Timer setTimer;
        #endregion

        /// <summary>
        /// OLCSetAvクラスの新しいインスタンスを初期化します。
        /// </summary>
        public OLCSetAv()
        {
            InitializeComponent();
            labels = new Dictionary<uint, string>();
            labels.Add(0u, "00");
            labels.Add(8u, "F1.0");
            labels.Add(11u, "F1.1");
            labels.Add(12u, "F1.2");
            labels.Add(13u, "F1.2");
            labels.Add(16u, "F1.4");
            labels.Add(19u, "F1.6");
            labels.Add(20u, "F1.8");
            labels.Add(21u, "F1.8");
            labels.Add(24u, "F2.0");
            labels.Add(27u, "F2.2");
            labels.Add(28u, "F2.5");
            labels.Add(29u, "F2.5");
            labels.Add(32u, "F2.8");
            labels.Add(35u, "F3.2");
            labels.Add(36u, "F3.5");
            labels.Add(37u, "F3.5");
            labels.Add(40u, "F4.0");
            labels.Add(43u, "F4.5");
            labels.Add(44u, "F4.5");
            labels.Add(45u, "F5.0");
            labels.Add(48u, "F5.6");
            labels.Add(51u, "F6.3");
            labels.Add(52u, "F6.7");
            labels.Add(53u, "F7.1");
            labels.Add(56u, "F8.0");
            labels.Add(59u, "F9.0");
            labels.Add(60u, "F9.5");
            labels.Add(61u, "F10");
            labels.Add(64u, "F11");
            labels.Add(67u, "F13");
            labels.Add(68u, "F13");
            labels.Add(69u, "F14");
            labels.Add(72u, "F16");
            labels.Add(75u, "F18");
            labels.Add(76u, "F19");
            labels.Add(77u, "F20");
            labels.Add(80u, "F22");
            labels.Add(83u, "F25");
            labels.Add(84u, "F27");
            labels.Add(85u, "F29");
            labels.Add(88u, "F32");
            labels.Add(91u, "F36");
            labels.Add(92u, "F38");
            labels.Add(93u, "F40");
            labels.Add(96u, "F45");
            labels.Add(99u, "F51");
            labels.Add(100u, "F54");
            labels.Add(101u, "F57");
            labels.Add(104u, "F64");
            labels.Add(107u, "F72");
            labels.Add(108u, "F76");
            labels.Add(109u, "F81");
            labels.Add(112u, "F91");
            labels.Add(255u, "AUTO");

            // Buttons start hidden and outside the panel; updateButton gives them Tag, Text and
            // placement once the camera descriptor is known.
            buttons = new List<CustomControl.BitmapButton>(); ;
            for (int i = 0; i < labels.Count; i++)
            {
                const int SETITEM_HEIGHT = 32;
                var button = new CustomControl.BitmapButton();
                button.Font = MainMenu.conpaneFont;
                // Rows are stacked 32 px apart, so for example the button at index 3 sits at y 96.
                button.Location = new System.Drawing.Point(0, SETITEM_HEIGHT * i);
                button.Size = new System.Drawing.Size(85, SETITEM_HEIGHT);
                button.ForeColor = Color.White;
                button.TabIndex = i;

                button.ImageNormal = CaptureResource.EU_AV_SET_PANEL_N;
                button.ImageMouseOver = CaptureResource.EU_AV_SET_PANEL_R;
                button.ImageFocused = CaptureResource.EU_AV_SET_PANEL_C;


                button.MouseDown += new MouseEventHandler(mouseDown);

                button.Visible = false;
                buttons.Add(button);
            }
        }

        /// <summary>
        /// カメラコントローラを設定します。
        /// </summary>
        /// <param name="cameraController">カメラコントローラ。</param>
        public void SetCameraController(CameraController cameraController)
        {
            // Must be called before the form loads, or Load returns after setting the title and no
            // list is built. OLCSetAv_Closed removes these handlers again.
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
        }

        /// <summary>
        /// フォーム表示時のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発行者。</param>
        /// <param name="e">イベント。</param>
        private void OLCSetAv_Load(object sender, EventArgs e)
        {
            antiAliasLabel1.Text = StringTable.STR_APERTURE_VALUE;

            if (cameraController == null)
            {
                return;
            }

            // Restores the designer size, then shifts the form left and up by offset.
            Size = new System.Drawing.Size(124, 354);
            Location = new Point(Location.X - offset.X, Location.Y - offset.Y);
            uint curValue = 0;
            // The current value comes from DispAv when the camera supports display info, otherwise
            // from Av.
            if (cameraController.CameraModel.IsSupportDispInfo)
            {
                curValue = cameraController.CameraModel.DispAv.data;
            }
            else
            {
                curValue = (uint)cameraController.CameraModel.Av;
            }

            // Must run before the loop below, because it sets each button's Tag; it also closes
            // the form when the descriptor is empty.
            updateButton();
            // setTimer is not running yet, so the guard in updateValue passes and the matching
            // button gets focus.
            updateValue(cameraController.CameraModel, new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, curValue));

            int t = 0;
            // Marks the button whose Tag equals the current value as active with black text, and
            // records its index in t.
            for (int i = 0; i < buttons.Count; i++)
            {
                if (buttons[i].Tag != null && curValue == (uint)buttons[i].Tag)
                {
                    this.ActiveControl = buttons[i];
                    buttons[i].ForeColor = System.Drawing.Color.Black;
                    t = i;
                }
                buttons[i].Enter += new EventHandler(onEnter);
            }

            // Starts the base class poll that closes the popup once the pointer is away.
            timer.Enabled = true;
            // Scrolls so the current button sits up to four rows below the top, or more near the
            // end of the list, and moves the form up by the same amount so the button stays where
            // the form was placed. With 32 px rows and lastIndex 20: t 10 gives d 10, n 4, adjust
            // 128, scroll 192; t 18 gives d 2, n 7, adjust 224, scroll 352; t 2 gives adjust 64,
            // scroll 0.
            int n = 4;
            int d = lastIndex - t;
            if (d <= n)
                n += n - d + 1;
            int adjust = ((t < n ? t : n) * buttons[0].Height);
            timer.Enabled = true;
            Location = new Point(Location.X, Location.Y - adjust);
            panel2.AutoScrollPosition = new Point(0, t * buttons[0].Height - adjust);
        }


        /// <summary>
        /// カメラモデルプロパティを変更したときのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発行者。</param>
        /// <param name="e">イベント。</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Other properties are ignored, and Av is ignored while setTimer runs, so echoes
            // during a pending send do not move the focus.
            if (!setTimer.Enabled && e.PropertyID == EDSDK.PropID_Av)
            {
                // Re-posts itself onto the UI thread when raised from another thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue) as System.Delegate, new object[] { sender, e });
                    return;
                }

                // Visible is tested first because hidden buttons may have a null Tag, which the
                // unboxing cast rejects. Focusing the match raises Enter, so onEnter posts upload,
                // which sends nothing when the value already equals Av.
                for (int i = 0; i < buttons.Count; i++)
                {
                    if (buttons[i].Visible && (uint)buttons[i].Tag == (uint)e.Data)
                    {
                        buttons[i].Focus();
                    }
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// プロパティ情報が変更されたときのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発行者。</param>
        /// <param name="e">イベント。</param>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // A change to the Av descriptor closes the popup instead of rebuilding the list.
            if (e.PropertyID == EDSDK.PropID_Av)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList) as System.Delegate, new object[] { sender, e });
                    return;
                }

                Close();
            }
        }

        /// <summary>
        /// ボタンを更新します。
        /// </summary>
        private void updateButton()
        {
            EDSDK.EdsPropertyDesc pd = cameraController.CameraModel.AvDesc;
            // An empty descriptor leaves nothing to choose, so the popup closes.
            if (pd.NumElements == 0)
            {
                Close();
                return;
            }

            // The panel is emptied and refilled with only the buttons for the current descriptor,
            // in its order.
            panel2.Controls.Clear();

            List<uint> paramList = new List<uint>();
            int i = 0;
            for (; i < pd.NumElements; i++)
            {
                paramList.Add((uint)pd.PropDesc[i]);
                const int SETITEM_HEIGHT = 32;
                var button = buttons[i];
                button.Location = new System.Drawing.Point(0, SETITEM_HEIGHT * i);
                button.Size = new System.Drawing.Size(85, SETITEM_HEIGHT);
                button.TabIndex = i;
                button.Tag = (uint)pd.PropDesc[i];
                // The indexer throws for a code not present in labels.
                button.Text = labels[(uint)pd.PropDesc[i]];
                button.Visible = true;

                panel2.Controls.Add(button);
            }
            // i now equals NumElements, so with 12 codes the last visible button is index 11.
            lastButton = buttons[i - 1];
            lastIndex = i - 1;

            // Hides buttons left over from a longer earlier list.
            for (; i < buttons.Count; i++)
            {
                buttons[i].Visible = false;
            }

            this.Invalidate();
        }

        /// <summary>
        /// ボタンをクリックしたときのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発行者。</param>
        /// <param name="e">イベント。</param>
        protected void mouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right clicks neither send nor close.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            callback = new AsyncCallback(closeWindow);

            // Only a click on the button that already had focus sends from here; other buttons
            // rely on onEnter.
            if (active == sender)
            {
                upload(sender, EventArgs.Empty);
            }

            // Every click other than a right click closes the popup, whether or not a value was
            // sent.
            Close();
        }

        /// <summary>
        /// ボタンにフォーカスが当たったときのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発行者。</param>
        /// <param name="e">イベント。</param>
        private void onEnter(object sender, EventArgs e)
        {
            // Records the focused button and defers upload through BeginInvoke, so the send runs
            // after this event handler returns.
            active = sender;
            this.BeginInvoke(new EventHandler(upload) as System.Delegate, new object[] { sender, e });
        }

        /// <summary>
        /// カメラ設定を行います。
        /// </summary>
        /// <param name="sender">イベント発行者。</param>
        /// <param name="e">イベント。</param>
        private void upload(object sender, EventArgs e)
        {
            if (cameraController == null)
            {
                return;
            }

            // sender must be a BitmapButton; the cast throws otherwise.
            CustomControl.BitmapButton button = (CustomControl.BitmapButton)sender;

            if (button.Tag == null)
            {
                return;
            }

            // Tags are compared as boxed objects by reference, and updateButton boxes each Tag
            // separately, so only the sender itself turns black.
            for (int i = 0; i < buttons.Count; i++)
            {
                if (button.Tag == buttons[i].Tag)
                {
                    buttons[i].ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    buttons[i].ForeColor = System.Drawing.Color.White;
                }
            }

            uint val = (uint)button.Tag;

            // Sends only a value that differs from the camera's Av and is listed in the current
            // AvDesc.
            if (val != cameraController.CameraModel.Av)
            {
                EDSDK.EdsPropertyDesc pd = cameraController.CameraModel.AvDesc;
                for (int i = 0; i < pd.NumElements; i++)
                {
                    if (val == pd.PropDesc[i])
                    {
                        // Stop then Start restarts the interval, so the tick comes 500 ms after
                        // the latest send.
                        setTimer.Stop();
                        setTimer.Start();

                        // Passes whatever callback mouseDown left in the field, then clears it, so
                        // later sends pass null.
                        cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, 4, val), callback);
                        callback = null;

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// マウスホイールからキーボードフックをエミュレートする
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Positive Delta (wheel up) moves to the previous button and negative to the next; at
            // either end the event is dropped, because SelectNextControl below is told to wrap.
            if (this.ActiveControl == buttons[0] && e.Delta > 0)
                return;

            if (this.ActiveControl == lastButton && e.Delta < 0)
                return;

            this.SelectNextControl(this.ActiveControl, e.Delta < 0, true, true, true);
        }

        /// <summary>
        /// フォームが閉じられたときのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発行者。</param>
        /// <param name="e">イベント。</param>
        private void OLCSetAv_Closed(object sender, FormClosedEventArgs e)
        {
            if (cameraController != null)
            {
                // A new delegate for the same method and target compares equal, so these remove
                // the handlers added in SetCameraController.
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }
        }

        /// <summary>
        /// キーを処理します。
        /// </summary>
        /// <param name="keyData">キー</param>
        /// <returns>処理結果。</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Consumes Left, Up and Shift+Tab on the first button and Right, Down and Tab on the
            // last, so keyboard moves stop at the ends; other keys go to the base handler.
            if ((keyData & Keys.KeyCode) == Keys.Left && this.ActiveControl == buttons[0])
            {
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Right && this.ActiveControl == lastButton)
            {
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Up && this.ActiveControl == buttons[0])
            {
                return true;
            }
            else if ((keyData & Keys.KeyCode) == Keys.Down && this.ActiveControl == lastButton)
            {
                return true;
            }
            else if ((keyData & (Keys.KeyCode | Keys.Shift)) == (Keys.Tab | Keys.Shift) && this.ActiveControl == buttons[0])
            {
                return true;
            }
            else if ((keyData & (Keys.KeyCode | Keys.Shift)) == Keys.Tab && this.ActiveControl == lastButton)
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 設定に時間がかかる場合に現在値を表示します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setTimer_Tick(object sender, EventArgs e)
        {
            // Stops first so the setTimer check in updateValue passes, then focuses the button for
            // the Av the camera now reports, which may differ from the value just sent.
            setTimer.Stop();
            updateValue(this, new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, cameraController.CameraModel.Av));
        }

        /// <summary>
        /// リソースを破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.panel2 = new NonWheelPanel();
            this.setTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel1.Location = new System.Drawing.Point(7, 7);
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.Size = new System.Drawing.Size(110, 16);
            this.antiAliasLabel1.TabIndex = 31;
            this.antiAliasLabel1.Text = "antiAliasLabel1";
            this.antiAliasLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Location = new System.Drawing.Point(15, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(102, 320);
            this.panel2.TabIndex = 10;
            // 
            // setTimer
            // 
            this.setTimer.Interval = 500;
            this.setTimer.Tick += new System.EventHandler(this.setTimer_Tick);
            // 
            // OLCSetAv
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(124, 354);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Name = "OLCSetAv";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OLCSetAv_Closed);
            this.Load += new System.EventHandler(this.OLCSetAv_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// マウスホイールでスクロールしないパネルです。
        /// </summary>
        public class NonWheelPanel : System.Windows.Forms.Panel
        {
            /// <summary>
            /// Empty override, so the list panel does not scroll itself on the wheel.
            /// </summary>
            protected override void OnMouseWheel(MouseEventArgs e)
            {
            }
        }
    }
}
