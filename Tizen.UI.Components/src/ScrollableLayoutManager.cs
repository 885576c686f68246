/*
 * Lays out the single content view of a Scrollable so that it can extend past the viewport along
 * the scroll axis. Measure gives the content unbounded space along the scroll direction and the
 * padded size across it, then resolves the Scrollable's own size from the padded content size and
 * its constraints. ArrangeChildren places the content at the padded origin, using its measured
 * length on the scroll axis and the padded available length across it.
 */
using System;
using System.Linq;
using Tizen.UI.Layouts;
using static Tizen.UI.Layouts.ViewExtensions;

namespace Tizen.UI.Components
{
    public class ScrollableLayoutManager : LayoutManager
    {
        public ScrollableLayoutManager(Scrollable view) : base(view)
        {
            Scrollable = view;
        }

        public Scrollable Scrollable { get; }

        public override Size ArrangeChildren(Rect bounds)
        {
            Thickness padding = Scrollable.Padding;

            // These are the content origin and the space left inside the padding; with a bounds
            // width of 400 and padding of 10 on each side, parentW is 380.
            float parentY = padding.Top + bounds.Y;
            float parentX = padding.Left + bounds.X;
            float parentW = bounds.Width - padding.HorizontalThickness;
            float parentH = bounds.Height - padding.VerticalThickness;

            var content = Scrollable.Content;

            if (content != null)
            {
                if (Scrollable.ScrollDirection == ScrollDirection.Vertical)
                {
                    // Vertical scrolling fixes the width to the available width and takes the
                    // height from the measured size, which may exceed the viewport.
                    Rect destination = new Rect(parentX, parentY, parentW, content.LayoutParam().MeasuredSize.Height);
                    content.Arrange(destination);
                }
                else if (Scrollable.ScrollDirection == ScrollDirection.Horizontal)
                {
                    Rect destination = new Rect(parentX, parentY, content.LayoutParam().MeasuredSize.Width, parentH);
                    content.Arrange(destination);
                }
                else
                {
                    // Any other direction, including scrolling on both axes, uses the measured
                    // size on both axes.
                    Rect destination = new Rect(parentX, parentY, content.LayoutParam().MeasuredSize.Width, content.LayoutParam().MeasuredSize.Height);
                    content.Arrange(destination);
                }
            }

            // The Scrollable itself takes its full bounds; the overflow lives in its content.
            var size = bounds.Size;
            return AdjustForFill(size, bounds, Scrollable);
        }

        public override Size Measure(float widthConstraint, float heightConstraint)
        {
            #region measure content
            Thickness padding = Scrollable.Padding;
            float paddingSpecWidth = widthConstraint - padding.HorizontalThickness;
            float paddingSpecHeight = heightConstraint - padding.VerticalThickness;

            float contentWidth = paddingSpecWidth;
            float contentHeight = paddingSpecHeight;

            var content = Scrollable.Content;
            if (content != null)
            {
                if (Scrollable.ScrollDirection == ScrollDirection.Vertical)
                {
                    // Unbounded height lets the content report its full length, while the width
                    // stays limited to the padded width of the viewport.
                    Size childSize = content.ComputeDesiredSize(paddingSpecWidth, float.PositiveInfinity);
                    contentWidth = childSize.Width;
                    contentHeight = childSize.Height;
                }
                else if (Scrollable.ScrollDirection == ScrollDirection.Horizontal)
                {
                    Size childSize = content.ComputeDesiredSize(float.PositiveInfinity, paddingSpecHeight);
                    contentWidth = childSize.Width;
                    contentHeight = childSize.Height;
                }
                else
                {
                    Size childSize = content.ComputeDesiredSize(float.PositiveInfinity, float.PositiveInfinity);
                    contentWidth = childSize.Width;
                    contentHeight = childSize.Height;
                }
            }

            // Padding is added back so the Scrollable's own desired size includes it.
            contentHeight += padding.VerticalThickness;
            contentWidth += padding.HorizontalThickness;
            #endregion

            // ResolveConstraints receives the incoming constraint, the explicit desired size, the
            // padded content size and the minimum and maximum limits for each axis.
            float height = ResolveConstraints(heightConstraint, Scrollable.DesiredHeight, contentHeight, Scrollable.LayoutParam().MinimumHeight, Scrollable.LayoutParam().MaximumHeight);
            float width = ResolveConstraints(widthConstraint, Scrollable.DesiredWidth, contentWidth, Scrollable.LayoutParam().MinimumWidth, Scrollable.LayoutParam().MaximumWidth);

            return new Size(width, height);
        }

        private Size AdjustForFill(Size size, Rect bounds, View view)
        {
            // For Fill alignment the size grows to at least the bounds on that axis; other
            // alignments keep the size passed in.
            if (view.LayoutParam().HorizontalLayoutAlignment == LayoutAlignment.Fill)
            {
                size.Width = Math.Max(bounds.Width, size.Width);
            }
            if (view.LayoutParam().VerticalLayoutAlignment == LayoutAlignment.Fill)
            {
                size.Height = Math.Max(bounds.Height, size.Height);
            }
            return size;
        }
    }
}
