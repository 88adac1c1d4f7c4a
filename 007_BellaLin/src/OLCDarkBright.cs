/*
 * A 111×32 owner-drawn control that shows a five-step dark-to-bright exposure setting and lets the
 * user step through it. Which camera property it follows depends on the model: exposure
 * compensation for CameraModelK261, otherwise the brightness property of the auto-exposure mode.
 * Initialize registers background and marker bitmaps for each allowed value and display state, and
 * OnPaint delegates drawing to the OLCWindow. Once setCameraController subscribes to the camera
 * model, UI-thread-marshalled events update the value, the allowed list and Enabled/Visible. prev,
 * next, first and last step the list, repaint and send the value back as a "setproperty" action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    internal class OLCDarkBright : OLCItem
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
        
        /// <summary>
        /// プロパティID
        /// </summary>
        private uint propertyID;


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
            // components is only created by InitializeComponent, so it may be null; the check lets
            // base disposal run either way.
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
        public OLCDarkBright()
        {
            // Drawing setup needs no camera; property selection and event wiring wait for
            // setCameraController.
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // setOlcSize copies this size later, so it has to be assigned before that call.
            this.Size = new System.Drawing.Size(111, 32);

            // Empty until updateList runs, which keeps the control disabled through update.
            propertyList = new PropertyList<uint>();

            // OLCウィンドウを作る
            olc = new OLCWindow<uint>();

            // 使用するビットマップの座標をOLCWindowに登録する
            this.StatusChanged += new EventHandler(olc.StatusChanged);
            // olc was subscribed to StatusChanged just above so it can choose the state's bitmaps.
            // The (0,0) key holds the background; the five y = 26 keys are marker slots from left
            // to right at x = 5, 28, 51, 75, 97.
            string dMinus3 = olc.addChildLocation(new Point(0, 0));
            int y = 26;
            string dMinus2 = olc.addChildLocation(new Point(5, y));
            string dMinus1 = olc.addChildLocation(new Point(28, y));
            string d0 = olc.addChildLocation(new Point(51, y));
            string dPlus1 = olc.addChildLocation(new Point(75, y));
            string dPlus2 = olc.addChildLocation(new Point(97, y));
            // Called after every location is registered, with the size set at the top.
            olc.setOlcSize(this.Size);

            // OLC項目を追加する
            olc.addNormal(245u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_N", dMinus2, "EU_POINT_STEP_N"});
            // Four registrations per value, one per display state with the matching _N/_R/_C/_D
            // bitmap; each array pairs a location key with a bitmap name, so the background and
            // one marker are drawn.
            olc.addMouseOver(245u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_R", dMinus2, "EU_POINT_STEP_R"});
            olc.addFocused(245u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_C", dMinus2, "EU_POINT_STEP_C"});
            olc.addDisable(245u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_D", dMinus2, "EU_POINT_STEP_D"});

            // Values 245u, 251u, 0u, 5u and 11u map to the five marker slots from left to right;
            // any other current value has no bitmaps registered here.
            olc.addNormal(251u, new String[] { dMinus3, "EU_EXP_DARK_BRIGHTER_N", dMinus1, "EU_POINT_STEP_N" });
            olc.addMouseOver(251u, new String[] { dMinus3, "EU_EXP_DARK_BRIGHTER_R", dMinus1, "EU_POINT_STEP_R" });
            olc.addFocused(251u, new String[] { dMinus3, "EU_EXP_DARK_BRIGHTER_C", dMinus1, "EU_POINT_STEP_C" });
            olc.addDisable(251u, new String[] { dMinus3, "EU_EXP_DARK_BRIGHTER_D", dMinus1, "EU_POINT_STEP_D" });

            olc.addNormal(0u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_N", d0, "EU_POINT_STEP_N"});
            olc.addMouseOver(0u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_R", d0, "EU_POINT_STEP_R"});
            olc.addFocused(0u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_C", d0, "EU_POINT_STEP_C"});
            olc.addDisable(0u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_D", d0, "EU_POINT_STEP_D"});

            olc.addNormal(5u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_N", dPlus1, "EU_POINT_STEP_N"});
            olc.addMouseOver(5u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_R", dPlus1, "EU_POINT_STEP_R"});
            olc.addFocused(5u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_C", dPlus1, "EU_POINT_STEP_C"});
            olc.addDisable(5u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_D", dPlus1, "EU_POINT_STEP_D"});

            olc.addNormal(11u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_N", dPlus2, "EU_POINT_STEP_N"});
            olc.addMouseOver(11u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_R", dPlus2, "EU_POINT_STEP_R"});
            olc.addFocused(11u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_C", dPlus2, "EU_POINT_STEP_C"});
            olc.addDisable(11u, new String[] {dMinus3, "EU_EXP_DARK_BRIGHTER_D", dPlus2, "EU_POINT_STEP_D"});
        }

        /// <summary>
        /// カメラコントローラを設定する
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController)
        {
            // The moves return early while this is null; a second call would subscribe the
            // handlers again.
            this.cameraController = cameraController;
            // イベントハンドラを登録する
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
            // propertyID stays 0 until this line, so the handlers and moves use the property
            // chosen here; the model's runtime type alone decides it.
            propertyID = (this.cameraController.CameraModel is CameraModelK261) ? EDSDK.PropID_ExposureCompensation : EDSDK.PropID_BrightnessOfCameraAutoExposureMode;
        }

        /// <summary>
        /// 値更新
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Compared with the per-model property ID, not a fixed constant, so one control serves
            // both property kinds.
            if (e.PropertyID == propertyID)
            {
                if (InvokeRequired)
                {
                    // Events from a worker thread are re-queued on the UI thread with the same
                    // arguments; the UI-thread pass does the work.
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                }
                else
                {
                    // Sets the drawn value and the list cursor together, so stepping continues
                    // from the camera's reported value.
                    olc.CurrentValue = (uint)e.Data;
                    propertyList.CurrentValue = (uint)e.Data;
                    updateButton();
                    Invalidate();
                }
            }
            // The AE mode is handled separately from propertyID and only re-evaluates visibility
            // and enablement.
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
                }
                else
                {
                    // The event data must be a boxed uint or this cast throws.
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
            // Descriptor events for other properties leave the list untouched.
            if (e.PropertyID == propertyID)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new Object[] { sender, e });
                }
                else
                {
                    var availableList = new List<uint>();

                    // Only the first NumElements entries are copied; NumElements = 0 yields an
                    // empty list, and update then disables the control.
                    for (int li = 0; li < e.PropertyDesc.NumElements; li++)
                    {
                        availableList.Add((uint)e.PropertyDesc.PropDesc[li]);
                    }
                    // The new list sets the bounds used by all four can* checks.
                    propertyList.AvailableList = availableList;

                    // Relies on sender being the CameraModel; its AE mode is reread so visibility
                    // is refreshed along with the list.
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
            // Enabled is true only for a non-empty list. Visible is true only when aeMode is 19u
            // and the model lacks the basic-plus function. Exceptions are swallowed, keeping
            // whichever flag was already set.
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
                {
                    this.Visible = true;
                }
                else
                {
                    this.Visible = false;
                }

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
            // olc paints over whatever the base class drew.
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
            // No controller means no step at all, so display and camera never disagree because of
            // a local-only move.
            if (cameraController == null)
            {
                return;
            }
            // The display is updated before the camera confirms; a later PropertyChanged for
            // propertyID overwrites it with the camera's value through updateValue.
            uint ld = propertyList.prev();
            olc.CurrentValue = ld;
            Invalidate();

            // Uses the per-model propertyID; the 0 and 4 arguments are fixed and match the other
            // three moves.
            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(this.propertyID, 0, 4, ld);
            cameraController.actionPerformed("setproperty", ea);

            // Runs after the move so the button state matches the new list position.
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
            // Same steps as prev, moving one place forward instead.
            uint ld = propertyList.next();
            olc.CurrentValue = ld;
            Invalidate();

            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(this.propertyID, 0, 4, ld);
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

            // Jumps to the first list entry, then repeats the display, send and button steps.
            uint ld = propertyList.first();
            olc.CurrentValue = ld;
            Invalidate();

            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(this.propertyID, 0, 4, ld);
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

            // Jumps to the last list entry; otherwise the same as first.
            uint ld = propertyList.last();
            olc.CurrentValue = ld;
            Invalidate();

            PropertyChangedEventArgs ea = new PropertyChangedEventArgs(this.propertyID, 0, 4, ld);
            cameraController.actionPerformed("setproperty", ea);

            updateButton();
        }

        /// <summary>
        /// １段階前の項目があるか判別する
        /// </summary>
        /// <returns>true：１段階前の項目がある／false：１段階前の項目がない</returns>
        public override bool canPrev()
        {
            // These checks read only propertyList, so they answer even before a camera controller
            // is set.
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
            // The dialog is disposed when the using block ends after the modal ShowDialog.
            using (OLCSetDarkBright m = new OLCSetDarkBright())
            {
                m.SetCameraController(this.cameraController);
                // Aligns the dialog's top-left corner with this control in screen coordinates; a
                // null Parent throws here.
                Point targetPoint = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                m.Left = targetPoint.X;
                m.Top = targetPoint.Y;
                m.ShowDialog();
            }
        }

        #endregion
    }
}
