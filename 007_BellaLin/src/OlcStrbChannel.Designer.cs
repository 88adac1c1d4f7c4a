using System.Windows.Forms;

namespace BellaLin
{
    partial class OlcStrbChannel
    {
        private OLCWindow<int> olc;
        private PropertyList<int> propertyList;
        #region initailize

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion initailize
    }
}
