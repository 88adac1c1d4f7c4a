/*
 * Maps raw values 0 to 5 to six localized flash mode names from StroboResources, which the list
 * shows in the order of the camera's allowed values.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbFlashMode : strbComboBox
    {
        public strbFlashMode()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            this.propertyDictionary.Add(0, StroboResources.STR_STROBO_FLASHMODE_ETTL2);
            this.propertyDictionary.Add(1, StroboResources.STR_STROBO_FLASHMODE_MANUAL);
            this.propertyDictionary.Add(2, StroboResources.STR_STROBO_FLASHMODE_MULTI);
            this.propertyDictionary.Add(3, StroboResources.STR_STROBO_FLASHMODE_TTL);
            this.propertyDictionary.Add(4, StroboResources.STR_STROBO_FLASHMODE_AUTOEXTFLASH);
            this.propertyDictionary.Add(5, StroboResources.STR_STROBO_FLASHMODE_MANUALEXTFLASH);
        }
    }
}
