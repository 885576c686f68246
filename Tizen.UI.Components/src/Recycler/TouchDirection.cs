namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents a scrolling direction for <see cref="RecyclerView"/> touch operations.
/// </summary>
[Flags]
public enum TouchDirection
{
    /// <summary>
    /// Gets a TouchDirection that indicates an upward scrolling touch operation.
    /// </summary>
    Up = 0x1 << 0,

    /// <summary>
    /// Gets TouchDirection that indicates an downward scrolling touch operation.
    /// </summary>
    Down = 0x1 << 1,

    /// <summary>
    /// Gets TouchDirection that indicates an left scrolling touch operation.
    /// </summary>
    Left = 0x1 << 2,

    /// <summary>
    /// Gets TouchDirection that indicates an right scrolling touch operation.
    /// </summary>
    Right = 0x1 << 3,

    /// <summary>
    /// Gets TouchDirection that indicates a combination of two touch operations, <see cref="Left" /> and <see cref="Right" />.
    /// </summary>
    Horizontal = Left | Right,

    /// <summary>
    /// Gets TouchDirection that indicates a combination of two touch operations, <see cref="Up" /> and <see cref="Down" />.
    /// </summary>
    Vertical = Up | Down
}
