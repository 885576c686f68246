namespace Tizen.UI.Components;

/// <summary>
/// An interface which defines a View that posts clicking of it may occur.
/// </summary>
public interface IClickable
{
    /// <summary>
    /// Occurs when the item is clicked.
    /// </summary>
    event EventHandler<InputEventArgs> Clicked;

    /// <summary>
    /// Gets or sets the command to be executed when the button is clicked.
    /// </summary>
    Action<object, InputEventArgs>? ClickedCommand { get; set; }
}
