/*
 * Pops up a panel for setting exposure compensation and the auto exposure bracketing (AEB) amount,
 * shown as a sliding scale with bracket marks on it. SetCameraController must run before the Load
 * event. It hooks the camera model's value, list and special-property events, and Load then reads
 * both property lists and current values through updateListSetting and updateValue. Buttons, the
 * mouse wheel, arrow keys and clicks on the scale move a cursor in propertyList or aebList and
 * send the new value with actionPerformed("setproperty", ...). drawDispArea rebuilds the scale
 * image by shifting the scale bitmap by the current compensation value and placing marks from the
 * coordinate table chosen by compStep and IsExposureComp2Step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CustomControl;
using EDSDKLib;
using System.Reflection;
using System.Resources;

namespace BellaLin
{

    /// <summary>
    /// 露出補正・AEBブラケットのスケール
    /// </summary>
    public class OLCSetExposureCompAEBracket : OLCSetBase
    {

		/// <summary>プロパティを選択する列挙体 (1/3 or 1/2)</summary>
		enum CompStep : uint
		{
			/// <summary>1/3</summary>
			COMP_STEP_1_3 = 0,
			/// <summary>1/2</summary>
			COMP_STEP_1_2 = 1,
		}

		/// <summary>
		/// Width in pixels of the clickable area of each point, one per coordinate table: the 2 or
		/// 3 picks the IsExposureComp2Step scale or the other, and 1_2 or 1_3 picks compStep.
		/// getStepIntervalSize chooses one. In LocationPosStep3_1_2, LocationPosStep2_1_3 and
		/// LocationPosStep3_1_3 the points are exactly one interval apart, so neighbouring hit
		/// areas meet edge to edge.
		/// </summary>
		private static int STEP_INTERVAL_2_1_2 = 20;
		private static int STEP_INTERVAL_3_1_2 = 15;
		private static int STEP_INTERVAL_2_1_3 = 15;
		private static int STEP_INTERVAL_3_1_3 = 10;

        //描画領域のオフセット
		readonly System.Drawing.Point offset = new System.Drawing.Point(83, 28);
		/// <summary>
		/// Same numbers as offset. DISP_OFFSET_X places CompAebDispArea in InitializeComponent,
		/// while offset is subtracted from the window location in the Load handler.
		/// </summary>
		private const int DISP_OFFSET_X = 83;
        private const int DISP_OFFSET_Y = 28;

        //描画領域の中央（０）に表示する座標（X,Y）
        private const int POINT_X_CENTER_POS = 107;
        /// <summary>
        /// Position of the always-drawn center mark and of the hover cursor. Y 28 lies above the
        /// row of bracket marks at POINT_Y_POS, and X 107 matches the key-0 entry in all four
        /// coordinate tables.
        /// </summary>
        private const int POINT_Y_CENTER_POS = 28;
        //描画領域Y開始位置
        private const int POINT_Y_POS = 48;

        //表示範囲 2/1 1/2
        //ポイントリスト（No., 補正値, 表示座標）
        KeyValuePair<int, Point>[] LocationPosStep2_1_2 = {
            new KeyValuePair<int, Point>(16 , new Point( 17, POINT_Y_POS)),     //-2
            new KeyValuePair<int, Point>(12 , new Point( 42, POINT_Y_POS)),     //-1.5
            new KeyValuePair<int, Point>(8  , new Point( 62, POINT_Y_POS)),     //-1
            new KeyValuePair<int, Point>(4  , new Point( 87, POINT_Y_POS)),     //-0.5
            new KeyValuePair<int, Point>(0  , new Point(107, POINT_Y_POS)),     // 0
            new KeyValuePair<int, Point>(4  , new Point(127, POINT_Y_POS)),     // 0.5
            new KeyValuePair<int, Point>(8  , new Point(152, POINT_Y_POS)),     // 1
            new KeyValuePair<int, Point>(12 , new Point(172, POINT_Y_POS)),     // 1.5
            new KeyValuePair<int, Point>(16 , new Point(197, POINT_Y_POS))      // 2
        };

        //表示範囲 3/1 1/2
        KeyValuePair<int, Point>[] LocationPosStep3_1_2 = {
            new KeyValuePair<int, Point>(24 , new Point( 17, POINT_Y_POS)),     //-3
            new KeyValuePair<int, Point>(20 , new Point( 32, POINT_Y_POS)),     //-2.5
            new KeyValuePair<int, Point>(16 , new Point( 47, POINT_Y_POS)),     //-2
            new KeyValuePair<int, Point>(12 , new Point( 62, POINT_Y_POS)),     //-1.5
            new KeyValuePair<int, Point>(8  , new Point( 77, POINT_Y_POS)),     //-1
            new KeyValuePair<int, Point>(4  , new Point( 92, POINT_Y_POS)),     //-0.5
            new KeyValuePair<int, Point>(0  , new Point(107, POINT_Y_POS)),     // 0
            new KeyValuePair<int, Point>(4  , new Point(122, POINT_Y_POS)),     // 0.5
            new KeyValuePair<int, Point>(8  , new Point(137, POINT_Y_POS)),     // 1
            new KeyValuePair<int, Point>(12 , new Point(152, POINT_Y_POS)),     // 1.5
            new KeyValuePair<int, Point>(16 , new Point(167, POINT_Y_POS)),     // 2
            new KeyValuePair<int, Point>(20 , new Point(182, POINT_Y_POS)),     // 2.5
            new KeyValuePair<int, Point>(24 , new Point(197, POINT_Y_POS))      // 3
        };

        //表示範囲 2/1 1/3
        KeyValuePair<int, Point>[] LocationPosStep2_1_3 = {
            new KeyValuePair<int, Point>(16 , new Point( 17, POINT_Y_POS)),     //-2
            new KeyValuePair<int, Point>(13 , new Point( 32, POINT_Y_POS)),     //-1.66
            new KeyValuePair<int, Point>(11 , new Point( 47, POINT_Y_POS)),     //-1.33
            new KeyValuePair<int, Point>(8  , new Point( 62, POINT_Y_POS)),     //-1
            new KeyValuePair<int, Point>(5  , new Point( 77, POINT_Y_POS)),     //-0.66
            new KeyValuePair<int, Point>(3  , new Point( 92, POINT_Y_POS)),     //-0.33
            new KeyValuePair<int, Point>(0  , new Point(107, POINT_Y_POS)),     // 0
            new KeyValuePair<int, Point>(3  , new Point(122, POINT_Y_POS)),     // 0.33
            new KeyValuePair<int, Point>(5  , new Point(137, POINT_Y_POS)),     // 0.66
            new KeyValuePair<int, Point>(8  , new Point(152, POINT_Y_POS)),     // 1
            new KeyValuePair<int, Point>(11 , new Point(167, POINT_Y_POS)),     // 1.33
            new KeyValuePair<int, Point>(13 , new Point(182, POINT_Y_POS)),     // 1.66
            new KeyValuePair<int, Point>(16 , new Point(197, POINT_Y_POS))      // 2
        };

        //表示範囲 3/1 1/3
        KeyValuePair<int, Point>[] LocationPosStep3_1_3 = {
            new KeyValuePair<int, Point>(24 , new Point( 17, POINT_Y_POS)),     //-3
            new KeyValuePair<int, Point>(21 , new Point( 27, POINT_Y_POS)),     //-2.66
            new KeyValuePair<int, Point>(19 , new Point( 37, POINT_Y_POS)),     //-2.33
            new KeyValuePair<int, Point>(16 , new Point( 47, POINT_Y_POS)),     //-2
            new KeyValuePair<int, Point>(13 , new Point( 57, POINT_Y_POS)),     //-1.66
            new KeyValuePair<int, Point>(11 , new Point( 67, POINT_Y_POS)),     //-1.33
            new KeyValuePair<int, Point>(8  , new Point( 77, POINT_Y_POS)),     //-1
            new KeyValuePair<int, Point>(5  , new Point( 87, POINT_Y_POS)),     //-0.66
            new KeyValuePair<int, Point>(3  , new Point( 97, POINT_Y_POS)),     //-0.33
            new KeyValuePair<int, Point>(0  , new Point(107, POINT_Y_POS)),     // 0
            new KeyValuePair<int, Point>(3  , new Point(117, POINT_Y_POS)),     // 0.33
            new KeyValuePair<int, Point>(5  , new Point(127, POINT_Y_POS)),     // 0.66
            new KeyValuePair<int, Point>(8  , new Point(137, POINT_Y_POS)),     // 1
            new KeyValuePair<int, Point>(11 , new Point(147, POINT_Y_POS)),     // 1.33
            new KeyValuePair<int, Point>(13 , new Point(157, POINT_Y_POS)),     // 1.66
            new KeyValuePair<int, Point>(16 , new Point(167, POINT_Y_POS)),     // 2
            new KeyValuePair<int, Point>(19 , new Point(177, POINT_Y_POS)),     // 2.33
            new KeyValuePair<int, Point>(21 , new Point(187, POINT_Y_POS)),     // 2.66
            new KeyValuePair<int, Point>(24 , new Point(197, POINT_Y_POS))      // 3
        };

        //ブラケットデータ
        int bracket_shots_num = 3;

        /// <summary>
        /// Holds the compensation value shown on the scale. OnPaint forwards painting to it, and
        /// its UpdateImageFromCurrentVal event leads to drawDispArea.
        /// </summary>
        OLCWindow<uint> olc;
        /// <summary>
        /// Allowed compensation values with a cursor. prev, next, first and last move the cursor
        /// and return the new value, and find gives a value's index for the click bounds check in
        /// isDrawDispArea.
        /// </summary>
        PropertyList<uint> propertyList;

        /// <summary>現在のAEB値</summary>
        uint aebValue;
        /// <summary>AEBのプロパティリスト</summary>
        PropertyList<uint> aebList;
        /// <summary>露出補正の要素数</summary>
        int exposureCompensationNumElements;
        /// <summary>補正値のステップ</summary>
        CompStep compStep;

        /// <summary>ブラケットのコマ数</summary>
        public int BracketShotNum
        {
            // Also written by specialPropertyEventHandler from camera data. A value of 2 switches
            // DrawCompAndAebImage to the one-sided two-shot drawing, and 5 and 7 add extra marks
            // in getBracketNumList.
            get { return bracket_shots_num; }
            set { bracket_shots_num = value; }
        }

        /// <summary>
        /// Set from the "bracketing sequence" special property. DrawCompAndAebImage reads it only
        /// when the camera model does not report IsSupportAEBType, and there 2 means the plus side
        /// of a two-shot bracket.
        /// </summary>
        int bracketing_sequence;

		/// <summary>ブラッケットのシーケンス(1:0⇒-⇒+, 2:0⇒+⇒-)</summary>
        public int BracketingSequence
        {
			get { return bracketing_sequence; }
            set { bracketing_sequence = value; }
		}

		/// <summary>コンストラクター</summary>
		public OLCSetExposureCompAEBracket()
		{
			// InitializeComponent runs first so the child controls exist. The lists and olc are
			// created empty and are filled only after SetCameraController and the Load handler.
			InitializeComponent();

			propertyList = new PropertyList<uint>();
			this.olc = new OLCWindow<uint>();
            this.aebList = new PropertyList<uint>();
        }


		/// <summary>描画処理</summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// olc paints onto the form after the base painting. The scale itself is the image of
			// CompAebDispArea, which drawDispArea rebuilds separately.
			base.OnPaint(e);
			if (olc != null)
			{
				olc.OnPaint(this, e);
			}
		}

		private CameraController cameraController;
    	/// <summary>CameraControllerをセットする</summary>
    	/// <param name="cameraController"></param>
    	public void SetCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			// These subscriptions are removed in the Closed handler. The AEB-only one depends on
			// IsSupportAEB, so that property must not change between the two calls.
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            // The scale is redrawn on every value change, with or without AEB.
            olc.UpdateImageFromCurrentVal += new EventHandler(updateImageFromCurrentValEventHandler);
            // Sets the scale-shift pixel sizes for the camera's scale type. It reads
            // cameraController, so it cannot run from the constructor.
            initShiftValue();

            if (this.cameraController.CameraModel.IsSupportAEB)
            {
                this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(specialPropertyEventHandler);
            }
		}

        /// <summary> 露出補正AEBブラケットの起動処理 </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OLCSetExposureCompAEBracket_Load(object sender, EventArgs e)
        {
			// Without a camera controller no handlers are attached and nothing is loaded, so
			// SetCameraController has to be called before the form is shown.
			if (this.cameraController == null)
				return;
			this.compAebLabel.Text = StringTable.STR_EXPOCOMP_AEB_SETTING;
			// Moves the window up and left by 83 and 28 pixels, the same numbers as DISP_OFFSET_X
			// and DISP_OFFSET_Y.
			this.Location = new Point(this.Location.X - offset.X, this.Location.Y - offset.Y);
            // Each list is loaded before its value is applied. The ExposureCompensation call also
            // sets compStep, which drawing and hit-testing read. Current values are then passed in
            // as synthetic change events, so updateValue does the same work as for a live
            // notification.
            updateListSetting((uint)PropertyID.ExposureCompensation);
			updateValue(cameraController.CameraModel, new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation, 0, cameraController.CameraModel.ExposureCompensation));
            updateListSetting((uint)PropertyID.AEB);
            updateValue(cameraController.CameraModel, new PropertyChangedEventArgs((uint)PropertyID.AEB, 0, cameraController.CameraModel.AEBracket));

            this.timer.Enabled = true;
        }

        /// <summary>露出補正AEBブラケットの終了処理</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OLCSetExposureCompAEBracket_Closed(object sender, FormClosedEventArgs e)
		{
			// Removal with newly created delegates works because delegates for the same method and
			// target compare equal.
			if (null != this.cameraController)
			{
				this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
                olc.UpdateImageFromCurrentVal -= new EventHandler(updateImageFromCurrentValEventHandler);

                if (this.cameraController.CameraModel.IsSupportAEB)
                {
                    this.cameraController.CameraModel.SpecialPropertyChanged -= new SpecialPropertyChangedEventHandler(specialPropertyEventHandler);
                }
            }
		}

		/// <summary>プロパティ値更新通知 </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			// Each branch first checks InvokeRequired. When called off the UI thread, it posts the
			// whole call to the UI thread with BeginInvoke and returns, and the posted call runs
			// through all the checks again.
			if (e.PropertyID == (uint)PropertyID.ExposureCompensation)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				// olc and propertyList are both set, so the drawn value and the cursor used by the
				// buttons, wheel and clicks stay in step.
				olc.CurrentValue = (uint)e.Data;
				propertyList.CurrentValue = (uint)e.Data;
				updateButton();
				this.Invalidate();
			}
            if (e.PropertyID == (uint)PropertyID.AEB)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                // getBracketNumList reads aebValue to place the marks, and aebList keeps the
                // cursor for the AEB buttons.
                aebValue = (uint)e.Data;
                aebList.CurrentValue = (uint)e.Data;
                // Assigns olc's value back to itself without changing it. The bracket-mode and
                // available-shots branches below use the same pattern.
                olc.CurrentValue = olc.CurrentValue;
                updateButton();
                this.Invalidate();
            }
            // The bracket-mode ID is built as in btnAebPrev_Click and btnAebNext_Click, by adding
            // EDSDK.PropID_AEBracketMode to ProductDependentPropertyTop.
            if ((uint)e.PropertyID == ((int)EDSDK.PropID_AEBracketMode + (int)PropertyID.ProductDependentPropertyTop))
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                olc.CurrentValue = olc.CurrentValue;
                this.Invalidate();
            }
            if (e.PropertyID == (uint)PropertyID.AvailableShots)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }
                olc.CurrentValue = olc.CurrentValue;
                updateButton();
                this.Invalidate();
            }
			// A shooting-mode change closes the panel instead of refreshing it.
			if (e.PropertyID == (uint)PropertyID.ShootingModeEx)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				Close();
				return;
			}

		}

		/// <summary>プロパティリスト更新通知</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // The lists are read only in the Load handler, so a change in either list of allowed
            // values closes the panel instead of reloading it.
            if (e.PropertyID == (uint)PropertyID.ExposureCompensation)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
					return;
				}
				Close();
			}
            if (e.PropertyID == (uint)PropertyID.AEB)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }
                Close();
            }
        }

		/// <summary>プロパティリストの値を取得して選択している値を更新</summary>
		/// <param name="propertyid"></param>
		private void updateListSetting(uint propertyid)
		{
		    if (propertyid == (uint)PropertyID.ExposureCompensation)
            {
			    EDSDK.EdsPropertyDesc ecDesc = cameraController.CameraModel.ExposureCompensationDesc;

                // The panel closes only when both lists are empty. A compensation list alone or an
                // AEB list alone keeps it open.
                if ((0 == ecDesc.NumElements) && (cameraController.CameraModel.AEBracketDesc.NumElements == 0))
                {
                    // 露出補正は値がとれなくても画面は表示されてしまうので、表示されないようにする。
                    Close();
                    return;
                }
                //ec4:12
                if (cameraController.CameraModel.IsAfterEC412)
                {
                    //露出補正と露出間隔ステップができない機種はタッチパネルによる露出補正が不動作のため対応
                    if ((cameraController.CameraModel.ExposureCompensationDesc.NumElements == 0) && (cameraController.CameraModel.AEBracketDesc.NumElements == 0))
                    {
                        this.Enabled = false;
                    }
                    else
                    {
                        this.Enabled = true;
                    }
                }
                else
                {
                    // On models that are not IsAfterEC412, the panel is enabled only when
                    // compensation values exist. An AEB list alone leaves it disabled.
                    if (0 == ecDesc.NumElements)
                    {
                        this.Enabled = false;
                    }
                    else
                    {
                        this.Enabled = true;
                    }
                }
                // Stored count is the upper bound that isDrawDispArea checks click moves against.
                exposureCompensationNumElements = ecDesc.NumElements;
                List<uint> avList = new List<uint>();
                for (int i = 0; i < ecDesc.NumElements; ++i)
                {
                    // Only the first NumElements entries of the descriptor are copied, each cast
                    // to uint.
                    avList.Add((uint)ecDesc.PropDesc[i]);
                }
                propertyList.AvailableList = avList;
                // CheckCompStep scans propertyList.AvailableList, so it must run after the list is
                // assigned.
                compStep = CheckCompStep();
                olc.CurrentValue = olc.CurrentValue;
                this.updateButton();
                this.Invalidate();
            }
            if (propertyid == (uint)PropertyID.AEB)
            {
                EDSDK.EdsPropertyDesc aebDesc = cameraController.CameraModel.AEBracketDesc;

                // Unlike the compensation branch, this branch never closes the panel, and it
                // changes Enabled only on IsAfterEC412 models.
                if (cameraController.CameraModel.IsAfterEC412)
                {
                    //露出補正と露出間隔ステップができない機種はタッチパネルによる露出補正が不動作のため対応
                    if ((cameraController.CameraModel.ExposureCompensationDesc.NumElements == 0) && (cameraController.CameraModel.AEBracketDesc.NumElements == 0))
                    {
                        this.Enabled = false;
                    }
                    else
                    {
                        this.Enabled = true;
                    }
                }
                List<uint> avList = new List<uint>();
                for (int i = 0; i < aebDesc.NumElements; ++i)
                {
                    avList.Add((uint)aebDesc.PropDesc[i]);
                }
                // An empty AEB descriptor leaves aebList with no entries, which updateButton sees
                // as aebValueFlag false.
                aebList.AvailableList = avList;
                updateButton();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Subscribed only when the model reported IsSupportAEB in SetCameraController. Property
        /// names are matched without regard to case.
        /// </summary>
        private void specialPropertyEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SpecialPropertyChangedEventHandler(specialPropertyEventHandler), new object[] { sender, e });
                return;
            }
            if (string.Compare(e.SpecialProperty, "bracketing sequence", true) == 0)
            {
                // Data is unboxed as an int here, and any other boxed type throws on the cast.
                this.bracketing_sequence = (int)e.Data;
                this.Invalidate();
            }
            if (string.Compare(e.SpecialProperty, "number of bracketed shots", true) == 0)
            {
                // Data is cast to an int array and only its first element, the shot count, is
                // kept. An empty array throws IndexOutOfRangeException.
                int[] dat = (int[])e.Data;
                this.bracket_shots_num = dat[0];
                this.Invalidate();
            }
        }

        /// <summary>
        /// リソースより画像読み込み
        /// </summary>
        /// <param name="res_str">リソース画像名</param>
        /// <returns>リソースから取得した画像 Bitmap</returns>
        private Bitmap getBitmapFromString(string res_str)
        {
            // Loads a named object from the BellaLin.CaptureResource resources of this assembly
            // and casts it to Bitmap, creating a new ResourceManager on each call.
            Assembly res_Assembly = this.GetType().Assembly;
            ResourceManager res_Manager = new ResourceManager("BellaLin.CaptureResource", res_Assembly);
            Bitmap bitmap = (Bitmap)res_Manager.GetObject(res_str);
            return bitmap;
        }

        /// <summary>
        /// Picks the scale bitmap from compStep and IsExposureComp2Step, the same two inputs that
        /// getBracketLocation and getStepIntervalSize use, so the picture matches the coordinate
        /// table. Returns null only if compStep holds neither enum value.
        /// </summary>
        private Image getScaleImage()
        {
            Image scale_img = null;

            if (this.compStep == CompStep.COMP_STEP_1_2)
            {
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    scale_img = CaptureResource.EU_EXP_PANEL_SET_STEP7_1_2_C;
                }
				else
				{
					scale_img = CaptureResource.EU_EXP_PANEL_SET_STEP8_1_2_C;
				}
            }
			else if (this.compStep == CompStep.COMP_STEP_1_3)
			{
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    scale_img = CaptureResource.EU_EXP_PANEL_SET_STEP7_1_3_C;
                }
				else
				{
					scale_img = CaptureResource.EU_EXP_PANEL_SET_STEP8_1_3_C;
				}
			}

			return scale_img;
		}

		private Image getShiftScaleImage()
		{
			Image scale_img = getScaleImage();

			// The strip is 20 pixels narrower than the background. DrawBackGroundImage draws it 10
			// pixels in, leaving a 10-pixel margin on each side. Parts of the scale shifted
			// outside the strip are clipped.
			Bitmap back_img = new Bitmap(CaptureResource.EU_SET_AEB_BACKGROUND.Width - 20, scale_img.Height);
			Graphics offscreen = Graphics.FromImage(back_img);

			// The scale is drawn at a negative X computed from the current compensation value, so
			// each value slides a different part of the scale under the fixed marks.
			int shift_val = calcScaleShiftValue(olc.CurrentValue);
			offscreen.DrawImage(scale_img, shift_val, 1, scale_img.Width,scale_img.Height);
			offscreen.Dispose();

			return back_img;
		}

		/// <summary>
		/// Returns a new bitmap on each call: the background copied at full size, with the shifted
		/// scale strip drawn on top at (10, 2).
		/// </summary>
		private Image DrawBackGroundImage()
		{
			Image back_img = CaptureResource.EU_SET_AEB_BACKGROUND;
			Bitmap disp_img = new Bitmap(back_img.Width, back_img.Height);
			Graphics graphics = Graphics.FromImage(disp_img);
			graphics.DrawImage(back_img, 0, 0, back_img.Width,back_img.Height);

			Image shift_scale_img = getShiftScaleImage();
			graphics.DrawImage(shift_scale_img, 10, 2, shift_scale_img.Width,shift_scale_img.Height);
			graphics.Dispose();

			return disp_img;
		}

        /// <summary>
        /// Draws a two-shot bracket on one side of zero only. Table keys are absolute step counts,
        /// so each key appears on both sides. Walking left to right with dirPlus false, it draws
        /// matching marks up to the key-0 entry and stops. With dirPlus true, it skips everything
        /// before key 0 and draws from zero rightward. Example: aebValue 8 on LocationPosStep3_1_3
        /// draws X 77 and 107 for minus, or 107 and 137 for plus.
        /// </summary>
        private void Draw2NumCompAebImage(Graphics g, bool dirPlus)
        {
            KeyValuePair<int, Point>[] locPos = this.getBracketLocation();
            List<int> NumList = this.getBracketNumList(2);
            bool zeroReached = false;
            foreach (KeyValuePair<int, Point> kvp in locPos)
            {
                if (NumList.Contains(kvp.Key))
                {
                    if (dirPlus)
                    {
                        if (!zeroReached)
                        {
                            if (kvp.Key != 0)
                            {
                                continue;
                            }
                        }
                    }
                    g.DrawImage(CaptureResource.EU_EXP_POINT_SET_STEP3_C, kvp.Value.X, kvp.Value.Y, CaptureResource.EU_EXP_POINT_SET_STEP3_C.Width, CaptureResource.EU_EXP_POINT_SET_STEP3_C.Height);
                    if (!dirPlus && kvp.Key == 0)
                    {
                        // 0 flag is already set.Then it is enough.
                        break;
                    }
                    else if (dirPlus && kvp.Key == 0)
                    {
                        // From here on, every matching key right of zero is drawn.
                        zeroReached = true;
                    }
                }
            }
        }
        /// <summary>補正・ブラケットの座標描画</summary>
        private Image DrawCompAndAebImage(Image back_img)
        {
            // Draws into the image it is given and returns that same object.
            Graphics offscreen = Graphics.FromImage(back_img);
            Image pointPng = CaptureResource.EU_EXP_POINT_SET_STEP3_C;

            if (bracket_shots_num == 2)
            {
                // When the camera reports a bracket type, type 2 selects the plus side. Otherwise
                // the bracketing_sequence special property decides, with 2 again meaning plus.
                if (cameraController.CameraModel.IsSupportAEBType)
                {
                    this.Draw2NumCompAebImage(offscreen, (this.cameraController.CameraModel.AEBracketType == 2));
                }
                else
                {
                    this.Draw2NumCompAebImage(offscreen, ((this.bracketing_sequence == 2) ? (true) : (false)));
                }
            }
            else
            {
                // 座標辞書
                KeyValuePair<int, Point>[] locPos = getBracketLocation();

                // 描画するポイント配列取得
                List<int> NumList = getBracketNumList(bracket_shots_num);

                //座標描画
                foreach (KeyValuePair<int, Point> kvp in locPos)
                {
                    // Because keys are absolute, a key in NumList marks both its minus and its
                    // plus position. NumList values with no table entry are not drawn.
                    if (NumList.Contains(kvp.Key))
                    {
                        offscreen.DrawImage(pointPng, kvp.Value.X, kvp.Value.Y, pointPng.Width, pointPng.Height);
                    }
                }

                // ブラケット ３、５コマの左右矢印描画
                int threshold;
                // threshold is the largest key in the active table: 16 for the two-step scale and
                // 24 for the other. A bracket value above it has no position, so arrows at both
                // edges show the bracket runs off the scale. Example: seven shots with aebValue 8
                // give 0, 8, 16 and 24, and on the two-step scale 24 exceeds 16, so the arrows are
                // drawn.
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    threshold = 16;
                }
                else
                {
                    threshold = 24;
                }
                foreach (int cur in NumList)
                {
                    if (cur > threshold)
                    {
                        Image arrow_left_Img = CaptureResource.EU_EXP_SET_ARROW_LEFT_C;
                        Image arrow_right_Img = CaptureResource.EU_EXP_SET_ARROW_RIGHT_C;

                        offscreen.DrawImage(arrow_left_Img, 5, 41, arrow_left_Img.Width, arrow_left_Img.Height);
                        offscreen.DrawImage(arrow_right_Img, 210, 41, arrow_right_Img.Width, arrow_right_Img.Height);
                    }
                }
            }

            // センター表示
            offscreen.DrawImage(pointPng, POINT_X_CENTER_POS, POINT_Y_CENTER_POS, pointPng.Width, pointPng.Height);

            offscreen.Dispose();
            return back_img;
        }

		/// <summary>
		/// Draws the cursor image at the X of each point whose hit area contains the mouse. It uses
		/// the center-mark height, not the row of marks.
		/// </summary>
		private void DrawCompSelectImage(Image back_img, Point mousePoint)
		{
			Graphics offscreen = Graphics.FromImage(back_img);
			Image pointSelectPng = CaptureResource.EU_EXP_POINT_SET_CURSOR;

			foreach (KeyValuePair<int, Point> kvp in getBracketLocation())
			{
				System.Drawing.Point location = kvp.Value;

                // クリック判定
                if (isMouseInValueArea(mousePoint, location))
				{
					offscreen.DrawImage(pointSelectPng,  location.X, POINT_Y_CENTER_POS, pointSelectPng.Width, pointSelectPng.Height);
				}
			}

			offscreen.Dispose();
		}

        private bool isMouseInValueArea(System.Drawing.Point mousePoint, System.Drawing.Point valuePoint)
        {
            //クリック判定
            //値のX位置から1ステップ分の幅の領域内に存在するかを判定

            int stepIntervalSize = getStepIntervalSize();


            // The area runs from the point's X to X plus one step interval, and from Y 0 to 44, so
            // it lies to the right of the point rather than centered on it. Example: in
            // LocationPosStep3_1_3, the 0.33 point at X 117 covers X 117 to 126.
            System.Drawing.Rectangle searchRect = new System.Drawing.Rectangle(
                new System.Drawing.Point(valuePoint.X, 0),
                new System.Drawing.Size(stepIntervalSize, 45));

            return searchRect.Contains(mousePoint);
        }


        // ブラケットの値に対応した座標リスト取得
        private List<int> getBracketNumList(int bracket_num)
        {
            // Returns keys in the units of the coordinate tables: always 0 and aebValue, plus the
            // second step for five shots, and the second and third for seven. Multiples of 4 are
            // scaled exactly. For 3, 11 and 19 one is subtracted, and for 5, 13 and 21 one is
            // added. Example: seven shots with aebValue 3 give 0, 3, 5, 8, and aebValue 5 gives 0,
            // 5, 11, 16. Other shot counts return only 0 and aebValue.
            List<int> NumList = new List<int>();
            // 必ず「0」と「ブラケット値」は描画する
            NumList.Add(0);
            NumList.Add((int)aebValue);

            switch (bracket_num)
            {
                case 5:
                    if (aebValue % 4 == 0)
                    {
                        NumList.Add((int)aebValue * 2);
                    }
                    else if ((aebValue == 3) || (aebValue == 11) || (aebValue == 19))
                    {
                        NumList.Add((int)aebValue * 2 - 1);
                    }
                    else if ((aebValue == 5) || (aebValue == 13) || (aebValue == 21))
                    {
                        NumList.Add((int)aebValue * 2 + 1);
                    }
                    break;
                case 7:
                    if (aebValue % 4 == 0)
                    {
                        NumList.Add((int)aebValue * 2);
                        NumList.Add((int)aebValue * 3);
                    }
                    else if ((aebValue == 3) || (aebValue == 11) || (aebValue == 19))
                    {
                        NumList.Add((int)aebValue * 2 - 1);
                        NumList.Add((int)aebValue * 3 - 1);
                    }
                    else if ((aebValue == 5) || (aebValue == 13) || (aebValue == 21))
                    {
                        NumList.Add((int)aebValue * 2 + 1);
                        NumList.Add((int)aebValue * 3 + 1);
                    }
                    break;
                default:
                    break;
            }

            return NumList;
        }

        /// <summary>描画するバッグラウンドにより、座標配列のリストを取得する</summary>
        /// <returns></returns>
		private KeyValuePair<int, Point>[] getBracketLocation()
        {
            // The four tables differ in scale range (two-step or three-step) and in spacing (1/2
            // or 1/3). Each entry's Key is an absolute step count, so minus and plus entries share
            // keys and only array order tells them apart.
            if (this.compStep == CompStep.COMP_STEP_1_2)
            {
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    return LocationPosStep2_1_2;
                }
                else
                {
                    return LocationPosStep3_1_2;
                }
            }
            else if (this.compStep == CompStep.COMP_STEP_1_3)
            {
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    return LocationPosStep2_1_3;
                }
                else
                {
                    return LocationPosStep3_1_3;
                }
            }

            return null;
        }

		/// <summary>
		/// Uses the same two inputs as getBracketLocation, so the hit width belongs to the table in
		/// use. Returns 0 only if compStep holds neither enum value.
		/// </summary>
		private int getStepIntervalSize()
		{
            if (this.compStep == CompStep.COMP_STEP_1_2)
            {
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    return STEP_INTERVAL_2_1_2;
                }
                else
                {
                    return STEP_INTERVAL_3_1_2;
                }
            }
			else if (this.compStep == CompStep.COMP_STEP_1_3)
			{
                if (cameraController.CameraModel.IsExposureComp2Step)
                {
                    return STEP_INTERVAL_2_1_3;
                }
                else
				{
					return STEP_INTERVAL_3_1_3;
				}
			}

			return 0;
		}

        /// <summary>補正値のステップを確認する</summary>
        private CompStep CheckCompStep()
		{
			// Defaults to 1/3. The first entry whose low 16 bits equal 3 selects 1/3, and 4
			// selects 1/2, while other entries are skipped. The AEB descriptor is scanned only
			// when the compensation list is empty. If neither list contains a 3 or a 4, the
			// default stays.
			CompStep retStep = CompStep.COMP_STEP_1_3;

            // 露出補正のリスト取得
            for (int i = 0; i < propertyList.AvailableList.Count; ++i)
			{
				int val = (ushort)(propertyList.AvailableList[i]);

				if (val == (int)3) //1/3 set
				{
					retStep = CompStep.COMP_STEP_1_3;
					break;
				}
                else if (val == (int)4) //1/2 set
				{
					retStep = CompStep.COMP_STEP_1_2;
					break;
				}
			}

            if (propertyList.AvailableList.Count == 0)
            {
                // AEBのリスト取得
                for (int i = 0; i < cameraController.CameraModel.AEBracketDesc.NumElements; ++i)
                {
                    int val = (ushort)(cameraController.CameraModel.AEBracketDesc.PropDesc[i]);

                    if (val == (int)3) //1/3 set
                    {
                        retStep = CompStep.COMP_STEP_1_3;
                        break;
                    }
                    else if (val == (int)4) //1/2 set
                    {
                        retStep = CompStep.COMP_STEP_1_2;
                        break;
                    }
                }
            }


            return retStep;
		}

        // 一周の座標
        int scale_shift_1_3 = 11;
        /// <summary>
        /// Pixel distances the scale bitmap moves per third, half and whole step, and its X at
        /// zero. initShiftValue overwrites all four once a camera controller is set, so these
        /// defaults apply only before that.
        /// </summary>
        int scale_shift_1_2 = 16;
        int scale_shift_1 = 33;
        int scale_shift_offset = -167;


        /// <summary>補正値により描画位置をシフトする</summary>
        private int calcScaleShiftValue(uint comp_val)
		{
			// Values above 128 count as negative and are folded back with 256 - value, so 253
			// becomes 3 with add true. The magnitude is split into whole steps of 8 (div) and a
			// remainder (mod). A remainder of 0 gives whole steps only, 3 adds a third, 4 a half
			// and 5 two thirds.
			bool add = (comp_val > 128) ? true : false;  // minus -: add +
			int val = (int)((comp_val > 128) ? 256 - comp_val : comp_val);
			int retVal = 0;

            int mod = val % 8;
            int div = (val > 0) ? (val / 8) : val;

            if (mod == 0)
            {
                retVal = div * scale_shift_1;    // 1
            }
            else if ((mod % 3) == 0)
            {
                retVal = (div * scale_shift_1) + scale_shift_1_3;    // 1/3
            }
            else if ((mod % 4) == 0)
            {
                retVal = (div * scale_shift_1) + scale_shift_1_2;    // 1/2
            }
            else if ((mod % 5) == 0)
            {
                retVal = (div * scale_shift_1) + (2 * scale_shift_1_3);  // 2/3
            }

            // Positive values are subtracted from the base offset and negative ones added, so the
            // scale slides left as compensation rises. Example on the non-two-step scale: 11 gives
            // div 1 and mod 3, so 30 + 10 = 40 and -152 - 40 = -192. 245 gives -152 + 40 = -112,
            // and 0 gives -152.
            if (add == false)
			{
				retVal = scale_shift_offset - retVal;
			}
			else
			{
				retVal = scale_shift_offset + retVal;
			}

			return retVal;
        }

        /// <summary>
        /// Must run after cameraController is assigned, which is why SetCameraController calls it.
        /// Without a controller the field defaults stay.
        /// </summary>
        private void initShiftValue()
        {
            if (this.cameraController == null)
            {
                return;
            }

            if (cameraController.CameraModel.IsExposureComp2Step)
            {
                // These values replace the field defaults of 11, 16, 33 and -167.
                scale_shift_1_3 = 15;
                scale_shift_1_2 = 24;
                scale_shift_1 = 45;     //30*1.5;
                scale_shift_offset = -222;
            }
            else
            {
                scale_shift_1_3 = 10;
                scale_shift_1_2 = 15;
                scale_shift_1 = 30;
                scale_shift_offset = -152;
            }
        }

        /// <summary>描画の更新</summary>
        /// <param name="mousePoint"></param>
        private void drawDispArea(Point mousePoint)
		{
            // Builds a fresh bitmap on each call: background and shifted scale, then marks, then
            // the optional cursor, then the edge gradients. Cursor and gradients are drawn after
            // the bitmap is assigned to CompAebDispArea, into that same object. Point.Empty means
            // no cursor, so a mouse position of exactly (0, 0) is treated as none.
            Image back_img = DrawBackGroundImage();
            back_img = DrawCompAndAebImage(back_img);
			this.CompAebDispArea.Image = back_img;

			if (mousePoint != Point.Empty)
			{
                //カーソル描画
                DrawCompSelectImage(back_img, mousePoint);
			}
            // ボタン影描画
            drawGradationImage();
		}

        /// <summary>
        /// Raised by olc. It is skipped until a controller is set, because the drawing methods read
        /// cameraController.CameraModel.
        /// </summary>
        private void updateImageFromCurrentValEventHandler(object sender, EventArgs e)
        {
            if (this.cameraController == null)
            {
                return;
            }
            drawDispArea(Point.Empty);
        }

        /// <summary>左右のグラデーションを描画</summary>
        private void drawGradationImage()
        {
            // Darkens the left and right fifths of the display area. At 225 pixels wide, that
            // gives 45-pixel bands fading from a translucent dark color at the outer edge to
            // transparent toward the middle. It draws into CompAebDispArea.Image, so that image
            // must already be set, as drawDispArea does.
            Graphics g = Graphics.FromImage(CompAebDispArea.Image);

            int height = CompAebDispArea.Height;
            int width = CompAebDispArea.Width / 5;

            Color startColor = Color.FromArgb(90, 30, 20, 0);
            Rectangle rect1 = new Rectangle(0, 0, width, height);
            Rectangle rect2 = new Rectangle(CompAebDispArea.Width - width, 0, width, height);

            LinearGradientBrush startToEnd1 = new LinearGradientBrush(rect1, startColor, Color.Transparent, LinearGradientMode.Horizontal);
            LinearGradientBrush startToEnd2 = new LinearGradientBrush(rect2, Color.Transparent, startColor, LinearGradientMode.Horizontal);
            g.FillRectangle(startToEnd1, new Rectangle(0, 0, width, height));
            g.FillRectangle(startToEnd2, new Rectangle(CompAebDispArea.Width - width, 0, width, height));
            g.Dispose();
        }

		#region event
		/// <summary>クリックしたところに補正値を合わせる</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CompAebDispArea_MouseDown(object sender, MouseEventArgs e)
		{
            // The cursor is redrawn only if the click keeps the value inside the compensation
            // list, but setClickedValue runs either way.
            if(isDrawDispArea(e.Location))
            {
                drawDispArea(new System.Drawing.Point(e.X, e.Y));
            }
            setClickedValue(e.Location);
		}

		/// <summary>移動中もマウスの座標を更新する</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CompAebDispArea_MouseMove(object sender, MouseEventArgs e)
		{
            if(isDrawDispArea(e.Location))
            {
                drawDispArea(new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>再描画をしていいか判定</summary>
        /// <param name="clickPoint"></param>
        /// <returns></returns>
        private bool isDrawDispArea(System.Drawing.Point clickPoint)
        {
            // Adds the click's slot offset to the current value's index in propertyList and
            // rejects results past either end. Example: with 19 values and the current one at
            // index 16, a click three slots to the right gives 19, past the last index 18, so
            // false is returned.
            bool ret = true;

            if (clickPoint == Point.Empty)
            {
                return ret;
            }

            int diffIndex = this.getDiffIndex(clickPoint);
            int curIndex = propertyList.find(olc.CurrentValue);

            if (diffIndex > 0)
            {
                if ((curIndex + diffIndex) > (this.exposureCompensationNumElements - 1))
                {
                    ret = false;
                }
            }
            else
            {
                if (diffIndex < 0)
                {
                    if ((curIndex + diffIndex) < 0)
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }


        /// <summary>クリックした位置の値に変更</summary>
        /// <param name="clickPoint"></param>
        private void setClickedValue(System.Drawing.Point clickPoint)
        {   
            // A zero offset means the click hit the center slot or no slot, and nothing is sent.
            if (clickPoint == Point.Empty)
            {
                return;
            }

            int diffIndex = this.getDiffIndex(clickPoint);
            
            if (diffIndex != 0)
            {
                this.moveValue(diffIndex);
            }
        }

        /// <summary>クリックした位置と現在の値の座標インデックス差を取得（プラスならプラス方向に移動）</summary>
        /// <param name="clickPoint"></param>
        /// <returns></returns>
        private int getDiffIndex(System.Drawing.Point clickPoint)
        {
            // Walks the active table left to right, remembering the index of the key-0 entry,
            // which the code treats as the slot of the current value. At the first slot whose hit
            // area contains the click, it returns the clicked index minus the center index, so
            // clicks left of center are negative.
            int diffIndex = 0;

            if (clickPoint == Point.Empty)
            {
                return diffIndex;
            }

            // 座標とポイントの値のリストを取得
            var pointValues = this.getBracketLocation();

            // 現在位置と指定位置のリストインデックスを保持するための変数
            int curPointOrder = -1;
            int clickPointOrder = -1;

            // 指定位置を取得
            for (int i = 0; i < pointValues.Length; i++)
            {
                KeyValuePair<int, Point> kvp = pointValues[i];

                // 中心値（0）のインデックスを先に取り出しておく
                if (kvp.Key == 0)
                {
                    curPointOrder = i;
                }

                Point valueLocation = kvp.Value;

                // クリック判定
                if (this.isMouseInValueArea(clickPoint, valueLocation))
                {
                    clickPointOrder = i;

                    // 中心値の取得
                    // 中心値より手前をクリックした場合は先取りできていない状態になる。
                    // その場合は明示的に中心値に値をセットする。
                    if (curPointOrder == -1)
                    {
                        // A click left of center is found before key 0 has been seen, so this
                        // scans forward from the clicked slot. Example on LocationPosStep3_1_3: a
                        // click at X 90 hits slot 7 (X 87), the scan finds key 0 at slot 9, and
                        // the result is -2.
                        while (pointValues[++i].Key != 0)
                            ;

                        curPointOrder = i;
                    }

                    // 現在の位置とクリックした位置が同じだったら変更する必要がないので抜ける
                    if (clickPointOrder == curPointOrder)
                    {
                        break;
                    }

                    // 座標のインデックス差から移動数を取り出す
                    diffIndex = clickPointOrder - curPointOrder;

                    // 終わり
                    break;
                }
            }

            return diffIndex;
        }


		/// <summary>現在の位置より移動させる</summary>
		/// <param name="diffIndex"></param>
		private void moveValue(int diffIndex)
		{
			// 現在位置
			uint moveValue = 0;

            // Steps the propertyList cursor once per slot in the click direction, and moveValue
            // ends as the value from the last step. Example: diffIndex -2 calls prev twice and
            // sends the second result.
            for (int i = 0; i < Math.Abs(diffIndex); i++)
			{
				if (diffIndex < 0)
				{
					moveValue = propertyList.prev();
				}
				else
				{
					moveValue = propertyList.next();
				}
			}

		    if (olc != null)
		    {
		        olc.CurrentValue = moveValue;
            }
            Invalidate();
            // Sends the value to the camera immediately. Unlike the button handlers, this path
            // does not call updateButton.
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation, 0, ItemStatus.Immediate, moveValue));
        }

        /// <summary>矩形に影描画する</summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        /// <param name="dir"></param>
        private void FillRectangle(Graphics g, Rectangle rect, bool dir)
		{
			int heikin;
			int alpha;
			// Alpha starts at rect.Width / 80 and falls by one per column, and only positive
			// alphas are drawn. A 160-pixel-wide rectangle gets two one-pixel lines with alpha 2
			// and 1, and one narrower than 80 pixels gets none. Lines are placed at X = i, counted
			// from 0.
			heikin = rect.Width / 80;
			Color col = Color.FromArgb(0, 0, 0, 0);
			using (SolidBrush sb = new SolidBrush(col))
			{
				for (int i = 0; i < rect.Width; i++)
				{
					alpha = heikin - i;
					if (alpha > 0)
					{
						using (Pen pen = new Pen(Color.FromArgb(alpha, 0, 0, 0), 1))
						{
							g.DrawLine(pen, new Point(i, rect.Top), new Point(i, rect.Bottom));
						}
					}
				}
			}
		}

		private void btnPrev_Click(object sender, EventArgs e)
		{
			if (cameraController == null)
				return;
			// The four compensation buttons share this pattern: move the list cursor, show the
			// value in olc, send it to the camera immediately, then refresh the button states.
			uint moveValue = propertyList.prev();
			if (olc != null)
			{
				olc.CurrentValue = moveValue;
			}
			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation,0,ItemStatus.Immediate, moveValue));
			updateButton();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (cameraController == null)
				return;
			uint moveValue = propertyList.next();
			if (olc != null)
			{
				olc.CurrentValue = moveValue;
			}
			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation, 0, ItemStatus.Immediate, moveValue));
			updateButton();
		}

		private void btnLast_Click(object sender, EventArgs e)
		{
			if (cameraController == null)
				return;
			uint moveValue = propertyList.last();
			if (olc != null)
			{
				olc.CurrentValue = moveValue;
			}
			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation,0,ItemStatus.Immediate, moveValue));
			updateButton();
		}

		private void btnFirst_Click(object sender, EventArgs e)
		{
			if (cameraController == null)
				return;
			uint moveValue = propertyList.first();
			if (olc != null)
			{
				olc.CurrentValue = moveValue;
			}
			Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.ExposureCompensation, 0, ItemStatus.Immediate, moveValue));
			updateButton();
		}

        #region AEB
        private void btnAebPrev_Click(object sender, EventArgs e)
        {
            if (cameraController == null)
                return;
            uint moveValue = 0;
            // With an AEB type and two shots, this button grows or shrinks a one-sided bracket
            // instead of stepping the list down. From an amount of 0, it first sends bracket mode
            // 1 and then steps the amount up. Later presses read AEBracketType from the camera
            // model: type 2 shrinks the amount with prev, and type 1 grows it with next.
            if ((cameraController.CameraModel.IsSupportAEBType) && (this.bracket_shots_num == 2))
            {
                if (cameraController.CameraModel.AEBracket == 0)
                {
                    uint val = 1;
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)((int)EDSDK.PropID_AEBracketMode + (int)PropertyID.ProductDependentPropertyTop), 0, ItemStatus.Immediate, val));
                    moveValue = aebList.next();
                }
                else
                {
                    moveValue = (cameraController.CameraModel.AEBracketType == 2) ? aebList.prev() : aebList.next();
                }
            }
            else
            {
                moveValue = aebList.prev();
            }
            // olc is not touched here. aebValue, which places the marks, changes only through
            // updateValue.
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.AEB, 0, ItemStatus.Immediate, moveValue));
            updateButton();
        }

        private void btnAebNext_Click(object sender, EventArgs e)
        {
            if (cameraController == null)
                return;
            uint moveValue = 0;
            if ((cameraController.CameraModel.IsSupportAEBType) && (this.bracket_shots_num == 2))
            {
                if (cameraController.CameraModel.AEBracket == 0)
                {
                    // Mirror of btnAebPrev_Click. From 0 it sends bracket mode 2 and steps up.
                    // Afterwards, a type 2 bracket grows with next and a type 1 bracket shrinks
                    // with prev.
                    uint val = 2;
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)((int)EDSDK.PropID_AEBracketMode + (int)PropertyID.ProductDependentPropertyTop), 0, ItemStatus.Immediate, val));
                    moveValue = aebList.next();
                }
                else
                {
                    moveValue = (cameraController.CameraModel.AEBracketType == 2) ? aebList.next() : aebList.prev();
                }
            }
            else
            {
                moveValue = aebList.next();
            }
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.AEB, 0, ItemStatus.Immediate, moveValue));
            updateButton();
        }

        private void btnAebLast_Click(object sender, EventArgs e)
        {
            if (cameraController == null)
                return;
            // In two-shot AEB-type mode, updateButton hides these buttons and ProcessDialogKey
            // blocks their Shift keys.
            uint moveValue = aebList.last();
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.AEB, 0, ItemStatus.Immediate, moveValue));
            updateButton();
        }

        private void btnAebFirst_Click(object sender, EventArgs e)
        {
            if (cameraController == null)
                return;
            uint moveValue = aebList.first();
            Invalidate();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.AEB, 0, ItemStatus.Immediate, moveValue));
            updateButton();
        }

        /// <summary>
        /// Send the next or previous AEB value without redrawing or refreshing the buttons.
        /// </summary>
        private void nextAEB()
        {
            if (cameraController == null)
                return;
            uint moveValue = aebList.next();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.AEB, 0, ItemStatus.Immediate, moveValue));
        }

        private void prevAEB()
        {
            if (cameraController == null)
                return;
            uint moveValue = aebList.prev();
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.AEB, 0, ItemStatus.Immediate, moveValue));
        }
        #endregion

        /// <summary>ボタンの更新</summary>
        public void updateButton()
		{
            btnPrev.Enabled = propertyList.canPrev();
            btnNext.Enabled = propertyList.canNext();
            btnFirst.Enabled = propertyList.canFirst();
            btnLast.Enabled = propertyList.canLast();

            // AEBD is true when the camera reports an AEB type and two shots are set. The AEB Prev
            // and Next buttons then act as minus-side and plus-side buttons.
            bool AEBD = (this.bracket_shots_num == 2) && (cameraController.CameraModel.IsSupportAEBType) ? true : false;
            bool aebValueFlag = aebList.AvailableList != null && (aebList.AvailableList.Count > 0) ? true : false; 
            if (AEBD)
            {
                // Type 2 (plus side): minus is enabled while the list has values, and plus only
                // while the amount can still grow. Type 1 mirrors this, because its minus button
                // steps aebList forward. Any other type enables both whenever values exist.
                if (this.cameraController.CameraModel.AEBracketType == 2)
                {
                    btnAebPrev.Enabled = aebValueFlag;
                    btnAebNext.Enabled = aebList.canNext();
                }
                else if (this.cameraController.CameraModel.AEBracketType == 1)
                {
                    btnAebPrev.Enabled = aebList.canNext();
                    btnAebNext.Enabled = aebValueFlag;
                }
                else
                {
                    btnAebPrev.Enabled = aebValueFlag;
                    btnAebNext.Enabled = aebValueFlag;
                }
            }
            else
            {
                btnAebPrev.Enabled = aebList.canPrev();
                btnAebNext.Enabled = aebList.canNext();
            }

            if (AEBD)
            {
                // In this mode the AEB buttons take the compensation minus and plus images and
                // first/last are hidden. The else branch restores the AEB images and shows
                // first/last again.
                btnAebPrev.ImageNormal = CaptureResource.EU_SET_COMP_MINUS_N;
                btnAebPrev.ImageClicked = CaptureResource.EU_SET_COMP_MINUS_C;
                btnAebPrev.ImageDisabled = CaptureResource.EU_SET_COMP_MINUS_D;
                btnAebPrev.ImageFocused = CaptureResource.EU_SET_COMP_MINUS_N;
                btnAebPrev.ImageMouseOver = CaptureResource.EU_SET_COMP_MINUS_R;
                btnAebNext.ImageNormal = CaptureResource.EU_SET_COMP_PLUS_N;
                btnAebNext.ImageClicked = CaptureResource.EU_SET_COMP_PLUS_C;
                btnAebNext.ImageDisabled = CaptureResource.EU_SET_COMP_PLUS_D;
                btnAebNext.ImageFocused = CaptureResource.EU_SET_COMP_PLUS_N;
                btnAebNext.ImageMouseOver = CaptureResource.EU_SET_COMP_PLUS_R;
                btnAebLast.Visible = btnAebFirst.Visible = false;
            }
            else
            {
                btnAebPrev.ImageNormal = CaptureResource.EU_SET_AEB_MINUS_N;
                btnAebPrev.ImageClicked = CaptureResource.EU_SET_AEB_MINUS_C;
                btnAebPrev.ImageDisabled = CaptureResource.EU_SET_AEB_MINUS_D;
                btnAebPrev.ImageFocused = CaptureResource.EU_SET_AEB_MINUS_N;
                btnAebPrev.ImageMouseOver = CaptureResource.EU_SET_AEB_MINUS_R;
                btnAebNext.ImageNormal = CaptureResource.EU_SET_AEB_PLUS_N;
                btnAebNext.ImageClicked = CaptureResource.EU_SET_AEB_PLUS_C;
                btnAebNext.ImageDisabled = CaptureResource.EU_SET_AEB_PLUS_D;
                btnAebNext.ImageFocused = CaptureResource.EU_SET_AEB_PLUS_N;
                btnAebNext.ImageMouseOver = CaptureResource.EU_SET_AEB_PLUS_R;
                btnAebFirst.Enabled = aebList.canFirst();
                btnAebLast.Enabled = aebList.canLast();
                btnAebLast.Visible = btnAebFirst.Visible = true;
            }

            // Gives the form focus, so mouse-wheel and arrow-key input reach OnMouseWheel and
            // ProcessDialogKey after a button click.
            this.Focus();
		}

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Holding Shift routes the wheel to the AEB value, otherwise to compensation. A
            // positive Delta moves to the next value and a negative one to the previous, through
            // the same click handlers as the buttons.
            bool isAeb = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            bool canPrev = isAeb ? aebList.canPrev() : propertyList.canPrev();
            bool canNext = isAeb ? aebList.canNext() : propertyList.canNext();

            bool AEBD = (cameraController.CameraModel.IsSupportAEBType) && (this.bracket_shots_num == 2);
            canPrev = AEBD ? true : canPrev;
            canNext = AEBD ? true : canNext;

            if (e.Delta > 0)
            {
                // 値を1つ進める
                if (canNext)
                {
                    if (isAeb)
                    {
                        btnAebNext_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        btnNext_Click(this, EventArgs.Empty);
                    }
                }
            }
            else
            {
                // 値を1つ戻す
                if (canPrev)
                {
                    if (isAeb)
                    {
                        btnAebPrev_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        btnPrev_Click(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>上下左右キーの処理</summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
		{
            // Shift selects AEB, as with the wheel. Left and Right step to the previous or next
            // value and are always consumed. Down jumps to the first value and Up to the last, and
            // then both still go to the base handling.
            bool isAeb = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            bool canPrev = isAeb ? aebList.canPrev() : propertyList.canPrev();
            bool canNext = isAeb ? aebList.canNext() : propertyList.canNext();
            bool canFirst = isAeb ? aebList.canFirst() : propertyList.canFirst();
            bool canLast = isAeb ? aebList.canLast() : propertyList.canLast();

            bool AEBD = (cameraController.CameraModel.IsSupportAEBType) && (this.bracket_shots_num == 2);
            // With Shift held in two-shot AEB-type mode, Left and Right are always allowed and
            // first/last are blocked, matching the hidden first/last buttons.
            canPrev = (isAeb && AEBD) ? true : canPrev;
            canNext = (isAeb && AEBD) ? true : canNext;
            canFirst = (isAeb && AEBD) ? false : canFirst;
            canLast = (isAeb && AEBD) ? false : canLast;

            if ((keyData & Keys.KeyCode) == Keys.Left)
			{
				if (canPrev)
				{
                    if (isAeb)
                    {
                        btnAebPrev_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        btnPrev_Click(this, EventArgs.Empty);
                    }
                    
				}
				// Returning true tells WinForms the key was handled, so it gets no further dialog
				// processing.
				return true;
			}
			if ((keyData & Keys.KeyCode) == Keys.Right)
			{
				if (canNext)
				{
                    if (isAeb)
                    {
                        btnAebNext_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        btnNext_Click(this, EventArgs.Empty);
                    }
                    
				}
				return true;
			}
			if ((keyData & Keys.KeyCode) == Keys.Down)
			{
				if (canFirst)
				{
                    if (isAeb)
                    {
                        btnAebFirst_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        btnFirst_Click(this, EventArgs.Empty);
                    }
                    	
				}
			}
			if ((keyData & Keys.KeyCode) == Keys.Up)
			{
				if (canLast)
				{
                    if (isAeb)
                    {
                        btnAebLast_Click(this, EventArgs.Empty);
                    }
                    else{
                        btnLast_Click(this, EventArgs.Empty);
                    }
                    	
				}
			}
			return base.ProcessDialogKey(keyData);
		}

        /// <summary> マウスポインタがコントロールの境界外に移動したときのイベントハンドラです。</summary>
        /// <param name="sender"></param>	イベントを処理するオブジェクト
        /// <param name="e"></param>		EventArgsのEmptyフィールドは、イベントにイベント データが格納されていないことを示します
        private void CompAebDispArea_MouseLeave(object sender, System.EventArgs e)
        {
            // Leaving the area redraws the scale without the hover cursor.
            this.drawDispArea(System.Drawing.Point.Empty);
        }
        #endregion

        #region コンポーネント

        /// <summary>
        /// Disposed in Dispose only when non-null, and InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CustomControl.BitmapButton btnFirst;
        private CustomControl.BitmapButton btnPrev;
        private CustomControl.BitmapButton btnNext;
        private CustomControl.BitmapButton btnLast;
        private CustomControl.BitmapButton btnAebLast;
        private CustomControl.BitmapButton btnAebNext;
        private CustomControl.BitmapButton btnAebPrev;
        private CustomControl.BitmapButton btnAebFirst;
        private System.Windows.Forms.PictureBox CompAebDispArea;
        private System.Windows.Forms.PictureBox picComp;
        private System.Windows.Forms.PictureBox picAeb;
        private CustomControl.AntiAliasLabel compAebLabel;

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>コントロールの初期化</summary>
        private void InitializeComponent()
        {
            this.picAeb = new System.Windows.Forms.PictureBox();
            this.picComp = new System.Windows.Forms.PictureBox();
            this.CompAebDispArea = new System.Windows.Forms.PictureBox();
            this.btnAebFirst = new CustomControl.BitmapButton();
            this.btnFirst = new CustomControl.BitmapButton();
            this.btnAebPrev = new CustomControl.BitmapButton();
            this.btnPrev = new CustomControl.BitmapButton();
            this.btnAebNext = new CustomControl.BitmapButton();
            this.btnAebLast = new CustomControl.BitmapButton();
            this.btnNext = new CustomControl.BitmapButton();
            this.btnLast = new CustomControl.BitmapButton();
            this.compAebLabel = new CustomControl.AntiAliasLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picAeb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompAebDispArea)).BeginInit();
            this.SuspendLayout();
            // 
            // picAeb
            // 
            this.picAeb.Image = CaptureResource.EU_SET_AEB_N;
            this.picAeb.InitialImage = CaptureResource.EU_SET_AEB_N;
            this.picAeb.Location = new System.Drawing.Point(7, 70);
            this.picAeb.Name = "picAeb";
            this.picAeb.Size = new System.Drawing.Size(18, 18);
            this.picAeb.TabIndex = 10;
            this.picAeb.TabStop = false;
            // 
            // picComp
            // 
            this.picComp.Image = CaptureResource.EU_SET_COMP_N;
            this.picComp.InitialImage = CaptureResource.EU_SET_COMP_N;
            this.picComp.Location = new System.Drawing.Point(7, 51);
            this.picComp.Name = "picComp";
            this.picComp.Size = new System.Drawing.Size(18, 18);
            this.picComp.TabIndex = 10;
            this.picComp.TabStop = false;
            // 
            // CompAebDispArea
            // 
            this.CompAebDispArea.Location = new System.Drawing.Point(DISP_OFFSET_X, 27);
            this.CompAebDispArea.Name = "CompAebDispArea";
            this.CompAebDispArea.Size = new System.Drawing.Size(225, 62);
            this.CompAebDispArea.TabIndex = 9;
            this.CompAebDispArea.TabStop = false;
            this.CompAebDispArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CompAebDispArea_MouseDown);
            this.CompAebDispArea.MouseLeave += new System.EventHandler(this.CompAebDispArea_MouseLeave);
            this.CompAebDispArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CompAebDispArea_MouseMove);
            // 
            // btnAebFirst
            // 
            this.btnAebFirst.BackColor = System.Drawing.Color.Transparent;
            this.btnAebFirst.FlatAppearance.BorderSize = 0;
            this.btnAebFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAebFirst.ForeColor = System.Drawing.Color.Transparent;
            this.btnAebFirst.Image = null;
            this.btnAebFirst.ImageClicked = CaptureResource.EU_SET_AEB_MIN_C;
            this.btnAebFirst.ImageDisabled = CaptureResource.EU_SET_AEB_MIN_D;
            this.btnAebFirst.ImageFocused = CaptureResource.EU_SET_AEB_MIN_N;
            this.btnAebFirst.ImageMask = null;
            this.btnAebFirst.ImageMouseOver = CaptureResource.EU_SET_AEB_MIN_R;
            this.btnAebFirst.ImageNormal = CaptureResource.EU_SET_AEB_MIN_N;
            this.btnAebFirst.Location = new System.Drawing.Point(27, 70);
            this.btnAebFirst.Name = "btnAebFirst";
            this.btnAebFirst.Size = new System.Drawing.Size(26, 18);
            this.btnAebFirst.TabIndex = 7;
            this.btnAebFirst.TabStop = false;
            this.btnAebFirst.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAebFirst.TransparentColor = System.Drawing.Color.Empty;
            this.btnAebFirst.UseVisualStyleBackColor = true;
            this.btnAebFirst.Click += new System.EventHandler(this.btnAebFirst_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.BackColor = System.Drawing.Color.Transparent;
            this.btnFirst.FlatAppearance.BorderSize = 0;
            this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirst.ForeColor = System.Drawing.Color.Transparent;
            this.btnFirst.Image = null;
            this.btnFirst.ImageClicked = CaptureResource.EU_SET_COMP_MIN_C;
            this.btnFirst.ImageDisabled = CaptureResource.EU_SET_COMP_MIN_D;
            this.btnFirst.ImageFocused = CaptureResource.EU_SET_COMP_MIN_N;
            this.btnFirst.ImageMask = null;
            this.btnFirst.ImageMouseOver = CaptureResource.EU_SET_COMP_MIN_R;
            this.btnFirst.ImageNormal = CaptureResource.EU_SET_COMP_MIN_N;
            this.btnFirst.Location = new System.Drawing.Point(27, 51);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(26, 18);
            this.btnFirst.TabIndex = 7;
            this.btnFirst.TabStop = false;
            this.btnFirst.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnFirst.TransparentColor = System.Drawing.Color.Empty;
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnAebPrev
            // 
            this.btnAebPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnAebPrev.FlatAppearance.BorderSize = 0;
            this.btnAebPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAebPrev.ForeColor = System.Drawing.Color.Transparent;
            this.btnAebPrev.Image = null;
            this.btnAebPrev.ImageClicked = CaptureResource.EU_SET_AEB_MINUS_C;
            this.btnAebPrev.ImageDisabled = CaptureResource.EU_SET_AEB_MINUS_D;
            this.btnAebPrev.ImageFocused = CaptureResource.EU_SET_AEB_MINUS_N;
            this.btnAebPrev.ImageMask = null;
            this.btnAebPrev.ImageMouseOver = CaptureResource.EU_SET_AEB_MINUS_R;
            this.btnAebPrev.ImageNormal = CaptureResource.EU_SET_AEB_MINUS_N;
            this.btnAebPrev.Location = new System.Drawing.Point(55, 70);
            this.btnAebPrev.Name = "btnAebPrev";
            this.btnAebPrev.Size = new System.Drawing.Size(26, 18);
            this.btnAebPrev.TabIndex = 8;
            this.btnAebPrev.TabStop = false;
            this.btnAebPrev.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAebPrev.TransparentColor = System.Drawing.Color.Empty;
            this.btnAebPrev.UseVisualStyleBackColor = true;
            this.btnAebPrev.Click += new System.EventHandler(this.btnAebPrev_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnPrev.FlatAppearance.BorderSize = 0;
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrev.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrev.Image = null;
            this.btnPrev.ImageClicked = CaptureResource.EU_SET_COMP_MINUS_C;
            this.btnPrev.ImageDisabled = CaptureResource.EU_SET_COMP_MINUS_D;
            this.btnPrev.ImageFocused = CaptureResource.EU_SET_COMP_MINUS_N;
            this.btnPrev.ImageMask = null;
            this.btnPrev.ImageMouseOver = CaptureResource.EU_SET_COMP_MINUS_R;
            this.btnPrev.ImageNormal = CaptureResource.EU_SET_COMP_MINUS_N;
            this.btnPrev.Location = new System.Drawing.Point(55, 51);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(26, 18);
            this.btnPrev.TabIndex = 8;
            this.btnPrev.TabStop = false;
            this.btnPrev.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPrev.TransparentColor = System.Drawing.Color.Empty;
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnAebNext
            // 
            this.btnAebNext.BackColor = System.Drawing.Color.Transparent;
            this.btnAebNext.FlatAppearance.BorderSize = 0;
            this.btnAebNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAebNext.ForeColor = System.Drawing.Color.Transparent;
            this.btnAebNext.Image = null;
            this.btnAebNext.ImageClicked = CaptureResource.EU_SET_AEB_PLUS_C;
            this.btnAebNext.ImageDisabled = CaptureResource.EU_SET_AEB_PLUS_D;
            this.btnAebNext.ImageFocused = CaptureResource.EU_SET_AEB_PLUS_N;
            this.btnAebNext.ImageMask = null;
            this.btnAebNext.ImageMouseOver = CaptureResource.EU_SET_AEB_PLUS_R;
            this.btnAebNext.ImageNormal = CaptureResource.EU_SET_AEB_PLUS_N;
            this.btnAebNext.Location = new System.Drawing.Point(310, 70);
            this.btnAebNext.Name = "btnAebNext";
            this.btnAebNext.Size = new System.Drawing.Size(26, 18);
            this.btnAebNext.TabIndex = 5;
            this.btnAebNext.TabStop = false;
            this.btnAebNext.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAebNext.TransparentColor = System.Drawing.Color.Empty;
            this.btnAebNext.UseVisualStyleBackColor = true;
            this.btnAebNext.Click += new System.EventHandler(this.btnAebNext_Click);
            // 
            // btnAebLast
            // 
            this.btnAebLast.BackColor = System.Drawing.Color.Transparent;
            this.btnAebLast.FlatAppearance.BorderSize = 0;
            this.btnAebLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAebLast.ForeColor = System.Drawing.Color.Transparent;
            this.btnAebLast.Image = null;
            this.btnAebLast.ImageClicked = CaptureResource.EU_SET_AEB_MAX_C;
            this.btnAebLast.ImageDisabled = CaptureResource.EU_SET_AEB_MAX_D;
            this.btnAebLast.ImageFocused = CaptureResource.EU_SET_AEB_MAX_N;
            this.btnAebLast.ImageMask = null;
            this.btnAebLast.ImageMouseOver = CaptureResource.EU_SET_AEB_MAX_R;
            this.btnAebLast.ImageNormal = CaptureResource.EU_SET_AEB_MAX_N;
            this.btnAebLast.Location = new System.Drawing.Point(338, 70);
            this.btnAebLast.Name = "btnAebLast";
            this.btnAebLast.Size = new System.Drawing.Size(26, 18);
            this.btnAebLast.TabIndex = 6;
            this.btnAebLast.TabStop = false;
            this.btnAebLast.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAebLast.TransparentColor = System.Drawing.Color.Empty;
            this.btnAebLast.UseVisualStyleBackColor = true;
            this.btnAebLast.Click += new System.EventHandler(this.btnAebLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ForeColor = System.Drawing.Color.Transparent;
            this.btnNext.Image = null;
            this.btnNext.ImageClicked = CaptureResource.EU_SET_COMP_PLUS_C;
            this.btnNext.ImageDisabled = CaptureResource.EU_SET_COMP_PLUS_D;
            this.btnNext.ImageFocused = CaptureResource.EU_SET_COMP_PLUS_N;
            this.btnNext.ImageMask = null;
            this.btnNext.ImageMouseOver = CaptureResource.EU_SET_COMP_PLUS_R;
            this.btnNext.ImageNormal = CaptureResource.EU_SET_COMP_PLUS_N;
            this.btnNext.Location = new System.Drawing.Point(310, 51);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(26, 18);
            this.btnNext.TabIndex = 5;
            this.btnNext.TabStop = false;
            this.btnNext.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnNext.TransparentColor = System.Drawing.Color.Empty;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.BackColor = System.Drawing.Color.Transparent;
            this.btnLast.FlatAppearance.BorderSize = 0;
            this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLast.ForeColor = System.Drawing.Color.Transparent;
            this.btnLast.Image = null;
            this.btnLast.ImageClicked = CaptureResource.EU_SET_COMP_MAX_C;
            this.btnLast.ImageDisabled = CaptureResource.EU_SET_COMP_MAX_D;
            this.btnLast.ImageFocused = CaptureResource.EU_SET_COMP_MAX_N;
            this.btnLast.ImageMask = null;
            this.btnLast.ImageMouseOver = CaptureResource.EU_SET_COMP_MAX_R;
            this.btnLast.ImageNormal = CaptureResource.EU_SET_COMP_MAX_N;
            this.btnLast.Location = new System.Drawing.Point(338, 51);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(26, 18);
            this.btnLast.TabIndex = 6;
            this.btnLast.TabStop = false;
            this.btnLast.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnLast.TransparentColor = System.Drawing.Color.Empty;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // compAebLabel
            // 
            this.compAebLabel.ForeColor = System.Drawing.Color.White;
            this.compAebLabel.Location = new System.Drawing.Point(7, 7);
            this.compAebLabel.Name = "compAebLabel";
            this.compAebLabel.Size = new System.Drawing.Size(357, 16);
            this.compAebLabel.TabIndex = 35;
            this.compAebLabel.Text = "antiAliasLabel1";
            this.compAebLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.compAebLabel.UseCompatibleTextRendering = true;
            // 
            // OLCSetExposureCompAEBracket
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(371, 96);
            this.Controls.Add(this.compAebLabel);
            this.Controls.Add(this.picAeb);
            this.Controls.Add(this.picComp);
            this.Controls.Add(this.CompAebDispArea);
            this.Controls.Add(this.btnAebFirst);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnAebPrev);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnAebNext);
            this.Controls.Add(this.btnAebLast);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnLast);
            this.DoubleBuffered = true;
            this.Name = "OLCSetExposureCompAEBracket";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OLCSetExposureCompAEBracket_Closed);
            this.Load += new System.EventHandler(this.OLCSetExposureCompAEBracket_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAeb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picComp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompAebDispArea)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion


    
        /// <summary>Data size of the values this pop-up sends (a uint).</summary>
        private static class ItemStatus { public const int Immediate = 4; }
    }
}
