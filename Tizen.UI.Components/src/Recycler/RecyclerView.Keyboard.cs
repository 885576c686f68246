/*
 * Handles focus changes, arrow keys and mouse wheel input for the recycler. When a descendant
 * gains focus, its item view directly under InnerScroller is found and scrolled into view. An
 * arrow key first has the layout manager lay out one viewport ahead, then moves focus to the
 * nearest focusable view in that direction, or scrolls by a viewport when there is none. Wheel
 * events go to OnWheel.
 */
namespace Tizen.UI.Components.Recycler;

public partial class RecyclerView
{
    void IDescendantFocusObserver.OnDescendantFocused(View descendant)
    {
        // Null when the focused view is not inside an item view held by InnerScroller; nothing is
        // scrolled then.
        View itemViewFromFocusedView = GetItemViewFromFocusedView(descendant);
        if (itemViewFromFocusedView != null)
        {
            int position = itemViewFromFocusedView.HolderPosition();
            // ScrollTo is async and its task is not awaited, so the layout calls below run while
            // any animated scroll is still pending.
            ScrollTo(position, ScrollToPosition.MakeVisible, true);
            if (LayoutManager.CanScrollVertically)
            {
                // The two opposite requests to the layout manager add up to zero; their return
                // values are ignored.
                LayoutManager.ScrollVerticallyBy((int)Height);
                LayoutManager.ScrollVerticallyBy((int)(-Height));
            }
            else
            {
                LayoutManager.ScrollVerticallyBy((int)Width);
                LayoutManager.ScrollVerticallyBy((int)(-Width));
            }
        }
    }
    private View GetItemViewFromFocusedView(View view)
    {
        // Climbs until the parent is InnerScroller or there is no parent; the result is the direct
        // child of the scroller.
        while (view.Parent != null && view.Parent != InnerScroller)
        {
            view = view.Parent;
        }
        // The loop also stops at the root, where Parent is null; such a view is not an item and
        // gives null.
        if (view.Parent == InnerScroller)
        {
            return view;
        }
        return null;
    }

    private void OnKeyEvent(object sender, KeyEventArgs e)
    {
        // Only key presses are acted on; releases, and any key after disposal, stay unhandled so
        // they propagate.
        if (IsDisposed || e.KeyEvent.State != KeyState.Down)
        {
            e.Handled = false;
            return;
        }

        FocusDirection focusDirection;
        // Keys are matched by exact name; any other key is left unhandled.
        if (e.KeyEvent.KeyPressedName == "Up")
        {
            focusDirection = FocusDirection.Up;
        }
        else if (e.KeyEvent.KeyPressedName == "Down")
        {
            focusDirection = FocusDirection.Down;
        }
        else if (e.KeyEvent.KeyPressedName == "Left")
        {
            focusDirection = FocusDirection.Left;
        }
        else if (e.KeyEvent.KeyPressedName == "Right")
        {
            focusDirection = FocusDirection.Right;
        }
        else
        {
            e.Handled = false;
            return;
        }

        StopScrollAndRecycle();
        // One viewport length along the scroll axis, negated for Up and Left: a vertical list 800
        // tall gives -800 for Up. Left and Right in a vertical list also move along the vertical
        // axis.
        float delta = LayoutManager.CanScrollVertically ? ViewPort.Height : ViewPort.Width;
        delta = (focusDirection == FocusDirection.Up || focusDirection == FocusDirection.Left) ? -delta : delta;

        // Only the layout manager is asked here, so items a viewport ahead are laid out for the
        // focus search; InnerScroller is moved separately below.
        int scrolled = LayoutManager.CanScrollVertically
            ? LayoutManager.ScrollVerticallyBy((int)delta)
            : LayoutManager.ScrollHorizontallyBy((int)delta);
        // The search is limited to InnerScroller and starts from the currently focused view.
        View focusableView = FocusManager.Instance.GetNearestFocusableViewOverride(InnerScroller, FocusManager.Instance.GetFocused(), focusDirection);

        if (focusableView != null)
        {
            FocusManager.Instance.SetFocus(focusableView);
            e.Handled = true;
            return;
        }

        // No focusable view was found; scroll one viewport only if the layout manager reported
        // room, otherwise leave the key unhandled.
        e.Handled = false;

        if (LayoutManager.CanScrollVertically)
        {
            if (scrolled != 0)
            {
                ScrollBy(0, delta, true);
                e.Handled = true;
            }
        }
        else if (scrolled != 0)
        {
            ScrollBy(delta, 0, true);
            e.Handled = true;
        }
    }

    private void OnWheelEvent(object sender, WheelEventArgs e)
    {
        // OnWheel's result decides whether the wheel event is consumed.
        e.Handled = OnWheel(e.Wheel);
    }
}
