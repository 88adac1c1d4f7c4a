/*
 * A base form for capture windows that keeps a camera controller and listens to its camera model's
 * error and warning events, moving each callback onto the UI thread. After the form has started
 * closing, a session-not-open warning sends a "UIUnLock" action to the controller.
 * setCameraController must run before the form closes, because OnClosed reads the controller
 * without a null check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin {
	/// <summary>
	/// CaptureBase の概要の説明です。
	/// </summary>
	public class CaptureBase : System.Windows.Forms.Form {

		#region メンバ変数
		protected CameraController cameraController;
		private System.ComponentModel.IContainer components;
		#endregion


		#region コンストラクタ
		public CaptureBase() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Lets the form see key events before its child controls do.
			KeyPreview = true;
		}
		#endregion


		#region メソッド

		/// <summary>
		/// Overrides that skip this base call leave cameraController unset and the handlers
		/// unattached.
		/// </summary>
		public virtual void setCameraController(CameraController cameraController) {
			this.cameraController = cameraController;
			this.cameraController.CameraModel.Error += new ErrorEventHandler(cameraError);
			this.cameraController.CameraModel.Warning += new WarningEventHandler(cameraWarning);
		}


		#endregion

		#region イベントリスナ

		private void cameraError(object sender, ErrorEventArgs e) {
			if (this.InvokeRequired) {
				this.BeginInvoke(new ErrorEventHandler(cameraError), new object[] { sender, e });
				return;
			}
		}

		/// <summary>
		/// Only OnClosing sets this, and nothing here clears it, so a cancelled close still leaves
		/// later session-not-open warnings unlocking the UI.
		/// </summary>
		private bool terminateApp;

		private void cameraWarning(object sender, WarningEventArgs e) {

			// Camera events may arrive on a non-UI thread; BeginInvoke re-enters this handler on
			// the form's thread with the same arguments and returns without waiting.
			if (this.InvokeRequired) {
				this.BeginInvoke(new WarningEventHandler(cameraWarning), new object[] { sender, e });
				return;
			}

			/* CamCtrlS-117
			 * BellaLinから終了(クローズボタンを押下)するとき、電源切っておかないと閉じない */
			if (e.WarningCode == EDSDK.EDS_ERR_SESSION_NOT_OPEN && terminateApp == true) {
				cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
				return;
			}


		}
		#endregion

		protected override void OnClosing(CancelEventArgs e) {
			// From the first request to close on, a session-not-open warning unlocks the UI, so
			// the close can go on.
			terminateApp = true;
			base.OnClosing(e);
		}

		protected override void OnClosed(EventArgs e) {
			// The camera outlives this window: its errors and warnings no longer come here.
			this.cameraController.CameraModel.Error -= new ErrorEventHandler(cameraError);
			this.cameraController.CameraModel.Warning -= new WarningEventHandler(cameraWarning);
			base.OnClosed(e);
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
			this.ClientSize = new System.Drawing.Size(260, 266);
			this.KeyPreview = true;
			this.Name = "CaptureBase";
			this.Text = "CaptureBase";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
