namespace Tizen.UI.Components;

/// <summary>
/// Represents the settings for the redraw timing of offscreen rendered image.
/// </summary>
public enum OffScreenRenderingMode
{
    /// <summary>
    /// Never refresh.
    /// </summary>
    None,

    /// <summary>
    /// Refresh the target image once for a limited time.
    /// </summary>
    RefreshOnce,

    /// <summary>
    /// Refresh the target image each frames.
    /// </summary>
    RefreshAlways,

    /// <summary>
    /// Refresh the target image only if the target layout changed.
    /// </summary>
    Auto,
}
