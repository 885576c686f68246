namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Receives the touches of every item view of a <see cref="RecyclerView"/>, dividers excepted.
/// </summary>
public abstract class ItemTouchListener
{
    public virtual void OnInterceptTouchEvent(object sender, TouchEventArgs e)
    {
    }

    public virtual void OnTouchEvent(object sender, TouchEventArgs e)
    {
    }
}
