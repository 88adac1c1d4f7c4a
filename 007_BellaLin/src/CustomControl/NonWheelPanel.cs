/*
 * A Panel whose empty OnMouseWheel override drops wheel input, so it neither scrolls nor raises
 * MouseWheel.
 */
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// NonWheelPanel の概要の説明です。
	/// </summary>
	public class NonWheelPanel : Panel
	{
		public NonWheelPanel()
		{
		}

		protected override void OnMouseWheel(MouseEventArgs e){
		}
	}
}
