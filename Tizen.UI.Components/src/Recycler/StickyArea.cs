namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Shows a copy of the last sticky item (a group header) that scrolled past the start of the
/// view port, pinned to the start of the <see cref="RecyclerView"/>. When the next sticky item
/// reaches the copy, it pushes the copy out, or, with StickyCandidateVisible, takes its place.
/// The copies are children of the recycler view, above the scroller.
/// </summary>
public class StickyArea : IDisposable
{
    private readonly RecyclerView _recyclerView;
    private readonly SortedList<int, ViewHolder> _holders = new();
    private readonly Dictionary<int, float> _starts = new();

    public StickyArea(RecyclerView recyclerView)
    {
        _recyclerView = recyclerView ?? throw new ArgumentNullException(nameof(recyclerView));
    }

    public bool Has(int position) => _holders.ContainsKey(position);

    /// <summary>
    /// Takes the copy of the sticky item at the holder's position; the item must be laid out
    /// already, since its place in the content is read from it.
    /// </summary>
    public void Add(ViewHolder holder)
    {
        if (holder?.ItemView is null || Has(holder.Position))
        {
            return;
        }

        _holders.Add(holder.Position, holder);
        _starts[holder.Position] = StartOf(holder.Position) ?? 0;
        holder.ItemView.IsVisible = false;
        _recyclerView.Add(holder.ItemView);
        holder.ItemView.RaiseToTop();
        Sync();
    }

    /// <summary>
    /// Places the copies for the current scroll position.
    /// </summary>
    public void Sync()
    {
        if (_holders.Count == 0)
        {
            return;
        }

        DropStale();
        bool horizontal = _recyclerView.LayoutManager?.CanScrollHorizontally ?? false;
        var viewPort = _recyclerView.InnerScroller.CurrentViewPort;
        float viewPortStart = horizontal ? viewPort.X : viewPort.Y;

        int current = -1;
        int next = -1;
        foreach (var position in _holders.Keys)
        {
            if (StartOf(position) is float start)
            {
                _starts[position] = start;
            }
            if (_starts[position] <= viewPortStart)
            {
                current = position;
            }
            else if (next < 0 && current >= 0)
            {
                next = position;
            }
        }

        float offset = 0;
        if (current >= 0 && next >= 0)
        {
            var currentView = _holders[current].ItemView;
            float length = horizontal ? currentView.Width : currentView.Height;
            float nextStart = _starts[next] - viewPortStart;
            if (nextStart < length)
            {
                if (_recyclerView.StickyCandidateVisible)
                {
                    current = next;
                    nextStart = _starts[next] - viewPortStart;
                    offset = MathF.Max(nextStart, 0);
                }
                else
                {
                    offset = nextStart - length;
                }
            }
        }

        foreach (var (position, holder) in _holders)
        {
            var view = holder.ItemView;
            if (position != current)
            {
                view.IsVisible = false;
                continue;
            }

            if (horizontal)
            {
                view.X = offset;
            }
            else
            {
                view.Y = offset;
            }
            view.IsVisible = true;
            view.RaiseToTop();
        }
    }

    /// <summary>
    /// Removes every copy.
    /// </summary>
    public void Initialize()
    {
        foreach (var holder in _holders.Values.ToList())
        {
            Remove(holder);
        }
    }

    public void Dispose()
    {
        Initialize();
    }

    /// <summary>
    /// Drops copies of positions that are no longer sticky, after the items changed.
    /// </summary>
    private void DropStale()
    {
        var adapter = _recyclerView.Adapter;
        foreach (var holder in _holders.Values.ToList())
        {
            if (adapter is null || holder.Position >= adapter.ItemCount || !adapter.IsSticky(holder.Position))
            {
                Remove(holder);
            }
        }
    }

    private void Remove(ViewHolder holder)
    {
        _holders.Remove(holder.Position);
        _starts.Remove(holder.Position);
        if (holder.ItemView is { IsDisposed: false } view)
        {
            _recyclerView.Remove(view);
            view.Dispose();
        }
    }

    /// <summary>
    /// The start of the realized item at the position in content coordinates, or null when it is
    /// not realized.
    /// </summary>
    private float? StartOf(int position)
    {
        var view = _recyclerView.GetRealized(position);
        if (view is null)
        {
            return null;
        }
        bool horizontal = _recyclerView.LayoutManager?.CanScrollHorizontally ?? false;
        return horizontal ? view.X : view.Y;
    }
}
