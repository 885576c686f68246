namespace Tizen.UI;

/// <summary>
/// Class represent binding property
/// </summary>
public class BindingProperty<TView, TValue>
{
    /// <summary>
    /// Get or set the setter
    /// </summary>
    public Action<TView, TValue> Setter { get; set; }
}
