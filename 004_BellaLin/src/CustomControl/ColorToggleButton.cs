/*
 * Turns ColorButton into a two-state toggle. Checked chooses which of two sets of normal,
 * mouse-over and focused colours update copies into the base class's matching colours, followed by
 * an invalidate. Setting Checked or any of the six set colours runs update. With AutoToggle on, a
 * click flips Checked before Click handlers run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
namespace CustomControl
{
	public class ColorToggleButton : CustomControl.ColorButton
	{
		/// <summary>
		/// Hidden from the property grid because update overwrites the base Normal, MouseOver and
		/// Focused colours whenever Checked or a set colour changes.
		/// </summary>
		[Browsable(false)]
		new public System.Drawing.Color ColorNormal
		{
			get
			{
				return base.ColorNormal;
			}
			set
			{
				base.ColorNormal = value;
			}
		}
		[Browsable(false)]
		new public Color ColorMouseOver
		{
			get
			{
				return base.ColorMouseOver;
			}
			set
			{
				base.ColorMouseOver = value;
			}
		}
		[Browsable(false)]
		new public Color ColorFocused
		{
			get
			{
				return base.ColorFocused;
			}
			set
			{
				base.ColorFocused = value;
			}
		}
		/// <summary>
		/// update never writes the Clicked colour, so a value set here applies in both toggle
		/// states.
		/// </summary>
		[Browsable(false)]
		new public Color ColorClicked
		{
			get
			{
				return base.ColorClicked;
			}
			set
			{
				base.ColorClicked = value;
			}
		}
		private Color colorNormalChecked = System.Drawing.Color.Empty;
		[Browsable(true),Category("Appearance"), Description("トグルON 通常状態のイメージを設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color ColorNormalChecked
		{
			get
			{
				return colorNormalChecked;
			}
			set
			{
				this.colorNormalChecked = value;
				// Reapplies the active set. Changing a colour of the inactive set still runs
				// update but leaves the base colours as they were.
				update(this.check);
			}
		}

		private Color colorFocusedChecked = System.Drawing.Color.Empty;
		[Browsable(true),Category("Appearance"), Description("トグルON フォーカス状態のイメージを設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color ColorFocusedChecked
		{
			get
			{
				return colorFocusedChecked;
			}
			set
			{
				this.colorFocusedChecked = value;
				update(this.check);
			}
		}

		private Color colorMouseOverChecked = System.Drawing.Color.Empty;
		[Browsable(true),Category("Appearance"), Description("トグルON マウスオーバ状態のイメージを設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color ColorMouseOverChecked
		{
			get
			{
				return colorMouseOverChecked;
			}
			set
			{
				this.colorMouseOverChecked = value;
				update(this.check);
			}
		}

		private Color colorNormalUnChecked = System.Drawing.Color.Empty;
		[Browsable(true),Category("Appearance"), Description("トグルOFF 通常状態のイメージを設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color ColorNormalUnChecked
		{
			get
			{
				return colorNormalUnChecked;
			}
			set
			{
				this.colorNormalUnChecked = value;
				update(this.check);
			}
		}

		private Color colorFocusedUnChecked = System.Drawing.Color.Empty;
		[Browsable(true),Category("Appearance"), Description("トグルOFF フォーカス状態のイメージを設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color ColorFocusedUnChecked
		{
			get
			{
				return colorFocusedUnChecked;
			}
			set
			{
				this.colorFocusedUnChecked = value;
				update(this.check);
			}
		}

		private Color colorMouseOverUnChecked = System.Drawing.Color.Empty;
		[Browsable(true),Category("Appearance"), Description("トグルOFF マウスオーバ状態のイメージを設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color ColorMouseOverUnChecked
		{
			get
			{
				return colorMouseOverUnChecked;
			}
			set
			{
				this.colorMouseOverUnChecked = value;
				update(this.check);
			}
		}


		private bool check = false;
		[Browsable(true),Category("Appearance"), Description("トグル状態設定します"), RefreshProperties(RefreshProperties.Repaint)]
		public bool Checked
		{
			get
			{
				return check;
			}
			set
			{
				// Stored before update so the field and the applied colour set agree.
				this.check = value;
				update(value);
			}
		}

		private bool autoToggle = true;
		[Browsable(true),Category("Appearance"), Description("トグルを自動的にOn/Offさせます"), RefreshProperties(RefreshProperties.Repaint)]
		public bool AutoToggle
		{
			get
			{
				return autoToggle;
			}
			set
			{
				this.autoToggle = value;
			}
		}

		/// <summary>
		/// Copies the set chosen by ch into the base colours. BackColor changes only when BtnStatus
		/// is next assigned, but the Invalidate repaints at once, because OnPaint reads the colour
		/// through GetCurrentColor.
		/// </summary>
		private void update(bool ch)
		{
			if(ch){
				base.ColorNormal = ColorNormalChecked;
				base.ColorMouseOver = ColorMouseOverChecked;
				base.ColorFocused = ColorFocusedChecked;
			} else {
				base.ColorNormal = ColorNormalUnChecked;
				base.ColorMouseOver = ColorMouseOverUnChecked;
				base.ColorFocused = ColorFocusedUnChecked;
			}
			this.Invalidate();
		}
		public ColorToggleButton()
		{
		}

		/// <summary>
		/// Checked flips before base.OnClick raises Click, so handlers see the new value. Refresh
		/// repaints immediately.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if(this.autoToggle){
				this.Checked = !this.Checked;
				this.Refresh();
			}
			base.OnClick (e);
		}
	}
}
