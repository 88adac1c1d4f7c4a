/*
 * Maps raw values 0, 1 and 2 to the STR_STROBO_SHUTTER_SYNC_1ST, _2ND and _HIGH strings; all other
 * behaviour comes from strbComboBox.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbShutterSync : strbComboBox
    {
        public strbShutterSync()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();
            this.propertyDictionary.Add(0, StroboResources.STR_STROBO_SHUTTER_SYNC_1ST);
            this.propertyDictionary.Add(1, StroboResources.STR_STROBO_SHUTTER_SYNC_2ND);
            this.propertyDictionary.Add(2, StroboResources.STR_STROBO_SHUTTER_SYNC_HIGH);
        }
    }
}
