namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents a state indicating whether the item slides from one position to another.
/// </summary>
public enum TouchActionState
{
    /// <summary>
    /// A state in which no touch action is being performed.
    /// </summary>
    Idle = 0,

    /// <summary>
    /// A state indicating that there are touch actions being performed such as drag.
    /// </summary>
    Drag = 1,
}
