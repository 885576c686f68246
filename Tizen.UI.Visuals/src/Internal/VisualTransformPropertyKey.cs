/*
 * Transform property keys numbered from zero in declaration order.
 */
namespace Tizen.UI.Visuals.Internal
{
    internal enum VisualTransformPropertyKey
    {
        Offset = 0,
        Size,
        Origin,
        AnchorPoint,
        OffsetPolicy,
        SizePolicy,
        ExtraSize,
    }
}
