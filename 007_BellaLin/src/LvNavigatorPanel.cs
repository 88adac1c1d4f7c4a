/*
 * Draws a small navigator that shows where the zoomed live-view area sits within the whole camera
 * image. Each frame reaches OnUpdateImage, which moves to the UI thread, shows or hides the panel
 * by zoom factor, and then redraws. drawNavigator scales every coordinate by
 * picBoxNavigator.Height / ImageSize.Height, clears a reused bitmap, and outlines the zoom area in
 * white. For VR lens cameras, drawVRLensGuide adds the two image circles with L and R labels.
 * setCameraController must be called before the first frame is drawn, because drawNavigator reads
 * cameraController.CameraModel.
 */
using EDSDKLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
    public class LvNavigatorPanel : UserControl {
        public enum PatternType : uint {
            Separate3 = 0,
            Separate4,
            Separate6,
            Triangle,
            Golden,
            Customize,
            SetGridNum,
        };

        private IContainer components;
        /// <summary>
        /// customGridDispChanged raises this with its own sender and args, and only when a handler
        /// is attached.
        /// </summary>
        public EventHandler gridValueChanged;
        private PictureBox picBoxNavigator;
        private CameraController cameraController;

        public LvNavigatorPanel() {
            InitializeComponent();
            updatePanel();
            // The panel starts hidden; only updateVisible shows it later.
            this.Visible = false;
        }
        public void setCameraController(CameraController cameraController) {
            this.cameraController = cameraController;
        }

        //navigator
        private void updateVisible(EvfImageEventArgs e) {
            // Only the zoom factors 5, 6, 10, 15 and 16 show the navigator; any other factor, such
            // as 1, hides it.
            if (e.ZoomFactor == 5 || e.ZoomFactor == 6 || e.ZoomFactor == 10 || e.ZoomFactor == 15 || e.ZoomFactor == 16) {
                //　ズーム表示
                this.Visible = true;
            }else {
                this.Visible = false;
            }
        }
        public void OnUpdateImage(object sender, EvfImageEventArgs e) {
            if (this.InvokeRequired) {
                // 描写処理が別スレッドの場合はInvokeを使う
                try {
                    // Invoke blocks until the UI thread has run this same method with the same
                    // arguments, where InvokeRequired is false. Exceptions are swallowed. The
                    // return stops the worker thread from drawing as well.
                    this.Invoke(new EvfImageEventHandler(this.OnUpdateImage), new object[] { sender, e });
                }
                catch {
                    // Ignore closing exception 
                }
                return;
            }
            this.updateVisible(e);
            this.drawNavigator(e);
        }

        private void drawNavigator(EvfImageEventArgs e) {
            // The scale factor divides by this height, so a zero-height frame is skipped before
            // anything is drawn.
            if (e.ImageSize.Height == 0) {
                return;
            }
            Point ptZoomRect = new Point(e.ZoomRect.X, e.ZoomRect.Y);
            // The region is always exactly as tall as the picture box, and its width keeps the
            // image aspect: a 6000x4000 image in a 100 px box gives 150x100.
            Rectangle rectImageRegion = new Rectangle(0, 0, e.ImageSize.Width * this.picBoxNavigator.Height / e.ImageSize.Height, e.ImageSize.Height * this.picBoxNavigator.Height / e.ImageSize.Height);
            //左右の変換が必要な場合座標を変換する
            if (e.IsNeedTransLR) {
                // Only the zoom origin is mirrored; the width and height below still come from
                // e.ZoomRect.
                ptZoomRect = VRLensUtilty.TransImagePointLR(ptZoomRect, e.VRLensData);
            }
            //現在の拡大位置を白枠で示す
            Rectangle rectZoomPoint = new Rectangle(
                ptZoomRect.X * this.picBoxNavigator.Height / e.ImageSize.Height,
                ptZoomRect.Y * this.picBoxNavigator.Height / e.ImageSize.Height,
                e.ZoomRect.Width * this.picBoxNavigator.Height / e.ImageSize.Height,
                e.ZoomRect.Height * this.picBoxNavigator.Height / e.ImageSize.Height);

            // The bitmap is rebuilt only when it is missing or its height differs from the box
            // height; otherwise it is reused. The old image is disposed only after the new one has
            // replaced it.
            if (this.picBoxNavigator.Image == null || this.picBoxNavigator.Image.Height != this.picBoxNavigator.Height) {
                Image oldImage = this.picBoxNavigator.Image;
                this.picBoxNavigator.Image = new Bitmap(rectImageRegion.Width, rectImageRegion.Height);
                if (oldImage != null) {
                    oldImage.Dispose();
                }
            }
            
            Pen linePen = new Pen(Color.White, 2);
            Graphics g = Graphics.FromImage(this.picBoxNavigator.Image);
            // Clearing is needed because the bitmap is reused between frames and still holds the
            // previous frame's marks.
            g.Clear(Color.FromArgb(180, 180, 180));
            g.DrawRectangle(linePen, rectZoomPoint);

            //VRレンズの場合，VRレンズの微調節用のマークを描写
            if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel)) {
                drawVRLensGuide(g, e, this.picBoxNavigator);
            }

            g.Dispose();
            linePen.Dispose();
            // The rotation is applied in place to the stored bitmap after drawing, so the
            // rectangle and VR marks turn with it.
            this.picBoxNavigator.Image.RotateFlip(LiveViewAdopter.RotateType);
            this.picBoxNavigator.Invalidate();
        }
        private void drawVRLensGuide(Graphics g, EvfImageEventArgs e, PictureBox picBoxNavigator) {
            // Each circle's bounding box is its centre minus half the diameter, scaled like the
            // zoom rectangle and then truncated to int.
            Rectangle vrRightCircle = new Rectangle(
                (int) ((e.VRLensData.fisheyeRightCenter.x - e.VRLensData.imageCircleDiameter / 2) * this.picBoxNavigator.Height / e.ImageSize.Height),
                (int) ((e.VRLensData.fisheyeRightCenter.y - e.VRLensData.imageCircleDiameter / 2) * this.picBoxNavigator.Height / e.ImageSize.Height),
                (int) (e.VRLensData.imageCircleDiameter * this.picBoxNavigator.Height / e.ImageSize.Height),
                (int) (e.VRLensData.imageCircleDiameter * this.picBoxNavigator.Height / e.ImageSize.Height));
            Rectangle vrLeftCircle = new Rectangle(
                (int) ((e.VRLensData.fisheyeLeftCenter.x - e.VRLensData.imageCircleDiameter / 2) * this.picBoxNavigator.Height / e.ImageSize.Height),
                (int) ((e.VRLensData.fisheyeLeftCenter.y - e.VRLensData.imageCircleDiameter / 2) * this.picBoxNavigator.Height / e.ImageSize.Height),
                (int) (e.VRLensData.imageCircleDiameter * this.picBoxNavigator.Height / e.ImageSize.Height),
                (int) (e.VRLensData.imageCircleDiameter * this.picBoxNavigator.Height / e.ImageSize.Height));

            Pen vrLinePen = new Pen(Color.White, 2);
            g.DrawEllipse(vrLinePen, vrRightCircle);
            g.DrawEllipse(vrLinePen, vrLeftCircle);


            //表示が左右反転しているかどうかで文字表示の位置を調整
            Font fontVRMark = new Font("Segoe UI", 9);
            // Each label is anchored at its circle's horizontal centre and its top edge, in
            // navigator pixels.
            float fltVRRPosX = (float) e.VRLensData.fisheyeRightCenter.x * (float) this.picBoxNavigator.Height / e.ImageSize.Height;
            float fltVRRPosY =
                (float) (e.VRLensData.fisheyeRightCenter.y - e.VRLensData.imageCircleDiameter / 2) * (float) this.picBoxNavigator.Height / e.ImageSize.Height;
            float fltVRLPosX = (float) e.VRLensData.fisheyeLeftCenter.x * (float) this.picBoxNavigator.Height / e.ImageSize.Height;
            float fltVRLPosY =
                (float) (e.VRLensData.fisheyeLeftCenter.y - e.VRLensData.imageCircleDiameter / 2) * (float) this.picBoxNavigator.Height / e.ImageSize.Height;

            string strVRL = "L";
            string strVRR = "R";
            // Both letters are measured so that each can be centred on its circle.
            SizeF sizeVRL = g.MeasureString(strVRL, fontVRMark, 1000);
            SizeF sizeVRR = g.MeasureString(strVRR, fontVRMark, 1000);


            // Without mirroring, R sits over the right circle and L over the left. When the
            // display is mirrored, the letters are swapped, and each is offset by the width of the
            // letter actually drawn there.
            if (!e.IsNeedTransLR) {
                fltVRRPosX -= sizeVRR.Width / 2;
                fltVRLPosX -= sizeVRL.Width / 2;
                g.DrawString(strVRR, fontVRMark, Brushes.White, fltVRRPosX, fltVRRPosY);
                g.DrawString(strVRL, fontVRMark, Brushes.White, fltVRLPosX, fltVRLPosY);
            }else {
                fltVRRPosX -= sizeVRL.Width / 2;
                fltVRLPosX -= sizeVRR.Width / 2;
                g.DrawString(strVRL, fontVRMark, Brushes.White, fltVRRPosX, fltVRRPosY);
                g.DrawString(strVRR, fontVRMark, Brushes.White, fltVRLPosX, fltVRLPosY);
            }

            fontVRMark.Dispose();
        }

        private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e) {
            this.updatePanel();
        }

        private void updatePanel() {
        }

        private void customGridDispChanged(object sender, System.EventArgs args) {
            if (this.gridValueChanged != null) {
                this.gridValueChanged(sender, args);
            }
        }

        private void overlayOn_CheckedChanged(object sender, System.EventArgs e) {
            this.updatePanel();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvNavigatorPanel));
            this.picBoxNavigator = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNavigator)).BeginInit();
            this.SuspendLayout();
            // 
            // picBoxNavigator
            // 
            resources.ApplyResources(this.picBoxNavigator, "picBoxNavigator");
            this.picBoxNavigator.BackColor = System.Drawing.Color.Transparent;
            this.picBoxNavigator.Name = "picBoxNavigator";
            this.picBoxNavigator.TabStop = false;
            // 
            // LvNavigatorPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.Controls.Add(this.picBoxNavigator);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Name = "LvNavigatorPanel";
            ((System.ComponentModel.ISupportInitialize)(this.picBoxNavigator)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion//コンポーネント デザイナで生成されたコード
    }
}
