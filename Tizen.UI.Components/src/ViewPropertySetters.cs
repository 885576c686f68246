/*
 * Named setters that apply a color to a view's background, borderline, multiplied color or shadow.
 * Background and shadow objects are remembered per view in weak tables, so one shared setter can
 * update the right object and reapply it to that view.
 */
using System;
using System.Runtime.CompilerServices;

namespace Tizen.UI.Components;

internal static class ViewPropertySetters
{
    public static readonly PropertySetter<View, Color> BackgroundColor = new PropertySetter<View, Color>(
        TokenPropertyNames.Background,
        (view, value) => {
            view.BackgroundColor = value;
        });

    private static ConditionalWeakTable<object, ColorBackground> s_backgroundCache = new ConditionalWeakTable<object, ColorBackground>();
    /// <summary>
    /// The background must be cached before the shared setter is returned, because the setter
    /// ignores any view without a cached background.
    /// </summary>
    public static PropertySetter<View, Color> BackgroundObjectBind(View view, ColorBackground background)
    {
        s_backgroundCache.AddOrUpdate(view, background);
        return BackgroundObject;
    }

    private static PropertySetter<View, Color> BackgroundObject = new PropertySetter<View, Color>(
        TokenPropertyNames.Background,
        (view, value) => {
            if (s_backgroundCache.TryGetValue(view, out var background))
            {
                background.Color = value;
                view.SetBackground(background);
            }
        });

    public static readonly PropertySetter<View, Color> BorderlineColor = new PropertySetter<View, Color>(
        TokenPropertyNames.BorderlineColor,
        (view, value) => {
            view.BorderlineColor = value;
        });

    public static readonly PropertySetter<View, Color> Color = new PropertySetter<View, Color>(
        TokenPropertyNames.MultipliedColor,
        (view, value) => {
            view.MultipliedColor = value;
        });

    private static ConditionalWeakTable<object, object> s_shadowCache = new ConditionalWeakTable<object, object>();
    private static PropertySetter<View, Color> ShadowColor = new PropertySetter<View, Color>(
        TokenPropertyNames.Shadow,
        (view, value) => {
            if (s_shadowCache.TryGetValue(view, out var shadowObj))
            {
                // Only ShadowBind(View, Shadow) stores entries in this private table, so the cast
                // to Shadow always holds.
                var shadow = (Shadow)shadowObj;
                shadow.Color = value;
                view.SetShadow(shadow);
            }
        });

    /// <summary>
    /// Unlike the per-view overload, this closure captures one shadow, so every view it runs for
    /// shares and updates that same instance.
    /// </summary>
    public static Action<object, Color> ShadowBind(Shadow shadow)
    {
        return (view, value) => {
            shadow.Color = value;
            (view as View)?.SetShadow(shadow);
        };
    }

    /// <summary>
    /// Binding a view again replaces its cached shadow through AddOrUpdate.
    /// </summary>
    public static PropertySetter<View, Color> ShadowBind(View view, Shadow shadow)
    {
        s_shadowCache.AddOrUpdate(view, shadow);
        return ShadowColor;
    }
}
