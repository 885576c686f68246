using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;
/// <summary>
/// Adds start and end points to the gradient settings from the base, which fixes the direction of
/// the linear gradient.
/// </summary>
public class LinearGradientBackground : GradientBackground
{
    public Point StartPoint { get; set; }
    public Point EndPoint { get; set; }

    public override void BuildPropertyMap(PropertyMapHandle map)
    {
        base.BuildPropertyMap(map);

        map.Set(DaliPropertyKey.GradientVisualProperty.StartPosition, StartPoint);
        map.Set(DaliPropertyKey.GradientVisualProperty.EndPosition, EndPoint);
    }
}
