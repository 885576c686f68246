namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any object that adapts <see cref="GroupView" />.
/// </summary>
public interface IGroupedAdapter
{
    /// <summary>
    /// Gets the number of groups.
    /// </summary>
    int GroupCount { get; }

    /// <summary>
    /// Gets a value indicating whether each group provides a header or not, to be adapted with <see cref="BodyHolder" />.
    /// </summary>
    bool HasGroupBody { get; }

    /// <summary>
    /// Gets the data object associated for the specified group.
    /// </summary>
    /// <param name="group">The group to return data from.</param>
    /// <returns>The data at the specified group.</returns>
    object GetGroupItem(int group);

    /// <summary>
    /// Gets a tuple that maps the given position to the corresponding group and index.
    /// </summary>
    /// <param name="position">The position to return its associated group and index of.</param>
    /// <returns>A tuple with two items representing the corresponding group and index for the given position.</returns>
    (int group, int index) GetGroupAndIndex(int position);

    /// <summary>
    /// Gets the number of children of the specified group.
    /// </summary>
    /// <param name="group">The group to return the number of children of.</param>
    /// <returns>The number of children of the specified group.</returns>
    int GetChildrenCount(int group);

    /// <summary>
    /// Gets the body type for the item at the specified group.
    /// </summary>
    /// <param name="group">The group to return the view type of.</param>
    /// <returns>The body type identifier for the specified item.</returns>
    int GetBodyType(int group);

    /// <summary>
    /// Creates a new <see cref="ViewHolder" />.
    /// </summary>
    /// <param name="type">The type of body to create a view holder for.</param>
    /// <returns>A new <see cref="ViewHolder" />.</returns>
    ViewHolder CreateBody(int type);

    /// <summary>
    /// Binds a created <see cref="ViewHolder" /> to a group.
    /// </summary>
    /// <param name="holder">The <see cref="ViewHolder" /> which will bind to the specified group.</param>
    /// <param name="group">The group to bind the <see cref="ViewHolder" /> to.</param>
    void BindBodyHolder(ViewHolder holder, int group);
}
