using System;

namespace Tizen.UI
{
    /// <summary>
    /// Provides data for the event raised when the accessibility name is requested.
    /// </summary>
    public class AccessibilityNameRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the name to be provided.
        /// </summary>
        public string Name { get; set; }
    }
}
