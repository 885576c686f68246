namespace Tizen.UI.Components;

/// <summary>
/// Represents the pivot of the item on the anchored bounds.
/// </summary>
[Flags]
public enum ModalPivot
{
    /// <summary>
    /// Gets or sets the top.
    /// </summary>
    Top = 1 << 0,

    /// <summary>
    /// Gets or sets the bottom.
    /// </summary>
    Bottom = 1 << 1,

    /// <summary>
    /// Gets or sets the start.
    /// </summary>
    Start = 1 << 2,

    /// <summary>
    /// Gets or sets the end.
    /// </summary>
    End = 1 << 3,

    /// <summary>
    /// Gets or sets the top-start.
    /// </summary>
    TopStart = Top | Start,

    /// <summary>
    /// Gets or sets the top-end.
    /// </summary>
    TopEnd = Top | End,

    /// <summary>
    /// Gets or sets the bottom-start.
    /// </summary>
    BottomStart = Bottom | Start,

    /// <summary>
    /// Gets or sets the bottom-end.
    /// </summary>
    BottomEnd = Bottom | End,
}
