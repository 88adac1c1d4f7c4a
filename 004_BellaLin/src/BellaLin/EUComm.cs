using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BellaLin
{
	/// <summary>
	/// Interface form 
	/// </summary>
	public class EUComm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null, since the designer adds no components; Dispose then skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
        
		/// <summary>
		/// No logic beyond designer setup; size and title come from InitializeComponent.
		/// </summary>
		public EUComm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // EUComm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 135);
            this.Name = "EUComm";
            this.Text = "EUComm";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
