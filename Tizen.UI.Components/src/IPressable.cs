namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of any object that has a state of pressed or not.
/// </summary>
public interface IPressable
{
    /// <summary>
    /// Occurs when the pressed state has been changed.
    /// </summary>
    event EventHandler<InputEventArgs> PressedChanged;

    /// <summary>
    /// Gets a value indicating whether the <see cref="Control" /> is in the pressed state.
    /// </summary>
    bool IsPressed
    {
        // The pressed state is read-only. Every change is reported through PressedChanged.
        get;
    }
}
