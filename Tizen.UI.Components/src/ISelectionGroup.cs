namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of items which are selectable by a group and has <see cref="SelectionGroup"/> and manages selection state.
/// </summary>
public interface ISelectionGroup
{
    /// <summary>
    /// Occurs when the item is selected.
    /// </summary>
    event EventHandler<GroupSelectionChangedEventArgs> SelectionChanged;

    /// <summary>
    /// Gets a value indicating which item is selected in the group of this item.
    /// </summary>
    IGroupSelectable Selected { get; }
}
