using System;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// For special features
    /// </summary>
	public class SpecialPropertyChangedEventArgs : EventArgs
    {
        private string specialProperty;
        private int size;
        private object data;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="specialProperty"></param>
        public SpecialPropertyChangedEventArgs(string specialProperty)
        {
            // This form leaves size at 0 and data null, so receivers should check Data before
            // using Size.
            this.specialProperty = specialProperty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="specialProperty"></param>
        public SpecialPropertyChangedEventArgs(string specialProperty, int size, object data)
        {
            // Size is not checked against data; the two are stored independently and may disagree.
            this.specialProperty = specialProperty;
            this.size = size;
            this.data = data;
        }

        /// <summary>
        /// Property
        ///  name
        ///  For GFPT_TTL_HOT_SHOE_INFO
        ///  For GFPT_HOT_SHOE_SETTING
        /// </summary>
        public string SpecialProperty
        {
            // All three members are settable, so a handler can change what later handlers see.
            get { return specialProperty; }
            set { specialProperty = value; }
        }

        /// <summary>
        /// Size
        /// </summary>
        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Data
        /// </summary>
        public object Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
