using System;
using System.ComponentModel;

namespace Tizen.UI
{
    /// <summary>
    /// Provides data for the event raised when the accessibility highlight changes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AccessibilityHighlightChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a value indicating whether the element is highlighted.
        /// </summary>
        public bool IsHighlighted { get; init; }
    }
}
