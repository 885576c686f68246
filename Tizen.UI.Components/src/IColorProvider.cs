namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of any object that provides color information.
/// </summary>
public interface IColorProvider
{
    /// <summary>
    /// Gets the dominant color.
    /// </summary>
    Color DominantColor
    {
        // The colour is read-only. Listen to DominantColorChanged to see updates.
        get;
    }
    /// <summary>
    /// Rises when the <see cref="DominantColor" /> has been changed.
    /// </summary>
    event EventHandler DominantColorChanged;
}
