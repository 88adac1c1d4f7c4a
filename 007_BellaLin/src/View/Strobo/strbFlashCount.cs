/*
 * Maps raw 0 to a dash and raw 1 to 100 to their decimal text.
 */
using System;
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbFlashCount : strbComboBox
    {
        public strbFlashCount()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            this.propertyDictionary.Add(0, "-");

            for (int i = 1; i <= 100; i++)
            {
                this.propertyDictionary.Add(i, i.ToString());
            }
        }
        /// <summary>
        /// Overrides CurrentValue with the same steps as the base setter: it stores the value,
        /// selects its text when listed, and marks the selection as set by code.
        /// </summary>
        public override int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
                string text = propertyDictionary[value];
                if (Items.Contains(text))
                {
                    this.SelectedItem = text;
                }
                bUpdateIndexOnly = true;
            }
        }
    }
}
