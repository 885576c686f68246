namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any object that supports the looping function of a <see cref="RecyclerView" />.
/// </summary>
internal interface ILoopedAdapter
{
    /// <summary>
    /// Gets or sets a value indicating whether the child items are looped cyclically in the <see cref="RecyclerView" />.
    /// </summary>
    bool IsLooping
    {
        // While looping, the visible item sequence repeats cyclically instead of ending.
        get; set;
    }

    /// <summary>
    /// Gets the actual item count of the adapter.
    /// </summary>
    int BaseItemCount
    {
        // BaseItemCount is the real number of items and stays the same whether looping is on or
        // off.
        get;
    }
}
