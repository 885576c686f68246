using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

/// <summary>
/// Adds a centre and radius to the base gradient settings.
/// </summary>
public class RadialGradientBackground : GradientBackground
{
    public Point Center { get; set; }
    public float Radius { get; set; }

    public override void BuildPropertyMap(PropertyMapHandle map)
    {
        base.BuildPropertyMap(map);

        map.Set(DaliPropertyKey.GradientVisualProperty.Center, Center);
        map.Set(DaliPropertyKey.GradientVisualProperty.Radius, Radius);
    }
}
