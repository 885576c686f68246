/*
 * Event arguments for token property changes on a view. Each subclass keeps one static instance
 * that its Create method fills in and returns, so no allocation happens after the first call. A
 * returned object is overwritten by that class's next Create call and must not be kept across
 * events. The shadow variants also fill the inherited Color with the shadow's color.
 */
namespace Tizen.UI
{
    /// <summary>
    /// Names the view and the token property (see TokenPropertyNames) whose value changed.
    /// </summary>
    public abstract class TokenPropertyChangedEventArgs : EventArgs
    {
        public View View { get; set; }
        public string Name { get; set; }
    }

    public class ColorTokenPropertyChangedEventArgs : TokenPropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the single reused instance; each subclass declares its own field, so instances are
        /// not shared between types.
        /// </summary>
        private static ColorTokenPropertyChangedEventArgs s_instance;
        public Color Color { get; set; }
        /// <summary>
        /// Lazily creates the instance, then overwrites all its fields on every call.
        /// </summary>
        public static ColorTokenPropertyChangedEventArgs Create(View view, string name, Color color)
        {
            if (s_instance == null)
            {
                s_instance = new ColorTokenPropertyChangedEventArgs();
            }
            s_instance.View = view;
            s_instance.Name = name;
            s_instance.Color = color;
            return s_instance;
        }
    }public class BackgroundTokenPropertyChangedEventArgs : TokenPropertyChangedEventArgs
    {
        private static BackgroundTokenPropertyChangedEventArgs s_instance;
        public Background Background { get; set; }
        public static BackgroundTokenPropertyChangedEventArgs Create(View view, string name, Background background)
        {
            if (s_instance == null)
            {
                s_instance = new BackgroundTokenPropertyChangedEventArgs();
            }
            s_instance.View = view;
            s_instance.Name = name;
            s_instance.Background = background;
            return s_instance;
        }
    }
    public class ShadowTokenPropertyChangedEventArgs : ColorTokenPropertyChangedEventArgs
    {
        private static ShadowTokenPropertyChangedEventArgs s_instance;
        public Shadow Shadow { get; set; }
        /// <summary>
        /// Sets Color from shadow.Color so handlers reading the Color base type see the shadow's
        /// color.
        /// </summary>
        public static ShadowTokenPropertyChangedEventArgs Create(View view, string name, Shadow shadow)
        {
            if (s_instance == null)
            {
                s_instance = new ShadowTokenPropertyChangedEventArgs();
            }
            s_instance.View = view;
            s_instance.Name = name;
            s_instance.Shadow = shadow;
            s_instance.Color = shadow.Color;
            return s_instance;
        }
    }
    public class InnerShadowTokenPropertyChangedEventArgs : ColorTokenPropertyChangedEventArgs
    {
        private static InnerShadowTokenPropertyChangedEventArgs s_instance;
        public InnerShadow Shadow { get; set; }
        /// <summary>
        /// Like the Shadow variant, mirrors the inner shadow's color into the inherited Color.
        /// </summary>
        public static InnerShadowTokenPropertyChangedEventArgs Create(View view, string name, InnerShadow shadow)
        {
            if (s_instance == null)
            {
                s_instance = new InnerShadowTokenPropertyChangedEventArgs();
            }
            s_instance.View = view;
            s_instance.Name = name;
            s_instance.Shadow = shadow;
            s_instance.Color = shadow.Color;
            return s_instance;
        }
    }

}
