/*
 * A button based on ColorButton that holds an on/off state and keeps two sets of colors, one for
 * each state. Setting Checked or any of the six state colors calls update, which copies the
 * normal, mouse-over and focused colors of the current state into the inherited color properties
 * and invalidates the control. When AutoToggle is true, a click flips the state before the base
 * click handling runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace CustomControl
{
	/// <summary>
	/// Summary description for ColorToggleButton.
	/// </summary>
	public class ColorToggleButton : ColorButton
	{
		/// <summary>
		/// Current toggle state. It starts false, so the unchecked colors apply until Checked is
		/// set.
		/// </summary>
		private bool check;
		
		/// <summary>
		/// The inherited colors are hidden from the property grid because update overwrites three
		/// of them from the state colors. A value set directly here lasts only until the next
		/// update call.
		/// </summary>
		[Browsable(false)]
		public new Color ColorNormal
		{
			get{return base.ColorNormal;}
			set{base.ColorNormal = value;}
		}
		
		[Browsable(false)]
		public new Color ColorMouseOver
		{
			get{return base.ColorMouseOver;}
			set{base.ColorMouseOver = value;}
		}
		
		[Browsable(false)]
		public new Color ColorFocused
		{
			get{return base.ColorFocused;}
			set{base.ColorFocused = value;}
		}
		
		/// <summary>
		/// update never assigns ColorClicked, so it keeps whatever value it was given in both
		/// states.
		/// </summary>
		[Browsable(false)]
		public new Color ColorClicked
		{
			get{return base.ColorClicked;}
			set{base.ColorClicked = value;}
		}
		
		[Browsable(true),Category("Appearance"),Description("トグルON 通常状態のイメージを設定します"),RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorNormalChecked
		{
			get{return colorNormalChecked;}
			// update runs even when this color's state is not the current one. It then reapplies
			// the other state's colors, so the display changes only if the current state uses this
			// color.
			set
			{
				colorNormalChecked = value;
				update(check);
			}
		}

		[Browsable(true),Category("Appearance"),Description("トグルON フォーカス状態のイメージを設定します"),RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorFocusedChecked
		{
			get{return colorFocusedChecked;}
			set
			{
				colorFocusedChecked = value;
				update(check);
			}
		}

		[Browsable(true),Category("Appearance"),Description("トグルON マウスオーバ状態のイメージを設定します"),RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorMouseOverChecked
		{
			get{return colorMouseOverChecked;}
			set
			{
				colorMouseOverChecked = value;
				update(check);
			}
		}

		[Browsable(true),Category("Appearance"),Description("トグルOFF 通常状態のイメージを設定します"),RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorNormalUnChecked
		{
			get{return colorNormalUnChecked;}
			set
			{
				colorNormalUnChecked = value;
				update(check);
			}
		}

		[Browsable(true),Category("Appearance"),Description("トグルOFF フォーカス状態のイメージを設定します"),RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorFocusedUnChecked
		{
			get{return colorFocusedUnChecked;}
			set
			{
				colorFocusedUnChecked = value;
				update(check);
			}
		}

		[Browsable(true),Category("Appearance"),Description("トグルOFF マウスオーバ状態のイメージを設定します"),RefreshProperties(RefreshProperties.Repaint)]
		public Color ColorMouseOverUnChecked
		{
			get{return colorMouseOverUnChecked;}
			set
			{
				colorMouseOverUnChecked = value;
				update(check);
			}
		}

		[Browsable(true),Category("Appearance"),Description("トグル状態設定します"),RefreshProperties(RefreshProperties.Repaint)]
		public bool Checked
		{
			set
			{
				check = value;
				update(value);
			}
			get
			{
				return check;
			}
		}

		[Browsable(true),Category("Appearance"),Description("トグルを自動的にOn/Offさせます"),RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoToggle
		{
			set
			{
				this.autoToggle = value;
			}
			get
			{
				return autoToggle;
			}
		}

		/// <summary>
		/// All six default to Color.Empty, so until they are set update passes Color.Empty into the
		/// inherited colors.
		/// </summary>
		private Color colorNormalChecked        = Color.Empty;
		private Color colorFocusedChecked       = Color.Empty;
		private Color colorMouseOverChecked     = Color.Empty;

		private Color colorNormalUnChecked      = Color.Empty;
		private Color colorFocusedUnChecked     = Color.Empty;
		private Color colorMouseOverUnChecked   = Color.Empty;
		private bool autoToggle                 = true;

		/// <summary>
		/// Only the three colors for state ch are applied. Invalidate queues a repaint rather than
		/// painting at once.
		/// </summary>
		private void update(bool ch)
		{
			if (ch)
			{
				ColorNormal = ColorNormalChecked;
				ColorMouseOver = ColorMouseOverChecked;
				ColorFocused = ColorFocusedChecked;
			}
			else
			{
				ColorNormal = ColorNormalUnChecked;
				ColorMouseOver = ColorMouseOverUnChecked;
				ColorFocused = ColorFocusedUnChecked;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Refresh paints the new colors immediately. Because the toggle comes before base.OnClick,
		/// code reacting to the click there already sees the updated Checked value.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if(autoToggle)
			{
				Checked = !Checked;
				this.Refresh();
			}
			base.OnClick (e);
		}

	}
}
