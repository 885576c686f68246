namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Reserves space around the items of a <see cref="RecyclerView"/>. The offsets of all
/// decorations are added together.
/// </summary>
public interface IItemDecoration
{
    Thickness GetItemOffsets(View view, int position, RecyclerView parent);
}
