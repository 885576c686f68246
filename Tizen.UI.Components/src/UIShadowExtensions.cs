/*
 * Turns Shadow descriptions into ColorVisual objects and offers chainable modifiers on the result.
 * Each shadow maps its offset to X and Y and its extends to ModifyWidth and ModifyHeight. Its
 * color, blur and cutout policy are copied directly, and the visual is centered and
 * size-proportional. The sequence form builds a List eagerly, so the CornerRadius,
 * CornerSquareness and ExtraSize modifiers, which mutate and return the same sequence, change
 * those same objects.
 */
using Tizen.UI.Visuals;

namespace Tizen.UI.Components;

public static class UIShadowExtensions
{
    public static ColorVisual ToVisual(this Shadow shadow)
    {
        // Zero radius and zero squareness both mean "leave unset" in the full overload.
        return shadow.ToVisual(Tizen.UI.CornerRadius.Zero);
    }

    public static ColorVisual ToVisual(this Shadow shadow, CornerRadius cornerRadius)
    {
        return shadow.ToVisual(cornerRadius, Tizen.UI.CornerRadius.Zero);
    }

    public static IEnumerable<ColorVisual> ToVisual(this IEnumerable<Shadow> shadows)
    {
        return shadows.ToVisual(Tizen.UI.CornerRadius.Zero);
    }

    public static IEnumerable<ColorVisual> ToVisual(this IEnumerable<Shadow> shadows, CornerRadius cornerRadius)
    {
        return shadows.ToVisual(cornerRadius, Tizen.UI.CornerRadius.Zero);
    }

    public static IEnumerable<ColorVisual> ToVisual(this IEnumerable<Shadow> shadows, CornerRadius cornerRadius, CornerRadius cornerSquareness)
    {
        var visuals = new List<ColorVisual>();
        foreach (var shadow in shadows)
        {
            visuals.Add(shadow.ToVisual(cornerRadius, cornerSquareness));
        }
        return visuals;
    }

    public static IEnumerable<ColorVisual> CornerRadius(this IEnumerable<ColorVisual> visuals, CornerRadius cornerRadius)
    {
        foreach (var visual in visuals)
        {
            visual.CornerRadius = cornerRadius;
        }
        return visuals;
    }

    public static IEnumerable<ColorVisual> CornerSquareness(this IEnumerable<ColorVisual> visuals, CornerRadius cornerSquareness)
    {
        foreach (var visual in visuals)
        {
            // A NaN squareness leaves every visual unchanged.
            if (!cornerSquareness.IsNaN)
            {
                visual.CornerSquareness = cornerSquareness;
            }
        }
        return visuals;
    }

    public static IEnumerable<ColorVisual> ExtraSize(this IEnumerable<ColorVisual> visuals, float extraWidth, float extraHeight)
    {
        foreach (var visual in visuals)
        {
            // These values overwrite the ones copied from Shadow.Extends rather than adding to
            // them.
            visual.ModifyWidth = extraWidth;
            visual.ModifyHeight = extraHeight;
        }
        return visuals;
    }

    public static ColorVisual ToVisual(this Shadow shadow, CornerRadius cornerRadius, CornerRadius cornerSquareness)
    {
        // A negative BlurRadius is clamped, so -3 becomes 0.0f, while zero or positive values pass
        // through.
        var visual = new ColorVisual
        {
            X = shadow.Offset.X,
            Y = shadow.Offset.Y,
            ModifyWidth = shadow.Extends.Width,
            ModifyHeight = shadow.Extends.Height,
            Origin = VisualAlign.Center,
            PivotPoint = VisualAlign.Center,
            Color = shadow.Color,
            BlurRadius = shadow.BlurRadius < 0 ? 0.0f : shadow.BlurRadius,
            CutoutPolicy = shadow.CutoutPolicy,
            TransformFlags = TransformFlags.SizeProportional
        };

        // A zero radius or squareness leaves the visual's own default in place instead of being
        // written.
        if (!cornerRadius.IsZero)
        {
            visual.CornerRadius = cornerRadius;
        }

        if (!cornerSquareness.IsZero)
        {
            visual.CornerSquareness = cornerSquareness;
        }

        return visual;
    }
}
