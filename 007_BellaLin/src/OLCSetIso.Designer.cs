namespace BellaLin {
    partial class OLCSetIso {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OLCSetIso));
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.panel2 = new OLCSetTv.NonWheelPanel();
            this.setTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // OLCSetIso
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Name = "OLCSetIso";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OLCSetIso_Closed);
            this.Load += new System.EventHandler(this.OLCSetIso_Load);
            this.ResumeLayout(false);
            this.setTimer.Interval = 500;
            this.setTimer.Tick += new System.EventHandler(this.setTimer_Tick);
        }
        #endregion
        public class NonWheelPanel : System.Windows.Forms.Panel {
            protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e) {
            }
        }
        private OLCSetTv.NonWheelPanel panel2;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private System.Windows.Forms.Timer setTimer;
    }
}
