/*
 * Shows a scrolling list on an inner RecyclerView laid out by a LinearLayoutManager, with an
 * adapter that is created on demand. Setters for grouping, group templates, dividers and sticky
 * headers first call EnsureAdapter so an adapter exists, then copy the value onto it. Orientation
 * and item animator are kept in fields and pushed to the layout manager now if it exists, or later
 * from Initialize and UpdateLayoutManager. The Relayout handler keeps edge-effect distances
 * matched to the view size. UpdateScrollbarPosition feeds the scroll bar, and UpdatePosition moves
 * a looping list back into a fixed copy of its items.
 */
using System;
using System.Threading.Tasks;
using Tizen.UI;
using Tizen.UI.Components.Recycler;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

public class ListView : LoopedAdapterView
{
    /// <summary>
    /// Last size seen by OnRelayout, so edge effects are only resized when the size really changes;
    /// both start at 0.
    /// </summary>
    float _lastWidth, _lastHeight;

    bool _isGrouped;
    bool _isHorizontal;
    bool _hasDivider;
    bool _isStickyHeader;

    ViewTemplate? _groupHeaderTemplate;
    ViewTemplate? _groupFooterTemplate;
    ViewTemplate? _groupBodyTemplate;
    ViewTemplate? _dividerTemplate;
    IItemAnimator? _itemAnimator;
    ItemTouchHelper? _itemTouchHelper;

    /// <summary>
    /// Reused on every scroll-bar update; only the scrolling axis carries real values, and the
    /// cross axis is fixed at 1.
    /// </summary>
    Size _barScrollArea;
    Size _barViewPortSize;
    Point _barPosition;

    /// <summary>
    /// The bounce effects are set on RecyclerView directly, bypassing this class's setters, so
    /// their SourceView is not set here and their MaxDistance is first set when OnRelayout sees a
    /// changed size.
    /// </summary>
    public ListView()
    {
        RecyclerView.Relayout += OnRelayout;
        RecyclerView.VerticalEdgeEffect = new BounceEdgeEffect(this);
        RecyclerView.HorizontalEdgeEffect = new BounceEdgeEffect(this);
    }

    public OverScrollMode OverScrollMode
    {
        get => RecyclerView.OverScrollMode;
        set => RecyclerView.OverScrollMode = value;
    }

    /// <summary>
    /// Assigning a non-null effect wires it to the inner scroller and caps its distance at the
    /// current height; assigning null just removes it.
    /// </summary>
    public IEdgeEffect? VerticalEdgeEffect
    {
        get => RecyclerView.VerticalEdgeEffect;
        set
        {
            RecyclerView.VerticalEdgeEffect = value;
            if (value != null)
            {
                value.SourceView = RecyclerView.InnerScroller;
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

    /// <summary>
    /// Init-only. Until Initialize creates the layout manager, the value lives only in the field;
    /// Initialize and UpdateLayoutManager apply it later.
    /// </summary>
    public bool IsHorizontal
    {
        get => LinearLayoutManager?.IsHorizontal ?? _isHorizontal;
        init
        {
            _isHorizontal = value;
            if (LinearLayoutManager != null)
            {
                LinearLayoutManager.IsHorizontal = _isHorizontal;
            }
        }
    }

    /// <summary>
    /// Setting the same value does nothing; a change may discard and rebuild the adapter.
    /// </summary>
    public bool IsGrouped
    {
        get => _isGrouped;
        set
        {
            if (_isGrouped == value)
            {
                return;
            }

            _isGrouped = value;
            UpdateIsGrouped();
        }
    }

    /// <summary>
    /// Group templates reach the adapter only when it is a GroupItemTemplateAdapter; otherwise the
    /// value is just stored.
    /// </summary>
    public ViewTemplate? GroupHeaderTemplate
    {
        get => _groupHeaderTemplate;
        set
        {
            if (_groupHeaderTemplate == value)
            {
                return;
            }

            _groupHeaderTemplate = value;
            UpdateGroupHeaderTemplate();
        }
    }

    public ViewTemplate? GroupFooterTemplate
    {
        get => _groupFooterTemplate;
        set
        {
            if (_groupFooterTemplate == value)
            {
                return;
            }

            _groupFooterTemplate = value;
            UpdateGroupFooterTemplate();
        }
    }

    public ViewTemplate? GroupBodyTemplate
    {
        get => _groupBodyTemplate;
        set
        {
            if (_groupBodyTemplate == value)
            {
                return;
            }

            _groupBodyTemplate = value;
            UpdateGroupBodyTemplate();
        }
    }

    /// <summary>
    /// Unlike the group templates, divider settings are applied to whatever adapter is present.
    /// </summary>
    public bool HasDivider
    {
        get => _hasDivider;
        set
        {
            if (_hasDivider == value)
            {
                return;
            }

            _hasDivider = value;
            UpdateHasDivider();
        }
    }

    public ViewTemplate? DividerTemplate
    {
        get => _dividerTemplate;
        set
        {
            if (_dividerTemplate == value)
            {
                return;
            }

            _dividerTemplate = value;
            UpdateDividerTemplate();
        }
    }

    public bool IsStickyHeader
    {
        get => _isStickyHeader;
        set
        {
            if (_isStickyHeader == value)
            {
                return;
            }

            _isStickyHeader = value;
            UpdateIsStickyHeader();
        }
    }

    /// <summary>
    /// Compared by reference; if no linear layout manager exists yet, UpdateLayoutManager applies
    /// the stored value later.
    /// </summary>
    public IItemAnimator? ItemAnimator
    {
        get => _itemAnimator;
        set
        {
            if (_itemAnimator != value)
            {
                _itemAnimator = value;
                if (LinearLayoutManager != null)
                {
                    LinearLayoutManager.ItemAnimator = _itemAnimator;
                }
            }
        }
    }

    /// <summary>
    /// The old helper is always detached first, so assigning the same instance detaches and
    /// reattaches it, and assigning null only detaches.
    /// </summary>
    public ItemTouchHelper? ItemTouchHelper
    {
        get => _itemTouchHelper;
        set
        {
            _itemTouchHelper?.DetachToRecyclerView();
            _itemTouchHelper = value;
            _itemTouchHelper?.AttachToRecyclerView(RecyclerView);
        }
    }

    /// <summary>
    /// Null while no layout manager is set or when it is not a LinearLayoutManager.
    /// </summary>
    protected LinearLayoutManager? LinearLayoutManager => LayoutManager as LinearLayoutManager;

    public Task ScrollTo(int position, ScrollToPosition scrollToPosition = ScrollToPosition.Nearest, bool animation = true)
    {
        return RecyclerView.ScrollTo(position, scrollToPosition, animation);
    }

    /// <summary>
    /// The base must initialize first; the new manager takes the orientation stored by the
    /// IsHorizontal initializer.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        LayoutManager = new LinearLayoutManager()
        {
            IsHorizontal = _isHorizontal
        };
    }

    /// <summary>
    /// Running item animations are ended before base disposal; a second call returns early.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (IsDisposed)
        {
            return;
        }

        if (disposing)
        {
            ItemAnimator?.EndAnimations();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Range, extent and offset come from the layout manager, measured over the span from the first
    /// fully visible item to the last visible one.
    /// </summary>
    protected override void UpdateScrollbarPosition()
    {
        if (ScrollBar == null)
        {
            return;
        }

        var firstCompletelyVisiblePosition = RecyclerView.FirstCompletelyVisibleItemPosition();
        var lastCompletelyVisiblePosition = RecyclerView.LastVisibleItemPosition();

        // Assumes a LinearLayoutManager is present; it throws if LayoutManager is not linear.
        if (LinearLayoutManager!.IsHorizontal)
        {
            _barScrollArea.Width = LayoutManager!.ComputeHorizontalScrollRange(firstCompletelyVisiblePosition, lastCompletelyVisiblePosition);
            _barScrollArea.Height = 1;

            _barViewPortSize.Width = LayoutManager.ComputeHorizontalScrollExtent(firstCompletelyVisiblePosition, lastCompletelyVisiblePosition);
            _barViewPortSize.Height = 1;

            _barPosition.X = LayoutManager.ComputeHorizontalScrollOffset(firstCompletelyVisiblePosition, lastCompletelyVisiblePosition);
            _barPosition.Y = 1;
        }
        else
        {
            _barScrollArea.Width = 1;
            _barScrollArea.Height = LayoutManager!.ComputeVerticalScrollRange(firstCompletelyVisiblePosition, lastCompletelyVisiblePosition);

            _barViewPortSize.Width = 1;
            _barViewPortSize.Height = LayoutManager.ComputeVerticalScrollExtent(firstCompletelyVisiblePosition, lastCompletelyVisiblePosition);

            _barPosition.X = 1;
            _barPosition.Y = LayoutManager.ComputeVerticalScrollOffset(firstCompletelyVisiblePosition, lastCompletelyVisiblePosition);
        }

        ScrollBar.UpdateBarSize(_barScrollArea, _barViewPortSize);
        ScrollBar.UpdateScrollPosition(_barPosition);
    }

    /// <summary>
    /// Only for looping lists. Records how far the first fully visible item is offset from the
    /// viewport start, jumps without animation to the same item in the second copy of the base
    /// items, then calls ScrollBy with minus that offset. The offset is 0 if that item is not
    /// realized.
    /// </summary>
    protected override void UpdatePosition()
    {
        if (!IsLooping)
        {
            return;
        }

        var firstCompletelyVisiblePosition = RecyclerView.FirstCompletelyVisibleItemPosition();
        float value;

        if (LinearLayoutManager is not null && LinearLayoutManager.IsHorizontal)
        {
            value = (RecyclerView.GetRealized(firstCompletelyVisiblePosition)?.Bounds.Left - RecyclerView.ViewPort.Left) ?? 0f;
        }
        else
        {
            value = (RecyclerView.GetRealized(firstCompletelyVisiblePosition)?.Bounds.Top - RecyclerView.ViewPort.Top) ?? 0f;
        }

        // With dividers on, each period of the loop holds one extra slot.
        var extraCount = Adapter!.HasDivider ? 1 : 0;
        // A looped adapter reports its real item count as BaseItemCount; any other adapter falls
        // back to ItemCount.
        var totalCount = (Adapter as Tizen.UI.Components.Recycler.ILoopedAdapter)?.BaseItemCount ?? Adapter!.ItemCount;

        // Example: 10 items with dividers gives a period of 11, so position 25 becomes 25 % 11 +
        // 11 = 14.
        firstCompletelyVisiblePosition = (firstCompletelyVisiblePosition % (totalCount + extraCount)) + (totalCount + extraCount);

        RecyclerView.ScrollTo(firstCompletelyVisiblePosition, ScrollToPosition.MakeVisible, false);

        if (LinearLayoutManager is not null && LinearLayoutManager.IsHorizontal)
        {
            RecyclerView.ScrollBy(-value, 0, false);
        }
        else
        {
            RecyclerView.ScrollBy(0, -value, false);
        }
    }

    /// <summary>
    /// Replaces the base version to choose a grouped or plain looped adapter. IsLooping and
    /// ItemTemplate are copied only when the adapter is created.
    /// </summary>
    protected override void EnsureAdapter()
    {
        if (Adapter != null)
        {
            return;
        }

        if (IsGrouped)
        {
            Adapter = new LoopedGroupItemAdapter()
            {
                IsLooping = IsLooping,
                ItemTemplate = ItemTemplate,
            };
        }
        else
        {
            Adapter = new LoopedItemAdapter()
            {
                IsLooping = IsLooping,
                ItemTemplate = ItemTemplate,
            };
        }

        RecyclerView.Adapter = Adapter;
    }

    /// <summary>
    /// Reapplies the stored orientation and animator; does nothing unless the manager is linear.
    /// </summary>
    protected override void UpdateLayoutManager()
    {
        if (LinearLayoutManager != null)
        {
            LinearLayoutManager.IsHorizontal = _isHorizontal;
            LinearLayoutManager.ItemAnimator = _itemAnimator;
        }
    }

    /// <summary>
    /// Because the stored size starts at 0, the first non-zero size always updates the edge
    /// effects.
    /// </summary>
    void OnRelayout(object? sender, EventArgs e)
    {
        if (_lastWidth == RecyclerView.Width && _lastHeight == RecyclerView.Height)
        {
            return;
        }

        _lastWidth = RecyclerView.Width;
        _lastHeight = RecyclerView.Height;
        if (RecyclerView.VerticalEdgeEffect != null)
        {
            RecyclerView.VerticalEdgeEffect.MaxDistance = RecyclerView.Height;
        }

        if (RecyclerView.HorizontalEdgeEffect != null)
        {
            RecyclerView.HorizontalEdgeEffect.MaxDistance = RecyclerView.Width;
        }
    }

    /// <summary>
    /// Clearing Adapter when its kind does not match IsGrouped lets EnsureAdapter build the other
    /// kind.
    /// </summary>
    void UpdateIsGrouped()
    {
        if (IsGrouped != (Adapter is GroupItemTemplateAdapter))
        {
            Adapter = null;
        }

        EnsureAdapter();
    }

    void UpdateGroupHeaderTemplate()
    {
        EnsureAdapter();
        if (Adapter is GroupItemTemplateAdapter itemTemplateAdapter)
        {
            itemTemplateAdapter.GroupHeaderTemplate = GroupHeaderTemplate;
        }
    }

    void UpdateGroupFooterTemplate()
    {
        EnsureAdapter();
        if (Adapter is GroupItemTemplateAdapter itemTemplateAdapter)
        {
            itemTemplateAdapter.GroupFooterTemplate = GroupFooterTemplate;
        }
    }

    void UpdateGroupBodyTemplate()
    {
        EnsureAdapter();
        if (Adapter is GroupItemTemplateAdapter itemTemplateAdapter)
        {
            itemTemplateAdapter.GroupBodyTemplate = GroupBodyTemplate;
        }
    }

    /// <summary>
    /// Adapter is non-null here because EnsureAdapter assigns one whenever it is missing.
    /// </summary>
    void UpdateDividerTemplate()
    {
        EnsureAdapter();
        Adapter!.DividerTemplate = DividerTemplate;
    }

    void UpdateHasDivider()
    {
        EnsureAdapter();
        Adapter!.HasDivider = HasDivider;
    }

    /// <summary>
    /// RecyclerView.HasSticky is set even when the adapter is not a GroupItemTemplateAdapter.
    /// </summary>
    void UpdateIsStickyHeader()
    {
        EnsureAdapter();
        if (Adapter is GroupItemTemplateAdapter itemTemplateAdapter)
        {
            itemTemplateAdapter.IsStickyHeader = IsStickyHeader;
        }

        RecyclerView.HasSticky = IsStickyHeader;
    }
}
