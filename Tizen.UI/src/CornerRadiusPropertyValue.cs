/*
 * Animates the view's "viewCornerRadius" property with four per-corner radii, caching the native
 * value until it becomes invalid.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class CornerRadiusPropertyValue : AnimatablePropertyValue
{
    private PropertyValueHandle _value;

    public CornerRadiusPropertyValue(CornerRadius cornerRadius)
    {
        CornerRadius = cornerRadius;
    }

    public CornerRadius CornerRadius { get; }

    public override PropertyValueHandle Value
    {
        get
        {
            if (_value == null || _value.IsInvalid)
            {
                // Clockwise order from top-left, e.g. TopLeft 4 and TopRight 8 with zero bottoms
                // give (4, 8, 0, 0).
                _value = Interop.PropertyValue.NewPropertyValueVector4Componentwise(
                    CornerRadius.TopLeft,
                    CornerRadius.TopRight,
                    CornerRadius.BottomRight,
                    CornerRadius.BottomLeft);
            }

            return _value;
        }
    }

    public override AnimatablePropertyHandle GetTargetProperty(View view)
    {
        return CreatePropertyHandle(view, "viewCornerRadius");
    }
}
