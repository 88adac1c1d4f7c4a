using System.Reflection;
using System.Windows.Forms;

namespace BellaLin
{
	/// <summary>
	/// Borderless startup window with no control box, icon or taskbar entry; the status text
	/// changes through setStatusMsg and clearStatusMsg.
	/// </summary>
	public class Splash : System.Windows.Forms.Form
	{
		System.ComponentModel.IContainer components;
		private string str_status = "";

		public Splash()
		{
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{
			Assembly.GetEntryAssembly().GetName();
			// To avoid that "Splash" and its icon are shown on TaskBar while it's healthy
			this.ShowInTaskbar = false;
			this.str_status = BellaLin.StringTable.MSG_STARTING_UP;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!string.IsNullOrEmpty(this.str_status))
			{
				TextRenderer.DrawText(e.Graphics, this.str_status, this.Font, this.ClientRectangle, this.ForeColor,
					TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);
			}
		}

		/// <summary>
		/// Reflects the message from the main operation of EUWizard
		/// </summary>
		/// <param name="message">Launching status message</param>
		public void setStatusMsg(string message)
		{
			// Refresh repaints at once, so the message appears even while startup work holds the
			// UI thread.
			this.str_status = message;
			this.Refresh();
		}

		/// <summary>
		/// Cleans launching messages of EUWizard and "Splash"
		/// </summary>
		public void clearStatusMsg()
		{
			this.str_status = "";
			this.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
			this.SuspendLayout();
			// 
			// Splash
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = MainMenuResource.EU_splash_v3;
			this.ControlBox = false;
			resources.ApplyResources(this, "$this");
			this.Name = "Splash";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ResumeLayout(false);

		}
	}
}
