namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Keeps holders whose views went out of sight, to be bound again to other positions of the
/// same view type. PoolSize limits the holders kept, over all types.
/// </summary>
public class RecycledViewPool
{
    private readonly List<ViewHolder> _holders = new();

    public int PoolSize { get; set; } = 10;

    /// <summary>
    /// Takes a holder of the view type out of the pool, preferring one that already shows data.
    /// Returns null when none is kept.
    /// </summary>
    public ViewHolder GetRecycledView(int viewType, object data = null)
    {
        int found = -1;
        for (int i = 0; i < _holders.Count; i++)
        {
            if (_holders[i].ItemViewType != viewType)
            {
                continue;
            }
            found = i;
            if (data != null && _holders[i].BindingContext == data)
            {
                break;
            }
        }

        if (found < 0)
        {
            return null;
        }
        var holder = _holders[found];
        _holders.RemoveAt(found);
        return holder;
    }

    /// <summary>
    /// Returns false, keeping nothing, when the pool is full.
    /// </summary>
    public bool PutRecycledView(ViewHolder holder)
    {
        if (holder is null || _holders.Count >= PoolSize)
        {
            return false;
        }
        _holders.Add(holder);
        return true;
    }

    /// <summary>
    /// Drops every kept holder and disposes its view.
    /// </summary>
    public void Clear()
    {
        foreach (var holder in _holders)
        {
            holder.ItemView?.Dispose();
        }
        _holders.Clear();
    }
}
