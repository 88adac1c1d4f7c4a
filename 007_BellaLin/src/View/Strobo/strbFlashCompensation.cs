/*
 * Maps raw values to compensation amounts from -6 to 6 in thirds and halves; the drop-down shows
 * only those the camera currently allows.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbFlashCompensation : strbComboBox
    {
        public strbFlashCompensation()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            // Each whole step adds 8 to the key, from 0 for 0 up to 48 for 6; for example, 40
            // shows 5.
            this.propertyDictionary.Add(48, "6");
            // Between whole steps, 8n + 3, 8n + 4 and 8n + 5 show n plus one third, one half and
            // two thirds; for example, 45 = 40 + 5 shows 5 2/3.
            this.propertyDictionary.Add(45, "5 2/3");
            this.propertyDictionary.Add(44, "5 1/2");
            this.propertyDictionary.Add(43, "5 1/3");
            this.propertyDictionary.Add(40, "5");
            this.propertyDictionary.Add(37, "4 2/3");
            this.propertyDictionary.Add(36, "4 1/2");
            this.propertyDictionary.Add(35, "4 1/3");
            this.propertyDictionary.Add(32, "4");
            this.propertyDictionary.Add(29, "3 2/3");
            this.propertyDictionary.Add(28, "3 1/2");
            this.propertyDictionary.Add(27, "3 1/3");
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
            // Negative amounts are keyed as 256 minus the matching positive key, so 256 - 3 = 253
            // shows -1/3 and 256 - 12 = 244 shows -1 1/2.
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
            this.propertyDictionary.Add(229, "-3 1/3");
            this.propertyDictionary.Add(228, "-3 1/2");
            this.propertyDictionary.Add(227, "-3 2/3");
            this.propertyDictionary.Add(224, "-4");
            this.propertyDictionary.Add(221, "-4 1/3");
            this.propertyDictionary.Add(220, "-4 1/2");
            this.propertyDictionary.Add(219, "-4 2/3");
            this.propertyDictionary.Add(216, "-5");
            this.propertyDictionary.Add(213, "-5 1/3");
            this.propertyDictionary.Add(212, "-5 1/2");
            this.propertyDictionary.Add(211, "-5 2/3");
            // The lowest key, 208 = 256 - 48, shows -6, mirroring 48 for 6. A raw value outside
            // this table makes the base setters throw on lookup.
            this.propertyDictionary.Add(208, "-6");
        }
    }
}
