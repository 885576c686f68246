namespace Tizen.UI.Components;

/// <summary>
/// Serves as a utility class to load ready-made <see cref="BindingProperty{TView,TMember}"/>
/// of a type that implements <see cref="ISelectable"/> interface.
/// The properties provided by this class have to be used with <typeparamref name="TView"/>s.
/// </summary>
public static class SelectableBindings<TView> where TView : View, ISelectable
{
    /// <summary>
    /// The <see cref="BindingProperty{TView,TMember}"/> that represents <see cref="ISelectable.IsSelected"/> property.
    /// </summary>
    public static TwoWayBindingProperty<TView, bool> IsSelectedProperty { get; } = new TwoWayBindingProperty<TView, bool>
    {
        Setter = (v, value) => v.IsSelected = value,
        Getter = v => v.IsSelected,
        AddObserver = (v, action) => v.SelectedChanged += EventHandlerHelper.Set<EventHandler<InputEventArgs>>((s, e) => action(), action),
        RemoveObserver = (v, action) => v.SelectedChanged -= EventHandlerHelper.Get<EventHandler<InputEventArgs>>(action)
    };
}
