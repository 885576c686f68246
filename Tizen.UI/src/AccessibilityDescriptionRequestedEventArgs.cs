using System;

namespace Tizen.UI
{
    /// <summary>
    /// Provides data for the event raised when the accessibility description is requested.
    /// </summary>
    public class AccessibilityDescriptionRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the description to be provided.
        /// </summary>
        public string Description { get; set; }
    }
}
