/*
 * Shows adapter items in a scrolling InnerScroller, keeping only items near the viewport realized
 * as child views. Each scroll path (pan, fling, wheel, keys and the public scroll APIs) first asks
 * the LayoutManager to lay out content ahead, then moves InnerScroller, then resets LastViewPort
 * and has the layout manager recycle views out of sight. LastViewPort is the shared record of
 * where layout was last brought up to date; during an animation OnScroll compares the live
 * viewport against it and lays out more once the gap exceeds PrefetchBaseSize. View holders come
 * from recycle pools or the adapter, and registered item touch listeners are attached to each
 * non-divider item. Most members dereference Adapter and LayoutManager without a null check, so
 * both must be set before layout, scrolling or key and wheel input.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Tizen.UI.Components.Recycler;
public partial class RecyclerView : ViewGroup, IDescendantFocusObserver, IScrollable
{
    #region Private Members

    /// <summary>
    /// Default for PrefetchBaseSize. It scales several distances: the layout margin in ScrollBy,
    /// the lay-out-more threshold in OnScroll, the fling scale (×1.2), the SmoothScrollBy layout
    /// cap (×3, 900) and the ScrollTo search jump (×30, 9000).
    /// </summary>
    internal const int DefaultPrefetchBaseSize = 300;
    /// <summary>
    /// Per-axis cap on the fling distance produced by VelocityToMovement.
    /// </summary>
    private const int MaxScrollDistance = 10000;

    /// <summary>
    /// Item holders and group body holders are pooled apart; RecycledPoolSize and
    /// ClearRecycledViewPool act only on the item pool.
    /// </summary>
    private readonly RecycledViewPool _recycledViewPool = new();
    private readonly RecycledViewPool _recycledBodyPool = new();

    /// <summary>
    /// Created on first access to ItemDecorations; any change to it re-runs the full layout.
    /// </summary>
    private ObservableCollection<IItemDecoration> _itemDecorations;
    private PanGestureDetector _panGestureDetector;
    private Adapter _adapter;
    private LayoutManager _layoutManager;

    /// <summary>
    /// Size seen at the last relayout with a nonzero size; an unchanged size skips re-layout.
    /// </summary>
    private Size _lastSize;
    /// <summary>
    /// Pan movement summed from gesture start until the drag threshold is met.
    /// </summary>
    private Point _totalDisplacement = Point.Zero;
    /// <summary>
    /// A pan becomes a drag once the summed movement reaches this many pixels on either axis.
    /// </summary>
    private readonly float _threshold = 5f;
    /// <summary>
    /// Sign of the last animated vertical scroll, set by SmoothScrollBy: 1 forward, -1 backward or
    /// zero. OnScroll uses it to pick which viewport edge to compare.
    /// </summary>
    private int _vScrollDirection;
    private int _hScrollDirection;
    private bool _hasSticky = false;

    /// <summary>
    /// True once the pan detector has claimed the current touch in the intercept phase;
    /// OnTouchEvent keeps feeding the detector until the touch goes up.
    /// </summary>
    private bool _isIntercepted;
    /// <summary>
    /// Reset on every pan start, so each gesture must cross the threshold again.
    /// </summary>
    private bool _isThresholdMet;

    /// <summary>
    /// Listeners attached to the touch and intercept events of every realized non-divider item
    /// view.
    /// </summary>
    private List<ItemTouchListener> _itemTouchListener = new List<ItemTouchListener>();
    private IEdgeEffect _horizontalEdgeEffect;
    private IEdgeEffect _verticalEdgeEffect;
    private Point _startPanPosition;
    /// <summary>
    /// Screen position at the previous Continuing event; edge-effect pull distances are measured
    /// from it.
    /// </summary>
    private Point _lastPanPosition;
    /// <summary>
    /// The same two argument objects are passed on every invocation, so handlers see their values
    /// overwritten by the next event.
    /// </summary>
    private DragEventArgs _dragEvent = new DragEventArgs();
    private ScrollEventArgs _scrollEvent = new ScrollEventArgs();
    /// <summary>
    /// These derive from the current Adapter on each access; a non-matching adapter gives false or
    /// null, and GetBodyForGroup uses _groupAdapter unchecked, so grouping needs an
    /// IGroupedAdapter.
    /// </summary>
    private bool _isGrouped => Adapter is IGroupedAdapter;
    private IGroupedAdapter _groupAdapter => Adapter as IGroupedAdapter;
    private ILoopedAdapter _loopAdapter => Adapter as ILoopedAdapter;
    #endregion

    #region Public Members

    public float PrefetchBaseSize { get; set; } = DefaultPrefetchBaseSize;

    /// <summary>
    /// OnPan treats Always and ContentScrolls alike; any other value turns off edge-effect pulls.
    /// </summary>
    public OverScrollMode OverScrollMode { get; set; } = OverScrollMode.ContentScrolls;

    #endregion

    public RecyclerView()
    {
        // Children are clipped to this view, so item views scrolled past its bounds are not drawn.
        ClippingMode = ClippingMode.ClipChildren;
        // InnerScroller is created before the sticky area and the event hookups, which all refer
        // to it.
        InnerScroller = new RecycleScroller(this);
        IsScrolling = false;
        InnerStickArea = new StickyArea(this);

        InnerScroller.Scrolling += OnScroll;
        InnerScroller.ScrollAnimationStarted += OnScrollStarted;
        InnerScroller.ScrollAnimationFinished += OnScrollFinished;
        InnerScroller.ScrollAnimationCanceled += OnScrollCanceled;

        Relayout += OnRelayout;

        _panGestureDetector = new PanGestureDetector();
        _panGestureDetector.Detected += OnPan;
        // The pan detector accepts gestures with up to two touches.
        _panGestureDetector.MaximumTouchesRequired = 2;

        // Touches pass through OnInterceptTouchEvent, which feeds the pan detector, before
        // OnTouchEvent sees them.
        InterceptTouchEvent += OnInterceptTouchEvent;
        TouchEvent += OnTouchEvent;
        KeyEvent += OnKeyEvent;
        WheelEvent += OnWheelEvent;
    }

    #region IScrollView

    /// <summary>
    /// Occurs when drag is started.
    /// </summary>
    public event EventHandler<DragEventArgs> DragStarted;

    /// <summary>
    /// Occurs when dragging.
    /// </summary>
    public event EventHandler<DragEventArgs> Dragging;

    /// <summary>
    /// Occurs when drag is finished.
    /// </summary>
    public event EventHandler<DragEventArgs> DragFinished;

    /// <summary>
    /// Occurs when scrolling is started.
    /// </summary>
    public event EventHandler<ScrollEventArgs> ScrollStarted;

    /// <summary>
    /// Occurs when scrolling.
    /// </summary>
    public event EventHandler<ScrollEventArgs> Scrolling;

    /// <summary>
    /// Occurs when scrolling is finished.
    /// </summary>
    public event EventHandler<ScrollEventArgs> ScrollFinished;

    /// <summary>
    /// Occurs when scrolling is canceled.
    /// </summary>
    public event EventHandler<ScrollEventArgs> ScrollCanceled;

    /// <summary>
    /// Gets whether it is being scrolled or not.
    /// </summary>
    public bool IsScrolling { get; protected set; }

    /// <summary>
    /// Gets the scroll position.
    /// </summary>
    public Point ScrollPosition => new Point(ViewPort.X, ViewPort.Y);

    /// <summary>
    /// Gets the scroll direction.
    /// </summary>
    public ScrollDirection ScrollDirection
    {
        // Without a layout manager both directions are reported. A layout manager that can scroll
        // neither way falls to the Vertical branch, since only horizontal ability is tested there.
        get
        {
            if (_layoutManager == null)
                return ScrollDirection.Both;
            if (_layoutManager.CanScrollHorizontally && _layoutManager.CanScrollVertically)
                return ScrollDirection.Both;
            else if (!_layoutManager.CanScrollHorizontally)
                return ScrollDirection.Vertical;
            else
                return ScrollDirection.Horizontal;
        }
    }

    /// <summary>
    /// Gets the view port.
    /// </summary>
    public Rect ViewPort => InnerScroller.ViewPort;

    /// <summary>
    /// Gets or sets the last view port.
    /// </summary>
    public Rect LastViewPort { get; set; }

    /// <summary>
    /// The visibility and realized-position queries assume Children are ordered by position along
    /// the scroll axis, since they take the first or last match.
    /// </summary>
    public RecycleScroller InnerScroller { get; }

    #endregion
    public Adapter Adapter
    {
        get => _adapter;
        // The value must not be null; it is dereferenced at once. Already realized items are not
        // re-laid out here.
        set
        {
            if (_adapter != null) _adapter.CollectionChanged -= OnCollectionChanged;
            _adapter = value;
            _adapter.RecyclerView = this;
            _adapter.CollectionChanged += OnCollectionChanged;
        }
    }

    public LayoutManager LayoutManager
    {
        get => _layoutManager;
        // The value must not be null; it is given its back-reference at once. No layout is
        // triggered here.
        set
        {
            _layoutManager = value;
            _layoutManager.RecyclerView = this;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance has sticky.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance has sticky; otherwise, <c>false</c>.
    /// </value>
    public bool HasSticky
    {
        get => _hasSticky;
        // Turning sticky headers off re-initializes the sticky area; turning them on takes effect
        // at the next Sync from a relayout, scroll or collection change.
        set
        {
            _hasSticky = value;
            if (!_hasSticky)
            {
                InnerStickArea.Initialize();
            }
        }
    }

    /// <summary>
    /// Sticky Strategy
    /// </summary>
    public StickyArea InnerStickArea { get; }

    /// <summary>
    /// A flag that determines whether a succeeding sticky header below the current
    /// sticky header should render instead when it comes into view.
    /// </summary>
    public bool StickyCandidateVisible { get; set; }

    /// <summary>
    /// Gets or sets the vertical edge effect.
    /// </summary>
    /// <value>
    /// The vertical edge effect.
    /// </value>
    public IEdgeEffect VerticalEdgeEffect
    {
        get => _verticalEdgeEffect;
        // A non-null effect is bound to InnerScroller as its source view; null just clears the
        // field.
        set
        {
            _verticalEdgeEffect = value;
            if (_verticalEdgeEffect != null)
            {
                _verticalEdgeEffect.SourceView = InnerScroller;
            }
        }
    }

    /// <summary>
    /// Gets or sets the horizontal edge effect.
    /// </summary>
    /// <value>
    /// The horizontal edge effect.
    /// </value>
    public IEdgeEffect HorizontalEdgeEffect
    {
        get => _horizontalEdgeEffect;
        set
        {
            _horizontalEdgeEffect = value;
            if (_horizontalEdgeEffect != null)
            {
                _horizontalEdgeEffect.SourceView = InnerScroller;
            }
        }
    }

    /// <summary>
    /// Gets or sets the Pool size of recycled view .
    /// </summary>
    public int RecycledPoolSize
    {
        // Reads and writes the size of the item pool only; the group body pool is not affected.
        get
        {
            return _recycledViewPool.PoolSize;
        }
        set
        {
            _recycledViewPool.PoolSize = value;
        }
    }

    /// <summary>
    ///  A managed collection of <see cref="IItemDecoration"/> under RecyclerView.
    /// </summary>
    public IList<IItemDecoration> ItemDecorations
    {
        // The handler calls LayoutManager.OnLayoutChildren, so a layout manager must be set before
        // decorations change.
        get
        {
            if (_itemDecorations == null)
            {
                _itemDecorations = new ObservableCollection<IItemDecoration>();
                _itemDecorations.CollectionChanged += delegate
                {
                    LayoutManager.OnLayoutChildren();
                };
            }
            return _itemDecorations;
        }
    }

    /// <summary>
    /// Gets whether it is scrolled to the start side or not.
    /// </summary>
    public bool IsScrolledToStart => FirstCompletelyVisibleItemPosition() == 0;

    /// <summary>
    /// Gets whether it is scrolled to the end side or not.
    /// </summary>
    public bool IsScrolledToEnd => Adapter.ItemCount - 1 == LastCompletelyVisibleItemPosition();

    #region IScrollable

    /// <summary>
    /// False when no layout manager is set.
    /// </summary>
    bool IScrollable.CanScrollHorizontally => LayoutManager?.CanScrollHorizontally ?? false;

    bool IScrollable.CanScrollVertically => LayoutManager?.CanScrollVertically ?? false;

    #endregion

    #region Public APIs

    /// <summary>
    /// Any running animation stops first. The two-argument call resolves to the private overload,
    /// which moves at once and returns the distance actually scrolled.
    /// </summary>
    public Task ScrollBy(float x, float y, bool animation = true)
    {
        InnerScroller.ScrollStop();
        if (animation)
        {
            return SmoothScrollBy(x, y);
        }
        else
        {
            ScrollBy(x, y);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Scrolls so the item at position meets the requested placement. If the item is not realized
    /// it is first brought into the layout, by an animated search or by laying out directly from
    /// that position. MakeVisible then resolves to Start or End only when the item overhangs the
    /// viewport, so an item already fully visible does not move. Positions outside 0 to ItemCount-1
    /// are ignored.
    /// </summary>
    public async Task ScrollTo(int position, ScrollToPosition scrollToPosition = ScrollToPosition.MakeVisible, bool animation = true)
    {
        StopScroll();

        if (position < 0 || position >= Adapter.ItemCount)
        {
            return;
        }

        Rect bounds = GetItemBounds(position);
        // A default Rect from GetItemBounds means no realized child holds this position.
        if (bounds == default(Rect))
        {
            if (animation)
            {
                // Search toward the target: -1 when it lies before the first realized item, else
                // 1. With no children, -1 > position is false and the search goes forward.
                int dir = (FirstRealizedPosition() > position ? -1 : 1);
                Point point = new Point(0, 0);
                if (LayoutManager.CanScrollHorizontally)
                {
                    point.X = PrefetchBaseSize * 30 * dir;
                }
                if (LayoutManager.CanScrollVertically)
                {
                    point.Y = PrefetchBaseSize * 30 * dir;
                }
                // The long animated scroll (9000 with the default prefetch size) lays out items on
                // the way through OnScroll; after at most 450 ms it is stopped and the target
                // looked up again.
                await Task.WhenAny(SmoothScrollBy(point.X, point.Y), Task.Delay(450));
                StopScrollAndRecycle();
                bounds = GetItemBounds(position);
            }

            if (bounds == default(Rect))
            {
                // Still not realized: reset the scroller and have the layout manager lay out
                // starting at the target position.
                InnerScroller.Initialize();
                LayoutManager.LayoutPosition(position);
                LastViewPort = ViewPort;
                bounds = GetItemBounds(position);
            }

            if (LayoutManager.CanScrollHorizontally)
            {
                // When the laid-out area is narrower than the view, moving back by one view width
                // and forward again makes the private ScrollBy lay out items on both sides of the
                // target.
                if (this.Width > LayoutManager.LayoutViewPort.Width)
                {
                    ScrollBy(-this.Width, 0);
                    ScrollBy(this.Width, 0);
                    LastViewPort = ViewPort;
                    bounds = GetItemBounds(position);
                }
            }
            else
            {
                // Same back-and-forth for vertical layouts, using the view height.
                if (this.Height > LayoutManager.LayoutViewPort.Height)
                {
                    ScrollBy(0, -this.Height);
                    ScrollBy(0, this.Height);
                    LastViewPort = ViewPort;
                    bounds = GetItemBounds(position);
                }
            }
        }

        // Item and viewport edges along the scroll axis, in the same coordinates as ViewPort.
        float itemStart = LayoutManager.CanScrollHorizontally ? bounds.Left : bounds.Top;
        float itemEnd = LayoutManager.CanScrollHorizontally ? bounds.Right : bounds.Bottom;
        float viewPortStart = !LayoutManager.CanScrollHorizontally ? ViewPort.Top : ViewPort.Left;
        float viewPortEnd = !LayoutManager.CanScrollHorizontally ? ViewPort.Bottom : ViewPort.Right;

        if (scrollToPosition == ScrollToPosition.MakeVisible)
        {
            // Example: viewport top 1000, bottom 1800, item 1900 to 2000 gives End, and End
            // scrolls by 2000 - 1800 = 200.
            if (itemStart < viewPortStart)
            {
                scrollToPosition = ScrollToPosition.Start;
            }
            else if (itemEnd > viewPortEnd)
            {
                scrollToPosition = ScrollToPosition.End;
            }
        }

        if (scrollToPosition == ScrollToPosition.Start)
        {
            // Aligns the item's leading edge with the viewport's; negative delta scrolls back.
            float delta = itemStart - viewPortStart;
            if (LayoutManager.CanScrollHorizontally)
            {
                await ScrollBy(delta, 0, animation);
            }
            else
            {
                await ScrollBy(0, delta, animation);
            }
        }
        else if (scrollToPosition == ScrollToPosition.End)
        {
            if (animation)
            {
                // itemEnd and viewPortEnd were read before this delay, so the delta below uses the
                // pre-delay viewport.
                await Task.Delay(20);
            }
            float delta = itemEnd - viewPortEnd;
            if (LayoutManager.CanScrollHorizontally)
            {
                await ScrollBy(delta, 0, animation);
            }
            else
            {
                await ScrollBy(0, delta, animation);
            }
        }
        else if (scrollToPosition == ScrollToPosition.CenterInScreen)
        {
            if (animation)
            {
                await Task.Delay(20);
            }
            if (LayoutManager.CanScrollHorizontally)
            {
                // Example: item center 1500 and viewport center 1400 scroll forward by 100; the
                // centers are read after the delay.
                float delta = bounds.Center.X - ViewPort.Center.X;
                await ScrollBy(delta, 0, animation);
            }
            else
            {
                float delta = bounds.Center.Y - ViewPort.Center.Y;
                await ScrollBy(0, delta, animation);
            }
        }
    }

    /// <summary>
    /// While an animation runs, CurrentViewPort gives the live position instead of ViewPort. The
    /// first child whose trailing edge reaches the viewport's leading edge, with a one-pixel
    /// floored tolerance, is returned: top 500.4 gives 499, so a child ending at 499 counts. -1
    /// when no child qualifies.
    /// </summary>
    public int FirstVisibleItemPosition()
    {
        Rect viewport = ViewPort;
        if (InnerScroller.IsScrollAnimationStarted)
        {
            viewport = InnerScroller.CurrentViewPort;
        }

        foreach (View child in InnerScroller.Children)
        {
            if (LayoutManager.CanScrollVertically)
            {
                if (child.Bounds.Bottom >= MathF.Floor(viewport.Top - 1))
                {
                    return child.HolderPosition();
                }
            }
            else
            {
                if (child.Bounds.Right >= MathF.Floor(viewport.Left - 1))
                {
                    return child.HolderPosition();
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Like FirstVisibleItemPosition but tests the child's leading edge, so a child cut off at the
    /// start is skipped; its trailing edge is not checked against the viewport end.
    /// </summary>
    public int FirstCompletelyVisibleItemPosition()
    {
        Rect viewport = ViewPort;
        if (InnerScroller.IsScrollAnimationStarted)
        {
            viewport = InnerScroller.CurrentViewPort;
        }

        foreach (View child in InnerScroller.Children)
        {
            if (LayoutManager.CanScrollVertically)
            {
                if (child.Bounds.Top >= MathF.Floor(viewport.Top - 1))
                {
                    return child.HolderPosition();
                }
            }
            else
            {
                if (child.Bounds.Left >= MathF.Floor(viewport.Left - 1))
                {
                    return child.HolderPosition();
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Scans from the last child backward for the first whose rounded leading edge lies at or
    /// before the ceiling of the viewport end plus one pixel; -1 when none does.
    /// </summary>
    public int LastVisibleItemPosition()
    {
        Rect viewport = ViewPort;
        if (InnerScroller.IsScrollAnimationStarted)
        {
            viewport = InnerScroller.CurrentViewPort;
        }

        for (int i = InnerScroller.Children.Count - 1; i >= 0; i--)
        {
            if (LayoutManager.CanScrollVertically)
            {
                if (Math.Round(InnerScroller.Children[i].Bounds.Top) <= Math.Ceiling(viewport.Bottom + 1))
                {
                    return InnerScroller.Children[i].HolderPosition();
                }
            }
            else
            {
                if (Math.Round(InnerScroller.Children[i].Bounds.Left) <= Math.Ceiling(viewport.Right + 1))
                {
                    return InnerScroller.Children[i].HolderPosition();
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Like LastVisibleItemPosition but tests the child's trailing edge, so a child cut off at the
    /// end is skipped.
    /// </summary>
    public int LastCompletelyVisibleItemPosition()
    {
        Rect viewport = ViewPort;
        if (InnerScroller.IsScrollAnimationStarted)
        {
            viewport = InnerScroller.CurrentViewPort;
        }

        for (int i = InnerScroller.Children.Count - 1; i >= 0; i--)
        {
            if (LayoutManager.CanScrollVertically)
            {
                if (Math.Round(InnerScroller.Children[i].Bounds.Bottom) <= Math.Ceiling(viewport.Bottom + 1))
                {
                    return InnerScroller.Children[i].HolderPosition();
                }
            }
            else
            {
                if (Math.Round(InnerScroller.Children[i].Bounds.Right) <= Math.Ceiling(viewport.Right + 1))
                {
                    return InnerScroller.Children[i].HolderPosition();
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// The first child regardless of visibility, or -1 when nothing is realized.
    /// </summary>
    public int FirstRealizedPosition()
    {
        View view = InnerScroller.Children.FirstOrDefault();
        if (view == null)
        {
            return -1;
        }
        return view.HolderPosition();
    }

    /// <summary>
    /// The last child regardless of visibility, or -1 when nothing is realized.
    /// </summary>
    public int LastRealizedPosition()
    {
        View view = InnerScroller.Children.LastOrDefault();
        if (view == null)
        {
            return -1;
        }
        return view.HolderPosition();
    }

    /// <summary>
    /// Linear scan over realized children; null when the position is not realized.
    /// </summary>
    public View GetRealized(int position)
    {
        foreach (View child in InnerScroller.Children)
        {
            if (child.HolderPosition() == position) return child;
        }
        return null;
    }

    public int GetItemViewType(int position)
    {
        return Adapter.GetItemViewType(position);
    }

    /// <summary>
    /// Returns a bound holder for position, reusing a pooled one of the same view type when the
    /// pool offers one, otherwise creating it through the adapter. The holder is bound and made
    /// visible every time, but its item view is not added to InnerScroller here.
    /// </summary>
    public ViewHolder GetViewHolderForPosition(int position)
    {
        int itemType = Adapter.GetItemViewType(position);
        object data = Adapter.GetItemOnPosition(position);
        ViewHolder holder = _recycledViewPool.GetRecycledView(itemType, data);
        if (holder == null)
        {
            holder = Adapter.CreateViewHolder(itemType);
        }
        Adapter.BindViewHolder(holder, position);
        holder.ItemView.IsVisible = true;

        // Listeners attach only when the adapter implements IDividerProvider and the position is
        // not a divider; RecycleViewHolder and the listener add/remove methods use the same test
        // so subscriptions stay paired.
        if (Adapter as IDividerProvider is { } divider && divider.IsDividerPosition(position) == false)
        {
            foreach (ItemTouchListener listener in _itemTouchListener)
            {
                holder.ItemView.TouchEvent += listener.OnTouchEvent;
                holder.ItemView.InterceptTouchEvent += listener.OnInterceptTouchEvent;
            }
        }

        return holder;
    }

    public void RecycleViewHolder(ViewHolder viewholder)
    {
        // Uses the holder's bound Position to repeat the divider test from
        // GetViewHolderForPosition, so the same handlers are removed.
        if (Adapter as IDividerProvider is { } divider && divider.IsDividerPosition(viewholder.Position) == false)
        {
            foreach (ItemTouchListener listener in _itemTouchListener)
            {
                viewholder.ItemView.TouchEvent -= listener.OnTouchEvent;
                viewholder.ItemView.InterceptTouchEvent -= listener.OnInterceptTouchEvent;
            }
        }
        // The view leaves the scroller and is hidden before pooling, so a pooled view is never a
        // live child.
        InnerScroller.Remove(viewholder.ItemView);
        viewholder.ItemView.IsVisible = false;

        // A holder the pool does not accept is discarded: its binding is cleared and its item view
        // disposed, so it must not be reused afterwards.
        if (!_recycledViewPool.PutRecycledView(viewholder))
        {
            viewholder.BindingContext = null;
            viewholder.ItemView?.Dispose();
            viewholder.ItemView = null;
        }
    }

    /// <summary>
    /// Returns the body holder for a group, reusing one already in InnerScroller.RecycleBody for
    /// that group. Otherwise a pooled or new body is bound, added to InnerScroller and given fresh
    /// group info.
    /// </summary>
    public ViewHolder GetBodyForGroup(int group)
    {
        foreach (View recycleBody in InnerScroller.RecycleBody)
        {
            if (HolderExtensions.GroupInfo(recycleBody).Position == group)
            {
                return HolderExtensions.Holder(recycleBody);
            }
        }

        int bodyType = _groupAdapter.GetBodyType(group);
        ViewHolder holder = _recycledBodyPool.GetRecycledView(bodyType);
        if (holder == null)
        {
            holder = _groupAdapter.CreateBody(bodyType);
        }
        _groupAdapter.BindBodyHolder(holder, group);
        holder.ItemView.IsVisible = true;

        InnerScroller.AddBody(holder.ItemView);

        GroupInfo info = holder.ItemView.GroupInfo();
        info.Position = group;
        info.Count = _groupAdapter.GetChildrenCount(group);
        // Start and End of -1 and NaN edges mark the body as not yet placed; NeedLayout flags it
        // for layout.
        info.Start = -1;
        info.End = -1;
        info.Left = float.NaN;
        info.Right = float.NaN;
        info.Top = float.NaN;
        info.Bottom = float.NaN;
        info.NeedLayout = true;

        return holder;
    }

    /// <summary>
    /// Clears only the item pool; group bodies stay pooled.
    /// </summary>
    public void ClearRecycledViewPool()
    {
        _recycledViewPool.Clear();
    }

    /// <summary>
    /// Attaches the new listener to children already realized; holders created later get it in
    /// GetViewHolderForPosition. Adding the same listener twice subscribes it twice.
    /// </summary>
    internal void AddItemTouchListener(ItemTouchListener listener)
    {
        _itemTouchListener.Add(listener);
        foreach (View child in InnerScroller.Children)
        {
            if (Adapter as IDividerProvider is { } divider && divider.IsDividerPosition(child.HolderPosition()) == false)
            {
                child.TouchEvent += listener.OnTouchEvent;
                child.InterceptTouchEvent += listener.OnInterceptTouchEvent;
            }
        }
    }

    internal void RemoveItemTouchListener(ItemTouchListener listener)
    {
        // List.Remove drops only the first matching entry, and handlers are detached only from
        // realized children.
        _itemTouchListener.Remove(listener);
        foreach (View child in InnerScroller.Children)
        {
            if (Adapter as IDividerProvider is { } divider && divider.IsDividerPosition(child.HolderPosition()) == false)
            {
                child.TouchEvent -= listener.OnTouchEvent;
                child.InterceptTouchEvent -= listener.OnInterceptTouchEvent;
            }
        }
    }

    #endregion

    #region Protected APIs

    /// <summary>
    /// Calculate Movement from Velocity
    /// </summary>
    /// <param name="velocity">finisher velocity</param>
    /// <returns>return movement</returns>
    protected virtual Point VelocityToMovement(Point velocity)
    {
        // Example with the default PrefetchBaseSize of 300: velocity 2 gives 2 × 300 × 1.2 = 720;
        // velocity 50 gives 18000, clamped below to 10000.
        float x = MathF.Round(velocity.X * PrefetchBaseSize * 1.2f);
        float y = MathF.Round(velocity.Y * PrefetchBaseSize * 1.2f);

        if (Math.Abs(x) > MaxScrollDistance)
        {
            x = MaxScrollDistance * (x > 0 ? 1 : -1);
        }

        if (Math.Abs(y) > MaxScrollDistance)
        {
            y = MaxScrollDistance * (y > 0 ? 1 : -1);
        }

        return new Point(x, y);
    }

    /// <summary>
    /// Get duration and Alpha-Function. Before Scroll By
    /// </summary>
    /// <param name="movement">scroll movement</param>
    /// <returns>return tuple of duration and alpha function</returns>
    protected virtual (int duration, AlphaFunction alpha) GetDurationAndAlpha(Point movement)
    {
        // Duration is the larger axis distance divided by 1.2, capped at 1500 ms: 720 gives 600 ms
        // and 10000 gives 1500 ms. The shared ease-out curve is always used.
        return ((int)Math.Min(Math.Max(Math.Abs(movement.X), Math.Abs(movement.Y)) / 1.2f, 1500), s_curveOut);
    }

    /// <inheritdoc/>
    public override Size Measure(float availableWidth, float availableHeight)
    {
        var ret = base.Measure(availableWidth, availableHeight);
        return ret;
    }

    /// <summary>
    /// Dispose Pattern
    /// </summary>
    /// <param name="disposing">true when managed resources are released</param>
    protected override void Dispose(bool disposing)
    {
        // Owned helpers are disposed before the base class releases the view itself.
        if (disposing)
        {
            _panGestureDetector?.Dispose();
            _panGestureDetector = null;
            InnerScroller?.Dispose();
            InnerStickArea?.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// On Wheel event handler
    /// </summary>
    /// <param name="wheel">Wheel event args</param>
    protected virtual bool OnWheel(WheelEvent wheel)
    {
        // Stops any running animation and recycles first, so the wheel step starts from the
        // settled viewport.
        StopScrollAndRecycle();

        bool overscroll;
        if (LayoutManager.CanScrollVertically)
        {
            // Half a viewport per wheel notch: Delta 1 on an 800-tall view gives 400. A zero
            // result from the layout manager means no room, and the event is left unhandled.
            float delta = wheel.Delta * ViewPort.Height / 2;
            overscroll = LayoutManager.ScrollVerticallyBy((int)delta) == 0;
            if (overscroll)
            {
                return false;
            }
            // The public overload animates; its task is not awaited.
            ScrollBy(0, delta, true);
        }
        else
        {
            float delta = wheel.Delta * ViewPort.Width / 2;
            overscroll = LayoutManager.ScrollHorizontallyBy((int)delta) == 0;
            if (overscroll)
            {
                return false;
            }
            ScrollBy(delta, 0, true);
        }
        return true;
    }

    /// <summary>
    /// OnInterceptTouchEvent Handler
    /// </summary>
    /// <param name="s">Sender</param>
    /// <param name="e">Pan Gesture Event</param>
    protected virtual void OnInterceptTouchEvent(object s, TouchEventArgs e)
    {
        // Touches already handled by another handler are ignored.
        if (e.Handled)
        {
            return;
        }

        // True means the pan detector claims the touch, so competing gesture detectors are
        // cancelled.
        _isIntercepted = _panGestureDetector.HandleEvent(s as View, e.Touch);
        if (_isIntercepted)
        {
            _panGestureDetector.CancelOtherGestureDetectors();
        }
        // Only the first touch point is checked; a touch in progress that the pan has not claimed
        // is flagged as about to scroll.
        ScrollManager.IsAboutToScroll = !TouchHelper.HasTouchEnded(e.Touch[0]) && !_isIntercepted;
        e.Handled = _isIntercepted;
    }

    /// <summary>
    /// OnTouchEvent event handler
    /// </summary>
    /// <param name="s">Sender</param>
    /// <param name="e">Pan Gesture Event</param>
    protected virtual void OnTouchEvent(object s, TouchEventArgs e)
    {
        if (e.Handled)
        {
            return;
        }

        // While intercepted, the detector keeps receiving touches until the first point goes up.
        if (_isIntercepted)
        {
            _panGestureDetector.HandleEvent(s as View, e.Touch);
            if (e.Touch[0].State == TouchState.Up)
            {
                _isIntercepted = false;
            }
        }
        // Every touch reaching this point is consumed, intercepted or not.
        e.Handled = true;
    }

    Task IScrollable.ScrollTo(float x, float y, bool animation)
    {
        // Converts an absolute target into a relative move: at (0,1200), a target of (0,1000)
        // scrolls by (0,-200).
        return (this as IScrollable).ScrollBy(x - ScrollPosition.X, y - ScrollPosition.Y, animation);
    }

    #endregion

    #region Event Handler

    /// <summary>
    /// OnRelayout event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event Data</param>
    private void OnRelayout(object sender, EventArgs e)
    {
        // A zero width or height skips layout and leaves _lastSize unchanged.
        if (Width == 0 || Height == 0)
        {
            return;
        }

        // Full re-layout happens only when the size changed since the last nonzero relayout.
        if (this.Size() != _lastSize)
        {
            LayoutManager.OnLayoutChildren();
            if (HasSticky)
            {
                InnerStickArea.Sync();
            }
        }

        _lastSize = this.Size();
    }

    /// <summary>
    /// OnPan event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Pan detected event args</param>
    private void OnPan(object sender, PanGestureDetectedEventArgs e)
    {
        // Without an adapter or layout manager the gesture is ignored and e.Handled is left as it
        // was.
        if (Adapter == null)
        {
            return;
        }

        if (LayoutManager == null)
        {
            return;
        }

        // Every pan event halts a running animation and resets LastViewPort, so a new touch stops
        // a fling.
        InnerScroller.ScrollStop();
        LastViewPort = ViewPort;

        switch (e.Gesture.State)
        {
            case GestureState.Started:
                // Each gesture starts from zero and must cross the threshold again; the start
                // event is left unhandled.
                _totalDisplacement = Point.Zero;
                _isThresholdMet = false;
                e.Handled = false;
                break;

            case GestureState.Continuing:
                var panDisplacement = e.Gesture.ScreenDisplacement;
                if (!_isThresholdMet)
                {
                    // Example: steps (2,1) and (2,3) sum to (4,4), still under 5 on both axes; a
                    // further (0,2) makes (4,6) and starts the drag.
                    _totalDisplacement += panDisplacement;
                    if (Math.Abs(_totalDisplacement.X) < _threshold && Math.Abs(_totalDisplacement.Y) < _threshold)
                    {
                        e.Handled = false;
                        return;
                    }

                    _isThresholdMet = true;
                    // The whole accumulated movement is applied on the first drag step, negated
                    // because dragging content one way moves the viewport the other way.
                    panDisplacement.X = -MathF.Round(_totalDisplacement.X);
                    panDisplacement.Y = -MathF.Round(_totalDisplacement.Y);
                    _startPanPosition = e.Gesture.ScreenPosition;
                    _lastPanPosition = _startPanPosition;
                    var scrollDelta = ScrollBy(panDisplacement.X, panDisplacement.Y);
                    float dx = scrollDelta.dx;
                    float dy = scrollDelta.dy;

                    // Content moved: DragStarted fires with zero displacement, then Dragging with
                    // the distance actually scrolled.
                    if (dx != 0 || dy != 0)
                    {
                        _dragEvent.TouchPosition = e.Gesture.ScreenPosition;
                        _dragEvent.Displacement = Point.Zero;

                        DragStarted?.Invoke(this, _dragEvent);
                        _dragEvent.Displacement = new Point(dx, dy);
                        Dragging?.Invoke(this, _dragEvent);
                    }
                    else
                    {
                        // Nothing moved, so the content is at an edge; with an effect present and
                        // the mode allowing it, an edge effect starts pulling instead.
                        if (LayoutManager.CanScrollVertically)
                        {
                            if (OverScrollMode == OverScrollMode.Always || OverScrollMode == OverScrollMode.ContentScrolls)
                            {
                                if (_verticalEdgeEffect != null)
                                {
                                    // A downward drag (positive Y) pulls the top effect only when
                                    // InnerScroller.Y <= 0; an upward drag pulls the bottom
                                    // effect.
                                    if (_totalDisplacement.Y != 0 && Math.Sign(_totalDisplacement.Y) == 1 && InnerScroller.Y <= 0)
                                    {
                                        _verticalEdgeEffect.EdgeDirection = EdgeDirection.Top;
                                        _verticalEdgeEffect.OnPull(0, 0.5f);
                                    }
                                    else if (_totalDisplacement.Y != 0 && Math.Sign(_totalDisplacement.Y) == -1)
                                    {
                                        _verticalEdgeEffect.EdgeDirection = EdgeDirection.Bottom;
                                        _verticalEdgeEffect.OnPull(0, 0.5f);
                                    }
                                }
                                else
                                {
                                    // No edge effect set: the event stays unhandled.
                                    e.Handled = false;
                                    return;
                                }
                            }
                            else
                            {
                                e.Handled = false;
                                return;
                            }
                        }
                        else if (LayoutManager.CanScrollHorizontally)
                        {
                            if (OverScrollMode == OverScrollMode.Always || OverScrollMode == OverScrollMode.ContentScrolls)
                            {
                                if (_horizontalEdgeEffect != null)
                                {
                                    // Horizontal counterpart: a positive X drag pulls the start
                                    // edge when InnerScroller.X <= 0, a negative X drag pulls the
                                    // end edge.
                                    if (_totalDisplacement.X != 0 && Math.Sign(_totalDisplacement.X) == 1 && InnerScroller.X <= 0)
                                    {
                                        _horizontalEdgeEffect.EdgeDirection = EdgeDirection.Start;
                                        _horizontalEdgeEffect.OnPull(0, 0.5f);
                                    }
                                    else if (_totalDisplacement.X != 0 && Math.Sign(_totalDisplacement.X) == -1)
                                    {
                                        _horizontalEdgeEffect.EdgeDirection = EdgeDirection.End;
                                        _horizontalEdgeEffect.OnPull(0, 0.5f);
                                    }
                                }
                                else
                                {
                                    e.Handled = false;
                                    return;
                                }
                            }
                            else
                            {
                                e.Handled = false;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // While an effect is being pulled, finger movement feeds the effect and the
                    // content does not scroll.
                    if (_verticalEdgeEffect != null && _verticalEdgeEffect.State == EdgeState.Pull)
                    {
                        float pullDistance = 0;
                        if (_verticalEdgeEffect.MaxDistance != 0)
                        {
                            // Example: a 30-pixel move with MaxDistance 300 gives 0.1; it is
                            // negated at the bottom edge, and a MaxDistance of 0 yields 0 to avoid
                            // dividing by zero.
                            pullDistance = (e.Gesture.ScreenPosition.Y - _lastPanPosition.Y) / _verticalEdgeEffect.MaxDistance;
                            if (_verticalEdgeEffect.EdgeDirection == EdgeDirection.Bottom)
                                pullDistance = -pullDistance;
                        }

                        _verticalEdgeEffect.OnPull(pullDistance, 0.5f);
                    }
                    else if (_horizontalEdgeEffect != null && _horizontalEdgeEffect.State == EdgeState.Pull)
                    {
                        float pullDistance = 0;
                        if (_horizontalEdgeEffect.MaxDistance != 0)
                        {
                            pullDistance = (e.Gesture.ScreenPosition.X - _lastPanPosition.X) / _horizontalEdgeEffect.MaxDistance;
                            if (_horizontalEdgeEffect.EdgeDirection == EdgeDirection.End)
                                pullDistance = -pullDistance;
                        }

                        _horizontalEdgeEffect.OnPull(pullDistance, 0.5f);
                    }
                    else
                    {
                        // Normal drag step: this event's displacement, rounded and negated,
                        // scrolls the content immediately.
                        panDisplacement.X = -MathF.Round(panDisplacement.X);
                        panDisplacement.Y = -MathF.Round(panDisplacement.Y);
                        var scrollDelta = ScrollBy(panDisplacement.X, panDisplacement.Y);
                        float dx = scrollDelta.dx;
                        float dy = scrollDelta.dy;
                        if (dx != 0 || dy != 0)
                        {
                            _dragEvent.TouchPosition = e.Gesture.ScreenPosition;
                            _dragEvent.Displacement = new Point(dx, dy);
                            Dragging?.Invoke(this, _dragEvent);
                        }
                    }
                    // Kept for the next step's pull distance whichever branch ran.
                    _lastPanPosition = e.Gesture.ScreenPosition;
                }
                break;

            case GestureState.Finished:
                if (_verticalEdgeEffect != null)
                {
                    // Releasing a pulled or decaying effect ends the gesture there, with no
                    // DragFinished and no fling; the vertical effect is checked first.
                    if (_verticalEdgeEffect.State == EdgeState.Pull || _verticalEdgeEffect.State == EdgeState.PullDecay)
                    {
                        _verticalEdgeEffect.OnRelease();
                        break;
                    }
                }
                if (_horizontalEdgeEffect != null)
                {
                    if (_horizontalEdgeEffect.State == EdgeState.Pull || _horizontalEdgeEffect.State == EdgeState.PullDecay)
                    {
                        _horizontalEdgeEffect.OnRelease();
                        break;
                    }
                }

                _dragEvent.TouchPosition = e.Gesture.ScreenPosition;
                _dragEvent.Displacement = Point.Zero;
                DragFinished?.Invoke(this, _dragEvent);

                // Velocity is negated like drag displacement and zeroed on any axis the layout
                // cannot scroll before it becomes a fling distance.
                var velocity = e.Gesture.ScreenVelocity;
                velocity.X = LayoutManager.CanScrollHorizontally ? -velocity.X : 0;
                velocity.Y = LayoutManager.CanScrollVertically ? -velocity.Y : 0;
                var movement = VelocityToMovement(velocity);
                // The fling is animated and its task is not awaited.
                SmoothScrollBy(movement.X, movement.Y);
                break;
        }
    }

    /// <summary>
    /// Get ItemBounds through position
    /// </summary>
    /// <param name="position">target position</param>
    /// <returns>Bounds</returns>
    private Rect GetItemBounds(int position)
    {
        // A default Rect signals that no realized child has this position.
        foreach (View child in InnerScroller.Children)
        {
            if (child.HolderPosition() == position)
            {
                return child.Bounds;
            }
        }
        return default(Rect);
    }

    /// <summary>
    /// OnScroll event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Scroll event args</param>
    private void OnScroll(object sender, ScrollEventArgs e)
    {
        // Called as InnerScroller scrolls. Sticky headers sync on every call, but the layout work
        // below runs only during an animated scroll.
        if (HasSticky)
        {
            InnerStickArea.Sync();
        }

        if (!InnerScroller.IsScrollAnimationStarted)
        {
            return;
        }

        // Scrolling is forwarded only between a started and a finished or cancelled notification.
        if (IsScrolling)
        {
            Scrolling?.Invoke(this, e);
        }

        Rect currentViewPort = InnerScroller.CurrentViewPort;
        if (LayoutManager.CanScrollVertically)
        {
            // A forward scroll compares leading edges and a backward scroll trailing edges,
            // matching how SmoothScrollBy widened LastViewPort. Example: PrefetchBaseSize 300,
            // LastViewPort.Top 0, live top 350 gives 350 > 300, so 350 more is laid out.
            float difference = ((_vScrollDirection <= 0) ? (currentViewPort.Bottom - LastViewPort.Bottom) : (currentViewPort.Top - LastViewPort.Top));
            if (Math.Abs(difference) > PrefetchBaseSize)
            {
                int scrollBy = (int)difference;
                // With no realized children there is nothing to extend from, so the animation
                // stops and layout restarts from scratch.
                if (InnerScroller.Children.Count == 0)
                {
                    InnerScroller.ScrollStop();
                    InnerScroller.Initialize();
                    LayoutManager.Initialize();
                    LayoutManager.OnLayoutChildren();
                    return;
                }

                int delta = LayoutManager.ScrollVerticallyBy(scrollBy);
                // The layout manager ran out of content. While the live viewport has not yet
                // reached that layout bound, the animation continues; otherwise it is stopped and
                // the content snapped to the end.
                if (Math.Abs(delta) < Math.Abs(scrollBy))
                {
                    if (_vScrollDirection > 0 && Math.Round(currentViewPort.Bottom) < LayoutManager.LayoutViewPort.Bottom)
                    {
                        return;
                    }
                    if (_vScrollDirection < 0 && Math.Round(currentViewPort.Top) > LayoutManager.LayoutViewPort.Top)
                    {
                        return;
                    }

                    InnerScroller.ScrollStop();
                    float startPosition = InnerScroller.Y;
                    OnScrollStarted(this, EventArgs.Empty);
                    if (_vScrollDirection > 0)
                    {
                        // Forward end: align the layout's bottom with this view's bottom; a layout
                        // bottom of 5000 and height 800 gives Y = -4200.
                        InnerScroller.Y = -(LayoutManager.LayoutViewPort.Bottom - this.Height);
                    }
                    else if (LayoutManager.LayoutViewPort.Top < 0)
                    {
                        // Backward end with a negative layout top: the offset goes to
                        // AdjustScrollPosition, the layout viewport is moved to 0 and the scroller
                        // put at 0.
                        InnerScroller.AdjustScrollPosition(0, LayoutManager.LayoutViewPort.Top);
                        LayoutManager.LayoutViewPort = new Rect(LayoutManager.LayoutViewPort.X, 0f, LayoutManager.LayoutViewPort.Width, LayoutManager.LayoutViewPort.Height);
                        InnerScroller.Y = 0f;
                    }
                    else
                    {
                        InnerScroller.Y = -LayoutManager.LayoutViewPort.Top;
                    }

                    // The snap distance is reported through Scrolling, and the started/finished
                    // pair around the snap gives listeners a complete event sequence.
                    if (startPosition != InnerScroller.Y)
                    {
                        _scrollEvent.ScrollPosition = ScrollPosition;
                        _scrollEvent.Displacement = new Point(0, InnerScroller.Y - startPosition);
                        Scrolling?.Invoke(this, _scrollEvent);
                    }

                    OnScrollFinished(this, EventArgs.Empty);
                    LastViewPort = ViewPort;
                    LayoutManager.RecycleOutOfSightView();
                }
                else
                {
                    // Layout kept up: advance LastViewPort by the distance just laid out, then
                    // recycle views left behind.
                    LastViewPort = new Rect(LastViewPort.X, LastViewPort.Y + delta, LastViewPort.Width, LastViewPort.Height);
                    LayoutManager.RecycleOutOfSightView();
                }
            }
        }
        else
        {
            // Horizontal counterpart of the branch above, using _hScrollDirection, left and right
            // edges and InnerScroller.X.
            float difference = ((_hScrollDirection <= 0) ? (currentViewPort.Right - LastViewPort.Right) : (currentViewPort.Left - LastViewPort.Left));
            if (Math.Abs(difference) > PrefetchBaseSize)
            {
                int scrollBy = (int)difference;
                if (InnerScroller.Children.Count == 0)
                {
                    InnerScroller.ScrollStop();
                    InnerScroller.Initialize();
                    LayoutManager.Initialize();
                    LayoutManager.OnLayoutChildren();
                    return;
                }

                int delta = LayoutManager.ScrollHorizontallyBy(scrollBy);
                if (Math.Abs(delta) < Math.Abs(scrollBy))
                {
                    if (_hScrollDirection > 0 && Math.Round(currentViewPort.Right) < LayoutManager.LayoutViewPort.Right)
                    {
                        return;
                    }
                    if (_hScrollDirection < 0 && Math.Round(currentViewPort.Left) > LayoutManager.LayoutViewPort.Left)
                    {
                        return;
                    }

                    InnerScroller.ScrollStop();
                    float startPosition = InnerScroller.X;
                    OnScrollStarted(this, EventArgs.Empty);
                    if (_hScrollDirection > 0)
                    {
                        InnerScroller.X = -(LayoutManager.LayoutViewPort.Right - this.Width);
                    }
                    else if (LayoutManager.LayoutViewPort.Left < 0)
                    {
                        InnerScroller.AdjustScrollPosition(LayoutManager.LayoutViewPort.Left, 0);
                        LayoutManager.LayoutViewPort = new Rect(0f, LayoutManager.LayoutViewPort.Y, LayoutManager.LayoutViewPort.Width, LayoutManager.LayoutViewPort.Height);
                        InnerScroller.X = 0f;
                    }
                    else
                    {
                        InnerScroller.X = -LayoutManager.LayoutViewPort.Left;
                    }

                    if (startPosition != InnerScroller.X)
                    {
                        _scrollEvent.ScrollPosition = ScrollPosition;
                        _scrollEvent.Displacement = new Point(InnerScroller.X - startPosition, 0);
                        Scrolling?.Invoke(this, _scrollEvent);
                    }

                    OnScrollFinished(this, EventArgs.Empty);
                    LastViewPort = ViewPort;
                    LayoutManager.RecycleOutOfSightView();
                }
                else
                {
                    LastViewPort = new Rect(LastViewPort.X + delta, LastViewPort.Y, LastViewPort.Width, LastViewPort.Height);
                    LayoutManager.RecycleOutOfSightView();
                }
            }
        }
    }

    /// <summary>
    /// OnScrollFinished event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event data</param>
    private void OnScrollFinished(object sender, EventArgs e)
    {
        // Finished, cancelled and started notifications all reuse _scrollEvent with the current
        // position and zero displacement.
        IsScrolling = false;
        _scrollEvent.ScrollPosition = ScrollPosition;
        _scrollEvent.Displacement = Point.Zero;
        ScrollFinished?.Invoke(this, _scrollEvent);
    }

    /// <summary>
    /// OnScrollCanceled event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event data</param>
    private void OnScrollCanceled(object sender, EventArgs e)
    {
        IsScrolling = false;
        _scrollEvent.ScrollPosition = ScrollPosition;
        _scrollEvent.Displacement = Point.Zero;
        ScrollCanceled?.Invoke(this, _scrollEvent);
    }

    /// <summary>
    /// OnScrollStarted event handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event data</param>
    private void OnScrollStarted(object sender, EventArgs e)
    {
        // Setting IsScrolling here enables forwarding of Scrolling events in OnScroll.
        IsScrolling = true;
        _scrollEvent.ScrollPosition = ScrollPosition;
        _scrollEvent.Displacement = Point.Zero;
        ScrollStarted?.Invoke(this, _scrollEvent);
    }

    /// <summary>
    /// Scroll View by the X and Y axis
    /// </summary>
    /// <param name="dx">X delta</param>
    /// <param name="dy">Y delta</param>
    /// <returns>total Scrolled Delta which differ from manager and Scroller</returns>
    private (float dx, float dy) ScrollBy(float dx, float dy)
    {
        // Asks for the move plus a PrefetchBaseSize margin in the same direction, so content past
        // the new edge is laid out too. Example: dy 100 requests 400; a return of 250 keeps dy at
        // 100, while a return of 60 clamps dy to 60. Moves under one pixel truncate to zero and do
        // nothing.
        if (LayoutManager.CanScrollHorizontally && (int)dx != 0)
        {
            int sgn = (dx > 0) ? 1 : -1;
            int scrolled = LayoutManager.ScrollHorizontallyBy((int)dx + (int)(PrefetchBaseSize * sgn));
            dx = (Math.Abs(scrolled) < Math.Abs(dx) ? scrolled : dx);
        }
        else
        {
            dx = 0;
        }

        if (LayoutManager.CanScrollVertically && (int)dy != 0)
        {
            int sgn = (dy > 0) ? 1 : -1;
            int scrolled = LayoutManager.ScrollVerticallyBy((int)dy + (int)(PrefetchBaseSize * sgn));
            dy = (Math.Abs(scrolled) < Math.Abs(dy) ? scrolled : dy);
        }
        else
        {
            dy = 0;
        }

        // The scroller moves only after layout has made room for the new position.
        InnerScroller.MoveBy(dx, dy);

        // The content went past the start: the layout viewport's top offset goes to
        // InnerScroller.AdjustScrollPosition and LayoutViewPort.Y is shifted by its negation,
        // rebasing the layout viewport's top to 0.
        if (InnerScroller.Y > 0)
        {
            float delta = -LayoutManager.LayoutViewPort.Top;
            InnerScroller.AdjustScrollPosition(0, -delta);
            LayoutManager.LayoutViewPort = new Rect(
                 LayoutManager.LayoutViewPort.X,
                 LayoutManager.LayoutViewPort.Y + delta,
                 LayoutManager.LayoutViewPort.Width,
                 LayoutManager.LayoutViewPort.Height);
        }
        // Horizontal rebasing, the same as the vertical case above.
        if (InnerScroller.X > 0)
        {
            float delta = -LayoutManager.LayoutViewPort.Left;
            InnerScroller.AdjustScrollPosition(-delta, 0);
            LayoutManager.LayoutViewPort = new Rect(
                 LayoutManager.LayoutViewPort.X + delta,
                 LayoutManager.LayoutViewPort.Y,
                 LayoutManager.LayoutViewPort.Width,
                 LayoutManager.LayoutViewPort.Height);
        }

        // Every immediate scroll ends by resyncing LastViewPort, recycling views out of sight and
        // syncing sticky headers.
        LastViewPort = ViewPort;
        LayoutManager.RecycleOutOfSightView();

        if (HasSticky)
        {
            InnerStickArea.Sync();
        }

        return (dx, dy);
    }

    /// <summary>
    /// Scroll View by the X and Y axis with animation
    /// </summary>
    /// <param name="dx">X delta</param>
    /// <param name="dy">Y delta</param>
    private Task SmoothScrollBy(float dx, float dy)
    {
        // Animates along one axis only; a layout that can scroll vertically zeroes dx even if it
        // can also scroll horizontally. A zero delta counts as backward (-1).
        StopScroll();

        if (LayoutManager.CanScrollVertically)
        {
            _vScrollDirection = (dy > 0) ? 1 : -1;
            dx = 0;
            // At most three prefetch sizes (900 by default) are laid out before the animation
            // starts; OnScroll lays out the rest as it runs. The target is clamped only when the
            // layout manager returns less than requested.
            int scrollBy = (int)((Math.Abs(dy) < PrefetchBaseSize * 3) ? dy : PrefetchBaseSize * 3 * _vScrollDirection);
            int scrolled = LayoutManager.ScrollVerticallyBy(scrollBy);
            if (Math.Abs(scrolled) < Math.Abs(scrollBy))
            {
                dy = scrolled;
            }
            // LastViewPort is widened over the newly laid-out range: forward extends its height,
            // backward moves its top back. Example: scrolled -900 gives Y - 900 and Height + 900.
            if (_vScrollDirection > 0)
            {
                LastViewPort = new Rect(LastViewPort.X, LastViewPort.Y, LastViewPort.Width, LastViewPort.Height + scrolled);
            }
            else
            {
                LastViewPort = new Rect(LastViewPort.X, LastViewPort.Y + scrolled, LastViewPort.Width, LastViewPort.Height - scrolled);
            }
        }
        else
        {
            _hScrollDirection = (dx > 0) ? 1 : -1;
            dy = 0;
            int scrollBy = (int)((Math.Abs(dx) < PrefetchBaseSize * 3) ? dx : PrefetchBaseSize * 3 * _hScrollDirection);
            int scrolled = LayoutManager.ScrollHorizontallyBy(scrollBy);
            if (Math.Abs(scrolled) < Math.Abs(scrollBy))
            {
                dx = scrolled;
            }
            if (_hScrollDirection > 0)
            {
                LastViewPort = new Rect(LastViewPort.X, LastViewPort.Y, LastViewPort.Width + scrolled, LastViewPort.Height);
            }
            else
            {
                LastViewPort = new Rect(LastViewPort.X + scrolled, LastViewPort.Y, LastViewPort.Width - scrolled, LastViewPort.Height);
            }
        }

        // A zero distance starts no animation and returns a completed task; otherwise the task is
        // InnerScroller's animation.
        if (dx != 0 || dy != 0)
        {
            var durationAndAlpha = GetDurationAndAlpha(new Point(dx, dy));
            return InnerScroller.ScrollBy(dx, dy, durationAndAlpha.duration, durationAndAlpha.alpha);
        }
        else
        {
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Halts any animation and syncs LastViewPort, then recycles views left out of sight;
    /// StopScroll below skips the recycling.
    /// </summary>
    private void StopScrollAndRecycle()
    {
        InnerScroller.ScrollStop();
        LastViewPort = ViewPort;
        LayoutManager.RecycleOutOfSightView();
    }

    private void StopScroll()
    {
        InnerScroller.ScrollStop();
        LastViewPort = ViewPort;
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Adapter changes go to the layout manager first, then sticky headers resync.
        LayoutManager.OnChildrenChanged(e);
        if (HasSticky)
        {
            InnerStickArea.Sync();
        }
    }

    #endregion

    #region CurveOut

    /// <summary>
    /// Shared ease-out curve returned by GetDurationAndAlpha for every animated scroll.
    /// </summary>
    private static readonly AlphaFunction s_curveOut = new AlphaFunction(BuiltinAlphaFunctions.EaseOut);

    #endregion
}
