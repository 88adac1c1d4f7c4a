/*
 * A 111×32 owner-drawn control that shows the camera's program-shift setting on a five-position
 * scale and lets the user step through it. Initialize registers a background bitmap and a marker
 * bitmap for each allowed value and each display state, and OnPaint hands all drawing to the
 * OLCWindow. After setCameraController subscribes to the camera model, the value and descriptor
 * events are moved onto the UI thread. They then keep the shown value, the list of allowed values
 * and the Enabled/Visible flags in step. prev, next, first and last move through that list,
 * repaint at once and send the chosen value to the camera as a "setproperty" action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    internal class OLCBlurredSharp : OLCItem
    {
        /// <summary>
        /// OLCウィンドウ
        /// </summary>
        private OLCWindow<uint> olc;
        
        /// <summary>
        /// プロパティ値リスト
        /// </summary>
        PropertyList<uint> propertyList;
        
        /// <summary>
        /// カメラコントローラ
        /// </summary>
        private CameraController cameraController;


        #region -- Form Designer --

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only assigned in InitializeComponent, so it can be null here; the
            // check lets base disposal run either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
            
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OLCBlurredSharp()
        {
            // Layout and bitmap registration happen at construction and need no camera; camera
            // wiring waits for setCameraController.
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // setOlcSize below copies this size, so it must be set first; the marker x positions 5
            // to 97 all fall inside the 111-pixel width.
            this.Size = new System.Drawing.Size(111, 32);

            // The list starts with no available values, so update keeps the control disabled until
            // updateList fills it.
            propertyList = new PropertyList<uint>();

            // OLCウィンドウを作る
            olc = new OLCWindow<uint>();

            // 使用するビットマップの座標をOLCWindowに登録する
            this.StatusChanged += new EventHandler(olc.StatusChanged);
            // Subscribing olc to StatusChanged above lets it pick which state's bitmaps to draw.
            // Each addChildLocation returns a key for a drawing position: the key at (0,0) carries
            // the full background, and the five keys at y = 26 are marker positions from left to
            // right, about 23 pixels apart.
            string dMinus3 = olc.addChildLocation(new Point(0, 0));
            int y = 26;
            string dMinus2 = olc.addChildLocation(new Point(5, y));
            string dMinus1 = olc.addChildLocation(new Point(28, y));
            string d0 = olc.addChildLocation(new Point(51, y));
            string dPlus1 = olc.addChildLocation(new Point(75, y));
            string dPlus2 = olc.addChildLocation(new Point(97, y));
            // Given after all locations are added, using the size set at the top of Initialize.
            olc.setOlcSize(this.Size);

            // OLC項目を追加する
            olc.addNormal(4u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_N", dMinus2, "EU_POINT_STEP_N"});
            // Each value gets four registrations, one per display state (normal, mouse-over,
            // focused, disabled, matching the _N/_R/_C/_D suffixes). Each array is pairs of
            // location key and bitmap name, so the background is drawn at (0,0) and the marker at
            // that value's position.
            olc.addMouseOver(4u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_R", dMinus2, "EU_POINT_STEP_R"});
            olc.addFocused(4u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_C", dMinus2, "EU_POINT_STEP_C"});
            olc.addDisable(4u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_D", dMinus2, "EU_POINT_STEP_D"});

            // The values 4u, 2u, 0u, 254u and 252u map in turn to the five marker positions from
            // left to right; any other CurrentValue has no bitmaps registered here.
            olc.addNormal(2u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_N", dMinus1, "EU_POINT_STEP_N"});
            olc.addMouseOver(2u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_R", dMinus1, "EU_POINT_STEP_R"});
            olc.addFocused(2u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_C", dMinus1, "EU_POINT_STEP_C"});
            olc.addDisable(2u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_D", dMinus1, "EU_POINT_STEP_D"});

            olc.addNormal(0u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_N", d0, "EU_POINT_STEP_N"});
            olc.addMouseOver(0u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_R", d0, "EU_POINT_STEP_R"});
            olc.addFocused(0u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_C", d0, "EU_POINT_STEP_C"});
            olc.addDisable(0u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_D", d0, "EU_POINT_STEP_D"});

            olc.addNormal(254u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_N", dPlus1, "EU_POINT_STEP_N"});
            olc.addMouseOver(254u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_R", dPlus1, "EU_POINT_STEP_R"});
            olc.addFocused(254u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_C", dPlus1, "EU_POINT_STEP_C"});
            olc.addDisable(254u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_D", dPlus1, "EU_POINT_STEP_D"});

            olc.addNormal(252u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_N", dPlus2, "EU_POINT_STEP_N"});
            olc.addMouseOver(252u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_R", dPlus2, "EU_POINT_STEP_R"});
            olc.addFocused(252u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_C", dPlus2, "EU_POINT_STEP_C"});
            olc.addDisable(252u, new String[] {dMinus3, "EU_BKGROUND_BLURRED_SHARP_D", dPlus2, "EU_POINT_STEP_D"});
        }

        /// <summary>
        /// カメラコントローラを設定する
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController)
        {
            // prev, next, first and last return early while this field is null, so nothing steps
            // before this call; calling it again subscribes the handlers a second time.
            this.cameraController = cameraController;
            // イベントハンドラを登録する
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            // Descriptor events deliver the allowed values; value events deliver the current value
            // and AE mode.
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
        }

        /// <summary>
        /// 値更新
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // The camera model may raise events off the UI thread; then the same call is queued
            // through BeginInvoke, and the UI-thread pass does the work.
            if (e.PropertyID == EDSDK.PropID_ProgramShift)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                }
                else
                {
                    // Both the drawn value and the list cursor are set, so the next step starts
                    // from the value the camera reported.
                    olc.CurrentValue = (uint)e.Data;
                    propertyList.CurrentValue = (uint)e.Data;
                    updateButton();
                    Invalidate();
                }
            }
            // An AE mode change only re-evaluates Enabled and Visible; the list and the current
            // value are left unchanged.
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                }
                else
                {
                    // Data is unboxed as uint, so this event must carry a uint or the cast throws.
                    uint aeMode = (uint)e.Data;
                    update(aeMode);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// リスト更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // Only descriptors for the program-shift ID rebuild the list; others are ignored.
            if (e.PropertyID == EDSDK.PropID_ProgramShift)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
                }
                else
                {
                    var availableList = new List<uint>();

                    // Copies the first NumElements entries; with NumElements = 3 the list has
                    // three items even if PropDesc holds more.
                    for (int li = 0; li < e.PropertyDesc.NumElements; li++)
                    {
                        availableList.Add((uint)e.PropertyDesc.PropDesc[li]);
                    }
                    // Replacing the list resets the bounds that canPrev, canNext, canFirst and
                    // canLast check.
                    propertyList.AvailableList = availableList;

                    // sender must be a CameraModel; its current AE mode is used so visibility is
                    // rechecked together with the new list.
                    update(((CameraModel)sender).AEMode);
                    updateButton();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// カメラの状態に応じてコントロールを更新する
        /// </summary>
        /// <param name="aeMode">AEモード</param>
        private void update(uint aeMode)
        {
            // Enabled follows the list: non-empty means enabled, null or empty means disabled.
            // Visible is true only when aeMode is 19u and the model lacks the basic-plus function.
            // Any exception is swallowed, leaving whatever flags were already set.
            try
            {
                // Update Enable flag
                if (propertyList.AvailableList != null && propertyList.AvailableList.Count > 0)
                    this.Enabled = true;
                else
                    this.Enabled = false;

                // Update visibility
                if ((aeMode == 19u) &&
                    !this.cameraController.CameraModel.IsSupportBasicPlusFunction)
                    this.Visible = true;
                else
                    this.Visible = false;

            }
            catch
            {
            }
        }


        /// <summary>
        /// 描画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paints first, then olc draws the bitmaps for the current value and state on
            // top.
            base.OnPaint(e);

            if (olc != null)
            {
                olc.OnPaint(this, e);
            }
        }

        #region -- OLC Operation --

        /// <summary>
        /// １段階前の項目に移る
        /// </summary>
        public override void prev()
        {
            // With no camera controller nothing moves, not even the display.
            if (cameraController == null)
            {
                return;
            }
            // The display changes before the camera is told; a later PropertyChanged from the
            // camera runs through updateValue and overwrites both olc and the list with the
            // camera's own value.
            uint ld = propertyList.prev();
            olc.CurrentValue = ld;
            Invalidate();

            // The 0 and 4 arguments are passed as they stand; across the four moves only the new
            // value differs.
            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(EDSDK.PropID_ProgramShift, 0, 4, ld);
            cameraController.actionPerformed("setproperty", ea);

            // Called last so the button state reflects the new position in the list.
            updateButton();
        }

        /// <summary>
        /// １段階後の項目に移る
        /// </summary>
        public override void next()
        {
            if (cameraController == null)
            {
                return;
            }
            // Same sequence as prev, with the list stepping one place forward.
            uint ld = propertyList.next();
            olc.CurrentValue = ld;
            Invalidate();

            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(EDSDK.PropID_ProgramShift, 0, 4, ld);
            cameraController.actionPerformed("setproperty", ea);

            updateButton();
        }

        /// <summary>
        /// 最初の項目に移る
        /// </summary>
        public override void first()
        {
            if (cameraController == null)
            {
                return;
            }

            // Jumps to the list's first entry, then follows the same display, send and button
            // sequence.
            uint ld = propertyList.first();
            olc.CurrentValue = ld;
            Invalidate();

            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(EDSDK.PropID_ProgramShift, 0, 4, ld);
            cameraController.actionPerformed("setproperty", ea);

            updateButton();
        }

        /// <summary>
        /// 最後の項目に移る
        /// </summary>
        public override void last()
        {
            if (cameraController == null)
            {
                return;
            }

            // Jumps to the list's last entry; otherwise identical to first.
            uint ld = propertyList.last();
            olc.CurrentValue = ld;
            Invalidate();

            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(EDSDK.PropID_ProgramShift, 0, 4, ld);
            cameraController.actionPerformed("setproperty", ea);

            updateButton();
        }

        /// <summary>
        /// １段階前の項目があるか判別する
        /// </summary>
        /// <returns>true：１段階前の項目がある／false：１段階前の項目がない</returns>
        public override bool canPrev()
        {
            // The four can* checks consult only propertyList and answer even with no camera
            // controller, though the moves themselves need one.
            return propertyList.canPrev();
        }

        /// <summary>
        /// １段階後の項目があるか判別する
        /// </summary>
        /// <returns>true：１段階後の項目がある／false：１段階後の項目がない</returns>
        public override bool canNext()
        {
            return propertyList.canNext();
        }

        /// <summary>
        /// 最初の項目に移れるか判別する
        /// </summary>
        /// <returns>true：移れる／false：移れない</returns>
        public override bool canFirst()
        {
            return propertyList.canFirst();
        }

        /// <summary>
        /// 最後の項目に移れるか判別する
        /// </summary>
        /// <returns>true：移れる／false：移れない</returns>
        public override bool canLast()
        {
            return propertyList.canLast();
        }

        /// <summary>
        /// Show Setting Screen
        /// </summary>
        override public void showSettingDialog()
        {
            // The using block disposes the dialog after the modal ShowDialog returns.
            using (OLCSetBlurredSharp m = new OLCSetBlurredSharp())
            {
                m.SetCameraController(this.cameraController);
                // Places the dialog's top-left corner on this control's top-left in screen
                // coordinates; Parent must be set or this throws.
                Point targetPoint = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                m.Left = targetPoint.X;
                m.Top = targetPoint.Y;
                m.ShowDialog();
            }
        }

        #endregion
    }
}
