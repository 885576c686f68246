using System;

namespace Tizen.UI.Components
{
    /// <summary>
    /// Read-only event data holding the previously and newly selected group members, set once by
    /// the constructor.
    /// </summary>
    public class GroupSelectionChangedEventArgs : EventArgs
    {
        public GroupSelectionChangedEventArgs(IGroupSelectable previous, IGroupSelectable current)
        {
            Previous = previous;
            Current = current;
        }

        public IGroupSelectable Previous { get; }

        public IGroupSelectable Current { get; }
    }
}
