/*
 * Grid-arranged adapter view built on GridLayoutManager, with span count, orientation, grouping
 * and an optional looping list. The constructor and Initialize install the grid layout manager and
 * bounce edge effects; property setters store their value and push it to the layout manager or
 * adapter when one exists, while UpdateLayoutManager reapplies the stored span count, orientation
 * and animator. The adapter kind (grouped or flat, looped) is picked in EnsureAdapter and rebuilt
 * when IsGrouped changes. Scroll-bar geometry comes from the layout manager's range, extent and
 * offset for the visible items, and after scrolls in looping mode UpdatePosition re-centres the
 * list on its second copy without visible movement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Tizen.UI.Components.Recycler;

namespace Tizen.UI.Components.Material;

public class GridView : LoopedAdapterView
{
    /// <summary>
    /// Last RecyclerView size seen by OnRelayout, used to skip work when the size is unchanged.
    /// </summary>
    private float _lastWidth;
    private float _lastHeight;

    /// <summary>
    /// Zero means no span count was requested, so UpdateLayoutManager leaves the layout manager's
    /// value alone.
    /// </summary>
    uint _spanCount = 0;
    bool _isHorizontal = false;
    bool _isGrouped = false;

    ViewTemplate? _groupHeaderTemplate;
    ViewTemplate? _groupBodyTemplate;
    IItemAnimator? _itemAnimator;

    /// <summary>
    /// Reused buffers for the scroll-bar geometry computed in UpdateScrollbarPosition.
    /// </summary>
    Size _barScrollArea;
    Size _barViewPortSize;
    Point _barPosition;

    readonly HashSet<object> _selectedItems = new();

    public GridView()
    {
        RecyclerView.Relayout += OnRelayout;
        RecyclerView.RecycledPoolSize = 10;
        // Set on the RecyclerView directly, so the SourceView and MaxDistance setup in the
        // properties below is skipped; MaxDistance is filled in by OnRelayout.
        RecyclerView.VerticalEdgeEffect = new BounceEdgeEffect(this);
        RecyclerView.HorizontalEdgeEffect = new BounceEdgeEffect(this);
    }

    public OverScrollMode OverScrollMode
    {
        get => RecyclerView.OverScrollMode;
        set => RecyclerView.OverScrollMode = value;
    }

    public IEdgeEffect? VerticalEdgeEffect
    {
        get => RecyclerView.VerticalEdgeEffect;
        set
        {
            RecyclerView.VerticalEdgeEffect = value;
            if (value != null)
            {
                value.SourceView = RecyclerView.InnerScroller;
                // MaxDistance follows the list size along the effect's axis, height here and width
                // for horizontal.
                value.MaxDistance = RecyclerView.Height;
            }
        }
    }

    public IEdgeEffect? HorizontalEdgeEffect
    {
        get => RecyclerView.HorizontalEdgeEffect;
        set
        {
            RecyclerView.HorizontalEdgeEffect = value;
            if (value != null)
            {
                value.SourceView = RecyclerView.InnerScroller;
                value.MaxDistance = RecyclerView.Width;
            }
        }
    }

    public bool IsHorizontal
    {
        get => GridLayoutManager?.IsHorizontal ?? _isHorizontal;
        // Initialize has already created the grid layout manager by the time an init accessor
        // runs, so the value is applied at once and also kept for UpdateLayoutManager.
        init
        {
            _isHorizontal = value;
            if (GridLayoutManager != null)
            {
                GridLayoutManager.IsHorizontal = _isHorizontal;
            }
        }
    }

    public bool IsGrouped
    {
        get => _isGrouped;
        set
        {
            if (_isGrouped == value) return;
            _isGrouped = value;
            UpdateIsGrouped();
        }
    }

    public ViewTemplate? GroupHeaderTemplate
    {
        get => _groupHeaderTemplate;
        set
        {
            if (_groupHeaderTemplate == value) return;
            _groupHeaderTemplate = value;
            UpdateGroupHeaderTemplate();
        }
    }

    public ViewTemplate? GroupBodyTemplate
    {
        get => _groupBodyTemplate;
        set
        {
            if (_groupBodyTemplate == value) return;
            _groupBodyTemplate = value;
            UpdateGroupBodyTemplate();
        }
    }

    public uint SpanCount
    {
        // Reads the layout manager, defaulting to 1 without one, not the requested _spanCount.
        get => GridLayoutManager?.SpanCount ?? 1;
        set
        {
            if (_spanCount != value)
            {
                _spanCount = value;
                // Realized views are discarded before relayout. Setting 0 leaves the span
                // unchanged but sets the pool size to 0.
                UpdateRecyclerView();
                UpdateLayoutManager();
            }
        }
    }

    public IItemAnimator? ItemAnimator
    {
        get => _itemAnimator;
        set
        {
            if (_itemAnimator != value)
            {
                _itemAnimator = value;
                // Without a grid layout manager the animator is only stored; UpdateLayoutManager
                // applies it later.
                if (LayoutManager is GridLayoutManager layoutManager)
                {
                    layoutManager.ItemAnimator = _itemAnimator;
                }
            }
        }
    }

    public Task ScrollTo(int position, ScrollToPosition scrollToPosition = ScrollToPosition.Start, bool animation = true) => RecyclerView.ScrollTo(position, scrollToPosition, animation);

    protected GridLayoutManager? GridLayoutManager => LayoutManager as GridLayoutManager;

    protected override void Initialize()
    {
        base.Initialize();
        // The LayoutManager setter also runs UpdateLayoutManager, which creates the adapter during
        // construction with the IsGrouped and IsLooping values current then.
        LayoutManager = new GridLayoutManager(1)
        {
            IsHorizontal = _isHorizontal
        };
        RecyclerView.LayoutManager = LayoutManager;
    }

    protected override void Dispose(bool disposing)
    {
        if (IsDisposed)
            return;

        if (disposing)
        {
            // Running animations are ended while the views they act on still exist.
            ItemAnimator?.EndAnimations();
        }
        base.Dispose(disposing);
    }

    protected override void UpdateScrollbarPosition()
    {
        if (ScrollBar is null || GridLayoutManager is null) return;

        var first = RecyclerView.FirstVisibleItemPosition();
        var last = RecyclerView.LastVisibleItemPosition();
        // The cross-axis components stay at 1, so only the scroll axis carries size and position
        // to the bar.
        if (GridLayoutManager.IsHorizontal)
        {
            // Range is the full content length, extent the visible length and offset the scrolled
            // distance, all estimated from the first and last visible positions.
            _barScrollArea.Width = LayoutManager!.ComputeHorizontalScrollRange(first, last);
            _barScrollArea.Height = 1;

            _barViewPortSize.Width = LayoutManager!.ComputeHorizontalScrollExtent(first, last);
            _barViewPortSize.Height = 1;

            _barPosition.X = LayoutManager!.ComputeHorizontalScrollOffset(first, last);
            _barPosition.Y = 1;
        }
        else
        {
            _barScrollArea.Width = 1;
            _barScrollArea.Height = LayoutManager!.ComputeVerticalScrollRange(first, last);

            _barViewPortSize.Width = 1;
            _barViewPortSize.Height = LayoutManager!.ComputeVerticalScrollExtent(first, last);

            _barPosition.X = 1;
            _barPosition.Y = LayoutManager!.ComputeVerticalScrollOffset(first, last);
        }

        ScrollBar.UpdateBarSize(_barScrollArea, _barViewPortSize);
        ScrollBar.UpdateScrollPosition(_barPosition);
    }

    protected override void UpdatePosition()
    {
        // Re-centring applies only to a looping list.
        if (IsLooping is false) return;

        if (GridLayoutManager is null) return;

        var first = RecyclerView.FirstCompletelyVisibleItemPosition();

        float delta;
        if (GridLayoutManager.IsHorizontal)
        {
            // Distance from the viewport's leading edge to the first fully visible item, or 0 when
            // that item is not realized.
            delta = RecyclerView.GetRealized(first)?.Bounds.Left - RecyclerView.ViewPort.Left ?? 0;
        }
        else
        {
            delta = RecyclerView.GetRealized(first)?.Bounds.Top - RecyclerView.ViewPort.Top ?? 0;
        }

        // For a looped adapter this is the size of one copy of the data. With 10 items and first
        // at 23, the jump target is 23 % 10 + 10 = 13.
        var itemCount = (Adapter as ILoopedAdapter)?.BaseItemCount ?? Adapter!.ItemCount;

        // Lining the item up with the start jumps without animation to the matching position of the
        // looped list (in its second copy), then the scroll below restores the gap so nothing
        // moves on screen. For a gap of 12, it scrolls back by -12.
        RecyclerView.ScrollTo(first % itemCount + itemCount, ScrollToPosition.Start, false);
        if (GridLayoutManager.IsHorizontal)
        {
            RecyclerView.ScrollBy(-delta, 0, false);
        }
        else
        {
            RecyclerView.ScrollBy(0, -delta, false);
        }
    }

    protected override void EnsureAdapter()
    {
        if (Adapter != null) return;
        // Templates and IsLooping are copied at creation time; later template changes go through
        // the Update methods.
        if (IsGrouped)
        {
            Adapter = new LoopedGroupItemAdapter
            {
                ItemTemplate = ItemTemplate,
                GroupHeaderTemplate = GroupHeaderTemplate,
                GroupBodyTemplate = GroupBodyTemplate,
                IsLooping = IsLooping,
            };
        }
        else
        {
            Adapter = new LoopedItemAdapter
            {
                ItemTemplate = ItemTemplate,
                IsLooping = IsLooping
            };
        }
        // The new adapter replaces any previous one on the RecyclerView.
        RecyclerView.Adapter = Adapter;
    }

    protected override void UpdateLayoutManager()
    {
        EnsureAdapter();
        if (GridLayoutManager != null)
        {
            // A span count of 0 keeps the layout manager's current value.
            if (_spanCount > 0)
            {
                GridLayoutManager.SpanCount = _spanCount;
            }
            GridLayoutManager.IsHorizontal = _isHorizontal;
            GridLayoutManager.ItemAnimator = _itemAnimator;
            // Children are laid out again at once, and animations started by the layout are ended
            // so the change appears without them.
            GridLayoutManager.OnLayoutChildren();
            ItemAnimator?.EndAnimations();
        }
    }

    void OnRelayout(object? sender, EventArgs e)
    {
        // && binds tighter than ||: leave when the size is unchanged or there is no grid layout
        // manager.
        if (_lastWidth == RecyclerView.Width && _lastHeight == RecyclerView.Height || GridLayoutManager == null)
            return;

        _lastWidth = RecyclerView.Width;
        _lastHeight = RecyclerView.Height;

        if (RecyclerView.VerticalEdgeEffect != null)
            RecyclerView.VerticalEdgeEffect.MaxDistance = RecyclerView.Height;
        if (RecyclerView.HorizontalEdgeEffect != null)
            RecyclerView.HorizontalEdgeEffect.MaxDistance = RecyclerView.Width;
    }

    private void UpdateIsGrouped()
    {
        // When the adapter kind no longer matches IsGrouped, it is dropped so EnsureAdapter builds
        // the other kind; the items source is then given to the new adapter.
        if (IsGrouped != (Adapter is GroupItemTemplateAdapter))
            Adapter = null;
        EnsureAdapter();
        if (Adapter is not null)
            Adapter.ItemsSource = ItemsSource;
    }

    private void UpdateGroupHeaderTemplate()
    {
        EnsureAdapter();
        // Only a group adapter takes the template; otherwise the field keeps it until a grouped
        // adapter is created.
        if (Adapter is GroupItemTemplateAdapter adapter)
            adapter.GroupHeaderTemplate = GroupHeaderTemplate;
    }

    private void UpdateGroupBodyTemplate()
    {
        EnsureAdapter();
        if (Adapter is GroupItemTemplateAdapter adapter)
            adapter.GroupBodyTemplate = GroupBodyTemplate;
    }

    private void UpdateRecyclerView()
    {
        // ToList takes a copy because children are removed inside the loop; each loses its grid
        // layout data and its holder's item view is removed.
        foreach (var child in RecyclerView.InnerScroller.Children.ToList())
        {
            child.ClearAttached<GridLayoutManager>();
            RecyclerView.InnerScroller.Remove(child.Holder()!.ItemView);
        }
        RecyclerView.ClearRecycledViewPool();
        // For example, a span count of 3 gives a pool of 6 recycled views.
        RecyclerView.RecycledPoolSize = (int)_spanCount * 2; //Default pool size is 1, increasing it to spancount * 2
    }
}
