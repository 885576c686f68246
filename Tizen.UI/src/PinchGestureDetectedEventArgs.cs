using System;

namespace Tizen.UI
{
    public class PinchGestureDetectedEventArgs : EventArgs
    {
        public PinchGestureDetectedEventArgs(View view, PinchGesture gesture)
        {
            View = view;
            Gesture = gesture;
        }

        /// <summary>
        /// The attached view the gesture was detected on.
        /// </summary>
        public View View { get; }

        public PinchGesture Gesture { get; }
    }
}
