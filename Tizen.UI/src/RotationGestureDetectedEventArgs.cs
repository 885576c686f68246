using System;

namespace Tizen.UI
{
    public class RotationGestureDetectedEventArgs : EventArgs
    {
        public RotationGestureDetectedEventArgs(View view, RotationGesture gesture)
        {
            View = view;
            Gesture = gesture;
        }

        /// <summary>
        /// The attached view the gesture was detected on.
        /// </summary>
        public View View { get; }

        public RotationGesture Gesture { get; }
    }
}
