namespace Tizen.UI.Components.Recycler;

/// <summary>
/// A decoration that tells the grid layout how many spans an item takes and where it starts.
/// </summary>
public interface IGridSpanHelper : IItemDecoration
{
    uint GetSpanSize(int position, RecyclerView recyclerView);

    /// <summary>
    /// The span the item starts at; a negative value leaves the choice to the layout.
    /// </summary>
    int GetSpanIndex(int position, RecyclerView recyclerView);
}
