using System;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Places each child by its <see cref="AbsoluteParam"/>: LayoutBounds gives position and size,
    /// and LayoutFlags says which of them are proportional to the layout's size (see
    /// <see cref="AbsoluteLayoutFlags"/>). A width or height below 0 means the child's measured
    /// size. The bounds include the child's margin.
    /// </summary>
    public class AbsoluteLayout : Layout
    {
        private AbsoluteLayoutManager _layoutManager;

        protected override ILayoutManager LayoutManager => _layoutManager ?? (_layoutManager = new AbsoluteLayoutManager(this));

        private class AbsoluteLayoutManager : LayoutManager
        {
            private readonly AbsoluteLayout _layout;

            public AbsoluteLayoutManager(AbsoluteLayout layout) : base(layout)
            {
                _layout = layout;
            }

            public override Size Measure(float widthConstraint, float heightConstraint)
            {
                var padding = _layout.Padding;
                var availableWidth = widthConstraint - padding.HorizontalThickness;
                var availableHeight = heightConstraint - padding.VerticalThickness;
                var measureWidth = 0.0f;
                var measureHeight = 0.0f;

                foreach (var child in _layout.Children)
                {
                    if (!child.IsVisible)
                    {
                        continue;
                    }

                    var param = child.AbsoluteParam();
                    var bounds = param.LayoutBounds;
                    var flags = param.LayoutFlags;
                    var measured = child.ComputeDesiredSize(
                        Length(bounds.Width, flags.HasFlag(AbsoluteLayoutFlags.WidthProportional), availableWidth, availableWidth),
                        Length(bounds.Height, flags.HasFlag(AbsoluteLayoutFlags.HeightProportional), availableHeight, availableHeight));

                    // An absolute size in the bounds is the child's size, as in ArrangeChildren.
                    var width = bounds.Width >= 0 && !flags.HasFlag(AbsoluteLayoutFlags.WidthProportional) ? bounds.Width : measured.Width;
                    var height = bounds.Height >= 0 && !flags.HasFlag(AbsoluteLayoutFlags.HeightProportional) ? bounds.Height : measured.Height;

                    // A proportional position adds nothing beyond the child's own size; an
                    // absolute one adds its offset.
                    measureWidth = MathF.Max(measureWidth, (flags.HasFlag(AbsoluteLayoutFlags.XProportional) ? 0 : bounds.X) + width);
                    measureHeight = MathF.Max(measureHeight, (flags.HasFlag(AbsoluteLayoutFlags.YProportional) ? 0 : bounds.Y) + height);
                }

                measureWidth += padding.HorizontalThickness;
                measureHeight += padding.VerticalThickness;

                return new Size(ResolveConstraints(widthConstraint, _layout.DesiredWidth, measureWidth, _layout.LayoutParam().MinimumWidth, _layout.LayoutParam().MaximumWidth),
                    ResolveConstraints(heightConstraint, _layout.DesiredHeight, measureHeight, _layout.LayoutParam().MinimumHeight, _layout.LayoutParam().MaximumHeight));
            }

            public override Size ArrangeChildren(Rect bounds)
            {
                var padding = _layout.Padding;
                var availableWidth = bounds.Width - padding.HorizontalThickness;
                var availableHeight = bounds.Height - padding.VerticalThickness;

                foreach (var child in _layout.Children)
                {
                    if (!child.IsVisible)
                    {
                        continue;
                    }

                    var param = child.AbsoluteParam();
                    var layoutBounds = param.LayoutBounds;
                    var flags = param.LayoutFlags;
                    var measured = child.LayoutParam().MeasuredSize;

                    var width = Length(layoutBounds.Width, flags.HasFlag(AbsoluteLayoutFlags.WidthProportional), availableWidth, measured.Width);
                    var height = Length(layoutBounds.Height, flags.HasFlag(AbsoluteLayoutFlags.HeightProportional), availableHeight, measured.Height);
                    // A proportional position p puts the child at p times the free space, so 1
                    // puts its end at the layout's end.
                    var x = flags.HasFlag(AbsoluteLayoutFlags.XProportional) ? layoutBounds.X * (availableWidth - width) : layoutBounds.X;
                    var y = flags.HasFlag(AbsoluteLayoutFlags.YProportional) ? layoutBounds.Y * (availableHeight - height) : layoutBounds.Y;

                    // The child is given exactly the bounds computed here.
                    child.LayoutParam().MeasuredSize = new Size(width, height);
                    child.Arrange(new Rect(bounds.X + padding.Left + x, bounds.Y + padding.Top + y, width, height));
                }

                return bounds.Size.AdjustForFill(bounds, _layout);
            }

            /// <summary>
            /// Gives the length a bound asks for: natural (below 0), a fraction of the available
            /// length, or the value itself.
            /// </summary>
            private static float Length(float bound, bool proportional, float available, float natural)
            {
                if (bound < 0)
                {
                    return natural;
                }

                return proportional ? bound * available : bound;
            }
        }
    }
}
