/*
 * Maps each raw value from 0 to 199 to its own decimal text, so the list shows whichever of them
 * the camera allows.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbFrequency : strbComboBox
    {
        public strbFrequency()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            for (int i = 0; i <= 199; i++)
            {
                this.propertyDictionary.Add(i, i.ToString());
            }
        }
    }
}
