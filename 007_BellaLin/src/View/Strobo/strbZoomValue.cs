/*
 * Maps raw zoom values to localized names: 0 to the wide string, 1 to 7 to the ZOOM_24 through
 * ZOOM_105 strings, and 8 to the auto string. A value of 0 that the camera does not list is shown
 * as a fixed, disabled state.
 */
using System;
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin.View.Strobo
{
    public partial class strbZoomValue : strbComboBox
    {
        public strbZoomValue()
        {
            InitializeComponent();

            this.propertyDictionary = new Dictionary<int, string>();

            this.propertyDictionary.Add(0, StroboResources.STR_STROBO_ZOOM_WIDE);
            this.propertyDictionary.Add(8, StroboResources.STR_STROBO_ZOOM_AUTO);
            this.propertyDictionary.Add(1, StroboResources.STR_STROBO_ZOOM_24);
            this.propertyDictionary.Add(2, StroboResources.STR_STROBO_ZOOM_28);
            this.propertyDictionary.Add(3, StroboResources.STR_STROBO_ZOOM_35);
            this.propertyDictionary.Add(4, StroboResources.STR_STROBO_ZOOM_50);
            this.propertyDictionary.Add(5, StroboResources.STR_STROBO_ZOOM_70);
            this.propertyDictionary.Add(6, StroboResources.STR_STROBO_ZOOM_80);
            this.propertyDictionary.Add(7, StroboResources.STR_STROBO_ZOOM_105);
        }

        /// <summary>
        /// Unlike the base setter, a value of 0 whose text is not among the allowed items is added
        /// as an item and selected, and the box is disabled; any other unlisted value leaves the
        /// selection alone.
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
                else if (value == 0)
                {
                    Items.Add(StroboResources.STR_STROBO_ZOOM_WIDE);
                    // The next PropertyDesc assignment clears the items and sets Enabled again
                    // from the element count.
                    this.Enabled = false;
                    this.SelectedItem = StroboResources.STR_STROBO_ZOOM_WIDE;
                }
                bUpdateIndexOnly = true;
            }
        }
    }
}
