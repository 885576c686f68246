/*
 * Carries whether the window gained or lost focus.
 */
using System;

namespace Tizen.UI
{
    public class WindowFocusChangedEventArgs : EventArgs
    {
        public bool HasFocus { get; set; }
    }
}
