/*
 * A Scrollable with bounce edge effects on both axes, whose scroll bar is the Material ScrollBar.
 */
namespace Tizen.UI.Components.Material;

public class ScrollView : Scrollable
{
    public ScrollView()
    {
        VerticalEdgeEffect = new BounceEdgeEffect(this);
        HorizontalEdgeEffect = new BounceEdgeEffect(this);
    }

    protected override IScrollBar CreateScrollBar()
    {
        return new ScrollBar();
    }
}
