/*
 * Hosts a RecyclerView inside an AbsoluteLayout that becomes the view's body, and lets subclasses
 * supply the layout manager and positioning logic. ItemsSource and ItemTemplate are forwarded to
 * an adapter that EnsureAdapter creates lazily on first use. An optional scroll bar is laid over
 * the same box and attached to the RecyclerView. Drag and scroll events from the RecyclerView are
 * re-raised with this view as sender, and along the way they call the abstract
 * UpdateScrollbarPosition and UpdatePosition hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tizen.UI.Components.Recycler;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// AdapterView class.
/// </summary>
public abstract class AdapterView : ContentView
{
    /// <summary>
    /// Null while ScrollBarVisibility is Hidden and no bar was set through SetScrollBar.
    /// </summary>
    IScrollBar? _scrollBar;
    IEnumerable? _itemsSource;
    ViewTemplate? _viewTemplate;
    Recycler.LayoutManager? _layoutManager;
    /// <summary>
    /// Holds the RecyclerView and, when present, the scroll bar stacked above it; Padding is
    /// applied here.
    /// </summary>
    AbsoluteLayout _contentBox;

    ScrollBarVisibility _scrollbarVisibility = ScrollBarVisibility.Hidden;

    /// <summary>
    /// Initializes a new instance of the <see cref="AdapterView" /> class.
    /// </summary>
    public AdapterView()
    {
        // The outer view clips, while the RecyclerView and its inner scroller are unclipped below,
        // so content is cut only at this view's bounds.
        ClippingMode = ClippingMode.ClipToBoundingBox;
        _contentBox = new AbsoluteLayout();
        RecyclerView = new RecyclerView
        {
            ClippingMode = ClippingMode.Disabled,
        };
        RecyclerView.InnerScroller.ClippingMode = ClippingMode.Disabled;
        // Proportional bounds of (0, 0, 1, 1) with all flags make the RecyclerView fill the
        // content box.
        RecyclerView.LayoutFlags(AbsoluteLayoutFlags.All);
        RecyclerView.LayoutBounds(0, 0, 1, 1);
        _contentBox.Add(RecyclerView);

        Body = _contentBox;

        RecyclerView.Relayout += OnRelayout;
        // Virtual call from the base constructor, so a subclass override runs before the subclass
        // constructor body.
        Initialize();
    }

    public event EventHandler<DragEventArgs>? DragStarted;
    public event EventHandler<DragEventArgs>? Dragging;
    public event EventHandler<DragEventArgs>? DragFinished;
    public event EventHandler<ScrollEventArgs>? ScrollStarted;
    public event EventHandler<ScrollEventArgs>? Scrolling;
    public event EventHandler<ScrollEventArgs>? ScrollFinished;

    /// <summary>
    /// Gets or sets the prefetch base size.
    /// </summary>
    public float PrefetchBaseSize
    {
        get => RecyclerView.PrefetchBaseSize;
        set => RecyclerView.PrefetchBaseSize = value;
    }

    /// <summary>
    /// Gets or sets the items source.
    /// </summary>
    public IEnumerable? ItemsSource
    {
        get => _itemsSource;
        set
        {
            // Assigning the same reference is ignored; a new collection reaches the adapter
            // through UpdateItemsSource.
            if (_itemsSource == value) return;
            _itemsSource = value;
            UpdateItemsSource();
        }
    }

    /// <summary>
    /// Gets or sets the adapter.
    /// </summary>
    protected ItemTemplateAdapter? Adapter { get; set; }
    /// <summary>
    /// Gets or sets the layout manager.
    /// </summary>
    protected Recycler.LayoutManager? LayoutManager
    {
        get => _layoutManager;
        // No equality check: every assignment pushes the value to the RecyclerView and reruns
        // UpdateLayoutManager.
        set
        {
            _layoutManager = value;
            RecyclerView.LayoutManager = value;
            UpdateLayoutManager();
        }
    }

    /// <summary>
    /// Gets or sets the item template.
    /// </summary>
    public ViewTemplate? ItemTemplate
    {
        get => _viewTemplate;
        set
        {
            // Assigning the same reference is ignored; a new template goes to the adapter,
            // creating it if needed.
            if (_viewTemplate == value) return;
            _viewTemplate = value;
            UpdateItemTemplate();
        }
    }

    /// <summary>
    /// Gets or sets the scrollbar visibility.
    /// </summary>
    public ScrollBarVisibility ScrollBarVisibility
    {
        get => _scrollbarVisibility;
        set
        {
            if (_scrollbarVisibility == value) return;
            _scrollbarVisibility = value;
            // Hidden removes the bar; any other value creates a default bar if needed.
            UpdateScrollbar();
        }
    }

    /// <summary>
    /// Gets or sets the padding.
    /// </summary>
    public Thickness Padding
    {
        get => _contentBox.Padding;
        set => _contentBox.Padding = value;
    }

    /// <summary>
    /// Gets or sets the inner margin.
    /// </summary>
    public Thickness InnerMargin
    {
        get => RecyclerView.LayoutParam()!.Margin;
        set => RecyclerView.Margin(value);
    }

    /// <summary>
    /// Gets the recycler view.
    /// </summary>
    protected RecyclerView RecyclerView { get; }

    /// <summary>
    /// Gets the scrollbar.
    /// </summary>
    protected IScrollBar? ScrollBar => _scrollBar;

    /// <summary>
    /// Gets the item decorations.
    /// </summary>
    public IList<IItemDecoration> ItemDecorations => RecyclerView.ItemDecorations;

    /// <summary>
    /// Ensures the adapter.
    /// </summary>
    protected virtual void EnsureAdapter()
    {
        // Created once; later template or source changes update this same instance.
        if (Adapter != null) return;
        Adapter = new GroupItemTemplateAdapter()
        {
            ItemTemplate = ItemTemplate,
        };
        RecyclerView.Adapter = Adapter;
    }

    /// <summary>
    /// Updates the layout manager.
    /// </summary>
    protected virtual void UpdateLayoutManager()
    {
    }

    /// <summary>
    /// Sets the scrollbar.
    /// </summary>
    /// <param name="scrollBar"></param>
    public void SetScrollBar(IScrollBar? scrollBar)
    {
        if (_scrollBar != null)
        {
            // The old bar's view leaves the content box before the new one replaces it; passing
            // null only detaches.
            _contentBox.Remove(_scrollBar.Target);
        }

        _scrollBar = scrollBar;

        if (_scrollBar != null)
        {
            _scrollBar.Target.LayoutFlags(AbsoluteLayoutFlags.All);
            _scrollBar.Target.LayoutBounds(0, 0, 1, 1);
            // Added after the RecyclerView, so the bar sits above the list and covers the whole
            // box.
            _contentBox.Add(_scrollBar.Target);
            // Both axes get the same visibility; the bar is then attached to the RecyclerView it
            // tracks.
            _scrollBar.VerticalScrollBarVisibility = _scrollbarVisibility;
            _scrollBar.HorizontalScrollBarVisibility = _scrollbarVisibility;
            _scrollBar.OnAttachedToScrollable(RecyclerView);
        }
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    protected virtual void Initialize()
    {
        RecyclerView.DragStarted += OnDragStarted;
        RecyclerView.Dragging += OnDragging;
        RecyclerView.DragFinished += OnDragFinished;
        RecyclerView.ScrollStarted += OnScrollStarted;
        RecyclerView.ScrollFinished += OnScrollFinished;
        // A canceled scroll is treated as finished, so subscribers see ScrollFinished for both
        // endings.
        RecyclerView.ScrollCanceled += OnScrollFinished;
        RecyclerView.Scrolling += OnScrolling;
    }

    void OnRelayout(object? sender, EventArgs e)
    {
        UpdateScrollbarPosition();
    }

    void UpdateScrollbar()
    {
        if (_scrollbarVisibility == ScrollBarVisibility.Hidden)
        {
            SetScrollBar(null);
            return;
        }

        if (_scrollBar == null)
        {
            // SetScrollBar assigns _scrollBar, so the dereference below cannot see null.
            SetScrollBar(new ScrollBar());
        }

        // Needed when a bar already existed, since SetScrollBar applied visibility only to a new
        // one.
        _scrollBar!.VerticalScrollBarVisibility = _scrollbarVisibility;
        _scrollBar.HorizontalScrollBarVisibility = _scrollbarVisibility;
    }

    /// <summary>
    /// Updates the scrollbar position.
    /// </summary>
    protected abstract void UpdateScrollbarPosition();

    /// <summary>
    /// Updates the position.
    /// </summary>
    protected abstract void UpdatePosition();

    void OnScrollStarted(object sender, ScrollEventArgs e)
    {
        ScrollStarted?.Invoke(this, e);
    }

    void OnScrolling(object sender, ScrollEventArgs e)
    {
        UpdateScrollbarPosition();
        Scrolling?.Invoke(this, e);
    }

    void OnScrollFinished(object sender, ScrollEventArgs e)
    {
        // The position is adjusted before the bar is updated, so the bar reflects the final
        // offset.
        UpdatePosition();
        UpdateScrollbarPosition();
        ScrollFinished?.Invoke(this, e);
    }

    void OnDragStarted(object? sender, DragEventArgs e)
    {
        DragStarted?.Invoke(this, e);
    }

    void OnDragging(object? sender, DragEventArgs e)
    {
        UpdateScrollbarPosition();
        Dragging?.Invoke(this, e);
    }

    void OnDragFinished(object? sender, DragEventArgs e)
    {
        // Dragging ends by adjusting the position; the bar keeps the offset from the last Dragging
        // event.
        UpdatePosition();
        DragFinished?.Invoke(this, e);
    }

    void UpdateItemTemplate()
    {
        // Either property may be set first; the adapter is created on demand.
        EnsureAdapter();
        Adapter!.ItemTemplate = ItemTemplate;
    }

    void UpdateItemsSource()
    {
        EnsureAdapter();
        Adapter!.ItemsSource = ItemsSource;
    }
}
