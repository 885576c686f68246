namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Defines a ScrollLayout manager which controls ScrollLayout's arrange and measure logic.
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public class ScrollLayoutManager : LayoutManager
    {
        /// <summary>
        /// Create a new instance of this ScrollLayoutManager class.
        /// </summary>
        /// <param name="view">The ScrollLayout.</param>
        /// <since_tizen> 9 </since_tizen>
        public ScrollLayoutManager(ScrollLayout view) : base(view)
        {
            ScrollView = view;
        }

        /// <summary>
        /// Gets the bound instance of ScrollLayout.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public ScrollLayout ScrollView { get; }

        /// <inheritdoc/>
        /// <since_tizen> 9 </since_tizen>
        public override Size ArrangeChildren(Rect bounds)
        {
            Thickness padding = ScrollView.Padding;
            // x holds the top offset and y the left offset, and they are passed swapped into Rect,
            // so the rect still starts at left, top.
            float x = padding.Top + bounds.Y;
            float y = padding.Left + bounds.X;
            float paddedWidth = bounds.Width - padding.HorizontalThickness;
            float paddedHeight = bounds.Height - padding.VerticalThickness;

            View view = ScrollView.Content;
            if (view != null)
            {
                if (ScrollView.ScrollDirection == ScrollDirection.Vertical)
                {
                    // On the scrolling axis the content gets its measured length, and on the other
                    // axis it is stretched to the padded size.
                    Rect viewRect = new Rect(y, x, paddedWidth, view.LayoutParam().MeasuredSize.Height);
                    view.Arrange(viewRect);
                }
                else if (ScrollView.ScrollDirection == ScrollDirection.Horizontal)
                {
                    Rect viewRect = new Rect(y, x, view.LayoutParam().MeasuredSize.Width, paddedHeight);
                    view.Arrange(viewRect);
                }
                else
                {
                    Rect viewRect = new Rect(y, x, view.LayoutParam().MeasuredSize.Width, view.LayoutParam().MeasuredSize.Height);
                    view.Arrange(viewRect);
                }
            }

            return bounds.Size.AdjustForFill(bounds, ScrollView);
        }

        /// <inheritdoc/>
        /// <since_tizen> 9 </since_tizen>
        public override Size Measure(float widthConstraint, float heightConstraint)
        {
            Thickness padding = ScrollView.Padding;
            float constraintWidth = widthConstraint - padding.HorizontalThickness;
            float constraintHeight = heightConstraint - padding.VerticalThickness;

            float measureWidth = constraintWidth, measureHeight = constraintHeight;
            View view = ScrollView.Content;
            if (view != null)
            {
                if (ScrollView.ScrollDirection == ScrollDirection.Vertical)
                {
                    // For vertical scroll does not set height constraint because the content can be bottomless.
                    var desired = view.ComputeDesiredSize(constraintWidth, float.PositiveInfinity);
                    measureWidth = desired.Width;
                    measureHeight = desired.Height;
                }
                else if (ScrollView.ScrollDirection == ScrollDirection.Horizontal)
                {
                    // For horizontal scroll does not set width constraint because the content can be endless.
                    var desired = view.ComputeDesiredSize(float.PositiveInfinity, constraintHeight);
                    measureWidth = desired.Width;
                    measureHeight = desired.Height;
                }
                else // Scroll horizontal/vertical.
                {
                    // Nither width or height constraint is set.
                    var desired = view.ComputeDesiredSize(float.PositiveInfinity, float.PositiveInfinity);
                    measureWidth = desired.Width;
                    measureHeight = desired.Height;
                }
            }

            // Padding is added back so the result covers the whole layout before the min, max and
            // desired size constraints apply.
            measureHeight += padding.VerticalThickness;
            measureWidth += padding.HorizontalThickness;

            float actualHeight = ResolveConstraints(heightConstraint, ScrollView.DesiredHeight, measureHeight, ScrollView.LayoutParam().MinimumHeight, ScrollView.LayoutParam().MaximumHeight);
            return new Size(ResolveConstraints(widthConstraint, ScrollView.DesiredWidth, measureWidth,
                    ScrollView.LayoutParam().MinimumWidth, ScrollView.LayoutParam().MaximumWidth),
                actualHeight);
        }
    }
}
