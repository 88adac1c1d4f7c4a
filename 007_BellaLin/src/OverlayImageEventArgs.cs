/*
 * Bundles the details of one overlay image change for sending with an event. EventMode says which
 * kind of change it is, and the other properties hold the new image, zoom, alpha, rotation or
 * moving state, each a plain get/set over its own field.
 */
using System;
using System.Drawing;

namespace BellaLin
{
    public class OverlayImageEventArgs : EventArgs
    {
        public enum OverlayEventMode : uint
        {
            /// <summary>
            /// Zero, so this is also the mode of any instance whose EventMode was never set.
            /// </summary>
            Non = 0x00,
            ChangeImage = 0x01,
            ChangeZoomValue = 0x02,
            ChangeAlpha = 0x03,
            ChangeRotate = 0x04,
            ChangeMovingState = 0x05,
            Reset = 0x06
        }

        private OverlayEventMode eventMode;
        private float zoomValue;
        private float alpha;
        private float rotateValue;
        private bool bMoving;
        private Image overlayImage;

        /// <summary>
        /// Sets nothing, so a new instance reports EventMode Non, zero ZoomValue, Alpha and
        /// RotateValue, IsMoving false and a null OverlayImage until they are assigned.
        /// </summary>
        public OverlayImageEventArgs()
        {
        }

        public OverlayEventMode EventMode
        {
            get { return eventMode; }
            set { eventMode = value; }
        }

        public float ZoomValue
        {
            get { return zoomValue; }
            set { zoomValue = value; }
        }

        public float Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        public float RotateValue
        {
            get { return rotateValue; }
            set { rotateValue = value; }
        }
        
        public bool IsMoving
        {
            get { return bMoving; }
            set { bMoving = value; }
        }

        public Image OverlayImage
        {
            get { return overlayImage; }
            set { overlayImage = value; }
        }
    }
}
