namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of items which are selectable by a group.
/// </summary>
public interface IGroupSelectable : ISelectable
{
    /// <summary>
    /// Gets the name of the item.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the item belongs to the specific group or not.
    /// </summary>
    bool IsGrouped { get; }

    /// <summary>
    /// Gets or sets a value indicating the group selection instance which the item is belong to.
    /// </summary>
    SelectionGroup Group { get; }

    /// <summary>
    /// Gets or sets the name of group that the item should belong to.
    /// </summary>
    string GroupName { get; set; }
}
