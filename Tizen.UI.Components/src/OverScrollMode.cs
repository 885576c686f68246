namespace Tizen.UI.Components;

/// <summary>
/// Defines the mode for enabling over-scrolled UI effect.
/// </summary>
public enum OverScrollMode
{
    /// <summary>
    /// Do not allow the scrollable contents to be over-scrolled.
    /// </summary>
    Never,

    /// <summary>
    /// Allow the scrollable contents to be over-scrolled whether the contents are scrollable or not.
    /// </summary>
    Always,

    /// <summary>
    /// Allow the scrollable contents to be over-scrolled if the contents are scrollable.
    /// </summary>
    ContentScrolls
}
