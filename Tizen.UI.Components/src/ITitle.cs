namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of any object that has a title.
/// </summary>
public interface ITitle
{
    /// <summary>
    /// Gets or sets the title. This is bindable.
    /// </summary>
    string Title
    {
        // Title is bindable. IDoubleTitle builds its Subtitle on top of it.
        get; set;
    }
}
