/*
 * A picker list that Picker places in a clipped, one-item-high area at its center, and which
 * exposes scroll calls so that code outside the list can move it.
 */
namespace Tizen.UI.Components.Material;

internal class PickerCenterList : PickerListBase
{
    public PickerCenterList(Picker picker) : base(picker)
    {
        // Detaches these touch handlers, so this list is positioned through the methods below.
        InterceptTouchEvent -= OnInterceptTouchEvent;
        TouchEvent -= OnTouchEvent;
    }

    public void ManualScrollToPosition(int pos, bool anim = false)
    {
        base.ScrollTo(pos, ScrollToPosition.Start, anim);
    }

    public void ManualScrollBy(float movementY, bool anim = false)
    {
        base.ScrollBy(0, movementY, anim);
    }

    /// <summary>
    /// Sets the move distance first, because VelocityToMovement uses it to turn the velocity into
    /// an animated scroll.
    /// </summary>
    public void ManualScrollToPoint(Point velocity, int moveDistance)
    {
        SetMoveDistance(moveDistance);
        var newPoint = VelocityToMovement(velocity);
        base.ScrollBy(newPoint.X, newPoint.Y, true);
    }

    public void ScrollByTap(bool scrollByTap)
    {
        SetScrollByTap(scrollByTap);
    }
}
