namespace Tizen.UI.Visuals
{
    public static class ViewVisualsExtensions
    {
        /// <summary>
        /// Gets the visual layers of the view, created on first use.
        /// </summary>
        public static ViewVisuals Visuals(this View view)
        {
            var visuals = view.GetAttached<ViewVisuals>();
            if (visuals == null)
            {
                visuals = new ViewVisuals(view);
                view.SetAttached(visuals);
            }
            return visuals;
        }
    }
}
