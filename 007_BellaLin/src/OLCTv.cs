/*
 * Shows the camera's shutter-speed (Tv) setting as a panel control and lets the user step through
 * the values the camera currently allows. Initialize registers a display label and panel images
 * for each known Tv id. setCameraController subscribes to the camera model's value, description
 * and display-info events. Those events update the shown value, the available list, the enabled
 * state and the visibility, each re-run on the UI thread. prev, next, first and last update the
 * panel at once and send the new id to the camera; setPropResult restores the camera's displayed
 * value if the write fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    class OLCTv : OLCItem
    {
        /// <summary>
        /// Display state for this control: holds the label and images for each Tv id and which id
        /// is current.
        /// </summary>
        private OLCWindow<uint> olc;

        /// <summary>
        /// Tracks the current id and the ids the camera now accepts; the prev/next/first/last and
        /// canPrev/canNext calls read from it.
        /// </summary>
        private PropertyList<uint> propertyList;

        private CameraController cameraController;

        /// <summary>
        /// Cached exposure mode that decides visibility; it is forced to 20 while the movie switch
        /// is on.
        /// </summary>
        private uint aeMode;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Flipped on each blink timer tick so that olc.Blink alternates between true and false.
        /// </summary>
        private bool blink_on;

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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OLCTv
            // 
            this.Name = "OLCTv";
            this.Size = new System.Drawing.Size(114, 32);
            this.ResumeLayout(false);
        }
        #endregion

        public OLCTv()
        {
            Initialize();
        }

        private void Initialize()
        {
            // 画面サイズ.
            Size = new Size(96, 32);
            // 初期化.
            propertyList = new PropertyList<uint>();
            // The wheel direction is reversed for this control.
            mouseWheelReverse = true;
            olc = new OLCWindow<uint>();
            // Forwards this control's status changes to olc so the drawn panel follows focus,
            // hover and enabled state.
            this.StatusChanged += new System.EventHandler(olc.StatusChanged);
            olc.setOlcSize(Size);
            olc.addChildLocation(new Point(0, 0));
            // 初期値.
            setOlc(0x00, " ");
            setOlc(0x0C, "BULB");
            setOlc(0x10, "30\"");
            setOlc(0x13, "25\"");
            setOlc(0x14, "20\"");
            // Some neighbouring ids share one label, as 0x14 and 0x15 both show 20", so several
            // ids can look the same on screen.
            setOlc(0x15, "20\"");
            setOlc(0x18, "15\"");
            setOlc(0x1B, "13\"");
            setOlc(0x1C, "10\"");
            setOlc(0x1D, "10\"");
            setOlc(0x20, "8\"");
            setOlc(0x23, "6\"");
            setOlc(0x24, "6\"");
            setOlc(0x25, "5\"");
            setOlc(0x28, "4\"");
            setOlc(0x2B, "3\"2");
            setOlc(0x2C, "3\"");
            setOlc(0x2D, "2\"5");
            setOlc(0x30, "2\"");
            setOlc(0x33, "1\"6");
            setOlc(0x34, "1\"5");
            setOlc(0x35, "1\"3");
            setOlc(0x38, "1\"");
            setOlc(0x3B, "0\"8");
            setOlc(0x3C, "0\"7");
            setOlc(0x3D, "0\"6");
            setOlc(0x40, "0\"5");
            setOlc(0x43, "0\"4");
            setOlc(0x44, "0\"3");
            setOlc(0x45, "0\"3");
            setOlc(0x48, "1/4");
            setOlc(0x4B, "1/5");
            setOlc(0x4C, "1/6");
            setOlc(0x4D, "1/6");
            setOlc(0x50, "1/8");
            setOlc(0x53, "1/10");
            setOlc(0x54, "1/10");
            setOlc(0x55, "1/13");
            setOlc(0x58, "1/15");
            setOlc(0x5B, "1/20");
            setOlc(0x5C, "1/20");
            setOlc(0x5D, "1/25");
            setOlc(0x60, "1/30");
            setOlc(0x63, "1/40");
            setOlc(0x64, "1/45");
            setOlc(0x65, "1/50");
            setOlc(0x68, "1/60");
            setOlc(0x6B, "1/80");
            setOlc(0x6C, "1/90");
            setOlc(0x6D, "1/100");
            setOlc(0x70, "1/125");
            setOlc(0x73, "1/160");
            setOlc(0x74, "1/180");
            setOlc(0x75, "1/200");
            setOlc(0x78, "1/250");
            setOlc(0x7B, "1/320");
            setOlc(0x7C, "1/350");
            setOlc(0x7D, "1/400");
            setOlc(0x80, "1/500");
            setOlc(0x83, "1/640");
            setOlc(0x84, "1/750");
            setOlc(0x85, "1/800");
            setOlc(0x88, "1/1000");
            setOlc(0x8B, "1/1250");
            setOlc(0x8C, "1/1500");
            setOlc(0x8D, "1/1600");
            setOlc(0x90, "1/2000");
            setOlc(0x93, "1/2500");
            setOlc(0x94, "1/3000");
            setOlc(0x95, "1/3200");
            setOlc(0x98, "1/4000");
            setOlc(0x9B, "1/5000");
            setOlc(0x9C, "1/6000");
            setOlc(0x9D, "1/6400");
            setOlc(0xA0, "1/8000");
            setOlc(0xA3, "1/10000");
            setOlc(0xA4, "1/12000");
            setOlc(0xA5, "1/12800");
            setOlc(0xA8, "1/16000");
            setOlc(0xAB, "1/20000");
            setOlc(0xAC, "1/24000");
            setOlc(0xAD, "1/25600");
            setOlc(0xB0, "1/32000");
            setOlc(0xB3, "1/40000");
            setOlc(0xB4, "1/48000");
            setOlc(0xB5, "1/51200");
            setOlc(0xB8, "1/64000");
            // The AUTO entry for id 0x04 is registered after the table; OnPaint and updateList
            // treat this id as a special case.
            setOlc(0x04, "AUTO");
        }

        /// <summary>
        /// Registers one Tv id with its text label, using the same string position and description
        /// for all four visual states.
        /// </summary>
        private void setOlc(uint id, string text)
        {
            // 表示イメージリソース.
            String drawMode = "0";
            Bitmap image = CaptureResource.EU_TV_PANEL_N;
            // 文字列配置.
            SizeF stringSize = Graphics.FromImage(image).MeasureString(text, MainMenu.conpaneFont);
            // Centres the text on the panel bitmap: with a 96-pixel-wide image and text 40 pixels
            // wide, X = (96 - 40) / 2 = 28; Y is found the same way from the heights.
            Point stringPoint = new Point((image.Width - (int)stringSize.Width) / 2, 
                (image.Height - (int)stringSize.Height) / 2);
            // 文字列イメージ登録.
            String stringKey = olc.addChildLocation(stringPoint);
            String description = "Text:" + text;
            // 画像＆文字列登録.
            olc.addNormal(id, new String[] { drawMode, "EU_TV_PANEL_N", stringKey, description });
            olc.addMouseOver(id, new String[] { drawMode, "EU_TV_PANEL_R", stringKey, description });
            olc.addFocused(id, new String[] { drawMode, "EU_TV_PANEL_C", stringKey, description });
            // The disabled state reuses the normal panel image, so only the mouse-over (_R) and
            // focused (_C) states use other artwork.
            olc.addDisable(id, new String[] { drawMode, "EU_TV_PANEL_N", stringKey, description });
        }

        /// <summary>
        /// カメラのコントローラを設定します.
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController)
        {
            // This must be called before the control does anything: prev, next, first and last
            // return early while cameraController is null.
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            this.cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(updateDispInfo);
            // Seeds aeMode from the model, because the event handlers only update it when an
            // AEMode or movie-switch event arrives.
            this.aeMode = cameraController.CameraModel.AEMode;
            this.BlinkTimerEventHandler += new EventHandler(blinkTimerEventHandler);
        }

        /// <summary>
        /// 点滅処理.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void blinkTimerEventHandler(object sender, EventArgs e)
        {
            // Assigns the value from before the toggle, so the blink state shown lags blink_on by
            // one tick.
            olc.Blink = blink_on;
            blink_on = !blink_on;
            updateButton();
            this.Invalidate();
        }

        /// <summary>
        /// Call back
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateDispInfo(object sender, DispInfoChangedEventArgs e)
        {
            // Camera events can arrive on another thread; the handler re-posts itself to the UI
            // thread and returns, so the body runs only on that thread.
            if (this.InvokeRequired)
            {
                BeginInvoke(new DispInfoChangedEventHandler(updateDispInfo), new object[] { sender, e });
                return;
            }
            if (e.DispInfoID == EDSDK.EdsDispInfoID.TV)
            {
                EDSDK.EdsDispInfo_Standard dispInfo_Standard = (EDSDK.EdsDispInfo_Standard)e.Data;
                // Kind 0 clears the value to id 0, the blank label; any other kind shows the
                // reported data.
                if (dispInfo_Standard.kind == 0)
                {
                    olc.CurrentValue = 0;
                    propertyList.CurrentValue = 0;
                }
                else
                {
                    olc.CurrentValue = dispInfo_Standard.data;
                    propertyList.CurrentValue = dispInfo_Standard.data;
                }
                // Only kind 2 makes the control blink.
                Blink = (dispInfo_Standard.kind == 2);
                updateButton();
                Invalidate();
            }
        }

        /// <summary>
        /// Call back
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Tv)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // When the camera supports display info, updateDispInfo sets the shown value, so
                // the Tv property event here only repaints.
                if (!cameraController.CameraModel.IsSupportDispInfo)
                {
                    olc.CurrentValue = (uint)e.Data;
                    propertyList.CurrentValue = (uint)e.Data;
                    updateButton();
                }
                this.Invalidate();
            }
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                aeMode = (uint)e.Data;
                // A nonzero movie switch status overrides the camera's exposure mode with 20.
                if (cameraController.CameraModel.MovieSwStatus != 0)
                {
                    aeMode = 20;
                }
                visibleUpdate();
            }
            if (e.PropertyID == EDSDK.PropID_MovieSwStatus)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                if ((uint)e.Data == 1)
                {
                    aeMode = 20;
                }
                else
                {
                    // When the movie switch is not 1, the exposure mode is read back from the
                    // model rather than kept from the forced value.
                    aeMode = cameraController.CameraModel.AEMode;
                }
                visibleUpdate();
            }
        }

        /// <summary>
        /// 表示更新.
        /// </summary>
        private void visibleUpdate()
        {
            // Two visibility rules. With metering Tv/Av support, the control hides only in mode 4,
            // unless EvfMode is 2 and EvfOutputDevice is nonzero (&& binds before ||). Without
            // that support it shows only in modes 1 and 3.
            if (cameraController.CameraModel.IsSupportMeteringTvAv)
            {
                this.Visible = aeMode != 4 || cameraController.CameraModel.EvfMode == 2 && cameraController.CameraModel.EvfOutputDevice != 0;
            }
            else
            {
                this.Visible = aeMode == 3 || aeMode == 1;
            }
        }

        /// <summary>
        /// Call back
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Tv)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }
                visibleUpdate();
                // For these two model ids, when Tv is at most 0x38 and not 0x04, an empty
                // description is rechecked after 250 ms against the model's TvDesc before the
                // control is disabled.
                if (cameraController.CameraModel.ModelID == 0x80000285 || cameraController.CameraModel.ModelID == 0x80000349)
                {
                    if (cameraController.CameraModel.Tv <= 0x38 && cameraController.CameraModel.Tv != 0x04)
                    {
                        if (e.PropertyDesc.NumElements == 0)
                        {
                            await System.Threading.Tasks.Task.Delay(250);
                            if (cameraController.CameraModel.TvDesc.NumElements == 0)
                            {
                                Enabled = false;
                            }
                            else
                            {
                                Enabled = true;
                            }
                        }
                        else
                        {
                            Enabled = true;

                        }
                    }
                    else
                    {
                        // Elsewhere the control is enabled only when more than one value is
                        // selectable, so a single-value list disables it.
                        Enabled = e.PropertyDesc.NumElements > 1;
                    }
                }
                else
                {
                    Enabled = e.PropertyDesc.NumElements > 1;
                }
                // The available list is built from the model's TvDesc, not from e.PropertyDesc, so
                // it reflects the description as it stands after any delay above.
                List<uint> list = new List<uint>();
                for (var i = 0; i < cameraController.CameraModel.TvDesc.NumElements; ++i)
                {
                    list.Add((uint)cameraController.CameraModel.TvDesc.PropDesc[i]);
                }
                this.propertyList.AvailableList = list;
                updateButton(); Invalidate();
            }
        }

        /// <summary>
        /// イベントハンドラ.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (olc != null)
            {
                // The panel is drawn first so that the line below is painted on top of it.
                olc.OnPaint(this, e);
            }

            if (cameraController != null)
            {
                // In exposure mode 55 with Tv id 0x04 (AUTO), a dark grey 2-pixel line is drawn
                // across the panel at y = 28 from x = 20 to 80.
                if (cameraController.CameraModel.AEMode == 55 && 
                    cameraController.CameraModel.Tv == 0x04)
                {
                    using (Pen denyPen = new Pen(Color.FromArgb(34, 34, 34), 2f))
                    {
                        e.Graphics.DrawLine(denyPen, 20, 28, 80, 28);
                    }
                }
            }
        }

        /// <summary>
        /// 前の値を設定
        /// </summary>
        /// <returns></returns>
        public override void prev()
        {

            if (cameraController == null)
            {
                return;
            }
            // The panel shows the new id before the camera confirms it; setPropResult puts back
            // the camera's display value if the write fails.
            uint id = propertyList.prev();
            olc.CurrentValue = id;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Tv, 0, 4, id), setPropResult);
            updateButton();
        }

        /// <summary>
        /// 次の値を設定
        /// </summary>
        /// <returns></returns>
        public override void next()
        {

            if (cameraController == null)
            {
                return;
            }
            uint id = propertyList.next();
            olc.CurrentValue = id;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Tv, 0, 4, id), setPropResult);
            updateButton();
        }

        /// <summary>
        /// 最初の値を設定
        /// </summary>
        /// <returns></returns>
        public override void first()
        {

            if (cameraController == null)
            {
                return;
            }
            uint id = propertyList.first();
            olc.CurrentValue = id;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Tv, 0, 4, id), setPropResult);
            updateButton();
        }

        /// <summary>
        /// 最後の値を設定
        /// </summary>
        /// <returns></returns>
        public override void last()
        {
            if (cameraController == null)
            {
                return;
            }
            uint id = propertyList.last();
            olc.CurrentValue = id;
            this.Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Tv, 0, 4, id), setPropResult);
            updateButton();
        }

        /// <summary>
        /// Completion callback for the property write; AsyncState carries the result code.
        /// </summary>
        private void setPropResult(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(setPropResult), new object[] { ar });
                return;
            }
            // The rollback uses DispTv, so it only happens on cameras that support display info;
            // otherwise the value shown stays at the requested id.
            if (Convert.ToUInt32(ar.AsyncState) != EDSDK.EDS_ERR_OK && cameraController.CameraModel.IsSupportDispInfo)
            {
                olc.CurrentValue = cameraController.CameraModel.DispTv.data;
                Invalidate();
            }
        }

        public override Boolean canPrev()
        {
            return propertyList.canPrev();
        }

        public override Boolean canNext()
        {
            return propertyList.canNext();
        }

        public override Boolean canFirst()
        {
            // Always false, whatever the contents of the property list.
            return false;
        }

        public override Boolean canLast()
        {
            return false;
        }

        /// <summary>
        /// 設定UIを表示します.
        /// </summary>
        /// <returns></returns>
        public override void showSettingDialog()
        {
            using (OLCSetTv setTv = new OLCSetTv())
            {
                setTv.SetCameraController(cameraController);

                // Places the dialog at the control's top-left corner, converted to screen
                // coordinates through the parent.
                Point point = Parent.PointToScreen(new Point(Left, Top));
                setTv.Left = point.X;
                setTv.Top = point.Y;

                (setTv as Form).ShowDialog();
            }
        }

        /// <summary>
        /// キー操作に対する処理.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x0100 is WM_KEYDOWN; Return opens the settings dialog and returning true stops
            // further handling of the key.
            if (msg.Msg == 0x0100)
            {
                if (keyData == Keys.Return)
                {
                    this.showSettingDialog();
                    return true;
                }
            }

            // All other keys and messages fall through to the default handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
