namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Fluent setters of the <see cref="LayoutParam"/>, <see cref="GridParam"/> and
    /// <see cref="AbsoluteParam"/> of a view.
    /// Each one, except TranslateY, invalidates the view's measure so its layout lays it out again.
    /// </summary>
    public static class LayoutParamExtensions
    {
        public static TView HorizontalLayoutAlignment<TView>(this TView view, LayoutAlignment alignment) where TView : View
        {
            view.LayoutParam().HorizontalLayoutAlignment = alignment;
            return Invalidate(view);
        }

        public static TView VerticalLayoutAlignment<TView>(this TView view, LayoutAlignment alignment) where TView : View
        {
            view.LayoutParam().VerticalLayoutAlignment = alignment;
            return Invalidate(view);
        }

        /// <summary>
        /// Fills the space on both axes.
        /// </summary>
        public static TView Fill<TView>(this TView view) where TView : View
        {
            return view.HorizontalLayoutAlignment(LayoutAlignment.Fill).VerticalLayoutAlignment(LayoutAlignment.Fill);
        }

        public static TView FillHorizontal<TView>(this TView view) where TView : View
        {
            return view.HorizontalLayoutAlignment(LayoutAlignment.Fill);
        }

        /// <summary>
        /// Centres the view on both axes.
        /// </summary>
        public static TView Center<TView>(this TView view) where TView : View
        {
            return view.HorizontalLayoutAlignment(LayoutAlignment.Center).VerticalLayoutAlignment(LayoutAlignment.Center);
        }

        public static TView CenterHorizontal<TView>(this TView view) where TView : View
        {
            return view.HorizontalLayoutAlignment(LayoutAlignment.Center);
        }

        public static TView CenterVertical<TView>(this TView view) where TView : View
        {
            return view.VerticalLayoutAlignment(LayoutAlignment.Center);
        }

        public static TView StartVertical<TView>(this TView view) where TView : View
        {
            return view.VerticalLayoutAlignment(LayoutAlignment.Start);
        }

        public static TView EndHorizontal<TView>(this TView view) where TView : View
        {
            return view.HorizontalLayoutAlignment(LayoutAlignment.End);
        }

        public static TView EndVertical<TView>(this TView view) where TView : View
        {
            return view.VerticalLayoutAlignment(LayoutAlignment.End);
        }

        /// <summary>
        /// Lets the view take a share of the space its stack leaves over, in proportion to ratio.
        /// </summary>
        public static TView Expand<TView>(this TView view, float ratio = 1) where TView : View
        {
            view.LayoutParam().Expand = ratio;
            return Invalidate(view);
        }

        public static TView Margin<TView>(this TView view, Thickness margin) where TView : View
        {
            view.LayoutParam().Margin = margin;
            return Invalidate(view);
        }

        /// <summary>
        /// Sets the same margin on all four sides.
        /// </summary>
        public static TView Margin<TView>(this TView view, float uniform) where TView : View
        {
            return view.Margin(new Thickness(uniform));
        }

        /// <summary>
        /// Sets horizontal on the left and right sides and vertical on the top and bottom.
        /// </summary>
        public static TView Margin<TView>(this TView view, float horizontal, float vertical) where TView : View
        {
            return view.Margin(new Thickness(horizontal, vertical, horizontal, vertical));
        }

        /// <summary>
        /// Sets each side; omitted sides are 0. The layouts place children from left to right, so
        /// start is the left side and end the right side.
        /// </summary>
        public static TView Margin<TView>(this TView view, float start = 0, float top = 0, float end = 0, float bottom = 0) where TView : View
        {
            return view.Margin(new Thickness(start, top, end, bottom));
        }

        public static TView MinimumWidth<TView>(this TView view, float width) where TView : View
        {
            view.LayoutParam().MinimumWidth = width;
            return Invalidate(view);
        }

        public static TView MinimumHeight<TView>(this TView view, float height) where TView : View
        {
            view.LayoutParam().MinimumHeight = height;
            return Invalidate(view);
        }

        public static TView MaximumWidth<TView>(this TView view, float width) where TView : View
        {
            view.LayoutParam().MaximumWidth = width;
            return Invalidate(view);
        }

        public static TView MaximumHeight<TView>(this TView view, float height) where TView : View
        {
            view.LayoutParam().MaximumHeight = height;
            return Invalidate(view);
        }

        /// <summary>
        /// Moves the view vertically by translateY from where its layout places it. The view moves
        /// at once, without a new layout pass, so the setter can drive an animation.
        /// </summary>
        public static TView TranslateY<TView>(this TView view, float translateY) where TView : View
        {
            var param = view.LayoutParam();
            view.Y += translateY - param.TranslateY;
            param.TranslateY = translateY;
            return view;
        }

        /// <summary>
        /// Sets the grid row of the view.
        /// </summary>
        public static TView Row<TView>(this TView view, int row) where TView : View
        {
            view.GridParam().Row = row;
            return Invalidate(view);
        }

        /// <summary>
        /// Sets the grid column of the view.
        /// </summary>
        public static TView Column<TView>(this TView view, int column) where TView : View
        {
            view.GridParam().Column = column;
            return Invalidate(view);
        }

        /// <summary>
        /// Sets the position of the view in an <see cref="AbsoluteLayout"/>, keeping the width and
        /// height of its bounds (by default -1: its measured size).
        /// </summary>
        public static TView LayoutBounds<TView>(this TView view, float x, float y) where TView : View
        {
            var bounds = view.AbsoluteParam().LayoutBounds;
            return view.LayoutBounds(x, y, bounds.Width, bounds.Height);
        }

        private static TView Invalidate<TView>(TView view) where TView : View
        {
            if (!Layout.IsManualLayout)
            {
                view.SendMeasureInvalidated();
            }
            return view;
        }
    }
}
