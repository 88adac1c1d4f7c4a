/*
 * Draws its text anti-aliased unless BellaLin.CurrentCulture.isNotAntiAlias() returns true, in
 * which case it uses the system default rendering hint.
 */
namespace CustomControl
{
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class AntiAliasLabel : Label
    {
        #region メソッド

        #region -コントロールイベント-

        /// <summary>
        /// constructor
        /// </summary>
        public AntiAliasLabel()
        {
            // Compatible rendering makes the Label draw its text with GDI+ Graphics.DrawString, so
            // the TextRenderingHint set in OnPaint affects the output.
            this.UseCompatibleTextRendering = true;
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = BellaLin.CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
            base.OnPaint(e);
        }


        #endregion

        #endregion // メソッド
    }
}
