namespace Tizen.UI.Components;

/// <summary>
/// Represents interface which can listen font scale changes.
/// </summary>
public interface IFontScaleLoader
{
    /// <summary>
    /// Occurs when the font scale is changed.
    /// </summary>
    event EventHandler FontScaleChanged;

    /// <summary>
    /// Gets the current font scale.
    /// </summary>
    public float FontScale { get; }
}
