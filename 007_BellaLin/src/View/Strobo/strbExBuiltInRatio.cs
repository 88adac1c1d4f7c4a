/*
 * Maps raw values 0 to 12 to ratio text that steps from 8:1 through 1:1 to 1:8, one step per
 * value; for example, raw 6 shows 1:1 and raw 12 shows 1:8.
 */
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbExBuiltInRatio : strbComboBox
    {
        public strbExBuiltInRatio()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();
            // Numbers are space-padded to a fixed width so the colons line up in the list.
            this.propertyDictionary.Add(0,"  8:  1");
            this.propertyDictionary.Add(1,"5.6:  1");
            this.propertyDictionary.Add(2,"  4:  1");
            this.propertyDictionary.Add(3,"2.8:  1");
            this.propertyDictionary.Add(4,"  2:  1");
            this.propertyDictionary.Add(5,"1.4:  1");
            this.propertyDictionary.Add(6,"  1:  1");
            this.propertyDictionary.Add(7,"  1:1.4");
            this.propertyDictionary.Add(8,"  1:  2");
            this.propertyDictionary.Add(9, "  1:2.8");
            this.propertyDictionary.Add(10,"  1:  4");
            this.propertyDictionary.Add(11,"  1:5.6");
            this.propertyDictionary.Add(12,"  1:  8");
        }
    }
}
