/*
 * Manages a single power-zoom control dialog for the live view. dispPZADlg creates the dialog
 * once, passes it the camera controller, centres it on a given point and makes the main form its
 * owner. The dialog's key presses come back out through keyDownEventHandler and keyUpEventHandler,
 * while ExternKeyDown and ExternKeyUp push outside keys into it. closePZADlg closes and disposes
 * the dialog, and Dispose calls it.
 */
using CustomControl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
    public class LvPZControl : UserControl {
        private LvPZCtrlDlg lvPZCtrlDlg;
        private CameraController cameraController;
        private IContainer components;
        private Panel panel1;
        private BitmapButton pzButton;

        public event KeyEventHandler keyDownEventHandler = null;
        public event KeyEventHandler keyUpEventHandler = null;

        public LvPZControl() {
            this.InitializeComponent();
        }

        public void setCameraController(CameraController cameraController) {
            this.cameraController = cameraController;
        }

        /// <summary>
        /// ダイアログ上で押されたキーイベントに対応する処理
        /// </summary>
        /// <param name="e"></param>
        public void ExternKeyDown(object sender, KeyEventArgs e) {
            //ダイアログが表示されていれば，キーイベントをダイアログに渡す
            if(this.lvPZCtrlDlg != null && this.lvPZCtrlDlg.Visible) {
                this.lvPZCtrlDlg.ExternKeyDown(sender, e);
            }
        }
        /// <summary>
        /// ダイアログ上で離されたキーイベントに対応する処理
        /// </summary>
        /// <param name="e"></param>
        public void ExternKeyUp(object sender, KeyEventArgs e) {
            //ダイアログが表示されていれば，キーイベントをダイアログに渡す
            if (this.lvPZCtrlDlg != null && this.lvPZCtrlDlg.Visible) {
                this.lvPZCtrlDlg.ExternKeyUp(sender, e);
            }
        }
        private void handleKeyDownEvent(object sender, KeyEventArgs e) {
            if(this.keyDownEventHandler != null) {
                // Re-raises the dialog's key-down to this control's subscribers, or does nothing
                // when none are attached.
                this.keyDownEventHandler(sender, e);
            }
        }
        private void handleKeyUpEvent(object sender, KeyEventArgs e) {
            if (this.keyUpEventHandler != null) {
                this.keyUpEventHandler(sender, e);
            }
        }

        public void dispPZADlg(Form parentForm, Point dispPoint) {
            // While a live dialog exists, a second call only brings it forward; no new dialog is
            // made and the analytics flag is not set again.
            if (this.lvPZCtrlDlg != null && !this.lvPZCtrlDlg.IsDisposed) {
                this.lvPZCtrlDlg.BringToFront();
                return;
            }

            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.PowerZoomControl);

            this.lvPZCtrlDlg = new LvPZCtrlDlg();

            //ダイアログにCameraControllerを登録する これ以降，lvPZCtrlDlgではＵＩイベント以外でもよみだしが可能
            if(this.cameraController != null) {
                // The controller is handed over only at creation, so setCameraController called
                // later does not reach a dialog that is already open.
                this.lvPZCtrlDlg.setCameraController(this.cameraController);
            }
            this.lvPZCtrlDlg.keyDownEventHandler += this.handleKeyDownEvent;
            this.lvPZCtrlDlg.keyUpEventHandler += this.handleKeyUpEvent;

            // Centres the dialog on dispPoint: a point of (500,300) and a size of 200x100 give a
            // location of (400,250).
            this.lvPZCtrlDlg.Location = new Point(dispPoint.X - this.lvPZCtrlDlg.Size.Width / 2, dispPoint.Y - this.lvPZCtrlDlg.Size.Height / 2);
            
            //メインフォームをオーナーに設定する
            this.lvPZCtrlDlg.Owner = parentForm;
            this.lvPZCtrlDlg.Show();
        }

        public void closePZADlg() {
            if (this.lvPZCtrlDlg != null && !this.lvPZCtrlDlg.IsDisposed) {
                this.lvPZCtrlDlg.Close();
                // The field still holds the disposed dialog, so the next dispPZADlg call sees
                // IsDisposed and builds a new one.
                this.lvPZCtrlDlg.Dispose();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                this.closePZADlg();
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pzButton = new CustomControl.BitmapButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.pzButton);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(35, 20);
            this.panel1.TabIndex = 0;
            // 
            // pzButton
            // 
            this.pzButton.BackColor = System.Drawing.Color.Transparent;
            this.pzButton.FlatAppearance.BorderSize = 0;
            this.pzButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pzButton.ForeColor = System.Drawing.Color.Transparent;
            this.pzButton.Image = null;
            this.pzButton.ImageClicked = null;
            this.pzButton.ImageDisabled = null;
            this.pzButton.ImageFocused = null;
            this.pzButton.ImageMask = null;
            this.pzButton.ImageMouseOver = null;
            this.pzButton.ImageNormal = null;
            this.pzButton.Location = new System.Drawing.Point(0, 0);
            this.pzButton.Name = "pzButton";
            this.pzButton.Size = new System.Drawing.Size(36, 23);
            this.pzButton.TabIndex = 1;
            this.pzButton.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.pzButton.TransparentColor = System.Drawing.Color.Empty;
            this.pzButton.UseVisualStyleBackColor = false;
            // 
            // LvPZControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Name = "LvPZControl";
            this.Size = new System.Drawing.Size(36, 23);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
