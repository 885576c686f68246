namespace Tizen.UI.Components;

/// <summary>
/// Enumerates common icon placement option.
/// </summary>
public enum IconPlacement
{
    /// <summary>
    /// Place the icon in the leading position.
    /// </summary>
    Leading,

    /// <summary>
    /// Place the icon in the trailing position.
    /// </summary>
    Trailing
}
