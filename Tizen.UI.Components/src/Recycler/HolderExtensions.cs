namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Links item views to their holders and group bodies to their group state.
/// </summary>
public static class HolderExtensions
{
    public static ViewHolder Holder(this View view)
    {
        return view.GetAttached<ViewHolder>();
    }

    public static void Holder(this View view, ViewHolder holder)
    {
        view.SetAttached(holder);
    }

    /// <summary>
    /// The group state of a body view, made on first use.
    /// </summary>
    public static GroupInfo GroupInfo(this View view)
    {
        var info = view.GetAttached<GroupInfo>();
        if (info == null)
        {
            info = new GroupInfo();
            view.SetAttached(info);
        }
        return info;
    }

    public static GroupInfo GroupInfo(this ViewHolder holder)
    {
        return holder.ItemView.GroupInfo();
    }

    public static int HolderPosition(this ViewHolder holder)
    {
        return holder?.Position ?? -1;
    }
}
