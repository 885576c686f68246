namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Represents the interface of any objects that helps the grid layout to decide whether the <see cref="RelativeWidth" /> or <see cref="RelativeHeight" /> is true.
/// </summary>
public interface IGridRelativeSizeHelper : IItemDecoration
{
    /// <summary>
    /// Gets the aspect ratio of the view.
    /// </summary>
    /// <returns>Aspect ratio of the view.</returns>
    float GetAspectRatio(View view, int position, RecyclerView recyclerView);
}
