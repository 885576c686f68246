using System.ComponentModel;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any object that can be selected by index.
/// </summary>
public interface ISelectableModel : INotifyPropertyChanged
{
    /// <summary>
    /// Gets or sets a value whether the object is selected.
    /// If the object is selected, return true, else return false.
    /// </summary>
    bool IsSelected { get; set; }

    /// <summary>
    /// Gets or sets a value whether the object is selectable.
    /// If the object is selectable, return true, else return false.
    /// </summary>
    bool IsSelectable { get; set; }
}
