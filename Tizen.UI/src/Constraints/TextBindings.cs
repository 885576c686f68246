namespace Tizen.UI.Constraints
{
    /// <summary>
    /// Ready-made <see cref="BindingProperty{TView,TValue}"/>s of the <see cref="IText"/> members.
    /// </summary>
    public static class TextBindings<TView> where TView : View, IText
    {
        public static BindingProperty<TView, string> TextProperty { get; } = new BindingProperty<TView, string>
        {
            Setter = (v, value) => v.Text = value
        };

        public static BindingProperty<TView, Color> TextColorProperty { get; } = new BindingProperty<TView, Color>
        {
            Setter = (v, value) => v.TextColor = value
        };

        public static BindingProperty<TView, float> FontSizeProperty { get; } = new BindingProperty<TView, float>
        {
            Setter = (v, value) => v.FontSize = value
        };
    }
}
