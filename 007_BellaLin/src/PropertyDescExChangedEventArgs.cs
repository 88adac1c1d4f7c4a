using System;
using EDSDKLib;
using static EDSDKLib.EDSDK;

namespace BellaLin
{
	/// <summary>
	/// End of the setting of the possible value of property Event
	/// Argument for the end of the setting of the possible value of property Event
	/// </summary>
	public class PropertyDescExChangedEventArgs : EventArgs
    {
        private uint propertyID;
        private EdsPropertyDescEx desc;
        /// <summary>
        /// -1 is the default for param when a constructor does not supply one, so constructors
        /// without an int argument leave Param at -1.
        /// </summary>
        private int param = -1;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="propertyID">ID of the property that has become propertyDesc ready</param>
		public PropertyDescExChangedEventArgs(uint propertyID)
        {
            // desc is left at its default value here, so PropertyDesc is only meaningful when a
            // constructor that takes desc was used.
            this.propertyID = propertyID;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">ID of the property that has become propertyDesc ready</param>
        /// <param name="desc">Accepted propertyDesc</param>
		public PropertyDescExChangedEventArgs(uint propertyID, EdsPropertyDescEx desc)
        {
            this.propertyID = propertyID;
            this.desc = desc;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">ID of the property that has become propertyDesc ready</param>
        public PropertyDescExChangedEventArgs(uint propertyID, int param)
        {
            // This form records param with no description, leaving PropertyDesc at its default.
            this.propertyID = propertyID;
            this.param = param;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="propertyID">ID of the property that has become propertyDesc ready</param>
        /// <param name="desc">Accepted propertyDesc</param>
        public PropertyDescExChangedEventArgs(uint propertyID, int param, EdsPropertyDescEx desc)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.desc = desc;
        }


		/// <summary>
		/// ID of the property that has become propertyDesc ready
		/// </summary>
		public uint PropertyID
        {
            // PropertyID has no setter; only Param can be changed after construction.
            get { return propertyID; }
        }

        /// <summary>
        /// param
        /// </summary>
        public int Param
        {
            get { return param; }
            set { param = value; }
        }

        /// <summary>
        /// Accepted value
        /// </summary>
        public EdsPropertyDescEx PropertyDesc
        {
            get { return desc; }
        }
    }
}
