namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Provides methods for items defined in <see cref="AbsoluteParam"/>.
    /// </summary>
    public static class AbsoluteLayoutExtensions
    {
        /// <summary>
        /// Sets bounds of the view.
        /// </summary>
        /// <typeparam name="TView">Any type derived from <see cref="View"/>.</typeparam>
        /// <param name="view">The <typeparamref name="TView"/> instance on which this method is invoked.</param>
        /// <param name="x">The X coordination of observable inner rectangle relative to the absolute layout.</param>
        /// <param name="y">The Y coordination of observable inner rectangle relative to the absolute layout.</param>
        /// <param name="width">The width of observable inner rectangle.</param>
        /// <param name="height">The height of observable inner rectangle.</param>
        /// <returns>The <typeparamref name="TView"/> instance itself.</returns>
        public static TView LayoutBounds<TView>(this TView view, float x, float y, float width, float height) where TView : View
        {
            // Width and height of -1 match the default bounds of a new AbsoluteParam.
            view.AbsoluteParam().LayoutBounds = new Rect(x, y, width, height);

            // See detail https://learn.microsoft.com/en-us/dotnet/maui/user-interface/layouts/absolutelayout
            if (!Layout.IsManualLayout)
            {
                view.SendMeasureInvalidated();
            }
            return view;
        }

        /// <summary>
        /// Sets the layout flag of the view.
        /// </summary>
        /// <typeparam name="TView">Any type derived from <see cref="View"/>.</typeparam>
        /// <param name="view">The <typeparamref name="TView"/> instance on which this method is invoked.</param>
        /// <param name="flag">The flag to be set.</param>
        /// <returns>The <typeparamref name="TView"/> instance itself.</returns>
        public static TView LayoutFlags<TView>(this TView view, AbsoluteLayoutFlags flag) where TView : View
        {
            // Changing the flags changes how the bounds are read, so the view is invalidated the
            // same way as for new bounds.
            view.AbsoluteParam().LayoutFlags = flag;

            // See detail https://learn.microsoft.com/en-us/dotnet/maui/user-interface/layouts/absolutelayout
            if (!Layout.IsManualLayout)
            {
                view.SendMeasureInvalidated();
            }
            return view;
        }
    }
}
