/*
 * Event data for a UI lock: InParam is fixed at construction, either from an int or from a
 * UILockedType cast to its number. Succeed stays false until a handler sets it.
 */
using System;

namespace BellaLin
{
    public class UILockedEventArgs : System.EventArgs
    {
        #region Fields
        //lock succeed
        private bool succeed;
        private int inParam;
        #endregion

        #region Constructor
        //constructor
        public UILockedEventArgs() : base()
        {
            // Gives the same result as passing 0, which equals UILockedType.Normal.
            this.inParam = 0;
        }
        public UILockedEventArgs(int inParam)
        {
            this.inParam = inParam;
        }

        /// <summary>The UILock parameter of a window that locks the camera's controls.</summary>
        public enum UILockedType { Normal = 0, HDRWindow = 1 }

        /// <summary>
        /// Chains to the int constructor, so HDRWindow gives InParam 1 and Normal gives 0.
        /// </summary>
        public UILockedEventArgs(UILockedType type) : this((int)type)
        {
        }
        #endregion
        #region Properties
        //lock succeed?
        public bool Succeed
        {
            get { return this.succeed; }
            set { this.succeed = value; }
        }
        public int InParam
        {
            get { return this.inParam; }
        }
        #endregion
    }
}
