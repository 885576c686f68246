namespace Tizen.UI.Components.Material;

/// <summary>
/// Specifies two standard durations and Indefinite value for showing notifications in Toast and SnackBar.s
/// </summary>
/// <since_tizen> 12 </since_tizen>
public static class NotificationDuration
{
    /// <summary>
    /// Indicates an indefinite duration.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public const uint Indefinite = uint.MaxValue;
    /// <summary>
    /// Indicates about 1.5 seconds.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public const uint Short = 1500;

    /// <summary>
    /// Indicates about 2.5 seconds.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public const uint Long = 2500;
}
