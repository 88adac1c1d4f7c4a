/*
 * Event data for a changed property: an ID, an integer parameter, an optional payload and its
 * size. Each constructor fills more of these, and fields it does not take stay at zero or null.
 * All four values have setters, so handlers can change them after construction.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    public class PropertyChangedEventArgs : EventArgs
    {
        #region field
        uint propertyID;
        int param;
        int size;
        //data
        object data;
        #endregion

        #region constructor
        public PropertyChangedEventArgs(uint propertyID) : base()
        {
            this.propertyID = propertyID;
        }
        public PropertyChangedEventArgs(uint propertyID,int param) : base()
        {
            this.propertyID = propertyID;
            this.param = param;
        }
        /// <summary>
        /// Size stays 0 here even when data is not null.
        /// </summary>
        public PropertyChangedEventArgs(uint propertyID, int param,object data)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.data = data;
        }
        public PropertyChangedEventArgs(uint propertyID, int param, int size, object data)
        {
            this.propertyID = propertyID;
            this.param = param;
            this.size = size;
            this.data = data;
        }
        public PropertyChangedEventArgs(uint propertyID,int param,int size,EDSDK.EdsUsersetData data):base()
        {
            this.propertyID = propertyID;
            this.param = param;
            // EDSDK.CnvUsersetData turns the user-set structure into bytes; that array becomes
            // Data and its length becomes Size, so here Size always matches the payload.
            byte[] by = EDSDK.CnvUsersetData(data);
            this.data = by;
            this.size = by.Length;
        }
        #endregion

        #region properties
        public uint PropertyID
        {
            get { return this.propertyID; }
            set { this.propertyID = value; }
        }
        public int Param
        {
            get { return this.param; }
            set { this.param = value; }
        }
        public int Size
        {
            get { return this.size; }
            set { this.size = value; }
        }
        //data
        public object Data
        {
            get { return this.data; }
            set { this.data = value; }
                
        }
        #endregion
    }
}
