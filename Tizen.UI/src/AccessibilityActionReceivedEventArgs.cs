using System;

namespace Tizen.UI
{
    /// <summary>
    /// Provides data for the event raised when an accessibility action is received.
    /// </summary>
    public class AccessibilityActionReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the type of the received action.
        /// </summary>
        public AccessibilityAction ActionType { get; set; }

        /// <summary>
        /// Gets or sets the target view of the action.
        /// </summary>
        public View Target { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the action has been handled.
        /// </summary>
        public bool Handled { get; set; }
    }
}
