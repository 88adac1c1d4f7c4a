/*
 * Two-entry list: raw 0 shows the firing-disabled text and raw 1 the firing-enabled text from
 * StroboResources.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbStroboFiring : strbComboBox
    {
        public strbStroboFiring()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            this.propertyDictionary.Add(0, StroboResources.STR_STROBO_FIRING_DISABLE);
            this.propertyDictionary.Add(1, StroboResources.STR_STROBO_FIRING_ENABLE);
        }
    }
}
