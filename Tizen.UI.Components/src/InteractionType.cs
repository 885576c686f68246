namespace Tizen.UI.Components;

/// <summary>
/// Defines the timing for taking an effect within a component.
/// </summary>
[Flags]
public enum InteractionType
{
    /// <summary>
    /// Permits the animation with no event.
    /// </summary>
    None = 0,

    /// <summary>
    /// Permits the animation for <see cref="View.TouchDown"/> events.
    /// </summary>
    TouchPress = 1 << 0,

    /// <summary>
    /// Permits the animation for <see cref="View.TouchUp"/> events.
    /// </summary>
    TouchRelease = 1 << 1,

    /// <summary>
    /// Permits the animation for <see cref="View.KeyDown"/> events.
    /// </summary>
    KeyPress = 1 << 2,

    /// <summary>
    /// Permits the animation for <see cref="View.KeyUp"/> events.
    /// </summary>
    KeyRelease = 1 << 3,

    /// <summary>
    /// Permits the animation for <see cref="View.Focused"/> events.
    /// </summary>
    Focused = 1 << 4,

    /// <summary>
    /// Permits the animation for <see cref="View.Unfocused"/> events.
    /// </summary>
    Unfocused = 1 << 5,

    /// <summary>
    /// Permits the animation for <see cref="View.ClickedEvent"/> events. and <see cref="IClickable.Clicked"/> events.
    /// </summary>
    Clicked = 1 << 6
}
