namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Provides extension methods for the ScrollView.
    /// </summary>
    public static class ScrollViewExtensions
    {
        /// <summary>
        /// Set the scroll direction of the ScrollView.
        /// </summary>
        /// <typeparam name="TView">The type to which we set the scroll direction, must derive from ScrollLayout.</typeparam>
        /// <param name="view">The view on which to set the scroll direction.</param>
        /// <param name="scrollDirection">The scroll direction to set.</param>
        /// <returns>The TView instance with the updated scroll direction property.</returns>
        /// <example>
        /// <code>
        /// var scrollView = new ScrollView { ScrollDirection = ScrollDirection.Both };
        /// </code>
        /// <code>
        /// var scrollView = new ScrollView().ScrollBoth();
        /// </code>
        /// </example>
        public static TView ScrollDirection<TView>(this TView view, ScrollDirection scrollDirection)
            where TView : ScrollLayout
        {
            // Assigning the property is the only effect; the same instance is returned so further
            // fluent calls can be chained on it.
            view.ScrollDirection = scrollDirection;
            return view;
        }

        /// <summary>
        /// Set the scroll direction to vertical.
        /// </summary>
        /// <typeparam name="TView">The type to which we set the scroll direction to vertical, must derive from ScrollLayout.</typeparam>
        /// <param name="view">The view on which to set the scroll direction.</param>
        /// <returns>The TView instance with the updated scroll direction property.</returns>
        /// <example>
        /// <code>
        /// var scrollView = new ScrollView { ScrollDirection = ScrollDirection.Vertical };
        /// </code>
        /// <code>
        /// var scrollView = new ScrollView().ScrollVertical();
        /// </code>
        /// </example>
        public static TView ScrollVertical<TView>(this TView view)
            where TView : ScrollLayout
        {
            // Uses the fully qualified enum because this class also declares a method named
            // ScrollDirection, which would otherwise hide the type name here.
            view.ScrollDirection = Layouts.ScrollDirection.Vertical;
            return view;
        }

        /// <summary>
        /// Set the scroll direction of the ScrollView to horizontal.
        /// </summary>
        /// <typeparam name="TView">The type to which we set the scroll direction to horizontal, must derive from ScrollLayout.</typeparam>
        /// <param name="view">The view on which to set the scroll direction.</param>
        /// <returns>The TView instance with the updated scroll direction property.</returns>
        /// <example>
        /// <code>
        /// var scrollView = new ScrollView { ScrollDirection = ScrollDirection.Horizontal };
        /// </code>
        /// <code>
        /// var scrollView = new ScrollView().ScrollHorizontal();
        /// </code>
        /// </example>
        public static TView ScrollHorizontal<TView>(this TView view)
            where TView : ScrollLayout
        {
            // Qualified for the same reason as in ScrollVertical: the extension method named
            // ScrollDirection would hide the enum.
            view.ScrollDirection = Layouts.ScrollDirection.Horizontal;
            return view;
        }

        /// <summary>
        /// Set the scroll direction of the ScrollView to both(vertical and horizontal).
        /// </summary>
        /// <typeparam name="TView">The type to which we set the scroll direction to both, must derive from ScrollLayout.</typeparam>
        /// <param name="view">The view on which to set the scroll direction.</param>
        /// <returns>The TView instance with the updated scroll direction property.</returns>
        /// <example>
        /// <code>
        /// var scrollView = new ScrollView { ScrollDirection = ScrollDirection.Both };
        /// </code>
        /// <code>
        /// var scrollView = new ScrollView().ScrollBoth();
        /// </code>
        /// </example>
        public static TView ScrollBoth<TView>(this TView view)
            where TView : ScrollLayout
        {
            // Qualified so the enum is used rather than the ScrollDirection extension method of
            // this class.
            view.ScrollDirection = Layouts.ScrollDirection.Both;
            return view;
        }

        /// <summary>
        /// Caches the scrollbar visibility preference on the view's properties.
        /// Sets the <see cref="ScrollLayout.VerticalScrollBarVisibility"/> bindable property on a view.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example VerticalStackLayout</param>
        /// <param name="scrollBarVisibility">A <see cref="ScrollBarVisibility"/> value.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// <code>
        /// var scrollView=new ScrollView{VerticalScrollBarVisibility=ScrollBarVisibility.Default, Content=new View{Height=2000}};
        /// </code>
        /// 
        /// <code>
        /// var scrollView=new ScrollView(){Content=new View{Height=2000}}.VerticalScrollBarVisibility(ScrollBarVisibility.Default);
        /// </code>
        /// 
        /// </example>
        public static TView VerticalScrollBarVisibility<TView>(this TView view, ScrollBarVisibility scrollBarVisibility)
            where TView : ScrollLayout
        {
            // Writes straight through to the bindable property; any reaction to the change is left
            // to ScrollLayout.
            view.VerticalScrollBarVisibility = scrollBarVisibility;
            return view;
        }

        /// <summary>
        /// Caches the scroll bar visibility preference on the view's properties.
        /// Sets the <see cref="ScrollLayout.HorizontalScrollBarVisibility"/> bindable property on a view.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scoll layout, for example VerticalStackLayout</param>
        /// <param name="scrollBarVisibility">A <see cref="ScrollBarVisibility"/> value.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView=new ScrollView{HorizontalScrollBarVisibility=ScrollBarVisibility.Default, Content=new View{Width=2000}};
        /// </code>
        /// 
        /// <code>
        /// var scrollView=new ScrollView(){Content=new View{Height=2000}}.HorizontalScrollBarVisibility(ScrollBarVisibility.Default);
        /// </code>
        /// 
        /// </example>
        public static TView HorizontalScrollBarVisibility<TView>(this TView view, ScrollBarVisibility scrollBarVisibility)
            where TView : ScrollLayout
        {
            // Writes straight through to the bindable property, the same as the vertical variant.
            view.HorizontalScrollBarVisibility = scrollBarVisibility;
            return view;
        }

        /// <summary>
        /// Caches the scrollbar visibility preference on the view's properties.
        /// Sets both <see cref="HorizontalScrollBarVisibility"/> and <see cref="VerticalScrollBarVisibility"/> bindable properties on a view.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout</param>
        /// <param name="scrollBarVisibility">A <see cref="ScrollBarVisibility"/> value.</param>
        /// <returns>The view instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView { ScrollBarVisibility = ScrollBarVisibility.Default };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarVisibility(ScrollBarVisibility.Default);
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarVisibility<TView>(this TView view, ScrollBarVisibility scrollBarVisibility)
            where TView : ScrollLayout
        {
            // Vertical is set first, then horizontal; both receive the same value, and the
            // instance returned by the vertical call is passed on to the horizontal one.
            return HorizontalScrollBarVisibility(VerticalScrollBarVisibility(view, scrollBarVisibility), scrollBarVisibility);
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Auto"/> bindable property for the <see cref="ScrollLayout.VerticalScrollBarVisibility"/>.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView {VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarAutoVertical();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarAutoVertical<TView>(this TView view) where TView : ScrollLayout
        {
            // Qualified because this class declares a ScrollBarVisibility method that would hide
            // the enum type.
            view.VerticalScrollBarVisibility = Layouts.ScrollBarVisibility.Auto;
            return view;
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Auto"/> bindable property for the <see cref="ScrollLayout.HorizontalScrollBarVisibility"/>.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView {HorizontalScrollBarVisibility=ScrollBarVisibility.Auto };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarAutoHorizontal();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarAutoHorizontal<TView>(this TView view) where TView : ScrollLayout
        {
            // Qualified for the same reason: the ScrollBarVisibility method shadows the enum name.
            view.HorizontalScrollBarVisibility = Layouts.ScrollBarVisibility.Auto;
            return view;
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Auto"/> bindable property for both <see cref="ScrollLayout.HorizontalScrollBarVisibility"/> and <see cref="ScrollLayout.VerticalScrollBarVisibility"/> properties.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView { ScrollBarVisibility=ScrollBarVisibility.Auto };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarAuto();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarAuto<TView>(this TView view) where TView : ScrollLayout
        {
            // Composes the two single-axis helpers, so the vertical bar is set before the
            // horizontal one.
            return view.ScrollBarAutoVertical().ScrollBarAutoHorizontal();
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Always"/> bindable property for the <see cref="ScrollLayout.VerticalScrollBarVisibility"/>.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView {VerticalScrollBarVisibility=ScrollBarVisibility.Always };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarAlwaysVertical();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarAlwaysVertical<TView>(this TView view) where TView : ScrollLayout
        {
            // Qualified so the enum value is used, not the method of the same name.
            view.VerticalScrollBarVisibility = Layouts.ScrollBarVisibility.Always;
            return view;
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Always"/> bindable property for the <see cref="ScrollLayout.HorizontalScrollBarVisibility"/> property.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView {HorizontalScrollBarVisibility=ScrollBarVisibility.Always };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarAlwaysHorizontal();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarAlwaysHorizontal<TView>(this TView view) where TView : ScrollLayout
        {
            // Qualified so the enum value is used, not the method of the same name.
            view.HorizontalScrollBarVisibility = Layouts.ScrollBarVisibility.Always;
            return view;
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Always"/> bindable property for the <see cref="ScrollLayout.HorizontalScrollBarVisibility"/> and <see cref="ScrollLayout.VerticalScrollBarVisibility"/> property.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView { ScrollBarVisibility=ScrollBarVisibility.Always };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarAlways();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarAlways<TView>(this TView view) where TView : ScrollLayout
        {
            // Composes the two single-axis helpers, vertical first.
            return view.ScrollBarAlwaysVertical().ScrollBarAlwaysHorizontal();
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Never"/> bindable property for the <see cref="ScrollLayout.VerticalScrollBarVisibility"/> property.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView { VerticalScrollBarVisibility= ScrollBarVisibility.Never };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollbarNeverVertical();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollbarNeverVertical<TView>(this TView view) where TView : ScrollLayout
        {
            // Qualified so the enum value is used, not the method of the same name.
            view.VerticalScrollBarVisibility = Layouts.ScrollBarVisibility.Never;
            return view;
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Never"/> bindable property for the <see cref="ScrollLayout.HorizontalScrollBarVisibility"/> property.
        /// </summary>
        /// <typeparam name="TView">The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView { HorizontalScrollBarVisibility= ScrollBarVisibility.Never };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarNeverHorizontal();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarNeverHorizontal<TView>(this TView view) where TView : ScrollLayout
        {
            // Qualified so the enum value is used, not the method of the same name.
            view.HorizontalScrollBarVisibility = Layouts.ScrollBarVisibility.Never;
            return view;
        }

        /// <summary>
        /// Sets the <see cref="ScrollBarVisibility.Never"/> bindable property for the <see cref="ScrollLayout.HorizontalScrollBarVisibility"/> and <see cref="ScrollLayout.VerticalScrollBarVisibility"/> bindable properties.
        /// </summary>
        /// <typeparam name="TView"> The scroll layout type.</typeparam>
        /// <param name="view">The scroll layout, for example a VerticalStackLayout.</param>
        /// <returns>The scroll layout instance with the updated preferences. Usually the same instance.</returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView = new ScrollView { ScrollBarVisibility = ScrollBarVisibility.Never };
        /// </code>
        /// 
        /// <code>
        /// var scrollView = new ScrollView().ScrollBarNever();
        /// </code>
        /// 
        /// </example>
        public static TView ScrollBarNever<TView>(this TView view) where TView : ScrollLayout
        {
            // Composes the two single-axis helpers, vertical first; the name of the vertical
            // helper is called exactly as it is declared.
            return view.ScrollbarNeverVertical().ScrollBarNeverHorizontal();
        }
    }
}
