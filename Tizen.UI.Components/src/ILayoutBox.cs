namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of any object that shows a view with some content padding.
/// </summary>
public interface ILayoutBox
{
    /// <summary>
    /// A collection of child elements of <see cref="LayoutBox" />.
    /// </summary>
    IList<View> Children { get; }
    
    /// <summary>
    /// Gets or sets the padding of the content.
    /// </summary>
    Thickness Padding { get; set; }
}
