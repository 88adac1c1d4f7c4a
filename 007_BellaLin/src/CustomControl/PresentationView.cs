/*
 * A panel that drives its PresentationControl children on a 50 ms timer. Start repaints and
 * enables the timer; each tick repaints, advances every such child one frame, and once none is
 * still playing disables the timer and raises MotionEnded.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace CustomControl
{
	/// <summary>
	/// PresentationControlを表示するコントロール
	/// </summary>
	public class PresentationView : System.Windows.Forms.Panel
	{
		public event System.EventHandler MotionEnded;

		public PresentationView() :
			base()
		{
			InitializeComponent();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Refresh runs before ActionControl, so each tick paints the frame computed on the
			// previous tick.
			this.Refresh();
			bool actionResult = false;

			foreach (Control c in this.Controls)
			{
				try
				{
					if (c is PresentationControl)
					{
						((PresentationControl)c).ActionControl();
						if (((PresentationControl)c).IsPlaying)
							actionResult = true;
					}
				}
				catch
				{
				}
			}
			if (!actionResult)
			{
				timer1.Enabled = false;
				if (MotionEnded != null)
				{
					MotionEnded(this, EventArgs.Empty);
				}
			}
		}

		public void Start()
		{
			this.Refresh();
			timer1.Enabled = true;
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(components);
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 50;
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			// 
			// PresentationView
			// 
			this.Size = new System.Drawing.Size(334, 309);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
