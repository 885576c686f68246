/*
 * Reorders the items of a recycler view by long-press drag. A nested listener feeds every item
 * touch into OnTouch with a flag for the intercept or touch phase. A press starts a timer whose
 * expiry, in StartDrag, picks up the pressed item's holder; moves then shift its view directly,
 * and lifting calls EndDrag. EndDrag finds the item under the dragged view's centre, moves the
 * data in the adapter's source list, and lays the children out again. _pressedView,
 * _longPressTimer and _dragged carry this state between the calls.
 */
using System.Collections;
using System.Collections.Specialized;

namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Lets the user reorder the items of a <see cref="RecyclerView"/>: a long press picks an item
/// up, dragging moves it along the allowed directions, and lifting drops it at the item under it.
/// The item moves in the adapter's items source when that is a list.
/// </summary>
public class ItemTouchHelper
{
    /// <summary>
    /// Milliseconds a press must last, without moving, before the item is picked up.
    /// </summary>
    private const uint LongPressTime = 500;
    /// <summary>
    /// Screen distance from the press point beyond which the press counts as a scroll, not a long
    /// press.
    /// </summary>
    private const float MoveThreshold = 10;

    private readonly Listener _listener;
    private RecyclerView _recyclerView;
    private View _pressedView;
    private Point _downPosition;
    private Point _lastPosition;
    private Timer _longPressTimer;
    /// <summary>
    /// Non-null only between StartDrag and EndDrag; State is derived from it.
    /// </summary>
    private ViewHolder _dragged;

    public ItemTouchHelper(TouchDirection dragDirections = TouchDirection.Vertical)
    {
        DragDirections = dragDirections;
        _listener = new Listener(this);
    }

    public TouchDirection DragDirections { get; set; }

    public TouchActionState State => _dragged is null ? TouchActionState.Idle : TouchActionState.Drag;

    public void AttachToRecyclerView(RecyclerView recyclerView)
    {
        // Detaching first keeps the helper on at most one recycler view; passing null only
        // detaches.
        DetachToRecyclerView();
        _recyclerView = recyclerView;
        _recyclerView?.AddItemTouchListener(_listener);
    }

    public void DetachToRecyclerView()
    {
        if (_recyclerView is null)
        {
            return;
        }
        CancelLongPress();
        EndDrag(false);
        _recyclerView.RemoveItemTouchListener(_listener);
        _recyclerView = null;
    }

    private void OnTouch(object sender, TouchEventArgs e, bool intercept)
    {
        var touch = e.Touch[0];
        var view = sender as View;

        // While dragging, touches from other items are ignored, and both phases of the dragged
        // item's touches are marked handled.
        if (_dragged != null)
        {
            if (view != _dragged.ItemView)
            {
                return;
            }
            if (!intercept)
            {
                if (touch.State == TouchState.Motion)
                {
                    Drag(touch.ScreenPosition);
                }
                else if (TouchHelper.HasTouchEnded(touch) || touch.State == TouchState.Cancel)
                {
                    // Only an Up drops the item; a cancel puts it back without moving data.
                    EndDrag(touch.State == TouchState.Up);
                }
            }
            e.Handled = true;
            return;
        }

        // Before a drag, presses are tracked only in the intercept phase.
        if (!intercept)
        {
            return;
        }

        if (touch.State == TouchState.Down)
        {
            CancelLongPress();
            _pressedView = view;
            _downPosition = touch.ScreenPosition;
            _lastPosition = _downPosition;
            _longPressTimer = Timer.Timeout(LongPressTime, StartDrag);
        }
        else if (touch.State == TouchState.Motion)
        {
            _lastPosition = touch.ScreenPosition;
            // For example, a press at (0,0) that reaches (8,7) is about 10.6 away, so the long
            // press is cancelled.
            if (_downPosition.Distance(_lastPosition) > MoveThreshold)
            {
                CancelLongPress();
            }
        }
        else
        {
            CancelLongPress();
        }
    }

    private void StartDrag()
    {
        _longPressTimer = null;
        var holder = _pressedView?.Holder();
        _pressedView = null;
        if (holder is null || _recyclerView is null || holder.ItemView.IsDisposed)
        {
            return;
        }

        _dragged = holder;
        (_recyclerView.LayoutManager as IChildSeizable)?.SeizeChild(holder);
        // Set after seizing so the parent no longer intercepts the moves of this item.
        holder.ItemView.DisallowInterceptTouchEvent = true;
        holder.ItemView.RaiseToTop();
    }

    private void Drag(Point position)
    {
        // Moves by the change since the last event, not since the press; a vertical-only drag from
        // (100,200) to (103,215) adds 15 to Y and leaves X.
        float dx = position.X - _lastPosition.X;
        float dy = position.Y - _lastPosition.Y;
        _lastPosition = position;

        var view = _dragged.ItemView;
        if ((DragDirections & TouchDirection.Horizontal) != 0)
        {
            view.X += dx;
        }
        if ((DragDirections & TouchDirection.Vertical) != 0)
        {
            view.Y += dy;
        }
    }

    /// <summary>
    /// Puts the dragged item down; with drop it moves to the position of the item under its centre.
    /// </summary>
    private void EndDrag(bool drop)
    {
        if (_dragged is null)
        {
            return;
        }

        var holder = _dragged;
        // Cleared first so State reads Idle and a repeated call returns early.
        _dragged = null;
        holder.ItemView.DisallowInterceptTouchEvent = false;

        // The target is read before the child is released, while the view still sits where it was
        // dropped.
        int target = drop ? FindTargetPosition(holder) : -1;
        (_recyclerView.LayoutManager as IChildSeizable)?.ReleaseChild(holder);

        if (target >= 0 && target != holder.Position && _recyclerView.Adapter is ItemTemplateAdapter adapter && adapter.ItemsSource is IList list && !list.IsReadOnly && !list.IsFixedSize)
        {
            int from = adapter.GetSourceIndexFromPosition(holder.Position);
            int to = adapter.GetSourceIndexFromPosition(target);
            var item = list[from];
            list.RemoveAt(from);
            // Remove then insert: moving from index 2 to 5 leaves the item at 5 and shifts items 3
            // to 5 down by one.
            list.Insert(to, item);
            // A notifying list skips the explicit relayout below.
            if (list is INotifyCollectionChanged)
            {
                return;
            }
        }
        _recyclerView.LayoutManager?.OnLayoutChildren();
    }

    private int FindTargetPosition(ViewHolder holder)
    {
        var center = holder.ItemView.Bounds.Center;
        var divider = _recyclerView.Adapter as IDividerProvider;
        foreach (var child in _recyclerView.InnerScroller.Children)
        {
            int position = child.HolderPosition();
            var bounds = child.Bounds;
            // Children without a holder give -1, which EndDrag rejects; the centre test is
            // half-open, and the first matching child wins.
            if (child != holder.ItemView && divider?.IsDividerPosition(position) != true
                && center.X >= bounds.Left && center.X < bounds.Right && center.Y >= bounds.Top && center.Y < bounds.Bottom)
            {
                return position;
            }
        }
        return -1;
    }

    private void CancelLongPress()
    {
        _longPressTimer?.Stop();
        _longPressTimer = null;
        _pressedView = null;
    }

    private class Listener : ItemTouchListener
    {
        private readonly ItemTouchHelper _helper;

        public Listener(ItemTouchHelper helper)
        {
            _helper = helper;
        }

        public override void OnInterceptTouchEvent(object sender, TouchEventArgs e) => _helper.OnTouch(sender, e, true);

        public override void OnTouchEvent(object sender, TouchEventArgs e) => _helper.OnTouch(sender, e, false);
    }
}
