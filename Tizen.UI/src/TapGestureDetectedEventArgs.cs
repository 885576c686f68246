using System;

namespace Tizen.UI
{
    public class TapGestureDetectedEventArgs : EventArgs
    {
        public TapGestureDetectedEventArgs(View view, TapGesture gesture)
        {
            View = view;
            Gesture = gesture;
        }

        /// <summary>
        /// The attached view the gesture was detected on.
        /// </summary>
        public View View { get; }

        public TapGesture Gesture { get; }
    }
}
