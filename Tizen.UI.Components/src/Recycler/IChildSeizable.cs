namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any object that supports seizing child to prevent the child view from being overwrited by recycler system.
/// </summary>
public interface IChildSeizable
{
    /// <summary>
    /// Seizes a <see cref="ViewHolder" />.
    /// </summary>
    /// <param name="viewHolder">The <see cref="ViewHolder" /> instance to be seized.</param>
    void SeizeChild(ViewHolder viewHolder);

    /// <summary>
    /// Releases the given <see cref="ViewHolder" /> that was seized.
    /// </summary>
    /// <param name="viewHolder">The <see cref="ViewHolder" /> instance to be released.</param>
    void ReleaseChild(ViewHolder viewHolder);

    /// <summary>
    /// Checks whether the specified position has been seized.
    /// </summary>
    /// <param name="position">The position to check.</param>
    /// <returns>True if the specified position has been seized.</returns>
    bool IsSeized(int position);

    /// <summary>
    /// Gets the number of seized children.
    /// </summary>
    int GetSeizedCount();

    /// <summary>
    /// Gets a seized <see cref="ViewHolder" />.
    /// </summary>
    /// <param name="position">The view index in the list of seized ones.</param>
    /// <returns>The <see cref="ViewHolder" /> instance.</returns>
    ViewHolder GetSeized(int position);
}
