/*
 * Pages views horizontally or vertically inside a Scrollable whose content is a private PageStack.
 * The scroller is built in Initialize, which the constructor calls, so members that dereference
 * _scroller or ScrollContent with ! depend on that having run and on Dispose not having cleared it
 * yet. The IList<View> members forward to the stack's children. Scroll and drag events are raised
 * again to subscribers of this pager. When a scroll starts or a drag ends, the snap destination
 * becomes the stack's current page, and that page, like page additions and removals, is reported
 * to the attached PageAdapter.
 */
using System.Collections;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

public class PageScroller : ContentView, IPager, IList<View>
{
    private PageAdapter? _adapter;
    private Scrollable? _scroller;
    /// <summary>
    /// Null when the scroller's content is not a PageStack; every use goes through ?. so those
    /// calls then do nothing.
    /// </summary>
    private PageStack? _Stack => ScrollContent as PageStack;
    /// <summary>
    /// Size recorded by the last relayout that passed the checks in OnRelayout, used to skip
    /// relayouts that leave the size unchanged.
    /// </summary>
    private Size _lastSize;

    public event EventHandler? ScrollStarted;
    public event EventHandler? ScrollFinished;
    public event EventHandler? Scrolling;
    public event EventHandler? DragStarted;
    public event EventHandler? DragFinished;
    public event EventHandler<DragEventArgs>? Dragging;

    private bool _isHorizontal = true;
    private SnapPointsType _snapType = SnapPointsType.Page;
    private SnapPointsAlignment _snapAlignment = SnapPointsAlignment.Center;

    public PageScroller()
    {
        Initialize();
    }

    public bool IsHorizontal
    {
        get => _isHorizontal;
        set
        {
            if (_isHorizontal != value)
            {
                _isHorizontal = value;
                // The stack's layout axis is switched together with the scroll direction, so pages
                // are laid out along the same axis they scroll on.
                _scroller!.ScrollDirection = _isHorizontal ? ScrollDirection.Right : ScrollDirection.Down;

                if (_Stack != null)
                {
                    _Stack.IsHorizontal = value;
                }
            }
        }
    }

    public int PageCount => ScrollContent!.Count;

    int ICollection<View>.Count => ScrollContent!.Count;
    bool ICollection<View>.IsReadOnly => false;

    public float Spacing
    {
        // Reads 0 and ignores writes when the content is not a StackBase.
        get => (ScrollContent as StackBase)?.Spacing ?? 0;
        set
        {
            if (ScrollContent is StackBase stack)
            {
                stack.Spacing = value;
            }
        }
    }

    public SnapPointsType SnapPointType
    {
        get => _snapType;
        set
        {
            _snapType = value;
            // Both snap setters pass type and alignment together because SetSnap takes the pair;
            // there is no equality check, so assigning the same value applies it again.
            _scroller!.SetSnap(_snapType, _snapAlignment);
        }
    }

    public SnapPointsAlignment SnapPointsAlignment
    {
        get => _snapAlignment;
        set
        {
            _snapAlignment = value;
            _scroller!.SetSnap(_snapType, _snapAlignment);
        }
    }
    public Thickness Padding
    {
        get => ScrollContent!.Padding;
        set => ScrollContent!.Padding = value;
    }

    /// <summary>
    /// -1 when there is no PageStack or no page has been made current yet.
    /// </summary>
    public int CurrentPage => _Stack?.CurrentPage ?? -1;

    public PageAdapter? PageAdapter
    {
        get => _adapter;
        set
        {
            if (_adapter != value)
            {
                // The old adapter is detached before the new one is attached, so a replaced
                // adapter no longer points at this pager; the PageStack then reports AddPage,
                // RemovePage and OnPageChanged to the new one.
                if (_adapter is not null)
                {
                    _adapter.Pager = null;
                }
                _adapter = value;
                if (_adapter is not null)
                {
                    _adapter.Pager = this;
                }
            }
        }
    }

    /// <summary>
    /// Returns this pager itself, so Children.Count and Children[index] go through the ICollection
    /// and indexer members below.
    /// </summary>
    public IList<View> Children => this;

    public View this[int index]
    {
        get => ScrollContent![index];
        // Pages can be read by index but not replaced; use Remove and Add instead.
        set => throw new NotSupportedException();
    }

    public bool IsScrolling => Scroller.IsScrolling;

    protected Scrollable Scroller => _scroller!;
    protected Layout? ScrollContent => Scroller?.Content as Layout;

    public int IndexOf(View item) => ScrollContent?.IndexOf(item) ?? 0;
    public void Add(View child) => ScrollContent!.Add(child);

    public void Remove(View child) => ScrollContent!.Remove(child);

    public Task ShowPage(int pageIndex, bool animation)
    {
        // Out-of-range indices and null slots finish at once without scrolling.
        if (pageIndex < 0 || pageIndex >= PageCount)
        {
            return Task.CompletedTask;
        }

        var view = ScrollContent![pageIndex];
        if (view == null)
        {
            return Task.CompletedTask;
        }

        // The current page is set before scrolling, so the adapter's OnPageChanged fires at the
        // start; alignment then picks the target position, e.g. Center scrolls the page to the
        // middle, and any other alignment uses MakeVisible.
        _Stack?.UpdateCurrentPage(view);
        return _scroller!.ScrollTo(view, animation, _snapAlignment switch
        {
            SnapPointsAlignment.Start => ScrollToPosition.Start,
            SnapPointsAlignment.Center => ScrollToPosition.Center,
            SnapPointsAlignment.End => ScrollToPosition.End,
            _ => ScrollToPosition.MakeVisible
        });
    }

    public IEnumerator<View> GetEnumerator() => ScrollContent!.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    /// <summary>
    /// Pages can only be appended through Add.
    /// </summary>
    public void Insert(int index, View item) => throw new NotSupportedException();
    public bool Contains(View item) => ScrollContent!.Contains(item);

    public void CopyTo(View[] array, int arrayIndex) => ScrollContent!.CopyTo(array, arrayIndex);

    public void Clear()
    {
        // Removes from last to first so the indices of the remaining children do not shift during
        // the loop; each removal reaches the adapter's RemovePage.
        for (var i = ScrollContent!.Count - 1; i >= 0; i--)
        {
            Remove(ScrollContent[i]);
        }
    }

    public void RemoveAt(int index)
    {
        // With 3 pages, index 3 or -1 throws before the layout is touched.
        ArgumentOutOfRangeException.ThrowIfNegative(index);
        ArgumentOutOfRangeException.ThrowIfGreaterThanOrEqual(index, Children.Count);
        Remove(ScrollContent!.Children[index]);
    }
    /// <summary>
    /// Virtual and called from the constructor, so an override runs before a derived constructor's
    /// body and must still create _scroller.
    /// </summary>
    protected virtual void Initialize()
    {
        // Create scrollable
        _scroller = new Scrollable
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden,
            ScrollDirection = _isHorizontal ? ScrollDirection.Right : ScrollDirection.Down,
            Content = new PageStack(_isHorizontal, this)
        };

        // Insert snap
        _scroller.SetSnap(_snapType, _snapAlignment);

        // Add scroll event
        _scroller.ScrollStarted += OnScrollStarted;
        _scroller.ScrollFinished += OnScrollFinished;
        _scroller.Scrolling += OnScrolling;
        _scroller.DragStarted += OnDragStarted;
        _scroller.DragFinished += OnDragFinished;
        _scroller.Dragging += OnDragging;

        // Add body
        Body = _scroller;
        // Relayout lets the pager scroll back to the current page after a size change such as a
        // rotation.
        Relayout += OnRelayout;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (_scroller != null)
            {
                _scroller.ScrollStarted -= OnScrollStarted;
                _scroller.ScrollFinished -= OnScrollFinished;
                _scroller.Scrolling -= OnScrolling;
                _scroller.DragStarted -= OnDragStarted;
                _scroller.DragFinished -= OnDragFinished;
                _scroller.Dragging -= OnDragging;
                // Unsubscribes every scroller handler and drops the scroller, and detaches the
                // adapter so it no longer refers to this pager.
                _scroller = null;
            }

            if (_adapter != null)
            {
                _adapter.Pager = null;
                _adapter = null;
            }
        }

        base.Dispose(disposing); // Call parent's dispose
    }

    void ICollection<View>.Add(View item) => Add(item);
    bool ICollection<View>.Remove(View item)
    {
        // Returns false without removing anything when the item is not a page.
        ArgumentNullException.ThrowIfNull(item);
        if (Contains(item))
        {
            Remove(item);
            return true;
        }
        return false;
    }

    private void OnScrollStarted(object? o, ScrollEventArgs e)
    {
        // The snap destination becomes current when a scroll starts, so the adapter hears of the
        // change before the scroll ends.
        _Stack?.UpdateCurrentPage(_scroller!.GetSnapData().DestinationView);
        ScrollStarted?.Invoke(o, e);
    }

    private void OnScrollFinished(object? o, ScrollEventArgs e)
    {
        ScrollFinished?.Invoke(o, e);
    }

    private void OnScrolling(object? o, ScrollEventArgs e)
    {
        Scrolling?.Invoke(o, e);
    }

    private void OnDragStarted(object? o, DragEventArgs e)
    {
        DragStarted?.Invoke(o, e);
    }

    private void OnDragFinished(object? o, DragEventArgs e)
    {
        // Ending a drag likewise makes the snap destination current.
        _Stack?.UpdateCurrentPage(_scroller!.GetSnapData().DestinationView);
        DragFinished?.Invoke(o, e);
    }

    private void OnDragging(object? o, DragEventArgs e)
    {
        Dragging?.Invoke(o, e);
    }

    private void OnRelayout(object? o, EventArgs e)
    {
        // Skips when the size is unchanged or while a scroll is running, so a user scroll is not
        // interrupted; _lastSize stays old then, and the check repeats on the next relayout.
        if (_lastSize == this.Size() || IsScrolling)
        {
            return;
        }

        // Re-scrolls without animation only when CurrentPage is above 0, so page 0 or no current
        // page (-1) is not shown again.
        if (PageCount > CurrentPage && CurrentPage > 0)
        {
            //If rotated, adjusting scroll position.
            _ = ShowPage(CurrentPage, false);
        }
        _lastSize = this.Size();
    }
    /// <summary>
    /// Content of the pager's scroller; it tracks the current page and forwards child additions,
    /// removals and page changes to the owner's PageAdapter.
    /// </summary>
    private class PageStack : StackBase
    {
        private LayoutManager? _layoutManager;
        private readonly PageScroller _pager;
        private View? _current;
        private Size _lastSize;
        protected override ILayoutManager? LayoutManager => _layoutManager;

        public PageStack(bool isHorizontal, PageScroller pager)
        {
            _pager = pager;
            IsHorizontal = isHorizontal;
            Relayout += OnRelayout;
        }

        public bool IsHorizontal
        {
            get => _layoutManager is HStackLayoutManager;
            // IsHorizontal is not stored but read back from the layout manager's type.
            set => _layoutManager = value ? new HStackLayoutManager(this) : new VStackLayoutManager(this);
        }

        /// <summary>
        /// Computed with IndexOf on every read, so it follows the page after other pages are added
        /// or removed.
        /// </summary>
        public int CurrentPage => _current != null ? IndexOf(_current) : -1;

        public void UpdateCurrentPage(View? newPage)
        {
            // Ignores null, the page that is already current and views that are not children, so
            // OnPageChanged fires only for a real change.
            if (newPage != null && _current != newPage)
            {
                if (Contains(newPage) == false)
                {
                    return;
                }

                _current = newPage;
                _pager.PageAdapter?.OnPageChanged(CurrentPage);
            }
        }

        protected override void OnChildAdded(View child)
        {
            base.OnChildAdded(child);
            // The adapter receives the child with its index after the base handling has added it.
            _pager.PageAdapter?.AddPage(child, IndexOf(child));
        }

        protected override void OnChildRemoved(View child)
        {
            base.OnChildRemoved(child);
            _pager.PageAdapter?.RemovePage(child);
        }

        private void OnRelayout(object? o, EventArgs e)
        {
            if (_lastSize == this.Size())
            {
                return;
            }

            if (Parent is Scrollable scroller)
            {
                // After a resize the view under the snap position may differ, so the current page
                // is read again from the scroller's snap data.
                var newCurrent = scroller.GetSnapData().FindCurrentView();
                if (_current != newCurrent)
                {
                    _current = newCurrent;
                    _pager.PageAdapter?.OnPageChanged(CurrentPage);
                }
            }
            _lastSize = this.Size();
        }
    }
}
