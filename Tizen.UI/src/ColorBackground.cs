/*
 * Describes a solid colour background: it marks the visual as a colour visual and passes Color as
 * its mix colour.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;
public class ColorBackground : Background
{
    public Color Color { get; set; }
    public override void BuildPropertyMap(PropertyMapHandle map)
    {
        base.BuildPropertyMap(map);

        map.Set(DaliPropertyKey.Visual.Type, (int)VisualType.Color);

        map.Set(DaliPropertyKey.ColorVisual.MixColor, this.Color);
    }
}
