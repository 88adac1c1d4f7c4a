using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Form with no controls or handlers of its own; its layout is only the fixed client size set
    /// below.
    /// </summary>
    public class Dpp4IfForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Dpp4IfForm()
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
            // Components are released only on an explicit Dispose, not from the finalizer path.
            if( disposing )
            {
                if(components != null)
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
            // Dpp4IfForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(193, 70);
            this.Name = "Dpp4IfForm";
            this.Text = "Dpp4IfForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
