namespace Tizen.UI.Components.Material;

/// <summary>
/// Enumeration of the divider style.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public enum DividerStyle
{
    /// <summary>
    /// Indicates the divider displays the line style.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Line,

    /// <summary>
    /// Indicates the divider displays the dashed style.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Dashed,

    /// <summary>
    /// Indicates the divider displays the dotted style.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Dotted
}
