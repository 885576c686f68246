using System;

namespace Tizen.UI
{
    /// <summary>
    /// Either view is null when no managed view maps to it, for example when nothing had focus.
    /// </summary>
    public class FocusChangedEventArgs : EventArgs
    {
        public View PreviousFocusedView { get; set; }

        public View FocusedView { get; set; }
    }
}
