namespace Tizen.UI.Components.Recycler;

public static class ViewExtensions
{
    /// <summary>
    /// The adapter position the view shows, or -1 for a view without a holder.
    /// </summary>
    public static int HolderPosition(this View view)
    {
        return view.Holder()?.Position ?? -1;
    }
}
