namespace Tizen.UI.Components.Material;

/// <summary>
/// Enumeration of snack bar actions.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public enum SnackBarAction
{
    /// <summary>
    /// Indicates confirm in default mode.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    ConfirmInDefaultMode,

    /// <summary>
    /// Indicates confirm in expand mode.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    ConfirmInExpandMode
}
