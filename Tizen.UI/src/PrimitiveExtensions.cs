/*
 * Treats a float as explicitly set only when non-negative and not NaN.
 */
namespace Tizen.UI;

internal static class PrimitiveExtensions
{
    public static bool IsExplicitSet(this float value)
    {
        return !float.IsNaN(value) && value >= 0;
    }
}
