namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of any object that has a subtitle as well as ITitle.
/// </summary>
public interface IDoubleTitle : ITitle
{
    /// <summary>
    /// Gets or sets the Subtitle. This is bindable.
    /// </summary>
    string Subtitle
    {
        // The subtitle sits alongside the inherited Title, and both are bindable.
        get; set;
    }
}
