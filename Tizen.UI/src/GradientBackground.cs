/*
 * Base for gradient backgrounds. It writes the gradient visual type, an optional spread method,
 * and the stops as two parallel arrays of offsets and colours; subclasses add their geometry after
 * calling it.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;
public abstract class GradientBackground : Background
{
    public GradientVisualSpreadMethod? GradientVisualSpreadMethod { get; set; }
    public IList<GradientStop> GradientStops { get; } = new List<GradientStop>();

    public override void BuildPropertyMap(PropertyMapHandle map)
    {
        base.BuildPropertyMap(map);

        map.Set(DaliPropertyKey.Visual.Type, (int)VisualType.Gradient);

        // Written only when set; otherwise the key is left out of the map.
        if (GradientVisualSpreadMethod.HasValue)
        {
            map.Set(DaliPropertyKey.GradientVisualProperty.SpreadMethod, (int)GradientVisualSpreadMethod.Value);
        }

        // With no stops, neither array is written.
        if (GradientStops.Count > 0)
        {
            using var offsets = Interop.Property.NewPropertyArray();
            using var colors = Interop.Property.NewPropertyArray();

            // List order is kept, so index i in offsets matches index i in colors, e.g. (red, 0)
            // and (blue, 1) give offsets [0, 1] and colors [red, blue].
            foreach (var gradientStop in GradientStops)
            {
                // Per-stop values are disposed at the end of each iteration.
                using var offset = gradientStop.Offset.ToValue();
                using var color = gradientStop.Color.ToValue();

                offsets.Add(offset);
                colors.Add(color);
            }

            using var offsetArray = Interop.PropertyValue.NewPropertyValueArray(offsets);
            using var colorArray = Interop.PropertyValue.NewPropertyValueArray(colors);

            map.Set(DaliPropertyKey.GradientVisualProperty.StopOffset, offsetArray);
            map.Set(DaliPropertyKey.GradientVisualProperty.StopColor, colorArray);
        }
    }
}

/// <summary>
/// Pairs a colour with its offset; it only stores them.
/// </summary>
public struct GradientStop
{
    public GradientStop(Color color, float offset)
    {
        this.Color = color;
        Offset = offset;
    }

    public Color Color { get; set; }
    public float Offset { get; set; }
}
