namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Measures and arranges the children of a layout.
    /// </summary>
    public interface ILayoutManager
    {
        /// <summary>
        /// Measures the children and returns the size the layout needs within the constraints.
        /// </summary>
        Size Measure(float widthConstraint, float heightConstraint);

        /// <summary>
        /// Places the children within bounds and returns the size used.
        /// </summary>
        Size ArrangeChildren(Rect bounds);
    }
}
