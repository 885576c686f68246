using System;

namespace Tizen.UI
{
    public class KeyEventArgs : EventArgs
    {
        public KeyEvent KeyEvent { get; set; }

        /// <summary>
        /// Set true to consume the key; it starts false on each new args object.
        /// </summary>
        public bool Handled { get; set; } = false;
    }
}
