namespace Tizen.UI.Constraints
{
    /// <summary>
    /// Binds a view to a property of the view model of a <see cref="BindingSession{T}"/>.
    /// </summary>
    public static class BindingExtensions
    {
        /// <summary>
        /// Sets <paramref name="property"/> of the view from the view model's property named <paramref name="path"/>.
        /// </summary>
        public static void SetBinding<TView, TViewModel, TValue>(this TView view, BindingSession<TViewModel> session, BindingProperty<TView, TValue> property, string path)
        {
            var source = typeof(TViewModel).GetProperty(path);
            session.AddBinding(path, vm => property.Setter(view, (TValue)source.GetValue(vm)));
        }

        /// <summary>
        /// Calls <paramref name="setter"/> with the view model and the view whenever the view model's property named <paramref name="path"/> is applied.
        /// </summary>
        public static void SetBinding<TViewModel, TView>(this TView view, BindingSession<TViewModel> session, Action<TViewModel, TView> setter, string path)
        {
            session.AddBinding(path, vm => setter(vm, view));
        }
    }
}
