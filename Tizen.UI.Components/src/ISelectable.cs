namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of an interface that represents whether the item is selected or not.
/// </summary>
public interface ISelectable
{
    /// <summary>
    /// Occurs when the IsSelected property has been changed.
    /// </summary>
    event EventHandler<InputEventArgs> SelectedChanged;

    /// <summary>
    /// Gets or sets a value indicating whether the item is selectable or not.
    /// </summary>
    bool IsSelectable { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the item is selected or not.
    /// </summary>
    bool IsSelected { get; set; }

    /// <summary>
    /// Toggle the state of the item by device event.
    /// </summary>
    /// <param name="device">the triggered device</param>
    void Toggle(KeyDeviceClass device);
}
