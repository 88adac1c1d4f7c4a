/*
 * Event data wrapping a native object handle with either a path name or an item event code. Each
 * constructor fills the handle and at most one of the others, so the path stays null or the event
 * stays at its enum default.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    public class ObjectEventArgs : System.EventArgs
    {
        #region field
        IntPtr obj;
        /// <summary>
        /// Protected so derived classes can set it directly; PathName also lets it be changed after
        /// construction.
        /// </summary>
        protected string pathName;
        ObjectItemEvent eventCode;
        #endregion

        #region constructor
        public ObjectEventArgs(IntPtr obj)
        {
            this.obj = obj;
        }
        public IntPtr Object
        {
            get { return this.obj; }
        }
        public ObjectEventArgs(IntPtr obj, string path)
        {
            this.obj = obj;
            this.pathName = path;
        }
        public string PathName
        {
            get { return this.pathName; }
            set { this.pathName = value; }
        }
        public ObjectEventArgs(IntPtr obj, ObjectItemEvent eventcode)
        {
            this.obj = obj;
            this.eventCode = eventcode;
        }
        public ObjectItemEvent Event
        {
            get { return this.eventCode; }
        }
        #endregion
    }
}
