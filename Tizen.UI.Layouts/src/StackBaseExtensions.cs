namespace Tizen.UI.Layouts
{
    public static class StackBaseExtensions
    {
        /// <summary>
        /// Set <see cref="StackBase.Spacing"/> of the layout.
        /// </summary>
        /// <typeparam name="TView">The value of type T.</typeparam>
        /// <param name="view">The view on which to set spacing. Must derive from StackBase.</param>
        /// <param name="spacing">The spacing to set.</param>
        /// <returns>The TView instance updated with the spacing.</returns>
        /// <example>
        /// <code>
        /// var stackLayout=new VerticalStackLayout{ Spacing=20 };
        /// </code>
        /// 
        /// <code>
        /// var stackLayout=new VerticalStackLayout().Spacing(20);
        /// </code>
        /// </example>
        public static TView Spacing<TView>(this TView view, float spacing)
            where TView : StackBase
        {
            view.Spacing = spacing;
            // Under manual layout the measure invalidation is skipped, and the new spacing only
            // affects later layout passes.
            if (!Layout.IsManualLayout)
            {
                view.SendMeasureInvalidated();
            }
            return view;
        }
    }
}
