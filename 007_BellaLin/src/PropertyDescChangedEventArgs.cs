/*
 * Event data for a changed property description: a property ID, an optional EDSDK.EdsPropertyDesc
 * and an integer parameter. PropertyID and PropertyDesc are read-only after construction, while
 * Param can be reassigned.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
	public class PropertyDescChangedEventArgs : EventArgs
	{
        #region field
        uint propertyID;
        EDSDK.EdsPropertyDesc desc;
        /// <summary>
        /// -1 marks that no parameter was passed, so a real parameter of -1 looks the same as none.
        /// </summary>
        int param = -1;
        #endregion

        #region constructor
        /// <summary>
        /// With no desc, PropertyDesc returns the field's default value.
        /// </summary>
        public PropertyDescChangedEventArgs(uint propertyID) : base()
        {
            this.propertyID = propertyID;
        }
        public PropertyDescChangedEventArgs(uint propertyID, EDSDK.EdsPropertyDesc desc)
        {
            this.propertyID = propertyID;
            this.desc = desc;
        }
        public PropertyDescChangedEventArgs(uint propertyID, int param) : base()
        {
            this.propertyID = propertyID;
            this.param = param;
        }
        public PropertyDescChangedEventArgs(uint propertyID, int param, EDSDK.EdsPropertyDesc desc)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.desc = desc;
        }

        #endregion

        #region properties
        public uint PropertyID
        {
            get { return this.propertyID; }
        }
        public int Param
        {
            get { return this.param; }
            set { this.param = value; }
        }
        public EDSDK.EdsPropertyDesc PropertyDesc
        {
            get { return this.desc; }
        }
        #endregion
	}
}
