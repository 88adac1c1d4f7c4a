/*
 * Picks the text rendering hint on every paint: the system default when isNotAntiAlias() returns
 * true, anti-aliasing otherwise.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
	public class AntiAliasCheckBox : CheckBox
	{
		public AntiAliasCheckBox()
			: base()
		{
			UseCompatibleTextRendering = true;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = BellaLin.CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
			base.OnPaint(e);
		}
	}
}
