namespace Tizen.UI.Components;

/// <summary>
/// An interface which defines the variables for a clickable view.
/// </summary>
public interface IClickableVariables
{
    /// <summary>
    /// Gets or sets the touch effect attached to the clickable.
    /// </summary>
    public UIAttachable? TouchEffect { get; init; }
}
