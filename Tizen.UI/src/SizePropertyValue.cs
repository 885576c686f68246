/*
 * Animates the view's "size" property from a width and height or a Size. The native value is
 * created on first read and reused until it becomes invalid.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class SizePropertyValue : AnimatablePropertyValue
{
    private PropertyValueHandle _value;

    public SizePropertyValue(float width, float height)
    {
        Size = new Size(width, height);
    }

    public SizePropertyValue(Size size)
    {
        Size = size;
    }

    public Size Size { get; }

    public override PropertyValueHandle Value
    {
        get
        {
            if (_value == null || _value.IsInvalid)
            {
                // Built once from the stored Size, which cannot change after construction.
                _value = Size.ToValue();
            }

            return _value;
        }
    }

    public override AnimatablePropertyHandle GetTargetProperty(View view)
    {
        return CreatePropertyHandle(view, "size");
    }
}
