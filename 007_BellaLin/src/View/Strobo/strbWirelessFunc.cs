/*
 * Maps raw values 0 to 6 to seven localized wireless function names from StroboResources.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbWirelessFunc : strbComboBox
    {
        public strbWirelessFunc()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            // Keys are added out of numeric order, which does not change the list, because items
            // follow the order of the camera's allowed values, not of this dictionary.
            this.propertyDictionary.Add(0, StroboResources.STR_STROBO_WIRELESS_FUNCTION_DISABLE);
            this.propertyDictionary.Add(1, StroboResources.STR_STROBO_WIRELESS_FUNCTION_ENABLE);
            this.propertyDictionary.Add(4, StroboResources.STR_STROBO_WIRELESS_FUNCTION_ABC);
            this.propertyDictionary.Add(3, StroboResources.STR_STROBO_WIRELESS_FUNCTION_EXT);
            this.propertyDictionary.Add(6, StroboResources.STR_STROBO_WIRELESS_FUNCTION_IN_ABC);
            this.propertyDictionary.Add(5, StroboResources.STR_STROBO_WIRELESS_FUNCTION_IN_AND_EXT);
            this.propertyDictionary.Add(2, StroboResources.STR_STROBO_WIRELESS_FUNCTION_IN_EXT);
        }
    }
}
