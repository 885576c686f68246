namespace Tizen.UI.Components.Material;

/// <summary>
/// Enumeration of the divider direction.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public enum DividerDirection
{
    /// <summary>
    /// Indicates the divider direction to horizontal.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Horizontal,

    /// <summary>
    /// Indicates the divider direction to vertical.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    Vertical
}
