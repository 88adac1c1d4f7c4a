/*
 * Panel that, while focus is inside it, turns off TabStop on all its direct children so Tab
 * navigation skips them. When focus leaves, it restores their saved TabStop values and remembers
 * which child had focus. It refocuses that child on the next Enter. tabStopData doubles as the
 * "entered" flag between the Enter and Leave handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControl
{
    /// <summary>
    /// Summary description for FocusPanel.
    /// </summary>
    public class FocusGroupPanel : System.Windows.Forms.Panel
    {
        #region other data
        /// <summary>
        /// Saved TabStop values indexed like Controls; null while focus is outside. The child count
        /// must not change between Enter and Leave, because Leave restores by the same indices.
        /// </summary>
        private bool[] tabStopData;
        /// <summary>
        /// Child that held focus at the last Leave; stays null until one is recorded.
        /// </summary>
        private System.Windows.Forms.Control activeControl;
        private System.ComponentModel.IContainer components;
        #endregion

        #region init
        public FocusGroupPanel()
        {
            InitializeComponent();
        }
        public FocusGroupPanel(IContainer container)
        {
            // Adding to the container ties this panel's disposal to the container.
            container.Add(this);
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

        #region Designer generated code
        private void InitializeComponent()
        {
			// 
			// FocusPanel
			// 
			this.SuspendLayout();
            this.Enter += new System.EventHandler(this.FocusPanel_Enter);
            this.TabStopChanged += new System.EventHandler(this.FocusPanel_TabStopChanged);
            this.Leave += new System.EventHandler(this.FocusPanel_Leave);
			this.ResumeLayout(false);

		}

        #endregion
        #endregion

        #region event
        private void FocusPanel_TabStopChanged(object sender, System.EventArgs e)
        {
        }

        private void FocusPanel_Enter(object sender, System.EventArgs e)
        {
            if (this.tabStopData == null)
            {
                this.tabStopData = new bool[this.Controls.Count];
                for (int i = 0; i < Controls.Count; i++)
                {
                    this.tabStopData[i] = this.Controls[i].TabStop;
                    this.Controls[i].TabStop = false;
                    if (this.Controls[i] == this.activeControl)
                    {
                        // Only redirects focus when a child was recorded at an earlier Leave; on
                        // first entry nothing is refocused.
                        this.Controls[i].Focus();
                    }
                }
            }
        }

        private void FocusPanel_Leave(object sender, System.EventArgs e)
        {
            if (this.tabStopData != null)
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    this.Controls[i].TabStop = this.tabStopData[i];
                    // If no child is focused, activeControl keeps its earlier value.
                    if (this.Controls[i].Focused)
                    {
                        this.activeControl = this.Controls[i];
                    }
                }
                // Clearing the snapshot lets the next Enter save fresh TabStop values.
                this.tabStopData = null;
            }
        }
        #endregion

    }
}
