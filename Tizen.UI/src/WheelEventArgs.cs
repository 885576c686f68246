/*
 * Handled starts false; handlers set it to mark the wheel event consumed.
 */
using System;

namespace Tizen.UI
{
    public class WheelEventArgs : EventArgs
    {
        public WheelEvent Wheel { get; set; }
        public bool Handled { get; set; } = false;
    }
}
