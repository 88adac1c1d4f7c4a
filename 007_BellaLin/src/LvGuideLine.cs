/*
 * A guide-line control for the live view screen that keeps an orientation value and two cursors
 * built from embedded resource bytes. getCursor picks one of those cursors by the current
 * orientation. The designer code leaves the control disabled, with a pale yellow background.
 */
using BellaLin.Properties;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BellaLin {
    /// <summary>
    /// ライブビュー画面でのガイドライン
    /// </summary>
    public class LvGuideLine : UserControl {
        public enum ORIENTATION {
            VERTICAL = 0,
            HORIZONTAL = 1
        }
        private IContainer components;

        //マウスオーバー時のカーソル
        private Cursor guideLRCursor;
        private Cursor guideUDCursor;
        /// <summary>
        /// Starts as VERTICAL, because an enum field defaults to its zero value.
        /// </summary>
        private LvGuideLine.ORIENTATION lineOrient;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LvGuideLine() {
            this.InitializeComponent();
            // Each cursor is read from a resource byte array through a MemoryStream, once per
            // instance, so getCursor never reloads it.
            this.guideLRCursor = new System.Windows.Forms.Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_MOVE_LR));
            this.guideUDCursor = new System.Windows.Forms.Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_MOVE_UD));
        }

        public LvGuideLine.ORIENTATION Orientation {
            get {
                return this.lineOrient;
            }
            set {
                this.lineOrient = value;
            }
        }

        public Cursor getCursor() {
            //マウスカーソル描写
            switch (this.lineOrient) {
                case ORIENTATION.VERTICAL:
                    return this.guideLRCursor;
                // VERTICAL gives the left-right cursor; HORIZONTAL, and any other value cast into
                // the enum, gives the up-down cursor.
                default:
                    return this.guideUDCursor;
            }
        }
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // LvGuideLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Enabled = false;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Name = "LvGuideLine";
            this.ResumeLayout(false);
        }

        #endregion//Component Designer generated code
    }
}
