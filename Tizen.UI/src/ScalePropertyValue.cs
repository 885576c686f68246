/*
 * Scales a view in its plane through the "scale" property, caching the native value until it
 * becomes invalid.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class ScalePropertyValue(float x, float y) : AnimatablePropertyValue
{
    PropertyValueHandle _value;

    public Size Scale { get; } = new (x, y);

    public override PropertyValueHandle Value
    {
        get
        {
            if (_value == null || _value.IsInvalid)
            {
                // Z is fixed at 1, so (2, 0.5) becomes (2, 0.5, 1) and depth is left unscaled.
                _value = Interop.PropertyValue.NewPropertyValueVector3Componentwise(Scale.Width, Scale.Height, 1.0f);
            }

            return _value;
        }
    }

    public override AnimatablePropertyHandle GetTargetProperty(View view)
    {
        return CreatePropertyHandle(view, "scale");
    }
}
