using System.Collections.Concurrent;

namespace Tizen.UI
{
    // Defines the types of windows that can be created
    public enum WindowType
    {
        /// <summary>
        /// Later members count up from this zero, so inserting or reordering members shifts their
        /// numeric values.
        /// </summary>
        Normal = 0,    // Standard application window
        Notification,  // Notification window type
        Utility,       // Utility/tool window type
        Dialog,        // Dialog window type
        Ime,           // Input Method Editor window type
        Desktop        // Desktop/wallpaper window type
    }
}
