/*
 * Base for borderless popup forms that close once the user moves away. Leaving the client area,
 * losing activation, Return or Escape, and the polling timer all call Close. The timer is created
 * here but enabled by subclasses, and keybordEnter keeps a popup opened away from the pointer
 * alive until the pointer first enters. OnLoad keeps the form on screen, OnPaint draws a border
 * with corner ticks, and closeWindow gives subclasses an async callback that closes on a zero
 * state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace BellaLin
{
	public class OLCSetBase : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Timer timer;
        /// <summary>
        /// True while the popup was opened with the pointer outside it; the timer then leaves the
        /// form open until the pointer enters once.
        /// </summary>
        protected bool keybordEnter;
		private System.ComponentModel.IContainer components = null;
	
		public OLCSetBase()
		{
			this.InitializeComponent();
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
			this.FormBorderStyle = FormBorderStyle.None;

			timer = new System.Windows.Forms.Timer();
			timer.Interval = 500;
			timer.Tick += new EventHandler(timer_Tick);
		}

        private void timer_Tick(object sender, EventArgs e)
        {
            // Closes when the pointer is outside and keybordEnter is clear; once the pointer is
            // inside the flag is cleared, so leaving later closes the form on the next tick.
            if (!IsContainsMousePoint && !keybordEnter)
            {
                Close();
                return;
            }
            if (IsContainsMousePoint)
                keybordEnter = false;
        }

        protected bool IsContainsMousePoint
        {
            get
            {
                // After disposal the form counts as not containing the pointer.
                if (this.IsDisposed)
                    return false;

                Point pos = Control.MousePosition;
                Point cp = this.PointToClient(pos);

                // With a ComboBox as the active control the property always returns true.
                if (this.ActiveControl != null && this.ActiveControl is ComboBox)
                {
                    ComboBox combo = (ComboBox)this.ActiveControl;
                    Rectangle rect;

                    if (combo.DroppedDown == false)
                    {
                        rect = new Rectangle(combo.Bounds.Location, combo.Bounds.Size);
                    }
                    else
                    {
                        rect = new Rectangle(combo.Bounds.Location, new Size(combo.DropDownWidth, combo.DropDownHeight));
                    }
                    return true;

                }

                return this.ClientRectangle.Contains(cp);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event, so a subclass's Load handler runs, and may move
            // the form, before the clamping below.
            base.OnLoad(e);

            // Keeps the form inside min..max on each axis. For example, a right edge of 1950 with
            // max 1920 shifts the form left by 30.
            int maxHeight = 0;
            int maxWidth = 0;
            int minTop = 0;
            int minLeft = 0;
            // With several monitors the limit is the whole virtual screen, so the form may span
            // monitors; with one, it is the bounds of the screen holding the form.
            if (SystemInformation.MonitorCount > 1)
            {
                maxHeight = SystemInformation.VirtualScreen.Bottom;
                maxWidth = SystemInformation.VirtualScreen.Right;
                minTop = SystemInformation.VirtualScreen.Top;
                minLeft = SystemInformation.VirtualScreen.Left;
            }
            else
            {
                maxHeight = (Screen.GetBounds(this).Bottom);
                maxWidth = (Screen.GetBounds(this).Right);
                minTop = (Screen.GetBounds(this).Top);
                minLeft = (Screen.GetBounds(this).Left);
            }

            Point p = this.Location;
            if (this.Bounds.Right > maxWidth)
            {
                p.X -= (this.Bounds.Right - maxWidth);
            }
            // Left and top are applied after right and bottom, so a form larger than the area ends
            // aligned to its left or top edge.
            if (this.Bounds.Left < minLeft)
            {
                p.X = minLeft;
            }
            if (this.Bounds.Bottom > maxHeight)
            {
                p.Y -= (this.Bounds.Bottom - maxHeight);
            }
            if (this.Bounds.Top < minTop)
            {
                p.Y = minTop;
            }
            this.Location = p;

            // Opening away from the pointer sets the flag that the timer honours until the pointer
            // enters.
            keybordEnter = !IsContainsMousePoint;
        }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (msg.Msg == 0x100)
			{
                // Only for message 0x100, Return and Escape close the popup and are consumed.
                if (keyData == Keys.Return || keyData == Keys.Escape)
                {
                    Close();
                    return true;
                }
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

            // Moving onto a child control keeps the cursor inside the client rectangle, so the
            // form stays open.
            var p = PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            if (!ClientRectangle.Contains(p))
                Close();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			// Any loss of activation closes the popup.
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Stops the poll so no tick arrives while or after closing.
			timer.Enabled = false;
			timer.Tick -= new EventHandler(timer_Tick);
			base.OnFormClosing(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

            var color = Color.FromArgb(227, 187, 112);

			using (System.Drawing.Pen p = new Pen(color))
			{
				Rectangle bounds = this.ClientRectangle;
				// One pixel is taken off so the right and bottom edges of DrawRectangle fall
				// inside the client area; the eight lines add three-pixel marks at each corner.
				bounds.Width -= 1;
				bounds.Height -= 1;

				e.Graphics.DrawRectangle(p, bounds);
				e.Graphics.DrawLine(p, 0, 1, 3, 1);
				e.Graphics.DrawLine(p, 1, 0, 1, 3);
				e.Graphics.DrawLine(p, 0, bounds.Bottom - 1, 3, bounds.Bottom - 1);
				e.Graphics.DrawLine(p, 1, bounds.Bottom, 1, bounds.Bottom - 3);
				e.Graphics.DrawLine(p, bounds.Right, 1, bounds.Right - 3, 1);
				e.Graphics.DrawLine(p, bounds.Right - 1, 0, bounds.Right - 1, 3);
				e.Graphics.DrawLine(p, bounds.Right, bounds.Bottom - 1, bounds.Right - 3, bounds.Bottom - 1);
				e.Graphics.DrawLine(p, bounds.Right - 1, bounds.Bottom, bounds.Right - 1, bounds.Bottom - 3);
			}
		}

		/// <summary>
		/// ウインドウを閉じます。
		/// </summary>
		/// <param name="ar">結果。</param>
		protected void closeWindow(IAsyncResult ar)
		{
			// The callback can arrive on another thread, so the call is re-posted to the UI
			// thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(closeWindow) as System.Delegate, new object[] { ar });
				return;
			}

			// Closes only when AsyncState converts to 0; any other state leaves the popup open.
			if (Convert.ToUInt32(ar.AsyncState) == 0)
			{
				Close();
			}
		}

		/// <summary>
		/// リソースを破棄します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// OLCSetBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 12.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 150);
			this.KeyPreview = true;
			this.Name = "OLCSetBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "OLCSetBase";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
