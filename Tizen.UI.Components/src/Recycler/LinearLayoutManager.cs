/*
 * Lays out a recycler's item views in one row or column, realizing views only while they are near
 * the visible area and recycling the rest. Fill is the core loop. The scroll handlers,
 * OnLayoutChildren and LayoutPosition call it with a signed length, and it pulls views through
 * Next, places them with LayoutChunk and ArrangeChild, and grows _layoutViewPort, the rectangle
 * spanning all realized items. Data changes go through OnChildrenChanged, which snapshots bounds,
 * lays items out again and drives the item animator on a later layout iteration. Seized holders
 * stay attached and are never recycled, but Fill still counts their length. Measure invalidations
 * queue children for a deferred pass that shifts their later siblings.
 */
using System.Collections;
using System.Collections.Specialized;
using Tizen.UI.Internal;
using static Tizen.UI.Components.Recycler.ViewExtensions;
using static Tizen.UI.Components.Recycler.HolderExtensions;
using Tizen.UI.Layouts;
using static Tizen.UI.Layouts.ViewExtensions;
using Math = System.Math;
using MathF = System.MathF;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// This layout manager represents LinearLayout.
/// </summary>
public class LinearLayoutManager : LayoutManager, IChildSeizable
{
    /// <summary>
    /// Rectangle covering every realized item in scroller coordinates. Filling backwards moves its
    /// leading edge back, filling forwards grows its length, and recycling shrinks it from either
    /// end.
    /// </summary>
    private Rect _layoutViewPort;

    /// <summary>
    /// Next adapter position that Fill will realize; it moves by _direction after each item,
    /// whether the item is realized or seized.
    /// </summary>
    private int _position;

    /// <summary>
    /// +1 while Fill appends after the last realized item and -1 while it prepends before the
    /// first. LayoutChunk, ArrangeChild, UpdateScrollSize and UpdateViewportSize all read it, so
    /// Fill must set it before calling them.
    /// </summary>
    private int _direction;

    /// <summary>
    /// Guards RequestDirtyChildrenUpdate so that only one update handler is queued until
    /// UpdateDirtyChlidren runs and clears it.
    /// </summary>
    private bool _layoutRequested;

    private IItemAnimator _itemAnimator;

    /// <summary>
    /// Kept so the handler can unsubscribe itself after the first Remove animation finishes; a
    /// non-null value means it is already subscribed and must not be added again.
    /// </summary>
    private EventHandler<AnimationFinishedEventArgs> _animatorRemoveHandler;

    /// <summary>
    /// Latest deferred measure-invalidation handler; the handler resets this field when it runs, as
    /// long as no newer handler has replaced it.
    /// </summary>
    private EventHandler<AnimationFinishedEventArgs> _invalidatedHandler;

    /// <summary>
    /// Cached number of items that fit in one viewport, used to estimate scroll range and offset;
    /// -1 makes the next estimate recompute it, and a size change in UpdateDirtyChlidren resets it.
    /// </summary>
    private int _itemVisibleCount = -1;

    /// <summary>
    /// Views whose measure was invalidated since the last dirty update; being a set, repeated
    /// invalidations of one view before the update collapse into one entry.
    /// </summary>
    private readonly HashSet<View> _dirtyChildren = new ();

    /// <summary>
    /// Set by OnChildrenChanged when the change should be animated, and reset at the end of every
    /// call.
    /// </summary>
    private bool _needAnimation;

    /// <summary>
    /// True while a deferred animation callback is queued; later notifications then only add items
    /// to the pending lists instead of queueing another callback.
    /// </summary>
    private bool _isAnimationPending;

    /// <summary>
    /// Item bounds captured by SnapChildrenBounds, keyed by binding context, so
    /// RunSnapChangedChildren and the Move branch can animate from the old place to the new one.
    /// </summary>
    private Dictionary<object, Rect> _snapBounds = new Dictionary<object, Rect>();

    /// <summary>
    /// Divider bounds, kept apart from item bounds so each is compared only against its own kind.
    /// </summary>
    private Dictionary<object, Rect> _snapDividerBounds = new Dictionary<object, Rect>();

    /// <summary>
    /// Group body bounds, captured only for grouped adapters that have group bodies.
    /// </summary>
    private Dictionary<object, Rect> _snapBodyBounds = new Dictionary<object, Rect>();

    /// <summary>
    /// Makes SnapChildrenBounds take only one snapshot until ClearSnapShot runs, so the first
    /// snapshot of a batch of changes is the one that is kept.
    /// </summary>
    private bool _isSnapped = false;

    /// <summary>
    /// Holders pinned by SeizeChild; Fill reserves space for them, and OnChildrenChanged renumbers
    /// them from the items source.
    /// </summary>
    private readonly HashSet<ViewHolder> _seizedChildren = new ();

    /// <summary>
    /// Binding contexts released since the last OnChildrenChanged; a Move raises their views to the
    /// top once, and OnChildrenChanged clears the set at its end.
    /// </summary>
    private readonly HashSet<object> _wasSeizedChildren = new ();

    /// <summary>
    /// These adapter views are read again on each access, so they follow whatever adapter the
    /// RecyclerView currently has.
    /// </summary>
    private bool _isGrouped => RecyclerView.Adapter is IGroupedAdapter;

    private IGroupedAdapter _groupAdapter => RecyclerView.Adapter as IGroupedAdapter;

    private ItemTemplateAdapter _itemAdapter => RecyclerView.Adapter as ItemTemplateAdapter;

    private bool _isLooping => RecyclerView.Adapter is ILoopedAdapter;

    private ILoopedAdapter _loopedAdapter => RecyclerView.Adapter as ILoopedAdapter;

    /// <summary>
    /// Items added or removed since the queued animation callback was scheduled; the callback
    /// consumes and clears both sets.
    /// </summary>
    private HashSet<object> _newItemsList = [];

    private HashSet<object> _removedItemsList = [];

    /// <summary>
    /// Instantiates a Vertical LinearLayoutManager.
    /// </summary>
    public LinearLayoutManager()
    {
    }

    /// <summary>
    /// Gets or sets whether the scroll direction is horizontal or not.
    /// </summary>
    public bool IsHorizontal { get; set; }

    /// <summary>
    /// Gets whether child views can be scrolled horizontally.
    /// </summary>
    public override bool CanScrollHorizontally => IsHorizontal;

    /// <summary>
    /// Gets whether child views can be scrolled vertically.
    /// </summary>
    public override bool CanScrollVertically => !IsHorizontal;

    /// <summary>
    /// Gets or sets the viewport bounds that are used to determine the children to be laid out in the <see cref="RecyclerView"/>
    /// </summary>
    public override Rect LayoutViewPort
    {
        get => _layoutViewPort;
        set => _layoutViewPort = value;
    }

    /// <summary>
    /// Gets or sets the animator that will be used when an item change animation is necessary.
    /// </summary>
    public IItemAnimator ItemAnimator
    {
        get => _itemAnimator;
        set
        {
            // The old animator is detached before the new one is attached. If RecyclerView is
            // still null here, the new animator is left without one.
            if (_itemAnimator != value)
            {
                if (_itemAnimator != null)
                {
                    _itemAnimator.RecyclerView = null;
                }

                _itemAnimator = value;
                if (_itemAnimator != null && RecyclerView != null)
                {
                    _itemAnimator.RecyclerView = RecyclerView;
                }
            }
        }
    }

    /// <summary>
    /// The recycler's full size serves both as the cross-axis size of items and as the base length
    /// to fill along the scroll axis.
    /// </summary>
    private float Width => RecyclerView.Width;

    private float Height => RecyclerView.Height;

    /// <summary>
    /// Lays out <see cref="RecyclerView"/>
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public override void OnLayoutChildren()
    {
        // Laying out again from the first realized position keeps the items now on screen in place
        // rather than jumping back to the start.
        OnLayoutChildren(RecyclerView.FirstRealizedPosition());
    }

    /// <summary>
    /// Called when data source changed.
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
    {
        // Without an animator, any change simply lays the items out again.
        if (ItemAnimator != null)
        {
            // Anchor for every later layout pass of this change, taken before the data shifts; it
            // is lowered to the smallest seized position so seized items stay inside the laid-out
            // range.
            int oldStart = RecyclerView.FirstRealizedPosition();
            // Seized holders are never rebound, so their positions are recomputed from the items
            // source. With dividers interleaved, item index 3 becomes position 6; an item no
            // longer in the source gets index -1, so position -1, or -2 with dividers.
            if (GetSeizedCount() != 0)
            {
                foreach (var vh in _seizedChildren)
                {
                    int index = -1;
                    IEnumerable enumerable = _itemAdapter.ItemsSource;
                    if (enumerable is IList list)
                    {
                        index = list.IndexOf(vh.BindingContext);
                    }
                    else if (enumerable is IEnumerable<object> enumerable2)
                    {
                        index = enumerable2.ToList().IndexOf(vh.BindingContext);
                    }
                    else
                    {
                        // Sources that are neither IList nor IEnumerable<object> leave the
                        // holder's position unchanged and do not lower the anchor.
                        continue;
                    }

                    // The anchor uses the position from before the update below overwrites it.
                    oldStart = Math.Min(oldStart, vh.Position);
                    vh.Position = _itemAdapter.HasDivider ? index * 2 : index;
                }
            }

            // Add and Remove only record items here; their layout and animation happen in the
            // deferred callback. Move lays out at once and animates the moved items. Any other
            // action lays out from the first realized position, with no animation of its own.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        _needAnimation = true;
                        foreach (var item in e.NewItems)
                        {
                            _newItemsList.Add(item);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                    {
                        _needAnimation = true;
                        foreach (var item in e.OldItems)
                        {
                            _removedItemsList.Add(item);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Move:
                    if (RecyclerView.IsOnWindow && RecyclerView.IsVisible)
                    {
                        // The snapshot must come before the layout pass, or the old bounds would
                        // already be lost.
                        SnapChildrenBounds();
                        _needAnimation = true;
                        if (e.NewItems != null)
                        {
                            OnLayoutChildren(oldStart);
                            foreach (var child in RecyclerView.InnerScroller.Children)
                            {
                                foreach (var item in e.NewItems)
                                {
                                    // Only non-divider children that carry a moved item, have a
                                    // snapshot entry and changed bounds get a move animation.
                                    // Their entry is then removed, so RunSnapChangedChildren does
                                    // not animate them a second time as a change.
                                    if (item == child.Holder().BindingContext && !IsDividerPosition(child.HolderPosition()) && _snapBounds.TryGetValue(item, out var value))
                                    {
                                        var bound = child.Bounds;
                                        if (value.X != bound.X || value.Y != bound.Y || value.Width != bound.Width || value.Height != bound.Height)
                                        {
                                            // A view released from seizure is raised once, so its
                                            // move animation draws above the siblings it crosses.
                                            if (_wasSeizedChildren.Contains(child.Holder().BindingContext))
                                            {
                                                child.RaiseToTop();
                                                _wasSeizedChildren.Remove(child.Holder().BindingContext);
                                            }

                                            ItemAnimator.AnimateMove(child.Holder(), value.X, value.Y, bound.X, bound.Y);
                                            _snapBounds.Remove(item);
                                        }
                                    }
                                }
                            }

                            // Seized views are raised again after the moves so they stay above all
                            // other children.
                            if (GetSeizedCount() != 0)
                            {
                                foreach (var vh in _seizedChildren)
                                {
                                    vh.ItemView.RaiseToTop();
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the view is off the window or hidden, nothing is snapshotted or
                        // animated; the items are only laid out from the anchor.
                        OnLayoutChildren(oldStart);
                    }

                    break;
                default:
                    OnLayoutChildren();
                    break;
            }

            // Only one callback is queued per batch. It captures this call's anchor, and
            // notifications arriving before it runs only add to the pending sets.
            if (_needAnimation && !_isAnimationPending)
            {
                ProcessorController.Instance.LayoutIterationOnce += (_, _) =>
                {
                    if (RecyclerView.IsOnWindow && RecyclerView.IsVisible)
                    {
                        // New items: snapshot, lay out, then start an add animation on every
                        // realized item view and group body whose binding context was just added.
                        if (_newItemsList.Count > 0)
                        {
                            SnapChildrenBounds();
                            OnLayoutChildren(oldStart);
                            foreach (View child in RecyclerView.InnerScroller.Children)
                            {
                                if (_newItemsList.Contains(child.Holder().BindingContext))
                                {
                                    ItemAnimator.AnimateAdd(child.Holder());
                                }
                            }

                            if (_isGrouped && _groupAdapter.HasGroupBody)
                            {
                                foreach (View child2 in RecyclerView.InnerScroller.RecycleBody)
                                {
                                    if (_newItemsList.Contains(child2.Holder().BindingContext))
                                    {
                                        ItemAnimator.AnimateAdd(child2.Holder());
                                    }
                                }
                            }
                        }

                        if (_removedItemsList.Count > 0)
                        {
                            // When the first Remove animation finishes, the handler unsubscribes
                            // itself, snapshots, lays out from the anchor and animates the
                            // survivors into their new places.
                            if (_animatorRemoveHandler == null)
                            {
                                _animatorRemoveHandler = delegate (object _, AnimationFinishedEventArgs args)
                                {
                                    if (args.AnimationType == AnimationType.Remove)
                                    {
                                        ItemAnimator.AnimationFinished -= _animatorRemoveHandler;
                                        _animatorRemoveHandler = null;
                                        SnapChildrenBounds();
                                        OnLayoutChildren(oldStart);
                                        RunSnapChangedChildren();
                                        ItemAnimator.RunPendingAnimations();
                                    }
                                };
                                ItemAnimator.AnimationFinished += _animatorRemoveHandler;
                            }

                            // Removal animations run on views still bound to removed items; the
                            // layout pass that closes the gap waits for the handler above.
                            foreach (View child3 in RecyclerView.InnerScroller.Children)
                            {
                                if (_removedItemsList.Contains(child3.Holder().BindingContext))
                                {
                                    ItemAnimator.AnimateRemove(child3.Holder());
                                }
                            }

                            if (_isGrouped && _groupAdapter.HasGroupBody)
                            {
                                foreach (View child4 in RecyclerView.InnerScroller.RecycleBody)
                                {
                                    if (_removedItemsList.Contains(child4.Holder().BindingContext))
                                    {
                                        ItemAnimator.AnimateRemove(child4.Holder());
                                    }
                                }
                            }
                        }

                        // Animates every child whose bounds changed since the snapshot, for
                        // example items pushed down by an insertion, then starts all queued
                        // animations. RunSnapChangedChildren also clears the snapshot.
                        RunSnapChangedChildren();
                        ItemAnimator.RunPendingAnimations();
                    }
                    else
                    {
                        OnLayoutChildren(oldStart);
                    }

                    // The pending sets are cleared whether or not anything was animated, so a
                    // hidden recycler does not carry stale items into the next batch.
                    _newItemsList.Clear();
                    _removedItemsList.Clear();
                    _isAnimationPending = false;
                };
                // Awake makes sure a layout iteration actually happens, so the queued callback
                // runs.
                ProcessorController.Instance.Awake();
                _isAnimationPending = true;
            }

            _needAnimation = false;
        }
        else
        {
            OnLayoutChildren();
        }

        _wasSeizedChildren.Clear();
    }

    /// <summary>
    /// Initialize <see cref="RecyclerView"/>'s internals and its properties.
    /// </summary>
    public override void Initialize()
    {
        // Drops every non-seized realized view and all group bodies, resets the layout viewport,
        // and fixes the scroller's cross-axis size to the recycler's.
        RecycleCreatedView();
        _layoutViewPort = default(Rect);
        if (IsHorizontal)
        {
            RecyclerView.InnerScroller.Height = RecyclerView.Height;
        }
        else
        {
            RecyclerView.InnerScroller.Width = RecyclerView.Width;
        }
    }

    /// <summary>
    /// Retrieves <see cref="RecyclerView"/>'s <see cref="Adapter"/> to layout its subsequent item Views until the given size.
    /// </summary>
    /// <param name="requested">Requested size to layout.</param>
    /// <param name="position">Optional starting Position</param>
    /// <returns>Actual layouted size</returns>
    public virtual int Fill(int requested, int position = -1)
    {
        // The sign of requested selects the direction. Positive appends from after the last
        // realized or seized position; negative prepends from before the first. For example,
        // Fill(-300) with position 10 first realized starts at 9 with direction -1 and a positive
        // target of 300. The result carries the same sign as requested.
        int filled = 0;
        if (requested > 0)
        {
            var lastPosition = RecyclerView.LastRealizedPosition();
            if (GetSeizedCount() != 0)
            {
                foreach (var vh in _seizedChildren)
                {
                    lastPosition = Math.Max(vh.Position, lastPosition);
                }
            }

            // An explicit start position replaces the computed one, in either direction.
            _position = (position == -1) ? (lastPosition + 1) : position;
            _direction = 1;
        }
        else
        {
            var firstPosition = RecyclerView.FirstRealizedPosition();
            if (GetSeizedCount() != 0)
            {
                foreach (var vh in _seizedChildren)
                {
                    firstPosition = Math.Min(vh.Position, firstPosition);
                }
            }

            _position = (position == -1) ? (firstPosition - 1) : position;
            _direction = -1;
            // In looping mode, prepending before position 0 wraps around to the last base item.
            if (_isLooping && _loopedAdapter.IsLooping && _position == -1)
            {
                _position = _loopedAdapter.BaseItemCount - 1;
            }

            requested = -requested;
        }

        // Stops once the target is reached or the adapter runs out of positions. Because whole
        // items are counted, it can overshoot: a target of 250 with 100-pixel items realizes 3
        // items and reports 300.
        while (filled < requested && _position >= 0 && _position < RecyclerView.Adapter.ItemCount)
        {
            float measured = 0;
            if (GetSeizedCount() == 0 || !IsSeized(_position))
            {
                // Non-seized positions are realized through Next, placed by LayoutChunk, and the
                // scroller grows by their length.
                var view = Next();
                measured = LayoutChunk(view);
                UpdateScrollSize(measured);
            }
            else
            {
                // A seized holder is already attached, so it is only moved along the scroll axis.
                // It goes to the Right or Bottom edge of _layoutViewPort plus its bounds modifier,
                // keeps its cross-axis position, and does not grow the scroller.
                var viewHolder = GetSeized(_position);
                measured = IsHorizontal ? viewHolder.ItemWidth : viewHolder.ItemHeight;
                Rect innerFrame = Rect.Zero;
                innerFrame.X = IsHorizontal ? _layoutViewPort.Right + viewHolder.BoundsModifier.Left : viewHolder.Frame.X;
                innerFrame.Y = IsHorizontal ? viewHolder.Frame.Y : _layoutViewPort.Bottom + viewHolder.BoundsModifier.Top;
                innerFrame.Width = viewHolder.Frame.Width;
                innerFrame.Height = viewHolder.Frame.Height;
                viewHolder.Frame = innerFrame;
                _position += _direction;
            }

            UpdateViewportSize(measured);
            // Each item's length is truncated to int before it is added, so fractional sizes are
            // not carried into the total.
            filled += (int)measured;
        }

        // Group bodies are placed only after all items in this pass have recorded their extents.
        UpdateGroupBody();
        return filled * _direction;
    }

    /// <summary>
    /// Handles a request to scroll horizontally by a certain pixel amount
    /// </summary>
    /// <param name="dx">Requested pixel amount to dx-coordinate.</param>
    /// <returns>The scrolled amount of along with the x-axis.</returns>
    public override int ScrollHorizontallyBy(int dx)
    {
        int result = 0;
        int adjustment = 0;
        // If the realized area already reaches past the new right edge, no fill is needed and dx
        // is accepted as is.
        if (dx > 0)
        {
            if (_layoutViewPort.Right > RecyclerView.LastViewPort.Right + dx)
            {
                return dx;
            }

            // The adjustment is the part of the scroll that realized items already cover. For dx
            // 100 with 40 pixels already realized beyond the edge, it fills 60. If Fill adds 80,
            // the result is min(100, 120) = 100; if the end is reached and Fill adds 0, the scroll
            // is limited to 40.
            adjustment = (int)MathF.Max(_layoutViewPort.Right - RecyclerView.LastViewPort.Right, 0);
            result = (int)MathF.Min(dx, adjustment + Fill(dx - adjustment));
        }
        else
        {
            if (_layoutViewPort.Left < RecyclerView.LastViewPort.Left + dx)
            {
                return dx;
            }

            // Backwards, the adjustment is how far realized items already extend past the left
            // edge, as a signed value. For dx -100 with the realized area starting 30 pixels
            // before the visible left, it fills -70; with nothing filled, the result is max(-100,
            // -30) = -30.
            adjustment = (int)(_layoutViewPort.Left - RecyclerView.LastViewPort.Left);
            result = (int)MathF.Max(dx, adjustment + Fill(dx - adjustment));
        }

        return result;
    }

    /// <summary>
    /// Handles a request to scroll vertically by a certain pixel amount
    /// </summary>
    /// <param name="dy">Requested pixel amount to dy-coordinate.</param>
    /// <returns>The scrolled amount of along with the y-axis.</returns>
    public override int ScrollVerticallyBy(int dy)
    {
        // Vertical counterpart of ScrollHorizontallyBy, working on Top and Bottom instead of Left
        // and Right.
        int result = 0;
        int adjustment = 0;
        if (dy > 0)
        {
            if (_layoutViewPort.Bottom > RecyclerView.LastViewPort.Bottom + dy)
            {
                return dy;
            }

            adjustment = (int)MathF.Max(_layoutViewPort.Bottom - RecyclerView.LastViewPort.Bottom, 0);
            result = (int)MathF.Min(dy, adjustment + Fill(dy - adjustment));
        }
        else
        {
            if (_layoutViewPort.Top < RecyclerView.LastViewPort.Top + dy)
            {
                return dy;
            }

            adjustment = (int)(_layoutViewPort.Top - RecyclerView.LastViewPort.Top);
            result = (int)MathF.Max(dy, adjustment + Fill(dy - adjustment));
        }

        return result;
    }

    /// <summary>
    /// Recycle out of sight views with prefetch size
    /// </summary>
    public override void RecycleOutOfSightView()
    {
        Rect visibleBound = RecyclerView.LastViewPort;
        // The margin kept around the visible area is at least one full viewport length, or
        // PrefetchBaseSize if that is larger.
        float prefetchSize = MathF.Max(RecyclerView.PrefetchBaseSize, IsHorizontal ? RecyclerView.ViewPort.Width : RecyclerView.ViewPort.Height);
        var deleteList = new List<View>();
        foreach (View child in RecyclerView.InnerScroller.Children)
        {
            var padding = child.Holder().BoundsModifier;

            if (IsHorizontal)
            {
                // An item lying wholly before the margin is dropped. The leading edge moves to the
                // dropped item's end while the length shrinks by its size, which keeps the
                // trailing edge where it was.
                if (child.Bounds.Right - padding.Right < visibleBound.Left - prefetchSize)
                {
                    _layoutViewPort.X = child.Bounds.Right - padding.Right;
                    _layoutViewPort.Width -= child.Holder().ItemWidth;
                    deleteList.Add(child);
                }
                else if (child.Bounds.Left - padding.Left > visibleBound.Right + prefetchSize)
                {
                    _layoutViewPort.Width -= child.Holder().ItemWidth;
                    deleteList.Add(child);
                }
            }
            else
            {
                if (child.Bounds.Bottom - padding.Bottom < visibleBound.Top - prefetchSize)
                {
                    _layoutViewPort.Y = child.Bounds.Bottom - padding.Bottom;
                    _layoutViewPort.Height -= child.Holder().ItemHeight;
                    deleteList.Add(child);
                }
                else if (child.Bounds.Top - padding.Top > visibleBound.Bottom + prefetchSize)
                {
                    _layoutViewPort.Height -= child.Holder().ItemHeight;
                    deleteList.Add(child);
                }
            }
        }

        // Views are unrealized and recycled after the scan, so the Children collection is not
        // changed while it is being enumerated.
        foreach (View child in deleteList)
        {
            ItemUnrealize(child);
            RecyclerView.RecycleViewHolder(child.Holder());
        }

        // The scroller is shrunk to the trailing edge of what remains realized.
        RecyclerView.InnerScroller.Height = _layoutViewPort.Bottom;
        RecyclerView.InnerScroller.Width = _layoutViewPort.Right;
    }

    /// <summary>
    /// Arranges item views starting from a specific position.
    /// </summary>
    /// <param name="position">Poistion of the item to be arranged.</param>
    public override void LayoutPosition(int position)
    {
        // Clears everything and fills one recycler length from the given position, with the layout
        // viewport placed back at the origin.
        RecycleCreatedView();
        _layoutViewPort.X = 0;
        _layoutViewPort.Y = 0;
        _layoutViewPort.Width = 0;
        _layoutViewPort.Height = 0;
        if (IsHorizontal)
        {
            _layoutViewPort.Height = Height;
            _layoutViewPort.Width += Fill((int)Width, position);
        }
        else
        {
            _layoutViewPort.Width = Width;
            _layoutViewPort.Height += Fill((int)Height, position);
        }
    }

    /// <summary>
    /// Measures a child item to be drawn subsequently.
    /// </summary>
    /// <param name="itemView">Item View to be measured.</param>
    /// <returns>The measured size of the child item View.</returns>
    public override Size MeasureUpdate(View itemView)
    {
        // The scroll axis is measured without limit, and the cross axis is limited to the
        // recycler's size. A Fill alignment stretches to that size; otherwise the size is clamped,
        // so in a 360-wide vertical list an item that wants 400 gets 360.
        Size result = itemView.ComputeDesiredSize(IsHorizontal ? float.PositiveInfinity : Width, IsHorizontal ? Height : float.PositiveInfinity);
        if (IsHorizontal)
        {
            if (itemView.LayoutParam().VerticalLayoutAlignment == LayoutAlignment.Fill)
            {
                result.Height = Height;
            }
            else
            {
                result.Height = MathF.Min(result.Height, Height);
            }
        }
        else if (itemView.LayoutParam().HorizontalLayoutAlignment == LayoutAlignment.Fill)
        {
            result.Width = Width;
        }
        else
        {
            result.Width = MathF.Min(result.Width, Width);
        }

        return result;
    }

    /// <summary>
    /// Retrieves the vertical length of the <see cref="RecyclerView"/>'s scroll range.
    /// </summary>
    /// <param name="first">First viewable realized item position.</param>
    /// <param name="last">Last viewable realized item position.</param>
    /// <returns>The vertical length of the RecyclerView's scroll range.</returns>
    public override int ComputeVerticalScrollRange(int first, int last)
    {
        // Each scroll metric reports 0 for the axis this manager does not scroll.
        return IsHorizontal ? 0 : ComputeScrollRange(first, last);
    }

    /// <summary>
    /// Retrieves the vertical offset of the RecyclerView's scroll range.
    /// </summary>
    /// <param name="first">First viewable realized item position.</param>
    /// <param name="last">Last viewable realized item position.</param>
    /// <returns>The vertical offset of the RecyclerView's scroll range.</returns>
    public override int ComputeVerticalScrollOffset(int first, int last)
    {
        return IsHorizontal ? 0 : ComputeScrollOffset(first, last);
    }

    /// <summary>
    /// Retrieves the vertical extent of the RecyclerView's scroll range.
    /// </summary>
    /// <param name="first">First viewable realized item position.</param>
    /// <param name="last">Last viewable realized item position.</param>
    /// <returns>The vertical extent of the RecyclerView's scroll range.</returns>
    public override int ComputeVerticalScrollExtent(int first, int last)
    {
        return IsHorizontal ? 0 : ComputeScrollExtent(first, last);
    }

    /// <summary>
    /// Retrieves the horizontal length of the <see cref="RecyclerView"/>'s scroll range.
    /// </summary>
    /// <param name="first">First viewable realized item position.</param>
    /// <param name="last">Last viewable realized item position.</param>
    /// <returns>The horizontal length of the RecyclerView's scroll range.</returns>
    public override int ComputeHorizontalScrollRange(int first, int last)
    {
        return IsHorizontal ? ComputeScrollRange(first, last) : 0;
    }

    /// <summary>
    /// Retrieves the horizontal offset of the <see cref="RecyclerView"/>'s scroll range.
    /// </summary>
    /// <param name="first">First viewable realized item position.</param>
    /// <param name="last">Last viewable realized item position.</param>
    /// <returns>The horizontal offset of the <see cref="RecyclerView"/>'s scroll range.</returns>
    public override int ComputeHorizontalScrollOffset(int first, int last)
    {
        return IsHorizontal ? ComputeScrollOffset(first, last) : 0;
    }

    /// <summary>
    /// Retrieves the horizontal extent of the <see cref="RecyclerView"/>'s scroll range.
    /// </summary>
    /// <param name="first">First viewable realized item position.</param>
    /// <param name="last">Last viewable realized item position.</param>
    /// <returns>The horizontal extent of the <see cref="RecyclerView"/>'s scroll range.</returns>
    public override int ComputeHorizontalScrollExtent(int first, int last)
    {
        return IsHorizontal ? ComputeScrollExtent(first, last) : 0;
    }

    /// <summary>
    /// Seizes the <see cref="ViewHolder"/>'s item <see cref="View"/>.
    /// If the <see cref="ViewHolder"/> is seized, the <see cref="ViewHolder"/> cannot be recycled.
    /// Also it is retained even if it is detached from the <see cref="RecyclerView"/>.
    /// </summary>
    /// <param name="viewHolder">ViewHolder instance to seize.</param>
    public void SeizeChild(ViewHolder viewHolder)
    {
        // The view is taken out of the scroller's Children and attached again through AttachChild.
        // IsSeized also makes RecycleCreatedView skip this holder.
        viewHolder.IsSeized = true;
        RecyclerView.InnerScroller.Children.Remove(viewHolder.ItemView);
        RecyclerView.InnerScroller.AttachChild(viewHolder.ItemView);
        _seizedChildren.Add(viewHolder);
    }

    /// <summary>
    /// Releases the previously seized <see cref="ViewHolder"/>'s item <see cref="View"/>.
    /// If the <see cref="ViewHolder"/> is released, The <see cref="ViewHolder"/> can be recycled again.
    /// </summary>
    /// <param name="viewHolder">ViewHolder instance to release</param>
    public void ReleaseChild(ViewHolder viewHolder)
    {
        viewHolder.IsSeized = false;
        _seizedChildren.Remove(viewHolder);
        // The binding context is recorded so the next Move notification raises this view above its
        // siblings while it animates.
        _wasSeizedChildren.Add(viewHolder.BindingContext);
        RecyclerView.InnerScroller.DetachChild(viewHolder.ItemView);
        // The view is put back in front of the first child with a higher position, which keeps
        // Children in position order.
        View view = RecyclerView.InnerScroller.FirstOrDefault((View child) => child.Holder().Position > viewHolder.Position);
        int index = RecyclerView.InnerScroller.IndexOf(view);
        RecyclerView.InnerScroller.Insert(index, viewHolder.ItemView);
    }

    /// <summary>
    /// Determines whether the <see cref="ViewHolder"/> that corresponds to the specified position in the data set is seized.
    /// </summary>
    /// <param name="position">Position of the <see cref="ViewHolder"/> to check whether it is seized</param>
    /// <returns>True if the <see cref="ViewHolder"/> is seized, false otherwise.</returns>
    public bool IsSeized(int position)
    {
        // Linear search by position; if several seized holders share a position, the first one
        // found wins.
        if (_seizedChildren.FirstOrDefault((ViewHolder vh) => vh.Position == position) != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gets the number of seized by <see cref="LinearLayoutManager"/>.
    /// </summary>
    /// <returns>The number of seized.</returns>
    public int GetSeizedCount()
    {
        return _seizedChildren.Count;
    }

    /// <summary>
    /// Gets the <see cref="ViewHolder"/> that corresponds to the specified position in the data set.
    /// </summary>
    /// <param name="position">Position of the <see cref="ViewHolder"/> to seize.</param>
    /// <returns>The <see cref="ViewHolder"/> if it is seized, null otherwise.</returns>
    public ViewHolder GetSeized(int position)
    {
        return _seizedChildren.FirstOrDefault((ViewHolder vh) => vh.Position == position);
    }

    /// <summary>
    /// Request update dirty children.
    /// </summary>
    protected void RequestDirtyChildrenUpdate()
    {
        // One handler per update cycle: it is added to LayoutIterationOnce, and Awake makes sure
        // the iteration runs.
        if (!_layoutRequested)
        {
            _layoutRequested = true;
            ProcessorController.Instance.LayoutIterationOnce += OnDirtyChildrenUpdate;
            ProcessorController.Instance.Awake();
        }
    }

    /// <summary>
    /// Layouts a child.
    /// </summary>
    /// <param name="view">Child View to layout.</param>
    /// <returns>Length of child View which has been drawn.</returns>
    protected virtual float LayoutChunk(View view)
    {
        // The position is read before insertion; forward items are appended and backward items
        // prepended, so Children stays in position order.
        int index = view.HolderPosition();
        if (_direction > 0)
        {
            RecyclerView.InnerScroller.Add(view);
        }
        else
        {
            RecyclerView.InnerScroller.Insert(0, view);
        }

        bool needGroupBodyUpdate = false;
        view.Holder().IsDivider = IsDividerPosition(index);
        if (_isGrouped && !view.Holder().IsDivider)
        {
            needGroupBodyUpdate = true;
        }

        // Grouped items get first and last flags from their index within the group. In a group of
        // 3, index 0 is first, index 2 is last, and index 1 is neither; a single child is both.
        if (view is IGroupedItem item && needGroupBodyUpdate)
        {
            var (group, indexInGroup) = _groupAdapter.GetGroupAndIndex(index);
            int itemCount = _groupAdapter.GetChildrenCount(group);
            item.IsFirstOfGroup = false;
            item.IsLastOfGroup = false;
            if (indexInGroup == 0)
            {
                item.IsFirstOfGroup = true;
            }

            if (indexInGroup == itemCount - 1)
            {
                item.IsLastOfGroup = true;
            }

            item.UpdateByPosition(indexInGroup);
        }

        Size measured = MeasureUpdate(view);
        Rect rect = ArrangeChild(view, measured);
        // These lengths are read from the holder after ArrangeChild has updated its Frame, so they
        // reflect the new placement.
        float itemWidth = view.Holder().ItemWidth;
        float itemHeight = view.Holder().ItemHeight;
        int position = view.HolderPosition();
        // For a sticky position not yet in the stick area, a holder for the same position is given
        // this view's size and cross-axis offset, then added to the stick area once.
        if (RecyclerView.Adapter.IsSticky(position) && RecyclerView.HasSticky && !RecyclerView.InnerStickArea.Has(position))
        {
            ViewHolder vh = RecyclerView.GetViewHolderForPosition(position);
            vh.ItemView.Width = view.Width;
            vh.ItemView.Height = view.Height;
            if (IsHorizontal)
            {
                vh.ItemView.Y = view.Y;
            }
            else
            {
                vh.ItemView.X = view.X;
            }

            RecyclerView.InnerStickArea.Add(vh);
        }

        // Non-divider items in a group with a body extend that body's recorded extent.
        if (needGroupBodyUpdate && _groupAdapter.HasGroupBody)
        {
            UpdateGroupBodyInfo(index, rect);
        }

        // ItemUnrealize removes this subscription when the view is recycled.
        view.MeasureInvalidated += OnItemMeasureInvalidated;
        if (IsHorizontal)
        {
            return itemWidth;
        }

        return itemHeight;
    }

    /// <summary>
    /// Arrange a Child View.
    /// </summary>
    /// <param name="view">Child View to arrange.</param>
    /// <param name="measured">Size of the Child View.</param>
    /// <returns>Rect instance which has the arranged frame of the Child View</returns>
    protected virtual Rect ArrangeChild(View view, Size measured)
    {
        // The rectangle starts at the origin with the measured size. Decoration offsets from every
        // non-null decoration are summed and placed around it.
        Rect visibleRectangle = new Rect(new Point(0, 0), measured);
        Thickness total = Thickness.Zero;
        foreach (IItemDecoration item in RecyclerView.ItemDecorations)
        {
            if (item != null)
            {
                total += item.GetItemOffsets(view, view.Holder().Position, RecyclerView);
            }
        }

        // Forwards, the item starts at the trailing edge plus its leading decoration. Backwards,
        // it ends at the leading edge; for example, vertical with Top 500, height 100 and vertical
        // decorations of 10 gives Y = 390.
        if (_direction > 0)
        {
            if (IsHorizontal)
            {
                visibleRectangle.X = _layoutViewPort.Right + total.Left;
            }
            else
            {
                visibleRectangle.Y = _layoutViewPort.Bottom + total.Top;
            }
        }
        else if (IsHorizontal)
        {
            visibleRectangle.X = _layoutViewPort.Left - visibleRectangle.Width - total.HorizontalThickness;
        }
        else
        {
            visibleRectangle.Y = _layoutViewPort.Top - visibleRectangle.Height - total.VerticalThickness;
        }

        if (IsHorizontal)
        {
            // Cross-axis alignment uses the decorated size. With Height 200, an item 80 high and
            // 20 pixels of vertical decoration, Center gives Y = 100 - 50 = 50 before the top
            // decoration is added. Fill shrinks the item by the decorations instead.
            float size = visibleRectangle.Height + total.VerticalThickness;
            switch (view.LayoutParam().VerticalLayoutAlignment)
            {
                case LayoutAlignment.Fill:
                    visibleRectangle.Height -= total.VerticalThickness;
                    visibleRectangle.Y = 0;
                    break;
                case LayoutAlignment.Start:
                    visibleRectangle.Y = 0;
                    break;
                case LayoutAlignment.Center:
                    visibleRectangle.Y = Height / 2f - size / 2f;
                    break;
                case LayoutAlignment.End:
                    visibleRectangle.Y = Height - size;
                    break;
            }
            visibleRectangle.Y += total.Top;
        }
        else
        {
            float size = visibleRectangle.Width + total.HorizontalThickness;
            switch (view.LayoutParam().HorizontalLayoutAlignment)
            {
                case LayoutAlignment.Fill:
                    visibleRectangle.Width -= total.HorizontalThickness;
                    visibleRectangle.X = 0;
                    break;
                case LayoutAlignment.Start:
                    visibleRectangle.X = 0;
                    break;
                case LayoutAlignment.Center:
                    visibleRectangle.X = Width / 2f - size / 2f;
                    break;
                case LayoutAlignment.End:
                    visibleRectangle.X = Width - size;
                    break;
            }
            visibleRectangle.X += total.Left;
        }

        if (_isLooping && _loopedAdapter.IsLooping)
        {
            var dummy = Rect.Zero;
            view.Arrange(dummy, true);
        }

        view.Arrange(visibleRectangle, true);
        var boundModifiedBound = view.Bounds;
        // Frame is the decorated slot of the item. BoundsModifier is how far the bounds Arrange
        // actually produced differ from the requested rectangle; later code subtracts it from
        // Bounds to recover the slot edges.
        view.Holder().Frame =
            new Rect(visibleRectangle.X - total.Left, visibleRectangle.Y - total.Top,
            visibleRectangle.Width + total.HorizontalThickness,
            visibleRectangle.Height + total.VerticalThickness);
        view.Holder().BoundsModifier = new Thickness(boundModifiedBound.Left - visibleRectangle.Left,
            boundModifiedBound.Top - visibleRectangle.Top, boundModifiedBound.Right - visibleRectangle.Right,
            boundModifiedBound.Bottom - visibleRectangle.Bottom);
        return visibleRectangle;
    }

    /// <summary>
    /// Updates Child Views whose size has been modified after Measure after having already been arranged.
    /// </summary>
    protected virtual void UpdateDirtyChlidren()
    {
        // Runs only when an update was requested and the scroller still exists; the flag is
        // cleared here so new invalidations can queue another pass.
        if (!_layoutRequested)
        {
            return;
        }

        if (RecyclerView.InnerScroller.IsDisposed)
        {
            return;
        }

        _layoutRequested = false;
        RecycleScroller scroller = RecyclerView.InnerScroller;
        View firstDirty = null;
        float UpdatedSize = 0;
        bool updated = false;
        // Processing in position order lets an earlier item's size change shift the later items
        // before their own change is applied.
        foreach (View child in _dirtyChildren.OrderBy((View child) => child.HolderPosition()))
        {
            if (child.IsDisposed || !child.IsOnWindow)
            {
                continue;
            }

            if (firstDirty == null)
            {
                firstDirty = child;
            }

            // The child is arranged again at its previous origin, found by subtracting the bounds
            // modifier from Bounds, with its new measured size, and its modifier and frame are
            // refreshed.
            Rect currentFrame = child.Bounds;
            var width = child.Holder().ItemWidth;
            var height = child.Holder().ItemHeight;
            var padding = child.Holder().BoundsModifier;
            Size measured = MeasureUpdate(child);
            Rect updatedFrame = new Rect()
            {
                X = currentFrame.Left - padding.Left,
                Y = currentFrame.Top - padding.Top,
                Width = measured.Width,
                Height = measured.Height
            };
            child.Arrange(updatedFrame, true);

            var updatedBound = child.Bounds;
            child.Holder().BoundsModifier = new Thickness(updatedBound.Left - updatedFrame.Left, updatedBound.Top - updatedFrame.Top, updatedBound.Right - updatedFrame.Right, updatedBound.Bottom - updatedFrame.Bottom);
            child.Holder().Frame = updatedFrame;

            // Only a change along the scroll axis matters. If an item grows from 100 to 140, every
            // later non-seized child shifts by 40 and the layout viewport grows by 40.
            if (IsHorizontal)
            {
                if (width != child.Holder().ItemWidth)
                {
                    var widthDif = child.Holder().ItemWidth - width;
                    UpdatedSize += widthDif;
                    if (widthDif != 0)
                    {
                        updated = true;
                        RecyclerView.InnerScroller.AdjustChildPosition(widthDif, 0,
                            (View view) => view != child && view.HolderPosition() > child.HolderPosition() && !view.Holder().IsSeized);
                        _layoutViewPort.Width += widthDif;
                    }
                }
            }
            else
            {
                if (height != child.Holder().ItemHeight)
                {
                    var heightDif = child.Holder().ItemHeight - height;
                    UpdatedSize += heightDif;
                    if (heightDif != 0)
                    {
                        updated = true;
                        RecyclerView.InnerScroller.AdjustChildPosition(0, heightDif,
                            (View view) => view != child && view.HolderPosition() > child.HolderPosition() && !view.Holder().IsSeized);
                        _layoutViewPort.Height += heightDif;
                    }
                }
            }
        }

        _dirtyChildren.Clear();
        if (updated)
        {
            // When the total change is a shrink, the whole layout is redone so the freed space is
            // filled with further items.
            if (UpdatedSize < 0)
            {
                OnLayoutChildren();
                return;
            }

            // firstDirty is set whenever updated is true; group body extents are rebuilt from that
            // position onward, then the bodies and the scroller size are refreshed.
            foreach (View child in scroller.Children.Where((View view) => view.HolderPosition() >= firstDirty.HolderPosition()))
            {
                if (_isGrouped && !IsDividerPosition(child.HolderPosition()) && _groupAdapter.HasGroupBody)
                {
                    UpdateGroupBodyInfo(child.HolderPosition(), child.Holder().Frame);
                }
            }

            UpdateGroupBody();
            RecyclerView.InnerScroller.Height = _layoutViewPort.Bottom;
            RecyclerView.InnerScroller.Width = _layoutViewPort.Right;
            // Item sizes changed, so the cached visible-item count is reset for the next scroll
            // estimate.
            _itemVisibleCount = -1;
        }
    }

    /// <summary>
    /// Recycle Views which is measured but not yet arranged.
    /// </summary>
    protected void RecycleCreatedView()
    {
        // The pool is enlarged by the number of current children so all of them fit while being
        // recycled, then restored. Group bodies are not pooled but removed and disposed.
        int pageSize = RecyclerView.RecycledPoolSize;
        RecyclerView.RecycledPoolSize = RecyclerView.InnerScroller.Count + pageSize;
        var views = RecyclerView.InnerScroller.Children.ToList();
        foreach (View child in views)
        {
            if (!child.Holder().IsSeized)
            {
                ItemUnrealize(child);
                RecyclerView.RecycleViewHolder(child.Holder());
            }
        }

        RecyclerView.RecycledPoolSize = pageSize;
        var bodyViews = RecyclerView.InnerScroller.RecycleBody.ToList();
        foreach (View child in bodyViews)
        {
            RecyclerView.InnerScroller.RemoveBody(child);
            child.IsVisible = false;
            child.Dispose();
        }
    }

    /// <summary>
    /// Keeps the layout viewport's origin but resets its length, then fills the recycler length
    /// plus the distance from that origin to the current viewport, plus the prefetch size.
    /// Vertically, with Height 800, viewport top 1200, layout top 1000 and prefetch 400, that is
    /// 1400.
    /// </summary>
    private void OnLayoutChildren(int start)
    {
        Rect currentViewPort = RecyclerView.ViewPort;
        RecycleCreatedView();
        if (IsHorizontal)
        {
            _layoutViewPort.Width = 0;
            _layoutViewPort.Height = Height;
            float neededMeasuredSize = Width + (RecyclerView.ViewPort.Left - _layoutViewPort.Left) + RecyclerView.PrefetchBaseSize;
            _layoutViewPort.Width += Fill((int)neededMeasuredSize, start);
            // If the content ends before the visible area does, the view scrolls back so the
            // content's end meets the viewport's end, but never above 0. Vertically, with content
            // spanning 1000 to 1500 and viewport 1200 to 2000, revisedTop is 700, so it scrolls by
            // -500.
            if (_layoutViewPort.Left + _layoutViewPort.Width < currentViewPort.Left + currentViewPort.Width)
            {
                float revisedLeft = _layoutViewPort.Left + _layoutViewPort.Width - currentViewPort.Width;
                revisedLeft = MathF.Max(0, revisedLeft);
                if (revisedLeft != currentViewPort.Left)
                {
                    // The amount goes into the horizontal argument of ScrollBy in horizontal mode.
                    RecyclerView.ScrollBy(revisedLeft - currentViewPort.Left, 0, false);
                }
            }
        }
        else
        {
            _layoutViewPort.Height = 0;
            _layoutViewPort.Width = Width;
            float neededMeasuredSize2 = Height + (currentViewPort.Top - _layoutViewPort.Top) + RecyclerView.PrefetchBaseSize;
            _layoutViewPort.Height += Fill((int)neededMeasuredSize2, start);
            if (_layoutViewPort.Top + _layoutViewPort.Height < currentViewPort.Top + currentViewPort.Height)
            {
                float revisedTop = _layoutViewPort.Top + _layoutViewPort.Height - currentViewPort.Height;
                revisedTop = MathF.Max(0, revisedTop);
                if (revisedTop != currentViewPort.Top)
                {
                    RecyclerView.ScrollBy(0, revisedTop - currentViewPort.Top, false);
                }
            }
        }
    }

    private void UpdateScrollSize(float measured)
    {
        // Only appending grows the scroller; prepending fills space in front of items that are
        // already counted.
        if (_direction > 0)
        {
            if (IsHorizontal)
            {
                RecyclerView.InnerScroller.Width += measured;
            }
            else
            {
                RecyclerView.InnerScroller.Height += measured;
            }
        }
    }

    private void UpdateViewportSize(float measured)
    {
        // Prepending moves the origin back and grows the length by the same amount, so the
        // trailing edge stays put. For example, Y 500 and Height 800 with a 100-pixel item become
        // Y 400 and Height 900.
        if (_direction < 0)
        {
            if (IsHorizontal)
            {
                _layoutViewPort.X -= measured;
            }
            else
            {
                _layoutViewPort.Y -= measured;
            }
        }

        if (IsHorizontal)
        {
            _layoutViewPort.Width += measured;
        }
        else
        {
            _layoutViewPort.Height += measured;
        }
    }

    private void UpdateGroupBody()
    {
        if (!_isGrouped || !_groupAdapter.HasGroupBody)
        {
            return;
        }

        foreach (View child in RecyclerView.InnerScroller.RecycleBody)
        {
            GroupInfo info = child.GroupInfo();
            if (info.NeedLayout)
            {
                // Edges still NaN, meaning UpdateGroupBodyInfo has not recorded them yet, fall
                // back to the layout viewport's edges, so the body runs to the end of the realized
                // area. The body is then inset by its margin.
                float left = (!float.IsNaN(info.Left)) ? info.Left : LayoutViewPort.Left;
                float top = (!float.IsNaN(info.Top)) ? info.Top : LayoutViewPort.Top;
                float right = (!float.IsNaN(info.Right)) ? info.Right : LayoutViewPort.Right;
                float bottom = (!float.IsNaN(info.Bottom)) ? info.Bottom : LayoutViewPort.Bottom;
                var padding = child.LayoutParam().Margin;
                child.X = left + padding.Left;
                child.Y = top + padding.Top;
                child.Width = right - left - padding.HorizontalThickness;
                child.Height = bottom - top - padding.VerticalThickness;

                // The body stays marked for layout until all four edges are known, so it is placed
                // again as more of its group is realized.
                if ((!float.IsNaN(info.Left) && !float.IsNaN(info.Top)) &&
                    (!float.IsNaN(info.Right) && !float.IsNaN(info.Bottom)))
                {
                    info.NeedLayout = false;
                }
            }
        }
    }

    private void UpdateGroupBodyInfo(int position, Rect frame)
    {
        // A negative index within the group is ignored. While the body still needs layout, its
        // cross-axis extent widens to include each item's frame.
        var (group, indexInGroup) = _groupAdapter.GetGroupAndIndex(position);
        int childrenCount = _groupAdapter.GetChildrenCount(group);
        if (indexInGroup >= 0)
        {
            GroupInfo groupInfo = RecyclerView.GetBodyForGroup(group).ItemView.GroupInfo();
            if (groupInfo.NeedLayout)
            {
                if (IsHorizontal)
                {
                    groupInfo.Top = Math.Min(groupInfo.Top, frame.Top);
                    groupInfo.Bottom = Math.Max(groupInfo.Bottom, frame.Bottom);

                }
                else
                {
                    groupInfo.Left = Math.Min(groupInfo.Left, frame.Left);
                    groupInfo.Right = Math.Max(groupInfo.Right, frame.Right);
                }
            }

            // The first child sets Start and the leading and cross-axis edges; the last child sets
            // End and the trailing edge. In a group of 4 children, index 0 and index 3 do this,
            // and indices 1 and 2 only widen the cross-axis extent.
            if (indexInGroup == 0 || indexInGroup == childrenCount - 1)
            {
                groupInfo.NeedLayout = true;
                if (indexInGroup == 0)
                {
                    groupInfo.Start = position;
                    if (IsHorizontal)
                    {
                        groupInfo.Left = frame.Left;
                        groupInfo.Top = frame.Top;
                        groupInfo.Bottom = frame.Bottom;
                    }
                    else
                    {
                        groupInfo.Top = frame.Top;
                        groupInfo.Left = frame.Left;
                        groupInfo.Right = frame.Right;
                    }
                }

                if (indexInGroup == childrenCount - 1)
                {
                    groupInfo.End = position;
                    if (IsHorizontal)
                    {
                        groupInfo.Right = frame.Right;
                    }
                    else
                    {
                        groupInfo.Bottom = frame.Bottom;
                    }
                }
            }
        }
    }

    private int ComputeScrollRange(int first, int last)
    {
        (first, last) = AdjustArea(first, last);
        // Estimated total length: one viewport divided by the number of visible items, times the
        // item count. Height 800, 8 visible items and 100 items give 10000. The visible count is
        // cached, so later item sizes do not change the estimate until it is reset.
        float maxSize = IsHorizontal ? RecyclerView.Width : RecyclerView.Height;
        if (_itemVisibleCount == -1)
        {
            _itemVisibleCount = last - first + 1;
        }

        return (int)(maxSize / _itemVisibleCount * RecyclerView.Adapter.ItemCount);
    }

    private int ComputeScrollOffset(int first, int last)
    {
        (first, last) = AdjustArea(first, last);
        float maxSize = IsHorizontal ? RecyclerView.Width : RecyclerView.Height;
        if (_itemVisibleCount == -1)
        {
            _itemVisibleCount = last - first + 1;
        }

        // The offset is the estimated length of all items before the first one, plus how far the
        // viewport has scrolled past that item's start. With an estimated size of 100, first 5,
        // view Y 520 and viewport Y 560, the result is 540.
        var itemSize = maxSize / _itemVisibleCount;

        View firstView = RecyclerView.GetRealized(first);
        float refPosition = 0f;
        if (firstView != null)
        {
            refPosition = IsHorizontal ? firstView.X : firstView.Y;
        }

        refPosition = (IsHorizontal ? RecyclerView.InnerScroller.CurrentViewPort.X : RecyclerView.InnerScroller.CurrentViewPort.Y) - refPosition;
        return (int)(first * itemSize + refPosition);
    }

    private int ComputeScrollExtent(int first, int last)
    {
        // The extent is always one recycler length along the scroll axis.
        return (int)(IsHorizontal ? RecyclerView.Width : RecyclerView.Height);
    }

    private (int, int) AdjustArea(int first, int last)
    {
        // Divider positions at either end are stepped inward, so the estimates count only real
        // items.
        if (IsDividerPosition(first))
        {
            first++;
        }

        if (IsDividerPosition(last))
        {
            last--;
        }

        return (first, last);
    }

    private void OnItemMeasureInvalidated(object sender, EventArgs e)
    {
        if (sender is View view && view.IsOnWindow)
        {
            // If the holder is animating, the child is marked dirty only when the animator next
            // reports a finished animation of any kind; the handler then unsubscribes itself.
            // Views off the window are ignored.
            if (ItemAnimator?.IsRunning(view.Holder()) ?? false)
            {
                EventHandler<AnimationFinishedEventArgs> handler = null;
                handler = delegate
                {
                    _dirtyChildren.Add(view);
                    RequestDirtyChildrenUpdate();
                    ItemAnimator.AnimationFinished -= handler;
                    if (_invalidatedHandler == handler)
                    {
                        _invalidatedHandler = null;
                    }
                };
                _invalidatedHandler = handler;
                ItemAnimator.AnimationFinished += handler;
            }
            else
            {
                _dirtyChildren.Add(view);
                RequestDirtyChildrenUpdate();
            }
        }
    }

    private void ItemRealize(View item)
    {
        // Marks the view as managed by this layout manager and puts layouts into pseudo-layout
        // mode; ItemUnrealize later removes the mark and the measure subscription.
        item.SetAttached<LinearLayoutManager>(this);
        if (item is Layout layout)
        {
            layout.IsOnPseudoLayout = true;
        }
    }

    private void ItemUnrealize(View item)
    {
        item.MeasureInvalidated -= OnItemMeasureInvalidated;
        item.ClearAttached<LinearLayoutManager>();
    }

    private View Next()
    {
        // Fetches the holder for the current position, realizes its view, and advances _position
        // in the fill direction.
        ViewHolder vh = RecyclerView.GetViewHolderForPosition(_position);
        View view = vh.ItemView;
        if (view != null)
        {
            ItemRealize(view);
        }
        else
        {
            new Exception("Fail to get next view holder item!");
        }

        _position += _direction;
        return vh.ItemView;
    }

    private bool IsDividerPosition(int position)
    {
        // Without an ItemTemplateAdapter, no position counts as a divider.
        return _itemAdapter != null && _itemAdapter.IsDividerPosition(position);
    }

    private void OnDirtyChildrenUpdate(object sender, EventArgs e)
    {
        UpdateDirtyChlidren();
    }

    private void SnapChildrenBounds()
    {
        // Records current bounds of items, dividers and group bodies by binding context; it runs
        // only once until ClearSnapShot.
        if (!_isSnapped)
        {
            foreach (View child in RecyclerView.InnerScroller.Children)
            {
                if (IsDividerPosition(child.HolderPosition()))
                {
                    _snapDividerBounds[child.Holder().BindingContext] = child.Bounds;
                }
                else
                {
                    _snapBounds[child.Holder().BindingContext] = child.Bounds;
                }
            }

            if (_isGrouped && _groupAdapter.HasGroupBody)
            {
                foreach (View child in RecyclerView.InnerScroller.RecycleBody)
                {
                    _snapBodyBounds[child.Holder().BindingContext] = child.Bounds;
                }
            }

            _isSnapped = true;
        }
    }

    private void ClearSnapShot()
    {
        if (_isSnapped)
        {
            _snapBounds.Clear();
            _snapDividerBounds.Clear();
            _snapBodyBounds.Clear();
            _isSnapped = false;
        }
    }

    private void RunSnapChangedChildren()
    {
        // Every child with a snapshot entry whose bounds changed gets a change animation from its
        // old place to its new one. The snapshot is then cleared so the next change takes a fresh
        // one.
        if (_isSnapped)
        {
            foreach (View child in RecyclerView.InnerScroller.Children)
            {
                ViewHolder vh = child.Holder();
                Rect bound = child.Bounds;
                if (IsDividerPosition(vh.Position))
                {
                    if (_snapDividerBounds.TryGetValue(vh.BindingContext, out var snapDividerBound) && (snapDividerBound.X != bound.X ||
                        snapDividerBound.Y != bound.Y ||
                        snapDividerBound.Width != bound.Width ||
                        snapDividerBound.Height != bound.Height))
                    {
                        ItemAnimator.AnimateChange(vh, vh, snapDividerBound.X, snapDividerBound.Y, bound.X, bound.Y);
                    }
                }
                else if (_snapBounds.TryGetValue(vh.BindingContext, out var snapBound) && (snapBound.X != bound.X ||
                    snapBound.Y != bound.Y ||
                    snapBound.Width != bound.Width ||
                    snapBound.Height != bound.Height))
                {
                    ItemAnimator.AnimateChange(vh, vh, snapBound.X, snapBound.Y, bound.X, bound.Y);
                }
            }

            if (_isGrouped && _groupAdapter.HasGroupBody)
            {
                foreach (View child in RecyclerView.InnerScroller.RecycleBody)
                {
                    ViewHolder vh = child.Holder();
                    Rect bound = child.Bounds;
                    if (_snapBodyBounds.TryGetValue(vh.BindingContext, out var value))
                    {
                        if (value.X != bound.X ||
                            value.Y != bound.Y ||
                            value.Width != bound.Width ||
                            value.Height != bound.Height)
                        {
                            ItemAnimator.AnimateChange(vh, vh, value.X, value.Y, bound.X, bound.Y);
                        }
                    }
                }
            }

            ClearSnapShot();
        }
    }
}
