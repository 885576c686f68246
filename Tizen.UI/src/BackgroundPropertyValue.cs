/*
 * Animatable value for a view's background colour, aimed at the mix colour of the background
 * visual. Value builds its native handle on first read and rebuilds it only if it becomes invalid.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class BackgroundPropertyValue : AnimatablePropertyValue
{
    private PropertyValueHandle _value;
    private Color _color;

    public BackgroundPropertyValue(Color color)
    {
        _color = color;
    }

    public override PropertyValueHandle Value
    {
        get
        {
            if (_value == null || _value.IsInvalid)
            {
                _value = _color.ToValue();
            }

            return _value;
        }
    }

    public override AnimatablePropertyHandle GetTargetProperty(View view)
    {
        return CreateVisualPropertyHandle(view, DaliPropertyKey.View.BACKGROUND, DaliPropertyKey.Visual.MixColor);
    }

    public override IEnumerable<(AnimatablePropertyHandle, PropertyValueHandle)> GetTargetProperties(View view)
    {
        // AddProperty drops the pair when the resolved property has index -1, so the sequence can
        // be empty.
        return new List<(AnimatablePropertyHandle, PropertyValueHandle)>()
                .AddProperty(CreateVisualPropertyHandle(view, DaliPropertyKey.View.BACKGROUND,DaliPropertyKey.Visual.MixColor), Value);
    }
}
