/*
 * Fluent helpers that bind a resource key to one text property of a view: AccessibilityName,
 * AccessibilityDescription, Title, Subtitle or PlaceholderText. Each builds a setter lambda that
 * writes the text into that property. It hands the lambda, the key and the optional
 * ResourceManager to ResourceLocalizer.BindingLocalized, then returns the same view so calls can
 * be chained.
 */
using System.Resources;

namespace Tizen.UI.Components;

public static class LocalizationExtensions
{
    public static TView BindLocalizedAccessibilityName<TView>(this TView view, string key, global::System.Resources.ResourceManager? resourceManager = null) where TView : View
    {
        // The setter takes its target as a parameter instead of capturing view, and
        // ResourceLocalizer calls it. A null resourceManager is passed on unchanged.
        Action<TView, string> setter = (TView View, string text) => View.AccessibilityName = text;
        ResourceLocalizer.BindingLocalized(view, setter, key, resourceManager);
        return view;
    }

    public static TView BindLocalizedAccessibilityDescription<TView>(this TView view, string key, global::System.Resources.ResourceManager? resourceManager = null) where TView : View
    {
        Action<TView, string> setter = (TView View, string text) => View.AccessibilityDescription = text;
        ResourceLocalizer.BindingLocalized(view, setter, key, resourceManager);
        return view;
    }

    public static TText BindLocalizedTitle<TText>(this TText view, string key, global::System.Resources.ResourceManager? resourceManager = null) where TText : class, ITitle
    {
        Action<TText, string> setter = (TText textView, string text) => textView.Title = text;
        ResourceLocalizer.BindingLocalized(view, setter, key, resourceManager);
        return view;
    }

    public static TText BindLocalizedSubtitle<TText>(this TText view, string key, global::System.Resources.ResourceManager? resourceManager = null) where TText : class, IDoubleTitle
    {
        Action<TText, string> setter = (TText textView, string text) => textView.Subtitle = text;
        ResourceLocalizer.BindingLocalized(view, setter, key, resourceManager);
        return view;
    }

    public static TText BindLocalizedPlaceholderText<TText>(this TText view, string key, global::System.Resources.ResourceManager? resourceManager = null) where TText : class, ITextEditable
    {
        Action<TText, string> setter = (TText textView, string text) => textView.PlaceholderText = text;
        ResourceLocalizer.BindingLocalized(view, setter, key, resourceManager);
        return view;
    }
}
