using System;

namespace Tizen.UI
{
    public class PanGestureDetectedEventArgs : EventArgs
    {
        public PanGestureDetectedEventArgs(View view, PanGesture gesture)
        {
            View = view;
            Gesture = gesture;
        }

        /// <summary>
        /// The attached view the gesture was detected on.
        /// </summary>
        public View View { get; }

        public PanGesture Gesture { get; }

        /// <summary>
        /// Set by a handler that consumed the pan; starts false.
        /// </summary>
        public bool Handled { get; set; } = false;
    }
}
