using System.Collections.Generic;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of an interface that provides selection operations to the selectable collection.
/// </summary>
public interface ISelectionModelGroup<T> : IList<T>, ISelectionModelGroup where T: ISelectableModel
{
    /// <summary>
    /// Gets the selected children.
    /// </summary>
    /// <returns>The selected items.</returns>
    IReadOnlyCollection<T> SelectedChildren { get; }
}
