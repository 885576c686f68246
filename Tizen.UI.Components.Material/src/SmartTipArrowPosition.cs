namespace Tizen.UI.Components.Material;

/// <summary>
/// Enumeration of SmartTip arrow position.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public enum SmartTipArrowPosition
{
    /// <summary>
    /// Indicates not to display the arrow.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    None,

    /// <summary>
    /// Indicates to draw the arrow on the top left of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TopLeft,

    /// <summary>
    /// Indicates draw the arrow on the top center of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Top,

    /// <summary>
    /// Indicates draw the arrow on the top right of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TopRight,

    /// <summary>
    /// Indicates draw the arrow on the left center of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Left,

    /// <summary>
    /// Indicates draw the arrow on the right center of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Right,

    /// <summary>
    /// Indicates draw the arrow on the bottom left of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    BottomLeft,

    /// <summary>
    /// Indicates draw the arrow on the bottom center of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Bottom,

    /// <summary>
    /// Indicates draw the arrow on the bottom right of the SmartTip.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    BottomRight,
}
