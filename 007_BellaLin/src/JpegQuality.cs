/*
 * Shows a screen of JPEG quality pickers, one per image size, and keeps them in step with a camera
 * model through a CameraController. setCameraController must run first: it subscribes updateValue
 * and updateList to model events and chooses which set of pickers is visible from
 * TypeOfJpegQuality. Model updates for the quality property are moved onto the UI thread and then
 * routed by their Param to the matching picker. A picker's ValueChanged goes the other way and
 * becomes a "setproperty" action carrying that picker's Param. BackToMenu is raised by the return
 * button, or when the type 1 layout has nothing left to choose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CustomControl;

namespace BellaLin {
	/// <summary>
	/// JpegQualityクラスの概要の説明です
	/// </summary>
	public class JpegQuality : UserControl {

		// Jpeg画質のプロパティID
		private const uint PROPID_JPEG_QUALITY = 0x101;

		// Jpeg画質のパラメータ
		private const int PARAM_LARGE = 0;
		/// <summary>
		/// Each picker is tied to one Param value. updateValue maps Param to picker and
		/// jpegPickerClicked maps picker back to Param, so a new picker needs a constant and an
		/// entry in both methods.
		/// </summary>
		private const int PARAM_MIDDLE = 1;
		private const int PARAM_SMALL = 2;
		private const int PARAM_MIDDLE1 = 5;
		private const int PARAM_MIDDLE2 = 6;
		private const int PARAM_SMALL1 = 14;
		private const int PARAM_SMALL2 = 15;

		// コントローラ
		private CameraController cameraController = null;
		
		/// <summary>
		/// コンポーネント デザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private JpegQualityPicker jpegLarge;
		private JpegQualityPicker jpegMiddle1;
		private JpegQualityPicker jpegMiddle2;
		private JpegQualityPicker jpegSmall;
		private PictureBox pictureBoxScaleValue;
		private AntiAliasLabel labelTitle;
		private CameraSettingTextBox btnReturn;
		private Panel panel1;
		private Panel panel2;
		private JpegQualityPicker jpegMiddle;
		private JpegQualityPicker jpegSmall2;
		private JpegQualityPicker jpegSmall1;

		/// <summary>
		/// Raised by the return button and by updateList; both check for subscribers first.
		/// </summary>
		public event EventHandler BackToMenu;
		
		/// <summary>
		/// JpegQualityクラスのデフォルト コンストラクタです。
		/// </summary>
		public JpegQuality()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			if (pictureBoxScaleValue.Image != null) {
				((Bitmap)pictureBoxScaleValue.Image).MakeTransparent(Color.Magenta);
			}

			// All seven pickers share one handler, which tells them apart by comparing sender
			// against each field.
			jpegLarge.ValueChanged += new EventHandler(this.jpegPickerClicked);
			jpegMiddle1.ValueChanged += new EventHandler(this.jpegPickerClicked);
			jpegMiddle2.ValueChanged += new EventHandler(this.jpegPickerClicked);
			jpegSmall.ValueChanged += new EventHandler(this.jpegPickerClicked);
			jpegMiddle.ValueChanged += new EventHandler(this.jpegPickerClicked);
			jpegSmall1.ValueChanged += new EventHandler(this.jpegPickerClicked);
			jpegSmall2.ValueChanged += new EventHandler(this.jpegPickerClicked);
		}
		
		//	コントローラのセット
		//		引数		camereController	カメラコントローラ
		//		戻り値		なし
		public void setCameraController(CameraController cameraController) {
			this.cameraController = cameraController;
			// The handlers are attached here because the model is known only at this point. Until
			// this call, jpegPickerClicked sends nothing and updateList never runs.
			cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
			cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);

			if (cameraController.CameraModel.Hdr2gSetting != 0xFFFFFFFFu) {
				// Jpeg画質を HEIF 画質に差し替え
				labelTitle.Text = StringTable.STR_JPEG_HEIF_QUALITY;
			}

			// Type 1 shows Large, Middle, Small1 and Small2, and any other type shows Large,
			// Middle1, Middle2 and Small. Large is visible in both.
			if (cameraController.CameraModel.TypeOfJpegQuality == 1) {
				jpegLarge.Visible = true;
				jpegMiddle1.Visible = false;
				jpegMiddle2.Visible = false;
				jpegSmall.Visible = false;
				jpegMiddle.Visible = true;
				jpegSmall1.Visible = true;
				jpegSmall2.Visible = true;
			} else {
				jpegLarge.Visible = true;
				jpegMiddle1.Visible = true;
				jpegMiddle2.Visible = true;
				jpegSmall.Visible = true;
				jpegMiddle.Visible = false;
				jpegSmall1.Visible = false;
				jpegSmall2.Visible = false;
			}
		}
		
		//	値を更新
		//		引数		sender		イベント発行元
		//					e			イベント引数
		//		戻り値		なし
		private void updateValue(object sender, PropertyChangedEventArgs e) {
			//	Jpeg画質の情報が更新された
			if (e.PropertyID == PROPID_JPEG_QUALITY) {
				//	呼び出し先のスレッドを切り換える
				if (this.InvokeRequired) {
					// Re-posts the same sender and args to the UI thread and returns. The rerun
					// passes the InvokeRequired check and falls through to the updates below.
					this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
					return;
				}
				// A null Data carries no value, so the pickers keep what they show.
				if (e.Data == null) {
					return;
				}

				// The Param constants are distinct, so at most one branch matches, and a Param
				// none of them uses is ignored. Invalidate is needed because setting Value only
				// stores the number.
				if (e.Param == PARAM_LARGE) {
					jpegLarge.Value = (uint)e.Data;
					jpegLarge.Invalidate();
				}
				if (e.Param == PARAM_MIDDLE1) {
					jpegMiddle1.Value = (uint)e.Data;
					jpegMiddle1.Invalidate();
				}
				if (e.Param == PARAM_MIDDLE2) {
					jpegMiddle2.Value = (uint)e.Data;
					jpegMiddle2.Invalidate();
				}
				if (e.Param == PARAM_SMALL) {
					jpegSmall.Value = (uint)e.Data;
					jpegSmall.Invalidate();
				}
				if (e.Param == PARAM_MIDDLE) {
					jpegMiddle.Value = (uint)e.Data;
					jpegMiddle.Invalidate();
				}
				if (e.Param == PARAM_SMALL1) {
					jpegSmall1.Value = (uint)e.Data;
					jpegSmall1.Invalidate();
				}
				if (e.Param == PARAM_SMALL2) {
					jpegSmall2.Value = (uint)e.Data;
					jpegSmall2.Invalidate();
				}
			}
		}
		
		//	リストの更新
		//		引数		sender		イベント発行元
		//					e			イベント引数
		//		戻り値		なし
		private void updateList(object sender, PropertyDescChangedEventArgs e) {
			//	Jpeg画質の情報が更新された
			if (e.PropertyID == PROPID_JPEG_QUALITY) {
				//	呼び出し先のスレッドを切り換える
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new object[] { sender, e });
					return;
				}
				// The four descriptors checked belong to the pickers visible when
				// TypeOfJpegQuality is 1. If none of them offers two or more elements, the screen
				// is left through BackToMenu.
				if (cameraController.CameraModel.TypeOfJpegQuality == 1 &&
					cameraController.CameraModel.JpegQualityDescLarge.NumElements < 2 &&
					cameraController.CameraModel.JpegQualityDescMiddle.NumElements < 2 &&
					cameraController.CameraModel.JpegQualityDescSmall1.NumElements < 2 &&
					cameraController.CameraModel.JpegQualityDescSmall2.NumElements < 2 &&
					BackToMenu != null) {
					BackToMenu(this, EventArgs.Empty);
				}
			}
		}
		
		//	値を更新
		//		引数		sender		イベント発行元
		//					e			イベント引数
		//		戻り値		なし
		private void jpegPickerClicked(object sender, EventArgs e) {
			// Starts at 0, the same as PARAM_LARGE, and is overwritten by whichever comparison
			// matches the sender.
			int property = 0;
			JpegQualityPicker jpegPicker = (JpegQualityPicker)sender;

			if (jpegPicker == jpegLarge) {
				property = PARAM_LARGE;
			}
			if (jpegPicker == jpegMiddle1) {
				property = PARAM_MIDDLE1;
			}
			if (jpegPicker == jpegMiddle2) {
				property = PARAM_MIDDLE2;
			}
			if (jpegPicker == jpegSmall) {
				property = PARAM_SMALL;
			}
			if (jpegPicker == jpegMiddle) {
				property = PARAM_MIDDLE;
			}
			if (jpegPicker == jpegSmall1) {
				property = PARAM_SMALL1;
			}
			if (jpegPicker == jpegSmall2) {
				property = PARAM_SMALL2;
			}

			if (cameraController != null) {
				// ClickedValue is read while the picker's valueF still holds the chosen step,
				// because the picker clears it only after raising ValueChanged. The picker's own
				// Value is not changed here; it moves when the camera reports back through
				// updateValue.
				cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROPID_JPEG_QUALITY, property, 4, jpegPicker.ClickedValue));
			}
		}

		private void btnReturn_Click(object sender, EventArgs e) {
			if (BackToMenu != null) {
				BackToMenu(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JpegQuality));
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnReturn = new CameraSettingTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxScaleValue = new System.Windows.Forms.PictureBox();
            this.jpegLarge = new BellaLin.JpegQualityPicker();
            this.jpegMiddle1 = new BellaLin.JpegQualityPicker();
            this.jpegSmall = new BellaLin.JpegQualityPicker();
            this.jpegMiddle2 = new BellaLin.JpegQualityPicker();
            this.labelTitle = new CustomControl.AntiAliasLabel();
            this.jpegMiddle = new BellaLin.JpegQualityPicker();
            this.jpegSmall2 = new BellaLin.JpegQualityPicker();
            this.jpegSmall1 = new BellaLin.JpegQualityPicker();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScaleValue)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.panel2.BackgroundImage = CameraSettingResource.EU_CAM_SET__A_BOTTOM;
            this.panel2.Controls.Add(this.btnReturn);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.btnReturn.DrawEdge = true;
            this.btnReturn.FocusColor = System.Drawing.Color.FromArgb(218, 38, 39);
            this.btnReturn.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnReturn, "btnReturn");
            this.btnReturn.MouseOverColor = System.Drawing.Color.Empty;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.panel1.BackgroundImage = CameraSettingResource.EU_CAM_SET_A_BACK;
            this.panel1.Controls.Add(this.jpegMiddle);
            this.panel1.Controls.Add(this.jpegSmall2);
            this.panel1.Controls.Add(this.jpegSmall1);
            this.panel1.Controls.Add(this.pictureBoxScaleValue);
            this.panel1.Controls.Add(this.jpegLarge);
            this.panel1.Controls.Add(this.jpegMiddle1);
            this.panel1.Controls.Add(this.jpegSmall);
            this.panel1.Controls.Add(this.jpegMiddle2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBoxScaleValue
            // 
            this.pictureBoxScaleValue.Image = CameraSettingResource.EU_JPEGQ_SCALE_VAL;
            resources.ApplyResources(this.pictureBoxScaleValue, "pictureBoxScaleValue");
            this.pictureBoxScaleValue.Name = "pictureBoxScaleValue";
            this.pictureBoxScaleValue.TabStop = false;
            // 
            // jpegLarge
            // 
            this.jpegLarge.BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.jpegLarge.JpegQualityFine = CameraSettingResource.EU_JPEGQ_FINE;
            this.jpegLarge.JpegQualityNormal = CameraSettingResource.EU_JPEGQ_NORMAL;
            this.jpegLarge.JpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
            this.jpegLarge.JpegSize = CameraSettingResource.EU_JPEGQ_SIZE_L;
            resources.ApplyResources(this.jpegLarge, "jpegLarge");
            this.jpegLarge.Name = "jpegLarge";
            this.jpegLarge.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.jpegLarge.PointMouseOver = CameraSettingResource.EU_JPEGQ_MARK_R;
            this.jpegLarge.PointNormal = CameraSettingResource.EU_JPEGQ_MARK_N;
            this.jpegLarge.Value = ((uint)(0u));
            // 
            // jpegMiddle1
            // 
            this.jpegMiddle1.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.jpegMiddle1.JpegQualityFine = CameraSettingResource.EU_JPEGQ_FINE;
            this.jpegMiddle1.JpegQualityNormal = CameraSettingResource.EU_JPEGQ_NORMAL;
            this.jpegMiddle1.JpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
            this.jpegMiddle1.JpegSize = CameraSettingResource.EU_JPEGQ_SIZE_M1;
            resources.ApplyResources(this.jpegMiddle1, "jpegMiddle1");
            this.jpegMiddle1.Name = "jpegMiddle1";
            this.jpegMiddle1.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.jpegMiddle1.PointMouseOver = CameraSettingResource.EU_JPEGQ_MARK_R;
            this.jpegMiddle1.PointNormal = CameraSettingResource.EU_JPEGQ_MARK_N;
            this.jpegMiddle1.Value = ((uint)(0u));
            // 
            // jpegSmall
            // 
            this.jpegSmall.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.jpegSmall.JpegQualityFine = CameraSettingResource.EU_JPEGQ_FINE;
            this.jpegSmall.JpegQualityNormal = CameraSettingResource.EU_JPEGQ_NORMAL;
            this.jpegSmall.JpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
            this.jpegSmall.JpegSize = CameraSettingResource.EU_JPEGQ_SIZE_S;
            resources.ApplyResources(this.jpegSmall, "jpegSmall");
            this.jpegSmall.Name = "jpegSmall";
            this.jpegSmall.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.jpegSmall.PointMouseOver = CameraSettingResource.EU_JPEGQ_MARK_R;
            this.jpegSmall.PointNormal = CameraSettingResource.EU_JPEGQ_MARK_N;
            this.jpegSmall.Value = ((uint)(0u));
            // 
            // jpegMiddle2
            // 
            this.jpegMiddle2.BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.jpegMiddle2.JpegQualityFine = CameraSettingResource.EU_JPEGQ_FINE;
            this.jpegMiddle2.JpegQualityNormal = CameraSettingResource.EU_JPEGQ_NORMAL;
            this.jpegMiddle2.JpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
            this.jpegMiddle2.JpegSize = CameraSettingResource.EU_JPEGQ_SIZE_M2;
            resources.ApplyResources(this.jpegMiddle2, "jpegMiddle2");
            this.jpegMiddle2.Name = "jpegMiddle2";
            this.jpegMiddle2.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.jpegMiddle2.PointMouseOver = CameraSettingResource.EU_JPEGQ_MARK_R;
            this.jpegMiddle2.PointNormal = CameraSettingResource.EU_JPEGQ_MARK_N;
            this.jpegMiddle2.Value = ((uint)(0u));
            // 
            // labelTitle
            // 
            this.labelTitle.Image = CameraSettingResource.EU_SET_BAR_TITLE;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.UseCompatibleTextRendering = true;
            // 
            // jpegMiddle
            // 
            this.jpegMiddle.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.jpegMiddle.JpegQualityFine = CameraSettingResource.EU_JPEGQ_FINE;
            this.jpegMiddle.JpegQualityNormal = CameraSettingResource.EU_JPEGQ_NORMAL;
            this.jpegMiddle.JpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
            this.jpegMiddle.JpegSize = CameraSettingResource.EU_JPEGQ_SIZE_M;
            resources.ApplyResources(this.jpegMiddle, "jpegMiddle");
            this.jpegMiddle.Name = "jpegMiddle";
            this.jpegMiddle.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.jpegMiddle.PointMouseOver = CameraSettingResource.EU_JPEGQ_MARK_R;
            this.jpegMiddle.PointNormal = CameraSettingResource.EU_JPEGQ_MARK_N;
            this.jpegMiddle.Value = ((uint)(0u));
            // 
            // jpegSmall2
            // 
            this.jpegSmall2.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.jpegSmall2.JpegQualityFine = CameraSettingResource.EU_JPEGQ_FINE;
            this.jpegSmall2.JpegQualityNormal = CameraSettingResource.EU_JPEGQ_NORMAL;
            this.jpegSmall2.JpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
            this.jpegSmall2.JpegSize = CameraSettingResource.EU_JPEGQ_SIZE_S2;
            resources.ApplyResources(this.jpegSmall2, "jpegSmall2");
            this.jpegSmall2.Name = "jpegSmall2";
            this.jpegSmall2.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.jpegSmall2.PointMouseOver = CameraSettingResource.EU_JPEGQ_MARK_R;
            this.jpegSmall2.PointNormal = CameraSettingResource.EU_JPEGQ_MARK_N;
            this.jpegSmall2.Value = ((uint)(0u));
            // 
            // jpegSmall1
            // 
            this.jpegSmall1.BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            this.jpegSmall1.JpegQualityFine = CameraSettingResource.EU_JPEGQ_FINE;
            this.jpegSmall1.JpegQualityNormal = CameraSettingResource.EU_JPEGQ_NORMAL;
            this.jpegSmall1.JpegScale = CameraSettingResource.EU_JPEGQ_SCALE;
            this.jpegSmall1.JpegSize = CameraSettingResource.EU_JPEGQ_SIZE_S1;
            resources.ApplyResources(this.jpegSmall1, "jpegSmall1");
            this.jpegSmall1.Name = "jpegSmall1";
            this.jpegSmall1.PointClick = CameraSettingResource.EU_JPEGQ_MARK_C;
            this.jpegSmall1.PointMouseOver = CameraSettingResource.EU_JPEGQ_MARK_R;
            this.jpegSmall1.PointNormal = CameraSettingResource.EU_JPEGQ_MARK_N;
            this.jpegSmall1.Value = ((uint)(0u));
            // 
            // JpegQuality
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelTitle);
            resources.ApplyResources(this, "$this");
            this.Name = "JpegQuality";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScaleValue)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
