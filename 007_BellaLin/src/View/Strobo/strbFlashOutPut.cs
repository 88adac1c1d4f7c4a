using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbFlashOutPut : strbComboBox
    {
        /// <summary>
        /// Maps raw values 0 to 56 to output levels from 1/1 down to 1/128, with third steps
        /// between halvings.
        /// </summary>
        public strbFlashOutPut()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            // Every 8 added to the key halves the level: 0 is 1/1, 8 is 1/2, 16 is 1/4 and 56 is
            // 1/128.
            this.propertyDictionary.Add(0, "1/1");
            // Keys 2 and 5 above a multiple of 8 show the next halving plus two thirds or one
            // third; for example, 18 = 16 + 2 shows 1/8 + 2/3, and 21 shows 1/8 + 1/3.
            this.propertyDictionary.Add(2, "1/2 + 2/3");
            this.propertyDictionary.Add(5, "1/2 + 1/3");
            this.propertyDictionary.Add(8, "1/2");
            this.propertyDictionary.Add(10, "1/4 + 2/3");
            this.propertyDictionary.Add(13, "1/4 + 1/3");
            this.propertyDictionary.Add(16, "1/4");
            this.propertyDictionary.Add(18, "1/8 + 2/3");
            this.propertyDictionary.Add(21, "1/8 + 1/3");
            this.propertyDictionary.Add(24, "1/8");
            this.propertyDictionary.Add(26, "1/16 + 2/3");
            this.propertyDictionary.Add(29, "1/16 + 1/3");
            this.propertyDictionary.Add(32, "1/16");
            this.propertyDictionary.Add(34, "1/32 + 2/3");
            this.propertyDictionary.Add(37, "1/32 + 1/3");
            this.propertyDictionary.Add(40, "1/32");
            this.propertyDictionary.Add(42, "1/64 + 2/3");
            this.propertyDictionary.Add(45, "1/64 + 1/3");
            this.propertyDictionary.Add(48, "1/64");
            this.propertyDictionary.Add(50, "1/128 + 2/3");
            this.propertyDictionary.Add(53, "1/128 + 1/3");
            this.propertyDictionary.Add(56, "1/128");
        }
    }
}
