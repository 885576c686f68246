using System.Collections;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of an interface that provides selection operations to the selectable collection.
/// </summary>
public interface ISelectionModelGroup : IList
{
    /// <summary>
    /// Gets the number of selected item.
    /// </summary>
    /// <returns>The number of selected items.</returns>
    int SelectedCount { get; }
}
