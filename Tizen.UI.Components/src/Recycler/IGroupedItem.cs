namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any object that indicates whether the item is the first or last in the <see cref="GroupView" />.
/// </summary>
public interface IGroupedItem
{
    /// <summary>
    /// Gets or sets a value indicating whether this view is the first item of its group.
    /// </summary>
    bool IsFirstOfGroup { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this view is the last item of its group.
    /// </summary>
    bool IsLastOfGroup { get; set; }

    /// <summary>
    /// Updates group information using the target position.
    /// </summary>
    void UpdateByPosition(int position);
}
