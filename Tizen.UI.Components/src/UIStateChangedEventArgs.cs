namespace Tizen.UI.Components;

/// <summary>
/// The state of a view before and after a change.
/// </summary>
public class UIStateChangedEventArgs : EventArgs
{
    public UIState Previous { get; init; }

    public UIState Current { get; init; }

    /// <summary>
    /// Tells whether this change meets the constraint, for example UIState.Disabled.Included.
    /// </summary>
    public bool Test(UIStateConstraint constraint) => constraint.Match(this);
}
