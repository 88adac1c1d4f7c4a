/*
 * A small modal form for picking a channel ID with a NumericUpDown that accepts 0 to 9999. The
 * caller sets CurrentValue before showing the form. Load copies that value into the spin box, and
 * OnClosed copies the spin box back, so the caller reads the result after ShowDialog returns. A
 * mouse press on the form's own surface, or a click outside every child control, closes the form.
 * The mouse wheel moves focus between controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class SetOlcStrbChannelID : OLCSetBase
    {
        //-------------------------------------------------
        // ▽　メンバ変数
        //-------------------------------------------------
        private int currentValue;
        //-------------------------------------------------
        // △　メンバ変数
        //-------------------------------------------------

        #region ========================== プロパティ ==========================
        /// <summary>
        /// 設定したい値
        /// </summary>
        public int CurrentValue
        {
            get { return currentValue; }
            // The setter does no range check, but Load assigns this value to a NumericUpDown
            // limited to 0 through 9999, which throws ArgumentOutOfRangeException for anything
            // outside that range.
            set { currentValue = value; }
        }
        #endregion

        #region ========================== コンストラクタ ==========================

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public SetOlcStrbChannelID()
        {
            InitializeComponent();
        }
        #endregion

        //-------------------------------------------------
        // ▽　メソッド
        //-------------------------------------------------
        #region ========================== ロード時処理 ==========================
        private void SetOlcStrbChannelID_Load(object sender, EventArgs e)
        {
            // 設定ウィンドウの初期値設定
            numericUpDown1.Value = currentValue;

            // Starts the inherited timer only when IsContainsMousePoint is true at load time.
            if (IsContainsMousePoint == true)
                timer.Enabled = true;
        }

        public void SetAvailableList(List<int> desc)
        {
        }
        #endregion

        #region ========================== クローズ処理 ==========================
        /// <summary>
        /// イベントハンドラ：マウスボタンが押されたら自身を閉じます。
        /// </summary>
        protected void mouseDown(object sender, MouseEventArgs e)
        {
            // Only presses on the form's own surface reach this handler; presses on the spin box
            // or the title image go to those controls.
            Close();
        }
        #endregion

        #region ========================== マウスホイール処理 ==========================
        /// <summary>
        /// マウスホイールが操作された時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            
            // A negative Delta moves focus forward and a positive one moves it backward, wrapping
            // around and skipping controls without a tab stop.
            SelectNextControl(this.ActiveControl, e.Delta < 0, true, true, true);
        }
        #endregion

        #region ========================== クローズ処理 ==========================
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (ActiveControl != null)
            {
                // Without an active control the spin box value is not copied, so CurrentValue
                // keeps what the caller set and the caller sees no change.
                CurrentValue = (int)numericUpDown1.Value;
            }
        }
        #endregion

        #region ========================== 見出し描画処理 ==========================
        /// <summary>
        /// 見出しを描画する
        /// </summary>
        private void titlePaint(object sender, PaintEventArgs e)
        {
            SizeF titleRect = SizeF.Empty;
            int offset = 3;
            string title = StringTable.STR_STROBO_CHANNEL_ID;
            using (Font font = new Font(Control.DefaultFont.FontFamily, 8))
            {
                // タイトル描画
                titleRect = e.Graphics.MeasureString(title, font);
                // Centers the text vertically in a 22-pixel band that starts at y = 6; a text
                // height of 12 gives y = 6 + 5 = 11.
                Point titlePoint = new Point(offset, (int)(6 + (22 - titleRect.Height) / 2));
                // Uses single-bit-per-pixel rendering when CurrentCulture.isNotAntiAlias() returns
                // true, and ClearType grid fitting otherwise.
                e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias()
                                             ? System.Drawing.Text.TextRenderingHint.SingleBitPerPixel
                                             : System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(title, font, new SolidBrush(Color.FromArgb(0x22, 0x22, 0x22)), titlePoint);
                offset += (int)titleRect.Width;
            }
        }
        #endregion

        #region ========================== クリック処理 ==========================

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            bool outsideChildren = true;
            foreach (Control control in Controls)
            {
                // e.X and e.Y are in form client coordinates, the same space as each child's
                // Bounds, so this test finds whether the click hit any child.
                if (control.Bounds.Contains(new Point(e.X, e.Y)))
                {
                    outsideChildren = false;
                }
            }
            if (outsideChildren)
            {
                Close();
            }

        }
        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
