namespace Tizen.UI.Components;

/// <summary>
/// A text view the user can edit.
/// </summary>
public interface ITextEditable
{
    /// <summary>
    /// Gets or sets the text shown while the view is empty.
    /// </summary>
    string PlaceholderText { get; set; }

    /// <summary>
    /// Gets the input method context of the view, which tells the state of the on-screen keyboard.
    /// </summary>
    InputMethodContext InputMethodContext { get; }
}
