namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Enum for animation purposes.
/// </summary>
public enum AnimationType
{
    /// <summary>
    /// Indicates that the item is being added.
    /// </summary>
    Add,

    /// <summary>
    /// Indicates that the item is being removed.
    /// </summary>
    Remove,

    /// <summary>
    /// Indicates that the item is being moved.
    /// </summary>
    Move,

    /// <summary>
    /// Indicates that the item's content is changing.
    /// </summary>
    Change,

    /// <summary>
    /// Indicates that the data is reset.
    /// </summary>
    Reset,
}
