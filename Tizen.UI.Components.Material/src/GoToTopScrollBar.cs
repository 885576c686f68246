/*
 * A scroll bar whose button sits bottom-center, 44 above the bottom edge. The button hides at the
 * top of the content unless the bar is always visible, and clicking it scrolls back to the origin
 * with animation.
 */
namespace Tizen.UI.Components.Material;
public class GoToTopScrollBar : FloatingActionButtonScrollBar
{
    public GoToTopScrollBar() : this(ScrollBarVariables.Default) { }

    /// <summary>
    /// Only this constructor starts the button transparent; the three-argument one leaves its
    /// opacity unchanged.
    /// </summary>
    public GoToTopScrollBar(ScrollBarVariables varables) : this(varables, IconButtonVariables.GoToTop)
    {
        FloatingActionButton.Opacity = 0;
    }

    public GoToTopScrollBar(ScrollBarVariables variables, IconButtonVariables iconVariables) : base(variables, iconVariables)
    {
        this.FloatingOrigin = FloatingOrigin.BottomCenter;
        FloatingOffset = new Point(0, 44f);
    }

    public override void UpdateScrollPosition(Point position)
    {
        if (VerticalScrollBarVisibility != ScrollBarVisibility.Always && position.Y <= 0.0f)
        {
            HideIcon();
        }
        base.UpdateScrollPosition(position);
    }

    protected override void OnAttachedToScrollable(IScrollable scrollable)
    {
        FloatingActionButtonClicked = () =>
        {
            scrollable.ScrollTo(0, 0, true);
        };

    }
}
