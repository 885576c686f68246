namespace Tizen.UI.Components;

/// <summary>
/// Represents which can listen font family changes.
/// </summary>
public interface IFontFamilyLoader
{
    /// <summary>
    /// Occurs when the font family is changed.
    /// </summary>
    event EventHandler FontFamilyChanged;

    /// <summary>
    /// Gets the current font family.
    /// </summary>
    string FontFamily { get; }
}
