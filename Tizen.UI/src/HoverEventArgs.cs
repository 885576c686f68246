using System;

namespace Tizen.UI
{
    public class HoverEventArgs : EventArgs
    {
        public HoverEvent Hover { get; set; }

        /// <summary>
        /// Set true to consume the hover; it starts false on each new args object.
        /// </summary>
        public bool Handled { get; set; } = false;
    }
}
