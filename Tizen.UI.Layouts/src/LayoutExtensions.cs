using System;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Measure and arrange steps that layout managers apply to their children, honouring each
    /// child's <see cref="LayoutParam"/> (margin, minimum and maximum size, alignment, translation).
    /// </summary>
    public static class LayoutExtensions
    {
        /// <summary>
        /// Measures the view within the constraints and records the result, margin included, as
        /// <see cref="LayoutParam.MeasuredSize"/>.
        /// </summary>
        /// <returns>The measured size including the margin.</returns>
        public static Size ComputeDesiredSize(this View view, float widthConstraint, float heightConstraint)
        {
            var param = view.LayoutParam();
            var margin = param.Margin;
            var width = widthConstraint - margin.HorizontalThickness;
            var height = heightConstraint - margin.VerticalThickness;

            var measured = view.Measure(
                Dimension.IsExplicitSet(param.MaximumWidth) ? MathF.Min(width, param.MaximumWidth) : width,
                Dimension.IsExplicitSet(param.MaximumHeight) ? MathF.Min(height, param.MaximumHeight) : height);

            // The explicit size wins over the measured one, then maximum, minimum and the
            // constraint apply, as in LayoutManager.ResolveConstraints.
            width = MathF.Max(0, LayoutManager.ResolveConstraints(width, view.DesiredWidth, measured.Width, param.MinimumWidth, param.MaximumWidth));
            height = MathF.Max(0, LayoutManager.ResolveConstraints(height, view.DesiredHeight, measured.Height, param.MinimumHeight, param.MaximumHeight));

            return param.MeasuredSize = new Size(width + margin.HorizontalThickness, height + margin.VerticalThickness);
        }

        /// <summary>
        /// Places the view in bounds, which include its margin. On a Fill axis the view takes the
        /// whole space; otherwise it keeps its measured size and is aligned at the start, centre
        /// or end. Minimum and maximum apply, but the space has the last word, as in
        /// LayoutManager.ResolveConstraints. The translation of its LayoutParam is added to the
        /// position.
        /// </summary>
        /// <param name="force">True when the caller re-arranges on purpose. The size is written in
        /// either case: the write is what lays a view out again, and a layout whose children
        /// changed needs that even when its own size stays.</param>
        public static void Arrange(this View view, Rect bounds, bool force = false)
        {
            var param = view.LayoutParam();
            var margin = param.Margin;
            var availableWidth = MathF.Max(0, bounds.Width - margin.HorizontalThickness);
            var availableHeight = MathF.Max(0, bounds.Height - margin.VerticalThickness);

            var width = param.HorizontalLayoutAlignment == LayoutAlignment.Fill ? availableWidth : MathF.Max(0, param.MeasuredSize.Width - margin.HorizontalThickness);
            var height = param.VerticalLayoutAlignment == LayoutAlignment.Fill ? availableHeight : MathF.Max(0, param.MeasuredSize.Height - margin.VerticalThickness);
            width = MathF.Min(width.ResolveMinMax(param.MinimumWidth, param.MaximumWidth), availableWidth);
            height = MathF.Min(height.ResolveMinMax(param.MinimumHeight, param.MaximumHeight), availableHeight);

            view.Width = width;
            view.Height = height;

            view.X = bounds.X + margin.Left + AlignOffset(param.HorizontalLayoutAlignment, availableWidth - width) + param.TranslateX;
            view.Y = bounds.Y + margin.Top + AlignOffset(param.VerticalLayoutAlignment, availableHeight - height) + param.TranslateY;
        }

        /// <summary>
        /// Widens the size to the bounds on each axis where the layout's alignment is Fill.
        /// </summary>
        public static Size AdjustForFill(this Size size, Rect bounds, ILayout layout)
        {
            if (layout.LayoutParam.HorizontalLayoutAlignment == LayoutAlignment.Fill)
            {
                size.Width = MathF.Max(bounds.Width, size.Width);
            }

            if (layout.LayoutParam.VerticalLayoutAlignment == LayoutAlignment.Fill)
            {
                size.Height = MathF.Max(bounds.Height, size.Height);
            }

            return size;
        }

        /// <summary>
        /// Clamps the value to the minimum and maximum; an unset limit (NaN, 0 or less) is ignored,
        /// and the minimum wins over the maximum.
        /// </summary>
        public static float ResolveMinMax(this float value, float min, float max)
        {
            if (Dimension.IsExplicitSet(max) && value > max)
            {
                value = max;
            }

            if (Dimension.IsExplicitSet(min) && value < min)
            {
                value = min;
            }

            return value;
        }

        /// <summary>
        /// Gets the maximum width of the view; the body of a ContentView is also held to the
        /// ContentView's maximum width.
        /// </summary>
        public static float GetEffectiveMaximumWidth(this View view)
        {
            return EffectiveMaximum(view.LayoutParam().MaximumWidth, view.Parent is ContentView parent ? parent.LayoutParam().MaximumWidth : float.NaN);
        }

        /// <summary>
        /// Gets the maximum height of the view; the body of a ContentView is also held to the
        /// ContentView's maximum height.
        /// </summary>
        public static float GetEffectiveMaximumHeight(this View view)
        {
            return EffectiveMaximum(view.LayoutParam().MaximumHeight, view.Parent is ContentView parent ? parent.LayoutParam().MaximumHeight : float.NaN);
        }

        /// <summary>
        /// Gets the parent of the view, or the ContentView's parent when the parent is a ContentView.
        /// </summary>
        public static View GetEffectiveParent(this View view)
        {
            return view.Parent is ContentView ? view.Parent.Parent : view.Parent;
        }

        private static float AlignOffset(LayoutAlignment alignment, float free)
        {
            return alignment switch
            {
                LayoutAlignment.Center => free / 2,
                LayoutAlignment.End => free,
                _ => 0,
            };
        }

        private static float EffectiveMaximum(float own, float parent)
        {
            if (!Dimension.IsExplicitSet(parent))
            {
                return own;
            }

            return Dimension.IsExplicitSet(own) ? MathF.Min(own, parent) : parent;
        }
    }
}
