/*
 * Maps raw values to bracketing amounts from -3 to 3 in thirds and halves for the base class
 * drop-down.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbFEB : strbComboBox
    {
        public strbFEB()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            // Whole steps are multiples of 8, with +3, +4 and +5 for one third, one half and two
            // thirds; for example, 19 = 16 + 3 shows 2 1/3.
            this.propertyDictionary.Add(24, "3");
            this.propertyDictionary.Add(21, "2 2/3");
            this.propertyDictionary.Add(20, "2 1/2");
            this.propertyDictionary.Add(19, "2 1/3");
            this.propertyDictionary.Add(16, "2");
            this.propertyDictionary.Add(13, "1 2/3");
            this.propertyDictionary.Add(12, "1 1/2");
            this.propertyDictionary.Add(11, "1 1/3");
            this.propertyDictionary.Add(8, "1");
            this.propertyDictionary.Add(5, "2/3");
            this.propertyDictionary.Add(4, "1/2");
            this.propertyDictionary.Add(3, "1/3");
            this.propertyDictionary.Add(0, "0");
            // Negative amounts use 256 minus the matching positive key: 256 - 3 = 253 shows -1/3,
            // and 256 - 24 = 232 shows -3.
            this.propertyDictionary.Add(253, "-1/3");
            this.propertyDictionary.Add(252, "-1/2");
            this.propertyDictionary.Add(251, "-2/3");
            this.propertyDictionary.Add(248, "-1");
            this.propertyDictionary.Add(245, "-1 1/3");
            this.propertyDictionary.Add(244, "-1 1/2");
            this.propertyDictionary.Add(243, "-1 2/3");
            this.propertyDictionary.Add(240, "-2");
            this.propertyDictionary.Add(237, "-2 1/3");
            this.propertyDictionary.Add(236, "-2 1/2");
            this.propertyDictionary.Add(235, "-2 2/3");
            this.propertyDictionary.Add(232, "-3");
        }
    }
}
