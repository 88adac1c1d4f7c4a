/*
 * Two-entry list: raw 1 shows the average text and raw 0 the evaluative text, both from
 * StroboResources.
 */
using System.Collections.Generic;
using System.Resources;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbETTL2 : strbComboBox
    {
        public strbETTL2()
        {
            InitializeComponent();
            this.propertyDictionary = new Dictionary<int, string>();
            this.propertyDictionary.Add(1, StroboResources.STR_STROBO_COMP_AVERAGE);
            this.propertyDictionary.Add(0, StroboResources.STR_STROBO_COMP_EVALUATIVE);
        }
    }
}
