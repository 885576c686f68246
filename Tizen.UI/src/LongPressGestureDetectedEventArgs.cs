using System;

namespace Tizen.UI
{
    public class LongPressGestureDetectedEventArgs : EventArgs
    {
        public LongPressGestureDetectedEventArgs(View view, LongPressGesture gesture)
        {
            View = view;
            Gesture = gesture;
        }

        /// <summary>
        /// The attached view the gesture was detected on.
        /// </summary>
        public View View { get; }

        public LongPressGesture Gesture { get; }
    }
}
