namespace Tizen.UI;

/// <summary>
/// A binding property that can also read the value back from the view and observe its changes.
/// </summary>
public class TwoWayBindingProperty<TView, TValue> : BindingProperty<TView, TValue>
{
    /// <summary>
    /// Reads the value from the view.
    /// </summary>
    public Func<TView, TValue> Getter { get; set; }

    /// <summary>
    /// Makes the view call the action whenever the value changes.
    /// </summary>
    public Action<TView, Action> AddObserver { get; set; }

    /// <summary>
    /// Undoes <see cref="AddObserver"/> for the same action.
    /// </summary>
    public Action<TView, Action> RemoveObserver { get; set; }
}
